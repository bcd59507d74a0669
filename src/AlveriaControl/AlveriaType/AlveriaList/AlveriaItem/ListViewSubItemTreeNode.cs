using System;
using System.Runtime.Serialization;
using System.Windows.Forms;

namespace Alveria.AlveriaControl.AlveriaType.AlveriaList.AlveriaItem {
    #region ListViewSubItemTreeNode

    /// <summary>
    /// IgtListViewSubItemをTreeNodeに変換したものです。
    /// </summary>
    [Serializable]
    public class ListViewSubItemTreeNode : TreeNode {
        /// <summary>
        /// 変換元の<see cref="IgtListViewSubItem"/>です。
        /// </summary>
        public IgtListViewSubItem BaseItem { get; private set; }

        /// <summary>
        /// サブアイテム<see cref="IgtListViewSubItem"/>を指定して、ツリーのサブノードに変換して、
        /// リストに格納するコンストラクタです。
        /// </summary>
        /// <param name="baseItem">編集する<see cref="IgtListViewSubItem"/></param>
        public ListViewSubItemTreeNode(IgtListViewSubItem baseItem) : base() {
            // The label is taken from the sub-item's text when the node is created. SetText must
            // be called again after the text changes.
            BaseItem = baseItem;
            SetText();
        }

        /// <summary>
        /// <see cref="T:System.Windows.Forms.TreeNode"></see> クラスの新しいインスタンスを初期化します。
        /// </summary>
        public ListViewSubItemTreeNode() { }

        /// <summary>
        /// 指定したラベル テキストを使用して、<see cref="T:System.Windows.Forms.TreeNode"></see> クラスの新しいインスタンスを初期化します。
        /// </summary>
        /// <param name="text">ツリー ノードのラベル テキスト。</param>
        public ListViewSubItemTreeNode(string text) : base(text) { }

        /// <summary>
        /// 指定したラベル テキストおよび子を使用する<see cref="T:System.Windows.Forms.TreeNode"></see> クラスの新規インスタンスを初期化します。
        /// </summary>
        /// <param name="text">ツリー ノードのラベル テキスト。</param>
        /// <param name="children">新しいツリー ノードの子ツリー ノードの配列。</param>
        public ListViewSubItemTreeNode(string text, TreeNode[] children) : base(text, children) { }

        /// <summary>
        /// 表示テキスト、イメージのインデックス値、および選択されたイメージのインデックス値を指定して、<see cref="T:System.Windows.Forms.TreeNode"></see> クラスの新しいインスタンスを初期化します。
        /// </summary>
        /// <param name="text">ツリー ノードのラベル テキスト。</param>
        /// <param name="imageIndex">選択されていないときに、ツリー ノードに表示するイメージの <see cref="T:System.Windows.Forms.ImageList"></see>のインデックス値。</param>
        /// <param name="selectedImageIndex">ツリー ノードが選択されたときに、ツリー ノードに表示するイメージの <see cref="T:System.Windows.Forms.ImageList"></see>のインデックス値。</param>
        public ListViewSubItemTreeNode(string text, int imageIndex, int selectedImageIndex) : base(text, imageIndex, selectedImageIndex) { }

        /// <summary>
        /// 表示テキスト、イメージのインデックス値、および選択されたイメージのインデックス値、および子ツリー ノードを指定して、<see cref="T:System.Windows.Forms.TreeNode"></see> クラスの新しいインスタンスを初期化します。
        /// </summary>
        /// <param name="text">ツリー ノードのラベル テキスト。</param>
        /// <param name="imageIndex">選択されていないときに、ツリー ノードに表示するイメージの <see cref="T:System.Windows.Forms.ImageList"></see> のインデックス値。</param>
        /// <param name="selectedImageIndex">ツリー ノードが選択されたときに、ツリー ノードに表示するイメージの <see cref="T:System.Windows.Forms.ImageList"></see> のインデックス値。</param>
        /// <param name="children">新しいツリー ノードの子ツリー ノードの配列。</param>
        public ListViewSubItemTreeNode(string text, int imageIndex, int selectedImageIndex, TreeNode[] children) : base(text, imageIndex, selectedImageIndex, children) { }

        /// <summary>
        /// シリアル化されたデータとストリーミング コンテキストを使って、 <see cref="T:System.Windows.Forms.TreeNode"></see>の値を初期化します。
        /// </summary>
        /// <param name="serializationInfo">シリアライズされたオブジェクトを格納する <see cref="T:System.Runtime.Serialization.SerializationInfo"></see> インスタンスです。</param>
        /// <param name="context">シリアル化ストリームの送信元または送信先に関する <see cref="T:System.Runtime.Serialization.StreamingContext"></see> インスタンスです。</param>
        protected ListViewSubItemTreeNode(SerializationInfo serializationInfo, StreamingContext context) : base(serializationInfo, context) { }

        /// <summary>
        /// ツリー内のTreeNodeにテキストが存在するかを判定します。
        /// 判定するテキストと同じテキストを持つノードがあるときは、trueを返します。
        /// </summary>
        /// <param name="text">判定を行うテキスト。</param>
        /// <param name="items">含まれているか判定するレコードコレクション。</param>
        /// <returns>true:含まれている、false:含まれていない</returns>
        public static bool CheckExistForText(string text, TreeNodeCollection items) {
            // Every child node is cast to this type, so the collection must hold only sub-item
            // nodes. An empty collection returns false.
            foreach (ListViewSubItemTreeNode node in items) {
                // The comparison is ordinal and case-sensitive.
                if ((node.BaseItem.Text == text)) {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// ノードの表示テキストを再設定します。
        /// </summary>
        public void SetText() => Text = BaseItem.Text;
    }
    #endregion
}
