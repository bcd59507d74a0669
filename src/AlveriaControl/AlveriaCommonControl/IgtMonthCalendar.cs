/*
 * Adapts the WinForms month calendar to a layout design panel, where it can be dragged, resized
 * and selected. Panel instances come from CreateLayoutControl, which attaches a DragControl and a
 * SelectFrameForm and then sets the frame's resize handles. The static SourceMonthCalendar is
 * built with the plain constructor and gets neither. WndProc passes each message to the
 * double-click helper, then to the drag controller, and hands it to the base calendar only if both
 * let it through. Many inherited members are hidden by auto-properties that keep the design value
 * without touching the live calendar. Dock, the two size limits and the three bolded-date arrays
 * do forward their values to the base control.
 */
using Alveria.AlveriaControl.DragModule;
using Alveria.AlveriaControl.AlveriaComponent;
using Alveria.AlveriaControl.AlveriaMenu;
using Alveria.AlveriaControl.AlveriaType.AlveriaDate;
using Alveria.AlveriaControl.AlveriaType.AlveriaString;
using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Design;
using System.Windows.Forms;

namespace Alveria.AlveriaControl.AlveriaCommonControl
{
    /// <summary>
    /// Igta月カレンダーのクラスです。
    /// </summary>
    public class IgtMonthCalendar : MonthCalendar, ILayoutControl, ILayout, ILayoutContextMenuStrip, ILayoutToolTip
    {
        /// <summary>生成済のIgtコントロールを、デザインパネルに追加するときに使用します。</summary>
        public static readonly IgtMonthCalendar SourceMonthCalendar = new IgtMonthCalendar();

        /// <summary>デザインパネルの表示の有無</summary>
        private bool _LayoutVisible = true;

        /// <summary>リサイズ時の最大サイズ</summary>
        private System.Drawing.Size _MaximumSize = new System.Drawing.Size();

        /// <summary>リサイズ時の最小サイズ</summary>
        private System.Drawing.Size _MinimumSize = new System.Drawing.Size();

        /// <summary>コントロールのドラッグ用コントロール</summary>
        private DragControl DragCtrl;

        /// <summary>コントロールのダブルクリック制御(サポート)用</summary>
        private readonly DoubleClickSupporter DoubleClickSupport = new DoubleClickSupporter();

        #region overrid

        /// <summary>
        /// WinProcの上書き
        /// </summary>
        /// <param name="m">Message</param>
        protected override void WndProc(ref Message m)
        {
            // ダブルクリックのサポート処理で処理済みの場合は、
            // 以降の処理を行わない。
            if (DoubleClickSupport.CheckDoubleClick(m))
            { 
                return;
            }
            
            // ドラッグ中の場合、コントロールが反応しないよう通知
            if (DragCtrl.CheckWndProc(ref m) == false)
            {
                // DragCtrl is read for every message that gets past the double-click check, so it
                // has to be assigned, as CreateLayoutControl does, before the control receives
                // input.
                return;
            }

            // Reached only when neither helper consumed the message, so normal calendar handling
            // applies outside drags and handled double-clicks.
            base.WndProc(ref m);
        }
        #endregion overrid

        #region インタフェース実装

        /// <summary>
        /// コントロールインスタンスの生成
        /// </summary>
        /// <returns>コントロールインスタンス</returns>
        public ILayoutControl CreateLayoutControl()
        {
            // BaseTabStop writes the real TabStop as false so Tab skips the calendar on the panel,
            // while the public TabStop property keeps its own design value of true. The empty
            // sizes go through the custom setters, so both the base limits and the display fields
            // start from an empty size.
            IgtMonthCalendar retInstance = new IgtMonthCalendar()
            {
                BaseTabStop = false,
                MaximumSize = new System.Drawing.Size(),
                MinimumSize = new System.Drawing.Size()
            };

            // DragCtrl must exist before Dock is ever set, because the Dock setter writes
            // DragCtrl.CanDrag.
            retInstance.DragCtrl = new DragControl(retInstance);

            // 選択がされたときに表示する選択用フレーム
            retInstance.SelectedFrame = new SelectFrameForm(retInstance);
            // SetSelectFormDrag reads SelectedFrame, so it runs only after the frame is built.
            // With the default Dock of None it enables the middle-right, bottom-center and
            // bottom-right handles.
            retInstance.SetSelectFormDrag();

            return retInstance;
        }

        /// <summary>
        /// 生成した時に設定するパラメータ固有のを初期化:コンストラクタで設定できない場合に利用
        /// </summary>
        public void InitLayoutParam()
        {
        }

        /// <summary>
        /// プロパティ一覧に乗せるためのコントロール
        /// </summary>
        /// <returns>プロパティ一覧に乗せるコントロール</returns>
        public Control CreatePreviewControl()
        {
            // The preview is a plain MonthCalendar, so it carries none of the drag, frame or
            // hidden-property behaviour; IgtControlUtility.CopyProperties fills it from this
            // instance.
            Control ret = new MonthCalendar();
            IgtControlUtility.CopyProperties(this, ret);
            return ret;
        }

        #endregion インタフェース実装

        /// <summary>
        /// Dispose処理
        /// </summary>
        /// <param name="disposing"></param>
        protected override void Dispose(bool disposing)
        {
            // The frame is released only on explicit disposal. The null check covers instances
            // such as SourceMonthCalendar that never had a frame created.
            if (disposing)
            {
                //選択された場合、表示されるパネル
                if (SelectedFrame != null)
                {
                    SelectedFrame.Dispose();
                }
            }
            
            base.Dispose(disposing);
        }

        //************************************************************************************
        // 表示制御(Property)
        //************************************************************************************
        /// <summary>
        /// コントロールのツールチップ情報
        /// </summary>
        public IgtToolTip LayoutToolTip { get { return this.BaseLayoutToolTip; } set { IgtToolTip.SetToolTipProperty(this, value); } }

        /// <summary>
        /// プロパティ一覧表示用プロパティ
        /// </summary>
        [Browsable(false)]
        public IgtToolTip BaseLayoutToolTip { get; set; }

        /// <summary>
        /// ツールチップテキスト
        /// </summary>
        [Description("マウス ポインターをコントロールの上に配置したときに表示されるテキストです。")]
        [DefaultValue("")]
        [Editor(typeof(StringTypeEditor), typeof(UITypeEditor))]
        public string ToolTipText { set; get; } = "";

        /// <summary>
        /// ユーザーによる操作が可能かどうかを判断する値を取得または設定します。
        /// </summary>
        [DefaultValue(true)]
        public bool Enabled { get; set; } = true;

        /// <summary>
        /// 毎年マーカー表示する日付を指定
        /// </summary>
        [MergableProperty(false)]
        [System.ComponentModel.Editor(typeof(Alveria.AlveriaControl.AlveriaType.AlveriaDate.DateTypeEditor), typeof(System.Drawing.Design.UITypeEditor))]
        public new DateTime[] AnnuallyBoldedDates { get { return this._AnnuallyBoldedDates; } set { this._AnnuallyBoldedDates = value ?? new DateTime[0]; base.AnnuallyBoldedDates = value; } }

        /// <summary>The array last set: returned as the same instance, so Mono's property grid sees the change.</summary>
        private DateTime[] _AnnuallyBoldedDates = new DateTime[0];

        /// <summary>  初期値の確認メソッド :  初期値でなければTrue</summary>
        private bool ShouldSerializeAnnuallyBoldedDates()
        {
            // The setter never stores null, so Length can be read without a null check. An empty
            // array counts as the default and is left out of designer serialization.
            return !(this.AnnuallyBoldedDates.Length == 0);
        }

        /// <summary>  初期値にリセットするメソッド</summary>
        private void ResetAnnuallyBoldedDates()
        {
            // Going through the public setter clears the base calendar's annual dates as well as
            // the stored array.
            this.AnnuallyBoldedDates = new DateTime[0];
        }

        /// <summary>
        /// マーカー表示する日付を指定
        /// </summary>
        [MergableProperty(false)]
        [Editor(typeof(Alveria.AlveriaControl.AlveriaType.AlveriaDate.DateTypeEditor), typeof(System.Drawing.Design.UITypeEditor))]
        public new DateTime[] BoldedDates { get { return this._BoldedDates; } set { this._BoldedDates = value ?? new DateTime[0]; base.BoldedDates = value; } }

        /// <summary>The array last set: returned as the same instance, so Mono's property grid sees the change.</summary>
        private DateTime[] _BoldedDates = new DateTime[0];

        /// <summary>  初期値の確認メソッド :  初期値でなければTrue</summary>
        private bool ShouldSerializeBoldedDates()
        {
            // Same rule as the annual dates: any non-empty array is serialized.
            return !(this.BoldedDates.Length == 0);
        }

        /// <summary>  初期値にリセットするメソッド</summary>
        private void ResetBoldedDates()
        {
            // Clears both the stored array and the base calendar's bolded dates.
            this.BoldedDates = new DateTime[0];
        }

        /// <summary>
        /// 毎月マーカー表示する日付を指定
        /// </summary>
        [MergableProperty(false)]
        [Editor(typeof(Alveria.AlveriaControl.AlveriaType.AlveriaDate.DateTypeEditor), typeof(System.Drawing.Design.UITypeEditor))]
        public new DateTime[] MonthlyBoldedDates { get { return this._MonthlyBoldedDates; } set { this._MonthlyBoldedDates = value ?? new DateTime[0]; base.MonthlyBoldedDates = value; } }

        /// <summary>The array last set: returned as the same instance, so Mono's property grid sees the change.</summary>
        private DateTime[] _MonthlyBoldedDates = new DateTime[0];

        /// <summary>  初期値の確認メソッド :  初期値でなければTrue</summary>
        private bool ShouldSerializeMonthlyBoldedDates()
        {
            // A non-empty array marks the monthly dates as changed from the default.
            return !(this.MonthlyBoldedDates.Length == 0);
        }

        /// <summary>  初期値にリセットするメソッド</summary>
        private void ResetMonthlyBoldedDates()
        {
            // Resetting through the setter also clears base.MonthlyBoldedDates.
            this.MonthlyBoldedDates = new DateTime[0];
        }

        /// <summary>DataBindingsプロパティ</summary>
        [Browsable(false)]
        public new ControlBindingsCollection DataBindings { get; set; }

        /// <summary>コントローラー登録用プロパティ</summary>
        [Browsable(false)]
        public new Object Tag { set; get; }

        //************************************************************************************
        // ビヘイビア制御(Property)
        //************************************************************************************

        /// <summary>CausesValidation プロパティ</summary>
        [Browsable(false)]
        new public bool CausesValidation { get; set; }

        /// <summary>AccessibleDescription プロパティ</summary>
        [Browsable(false)]
        new public string AccessibleDescription { get; set; }

        /// <summary>AccessibleName プロパティ</summary>
        [Browsable(false)]
        new public string AccessibleName { get; set; }

        /// <summary>AccessibleRole プロパティ</summary>
        [Browsable(false)]
        new public AccessibleRole AccessibleRole { get; set; }

        /// <summary>AllowDrop プロパティ</summary>
        [Browsable(false)]
        new public bool AllowDrop { get; set; }

        /// <summary>ContextMenuStrip プロパティ</summary>
        [Browsable(false)]
        new public ContextMenuStrip ContextMenuStrip { get; set; }

        /// <summary>デザイナ画面上でのコンテキストメニュー設定用プロパティ</summary>
        public IgtContextMenuStrip LayoutContextMenuStrip { get { return this.BaseLayoutContextMenuStrip; } set { IgtContextMenuStrip.SetContextMenuStripProperty(this, value); } }

        /// <summary>プロパティ一覧表示用プロパティ</summary>
        [Browsable(false)]
        public IgtContextMenuStrip BaseLayoutContextMenuStrip { get; set; }

        /// <summary>TabStop プロパティ:デザイナ上では非表示にしておく</summary>
        [Browsable(false)]
        public new bool BaseTabStop { get { return base.TabStop; } set { base.TabStop = value; } }

        /// <summary>Tab キーでフォーカスを移動できるかどうかを示す値を取得または設定</summary>
        public new bool TabStop { get; set; } = true;

        //************************************************************************************
        // コントロールの調整(Property)
        //************************************************************************************

        /// <summary>Dock プロパティ</summary>
        new public DockStyle Dock
        {
            get { return base.Dock; }
            set
            {
                base.Dock = value;
                // Dragging is allowed only while undocked; every other style, Fill included, turns
                // it off.
                DragCtrl.CanDrag = ((DockStyle.None == value) ? true : false);
                // The frame's handles are recomputed for the new dock side right after the base
                // layout changes.
                SetSelectFormDrag();
            }
        }

        /// <summary>Margin プロパティ</summary>
        [Browsable(false)]
        new public Padding Margin { get; set; }

        /// <summary>
        /// リサイズ時の最大サイズ
        /// </summary>
        [DefaultValue(typeof(System.Drawing.Size), "0, 0")]
        public new System.Drawing.Size MaximumSize
        {
            get
            {
                // Returns the value kept for the property grid, not base.MaximumSize, which holds
                // what ConvertMaximumSize returned.
                return _MaximumSize;
            }

            set
            {
                // Each limit setter hands the other limit by ref to IgtControlUtility. Setting the
                // maximum lets ResetMinimumSize adjust _MinimumSize against it, and MinimumSize
                // does the mirror step, so the two are always updated together.
                System.Drawing.Size dispSize;
                //最大サイズをControlに設定
                base.MaximumSize = IgtControlUtility.ConvertMaximumSize(value, out dispSize);

                //表示用のプロパティに保持
                _MaximumSize = dispSize;

                //最小サイズをリセット
                IgtControlUtility.ResetMinimumSize(_MaximumSize, ref _MinimumSize);
            }
        }

        /// <summary>
        /// リサイズ時の最小サイズ
        /// </summary>
        [DefaultValue(typeof(System.Drawing.Size), "0, 0")]
        public new System.Drawing.Size MinimumSize
        {
            get
            {
                // Like the maximum, the getter returns the display copy rather than
                // base.MinimumSize.
                return _MinimumSize;
            }

            set
            {
                //最小サイズをControlに設定
                System.Drawing.Size dispSize;
                // The converted value goes to the real control, while dispSize is what the
                // property grid shows and the getter returns.
                base.MinimumSize = IgtControlUtility.ConvertMinimumSize(value, out dispSize);

                //表示用のプロパティに保持
                _MinimumSize = dispSize;

                //最大サイズをリセット
                IgtControlUtility.ResetMaximumSize(_MinimumSize, ref _MaximumSize);
            }
        }

        /// <summary>Font プロパティ</summary>
        [Browsable(false)]
        new public Font Font { get; set; }

        //************************************************************************************
        // スタイル制御(Property)
        //************************************************************************************

        /// <summary>ForeColor プロパティ</summary>
        [Browsable(false)]
        new public Color ForeColor { get; set; }

        /// <summary>TitleBackColor プロパティ</summary>
        [Browsable(false)]
        public new Color TitleBackColor { get; set; }

        /// <summary>TitleForeColor プロパティ</summary>
        [Browsable(false)]
        public new Color TitleForeColor { get; set; }

        /// <summary>TrailingForeColor プロパティ</summary>
        [Browsable(false)]
        public new Color TrailingForeColor { get; set; }

        //************************************************************************************
        // 他のオブジェクトからIgtMonthCalendarを制御するプロパティ
        //************************************************************************************

        /// <summary>IgtMonthCalendarのアイコンイメージ</summary>
        [Browsable(false)]
        public Image IconImage { get { return global::Alveria.Properties.Resources.MonthCalendar; } }

        /// <summary>ToolBoxに表示されているフレームワークでのHumanName</summary>
        [Browsable(false)]
        public string TypeName { get { return "MonthCalendar"; } }

        /// <summary>IgtMonthCalendarの名称</summary>
        [Browsable(false)]
        string ILayout.Name { get { return Name; } set { Name = value; } }

        /// <summary> IgtMonthCalendarを乗せるParentコントロール </summary>
        [Browsable(false)]
        Control ILayoutControl.Parent { get { return this.Parent; } set { this.Parent = value; } }

        /// <summary>IgtMonthCalendarの表示状態を示す値</summary>
        [DefaultValue(true)]
        public new bool Visible { get; set; } = true;

        /// <summary>IgtMonthCalendarの設定画面の表示状態</summary>
        [Browsable(false)]
        public bool LayoutVisible { set { _LayoutVisible = value; base.Visible = value; } get { return _LayoutVisible; } }

        /// <summary>IgtMonthCalendarが選択されているか</summary>
        [Browsable(false)]
        public bool IsSelected
        {
            set
            {
                // Selection state lives only in the frame's visibility, so the property needs a
                // SelectedFrame, which only CreateLayoutControl supplies.
                this.SelectedFrame.Visible = value;
            }
            get
            {
                return SelectedFrame.Visible;
            }
        }

        /// <summary>IgtMonthCalendarの選択時に表示するFrame</summary>
        [Browsable(false)]
        public SelectFrameForm SelectedFrame { get; private set; }

        /// <summary>IgtMonthCalendarの選択用フレームのドック設定</summary>
        private void SetSelectFormDrag()
        {
            // The drag box is hidden on every call; only the edge and corner handles are toggled.
            SelectedFrame.ShowDragBox(false);
            // The right-edge handle works when undocked or docked Left, the cases where the right
            // edge is free.
            SelectedFrame.IsEnabledMiddleRight = (DockStyle.None == this.Dock) || (DockStyle.Left == this.Dock);
            // The bottom-edge handle works when undocked or docked Top; for example, Dock = Top
            // leaves it as the only enabled handle of the three.
            SelectedFrame.IsEnabledBottomCenter = (DockStyle.None == this.Dock) || (DockStyle.Top == this.Dock);
            // The corner handle changes both width and height, so it is enabled only when the
            // control is not docked at all.
            SelectedFrame.IsEnabledBottomRight = (DockStyle.None == this.Dock);
        }

        /// <summary>Cursor プロパティ</summary>
        [DefaultValue(typeof(Cursor), "Default")]
        public Cursor Cursor { get; set; } = Cursors.Default;
    }
}
