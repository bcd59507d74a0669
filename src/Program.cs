/*
 * Reads the command line to either open the editor window or preview a project without it.
 */
using System;
using System.Windows.Forms;

namespace Alveria {
	static class Program {
		private const string EditArg = "/e";
		private const string PreviewArg = "/p";
		/// <summary>
		/// アプリケーションのメイン エントリ ポイントです。
		/// </summary>
		[STAThread]
		static void Main(string[] args) {
			Application.EnableVisualStyles();
			Application.SetCompatibleTextRenderingDefault(false);

			if( args.Length == 0 ) {
				Application.Run( new MainForm() );

			} else {
				bool isPreview = args[0].Equals( PreviewArg, StringComparison.OrdinalIgnoreCase );
				bool isEdit = args[0].Equals( EditArg, StringComparison.OrdinalIgnoreCase );
				string filePath = null;

				// A "/e" or "/p" switch without a following path drops preview, so the editor
				// opens empty.
				if( isPreview | isEdit ) {
					if( 1 < args.Length ) {
						filePath = args[1];

					} else {
						isPreview = false;
					}

				} else {
					filePath = args[0];
					// A bare path is previewed unless the saved opening mode is Edit.
					if( OpeningMode.Edit != Properties.Settings.Default.OpeningMode ) {
						isPreview = true;
					}
				}

				if( isPreview ) {
					// Preview runs only when Load succeeds, and the project is disposed
					// afterwards; no message loop starts.
					using( var alveriaProject = new AlveriaProject() ) {
						if( alveriaProject.Load( filePath ) ) {
							alveriaProject.Preview();
						}
					}

				} else {
					if( null == filePath ) {
						Application.Run( new MainForm() );

					} else {
						Application.Run( new MainForm( filePath ) );
					}
				}
			}
		}
	}
}
