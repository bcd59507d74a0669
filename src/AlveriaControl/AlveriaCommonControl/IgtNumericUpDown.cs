/*
 * Adapts the WinForms numeric up-down box to the layout design panel in the same way as the other
 * layout controls, with extra handling for its two child windows. When its handle is created, the
 * control releases any child wrappers it already holds. It then wraps Controls[0] and Controls[1]
 * in DragChildNativeWindow objects so their messages are watched too, and Dispose releases the
 * same list. CreateLayoutControl touches the child controls, then attaches the DragControl and
 * SelectFrameForm and sets the handles. SetSelectFormDrag only ever writes the left and right edge
 * handles, and only while AutoSize is off, so the AutoSize and Dock setters both call it.
 */
using Alveria.AlveriaControl.DragModule;
using Alveria.AlveriaControl.AlveriaComponent;
using Alveria.AlveriaControl.AlveriaMenu;
using Alveria.AlveriaControl.AlveriaType.AlveriaString;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Design;
using System.Windows.Forms;

namespace Alveria.AlveriaControl.AlveriaCommonControl
{
    /// <summary>
    /// Igta数値アップダウンのクラスです。
    /// </summary>
    public class IgtNumericUpDown : NumericUpDown, ILayoutControl, ILayout, ILayoutContextMenuStrip, ILayoutToolTip
    {
        /// <summary>生成済のIgtコントロールを、デザインパネルに追加するときに使用します。</summary>
        public static readonly IgtNumericUpDown SourceNumericUpDown = new IgtNumericUpDown();

        /// <summary>デザインパネルの表示の有無</summary>
        private bool _LayoutVisible = true;

        /// <summary>リサイズ時の最大サイズ</summary>
        private System.Drawing.Size _MaximumSize = new System.Drawing.Size();

        /// <summary>リサイズ時の最小サイズ</summary>
        private System.Drawing.Size _MinimumSize = new System.Drawing.Size();

        /// <summary>コントロールに含まれるオブジェクト生成時のハンドルリスト(保持用)</summary>
        private readonly List<DragChildNativeWindow> ChildHandles = new List<DragChildNativeWindow>();

        /// <summary>コントロールのドラッグ用コントロール</summary>
        private DragControl DragCtrl;

        #region overrid

        /// <summary> コントロールの基底情報が作成される場合に、追加情報を取得するための処理</summary>
        protected override void OnHandleCreated(EventArgs e)
        {
            //すでに登録されているハンドルを開放する。
            ReleaseChildHandles();

            //1つ目の子コントロールのハンドルも取得して監視する
            ChildHandles.Add(new DragChildNativeWindow(this, this.Controls[0].Handle));

            //2つ目の子コントロールのハンドルも取得して監視する
            ChildHandles.Add(new DragChildNativeWindow(this, this.Controls[1].Handle));

            //上記以外の管理処理
            base.OnHandleCreated(e);
        }
        
        /// <summary>
        /// WinProcの上書き
        /// </summary>
        /// <param name="m">Message</param>
        protected override void WndProc(ref Message m)
        {
            // ドラッグ中の場合、コントロールが反応しないよう通知
            if (DragCtrl.CheckWndProc(ref m) == false)
            { return; }

            // Messages to the control itself pass the drag check here; messages to the two child
            // windows are watched by the DragChildNativeWindow entries added in OnHandleCreated.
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
            // Same start state as the other layout controls: real tab stop off, and empty size
            // limits pushed through the custom setters.
            IgtNumericUpDown retInstance = new IgtNumericUpDown()
            {
                BaseTabStop = false,
                MaximumSize = new System.Drawing.Size(),
                MinimumSize = new System.Drawing.Size()
            };

            //子コントロールにアクセスすることで、先に子コントロールのHandleが取得できるようにする。
            //アクセスされたコントロールのHandleが先に取得できる予定
            System.Windows.Forms.Control[] cntl = new System.Windows.Forms.Control[retInstance.Controls.Count];
            retInstance.Controls.CopyTo(cntl, 0);

            // The drag controller is attached after the children have been touched and before any
            // Dock assignment, whose setter writes DragCtrl.CanDrag.
            retInstance.DragCtrl = new DragControl(retInstance);

            // 選択がされたときに表示する選択用フレーム
            retInstance.SelectedFrame = new SelectFrameForm(retInstance);
            // Runs once the frame exists; it hides the drag box and, with AutoSize off, enables
            // the side handles for the current Dock.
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
            // A plain NumericUpDown serves as the preview, without drag, frame or child wrappers.
            Control ret = new NumericUpDown();
            IgtControlUtility.CopyProperties(this, ret);
            return ret;
        }

        #endregion インタフェース実装

        /// <summary> 登録された子コントロールハンドルをリセットする</summary>
        private void ReleaseChildHandles()
        {
            //子コントロールのハンドルもリリースしておく
            ChildHandles.ForEach(child =>
            {
                // Each wrapper is detached from its child window before DestroyHandle is called on
                // it; the entries themselves stay in ChildHandles afterwards.
                child.ReleaseHandle();
                child.DestroyHandle();
            });
        }

        /// <summary>
        /// Dispose処理
        /// </summary>
        /// <param name="disposing"></param>
        protected override void Dispose(bool disposing)
        {
            // Child wrappers are released before the frame is disposed and before base.Dispose
            // runs.
            if (disposing)
            {
                //子ウィンドウのネイティブウィンドウを解除、ハンドル解除しておく
                ReleaseChildHandles();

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

        /// <summary>TabStop プロパティ:デザイナ上では非表示にしておく</summary>
        [Browsable(false)]
        public new bool BaseTabStop { get { return base.TabStop; } set { base.TabStop = value; } }

        /// <summary>Tab キーでフォーカスを移動できるかどうかを示す値を取得または設定</summary>
        public new bool TabStop { get; set; } = true;

        //************************************************************************************
        // コントロールの調整(Property)
        //************************************************************************************

        /// <summary>自動リサイズされるかどうかを取得または設定します。</summary>
        new public bool AutoSize
        {
            get
            { return base.AutoSize; }
            set
            {
                // Base AutoSize is set first, since SetSelectFormDrag reads this.AutoSize to
                // decide whether to touch the side handles.
                base.AutoSize = value;
                SetSelectFormDrag();
            }
        }

        /// <summary>Dock プロパティ</summary>
        new public DockStyle Dock
        {
            get
            { return base.Dock; }
            set
            {
                base.Dock = value;
                // Only an undocked box can be dragged; any dock style turns dragging off.
                DragCtrl.CanDrag = ((DockStyle.None == value) ? true : false);
                // Recomputes which side handles apply for the new dock side.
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
                // Returns the display copy, not base.MaximumSize.
                return _MaximumSize;
            }

            set
            {
                // Setting the maximum hands _MinimumSize by ref to ResetMinimumSize so the two
                // limits are updated together; MinimumSize mirrors this with ResetMaximumSize.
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
                // base.MinimumSize gets the converted size, and dispSize becomes the value the
                // getter returns.
                base.MinimumSize = IgtControlUtility.ConvertMinimumSize(value, out dispSize);

                //表示用のプロパティに保持
                _MinimumSize = dispSize;

                //最大サイズをリセット
                IgtControlUtility.ResetMaximumSize(_MinimumSize, ref _MaximumSize);
            }
        }

        /// <summary>UseWaitCursor プロパティ</summary>
        public bool UseWaitCursor { get; set; }

        //************************************************************************************
        // 他のオブジェクトからIgtNumericUpDownを制御するプロパティ
        //************************************************************************************

        /// <summary>IgtNumericUpDownのアイコンイメージ</summary>
        [Browsable(false)]
        public Image IconImage { get { return global::Alveria.Properties.Resources.NumericUpDown; } }

        /// <summary>ToolBoxに表示されているフレームワークでのHumanName</summary>
        [Browsable(false)]
        public string TypeName { get { return "NumericUpDown"; } }

        /// <summary>IgtNumericUpDownの名称</summary>
        [Browsable(false)]
        string ILayout.Name { get { return Name; } set { Name = value; } }

        /// <summary> IgtNumericUpDownを乗せるParentコントロール </summary>
        [Browsable(false)]
        Control ILayoutControl.Parent { get { return this.Parent; } set { this.Parent = value; } }

        /// <summary>IgtNumericUpDownの表示状態を示す値</summary>
        [DefaultValue(true)]
        public new bool Visible { get; set; } = true;

        /// <summary>IgtNumericUpDownの設定画面の表示状態</summary>
        [Browsable(false)]
        public bool LayoutVisible { set { _LayoutVisible = value; base.Visible = value; } get { return _LayoutVisible; } }

        /// <summary>IgtNumericUpDownが選択されているか</summary>
        [Browsable(false)]
        public bool IsSelected
        {
            set
            {
                // Selection is stored only as the frame's visibility, and SelectedFrame is
                // assigned only in CreateLayoutControl.
                this.SelectedFrame.Visible = value;
            }
            get
            {
                return SelectedFrame.Visible;
            }
        }

        /// <summary>IgtNumericUpDownの選択時に表示するFrame</summary>
        [Browsable(false)]
        public SelectFrameForm SelectedFrame { get; private set; }

        /// <summary>IgtNumericUpDownの選択用フレームのドック設定</summary>
        private void SetSelectFormDrag()
        {
            // The drag box is hidden on every call, whatever AutoSize and Dock are.
            SelectedFrame.ShowDragBox(false);

            // With AutoSize on, the side handle flags are not written, so they keep whatever
            // values they last had.
            if (false == this.AutoSize)
            {
                // Left-edge handle: enabled when undocked or docked Right, where the left edge is
                // free.
                SelectedFrame.IsEnabledMiddleLeft = (DockStyle.None == this.Dock) || (DockStyle.Right == this.Dock);
                // Right-edge handle: enabled when undocked or docked Left. For example, Dock =
                // Fill or Dock = Top disables both side handles.
                SelectedFrame.IsEnabledMiddleRight = (DockStyle.None == this.Dock) || (DockStyle.Left == this.Dock);
            }
        }

        /// <summary>Cursor プロパティ</summary>
        [DefaultValue(typeof(Cursor), "Default")]
        public Cursor Cursor { get; set; } = Cursors.Default;
    }
}
