namespace Alveria {
	partial class VersionForm {
		private System.ComponentModel.IContainer components = null;
		private System.Windows.Forms.PictureBox ApplicationPictureBox;
		private System.Windows.Forms.Label VersionLabel;
		private System.Windows.Forms.Label MailLlabel;
		private System.Windows.Forms.Label CommunityLabel;
		private System.Windows.Forms.Label TwitterLabel;
		private System.Windows.Forms.Button OK;
		private System.Windows.Forms.LinkLabel MailLinkLabel;
		private System.Windows.Forms.LinkLabel CommunityLinkLabel;
		private System.Windows.Forms.LinkLabel TwitterLinkLabel;

		protected override void Dispose( bool disposing ) {
			if( disposing && ( components != null ) ) {
				components.Dispose();
			}
			base.Dispose( disposing );
		}

		private void InitializeComponent() {
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager( typeof( VersionForm ) );
			this.ApplicationPictureBox = new System.Windows.Forms.PictureBox();
			this.VersionLabel = new System.Windows.Forms.Label();
			this.MailLlabel = new System.Windows.Forms.Label();
			this.CommunityLabel = new System.Windows.Forms.Label();
			this.TwitterLabel = new System.Windows.Forms.Label();
			this.OK = new System.Windows.Forms.Button();
			this.MailLinkLabel = new System.Windows.Forms.LinkLabel();
			this.CommunityLinkLabel = new System.Windows.Forms.LinkLabel();
			this.TwitterLinkLabel = new System.Windows.Forms.LinkLabel();
			( (System.ComponentModel.ISupportInitialize)( this.ApplicationPictureBox ) ).BeginInit();
			this.SuspendLayout();
			// 
			// ApplicationPictureBox
			// 
			this.ApplicationPictureBox.Image = global::Alveria.Properties.Resources.MainIcon_128_128;
			this.ApplicationPictureBox.Location = new System.Drawing.Point( 12, 12 );
			this.ApplicationPictureBox.Name = "ApplicationPictureBox";
			this.ApplicationPictureBox.Size = new System.Drawing.Size( 128, 128 );
			this.ApplicationPictureBox.TabIndex = 0;
			this.ApplicationPictureBox.TabStop = false;
			// 
			// VersionLabel
			// 
			this.VersionLabel.AutoSize = true;
			this.VersionLabel.Location = new System.Drawing.Point( 154, 12 );
			this.VersionLabel.Name = "VersionLabel";
			this.VersionLabel.Size = new System.Drawing.Size( 44, 12 );
			this.VersionLabel.TabIndex = 1;
			this.VersionLabel.Text = "Version";
			// 
			// MailLlabel
			// 
			this.MailLlabel.AutoSize = true;
			this.MailLlabel.Location = new System.Drawing.Point( 154, 68 );
			this.MailLlabel.Name = "MailLlabel";
			this.MailLlabel.Size = new System.Drawing.Size( 26, 12 );
			this.MailLlabel.TabIndex = 2;
			this.MailLlabel.Text = "Mail";
			// 
			// CommunityLabel
			// 
			this.CommunityLabel.AutoSize = true;
			this.CommunityLabel.Location = new System.Drawing.Point( 154, 80 );
			this.CommunityLabel.Name = "CommunityLabel";
			this.CommunityLabel.Size = new System.Drawing.Size( 62, 12 );
			this.CommunityLabel.TabIndex = 4;
			this.CommunityLabel.Text = "Community";
			// 
			// TwitterLabel
			// 
			this.TwitterLabel.AutoSize = true;
			this.TwitterLabel.Location = new System.Drawing.Point( 154, 92 );
			this.TwitterLabel.Name = "TwitterLabel";
			this.TwitterLabel.Size = new System.Drawing.Size( 41, 12 );
			this.TwitterLabel.TabIndex = 6;
			this.TwitterLabel.Text = "Twitter";
			// 
			// OK
			// 
			this.OK.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.OK.Location = new System.Drawing.Point( 405, 121 );
			this.OK.Name = "OK";
			this.OK.Size = new System.Drawing.Size( 75, 23 );
			this.OK.TabIndex = 0;
			this.OK.Text = "OK";
			this.OK.UseVisualStyleBackColor = true;
			// 
			// MailLinkLabel
			// 
			this.MailLinkLabel.AutoSize = true;
			this.MailLinkLabel.Location = new System.Drawing.Point( 222, 68 );
			this.MailLinkLabel.Name = "MailLinkLabel";
			this.MailLinkLabel.Size = new System.Drawing.Size( 171, 12 );
			this.MailLinkLabel.TabIndex = 3;
			this.MailLinkLabel.TabStop = true;
			this.MailLinkLabel.Text = "contact@mail.example";
			this.MailLinkLabel.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler( this.MailLinkLabel_LinkClicked );
			// 
			// CommunityLinkLabel
			// 
			this.CommunityLinkLabel.AutoSize = true;
			this.CommunityLinkLabel.Location = new System.Drawing.Point( 222, 80 );
			this.CommunityLinkLabel.Name = "CommunityLinkLabel";
			this.CommunityLinkLabel.Size = new System.Drawing.Size( 248, 12 );
			this.CommunityLinkLabel.TabIndex = 5;
			this.CommunityLinkLabel.TabStop = true;
			this.CommunityLinkLabel.Text = "https://com.nicovideo.jp/community/co0000000";
			this.CommunityLinkLabel.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler( this.CommunityLinkLabel_LinkClicked );
			// 
			// TwitterLinkLabel
			// 
			this.TwitterLinkLabel.AutoSize = true;
			this.TwitterLinkLabel.Location = new System.Drawing.Point( 222, 92 );
			this.TwitterLinkLabel.Name = "TwitterLinkLabel";
			this.TwitterLinkLabel.Size = new System.Drawing.Size( 89, 12 );
			this.TwitterLinkLabel.TabIndex = 7;
			this.TwitterLinkLabel.TabStop = true;
			this.TwitterLinkLabel.Text = "@example_user";
			this.TwitterLinkLabel.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler( this.TwitterLinkLabel_LinkClicked );
			// 
			// VersionForm
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF( 6F, 12F );
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size( 492, 156 );
			this.Controls.Add( this.TwitterLinkLabel );
			this.Controls.Add( this.CommunityLinkLabel );
			this.Controls.Add( this.MailLinkLabel );
			this.Controls.Add( this.OK );
			this.Controls.Add( this.TwitterLabel );
			this.Controls.Add( this.CommunityLabel );
			this.Controls.Add( this.MailLlabel );
			this.Controls.Add( this.VersionLabel );
			this.Controls.Add( this.ApplicationPictureBox );
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
			this.Icon = ( (System.Drawing.Icon)( resources.GetObject( "$this.Icon" ) ) );
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "VersionForm";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "バージョン情報";
			( (System.ComponentModel.ISupportInitialize)( this.ApplicationPictureBox ) ).EndInit();
			this.ResumeLayout( false );
			this.PerformLayout();
		}
	}
}
