/*
 * Lets the user edit a list of dates. The constructor loads the given dates in ascending order.
 * Add merges the calendar's selected range into the list, re-sorts it, removes duplicates and
 * selects the new days. Delete removes every selected entry. The list holds boxed DateTime values,
 * the Format handler draws each one as a short date, and Dates reads them back as an array once
 * the dialog closes.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace Alveria.AlveriaControl.AlveriaType.AlveriaDate
{
    /// <summary>
    /// Edits a list of dates. Items are kept in ascending date order by the form itself: a Sorted
    /// ListBox orders them by their text, which is not date order where the month comes first.
    /// </summary>
    public class DateEditForm : Form
    {
        public DateTime[] Dates
        {
            get
            {
                // This cast is valid because only DateTime values are ever added to the list.
                return MemberList.Items.Cast<DateTime>().ToArray();
            }
        }
        public DateEditForm(DateTime[] dates)
        {
            InitializeComponent();
            // Throws if dates is null, because OrderBy rejects a null source.
            var array = dates.OrderBy(date => date).Cast<object>().ToArray();
            MemberList.Items.AddRange(array);
            if (0 < MemberList.Items.Count)
            {
                MemberList.SelectedIndex = 0;
                DeleteButton.Enabled = true;
            }
        }

        private void AddButton_Click(object sender, EventArgs e)
        {
            // The selection is inclusive at both ends. For example, a start of the 3rd and an end
            // of the 5th differ by 2 days, which gives 3 dates. MaxSelectionCount limits this to
            // 28.
            var diff = SettingMonthCalendar.SelectionEnd - SettingMonthCalendar.SelectionStart;
            var days = diff.Days + 1;
            var dates = new DateTime[days];
            for (var ii = 0; ii < days; ii++)
            {
                dates[ii] = SettingMonthCalendar.SelectionStart.AddDays(ii);
            }
            MemberList.BeginUpdate();
            // Rebuilding the list from a sorted merge keeps it in date order. Equal dates end up
            // next to each other, which the loop below relies on.
            var all = Dates.Concat(dates).OrderBy(date => date).Cast<object>().ToArray();
            MemberList.Items.Clear();
            MemberList.Items.AddRange(all);
            // After a removal, ii is not advanced, so the item that moved into slot ii is compared
            // with the same neighbour.
            for (var ii = 1; ii < MemberList.Items.Count; )
            {
                if ((DateTime)MemberList.Items[ii - 1] == (DateTime)MemberList.Items[ii])
                {
                    MemberList.Items.RemoveAt(ii);
                }
                else
                {
                    ii++;
                }
            }
            MemberList.SelectedIndices.Clear();
            // Both lists are sorted, and each added date now appears once. A single forward pass
            // of jj therefore finds every entry of dates in order, and kk advances on each match.
            for (int jj = 0, kk = 0;  kk < days; jj++)
            {
                if ((DateTime)MemberList.Items[jj] == dates[kk])
                {
                    MemberList.SelectedIndices.Add(jj);
                    kk++;
                }
            }
            MemberList.EndUpdate();
        }

        private void MemberList_Format(object sender, ListControlConvertEventArgs e)
        {
            var member = (DateTime)e.ListItem;
            // Uses the current culture's short date pattern.
            e.Value = member.ToShortDateString();
        }

        private void MemberList_SelectedIndexChanged(object sender, EventArgs e)
        {
            DeleteButton.Enabled = 0 < MemberList.SelectedIndices.Count;
        }

        private void DeleteButton_Click(object sender, EventArgs e)
        {
            MemberList.BeginUpdate();
            // SelectedIndex is the lowest selected index. The loop keeps removing it until nothing
            // is selected.
            while (0 < MemberList.SelectedIndices.Count)
            {
                MemberList.Items.RemoveAt(MemberList.SelectedIndex);
            }
            MemberList.EndUpdate();
        }

        private IContainer components;
        private Label MemberLabel;
        private ListBox MemberList;
        private Label DescriptionLabel;
        private Button Cancel;
        private Button OK;
        private Button AddButton;
        private MonthCalendar SettingMonthCalendar;
        private Button DeleteButton;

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
            this.MemberLabel = new Label();
            this.MemberList = new ListBox();
            this.DescriptionLabel = new Label();
            this.Cancel = new Button();
            this.OK = new Button();
            this.AddButton = new Button();
            this.SettingMonthCalendar = new MonthCalendar();
            this.DeleteButton = new Button();
            this.SuspendLayout();

            this.MemberLabel.AutoSize = true;
            this.MemberLabel.Location = new Point(225, 9);
            this.MemberLabel.Name = "MemberLabel";
            this.MemberLabel.Size = new Size(42, 12);
            this.MemberLabel.TabIndex = 2;
            this.MemberLabel.Text = "メンバー";

            this.MemberList.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left;
            this.MemberList.FormattingEnabled = true;
            this.MemberList.HorizontalScrollbar = true;
            this.MemberList.ItemHeight = 12;
            this.MemberList.Location = new Point(223, 30);
            this.MemberList.Name = "MemberList";
            this.MemberList.SelectionMode = SelectionMode.MultiExtended;
            this.MemberList.Size = new Size(156, 160);
            this.MemberList.TabIndex = 3;
            this.MemberList.SelectedIndexChanged += new EventHandler(this.MemberList_SelectedIndexChanged);
            this.MemberList.Format += new ListControlConvertEventHandler(this.MemberList_Format);

            this.DescriptionLabel.AutoSize = true;
            this.DescriptionLabel.Location = new Point(12, 9);
            this.DescriptionLabel.Name = "DescriptionLabel";
            this.DescriptionLabel.Size = new Size(123, 12);
            this.DescriptionLabel.TabIndex = 0;
            this.DescriptionLabel.Text = "DateTimeを追加します。";

            this.Cancel.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            this.Cancel.DialogResult = DialogResult.Cancel;
            this.Cancel.Location = new Point(304, 240);
            this.Cancel.Name = "Cancel";
            this.Cancel.Size = new Size(75, 23);
            this.Cancel.TabIndex = 11;
            this.Cancel.Text = "キャンセル";
            this.Cancel.UseVisualStyleBackColor = true;

            this.OK.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            this.OK.DialogResult = DialogResult.OK;
            this.OK.Location = new Point(223, 240);
            this.OK.Name = "OK";
            this.OK.Size = new Size(75, 23);
            this.OK.TabIndex = 10;
            this.OK.Text = "OK";
            this.OK.UseVisualStyleBackColor = true;

            this.AddButton.Location = new Point(12, 204);
            this.AddButton.Name = "AddButton";
            this.AddButton.Size = new Size(199, 23);
            this.AddButton.TabIndex = 1;
            this.AddButton.Text = "追加";
            this.AddButton.UseVisualStyleBackColor = true;
            this.AddButton.Click += new EventHandler(this.AddButton_Click);

            this.SettingMonthCalendar.Location = new Point(12, 30);
            this.SettingMonthCalendar.MaxSelectionCount = 28;
            this.SettingMonthCalendar.Name = "SettingMonthCalendar";
            this.SettingMonthCalendar.TabIndex = 9;

            this.DeleteButton.Enabled = false;
            this.DeleteButton.Location = new Point(223, 204);
            this.DeleteButton.Name = "DeleteButton";
            this.DeleteButton.Size = new Size(156, 23);
            this.DeleteButton.TabIndex = 7;
            this.DeleteButton.Text = "削除";
            this.DeleteButton.UseVisualStyleBackColor = true;
            this.DeleteButton.Click += new EventHandler(this.DeleteButton_Click);

            this.AutoScaleDimensions = new SizeF(6F, 12F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(391, 275);
            this.Controls.Add(this.DeleteButton);
            this.Controls.Add(this.SettingMonthCalendar);
            this.Controls.Add(this.MemberLabel);
            this.Controls.Add(this.MemberList);
            this.Controls.Add(this.DescriptionLabel);
            this.Controls.Add(this.Cancel);
            this.Controls.Add(this.OK);
            this.Controls.Add(this.AddButton);
            this.FormBorderStyle = FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "DateEditForm";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "DateTime コレクション エディター";
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
