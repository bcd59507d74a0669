/*
 * Adapts the WinForms picture box to the layout design panel and draws a dashed outline so a
 * borderless box stays visible there. OnPaint adds the outline after the base paint when
 * BorderStyle is None, and OnResize forces a repaint so the outline follows size changes. Panel
 * instances come from CreateLayoutControl, which attaches the drag controller and selection frame.
 * The frame's handles are set whenever SizeMode or Dock is assigned: the drag box is hidden in
 * AutoSize mode, and otherwise the handles are left to IgtControlUtility.SetSelectFrameForDock.
 * ImageLocation, Padding and several other inherited members are hidden by plain auto-properties
 * that keep the design value without reaching the base control.
 */
using Alveria.AlveriaControl.DragModule;
using Alveria.AlveriaControl.AlveriaComponent;
using Alveria.AlveriaControl.AlveriaMenu;
using Alveria.AlveriaControl.AlveriaType.AlveriaString;
using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Design;
using System.Windows.Forms;

namespace Alveria.AlveriaControl.AlveriaCommonControl
{
    /// <summary>
    /// Igtpictureboxのクラスです。
    /// </summary>
    public class IgtPictureBox : PictureBox, ILayoutControl, ILayout, ILayoutContextMenuStrip, ILayoutToolTip
    {
        /// <summary>生成済のIgtコントロールを、デザインパネルに追加するときに使用します。</summary>
        public static readonly IgtPictureBox SourcePictureBox = new IgtPictureBox();

        /// <summary>デザインパネルの表示の有無</summary>
        private bool _LayoutVisible = true;

        /// <summary>リサイズ時の最大サイズ</summary>
        private System.Drawing.Size _MaximumSize = new System.Drawing.Size();

        /// <summary>リサイズ時の最小サイズ</summary>
        private System.Drawing.Size _MinimumSize = new System.Drawing.Size();

        /// <summary>コントロールのドラッグ用コントロール</summary>
        private DragControl DragCtrl;

        /// <summary>画像の読み込み先情報 </summary>
        public string ImageLocation { get; set; }

        #region overrid

        /// <summary>
        /// OnResize
        /// </summary>
        /// <param name="eventargs">EventArgs</param>
        protected override void OnResize(EventArgs eventargs)
        {
            // The base resize runs first, then Refresh repaints the whole box so OnPaint draws the
            // outline along the new edges.
            base.OnResize(eventargs);

            //再描画
            Refresh();
        }

        /// <summary>
        /// OnPaint:再描画時に図形も再描画する処理
        /// </summary>
        /// <param name="e">PaintEventArgs</param>
        protected override void OnPaint(PaintEventArgs e)
        {
            // The base paint draws the image first, so the outline ends up on top of it.
            base.OnPaint(e);

            //枠線がない時は、枠線を描画する。対象は背景色
            if (BorderStyle == BorderStyle.None)
            {
                // The dash colour is derived from the parent's BackColor, so painting dereferences
                // Parent and expects the box to be placed on one.
                Pen dashPen = new Pen(IgtControlUtility.GetDashColor(this.Parent.BackColor), 1);
                // Width - 1 and Height - 1 keep the one-pixel pen inside the box; a 100 x 50 box
                // gets an outline from (0, 0) to (99, 49).
                Rectangle rect = new Rectangle(0, 0, this.Width - 1, this.Height - 1);
                dashPen.DashStyle = System.Drawing.Drawing2D.DashStyle.Dash;
                //四角形
                e.Graphics.DrawRectangle(dashPen, rect);
                // A new pen is made on every paint, so it is disposed once the rectangle is drawn.
                dashPen.Dispose();
            }
        }

        #endregion overrid

        #region インタフェース実装

        /// <summary>
        /// コントロールインスタンスの生成
        /// </summary>
        /// <returns>コントロールインスタンス</returns>
        public ILayoutControl CreateLayoutControl()
        {
            // Real tab stop off and empty size limits, set through the custom setters, as in the
            // other layout controls.
            IgtPictureBox retInstance = new IgtPictureBox()
            {
                BaseTabStop = false,
                MaximumSize = new System.Drawing.Size(),
                MinimumSize = new System.Drawing.Size()
            };

            // DragCtrl has to exist before any Dock assignment, whose setter writes
            // DragCtrl.CanDrag.
            retInstance.DragCtrl = new DragControl(retInstance);

            // 選択がされたときに表示する選択用フレーム
            retInstance.SelectedFrame = new SelectFrameForm(retInstance);

            // The frame's handles are not set here; they are first set when SizeMode or Dock is
            // assigned.
            return retInstance;
        }

        /// <summary>
        /// WinProcの上書き
        /// </summary>
        /// <param name="m">Message</param>
        protected override void WndProc(ref Message m)
        {
            // ドラッグ中の場合、コントロールが反応しないよう通知
            if (DragCtrl.CheckWndProc(ref m) == false)
            {
                // A false result from the drag controller drops the message. DragCtrl is read for
                // every message, so it must be set before the control gets input.
                return;
            }

            base.WndProc(ref m);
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
            // A plain PictureBox is used for the preview, so no dashed outline or frame logic
            // comes with it.
            Control ret = new PictureBox();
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
            // The frame is disposed only on explicit disposal; instances built with the plain
            // constructor, such as SourcePictureBox, have none.
            if (disposing)
            {
                //選択用フレームを破棄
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

        /// <summary>画像の表示方法</summary>
        public new PictureBoxSizeMode SizeMode {
            get { return base.SizeMode; }
            set
            {
                // base.SizeMode is set first because SetSelectFormDrag reads this.SizeMode.
                base.SizeMode = value;
                SetSelectFormDrag();
            }
        }
        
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
                // Only an undocked box can be dragged; any dock style turns dragging off.
                DragCtrl.CanDrag = ((DockStyle.None == value) ? true : false);
                // The handle states follow the new Dock, unless SizeMode is AutoSize.
                SetSelectFormDrag();
            }
        }

        /// <summary>
        /// 選択範囲フレームの表示/非表示
        /// </summary>
        private void SetSelectFormDrag()
        {
            // In AutoSize mode the box takes its size from the image, so manual resizing is not
            // offered and the drag box is hidden.
            if (this.SizeMode == PictureBoxSizeMode.AutoSize)
            {
                SelectedFrame.ShowDragBox(false);
            }
            else
            {
                // Otherwise the shared utility chooses the handles from Dock, rather than this
                // class choosing them locally as the calendar and up-down box do.
                IgtControlUtility.SetSelectFrameForDock(this);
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
                // Returns the value kept for the property grid, not base.MaximumSize.
                return _MaximumSize;
            }

            set
            {
                // Setting the maximum passes _MinimumSize by ref to ResetMinimumSize, so the pair
                // is updated together; MinimumSize mirrors this with ResetMaximumSize.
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
                return _MinimumSize;
            }

            set
            {
                //最小サイズをControlに設定
                System.Drawing.Size dispSize;
                // The converted size goes to the base control, and dispSize is what the getter
                // later returns.
                base.MinimumSize = IgtControlUtility.ConvertMinimumSize(value, out dispSize);

                //表示用のプロパティに保持
                _MinimumSize = dispSize;

                //最大サイズをリセット
                IgtControlUtility.ResetMaximumSize(_MinimumSize, ref _MaximumSize);
            }
        }

        /// <summary>Padding プロパティ</summary>
        [Browsable(false)]
        new public Padding Padding { get; set; }

        //************************************************************************************
        // 他のオブジェクトからIgtPictureBoxを制御するプロパティ
        //************************************************************************************

        /// <summary>IgtPictureBoxのアイコンイメージ</summary>
        [Browsable(false)]
        public Image IconImage { get { return global::Alveria.Properties.Resources.PictureBox; } }

        /// <summary>ToolBoxに表示されているフレームワークでのHumanName</summary>
        [Browsable(false)]
        public string TypeName { get { return "PictureBox"; } }

        /// <summary>IgtPictureBoxの名称</summary>
        [Browsable(false)]
        string ILayout.Name { get { return Name; } set { Name = value; } }

        /// <summary> IgtPictureBoxを乗せるParentコントロール </summary>
        [Browsable(false)]
        Control ILayoutControl.Parent { get { return this.Parent; } set { this.Parent = value; } }

        /// <summary>IgtPictureBoxの表示状態を示す値</summary>
        [DefaultValue(true)]
        public new bool Visible { get; set; } = true;

        /// <summary>IgtPictureBoxの設定画面の表示状態</summary>
        [Browsable(false)]
        public bool LayoutVisible { set { _LayoutVisible = value; base.Visible = value; } get { return _LayoutVisible; } }

        /// <summary>IgtPictureBoxが選択されているか</summary>
        [Browsable(false)]
        public bool IsSelected
        {
            set
            {
                // Selection exists only as the frame's visibility, so this needs the frame created
                // by CreateLayoutControl.
                this.SelectedFrame.Visible = value;
            }
            get
            {
                return SelectedFrame.Visible;
            }
        }

        /// <summary>IgtPictureBoxの選択時に表示するFrame</summary>
        [Browsable(false)]
        public SelectFrameForm SelectedFrame { get; private set; }

        /// <summary>Cursor プロパティ</summary>
        [DefaultValue(typeof(Cursor), "Default")]
        public Cursor Cursor { get; set; } = Cursors.Default;
    }
}
