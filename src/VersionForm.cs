using System;
using System.Diagnostics;
using System.IO;
using System.Reflection;
using System.Windows.Forms;

namespace Alveria {
	public partial class VersionForm : Form {
		/// <summary>バージョンフォーム</summary>
		public VersionForm() {
			InitializeComponent();

			var executableFileInfo = new FileInfo( Application.ExecutablePath );

			var copyright = (AssemblyCopyrightAttribute)Attribute.GetCustomAttribute( Assembly.GetExecutingAssembly(), typeof( AssemblyCopyrightAttribute ) );
			// LastWriteTime is the executable file's timestamp, so it changes whenever the file is
			// rewritten.
			VersionLabel.Text = this.ProductName + " Version " + this.ProductVersion + "\nLast Modified " + executableFileInfo.LastWriteTime.ToString() + "\n" + copyright.Copyright;
		}

		private void MailLinkLabel_LinkClicked( object sender, LinkLabelLinkClickedEventArgs e ) {
			MailTo();
			// Marked visited even if opening failed, because StartProcess catches the error.
			MailLinkLabel.LinkVisited = true;
		}
		private void CommunityLinkLabel_LinkClicked( object sender, LinkLabelLinkClickedEventArgs e ) {
			CommunityLink();
			CommunityLinkLabel.LinkVisited = true;
		}
		private void TwitterLinkLabel_LinkClicked( object sender, LinkLabelLinkClickedEventArgs e ) {
			TwitterLink();
			TwitterLinkLabel.LinkVisited = true;
		}

		public static void MailTo() {
			StartProcess( "mailto:" + "contact" + "@" + "mail.example" );
		}
		public static void CommunityLink() {
			StartProcess( "https://com.nicovideo.jp/community/co0000000" );
		}
		public static void TwitterLink() {
			StartProcess( "https://twitter.com/example_user" );
		}

		/// <summary>
		/// Process.Start hands the string to the shell's handler for its scheme; any failure
		/// becomes an error message box instead of propagating.
		/// </summary>
		private static void StartProcess( string str ) {
			try {
				Process.Start( str );
			} catch( Exception ex ) {
				MessageBox.Show( ex.Message, "エラー", MessageBoxButtons.OK, MessageBoxIcon.Error );
			}
		}
	}
}
