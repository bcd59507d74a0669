using System.Drawing;

namespace Alveria.AlveriaControl.AlveriaType.AlveriaImage
{
    /// <summary>
    /// キー付きのイメージ1件を保持するクラス
    /// </summary>
    public class KeyImageStore
    {
        /// <summary>
        /// イメージのキー
        /// </summary>
        public string Key { get; }

        /// <summary>
        /// イメージ
        /// </summary>
        public Image Image { get; }

        /// <summary>
        /// Both values are fixed once made, so renaming a key means making a new store; a store
        /// shared between an undo snapshot and the live list never changes under either.
        /// </summary>
        /// <param name="key">イメージのキー</param>
        /// <param name="image">イメージ</param>
        public KeyImageStore(string key, Image image)
        {
            Key = key;
            Image = image;
        }
    }
}
