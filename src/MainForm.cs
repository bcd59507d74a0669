/*
 * Runs the main editing window: it owns one project, shows that project's layout form as an MDI
 * child, and routes menu, toolbar, tree, combo box and context-menu events to the static managers
 * for controls, selection, clipboard and undo. The static ThisForm field lets other code reach the
 * window through static members such as IsSaved, LayoutForm and SetUndoEnabled. At startup the
 * constructor builds the panels and a hidden MDI child. Load restores the saved window bounds, and
 * Shown creates the project, loads the start file if one was given, and builds the layout. Closing
 * asks for confirmation first, and after the window closes its bounds and panel width are written
 * back to the settings.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Alveria.AlveriaControl;
using Alveria.AlveriaControl.AlveriaContainer;
using Alveria.AlveriaControl.AlveriaType.AlveriaTab;
using Alveria.ModuleControl;
using Alveria.Tools;
using Alveria.UndoRedo;
using Alveria.AlveriaSetting;

namespace Alveria
{
    /// <summary>MainForm の概要の説明です</summary>
    public partial class MainForm : Form
    {
        /// <summary>このフォーム</summary>
        static MainForm ThisForm;
        /// <summary>最初に開くファイルのパス</summary>
        private readonly string FilePath;

        /// <summary>ダミーフォーム</summary>
        private readonly Form DummyForm = new Form();
        /// <summary>Normaliz化したLocation</summary>
        private Point NormalizeLocation = new Point(int.MinValue, int.MinValue);
        /// <summary>Normaliz化したSize</summary>
        private Size NormalizeSize = new Size(int.MinValue, int.MinValue);

        /// <summary>Igetaプロジェクト</summary>
        AlveriaProject Project;

        /// <summary>保存済みかどうかを取得 または 設定</summary>
        public static bool IsSaved { get => ThisForm.Project.IsSaved; set { ThisForm.Project.IsSaved = value; ThisForm.Text = (value ? "" : "*") + ThisForm.Project.FileName + " - " + Application.ProductName; } }
        /// <summary>レイアウトのコントロール</summary>
        public static IgtForm LayoutForm => ThisForm.Project.LayoutForm;

        /// <summary>フォーカス保持用コントロール</summary>
        static FocusCatchControl FocusCtrl;

        /// <summary>ショートカットキーを持つメニュー</summary>
        private readonly ToolStripMenuItem[] HasShortcutKeyMenuItems;

        public MainForm()
        {
            // ThisForm is set right after the designer code runs, so the static members point at
            // the most recently constructed window; Project stays null until Shown.
            InitializeComponent();
            ThisForm = this;

            // The control tree is filled and fully expanded before any drag can start from it.
            CtrlTree.Init();
            CtrlTree.ExpandAll();

            // The window can never be made smaller than its designer size.
            MinimumSize = Size;
            // The property panel may grow only until the layout area between it and the control
            // panel shrinks to the splitter's MinSize; with the designer sizes this is 745 − 205 −
            // 6 − MinSize.
            PropertySplitPanel.MaximumSize = new Size(PropertySplitPanel.Right - CtrlSplitPanel.Right - PropertySplitter.Width - PropertySplitter.MinSize, SystemInformation.MaxWindowTrackSize.Height);
            // The component panel may grow upward only as far as the layout title bar, plus the
            // splitter's MinSize; with the designer values this is 324 − 67 + MinSize.
            ComponentPanel.MaximumSize = new Size(SystemInformation.MaxWindowTrackSize.Width, ComponentPanel.Top - LayoutSplitPanel.Bottom + ComponentSplitter.MinSize);
            
            // FocusCtrl is a control that takes keyboard focus when nothing else should;
            // SetFocusControl and SetKeyboardEnabled move the focus to it.
            FocusCtrl = new FocusCatchControl();
            Controls.Add(FocusCtrl);

            // The dummy child is disabled, zero-sized, borderless and painted in its parent's
            // colour, so it cannot be seen; showing it gives access to the MdiClient that
            // IsMdiContainer created.
            DummyForm.MdiParent = this;
            DummyForm.Enabled = false;
            DummyForm.Size = new Size();
            DummyForm.FormBorderStyle = FormBorderStyle.None;
            DummyForm.StartPosition = FormStartPosition.Manual;
            DummyForm.BackColor = DummyForm.Parent.BackColor;
            // The selection frame must be redrawn whenever the MDI client area changes size.
            DummyForm.Parent.ClientSizeChanged += MdiClient_ClientSizeChanged;
            DummyForm.Show();

            // The selection-frame helper gets this form and the MdiClient, which is reached
            // through the dummy child's parent.
            AlveriaControl.DragModule.SelectFrameForm.Init(this, (MdiClient)DummyForm.Parent);

            // The shared managers work on these panel controls, so the controls must be set before
            // any layout is built.
            ControlManager.CtrlCombo = CtrlCombo;
            ControlManager.CtrlPropertyGrid = CtrlPropertyGrid;
            ControlManager.ComponentPanel = ComponentPanel;
            ControlManager.ComponentSplitter = ComponentSplitter;

            // Only the second-level items of each top menu are scanned, so nested items such as
            // the sort choices or the Form preview item are not collected. Every top-level item
            // must be a ToolStripMenuItem for the cast to succeed. With the designer menus, this
            // collects five File items and seven Edit items.
            var menuItems = new List<ToolStripMenuItem>();
            foreach (var topMenu in AlveriaMenuStrip.Items)
            {
                foreach (var menuItem in ((ToolStripMenuItem)topMenu).DropDownItems)
                {
                    if (menuItem is ToolStripMenuItem item)
                    {
                        if (item.ShortcutKeys != Keys.None)
                            menuItems.Add(item);
                    }
                }
            }
            HasShortcutKeyMenuItems = menuItems.ToArray();
        }
        /// <summary>コンストラクタ</summary>
        /// <param name="file">最初に開くファイルのパス</param>
        public MainForm(string file) : this() => FilePath = file;

        /// <summary>フォームロード時のイベント処理</summary>
        private void MainForm_Load(object sender, EventArgs e)
        {
            // When the assembly version differs from the one stored in the settings, the settings
            // from the earlier version are upgraded and the new version is recorded, so the
            // upgrade runs once per version.
            string version = System.Reflection.Assembly.GetExecutingAssembly().GetName().Version.ToString();
            Properties.Settings settings = Properties.Settings.Default;
            if (settings.AssemblyVersion != version)
            {
                settings.Upgrade();
                settings.AssemblyVersion = version;
                settings.Save();
            }
            // The saved bounds are used only if one screen's working area holds the whole
            // rectangle. A window last placed on a screen that has since been removed therefore
            // opens at its designer position.
            Point location = settings.WindowLocation;
            Size size = settings.WindowSize;
            Rectangle rect = new Rectangle(location, size);
            foreach(var screen in Screen.AllScreens)
            {
                if(screen.WorkingArea.Contains(rect))
                {
                    Bounds = rect;
                    break;
                }
            }

            // Maximizing comes after Bounds is set, so the restored bounds become the window's
            // normal size.
            if (settings.IsMaxWindow)
                WindowState = FormWindowState.Maximized;

            // A stored width of zero or less counts as unset and leaves the designer width in
            // place.
            int width = settings.PropertyPanelWidth;
            if (0 < width) PropertySplitPanel.Width = width;
        }

        /// <summary>フォーム位置を指定の位置に設定</summary>
        public static bool SetFormPosition(Form form, Point location, Size size)
        {
            // This has the same screen test as the start-up restore, for any form. It returns
            // false and leaves the form unchanged when no single working area holds the whole
            // rectangle.
            Rectangle rect = new Rectangle(location, size);
            foreach (var screen in Screen.AllScreens)
            {
                if (screen.WorkingArea.Contains(rect))
                {
                    form.Location = location;
                    form.Size = size;
                    return true;
                }
            }
            return false;
        }

        /// <summary>フォームシェーン時のイベント処理</summary>
        private void MainForm_Shown(object sender, EventArgs e)
        {
            // The project is created here rather than in the constructor. Any handler that reads
            // Project or IsSaved can run only after the window is first shown.
            Project = new AlveriaProject();
            if (FilePath != null)
            {
                // A file that fails to load closes the window, and nothing else runs.
                if (!Project.Load(FilePath))
                {
                    Close();
                    return;
                }
            }
            // With no start file, the layout is built from a freshly created project.
            InitLayoutForm();
        }

        /// <summary>レイアウトフォームを初期化する</summary>
        private void InitLayoutForm()
        {
            // Controls from the previous project are cleared before the layout form is registered
            // again; the same form may be reused after Reset or Load.
            ControlManager.Clear();

            LayoutForm.BaseLocation = new Point(10, 10);
            // IgtForm hides ContextMenuStrip from the property grid, so the menu goes to the base property.
            ((Control)LayoutForm).ContextMenuStrip = CtrlContextMenu;
            // The layout form becomes an MDI child of this window, next to the dummy child.
            LayoutForm.MdiParent = this;
            ControlManager.AddForm(LayoutForm);
            // Only the project's layout items that implement ILayoutComponent are passed to
            // AddComponents.
            ControlManager.AddComponents(Project.LayoutControls.FindAll(layout => layout is ILayoutComponent).Cast<ILayoutComponent>().ToArray(), false);
            LayoutForm.Show();
            // After loading, the form itself is the selected item, so the property grid shows the
            // form.
            ControlSelectManager.SelectForm();
            // The IsSaved setter also rewrites the title: true gives "FileName - ProductName", and
            // false adds a leading "*".
            IsSaved = true;
        }

        /// <summary>フォーカスを設定する</summary>
        public static void SetFocusControl()
            =>FocusCtrl.Focus();

        /// <summary>レイアウトフォームをアクティブにする</summary>
        public static void ActiveLayoutForm()
            =>ThisForm.ActiveControl = LayoutForm;

        /// <summary>フォームの位置・サイズ変更時の処理</summary>
        private void MainForm_Move(object sender, EventArgs e)
        {
            // This also runs on Resize, so the selection frame follows both moving and resizing.
            ControlSelectManager.ResetSelectFrame();

            // Bounds are recorded only in the normal state, so a maximized or minimized window
            // still saves the size it returns to when restored.
            if (WindowState == FormWindowState.Normal)
            {
                NormalizeLocation = Location;
                NormalizeSize = Size;
            }
        }

        /// <summary>子フォームのクライアント領域のサイズ変更時の処理</summary>
        private void MdiClient_ClientSizeChanged(object sender, EventArgs e)
        {
            // The selection frame is recomputed whenever the MDI client area changes size.
            ControlSelectManager.ResetSelectFrame();
        }

        /// <summary>DragDropEventに対してEffectプロパティを設定する処理</summary>
        private void MainForm_DragEnter(object sender, DragEventArgs e) => e.Effect = e.Data.GetDataPresent(DataFormats.FileDrop) ? DragDropEffects.Copy : DragDropEffects.None;

        /// <summary>ドラッグアンドドロップ時の処理</summary>
        private void MainForm_DragDrop(object sender, DragEventArgs e) => OpenDropFiles(e);

        /// <summary>ドラッグアンドドロップされたファイルを開く</summary>
        /// <param name="arg">ドラッグアンドドロップ時のイベント引数</param>
        public static void OpenDropFiles(DragEventArgs arg)
        {
            // Data that is not a file-name array, such as dropped text, is ignored.
            if (arg.Data.GetData(DataFormats.FileDrop, false) is string[] files)
                StartProcesses(files);
        }
        /// <summary>プロセスを実行する</summary>
        /// <param name="files">選択されたファイルのパス</param>
        public static void StartProcesses(string[] files)
        {
            if (files.Length == 0)
                return; //処理を終了する

            var nextIndex = 0;
            // The first file is loaded into this window only when the window holds an
            // unsaved-to-disk but unchanged project. For example, dropping three files onto a
            // fresh window loads the first here and starts two new processes. If the window has a
            // file or pending changes, all three open in new processes.
            if (IsSaved && !ThisForm.Project.HasFile)
            {
                ThisForm.Project.Load(files[0]);
                ThisForm.InitLayoutForm();
                nextIndex = 1; //次のインデックス
            }

            for (var i = nextIndex; i < files.Length; i++)
            {
                // Each path is quoted and passed after "/e" to a new instance of this program.
                Process.Start(Application.ExecutablePath, $"/e \"{files[i]}\"");
            }
        }

        /// <summary>キーボードの有効/無効を設定する</summary>
        /// <param name="enabled">有効にする場合はtrue</param>
        public static void SetKeyboardEnabled(bool enabled)
        {
            // Shortcut keys of disabled menu items do not fire, so disabling the collected items
            // also blocks their key combinations.
            Array.ForEach(ThisForm.HasShortcutKeyMenuItems, item => item.Enabled = enabled);
            ThisForm.AlveriaMenuStrip.Enabled = enabled;
            ThisForm.AlveriaToolStrip.Enabled = enabled;
            ThisForm.PropertySplitPanel.Enabled = enabled;

            // Focus is moved to FocusCtrl so that no remaining control keeps handling keys.
            FocusCtrl.Enabled = enabled;
            FocusCtrl.Focus();
        }

        /// <summary>メニュー[新規作成] 選択時の処理</summary>
        private void NewProjectToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Confirmation is asked only when there are unsaved changes; a false answer from
            // Confirm leaves the project untouched.
            if (IsSaved || Project.Confirm())
            {
                Project.Reset();
                InitLayoutForm();
            }
        }

        /// <summary>メニュー[新規ウィンドウ] 選択時の処理</summary>
        private void NewWindowToolStripMenuItem_Click(object sender, EventArgs e) => Process.Start(Application.ExecutablePath);

        /// <summary>メニュー[開く] 選択時の処理</summary>
        private void OpenToolStripMenuItem_Click(object sender, EventArgs e) => AlveriaProject.Open();

        /// <summary>メニュー[保存] 選択時の処理</summary>
        private void SaveToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // The title loses its "*" only if the save succeeded.
            if (Project.Save())
                IsSaved = true;
        }

        /// <summary>メニュー[上書き保存] 選択時の処理</summary>
        private void OverwriteToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Same as saving under a new name: a failed overwrite leaves the unsaved mark in
            // place.
            if (Project.Overwrite())
                IsSaved = true;
        }

        /// <summary>メニュー[終了] 選択時の処理</summary>
        private void ExitToolStripMenuItem_Click(object sender, EventArgs e) => Close();

        /// <summary>編集メニューのドロップダウン展開時の処理</summary>
        private void EditToolStripMenuItem_DropDownOpening(object sender, EventArgs e)
        {
            // Enable states are worked out each time the menu opens, from the current undo
            // history, clipboard and selection.
            UndoToolStripMenuItem.Enabled = UndoManager.CanUndo;
            RedoToolStripMenuItem.Enabled = UndoManager.CanRedo;

            CutToolStripMenuItem.Enabled = ControlClipboard.CanCopy;
            CopyToolStripMenuItem.Enabled = ControlClipboard.CanCopy;
            PasteToolStripMenuItem.Enabled = ControlClipboard.CanPaste;
            // Delete follows the copy condition, the same as Cut.
            DeleteToolStripMenuItem.Enabled = ControlClipboard.CanCopy;

            // Renaming needs exactly one selected control.
            RenameToolStripMenuItem.Enabled = ControlSelectManager.IsSingleSelect;
        }
        /// <summary>編集メニューのドロップダウン展開が解除された時の処理</summary>
        private void EditToolStripMenuItem_DropDownClosed(object sender, EventArgs e)
        {
            // Every item is enabled again once the menu closes. An item left disabled from the
            // last opening would otherwise also ignore its shortcut key. The handlers then run
            // even if the action does not apply.
            foreach (ToolStripItem item in EditToolStripMenuItem.DropDownItems)
                item.Enabled = true;
        }

        /// <summary>元に戻すメニューがクリックされた時の処理</summary>
        private void UndoToolStripMenuItem_Click(object sender, EventArgs e)
            => UndoManager.Undo();
        /// <summary>再実行メニューがクリックされた時の処理</summary>
        private void RedoToolStripMenuItem_Click(object sender, EventArgs e)
            => UndoManager.Redo();
        /// <summary>元に戻すメニューと再実行メニューの有効/無効を設定する</summary>
        public static void SetUndoEnabled(bool canUndo, bool canRedo)
        {
            // A preview started with "/p" has no main window to update.
            if (ThisForm == null) return;
            // The menu item and its toolbar button are kept in step.
            ThisForm.UndoToolStripMenuItem.Enabled = canUndo;
            ThisForm.UndoToolStripButton.Enabled = canUndo;
            ThisForm.RedoToolStripMenuItem.Enabled = canRedo;
            ThisForm.RedoToolStripButton.Enabled = canRedo;
        }

        /// <summary>切り取りメニューのクリック時の処理</summary>
        private void CutMenuItem_Click(object sender, EventArgs e)
        {
            // Cut copies and then clicks the Delete item, so removal goes through
            // DeleteMenuItem_Click and records undo. PerformClick does nothing while that item is
            // disabled.
            ControlClipboard.Copy();
            DeleteToolStripMenuItem.PerformClick();
        }
        /// <summary>コピーメニューのクリック時の処理</summary>
        private void CopyMenuItem_Click(object sender, EventArgs e)
            => ControlClipboard.Copy();
        /// <summary>貼り付けメニューのクリック時の処理</summary>
        private void PasteMenuItem_Click(object sender, EventArgs e)
            => ControlClipboard.Paste();
        /// <summary>削除メニューのクリック時の処理</summary>
        private void DeleteMenuItem_Click(object sender, EventArgs e)
        {
            // While the property grid is being edited, Delete is passed on as Shift+Delete to the
            // grid's own editor instead of removing controls.
            if (CtrlPropertyGrid.IsActivate) SendKeys.SendWait("+{DELETE}");
            else
            {
                // The code expects at least one selected control.
                var selectCtrls = ControlSelectManager.GetSelectedCtrls();
                // The grid is disabled during removal so that it stops acting on the controls
                // being removed.
                CtrlPropertyGrid.Enabled = false;
                // When the first selected item is the layout form, nothing is removed.
                if (!(selectCtrls[0] is IgtForm))
                {
                    // The undo entry is recorded before the controls are removed.
                    UndoManager.AddUndoData(new AddRemoveUndoData(selectCtrls, false));
                    ControlManager.RemoveControl(selectCtrls);
                }
                CtrlPropertyGrid.Enabled = true;
            }
        }

        /// <summary>すべて選択メニューのクリック時の処理</summary>
        private void AllSelectToolStripMenuItem_Click(object sender, EventArgs e)
        {
            ControlSelectManager.SelectAllControl();
        }

        /// <summary>識別名編集ボタンのクリック時の処理</summary>
        private void RenameButton_Click(object sender, EventArgs e)
        {
            // The combo box must have a selection, or the cast yields null.
            var ctrl = (ILayoutControl)CtrlCombo.SelectedItem;
            using (var dialog = new ControlRenameForm(ctrl))
            {
                if (dialog.ShowDialog() == DialogResult.OK)
                {
                    // The old name is captured for undo before the new name is assigned.
                    UndoManager.AddUndoData(new RenameUndoData(ctrl, ctrl.Name));
                    ctrl.Name = dialog.SettingName;
                    // Components refresh their layout parameters after a rename.
                    if (ctrl is ILayoutComponent) ctrl.InitLayoutParam();
                    // The combo box is sorted, so removing and re-adding the item re-sorts it
                    // under its new name. BeginUpdate and EndUpdate avoid redrawing in between.
                    CtrlCombo.BeginUpdate();
                    CtrlCombo.Items.Remove(ctrl);
                    CtrlCombo.Items.Add(ctrl);
                    CtrlCombo.Refresh();
                    CtrlCombo.SelectedItem = ctrl;
                    CtrlCombo.EndUpdate();
                }
            }
        }
        /// <summary>既定値に戻すボタンのクリック時の処理を行う</summary>
        private void DefaultSetButton_Click(object sender, EventArgs e)
        {
            // Resets the property that is selected in the grid.
            CtrlPropertyGrid.ResetSelectedProperty();
        }

        /// <summary>ツールメニューのドロップダウン展開時の処理</summary>
        private void ToolToolStripMenuItem_DropDownOpening(object sender, EventArgs e)
        {
            // The sort submenu is enabled only when the component panel reports it can be sorted.
            ComponentSortToolStripMenuItem.Enabled = ComponentPanel.CheckSortable();
        }
        /// <summary>種類順メニューのクリック時の処理</summary>
        private void TypeNameSortMenuItem_Click(object sender, EventArgs e)
        {
            // This handler is shared by the context-menu item and the Tools menu item.
            ComponentPanel.SortForTypeName();
        }
        /// <summary>識別名順メニューのクリック時の処理</summary>
        private void NameSortMenuItem_Click(object sender, EventArgs e)
        {
            ComponentPanel.SortForName();
        }
        /// <summary>タブオーダーメニューのクリック時の処理</summary>
        private void TabOrderToolStripMenuItem_Click(object sender, EventArgs e)
        {
            using (var dialog = new TabOrderEditForm())
                dialog.ShowDialog();
        }

        /// <summary>プレビューメニューのドロップダウン展開時の処理</summary>
        private void PreviewContextMenuStrip_Opening(object sender, System.ComponentModel.CancelEventArgs e)
        {
            // The preview drop-down items are rebuilt each time the menu opens. The same strip
            // serves the Tools menu and the toolbar split button.
            DialogPreviewToolStripMenuItem.SetPreviewContextMenuStripItems(PreviewContextMenuStrip);
        }
        /// <summary>Formメニューがクリックされた時の処理</summary>
        private void PreviewToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // The project's Reflection step runs before Preview is given this window. This handler
            // is reached from the Form item, F5 and the split button's button part.
            Project.Reflection();
            Project.Preview(this);
        }
        /// <summary>コマンドキーの処理</summary>
        protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
        {
            // Mono matches a shortcut only to an item whose owner items lead to this form; the
            // items of the shared preview drop-down have none, so F5 goes to the Form item here.
            if (keyData == FormToolStripMenuItem.ShortcutKeys)
            {
                // Returning true marks the key as handled, so base processing does not see F5 a
                // second time.
                FormToolStripMenuItem.PerformClick();
                return true;
            }
            return base.ProcessCmdKey(ref msg, keyData);
        }

        /// <summary>コントロールリストビューにおける、マウスカーソル移動時の処理</summary>
        private void CtrlTree_MouseMove(object sender, MouseEventArgs e)
        {
            // A layout control is created for the current tree node before dragging begins, and
            // drops are allowed on the layout form. The component panel accepts the drop only for
            // components.
            ILayoutControl ctrl = CtrlTree.CreateLayoutControl();
            Control ctrlBase = ctrl as Control;
            LayoutForm.CanDrop = true;
            ComponentPanel.CanDrop = ctrl is ILayoutComponent;
            // DoDragDrop blocks until the drag ends. Only a Copy result adds the control;
            // otherwise the unused control is disposed.
            if (CtrlTree.DoDragDrop(ctrl, DragDropEffects.Copy) == DragDropEffects.Copy)
                ControlManager.AddControl(ctrl, true);
            else ctrlBase?.Dispose();
            // Drops on the layout form are turned off again, and the tree node is cleared after
            // each drag.
            LayoutForm.CanDrop = false;
            CtrlTree.SelectedNode = null;
        }
        /// <summary>コントロールリストビューにおける、マウスダブルクリック時の処理</summary>
        private void CtrlTree_MouseDoubleClick(object sender, MouseEventArgs e)
            => ControlManager.AddControl(CtrlTree.CreateLayoutControl(), false);

        /// <summary>コントロールコンボボックスにおける、アイテム選択時の処理</summary>
        private void CtrlCombo_SelectedIndexChanged(object sender, EventArgs e)
        {
            // SelectedIndex −1 means nothing is selected. For example, selecting the layout form
            // enables Rename but keeps Delete disabled.
            bool isEnabled = CtrlCombo.SelectedIndex != -1;
            RenameButton.Enabled = isEnabled;

            // Cut and Copy follow the clipboard's own check on the selected item.
            bool isCopy = ControlClipboard.CheckCanCopy(CtrlCombo.SelectedItem);
            CutToolStripButton.Enabled = isCopy;
            CopyToolStripButton.Enabled = isCopy;
            DeleteToolStripButton.Enabled = isEnabled && !(CtrlCombo.SelectedItem is IgtForm);
        }

        /// <summary>コンテキストメニューの展開仕掛け時の処理</summary>
        private void CtrlContextMenu_Opening(object sender, System.ComponentModel.CancelEventArgs e)
        {
            // The menu does not open while the left button is held.
            if ((Control.MouseButtons & MouseButtons.Left) == MouseButtons.Left)
            {
                e.Cancel = true; return;
            }

            // Visibility depends on the selection. A single selected tab control with no pages
            // shows Add and a disabled Delete tab item, while a multiple selection hides rename,
            // ordering and tab items.
            var selecedCtrl = ControlSelectManager.SelectedCtrl;
            bool isSingleSelect = ControlSelectManager.IsSingleSelect,
                 notForm = !(selecedCtrl is IgtForm),
                 singleSelectNotForm = isSingleSelect && notForm;
            IgtTabControl selectTab = selecedCtrl as IgtTabControl;
            // Because of &&, TabCount is read only when selectTab is not null. Sorting is offered
            // only when the menu was opened over the component panel.
            bool singleSelectTab = isSingleSelect && selectTab != null,
                tabSortEnabled = CtrlContextMenu.SourceControl == ComponentPanel && ComponentPanel.CheckSortable();

            RenameMenuItem.Visible = isSingleSelect;
            RenameSeparator.Visible = isSingleSelect;

            FrontMoveMenuItem.Visible = singleSelectNotForm;
            BackMoveMenuItem.Visible = singleSelectNotForm;
            FrontBackMoveSeparator.Visible = singleSelectNotForm;

            TabAddMenuItem.Visible = singleSelectTab;
            TabDeleteMenuItem.Visible = singleSelectTab;
            TabDeleteMenuItem.Enabled = singleSelectTab && 0 < selectTab.TabCount;
            TabSeparator.Visible = singleSelectTab;

            ComponentSortMenuItem.Visible = tabSortEnabled;
            ComponentSortSeparator.Visible = tabSortEnabled;

            bool isPreviewable = isSingleSelect && selecedCtrl is ILayoutPreviewable;
            PreviewMenuItem.Visible = isPreviewable;
            PreviewSeparator.Visible = isPreviewable;

            CutMenuItem.Visible = ControlClipboard.CanCopy;
            CopyMenuItem.Visible = ControlClipboard.CanCopy;
            PasteMenuItem.Enabled = ControlClipboard.CanPaste;
            // The form cannot be deleted, so Delete is hidden when the selection is the form.
            DeleteMenuItem.Visible = notForm;
        }

        /// <summary>最前面へ移動メニューがクリックされた時の処理</summary>
        private void FrontMoveMenuItem_Click(object sender, EventArgs e)
        {
            SetFronBack(true);
        }
        /// <summary>最背面へ移動メニューがクリックされた時の処理</summary>
        private void BackMoveMenuItem_Click(object sender, EventArgs e)
        {
            SetFronBack(false);
        }


        /// <summary>コントローラーの重なり順を設定する</summary>
        private void SetFronBack(bool isFront)
        {
            var ctrl = ControlSelectManager.SelectedCtrl;
            // The index is taken from the control that is actually shown, which may differ from
            // the selected one. It is recorded for undo before the order changes.
            var index = FrontBackUndoData.GetControlIndex(ctrl, out var shownCtrl, out _);
            UndoManager.AddUndoData(new FrontBackUndoData(ctrl, index));
            if (isFront)
                shownCtrl.BringToFront();
            else shownCtrl.SendToBack();
            // Hiding and then reselecting redraws the selection frame at the control's new
            // stacking position.
            ControlSelectManager.HideAllSelectControl();
            ControlSelectManager.SelectControl(ctrl);
        }

        /// <summary>タブの追加メニューがクリックされた時の処理</summary>
        private void TabAddMenuItem_Click(object sender, EventArgs e)
        {
            var tabControl = (IgtTabControl)ControlSelectManager.SelectedCtrl;
            // The new page is made the current tab and the selected control before its undo entry
            // is recorded.
            var page = (IgtTabPage)tabControl.AddTabPage();
            tabControl.SelectedTab = page;
            ControlSelectManager.SelectControl(page);
            UndoManager.AddUndoData(new AddRemoveUndoData(page));
        }
        /// <summary>タブの削除メニューがクリックされた時の処理</summary>
        private void TabDeleteMenuItem_Click(object sender, EventArgs e)
        {
            // The current page of the selected tab control is removed, and then the removal is
            // recorded for undo.
            var page = (IgtTabPage)((IgtTabControl)ControlSelectManager.SelectedCtrl).SelectedTab;
            ControlManager.RemoveControl(new ILayoutControl[] { page });
            UndoManager.AddUndoData(new AddRemoveUndoData(page, false));
        }

        /// <summary>プレビューメニューがクリックされた時の処理</summary>
        private void PreviewMenuItem_Click(object sender, EventArgs e)
        {
            ((ILayoutPreviewable)ControlSelectManager.SelectedCtrl).Preview();
        }

        /// <summary>設定メニューのドロップダウン展開時の処理</summary>
        private void SettingToolStripMenuItem_DropDownOpening(object sender, EventArgs e)
        {
            var setting = Properties.Settings.Default;
            // Settings are reloaded from storage, so values saved by another running window show
            // up in the check marks.
            setting.Reload();
            var isEditMode = setting.OpeningMode == OpeningMode.Edit;
            EditModeToolStripMenuItem.Checked = isEditMode;
            PreviewModeToolStripMenuItem.Checked = !isEditMode;
            PreviewNotificationToolStripMenuItem.Checked = setting.PreviewNotification;
        }
        /// <summary>igetaファイルをIgetaで開くように設定するメニューがクリックされた時の処理</summary>
        private void AlveriaFileSettingToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Delegates to RegEdit.SetAlveriaSetting.
            RegEdit.SetAlveriaSetting();
        }
        /// <summary>プレビュー時の通知メッセージが押された時の処理</summary>
        private void PreviewNotificationToolStripMenuItem_Click(object sender, EventArgs e)
        {
            var setting = Properties.Settings.Default;
            // CheckOnClick toggles Checked before Click is raised, so this stores the new state.
            setting.PreviewNotification = PreviewNotificationToolStripMenuItem.Checked;
            setting.Save();
        }
        /// <summary>igetaファイルを開く時の動作[編集]メニューがクリックされた時の処理</summary>
        private void EditModeToolStripMenuItem_Click(object sender, EventArgs e)
        {
            var setting = Properties.Settings.Default;
            // The two opening modes exclude each other; their check marks are set on the next
            // opening of the menu.
            setting.OpeningMode = OpeningMode.Edit;
            setting.Save();
        }

        /// <summary>igetaファイルを開く時の動作[プレビュー]メニューがクリックされた時の処理</summary>
        private void PreviewModeToolStripMenuItem_Click(object sender, EventArgs e)
        {
            var setting = Properties.Settings.Default;
            setting.OpeningMode = OpeningMode.Preview;
            setting.Save();
        }

        /// <summary>ヘルプの表示メニューがクリックされた時の処理</summary>
        private void HelpViewToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // The help file is given by file name only, with no directory.
            Help.ShowHelp(null, "Igetaヘルプ.chm");
        }

        /// <summary>メールメニューがクリックされた時の処理</summary>
        private void MailToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // The contact items delegate to static methods on VersionForm.
            VersionForm.MailTo();
        }
        /// <summary>コミュニティメニューがクリックされた時の処理</summary>
        private void CommunityToolStripMenuItem_Click(object sender, EventArgs e)
        {
            VersionForm.CommunityLink();
        }
        /// <summary>Twitterメニューがクリックされた時の処理</summary>
        private void TwitterToolStripMenuItem_Click(object sender, EventArgs e)
        {
            VersionForm.TwitterLink();
        }
        /// <summary>バージョン情報メニューがクリックされた時の処理</summary>
        private void VersionToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // The version dialog is modal and disposed when it closes.
            using (var dialog = new VersionForm())
                dialog.ShowDialog();
        }

        /// <summary>フォームクローズ時の確認処理</summary>
        private void MainForm_FormClosing(object sender, FormClosingEventArgs e) => e.Cancel = !Project.Confirm();
        /// <summary>フォームクローズ時の処理</summary>
        private void MainForm_FormClosed(object sender, FormClosedEventArgs e)
        {
            // Settings are reloaded before writing, so options saved by other windows are kept.
            // Only the window and panel values are replaced. If the window never moved or resized
            // while normal, the int.MinValue bounds are stored and fail the screen test on the
            // next load.
            Properties.Settings settings = Properties.Settings.Default;
            settings.Reload();
            settings.IsMaxWindow = WindowState == FormWindowState.Maximized;
            settings.WindowLocation = NormalizeLocation;
            settings.WindowSize = NormalizeSize;
            settings.PropertyPanelWidth = PropertySplitPanel.Width;
            settings.Save();
        }

        /// <summary>後始末を行う</summary>
        protected override void Dispose(bool disposing)
        {
            // The project and the dummy child are disposed together with the designer components.
            if (disposing && (components != null))
            {
                components.Dispose();
                Project.Dispose();
                DummyForm?.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
