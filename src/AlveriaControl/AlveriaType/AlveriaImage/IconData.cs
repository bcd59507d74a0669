/*
 * Holds one icon read from a file, or none, and returns either that icon or a default shared by
 * the whole process that is set through the static setter. A path ending in .ico is read as an
 * icon, and any other path is read as a bitmap and turned into an icon from its handle. Disposing
 * releases only the icon loaded here.
 */
using System;
using System.Drawing;
using System.IO;

namespace Alveria.AlveriaControl.AlveriaType.AlveriaImage
{
    /// <summary>
    /// アイコンデータを保持するクラス
    /// </summary>
    public class IconData : IDisposable
    {
        /// <summary>
        /// 既定のアイコン
        /// </summary>
        static Icon DefaultIcon;
        
        /// <summary>
        /// ファイルから読み込んだアイコン
        /// </summary>
        private Icon _Icon;
        /// <summary>
        /// 表示用アイコンを返します。
        /// ファイル読み込みを行っていない場合は既定アイコンになる。
        /// </summary>
        public Icon Icon => _Icon ?? DefaultIcon;
        /// <summary>
        /// 最後にファイル名として設定したファイルパス
        /// </summary>
        public string IconPath { get; private set; } = "";
        /// <summary>
        /// 既定のアイコンを使用しているか
        /// </summary>
        public bool IsDefaultIcon => _Icon == null;

        /// <summary>
        /// With no file, _Icon stays null, so Icon returns the default, IsDefaultIcon is true and
        /// IconPath stays empty.
        /// </summary>
        public IconData()
        {
        }
        /// <summary>
        /// 指定パスのファイルからアイコンを作成する
        /// </summary>
        /// <param name="path">アイコンファイルのパス</param>
        public IconData(string path)
        {
            // The extension test ignores case, so "A.ICO" takes this branch too; a path with no
            // extension goes to the bitmap branch.
            if ( Path.GetExtension(path).Equals(".ico", StringComparison.OrdinalIgnoreCase) )
            {
                _Icon = new Icon(path);
            }
            else
            {
                using(Bitmap bitmap = new Bitmap(path))
                {
                    // The bitmap is disposed as soon as the icon has been made from its handle.
                    _Icon = Icon.FromHandle(bitmap.GetHicon());
                }
            }
            IconPath = path;
        }

        /// <summary>
        /// デフォルトアイコンを設定する
        /// </summary>
        /// <param name="defaultIcon">既定のアイコン</param>
        public static void SetDefaultIcon(Icon defaultIcon)
        {
            // The default is static, so replacing it changes Icon for every instance that loaded
            // no file.
            DefaultIcon = defaultIcon;
        }
        #region リソース系の処理

        // ファイナライザ
        ~IconData()
        {
            Dispose(false);
        }

        /// <summary>
        /// リソース解放時処理
        /// </summary>
        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// 終了時のリソース解放処理
        /// </summary>
        /// <param name="isDisposing">ディスポーズ（呼び出し側から呼ばれた）かどうか</param>
        protected virtual void Dispose(bool isDisposing)
        {
            if ( isDisposing )
            {
                // Only the icon this instance loaded is released; the shared default is left
                // alone.
                _Icon?.Dispose();
            }
        }
        #endregion
    }
}
