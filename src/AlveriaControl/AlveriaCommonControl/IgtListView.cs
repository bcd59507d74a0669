/*
 * Extends the WinForms ListView for a layout editor that places, moves, resizes and previews
 * controls. Most designer-facing properties are redeclared as separate auto-properties, so their
 * values are stored for the layout rather than applied to the live control. A few setters do reach
 * the base ListView: the image lists, HeaderStyle, Dock, size limits, TileSize and LayoutVisible.
 * CreateLayoutControl builds an editable instance with a drag handler and a selection frame.
 * CreatePreviewControl rebuilds the stored columns, groups and items on a plain ListView.
 * Column-width drags are turned into one undo record per drag.
 */
using Alveria.AlveriaControl.DragModule;
using Alveria.AlveriaControl.AlveriaComponent;
using Alveria.AlveriaControl.AlveriaMenu;
using Alveria.AlveriaControl.AlveriaType.AlveriaList.AlveriaColumn;
using Alveria.AlveriaControl.AlveriaType.AlveriaList.AlveriaGroup;
using Alveria.AlveriaControl.AlveriaType.AlveriaList.AlveriaItem;
using Alveria.UndoRedo;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Design;
using System.Drawing.Imaging;
using System.Linq;
using System.Windows.Forms;

namespace Alveria.AlveriaControl.AlveriaCommonControl
{
    /// <summary>
    /// 拡張ListView
    /// </summary>
    public class IgtListView : ListView, ILayoutControl, ILayoutContextMenuStrip, ILayoutToolTip
    {
        /// <summary>ドラッグ処理</summary>
        private DragControl DragCtrl;

        /// <summary>
        /// 基本プロパティに登録されているツールチップ
        /// </summary>
        [Browsable(false)]
        public IgtToolTip BaseLayoutToolTip
        {
            get;
            set;
        }

        /// <summary></summary>
        public IgtToolTip LayoutToolTip
        {
            // The getter reads BaseLayoutToolTip, so the value read back is whatever
            // IgtToolTip.SetToolTipProperty leaves there.
            get => BaseLayoutToolTip;
            set => IgtToolTip.SetToolTipProperty(this, value);
        }

        /// <summary>
        /// コントロールのデータバインド
        /// </summary>
        [Browsable(false)]
        public ControlBindingsCollection DataBindings
        {
            // Like the other Browsable(false) auto-properties in this class, this hides the
            // inherited member with its own storage, so assigning it does not change the
            // underlying ListView.
            get;
            set;
        }

        /// <summary>　
        /// コントロールに関するユーザーデータ
        /// </summary>
        [Browsable(false)]
        public object Tag
        {
            get;
            set;
        }

        /// <summary>
        /// プロパティの整合性をチェックするかどうか
        /// </summary>
        [Browsable(false)]
        public bool CausesValidation
        {
            get;
            set;
        }

        /// <summary>
        /// AccessibleDescription
        /// </summary>
        [Browsable(false)]
        public string AccessibleDescription
        {
            get;
            set;
        }

        /// <summary>
        /// AccessibleName
        /// </summary>
        [Browsable(false)]
        public string AccessibleName
        {
            get;
            set;
        }

        /// <summary>
        /// AccessibleRole
        /// </summary>
        [Browsable(false)]
        public AccessibleRole AccessibleRole
        {
            get;
            set;
        }

        /// <summary>
        /// アクティブ化のスタイル
        /// </summary>
        [Browsable(false)]
        public ItemActivation Activation
        {
            get;
            set;
        }

        /// <summary>
        /// 列の並べ替えの許可
        /// </summary>
        public bool AllowColumnReorder
        {
            get;
            set;
        }

        /// <summary>
        /// ドロップの許可
        /// </summary>
        [Browsable(false)]
        public bool AllowDrop
        {
            get;
            set;
        }

        /// <summary>
        /// automatic arrangement of items
        /// </summary>
        [Browsable(false)]
        public bool AutoArrange
        {
            get;
            set;
        }

        /// <summary>
        /// ListView の列見出しのコレクションを取得します。
        /// </summary>
        [Editor(typeof(ColumnHeaderTypeEditor), typeof(UITypeEditor))]
        public new ListView.ColumnHeaderCollection Columns => base.Columns;

        /// <summary>
        /// Designer serialization hook: columns are written out only when at least one exists.
        /// </summary>
        private bool ShouldSerializeColumns()
        {
            return 0 < this.Columns.Count;
        }

        /// <summary>
        /// 関連付けられたショートカットコンテキストメニュー
        /// </summary>
        [Browsable(false)]
        public ContextMenuStrip ContextMenuStrip
        {
            get;
            set;
        }

        /// <summary>
        /// ショートカットメニュー
        /// </summary>
        [Browsable(false)]
        public IgtContextMenuStrip BaseLayoutContextMenuStrip
        {
            get;
            set;
        }

        /// <summary></summary>
        public IgtContextMenuStrip LayoutContextMenuStrip
        {
            // The setter goes through IgtContextMenuStrip.SetContextMenuStripProperty, and the
            // getter returns BaseLayoutContextMenuStrip.
            get => BaseLayoutContextMenuStrip;
            set => IgtContextMenuStrip.SetContextMenuStripProperty(this, value);
        }

        /// <summary>
        /// ListView コントロール内のグループのコレクションを取得します。
        /// </summary>
        [Category("動作")]
        [Description("ListView のグループです。")]
        [Editor(typeof(AlveriaType.AlveriaList.AlveriaGroup.ListViewGroupCollectionTypeEditor), typeof(UITypeEditor))]
        public IgtListViewGroupCollection Groups { get; private set; }

        /// <summary>
        /// Groups are serialized only when the wrapped collection is non-empty.
        /// </summary>
        private bool ShouldSerializeGroups()
        {
            return 0 < this.Groups.Count;
        }

        /// <summary>
        /// 親コントロールです。
        /// </summary>
        Control ILayoutControl.Parent
        {
            // Forwards to Control.Parent so layout code can reparent the control through the
            // interface.
            get => this.Parent;
            set => this.Parent = value;
        }

        /// <summary>
        /// コントロールの項目コレクションを取得します。
        /// </summary>
        [Category("動作")]
        [Description("ListView の項目です。")]
        [TypeConverter(typeof(AlveriaType.AlveriaList.AlveriaItem.ListViewItemTypeConverter))]
        [Editor(typeof(AlveriaType.AlveriaList.AlveriaItem.ListViewItemTypeEditor), typeof(UITypeEditor))]
        public IgtListViewItemCollection Items { get; private set; }

        /// <summary>
        /// Items are serialized only when the wrapped collection is non-empty.
        /// </summary>
        private bool ShouldSerializeItems()
        {
            return 0 < this.Items.Count;
        }

        /// <summary>
        /// ヘッダーのスタイル
        /// </summary>
        public new ColumnHeaderStyle HeaderStyle
        {
            get => this._HeaderStyle;
            set
            {
                // The requested style is kept in _HeaderStyle and returned by the getter, while
                // the live header is never clickable.
                this._HeaderStyle = value;
                base.HeaderStyle = ColumnHeaderStyle.Clickable;
                // Maps Clickable to Nonclickable and passes other styles through. For example,
                // Clickable leaves the base as Nonclickable, and None leaves it None; in both
                // cases the base passes through Clickable first.
                base.HeaderStyle = value != ColumnHeaderStyle.Clickable ? value : ColumnHeaderStyle.Nonclickable;
            }
        }

        /// <summary>
        /// 基本プロパティの Large Icon View のイメージ
        /// </summary>
        [Browsable(false)]
        public IgtImageList BaseLargeImageList
        {
            get => this._LargeImageList;
            // Stores the wrapper and hands its BaseImageList to the ListView. Unlike
            // LargeImageList, it does not update the list's ReferenceLargeListViews.
            set { this._LargeImageList = value; base.LargeImageList = value?.BaseImageList; }
        }

        private IgtImageList _LargeImageList;

        /// <summary>
        /// Large Icon View のイメージ
        /// </summary>
        [Description("Large Icon View のイメージに対して ListView により使用される ImageList コントロールです。")]
        public IgtImageList LargeImageList
        {
            get => this._LargeImageList;
            set
            {
                //元のイメージから参照先のリストから削除する
                this._LargeImageList?.ReferenceLargeListViews.Remove(this);
                // Moves this view's registration from the old list to the new one before applying
                // it. Assigning null only unregisters and clears the base image list. Reassigning
                // the same list removes and then re-adds this view.
                value?.ReferenceLargeListViews.Add(this);
                this.BaseLargeImageList = value;
            }
        }

        /// <summary>
        /// 描画方法
        /// </summary>
        [Browsable(false)]
        public bool OwnerDraw
        {
            get;
            set;
        }

        /// <summary>
        /// ツールチップで現在の設定を表示
        /// </summary>
        public bool ShowItemToolTips
        {
            get;
            set;
        }

        /// <summary>
        /// 基本プロパティの Large Icon ビュー以外のすべてのビュー内のイメージ
        /// </summary>
        [Browsable(false)]
        public IgtImageList BaseSmallImageList
        {
            get => this._SmallImageList;
            set { this._SmallImageList = value; base.SmallImageList = value?.BaseImageList; }
        }

        private IgtImageList _SmallImageList;

        /// <summary>
        /// Large Icon ビュー以外のすべてのビュー内のイメージ
        /// </summary>
        [Description("Large Icon ビュー以外のすべてのビュー内のイメージに対して、 ListView により使用されている ImageList コントロールです。")]
        public IgtImageList SmallImageList
        {
            get => this._SmallImageList;
            set
            {
                //元のイメージから参照先のリストから削除する
                this._SmallImageList?.ReferenceSmallListViews.Remove(this);
                // Same registration swap as LargeImageList, using the small-list reference set.
                value?.ReferenceSmallListViews.Add(this);
                this.BaseSmallImageList = value;
            }
        }

        /// <summary>
        /// 基本プロパティのカスタム状態
        /// </summary>
        [Browsable(false)]
        public IgtImageList BaseStateImageList
        {
            get => this._StateImageList;
            set { this._StateImageList = value; base.StateImageList = value?.BaseImageList; }
        }

        private IgtImageList _StateImageList;

        /// <summary>
        /// カスタム状態
        /// </summary>
        [Description("カスタム状態に対して、 ListView により使用される ImageList コントロールです。")]
        public IgtImageList StateImageList
        {
            get => this._StateImageList;
            set
            {
                //元のイメージから参照先のリストから削除する
                this._StateImageList?.ReferenceStateListViews.Remove(this);
                // Same registration swap, using the state-list reference set.
                value?.ReferenceStateListViews.Add(this);
                this.BaseStateImageList = value;
            }
        }

        /// <summary>
        /// 基本プロパティの「Tab」キーを優先して使用するかどうか
        /// </summary>
        [Browsable(false)]
        public bool BaseTabStop
        {
            // Gives direct access to the real Control.TabStop, because the public TabStop below is
            // only a stored value.
            get => base.TabStop;
            set => base.TabStop = value;
        }

        /// <summary>
        /// 可視項目数
        /// </summary>
        [Browsable(false)]
        public int VirtualListSize
        {
            get;
            set;
        }

        /// <summary>
        /// 自動描画
        /// </summary>
        [Browsable(false)]
        public bool VirtualMode
        {
            get;
            set;
        }

        /// <summary>
        /// ドッキングの方法
        /// </summary>
        public new DockStyle Dock
        {
            get => base.Dock;
            set
            {
                // After docking changes, the selection frame is updated for the new dock style.
                base.Dock = value;
                IgtControlUtility.SetSelectFrameForDock(this);
            }
        }

        /// <summary>
        /// 外余白
        /// </summary>
        [Browsable(false)]
        public Padding Margin
        {
            get;
            set;
        }

        private Size _MaximumSize;
        /// <summary>
        /// Control クラスが使用できる最大サイズ
        /// </summary>
        [DefaultValue(typeof(Size), "0, 0")]
        public new Size MaximumSize
        {
            get => this._MaximumSize;
            set
            {
                Size maxSize;
                // The base control receives the converted value, while the getter returns the size
                // produced through the out parameter, so the two can differ.
                base.MaximumSize = IgtControlUtility.ConvertMaximumSize(value, out maxSize);
                this._MaximumSize = maxSize;
                // The stored minimum is then adjusted against the new maximum so that the two
                // bounds stay consistent.
                IgtControlUtility.ResetMinimumSize(this._MaximumSize, ref this._MinimumSize);
            }
        }

        private Size _MinimumSize;
        /// <summary>
        /// Control クラスが使用できる最小サイズ
        /// </summary>
        [DefaultValue(typeof(Size), "0, 0")]
        public new Size MinimumSize
        {
            get => this._MinimumSize;
            set
            {
                Size minSize;
                base.MinimumSize = IgtControlUtility.ConvertMinimumSize(value, out minSize);
                this._MinimumSize = minSize;
                // Mirror of MaximumSize: after storing the minimum, the stored maximum is adjusted
                // against it.
                IgtControlUtility.ResetMaximumSize(this._MinimumSize, ref this._MaximumSize);
            }
        }

        /// <summary>
        /// 内余白
        /// </summary>
        [Browsable(false)]
        public Padding Padding
        {
            get;
            set;
        }

        /// <summary>
        /// ListViewItem の寸法が変更されたかどうか
        /// </summary>
        [Browsable(false)]
        public bool IsTileSizeChanged
        {
            // Becomes true on the first TileSize assignment and is never cleared here.
            get;
            private set;
        }

        /// <summary>
        /// ListViewItem の寸法
        /// </summary>
        public new Size TileSize
        {
            get => base.TileSize;
            set
            {
                base.TileSize = value;
                // Marks the size as explicitly set so that ShouldSerializeTileSize includes it.
                this.IsTileSizeChanged = true;
            }
        }

        private bool ShouldSerializeTileSize()
        {
            // TileSize is serialized only after it has been assigned at least once, even if the
            // value assigned matches the base default.
            return this.IsTileSizeChanged;
        }

        /// <summary>
        /// ツールボックスで表示するイメージ
        /// </summary>
        [Browsable(false)]
        public Image IconImage => Properties.Resources.ListView;

        /// <summary>
        /// コントロールの種類名
        /// </summary>
        [Browsable(false)]
        public string TypeName => nameof(ListView);

        /// <summary>
        /// Backing value for LayoutVisible; true at start, matching a visible base control.
        /// </summary>
        private bool _LayoutVisible = true;
        /// <summary>
        /// Windows フォーム デザイナの VS.NET IDE に対する LayoutVisible を表示または非表示にします。
        /// </summary>
        [Browsable(false)]
        public bool LayoutVisible
        {
            get => this._LayoutVisible;
            set
            {
                this._LayoutVisible = value;
                // Only this property drives real visibility. The public Visible property below
                // just stores a value.
                base.Visible = value;
            }
        }

        /// <summary>
        /// 選択されているかどうか
        /// </summary>
        [Browsable(false)]
        public bool IsSelected
        {
            // Selection state is the visibility of the selection frame, so it needs SelectedFrame,
            // which is assigned only in CreateLayoutControl.
            get => this.SelectedFrame.Visible;
            set => this.SelectedFrame.Visible = value;
        }

        /// <summary>レイアウトエディタで使用する選択フレーム</summary>
        [Browsable(false)]
        public SelectFrameForm SelectedFrame
        {
            get;
            private set;
        }

        /// <summary>
        /// ツールチップで表示するテキスト
        /// </summary>
        [Description("マウス ポインターをコントロールの上に配置したときに表示されるテキストです。")]
        [DefaultValue("")]
        [Editor(typeof(AlveriaType.AlveriaString.StringTypeEditor), typeof(UITypeEditor))]
        public string ToolTipText
        {
            get;
            set;
        } = "";

        /// <summary>
        /// 有効か無効かどうか
        /// </summary>
        [DefaultValue(true)]
        public bool Enabled
        {
            // A stored value with default true; it does not enable or disable the underlying
            // control.
            get;
            set;
        } = true;

        /// <summary>
        /// Defaults to Clickable, while the constructor sets the base to Nonclickable, matching the
        /// mapping in the HeaderStyle setter.
        /// </summary>
        private ColumnHeaderStyle _HeaderStyle = ColumnHeaderStyle.Clickable;

        /// <summary>
        /// 「Tab」キーを優先して使用するかどうか
        /// </summary>
        public new bool TabStop
        {
            // Stored value only; the real tab behaviour is set through BaseTabStop.
            get;
            set;
        } = true;

        /// <summary>
        /// 表示状態
        /// </summary>
        [DefaultValue(true)]
        public new bool Visible
        {
            // Stored value only; LayoutVisible is what shows or hides the control.
            get;
            set;
        } = true;

        /// <summary>
        /// マウス ポインターがコントロール上にあるときに使用するカーソル
        /// </summary>
        [DefaultValue(typeof(Cursor), nameof(Cursors.Default))]
        public new Cursor Cursor
        {
            get;
            set;
        } = Cursors.Default;

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public IgtListView()
        {
            // Both wrappers are built over the base collections, so edits through Groups and Items
            // reach the real ListView.
            this.Groups = new AlveriaType.AlveriaList.AlveriaGroup.IgtListViewGroupCollection(base.Groups, this);
            // After the wrappers, the base header is made non-clickable to match the default
            // stored HeaderStyle of Clickable.
            this.Items = new AlveriaType.AlveriaList.AlveriaItem.IgtListViewItemCollection(base.Items, this);

            //基本プロパティ
            base.HeaderStyle = ColumnHeaderStyle.Nonclickable;

            // Mono raises ColumnWidthChanging for a divider drag only to the event's handlers, not
            // through OnColumnWidthChanging; under .NET the resize has begun by the time they run.
            this.ColumnWidthChanging += (s, e) => { if (!this.IsColumnResizing) this.OnColumnWidthChanging(e); };
        }

        /// <summary>
        /// Width and index of the column captured at the start of a drag, restored by the undo
        /// record. IsColumnResizing marks a drag in progress.
        /// </summary>
        private int ResizingColumnWidth;
        private int ResizingColumnIndex;
        private bool IsColumnResizing;

        /// <summary>
        /// 列の大きさを直接リサイズしている
        /// </summary>
        /// <param name="e"></param>
        protected override void OnColumnWidthChanging(ColumnWidthChangingEventArgs e)
        {
            if (!this.IsColumnResizing)
            {
                // Only the first Changing call of a drag records the original width. Later calls
                // during the same drag see IsColumnResizing and keep it. For example, dragging
                // column 2 from 100 to 150 records 100 and 2.
                this.ResizingColumnWidth = this.Columns[e.ColumnIndex].Width;
                this.ResizingColumnIndex = e.ColumnIndex;
                this.IsColumnResizing = true;
            }
            base.OnColumnWidthChanging(e);
        }

        /// <summary>
        /// 列の大きさを直接リサイズしている
        /// </summary>
        /// <param name="e"></param>
        protected override void OnColumnWidthChanged(ColumnWidthChangedEventArgs e)
        {
            // The base raises ColumnWidthChanged before the drag state is closed here.
            base.OnColumnWidthChanged(e);
            // Mono raises it at each step of a drag too, so there the drag ends at the mouse-up.
            if (this.IsColumnResizing && (!IgtControlUtility.IsMono || Control.MouseButtons == MouseButtons.None))
            {
                // Clearing the flag first lets the next drag capture a fresh original width.
                this.IsColumnResizing = false;
                // One undo entry per drag holds the pre-drag width. With the example above, the
                // entry carries column 2 and width 100.
                UndoManager.AddUndoData(new ColumnHeaderResizeUndoData(this, this.ResizingColumnIndex, this.ResizingColumnWidth));
            }
        }

        /// <summary>
        /// WndProc のオーバーロード
        /// </summary>
        /// <param name="m">Windows メッセージ</param>
        protected override void WndProc(ref Message m)
        {
            // 各クラスの処理
            if (DragCtrl.CheckWndProc(ref m))
            {
                // Messages reach the base ListView only when the drag handler lets them through;
                // otherwise they are consumed.
                base.WndProc(ref m);
            }
        }

        /// <summary>
        /// レイアウトコントロールを生成する
        /// </summary>
        /// <returns>レイアウトコントロール</returns>
        public ILayoutControl CreateLayoutControl()
        {
            // Builds a new instance rather than returning this. The real tab stop is turned off,
            // and both size limits go through their setters with 0,0.
            var ctrl = new IgtListView() { BaseTabStop = false, MaximumSize = new Size(0, 0), MinimumSize = new Size(0, 0) };

            //ドラッグ処理を生成する
            ctrl.DragCtrl = new DragControl(ctrl);

            //選択フレームを追加する
            ctrl.SelectedFrame = new SelectFrameForm(ctrl);

            // The returned control has a drag handler and a selection frame, which WndProc,
            // IsSelected and Dispose rely on.
            return ctrl;
        }

        /// <summary>
        /// レイアウトコントロール用のレイアウトパラメータを初期化する
        /// </summary>
        public void InitLayoutParam()
        {
        }

        /// <summary>一覧表示用のインスタンス</summary>
        public static readonly IgtListView SourceListView = new IgtListView();

        /// <summary>
        /// 参照用のプレビューコントロールを作成する
        /// </summary>
        /// <returns>プレビューコントロール</returns>
        public Control CreatePreviewControl()
        {
            //プレビューコントロールを作成する
            var viewCtrl = new ListView()
            {
                LargeImageList = this.LargeImageList?.BaseImageList,
                SmallImageList = this.SmallImageList?.BaseImageList,
                StateImageList = this.StateImageList?.BaseImageList
            };
            // Image lists are set from the wrappers' BaseImageList before the remaining properties
            // are copied.
            IgtControlUtility.CopyProperties(this, viewCtrl);

            //列ヘッダーを設定する
            var colHeaders = this.Columns.Cast<IgtColumnHeader>().ToArray();
            // Each column must be an IgtColumnHeader for the cast above, and each one produces its
            // own preview header in the same order.
            var columns = new ColumnHeader[colHeaders.Length];
            for (int i = 0; i < columns.Length; i++)
            {
                columns[i] = colHeaders[i].CreatePreviewColumnHeader();
            }
            viewCtrl.Columns.AddRange(columns);

            //リストビューの項目グループを設定する
            var listViewGroups = this.Groups.ToArray();
            // Groups are converted before items because every item conversion receives the whole
            // array of preview groups.
            var groups = new ListViewGroup[listViewGroups.Length];
            for (int i = 0; i < groups.Length; i++)
            {
                groups[i] = listViewGroups[i].CreatePreviewListViewGroup();
            }
            viewCtrl.Groups.AddRange(groups);

            //リストビューの項目を設定する
            var listViewItems = this.Items.ToArray();
            var items = new ListViewItem[listViewItems.Length];
            for (int i = 0; i < items.Length; i++)
            {
                // Each item gets the preview groups array so that its preview copy can be tied to
                // groups from the same preview.
                items[i] = listViewItems[i].CreatePreviewListViewItem(groups);
            }
            viewCtrl.Items.AddRange(items);

            // An empty tile size is not copied, so the preview keeps the ListView default.
            if (!this.TileSize.IsEmpty)
            {
                viewCtrl.TileSize = this.TileSize;
            }

            // The preview is a plain ListView with no link back to this control.
            return viewCtrl;
        }

        /// <summary>
        /// コントロールの後始末をする
        /// </summary>
        /// <param name="disposing">マネージリソースを dispose する場合は true</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                // The selection frame is a separate form owned by this control, so it is disposed
                // along with it.
                this.SelectedFrame.Dispose();
            }

            base.Dispose(disposing);
        }
        /// <summary>
        /// Explicit ILayout.Name forwards to Control.Name.
        /// </summary>
        string ILayout.Name { get => this.Name; set => this.Name = value; }
    }
}
