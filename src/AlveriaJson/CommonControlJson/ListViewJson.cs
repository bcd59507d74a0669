/*
 * Captures a list view for JSON, including its columns, groups and items, and rebuilds it with
 * them. The constructor stores image lists by name only and wraps each column, group and item in
 * its own sub-JSON object. GetLayoutControl works in a set order: it resolves the image lists from
 * the supplied components, then builds columns, groups and items. Columns need the small image
 * list, and items need both the groups built just before them and an image list chosen by View.
 */
using Alveria.AlveriaControl;
using Alveria.AlveriaControl.AlveriaCommonControl;
using Alveria.AlveriaControl.AlveriaType.AlveriaList.AlveriaColumn;
using Alveria.AlveriaJson.CommonControlJson.SubControlJson;
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace Alveria.AlveriaJson.CommonControlJson
{
    public class ListViewJson : ControlJson
    {
        #region JsonBaseのメンバ
        protected override ILayoutControl SourceCtrl => IgtListView.SourceListView;
        #endregion JsonBaseのメンバ

        #region 初期化子の定義があるプロパティ
        [DefaultValue(ListViewAlignment.Top)]
        [JsonConverter(typeof(StringEnumConverter))]
        public ListViewAlignment Alignment { get; set; } = ListViewAlignment.Top;

        [DefaultValue(ColumnHeaderStyle.Clickable)]
        [JsonConverter(typeof(StringEnumConverter))]
        public ColumnHeaderStyle HeaderStyle { get; set; } = ColumnHeaderStyle.Clickable;

        [DefaultValue(true)] public bool HideSelection { get; set; } = true;
        [DefaultValue(true)] public bool LabelWrap { get; set; } = true;
        /// <summary>
        /// Image lists are kept as names only. The constructor stores null when the control has no
        /// list assigned, and GetLayoutControl looks each name up in the components it receives.
        /// </summary>
        [DefaultValue("")] public string LargeImageList { get; set; } = "";
        [DefaultValue(true)] public bool MultiSelect { get; set; } = true;
        [DefaultValue(true)] public bool Scrollable { get; set; } = true;
        [DefaultValue(true)] public bool ShowGroups { get; set; } = true;
        [DefaultValue("")] public string SmallImageList { get; set; } = "";
        [DefaultValue("")] public string StateImageList { get; set; } = "";

        [DefaultValue(BorderStyle.Fixed3D)]
        [JsonConverter(typeof(StringEnumConverter))]
        public BorderStyle BorderStyle { get; set; } = BorderStyle.Fixed3D;
        #endregion 初期化子の定義があるプロパティ

        #region その他
        [DefaultValue(false)] public bool AllowColumnReorder { get; set; } = false;
        /// <summary>
        /// Columns, Groups and Items have no DefaultValue and stay null when the control's
        /// collection is empty.
        /// </summary>
        public ColumnHeaderJson[] Columns { get; set; }
        public ListViewGroupJson[] Groups { get; set; }
        [DefaultValue(false)] public bool HotTracking { get; set; } = false;
        [DefaultValue(false)] public bool HoverSelection { get; set; } = false;
        public ListViewItemJson[] Items { get; set; }
        [DefaultValue(false)] public bool LabelEdit { get; set; } = false;
        [DefaultValue(false)] public bool ShowItemToolTips { get; set; } = false;

        [DefaultValue(SortOrder.None)]
        [JsonConverter(typeof(StringEnumConverter))]
        public SortOrder Sorting { get; set; } = SortOrder.None;

        [DefaultValue(false)] public bool BackgroundImageTiled { get; set; } = false;
        [DefaultValue(false)] public bool CheckBoxes { get; set; } = false;
        [DefaultValue(false)] public bool FullRowSelect { get; set; } = false;
        [DefaultValue(false)] public bool GridLines { get; set; } = false;
        [DefaultValue(false)] public bool RightToLeftLayout { get; set; } = false;
        /// <summary>
        /// An all-zero size is treated as unset: the constructor copies TileSize only when the
        /// control reports a change, and GetLayoutControl applies it only when it differs from (0,
        /// 0).
        /// </summary>
        [DefaultValue(typeof(Size), "0, 0")] public Size TileSize { get; set; } = new Size();

        [DefaultValue(View.LargeIcon)]
        [JsonConverter(typeof(StringEnumConverter))]
        public View View { get; set; } = View.LargeIcon;
        #endregion その他

        #region コンストラクタ
        /// <summary>コンストラクタ</summary>
        public ListViewJson() : base() { }
        /// <summary>コンストラクタ</summary>
        public ListViewJson(ILayoutControl ctrl) : base(ctrl)
        {
            IgtListView _ctrl = (IgtListView)ctrl;

            // The null-conditional operator yields null instead of throwing when no list is
            // assigned.
            LargeImageList = _ctrl.LargeImageList?.Name;
            SmallImageList = _ctrl.SmallImageList?.Name;
            StateImageList = _ctrl.StateImageList?.Name;

            // Each array is sized to its collection's count and filled index by index, so the
            // order of columns, groups and items is kept.
            if (0 < _ctrl.Columns.Count)
            {
                Columns = new SubControlJson.ColumnHeaderJson[_ctrl.Columns.Count];
                for (int i = 0; i < Columns.Length; i++)
                {
                    // This cast throws unless every column is an IgtColumnHeader; the same holds
                    // for items and IgtListViewItem below.
                    Columns[i] = new SubControlJson.ColumnHeaderJson((IgtColumnHeader)_ctrl.Columns[i]);
                }
            }
            if (0 < _ctrl.Groups.Count)
            {
                Groups = new SubControlJson.ListViewGroupJson[_ctrl.Groups.Count];
                for (int i = 0; i < Groups.Length; i++)
                {
                    Groups[i] = new SubControlJson.ListViewGroupJson(_ctrl.Groups[i]);
                }
            }
            if (0 < _ctrl.Items.Count)
            {
                Items = new SubControlJson.ListViewItemJson[_ctrl.Items.Count];
                for (int i = 0; i < Items.Length; i++)
                {
                    var l = (AlveriaControl.AlveriaType.AlveriaList.AlveriaItem.IgtListViewItem)_ctrl.Items[i];
                    Items[i] = new SubControlJson.ListViewItemJson(l);
                }
            }

            // Reading TileSize only when IsTileSizeChanged is set keeps an untouched size at (0,
            // 0), which GetLayoutControl then skips.
            if (_ctrl.IsTileSizeChanged)
            {
                TileSize = _ctrl.TileSize;
            }
        }
        #endregion コンストラクタ

        #region メソッド
        public override ILayoutControl GetLayoutControl(ILayoutComponent[] components)
        {
            // The base builds the control first, and every collection below is appended to it.
            var ctrl = (IgtListView)base.GetLayoutControl(components);

            //NOTE:AddRangeするのに必要な値を取りにいけるようにここに記述。
            ctrl.LargeImageList = GetImageList(components, LargeImageList);
            ctrl.SmallImageList = GetImageList(components, SmallImageList);
            ctrl.StateImageList = GetImageList(components, StateImageList);

            if (Columns != null)
            {
                var list = new IgtColumnHeader[Columns.Length];
                for (int i = 0; i < list.Length; i++)
                {
                    // Each header is built with the small image list, which is why the image lists
                    // are resolved before this loop.
                    list[i] = Columns[i].GetLayoutColumnHeader(ctrl.SmallImageList);
                }
                ctrl.Columns.AddRange(list);
            }

            // Groups stays null when there are no groups and is then passed as null to every item.
            AlveriaControl.AlveriaType.AlveriaList.AlveriaGroup.IgtListViewGroup[] groups = null;
            if (Groups != null)
            {
                groups = new AlveriaControl.AlveriaType.AlveriaList.AlveriaGroup.IgtListViewGroup[Groups.Length];
                for (int i = 0; i < groups.Length; i++)
                {
                    // Groups are built before the items so that the same group objects can be
                    // handed to each item.
                    groups[i] = Groups[i].GetLayoutListViewGroup();
                }
                ctrl.Groups.AddRange(groups);
            }
            if (Items != null)
            {
                var items = new AlveriaControl.AlveriaType.AlveriaList.AlveriaItem.IgtListViewItem[Items.Length];
                //表示モードがLargeIconまたはTileなら、LargeImageListを渡す。それ以外は、SmallImageListを返す。
                var imageList = (View == View.LargeIcon || View == View.Tile) ? ctrl.LargeImageList : ctrl.SmallImageList;

                for (int i = 0; i < items.Length; i++)
                {
                    // Each item receives the groups array, the image list picked for View, and the
                    // state image list. For example, with View.Details an item gets
                    // SmallImageList, and with View.Tile it gets LargeImageList.
                    items[i] = Items[i].GetLayoutListViewItem(groups, imageList, ctrl.StateImageList);
                }
                ctrl.Items.AddRange(items);
            }

            if (TileSize != new Size())
            {
                ctrl.TileSize = TileSize;
            }

            return ctrl;
        }
        #endregion メソッド
    }
}
