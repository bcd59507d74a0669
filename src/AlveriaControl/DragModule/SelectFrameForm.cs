/*
 * Draws a borderless owned window around one element on the layout surface and lets the user
 * resize that element with eight handle pictures. A left press on a handle records the element's
 * bounds and the screen cursor position, hides the frame and turns off keyboard input. Each mouse
 * move then rebuilds the element's bounds from the cursor offset, clamped to MinimumSize, with
 * list box heights snapped to whole rows. Release adds an undo entry if the bounds changed and
 * shows the frame again. When the element moves, SetFrame puts the frame 8 pixels outside it, and
 * Init must run before any frame is built.
 */
using Alveria.UndoRedo;
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace Alveria.AlveriaControl.DragModule
{
    /// <summary>
    /// 要素選択枠
    /// </summary>
	public partial class SelectFrameForm : Form
	{
        #region Instance Members
        /// <summary>四隅の表示/非表示切り替え</summary>
		public bool IsEnabledTopLeft
		{
			// These properties only toggle one PictureBox's Visible; ShowDragBox sets all eight
			// handles at once and replaces whatever was set here.
			get { return TopLeftPicture.Visible; }
			set { TopLeftPicture.Visible = value; }
		}
        /// <summary>四隅の表示/非表示切り替え</summary>
        public bool IsEnabledTopCenter
		{
			get { return TopCenterPicture.Visible; }
			set { TopCenterPicture.Visible = value; }
		}
        /// <summary>四隅の表示/非表示切り替え</summary>
        public bool IsEnabledTopRight
		{
			get { return TopRightPicture.Visible; }
			set { TopRightPicture.Visible = value; }
		}
        /// <summary>四隅の表示/非表示切り替え</summary>
        public bool IsEnabledMiddleLeft
		{
			get { return MiddleLeftPicture.Visible; }
			set { MiddleLeftPicture.Visible = value; }
		}
        /// <summary>四隅の表示/非表示切り替え</summary>
        public bool IsEnabledMiddleRight
		{
			get { return MiddleRightPicture.Visible; }
			set { MiddleRightPicture.Visible = value; }
		}
        /// <summary>四隅の表示/非表示切り替え</summary>
        public bool IsEnabledBottomLeft
		{
			get { return BottomLeftPicture.Visible; }
			set { BottomLeftPicture.Visible = value; }
		}
        /// <summary>四隅の表示/非表示切り替え</summary>
        public bool IsEnabledBottomCenter
		{
			get { return BottomCenterPicture.Visible; }
			set { BottomCenterPicture.Visible = value; }
		}
        /// <summary>四隅の表示/非表示切り替え</summary>
        public bool IsEnabledBottomRight
		{
			get { return BottomRightPicture.Visible; }
			set { BottomRightPicture.Visible = value; }
		}
        #endregion

        #region Private Members
        /// <summary>
        /// レイアウトフォーム
        /// </summary>
        private static Form OwnerForm;
        /// <summary>
        /// 要素編集領域
        /// </summary>
        private static MdiClient LayoutBase;

        /// <summary>
        /// このフレームの基となった編集領域内に配置された要素コントロールです。
        /// </summary>
        private readonly Control BaseCtrl;
        /// <summary>
        /// このフレームの基となった編集領域内に配置された要素コントロールのドラッグハンドルです。
        /// </summary>
        private readonly DragIconControl DragIcon;

        /// <summary>ドラッグ中であることを示す</summary>
		private bool IsDragNow = false;
        /// <summary>ドラッグ開始時の座標</summary>
		private Point DragBasePoint;
        /// <summary>ドラッグ開始時の要素の座標及びサイズ</summary>
		private Rectangle BaseBounds;
        /// <summary>ドラッグ可能範囲のグリッド幅</summary>
		private const int DragWidth = 8;
        /// <summary>ドラッグ用ボックス配列</summary>
        private readonly Control[] DragBoxes;
        /// <summary>
        /// フォーム表示時にアクティブにはしない
        /// </summary>
        private bool IsShowing = true;
        #endregion


        #region Constructor
        /// <summary>
        /// 要素選択枠のコンストラクタです。
        /// </summary>
        public SelectFrameForm(Control baseCtrl)
        {
            // InitializeComponent must run first so the handle fields exist before they are
            // collected into DragBoxes.
            InitializeComponent();

            DragBoxes = new Control[] { TopLeftPicture, TopCenterPicture, TopRightPicture, MiddleLeftPicture, MiddleRightPicture, BottomLeftPicture, BottomCenterPicture, BottomRightPicture };

            BaseCtrl = baseCtrl;
            // Resize and Move share one handler, because either one changes where the frame must
            // sit on screen.
            BaseCtrl.Resize += BaseCtrl_Resize;
            BaseCtrl.Move += BaseCtrl_Resize;

            TabStop = false;
            // OwnerForm is static and set by Init; if Init has not run yet, Owner is null and
            // SetFrame never positions the frame.
            Owner = OwnerForm;
        }

        /// <summary>
        /// 要素選択枠のコンストラクタです。
        /// </summary>
        /// <param name="baseCtrl">このフレームの基となった編集領域内に配置された要素コントロールです。</param>
        /// <param name="dragIcon">このフレームの基となった編集領域内に配置された要素コントロールのドラッグハンドルです。</param>
        public SelectFrameForm(Control baseCtrl, DragIconControl dragIcon) : this(baseCtrl)
        {
            // DragIcon stays null with the one-argument constructor, and each use of it below
            // checks for null first.
            DragIcon = dragIcon;
        }

        /// <summary>
        /// 要素選択枠の静的初期化です。
        /// </summary>
        /// <param name="owner">レイアウトフォーム</param>
        /// <param name="client">要素編集領域</param>
        public static void Init(MainForm owner, MdiClient client)
        {
            // These statics are shared by every frame; SetRegion reads LayoutBase directly, so
            // Init has to run before any frame is shown.
            OwnerForm = owner;
            LayoutBase = client;
        }
        #endregion

        #region Private Methods
        /// <summary>
        /// フレーム本体の描画イベントです。
        /// </summary>
        private void SelectFrameForm_Paint(object sender, PaintEventArgs e)
		{
			// With DragWidth 8 the pen is 2 pixels wide and the rectangle is inset 4 pixels, so
			// the outline runs through the middle of the border band; a 300×300 frame draws from
			// (4,4) at 292×292.
			using (Pen pen = new Pen(Color.Black, DragWidth / 4))
			{
				Rectangle rect = new Rectangle(DragWidth / 2, DragWidth / 2, Width - DragWidth, Height - DragWidth);
				e.Graphics.DrawRectangle(pen, rect);
				// Drawing the same rectangle again in dotted white over solid black gives a
				// two-tone outline that stands out on light and dark backgrounds.
				pen.Color = Color.White;
				pen.DashStyle = DashStyle.Dot;
				e.Graphics.DrawRectangle(pen, rect);
			}
		}

        /// <summary>
        /// ドラッグハンドルのクリックイベントです。
        /// </summary>
		private void DragPicture_MouseDown(object sender, MouseEventArgs e)
		{
			// Only the left button starts a drag; any other button just hands focus back to the
			// main form.
			if (e.Button == MouseButtons.Left)
			{
				IsDragNow = true;
				MainForm.SetKeyboardEnabled(false);

                // The starting bounds and cursor position are the fixed reference for every
                // MouseMove handler, so each step uses the total offset from the press, not a sum
                // of small deltas.
                BaseBounds = BaseCtrl.Bounds;
                DragBasePoint = Control.MousePosition;
				// While hidden, SetFrame skips repositioning because it needs Visible, so the
				// frame does not chase the element on each step; DragPicture_MouseUp shows it
				// again.
				Hide();
			}
            MainForm.SetFocusControl();
        }

        /// <summary>
        /// ListBoxの場合、高さを行の高さの倍数に切り詰め、
        /// 上端の位置をその分だけずらす
        /// </summary>
        /// <param name="location">座標</param>
        /// <param name="size">サイズ</param>
        private void AdjustListBoxBottom(ref Point location, ref Size size)
        {
            // Only list boxes are adjusted; for any other control the location and size come back
            // unchanged.
            if (BaseCtrl is ListBox listBox)
            {
                int fullHeight = listBox.Height;
                int clientHeight = listBox.ClientSize.Height;
                // headHeight is the non-client part of the list box height, added back after the
                // height is rounded to rows.
                int headHeight = fullHeight - clientHeight;
                // Rows are truncated: with ItemHeight 13, headHeight 4 and a requested height of
                // 70, rows is 5 and the new height 69; a zero or negative height gives 0 rows.
                int rows = 0 < size.Height ? size.Height / listBox.ItemHeight : 0;
                int prev = size.Height;
                size.Height = listBox.ItemHeight * rows + headHeight;

                if (0 < rows)
                {
                    // A top edge is being dragged, so the bottom must stay put: the height lost to
                    // rounding (70 − 69 = 1 above) is added to Y.
                    location.Y += prev - size.Height;
                }
                else
                {
                    // With no rows the list box shrinks to headHeight, and its top is set so its
                    // bottom stays at the element's current Bottom.
                    location.Y = BaseCtrl.Bottom - headHeight;
                }
            }
        }
        /// <summary>
        /// ListBoxの場合、高さを行の高さの倍数に切り詰める
        /// </summary>
        /// <param name="size">サイズ</param>
        private void AdjustListBoxBottom(ref Size size)
        {
            // Used by handles that keep the top edge fixed: the height is rounded down to whole
            // rows the same way, but the location is left alone and the bottom edge moves.
            if (BaseCtrl is ListBox listBox)
            {
                int fullHeight = listBox.Height;
                int clientHeight = listBox.ClientSize.Height;
                int headHeight = fullHeight - clientHeight;
                int rows = 0 < size.Height ? size.Height / listBox.ItemHeight : 0;
                size.Height = listBox.ItemHeight * rows + headHeight;
            }
        }

        /// <summary>
        /// 四隅のドラッグハンドルドラッグイベント
        /// </summary>
        private void TopLeftPicture_MouseMove(object sender, MouseEventArgs e)
        {
            if (IsDragNow)
            {
                // The top-left corner moves the left and top edges: location follows the cursor
                // offset and size shrinks by the same amount, so right and bottom stay. Starting
                // at (100,50) 200×80 with the cursor moved (+10,−5) gives (110,45) 190×85.
                Point location = new Point(BaseBounds.X + Control.MousePosition.X - DragBasePoint.X,
                                           BaseBounds.Y + Control.MousePosition.Y - DragBasePoint.Y);
                Size size = new Size(BaseBounds.Width - Control.MousePosition.X + DragBasePoint.X,
                                     BaseBounds.Height - Control.MousePosition.Y + DragBasePoint.Y);
                // Below the minimum width the width is pinned and X is set so the right edge stays
                // at the element's current Right.
                if (size.Width < BaseCtrl.MinimumSize.Width)
                {
                    size.Width = BaseCtrl.MinimumSize.Width;
                    location.X = BaseCtrl.Right - BaseCtrl.MinimumSize.Width;
                }
                if (size.Height < BaseCtrl.MinimumSize.Height)
                {
                    size.Height = BaseCtrl.MinimumSize.Height;
                    location.Y = BaseCtrl.Bottom - BaseCtrl.MinimumSize.Height;
                }

                // List box rounding runs after the minimum-size clamp and works on the clamped
                // height.
                AdjustListBoxBottom(ref location, ref size);

                // Setting Bounds raises the element's Move and Resize, which reach
                // BaseCtrl_Resize; Update repaints at once so the element follows the cursor.
                BaseCtrl.Bounds = new Rectangle(location, size);
                BaseCtrl.Update();
            }
        }
        /// <summary>
        /// 上辺のドラッグハンドルドラッグイベント
        /// </summary>
		private void TopCenterPicture_MouseMove(object sender, MouseEventArgs e)
		{
			if (IsDragNow)
			{
                // Only the top edge moves: X and width come from the starting bounds, while Y and
                // height change by opposite amounts so the bottom stays fixed.
                Point location = new Point(BaseBounds.X,
                                           BaseBounds.Y + Control.MousePosition.Y - DragBasePoint.Y);
                Size size = new Size(BaseBounds.Width,
                                     BaseBounds.Height - Control.MousePosition.Y + DragBasePoint.Y);
                if (size.Height < BaseCtrl.MinimumSize.Height)
				{
					size.Height = BaseCtrl.MinimumSize.Height;
                    location.Y = BaseCtrl.Bottom - BaseCtrl.MinimumSize.Height;
				}
                AdjustListBoxBottom(ref location, ref size);

                BaseCtrl.Bounds = new Rectangle(location, size);
                BaseCtrl.Update();
			}
		}
        /// <summary>
        /// 四隅のドラッグハンドルドラッグイベント
        /// </summary>
        private void TopRightPicture_MouseMove(object sender, MouseEventArgs e)
        {
            if (IsDragNow)
            {
                // Top-right: the top edge moves as with the top handle, X stays at the starting
                // left edge, and the width grows with rightward cursor movement.
                Point location = new Point(BaseBounds.X,
                                           BaseBounds.Y + Control.MousePosition.Y - DragBasePoint.Y);
                Size size = new Size(BaseBounds.Width + Control.MousePosition.X - DragBasePoint.X,
                                     BaseBounds.Height - Control.MousePosition.Y + DragBasePoint.Y);
                if (size.Height < BaseCtrl.MinimumSize.Height)
                {
                    size.Height = BaseCtrl.MinimumSize.Height;
                    location.Y = BaseCtrl.Bottom - BaseCtrl.MinimumSize.Height;
                }

                AdjustListBoxBottom(ref location, ref size);

                BaseCtrl.Bounds = new Rectangle(location, size);
                BaseCtrl.Update();
            }
        }
        /// <summary>
        /// 左辺のドラッグハンドルドラッグイベント
        /// </summary>
        private void MiddleLeftPicture_MouseMove(object sender, MouseEventArgs e)
        {
            if (IsDragNow)
            {
                // Left edge: X follows the cursor and the width shrinks by the same amount so the
                // right edge stays; Y and height are unchanged.
                Point location = new Point(BaseBounds.X + Control.MousePosition.X - DragBasePoint.X,
                                           BaseBounds.Y);
                Size size = new Size(BaseBounds.Width - Control.MousePosition.X + DragBasePoint.X,
                                     BaseBounds.Height);
                if (size.Width < BaseCtrl.MinimumSize.Width)
                {
                    size.Width = BaseCtrl.MinimumSize.Width;
                    location.X = BaseCtrl.Right - BaseCtrl.MinimumSize.Width;
                }

                AdjustListBoxBottom(ref location, ref size);

                BaseCtrl.Bounds = new Rectangle(location, size);
                BaseCtrl.Update();
            }
        }
        /// <summary>
        /// 右辺のドラッグハンドルドラッグイベント
        /// </summary>
        private void MiddleRightPicture_MouseMove(object sender, MouseEventArgs e)
        {
            if (IsDragNow)
            {
                // Right edge: only Width is set, from the starting width plus the horizontal
                // cursor offset; location and height are untouched.
                BaseCtrl.Width = BaseBounds.Width + Control.MousePosition.X - DragBasePoint.X;
                BaseCtrl.Update();
            }
        }
        /// <summary>
        /// 四隅のドラッグハンドルドラッグイベント
        /// </summary>
        private void BottomLeftPicture_MouseMove(object sender, MouseEventArgs e)
        {
            if (IsDragNow)
            {
                // Bottom-left: the left edge follows the cursor while the height grows with
                // downward movement; Y stays fixed, so the size-only rounding overload is used and
                // the bottom moves.
                Point location = new Point(BaseBounds.X + Control.MousePosition.X - DragBasePoint.X,
                                           BaseBounds.Y);
                Size size = new Size(BaseBounds.Width - Control.MousePosition.X + DragBasePoint.X,
                                     BaseBounds.Height + Control.MousePosition.Y - DragBasePoint.Y);
                if (size.Width < BaseCtrl.MinimumSize.Width)
                {
                    size.Width = BaseCtrl.MinimumSize.Width;
                    location.X = BaseCtrl.Right - BaseCtrl.MinimumSize.Width;
                }

                AdjustListBoxBottom(ref size);

                BaseCtrl.Bounds = new Rectangle(location, size);
                BaseCtrl.Update();
            }
        }
        /// <summary>
        /// 下辺のドラッグハンドルドラッグイベント
        /// </summary>
        private void BottomCenterPicture_MouseMove(object sender, MouseEventArgs e)
        {
            if (IsDragNow)
            {
                // Bottom edge: only the height changes by the vertical cursor offset, and setting
                // Size keeps the location.
                Size size = new Size(BaseBounds.Width,
                                     BaseBounds.Height + Control.MousePosition.Y - DragBasePoint.Y);
                AdjustListBoxBottom(ref size);
                BaseCtrl.Size = size;
                BaseCtrl.Update();
            }
        }
        /// <summary>
        /// 四隅のドラッグハンドルドラッグイベント
        /// </summary>
        private void BottomRightPicture_MouseMove(object sender, MouseEventArgs e)
        {
            if (IsDragNow)
            {
                // Bottom-right: width and height both grow with the cursor offset, and the
                // top-left corner stays where it was.
                Size size = new Size(BaseBounds.Width + Control.MousePosition.X - DragBasePoint.X,
                                     BaseBounds.Height + Control.MousePosition.Y - DragBasePoint.Y);
                AdjustListBoxBottom(ref size);
                BaseCtrl.Size = size;
                BaseCtrl.Update();
            }
        }

        /// <summary>
        /// ドラッグエンド
        /// </summary>
		private void DragPicture_MouseUp(object sender, MouseEventArgs e)
		{
            // With no drag in progress the release is ignored.
            if (!IsDragNow)
            {
                return;
            }
            // The property grid and undo history change only when the bounds really changed, so a
            // click without movement adds no undo entry; ResizeUndoData gets the starting bounds.
            if (BaseCtrl.Bounds != BaseBounds)
            {
                ControlManager.CtrlPropertyGrid.SetControlBounds();
                UndoRedo.UndoManager.AddUndoData(new ResizeUndoData((ILayoutControl)BaseCtrl, BaseBounds));
            }

            // Clearing the flag stops the MouseMove handlers; Show then raises VisibleChanged,
            // which realigns the frame to the element's final bounds.
            IsDragNow = false;
            MainForm.SetKeyboardEnabled(true);
            Show();
		}

        /// <summary>
        /// 要素編集領域を基準とした要素コントロールの位置関係が更新された場合のフレーム要素の再描画イベントです。
        /// </summary>
        private void BaseCtrl_Resize(object sender, EventArgs e)
        {
            // Keeps the frame on the element after any move or resize; SetFrame does nothing while
            // the frame is hidden, as during a drag.
            SetFrame();

            if ((DragIcon != null) && (MainForm.LayoutForm != null))
            {
                // The drag icon goes to the element's top-left corner, converted to screen
                // coordinates and then into the layout form's client coordinates.
                Point location = BaseCtrl.PointToScreen(new Point());
                location = MainForm.LayoutForm.PointToClient(location);
                DragIcon.Location = location;
            }

            // The property grid, if one exists, is refreshed so it shows the new bounds.
            ControlManager.CtrlPropertyGrid?.Refresh();

            // When the element is an IgtForm, its MDI parent is repainted right away as well.
            if (BaseCtrl is IgtForm form)
            {
                form.MdiParent?.Update();
            }
        }

        /// <summary>
        /// 表示/非表示切り替え時のイベントです。
        /// </summary>
        private void SelectFrameForm_VisibleChanged(object sender, EventArgs e)
        {
            // Without a drag icon, only the frame itself is realigned below.
            if (DragIcon != null)
            {
                if (Visible)
                {
                    Point location = BaseCtrl.PointToScreen(new Point());
                    DragIcon.Location = MainForm.LayoutForm.PointToClient(location);
                    DragIcon.Parent = MainForm.LayoutForm;//Resizeイベントが呼ばれないので通知
                }
                // The handle that is dragging stays while it holds the capture (Mono takes the
                // capture from a hidden control, and the drag's end would never come).
                DragIcon.Visible = Visible || DragIcon.Capture;
            }

            // IsShowing is set again on each show, so the next Activated event hands activation
            // back to the owner once.
            if (Visible)
            {
                SetFrame();
                IsShowing = true;
            }
        }
        #endregion

        /// <summary>
        /// Runs for both showing and hiding; focus is handed back only when the form becomes
        /// visible.
        /// </summary>
        protected override void SetVisibleCore(bool value)
        {
            base.SetVisibleCore(value);
            // Mono focuses every form it shows and raises no Activated here, so the owner's
            // focused control takes the keyboard back.
            if (value) Owner?.ActiveControl?.Focus();
        }

        protected override void WndProc(ref Message m)
        {
            // Windows sends WM_MOUSEACTIVATE when an inactive window is clicked; answering
            // MA_NOACTIVATE without calling base keeps the owner active while the click still
            // reaches the handles.
            const int WM_MOUSEACTIVATE = 0x0021;
            const int MA_NOACTIVATE = 3;

            //Formをクリックした時に、アクティブにならない
            if (m.Msg == WM_MOUSEACTIVATE)
            {
                m.Result = (IntPtr)MA_NOACTIVATE;
                return;
            }
            base.WndProc(ref m);
        }

        /// <summary>
        /// フレーム自身のリージョンを設定する
        /// </summary>
        private void SetRegion()
        {
            // The editing area's client origin, converted into this form's coordinates, gives a
            // rectangle covering the whole editing area in frame-client space.
            Point point = LayoutBase.PointToScreen(new Point());
            point = PointToClient(point);
            Rectangle whole = new Rectangle(point, LayoutBase.ClientSize);
            // center is the inner hole, the frame minus the 8-pixel band on each side (8,8 at
            // 300×80 for a 316×96 frame), cut down to the part inside the editing area.
            Rectangle center = new Rectangle(DragWidth, DragWidth,
                                             Width - DragWidth * 2, Height - DragWidth * 2);
            center.Intersect(whole);
            // A GraphicsPath fills with the alternate rule by default, so the overlap of whole and
            // center drops out and the border band shows only where it lies inside the editing
            // area.
            GraphicsPath path = new GraphicsPath();
            path.AddRectangle(whole);
            path.AddRectangle(center);
            Region = new Region(path);
            // On Mono the same outer and inner rectangles also go to NativeMethods.SetWindowShape.
            if (IgtControlUtility.IsMono) NativeMethods.SetWindowShape(this, whole, center);
            // Refresh repaints the frame, and LayoutBase.Update repaints the editing area behind
            // the changed shape.
            Refresh();
            LayoutBase.Update();
        }

        public void SetFrame()
        {
            // Repositioning is skipped unless the owner and frame are both visible and the element
            // has a parent, because screen coordinates come from that parent.
            if ((Owner != null) && Owner.Visible && Visible && (BaseCtrl.Parent != null))
            {
                Point point = BaseCtrl.Parent.PointToScreen(BaseCtrl.Location);
                // The frame reaches DragWidth past the element on each side: an element at screen
                // (200,150) sized 100×40 gives frame bounds (192,142) sized 116×56.
                Bounds = new Rectangle(point.X - DragWidth, point.Y - DragWidth,
                                       BaseCtrl.Size.Width + DragWidth * 2, BaseCtrl.Size.Height + DragWidth * 2);
                SetRegion();
            }
        }

        public void ShowDragBox(bool isShow)
        {
            // This sets all eight handles at once and replaces any per-handle IsEnabled settings.
            Array.ForEach(DragBoxes, item =>
            {
                item.Visible = isShow;
            });
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }

            // The frame disposes its drag icon together with itself.
            if (DragIcon != null)
            {
                DragIcon.Dispose();
            }

            base.Dispose(disposing);
        }

        #region Event Handlers
        /// <summary>
        /// 非表示時にアクティブになる。トップレベルかつ、専用クラスのため、初期化タイミングに都合良く制御可能
        /// </summary>
        private void SelectFrameForm_Activated(object sender, EventArgs e)
        {
            // The first activation after each show passes activation straight back to the owner;
            // later activations are left alone until the next show.
            if (IsShowing)
            {
                Owner.Activate();
                IsShowing = false;
            }
        }
        #endregion
    }
}
