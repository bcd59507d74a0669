/*
 * A small dialog that takes a new identifier for one of five kinds of item: a layout control, a
 * list view group, a menu item, an image-list key or a tab page. It refuses names that are empty
 * or already in use. Each constructor sets the mode and stores only the collection that mode
 * checks against, and the other fields stay null. The OK handler validates the trimmed text and
 * sets DialogResult, which closes a form shown with ShowDialog. The caller then reads SettingName.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Alveria.AlveriaControl;
using Alveria.AlveriaControl.AlveriaType.AlveriaList.AlveriaGroup;
using Alveria.AlveriaControl.AlveriaType.AlveriaTab;
using Alveria.AlveriaControl.AlveriaType.AlveriaMenuItem;
using Alveria.AlveriaControl.AlveriaType.AlveriaImage;

namespace Alveria.Tools
{
    /// <summary>
    /// 識別名を編集するためのフォームを表すクラスです。
    /// </summary>
    public class ControlRenameForm : Form
    {
        /// <summary>
        /// 編集中の識別名
        /// </summary>
        public String SettingName
        {
            // Leading and trailing white space is dropped, so "  Label1 " is checked and returned
            // as "Label1", and text made only of spaces counts as empty.
            get { return EditText.Text.Trim(); }
        }

        /// <summary>
        /// 編集を行っているレイアウト
        /// </summary>
        private ILayout Ctrl = null;

        /// <summary>
        /// 編集を行っているリストビューグループ
        /// </summary>
        private IgtListViewGroup[] Groups = null;

        /// <summary>
        /// 編集を行っているツリーノード
        /// </summary>
        private TreeNodeCollection Nodes = null;

        /// <summary>
        /// 編集を行っているイメージ
        /// </summary>
        private KeyImageStore[] Images = null;

        /// <summary>
        /// 編集を行っているタブページ
        /// </summary>
        private IgtTabPage[] TabPages = null;

        /// <summary>
        /// 編集を行っているタブページについている、選んだイメージリスト
        /// </summary>
        private ILayout[] Layouts = null;

        /// <summary>
        /// 編集操作を行う前の識別名
        /// </summary>
        private String BeforeName;

        /// <summary>
        /// 編集を行っているコントロールの種類
        /// </summary>
        private RenameMode Mode = default(RenameMode);

        /// <summary>
        /// ControlRenameForm オブジェクトの新しいインスタンスを初期化します。
        /// </summary>
        /// <param name="ctrl">編集を行うコントロール</param>
        public ControlRenameForm(ILayout ctrl)
        {
            InitializeComponent();
            // Control mode keeps the control itself and hands it to the duplicate check. The other
            // modes keep only the collection they compare against.
            Mode = RenameMode.Control;
            Ctrl = ctrl;
            BeforeName = ctrl.Name;
            EditText.Text = ctrl.Name;
        }

        /// <summary>
        /// ControlRenameForm オブジェクトの新しいインスタンスを初期化します。
        /// </summary>
        /// <param name="group">編集を行うリストビューグループ</param>
        /// <param name="groups">その他のリストビューグループ</param>
        public ControlRenameForm(IgtListViewGroup group, IgtListViewGroup[] groups)
        {
            InitializeComponent();
            Mode = RenameMode.ListViewGroup;
            // Only the other groups are stored; the edited group object is used just for its
            // current name.
            Groups = groups;
            BeforeName = group.Name;
            EditText.Text = group.Name;
        }

        /// <summary>
        /// ControlRenameForm オブジェクトの新しいインスタンスを初期化します。
        /// </summary>
        /// <param name="menuItem">編集を行うメニューアイテム</param>
        /// <param name="nodes">入れ子になったメニューアイテムのノード</param>
        public ControlRenameForm(ILayoutMenuItem menuItem, TreeNodeCollection nodes)
        {
            InitializeComponent();
            Mode = RenameMode.MenuItem;
            // Menu item names are checked through a tree node collection, which can hold nested
            // items, rather than through a flat array.
            Nodes = nodes;
            BeforeName = menuItem.Name;
            EditText.Text = menuItem.Name;
        }

        /// <summary>
        /// ControlRenameForm オブジェクトの新しいインスタンスを初期化します。
        /// </summary>
        /// <param name="name">編集を行うイメージの識別名</param>
        /// <param name="images">その他のイメージ</param>
        public ControlRenameForm(String name, KeyImageStore[] images)
        {
            InitializeComponent();
            // An image is identified only by its key string, so no image object is kept.
            Mode = RenameMode.ImageList;
            BeforeName = name;
            Images = images;
            EditText.Text = name;
        }

        /// <summary>
        /// ControlRenameForm オブジェクトの新しいインスタンスを初期化します。
        /// </summary>
        /// <param name="name">編集を行うタブページの識別名</param>
        /// <param name="tabPages">その他のタブページ</param>
        /// <param name="layouts">その他のレイアウト</param>
        public ControlRenameForm(string name, IgtTabPage[] tabPages, ILayout[] layouts)
        {
            InitializeComponent();
            Mode = RenameMode.TabPage;
            BeforeName = name;
            // Tab page names must differ from the other tab pages and also from the given layouts,
            // so both arrays are kept.
            TabPages = tabPages;
            EditText.Text = name;
            Layouts = layouts;
        }

        /// <summary>
        /// テキストボックスのキーダウンを処理します。
        /// </summary>
        private void EditText_KeyDown(object sender, KeyEventArgs e)
        {
            // Pressing Enter in the text box runs the same validation as clicking OK.
            if (e.KeyCode == Keys.Return)
            {
                OK.PerformClick();
            }
        }

        /// <summary>
        /// OKボタンの押下処理を行います。
        /// </summary>
        private void OK_Click(object sender, EventArgs e)
        {
            // An empty name shows an error and leaves the dialog open for another try.
            if (SettingName.Length == 0)
            {
                MessageBox.Show("識別名を入力してください。", Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }

            // An unchanged name closes the dialog as Cancel, so the caller records no rename, and
            // the item's own name never reaches the duplicate checks. The comparison is
            // case-sensitive, so changing "Text1" to "text1" counts as a rename.
            if (BeforeName == SettingName)
            {
                DialogResult = DialogResult.Cancel;
                return;
            }

            var isExist = false;
            switch (Mode)
            {
                case RenameMode.Control:
                    // isExist is the negation of DuplicationCheckName, so a true result from that
                    // call means the name may be used.
                    isExist = !ControlManager.DuplicationCheckName(Ctrl, SettingName);
                    break;
                case RenameMode.ListViewGroup:
                    // The array checks use string equality, which is exact and case-sensitive:
                    // "Group1" does not clash with "group1".
                    isExist = Array.Exists(Groups, group => group.Name == SettingName);
                    break;
                case RenameMode.MenuItem:
                    isExist = MenuItemTreeNode.CheckExistForName(SettingName, Nodes);
                    break;
                case RenameMode.ImageList:
                    isExist = Array.Exists(Images, img => img.Key == SettingName);
                    break;
                case RenameMode.TabPage:
                    // A match among either the other tab pages or the layouts counts as a
                    // duplicate.
                    isExist = Array.Exists(TabPages, item => item.Name == SettingName)
                        || Array.Exists(Layouts, item => item.Name == SettingName);
                    break;
                // An unknown mode finds no duplicate, and the name is accepted.
                default:
                    break;
            }

            // On a duplicate the dialog stays open with the typed text, so the user can correct
            // it.
            if (isExist)
            {
                MessageBox.Show("識別名が重複しています。", Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }
            // Setting DialogResult on a form shown with ShowDialog closes it and returns this
            // value to the caller.
            DialogResult = DialogResult.OK;
        }

        #region デザイナ
        /// <summary>
        /// リソースに使用されているすべてのリソースをクリーンアップします。
        /// </summary>
        /// <param name="disposing">マネージリソースを破棄する場合は true、破棄しない場合は false。</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// デザイナ サポートに必要なメソッドです。
        /// このメソッドの内容をコード エディタで変更しないでください。
        /// </summary>
        private void InitializeComponent()
        {
            this.OK = new System.Windows.Forms.Button();
            this.Cancel = new System.Windows.Forms.Button();
            this.EditText = new System.Windows.Forms.TextBox();
            this.DescriptionLabel = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // OK
            // 
            this.OK.Location = new System.Drawing.Point(12, 54);
            this.OK.Name = "OK";
            this.OK.Size = new System.Drawing.Size(75, 23);
            this.OK.TabIndex = 2;
            this.OK.Text = "OK";
            this.OK.UseVisualStyleBackColor = true;
            this.OK.Click += new System.EventHandler(this.OK_Click);
            // 
            // Cancel
            // 
            this.Cancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.Cancel.Location = new System.Drawing.Point(93, 54);
            this.Cancel.Name = "Cancel";
            this.Cancel.Size = new System.Drawing.Size(75, 23);
            this.Cancel.TabIndex = 3;
            this.Cancel.Text = "キャンセル";
            this.Cancel.UseVisualStyleBackColor = true;
            // 
            // EditText
            // 
            this.EditText.Location = new System.Drawing.Point(12, 27);
            this.EditText.MaxLength = 256;
            this.EditText.Name = "EditText";
            this.EditText.Size = new System.Drawing.Size(156, 19);
            this.EditText.TabIndex = 1;
            this.EditText.KeyDown += new System.Windows.Forms.KeyEventHandler(this.EditText_KeyDown);
            // 
            // DescriptionLabel
            // 
            this.DescriptionLabel.AutoSize = true;
            this.DescriptionLabel.Location = new System.Drawing.Point(12, 9);
            this.DescriptionLabel.Name = "DescriptionLabel";
            this.DescriptionLabel.Size = new System.Drawing.Size(133, 12);
            this.DescriptionLabel.TabIndex = 0;
            this.DescriptionLabel.Text = "識別名を入力してください。";
            // 
            // ControlRenameForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(180, 89);
            this.Controls.Add(this.DescriptionLabel);
            this.Controls.Add(this.EditText);
            this.Controls.Add(this.Cancel);
            this.Controls.Add(this.OK);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "ControlRenameForm";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "識別名編集";
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        /// <summary>
        /// OK has no DialogResult of its own because OK_Click decides the result, while Cancel
        /// closes the dialog with Cancel directly.
        /// </summary>
        private System.Windows.Forms.Button OK;
        private System.Windows.Forms.Button Cancel;
        private System.Windows.Forms.TextBox EditText;
        private System.Windows.Forms.Label DescriptionLabel;
        private System.ComponentModel.IContainer components;
        #endregion
    }
}
