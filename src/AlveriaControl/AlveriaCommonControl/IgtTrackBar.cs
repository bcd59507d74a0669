/*
 * Wraps the WinForms TrackBar for the layout designer. Inherited properties are hidden behind
 * stored values. An instance built by CreateLayoutControl gets a DragControl and a SelectFrameForm
 * whose handles are set at once. WndProc first lets a per-instance DoubleClickSupporter consume
 * messages, then lets DragCtrl decide what reaches the base procedure. SetSelectFormDrag runs
 * again whenever Dock, AutoSize or Orientation changes. With AutoSize on, it sets only the handles
 * along the bar's long axis: left and right when horizontal, top and bottom when vertical.
 */
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Alveria.AlveriaControl.AlveriaComponent;
using Alveria.AlveriaControl.AlveriaMenu;
using Alveria.Properties;
using Alveria.AlveriaControl.DragModule;

namespace Alveria.AlveriaControl.AlveriaCommonControl
{
    /// <summary>
    /// 独自仕様の TrackBar コントロールです。
    /// </summary>
    public class IgtTrackBar : TrackBar, ILayoutControl, ILayoutContextMenuStrip, ILayoutToolTip
    {
        #region Public members

        /// <summary>WinForms の TrackBar コントロールの元になった TrackBar コントロールです。</summary>
        public static readonly IgtTrackBar SourceTrackBar = new IgtTrackBar();

        /// <summary>
        /// 処理設計に表示するためのToolTipコントロールハンドルとしてコントロールに設定するプロパティです。
        /// </summary>
        [Browsable(false)]
        public IgtToolTip BaseLayoutToolTip { get; set; } = null;

        /// <summary>
        /// 処理設計に表示するためのToolTipコントロールハンドルとしてコントロールに設定するプロパティです。
        /// </summary>
        public IgtToolTip LayoutToolTip
        {
            get { return BaseLayoutToolTip; }
            // The setter passes this control and the value to IgtToolTip.SetToolTipProperty. The
            // getter returns BaseLayoutToolTip.
            set { IgtToolTip.SetToolTipProperty(this, value); }
        }

        /// <summary>
        /// マウス ポインターをコントロールの上に配置したときに表示されるテキストです。
        /// </summary>
        [DefaultValue("")]
        [Description("マウス ポインターをコントロールの上に配置したときに表示されるテキストです。")]
        [Editor(typeof(AlveriaType.AlveriaString.StringTypeEditor), typeof(System.Drawing.Design.UITypeEditor))]
        public string ToolTipText { get; set; } = "";

        /// <summary>
        /// コンポーネントの有効状態を取得または設定する値を取得または設定するプロパティです。
        /// </summary>
        [DefaultValue(true)]
        public new bool Enabled { get; set; } = true;
        
        /// <summary>
        /// このコントロールがフォーカスを受け取っているときに、TABキーを押すとフォーカスが移動するかどうか設定するプロパティです。
        /// 兄弟コントロールだけでなく、コントロールの入れ子の階層を移動できる場合にTrueにすることをお勧めします。
        /// </summary>
        [Browsable(false)]
        public new bool BaseTabStop
        {
            // Reads and writes the real base.TabStop. The TabStop property below only stores a
            // value, and CreateLayoutControl sets this one to false.
            get { return base.TabStop; }
            set { base.TabStop = value; }
        }

        /// <summary>TABキーでこのコントロールにフォーカスを移動できるかどうかを設定するプロパティです。</summary>
        public new bool TabStop { get; set; } = true;

        /// <summary>
        /// コントロールが表示されるかどうかを設定するプロパティです。
        /// </summary>
        [DefaultValue(true)]
        public new bool Visible { get; set; } = true;

        /// <summary>マウス ポインターがコントロールの上にあるときに表示されるカーソルです。</summary>
        [DefaultValue(typeof(Cursor), "Default")]
        public new Cursor Cursor { get; set; } = Cursors.Default;

        #region Unimplemented properties

        /// <summary>データ バインディング。</summary>
        [Browsable(false)]
        public new ControlBindingsCollection DataBindings { get; set; }

        /// <summary>追加情報。</summary>
        [Browsable(false)]
        public new object Tag { get; set; }

        /// <summary>検証コードが現在のコントロールに対して実行されるかどうかを指定する値を取得または設定するプロパティです。</summary>
        [Browsable(false)]
        public new bool CausesValidation { get; set; }

        /// <summary>スクリーンリーダーが使用するこのコントロールの説明を取得または設定するプロパティです。</summary>
        [Browsable(false)]
        public new string AccessibleDescription { get; set; }

        /// <summary>スクリーンリーダーが使用するこのコントロールの名前を取得または設定するプロパティです。</summary>
        [Browsable(false)]
        public new string AccessibleName { get; set; }

        /// <summary>スクリーンリーダーのクライアントに報告する役割を取得または設定するプロパティです。</summary>
        [Browsable(false)]
        public new AccessibleRole AccessibleRole { get; set; }

        /// <summary>
        /// ユーザーがドラッグ アンド ドロップ操作でコントロールへデータをドラッグできるかどうかを示す値を取得または設定するプロパティです。
        /// </summary>
        [Browsable(false)]
        public new bool AllowDrop { get; set; }

        /// <summary>ショートカットメニューの定義に WinForm の ContextMenuStrip コンポーネントを参照するための ContextMenuStrip プロパティです。</summary>
        [Browsable(false)]
        public new ContextMenuStrip ContextMenuStrip { get; set; }

        /// <summary>コンテキストメニューの定義に IgtContextMenuStrip コンポーネントを参照するための ContextMenuStrip プロパティです。</summary>
        [Browsable(false)]
        public IgtContextMenuStrip BaseLayoutContextMenuStrip { get; set; }

        /// <summary>
        /// コンテキストメニューの定義に IgtContextMenuStrip コンポーネントを参照するための ContextMenuStrip プロパティです。
        /// </summary>
        public IgtContextMenuStrip LayoutContextMenuStrip
        {
            get { return BaseLayoutContextMenuStrip; }
            // Writes go through IgtContextMenuStrip.SetContextMenuStripProperty, and reads come
            // from BaseLayoutContextMenuStrip.
            set { IgtContextMenuStrip.SetContextMenuStripProperty(this, value); }
        }

        /// <summary>
        /// コントロールの外側の余白を示す Margin プロパティです。
        /// 不使用プロパティなので非表示設定。
        /// </summary>
        [Browsable(false)]
        public new Padding Margin { get; set; }

        #endregion

        #endregion

        #region Implement ILayoutControl

        /// <summary>
        /// 処理設計での表示に使用するアイコンのイメージのプロパティです。
        /// </summary>
        [Browsable(false)]
        public Image IconImage => Resources.TrackBar;

        /// <summary>
        /// ComponentTreeViewに表示される型の文字列のプロパティです。
        /// </summary>
        [Browsable(false)]
        public string TypeName => "TrackBar";

        /// <summary>コントロールのレイアウト設計上の Visible プロパティです。</summary>
        [Browsable(false)]
        public bool LayoutVisible
        {
            get { return _LayoutVisible; }
            set
            {
                _LayoutVisible = value;

                // Unlike the stored Visible property, LayoutVisible also changes the real window's
                // visibility.
                base.Visible = value;
            }
        }

        /// <summary>選択されているかどうかを取得/設定するプロパティです。</summary>
        [Browsable(false)]
        public bool IsSelected
        {
            // Selection is the visibility of SelectedFrame, which only CreateLayoutControl
            // assigns.
            get { return SelectedFrame.Visible; }
            set { SelectedFrame.Visible = value; }
        }

        /// <summary>現在選択されているかどうかを記憶しておくフレーム。</summary>
        [Browsable(false)]
        public SelectFrameForm SelectedFrame { get; private set; }

        #endregion

        #region Override control events

        /// <summary>ウィンドウプロシージャです。</summary>
        /// <param name="m">メッセージ。</param>
        protected override void WndProc(ref Message m)
        {
            // When CheckDoubleClick returns true, the message is dropped here and reaches neither
            // DragCtrl nor the base procedure. Any other message reaches the base procedure only
            // if DragCtrl.CheckWndProc returns true.
            if (!DoubleClickSupport.CheckDoubleClick(m))
            {
                // プロシージャの転送
                if (DragCtrl.CheckWndProc(ref m))
                    base.WndProc(ref m);
            }
        }

        #endregion

        #region Implement ILayoutControl
        /// <summary>
        /// 生成対象となる .NET Framework オブジェクトを返します。
        /// </summary>
        /// <returns>生成対象となった .NET Framework オブジェクト。</returns>
        public ILayoutControl CreateLayoutControl()
        {
            // The initializer runs before DragCtrl and SelectedFrame exist, so it must not set
            // Dock, AutoSize or Orientation, whose setters use them.
            var ctrl = new IgtTrackBar
                       {
                           BaseTabStop = false,
                           MaximumSize = new Size(),
                           MinimumSize = new Size()
                       };

            #region Initialize Layout parameter. ここでは必要な分だけ書く

            ctrl.DragCtrl = new DragControl(ctrl);
            ctrl.SelectedFrame = new SelectFrameForm(ctrl);
            // Called at once using the base control's AutoSize, Orientation and Dock. With the
            // TrackBar defaults of AutoSize true, Horizontal and Dock None, both side handles are
            // enabled.
            ctrl.SetSelectFormDrag();

            #endregion

            return ctrl;
        }

        /// <summary>処理設計時の時の固有初期値設定を行います。</summary>
        public void InitLayoutParam()
        {
        }

        /// <summary>
        /// プレビュー用のControlを生成して返します。
        /// </summary>
        /// <returns>生成されたプレビュー用のコントロール。</returns>
        public Control CreatePreviewControl()
        {
            var ctrl = new TrackBar();
            // The preview is a plain TrackBar with only the general properties copied.
            IgtControlUtility.CopyProperties(this, ctrl);
            return ctrl;
        }
        #endregion

        /// <summary>リソースを破棄する。</summary>
        /// <param name="disposing">マネージ リソースを破棄する場合は true。破棄しない場合は false。</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                // SelectedFrame is a separate form tied to this control, so it is disposed with
                // it. This requires CreateLayoutControl to have assigned it.
                SelectedFrame.Dispose();
            }

            base.Dispose(disposing);
        }

        #region Hidden WinForm properties

        private bool _LayoutVisible = true;

        /// <summary>
        /// Each track bar gets its own DoubleClickSupporter, which is consulted before anything
        /// else in WndProc.
        /// </summary>
        private readonly DoubleClickSupporter DoubleClickSupport = new DoubleClickSupporter();

        /// <summary>
        /// Assigned only in CreateLayoutControl. WndProc and the Dock setter dereference it.
        /// </summary>
        private DragControl DragCtrl;

        /// <summary>コントロールの Dock プロパティです。</summary>
        public new DockStyle Dock
        {
            get { return base.Dock; }
            set
            {
                // The base value is set first so that SetSelectFormDrag reads the new Dock.
                base.Dock = value;
                // Dragging is allowed only for DockStyle.None.
                DragCtrl.CanDrag = value == DockStyle.None;
                SetSelectFormDrag();
            }
        }

        /// <summary>コントロールの AutoSize プロパティです。</summary>
        public new bool AutoSize
        {
            get { return base.AutoSize; }
            set
            {
                // SetSelectFormDrag branches on AutoSize, so base is updated first.
                base.AutoSize = value;
                SetSelectFormDrag();
            }
        }

        /// <summary>コントロールの maximumSize プロパティです。</summary>
        [DefaultValue(typeof(Size), "0, 0")]
        public new Size MaximumSize
        {
            get { return _MaximumSize; }
            set
            {
                // The base control receives the converted size, while the out value becomes what
                // the getter reports. The stored minimum is then adjusted by reference against it.
                base.MaximumSize = IgtControlUtility.ConvertMaximumSize(value, out var ms);
                _MaximumSize = ms;
                IgtControlUtility.ResetMinimumSize(_MaximumSize, ref _MinimumSize);
            }
        }

        /// <summary>コントロールの MinimumSize プロパティです。</summary>
        [DefaultValue(typeof(Size), "0, 0")]
        public new Size MinimumSize
        {
            get { return _MinimumSize; }
            set
            {
                // Mirror of the MaximumSize setter: base gets the converted minimum, the out value
                // is kept, and _MaximumSize is adjusted against it.
                base.MinimumSize = IgtControlUtility.ConvertMinimumSize(value, out var ms);
                _MinimumSize = ms;
                IgtControlUtility.ResetMaximumSize(_MinimumSize, ref _MaximumSize);
            }
        }

        /// <summary>コントロールの向きを示す Orientation プロパティです。</summary>
        public new Orientation Orientation
        {
            get { return base.Orientation; }
            set
            {
                // Orientation decides which axis gets the handles, so the frame is refreshed after
                // base changes.
                base.Orientation = value;
                SetSelectFormDrag();
            }
        }

        private Size _MaximumSize;

        private Size _MinimumSize;

        /// <summary>DockプロパティとAnchorプロパティ変更時の親コントロールSelectForm上の移動制限を変更する。</summary>
        private void SetSelectFormDrag()
        {
            SelectedFrame.ShowDragBox(false);
            // With AutoSize on, only the pair of handles on the current axis is assigned, and the
            // other pair keeps its earlier values. A handle is enabled when the control is
            // undocked or docked to the opposite edge. For example, Vertical with Dock Top gives
            // TopCenter false and BottomCenter true.
            if (AutoSize)
            {
                if (Orientation == Orientation.Horizontal)
                {
                    SelectedFrame.IsEnabledMiddleLeft = Dock == DockStyle.None || Dock == DockStyle.Right;
                    SelectedFrame.IsEnabledMiddleRight = Dock == DockStyle.None || Dock == DockStyle.Left;
                }
                else
                {
                    SelectedFrame.IsEnabledTopCenter = Dock == DockStyle.None || Dock == DockStyle.Bottom;
                    SelectedFrame.IsEnabledBottomCenter = Dock == DockStyle.None || Dock == DockStyle.Top;
                }
            }
            else
            {
                // Without AutoSize, IgtControlUtility.SetSelectFrameForDock configures the frame
                // from this control's current state.
                IgtControlUtility.SetSelectFrameForDock(this);
            }
        }
        #endregion
    }
}
