/*
 * Fits the standard date-time picker into a layout editor. CreateLayoutControl builds wired
 * instances, each with a DragControl, a SelectFrameForm and the frame handle rule already applied.
 * Most designer properties, including the calendar colours and font, are redeclared as stored
 * values that leave the live picker unchanged. Docking switches dragging off entirely and limits
 * resizing to the middle side handles that face away from the docked edge. When the window handle
 * is created, the picker is asked for its info structure so its up-down child window can be
 * wrapped, and messages pass a double-click check and the DragControl before normal handling.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Design;
using System.ComponentModel;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using Alveria.AlveriaControl.AlveriaComponent;
using Alveria.AlveriaControl.DragModule;
using Alveria.AlveriaControl.AlveriaMenu;
using Alveria.AlveriaControl.AlveriaType.AlveriaString;
using Alveria.Properties;

namespace Alveria.AlveriaControl.AlveriaCommonControl
{
    /// <summary>
    /// DragCtrl and SelectedFrame are set only by CreateLayoutControl; the Dock setter, WndProc,
    /// IsSelected and Dispose each use one or both.
    /// </summary>
    public class IgtDateTimePicker : DateTimePicker, ILayoutControl, ILayout, ILayoutContextMenuStrip, ILayoutToolTip
    {
        /// <summary>
        /// 新規生成元のコントロール
        /// </summary>
        public static readonly IgtDateTimePicker SourceDateTimePicker = new IgtDateTimePicker();

        #region [IgtDateTimePicker]公開プロパティ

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
        public new bool BaseTabStop {
            // Reads and writes the real base.TabStop; TabStop below is a separate stored value.
            get { return base.TabStop; }
            set { base.TabStop = value; }
        }
        /// <summary>
        /// Hides DateTimePicker.TabStop with an auto-property, so it still reads true after
        /// CreateLayoutControl sets the base value to false.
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

        #region レイアウトプロパティ

        #region ILayoutControlの実装（レイアウト機能）
        /// <summary>
        /// 余白内にコントロールの内容をドッキングします。
        /// </summary>
        public new DockStyle Dock
        {
            get { return base.Dock; }
            set {
                // The base Dock is updated first so SetSelectFormDrag reads the new value.
                base.Dock = value;
                // Dragging is allowed only while undocked: Dock None gives CanDrag true, and any
                // docked style gives false.
                DragCtrl.CanDrag = value == DockStyle.None;
                SetSelectFormDrag();
            }
        }

        /// <summary>
        /// フレームのドラッグ有無を修正する
        /// </summary>
        private void SetSelectFormDrag()
        {
            // Drag boxes are hidden, then both middle side flags are assigned outright, so each
            // call replaces the previous state of those two handles.
            SelectedFrame.ShowDragBox(false);
            // Example: Dock Right enables the left handle and disables the right one, and Dock
            // Left does the reverse. None enables both, while Top, Bottom and Fill disable both.
            SelectedFrame.IsEnabledMiddleLeft = Dock == DockStyle.None || Dock == DockStyle.Right;
            SelectedFrame.IsEnabledMiddleRight = Dock == DockStyle.None || Dock == DockStyle.Left;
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
                // The returned size from ConvertMaximumSize goes to the base picker, and the out
                // size is what the getter reports.
                base.MaximumSize = IgtControlUtility.ConvertMaximumSize(value, out Size cvtSize);
                _MaximumSize = cvtSize;
                // _MinimumSize is passed by ref so the helper can bring the minimum into line with
                // the new maximum without running the MinimumSize setter.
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
                // Mirror of the MaximumSize setter: the returned size goes to the base picker and
                // the out size is stored for the getter.
                base.MinimumSize = IgtControlUtility.ConvertMinimumSize(value, out Size cvtSize);
                _MinimumSize = cvtSize;
                // _MaximumSize is passed by ref so the helper can adjust the maximum against the
                // minimum just stored.
                IgtControlUtility.ResetMaximumSize(_MinimumSize, ref _MaximumSize);
            }
        }
        private Size _MinimumSize;
        #endregion

        #region [IgtDateTimePicker]レイアウトプロパティ

        /// <summary>
        /// 使用カレンダーフォント
        /// </summary>
        [Browsable(false)]
        public Font CalendarFont { get; set; }

        /// <summary>
        /// カレンダーの日付により使用する前景色
        /// </summary>
        [Browsable(false)]
        public Color CalendarForeColor { get; set; }

        /// <summary>
        /// カレンダー上部の月表示部分の背景色
        /// </summary>
        [Browsable(false)]
        public Color CalendarMonthBackground { get; set; }

        /// <summary>
        /// カレンダーの日付名の背景色
        /// </summary>
        [Browsable(false)]
        public Color CalendarTitleBackColor { get; set; }

        /// <summary>
        /// カレンダーの日付名の表示色
        /// </summary>
        [Browsable(false)]
        public Color CalendarTitleForeColor { get; set; }

        /// <summary>
        /// 現在月カレンダー外で使用される色で、
        /// 現在月カレンダー外の日付の前景色を表します。
        /// </summary>
        [Browsable(false)]
        public Color CalendarTrailingForeColor { get; set; }

        #region ILayoutの実装

        /// <summary>
        /// コントロールアイコン画像を取得
        /// </summary>
        [Browsable(false)]
        public Image IconImage
        {
            // Returns the DateTimePicker image from the project resources, the same for every
            // instance.
            get { return Resources.DateTimePicker; }
        }

        /// <summary>
        /// 表示名を取得
        /// </summary>
        [Browsable(false)]
        public string TypeName
        {
            // Fixed type name, independent of the instance's Name.
            get { return "DateTimePicker"; }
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
                // this class this is what actually shows or hides the picker.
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

        #region [IgtDateTimePicker]プロパティイベントオーバーライド

        /// <summary>
        /// ハンドルが作成された
        /// </summary>
        protected override void OnHandleCreated(EventArgs e)
        {
            // The handle can be created more than once, so wrappers from an earlier window are
            // released and destroyed before a new one is attached.
            ReleaseChildHandles();
            // The info message needs the structure's size field set before it is sent.
            DateTimeInfo.Size = Marshal.SizeOf(DateTimeInfo);
            // Sends DTM_GETDATETIMEPICKERINFO to the picker's own window, and the structure is
            // filled in place through the ref argument. HandleRef keeps this control reachable for
            // the length of the native call.
            NativeMethods.SendMessage(new HandleRef(this, Handle)
                                    , DTM_GETDATETIMEPICKERINFO
                                    , IntPtr.Zero, ref DateTimeInfo);
            // Only the up-down child window is wrapped. It handles its own messages, which do not
            // pass through this control's WndProc.
            ChildHandles.Add(new DragNativeWindow(this, DateTimeInfo.UpDownHandle));

            base.OnHandleCreated(e);
        }

        /// <summary>
        /// ドラッグ用のWmdowsメッセージ処理
        /// </summary>
        protected override void WndProc(ref Message m)
        {
            // The double-click check runs first. When it returns true, the message is swallowed
            // and DragCtrl is not consulted; otherwise the picker processes the message only if
            // CheckWndProc also returns true.
            if (!DoubleClickSupport.CheckDoubleClick(m) && DragCtrl.CheckWndProc(ref m))
                base.WndProc(ref m);
        }

        #endregion

        #region [IgtDateTimePicker]プロパティ変更メソッド
        #endregion

        #region [IgtDateTimePicker]イベントメソッド
        #endregion

        #region [IgtDateTimePicker]内部メソッド

        #region [IgtDateTimePicker]子ウィンドウハンドル管理
        /// <summary>
        /// DateTimePickerの情報取得メッセージ
        /// </summary>
        private const int DTM_GETDATETIMEPICKERINFO = 0x100E;
        /// <summary>
        /// 子ウィンドウ用のハンドルリスト
        /// </summary>
        private readonly List<DragNativeWindow> ChildHandles = new List<DragNativeWindow>();
        /// <summary>
        /// DateTimePickerのハンドル情報
        /// </summary>
        private NativeMethods.DateTimePickerInfo DateTimeInfo;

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

        #region [IgtDateTimePicker]ドラッグ機能用メソッド
        /// <summary>
        /// 移動・サイズ変更用Dragコントロール
        /// </summary>
        private DragControl DragCtrl;
        /// <summary>
        /// ダブルクリック（シングルダウン時）のサポートクラス
        /// </summary>
        private readonly DoubleClickSupporter DoubleClickSupport = new DoubleClickSupporter();
        #endregion
        #region [IgtDateTimePicker]ドラッグ機能内部メソッド

        #region ILayoutControl
        /// <summary>
        /// 新規生成させる場合は、このメソッドで新しいインスタンスを作成する。
        /// SourceControlのみで呼び出す
        /// </summary>
        /// <returns>新規生成結果</returns>
        public ILayoutControl CreateLayoutControl()
        {
            // BaseTabStop false takes the copy out of the tab order, and the empty sizes run both
            // conversions. Dock must not be set in this initializer, because its setter uses
            // DragCtrl and SelectedFrame, which are assigned only below.
            var ctrl = new IgtDateTimePicker
            {
                BaseTabStop = false,
                MaximumSize = new Size(),
                MinimumSize = new Size()
            };
            // Both helpers take the finished control, so they are created after construction.
            ctrl.DragCtrl = new DragControl(ctrl);
            ctrl.SelectedFrame = new SelectFrameForm(ctrl);
            // Applies the handle rule once the frame exists. With the default Dock None, both
            // middle side handles are enabled; CanDrag is not touched here.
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
            // The preview is a plain DateTimePicker filled only by CopyProperties. Unlike the list
            // controls, it has no item collection to copy and no drag controller or frame.
            var ctrl = new DateTimePicker();
            IgtControlUtility.CopyProperties(this, ctrl);

            return ctrl;
        }

        /// <summary>
        /// コントロールを解放します。
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // On the managed path, the up-down wrapper is released before the selection frame is
            // disposed, and both happen before the base picker destroys its own window.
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
            // Exposes Control.Parent through ILayoutControl; setting it re-parents the real
            // picker.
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
        public IgtDateTimePicker()
        {
        }
        #endregion
        #endregion
    }
}
