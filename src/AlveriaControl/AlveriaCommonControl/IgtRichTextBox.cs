/*
 * Wraps a RichTextBox for placement and editing on a layout design surface. Many properties are
 * stored-only redeclarations that do not affect the underlying box. Dock, Multiline, the size
 * limits, BaseTabStop and LayoutVisible write through to it. CreateLayoutControl attaches a
 * DragControl and a SelectFrameForm to a new instance and immediately runs SetSelectFormDrag, so
 * the selection handles match its starting state. After that, each change to Multiline or Dock
 * runs SetSelectFormDrag again. WndProc hands every message to the drag handler first and forwards
 * only those it lets through.
 */
using Alveria.AlveriaControl.DragModule;
using Alveria.AlveriaControl.AlveriaComponent;
using Alveria.AlveriaControl.AlveriaMenu;
using Alveria.AlveriaControl.AlveriaType.AlveriaString;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Design;
using System.Windows.Forms;

namespace Alveria.AlveriaControl.AlveriaCommonControl
{
    /// <summary>
    /// テキストボックス
    /// </summary>
    public class IgtRichTextBox : RichTextBox, ILayoutControl, ILayoutContextMenuStrip, ILayoutToolTip
    {
        /// <summary>
        /// SourceRichTextBoxオブジェクトを返す
        /// </summary>
        public static readonly IgtRichTextBox SourceRichTextBox = new IgtRichTextBox();

        /// <summary>
        /// These are the size limits the getters report, while the base control receives converted
        /// values.
        /// </summary>
        private Size _MaximumSize;
        private Size _MinimumSize;

        /// <summary>
        /// Backing field for LayoutVisible. It starts true so that a new control is shown.
        /// </summary>
        private bool _LayoutVisible = true;
        
        #region ドラッグ
        /// <summary> ドラッグコントロールデリゲートオブジェクト </summary>
        private DragControl DragCtrl;
        #endregion ドラッグ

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
                // Assignment is delegated to IgtToolTip.SetToolTipProperty with this control, and
                // the getter returns BaseLayoutToolTip.
                IgtToolTip.SetToolTipProperty(this, value);
            }
        }

        /// <summary>
        /// These are redeclared auto-properties hidden from the property grid, so values set
        /// through this type do not reach the inherited RichTextBox members.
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
        public bool AutoWordSelection { get; set; }

        [Browsable(false)]
        public int BulletIndent { get; set; }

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
                // Assignment is delegated to IgtContextMenuStrip.SetContextMenuStripProperty, and
                // the getter returns BaseLayoutContextMenuStrip.
                IgtContextMenuStrip.SetContextMenuStripProperty(this, value);
            }
        }

        /// <summary>
        /// This one stays visible in the property grid, but a value stored here does not change the
        /// base control's own setting.
        /// </summary>
        public bool EnableAutoDragDrop { get; set; }

        public new bool Multiline
        {
            get
            {
                return base.Multiline;
            }
            set
            {
                base.Multiline = value;
                // Switching between single-line and multiline changes which resize handles apply,
                // so the frame is recomputed. This needs SelectedFrame to exist.
                SetSelectFormDrag();
            }
        }

        [Browsable(false)]
        public bool ShowSelectionMargin { get; set; }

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
                // Dragging is allowed only with DockStyle.None, because a docked control's
                // position follows its parent edge.
                DragCtrl.CanDrag = (value == DockStyle.None);
                SetSelectFormDrag();
            }
        }

        private void SetSelectFormDrag()
        {
            // For a single-line box the drag boxes are hidden, and only the middle-left and
            // middle-right handles can be enabled, each only when docking leaves that edge free.
            if (!Multiline)
            {
                SelectedFrame.ShowDragBox(false);
                // With Dock Right the left handle is on and the right handle off. Dock Left is the
                // reverse. Top, Bottom and Fill turn both off, and None turns both on.
                SelectedFrame.IsEnabledMiddleLeft = (Dock == DockStyle.None || Dock == DockStyle.Right);
                SelectedFrame.IsEnabledMiddleRight = (Dock == DockStyle.None || Dock == DockStyle.Left);
                return;
            }
            // A multiline box uses the general dock-based handle settings.
            IgtControlUtility.SetSelectFrameForDock(this);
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
                // The base control gets the converted size, and the field keeps the out value that
                // the getter reports.
                base.MaximumSize = IgtControlUtility.ConvertMaximumSize(value, out max);
                _MaximumSize = max;
                // The stored minimum is passed by ref so it can be adjusted against the new
                // maximum. MinimumSize's setter mirrors this.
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
        /// Redeclared with only a getter, so through this type the lines can be read but not
        /// assigned. It returns the base control's lines.
        /// </summary>
        [Browsable(false)]
        public new string[] Lines
        {
            get
            {
                return base.Lines;
            }
        }

        [Browsable(false)]
        public Image IconImage
        {
            get
            {
                // IconImage and TypeName identify the control kind to the layout tools, using a
                // fixed resource icon and the literal "RichTextBox".
                return Properties.Resources.RichTextBox;
            }
        }

        [Browsable(false)]
        public string TypeName
        {
            get
            {
                return "RichTextBox";
            }
        }

        [Description("マウス ポインターをコントロールの上に配置したときに表示されるテキストです。")]
        [DefaultValue("")]
        [Editor(typeof(StringTypeEditor), typeof(UITypeEditor))]
        public string ToolTipText { get; set; } = "";

        /// <summary>
        /// Enabled, ShortcutsEnabled, TabStop, Visible and Cursor are stored values whose defaults
        /// are shown. Assigning them does not touch the base control.
        /// </summary>
        [DefaultValue(true)]
        public new bool Enabled { get; set; } = true;

        public new bool ShortcutsEnabled { get; set; } = true;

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
                _LayoutVisible = value;
                // Unlike Visible, this writes through to base.Visible, so it is what actually
                // shows or hides the control.
                base.Visible = value;
            }
        }

        [Browsable(false)]
        public bool IsSelected
        {
            get
            {
                // Selection state is the visibility of the selection frame, which is null until
                // CreateLayoutControl assigns it.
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
        public IgtRichTextBox() : base()
        {
        }
        #endregion

        #region ウィンドウプロシージャ
        protected override void WndProc(ref Message m)
        {
            #region ドラッグコントロールウィンドウプロシージャチェック
            if (DragCtrl.CheckWndProc(ref m))
            {
                // Only messages that the drag handler lets through reach the RichTextBox. The
                // handler receives the message by ref, so it may change it before forwarding.
                base.WndProc(ref m);
            }
            #endregion ドラッグコントロールウィンドウプロシージャチェック
        }
        #endregion

        #region ILayoutControlの実装
        /// <summary>
        /// インスタンスを作成する。
        /// </summary>
        /// <returns>コントロールのインスタンスを返す。</returns>
        public ILayoutControl CreateLayoutControl()
        {
            // A fresh instance is built regardless of this instance's state. It is kept out of the
            // tab order, and its size limits start at (0, 0).
            IgtRichTextBox ctrl = new IgtRichTextBox() { BaseTabStop = false, MaximumSize = new Size(0, 0), MinimumSize = new Size(0, 0) };

            #region ドラッグ
            ctrl.DragCtrl = new DragControl(ctrl);
            #endregion ドラッグ
            ctrl.SelectedFrame = new SelectFrameForm(ctrl);
            // Nothing in the initializer runs SetSelectFormDrag, so it is called once here to
            // match the handles to the starting Multiline and Dock values. It must come after
            // SelectedFrame is assigned.
            ctrl.SetSelectFormDrag();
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
            RichTextBox ctrl = new RichTextBox();

            //コントロールを設定する
            IgtControlUtility.CopyProperties(this, ctrl);

            // Returns a plain RichTextBox carrying the copied values, without drag handling or a
            // selection frame.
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
                // The per-instance selection frame is released only on explicit disposal.
                SelectedFrame.Dispose();
            }

            base.Dispose(disposing);
        }
        #endregion
    }
}
