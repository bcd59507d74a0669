/*
 * Wraps a WinForms Panel as a layout container. There is a static source instance built with the
 * plain constructor, and CreateLayoutControl builds working instances that get a drag icon, a drag
 * container and a select frame attached after construction. Shadowed auto-properties record values
 * without applying them to the underlying Panel, while size limits, BaseTabStop and LayoutVisible
 * reach the base control. When BorderStyle is None the panel draws its own dashed outline in
 * OnPaint, and OnResize forces a full repaint so that outline follows the new size. Dock,
 * IsSelected and Dispose expect an instance from CreateLayoutControl.
 */
using Alveria.AlveriaControl.AlveriaType.AlveriaString;
using Alveria.Properties;
using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Design;
using System.Windows.Forms;
using Alveria.AlveriaControl.DragModule;
using Alveria.AlveriaControl.AlveriaComponent;
using Alveria.AlveriaControl.AlveriaMenu;
using Alveria.AlveriaControl.AlveriaType;
using DashStyle = System.Drawing.Drawing2D.DashStyle;

namespace Alveria.AlveriaControl.AlveriaContainer
{
    public class IgtPanel : Panel, ILayoutContainer, ILayoutContextMenuStrip, ILayoutToolTip
    {
        /// <summary>
        /// ソース用の IgtPanel を示します。
        /// </summary>
        public static readonly IgtPanel SourcePanel = new IgtPanel();

        /// <summary>
        /// Values returned by the size getters. The Convert helpers output them separately from the
        /// value they return for the base control, so they can differ from base.MaximumSize and
        /// base.MinimumSize.
        /// </summary>
        private Size _MaximumSize;
        private Size _MinimumSize;

        /// <summary>
        /// True only after a non-empty color is assigned through BackColor;
        /// ShouldSerializeBackColor returns it, so only an explicit color is serialized.
        /// </summary>
        private bool IsBackColorChanged = false;

        /// <summary>
        /// Assigned in CreateLayoutControl and shown by the Dock setter only for DockStyle.None.
        /// </summary>
        private DragIconControl DragIcon;


        /// <summary>
        /// ドロップされたコントロールのセレクトフレームを格納するバックアップ
        /// </summary>
        private DragContrainerControl DragCtrl;

        #region プロパティ
        /// <summary>
        /// このコントロールに関連付けられたToolTipオブジェクトを取得または設定します。
        /// </summary>
        [Browsable(false)]
        public IgtToolTip BaseLayoutToolTip { get; set; }

        /// <summary>
        /// このコントロールに関連付けられたToolTipオブジェクトを取得または設定します。
        /// </summary>
        public IgtToolTip LayoutToolTip
        {
            // The getter reads BaseLayoutToolTip, while the setter delegates to
            // IgtToolTip.SetToolTipProperty, so the value read back is whatever that call leaves
            // in BaseLayoutToolTip.
            get => BaseLayoutToolTip;
            set => IgtToolTip.SetToolTipProperty(this, value);
        }

        /// <summary>
        /// このコントロールからのデータ バインドを取得します。
        /// </summary>
        [Browsable(false)]
        public new ControlBindingsCollection DataBindings { get; set; }

        /// <summary>
        /// This and the following hidden members shadow the Panel member with an auto-property: a
        /// value set through an IgtPanel reference is only stored here, while code using a Control
        /// or Panel reference still reaches the base member.
        /// </summary>
        [Browsable(false)]
        public new object Tag { get; set; }

        [Browsable(false)]
        public new bool CausesValidation { get; set; }

        [Browsable(false)]
        public new string AccessibleDescription { get; set; }

        [Browsable(false)]
        public new string AccessibleName { get; set; }

        [Browsable(false)]
        public new AccessibleRole AccessibleRole { get; set; }

        [Browsable(false)]
        public new bool AllowDrop { get; set; }

        /// <summary>
        /// このコントロールに関連付けられたコンテキスト メニューを取得または設定します。
        /// </summary>
        [Browsable(false)]
        public new ContextMenuStrip ContextMenuStrip { get; set; }

        [Browsable(false)]
        public IgtContextMenuStrip BaseLayoutContextMenuStrip { get; set; }

        /// <summary>
        /// このコントロールに関連付けられたコンテキスト メニューを取得または設定します。
        /// </summary>
        public IgtContextMenuStrip LayoutContextMenuStrip
        {
            // The getter reads BaseLayoutContextMenuStrip; the setter goes through
            // IgtContextMenuStrip.SetContextMenuStripProperty instead of assigning.
            get => BaseLayoutContextMenuStrip;
            set => IgtContextMenuStrip.SetContextMenuStripProperty(this, value);
        }

        /// <summary>
        /// Reaches base.TabStop, unlike the recorded TabStop property; CreateLayoutControl turns
        /// the real tab stop off through it.
        /// </summary>
        [Browsable(false)]
        public new bool BaseTabStop
        {
            get => base.TabStop;
            set => base.TabStop = value;
        }

        [Browsable(false)]
        public new bool AutoSize { get; set; }

        [Browsable(false)]
        public new AutoSizeMode AutoSizeMode { get; set; }

        /// <summary>
        /// このコントロールがドッキングされていることを示す親コンテナー内の境界端を取得または設定します。
        /// </summary>
        [DefaultValue(DockStyle.None)]
        public new DockStyle Dock
        {
            get => base.Dock;
            set
            {
                // base.Dock is set before SetSelectFrameForDock so the frame is placed for the new
                // docking; any style other than None hides the drag icon.
                base.Dock = value;
                DragIcon.Visible = value == DockStyle.None;
                IgtControlUtility.SetSelectFrameForDock(this);
            }
        }

        [Browsable(false)]
        public new Padding Margin { get; set; }

        /// <summary>
        /// コントロールで可能な最大のサイズを取得または設定します。
        /// </summary>
        [DefaultValue(typeof(Size), "0, 0")]
        public new Size MaximumSize
        {
            get => _MaximumSize;
            set
            {
                // The converted size goes to the base control and the output size is kept for the
                // getter. ResetMinimumSize may then lower or change _MinimumSize through ref,
                // without touching base.MinimumSize.
                base.MaximumSize = IgtControlUtility.ConvertMaximumSize(value, out var maximumSize);
                _MaximumSize = maximumSize;

                IgtControlUtility.ResetMinimumSize(_MaximumSize, ref _MinimumSize);
            }
        }

        /// <summary>
        /// コントロールで可能な最小のサイズを取得または設定します。
        /// </summary>
        [DefaultValue(typeof(Size), "0, 0")]
        public new Size MinimumSize
        {
            get => _MinimumSize;
            set
            {
                // Mirror of the MaximumSize setter, with ResetMaximumSize possibly adjusting
                // _MaximumSize through ref.
                base.MinimumSize = IgtControlUtility.ConvertMinimumSize(value, out var minimumSize);
                _MinimumSize = minimumSize;

                IgtControlUtility.ResetMaximumSize(_MinimumSize, ref _MaximumSize);
            }
        }

        [Browsable(false)]
        public new Padding Padding { get; set; }

        public new Color BackColor
        {
            get => base.BackColor;
            set
            {
                // Assigning Color.Empty clears the flag too, so it behaves like a reset for
                // serialization.
                IsBackColorChanged = !value.IsEmpty;
                base.BackColor = value;
            }
        }

        /// <summary>
        /// Located by name by the WinForms designer through the ShouldSerialize and Reset naming
        /// pattern for BackColor.
        /// </summary>
        private bool ShouldSerializeBackColor()
        {
            return IsBackColorChanged;
        }

        private void ResetBackColor()
        {
            IsBackColorChanged = false;
            // An empty BackColor makes the panel take its parent's ambient color again.
            base.BackColor = Color.Empty;
        }

        [DefaultValue(false)]
        public new bool UseWaitCursor { get; set; }

        /// <summary>
        /// コントロールアイコンを取得します。
        /// </summary>
        [Browsable(false)]
        public Image IconImage => Resources.Panel;

        /// <summary>
        /// コントロールの型名称を取得します。
        /// </summary>
        [Browsable(false)]
        public string TypeName => "Panel";

        [Browsable(false)]
        public bool LayoutVisible
        {
            get => _LayoutVisible;
            // Writes base.Visible directly, so the shown state and the recorded Visible
            // auto-property are tracked separately.
            set
            {
                _LayoutVisible = value;
                base.Visible = value;
            }
        }

        [Browsable(false)]
        public bool IsSelected
        {
            // Selection is the visibility of the select frame created in CreateLayoutControl.
            get => SelectedFrame.Visible;
            set => SelectedFrame.Visible = value;
        }

        [Browsable(false)]
        public SelectFrameForm SelectedFrame { get; private set; }

        #endregion

        protected override void OnResize(System.EventArgs eventargs)
        {
            // Refresh invalidates the whole control and repaints at once, so OnPaint redraws the
            // dashed outline at the new Width and Height.
            base.OnResize(eventargs);

            // コントロールサイズが変更された場合は、REFRESHを実行して再描画する
            Refresh();
        }

        /// <summary>
        /// ペイントイベント発生時に枠線を描く
        /// </summary>
        /// <param name="e"></param>
        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);

            // The dashed outline is drawn only when the panel has no real border; its color comes
            // from GetDashColor applied to Parent.BackColor, so painting needs the panel to have a
            // parent.
            if (BorderStyle == BorderStyle.None)
            {
                var descPen = new Pen(IgtControlUtility.GetDashColor(Parent.BackColor), 1);

                // DrawRectangle with a 1-pixel pen covers Width + 1 pixels, so 1 is subtracted to
                // keep the right and bottom edges inside: a 100 x 50 panel gets a rectangle from
                // 0,0 to 99,49.
                var rect = new Rectangle(0, 0, Width - 1, Height - 1);
                descPen.DashStyle = DashStyle.Dash;
                e.Graphics.DrawRectangle(descPen, rect);

                // The pen is created and disposed on every paint.
                descPen.Dispose();
            }
        }

        /// <summary>
        /// 新しいインスタンスを作成します。
        /// </summary>
        /// <returns></returns>
        public ILayoutControl CreateLayoutControl()
        {
            // A fresh instance, not a copy of this one; the size values go through the shadowing
            // setters so conversion and cross-adjustment run for 0, 0.
            var copy = new IgtPanel
            {
                #region Basic
                BaseTabStop = false,
                #endregion

                #region Layout
                MaximumSize = new Size(0, 0),
                MinimumSize = new Size(0, 0),
                #endregion
            };

            // 遅延作成
            copy.DragIcon = new DragIconControl(copy);
            copy.DragCtrl = new DragContrainerControl(copy);
            // DragIcon is created first because SelectFrameForm takes it; all three helpers are
            // bound to the new instance.
            copy.SelectedFrame = new SelectFrameForm(copy, copy.DragIcon);

            return copy;
        }

        /// <summary>
        /// デフォルトレイアウトを生成します。
        /// </summary>
        public void InitLayoutParam()
        {
            // SourceControlがUIデザイナーで配置する形式であれば
            // ここでデフォルトのレイアウトをするなどが可能
        }

        /// <summary>
        /// コントロールのリアルプレビュー用コントロールを取得します。
        /// </summary>
        /// <returns></returns>
        public System.Windows.Forms.Control CreatePreviewControl()
        {
            // Returns a plain Panel with properties copied by CopyProperties; the dashed outline
            // from OnPaint belongs to this class, so the preview does not draw it.
            var copy = new Panel();

            IgtControlUtility.CopyProperties(this, copy);
            return copy;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                // Children are disposed first; disposing with disposing true then needs DragIcon,
                // DragCtrl and SelectedFrame to be non-null.
                IgtControlUtility.DisposeChildControls(this);

                // 明示的なDisposeの必要あり
                DragIcon.Dispose();
                DragCtrl.Dispose();
                SelectedFrame.Dispose();
            }

            base.Dispose(disposing);
        }

        #region デフォルトState

        /// <summary>
        /// このコントロールに関連付けられたToolTipに表示するテキストを取得または設定します。
        /// </summary>
        [Description("マウス ポインターをコントロールの上に配置したときに表示されるテキストです。")]
        [DefaultValue("")]
        [Editor(typeof(StringTypeEditor), typeof(UITypeEditor))]
        public string ToolTipText { get; set; } = "";

        /// <summary>
        /// Enabled, TabStop, Visible and Cursor are recorded values only. Setting them through
        /// IgtPanel leaves the real control unchanged. Each DefaultValue matches its initializer,
        /// so untouched values are not serialized.
        /// </summary>
        [DefaultValue(true)]
        public new bool Enabled { get; set; } = true;

        [DefaultValue(true)]
        public new bool TabStop { get; set; } = true;

        [DefaultValue(true)]
        public new bool Visible { get; set; } = true;

        [DefaultValue(typeof(Cursor), "Default")]
        public new Cursor Cursor { get; set; } = Cursors.Default;

        #endregion

        /// <summary>
        /// Starts true and is changed only by LayoutVisible.
        /// </summary>
        private bool _LayoutVisible = true;

        #region Interface
        /// <summary>
        /// Explicit implementation forwards to Control.Parent, so assigning through ILayoutControl
        /// reparents the panel.
        /// </summary>
        Control ILayoutControl.Parent
        {
            get => Parent;
            set => Parent = value;
        }
        #endregion

        #region ILayout
        /// <summary>
        /// Forwards to Control.Name.
        /// </summary>
        string ILayout.Name
        {
            get => Name;
            set => Name = value;
        }
        #endregion

    }
}
