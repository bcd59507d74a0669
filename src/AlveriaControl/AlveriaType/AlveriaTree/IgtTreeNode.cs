/*
 * Extends the standard tree node so that its normal, selected and state images are each held as an
 * IgtImageKeyIndex object. Each object is shared by an index property and a key property, and its
 * setter pushes the index or the key into the base TreeNode. ShouldSerialize/Reset pairs tell the
 * designer when each image value is written and how it is cleared. CloneNode rebuilds a whole
 * subtree against image lists the caller supplies. CreatePreviewTreeNode produces a plain TreeNode
 * with the same look and a context menu resolved from a given array. Tag, ContextMenu,
 * ContextMenuStrip and Name are re-declared as auto-properties, so values set through an
 * IgtTreeNode reference are stored here and are not passed to the base TreeNode.
 */
using System;
using System.ComponentModel;
using System.Drawing.Design;
using System.Runtime.Serialization;
using System.Windows.Forms;
using Alveria.AlveriaControl.AlveriaComponent;
using Alveria.AlveriaControl.AlveriaType.AlveriaImage;

namespace Alveria.AlveriaControl.AlveriaType.AlveriaTree
{
    [Serializable()]
    public class IgtTreeNode
        : TreeNode, ILayout, AlveriaMenu.ILayoutContextMenuStrip
    {
        /// <summary>
        /// Shared by ImageIndex and ImageKey, so assigning either property replaces the object that
        /// both getters return.
        /// </summary>
        private IgtImageKeyIndex ImageKeyIndex = new IgtImageKeyIndex();
        /// <summary>
        /// Shared by SelectedImageIndex and SelectedImageKey in the same way as the normal image
        /// slot.
        /// </summary>
        private IgtImageKeyIndex SelectedImageKeyIndex = new IgtImageKeyIndex();
        /// <summary>
        /// Shared by StateImageIndex and StateImageKey. The two-list constructor binds it to the
        /// state list, not the normal image list.
        /// </summary>
        private IgtImageKeyIndex StateImageKeyIndex = new IgtImageKeyIndex();

        #region UI プロパティ

        //------------------------------

        // Tag
        [Browsable(false)]
        public new object Tag { get; set; }

        // コンテキストメニュー
        [Browsable(false)]
        public new ContextMenuStrip ContextMenu { get; set; }
        [Browsable(false)]
        public new ContextMenuStrip ContextMenuStrip { get; set; }

        // ※使用方法の相違点あるため、プロパティ別々にする

        // コンテキストメニュー
        [Browsable(false)]
        public AlveriaMenu.IgtContextMenuStrip BaseLayoutContextMenuStrip { get; set; }
        /// <summary>
        /// Reads and writes the same storage as BaseLayoutContextMenuStrip. CreatePreviewTreeNode
        /// reads through this name, while CloneNode copies the backing property directly.
        /// </summary>
        public AlveriaMenu.IgtContextMenuStrip LayoutContextMenuStrip
        {
            get { return BaseLayoutContextMenuStrip; }

            set { BaseLayoutContextMenuStrip = value; }
        }

        //------------------------------

        // 選択状態にないアイテムのアイコン表示
        [Category("動作")]
        [Description("ツリー ノードが選択されていない状態であるときに表示されるイメージの ImageList インデックスの値です。")]
        [RefreshProperties(RefreshProperties.Repaint)]
        [TypeConverter(typeof(ImageIndexDefaultTypeConverter))]
        [Editor(typeof(ImageIndexDefaultTypeEditor), typeof(UITypeEditor))]
        public new IgtImageKeyIndex ImageIndex
        {
            get { return ImageKeyIndex; }
            set
            {
                ImageKeyIndex = value;
                // Only the numeric half of the value reaches the base node here. The key half is
                // forwarded only by the ImageKey setter.
                base.ImageIndex = value.Index;
            }
        }
        private bool ShouldSerializeImageIndex()
        {
            // -1 is treated as "no image chosen", so the designer writes ImageIndex only when a
            // real index is set.
            return ImageIndex.Index != -1;
        }
        private void ResetImageIndex()
        {
            // Keeps the currently attached image list and replaces the selection with a fresh
            // value built with the same false flag the two-list constructor uses.
            ImageIndex = new IgtImageKeyIndex(ImageKeyIndex.ImageList, false);
        }

        // 選択状態にないアイテムのアイコン表示(名前指定)
        [Category("動作")]
        [Description("選択されていないときに、ノードに表示するイメージを識別します。")]
        [RefreshProperties(RefreshProperties.Repaint)]
        [TypeConverter(typeof(ImageKeyDefaultTypeConverter))]
        [Editor(typeof(ImageKeyDefaultTypeEditor), typeof(UITypeEditor))]
        public new IgtImageKeyIndex ImageKey
        {
            get { return ImageKeyIndex; }
            set
            {
                ImageKeyIndex = value;
                base.ImageKey = value.Key;
            }
        }
        private bool ShouldSerializeImageKey()
        {
            // ImageKey is written by the designer only when a name has been chosen. An empty key
            // means the image is selected by index instead.
            return ImageKeyIndex.Key != "";
        }
        private void ResetImageKey()
        {
            ImageKey = new IgtImageKeyIndex(ImageKey.ImageList, false);
        }

        //------------------------------

        // インデックス
        [Browsable(false)]
        public new int Index
        {
            // Returns the node's position from the base class unchanged. It is re-declared only to
            // hide it from the property grid.
            get { return base.Index; }
        }

        // 選択状態にあるアイテムのアイコン表示
        [Category("動作")]
        [Description("ツリー ノードが選択された状態であるときに、表示するイメージを表すイメージ一覧の値のキーです。")]
        [RefreshProperties(RefreshProperties.Repaint)]
        [TypeConverter(typeof(ImageIndexDefaultTypeConverter))]
        [Editor(typeof(ImageIndexDefaultTypeEditor), typeof(UITypeEditor))]
        public new IgtImageKeyIndex SelectedImageIndex
        {
            get { return SelectedImageKeyIndex; }
            set
            {
                SelectedImageKeyIndex = value;
                base.SelectedImageIndex = value.Index;
            }
        }
        private bool ShouldSerializeSelectedImageIndex()
        {
            // Same rule as ShouldSerializeImageIndex, applied to the selected-image slot.
            return SelectedImageIndex.Index != -1;
        }
        private void ResetSelectedImageIndex()
        {
            SelectedImageIndex =
                new IgtImageKeyIndex(
                    SelectedImageKeyIndex.ImageList, false);
        }

        // 選択状態にあるアイテムのアイコン表示
        [Category("動作")]
        [Description("ツリー ノードが選択された状態であるときに、表示するイメージを表す ImageList 値のキーです。")]
        [RefreshProperties(RefreshProperties.Repaint)]
        [TypeConverter(typeof(ImageKeyDefaultTypeConverter))]
        [Editor(typeof(ImageKeyDefaultTypeEditor), typeof(UITypeEditor))]
        public new IgtImageKeyIndex SelectedImageKey
        {
            get { return SelectedImageKeyIndex; }
            set
            {
                SelectedImageKeyIndex = value;
                base.SelectedImageKey = value.Key;
            }
        }
        private bool ShouldSerializeSelectedImageKey()
        {
            return SelectedImageKeyIndex.Key != "";
        }
        private void ResetSelectedImageKey()
        {
            SelectedImageKey =
                new IgtImageKeyIndex(
                    SelectedImageKey.ImageList, false);
        }

        //------------------------------

        // 標準イメージのインデックス
        [Category("動作")]
        [Description("TreeView で CheckBox が false に設定されているときに、表示される StateImageList のインデックスです。")]
        [RefreshProperties(RefreshProperties.Repaint)]
        [TypeConverter(typeof(ImageIndexTypeConverter))]
        [Editor(typeof(ImageIndexTypeEditor), typeof(UITypeEditor))]
        public new IgtImageKeyIndex StateImageIndex
        {
            get { return StateImageKeyIndex; }
            set
            {
                StateImageKeyIndex = value;
                base.StateImageIndex = value.Index;
            }
        }
        private bool ShouldSerializeStateImageIndex()
        {
            // Unlike the other index checks, this does not compare Index with -1. With a state
            // list attached, an empty key and Index -1, it still returns true.
            return StateImageKeyIndex.ImageList != null
                && StateImageIndex.Key == "";
        }
        private void ResetStateImageIndex()
        {
            // Uses the one-argument constructor, as the state slot does in the two-list
            // constructor, rather than the false-flag overload used for the normal and selected
            // slots.
            StateImageIndex =
                new IgtImageKeyIndex(
                    StateImageKeyIndex.ImageList);
        }

        // 標準イメージのインデックス(名前指定)
        [Category("動作")]
        [Description("現在の状態を示すために、ノード上で表示するイメージを識別します。")]
        [RefreshProperties(RefreshProperties.Repaint)]
        [TypeConverter(typeof(ImageKeyTypeConverter))]
        [Editor(typeof(ImageKeyTypeEditor), typeof(UITypeEditor))]
        public new IgtImageKeyIndex StateImageKey
        {
            get { return StateImageKeyIndex; }
            set
            {
                StateImageKeyIndex = value;
                base.StateImageKey = value.Key;
            }
        }
        private bool ShouldSerializeStateImageKey()
        {
            // State keys follow the same rule as the other slots: they are serialized only when
            // non-empty.
            return StateImageKeyIndex.Key != "";
        }
        private void ResetStateImageKey()
        {
            StateImageKey =
                new IgtImageKeyIndex(
                    StateImageKeyIndex.ImageList);
        }

        //------------------------------

        // 背景色
        [DefaultValue(typeof(System.Drawing.Color), "Empty")]
        public new System.Drawing.Color BackColor
        {
            get { return base.BackColor; }
            set { base.BackColor = value; }
        }

        // 文字色
        [DefaultValue(typeof(System.Drawing.Color), "Empty")]
        public new System.Drawing.Color ForeColor
        {
            get { return base.ForeColor; }
            set { base.ForeColor = value; }
        }

        // 名前
        [Browsable(false)]
        public new string Name { get; set; }

        // テキスト
        [DefaultValue("")]
        public new string Text
        {
            get { return base.Text; }
            set { base.Text = value; }
        }

        #endregion

        #region 設定用プロパティ

        //------------------------------

        // アイコン
        [Browsable(false)]
        public System.Drawing.Image IconImage
        {
            // Always null, so this node supplies no icon to whatever reads IconImage.
            get { return null; }
        }

        //------------------------------

        // 種類
        [Browsable(false)]
        public string TypeName
        {
            // A fixed type label returned for every instance.
            get { return "TreeNode"; }
        }

        #endregion

        // コンストラクタ
        public IgtTreeNode()
        {
        }

        // コンストラクタ
        public IgtTreeNode(IgtImageList imageList,
            IgtImageList stateImageList)
        {
            // The normal and selected slots get separate objects bound to the same list, so
            // changing one slot's selection does not change the other.
            ImageKeyIndex = new IgtImageKeyIndex(imageList, false);
            SelectedImageKeyIndex = new IgtImageKeyIndex(imageList, false);
            StateImageKeyIndex = new IgtImageKeyIndex(stateImageList);
        }

        // コンストラクタ
        public IgtTreeNode(string text)
            : base(text)
        {
        }


        // コンストラクタ
        public IgtTreeNode(string text, TreeNode[] children)
            : base(text, children)
        {
        }


        // コンストラクタ
        public IgtTreeNode(string text, int imageIndex, int selectedImageIndex)
            : base(text, imageIndex, selectedImageIndex)
        {
            // The base constructor has already set the base indexes. These lines copy the numbers
            // into the wrapper objects created by the field initializers, so the getters agree;
            // for example, ("a", 3, 5) gives ImageIndex.Index 3 and SelectedImageIndex.Index 5.
            ImageKeyIndex.Index = imageIndex;
            SelectedImageKeyIndex.Index = selectedImageIndex;
        }


        // コンストラクタ
        public IgtTreeNode(string text, int imageIndex, int selectedImageIndex,
            TreeNode[] children)
            : base(text, imageIndex, selectedImageIndex, children)
        {
            // Same mirroring as the three-argument constructor; the children are added by the base
            // constructor.
            ImageKeyIndex.Index = imageIndex;
            SelectedImageKeyIndex.Index = selectedImageIndex;
        }

        // コンストラクタ
        protected IgtTreeNode(SerializationInfo serializationInfo,
            StreamingContext context)
            : base(serializationInfo, context)
        {
        }

        /// <summary>
        /// 選択中ノードのクローンを作成します。
        /// </summary>
        /// <param name="imageList">イメージリスト</param>
        /// <param name="stateImageList">ステートイメージリスト</param>
        /// <returns>クローン</returns>
        public IgtTreeNode CloneNode(IgtImageList imageList,
            IgtImageList stateImageList)
        {
            // The copy starts with empty image fields. Every slot is assigned below.
            IgtTreeNode newNode = new IgtTreeNode();

            // ノードを複製する
            newNode.BackColor = BackColor;
            // Copies display and check state onto the copy. ContextMenu here is the hidden
            // auto-property, not the base TreeNode member.
            newNode.Checked = Checked;
            newNode.ContextMenu = ContextMenu;
            newNode.BaseLayoutContextMenuStrip = BaseLayoutContextMenuStrip;
            newNode.ForeColor = ForeColor;
            newNode.NodeFont = NodeFont;
            newNode.Text = Text;
            newNode.ToolTipText = ToolTipText;
            // Each image value is cloned against the target list rather than this node's list, so
            // the copy can be placed in a tree that uses different image lists.
            IgtImageKeyIndex newImageIndex = ImageKeyIndex.Clone(imageList);
            IgtImageKeyIndex newSelectedImageIndex = SelectedImageIndex.Clone(imageList);
            IgtImageKeyIndex newStateImageIndex = StateImageKeyIndex.Clone(stateImageList);
            // A non-empty key routes through ImageKey so the base node receives the name.
            // Otherwise ImageIndex forwards the number. Both setters store the same slot, so only
            // the base assignment differs.
            if (newImageIndex.Key == "")
            {
                newNode.ImageIndex = newImageIndex;
            }
            else
            {
                newNode.ImageKey = newImageIndex;
            }
            // Same key-over-index choice for the selected image.
            if (newSelectedImageIndex.Key == "")
            {
                newNode.SelectedImageIndex = newSelectedImageIndex;
            }
            else
            {
                newNode.SelectedImageKey = newSelectedImageIndex;
            }
            // Same choice for the state image, using the state list clone.
            if (newStateImageIndex.Key == "")
            {
                newNode.StateImageIndex = newStateImageIndex;
            }
            else
            {
                newNode.StateImageKey = newStateImageIndex;
            }
            // Recurses depth-first in child order, so the copy keeps the sibling order. The cast
            // requires every child to be an IgtTreeNode; a plain TreeNode child throws
            // InvalidCastException.
            for (int i = 0; i < Nodes.Count; i++)
            {
                newNode.Nodes.Add(((IgtTreeNode)Nodes[i]).CloneNode(
                    imageList, stateImageList));
            }
            // The returned node has no parent; the caller decides where to add it.
            return newNode;
        }

        #region ILayout

        // レイアウト初期化
        public void InitLayoutParam()
        {
            /* 処理なし */
        }

        #endregion

        #region ILayout

        /// <summary>
        /// レイアウトデータから自身の変換を作成します。
        /// </summary>
        /// <param name="contextMenuStrips">コンテキストメニューリスト</param>
        /// <returns>プレビュー用ツリーノード</returns>
        public TreeNode CreatePreviewTreeNode(
            ContextMenuStrip[] contextMenuStrips)
        {
            // Builds a plain TreeNode, so the preview carries none of this class's wrapper objects
            // or hidden properties.
            TreeNode node = new TreeNode();

            node.Checked = Checked;
            // The menu is looked up from the layout menu and the supplied array, so the preview
            // gets an instance from that array rather than the layout object.
            node.ContextMenuStrip =
                IgtControlUtility.FindContextMenuStrip(
                    LayoutContextMenuStrip, contextMenuStrips);
            node.BackColor = BackColor;
            node.ForeColor = ForeColor;
            node.NodeFont = NodeFont;
            node.Text = Text;
            node.ToolTipText = ToolTipText;

            // A non-empty key wins over the index, matching CloneNode. For example, Key "" and
            // Index 2 give ImageIndex 2, while Key "folder" sets only ImageKey.
            if (ImageKeyIndex.Key == "")
            {
                node.ImageIndex = ImageKeyIndex.Index;
            }
            else
            {
                node.ImageKey = ImageKeyIndex.Key;
            }
            // Same rule for the selected image.
            if (SelectedImageKeyIndex.Key == "")
            {
                node.SelectedImageIndex = SelectedImageKeyIndex.Index;
            }
            else
            {
                node.SelectedImageKey = SelectedImageKeyIndex.Key;
            }
            // Same rule for the state image. The preview does not receive a state image list here,
            // so the chosen index or key is copied as is.
            if (StateImageKeyIndex.Key == "")
            {
                node.StateImageIndex = StateImageKeyIndex.Index;
            }
            else
            {
                node.StateImageKey = StateImageKeyIndex.Key;
            }

            // Child nodes are not copied, so the preview holds this node alone.
            return node;
        }

        #endregion
    }
}
