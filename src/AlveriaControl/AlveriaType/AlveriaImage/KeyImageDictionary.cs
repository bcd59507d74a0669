using System.Collections.Generic;
using System.Windows.Forms;

namespace Alveria.AlveriaControl.AlveriaType.AlveriaImage
{
    /// <summary>
    /// イメージリストのキー付きイメージを保持し、元の ImageList と同期させるクラス
    /// </summary>
    public class KeyImageDictionary
    {
        /// <summary>
        /// 同期させる ImageList
        /// </summary>
        private readonly ImageList BaseImageList;

        /// <summary>
        /// Kept in image-index order: position i here is image i in BaseImageList.
        /// </summary>
        private readonly List<KeyImageStore> Stores = new List<KeyImageStore>();

        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="imageList">同期させる ImageList</param>
        public KeyImageDictionary(ImageList imageList)
        {
            BaseImageList = imageList;
        }

        /// <summary>
        /// イメージ数
        /// </summary>
        public int Count => Stores.Count;

        /// <summary>
        /// イメージのインデックス順のキー付きイメージ
        /// </summary>
        public IEnumerable<KeyImageStore> Values => Stores;

        /// <summary>
        /// 配列へコピーします。
        /// </summary>
        /// <param name="array">コピー先</param>
        /// <param name="index">コピー先の開始位置</param>
        public void CopyTo(KeyImageStore[] array, int index)
        {
            Stores.CopyTo(array, index);
        }

        /// <summary>
        /// すべてのイメージを削除します。
        /// </summary>
        public void Clear()
        {
            Stores.Clear();
            BaseImageList.Images.Clear();
        }

        /// <summary>
        /// イメージを末尾に追加します。
        /// </summary>
        /// <param name="images">追加するキー付きイメージ</param>
        public void AddRange(KeyImageStore[] images)
        {
            Stores.AddRange(images);
            foreach (var store in images)
            {
                BaseImageList.Images.Add(store.Key, store.Image);
            }
        }

        /// <summary>
        /// 保持しているイメージを ImageList に入れ直します。
        /// </summary>
        public void ResetImageList()
        {
            // The ImageList drops its images when ImageSize, TransparentColor or ColorDepth change,
            // so the stored images are put back in the same order under the same keys.
            BaseImageList.Images.Clear();
            foreach (var store in Stores)
            {
                BaseImageList.Images.Add(store.Key, store.Image);
            }
        }

        /// <summary>
        /// プロパティ グリッドに表示する文字列
        /// </summary>
        public override string ToString()
        {
            return "(コレクション)";
        }
    }
}
