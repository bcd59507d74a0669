using Alveria.AlveriaControl.AlveriaComponent;
using System.ComponentModel;
using System.Windows.Forms;

namespace Alveria.AlveriaControl.DragModule
{
    partial class SelectFrameForm
    {
        #region Instance Members
        private PictureBox TopLeftPicture;
        private PictureBox TopRightPicture;
        private PictureBox BottomLeftPicture;
        private PictureBox BottomRightPicture;
        private PictureBox TopCenterPicture;
        private PictureBox BottomCenterPicture;
        private PictureBox MiddleLeftPicture;
        private PictureBox MiddleRightPicture;
        #endregion

        #region Private Members
        /// <summary>
        /// このクラスで使用するコンポーネントを保持する変数です。
        /// </summary>
        private IContainer components = null;
        #endregion

        #region Windows Form Designer generated code
        /// <summary>
        /// デザイナ サポートに必要なメソッドです。このメソッドの内容を
        /// コード エディタで変更しないでください。
        /// </summary>
        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(SelectFrameForm));
            this.TopLeftPicture = new PictureBox();
            this.TopRightPicture = new PictureBox();
            this.BottomLeftPicture = new PictureBox();
            this.BottomRightPicture = new PictureBox();
            this.TopCenterPicture = new PictureBox();
            this.BottomCenterPicture = new PictureBox();
            this.MiddleLeftPicture = new PictureBox();
            this.MiddleRightPicture = new PictureBox();
            ((ISupportInitialize)(this.TopLeftPicture)).BeginInit();
            ((ISupportInitialize)(this.TopRightPicture)).BeginInit();
            ((ISupportInitialize)(this.BottomLeftPicture)).BeginInit();
            ((ISupportInitialize)(this.BottomRightPicture)).BeginInit();
            ((ISupportInitialize)(this.TopCenterPicture)).BeginInit();
            ((ISupportInitialize)(this.BottomCenterPicture)).BeginInit();
            ((ISupportInitialize)(this.MiddleLeftPicture)).BeginInit();
            ((ISupportInitialize)(this.MiddleRightPicture)).BeginInit();
            this.SuspendLayout();

            this.TopLeftPicture.BackColor = System.Drawing.Color.Transparent;
            this.TopLeftPicture.Cursor = Cursors.SizeNWSE;
            this.TopLeftPicture.Image = ((System.Drawing.Image)(resources.GetObject("TopLeftPicture.Image")));
            this.TopLeftPicture.Location = new System.Drawing.Point(0, 0);
            this.TopLeftPicture.Name = "TopLeftPicture";
            this.TopLeftPicture.Size = new System.Drawing.Size(8, 8);
            this.TopLeftPicture.SizeMode = PictureBoxSizeMode.CenterImage;
            this.TopLeftPicture.TabIndex = 0;
            this.TopLeftPicture.TabStop = false;
            this.TopLeftPicture.MouseDown += new MouseEventHandler(this.DragPicture_MouseDown);
            this.TopLeftPicture.MouseMove += new MouseEventHandler(this.TopLeftPicture_MouseMove);
            this.TopLeftPicture.MouseUp += new MouseEventHandler(this.DragPicture_MouseUp);

            this.TopRightPicture.Anchor = ((AnchorStyles.Top | AnchorStyles.Right));
            this.TopRightPicture.BackColor = System.Drawing.Color.Transparent;
            this.TopRightPicture.Cursor = Cursors.SizeNESW;
            this.TopRightPicture.Image = ((System.Drawing.Image)(resources.GetObject("TopRightPicture.Image")));
            this.TopRightPicture.Location = new System.Drawing.Point(292, 0);
            this.TopRightPicture.Name = "TopRightPicture";
            this.TopRightPicture.Size = new System.Drawing.Size(8, 8);
            this.TopRightPicture.SizeMode = PictureBoxSizeMode.CenterImage;
            this.TopRightPicture.TabIndex = 1;
            this.TopRightPicture.TabStop = false;
            this.TopRightPicture.MouseDown += new MouseEventHandler(this.DragPicture_MouseDown);
            this.TopRightPicture.MouseMove += new MouseEventHandler(this.TopRightPicture_MouseMove);
            this.TopRightPicture.MouseUp += new MouseEventHandler(this.DragPicture_MouseUp);

            this.BottomLeftPicture.Anchor = ((AnchorStyles.Bottom | AnchorStyles.Left));
            this.BottomLeftPicture.BackColor = System.Drawing.Color.Transparent;
            this.BottomLeftPicture.Cursor = Cursors.SizeNESW;
            this.BottomLeftPicture.Image = ((System.Drawing.Image)(resources.GetObject("BottomLeftPicture.Image")));
            this.BottomLeftPicture.Location = new System.Drawing.Point(0, 292);
            this.BottomLeftPicture.Name = "BottomLeftPicture";
            this.BottomLeftPicture.Size = new System.Drawing.Size(8, 8);
            this.BottomLeftPicture.SizeMode = PictureBoxSizeMode.CenterImage;
            this.BottomLeftPicture.TabIndex = 2;
            this.BottomLeftPicture.TabStop = false;
            this.BottomLeftPicture.MouseDown += new MouseEventHandler(this.DragPicture_MouseDown);
            this.BottomLeftPicture.MouseMove += new MouseEventHandler(this.BottomLeftPicture_MouseMove);
            this.BottomLeftPicture.MouseUp += new MouseEventHandler(this.DragPicture_MouseUp);

            this.BottomRightPicture.Anchor = ((AnchorStyles.Bottom | AnchorStyles.Right));
            this.BottomRightPicture.BackColor = System.Drawing.Color.Transparent;
            this.BottomRightPicture.Cursor = Cursors.SizeNWSE;
            this.BottomRightPicture.Image = ((System.Drawing.Image)(resources.GetObject("BottomRightPicture.Image")));
            this.BottomRightPicture.Location = new System.Drawing.Point(292, 292);
            this.BottomRightPicture.Name = "BottomRightPicture";
            this.BottomRightPicture.Size = new System.Drawing.Size(8, 8);
            this.BottomRightPicture.SizeMode = PictureBoxSizeMode.CenterImage;
            this.BottomRightPicture.TabIndex = 3;
            this.BottomRightPicture.TabStop = false;
            this.BottomRightPicture.MouseDown += new MouseEventHandler(this.DragPicture_MouseDown);
            this.BottomRightPicture.MouseMove += new MouseEventHandler(this.BottomRightPicture_MouseMove);
            this.BottomRightPicture.MouseUp += new MouseEventHandler(this.DragPicture_MouseUp);

            this.TopCenterPicture.Anchor = ((AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right));
            this.TopCenterPicture.BackColor = System.Drawing.Color.Transparent;
            this.TopCenterPicture.Cursor = Cursors.SizeNS;
            this.TopCenterPicture.Image = ((System.Drawing.Image)(resources.GetObject("TopCenterPicture.Image")));
            this.TopCenterPicture.Location = new System.Drawing.Point(0, 0);
            this.TopCenterPicture.Name = "TopCenterPicture";
            this.TopCenterPicture.Size = new System.Drawing.Size(300, 8);
            this.TopCenterPicture.SizeMode = PictureBoxSizeMode.CenterImage;
            this.TopCenterPicture.TabIndex = 4;
            this.TopCenterPicture.TabStop = false;
            this.TopCenterPicture.MouseDown += new MouseEventHandler(this.DragPicture_MouseDown);
            this.TopCenterPicture.MouseMove += new MouseEventHandler(this.TopCenterPicture_MouseMove);
            this.TopCenterPicture.MouseUp += new MouseEventHandler(this.DragPicture_MouseUp);

            this.BottomCenterPicture.Anchor = ((AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right));
            this.BottomCenterPicture.BackColor = System.Drawing.Color.Transparent;
            this.BottomCenterPicture.Cursor = Cursors.SizeNS;
            this.BottomCenterPicture.Image = ((System.Drawing.Image)(resources.GetObject("BottomCenterPicture.Image")));
            this.BottomCenterPicture.Location = new System.Drawing.Point(0, 292);
            this.BottomCenterPicture.Name = "BottomCenterPicture";
            this.BottomCenterPicture.Size = new System.Drawing.Size(300, 8);
            this.BottomCenterPicture.SizeMode = PictureBoxSizeMode.CenterImage;
            this.BottomCenterPicture.TabIndex = 5;
            this.BottomCenterPicture.TabStop = false;
            this.BottomCenterPicture.MouseDown += new MouseEventHandler(this.DragPicture_MouseDown);
            this.BottomCenterPicture.MouseMove += new MouseEventHandler(this.BottomCenterPicture_MouseMove);
            this.BottomCenterPicture.MouseUp += new MouseEventHandler(this.DragPicture_MouseUp);

            this.MiddleLeftPicture.Anchor = ((AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left));
            this.MiddleLeftPicture.BackColor = System.Drawing.Color.Transparent;
            this.MiddleLeftPicture.Cursor = Cursors.SizeWE;
            this.MiddleLeftPicture.Image = ((System.Drawing.Image)(resources.GetObject("MiddleLeftPicture.Image")));
            this.MiddleLeftPicture.Location = new System.Drawing.Point(0, 0);
            this.MiddleLeftPicture.Name = "MiddleLeftPicture";
            this.MiddleLeftPicture.Size = new System.Drawing.Size(8, 300);
            this.MiddleLeftPicture.SizeMode = PictureBoxSizeMode.CenterImage;
            this.MiddleLeftPicture.TabIndex = 6;
            this.MiddleLeftPicture.TabStop = false;
            this.MiddleLeftPicture.MouseDown += new MouseEventHandler(this.DragPicture_MouseDown);
            this.MiddleLeftPicture.MouseMove += new MouseEventHandler(this.MiddleLeftPicture_MouseMove);
            this.MiddleLeftPicture.MouseUp += new MouseEventHandler(this.DragPicture_MouseUp);

            this.MiddleRightPicture.Anchor = ((AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Right));
            this.MiddleRightPicture.BackColor = System.Drawing.Color.Transparent;
            this.MiddleRightPicture.Cursor = Cursors.SizeWE;
            this.MiddleRightPicture.Image = ((System.Drawing.Image)(resources.GetObject("MiddleRightPicture.Image")));
            this.MiddleRightPicture.Location = new System.Drawing.Point(292, 0);
            this.MiddleRightPicture.Name = "MiddleRightPicture";
            this.MiddleRightPicture.Size = new System.Drawing.Size(8, 300);
            this.MiddleRightPicture.SizeMode = PictureBoxSizeMode.CenterImage;
            this.MiddleRightPicture.TabIndex = 7;
            this.MiddleRightPicture.TabStop = false;
            this.MiddleRightPicture.MouseDown += new MouseEventHandler(this.DragPicture_MouseDown);
            this.MiddleRightPicture.MouseMove += new MouseEventHandler(this.MiddleRightPicture_MouseMove);
            this.MiddleRightPicture.MouseUp += new MouseEventHandler(this.DragPicture_MouseUp);

            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.DodgerBlue;
            this.ClientSize = new System.Drawing.Size(300, 300);
            this.Controls.Add(this.BottomRightPicture);
            this.Controls.Add(this.TopRightPicture);
            this.Controls.Add(this.BottomLeftPicture);
            this.Controls.Add(this.TopLeftPicture);
            this.Controls.Add(this.MiddleLeftPicture);
            this.Controls.Add(this.MiddleRightPicture);
            this.Controls.Add(this.TopCenterPicture);
            this.Controls.Add(this.BottomCenterPicture);
            this.FormBorderStyle = FormBorderStyle.None;
            this.Name = "SelectFrameForm";
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.Manual;
            this.Activated += new System.EventHandler(this.SelectFrameForm_Activated);
            this.VisibleChanged += new System.EventHandler(this.SelectFrameForm_VisibleChanged);
            this.Paint += new PaintEventHandler(this.SelectFrameForm_Paint);
            ((ISupportInitialize)(this.TopLeftPicture)).EndInit();
            ((ISupportInitialize)(this.TopRightPicture)).EndInit();
            ((ISupportInitialize)(this.BottomLeftPicture)).EndInit();
            ((ISupportInitialize)(this.BottomRightPicture)).EndInit();
            ((ISupportInitialize)(this.TopCenterPicture)).EndInit();
            ((ISupportInitialize)(this.BottomCenterPicture)).EndInit();
            ((ISupportInitialize)(this.MiddleLeftPicture)).EndInit();
            ((ISupportInitialize)(this.MiddleRightPicture)).EndInit();
            this.ResumeLayout(false);
        }
        #endregion
    }
}
