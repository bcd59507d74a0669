/*
 * Wraps the WinForms TextBox as a control that a layout builder can place, select, drag and
 * resize, and later turn into a plain TextBox preview. CreateLayoutControl builds a working layout
 * instance in a fixed order. It attaches a DragControl, switches off the real tab stop, resets
 * both size limits, creates the SelectFrameForm and then decides which frame edges can be dragged.
 * Many inherited properties are re-declared with new and either hidden or kept as plain stored
 * values, so designer edits to them are recorded here rather than applied to the live control.
 * Changing Dock or Multiline reconfigures the selection frame, and that step needs SelectedFrame
 * to exist.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace Alveria.AlveriaControl.AlveriaCommonControl
{
    public class IgtTextBox : TextBox, ILayoutControl, ILayout, AlveriaMenu.ILayoutContextMenuStrip, ILayoutToolTip
    {
        // デザイン渡し用のサンプル
        public static readonly IgtTextBox SourceTextBox = new IgtTextBox();


        /// <summary>
        /// These two fields are what the MaximumSize and MinimumSize getters report. They hold the
        /// out values of the conversion helpers, which need not equal the sizes applied to the base
        /// control. Each setter also hands the other field to a helper by reference.
        /// </summary>
        private Size _MaximumSize;
        private Size _MinimumSize;


        /// <summary>
        /// Drag controller for this instance, set only in CreateLayoutControl. WndProc hands it
        /// every window message first and passes the message on to the base TextBox only when
        /// CheckWndProc returns true. The Dock setter writes its CanDrag flag.
        /// </summary>
        private DragModule.DragControl DragCtrl;

        /// <summary>
        /// 自動入力に使用するカスタムの文字列のコレクションを取得します。
        /// </summary>
        [
        MergableProperty(false),
        Editor(typeof(AlveriaType.AlveriaString.StringArrayTypeEditor), typeof(System.Drawing.Design.UITypeEditor))
        ]
        public new AutoCompleteStringCollection AutoCompleteCustomSource
        {
            // There is no setter, so the collection can only be changed through the base instance
            // returned here.
            get { return base.AutoCompleteCustomSource; }
        }
        private bool ShouldSerializeAutoCompleteCustomSource()
        {
            // The designer writes the collection only when it holds at least one entry, so an
            // empty collection produces no generated code.
            return 0 < AutoCompleteCustomSource.Count;
        }

        #region [AlveriaControl.LayoutComponent.ILayoutToolTip]実装
        /// <summary>
        /// 継承元の ToolTipコントロール です。このプロパティは外部に公開しないでください。
        /// </summary>
        [Browsable(false)]
        public AlveriaComponent.IgtToolTip BaseLayoutToolTip { get; set; }

        /// <summary>
        /// レイアウトビルダー 画面上に表示される ToolTipコントロール を保持します。
        /// </summary>
        public AlveriaComponent.IgtToolTip LayoutToolTip
        {
            get
            {
                return BaseLayoutToolTip;
            }
            set
            {
                // The getter reads BaseLayoutToolTip, which this setter never assigns itself. The
                // value goes to the static helper together with this control, so what
                // BaseLayoutToolTip ends up holding is decided by SetToolTipProperty.
                AlveriaComponent.IgtToolTip.SetToolTipProperty(this, value);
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
        /// 継承元の ENTER キーを新しい段落を作ろうとして使用できるかどうか を示す値 です。このプロパティは外部に公開しないでください。
        /// </summary>
        [Browsable(false)]
        public new bool AcceptsReturn { get; set; }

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
                // As with the tool tip, the getter reads BaseLayoutContextMenuStrip, and the value
                // reaches it only through the static helper called with this control.
                AlveriaMenu.IgtContextMenuStrip.SetContextMenuStripProperty(this, value);
            }
        }
        #endregion
        /// <summary>
        /// 編集を複数行で行うかどうかを示す値を取得または設定します。
        /// </summary>
        public new bool Multiline
        {
            get { return base.Multiline; }
            set
            {
                base.Multiline = value;
                // Single-line and multiline boxes use different frame handles, so the frame is
                // reconfigured after the base value changes. The single-line branch reads
                // SelectedFrame, so that frame must already exist.
                SetSelectFormDrag();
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
            // Reaches the real TabStop of the base control, because the TabStop property declared
            // below is only a stored value. CreateLayoutControl uses this property to take the
            // layout control out of tab order.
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
                // Dragging is allowed only while undocked: CanDrag is true for DockStyle.None and
                // false for Left, Right, Top, Bottom and Fill.
                base.Dock = value;

                // レイアウト時にドラッグ無効
                DragCtrl.CanDrag = (value == DockStyle.None);

                // SetSelectFormDrag leaves a multiline box to the shared IgtControlUtility frame
                // setup. For a single-line box it hides the drag box and keeps only the
                // middle-left and middle-right handles. The left handle is enabled for None or
                // Right, and the right handle for None or Left. So Dock = Left turns the left
                // handle off and keeps the right one, Dock = Right does the reverse, and Top,
                // Bottom or Fill turn both off.
                SetSelectFormDrag();
            }
        }

        // DOCK状態により、一部枠線を非表示にする
        private void SetSelectFormDrag()
        {
            // 単一行か複数行か
            if (Multiline)
            {
                // 複数行可能ならば標準のフレーム設定
                IgtControlUtility.SetSelectFrameForDock(this);
            }
            else
            {
                // 単一行ならば
                SelectedFrame.ShowDragBox(false);
                // 幅だけ変更、フレーム終端のみ幅が変更可能
                // なしに設定、左にドッキング時、フレーム左線を無効に
                SelectedFrame.IsEnabledMiddleLeft = (Dock == DockStyle.None || Dock == DockStyle.Right);
                // なしに設定、右にドッキング時、フレーム右線を無効に
                SelectedFrame.IsEnabledMiddleRight = (Dock == DockStyle.None || Dock == DockStyle.Left);
            }
        }


        #region グリッド上のみの調整用

        /// <summary>
        /// 親コントロール内で一意な名前、任意の値です。
        /// </summary>
        string ILayout.Name
        {
            // Explicit ILayout member that maps straight onto Control.Name, so the layout name and
            // the control name are one value.
            get { return this.Name; }
            set { this.Name = value; }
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
                // The converter returns the size to apply to the base control and, through the out
                // parameter, the size kept for the getter and the designer. The two need not be
                // the same.
                base.MaximumSize = IgtControlUtility.ConvertMaximumSize(value, out size);

                _MaximumSize = size;
                // The new maximum is stored first, then the minimum is passed by reference so the
                // helper can bring _MinimumSize into line with it.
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
                // Mirror of the maximum setter: the minimum is stored first, then the helper may
                // adjust _MaximumSize through the ref parameter.
                IgtControlUtility.ResetMaximumSize(_MinimumSize, ref _MaximumSize);
            }
        }

        /// <summary>
        /// テキスト ボックスの行数を取得します。
        /// </summary>
        [
        Browsable(false)
        ]
        public new String[] Lines
        {
            // Read-only and hidden, so the designer neither shows nor writes the lines through
            // this property.
            get { return base.Lines; }
        }

        /// <summary>
        /// コントロールの有効状態を示す値を取得または設定します。
        /// </summary>
        [
        DefaultValue(true)
        ]
        public new bool Enabled { get; set; } = true;

        /// <summary>
        /// コンテキスト メニューで定義されているショートカットを使用できるかどうかを示す値を取得または設定します。
        /// </summary>
        public new bool ShortcutsEnabled { get; set; } = true;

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
        DefaultValue(typeof(System.Windows.Forms.Cursor), "IBeam")
        ]
        public new System.Windows.Forms.Cursor Cursor { get; set; } = Cursors.IBeam;

        #endregion


        #region [AlveriaControl.LayoutComponent.ILayout]実装

        /// <summary>
        /// 画像を取得します。(プロパティウィンドウのプロパティの左側に表示)
        /// </summary>
        [
        Browsable(false)
        ]
        public Image IconImage { get { return Properties.Resources.TextBox; } }

        /// <summary>
        /// 型を取得します。(プロパティウィンドウのプロパティの右側に表示)
        /// </summary>
        [
        Browsable(false)
        ]
        public string TypeName { get { return "TextBox"; } }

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
                // This is the value that actually shows or hides the control in the builder. The
                // Visible property declared above is only stored and never reaches base.Visible.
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
            // Selection has no field of its own; it is the visibility of the selection frame, so
            // SelectedFrame must be set before IsSelected is read or written.
            get { return SelectedFrame.Visible; }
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
        /// The base control's shortcut handling is switched off here. The ShortcutsEnabled property
        /// declared above keeps its own stored value, true by default, which does not reach the
        /// base control.
        /// </summary>
        public IgtTextBox()
        {
            // 通常は、ショートカットはフォーカスを持ったMDIに流れる
            // MDIではなくコントロール自体がショートカットをハンドルしたい場合に true で利用する
            base.ShortcutsEnabled = false;
        }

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
            // Configures a fresh instance rather than this one. Only instances built here get
            // DragCtrl and SelectedFrame set.
            IgtTextBox newControl = new IgtTextBox();

            // DragCtrl is attached first because WndProc hands every message to it and the Dock
            // setter writes its CanDrag flag.
            newControl.DragCtrl = new DragModule.DragControl(newControl);
            // 単一行なのに、ここで[SelectFrame]の初期化で、幅高さの保持位置を設定するので、設定を上書き
            newControl.BaseTabStop = false;
            // Both limits go through the new setters, so the fields and the base control both
            // start from the DefaultValue of 0, 0.
            newControl.MaximumSize = new Size(0, 0);
            newControl.MinimumSize = new Size(0, 0);

            // The frame is created after the size limits are reset and before SetSelectFormDrag,
            // which reads SelectedFrame in its single-line branch.
            newControl.SelectedFrame = new DragModule.SelectFrameForm(newControl);

            // A new TextBox is single-line and undocked, so this hides the drag box and enables
            // both the middle-left and middle-right handles.
            newControl.SetSelectFormDrag();

            return newControl;
        }

        /// <summary>
        /// コントロールが作成されたときにレイアウトビルダー で指定する初期値を指定します。
        /// </summary>
        public void InitLayoutParam()
        {
        }

        /// <summary>
        /// プレビュー生成
        /// </summary>
        /// <returns></returns>
        public Control CreatePreviewControl()
        {
            // The preview is a plain TextBox, so it carries none of the layout wiring; its
            // settings come only from CopyProperties.
            TextBox previewControl = new TextBox();

            // 自分自身のプロパティを、プレビューオブジェクトにコピー
            IgtControlUtility.CopyProperties(this, previewControl);

            return previewControl;
        }
        #endregion


        /// <summary>
        ///  リソースをクリーンアップします。
        /// </summary>
        /// <param name="disposing">マネージドリソースが破棄される場合は true。破棄されない場合は false。</param>
        protected override void Dispose(bool disposing)
        {
            // The selection frame created in CreateLayoutControl is released together with the
            // control. When disposing is false, only the base cleanup runs.
            if (disposing)
            {
                SelectedFrame.Dispose();
            }
            base.Dispose(disposing);
        }

    }
}
