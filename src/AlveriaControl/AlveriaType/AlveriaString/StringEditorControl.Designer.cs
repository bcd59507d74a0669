namespace Alveria.AlveriaControl.AlveriaType.AlveriaString
{
	partial class StringEditorControl
	{
		/// <summary> 
		/// 必要なデザイナー変数です。
		/// </summary>
		private System.ComponentModel.IContainer components = null;

		/// <summary> 
		/// 使用中のリソースをすべてクリーンアップします。
		/// </summary>
		/// <param name="disposing">マネージド リソースを破棄する場合は true を指定し、その他の場合は false を指定します。</param>
		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		#region コンポーネント デザイナーで生成されたコード

		/// <summary> 
		/// デザイナー サポートに必要なメソッドです。このメソッドの内容を
		/// コード エディターで変更しないでください。
		/// </summary>
		private void InitializeComponent()
		{
			this.EditorTextBox = new System.Windows.Forms.TextBox();
			this.SuspendLayout();
			// 
			// EditorTextBox
			// 
			this.EditorTextBox.AcceptsReturn = true;
			this.EditorTextBox.BorderStyle = System.Windows.Forms.BorderStyle.None;
			this.EditorTextBox.Dock = System.Windows.Forms.DockStyle.Fill;
			this.EditorTextBox.Location = new System.Drawing.Point(0, 0);
			this.EditorTextBox.Multiline = true;
			this.EditorTextBox.Name = "EditorTextBox";
			this.EditorTextBox.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
			this.EditorTextBox.Size = new System.Drawing.Size(415, 121);
			this.EditorTextBox.TabIndex = 0;
			// 
			// StringEditorControl
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.EditorTextBox);
			this.Name = "StringEditorControl";
			this.Size = new System.Drawing.Size(415, 121);
			this.ResumeLayout(false);
			this.PerformLayout();

		}

		#endregion

		private System.Windows.Forms.TextBox EditorTextBox;
	}
}
