namespace Alveria.AlveriaControl.AlveriaType.AlveriaImage
{
    partial class ImageKeyDropDown
    {
        private System.ComponentModel.IContainer components = null;

        private System.Windows.Forms.ListBox ImageSelectList;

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
            this.ImageSelectList = new System.Windows.Forms.ListBox();
            this.SuspendLayout();
            // 
            // ImageSelectList
            // 
            this.ImageSelectList.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.ImageSelectList.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ImageSelectList.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawVariable;
            this.ImageSelectList.FormattingEnabled = true;
            this.ImageSelectList.ItemHeight = 20;
            this.ImageSelectList.Location = new System.Drawing.Point(0, 0);
            this.ImageSelectList.Name = "ImageSelectList";
            this.ImageSelectList.Size = new System.Drawing.Size(150, 150);
            this.ImageSelectList.TabIndex = 0;
            this.ImageSelectList.DrawItem += new System.Windows.Forms.DrawItemEventHandler(this.ImageSelectList_DrawItem);
            // 
            // ImageKeyDropDown
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.ImageSelectList);
            this.Name = "ImageSelectDropDown";
            this.ResumeLayout(false);
        }
    }
}
