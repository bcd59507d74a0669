/*
 * Adapts the standard combo box for use in a layout editor, in the same way as the other Igt
 * controls. CreateLayoutControl builds wired instances, each with a DragControl and a
 * SelectFrameForm, and most designer properties are redeclared as stored values that leave the
 * live combo box untouched. Dock and DropDownStyle both feed SetSelectFormDrag, which decides
 * which selection-frame handles may resize the control. Because a combo box is made of separate
 * child windows, OnHandleCreated fetches their handles with GetComboBoxInfo and wraps the edit and
 * list windows in DragNativeWindow objects. These wrappers are released whenever the handle is
 * created again and on disposal.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Design;
using System.ComponentModel;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using System.Linq;
using Alveria.AlveriaControl.AlveriaComponent;
using Alveria.AlveriaControl.DragModule;
using Alveria.AlveriaControl.AlveriaMenu;
using Alveria.AlveriaControl.AlveriaType.AlveriaString;
using Alveria.Properties;

namespace Alveria.AlveriaControl.AlveriaCommonControl
{
    /// <summary>
    /// DragCtrl and SelectedFrame exist only on instances made by CreateLayoutControl. WndProc,
    /// IsSelected and Dispose use them, and so do the Dock and DropDownStyle setters unless the
    /// style is Simple.
    /// </summary>
    public class IgtComboBox : ComboBox, ILayoutControl, ILayout, ILayoutContextMenuStrip, ILayoutToolTip
    {
        /// <summary>
        /// 新規生成元のコントロール
        /// </summary>
        public static readonly IgtComboBox SourceComboBox = new IgtComboBox();

        #region [IgtComboBox]公開プロパティ

        #region 表示プロパティ

        /// <summary>
        /// 自動補完時に使用する文字列の補完先リストを取得または設定します。
        /// </summary>
        [MergableProperty(false)]
        [Editor(typeof(StringArrayTypeEditor), typeof(UITypeEditor))]
        public new AutoCompleteStringCollection AutoCompleteCustomSource
        {
            // Returns the base collection, so strings added in the editor are the ones the combo
            // box really offers for auto-completion; only the attributes differ from the inherited
            // property.
            get { return base.AutoCompleteCustomSource; }
        }
        /// <summary>
        /// Serialized only when the custom source holds at least one string.
        /// </summary>
        private bool ShouldSerializeAutoCompleteCustomSource() { return 0 < AutoCompleteCustomSource.Count; }

        /// <summary>
        /// ComboBox リストに表示される項目文字列を示す値を取得または設定します。
        /// </summary>
        [Editor(typeof(StringArrayTypeEditor), typeof(UITypeEditor))]
        public new ComboBox.ObjectCollection Items
        {
            // Same collection as base.Items. CreatePreviewControl casts every entry to string, so
            // items placed here must be strings for a preview to be built.
            get { return base.Items; }
        }
        /// <summary>
        /// Follows the designer's ShouldSerialize rule: an empty item list is not written out.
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
            // Reads BaseLayoutToolTip, which the setter below does not assign directly.
            get { return BaseLayoutToolTip; }
            // Hands this control and the tool tip to IgtToolTip.SetToolTipProperty, which decides
            // what is stored.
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
            // Reads and writes the real base.TabStop; TabStop below is a separate stored value.
            get { return base.TabStop; }
            set { base.TabStop = value; }
        }
        /// <summary>
        /// Hides ComboBox.TabStop with an auto-property, so the designed value stays apart from
        /// base.TabStop, which CreateLayoutControl sets to false.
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
        public string AccessibleDescription { get; set; }

        /// <summary>
        /// ユーザー補助アプリケーションのクライアント アプリケーションが使用する、このコントロールの名前を取得または設定します。
        /// </summary>
        [Browsable(false)]
        public string AccessibleName { get; set; }

        /// <summary>
        /// ユーザー補助アプリケーションのクライアント アプリケーションが使用する、このコントロールのロールを取得または設定します。
        /// </summary>
        [Browsable(false)]
        public AccessibleRole AccessibleRole { get; set; }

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
            // Returns BaseLayoutContextMenuStrip, which the setter does not assign itself.
            get { return BaseLayoutContextMenuStrip; }
            // Delegates the assignment, together with this control, to
            // IgtContextMenuStrip.SetContextMenuStripProperty.
            set { IgtContextMenuStrip.SetContextMenuStripProperty(this, value); }
        }
        #endregion

        #region デザインプロパティ

        #region 表示プロパティ

        /// <summary>
        /// 項目の描画方法を示す値を取得または設定します。
        /// </summary>
        [Browsable(false)]
        public new DrawMode DrawMode
        {
            // Unlike the stored look-alike properties, DrawMode passes straight through to the
            // base combo box; it is only hidden from the property grid.
            get { return base.DrawMode; }
            set { base.DrawMode = value; }
        }

        /// <summary>
        /// ドロップダウン リストの項目部分の高さを取得または設定します。
        /// </summary>
        [Browsable(false)]
        public int ItemHeight { get; set; }

        #endregion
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
                // The base Dock changes first so SetSelectFormDrag, which reads Dock, chooses
                // handles from the new value.
                base.Dock = value;
                SetSelectFormDrag();
            }
        }

        /// <summary>
        /// フレームのドラッグ有無を修正する
        /// </summary>
        private void SetSelectFormDrag()
        {
            // In the Simple style the list is always shown and the shared dock-based frame rule
            // applies. Every other style gets only the middle side handles set below.
            if (DropDownStyle == ComboBoxStyle.Simple)
            {
                IgtControlUtility.SetSelectFrameForDock(this);
            }
            else
            {
                // Drag boxes are switched off first, and the code below then turns on only the
                // middle side handles that face away from a docked edge; it never sets a flag to
                // false.
                SelectedFrame.ShowDragBox(false);
                // Example: Dock None enables both the right and left middle handles, Dock Left
                // only the right one, and Dock Right only the left one. Top, Bottom and Fill set
                // neither flag here.
                if (Dock == DockStyle.None || Dock == DockStyle.Left)
                    SelectedFrame.IsEnabledMiddleRight = true;
                if (Dock == DockStyle.None || Dock == DockStyle.Right)
                    SelectedFrame.IsEnabledMiddleLeft = true;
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
            // Reports the converted size kept in _MaximumSize rather than base.MaximumSize.
            get { return _MaximumSize; }
            set
            {
                // ConvertMaximumSize gives two results: the returned size goes to the base
                // control, and the out size is what the getter reports.
                base.MaximumSize = IgtControlUtility.ConvertMaximumSize(value, out Size cvtSize);
                _MaximumSize = cvtSize;
                // After the maximum is stored, _MinimumSize is passed by ref so the helper can
                // bring the minimum into line without running the MinimumSize setter.
                IgtControlUtility.ResetMinimumSize(_MaximumSize, ref _MinimumSize);
            }
        }
        /// <summary>
        /// Starts as an empty size, matching the DefaultValue of 0, 0.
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
                // the out size is stored for the getter.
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

        #region [IgtComboBox]レイアウトプロパティ

        /// <summary>
        /// コントロールのスタイルを取得または設定します。
        /// </summary>
        public new ComboBoxStyle DropDownStyle
        {
            get { return base.DropDownStyle; }
            set
            {
                // The base style is set first so SetSelectFormDrag branches on the new style.
                // Switching between Simple and another style changes which frame handles are
                // enabled.
                base.DropDownStyle = value;
                SetSelectFormDrag();
            }
        }

        /// <summary>
        /// コンボボックスの外観を取得または設定します
        /// </summary>
        public new FlatStyle FlatStyle
        {
            get { return _FlatStyle; }
            set
            {
                // The requested style is kept as given, but the base combo box receives Flat in
                // place of Popup, and every other value passes through unchanged. Example: setting
                // Popup makes the getter return Popup while base.FlatStyle is Flat.
                _FlatStyle = value;
                base.FlatStyle = value == FlatStyle.Popup
                               ? FlatStyle.Flat
                               : value;
            }
        }
        /// <summary>
        /// Starts as Standard, the base combo box's default.
        /// </summary>
        private FlatStyle _FlatStyle = FlatStyle.Standard;

        /// <summary>
        /// 待ち状態を示すマウスポインターを表示するかどうか
        /// </summary>
        public bool UseWaitCursor { get; set; }

        #region ILayoutの実装

        /// <summary>
        /// コントロールアイコン画像を取得
        /// </summary>
        [Browsable(false)]
        public Image IconImage
        {
            // Returns the ComboBox image from the project resources, the same for every instance.
            get { return Resources.ComboBox; }
        }

        /// <summary>
        /// 表示名を取得
        /// </summary>
        [Browsable(false)]
        public string TypeName
        {
            // Fixed type name, independent of the instance's Name.
            get { return "ComboBox"; }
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
                // this class this is what actually shows or hides the combo box.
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
            // Selection state is the visibility of the frame form itself, with no separate flag.
            get { return SelectedFrame.Visible; }
            set { SelectedFrame.Visible = value; }
        }
        #endregion
        #endregion
        #endregion

        #region [IgtComboBox]プロパティイベントオーバーライド

        /// <summary>
        /// ハンドルが作成された
        /// </summary>
        protected override void OnHandleCreated(EventArgs e)
        {
            // The window handle can be created more than once during a control's life, so wrappers
            // bound to earlier child windows are released and destroyed before new ones are
            // attached.
            ReleaseChildHandles();
            // GetComboBoxInfo needs the structure's size field filled in before the call.
            ComboInfo.Size = Marshal.SizeOf(ComboInfo);
            // Fills ComboInfo with the child window handles of the newly created combo box window.
            NativeMethods.GetComboBoxInfo(Handle, ref ComboInfo);
            // The edit box and the list are separate windows with their own message handling,
            // which does not pass through this control's WndProc. Each is wrapped in a
            // DragNativeWindow bound to this control.
            ChildHandles.Add(new DragNativeWindow(this, ComboInfo.EditBoxHandle));
            ChildHandles.Add(new DragNativeWindow(this, ComboInfo.ListBoxHandle));

            // The base handler, and so the HandleCreated event, runs only after the child wrappers
            // are attached.
            base.OnHandleCreated(e);
        }

        /// <summary>
        /// ドラッグ用のWmdowsメッセージ処理
        /// </summary>
        protected override void WndProc(ref Message m)
        {
            // The DragControl sees every message first. The combo box processes a message only
            // when CheckWndProc returns true; otherwise the message is consumed.
            if (DragCtrl.CheckWndProc(ref m))
                base.WndProc(ref m);
        }

        #endregion

        #region [IgtComboBox]プロパティ変更メソッド

        #endregion

        #region [IgtComboBox]イベントメソッド

        #endregion

        #region [IgtComboBox]内部メソッド

        #region [IgtComboBox]子ウィンドウハンドル管理
        /// <summary>
        /// 子ウィンドウ用のハンドルリスト
        /// </summary>
        private readonly List<DragNativeWindow> ChildHandles = new List<DragNativeWindow>();
        /// <summary>
        /// コンボボックスのハンドル情報
        /// </summary>
        private NativeMethods.ComboBoxInfo ComboInfo;

        /// <summary>
        /// 全ハンドル破棄
        /// </summary>
        private void ReleaseChildHandles()
        {
            // Detaches each wrapper from its child window with ReleaseHandle, then calls
            // DestroyHandle on it.
            ChildHandles.ForEach(child => { child.ReleaseHandle(); child.DestroyHandle(); });
        }
        #endregion
        #endregion

        #region [IgtComboBox]ドラッグ機能用メソッド
        /// <summary>
        /// 移動・サイズ変更用Dragコントロール
        /// </summary>
        private DragControl DragCtrl;
        #endregion

        #region [IgtComboBox]ドラッグ機能内部メソッド

        #region ILayoutControl
        /// <summary>
        /// 新規生成させる場合は、このメソッドで新しいインスタンスを作成する。
        /// SourceControlのみで呼び出す
        /// </summary>
        /// <returns>新規生成結果</returns>
        public ILayoutControl CreateLayoutControl()
        {
            // BaseTabStop false takes the copy out of the tab order, and the empty sizes run both
            // conversions. Dock and DropDownStyle must not be set in this initializer, because
            // their setters can reach SelectedFrame, which is assigned only below.
            var ctrl = new IgtComboBox
            {
                BaseTabStop = false,
                MaximumSize = new Size(),
                MinimumSize = new Size()
            };
            // Both helpers take the finished control, so they are created after construction.
            ctrl.DragCtrl = new DragControl(ctrl);
            ctrl.SelectedFrame = new SelectFrameForm(ctrl);
            // Applies the handle rule once the frame exists. With the default Dock None and
            // DropDown style, both middle side handles are enabled.
            ctrl.SetSelectFormDrag();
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
            // A plain ComboBox is used for the preview, so it has no drag controller, selection
            // frame or child window wrappers.
            var ctrl = new ComboBox();
            IgtControlUtility.CopyProperties(this, ctrl);

            // Every item is cast to string. Cast is lazy, so a non-string entry throws
            // InvalidCastException while ToArray enumerates, before anything is added to the
            // preview.
            ctrl.Items.AddRange(Items.Cast<string>().ToArray());
            ctrl.Text = Text;

            return ctrl;
        }

        /// <summary>
        /// コントロールを解放します。
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // On the managed path, the child window wrappers are released before the selection
            // frame is disposed, and both happen before the base control destroys its own window.
            if (disposing)
            {
                ReleaseChildHandles();
                SelectedFrame.Dispose();
            }
            base.Dispose(disposing);
        }
        #endregion

        #region ILayoutControlゲッター＆セッター＆コンストラクタ
        #region Browsable(false)プロパティ
        Control ILayoutControl.Parent
        {
            // Exposes Control.Parent through ILayoutControl; setting it re-parents the real combo
            // box.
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
        public IgtComboBox()
        {
        }
        #endregion
        #endregion
    }
}
