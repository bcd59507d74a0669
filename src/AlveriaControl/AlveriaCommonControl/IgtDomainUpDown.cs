/*
 * Wraps the WinForms DomainUpDown for the layout designer. Inherited properties are hidden behind
 * stored values. CreateLayoutControl attaches a DragControl and a SelectFrameForm and sets up the
 * frame's handles at once. The up-down control is built from child windows, so OnHandleCreated
 * wraps the first two children in DragChildNativeWindow objects kept in ChildHandles. These
 * wrappers are released when the handle is re-created and again in Dispose. The selection frame
 * only ever has its left and right middle handles set, chosen from Dock.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.ComponentModel.Design.Serialization;
using System.Drawing;
using System.Drawing.Design;
using System.Windows.Forms;
using Alveria.AlveriaControl.AlveriaComponent;
using Alveria.AlveriaControl.AlveriaMenu;
using Alveria.AlveriaControl.AlveriaType;
using Alveria.AlveriaControl.AlveriaType.AlveriaString;
using Alveria.Properties;
using Alveria.AlveriaControl.DragModule;

namespace Alveria.AlveriaControl.AlveriaCommonControl
{
    /// <summary>
    /// 独自仕様のDomainUpDownコントロールです。
    /// </summary>
    public class IgtDomainUpDown : DomainUpDown, ILayoutControl, ILayoutContextMenuStrip, ILayoutToolTip
    {
        #region Public members

        /// <summary>WinFormsのDomainUpDownコントロールの元になったDomainUpDownコントロールです。</summary>
        public static readonly IgtDomainUpDown SourceDomainUpDown = new IgtDomainUpDown();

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
            // The setter does not write BaseLayoutToolTip itself. It passes this control and the
            // value to IgtToolTip.SetToolTipProperty, while the getter returns BaseLayoutToolTip.
            set { IgtToolTip.SetToolTipProperty(this, value); }
        }

        /// <summary>
        /// マウス ポインターをコントロールの上に配置したときに表示されるテキストです。
        /// </summary>
        [DefaultValue("")]
        [Description("マウス ポインターをコントロールの上に配置したときに表示されるテキストです。")]
        [Editor(typeof(StringTypeEditor), typeof(UITypeEditor))]
        public string ToolTipText { get; set; } = "";

        /// <summary>
        /// コンポーネントの有効状態を取得または設定する値を取得または設定するプロパティです。
        /// </summary>
        [DefaultValue(true)]
        public new bool Enabled { get; set; } = true;
        
        /// <summary>データ バインディング。</summary>
        [Browsable(false)]
        public new ControlBindingsCollection DataBindings { get; set; }

        /// <summary>
        /// ドメインアップダウンコントロールの文字列アイテムの配列を設定するプロパティです。
        /// </summary>
        [Editor(typeof(StringArrayTypeEditor), typeof(UITypeEditor))]
        public new DomainUpDownItemCollection Items => base.Items;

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

        /// <summary>自動サイズを表示しているかどうか指定するプロパティです。</summary>
        [Browsable(false)]
        public new bool AutoSize { get; set; }

        /// <summary>
        /// コントロールの外側の余白を示す Margin プロパティです。
        /// 不使用プロパティなので非表示設定。
        /// </summary>
        [Browsable(false)]
        public new Padding Margin { get; set; }

        /// <summary>待機カーソルを使用するかどうかを示す値を取得または設定するプロパティです。</summary>
        public bool UseWaitCursor { get; set; }

        #endregion

        #endregion

        #region Implement ILayoutControl

        /// <summary>
        /// 処理設計での表示に使用するアイコンのイメージのプロパティです。
        /// </summary>
        [Browsable(false)]
        public Image IconImage => Resources.DomainUpDown;

        /// <summary>
        /// ComponentTreeViewに表示される型の文字列のプロパティです。
        /// </summary>
        [Browsable(false)]
        public string TypeName => "DomainUpDown";

        /// <summary>コントロールのレイアウト設計上の Visible プロパティです。</summary>
        [Browsable(false)]
        public bool LayoutVisible
        {
            get { return _LayoutVisible; }
            set
            {
                // The layout flag is stored and also pushed to base.Visible. The public Visible
                // property only stores a value and leaves the real window alone.
                _LayoutVisible = value;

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

        /// <summary>
        /// ハンドルを作成します。
        /// </summary>
        /// <param name="e">オブジェクト。</param>
        protected override void OnHandleCreated(EventArgs e)
        {
            // OnHandleCreated runs again whenever the window is re-created, so wrappers from the
            // earlier handle are released before new ones are added.
            ReleaseChildHandles();
            // Reading Handle on each child makes sure its window exists before it is wrapped. The
            // code expects at least two child controls, at indexes 0 and 1, and each wrapper is
            // given both this control and the child's handle.
            ChildHandles.Add(new DragChildNativeWindow(this, Controls[0].Handle));
            ChildHandles.Add(new DragChildNativeWindow(this, Controls[1].Handle));
            base.OnHandleCreated(e);
        }

        /// <summary>
        /// ウィンドウプロシージャです。
        /// </summary>
        /// <param name="m">メッセージ。</param>
        protected override void WndProc(ref Message m)
        {
            // Messages reach the base procedure only when DragCtrl.CheckWndProc returns true. No
            // message is rewritten here.
            if (DragCtrl.CheckWndProc(ref m))
                base.WndProc(ref m);
        }

        #endregion

        #region Implement ILayoutControl
        /// <summary>
        /// 生成対象となる .NET Framework オブジェクトを返します。
        /// </summary>
        /// <returns>生成対象となった .NET Framework オブジェクト。</returns>
        public ILayoutControl CreateLayoutControl()
        {
            // The initializer runs before DragCtrl and SelectedFrame are assigned, so it must not
            // set Dock, whose setter uses both. BaseTabStop false keeps the design-surface control
            // out of the real tab order.
            var ctrl = new IgtDomainUpDown
            {
                BaseTabStop = false,
                MaximumSize = new Size(),
                MinimumSize = new Size()
            };
            var customControls = new Control[ctrl.Controls.Count];
            ctrl.Controls.CopyTo(customControls, 0);

            #region Initialize Layout parameter. ここでは必要な分だけ書く

            ctrl.DragCtrl = new DragControl(ctrl);
            ctrl.SelectedFrame = new SelectFrameForm(ctrl);
            // Called at once so the new frame's side handles already match its Dock. With the
            // default Dock of None, both side handles are enabled.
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
            var ctrl = new DomainUpDown();
            // CopyProperties handles the general properties.
            IgtControlUtility.CopyProperties(this, ctrl);
            // The item list is added separately: AddRange appends this control's entries to the
            // preview's empty list.
            ctrl.Items.AddRange(Items);
            return ctrl;
        }
        #endregion

        /// <summary>
        /// 子要素のウィンドウのハンドルを破棄
        /// </summary>
        private void ReleaseChildHandles()
        {
            // Runs for every wrapper in ChildHandles. Each wrapper is detached from its child
            // window with ReleaseHandle, and DestroyHandle is then called on it.
            ChildHandles
                .ForEach(child =>
                    {
                        child.ReleaseHandle();
                        child.DestroyHandle();
                    }
                );
        }

        /// <summary>リソースを破棄する。</summary>
        /// <param name="disposing">マネージ リソースを破棄する場合は true。破棄しない場合は false。</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                // Child wrappers are released before the frame is disposed and before the base
                // control tears down its windows.
                ReleaseChildHandles();
                SelectedFrame.Dispose();
            }

            base.Dispose(disposing);
        }

        #region Hidden WinForm properties

        /// <summary>
        /// Backing value for LayoutVisible.
        /// </summary>
        private bool _LayoutVisible = true;

        /// <summary>
        /// Assigned only in CreateLayoutControl. WndProc and the Dock setter dereference it.
        /// </summary>
        private DragControl DragCtrl;
        /// <summary>
        /// Created with each control and filled only by OnHandleCreated.
        /// </summary>
        private readonly List<DragChildNativeWindow> ChildHandles = new List<DragChildNativeWindow>();
        
        /// <summary>コントロールの Dock プロパティです。</summary>
        public new DockStyle Dock
        {
            get { return base.Dock; }
            set
            {
                // The base value is set first so that SetSelectFormDrag reads the new Dock.
                base.Dock = value;
                // Dragging is allowed only for DockStyle.None; any docked style gives CanDrag
                // false.
                DragCtrl.CanDrag = value == DockStyle.None;
                SetSelectFormDrag();
            }
        }

        /// <summary>コントロールの MaximumSize プロパティです。</summary>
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

        /// <summary>DockプロパティとAnchorプロパティ変更時の親コントロールSelectForm上の移動制限を変更する。</summary>
        private void SetSelectFormDrag()
        {
            // The drag box is always hidden, and only the middle-left and middle-right handles are
            // assigned. A side handle is enabled when the control is undocked or docked to the
            // opposite edge. Dock Right enables only MiddleLeft, Dock Left only MiddleRight, Dock
            // None both, and Top, Bottom or Fill neither.
            SelectedFrame.ShowDragBox(false);
            SelectedFrame.IsEnabledMiddleLeft = Dock == DockStyle.None || Dock == DockStyle.Right;
            SelectedFrame.IsEnabledMiddleRight = Dock == DockStyle.None || Dock == DockStyle.Left;
        }

        /// <summary>
        /// These hold the out values from the conversion helpers, not necessarily the sizes applied
        /// to base.
        /// </summary>
        private Size _MaximumSize;
        private Size _MinimumSize;
        #endregion
    }
}
