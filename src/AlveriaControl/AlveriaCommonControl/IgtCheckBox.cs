/*
 * Wraps the WinForms CheckBox as a control for the layout designer. Many inherited properties are
 * hidden by new members that only store a value. Text, UseMnemonic, Dock, AutoSize, MaximumSize,
 * MinimumSize and LayoutVisible write through to the base control and then refresh state that
 * depends on them. CreateLayoutControl builds a working instance by attaching a DragControl and a
 * SelectFrameForm. WndProc passes every window message through the DragControl, and
 * SetSelectFormDrag adjusts the frame's drag handles. Only instances built this way have both
 * objects, so Dock, AutoSize, IsSelected, WndProc and Dispose rely on CreateLayoutControl having
 * run first.
 */
using System.ComponentModel;
using System.ComponentModel.Design.Serialization;
using System.Drawing;
using System.Windows.Forms;
using Alveria.AlveriaControl.AlveriaComponent;
using Alveria.AlveriaControl.AlveriaMenu;
using Alveria.AlveriaControl.AlveriaType;
using Alveria.Properties;
using Alveria.AlveriaControl.DragModule;

namespace Alveria.AlveriaControl.AlveriaCommonControl
{
    /// <summary>独自仕様の CheckBox コントロールです。</summary>
    public class IgtCheckBox : CheckBox, ILayoutControl, ILayoutContextMenuStrip, ILayoutToolTip
    {
        /// <summary>
        /// Win32 message ids for a left-button press and an extra-button press. WndProc relabels
        /// the first as the second.
        /// </summary>
        private const int WM_LBUTTONDOWN = 0x0201;
        private const int WM_XBUTTONDOWN = 0x020B;

        #region Public members

        /// <summary>WinForms の CheckBox コントロールの元になった CheckBox コントロールです。</summary>
        public static readonly IgtCheckBox SourceCheckBox = new IgtCheckBox();

        /// <summary>コンストラクタです。</summary>
        public IgtCheckBox()
        {
            // Turns off the base control's own mnemonic handling, so '&' reaches the native
            // control as plain text. The wrapper UseMnemonic property below decides instead,
            // through SetText, whether Text is escaped before it becomes base.Text.
            base.UseMnemonic = false;
        }

        /// <summary>
        /// 処理設計に表示するための ToolTip コントロールハンドルとしてコントロールに設定するプロパティです。
        /// </summary>
        [Browsable(false)]
        public IgtToolTip BaseLayoutToolTip { get; set; } = null;

        /// <summary>
        /// 処理設計に表示するための ToolTip コントロールハンドルとしてコントロールに設定するプロパティです。
        /// </summary>
        public IgtToolTip LayoutToolTip
        {
            get { return BaseLayoutToolTip; }
            // The setter does not write BaseLayoutToolTip itself. It passes this control and the
            // value to IgtToolTip.SetToolTipProperty, while the getter returns BaseLayoutToolTip.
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
            // BaseTabStop reads and writes the real base.TabStop. The TabStop property below only
            // stores a value, and CreateLayoutControl sets this one to false.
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
            // Same pattern as LayoutToolTip: writes go through
            // IgtContextMenuStrip.SetContextMenuStripProperty, and reads come from
            // BaseLayoutContextMenuStrip.
            set { IgtContextMenuStrip.SetContextMenuStripProperty(this, value); }
        }

        /// <summary>
        /// コントロールの外側の余白を示す Margin プロパティです。
        /// 不使用プロパティなので非表示設定。
        /// </summary>
        [Browsable(false)]
        public new Padding Margin { get; set; }

        /// <summary>テキスト レンダリング機能がないので非表示。</summary>
        [Browsable(false)]
        public new bool UseCompatibleTextRendering { get; set; }

        /// <summary>コントロールの内側の余白を示す Padding プロパティです。</summary>
        [Browsable(false)]
        public new Padding Padding { get; set; }

        /// <summary>CheckBox をオンまたはオフにする Checked プロパティです。</summary>
        [Browsable(false)]
        public new bool Checked { get; set; }

        /// <summary>関連付けられているイメージリスト内のイメージを自動的に関連付けるための ImageIndex プロパティです。</summary>
        [Browsable(false)]
        public new int ImageIndex { get; set; }

        /// <summary>関連付けられているイメージ リスト内のイメージを自動的に関連付けるための ImageKe プロパティです。</summary>
        [Browsable(false)]
        public new string ImageKey { get; set; }

        /// <summary>このコントロールに表示するイメージを収めているイメージ リストを参照するための ImageList プロパティです。</summary>
        [Browsable(false)]
        public new ImageList ImageList { get; set; }

        #endregion
        #endregion

        #region Implement ILayoutControl

        /// <summary>
        /// 処理設計での表示に使用するアイコンのイメージのプロパティです。
        /// </summary>
        [Browsable(false)]
        public Image IconImage => Resources.CheckBox;

        /// <summary>
        /// ComponentTreeViewに表示される型の文字列のプロパティです。
        /// </summary>
        [Browsable(false)]
        public string TypeName => "CheckBox";

        /// <summary>コントロールのテキスト</summary>
        [DefaultValue("")]
        public new string Text
        {
            get { return _Text; }
            set
            {
                // _Text must be stored before SetText runs, because SetText builds base.Text from
                // _Text and UseMnemonic. Since both setters do this, the two properties can be
                // assigned in either order.
                _Text = value;
                SetText();
            }
        }

        /// <summary>'&'をニーモニックとして扱うかを切り替える。</summary>
        public new bool UseMnemonic
        {
            get { return _UseMnemonic; }
            set
            {
                // The flag is stored first and the current text is then re-applied, so the
                // escaping choice takes effect immediately.
                _UseMnemonic = value;
                SetText();
            }
        }

        /// <summary>フラットスタイルのCheckBoxコントロールの背景色に、親コントロールの背景色を使用するかどうかを指示する false になっているプロパティです。</summary>
        [Browsable(false)]
        public new bool UseVisualStyleBackColor { get; set; }

        /// <summary>コントロールのレイアウト設計上の Visible プロパティです。</summary>
        [Browsable(false)]
        public bool LayoutVisible
        {
            get { return _LayoutVisible; }
            set
            {
                // The layout flag is kept in _LayoutVisible and also pushed to base.Visible. The
                // public Visible property above only stores a value and never touches the real
                // window.
                _LayoutVisible = value;

                base.Visible = value;
            }
        }

        /// <summary>選択されているかどうかを取得/設定するプロパティです。</summary>
        [Browsable(false)]
        public bool IsSelected
        {
            // Selection is not stored separately: it is the visibility of SelectedFrame, which
            // only CreateLayoutControl assigns.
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
            // プロシージャの転送
            if (DragCtrl.CheckWndProc(ref m))
            {
                // Reached only when DragCtrl.CheckWndProc returns true; any other message never
                // reaches the base control. A left-button press is relabelled as an extra-button
                // press before the base procedure sees it, so the native check box does not act on
                // it as a left click. Every other accepted message passes unchanged.
                if (m.Msg == WM_LBUTTONDOWN)
                    m.Msg = WM_XBUTTONDOWN;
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
            // The initializer runs before DragCtrl and SelectedFrame exist, so it may only set
            // properties that do not use them; Dock or AutoSize would dereference a null field
            // here. The zero sizes still pass through the conversion helpers in the MaximumSize
            // and MinimumSize setters.
            var ctrl = new IgtCheckBox
            {
                BaseTabStop = false,
                MaximumSize = new Size(),
                MinimumSize = new Size()
            };

            #region Initialize Layout parameter. ここでは必要な分だけ書く

            // Both helpers are built for the new control, not for this instance.
            ctrl.DragCtrl = new DragControl(ctrl);
            // SetSelectFormDrag is not called here. The frame's drag boxes are first configured
            // when Dock or AutoSize is next assigned, for example by InitLayoutParam.
            ctrl.SelectedFrame = new SelectFrameForm(ctrl);

            #endregion

            return ctrl;
        }

        /// <summary>処理設計時の時の固有初期値設定を行います。</summary>
        public void InitLayoutParam()
        {
            // Must run after CreateLayoutControl: the AutoSize setter calls SetSelectFormDrag,
            // which uses SelectedFrame. With AutoSize true the frame's drag box is hidden.
            AutoSize = true;
            // The caption starts as the control's Name. For example, Name "checkBox1" gives Text
            // "checkBox1", which then passes through SetText.
            Text = Name;
        }

        /// <summary>
        /// プレビュー用のControlを生成して返します。
        /// </summary>
        /// <returns>生成されたプレビュー用のコントロール。</returns>
        public Control CreatePreviewControl()
        {
            // The preview is a plain CheckBox, so it carries none of the designer wrappers.
            var ctrl = new CheckBox();
            IgtControlUtility.CopyProperties(this, ctrl);
            // FlatAppearance is a nested settings object, so it is copied separately from the
            // general properties.
            IgtControlUtility.CopyFlatButtonAppearance(FlatAppearance, ctrl.FlatAppearance);
            return ctrl;
        }
        #endregion

        /// <summary>リソースを破棄する。</summary>
        /// <param name="disposing">マネージ リソースを破棄する場合は true。破棄しない場合は false。</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                // SelectedFrame is a separate form tied to this control, so it is disposed
                // together with it. This requires CreateLayoutControl to have assigned it.
                SelectedFrame.Dispose();
            }

            base.Dispose(disposing);
        }

        /// <summary>コントロールの Dock プロパティです。</summary>
        public new DockStyle Dock
        {
            get { return base.Dock; }
            set
            {
                // The base value is set first so that SetSelectFormDrag sees the new Dock.
                base.Dock = value;
                // Dragging is allowed only while undocked: DockStyle.None gives CanDrag true,
                // while Fill, Top and every other style give false.
                DragCtrl.CanDrag = value == DockStyle.None;
                SetSelectFormDrag();
            }
        }

        /// <summary>コントロールの AutoSize プロパティです。 SelectForm を表示しません。</summary>
        public new bool AutoSize
        {
            get { return base.AutoSize; }
            set
            {
                // The new value reaches base before SetSelectFormDrag, which branches on AutoSize.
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
                // The base control receives the converted size, while the out value ms becomes
                // what the getter reports; the two can differ. Only the stored _MinimumSize is
                // then adjusted by reference against the new maximum.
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
                // is kept, and the stored _MaximumSize is adjusted against it.
                base.MinimumSize = IgtControlUtility.ConvertMinimumSize(value, out var ms);
                _MinimumSize = ms;
                IgtControlUtility.ResetMaximumSize(_MinimumSize, ref _MaximumSize);
            }
        }

        /// <summary>SelectForm 上の移動制限を IgtControlUtility.SetSelectFrameForDock を介して設定する。</summary>
        private void SetSelectFormDrag()
        {
            // With AutoSize on, the drag box is hidden. Otherwise
            // IgtControlUtility.SetSelectFrameForDock configures the frame from this control's
            // current state.
            if (AutoSize)
            {
                SelectedFrame.ShowDragBox(false);
            }
            else
            {
                IgtControlUtility.SetSelectFrameForDock(this);
            }
        }

        /// <summary>UseMnemonic の設定に応じてベースのテキストを設定する。</summary>
        private void SetText()
        {
            // When UseMnemonic is true, the text goes through EscapeAmpersand. When it is false,
            // _Text is copied unchanged, so "A&B" stays "A&B".
            base.Text = UseMnemonic ? IgtControlUtility.EscapeAmpersand(_Text) : _Text;
        }

        /// <summary>
        /// Backing values for the wrapper properties. _UseMnemonic starts true even though the
        /// constructor sets base.UseMnemonic to false.
        /// </summary>
        private string _Text = "";
        private bool _UseMnemonic = true;
        private bool _LayoutVisible = true;

        /// <summary>
        /// These hold the out values from the conversion helpers, not necessarily the sizes applied
        /// to base.
        /// </summary>
        private Size _MaximumSize;
        private Size _MinimumSize;

        /// <summary>
        /// Assigned only in CreateLayoutControl. WndProc and the Dock setter dereference it.
        /// </summary>
        private DragControl DragCtrl;
    }
}
