/*
 * Wraps the standard checked list box so it can be placed, dragged and resized in a layout editor.
 * CreateLayoutControl builds fresh instances, each with its own DragControl and SelectFrameForm;
 * it copies nothing from the instance it is called on. Most designer-facing properties are
 * redeclared as plain stored values, so editing them changes what the layout records but not how
 * the live list box behaves. Dock, the size limits and LayoutVisible still reach the base control.
 * Window messages go through the DragControl before normal handling, and CreatePreviewControl
 * turns the edited instance into an ordinary CheckedListBox with the same properties and items.
 */
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.Drawing.Design;
using Alveria.AlveriaControl.AlveriaComponent;
using Alveria.AlveriaControl.DragModule;
using Alveria.AlveriaControl.AlveriaMenu;
using Alveria.AlveriaControl.AlveriaType.AlveriaString;
using Alveria.Properties;

namespace Alveria.AlveriaControl.AlveriaCommonControl
{
    /// <summary>
    /// DragCtrl and SelectedFrame are assigned only by CreateLayoutControl, so WndProc, IsSelected
    /// and Dispose need an instance made that way; the static SourceCheckedListBox, built with the
    /// empty constructor, has neither.
    /// </summary>
    public class IgtCheckedListBox : CheckedListBox, ILayoutControl, ILayout, ILayoutContextMenuStrip, ILayoutToolTip
    {
        /// <summary>
        /// 新規生成元のコントロール
        /// </summary>
        public static readonly IgtCheckedListBox SourceCheckedListBox = new IgtCheckedListBox();

        #region [IgtCheckedListBox]公開プロパティ

        #region 表示プロパティ

        /// <summary>
        /// チェックリストボックスに表示されている文字列を示す値を取得または設定します。
        /// </summary>
        [Editor(typeof(StringArrayTypeEditor), typeof(UITypeEditor))]
        [MergableProperty(false)]
        public new CheckedListBox.ObjectCollection Items
        {
            // Returns the base collection itself, so items added through the string array editor
            // land in the real list; only the Editor and MergableProperty attributes differ from
            // the inherited property.
            get { return base.Items; }
        }
        /// <summary>
        /// Follows the designer's ShouldSerialize naming rule: Items is written out only when it
        /// holds at least one entry, so an empty list leaves nothing in the serialized layout.
        /// </summary>
        private bool ShouldSerializeItems() { return 0 < Items.Count; }

        #endregion

        #region データプロパティ

        /// <summary>
        /// フィールドにバインドされたテキストのフォーマットに使用する文字列を示す値を取得または設定します。
        /// </summary>
        [Browsable(false)]
        public string FormatString { get; set; }

        /// <summary>
        /// 現在のフィールドが FormatString に指定したフォーマットの規約に従うかどうかを示す値を取得または設定します。
        /// </summary>
        [Browsable(false)]
        public bool FormattingEnabled { get; set; }

        /// <summary>
        /// バインドされたデータ ソースを取得または設定します。
        /// </summary>
        [Browsable(false)]
        public object DataSource { get; set; }

        /// <summary>
        /// バインドされたデータ ソースにより提供される、コレクション内のオブジェクトのプロパティの名前を取得または設定します。
        /// </summary>
        [Browsable(false)]
        public string DisplayMember { get; set; }

        /// <summary>
        /// バインドされたデータ ソースにより提供される、コレクション内のオブジェクトのプロパティの名前を取得または設定します。
        /// </summary>
        [Browsable(false)]
        public string ValueMember { get; set; }

        #endregion

        #region バインディングプロパティ

        /// <summary>
        /// このコントロールにバインドされているデータを取得します。複数のバインディング オブジェクトを保持できます。
        /// </summary>
        [Browsable(false)]
        public ControlBindingsCollection DataBindings { get; set; }

        #endregion

        #region その他プロパティ

        /// <summary>
        /// ユーザーがコントロールの上にポインターを数秒間置いたときに表示されるヘルプのポップアップの文字列を取得または設定します。
        /// </summary>
        [Description("マウス ポインターをコントロールの上に配置したときに表示されるテキストです。")]
        [Editor(typeof(StringTypeEditor), typeof(UITypeEditor))]
        [DefaultValue("")]
        public string ToolTipText { get; set; } = "";

        /// <summary>
        /// コントロールに関連付けられているツールチップを取得または設定します。
        /// </summary>
        [Browsable(false)]
        public IgtToolTip BaseLayoutToolTip { get; set; }
        public IgtToolTip LayoutToolTip
        {
            // Reads BaseLayoutToolTip, which the setter below never assigns itself; what this
            // returns after a set depends on what SetToolTipProperty stores there.
            get { return BaseLayoutToolTip; }
            // Passes this control and the tool tip to IgtToolTip.SetToolTipProperty instead of
            // storing the value here, so the assignment rules live in IgtToolTip.
            set { IgtToolTip.SetToolTipProperty(this, value); }
        }

        /// <summary>
        /// コントロールがクリックに応答しているかどうかを示す値を取得または設定します。
        /// </summary>
        [DefaultValue(true)]
        public bool Enabled { get; set; } = true;

        /// <summary>
        /// ユーザーが Tab キーを押した場合にフォーカスを受け取るかどうかを指定する値を取得または設定します。
        /// </summary>
        [Browsable(false)]
        public new bool BaseTabStop
        {
            // Reaches the real TabStop of the base list box, which the TabStop property below
            // hides.
            get { return base.TabStop; }
            set { base.TabStop = value; }
        }
        /// <summary>
        /// Redeclares TabStop as a stored value, so setting it records the designed setting without
        /// touching base.TabStop. For example, CreateLayoutControl sets BaseTabStop to false, yet
        /// this property still reads true.
        /// </summary>
        public bool TabStop { get; set; } = true;

        /// <summary>
        /// 追加するコントロールに関連付けられているタグ オブジェクトを取得または設定します。
        /// </summary>
        [Browsable(false)]
        public object Tag { get; set; }

        /// <summary>
        /// コントロールが表示されているかどうかを示す値を取得または設定します。
        /// </summary>
        [DefaultValue(true)]
        public bool Visible { get; set; } = true;

        /// <summary>
        /// マウス ポインターがコントロールの上にあるときに表示されるカーソルを取得または設定します。
        /// </summary>
        [DefaultValue(typeof(Cursor), "Default")]
        public Cursor Cursor { get; set; } = Cursors.Default;

        /// <summary>
        /// コントロールが最後に検証されたときに入力エラーがあると、イベントを発生させるかどうかを取得または設定します。
        /// </summary>
        [Browsable(false)]
        public bool CausesValidation { get; set; }

        /// <summary>
        /// ユーザー補助アプリケーションのクライアント アプリケーションが使用する、このコントロールの説明を取得または設定します。
        /// </summary>
        [Browsable(false)]
        public string AccessibleDescription{ get; set; }

        /// <summary>
        /// ユーザー補助アプリケーションのクライアント アプリケーションが使用する、このコントロールの名前を取得または設定します。
        /// </summary>
        [Browsable(false)]
        public string AccessibleName{ get; set; }

        /// <summary>
        /// ユーザー補助アプリケーションのクライアント アプリケーションが使用する、このコントロールのロールを取得または設定します。
        /// </summary>
        [Browsable(false)]
        public AccessibleRole AccessibleRole{ get; set; }

        /// <summary>
        /// このコントロールがドラッグ アンド ドロップ、およびこれらの関連イベントをサポートするかどうかを示す値を取得または設定します。
        /// </summary>
        [Browsable(false)]
        public bool AllowDrop { get; set; }

        /// <summary>
        /// コントロールに関連付けられているショートカット メニューを取得または設定します。
        /// </summary>
        [Browsable(false)]
        public ContextMenuStrip ContextMenuStrip { get; set; }

        /// <summary>
        /// コントロールに関連付けられているショートカット メニューを取得または設定します。
        /// </summary>
        [Browsable(false)]
        public IgtContextMenuStrip BaseLayoutContextMenuStrip { get; set; }
        public IgtContextMenuStrip LayoutContextMenuStrip
        {
            get { return BaseLayoutContextMenuStrip; }
            set { IgtContextMenuStrip.SetContextMenuStripProperty(this, value); }
        }

        #endregion

        #region デザインプロパティ
        /// <summary>
        /// ユーザーが Windows フォームエディタ上でコントロールを表示するかどうかを取得または設定します。
        /// </summary>
        [Browsable(false)]
        public bool UseCompatibleTextRendering { get; set; }
        #endregion

        #region レイアウトプロパティ
        #region ILayoutControlの実装（レイアウト機能）
        /// <summary>
        /// 余白内にコントロールの内容をドッキングします。
        /// </summary>
        public new DockStyle Dock
        {
            get { return base.Dock; }
            set
            {
                // The base Dock changes first, so anything SetSelectFrameForDock reads from this
                // control already reflects the new value.
                base.Dock = value;
                IgtControlUtility.SetSelectFrameForDock(this);
            }
        }

        /// <summary>
        /// 使用する余白
        /// </summary>
        [Browsable(false)]
        public Padding Margin { get; set; }

        /// <summary>
        /// コントロールの高さと幅の最大値を取得または設定します。
        /// </summary>
        [DefaultValue(typeof(Size), "0, 0")]
        public new Size MaximumSize
        {
            // Reports the size remembered in _MaximumSize, not base.MaximumSize, so the two can
            // differ.
            get { return _MaximumSize; }
            set
            {
                // ConvertMaximumSize gives two sizes from one input: the returned size goes to the
                // base control, and the out size is kept for the getter.
                base.MaximumSize = IgtControlUtility.ConvertMaximumSize(value, out Size cvtSize);
                _MaximumSize = cvtSize;
                // Runs after the new maximum is stored. _MinimumSize is passed by ref so the
                // helper can bring the minimum into line with the maximum without going through
                // the MinimumSize setter.
                IgtControlUtility.ResetMinimumSize(_MaximumSize, ref _MinimumSize);
            }
        }
        /// <summary>
        /// Backing value for MaximumSize; it starts as an empty size, matching the DefaultValue of
        /// 0, 0.
        /// </summary>
        private Size _MaximumSize;

        /// <summary>
        /// コントロールの高さと幅の最小値を取得または設定します。
        /// </summary>
        [DefaultValue(typeof(Size), "0, 0")]
        public new Size MinimumSize
        {
            get { return _MinimumSize; }
            set
            {
                // Mirror of the MaximumSize setter: the returned size goes to the base control and
                // the out size becomes the value the getter reports.
                base.MinimumSize = IgtControlUtility.ConvertMinimumSize(value, out Size cvtSize);
                _MinimumSize = cvtSize;
                // _MaximumSize is passed by ref so the helper can adjust the maximum against the
                // minimum just stored.
                IgtControlUtility.ResetMaximumSize(_MinimumSize, ref _MaximumSize);
            }
        }
        private Size _MinimumSize;

        /// <summary>
        /// コントロールの内容と境界線の間に使用する余白を取得または設定します。
        /// </summary>
        [Browsable(false)]
        public Padding Padding { get; set; }

        #endregion
        #region [IgtCheckedListBox]レイアウトプロパティ

        #region ILayoutの実装
        /// <summary>
        /// コントロールアイコン画像を取得
        /// </summary>
        [Browsable(false)]
        public Image IconImage
        {
            // Returns the CheckedListBox image from the project resources, the same for every
            // instance.
            get { return Resources.CheckedListBox; }
        }

        /// <summary>
        /// 表示名を取得
        /// </summary>
        [Browsable(false)]
        public string TypeName
        {
            // Fixed type name, independent of the instance's Name.
            get { return "CheckedListBox"; }
        }
        #endregion
        #region ILayout_Designerの実装
        /// <summary>
        /// Starts true, matching the base control's default visibility.
        /// </summary>
        private bool _LayoutVisible = true;
        /// <summary>
        /// レイアウトで表示するかどうか
        /// </summary>
        [Browsable(false)]
        public bool LayoutVisible
        {
            get { return _LayoutVisible; }
            set
            {
                _LayoutVisible = value;
                // Writes base.Visible directly and bypasses the redeclared Visible property, so in
                // this class this is the member that actually shows or hides the control.
                base.Visible = value;
            }
        }
        #endregion
        #endregion

        #region ドラッグ機能用プロパティ

        /// <summary>
        /// フォーカスの有無を表示するフォーム
        /// </summary>
        [Browsable(false)]
        public new SelectFrameForm SelectedFrame { get; private set; }

        /// <summary>
        /// フォーカスの有無
        /// </summary>
        [Browsable(false)]
        public bool IsSelected
        {
            // Selection state is the visibility of the frame form itself, so there is no separate
            // flag to keep in sync.
            get { return SelectedFrame.Visible; }
            set { SelectedFrame.Visible = value; }
        }
        #endregion

        #endregion
        #endregion

        #region [IgtCheckedListBox]プロパティイベントオーバーライド

        /// <summary>
        /// ドラッグ用のWmdowsメッセージ処理
        /// </summary>
        protected override void WndProc(ref Message m)
        {
            // The DragControl sees every message first. Base processing runs only when
            // CheckWndProc returns true, so a message it rejects is consumed and never reaches the
            // list box.
            if (DragCtrl.CheckWndProc(ref m))
                base.WndProc(ref m);
        }

        #endregion

        #region [IgtCheckedListBox]プロパティ変更メソッド
        #endregion

        #region [IgtCheckedListBox]イベントメソッド
        #endregion

        #region [IgtCheckedListBox]内部メソッド
        #endregion

        #region [IgtLayoutControl]ドラッグ機能用フィールド
        #endregion

        #region [IgtLayoutControl]ドラッグ機能用メソッド
        /// <summary>
        /// 移動・サイズ変更用Dragコントロール
        /// </summary>
        private DragControl DragCtrl;
        #endregion

        #region [IgtLayoutControl]ドラッグ機能内部メソッド

        #region ILayoutControl
        /// <summary>
        /// 新規生成させる場合は、このメソッドで新しいインスタンスを作成する。
        /// SourceControlのみで呼び出す
        /// </summary>
        /// <returns>新規生成結果</returns>
        public ILayoutControl CreateLayoutControl()
        {
            // The copy is configured through its own setters. BaseTabStop false takes it out of
            // the tab order, and assigning empty sizes runs both size conversions so the backing
            // fields are filled by the helpers.
            var ctrl = new IgtCheckedListBox
            {
                BaseTabStop = false,
                MaximumSize = new Size(),
                MinimumSize = new Size()
            };
            // Both helpers take the finished control, so they are created only after construction;
            // nothing set in the initializer above may rely on them.
            ctrl.DragCtrl = new DragControl(ctrl);
            ctrl.SelectedFrame = new SelectFrameForm(ctrl);
            return ctrl;
        }

        /// <summary>
        /// 初期化機能（各種レイアウトパラメーター）
        /// 負荷軽減と、主プロパティ以外の連動変更イベントの発生を防ぐ為レイアウトにのみ登録を行う。
        /// メソッドを何度も呼ぶとサイズが変更効かなくなってしまうので注意！
        /// </summary>
        public void InitLayoutParam()
        {
        }

        /// <summary>
        /// プレビュー用コントロールを作成
        /// 標準コントロールを利用
        /// </summary>
        /// <returns>プレビュー用コントロール</returns>
        public Control CreatePreviewControl()
        {
            // A plain CheckedListBox is used, so the preview has no drag controller or selection
            // frame.
            var ctrl = new CheckedListBox();
            IgtControlUtility.CopyProperties(this, ctrl);

            // Items are copied in a separate step after CopyProperties; the preview receives the
            // same item objects held by this control's collection.
            ctrl.Items.AddRange(Items);

            return ctrl;
        }

        /// <summary>
        /// コントロールを解放します。
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // The selection frame is a separate form created for this control, so it is disposed
            // on the managed path before the base releases the list box.
            if (disposing)
                SelectedFrame.Dispose();
            base.Dispose(disposing);
        }
        #endregion

        #region ILayoutControlゲッター＆セッター＆コンストラクタ

        #region Browsable(false)プロパティ
        Control ILayoutControl.Parent
        {
            // Exposes Control.Parent through ILayoutControl; setting it re-parents the real
            // control.
            get { return Parent; }
            set { Parent = value; }
        }

        string ILayout.Name
        {
            // Maps ILayout.Name onto Control.Name, so renaming through the interface renames the
            // control.
            get { return Name; }
            set { Name = value; }
        }
        #endregion

        /// <summary>
        /// デフォルトのコンストラクタ
        /// </summary>
        public IgtCheckedListBox()
        {
        }
        #endregion
        #endregion
    }
}
