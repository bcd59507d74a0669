/*
 * Edits list view column headers in a dialog. The list shows clones of the caller's columns, and a
 * property grid edits the selected clone. Add, Delete, Up and Down change the list. The item at
 * index 0 is kept flagged with IsFirstItem, which forces left alignment. IsItemMove turns off the
 * selection handler while items are moved. ChangeSelectedIndex refreshes the grid and the button
 * states. Columns returns the edited clones in list order.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Alveria.AlveriaControl.AlveriaComponent;

namespace Alveria.AlveriaControl.AlveriaType.AlveriaList.AlveriaColumn
{
    public class ColumnHeaderEditForm : Form
    {
        /// <summary>
        /// Every clone and every new column is bound to this image list.
        /// </summary>
        private IgtImageList ImageList;
        public IgtColumnHeader[] Columns
        {
            get
            {
                return MemberList.Items.Cast<IgtColumnHeader>().ToArray();
            }
        }
        public ColumnHeaderEditForm(ListView.ColumnHeaderCollection columns, IgtImageList imageList)
        {
            InitializeComponent();
            MinimumSize = Size;
            ImageList = imageList;
            for (var ii = 0; ii < columns.Count; ii++)
            {
                // Cloning means edits touch only copies. The caller's columns stay untouched
                // unless it applies Columns afterwards.
                var clone = ((IgtColumnHeader)columns[ii]).CloneColumnHeader(ImageList);
                MemberList.Items.Add(clone);
            }
            if (0 < MemberList.Items.Count)
            {
                ((IgtColumnHeader)MemberList.Items[0]).IsFirstItem = true;
                MemberList.SelectedIndex = 0;
            }
        }

        private void AddButton_Click(object sender, EventArgs e)
        {
            var add = new IgtColumnHeader(ImageList);
            var name = add.TypeName;
            var index = 1;
            var newName = name + index;
            var columns = Columns;
            // New names are TypeName plus the first free number. For example, if "ColumnHeader1"
            // exists, the new name is "ColumnHeader2".
            while (Array.FindIndex(columns, column => column.Text == newName) != -1) { newName = name + (++index); }
            add.Text = newName;
            // Inserts just below the selection. With nothing selected, SelectedIndex is -1, so id
            // is 0 and the column goes to the top as the first item.
            var id = MemberList.SelectedIndex + 1;
            MemberList.Items.Insert(id, add);
            if (id == 0)
            {
                add.IsFirstItem = true;
            }
            MemberList.SelectedIndex = id;
        }

        private void MemberList_Format(object sender, ListControlConvertEventArgs e)
        {
            var member = (IgtColumnHeader)e.ListItem;
            e.Value = member.Text;
        }

        /// <summary>
        /// Removing and reinserting the selected item makes the ListBox format it again, so a
        /// changed Text appears in the list. This only happens when the grid's selected property is
        /// Text.
        /// </summary>
        private void RelocationSeletedItem()
        {
            if (MemberPropertyGrid.SelectedGridItem.PropertyDescriptor?.Name == "Text")
            {
                var index = MemberList.SelectedIndex;
                var item = MemberList.SelectedItem;
                MemberList.BeginUpdate();
                MemberList.Items.RemoveAt(index);
                MemberList.Items.Insert(index, item);
                MemberList.SelectedIndex = index;
                MemberList.EndUpdate();
            }
        }

        private void MemberList_SelectedIndexChanged(object sender, EventArgs e)
        {
            // While UpItem removes and reinserts an item, selection changes are ignored. The
            // callers refresh the state themselves afterwards.
            if (!IsItemMove)
            {
                ChangeSelectedIndex();
            }
        }
        private void ChangeSelectedIndex()
        {
            var index = MemberList.SelectedIndex;
            var enabled = index != -1;
            MemberPropertyGrid.SelectedObject = MemberList.SelectedItem;
            DeleteButton.Enabled = enabled;
            UpButton.Enabled = 0 < index;
            DownButton.Enabled = index < MemberList.Items.Count - 1;
            DefaultSetButton.Enabled = enabled;
        }

        private bool IsItemMove;

        /// <summary>
        /// Swaps the item at index with the one above it. Requires index &gt;= 1. When the item
        /// reaches slot 0, it takes the first-item flag from the item it displaced.
        /// </summary>
        private void UpItem(int index)
        {
            var newIndex = index - 1;
            var target = MemberList.Items[index];
            MemberList.BeginUpdate();
            IsItemMove = true;

            MemberList.Items.RemoveAt(index);
            MemberList.Items.Insert(newIndex, target);
            if (newIndex == 0)
            {
                ((IgtColumnHeader)target).IsFirstItem = true;
                ((IgtColumnHeader)MemberList.Items[index]).IsFirstItem = false;
            }

            IsItemMove = false;
            MemberList.EndUpdate();
        }

        private void UpButton_Click(object sender, EventArgs e)
        {
            var index = MemberList.SelectedIndex;
            UpItem(index);
            MemberList.SelectedIndex = index - 1;
            ChangeSelectedIndex();
        }

        private void DownButton_Click(object sender, EventArgs e)
        {
            // Moving down is done by moving the next item up. For example, with index 2 selected,
            // UpItem(3) swaps slots 2 and 3, and the selection follows to 3.
            var index = MemberList.SelectedIndex + 1;
            UpItem(index);
            MemberList.SelectedIndex = index;
            ChangeSelectedIndex();
        }

        private void DeleteButton_Click(object sender, EventArgs e)
        {
            var index = MemberList.SelectedIndex;
            ((IgtColumnHeader)MemberList.SelectedItem).Dispose();
            MemberList.Items.RemoveAt(index);
            if (0 < MemberList.Items.Count)
            {
                ((IgtColumnHeader)MemberList.Items[0]).IsFirstItem = true;
            }
            // Keeps the same position selected, or the new last item when the deleted item was
            // last. For example, deleting index 2 of 3 selects index 1. An empty list gives -1.
            if (index != MemberList.Items.Count)
            {
                MemberList.SelectedIndex = index;
            }
            else
            {
                MemberList.SelectedIndex = MemberList.Items.Count - 1;
            }
        }

        private void MemberPropertyGrid_PropertyValueChanged(object s, PropertyValueChangedEventArgs e)
        {
            if (e.ChangedItem.PropertyDescriptor.Name == "Text")
            {
                RelocationSeletedItem();
            }
        }

        private void DefaultSetButton_Click(object sender, EventArgs e)
        {
            // Resetting works on the property selected in the grid. The list text is refreshed
            // only when that property is Text.
            MemberPropertyGrid.ResetSelectedProperty();
            RelocationSeletedItem();
        }

        private IContainer components;
        private ListBox MemberList;
        private Button DefaultSetButton;
        private Label DescriptionLabel;
        private Button DeleteButton;
        private Button DownButton;
        private Label PropertyLabel;
        private Button Cancel;
        private Button OK;
        private PropertyGrid MemberPropertyGrid;
        private Button UpButton;
        private Button AddButton;
        private Label MemberLabel;

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.MemberList = new ListBox();
            this.DefaultSetButton = new Button();
            this.DescriptionLabel = new Label();
            this.DeleteButton = new Button();
            this.DownButton = new Button();
            this.PropertyLabel = new Label();
            this.Cancel = new Button();
            this.OK = new Button();
            this.MemberPropertyGrid = new PropertyGrid();
            this.UpButton = new Button();
            this.AddButton = new Button();
            this.MemberLabel = new Label();
            this.SuspendLayout();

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

            this.DefaultSetButton.Anchor = AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this.DefaultSetButton.Enabled = false;
            this.DefaultSetButton.Location = new Point(319, 284);
            this.DefaultSetButton.Name = "DefaultSetButton";
            this.DefaultSetButton.Size = new Size(279, 23);
            this.DefaultSetButton.TabIndex = 9;
            this.DefaultSetButton.Text = "既定値に戻す";
            this.DefaultSetButton.UseVisualStyleBackColor = true;
            this.DefaultSetButton.Click += new EventHandler(this.DefaultSetButton_Click);

            this.DescriptionLabel.AutoSize = true;
            this.DescriptionLabel.Location = new Point(14, 13);
            this.DescriptionLabel.Name = "DescriptionLabel";
            this.DescriptionLabel.Size = new Size(156, 12);
            this.DescriptionLabel.TabIndex = 0;
            this.DescriptionLabel.Text = "ListViewColumnを追加します。";

            this.DeleteButton.Enabled = false;
            this.DeleteButton.Image = global::Alveria.Properties.Resources.Cross;
            this.DeleteButton.Location = new Point(272, 168);
            this.DeleteButton.Name = "DeleteButton";
            this.DeleteButton.Size = new Size(32, 32);
            this.DeleteButton.TabIndex = 6;
            this.DeleteButton.UseVisualStyleBackColor = true;
            this.DeleteButton.Click += new EventHandler(this.DeleteButton_Click);

            this.DownButton.Enabled = false;
            this.DownButton.Image = global::Alveria.Properties.Resources.DownArrow;
            this.DownButton.Location = new Point(272, 120);
            this.DownButton.Name = "DownButton";
            this.DownButton.Size = new Size(32, 32);
            this.DownButton.TabIndex = 5;
            this.DownButton.UseVisualStyleBackColor = true;
            this.DownButton.Click += new EventHandler(this.DownButton_Click);

            this.PropertyLabel.AutoSize = true;
            this.PropertyLabel.Location = new Point(322, 13);
            this.PropertyLabel.Name = "PropertyLabel";
            this.PropertyLabel.Size = new Size(49, 12);
            this.PropertyLabel.TabIndex = 7;
            this.PropertyLabel.Text = "プロパティ";

            this.Cancel.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            this.Cancel.DialogResult = DialogResult.Cancel;
            this.Cancel.Location = new Point(523, 316);
            this.Cancel.Name = "Cancel";
            this.Cancel.Size = new Size(75, 23);
            this.Cancel.TabIndex = 11;
            this.Cancel.Text = "キャンセル";
            this.Cancel.UseVisualStyleBackColor = true;

            this.OK.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            this.OK.DialogResult = DialogResult.OK;
            this.OK.Location = new Point(442, 316);
            this.OK.Name = "OK";
            this.OK.Size = new Size(75, 23);
            this.OK.TabIndex = 10;
            this.OK.Text = "OK";
            this.OK.UseVisualStyleBackColor = true;

            this.MemberPropertyGrid.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this.MemberPropertyGrid.Location = new Point(319, 32);
            this.MemberPropertyGrid.Name = "MemberPropertyGrid";
            this.MemberPropertyGrid.Size = new Size(279, 246);
            this.MemberPropertyGrid.TabIndex = 8;
            this.MemberPropertyGrid.PropertyValueChanged += new PropertyValueChangedEventHandler(this.MemberPropertyGrid_PropertyValueChanged);

            this.UpButton.Enabled = false;
            this.UpButton.Image = global::Alveria.Properties.Resources.UpArrow;
            this.UpButton.Location = new Point(272, 82);
            this.UpButton.Name = "UpButton";
            this.UpButton.Size = new Size(32, 32);
            this.UpButton.TabIndex = 4;
            this.UpButton.UseVisualStyleBackColor = true;
            this.UpButton.Click += new EventHandler(this.UpButton_Click);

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

            this.AutoScaleDimensions = new SizeF(6F, 12F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(610, 351);
            this.Controls.Add(this.MemberLabel);
            this.Controls.Add(this.MemberList);
            this.Controls.Add(this.DefaultSetButton);
            this.Controls.Add(this.DescriptionLabel);
            this.Controls.Add(this.DeleteButton);
            this.Controls.Add(this.DownButton);
            this.Controls.Add(this.PropertyLabel);
            this.Controls.Add(this.Cancel);
            this.Controls.Add(this.OK);
            this.Controls.Add(this.MemberPropertyGrid);
            this.Controls.Add(this.UpButton);
            this.Controls.Add(this.AddButton);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "ColumnHeaderEditForm";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "ListViewColumn コレクション エディター";
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
