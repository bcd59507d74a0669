/*
 * A modal dialog for editing a string array in a multiline text box, one string per line. The
 * constructor loads the array into the text box lines. The OK and Cancel buttons close the dialog
 * through their DialogResult. The caller then reads the result from EditingArray.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace Alveria.AlveriaControl.AlveriaType.AlveriaString
{
    /// <summary>
    /// 文字列の一覧を 1 行に 1 つずつ編集するフォーム
    /// </summary>
    public class StringArrayEditForm : Form
    {
        /// <summary>
        /// 編集後の文字列の一覧。最後の空行は項目にしない
        /// </summary>
        public string[] EditingArray
        {
            get
            {
                var lines = EditorTextBox.Lines;
                // For example, the text "a\r\nb\r\n" gives the lines {"a","b",""}, which are
                // trimmed to {"a","b"}. Only one trailing empty line is dropped, so "a\r\n\r\n"
                // keeps {"a",""}. The length check covers an empty text box.
                if (0 < lines.Length && lines[lines.Length - 1] == "")
                {
                    Array.Resize(ref lines, lines.Length - 1);
                }
                return lines;
            }
        }

        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="array">編集する文字列の一覧</param>
        public StringArrayEditForm(string[] array)
        {
            // EditorTextBox is created inside InitializeComponent, so this call has to come before
            // the lines are set.
            InitializeComponent();
            EditorTextBox.Lines = array;
        }

        private IContainer components;
        private Label DescriptionLabel;
        private TextBox EditorTextBox;
        private Button Cancel;
        private Button OK;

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
            this.DescriptionLabel = new Label();
            this.EditorTextBox = new TextBox();
            this.Cancel = new Button();
            this.OK = new Button();
            this.SuspendLayout();

            this.DescriptionLabel.AutoSize = true;
            this.DescriptionLabel.Location = new Point(12, 9);
            this.DescriptionLabel.Name = "DescriptionLabel";
            this.DescriptionLabel.Size = new Size(209, 12);
            this.DescriptionLabel.TabIndex = 0;
            this.DescriptionLabel.Text = "文字列を 1 行に 1 つずつ入力してください。";

            this.EditorTextBox.AcceptsReturn = true;
            this.EditorTextBox.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this.EditorTextBox.Location = new Point(12, 30);
            this.EditorTextBox.Multiline = true;
            this.EditorTextBox.Name = "EditorTextBox";
            this.EditorTextBox.ScrollBars = ScrollBars.Both;
            this.EditorTextBox.Size = new Size(367, 195);
            this.EditorTextBox.TabIndex = 1;
            this.EditorTextBox.WordWrap = false;

            this.Cancel.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            this.Cancel.DialogResult = DialogResult.Cancel;
            this.Cancel.Location = new Point(304, 240);
            this.Cancel.Name = "Cancel";
            this.Cancel.Size = new Size(75, 23);
            this.Cancel.TabIndex = 3;
            this.Cancel.Text = "キャンセル";
            this.Cancel.UseVisualStyleBackColor = true;

            this.OK.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            this.OK.DialogResult = DialogResult.OK;
            this.OK.Location = new Point(223, 240);
            this.OK.Name = "OK";
            this.OK.Size = new Size(75, 23);
            this.OK.TabIndex = 2;
            this.OK.Text = "OK";
            this.OK.UseVisualStyleBackColor = true;

            this.AutoScaleDimensions = new SizeF(6F, 12F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.CancelButton = this.Cancel;
            this.ClientSize = new Size(391, 275);
            this.Controls.Add(this.DescriptionLabel);
            this.Controls.Add(this.EditorTextBox);
            this.Controls.Add(this.Cancel);
            this.Controls.Add(this.OK);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "StringArrayEditForm";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "文字列コレクション エディター";
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
