namespace Alveria
{
    partial class MainForm
    {
        /// <summary>必要なデザイナー変数です。</summary>
        private System.ComponentModel.IContainer components = null;

        #region Windows フォーム デザイナーで生成されたコード

        /// <summary>デザイナー サポートに必要なメソッドです。</summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MainForm));
            this.AlveriaMenuStrip = new System.Windows.Forms.MenuStrip();
            this.CtrlContextMenu = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.RenameMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.RenameSeparator = new System.Windows.Forms.ToolStripSeparator();
            this.FrontMoveMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.BackMoveMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.FrontBackMoveSeparator = new System.Windows.Forms.ToolStripSeparator();
            this.TabAddMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.TabDeleteMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.TabSeparator = new System.Windows.Forms.ToolStripSeparator();
            this.ComponentSortMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.TypeNameSortMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.NameSortMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.ComponentSortSeparator = new System.Windows.Forms.ToolStripSeparator();
            this.PreviewMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.PreviewSeparator = new System.Windows.Forms.ToolStripSeparator();
            this.CutMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.CopyMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.PasteMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.DeleteMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.FileToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.NewProjectToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.NewWindowToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.OpenToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.OverwriteToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.SaveToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.FileToolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.ExitToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.EditToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.UndoToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.RedoToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.EditToolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.CutToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.CopyToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.PasteToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.DeleteToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.EditToolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
            this.AllSelectToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.EditToolStripSeparator3 = new System.Windows.Forms.ToolStripSeparator();
            this.RenameToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.DefaultSetToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.ToolToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.ComponentSortToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.TypeNameSortToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.NameSortToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.TabOrderToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.PreviewToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.PreviewContextMenuStrip = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.FormToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.PreviewToolStripSeparator = new System.Windows.Forms.ToolStripSeparator();
            this.SettingToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.AlveriaFileSettingToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.OpeningModeToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.EditModeToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.PreviewModeToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.PreviewNotificationToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.HelpToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.HelpViewToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.ContactToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.MailToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.CommunityToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.TwitterToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.VersionToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.AlveriaToolStrip = new System.Windows.Forms.ToolStrip();
            this.NewProjectToolStripButton = new System.Windows.Forms.ToolStripButton();
            this.NewWindowToolStripButton = new System.Windows.Forms.ToolStripButton();
            this.OpenToolStripButton = new System.Windows.Forms.ToolStripButton();
            this.OverwriteToolStripButton = new System.Windows.Forms.ToolStripButton();
            this.ToolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.UndoToolStripButton = new System.Windows.Forms.ToolStripButton();
            this.RedoToolStripButton = new System.Windows.Forms.ToolStripButton();
            this.ToolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
            this.CutToolStripButton = new System.Windows.Forms.ToolStripButton();
            this.CopyToolStripButton = new System.Windows.Forms.ToolStripButton();
            this.PasteToolStripButton = new System.Windows.Forms.ToolStripButton();
            this.DeleteToolStripButton = new System.Windows.Forms.ToolStripButton();
            this.ToolStripSeparator3 = new System.Windows.Forms.ToolStripSeparator();
            this.TabOrderToolStripButton = new System.Windows.Forms.ToolStripButton();
            this.ToolStripSeparator4 = new System.Windows.Forms.ToolStripSeparator();
            this.PreviewToolStripButton = new System.Windows.Forms.ToolStripSplitButton();
            this.LayoutSplitPanel = new System.Windows.Forms.Panel();
            this.LayoutLabel = new System.Windows.Forms.Label();
            this.PropertySplitPanel = new System.Windows.Forms.Panel();
            this.RenameButton = new System.Windows.Forms.Button();
            this.CtrlCombo = new Alveria.ModuleControl.ControlComboBox();
            this.PropertyLabel = new System.Windows.Forms.Label();
            this.CtrlPropertyGrid = new Alveria.ModuleControl.ControlPropertyGrid();
            this.DefaultSetButton = new System.Windows.Forms.Button();
            this.CtrlSplitPanel = new System.Windows.Forms.Panel();
            this.CtrlTreePanel = new System.Windows.Forms.Panel();
            this.CtrlTree = new Alveria.ModuleControl.ControlTreeView();
            this.CtrlLabel = new System.Windows.Forms.Label();
            this.PropertySplitter = new System.Windows.Forms.Splitter();
            this.ComponentSplitter = new System.Windows.Forms.Splitter();
            this.ComponentPanel = new Alveria.ModuleControl.ComponentStragePanel();
            this.AlveriaMenuStrip.SuspendLayout();
            this.CtrlContextMenu.SuspendLayout();
            this.PreviewContextMenuStrip.SuspendLayout();
            this.AlveriaToolStrip.SuspendLayout();
            this.LayoutSplitPanel.SuspendLayout();
            this.PropertySplitPanel.SuspendLayout();
            this.CtrlSplitPanel.SuspendLayout();
            this.CtrlTreePanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // AlveriaMenuStrip
            // 
            this.AlveriaMenuStrip.BackColor = System.Drawing.SystemColors.Control;
            this.AlveriaMenuStrip.ContextMenuStrip = this.CtrlContextMenu;
            this.AlveriaMenuStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.FileToolStripMenuItem,
            this.EditToolStripMenuItem,
            this.ToolToolStripMenuItem,
            this.SettingToolStripMenuItem,
            this.HelpToolStripMenuItem});
            this.AlveriaMenuStrip.Location = new System.Drawing.Point(0, 0);
            this.AlveriaMenuStrip.Name = "AlveriaMenuStrip";
            this.AlveriaMenuStrip.Size = new System.Drawing.Size(745, 24);
            this.AlveriaMenuStrip.TabIndex = 0;
            this.AlveriaMenuStrip.Text = "menuStrip1";
            // 
            // CtrlContextMenu
            // 
            this.CtrlContextMenu.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.RenameMenuItem,
            this.RenameSeparator,
            this.FrontMoveMenuItem,
            this.BackMoveMenuItem,
            this.FrontBackMoveSeparator,
            this.TabAddMenuItem,
            this.TabDeleteMenuItem,
            this.TabSeparator,
            this.ComponentSortMenuItem,
            this.ComponentSortSeparator,
            this.PreviewMenuItem,
            this.PreviewSeparator,
            this.CutMenuItem,
            this.CopyMenuItem,
            this.PasteMenuItem,
            this.DeleteMenuItem});
            this.CtrlContextMenu.Name = "contextMenuStrip1";
            this.CtrlContextMenu.Size = new System.Drawing.Size(204, 276);
            this.CtrlContextMenu.Opening += new System.ComponentModel.CancelEventHandler(this.CtrlContextMenu_Opening);
            // 
            // RenameMenuItem
            // 
            this.RenameMenuItem.Name = "RenameMenuItem";
            this.RenameMenuItem.Size = new System.Drawing.Size(203, 22);
            this.RenameMenuItem.Text = "識別名編集(&E)";
            this.RenameMenuItem.Click += new System.EventHandler(this.RenameButton_Click);
            // 
            // RenameSeparator
            // 
            this.RenameSeparator.Name = "RenameSeparator";
            this.RenameSeparator.Size = new System.Drawing.Size(200, 6);
            // 
            // FrontMoveMenuItem
            // 
            this.FrontMoveMenuItem.Name = "FrontMoveMenuItem";
            this.FrontMoveMenuItem.Size = new System.Drawing.Size(203, 22);
            this.FrontMoveMenuItem.Text = "最前面へ移動(&F)";
            this.FrontMoveMenuItem.Click += new System.EventHandler(this.FrontMoveMenuItem_Click);
            // 
            // BackMoveMenuItem
            // 
            this.BackMoveMenuItem.Name = "BackMoveMenuItem";
            this.BackMoveMenuItem.Size = new System.Drawing.Size(203, 22);
            this.BackMoveMenuItem.Text = "最背面へ移動(&B)";
            this.BackMoveMenuItem.Click += new System.EventHandler(this.BackMoveMenuItem_Click);
            // 
            // FrontBackMoveSeparator
            // 
            this.FrontBackMoveSeparator.Name = "FrontBackMoveSeparator";
            this.FrontBackMoveSeparator.Size = new System.Drawing.Size(200, 6);
            // 
            // TabAddMenuItem
            // 
            this.TabAddMenuItem.Name = "TabAddMenuItem";
            this.TabAddMenuItem.Size = new System.Drawing.Size(203, 22);
            this.TabAddMenuItem.Text = "タブの追加(&A)";
            this.TabAddMenuItem.Click += new System.EventHandler(this.TabAddMenuItem_Click);
            // 
            // TabDeleteMenuItem
            // 
            this.TabDeleteMenuItem.Name = "TabDeleteMenuItem";
            this.TabDeleteMenuItem.Size = new System.Drawing.Size(203, 22);
            this.TabDeleteMenuItem.Text = "タブの削除(&R)";
            this.TabDeleteMenuItem.Click += new System.EventHandler(this.TabDeleteMenuItem_Click);
            // 
            // TabSeparator
            // 
            this.TabSeparator.Name = "TabSeparator";
            this.TabSeparator.Size = new System.Drawing.Size(200, 6);
            // 
            // ComponentSortMenuItem
            // 
            this.ComponentSortMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.TypeNameSortMenuItem,
            this.NameSortMenuItem});
            this.ComponentSortMenuItem.Name = "ComponentSortMenuItem";
            this.ComponentSortMenuItem.Size = new System.Drawing.Size(203, 22);
            this.ComponentSortMenuItem.Text = "コンポーネントの並び替え(&S)";
            // 
            // TypeNameSortMenuItem
            // 
            this.TypeNameSortMenuItem.Name = "TypeNameSortMenuItem";
            this.TypeNameSortMenuItem.Size = new System.Drawing.Size(122, 22);
            this.TypeNameSortMenuItem.Text = "種類順";
            this.TypeNameSortMenuItem.Click += new System.EventHandler(this.TypeNameSortMenuItem_Click);
            // 
            // NameSortMenuItem
            // 
            this.NameSortMenuItem.Name = "NameSortMenuItem";
            this.NameSortMenuItem.Size = new System.Drawing.Size(122, 22);
            this.NameSortMenuItem.Text = "識別名順";
            this.NameSortMenuItem.Click += new System.EventHandler(this.NameSortMenuItem_Click);
            // 
            // ComponentSortSeparator
            // 
            this.ComponentSortSeparator.Name = "ComponentSortSeparator";
            this.ComponentSortSeparator.Size = new System.Drawing.Size(200, 6);
            // 
            // PreviewMenuItem
            // 
            this.PreviewMenuItem.Image = global::Alveria.Properties.Resources.Preview;
            this.PreviewMenuItem.Name = "PreviewMenuItem";
            this.PreviewMenuItem.Size = new System.Drawing.Size(203, 22);
            this.PreviewMenuItem.Text = "プレビュー(&V)";
            this.PreviewMenuItem.Click += new System.EventHandler(this.PreviewMenuItem_Click);
            // 
            // PreviewSeparator
            // 
            this.PreviewSeparator.Name = "PreviewSeparator";
            this.PreviewSeparator.Size = new System.Drawing.Size(200, 6);
            // 
            // CutMenuItem
            // 
            this.CutMenuItem.Image = global::Alveria.Properties.Resources.Cut;
            this.CutMenuItem.Name = "CutMenuItem";
            this.CutMenuItem.Size = new System.Drawing.Size(203, 22);
            this.CutMenuItem.Text = "切り取り(&T)";
            this.CutMenuItem.Click += new System.EventHandler(this.CutMenuItem_Click);
            // 
            // CopyMenuItem
            // 
            this.CopyMenuItem.Image = global::Alveria.Properties.Resources.Copy;
            this.CopyMenuItem.Name = "CopyMenuItem";
            this.CopyMenuItem.Size = new System.Drawing.Size(203, 22);
            this.CopyMenuItem.Text = "コピー(&C)";
            this.CopyMenuItem.Click += new System.EventHandler(this.CopyMenuItem_Click);
            // 
            // PasteMenuItem
            // 
            this.PasteMenuItem.Image = global::Alveria.Properties.Resources.Paste;
            this.PasteMenuItem.Name = "PasteMenuItem";
            this.PasteMenuItem.Size = new System.Drawing.Size(203, 22);
            this.PasteMenuItem.Text = "貼り付け(&P)";
            this.PasteMenuItem.Click += new System.EventHandler(this.PasteMenuItem_Click);
            // 
            // DeleteMenuItem
            // 
            this.DeleteMenuItem.Image = global::Alveria.Properties.Resources.Delete;
            this.DeleteMenuItem.Name = "DeleteMenuItem";
            this.DeleteMenuItem.Size = new System.Drawing.Size(203, 22);
            this.DeleteMenuItem.Text = "削除(&D)";
            this.DeleteMenuItem.Click += new System.EventHandler(this.DeleteMenuItem_Click);
            // 
            // FileToolStripMenuItem
            // 
            this.FileToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.NewProjectToolStripMenuItem,
            this.NewWindowToolStripMenuItem,
            this.OpenToolStripMenuItem,
            this.OverwriteToolStripMenuItem,
            this.SaveToolStripMenuItem,
            this.FileToolStripSeparator1,
            this.ExitToolStripMenuItem});
            this.FileToolStripMenuItem.Name = "FileToolStripMenuItem";
            this.FileToolStripMenuItem.Size = new System.Drawing.Size(67, 20);
            this.FileToolStripMenuItem.Text = "ファイル(&F)";
            // 
            // NewProjectToolStripMenuItem
            // 
            this.NewProjectToolStripMenuItem.Image = global::Alveria.Properties.Resources.NewProject;
            this.NewProjectToolStripMenuItem.Name = "NewProjectToolStripMenuItem";
            this.NewProjectToolStripMenuItem.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.N)));
            this.NewProjectToolStripMenuItem.Size = new System.Drawing.Size(203, 22);
            this.NewProjectToolStripMenuItem.Text = "新規作成(&N)";
            this.NewProjectToolStripMenuItem.Click += new System.EventHandler(this.NewProjectToolStripMenuItem_Click);
            // 
            // NewWindowToolStripMenuItem
            // 
            this.NewWindowToolStripMenuItem.Image = global::Alveria.Properties.Resources.NewWindow;
            this.NewWindowToolStripMenuItem.Name = "NewWindowToolStripMenuItem";
            this.NewWindowToolStripMenuItem.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.W)));
            this.NewWindowToolStripMenuItem.Size = new System.Drawing.Size(203, 22);
            this.NewWindowToolStripMenuItem.Text = "新規ウィンドウ(&W)";
            this.NewWindowToolStripMenuItem.Click += new System.EventHandler(this.NewWindowToolStripMenuItem_Click);
            // 
            // OpenToolStripMenuItem
            // 
            this.OpenToolStripMenuItem.Image = global::Alveria.Properties.Resources.Open;
            this.OpenToolStripMenuItem.Name = "OpenToolStripMenuItem";
            this.OpenToolStripMenuItem.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.O)));
            this.OpenToolStripMenuItem.Size = new System.Drawing.Size(203, 22);
            this.OpenToolStripMenuItem.Text = "開く(&O)";
            this.OpenToolStripMenuItem.Click += new System.EventHandler(this.OpenToolStripMenuItem_Click);
            // 
            // OverwriteToolStripMenuItem
            // 
            this.OverwriteToolStripMenuItem.Image = global::Alveria.Properties.Resources.Overwrite;
            this.OverwriteToolStripMenuItem.Name = "OverwriteToolStripMenuItem";
            this.OverwriteToolStripMenuItem.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.S)));
            this.OverwriteToolStripMenuItem.Size = new System.Drawing.Size(203, 22);
            this.OverwriteToolStripMenuItem.Text = "上書き保存(&S)";
            this.OverwriteToolStripMenuItem.Click += new System.EventHandler(this.OverwriteToolStripMenuItem_Click);
            // 
            // SaveToolStripMenuItem
            // 
            this.SaveToolStripMenuItem.Name = "SaveToolStripMenuItem";
            this.SaveToolStripMenuItem.Size = new System.Drawing.Size(203, 22);
            this.SaveToolStripMenuItem.Text = "名前を付けて保存(&A)";
            this.SaveToolStripMenuItem.Click += new System.EventHandler(this.SaveToolStripMenuItem_Click);
            // 
            // FileToolStripSeparator1
            // 
            this.FileToolStripSeparator1.Name = "FileToolStripSeparator1";
            this.FileToolStripSeparator1.Size = new System.Drawing.Size(200, 6);
            // 
            // ExitToolStripMenuItem
            // 
            this.ExitToolStripMenuItem.Name = "ExitToolStripMenuItem";
            this.ExitToolStripMenuItem.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Alt | System.Windows.Forms.Keys.F4)));
            this.ExitToolStripMenuItem.Size = new System.Drawing.Size(203, 22);
            this.ExitToolStripMenuItem.Text = "終了(&X)";
            this.ExitToolStripMenuItem.Click += new System.EventHandler(this.ExitToolStripMenuItem_Click);
            // 
            // EditToolStripMenuItem
            // 
            this.EditToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.UndoToolStripMenuItem,
            this.RedoToolStripMenuItem,
            this.EditToolStripSeparator1,
            this.CutToolStripMenuItem,
            this.CopyToolStripMenuItem,
            this.PasteToolStripMenuItem,
            this.DeleteToolStripMenuItem,
            this.EditToolStripSeparator2,
            this.AllSelectToolStripMenuItem,
            this.EditToolStripSeparator3,
            this.RenameToolStripMenuItem,
            this.DefaultSetToolStripMenuItem});
            this.EditToolStripMenuItem.Name = "EditToolStripMenuItem";
            this.EditToolStripMenuItem.Size = new System.Drawing.Size(57, 20);
            this.EditToolStripMenuItem.Text = "編集(&E)";
            this.EditToolStripMenuItem.DropDownClosed += new System.EventHandler(this.EditToolStripMenuItem_DropDownClosed);
            this.EditToolStripMenuItem.DropDownOpening += new System.EventHandler(this.EditToolStripMenuItem_DropDownOpening);
            // 
            // UndoToolStripMenuItem
            // 
            this.UndoToolStripMenuItem.Image = global::Alveria.Properties.Resources.UndoArrow;
            this.UndoToolStripMenuItem.Name = "UndoToolStripMenuItem";
            this.UndoToolStripMenuItem.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.Z)));
            this.UndoToolStripMenuItem.Size = new System.Drawing.Size(184, 22);
            this.UndoToolStripMenuItem.Text = "元に戻す(&U)";
            this.UndoToolStripMenuItem.Click += new System.EventHandler(this.UndoToolStripMenuItem_Click);
            // 
            // RedoToolStripMenuItem
            // 
            this.RedoToolStripMenuItem.Image = global::Alveria.Properties.Resources.RedoArrow;
            this.RedoToolStripMenuItem.Name = "RedoToolStripMenuItem";
            this.RedoToolStripMenuItem.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.Y)));
            this.RedoToolStripMenuItem.Size = new System.Drawing.Size(184, 22);
            this.RedoToolStripMenuItem.Text = "やり直し(&R)";
            this.RedoToolStripMenuItem.Click += new System.EventHandler(this.RedoToolStripMenuItem_Click);
            // 
            // EditToolStripSeparator1
            // 
            this.EditToolStripSeparator1.Name = "EditToolStripSeparator1";
            this.EditToolStripSeparator1.Size = new System.Drawing.Size(181, 6);
            // 
            // CutToolStripMenuItem
            // 
            this.CutToolStripMenuItem.Image = global::Alveria.Properties.Resources.Cut;
            this.CutToolStripMenuItem.Name = "CutToolStripMenuItem";
            this.CutToolStripMenuItem.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.X)));
            this.CutToolStripMenuItem.Size = new System.Drawing.Size(184, 22);
            this.CutToolStripMenuItem.Text = "切り取り(&T)";
            this.CutToolStripMenuItem.Click += new System.EventHandler(this.CutMenuItem_Click);
            // 
            // CopyToolStripMenuItem
            // 
            this.CopyToolStripMenuItem.Image = global::Alveria.Properties.Resources.Copy;
            this.CopyToolStripMenuItem.Name = "CopyToolStripMenuItem";
            this.CopyToolStripMenuItem.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.C)));
            this.CopyToolStripMenuItem.Size = new System.Drawing.Size(184, 22);
            this.CopyToolStripMenuItem.Text = "コピー(&C)";
            this.CopyToolStripMenuItem.Click += new System.EventHandler(this.CopyMenuItem_Click);
            // 
            // PasteToolStripMenuItem
            // 
            this.PasteToolStripMenuItem.Image = global::Alveria.Properties.Resources.Paste;
            this.PasteToolStripMenuItem.Name = "PasteToolStripMenuItem";
            this.PasteToolStripMenuItem.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.V)));
            this.PasteToolStripMenuItem.Size = new System.Drawing.Size(184, 22);
            this.PasteToolStripMenuItem.Text = "貼り付け(&P)";
            this.PasteToolStripMenuItem.Click += new System.EventHandler(this.PasteMenuItem_Click);
            // 
            // DeleteToolStripMenuItem
            // 
            this.DeleteToolStripMenuItem.Image = global::Alveria.Properties.Resources.Delete;
            this.DeleteToolStripMenuItem.Name = "DeleteToolStripMenuItem";
            this.DeleteToolStripMenuItem.ShortcutKeys = System.Windows.Forms.Keys.Delete;
            this.DeleteToolStripMenuItem.Size = new System.Drawing.Size(184, 22);
            this.DeleteToolStripMenuItem.Text = "削除(&D)";
            this.DeleteToolStripMenuItem.Click += new System.EventHandler(this.DeleteMenuItem_Click);
            // 
            // EditToolStripSeparator2
            // 
            this.EditToolStripSeparator2.Name = "EditToolStripSeparator2";
            this.EditToolStripSeparator2.Size = new System.Drawing.Size(181, 6);
            // 
            // AllSelectToolStripMenuItem
            // 
            this.AllSelectToolStripMenuItem.Name = "AllSelectToolStripMenuItem";
            this.AllSelectToolStripMenuItem.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.A)));
            this.AllSelectToolStripMenuItem.Size = new System.Drawing.Size(184, 22);
            this.AllSelectToolStripMenuItem.Text = "すべて選択(&A)";
            this.AllSelectToolStripMenuItem.Click += new System.EventHandler(this.AllSelectToolStripMenuItem_Click);
            // 
            // EditToolStripSeparator3
            // 
            this.EditToolStripSeparator3.Name = "EditToolStripSeparator3";
            this.EditToolStripSeparator3.Size = new System.Drawing.Size(181, 6);
            // 
            // RenameToolStripMenuItem
            // 
            this.RenameToolStripMenuItem.Name = "RenameToolStripMenuItem";
            this.RenameToolStripMenuItem.Size = new System.Drawing.Size(184, 22);
            this.RenameToolStripMenuItem.Text = "識別名編集(&N)";
            this.RenameToolStripMenuItem.Click += new System.EventHandler(this.RenameButton_Click);
            // 
            // DefaultSetToolStripMenuItem
            // 
            this.DefaultSetToolStripMenuItem.Name = "DefaultSetToolStripMenuItem";
            this.DefaultSetToolStripMenuItem.Size = new System.Drawing.Size(184, 22);
            this.DefaultSetToolStripMenuItem.Text = "既定値に戻す(&B)";
            this.DefaultSetToolStripMenuItem.Click += new System.EventHandler(this.DefaultSetButton_Click);
            // 
            // ToolToolStripMenuItem
            // 
            this.ToolToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.ComponentSortToolStripMenuItem,
            this.TabOrderToolStripMenuItem,
            this.PreviewToolStripMenuItem});
            this.ToolToolStripMenuItem.Name = "ToolToolStripMenuItem";
            this.ToolToolStripMenuItem.Size = new System.Drawing.Size(60, 20);
            this.ToolToolStripMenuItem.Text = "ツール(&T)";
            this.ToolToolStripMenuItem.DropDownOpening += new System.EventHandler(this.ToolToolStripMenuItem_DropDownOpening);
            // 
            // ComponentSortToolStripMenuItem
            // 
            this.ComponentSortToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.TypeNameSortToolStripMenuItem,
            this.NameSortToolStripMenuItem});
            this.ComponentSortToolStripMenuItem.Name = "ComponentSortToolStripMenuItem";
            this.ComponentSortToolStripMenuItem.Size = new System.Drawing.Size(203, 22);
            this.ComponentSortToolStripMenuItem.Text = "コンポーネントの並び替え(&S)";
            // 
            // TypeNameSortToolStripMenuItem
            // 
            this.TypeNameSortToolStripMenuItem.Name = "TypeNameSortToolStripMenuItem";
            this.TypeNameSortToolStripMenuItem.Size = new System.Drawing.Size(139, 22);
            this.TypeNameSortToolStripMenuItem.Text = "種類順(&T)";
            this.TypeNameSortToolStripMenuItem.Click += new System.EventHandler(this.TypeNameSortMenuItem_Click);
            // 
            // NameSortToolStripMenuItem
            // 
            this.NameSortToolStripMenuItem.Name = "NameSortToolStripMenuItem";
            this.NameSortToolStripMenuItem.Size = new System.Drawing.Size(139, 22);
            this.NameSortToolStripMenuItem.Text = "識別名順(&N)";
            this.NameSortToolStripMenuItem.Click += new System.EventHandler(this.NameSortMenuItem_Click);
            // 
            // TabOrderToolStripMenuItem
            // 
            this.TabOrderToolStripMenuItem.Image = global::Alveria.Properties.Resources.TabOrder;
            this.TabOrderToolStripMenuItem.Name = "TabOrderToolStripMenuItem";
            this.TabOrderToolStripMenuItem.Size = new System.Drawing.Size(203, 22);
            this.TabOrderToolStripMenuItem.Text = "タブオーダー(&T)";
            this.TabOrderToolStripMenuItem.Click += new System.EventHandler(this.TabOrderToolStripMenuItem_Click);
            // 
            // PreviewToolStripMenuItem
            // 
            this.PreviewToolStripMenuItem.DropDown = this.PreviewContextMenuStrip;
            this.PreviewToolStripMenuItem.Image = global::Alveria.Properties.Resources.Preview;
            this.PreviewToolStripMenuItem.Name = "PreviewToolStripMenuItem";
            this.PreviewToolStripMenuItem.Size = new System.Drawing.Size(203, 22);
            this.PreviewToolStripMenuItem.Text = "プレビュー(&P)";
            // 
            // PreviewContextMenuStrip
            // 
            this.PreviewContextMenuStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.FormToolStripMenuItem,
            this.PreviewToolStripSeparator});
            this.PreviewContextMenuStrip.Name = "contextMenuStrip1";
            this.PreviewContextMenuStrip.OwnerItem = this.PreviewToolStripButton;
            this.PreviewContextMenuStrip.Size = new System.Drawing.Size(135, 32);
            this.PreviewContextMenuStrip.Opening += new System.ComponentModel.CancelEventHandler(this.PreviewContextMenuStrip_Opening);
            // 
            // FormToolStripMenuItem
            // 
            this.FormToolStripMenuItem.Image = global::Alveria.Properties.Resources.Form;
            this.FormToolStripMenuItem.Name = "FormToolStripMenuItem";
            this.FormToolStripMenuItem.ShortcutKeys = System.Windows.Forms.Keys.F5;
            this.FormToolStripMenuItem.Size = new System.Drawing.Size(134, 22);
            this.FormToolStripMenuItem.Text = "Form(&F)";
            this.FormToolStripMenuItem.Click += new System.EventHandler(this.PreviewToolStripMenuItem_Click);
            // 
            // PreviewToolStripSeparator
            // 
            this.PreviewToolStripSeparator.Name = "PreviewToolStripSeparator";
            this.PreviewToolStripSeparator.Size = new System.Drawing.Size(131, 6);
            // 
            // SettingToolStripMenuItem
            // 
            this.SettingToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.AlveriaFileSettingToolStripMenuItem,
            this.OpeningModeToolStripMenuItem,
            this.PreviewNotificationToolStripMenuItem});
            this.SettingToolStripMenuItem.Name = "SettingToolStripMenuItem";
            this.SettingToolStripMenuItem.Size = new System.Drawing.Size(57, 20);
            this.SettingToolStripMenuItem.Text = "設定(&S)";
            this.SettingToolStripMenuItem.DropDownOpening += new System.EventHandler(this.SettingToolStripMenuItem_DropDownOpening);
            // 
            // AlveriaFileSettingToolStripMenuItem
            // 
            this.AlveriaFileSettingToolStripMenuItem.Name = "AlveriaFileSettingToolStripMenuItem";
            this.AlveriaFileSettingToolStripMenuItem.Size = new System.Drawing.Size(278, 22);
            this.AlveriaFileSettingToolStripMenuItem.Text = "igetaファイルをIgetaで開くように設定する(&I)";
            this.AlveriaFileSettingToolStripMenuItem.Click += new System.EventHandler(this.AlveriaFileSettingToolStripMenuItem_Click);
            // 
            // OpeningModeToolStripMenuItem
            // 
            this.OpeningModeToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.EditModeToolStripMenuItem,
            this.PreviewModeToolStripMenuItem});
            this.OpeningModeToolStripMenuItem.Name = "OpeningModeToolStripMenuItem";
            this.OpeningModeToolStripMenuItem.Size = new System.Drawing.Size(278, 22);
            this.OpeningModeToolStripMenuItem.Text = "igetaファイルを開く時の動作(&O)";
            // 
            // EditModeToolStripMenuItem
            // 
            this.EditModeToolStripMenuItem.Name = "EditModeToolStripMenuItem";
            this.EditModeToolStripMenuItem.Size = new System.Drawing.Size(131, 22);
            this.EditModeToolStripMenuItem.Text = "編集(&E)";
            this.EditModeToolStripMenuItem.Click += new System.EventHandler(this.EditModeToolStripMenuItem_Click);
            // 
            // PreviewModeToolStripMenuItem
            // 
            this.PreviewModeToolStripMenuItem.Name = "PreviewModeToolStripMenuItem";
            this.PreviewModeToolStripMenuItem.Size = new System.Drawing.Size(131, 22);
            this.PreviewModeToolStripMenuItem.Text = "プレビュー(&P)";
            this.PreviewModeToolStripMenuItem.Click += new System.EventHandler(this.PreviewModeToolStripMenuItem_Click);
            // 
            // PreviewNotificationToolStripMenuItem
            // 
            this.PreviewNotificationToolStripMenuItem.Checked = true;
            this.PreviewNotificationToolStripMenuItem.CheckOnClick = true;
            this.PreviewNotificationToolStripMenuItem.CheckState = System.Windows.Forms.CheckState.Checked;
            this.PreviewNotificationToolStripMenuItem.Name = "PreviewNotificationToolStripMenuItem";
            this.PreviewNotificationToolStripMenuItem.Size = new System.Drawing.Size(278, 22);
            this.PreviewNotificationToolStripMenuItem.Text = "プレビュー時の通知メッセージ(&N)";
            this.PreviewNotificationToolStripMenuItem.Click += new System.EventHandler(this.PreviewNotificationToolStripMenuItem_Click);
            // 
            // HelpToolStripMenuItem
            // 
            this.HelpToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.HelpViewToolStripMenuItem,
            this.ContactToolStripMenuItem,
            this.VersionToolStripMenuItem});
            this.HelpToolStripMenuItem.Name = "HelpToolStripMenuItem";
            this.HelpToolStripMenuItem.Size = new System.Drawing.Size(65, 20);
            this.HelpToolStripMenuItem.Text = "ヘルプ(&H)";
            // 
            // HelpViewToolStripMenuItem
            // 
            this.HelpViewToolStripMenuItem.Name = "HelpViewToolStripMenuItem";
            this.HelpViewToolStripMenuItem.Size = new System.Drawing.Size(158, 22);
            this.HelpViewToolStripMenuItem.Text = "ヘルプの表示(&H)";
            this.HelpViewToolStripMenuItem.Click += new System.EventHandler(this.HelpViewToolStripMenuItem_Click);
            // 
            // ContactToolStripMenuItem
            // 
            this.ContactToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.MailToolStripMenuItem,
            this.CommunityToolStripMenuItem,
            this.TwitterToolStripMenuItem});
            this.ContactToolStripMenuItem.Name = "ContactToolStripMenuItem";
            this.ContactToolStripMenuItem.Size = new System.Drawing.Size(158, 22);
            this.ContactToolStripMenuItem.Text = "連絡先(&I)";
            // 
            // MailToolStripMenuItem
            // 
            this.MailToolStripMenuItem.Name = "MailToolStripMenuItem";
            this.MailToolStripMenuItem.Size = new System.Drawing.Size(137, 22);
            this.MailToolStripMenuItem.Text = "メール(&M)";
            this.MailToolStripMenuItem.Click += new System.EventHandler(this.MailToolStripMenuItem_Click);
            // 
            // CommunityToolStripMenuItem
            // 
            this.CommunityToolStripMenuItem.Name = "CommunityToolStripMenuItem";
            this.CommunityToolStripMenuItem.Size = new System.Drawing.Size(137, 22);
            this.CommunityToolStripMenuItem.Text = "コミュニティ(&C)";
            this.CommunityToolStripMenuItem.Click += new System.EventHandler(this.CommunityToolStripMenuItem_Click);
            // 
            // TwitterToolStripMenuItem
            // 
            this.TwitterToolStripMenuItem.Name = "TwitterToolStripMenuItem";
            this.TwitterToolStripMenuItem.Size = new System.Drawing.Size(137, 22);
            this.TwitterToolStripMenuItem.Text = "Twitter(&T)";
            this.TwitterToolStripMenuItem.Click += new System.EventHandler(this.TwitterToolStripMenuItem_Click);
            // 
            // VersionToolStripMenuItem
            // 
            this.VersionToolStripMenuItem.Name = "VersionToolStripMenuItem";
            this.VersionToolStripMenuItem.Size = new System.Drawing.Size(158, 22);
            this.VersionToolStripMenuItem.Text = "バージョン情報(&A)";
            this.VersionToolStripMenuItem.Click += new System.EventHandler(this.VersionToolStripMenuItem_Click);
            // 
            // AlveriaToolStrip
            // 
            this.AlveriaToolStrip.BackColor = System.Drawing.SystemColors.Control;
            this.AlveriaToolStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.NewProjectToolStripButton,
            this.NewWindowToolStripButton,
            this.OpenToolStripButton,
            this.OverwriteToolStripButton,
            this.ToolStripSeparator1,
            this.UndoToolStripButton,
            this.RedoToolStripButton,
            this.ToolStripSeparator2,
            this.CutToolStripButton,
            this.CopyToolStripButton,
            this.PasteToolStripButton,
            this.DeleteToolStripButton,
            this.ToolStripSeparator3,
            this.TabOrderToolStripButton,
            this.ToolStripSeparator4,
            this.PreviewToolStripButton});
            this.AlveriaToolStrip.Location = new System.Drawing.Point(0, 24);
            this.AlveriaToolStrip.Name = "AlveriaToolStrip";
            this.AlveriaToolStrip.Size = new System.Drawing.Size(745, 25);
            this.AlveriaToolStrip.TabIndex = 1;
            this.AlveriaToolStrip.Text = "toolStrip1";
            // 
            // NewProjectToolStripButton
            // 
            this.NewProjectToolStripButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.NewProjectToolStripButton.Image = global::Alveria.Properties.Resources.NewProject;
            this.NewProjectToolStripButton.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.NewProjectToolStripButton.Name = "NewProjectToolStripButton";
            this.NewProjectToolStripButton.Size = new System.Drawing.Size(23, 22);
            this.NewProjectToolStripButton.ToolTipText = "新規作成";
            this.NewProjectToolStripButton.Click += new System.EventHandler(this.NewProjectToolStripMenuItem_Click);
            // 
            // NewWindowToolStripButton
            // 
            this.NewWindowToolStripButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.NewWindowToolStripButton.Image = global::Alveria.Properties.Resources.NewWindow;
            this.NewWindowToolStripButton.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.NewWindowToolStripButton.Name = "NewWindowToolStripButton";
            this.NewWindowToolStripButton.Size = new System.Drawing.Size(23, 22);
            this.NewWindowToolStripButton.ToolTipText = "新規ウィンドウ";
            this.NewWindowToolStripButton.Click += new System.EventHandler(this.NewWindowToolStripMenuItem_Click);
            // 
            // OpenToolStripButton
            // 
            this.OpenToolStripButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.OpenToolStripButton.Image = global::Alveria.Properties.Resources.Open;
            this.OpenToolStripButton.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.OpenToolStripButton.Name = "OpenToolStripButton";
            this.OpenToolStripButton.Size = new System.Drawing.Size(23, 22);
            this.OpenToolStripButton.ToolTipText = "開く";
            this.OpenToolStripButton.Click += new System.EventHandler(this.OpenToolStripMenuItem_Click);
            // 
            // OverwriteToolStripButton
            // 
            this.OverwriteToolStripButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.OverwriteToolStripButton.Image = global::Alveria.Properties.Resources.Overwrite;
            this.OverwriteToolStripButton.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.OverwriteToolStripButton.Name = "OverwriteToolStripButton";
            this.OverwriteToolStripButton.Size = new System.Drawing.Size(23, 22);
            this.OverwriteToolStripButton.ToolTipText = "上書き保存";
            this.OverwriteToolStripButton.Click += new System.EventHandler(this.OverwriteToolStripMenuItem_Click);
            // 
            // ToolStripSeparator1
            // 
            this.ToolStripSeparator1.Name = "ToolStripSeparator1";
            this.ToolStripSeparator1.Size = new System.Drawing.Size(6, 25);
            // 
            // UndoToolStripButton
            // 
            this.UndoToolStripButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.UndoToolStripButton.Enabled = false;
            this.UndoToolStripButton.Image = global::Alveria.Properties.Resources.UndoArrow;
            this.UndoToolStripButton.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.UndoToolStripButton.Name = "UndoToolStripButton";
            this.UndoToolStripButton.Size = new System.Drawing.Size(23, 22);
            this.UndoToolStripButton.ToolTipText = "元に戻す";
            this.UndoToolStripButton.Click += new System.EventHandler(this.UndoToolStripMenuItem_Click);
            // 
            // RedoToolStripButton
            // 
            this.RedoToolStripButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.RedoToolStripButton.Enabled = false;
            this.RedoToolStripButton.Image = global::Alveria.Properties.Resources.RedoArrow;
            this.RedoToolStripButton.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.RedoToolStripButton.Name = "RedoToolStripButton";
            this.RedoToolStripButton.Size = new System.Drawing.Size(23, 22);
            this.RedoToolStripButton.ToolTipText = "やり直し";
            this.RedoToolStripButton.Click += new System.EventHandler(this.RedoToolStripMenuItem_Click);
            // 
            // ToolStripSeparator2
            // 
            this.ToolStripSeparator2.Name = "ToolStripSeparator2";
            this.ToolStripSeparator2.Size = new System.Drawing.Size(6, 25);
            // 
            // CutToolStripButton
            // 
            this.CutToolStripButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.CutToolStripButton.Enabled = false;
            this.CutToolStripButton.Image = global::Alveria.Properties.Resources.Cut;
            this.CutToolStripButton.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.CutToolStripButton.Name = "CutToolStripButton";
            this.CutToolStripButton.Size = new System.Drawing.Size(23, 22);
            this.CutToolStripButton.ToolTipText = "切り取り";
            this.CutToolStripButton.Click += new System.EventHandler(this.CutMenuItem_Click);
            // 
            // CopyToolStripButton
            // 
            this.CopyToolStripButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.CopyToolStripButton.Enabled = false;
            this.CopyToolStripButton.Image = global::Alveria.Properties.Resources.Copy;
            this.CopyToolStripButton.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.CopyToolStripButton.Name = "CopyToolStripButton";
            this.CopyToolStripButton.Size = new System.Drawing.Size(23, 22);
            this.CopyToolStripButton.ToolTipText = "コピー";
            this.CopyToolStripButton.Click += new System.EventHandler(this.CopyMenuItem_Click);
            // 
            // PasteToolStripButton
            // 
            this.PasteToolStripButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.PasteToolStripButton.Image = global::Alveria.Properties.Resources.Paste;
            this.PasteToolStripButton.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.PasteToolStripButton.Name = "PasteToolStripButton";
            this.PasteToolStripButton.Size = new System.Drawing.Size(23, 22);
            this.PasteToolStripButton.ToolTipText = "貼り付け";
            this.PasteToolStripButton.Click += new System.EventHandler(this.PasteMenuItem_Click);
            // 
            // DeleteToolStripButton
            // 
            this.DeleteToolStripButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.DeleteToolStripButton.Enabled = false;
            this.DeleteToolStripButton.Image = global::Alveria.Properties.Resources.Delete;
            this.DeleteToolStripButton.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.DeleteToolStripButton.Name = "DeleteToolStripButton";
            this.DeleteToolStripButton.Size = new System.Drawing.Size(23, 22);
            this.DeleteToolStripButton.ToolTipText = "削除";
            this.DeleteToolStripButton.Click += new System.EventHandler(this.DeleteMenuItem_Click);
            // 
            // ToolStripSeparator3
            // 
            this.ToolStripSeparator3.Name = "ToolStripSeparator3";
            this.ToolStripSeparator3.Size = new System.Drawing.Size(6, 25);
            // 
            // TabOrderToolStripButton
            // 
            this.TabOrderToolStripButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.TabOrderToolStripButton.Image = global::Alveria.Properties.Resources.TabOrder;
            this.TabOrderToolStripButton.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.TabOrderToolStripButton.Name = "TabOrderToolStripButton";
            this.TabOrderToolStripButton.Size = new System.Drawing.Size(23, 22);
            this.TabOrderToolStripButton.ToolTipText = "タブオーダー";
            this.TabOrderToolStripButton.Click += new System.EventHandler(this.TabOrderToolStripMenuItem_Click);
            // 
            // ToolStripSeparator4
            // 
            this.ToolStripSeparator4.Name = "ToolStripSeparator4";
            this.ToolStripSeparator4.Size = new System.Drawing.Size(6, 25);
            // 
            // PreviewToolStripButton
            // 
            this.PreviewToolStripButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.PreviewToolStripButton.DropDown = this.PreviewContextMenuStrip;
            this.PreviewToolStripButton.Image = global::Alveria.Properties.Resources.Preview;
            this.PreviewToolStripButton.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.PreviewToolStripButton.Name = "PreviewToolStripButton";
            this.PreviewToolStripButton.Size = new System.Drawing.Size(32, 22);
            this.PreviewToolStripButton.ToolTipText = "プレビュー";
            this.PreviewToolStripButton.ButtonClick += new System.EventHandler(this.PreviewToolStripMenuItem_Click);
            // 
            // LayoutSplitPanel
            // 
            this.LayoutSplitPanel.Controls.Add(this.LayoutLabel);
            this.LayoutSplitPanel.Dock = System.Windows.Forms.DockStyle.Top;
            this.LayoutSplitPanel.Location = new System.Drawing.Point(205, 49);
            this.LayoutSplitPanel.Name = "LayoutSplitPanel";
            this.LayoutSplitPanel.Size = new System.Drawing.Size(333, 18);
            this.LayoutSplitPanel.TabIndex = 3;
            // 
            // LayoutLabel
            // 
            this.LayoutLabel.AutoSize = true;
            this.LayoutLabel.Location = new System.Drawing.Point(2, 3);
            this.LayoutLabel.Name = "LayoutLabel";
            this.LayoutLabel.Size = new System.Drawing.Size(49, 12);
            this.LayoutLabel.TabIndex = 0;
            this.LayoutLabel.Text = "レイアウト";
            // 
            // PropertySplitPanel
            // 
            this.PropertySplitPanel.Controls.Add(this.RenameButton);
            this.PropertySplitPanel.Controls.Add(this.CtrlCombo);
            this.PropertySplitPanel.Controls.Add(this.PropertyLabel);
            this.PropertySplitPanel.Controls.Add(this.CtrlPropertyGrid);
            this.PropertySplitPanel.Controls.Add(this.DefaultSetButton);
            this.PropertySplitPanel.Dock = System.Windows.Forms.DockStyle.Right;
            this.PropertySplitPanel.Location = new System.Drawing.Point(538, 49);
            this.PropertySplitPanel.Name = "PropertySplitPanel";
            this.PropertySplitPanel.Size = new System.Drawing.Size(207, 356);
            this.PropertySplitPanel.TabIndex = 7;
            // 
            // RenameButton
            // 
            this.RenameButton.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.RenameButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.RenameButton.Location = new System.Drawing.Point(6, 44);
            this.RenameButton.Name = "RenameButton";
            this.RenameButton.Size = new System.Drawing.Size(189, 23);
            this.RenameButton.TabIndex = 2;
            this.RenameButton.Text = "識別名編集";
            this.RenameButton.UseVisualStyleBackColor = true;
            this.RenameButton.Click += new System.EventHandler(this.RenameButton_Click);
            // 
            // CtrlCombo
            // 
            this.CtrlCombo.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.CtrlCombo.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawVariable;
            this.CtrlCombo.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.CtrlCombo.FormattingEnabled = true;
            this.CtrlCombo.ItemHeight = 14;
            this.CtrlCombo.Location = new System.Drawing.Point(6, 18);
            this.CtrlCombo.Name = "CtrlCombo";
            this.CtrlCombo.Size = new System.Drawing.Size(189, 20);
            this.CtrlCombo.Sorted = true;
            this.CtrlCombo.TabIndex = 1;
            this.CtrlCombo.SelectedIndexChanged += new System.EventHandler(this.CtrlCombo_SelectedIndexChanged);
            // 
            // PropertyLabel
            // 
            this.PropertyLabel.AutoSize = true;
            this.PropertyLabel.Location = new System.Drawing.Point(3, 3);
            this.PropertyLabel.Name = "PropertyLabel";
            this.PropertyLabel.Size = new System.Drawing.Size(49, 12);
            this.PropertyLabel.TabIndex = 0;
            this.PropertyLabel.Text = "プロパティ";
            // 
            // CtrlPropertyGrid
            // 
            this.CtrlPropertyGrid.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.CtrlPropertyGrid.Location = new System.Drawing.Point(6, 73);
            this.CtrlPropertyGrid.Name = "CtrlPropertyGrid";
            this.CtrlPropertyGrid.Size = new System.Drawing.Size(189, 242);
            this.CtrlPropertyGrid.TabIndex = 3;
            // 
            // DefaultSetButton
            // 
            this.DefaultSetButton.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.DefaultSetButton.Location = new System.Drawing.Point(6, 321);
            this.DefaultSetButton.Name = "DefaultSetButton";
            this.DefaultSetButton.Size = new System.Drawing.Size(189, 23);
            this.DefaultSetButton.TabIndex = 4;
            this.DefaultSetButton.Text = "既定値に戻す";
            this.DefaultSetButton.UseVisualStyleBackColor = true;
            this.DefaultSetButton.Click += new System.EventHandler(this.DefaultSetButton_Click);
            // 
            // CtrlSplitPanel
            // 
            this.CtrlSplitPanel.Controls.Add(this.CtrlTreePanel);
            this.CtrlSplitPanel.Controls.Add(this.CtrlLabel);
            this.CtrlSplitPanel.Dock = System.Windows.Forms.DockStyle.Left;
            this.CtrlSplitPanel.Location = new System.Drawing.Point(0, 49);
            this.CtrlSplitPanel.Name = "CtrlSplitPanel";
            this.CtrlSplitPanel.Size = new System.Drawing.Size(205, 356);
            this.CtrlSplitPanel.TabIndex = 2;
            // 
            // CtrlTreePanel
            // 
            this.CtrlTreePanel.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.CtrlTreePanel.Controls.Add(this.CtrlTree);
            this.CtrlTreePanel.Location = new System.Drawing.Point(12, 18);
            this.CtrlTreePanel.Name = "CtrlTreePanel";
            this.CtrlTreePanel.Size = new System.Drawing.Size(187, 326);
            this.CtrlTreePanel.TabIndex = 0;
            // 
            // CtrlTree
            // 
            this.CtrlTree.Dock = System.Windows.Forms.DockStyle.Fill;
            this.CtrlTree.DrawMode = System.Windows.Forms.TreeViewDrawMode.OwnerDrawText;
            this.CtrlTree.HideSelection = false;
            this.CtrlTree.Indent = 15;
            this.CtrlTree.ItemHeight = 24;
            this.CtrlTree.Location = new System.Drawing.Point(0, 0);
            this.CtrlTree.Name = "CtrlTree";
            this.CtrlTree.Size = new System.Drawing.Size(187, 326);
            this.CtrlTree.TabIndex = 0;
            this.CtrlTree.TabStop = false;
            this.CtrlTree.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(this.CtrlTree_MouseDoubleClick);
            this.CtrlTree.MouseMove += new System.Windows.Forms.MouseEventHandler(this.CtrlTree_MouseMove);
            // 
            // CtrlLabel
            // 
            this.CtrlLabel.AutoSize = true;
            this.CtrlLabel.Location = new System.Drawing.Point(12, 3);
            this.CtrlLabel.Name = "CtrlLabel";
            this.CtrlLabel.Size = new System.Drawing.Size(59, 12);
            this.CtrlLabel.TabIndex = 0;
            this.CtrlLabel.Text = "コントロール";
            // 
            // PropertySplitter
            // 
            this.PropertySplitter.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(64)))), ((int)(((byte)(64)))), ((int)(((byte)(64)))));
            this.PropertySplitter.Dock = System.Windows.Forms.DockStyle.Right;
            this.PropertySplitter.Location = new System.Drawing.Point(532, 67);
            this.PropertySplitter.Name = "PropertySplitter";
            this.PropertySplitter.Size = new System.Drawing.Size(6, 338);
            this.PropertySplitter.TabIndex = 4;
            this.PropertySplitter.TabStop = false;
            // 
            // ComponentSplitter
            // 
            this.ComponentSplitter.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(64)))), ((int)(((byte)(64)))), ((int)(((byte)(64)))));
            this.ComponentSplitter.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.ComponentSplitter.Location = new System.Drawing.Point(205, 318);
            this.ComponentSplitter.Name = "ComponentSplitter";
            this.ComponentSplitter.Size = new System.Drawing.Size(327, 6);
            this.ComponentSplitter.TabIndex = 5;
            this.ComponentSplitter.TabStop = false;
            this.ComponentSplitter.Visible = false;
            // 
            // ComponentPanel
            // 
            this.ComponentPanel.AllowDrop = true;
            this.ComponentPanel.AutoScroll = true;
            this.ComponentPanel.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.ComponentPanel.CanDrop = false;
            this.ComponentPanel.ContextMenuStrip = this.CtrlContextMenu;
            this.ComponentPanel.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.ComponentPanel.Location = new System.Drawing.Point(205, 324);
            this.ComponentPanel.Name = "ComponentPanel";
            this.ComponentPanel.Size = new System.Drawing.Size(327, 81);
            this.ComponentPanel.TabIndex = 6;
            this.ComponentPanel.Visible = false;
            // 
            // MainForm
            // 
            this.AcceptButton = this.RenameButton;
            this.AllowDrop = true;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(745, 405);
            this.Controls.Add(this.ComponentSplitter);
            this.Controls.Add(this.ComponentPanel);
            this.Controls.Add(this.PropertySplitter);
            this.Controls.Add(this.LayoutSplitPanel);
            this.Controls.Add(this.PropertySplitPanel);
            this.Controls.Add(this.CtrlSplitPanel);
            this.Controls.Add(this.AlveriaToolStrip);
            this.Controls.Add(this.AlveriaMenuStrip);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.IsMdiContainer = true;
            this.KeyPreview = true;
            this.Name = "MainForm";
            this.Text = "Alveria";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.MainForm_FormClosing);
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.MainForm_FormClosed);
            this.Load += new System.EventHandler(this.MainForm_Load);
            this.Shown += new System.EventHandler(this.MainForm_Shown);
            this.DragDrop += new System.Windows.Forms.DragEventHandler(this.MainForm_DragDrop);
            this.DragEnter += new System.Windows.Forms.DragEventHandler(this.MainForm_DragEnter);
            this.Move += new System.EventHandler(this.MainForm_Move);
            this.Resize += new System.EventHandler(this.MainForm_Move);
            this.AlveriaMenuStrip.ResumeLayout(false);
            this.AlveriaMenuStrip.PerformLayout();
            this.CtrlContextMenu.ResumeLayout(false);
            this.PreviewContextMenuStrip.ResumeLayout(false);
            this.AlveriaToolStrip.ResumeLayout(false);
            this.AlveriaToolStrip.PerformLayout();
            this.LayoutSplitPanel.ResumeLayout(false);
            this.LayoutSplitPanel.PerformLayout();
            this.PropertySplitPanel.ResumeLayout(false);
            this.PropertySplitPanel.PerformLayout();
            this.CtrlSplitPanel.ResumeLayout(false);
            this.CtrlSplitPanel.PerformLayout();
            this.CtrlTreePanel.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.MenuStrip AlveriaMenuStrip;
        private System.Windows.Forms.ToolStripMenuItem FileToolStripMenuItem;
        private System.Windows.Forms.ToolStrip AlveriaToolStrip;
        private System.Windows.Forms.Panel CtrlSplitPanel;
        private System.Windows.Forms.Panel CtrlTreePanel;
        private System.Windows.Forms.Label CtrlLabel;
        private System.Windows.Forms.Panel PropertySplitPanel;
        private System.Windows.Forms.Label PropertyLabel;
        private Alveria.ModuleControl.ControlPropertyGrid CtrlPropertyGrid;
        private System.Windows.Forms.Button DefaultSetButton;
        private System.Windows.Forms.Panel LayoutSplitPanel;
        private System.Windows.Forms.Label LayoutLabel;
        private Alveria.ModuleControl.ControlComboBox CtrlCombo;
        private System.Windows.Forms.Button RenameButton;
        private System.Windows.Forms.Splitter PropertySplitter;
        private Alveria.ModuleControl.ComponentStragePanel ComponentPanel;
        private System.Windows.Forms.Splitter ComponentSplitter;
        private Alveria.ModuleControl.ControlTreeView CtrlTree;
        private System.Windows.Forms.ContextMenuStrip CtrlContextMenu;
        private System.Windows.Forms.ToolStripMenuItem RenameMenuItem;
        private System.Windows.Forms.ToolStripSeparator RenameSeparator;
        private System.Windows.Forms.ToolStripMenuItem FrontMoveMenuItem;
        private System.Windows.Forms.ToolStripMenuItem BackMoveMenuItem;
        private System.Windows.Forms.ToolStripSeparator FrontBackMoveSeparator;
        private System.Windows.Forms.ToolStripMenuItem TabAddMenuItem;
        private System.Windows.Forms.ToolStripMenuItem TabDeleteMenuItem;
        private System.Windows.Forms.ToolStripSeparator TabSeparator;
        private System.Windows.Forms.ToolStripMenuItem CutMenuItem;
        private System.Windows.Forms.ToolStripMenuItem CopyMenuItem;
        private System.Windows.Forms.ToolStripMenuItem PasteMenuItem;
        private System.Windows.Forms.ToolStripMenuItem DeleteMenuItem;
        private System.Windows.Forms.ToolStripButton UndoToolStripButton;
        private System.Windows.Forms.ToolStripButton RedoToolStripButton;
        private System.Windows.Forms.ToolStripMenuItem NewProjectToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem OpenToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem OverwriteToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem SaveToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem ExitToolStripMenuItem;
        private System.Windows.Forms.ToolStripSeparator FileToolStripSeparator1;
        private System.Windows.Forms.ToolStripMenuItem EditToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem UndoToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem RedoToolStripMenuItem;
        private System.Windows.Forms.ToolStripSeparator EditToolStripSeparator1;
        private System.Windows.Forms.ToolStripMenuItem CutToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem CopyToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem PasteToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem DeleteToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem ToolToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem PreviewToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem SettingToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem HelpToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem ContactToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem MailToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem CommunityToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem TwitterToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem VersionToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem NewWindowToolStripMenuItem;
        private System.Windows.Forms.ToolStripSeparator ToolStripSeparator1;
        private System.Windows.Forms.ToolStripButton NewProjectToolStripButton;
        private System.Windows.Forms.ToolStripButton NewWindowToolStripButton;
        private System.Windows.Forms.ToolStripButton OpenToolStripButton;
        private System.Windows.Forms.ToolStripButton OverwriteToolStripButton;
        private System.Windows.Forms.ToolStripSeparator ToolStripSeparator2;
        private System.Windows.Forms.ToolStripButton TabOrderToolStripButton;
        private System.Windows.Forms.ToolStripMenuItem TabOrderToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem ComponentSortMenuItem;
        private System.Windows.Forms.ToolStripMenuItem TypeNameSortMenuItem;
        private System.Windows.Forms.ToolStripMenuItem NameSortMenuItem;
        private System.Windows.Forms.ToolStripSeparator ComponentSortSeparator;
        private System.Windows.Forms.ToolStripMenuItem ComponentSortToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem TypeNameSortToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem NameSortToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem HelpViewToolStripMenuItem;
        private System.Windows.Forms.ToolStripSeparator ToolStripSeparator3;
        private System.Windows.Forms.ToolStripSeparator EditToolStripSeparator3;
        private System.Windows.Forms.ToolStripMenuItem RenameToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem DefaultSetToolStripMenuItem;
        private System.Windows.Forms.ToolStripSeparator EditToolStripSeparator2;
        private System.Windows.Forms.ToolStripMenuItem AllSelectToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem AlveriaFileSettingToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem PreviewNotificationToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem OpeningModeToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem EditModeToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem PreviewModeToolStripMenuItem;
        private System.Windows.Forms.ToolStripButton CutToolStripButton;
        private System.Windows.Forms.ToolStripButton CopyToolStripButton;
        private System.Windows.Forms.ToolStripButton PasteToolStripButton;
        private System.Windows.Forms.ToolStripButton DeleteToolStripButton;
        private System.Windows.Forms.ToolStripSeparator ToolStripSeparator4;
        private System.Windows.Forms.ToolStripSplitButton PreviewToolStripButton;
        private System.Windows.Forms.ContextMenuStrip PreviewContextMenuStrip;
        private System.Windows.Forms.ToolStripMenuItem FormToolStripMenuItem;
        private System.Windows.Forms.ToolStripSeparator PreviewToolStripSeparator;
        private System.Windows.Forms.ToolStripMenuItem PreviewMenuItem;
        private System.Windows.Forms.ToolStripSeparator PreviewSeparator;
    }
}
