namespace Alveria.AlveriaControl.AlveriaType
{
	partial class ControlSelectDropDown
	{
		/// <summary> 
		/// 必要なデザイナー変数です。
		/// </summary>
		private System.ComponentModel.IContainer components = null;

		/// <summary> 
		/// 使用中のリソースをすべてクリーンアップします。
		/// </summary>
		/// <param name="disposing">マネージ リソースを破棄する場合は true を指定し、その他の場合は false を指定します。</param>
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
			this.CtrlSelectListBox = new System.Windows.Forms.ListBox();
			this.SuspendLayout();
			// 
			// CtrlSelectListBox
			// 
			this.CtrlSelectListBox.BorderStyle = System.Windows.Forms.BorderStyle.None;
			this.CtrlSelectListBox.Dock = System.Windows.Forms.DockStyle.Fill;
			this.CtrlSelectListBox.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawVariable;
			this.CtrlSelectListBox.FormattingEnabled = true;
			this.CtrlSelectListBox.ItemHeight = 16;
			this.CtrlSelectListBox.Location = new System.Drawing.Point(0, 0);
			this.CtrlSelectListBox.Name = "CtrlSelectListBox";
			this.CtrlSelectListBox.Size = new System.Drawing.Size(150, 150);
			this.CtrlSelectListBox.TabIndex = 0;
			this.CtrlSelectListBox.DrawItem += new System.Windows.Forms.DrawItemEventHandler(this.CtrlSelectListBox_DrawItem);
			// 
			// ControlSelectDropDown
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.CtrlSelectListBox);
			this.Name = "ControlSelectDropDown";
			this.ResumeLayout(false);

		}

		#endregion

		private System.Windows.Forms.ListBox CtrlSelectListBox;
	}
}
