/*
 * Wraps a ProgressBar as a control that is placed and edited on a layout design surface. Many
 * inherited properties are redeclared as plain stored values, so a value set through this type is
 * recorded for the layout and the underlying bar is left unchanged. Dock, the size limits,
 * BaseTabStop and LayoutVisible are among those that do write through to the base control.
 * CreateLayoutControl gives a new instance its DragControl and SelectFrameForm. WndProc, the Dock
 * setter, IsSelected and Dispose all dereference those two, so working instances come from that
 * method rather than from the bare constructor. Each window message passes a double-click filter
 * and then the drag handler before it can reach the ProgressBar.
 */
using Alveria.AlveriaControl.DragModule;
using Alveria.AlveriaControl.AlveriaComponent;
using Alveria.AlveriaControl.AlveriaMenu;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Design;
using System.Windows.Forms;
using Alveria.AlveriaControl.AlveriaType.AlveriaString;

namespace Alveria.AlveriaControl.AlveriaCommonControl
{
    /// <summary>
    /// 進行状況バー
    /// </summary>
    public class IgtProgressBar : ProgressBar, ILayoutControl, ILayoutContextMenuStrip, ILayoutToolTip
    {
        /// <summary>
        /// SourceProgressBarオブジェクトを返す
        /// </summary>
        public static readonly IgtProgressBar SourceProgressBar = new IgtProgressBar();

        /// <summary>
        /// These hold the size limits as the layout sees them, and the getters return these fields
        /// rather than the base values, which receive converted sizes. Both start at (0, 0), which
        /// matches the DefaultValue attributes and the values CreateLayoutControl sets.
        /// </summary>
        private Size _MaximumSize;
        private Size _MinimumSize;

        /// <summary>
        /// Backing field for LayoutVisible. It starts true so that a new control is shown on the
        /// design surface, whatever the stored Visible value is.
        /// </summary>
        private bool _LayoutVisible = true;

        /// <summary> ドラッグコントロールデリゲートオブジェクト </summary>
        private DragControl DragCtrl;

        /// <summary> ダブルクリック対応サポートオブジェクト </summary>
        private readonly DoubleClickSupporter DoubleClickSupport = new DoubleClickSupporter(); // 新規にインスタンス化する

        #region ILayout

        [Browsable(false)]
        public IgtToolTip BaseLayoutToolTip { get; set; }

        /// <summary>
        /// レイアウトコントロール上でのコントロールツールチップ。
        /// </summary>
        public IgtToolTip LayoutToolTip
        {
            get
            {
                return BaseLayoutToolTip;
            }
            set
            {
                // Assignment goes through IgtToolTip.SetToolTipProperty with this control rather
                // than straight into BaseLayoutToolTip, which is what the getter returns.
                IgtToolTip.SetToolTipProperty(this, value);
            }
        }

        /// <summary>
        /// These inherited members are redeclared as auto-properties and hidden from the property
        /// grid. A value assigned through this type is kept here, and the Control member of the
        /// same name keeps its own value.
        /// </summary>
        [Browsable(false)]
        public ControlBindingsCollection DataBindings { get; set; }

        [Browsable(false)]
        public object Tag { get; set; }

        [Browsable(false)]
        public bool CausesValidation { get; set; }

        [Browsable(false)]
        public string AccessibleDescription { get; set; }

        [Browsable(false)]
        public string AccessibleName { get; set; }

        [Browsable(false)]
        public AccessibleRole AccessibleRole { get; set; }

        [Browsable(false)]
        public bool AllowDrop { get; set; }

        [Browsable(false)]
        public ContextMenuStrip ContextMenuStrip { get; set; }

        [Browsable(false)]
        public IgtContextMenuStrip BaseLayoutContextMenuStrip { get; set; }

        /// <summary>
        /// レイアウト設計時のIgtContextMenuStrip
        /// </summary>
        public IgtContextMenuStrip LayoutContextMenuStrip
        {
            get
            {
                return BaseLayoutContextMenuStrip;
            }
            set
            {
                // As with LayoutToolTip, assignment is delegated to
                // IgtContextMenuStrip.SetContextMenuStripProperty, while the getter returns
                // BaseLayoutContextMenuStrip.
                IgtContextMenuStrip.SetContextMenuStripProperty(this, value);
            }
        }

        /// <summary>
        /// Hides ProgressBar.Step, so a value stored here leaves the bar's own step unchanged.
        /// </summary>
        [Browsable(false)]
        public int Step { get; set; }

        /// <summary>
        /// This is the real tab-stop flag of the underlying control, separate from the stored
        /// TabStop below. CreateLayoutControl sets it to false.
        /// </summary>
        [Browsable(false)]
        public new bool BaseTabStop
        {
            get
            {
                return base.TabStop;
            }
            set
            {
                base.TabStop = value;
            }
        }

        public new DockStyle Dock
        {
            get
            {
                return base.Dock;
            }
            set
            {
                base.Dock = value;
                // A docked control's position comes from its parent edge, so dragging is allowed
                // only with DockStyle.None. For example, Dock = Top turns CanDrag off and setting
                // None turns it back on. DragCtrl must already exist.
                DragCtrl.CanDrag = (value == DockStyle.None);
                // Recomputes the selection frame's handles for the new dock setting.
                IgtControlUtility.SetSelectFrameForDock(this);
            }
        }

        [Browsable(false)]
        public Padding Margin { get; set; }

        [DefaultValue(typeof(Size), "0, 0")]
        public new Size MaximumSize
        {
            get
            {
                return _MaximumSize;
            }
            set
            {
                Size max;
                // The base control receives the converted size, while the out value is what the
                // getter reports, so the two can differ.
                base.MaximumSize = IgtControlUtility.ConvertMaximumSize(value, out max);
                _MaximumSize = max;
                // _MinimumSize is passed by ref so the utility can adjust the stored minimum
                // against the new maximum. The MinimumSize setter does the mirror step.
                IgtControlUtility.ResetMinimumSize(_MaximumSize, ref _MinimumSize);
            }
        }

        [DefaultValue(typeof(Size), "0, 0")]
        public new Size MinimumSize
        {
            get
            {
                return _MinimumSize;
            }
            set
            {
                Size min;
                base.MinimumSize = IgtControlUtility.ConvertMinimumSize(value, out min);
                _MinimumSize = min;
                IgtControlUtility.ResetMaximumSize(_MinimumSize, ref _MaximumSize);
            }
        }

        /// <summary>
        /// The colours are stored only, so assigning them here does not change how the bar is
        /// drawn.
        /// </summary>
        [Browsable(false)]
        public new Color BackColor { get; set; }

        [Browsable(false)]
        public new Color ForeColor { get; set; }

        /// <summary>
        /// IconImage and TypeName identify the control kind to the layout tools, using a fixed
        /// resource icon and the literal "ProgressBar".
        /// </summary>
        [Browsable(false)]
        public Image IconImage
        {
            get
            {
                return Properties.Resources.ProgressBar;
            }
        }

        [Browsable(false)]
        public string TypeName
        {
            get
            {
                return "ProgressBar";
            }
        }

        [Description("マウス ポインターをコントロールの上に配置したときに表示されるテキストです。")]
        [DefaultValue("")]
        [Editor(typeof(StringTypeEditor), typeof(UITypeEditor))]
        public string ToolTipText { get; set; } = "";

        /// <summary>
        /// Enabled, TabStop, Visible and Cursor are stored values with the defaults true, true,
        /// true and Default. Assigning them does not touch the base control's own state.
        /// </summary>
        [DefaultValue(true)]
        public new bool Enabled { get; set; } = true;

        public new bool TabStop { get; set; } = true;

        [DefaultValue(true)]
        public new bool Visible { get; set; } = true;

        [DefaultValue(typeof(Cursor), "Default")]
        public new Cursor Cursor { get; set; } = Cursors.Default;

        [Browsable(false)]
        public bool LayoutVisible
        {
            get
            {
                return _LayoutVisible;
            }
            set
            {
                // Unlike Visible, this writes through to base.Visible, so it is what actually
                // shows or hides the control on the design surface.
                _LayoutVisible = value;
                base.Visible = value;
            }
        }

        [Browsable(false)]
        public bool IsSelected
        {
            get
            {
                // Selection state is the visibility of the selection frame. SelectedFrame is null
                // until CreateLayoutControl assigns it.
                return SelectedFrame.Visible;
            }
            set
            {
                SelectedFrame.Visible = value;
            }
        }

        [Browsable(false)]
        public SelectFrameForm SelectedFrame { get; private set; }
        #endregion

        #region コンストラクタ
        public IgtProgressBar() : base()
        {
        }
        #endregion

        #region ウィンドウプロシージャ
        protected override void WndProc(ref Message m)
        {
            // A message recognised as part of a double click is dropped entirely and reaches
            // neither the drag handler nor the ProgressBar.
            if (DoubleClickSupport.CheckDoubleClick(m))
            {
                // 離した時に生成されるWM_LBUTTONUPメッセージは実行しない。
                // これを実行すると、通常モードに切り替わった時に、実行時モードチェックの
                // 影響で、ダグの終了処理が行われない為。
                return;
            }

            // ドラッグコントロールウィンドウプロシージャチェック
            if (DragCtrl.CheckWndProc(ref m))
            {
                // Only messages the drag handler lets through reach the ProgressBar, and the rest
                // are consumed by the drag logic. Because the message is passed by ref, the
                // handler may change it first.
                base.WndProc(ref m);
            }
        }
        #endregion

        #region ILayoutControlの実装

        /// <summary>
        /// インスタンスを作成する。
        /// </summary>
        /// <returns>コントロールのインスタンスを返す。</returns>
        public ILayoutControl CreateLayoutControl()
        {
            // A fresh instance is built regardless of this instance's state. BaseTabStop = false
            // keeps it out of the tab order, and both size limits start at (0, 0).
            IgtProgressBar ctrl = new IgtProgressBar() { BaseTabStop = false, MaximumSize = new Size(0, 0), MinimumSize = new Size(0, 0) };
            // The drag handler and selection frame are bound to the new control, not to this one.
            // They are assigned after the initializer, whose setters do not use them.
            ctrl.DragCtrl = new DragControl(ctrl);
            ctrl.SelectedFrame = new SelectFrameForm(ctrl);
            return ctrl;
        }

        /// <summary>
        /// 初期化する。
        /// </summary>
        public void InitLayoutParam()
        {
        }

        /// <summary>
        /// プレビュー用のコントロールを作成する。
        /// </summary>
        public Control CreatePreviewControl()
        {
            //コントロールを作る
            ProgressBar ctrl = new ProgressBar();

            //コントロールを設定する
            IgtControlUtility.CopyProperties(this, ctrl);

            // Returns a plain ProgressBar, so the preview carries the copied values but none of
            // the layout overrides, drag handling or selection frame.
            return ctrl;
        }
        #endregion

        #region 終了処理
        /// <summary>
        /// リソースを解放する
        /// </summary>
        /// <param name="disposing"></param>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                // The selection frame is created per instance and is released here only on
                // explicit disposal. When disposing is false it is not touched.
                SelectedFrame.Dispose();
            }

            base.Dispose(disposing);
        }
        #endregion
    }
}
