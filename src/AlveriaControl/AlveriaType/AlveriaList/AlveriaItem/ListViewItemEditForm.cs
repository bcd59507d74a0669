/*
 * Provides a modal editor for the items and sub-items of an IgtListView. ListViewItemTypeEditor
 * opens ListViewItemEditForm on clones of the control's items. Each item becomes a
 * ListViewItemTreeNode with its sub-items as child nodes, and the property grid edits whichever
 * node is selected. Adding, moving and deleting only rearrange the tree, so the control's own
 * items stay unchanged until the dialog closes with OK. At that point the editor records the old
 * items for undo and rebuilds the collection from the tree nodes in their new order.
 */
using System;
using System.ComponentModel;
using System.Drawing.Design;
using System.Globalization;
using System.Runtime.Serialization;
using System.Windows.Forms;
using System.Windows.Forms.Design;
using Alveria.AlveriaControl.AlveriaCommonControl;
using Alveria.AlveriaControl.AlveriaComponent;
using Alveria.AlveriaControl.AlveriaType.AlveriaList.AlveriaGroup;
using Alveria.UndoRedo;

namespace Alveria.AlveriaControl.AlveriaType.AlveriaList.AlveriaItem {
    #region ListViewItemEditForm

    /// <summary>
    /// IgtListViewItemとそのサブアイテムのエディターフォームです。
    /// </summary>
    public partial class ListViewItemEditForm : Form {
        /// <summary>
        /// グループの配列です。
        /// </summary>
        private readonly IgtListViewGroup[] Groups;

        /// <summary>
        /// イメージリストです。
        /// </summary>
        private readonly IgtImageList ImageList;

        /// <summary>
        /// ステートイメージリストです。
        /// </summary>
        private readonly IgtImageList StateImageList;

        /// <summary>
        /// 編集する子ノードの最終リストです。
        /// </summary>
        public TreeNodeCollection MemberTreeNodes => MemberTree.Nodes;

        /// <summary>
        /// 選択された<see cref="ListViewItemTreeNode"/>を取得します。
        /// </summary>
        private ListViewItemTreeNode SelectedItemNode =>
            (MemberTree.SelectedNode as ListViewSubItemTreeNode)?.Parent as ListViewItemTreeNode
            ?? MemberTree.SelectedNode as ListViewItemTreeNode;

        /// <summary>
        /// 選択された<see cref="ListViewSubItemTreeNode"/>を取得します。
        /// </summary>
        private ListViewSubItemTreeNode SelectedSubItemNode => MemberTree.SelectedNode as ListViewSubItemTreeNode;

        /// <summary>
        /// ディスポーザブルオブジェクトの使用済みリソースを解放します。
        /// </summary>
        /// <param name="disposing">マネージ リソースを破棄する場合は true。アンマネージ リソースのみを破棄する場合は false。</param>
        protected override void Dispose(bool disposing) {
            if (disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// レコードを指定して、IgtListViewItem、IgtListViewSubItemをTreeViewItemに変換して、
        /// リストに格納するコンストラクタです。
        /// </summary>
        /// <param name="items">编集する<see cref="IgtListViewItem"/>のリスト</param>
        /// <param name="groups">グループの配列</param>
        /// <param name="imageList">アイテムのイメージリスト</param>
        /// <param name="stateImageList">アイテムのステートイメージリスト</param>
        public ListViewItemEditForm(IgtListViewItemCollection items, IgtListViewGroup[] groups, IgtImageList imageList, IgtImageList stateImageList) {
            InitializeComponent();

            //リストビューに登録するアイテムとコントロールで使用するアイテムは別のコピーを使用する
            //コントロールで使用しているアイテムは直接操作しない
            //フォームのリストビューに登録されて場合、初期化時のサブアイテムで子アイテムが削除されるからである
            Groups = groups;
            ImageList = imageList;
            StateImageList = stateImageList;
            // The designer size becomes the smallest size the form can be resized to.
            MinimumSize = Size;
            // Each item is cloned with the form's groups and image lists before it is wrapped, so
            // grid edits touch only the clone and cancelling leaves the source items as they were.
            for (var i = 0; i < items.Count; i++) {
                var item = (IgtListViewItem)items[i];
                var node = new ListViewItemTreeNode(item.CloneListViewItem(Groups, ImageList, stateImageList));
                MemberTree.Nodes.Add(node);
                // The loop starts at 1, so sub-item 0 gets no child node. Only entries from index
                // 1 on are shown and edited as sub-items.
                for (var j = 1; j < item.SubItems.Count; j++) {
                    var subNode = new ListViewSubItemTreeNode(((IgtListViewSubItem)item.SubItems[j]).CloneListViewSubItem());
                    node.Nodes.Add(subNode);
                }
            }
            // With no items, no node is selected here, and the buttons the designer disables stay
            // disabled until a node is added and selected.
            if (0 < MemberTree.Nodes.Count) {
                MemberTree.SelectedNode = MemberTree.Nodes[0];
            }
        }

        /// <summary>
        /// 新規アイテムを追加します。
        /// </summary>
        /// <param name="sender">イベント発生元のボタン</param>
        /// <param name="e">イベントの引数</param>
        private void AddButton_Click(object sender, EventArgs e) {
            // A new item uses the form's groups and image lists and gets a label that no item or
            // sub-item in the tree already has.
            var item = new IgtListViewItem(Groups, ImageList, StateImageList);
            item.Text = GetOriginalText(item);
            var node = new ListViewItemTreeNode(item);
            var selectedNode = SelectedItemNode;
            // The new item goes right after the selected item, or after the parent item when a
            // sub-item is selected. With nothing selected it goes first; e.g. with the item at
            // index 2 selected, it is inserted at index 3.
            var index = selectedNode == null ? 0 : (selectedNode.Index + 1);
            MemberTree.Nodes.Insert(index, node);
            MemberTree.SelectedNode = node;
        }

        /// <summary>
        /// 選択したItemに新規サブアイテムを追加します。
        /// </summary>
        /// <param name="sender">イベント発生元のボタン</param>
        /// <param name="e">イベントの引数</param>
        private void SubAddButton_Click(object sender, EventArgs e) {
            var subItem = new IgtListViewSubItem();
            subItem.Text = GetOriginalText(subItem);
            var subNode = new ListViewSubItemTreeNode(subItem);
            var selectedNode = SelectedItemNode;
            var selectedSubNode = SelectedSubItemNode;
            // SubAddButton is enabled only while a node is selected, so selectedNode is set here.
            // The new sub-item goes after the selected sub-item, or last among the item's
            // sub-items when the item itself is selected.
            var index = selectedSubNode == null ? selectedNode.Nodes.Count : (selectedSubNode.Index + 1);
            selectedNode.Nodes.Insert(index, subNode);
            MemberTree.SelectedNode = subNode;
        }

        /// <summary>
        /// テキストエリアの既定値テキストを返します。
        /// 一意の名前となるようにカウントします。
        /// </summary>
        /// <param name="item">コントロールのインスタンス</param>
        /// <returns>テキストエリアの既定値テキスト</returns>
        private string GetOriginalText(ILayout item) {
            // Appends a counter to the type name and raises it until no item or sub-item anywhere
            // in the tree has that text. E.g. with type name T and texts T1 and T2 already
            // present, the loop tries T1, then T2, and returns T3.
            var originalText = item.TypeName;
            var count = 1;
            var newName = originalText + count;
            while (ListViewItemTreeNode.CheckExistForText(newName, MemberTree.Nodes)) {
                newName = originalText + (++count);
            }
            return newName;
        }

        /// <summary>
        /// ノードを上に入れ替えます。
        /// </summary>
        /// <param name="nodes">ノードのコレクション</param>
        /// <param name="node">選択中のノード</param>
        private void UpNode(TreeNodeCollection nodes, TreeNode node) {
            // The index is taken before Remove, because afterwards the node no longer has a
            // position. E.g. a node at index 3 is removed and reinserted at 2. The caller must
            // make sure the node is not the first one.
            var upperIndex = node.Index - 1;
            nodes.Remove(node);
            nodes.Insert(upperIndex, node);
        }

        /// <summary>
        /// 選択したノードを上へ移動します。
        /// </summary>
        /// <param name="sender">イベント発生元のボタン</param>
        /// <param name="e">イベントの引数</param>
        private void UpButton_Click(object sender, EventArgs e) {
            var selectedNode = MemberTree.SelectedNode;
            // A selected item moves among the top-level nodes, and a sub-item that is not first
            // moves within its item. The first sub-item of an item moves to the end of the
            // previous item's sub-items.
            if (SelectedSubItemNode == null) {
                UpNode(MemberTree.Nodes, selectedNode);
            } else if (0 < selectedNode.Index) {
                UpNode(SelectedItemNode.Nodes, selectedNode);
            } else {
                // The previous item is read before Remove, since afterwards the sub-item has no
                // parent. At index 0 UpButton is enabled only when that previous item exists.
                var prevItemNode = SelectedItemNode.PrevNode;
                selectedNode.Remove();
                prevItemNode.Nodes.Add(selectedNode);
            }
            // Reselecting keeps the moved node selected after Remove and Insert, and the button
            // states are then recomputed for its new position.
            MemberTree.SelectedNode = selectedNode;
            SetButtonEnabled();
        }

        /// <summary>
        /// 選択したノードを下へ移動します。
        /// </summary>
        /// <param name="sender">イベント発生元のボタン</param>
        /// <param name="e">イベントの引数</param>
        private void DownButton_Click(object sender, EventArgs e) {
            var selectedNode = MemberTree.SelectedNode;
            if (SelectedSubItemNode == null) {
                // Moving the next node up one place has the same effect as moving the selected
                // node down one, so UpNode is reused. DownButton is enabled only when that next
                // node exists.
                UpNode(MemberTree.Nodes, selectedNode.NextNode);
            } else if (selectedNode.Index < (SelectedItemNode.Nodes.Count - 1)) {
                UpNode(SelectedItemNode.Nodes, selectedNode.NextNode);
            } else {
                // The last sub-item of an item moves to the front of the next item's sub-items.
                // The enabled check guarantees that the next item exists.
                var nextItemNode = SelectedItemNode.NextNode;
                selectedNode.Remove();
                nextItemNode.Nodes.Insert(0, selectedNode);
            }
            MemberTree.SelectedNode = selectedNode;
            SetButtonEnabled();
        }

        /// <summary>
        /// 選択したノードを削除します。
        /// </summary>
        /// <param name="sender">イベント発生元のボタン</param>
        /// <param name="e">イベントの引数</param>
        private void DeleteButton_Click(object sender, EventArgs e) {
            var selectedNode = MemberTree.SelectedNode;
            // After removal the selection falls to the next sibling, else the previous one, else
            // the parent item. It is null only when an item with no siblings is removed.
            var newSelectedNode = selectedNode.NextNode ?? selectedNode.PrevNode ?? selectedNode.Parent;
            selectedNode.Remove();
            MemberTree.SelectedNode = newSelectedNode;
            if(newSelectedNode == null) {
                // The grid is emptied so it does not keep showing the removed object.
                MemberPropertyGrid.SelectedObject = null;
            }
            SetButtonEnabled();
        }
        
        /// <summary>
        /// 選択が行われた後に発生します。
        /// </summary>
        /// <param name="sender">選択が行われたTreeView</param>
        /// <param name="e">イベントの引数</param>
        private void MemberTree_AfterSelect(object sender, TreeViewEventArgs e) {
            // For a sub-item node the grid edits that sub-item. Otherwise it edits the item, or
            // nothing when no node is selected.
            if (SelectedSubItemNode != null) {
                MemberPropertyGrid.SelectedObject = SelectedSubItemNode.BaseItem;
            } else {
                MemberPropertyGrid.SelectedObject = SelectedItemNode?.BaseItem;
            }
            SetButtonEnabled();
        }

        /// <summary>
        /// 入れ替えボタンを有効化設定をします。
        /// </summary>
        private void SetButtonEnabled() {
            var itemNode = MemberTree.SelectedNode as ListViewItemTreeNode;
            var subItemNode = MemberTree.SelectedNode as ListViewSubItemTreeNode;
            // Adding a sub-item, deleting and resetting need only some node to be selected.
            var enabled = (MemberTree.SelectedNode != null);
            SubAddButton.Enabled = enabled;
            DeleteButton.Enabled = enabled;
            DefaultSetButton.Enabled = enabled;
            if (enabled) {
                if (itemNode != null) {
                    // Items move only among top-level nodes, so up and down each need a
                    // neighbouring item.
                    UpButton.Enabled = itemNode.PrevNode != null;
                    DownButton.Enabled = itemNode.NextNode != null;
                } else {
                    // A sub-item can also cross into the previous or next item. A move is
                    // therefore possible when either the sub-item or its parent item has a
                    // neighbour in that direction.
                    UpButton.Enabled = subItemNode.Parent.PrevNode != null || subItemNode.PrevNode != null;
                    DownButton.Enabled = subItemNode.Parent.NextNode != null || subItemNode.NextNode != null;
                }
            } else {
                UpButton.Enabled = false;
                DownButton.Enabled = false;
            }
        }

        /// <summary>
        /// ノードを全て折りたたみます。
        /// </summary>
        /// <param name="sender">イベント発生元のボタン</param>
        /// <param name="e">イベントの引数</param>
        private void CollapseButton_Click(object sender, EventArgs e) {
            // After collapsing, the first item is selected, whichever node was selected before.
            MemberTree.CollapseAll();
            if (0 < MemberTree.Nodes.Count) {
                MemberTree.SelectedNode = MemberTree.Nodes[0];
            }
        }

        /// <summary>
        /// ノードを全て展開します。
        /// </summary>
        /// <param name="sender">イベント発生元のボタン</param>
        /// <param name="e">イベントの引数</param>
        private void ExpandButton_Click(object sender, EventArgs e) {
            // The selection is stored and restored so that expanding leaves the same node
            // selected.
            var selectedNode = MemberTree.SelectedNode;
            MemberTree.ExpandAll();
            MemberTree.SelectedNode = selectedNode;
        }

        /// <summary>
        /// プロパティが変更されたときに発生します。
        /// </summary>
        /// <param name="s">イベント発生元のボタン</param>
        /// <param name="e">イベントの引数</param>
        private void MemberPropertyGrid_PropertyValueChanged(object s, PropertyValueChangedEventArgs e) {
            // Only a change to Text is copied to the node label, which keeps the tree in step with
            // the grid. Other properties leave the tree alone.
            if (e.ChangedItem.PropertyDescriptor.Name == "Text") {
                MemberTree.SelectedNode.Text = (string)e.ChangedItem.Value;
            }
        }

        /// <summary>
        /// ボタンからコードから選択中アイテムのプロパティグリッドを既定値に戻します。
        /// </summary>
        /// <param name="sender">イベント発生元のボタン</param>
        /// <param name="e">イベントの引数</param>
        private void DefaultSetButton_Click(object sender, EventArgs e) {
            // The selected grid row is reset to its default. If that row is Text, the node label
            // is refreshed from the reset value.
            MemberPropertyGrid.ResetSelectedProperty();
            var property = MemberPropertyGrid.SelectedGridItem;
            if (property.PropertyDescriptor.Name == "Text") {
                MemberTree.SelectedNode.Text = (string)property.Value;
            }
        }
    }
    #endregion

    #region ListViewItemTreeNode

    /// <summary>
    /// IgtListViewItemとIgtListViewSubItemをTreeNodeに変換したものです。
    /// </summary>
    [Serializable]
    public class ListViewItemTreeNode : TreeNode {
        /// <summary>
        /// 変換元の<see cref="IgtListViewItem"/>です。
        /// </summary>
        public IgtListViewItem BaseItem { get; private set; }

        /// <summary>
        /// レコードを指定して、IgtListViewItem、IgtListViewSubItemをTreeViewItemに変換して、
        /// リストに格納するコンストラクタです。
        /// </summary>
        /// <param name="baseItem">編集する<see cref="IgtListViewItem"/></param>
        public ListViewItemTreeNode(IgtListViewItem baseItem) : base() {
            // The node keeps a reference to the item, not a copy, so grid edits on BaseItem are
            // what SetListViewItem later reads.
            BaseItem = baseItem;
            SetText();
        }

        /// <summary>
        /// <see cref="T:System.Windows.Forms.TreeNode"></see> クラスの新しいインスタンスを初期化します。
        /// </summary>
        public ListViewItemTreeNode() { }

        /// <summary>
        /// 指定したラベル テキストを使用して、<see cref="T:System.Windows.Forms.TreeNode"></see> クラスの新しいインスタンスを初期化します。
        /// </summary>
        /// <param name="text">ツリー ノードのラベル テキスト。</param>
        public ListViewItemTreeNode(string text) : base(text) { }

        /// <summary>
        /// 指定したラベル テキストおよび子を使用する<see cref="T:System.Windows.Forms.TreeNode"></see> クラスの新規インスタンスを初期化します。
        /// </summary>
        /// <param name="text">ツリー ノードのラベル テキスト。</param>
        /// <param name="children">新しいツリー ノードの子ツリー ノードの配列。</param>
        public ListViewItemTreeNode(string text, TreeNode[] children) : base(text, children) { }

        /// <summary>
        /// 表示テキスト、イメージのインデックス値、および選択されたイメージのインデックス値を指定して、<see cref="T:System.Windows.Forms.TreeNode"></see> クラスの新しいインスタンスを初期化します。
        /// </summary>
        /// <param name="text">ツリー ノードのラベル テキスト。</param>
        /// <param name="imageIndex">選択されていないときに、ツリー ノードに表示するイメージの <see cref="T:System.Windows.Forms.ImageList"></see>のインデックス値。</param>
        /// <param name="selectedImageIndex">ツリー ノードが選択されたときに、ツリー ノードに表示するイメージの <see cref="T:System.Windows.Forms.ImageList"></see>のインデックス値。</param>
        public ListViewItemTreeNode(string text, int imageIndex, int selectedImageIndex) : base(text, imageIndex, selectedImageIndex) { }

        /// <summary>
        /// 表示テキスト、イメージのインデックス値、および選択されたイメージのインデックス値、および子ツリー ノードを指定して、<see cref="T:System.Windows.Forms.TreeNode"></see> クラスの新しいインスタンスを初期化します。
        /// </summary>
        /// <param name="text">ツリー ノードのラベル テキスト。</param>
        /// <param name="imageIndex">選択されていないときに、ツリー ノードに表示するイメージの <see cref="T:System.Windows.Forms.ImageList"></see> のインデックス値。</param>
        /// <param name="selectedImageIndex">ツリー ノードが選択されたときに、ツリー ノードに表示するイメージの <see cref="T:System.Windows.Forms.ImageList"></see> のインデックス値。</param>
        /// <param name="children">新しいツリー ノードの子ツリー ノードの配列。</param>
        public ListViewItemTreeNode(string text, int imageIndex, int selectedImageIndex, TreeNode[] children) : base(text, imageIndex, selectedImageIndex, children) { }

        /// <summary>
        /// シリアル化されたデータとストリーミング コンテキストを使って、 <see cref="T:System.Windows.Forms.TreeNode"></see>の値を初期化します。
        /// </summary>
        /// <param name="serializationInfo">シリアライズされたオブジェクトを格納する <see cref="T:System.Runtime.Serialization.SerializationInfo"></see> インスタンスです。</param>
        /// <param name="context">シリアル化ストリームの送信元または送信先に関する <see cref="T:System.Runtime.Serialization.StreamingContext"></see> インスタンスです。</param>
        protected ListViewItemTreeNode(SerializationInfo serializationInfo, StreamingContext context) : base(serializationInfo, context) { }

        /// <summary>
        /// ツリー内のTreeNodeにテキストが存在するかを判定します。
        /// 判定するテキストと同じテキストを持つノードがあるときは、trueを返します。
        /// </summary>
        /// <param name="text">判定を行うテキスト</param>
        /// <param name="items">含まれているか判定するレコードコレクション</param>
        /// <returns>true:含まれている、false:含まれていない</returns>
        public static bool CheckExistForText(string text, TreeNodeCollection items) {
            // Every top-level node is cast to ListViewItemTreeNode, so the collection must hold
            // only item nodes. The search checks each item's text and then its sub-item texts, and
            // returns at the first match.
            foreach (ListViewItemTreeNode node in items) {
                if ((node.BaseItem.Text == text) || ListViewSubItemTreeNode.CheckExistForText(text, node.Nodes)) {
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

    #region ListViewItemTypeConverter

    /// <summary>
    /// <see cref="IgtListViewItem"/>からコンバータの型を登録します。
    /// </summary>
    public class ListViewItemTypeConverter : TypeConverter {
        /// <summary>
        /// このオブジェクトを、指定した型に変換します。
        /// </summary>
        /// <param name="context">書式指定コンテキスト</param>
        /// <param name="culture">現在の文化圏に関する情報。</param>
        /// <param name="value">変換される <see cref="T:System.Object"></see>。</param>
        /// <param name="destinationType">変換後の <see cref="T:System.Type"></see>。</param>
        /// <returns>変換された<see cref="T:System.Object"></see>。</returns>
        public override object ConvertTo(ITypeDescriptorContext context, CultureInfo culture, object value, Type destinationType) {
            // Every value is shown as the same fixed text, whatever the value or destination type.
            return "(コレクション)";
        }
    }
    #endregion

    #region ListViewItemTypeEditor

    /// <summary>
    /// <see cref="IgtListViewItem"/>からエディターを登録します。
    /// </summary>
    public class ListViewItemTypeEditor : UITypeEditor {
        /// <summary>
        /// 提供されている値を編集するために使用する編集スタイルを返します。
        /// </summary>
        /// <param name="context">書式指定コンテキスト</param>
        /// <returns>使用するフォーム用の<see cref="UITypeEditorEditStyle"/></returns>
        public override UITypeEditorEditStyle GetEditStyle(ITypeDescriptorContext context) => UITypeEditorEditStyle.Modal;

        /// <summary>
        /// 指定したオブジェクトの値を編集します。
        /// </summary>
        /// <param name="context">書式指定コンテキスト</param>
        /// <param name="provider">このエディターでオブジェクトの値を正しく編集できるように提供されたサービス。</param>
        /// <param name="value">変換される <see cref="T:System.Object"></see>。</param>
        /// <returns>編集後の値</returns>
        public override object EditValue(ITypeDescriptorContext context, IServiceProvider provider, object value) {
            // Without the editor service no dialog opens and the value is returned unchanged.
            if (provider.GetService(typeof(IWindowsFormsEditorService)) is IWindowsFormsEditorService editService) {
                var control = (IgtListView)context.Instance;
                var items = (IgtListViewItemCollection)value;
                // LargeIcon and Tile views use LargeImageList, and every other view uses
                // SmallImageList.
                var imageList = (control.View == View.LargeIcon || control.View == View.Tile) ? control.LargeImageList : control.SmallImageList;
                using (var form = new ListViewItemEditForm(items, control.Groups.ToArray(), imageList, control.StateImageList)) {
                    if (editService.ShowDialog(form) == DialogResult.OK) {
                        control.BeginUpdate();
                        //編集したTreeNodeCollectionをIgtListViewItemCollectionに反映させます。
                        //編集前のIgtListViewItem配列
                        var oldItems = new IgtListViewItem[items.Count];
                        // The old items are copied before SetListViewItem clears the collection,
                        // so the undo record holds the state from before the edit.
                        items.CopyTo(oldItems, 0);

                        //Undo用のクラスを作成し、登録を行います。
                        UndoManager.AddUndoData(new ListPropertyUndoData<IgtListViewItem>((ILayoutControl)context.Instance, oldItems, context.PropertyDescriptor));

                        //変更を適応します。
                        SetListViewItem(form.MemberTreeNodes, items);
                        control.EndUpdate();
                    }
                }
            }
            // The same collection object is returned. On OK its contents have been replaced in
            // place; on cancel it is untouched.
            return value;
        }

        /// <summary>
        /// 編集したノードをアイテムのコレクションに反映します。
        /// </summary>
        /// <param name="editNodes">編集するテーブルのノードコレクション</param>
        /// <param name="items">適応するテーブル</param>
        private static void SetListViewItem(TreeNodeCollection editNodes, IgtListViewItemCollection items) {
            // The target collection is emptied first and then refilled from the nodes in tree
            // order, so the tree order becomes the item order.
            items.Clear();
            var convertItems = new IgtListViewItem[editNodes.Count];
            for (var i = 0; i < editNodes.Count; i++) {
                var node = (ListViewItemTreeNode)editNodes[i];
                var item = node.BaseItem;
                var subItem = item.SubItems[0];
                item.SubItems.Clear();

                //先頭のサブアイテムを入れ直してから、編集したサブアイテムを追加する
                item.SubItems.Add(subItem);
                item.SubItems.RemoveAt(0);
                // Sub-item nodes are appended in the order they appear under the item node.
                for (var j = 0; j < node.Nodes.Count; j++) {
                    var subNode = (ListViewSubItemTreeNode)node.Nodes[j];
                    item.SubItems.Add(subNode.BaseItem);
                }
                // The stored item is a clone made with null groups and image lists. It is
                // registered in its group's ReferenceItems when it has a group.
                convertItems[i] = item.CloneListViewItem(null, null, null);
                convertItems[i].Group?.ReferenceItems.Add(convertItems[i]);
            }
            // All rebuilt items are added in one call after the loop.
            items.AddRange(convertItems);
        }
    }
    #endregion
}
