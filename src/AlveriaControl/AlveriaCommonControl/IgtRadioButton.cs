/*
 * Wraps a RadioButton for placement and editing on a layout design surface. Many properties are
 * stored-only redeclarations that leave the base control untouched. CreateLayoutControl supplies
 * the DragControl and SelectFrameForm that WndProc, Dock, AutoSize and IsSelected depend on. The
 * constructor turns off the base control's automatic checking and mnemonic handling, while the
 * layout-facing AutoCheck and UseMnemonic are kept as separate values. Text is held in a field and
 * pushed to the base control by SetText, which both the Text and UseMnemonic setters call. In
 * WndProc, a left-button press that the drag handler lets through is renamed to an extended-button
 * press before the RadioButton sees it.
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
    /// ラジオボタン
    /// </summary>
    public class IgtRadioButton : RadioButton,ILayoutControl, ILayoutContextMenuStrip, ILayoutToolTip
    {
        #region コンストラクタ
        /// <summary>
        /// This runs for every instance, including SourceRadioButton and those built by
        /// CreateLayoutControl, so base.AutoCheck and base.UseMnemonic always start false. The
        /// public AutoCheck and UseMnemonic below never write back to them.
        /// </summary>
        public IgtRadioButton() : base()
        {
            // レイアウト編集でクリックしてもオンにならないようにする
            base.AutoCheck = false;

            // ニーモニック機能を削除するが、IgtLabelとの比較でUseMnemonicを残しておく
            base.UseMnemonic = false;
        }
        #endregion

        /// <summary>
        /// SourceRadioButtonオブジェクトを返す
        /// </summary>
        public static readonly IgtRadioButton SourceRadioButton = new IgtRadioButton();

        /// <summary> WM_XBUTTONDOWNメッセージ </summary>
        private const int WM_XBUTTONDOWN = 0x020B;

        /// <summary>
        /// These are the size limits that the getters report, while the base control receives
        /// converted values instead.
        /// </summary>
        private Size _MaximumSize;
        private Size _MinimumSize;

        /// <summary> ドラッグコントロールデリゲートオブジェクト </summary>
        private DragControl DragCtrl;

        /// <summary>
        /// Backing field for LayoutVisible. It starts true so that a new control is shown.
        /// </summary>
        private bool _LayoutVisible = true;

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
        /// These are redeclared auto-properties hidden from the property grid. Values set through
        /// this type stay here and do not reach the inherited members.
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
                // Assignment is delegated to IgtContextMenuStrip.SetContextMenuStripProperty, and
                // the getter returns BaseLayoutContextMenuStrip.
                IgtContextMenuStrip.SetContextMenuStripProperty(this, value);
            }
        }
       
        /// <summary>
        /// Stored only and has no initializer, so it reads false until set. The control's real tab
        /// stop is BaseTabStop.
        /// </summary>
        public new bool TabStop { get; set; }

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

        [Browsable(false)]
        public new bool UseCompatibleTextRendering { get; set; }

        public new bool AutoSize
        {
            get
            {
                return base.AutoSize;
            }
            set
            {
                // Changing AutoSize changes which resize handles apply, so the frame is
                // recomputed. This needs SelectedFrame, so it works only on instances from
                // CreateLayoutControl.
                base.AutoSize = value;
                SetSelectFormDrag();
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
                // Dragging is allowed only when undocked, because a docked control's position
                // follows its parent edge.
                DragCtrl.CanDrag = (value == DockStyle.None);
                SetSelectFormDrag();
            }
        }

        /// <summary>
        /// AutoSize takes priority over docking. With AutoSize true the drag boxes are hidden
        /// whatever Dock is; for example, AutoSize true with Dock None still shows no drag boxes.
        /// Only a control that is not auto-sized gets dock-based handles from
        /// SetSelectFrameForDock.
        /// </summary>
        private void SetSelectFormDrag()
        {
            if (AutoSize)
            {
                SelectedFrame.ShowDragBox(false);
                return;
            }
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
                base.MaximumSize = IgtControlUtility.ConvertMaximumSize(value,out max);
                _MaximumSize = max;
                // The stored minimum is passed by ref so it can be brought in line with the new
                // maximum. MinimumSize's setter does the reverse.
                IgtControlUtility.ResetMinimumSize(_MaximumSize,ref _MinimumSize);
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
                IgtControlUtility.ResetMaximumSize(_MinimumSize,ref _MaximumSize);
            }
        }

        /// <summary>
        /// Padding and the image settings are stored only and do not change what the base control
        /// displays.
        /// </summary>
        [Browsable(false)]
        public new Padding Padding { get; set; }

        [Browsable(false)]
        public int ImageIndex { get; set; }

        [Browsable(false)]
        public string ImageKey { get; set; }

        [Browsable(false)]
        public ImageList ImageList { get; set; }

        /// <summary>
        /// Holds the text as entered for the layout. base.Text gets a copy derived by SetText, so
        /// this getter returns the field, not the displayed string.
        /// </summary>
        private string _Text = "";
        [DefaultValue("")]
        public new string Text
        {
            get
            {
                return _Text;
            }
            set
            {
                _Text = value;
                SetText();
            }
        }

        /// <summary>
        /// アクセラレータ変換情報含むコントロールにセットする文字列を取得する
        /// IgtLabelの実装を参照してのこと
        /// </summary>
        private void SetText()
        {
            // UseMnemonic here is this class's property, not the base one that the constructor set
            // false. When it is true the text passes through EscapeAmpersand before display; when
            // it is false the text is shown exactly as entered.
            base.Text = (UseMnemonic) ? IgtControlUtility.EscapeAmpersand(_Text) : _Text;
        }

        private bool _UseMnemonic = true; // * ,Windowsのデフォルトは"true"*
        public new bool UseMnemonic
        {
            get
            {
                return _UseMnemonic;
            }
            set
            {
                // Changing the flag re-derives base.Text from the stored text, so the display
                // updates without Text being reassigned.
                _UseMnemonic = value;
                SetText();
            }
        }

        [Browsable(false)]
        public new bool UseVisualStyleBackColor { get; set; }

        [Browsable(false)]
        public Image IconImage
        {
            get
            {
                return Properties.Resources.RadioButton;
            }
        }

        [Browsable(false)]
        public string TypeName
        {
            get
            {
                return "RadioButton";
            }
        }

        [Description("マウス ポインターをコントロールの上に配置したときに表示されるテキストです。")]
        [DefaultValue("")]
        [Editor(typeof(StringTypeEditor), typeof(UITypeEditor))]
        public string ToolTipText { get; set; } = "";

        /// <summary>
        /// Stored only. base.AutoCheck stays false from the constructor, so a click on the design
        /// surface does not toggle the check mark.
        /// </summary>
        [DefaultValue(true)]
        public new bool AutoCheck { get; set; } = true;

        /// <summary>
        /// Enabled, Visible and Cursor are stored values with the defaults true, true and Default,
        /// and assigning them leaves the base control's state unchanged.
        /// </summary>
        [DefaultValue(true)]
        public new bool Enabled { get; set; } = true;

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
                // shows or hides the control.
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

        #region ウィンドウプロシージャ
        /// <summary>
        /// ウィンドウプロシージャ
        /// </summary>
        /// <param name="m"></param>
        protected override void WndProc(ref Message m)
        {
            // ドラッグコントロールウィンドウプロシージャチェック
            if (DragCtrl.CheckWndProc(ref m))
            {
                // WM_LBUTTONDOWNをWM_XBUTTONDOWNに書き換える
                if (m.Msg == DragControl.WM_LBUTTONDOWN)
                {
                    // The base class receives the press as an extended-button press, so it does
                    // not handle it as a left click on the design surface. Other messages pass
                    // through unchanged.
                    m.Msg = WM_XBUTTONDOWN;
                }
                // Messages that the drag handler does not let through are consumed there and never
                // reach the RadioButton.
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
            // A fresh instance is built regardless of this instance's state. It is kept out of the
            // tab order, and its size limits start at (0, 0).
            IgtRadioButton ctrl = new IgtRadioButton() { BaseTabStop = false, MaximumSize = new Size(0,0), MinimumSize =new Size(0,0)};
            // The drag handler and selection frame are bound to the new control. Later calls to
            // Dock, AutoSize, WndProc and IsSelected rely on both being set.
            ctrl.DragCtrl = new DragControl(ctrl);
            ctrl.SelectedFrame = new SelectFrameForm(ctrl);
            return ctrl;
        }

        /// <summary>
        /// 初期化する。
        /// </summary>
        public void InitLayoutParam()
        {
            // Turning AutoSize on goes through SetSelectFormDrag, which hides the drag boxes and
            // needs SelectedFrame. Call this only on an instance from CreateLayoutControl. The
            // text starts as the control's Name.
            AutoSize = true;
            Text = Name;
        }

        /// <summary>
        /// プレビュー用のコントロールを作成する。
        /// </summary>
        public Control CreatePreviewControl()
        {
            //コントロールを作る
            RadioButton ctrl = new RadioButton();

            //コントロールを設定する
            IgtControlUtility.CopyProperties(this, ctrl);
            // Flat button appearance is copied in a separate step, from this control's
            // FlatAppearance into the preview's.
            IgtControlUtility.CopyFlatButtonAppearance(FlatAppearance, ctrl.FlatAppearance);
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
