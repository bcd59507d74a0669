/*
 * Wraps a WinForms TabControl as a layout container whose pages are IgtTabPage objects registered
 * with ControlManager. CreateLayoutControl builds working instances with a drag icon and select
 * frame attached, and InitLayoutParam adds two pages through AddTabPage, which picks the first
 * unused numbered name from ControlManager.CtrlCombo. The ImageList property keeps the
 * IgtImageList wrapper, hands its BaseImageList to the base control and rebinds each page's
 * ImageIndex. A mouse press selects the control through ControlSelectManager, and WndProc drops
 * every WM_KEYDOWN message. Shadowed auto-properties record values without changing the underlying
 * TabControl.
 */
using Alveria.AlveriaControl.AlveriaType.AlveriaString;
using Alveria.Properties;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Design;
using System.Linq;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using Alveria.AlveriaControl.DragModule;
using Alveria.AlveriaControl.AlveriaComponent;
using Alveria.AlveriaControl.AlveriaMenu;
using Alveria.AlveriaControl.AlveriaType;
using Alveria.AlveriaControl.AlveriaType.AlveriaTab;

namespace Alveria.AlveriaControl.AlveriaContainer
{
    public class IgtTabControl : TabControl, ILayoutContainer, ILayoutContextMenuStrip, ILayoutToolTip
    {
        /// <summary>
        /// ソース用の IgtTabControl を示します。
        /// </summary>
        public static readonly IgtTabControl SourceTabControl = new IgtTabControl();

        /// <summary>
        /// Values returned by the size getters, stored separately from the converted values applied
        /// to the base control.
        /// </summary>
        private Size _MaximumSize;
        private Size _MinimumSize;

        private DragIconControl DragIcon;

        /// <summary>
        /// Win32 message id for a non-system key press; only this exact id is filtered in WndProc,
        /// so WM_SYSKEYDOWN and other messages still reach the base control.
        /// </summary>
        private const int WM_KEYDOWN = 0x0100;

        #region プロパティ
        
        /// <summary>
        /// このコントロールに関連付けられたToolTipオブジェクトを取得または設定します。
        /// </summary>
        [Browsable(false)]
        public IgtToolTip BaseLayoutToolTip { get; set; }

        /// <summary>
        /// このコントロールに関連付けられたToolTipオブジェクトを取得または設定します。
        /// </summary>
        public IgtToolTip LayoutToolTip
        {
            // The getter reads BaseLayoutToolTip, while the setter delegates to
            // IgtToolTip.SetToolTipProperty, so the value read back depends on what that call
            // stores.
            get => BaseLayoutToolTip;
            set => IgtToolTip.SetToolTipProperty(this, value);
        }

        /// <summary>
        /// このコントロールからのデータ バインドを取得します。
        /// </summary>
        [Browsable(false)]
        public new ControlBindingsCollection DataBindings { get; set; }

        /// <summary>
        /// This and the following hidden members shadow the TabControl member with an
        /// auto-property: a value set through an IgtTabControl reference stays here, while a
        /// Control or TabControl reference still reaches the base member.
        /// </summary>
        [Browsable(false)]
        public new object Tag { get; set; }

        [Browsable(false)]
        public new bool CausesValidation { get; set; }

        [Browsable(false)]
        public new string AccessibleDescription { get; set; }

        [Browsable(false)]
        public new string AccessibleName { get; set; }

        [Browsable(false)]
        public new AccessibleRole AccessibleRole { get; set; }

        [Browsable(false)]
        public new bool AllowDrop { get; set; }

        /// <summary>
        /// このコントロールに関連付けられたコンテキスト メニューを取得または設定します。
        /// </summary>
        [Browsable(false)]
        public new ContextMenuStrip ContextMenuStrip { get; set; }

        [Browsable(false)]
        public IgtContextMenuStrip BaseLayoutContextMenuStrip { get; set; }

        /// <summary>
        /// このコントロールに関連付けられたコンテキスト メニューを取得または設定します。
        /// </summary>
        public IgtContextMenuStrip LayoutContextMenuStrip
        {
            // The getter reads BaseLayoutContextMenuStrip; the setter goes through
            // IgtContextMenuStrip.SetContextMenuStripProperty.
            get => BaseLayoutContextMenuStrip;
            set => IgtContextMenuStrip.SetContextMenuStripProperty(this, value);
        }

        /// <summary>
        /// タブ ページ ヘッダーの描画方法を取得または設定します。
        /// </summary>
        [Browsable(false)]
        public new TabDrawMode DrawMode { get; set; }

        /// <summary>
        /// マウスの動きに対するRich Client形式の応答（マウス ポインターが上に来るとタブの外観が変わる）を有効にするかどうかを示す値を取得または設定します。
        /// </summary>
        [Browsable(false)]
        public new bool HotTrack { get; set; }

        /// <summary>
        /// コントロールに含まれるタブ ページを取得します。
        /// </summary>
        [Editor(typeof(TabPageTypeEditor), typeof(UITypeEditor))]
        public new TabPageCollection TabPages => base.TabPages;

        /// <summary>
        /// TabPages is serialized only when at least one page exists; an empty collection is left
        /// out.
        /// </summary>
        private bool ShouldSerializeTabPages() => 0 < TabPages.Count;

        [Browsable(false)]
        public new bool BaseTabStop
        {
            // Reaches base.TabStop, unlike the recorded TabStop property; CreateLayoutControl
            // turns the real tab stop off through it.
            get => base.TabStop;
            set => base.TabStop = value;
        }

        [Browsable(false)]
        public new bool AutoSize { get; set; }

        /// <summary>
        /// このコントロールがドッキングされていることを示す親コンテナー内の境界端を取得または設定します。
        /// </summary>
        [DefaultValue(DockStyle.None)]
        public new DockStyle Dock
        {
            get => base.Dock;
            set
            {
                // base.Dock is set before SetSelectFrameForDock so the frame matches the new
                // docking; the drag icon shows only for DockStyle.None.
                base.Dock = value;
                DragIcon.Visible = value == DockStyle.None;
                IgtControlUtility.SetSelectFrameForDock(this);
            }
        }

        [Browsable(false)]
        public new Padding Margin { get; set; }

        /// <summary>
        /// コントロールで可能な最大のサイズを取得または設定します。
        /// </summary>
        [DefaultValue(typeof(Size), "0, 0")]
        public new Size MaximumSize
        {
            get => _MaximumSize;
            set
            {
                // The converted size goes to the base control, the output size is kept for the
                // getter, and ResetMinimumSize may change _MinimumSize through ref without
                // touching base.MinimumSize.
                base.MaximumSize = IgtControlUtility.ConvertMaximumSize(value, out var maximumSize);
                _MaximumSize = maximumSize;

                IgtControlUtility.ResetMinimumSize(_MaximumSize, ref _MinimumSize);
            }
        }

        /// <summary>
        /// コントロールで可能な最小のサイズを取得または設定します。
        /// </summary>
        [DefaultValue(typeof(Size), "0, 0")]
        public new Size MinimumSize
        {
            get => _MinimumSize;
            set
            {
                // Mirror of the MaximumSize setter, with ResetMaximumSize possibly adjusting
                // _MaximumSize through ref.
                base.MinimumSize = IgtControlUtility.ConvertMinimumSize(value, out var minimumSize);
                _MinimumSize = minimumSize;

                IgtControlUtility.ResetMaximumSize(_MinimumSize, ref _MaximumSize);
            }
        }

        [Browsable(false)]
        public new Padding Padding { get; set; }

        /// <summary>
        /// このタブがイメージを取得するImageListオブジェクトを取得または設定します。
        /// </summary>
        private IgtImageList _ImageList;

        /// <summary>
        /// このタブがイメージを取得するImageListオブジェクトを取得または設定します。
        /// </summary>
        [Category("動作")]
        [Description("このタブがイメージを取得するImageListオブジェクトです。")]
        [DefaultValue(null)]
        [TypeConverter(typeof(ControlTypeConverter))]
        [Editor(typeof(DropDownTypeEditor<IgtImageList>), typeof(UITypeEditor))]
        public new IgtImageList ImageList
        {
            get => _ImageList;
            set
            {
                // The wrapper is stored first so the getter returns it.
                _ImageList = value;
                // The base control receives the wrapped BaseImageList, or null when the wrapper is
                // null. Each page's ImageIndex is then replaced by a clone resolved against the
                // new list; the foreach cast means every page must be an IgtTabPage, or an
                // InvalidCastException is thrown.
                base.ImageList = value?.BaseImageList;

                // 変更元のImageListからIDが解決できない場合には無効なImageIndexとして扱う
                foreach (IgtTabPage p in TabPages) p.ImageIndex = p.ImageIndex.Clone(value);
            }
        }

        [DefaultValue(false)]
        public new bool UseWaitCursor { get; set; }

        /// <summary>
        /// コントロールアイコンを取得します。
        /// </summary>
        [Browsable(false)]
        public Image IconImage => Resources.TabControl;

        /// <summary>
        /// コントロールの型名称を取得します。
        /// </summary>
        [Browsable(false)]
        public string TypeName => "TabControl";

        [Browsable(false)]
        public bool LayoutVisible
        {
            get => _LayoutVisible;
            // Writes base.Visible directly, so the shown state is kept apart from the recorded
            // Visible auto-property.
            set
            {
                _LayoutVisible = value;
                base.Visible = value;
            }
        }

        [Browsable(false)]
        public bool IsSelected
        {
            // Selection is the visibility of the select frame created in CreateLayoutControl.
            get => SelectedFrame.Visible;
            set => SelectedFrame.Visible = value;
        }

        /// <summary>
        /// コントロールの選択枠取得します。
        /// </summary>
        [Browsable(false)]
        public SelectFrameForm SelectedFrame { get; private set; }
        #endregion

        protected override void OnMouseDown(MouseEventArgs e)
        {
            base.OnMouseDown(e);

            // Runs after the base handling, so any click on the control, including on a tab
            // header, also makes it the selected control.
            ControlSelectManager.SelectControl(this);
        }

        /// <summary>
        /// キー押下時のFocus移動を押させるため、WM_KEYDOWNを握り潰します。
        /// </summary>
        /// <param name="m"></param>
        protected override void WndProc(ref Message m)
        {
            // 基底クラスの動作を止めるだけでフォーカスを止めることができる。
            // しかし、Formの標準機能が動作しなくなるため、アクセスキーなどは別途実装する必要がある。
            if (m.Msg != WM_KEYDOWN)
            {
                // Every other message, including the mouse input that leads to OnMouseDown, takes
                // the normal path.
                base.WndProc(ref m);
            }
        }

        /// <summary>
        /// Attaches nothing; DragIcon and SelectedFrame stay null until CreateLayoutControl assigns
        /// them.
        /// </summary>
        public IgtTabControl()
        {
        }

        /// <summary>
        /// 新しいインスタンスを作成します。
        /// </summary>
        /// <returns></returns>
        public ILayoutControl CreateLayoutControl()
        {
            // A fresh instance with no pages; the size values go through the shadowing setters so
            // the IgtControlUtility conversion runs for 0, 0.
            var copy = new IgtTabControl
            {
                #region Basic
                BaseTabStop = false,
                #endregion

                #region Layout
                MaximumSize = new Size(0, 0),
                MinimumSize = new Size(0, 0),
                #endregion
            };

            // 遅延作成
            copy.DragIcon = new DragIconControl(copy);
            // No DragContrainerControl is created for the tab control, and Dispose releases only
            // DragIcon and SelectedFrame to match.
            copy.SelectedFrame = new SelectFrameForm(copy, copy.DragIcon);

            return copy;
        }

        /// <summary>
        /// タブページを1つ追加します。
        /// </summary>
        public TabPage AddTabPage()
        {
            // The page is constructed with this control's current IgtImageList, which may be null.
            var tabPage = new IgtTabPage(ImageList);
            var typeName = tabPage.TypeName;

            var pattern = new Regex($"^{typeName}[0-9]+$");

            // Numbering starts at 1 and rises until no item in ControlManager.CtrlCombo has the
            // same name. If the type name followed by 1 and by 2 are both listed, the page gets
            // the type name followed by 3; if only the name ending in 2 is listed, it gets the
            // name ending in 1. Every combo item must be an ILayout for the cast.
            int index = 1;
            var name = $"{typeName}{index}";

            var existingNames = ControlManager.CtrlCombo.Items.Cast<ILayout>().ToArray();
            while (Array.Exists(existingNames, item => item.Name == name))
            {
                name = $"{typeName}{++index}";
            }

            tabPage.Name = name;
            tabPage.InitLayoutParam();

            // 追加
            TabPages.Add(tabPage);

            // ControlManagerに追加
            ControlManager.AddTabPage(new[] { tabPage });

            // The page is added to this control before ControlManager.AddTabPage receives it, and
            // is then returned to the caller.
            return tabPage;
        }

        /// <summary>
        /// 選択タブページを削除します。
        /// </summary>
        public void RemoveTabPage()
        {
            // 対象を取得
            var tabPage = SelectedTab;

            // 削除
            TabPages.Remove(tabPage);

            // ControlManagerから削除します
            ControlManager.RemoveTabPage(new[] { (IgtTabPage)tabPage });
        }

        /// <summary>
        /// デフォルトレイアウトを生成します。
        /// </summary>
        public void InitLayoutParam()
        {
            // Two pages are added, and each call searches ControlManager.CtrlCombo afresh for a
            // free name.
            AddTabPage();
            AddTabPage();
        }

        /// <summary>
        /// コントロールのリアルプレビュー用コントロールを取得します。
        /// </summary>
        /// <returns></returns>
        public System.Windows.Forms.Control CreatePreviewControl()
        {
            // The plain TabControl needs the underlying BaseImageList rather than the wrapper; it
            // is set before CopyProperties copies the rest.
            var copy = new TabControl
            {
                ImageList = ImageList?.BaseImageList,
            };

            IgtControlUtility.CopyProperties(this, copy);

            return copy;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                // Children are disposed first; disposing with disposing true then needs DragIcon
                // and SelectedFrame to be non-null.
                IgtControlUtility.DisposeChildControls(this);

                // 明示的なDisposeの必要あり
                DragIcon.Dispose();
                SelectedFrame.Dispose();
            }

            base.Dispose(disposing);
        }

        #region デフォルトState

        /// <summary>
        /// このコントロールに関連付けられたToolTipに表示するテキストを取得または設定します。
        /// </summary>
        [Description("マウス ポインターをコントロールの上に配置したときに表示されるテキストです。")]
        [DefaultValue("")]
        [Editor(typeof(StringTypeEditor), typeof(UITypeEditor))]
        public string ToolTipText { get; set; } = "";

        /// <summary>
        /// Enabled, TabStop, Visible and Cursor are recorded values only. Setting them through
        /// IgtTabControl leaves the real control unchanged. Each DefaultValue matches its
        /// initializer.
        /// </summary>
        [DefaultValue(true)]
        public new bool Enabled { get; set; } = true;

        [DefaultValue(true)]
        public new bool TabStop { get; set; } = true;

        [DefaultValue(true)]
        public new bool Visible { get; set; } = true;

        [DefaultValue(typeof(Cursor), "Default")]
        public new Cursor Cursor { get; set; } = Cursors.Default;

        #endregion

        /// <summary>
        /// Starts true and is changed only by LayoutVisible.
        /// </summary>
        private bool _LayoutVisible = true;

        #region Interface
        /// <summary>
        /// Explicit implementation forwards to Control.Parent, so assigning through ILayoutControl
        /// reparents the control.
        /// </summary>
        Control ILayoutControl.Parent
        {
            get => Parent;
            set => Parent = value;
        }
        #endregion

        #region ILayout
        /// <summary>
        /// Forwards to Control.Name.
        /// </summary>
        string ILayout.Name
        {
            get => Name;
            set => Name = value;
        }
        #endregion

    }
}
