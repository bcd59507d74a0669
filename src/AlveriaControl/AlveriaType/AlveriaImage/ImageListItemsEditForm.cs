/*
 * A dialog for editing an ordered set of keyed images held in MemberList, whose items are
 * KeyImageStore objects shown by their Key. Images reads them back in display order and is also
 * what GetNewKey and RenameButton_Click check for keys in use. Adding loads the chosen files as
 * bitmaps under unique keys. The arrow, delete and rename buttons move, remove or re-key the
 * selected item, and MemberList_SelectedIndexChanged keeps the preview and button states in step
 * with the selection.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Alveria.Tools;

namespace Alveria.AlveriaControl.AlveriaType.AlveriaImage
{
    /// <summary>
    /// イメージリストのイメージを編集するフォーム
    /// The edit works on a copy of the list; the caller reads Images after OK.
    /// </summary>
    public class ImageListItemsEditForm : Form
    {
        /// <summary>
        /// 編集後のキー付きイメージ(表示順)
        /// </summary>
        public KeyImageStore[] Images
        {
            get
            {
                // A new array is built on each read, so callers get a snapshot that later list
                // edits do not change.
                return MemberList.Items.Cast<KeyImageStore>().ToArray();
            }
        }

        public ImageListItemsEditForm(KeyImageStore[] images)
        {
            InitializeComponent();
            MinimumSize = Size;
            MemberList.Items.AddRange(images);
            if (0 < MemberList.Items.Count)
            {
                // Selecting the first item raises SelectedIndexChanged, which shows its preview
                // and enables the buttons; with no items the buttons keep their disabled designer
                // state.
                MemberList.SelectedIndex = 0;
            }
        }

        private void AddButton_Click(object sender, EventArgs e)
        {
            using (var dialog = new OpenFileDialog()
            {
                Filter = "すべてのイメージファイル|*.bmp;*.png;*.gif;*.jpg;*.jpeg;*.jpe;*.ico",
                Multiselect = true
            })
            {
                if (dialog.ShowDialog(this) != DialogResult.OK)
                {
                    return;
                }
                foreach (var fileName in dialog.FileNames)
                {
                    Image image;
                    try
                    {
                        // The file image is copied into a new bitmap so the file is not kept
                        // locked.
                        using (var fileImage = Image.FromFile(fileName))
                        {
                            image = new Bitmap(fileImage);
                        }
                    }
                    catch
                    {
                        // A file that fails to load is reported and skipped; the remaining files
                        // are still added.
                        MessageBox.Show(fileName + "\r\nイメージに変換できません。", Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Error);
                        continue;
                    }
                    // GetNewKey reads Images afresh, so keys added earlier count as taken: adding
                    // a.png, then another a.png, gives a.png and a.png1.
                    MemberList.Items.Add(new KeyImageStore(GetNewKey(Path.GetFileName(fileName)), image));
                }
                // Selects the newest addition; if every file failed, this reselects the current
                // last item, or gives -1 on an empty list.
                MemberList.SelectedIndex = MemberList.Items.Count - 1;
            }
        }

        /// <summary>
        /// Picks the first unused key: the file name itself, or the file name with the first
        /// unused numeric suffix, so "a.png" taken gives "a.png1".
        /// </summary>
        private string GetNewKey(string name)
        {
            var images = Images;
            var newKey = name;
            var index = 1;
            // Each try appends the counter to the original name, so suffixes do not pile up: with
            // a.png, a.png1 and a.png2 taken, the result is a.png3.
            while (Array.Exists(images, image => image.Key == newKey)) { newKey = name + (index++); }
            return newKey;
        }

        private void MemberList_Format(object sender, ListControlConvertEventArgs e)
        {
            var member = (KeyImageStore)e.ListItem;
            e.Value = member.Key;
        }

        private void MemberList_SelectedIndexChanged(object sender, EventArgs e)
        {
            var index = MemberList.SelectedIndex;
            var enabled = index != -1;
            PreviewPictureBox.Image = ((KeyImageStore)MemberList.SelectedItem)?.Image;
            DeleteButton.Enabled = enabled;
            RenameButton.Enabled = enabled;
            UpButton.Enabled = 0 < index;
            // Up needs an item above and Down an item below: with three items, index 0 enables
            // only Down and index 2 only Up; index -1 disables both.
            DownButton.Enabled = enabled && index < MemberList.Items.Count - 1;
        }

        /// <summary>
        /// 項目を移動して選択します。
        /// </summary>
        private void MoveItem(int index, int next)
        {
            var target = MemberList.Items[index];
            MemberList.BeginUpdate();
            // next is a position in the list after removal: moving index 1 of three down leaves
            // two items and inserts at 2, the new end.
            MemberList.Items.RemoveAt(index);
            MemberList.Items.Insert(next, target);
            // Setting the selection raises SelectedIndexChanged, which updates the arrows for the
            // item's new position.
            MemberList.SelectedIndex = next;
            MemberList.EndUpdate();
        }

        private void UpButton_Click(object sender, EventArgs e)
        {
            var index = MemberList.SelectedIndex;
            MoveItem(index, index - 1);
        }

        private void DownButton_Click(object sender, EventArgs e)
        {
            var index = MemberList.SelectedIndex;
            MoveItem(index, index + 1);
        }

        private void DeleteButton_Click(object sender, EventArgs e)
        {
            // The image is not disposed: the dictionary or an undo snapshot may still hold it.
            var index = MemberList.SelectedIndex;
            MemberList.Items.RemoveAt(index);
            // The item that slid into the removed slot is selected. Removing index 2 of three
            // selects index 1, and emptying the list gives -1.
            if (index != MemberList.Items.Count)
            {
                MemberList.SelectedIndex = index;
            }
            else
            {
                MemberList.SelectedIndex = MemberList.Items.Count - 1;
            }
        }

        private void RenameButton_Click(object sender, EventArgs e)
        {
            var index = MemberList.SelectedIndex;
            var store = (KeyImageStore)MemberList.SelectedItem;
            // The other images are passed so that a key already in use is refused.
            var others = Images.Where((image, ii) => ii != index).ToArray();
            using (var form = new ControlRenameForm(store.Key, others))
            {
                if (form.ShowDialog(this) == DialogResult.OK)
                {
                    // A new store replaces the old one, which may still be held by the dictionary.
                    MemberList.Items[index] = new KeyImageStore(form.SettingName, store.Image);
                    MemberList.SelectedIndex = index;
                }
            }
        }

        private IContainer components;
        private Label DescriptionLabel;
        private Button AddButton;
        private Label MemberLabel;
        private ListBox MemberList;
        private Button UpButton;
        private Button DownButton;
        private Button DeleteButton;
        private Label PreviewLabel;
        private PictureBox PreviewPictureBox;
        private Button RenameButton;
        private Button OK;
        private Button Cancel;

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// OK and Cancel have DialogResult set, so clicking either closes the modal dialog with
        /// that result without a click handler; Up, Down, Delete and Rename start disabled until an
        /// item is selected.
        /// </summary>
        private void InitializeComponent()
        {
            this.DescriptionLabel = new Label();
            this.AddButton = new Button();
            this.MemberLabel = new Label();
            this.MemberList = new ListBox();
            this.UpButton = new Button();
            this.DownButton = new Button();
            this.DeleteButton = new Button();
            this.PreviewLabel = new Label();
            this.PreviewPictureBox = new PictureBox();
            this.RenameButton = new Button();
            this.OK = new Button();
            this.Cancel = new Button();
            ((ISupportInitialize)this.PreviewPictureBox).BeginInit();
            this.SuspendLayout();

            this.DescriptionLabel.AutoSize = true;
            this.DescriptionLabel.Location = new Point(14, 13);
            this.DescriptionLabel.Name = "DescriptionLabel";
            this.DescriptionLabel.Size = new Size(123, 12);
            this.DescriptionLabel.TabIndex = 0;
            this.DescriptionLabel.Text = "イメージを追加します。";

            this.AddButton.Location = new Point(12, 32);
            this.AddButton.Name = "AddButton";
            this.AddButton.Size = new Size(254, 23);
            this.AddButton.TabIndex = 1;
            this.AddButton.Text = "追加";
            this.AddButton.UseVisualStyleBackColor = true;
            this.AddButton.Click += new EventHandler(this.AddButton_Click);

            this.MemberLabel.AutoSize = true;
            this.MemberLabel.Location = new Point(14, 62);
            this.MemberLabel.Name = "MemberLabel";
            this.MemberLabel.Size = new Size(42, 12);
            this.MemberLabel.TabIndex = 2;
            this.MemberLabel.Text = "メンバー";

            this.MemberList.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left;
            this.MemberList.FormattingEnabled = true;
            this.MemberList.HorizontalScrollbar = true;
            this.MemberList.ItemHeight = 12;
            this.MemberList.Location = new Point(12, 82);
            this.MemberList.Name = "MemberList";
            this.MemberList.Size = new Size(254, 220);
            this.MemberList.TabIndex = 3;
            this.MemberList.SelectedIndexChanged += new EventHandler(this.MemberList_SelectedIndexChanged);
            this.MemberList.Format += new ListControlConvertEventHandler(this.MemberList_Format);

            this.UpButton.Enabled = false;
            this.UpButton.Image = global::Alveria.Properties.Resources.UpArrow;
            this.UpButton.Location = new Point(272, 82);
            this.UpButton.Name = "UpButton";
            this.UpButton.Size = new Size(32, 32);
            this.UpButton.TabIndex = 4;
            this.UpButton.UseVisualStyleBackColor = true;
            this.UpButton.Click += new EventHandler(this.UpButton_Click);

            this.DownButton.Enabled = false;
            this.DownButton.Image = global::Alveria.Properties.Resources.DownArrow;
            this.DownButton.Location = new Point(272, 120);
            this.DownButton.Name = "DownButton";
            this.DownButton.Size = new Size(32, 32);
            this.DownButton.TabIndex = 5;
            this.DownButton.UseVisualStyleBackColor = true;
            this.DownButton.Click += new EventHandler(this.DownButton_Click);

            this.DeleteButton.Enabled = false;
            this.DeleteButton.Image = global::Alveria.Properties.Resources.Cross;
            this.DeleteButton.Location = new Point(272, 168);
            this.DeleteButton.Name = "DeleteButton";
            this.DeleteButton.Size = new Size(32, 32);
            this.DeleteButton.TabIndex = 6;
            this.DeleteButton.UseVisualStyleBackColor = true;
            this.DeleteButton.Click += new EventHandler(this.DeleteButton_Click);

            this.PreviewLabel.AutoSize = true;
            this.PreviewLabel.Location = new Point(322, 13);
            this.PreviewLabel.Name = "PreviewLabel";
            this.PreviewLabel.Size = new Size(47, 12);
            this.PreviewLabel.TabIndex = 7;
            this.PreviewLabel.Text = "プレビュー";

            this.PreviewPictureBox.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this.PreviewPictureBox.BorderStyle = BorderStyle.FixedSingle;
            this.PreviewPictureBox.Location = new Point(319, 32);
            this.PreviewPictureBox.Name = "PreviewPictureBox";
            this.PreviewPictureBox.Size = new Size(279, 246);
            this.PreviewPictureBox.SizeMode = PictureBoxSizeMode.Zoom;
            this.PreviewPictureBox.TabIndex = 8;
            this.PreviewPictureBox.TabStop = false;

            this.RenameButton.Anchor = AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this.RenameButton.Enabled = false;
            this.RenameButton.Location = new Point(319, 284);
            this.RenameButton.Name = "RenameButton";
            this.RenameButton.Size = new Size(279, 23);
            this.RenameButton.TabIndex = 9;
            this.RenameButton.Text = "キーの変更";
            this.RenameButton.UseVisualStyleBackColor = true;
            this.RenameButton.Click += new EventHandler(this.RenameButton_Click);

            this.OK.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            this.OK.DialogResult = DialogResult.OK;
            this.OK.Location = new Point(442, 316);
            this.OK.Name = "OK";
            this.OK.Size = new Size(75, 23);
            this.OK.TabIndex = 10;
            this.OK.Text = "OK";
            this.OK.UseVisualStyleBackColor = true;

            this.Cancel.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            this.Cancel.DialogResult = DialogResult.Cancel;
            this.Cancel.Location = new Point(523, 316);
            this.Cancel.Name = "Cancel";
            this.Cancel.Size = new Size(75, 23);
            this.Cancel.TabIndex = 11;
            this.Cancel.Text = "キャンセル";
            this.Cancel.UseVisualStyleBackColor = true;

            this.AutoScaleDimensions = new SizeF(6F, 12F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(610, 351);
            this.Controls.Add(this.DescriptionLabel);
            this.Controls.Add(this.AddButton);
            this.Controls.Add(this.MemberLabel);
            this.Controls.Add(this.MemberList);
            this.Controls.Add(this.UpButton);
            this.Controls.Add(this.DownButton);
            this.Controls.Add(this.DeleteButton);
            this.Controls.Add(this.PreviewLabel);
            this.Controls.Add(this.PreviewPictureBox);
            this.Controls.Add(this.RenameButton);
            this.Controls.Add(this.OK);
            this.Controls.Add(this.Cancel);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "ImageListItemsEditForm";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "イメージ コレクション エディター";
            ((ISupportInitialize)this.PreviewPictureBox).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
