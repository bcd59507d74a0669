/*
 * Wraps a native ListViewGroup so it can be edited as a layout element, and keeps a list that
 * mirrors the ListView's native group collection. Name, Header and HeaderAlignment live only in
 * BaseGroup. The wrapper adds an Id and a list of the items that refer to the group. Items join or
 * leave the group through LayoutVisible. The collection sets it to true after adding groups and to
 * false before clearing them, so items are attached and detached in step with the native
 * collection.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Alveria.AlveriaControl.AlveriaType.AlveriaList.AlveriaItem;

namespace Alveria.AlveriaControl.AlveriaType.AlveriaList.AlveriaGroup {
    /// <summary>
    /// IgtListViewコントロールのグループを表します。
    /// </summary>
    public class IgtListViewGroup : ILayout {
        #region プロパティ

        /// <summary>
        /// このIgtListViewGroupのネイティブコントロール用のListViewGroupを取得します。
        /// </summary>
        [Browsable(false)]
        public ListViewGroup BaseGroup { get; private set; } = new ListViewGroup();

        /// <summary>
        /// コントロールのインスタンスの名前を取得または設定します。
        /// </summary>
        [Browsable(false)]
        public string Name {
            // Reads and writes go straight to BaseGroup, so the wrapper keeps no copy and the
            // native group always shows the current value.
            get => BaseGroup.Name;
            set => BaseGroup.Name = value;
        }

        /// <summary>
        /// グループに表示するテキストを取得または設定します。
        /// </summary>
        [DefaultValue("")]
        public string Header {
            get => BaseGroup.Header;
            set => BaseGroup.Header = value;
        }

        /// <summary>
        /// <see cref="IgtListViewGroup"/> ヘッダーのテキストの配置方法を取得または設定します。
        /// </summary>
        [DefaultValue(HorizontalAlignment.Left)]
        public HorizontalAlignment HeaderAlignment {
            get => BaseGroup.HeaderAlignment;
            set => BaseGroup.HeaderAlignment = value;
        }

        /// <summary>
        /// コレクションエディタに表示するアイコンイメージを取得します。
        /// </summary>
        [Browsable(false)]
        public Image IconImage => null;

        /// <summary>
        /// コントロールの型名を取得します。
        /// </summary>
        [Browsable(false)]
        public string TypeName => "ListViewGroup";

        /// <summary>
        /// コントロールを可視化するかを取得・設定します。
        /// </summary>
        [Browsable(false)]
        public bool LayoutVisible {
            get {
                return _LayoutVisible;
            }
            set {
                _LayoutVisible = value;
                // Showing the group points every referenced item at this group, and hiding sets
                // each item's Group to null. The items stay in ReferenceItems either way, so a
                // later true attaches them again.
                var group = value ? this : null;
                ReferenceItems.ForEach(item => { item.Group = group; });
            }
        }

        /// <summary>
        /// コントロールを可視化するかです。
        /// </summary>
        private bool _LayoutVisible = true;

        /// <summary>
        /// グループを一意に識別するIDを取得します。
        /// </summary>
        [Browsable(false)]
        public Guid Id { get; private set; } = Guid.NewGuid();

        /// <summary>
        /// 使用されているアイテムです。
        /// </summary>
        [Browsable(false)]
        public List<IgtListViewItem> ReferenceItems { get; } = new List<IgtListViewItem>();
        #endregion

        #region メソッド

        /// <summary>
        /// ２階層で複製メソッドです。
        /// </summary>
        /// <returns>複製したインスタンス</returns>
        public IgtListViewGroup CloneListViewGroup() {
            // The clone keeps the same Id as its source, while its BaseGroup is a new
            // ListViewGroup.
            var clone = new IgtListViewGroup() {
                Name = Name,
                Id = Id
            };
            IgtControlUtility.CopyProperties(this, clone);
            // Only the list is new. It holds the same item objects as the source, so both groups
            // refer to one set of items.
            clone.ReferenceItems.AddRange(ReferenceItems);
            return clone;
        }

        /// <summary>
        /// ドラッグアンドドロップでパネルにのせたときに、変数を初期化するメソッドです。
        /// </summary>
        public void InitLayoutParam() {
            Header = Name;
        }

        /// <summary>
        /// プレビュー用のListViewGroupを作成する
        /// </summary>
        /// <returns>プレビュー用のListViewGroup</returns>
        public ListViewGroup CreatePreviewListViewGroup() {
            // The preview group is a fresh ListViewGroup, separate from BaseGroup, so showing it
            // elsewhere leaves the edited control's group alone.
            var previewGroup = new ListViewGroup {
                Name = this.Name
            };
            IgtControlUtility.CopyProperties(this, previewGroup);
            return previewGroup;
        }
        #endregion
    }

    /// <summary>
    /// IgtListViewGroupリストのクラスです。
    /// </summary>
    public class IgtListViewGroupCollection : List<IgtListViewGroup> {
        /// <summary>
        /// 親のグループのコレクションです。
        /// </summary>
        private readonly ListViewGroupCollection BaseGroups;

        /// <summary>
        /// コレクションを持ったリストビューです。
        /// </summary>
        private readonly ListView BaseListView;

        /// <summary>
        /// 与えられた<see cref="ListViewGroupCollection"/>を管理するコレクションを作成します。
        /// </summary>
        /// <param name="baseGroups">親のグループのコレクション</param>
        /// <param name="baseListView">グループを増設したい親のコントロール</param>
        public IgtListViewGroupCollection(ListViewGroupCollection baseGroups, ListView baseListView) {
            // Both references are kept for the collection's lifetime, and AddRange and Clear write
            // through them to the ListView.
            BaseGroups = baseGroups;
            BaseListView = baseListView;
        }

        /// <summary>
        /// 指定したコレクションのアイテムをリストの末尾に追加します。
        /// </summary>
        /// <param name="groups">配列に追加するアイテム</param>
        public new void AddRange(IEnumerable<IgtListViewGroup> groups) {
            // Redraw is held back until EndUpdate, so adding groups and attaching their items
            // repaints once.
            BaseListView.BeginUpdate();
            // The groups are materialised once, so the same group objects go to this list and,
            // through their BaseGroup, to the native collection.
            var addGroups = groups.ToArray();
            base.AddRange(addGroups);
            var groupList = new ListViewGroup[addGroups.Length];
            for (var i = 0; i < addGroups.Length; i++) {
                groupList[i] = addGroups[i].BaseGroup;
            }
            // Native groups are added in the same order as the wrappers, so both collections list
            // the groups alike.
            BaseGroups.AddRange(groupList);
            //リストの参照循環式の問題で無限ループが発生するためBaseはVisibleで管理する。
            ForEach(group => { group.LayoutVisible = true; });
            // The ForEach above covers every group in the list, not only the added ones, so items
            // of earlier groups are attached again as well.
            BaseListView.EndUpdate();
            BaseListView.Refresh();
        }

        /// <summary>
        /// グループを全て削除します。
        /// </summary>
        public new void Clear() {
            //リストの参照循環式の問題で無限ループが発生するためBaseはVisibleで管理する。
            ForEach(group => { group.LayoutVisible = false; });
            // Referenced items were detached above, before either list is emptied, so none of them
            // still points at a removed group.
            base.Clear();
            BaseGroups.Clear();
        }
    }
}
