/*
 * A modal dialog for editing a list of IgtListViewGroup objects. The constructor fills a list box
 * with the result of CloneListViewGroup for each incoming group, and the caller reads the edited,
 * reordered list back through Groups. Changing the selection shows that item in the property grid
 * and recomputes which buttons are enabled, through ChangeSelectedIndex. Whenever a shown name or
 * header changes, the item is removed and reinserted at the same index so the list redraws its
 * text.
 */
using System;
using System.Drawing.Design;
using System.Windows.Forms.Design;
using System.Windows.Forms;
using System.ComponentModel.Design;
using Alveria.Tools;

using System.Linq;
using System.Text.RegularExpressions;

using System.ComponentModel;
using System.Drawing;

using System.Collections.Generic;

using Newtonsoft.Json.Converters;
using Newtonsoft.Json;

namespace Alveria.AlveriaControl.AlveriaType.AlveriaList.AlveriaGroup
{
    public class ListViewGroupCollectionEditForm : Form
    {
        /// <summary>
        /// True only while UpItem removes and reinserts an item, so SelectedIndexChanged does not
        /// update the grid and buttons mid-move; the move handlers call ChangeSelectedIndex
        /// themselves afterwards.
        /// </summary>
        private bool IsItemMove = false;

        /// <summary>
        /// 必要なデザイナー変数です。
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        private Button DefaultSetButton;
        private Label DescriptionLabel;
        private Button DeleteButton;
        private Button DownButton;
        private Label PropertyLabel;
        private Label MemberLabel;
        private Button Cancel;
        private Button OK;
        private PropertyGrid MemberPropertyGrid;
        private Button UpButton;
        private Button AddButton;
        private Button RenameButton;
        private ListBox MemberList;

        /// <summary>
        /// Built fresh on each read, in the list's current order.
        /// </summary>
        public IgtListViewGroup[] Groups
        {
            get
            {
                return MemberList.Items.Cast<IgtListViewGroup>().ToArray();
            }
        }

        public ListViewGroupCollectionEditForm(IgtListViewGroupCollection groups)
        {
            this.InitializeComponent();

            // The designer size becomes the minimum, so the dialog can grow but not shrink.
            this.MinimumSize = this.Size;

            for (int i = 0; i < groups.Count; i++)
            {
                this.MemberList.Items.Add(groups[i].CloneListViewGroup());
            }

            if (0 < this.MemberList.Items.Count)
            {
                this.MemberList.SelectedIndex = 0;
            }
        }

        private void AddButton_Click(object sender, EventArgs e)
        {
            var t = new IgtListViewGroup();
            var defName = t.TypeName;
            var regex = new Regex("^" + defName + "[0-9]+$");
            int i = 1;
            var name = defName + i.ToString();
            var groups = this.Groups;
             // Takes the lowest free numeric suffix from 1 upward; with TypeName1 and TypeName3
             // present, the new group is named TypeName2.
             while(Array.Exists(groups, group => group.Name == name))
            {
                name = defName + (++i).ToString();
            }
            t.Name = name;

            t.InitLayoutParam();
            // Inserts below the current selection; with no selection, SelectedIndex is -1, so the
            // group goes to the top at index 0.
            int index = this.MemberList.SelectedIndex + 1;
            this.MemberList.Items.Insert(index, t);
            this.MemberList.SelectedIndex = index;
        }

        private void MemberList_Format(object sender, ListControlConvertEventArgs e)
        {
            IgtListViewGroup t = (IgtListViewGroup)e.ListItem;
            // An item named G1 with header Sales shows as "G1 [ Sales ]".
            e.Value = t.Name + " [ " + t.Header + " ]";
        }

        /// <summary>
        /// Removing and reinserting the same object makes the list format its text again after Name
        /// or Header changed; the index is restored because the removal drops the selection.
        /// </summary>
        private void RelocationSeletedItem()
        {
            var index = this.MemberList.SelectedIndex;
            var t = this.MemberList.SelectedItem;
            this.MemberList.BeginUpdate();
            this.MemberList.Items.RemoveAt(index);
            this.MemberList.Items.Insert(index, t);
            this.MemberList.SelectedIndex = index;
            this.MemberList.EndUpdate();
        }

        private void MemberList_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (!this.IsItemMove)
            {
                this.ChangeSelectedIndex();
            }
        }

        private void ChangeSelectedIndex()
        {
            var sindex = this.MemberList.SelectedIndex;
            // -1 means nothing is selected.
            var btnEnabled = sindex != -1;

            this.MemberPropertyGrid.SelectedObject = this.MemberList.SelectedItem;
            this.DeleteButton.Enabled = btnEnabled;
            this.UpButton.Enabled = 0 < sindex;
            // Disabled on the last item; on an empty list Count - 1 is -1, so -1 < -1 keeps it
            // off.
            this.DownButton.Enabled = sindex < this.MemberList.Items.Count - 1;
            this.RenameButton.Enabled = btnEnabled;
            this.DefaultSetButton.Enabled = btnEnabled;
        }

        /// <summary>
        /// Swaps the item at index with the one above it, so index must be at least 1.
        /// </summary>
        private void UpItem(int index)
        {
            int u_index = index - 1;
            var t = this.MemberList.Items[index];
            
            this.MemberList.BeginUpdate();
            this.IsItemMove = true;
            this.MemberList.Items.RemoveAt(index);
            this.MemberList.Items.Insert(u_index, t);
            this.IsItemMove = false;
            this.MemberList.EndUpdate();
        }

        private void UpButton_Click(object sender, EventArgs e)
        {
            var index = this.MemberList.SelectedIndex;
            this.UpItem(index);

            this.MemberList.SelectedIndex = index - 1;

            // Recomputes the grid and the Up/Down state for the item's new position.
            this.ChangeSelectedIndex();
        }

        private void DownButton_Click(object sender, EventArgs e)
        {
            var index = this.MemberList.SelectedIndex + 1;
            // Moving down is done by lifting the item below up: with item 2 selected, UpItem(3)
            // moves item 3 to 2, leaving the selected item at 3.
            this.UpItem(index);

            this.MemberList.SelectedIndex = index;

            this.ChangeSelectedIndex();
        }

        private void DeleteButton_Click(object sender, EventArgs e)
        {
            var index = this.MemberList.SelectedIndex;
            this.MemberList.Items.RemoveAt(index);

            // After deleting the last row, the new last row is selected; if the list is now empty
            // this sets -1 and clears the selection.
            if (index != this.MemberList.Items.Count)
            {
                this.MemberList.SelectedIndex = index;
            }
            else
            {
                this.MemberList.SelectedIndex = this.MemberList.Items.Count - 1;
            }
        }
        
        private void RenameButton_Click(object sender, EventArgs e)
        {
            var index = this.MemberList.SelectedIndex;
            var group = (IgtListViewGroup)this.MemberList.SelectedItem;
            var groups = this.MemberList.Items.Cast<IgtListViewGroup>().ToArray();
            
            using (var f = new ControlRenameForm(group, groups))
            {
                if (f.ShowDialog() == System.Windows.Forms.DialogResult.OK)
                {
                    // The new name is applied only when the rename dialog returns OK.
                    group.Name = f.SettingName;
                    RelocationSeletedItem();
                }
            }
        }

        private void MemberPropertyGrid_PropertyValueChanged(object s, PropertyValueChangedEventArgs e)
        {
            // Header is part of the list text, so a change to it needs the list redrawn.
            if (this.MemberPropertyGrid.SelectedGridItem.PropertyDescriptor.Name == nameof(IgtListViewGroup.Header))
            {
                RelocationSeletedItem();
            }
        }

        private void DefaultSetButton_Click(object sender, EventArgs e)
        {
            MemberPropertyGrid.ResetSelectedProperty();
            // Null-conditional access because there may be no selected grid item after the reset.
            if (this.MemberPropertyGrid.SelectedGridItem?.PropertyDescriptor?.Name == nameof(IgtListViewGroup.Header))
            {
                RelocationSeletedItem();
            }
        }

        #region Windows フォーム デザイナーで生成されたコード

        /// <summary>
        /// 使用されているリソースに後処理を実行します。
        /// </summary>
        /// <param name="disposing">マネージ リソースを破棄する場合は true を指定し、その他の場合は false を指定します。</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// OK and Cancel carry DialogResult values, so they close the dialog when it is shown
        /// modally. Delete, Up, Down, Rename and DefaultSet start disabled until a selection
        /// enables them.
        /// </summary>
        private void InitializeComponent()
        {
            this.DefaultSetButton = new System.Windows.Forms.Button();
            this.DescriptionLabel = new System.Windows.Forms.Label();
            this.PropertyLabel = new System.Windows.Forms.Label();
            this.MemberLabel = new System.Windows.Forms.Label();
            this.Cancel = new System.Windows.Forms.Button();
            this.OK = new System.Windows.Forms.Button();
            this.MemberPropertyGrid = new System.Windows.Forms.PropertyGrid();
            this.AddButton = new System.Windows.Forms.Button();
            this.RenameButton = new System.Windows.Forms.Button();
            this.MemberList = new System.Windows.Forms.ListBox();
            this.DeleteButton = new System.Windows.Forms.Button();
            this.DownButton = new System.Windows.Forms.Button();
            this.UpButton = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // DefaultSetButton
            // 
            this.DefaultSetButton.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.DefaultSetButton.Enabled = false;
            this.DefaultSetButton.Location = new System.Drawing.Point(319, 284);
            this.DefaultSetButton.Name = "DefaultSetButton";
            this.DefaultSetButton.Size = new System.Drawing.Size(279, 23);
            this.DefaultSetButton.TabIndex = 48;
            this.DefaultSetButton.Text = "既定値に戻す";
            this.DefaultSetButton.UseVisualStyleBackColor = true;
            this.DefaultSetButton.Click += new System.EventHandler(this.DefaultSetButton_Click);
            // 
            // DescriptionLabel
            // 
            this.DescriptionLabel.AutoSize = true;
            this.DescriptionLabel.Location = new System.Drawing.Point(14, 13);
            this.DescriptionLabel.Name = "DescriptionLabel";
            this.DescriptionLabel.Size = new System.Drawing.Size(148, 12);
            this.DescriptionLabel.TabIndex = 38;
            this.DescriptionLabel.Text = "ListViewGroupを追加します。";
            // 
            // PropertyLabel
            // 
            this.PropertyLabel.AutoSize = true;
            this.PropertyLabel.Location = new System.Drawing.Point(322, 13);
            this.PropertyLabel.Name = "PropertyLabel";
            this.PropertyLabel.Size = new System.Drawing.Size(49, 12);
            this.PropertyLabel.TabIndex = 44;
            this.PropertyLabel.Text = "プロパティ";
            // 
            // MemberLabel
            // 
            this.MemberLabel.AutoSize = true;
            this.MemberLabel.Location = new System.Drawing.Point(14, 62);
            this.MemberLabel.Name = "MemberLabel";
            this.MemberLabel.Size = new System.Drawing.Size(42, 12);
            this.MemberLabel.TabIndex = 40;
            this.MemberLabel.Text = "メンバー";
            // 
            // Cancel
            // 
            this.Cancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.Cancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.Cancel.Location = new System.Drawing.Point(523, 316);
            this.Cancel.Name = "Cancel";
            this.Cancel.Size = new System.Drawing.Size(75, 23);
            this.Cancel.TabIndex = 47;
            this.Cancel.Text = "キャンセル";
            this.Cancel.UseVisualStyleBackColor = true;
            // 
            // OK
            // 
            this.OK.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.OK.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.OK.Location = new System.Drawing.Point(442, 316);
            this.OK.Name = "OK";
            this.OK.Size = new System.Drawing.Size(75, 23);
            this.OK.TabIndex = 46;
            this.OK.Text = "OK";
            this.OK.UseVisualStyleBackColor = true;
            // 
            // MemberPropertyGrid
            // 
            this.MemberPropertyGrid.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.MemberPropertyGrid.Location = new System.Drawing.Point(319, 32);
            this.MemberPropertyGrid.Name = "MemberPropertyGrid";
            this.MemberPropertyGrid.Size = new System.Drawing.Size(279, 246);
            this.MemberPropertyGrid.TabIndex = 45;
            this.MemberPropertyGrid.PropertyValueChanged += new System.Windows.Forms.PropertyValueChangedEventHandler(this.MemberPropertyGrid_PropertyValueChanged);
            // 
            // AddButton
            // 
            this.AddButton.Location = new System.Drawing.Point(12, 32);
            this.AddButton.Name = "AddButton";
            this.AddButton.Size = new System.Drawing.Size(254, 23);
            this.AddButton.TabIndex = 39;
            this.AddButton.Text = "追加";
            this.AddButton.UseVisualStyleBackColor = true;
            this.AddButton.Click += new System.EventHandler(this.AddButton_Click);
            // 
            // RenameButton
            // 
            this.RenameButton.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)
            )));
            this.RenameButton.Enabled = false;
            this.RenameButton.Location = new System.Drawing.Point(12, 284);
            this.RenameButton.Name = "RenameButton";
            this.RenameButton.Size = new System.Drawing.Size(254, 23);
            this.RenameButton.TabIndex = 53;
            this.RenameButton.Text = "識別名編集";
            this.RenameButton.UseVisualStyleBackColor = true;
            this.RenameButton.Click += new System.EventHandler(this.RenameButton_Click);
            // 
            // MemberList
            // 
            this.MemberList.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left)
            )));
            this.MemberList.FormattingEnabled = true;
            this.MemberList.HorizontalScrollbar = true;
            this.MemberList.ItemHeight = 12;
            this.MemberList.Location = new System.Drawing.Point(12, 82);
            this.MemberList.Name = "MemberList";
            this.MemberList.Size = new System.Drawing.Size(254, 196);
            this.MemberList.TabIndex = 54;
            this.MemberList.SelectedIndexChanged += new System.EventHandler(this.MemberList_SelectedIndexChanged);
            this.MemberList.Format += new System.Windows.Forms.ListControlConvertEventHandler(this.MemberList_Format);
            // 
            // DeleteButton
            // 
            this.DeleteButton.Enabled = false;
            this.DeleteButton.Image = global::Alveria.Properties.Resources.Cross;
            this.DeleteButton.Location = new System.Drawing.Point(272, 168);
            this.DeleteButton.Name = "DeleteButton";
            this.DeleteButton.Size = new System.Drawing.Size(32, 32);
            this.DeleteButton.TabIndex = 43;
            this.DeleteButton.UseVisualStyleBackColor = true;
            this.DeleteButton.Click += new System.EventHandler(this.DeleteButton_Click);
            // 
            // DownButton
            // 
            this.DownButton.Enabled = false;
            this.DownButton.Image = global::Alveria.Properties.Resources.DownArrow;
            this.DownButton.Location = new System.Drawing.Point(272, 120);
            this.DownButton.Name = "DownButton";
            this.DownButton.Size = new System.Drawing.Size(32, 32);
            this.DownButton.TabIndex = 42;
            this.DownButton.UseVisualStyleBackColor = true;
            this.DownButton.Click += new System.EventHandler(this.DownButton_Click);
            // 
            // UpButton
            // 
            this.UpButton.Enabled = false;
            this.UpButton.Image = global::Alveria.Properties.Resources.UpArrow;
            this.UpButton.Location = new System.Drawing.Point(272, 82);
            this.UpButton.Name = "UpButton";
            this.UpButton.Size = new System.Drawing.Size(32, 32);
            this.UpButton.TabIndex = 41;
            this.UpButton.UseVisualStyleBackColor = true;
            this.UpButton.Click += new System.EventHandler(this.UpButton_Click);
            // 
            // ListViewGroupCollectionEditForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(610, 351);
            this.Controls.Add(this.MemberList);
            this.Controls.Add(this.RenameButton);
            this.Controls.Add(this.DefaultSetButton);
            this.Controls.Add(this.DescriptionLabel);
            this.Controls.Add(this.DeleteButton);
            this.Controls.Add(this.DownButton);
            this.Controls.Add(this.PropertyLabel);
            this.Controls.Add(this.MemberLabel);
            this.Controls.Add(this.Cancel);
            this.Controls.Add(this.OK);
            this.Controls.Add(this.MemberPropertyGrid);
            this.Controls.Add(this.UpButton);
            this.Controls.Add(this.AddButton);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "ListViewGroupCollectionEditForm";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "ListViewGroup コレクション エディター";
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

    }

}
