/*
 * Drop-down list used to pick a list view group, or the (なし) row for no group. ShowDropDown fills
 * the list, preselects the current group by name, sizes itself and shows through the editor
 * service, returning once the drop-down closes. The caller then reads SelectedGroup or
 * SelectedIndex.
 */
using System;
using System.Windows.Forms;
using System.Windows.Forms.Design;

namespace Alveria.AlveriaControl.AlveriaType.AlveriaList.AlveriaGroup
{
    public class ListViewGroupDropDown : UserControl
    {
        private const string NoGroup = "(なし)";

        /// <summary>
        /// デザイナー変数です。
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        private ListBox GroupSelectList;

        public IgtListViewGroup SelectedGroup
        {
            get
            {
                // Row 0 holds the NoGroup string, so it maps to null; with nothing selected
                // SelectedItem is null and the cast also yields null.
                if (this.SelectedIndex == 0)
                {
                    return null;
                }
                return (IgtListViewGroup)this.GroupSelectList.SelectedItem;
            }
        }

        public int SelectedIndex
        {
            get
            {
                return this.GroupSelectList.SelectedIndex;
            }
        }

        public ListViewGroupDropDown()
        {
            this.InitializeComponent();
        }

        public void ShowDropDown(IWindowsFormsEditorService s, IgtListViewGroup group, IgtListViewGroup[] groups)
        {
            this.GroupSelectList.Items.AddRange(groups);
            // The +1 makes room for the NoGroup row inserted at 0: a match at groups[2] selects
            // row 3, and no match (-1) selects row 0.
            var index = Array.FindIndex(groups, g => g.Name == group?.Name) + 1;

            this.GroupSelectList.Items.Insert(0, NoGroup);
            int num = this.GroupSelectList.Items.Count;
            // Height is capped at ten rows: 15 items give 12 × 10 + 5 = 125 pixels, and 3 items
            // give 41.
            if (10 < num)
            {
                num = 10;
            }
            this.Height = this.GroupSelectList.ItemHeight * num + 5;
            this.GroupSelectList.SelectedIndex = index;

            EventHandler CloseDropDown = (sender, e) => { s.CloseDropDown(); };

            // A single click picks a row and closes the drop-down; DropDownControl returns only
            // after it closes, and the handler is then removed.
            this.GroupSelectList.Click += CloseDropDown;

            s.DropDownControl(this);
            this.GroupSelectList.Click -= CloseDropDown;
        }
        

        private void GroupSelectList_Format(object sender, ListControlConvertEventArgs e)
        {
            var g = e.ListItem as IgtListViewGroup;
            if (g != null)
            {
                e.Value = g.Name;
            }
        }

        #region コンポーネント デザイナーで生成されたコード

        /// <summary>
        /// 使用中のリソースをすべてクリーンアップします。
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

        private void InitializeComponent()
        {
            this.GroupSelectList = new System.Windows.Forms.ListBox();
            this.SuspendLayout();
            // 
            // GroupSelectList
            // 
            this.GroupSelectList.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.GroupSelectList.Dock = System.Windows.Forms.DockStyle.Fill;
            this.GroupSelectList.FormattingEnabled = true;
            this.GroupSelectList.ItemHeight = 12;
            this.GroupSelectList.Location = new System.Drawing.Point(0, 0);
            this.GroupSelectList.Name = "GroupSelectList";
            this.GroupSelectList.Size = new System.Drawing.Size(150, 150);
            this.GroupSelectList.TabIndex = 0;
            this.GroupSelectList.Format += new System.Windows.Forms.ListControlConvertEventHandler(this.GroupSelectList_Format);
            // 
            // ListViewGroupDropDown
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.GroupSelectList);
            this.Name = "ListViewGroupDropDown";
            this.ResumeLayout(false);

        }

        #endregion
    }
}
