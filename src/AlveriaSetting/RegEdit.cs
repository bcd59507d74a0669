using System;
using System.Windows.Forms;

using Microsoft.Win32;

namespace Alveria.AlveriaSetting
{
	/// <summary>
	/// Registers the .alveria file type under HKEY_CURRENT_USER, so only the current user's
	/// associations change.
	/// </summary>
	class RegEdit
    {
		/// <summary>クラス設定のパス</summary>
		private const string ClassesPath = "Software\\Classes\\";
		/// <summary>拡張子設定のパス</summary>
		private const string ExtSettingPath = ClassesPath + ".alveria";

		/// <summary>アプリケーション設定のパス</summary>
		private static readonly string AppPath = ClassesPath + Application.ProductName + "\\";

		/// <summary>「開く」のパス</summary>
		private static readonly string VerbOpenPath = AppPath + "shell\\open\\";
		/// <summary>「開く」コマンドのパス</summary>
		private static readonly string CommandOpenPath = VerbOpenPath + "command";
		/// <summary>「開く」コマンド文字列</summary>
		private static readonly string CommandLineOpen = "\"" + Application.ExecutablePath + "\" \"%1\"";

		/// <summary>「プレビュー」のパス</summary>
		private static readonly string VerbRunPath = AppPath + "shell\\play\\";
		/// <summary>「プレビュー」メニュー表示文字列</summary>
		private static readonly string VerbRunDescription = Application.ProductName + " でプレビューする(&P)";
		/// <summary>「プレビュー」コマンドのパス</summary>
		private static readonly string CommandRunPath = VerbRunPath + "command";
		/// <summary>「プレビュー」コマンド文字列</summary>
		private static readonly string CommandLineRun = "\"" + Application.ExecutablePath + "\" /p \"%1\"";

		/// <summary>「編集」のパス</summary>
		private static readonly string VerbEditPath = AppPath + "shell\\edit\\";
		/// <summary>「編集」メニュー表示文字列</summary>
		private static readonly string VerbEditDescription = Application.ProductName + " で編集する(&E)";
		/// <summary>「編集」コマンドのパス</summary>
		private static readonly string CommandEditPath = VerbEditPath + "command";
		/// <summary>「編集」コマンド文字列</summary>
		private static readonly string CommandLineEdit = "\"" + Application.ExecutablePath + "\" /e \"%1\"";

		/// <summary>アイコン設定のパス</summary>
		private static readonly string IconPath = AppPath + "DefaultIcon";
		/// <summary>アイコンファイルとインデックス</summary>
		private static readonly string IconIndexPath = Application.ExecutablePath + ",0";

		/// <summary>
		/// レジストリにキーを設定する(alveria)
		/// </summary>
		public static void SetAlveriaSetting()
		{
			// The product name is both the default value of .alveria and the name of the class key;
			// the two must match for the association to resolve.
			string productName = Application.ProductName;

			DialogResult result = MessageBox.Show(
				"alveria ファイルを " + productName + " で開くように設定しますか？",
				productName,
				MessageBoxButtons.YesNo,
				MessageBoxIcon.Asterisk);

			// Any answer other than Yes leaves the registry untouched.
			if (result != DialogResult.Yes) return;


			// Keys written before a failing step stay written; nothing is rolled back.
			try
			{
				///////////////////////////////////////////////////////////////////////////////////////////////
				// 以下の値を設定
				//
				// HKEY_CURRENT_USER/Software/Classes/.alveria
				//
				//		(ファイルの拡張子を設定)
				//		・規定値		<product name>
				//		

				SetKeyValue(ExtSettingPath, productName);

				///////////////////////////////////////////////////////////////////////////////////////////////
				// 
				// HKEY_CURRENT_USER/Software/Classes/<product name>
				//
				//		・規定値		<product name>
				//
				// 
				// HKEY_CURRENT_USER/Software/Classes/<product name>/shell/open/command
				//
				//		(コマンド文字列の設定)
				//		・規定値		"<exe path>" "%1"
				//		

				SetKeyValue(AppPath, productName);
				// The shell replaces %1 with the file path. The quotes keep paths with spaces as
				// one argument. Preview adds /p and edit adds /e before the path.
				SetKeyValue(CommandOpenPath, CommandLineOpen);


				///////////////////////////////////////////////////////////////////////////////////////////////
				// 
				// HKEY_CURRENT_USER/Software/Classes/<product name>/shell/play
				//
				//		(メニュー表示文字列「プレビュー」の設定)
				//		・規定値		<product name> でプレビューする(&P)
				//		

				SetKeyValue(VerbRunPath, VerbRunDescription);

				// 
				// HKEY_CURRENT_USER/Software/Classes/<product name>/shell/play/command
				//
				//		(コマンド文字列の設定)
				//		・規定値		"<exe path>" /p "%1"
				//		

				SetKeyValue(CommandRunPath, CommandLineRun);

				///////////////////////////////////////////////////////////////////////////////////////////////
				// 
				// HKEY_CURRENT_USER/Software/Classes/<product name>/shell/edit
				//
				//		(メニュー表示文字列「編集」の設定)
				//		・規定値		<product name> で編集する(&E)
				//		

				SetKeyValue(VerbEditPath, VerbEditDescription);

				// 
				// HKEY_CURRENT_USER/Software/Classes/<product name>/shell/edit/command
				//
				//		(コマンド文字列の設定)
				//		・規定値		"<exe path>" /e "%1"
				//		

				SetKeyValue(CommandEditPath, CommandLineEdit);

				///////////////////////////////////////////////////////////////////////////////////////////////
				//
				// HKEY_CURRENT_USER/Software/Classes/<product name>/DefaultIcon
				//
				//		(アイコンファイルの設定)
				//		・規定値		<exe path>,0
				//		

				SetKeyValue(IconPath, IconIndexPath);

				// 正常に処理が完了した場合
				MessageBox.Show("alveria ファイルを " + productName + " で開くように設定しました", productName, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
			}
			catch (Exception e)
			{
				// 処理が失敗した場合
				MessageBox.Show("設定に失敗しました\n\n" + e.Message, productName, MessageBoxButtons.OK, MessageBoxIcon.Error);
			}
		}

		#region レジストリ操作


		/// <summary>
		/// キーにデータを設定
		/// </summary>
		/// <param name="keyPath">レジストリキーのパス</param>
		/// <param name="value">データ</param>
		private static void SetKeyValue(string keyPath, string value)
		{
			// CreateSubKey opens the key or creates it along with any missing parents. The empty
			// name sets the default value, overwriting any existing one.
			using (var key = Registry.CurrentUser.CreateSubKey(keyPath))
			{
				key.SetValue("", value);
			}
		}
		#endregion
	}
}
