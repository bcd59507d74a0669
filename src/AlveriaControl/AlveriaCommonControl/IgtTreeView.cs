/*
 * Wraps the WinForms TreeView so a layout builder can place, select and drag it, then turn it into
 * a plain TreeView preview with copied nodes. Image settings are held as IgtImageKeyIndex
 * descriptors and IgtImageList wrappers. Their setters keep the wrapper, push the index, key or
 * underlying image list to the base TreeView, and register this view with the image list it uses.
 * CreateLayoutControl builds a working instance by attaching a DragControl, clearing the real tab
 * stop and the size limits, and creating the selection frame. CreatePreviewControl copies settings
 * and image choices onto a plain TreeView, and CreatePreviewTreeNodes converts the node tree
 * recursively.
 */
using Alveria.AlveriaControl.AlveriaType.AlveriaImage;
using Alveria.AlveriaControl.AlveriaType.AlveriaTree;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using Alveria.AlveriaControl.AlveriaComponent;
using Alveria.AlveriaControl.DragModule;
using System;

namespace Alveria.AlveriaControl.AlveriaCommonControl
{
    /// <summary>
    /// ツリー ビュー形式でノードの階層コレクションを表示するTreeViewコントロールです。
    /// </summary>
    public class IgtTreeView : TreeView, ILayoutControl, ILayout, AlveriaMenu.ILayoutContextMenuStrip, ILayoutToolTip
    {
        // デザイン渡し用のサンプル
        public static readonly IgtTreeView SourceTreeView = new IgtTreeView();


        /// <summary>
        /// Holds the state-image wrapper. The base TreeView receives only the wrapper's underlying
        /// image list, so this field is what both state-list getters return.
        /// </summary>
        private IgtImageList _StateImageList;

        /// <summary>
        /// Limits reported by the MaximumSize and MinimumSize getters. They hold the helpers' out
        /// values, and each setter lets a helper adjust the other field by reference.
        /// </summary>
        private Size _MaximumSize;
        private Size _MinimumSize;

        /// <summary>
        /// Drag controller set in CreateLayoutControl. WndProc passes a message on to the base
        /// TreeView only when CheckWndProc returns true.
        /// </summary>
        private DragControl DragCtrl;

        #region [AlveriaControl.LayoutComponent.ILayoutToolTip]実装
        /// <summary>
        /// 継承元の ToolTipコントロール です。このプロパティは外部に公開しないでください。
        /// </summary>
        [Browsable(false)]
        public IgtToolTip BaseLayoutToolTip { get; set; }

        /// <summary>
        /// レイアウトビルダー 画面上に表示される ToolTipコントロール を保持します。
        /// </summary>
        public IgtToolTip LayoutToolTip
        {
            get
            {
                return BaseLayoutToolTip;
            }
            set
            {
                // The getter reads BaseLayoutToolTip, which is assigned only through the static
                // helper that receives this control and the value.
                IgtToolTip.SetToolTipProperty(this, value);
            }
        }
        #endregion

        #region 継承元の System.Windows.Forms.Controlを非表記
        // デザイン画面にできる限り表示させないようにしたい
        // プロパティ→[ビジュアル デザイン]→動作で[DesignerSerializationVisibility.Hidden]指定しても
        // プロパティは非表記にならず、表示して覆い被さるため、実行時、設計時のどちらも非表示にする
        // コードで制御

        /// <summary>
        /// 継承元の データ バインド情報 です。このプロパティは外部に公開しないでください。
        /// </summary>
        [Browsable(false)]
        public new ControlBindingsCollection DataBindings { get; set; }

        /// <summary>
        /// 継承元の 任意オブジェクト です。このプロパティは外部に公開しないでください。
        /// </summary>
        [Browsable(false)]
        public new Object Tag { get; set; }

        /// <summary>
        /// 継承元の 入力検証が必要かどうか を示す値 です。このプロパティは外部に公開しないでください。
        /// </summary>
        [Browsable(false)]
        public new bool CausesValidation { get; set; }

        /// <summary>
        /// 継承元の アクセシビリティ クライアント アプリケーションへの提示に使う 説明 です。このプロパティは外部に公開しないでください。
        /// </summary>
        [Browsable(false)]
        public new String AccessibleDescription { get; set; }

        /// <summary>
        /// 継承元の アクセシビリティ クライアント アプリケーションへの提示に使う 名前 です。このプロパティは外部に公開しないでください。
        /// </summary>
        [Browsable(false)]
        public new String AccessibleName { get; set; }

        /// <summary>
        /// 継承元の アクセシビリティ クライアント アプリケーションへの提示に使う 役割 です。このプロパティは外部に公開しないでください。
        /// </summary>
        [Browsable(false)]
        public new AccessibleRole AccessibleRole { get; set; }

        /// <summary>
        /// 継承元の もう一方のアプリケーションのドラッグ アンド ドロップを使用して、データをコントロールにドロップできるようにするかどうか を示す値 です。このプロパティは外部に公開しないでください。
        /// </summary>
        [Browsable(false)]
        public new bool AllowDrop { get; set; }

        /// <summary>
        /// 継承元の コンテキスト メニュー です。このプロパティは外部に公開しないでください。
        /// </summary>
        [Browsable(false)]
        public new ContextMenuStrip ContextMenuStrip { get; set; }
        #endregion

        #region [AlveriaControl.AlveriaMenu.ILayoutContextMenuStrip]実装

        /// <summary>
        /// 継承元の ContextMenuStripコントロール です。このプロパティは外部に公開しないでください。
        /// </summary>
        [Browsable(false)]
        public new AlveriaMenu.IgtContextMenuStrip BaseLayoutContextMenuStrip { get; set; }

        /// <summary>
        /// レイアウトビルダー 画面上に表示される ContextMenuStripコントロール を保持します。
        /// </summary>
        public AlveriaMenu.IgtContextMenuStrip LayoutContextMenuStrip
        {
            get
            {
                return BaseLayoutContextMenuStrip;
            }
            set
            {
                // BaseLayoutContextMenuStrip is filled only through this static helper, not by the
                // setter directly.
                AlveriaMenu.IgtContextMenuStrip.SetContextMenuStripProperty(this, value);
            }
        }
        #endregion

        /// <summary>
        /// Hidden and only stored here, so the base TreeView's DrawMode is not changed through this
        /// property.
        /// </summary>
        [
        Browsable(false)
        ]
        public new DrawMode DrawMode { get; set; }


        /// <summary>
        /// ノードの既定のイメージのインデックスです。
        /// </summary>
        [
        Description("ノードの既定のイメージのインデックスです。"),
        TypeConverter(typeof(AlveriaType.AlveriaImage.ImageIndexTypeConverter)),
        Editor(typeof(AlveriaType.AlveriaImage.ImageIndexTypeEditor), typeof(System.Drawing.Design.UITypeEditor))
        ]
        public IgtImageKeyIndex ImageIndex
        {
            get
            {
                return ImageKeyIndex;
            }
            set
            {
                // ImageIndex and ImageKey read and replace the same ImageKeyIndex object. This
                // setter forwards only the index to the base TreeView, while the ImageKey setter
                // forwards only the key.
                ImageKeyIndex = value;

                // バックエンド
                base.ImageIndex = value.Index;
            }
        }
        // プロパティが既定値の場合はデザイナ生成コードを出力しない
        // ShouldSerializePropertyName
        // System.ComponentModel.DefaultValue(…)属性で既定値を指定した場合は必要ないが、
        // ツールボックス→[ImageIndex]の値が[-1]だと、この処理がなければ、
        // デザイナがシリアライズ時にデザイナ生成コードを出力する
        private bool ShouldSerializeImageIndex()
        {
            // The index is written only when an image list is assigned and no key is chosen. For
            // example, with a list set, Key "" and Index 3, this returns true and
            // ShouldSerializeImageKey returns false. With Key "open", this returns false and the
            // key is written instead.
            return ImageKeyIndex.ImageList != null && ImageIndex.Key == "";
        }
        // ShouldSerializeを使用する場合は ResetPropertyName
        private void ResetImageIndex()
        {
            // Builds a new descriptor from the current ImageList and assigns it through the
            // ImageIndex setter, so the base TreeView's index is updated as well.
            ImageIndex = new IgtImageKeyIndex(ImageList);
        }

        /// <summary>
        /// ノードの既定のイメージ キーです。
        /// </summary>
        [
        Description("ノードの既定のイメージ キーです。"),
        TypeConverter(typeof(AlveriaType.AlveriaImage.ImageKeyTypeConverter)),
        Editor(typeof(AlveriaType.AlveriaImage.ImageKeyTypeEditor), typeof(System.Drawing.Design.UITypeEditor))
        ]
        public IgtImageKeyIndex ImageKey
        {
            get
            {
                return ImageKeyIndex;
            }
            set
            {
                // Same shared descriptor as ImageIndex, but only the key reaches the base
                // TreeView.
                ImageKeyIndex = value;

                // バックエンド
                base.ImageKey = value.Key;
            }
        }
        // プロパティが既定値の場合はデザイナ生成コードを出力しない
        // ShouldSerializePropertyName
        // System.ComponentModel.DefaultValue(…)属性で既定値を指定した場合は必要ないが、
        // ツールボックス→[ImageKey]の値が[""]だと、この処理がなければ、
        // デザイナがシリアライズ時にデザイナ生成コードを出力する
        private new bool ShouldSerializeImageKey()
        {
            // A non-empty key is written. Together with ShouldSerializeImageIndex, at most one of
            // the pair appears in generated code, and neither appears when there is no list and no
            // key.
            return ImageKeyIndex.Key != "";
        }
        // ShouldSerializeを使用する場合は ResetPropertyName
        private new void ResetImageKey()
        {
            // Reset goes through the ImageKey setter, so the base key is cleared from the new
            // descriptor.
            ImageKey = new IgtImageKeyIndex(ImageList);
        }

        /// <summary>
        /// 継承元の ノードのイメージを取得する先の ImageList コントロールです。 です。このプロパティは外部に公開しないでください。
        /// </summary>
        [Browsable(false)]
        public IgtImageList BaseImageList
        {
            // ImageKeyIndexからメンバを取得するのは[Nothing参照]が発生するため、I/F経由で取得と設定をする
            get
            {
                // The normal and selected descriptors are given the same list by the setter below,
                // so reading it from ImageKeyIndex gives the list both use.
                return ImageKeyIndex.ImageList;
            }
            set
            {
                // Both descriptors receive the new list so the normal and selected images draw
                // from one image list.
                ImageKeyIndex.ImageList = value;
                SelectedImageKeyIndex.ImageList = value;

                // The base TreeView needs the underlying ImageList, not the wrapper; a null
                // wrapper clears it.
                base.ImageList = value?.BaseImageList;
            }
        }

        /// <summary>
        /// ノードのイメージを取得する先の ImageList コントロールです。
        /// </summary>
        [
        Description("ノードのイメージを取得する先の ImageList コントロールです。")
        ]
        public IgtImageList ImageList
        {
            // ImageKeyIndexからメンバを取得するのは[Nothing参照]が発生するため、I/F経由で取得と設定をする
            get
            {
                return ImageKeyIndex.ImageList;
            }
            // The order matters. The old list is read from ImageKeyIndex, and this view is removed
            // from that list's ReferenceTreeViews before BaseImageList overwrites it. Only then is
            // the view added to the new list. Assigning null only unregisters the view and clears
            // the base list. Assigning the same list removes the view and adds it back.
            set
            {
                // ① 割り当て済みのModel側の参照を解消
                ImageKeyIndex.ImageList?.ReferenceTreeViews.Remove(this);

                // ② Model側に参照追加
                value?.ReferenceTreeViews.Add(this);

                // ③ ロジック側の割り当て変更
                BaseImageList = value;
            }
        }
        

        /// <summary>
        /// TreeView で定義されているノードのコレクションを取得します。
        /// </summary>
        [
        Editor(typeof(AlveriaType.AlveriaTree.TreeNodeTypeEditor), typeof(System.Drawing.Design.UITypeEditor))
        ]
        public new TreeNodeCollection Nodes
        {
            get
            {
                // There is no setter, so the node editor works on the base collection returned
                // here.
                return base.Nodes;
            }
        }

        private bool ShouldSerializeNodes()
        {
            // Node code is generated only when the tree has at least one root node.
            return 0 < Nodes.Count;
        }

        /// <summary>
        /// ツリー ビュー内のノードのフル パスを定義する区切り文字列です。
        /// </summary>
        [
        Browsable(false)
        ]
        public string PathSeparator { get; set; }

        /// <summary>
        /// 選択したノードに対する既定イメージのインデックスです。
        /// </summary>
        [
        Description("選択したノードに対する既定イメージのインデックスです。"),
        TypeConverter(typeof(AlveriaType.AlveriaImage.ImageIndexTypeConverter)),
        Editor(typeof(AlveriaType.AlveriaImage.ImageIndexTypeEditor), typeof(System.Drawing.Design.UITypeEditor))
        ]
        public IgtImageKeyIndex SelectedImageIndex
        {
            get
            {
                return SelectedImageKeyIndex;
            }
            set
            {
                // Shares SelectedImageKeyIndex with SelectedImageKey, but forwards only the index
                // to the base TreeView.
                SelectedImageKeyIndex = value;

                // バックエンド
                base.SelectedImageIndex = value.Index;
            }
        }
        // プロパティが既定値の場合はデザイナ生成コードを出力しない
        // ShouldSerializePropertyName
        // System.ComponentModel.DefaultValue(…)属性で既定値を指定した場合は必要ないが、
        // ツールボックス→[SelectedImageIndex]の値が[-1]だと、この処理がなければ、
        // デザイナがシリアライズ時にデザイナ生成コードを出力する
        private new bool ShouldSerializeSelectedImageIndex()
        {
            // Same rule as ShouldSerializeImageIndex, applied to the selected-node descriptor.
            // With a list assigned and Key "", the index is written.
            return SelectedImageKeyIndex.ImageList != null && SelectedImageIndex.Key == "";
        }
        // ShouldSerializeを使用する場合は ResetPropertyName
        private new void ResetSelectedImageIndex()
        {
            // Goes through the SelectedImageIndex setter, so the base selected index follows the
            // new descriptor.
            SelectedImageIndex = new IgtImageKeyIndex(ImageList);
        }

        /// <summary>
        /// 選択されたノードの既定イメージです。
        /// </summary>
        [
        Description("選択されたノードの既定イメージです。"),
        TypeConverter(typeof(AlveriaType.AlveriaImage.ImageKeyTypeConverter)),
        Editor(typeof(AlveriaType.AlveriaImage.ImageKeyTypeEditor), typeof(System.Drawing.Design.UITypeEditor))
        ]
        public IgtImageKeyIndex SelectedImageKey
        {
            get
            {
                return SelectedImageKeyIndex;
            }
            set
            {
                // Only the key reaches the base TreeView; the index stays in the shared
                // descriptor.
                SelectedImageKeyIndex = value;

                // バックエンド
                base.SelectedImageKey = value.Key;
            }
        }
        // プロパティが既定値の場合はデザイナ生成コードを出力しない
        // ShouldSerializePropertyName
        // System.ComponentModel.DefaultValue(…)属性で既定値を指定した場合は必要ないが、
        // ツールボックス→[SelectedImageKey]の値が[""]だと、この処理がなければ、
        // デザイナがシリアライズ時にデザイナ生成コードを出力する
        private new bool ShouldSerializeSelectedImageKey()
        {
            // Together with ShouldSerializeSelectedImageIndex, at most one of the selected index
            // and key is written.
            return SelectedImageKeyIndex.Key != "";
        }
        // ShouldSerializeを使用する場合は ResetPropertyName
        private new void ResetSelectedImageKey()
        {
            // The reset descriptor is built from the current ImageList, so the selected image
            // keeps the same list.
            SelectedImageKey = new IgtImageKeyIndex(ImageList);
        }

        /// <summary>
        /// 継承元の カスタムの状態に対して、 TreeView によって使用される ImageList コントロールです。 です。このプロパティは外部に公開しないでください。
        /// </summary>
        [Browsable(false)]
        public IgtImageList BaseStateImageList
        {
            // [StateImageList]は[ImageList]と作りが違うので、
            get
            {
                // The state images have no IgtImageKeyIndex descriptor in this class, so the
                // wrapper is kept in its own field.
                return _StateImageList;
            }
            set
            {
                _StateImageList = value;
                // A null wrapper clears the base StateImageList.
                base.StateImageList = value?.BaseImageList;
            }
        }

        /// <summary>
        /// カスタムの状態に対して、 TreeView によって使用される ImageList コントロールです。
        /// </summary>
        [
        Description("カスタムの状態に対して、 TreeView によって使用される ImageList コントロールです。"),
        ]
        // [Editor]指定不要
        // [StateImageList]には[kind = Images]なし
        // [ImageList]のみ[kind = Images]あり
        // [StateImageList]は「(プレビュー ﾌﾟﾛﾊﾟﾃｨ)」
        public IgtImageList StateImageList
        {
            get
            {
                return _StateImageList;
            }
            // The order matches the ImageList setter. _StateImageList is read and this view
            // removed from it before BaseStateImageList overwrites the field. Registration uses
            // ReferenceStateTreeViews, which is separate from ReferenceTreeViews, so one list can
            // record a view in both roles.
            set
            {
                // [StateImageList]は[ImageList]と作りが違うので、

                // ① 割り当て済みのModel側の参照を解消
                // [Nothing]チェック
                _StateImageList?.ReferenceStateTreeViews.Remove(this);

                // ② Model側に参照追加
                value?.ReferenceStateTreeViews.Add(this);

                // ③ ロジック側の割り当て変更
                BaseStateImageList = value;
            }
        }


        #region 継承元の System.Windows.Forms.Controlを非表記
        // デザイン上のQtabで移動させない
        
        /// <summary>
        /// 継承元の TAB キーでフォーカスを受けるかどうか を示す値 です。このプロパティは外部に公開しないでください。
        /// </summary>
        [Browsable(false)]
        public new bool BaseTabStop
        {
            // Reaches the real TabStop of the base control; the TabStop property declared below is
            // only a stored value.
            get { return base.TabStop; }
            set { base.TabStop = value; }
        }
        #endregion


        /// <summary>
        /// 親コンテナー内にコントロール保持するドッキングを取得または設定します。
        /// </summary>
        public new DockStyle Dock
        {
            get { return base.Dock; }
            set
            {
                base.Dock = value;

                // A tree has no single-line case, so every Dock change goes straight to the shared
                // frame setup, and DragCtrl.CanDrag is not touched here.
                IgtControlUtility.SetSelectFrameForDock(this);
            }
        }


        /// <summary>
        /// コントロールの外側の空白領域を取得または設定します。
        /// </summary>
        [
        Browsable(false)
        ]
        public new System.Windows.Forms.Padding Margin { get; set; }

        /// <summary>
        /// コントロールのサイズの上限を取得または設定します。
        /// </summary>
        [
        DefaultValue(typeof(Size), "0, 0")
        ]
        public new Size MaximumSize
        {
            get
            {
                return _MaximumSize;
            }
            set
            {
                Size size;
                // The converted size is applied to the base control, and the out value is kept for
                // the getter.
                base.MaximumSize = IgtControlUtility.ConvertMaximumSize(value, out size);

                _MaximumSize = size;
                // Stores the maximum first, then lets the helper adjust _MinimumSize through the
                // ref parameter.
                IgtControlUtility.ResetMinimumSize(_MaximumSize, ref _MinimumSize);
            }
        }

        /// <summary>
        /// コントロールのサイズの下限を取得または設定します。
        /// </summary>
        [
        DefaultValue(typeof(Size), "0, 0")
        ]
        public new Size MinimumSize
        {
            get
            {
                return _MinimumSize;
            }
            set
            {
                Size size;
                base.MinimumSize = IgtControlUtility.ConvertMinimumSize(value, out size);
                
                _MinimumSize = size;
                // Stores the minimum first, then lets the helper adjust _MaximumSize through the
                // ref parameter.
                IgtControlUtility.ResetMaximumSize(_MinimumSize, ref _MaximumSize);
            }
        }

        /// <summary>
        /// コントロールの内部境界線を取得または設定します。
        /// </summary>
        [
        Browsable(false)
        ]
        public new System.Windows.Forms.Padding Padding { get; set; }


        #region グリッド上のみの調整用

        /// <summary>
        /// 親コントロール内で一意な名前、任意の値です。
        /// </summary>
        string ILayout.Name
        {
            // Explicit ILayout member mapped straight onto Control.Name.
            get { return this.Name; }
            set { this.Name = value; }
        }

        /// <summary>
        /// コントロールの有効状態を示す値を取得または設定します。
        /// </summary>
        [
        DefaultValue(true)
        ]
        public new bool Enabled { get; set; } = true;

        /// <summary>
        /// TAB キーで フォーカスを設定できるコントロールかどうかを示す値を取得または設定します。
        /// </summary>
        public new bool TabStop { get; set; } = true;

        /// <summary>
        /// コントロールとそのすべての子コントロールの表示状態を示す値を取得または設定します。
        /// </summary>
        [
        DefaultValue(true)
        ]
        public new bool Visible { get; set; } = true;

        /// <summary>
        /// マウスがコントロール上にあるときに表示されるカーソルを取得または設定します。
        /// </summary>
        [
        DefaultValue(typeof(System.Windows.Forms.Cursor), "Default")
        ]
        public new System.Windows.Forms.Cursor Cursor { get; set; } = Cursors.Default;

        #endregion


        #region [AlveriaControl.LayoutComponent.ILayout]実装

        // [PropertyGrid]での[AlveriaType.AlveriaImage.IgtImageKeyIndex]専用
        private IgtImageKeyIndex ImageKeyIndex = new IgtImageKeyIndex();
        /// <summary>
        /// ImageKeyIndex and SelectedImageKeyIndex start as empty descriptors, so the getters,
        /// ShouldSerialize methods and ImageList setter have an object to read before any image is
        /// chosen. Each one backs an index-and-key property pair.
        /// </summary>
        private IgtImageKeyIndex SelectedImageKeyIndex = new IgtImageKeyIndex();


        /// <summary>
        /// 画像を取得します。(プロパティウィンドウのプロパティの左側に表示)
        /// </summary>
        [
        Browsable(false)
        ]
        public Image IconImage { get { return Properties.Resources.TreeView; } }

        /// <summary>
        /// 型を取得します。(プロパティウィンドウのプロパティの右側に表示)
        /// </summary>
        [
        Browsable(false)
        ]
        public string TypeName { get { return "TreeView"; } }

        /// <summary>
        /// コントロールの設計時の表示状態を示す値を取得または設定します。
        /// </summary>
        [
        Browsable(false)
        ]
        public bool LayoutVisible
        {
            get { return _LayoutVisible; }
            set
            {
                _LayoutVisible = value;
                // This is the value that really shows or hides the tree; the Visible property
                // declared above never reaches base.Visible.
                base.Visible = value;
            }
        }
        private bool _LayoutVisible = true;

        /// <summary>
        /// レイアウトビルダー 画面上でのコントロールに表示されているフレームの状態を保持します。
        /// </summary>
        [
        Browsable(false)
        ]
        public bool IsSelected
        {
            get { return SelectedFrame.Visible; }
            // Selection is the visibility of the selection frame, so SelectedFrame must exist
            // before IsSelected is used.
            set { SelectedFrame.Visible = value; }
        }

        /// <summary>
        /// [AlveriaControl.LayoutComponent.ILayout]実装
        /// 選択フレームフォームです。
        /// </summary>
        [
        Browsable(false)
        ]
        public DragModule.SelectFrameForm SelectedFrame { get; private set; }


        /// <summary>
        /// 親コントロールの取得を設定します。
        /// </summary>
        Control ILayoutControl.Parent
        {
            get { return base.Parent; }
            // Explicit ILayoutControl member that maps straight onto Control.Parent.
            set { base.Parent = value; }
        }

        /// <summary>
        /// ツールチップに表示する文字列を取得または設定します。
        /// </summary>
        [
        Description("マウス ポインターをコントロールの上に配置したときに表示されるテキストです。"),
        DefaultValue(""),
        Editor(typeof(AlveriaType.AlveriaString.StringTypeEditor), typeof(System.Drawing.Design.UITypeEditor))
        ]
        public string ToolTipText { get; set; } = "";

        #endregion



        /// <summary>
        /// Windows メッセージを処理します。
        /// </summary>
        /// <param name="m"></param>
        protected override void WndProc(ref Message m)
        {
            // 復活判定（標準のターゲットコントロールを利用）
            if (DragCtrl.CheckWndProc(ref m))
            {
                // 復活判定によりスルー
                base.WndProc(ref m);
            }
        }


        #region [AlveriaControl.LayoutComponent.ILayout]実装
        /// <summary>
        /// レイアウトビルダー の生成
        /// </summary>
        /// <returns></returns>
        public ILayoutControl CreateLayoutControl()
        {
            // Configures a fresh instance; only instances built here get DragCtrl and
            // SelectedFrame.
            IgtTreeView newControl = new IgtTreeView();

            // Attached first because WndProc depends on it for every message.
            newControl.DragCtrl = new DragControl(newControl);
            // TreeViewだと、デザイン上のQtabで移動させられない、移動できてしまうと、
            // デザイン上とIDE実行上が異なり、混乱するので、できないことを担保する
            // タブストップをしても、移動しない、ということを、
            // ここで[SelectFrame]の初期化で、幅高さの保持位置を設定した場合、設定を上書き
            newControl.BaseTabStop = false;
            // Both limits go through the new setters, so the fields and the base control start
            // from the DefaultValue of 0, 0.
            newControl.MaximumSize = new Size(0, 0);
            newControl.MinimumSize = new Size(0, 0);

            // No edge setup follows here, unlike IgtTextBox. The frame keeps the setup
            // SelectFrameForm gives it until Dock is set, which calls SetSelectFrameForDock.
            newControl.SelectedFrame = new SelectFrameForm(newControl);

            return newControl;
        }

        /// <summary>
        /// コントロールが作成されたときにレイアウトビルダー で指定する初期値を指定します。
        /// </summary>
        public void InitLayoutParam()
        {
            // 現状、初期化する項目はない
        }

        /// <summary>
        /// プレビュー生成
        /// </summary>
        /// <returns></returns>
        public Control CreatePreviewControl()
        {
            // The preview is a plain TreeView. Its image lists are set before CopyProperties, and
            // the image index or key is set after it, only when a list is present.
            TreeView previewControl = new TreeView();

            // バックエンドが継承ではないので、個別にコピー
            previewControl.ImageList = ImageList?.BaseImageList;
            // A null state wrapper leaves the preview's StateImageList null.
            previewControl.StateImageList = StateImageList?.BaseImageList;

            // 自分自身のプロパティを、プレビューオブジェクトにコピー
            IgtControlUtility.CopyProperties(this, previewControl);

            // ImageListが割り当てられていなければ、ImageIndex/ImageKeyは「未選択」が確定している
            if (previewControl.ImageList != null)
            {
                // デフォルトのノードのイメージ
                if (ImageKeyIndex.Key == "")
                {
                    // An empty key means the image was chosen by index. For example, Key "" and
                    // Index 2 sets ImageIndex to 2; otherwise the key is applied and the index is
                    // ignored.
                    previewControl.ImageIndex = ImageKeyIndex.Index;
                }
                else
                {
                    // ImageKey returns ImageKeyIndex itself, so this is the same key tested above.
                    previewControl.ImageKey = ImageKey.Key;
                }

                // 選択中のノードのイメージ
                if (SelectedImageKeyIndex.Key == "")
                {
                    // Same rule for the selected image: an empty key applies the stored index.
                    previewControl.SelectedImageIndex = SelectedImageKeyIndex.Index;
                }
                else
                {
                    // A non-empty selected key is applied, and the stored index is ignored.
                    previewControl.SelectedImageKey = SelectedImageKeyIndex.Key;
                }
            }

            return previewControl;
        }

        /// <summary>
        /// IgtTreeNode[] → TreeNode[] 
        /// 
        /// プレビュー用のノードを再起的に生成するため、デザイン上のコントロールではなく、このクラスが持つ
        /// 静的メソッドとして実装
        /// </summary>
        /// <param name="nodes"></param>
        /// <param name="contextMenuStrips"></param>
        /// <returns></returns>
        public static TreeNode[] CreatePreviewTreeNodes(TreeNodeCollection nodes, ContextMenuStrip[] contextMenuStrips)
        {
            // The array is sized to the collection. An empty collection returns an empty array,
            // which ends the recursion at leaf nodes.
            TreeNode[] previewTreeNodes = new TreeNode[nodes.Count];
            for (int i = 0; i < previewTreeNodes.Length; i++)
            {
                // Every node must be an IgtTreeNode; a plain TreeNode here throws
                // InvalidCastException.
                IgtTreeNode node = (IgtTreeNode)nodes[i];

                // 派生元ノードの設計値をプレビューノードにコピー
                TreeNode previewTreeNode = node.CreatePreviewTreeNode(contextMenuStrips);

                // 子ノードの場合には、再帰的に呼び出して生成して、反映
                previewTreeNode.Nodes.AddRange(CreatePreviewTreeNodes(node.Nodes, contextMenuStrips));

                // Each preview node already holds its converted children when it is stored. For
                // example, a root with two leaf children gives a one-element array whose node has
                // two children, and each child came from a call that returned an empty array.
                previewTreeNodes[i] = previewTreeNode;
            }
            return previewTreeNodes;
        }
        #endregion


        /// <summary>
        ///  リソースをクリーンアップします。
        /// </summary>
        /// <param name="disposing">マネージドリソースが破棄される場合は true。破棄されない場合は false。</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                // The selection frame created in CreateLayoutControl is released with the control.
                // When disposing is false, only the base cleanup runs.
                SelectedFrame.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
