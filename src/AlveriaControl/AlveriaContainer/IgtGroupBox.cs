/*
 * Wraps a WinForms GroupBox as a layout container. There is a static source instance built with
 * the plain constructor, and CreateLayoutControl builds working instances that get a
 * DragIconControl, a DragContrainerControl and a SelectFrameForm attached after construction. Many
 * base members are shadowed by new auto-properties, so values set through an IgtGroupBox reference
 * are only recorded and do not change the underlying GroupBox. BaseTabStop, LayoutVisible and the
 * size limits, by contrast, reach the base control. Setting either size limit passes through
 * IgtControlUtility and can adjust the other. Dock, IsSelected and Dispose use the attached
 * helpers, so they expect an instance made by CreateLayoutControl.
 */
using Alveria.AlveriaControl.AlveriaType.AlveriaString;
using Alveria.Properties;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Design;
using System.Windows.Forms;
using Alveria.AlveriaControl.DragModule;
using Alveria.AlveriaControl.AlveriaComponent;
using Alveria.AlveriaControl.AlveriaMenu;
using Alveria.AlveriaControl.AlveriaType;

namespace Alveria.AlveriaControl.AlveriaContainer
{
    public class IgtGroupBox : GroupBox, ILayoutContainer, ILayoutContextMenuStrip, ILayoutToolTip
    {
        /// <summary>
        /// ソース用の IgtGroupBox を示します。
        /// </summary>
        public static readonly IgtGroupBox SourceGroupBox = new IgtGroupBox();

        /// <summary>
        /// Values returned by the MaximumSize and MinimumSize getters. They can differ from
        /// base.MaximumSize and base.MinimumSize, because the Convert helpers return the value for
        /// the base control and output the stored value separately.
        /// </summary>
        private Size _MaximumSize;
        private Size _MinimumSize;

        /// <summary>
        /// True only after a non-empty color is assigned through BackColor;
        /// ShouldSerializeBackColor returns it, so BackColor is written out only for an explicit
        /// color.
        /// </summary>
        private bool IsBackColorChanged = false;

        /// <summary>
        /// Assigned in CreateLayoutControl; the Dock setter shows it only while the control is not
        /// docked.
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
            // Reads return BaseLayoutToolTip directly, but writes go through
            // IgtToolTip.SetToolTipProperty instead of assigning, so what is read back is whatever
            // BaseLayoutToolTip holds after that call.
            get => BaseLayoutToolTip;
            set => IgtToolTip.SetToolTipProperty(this, value);
        }

        /// <summary>
        /// このコントロールからのデータ バインドを取得します。
        /// </summary>
        [Browsable(false)]
        public new ControlBindingsCollection DataBindings { get; set; }

        /// <summary>
        /// This and the following hidden members shadow the GroupBox member with a plain
        /// auto-property: a value assigned through an IgtGroupBox reference stays in the backing
        /// field and never reaches the base control, while code holding a Control or GroupBox
        /// reference still uses the base member.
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
            // Same split as LayoutToolTip: the getter reads BaseLayoutContextMenuStrip and the
            // setter hands the value to IgtContextMenuStrip.SetContextMenuStripProperty.
            get => BaseLayoutContextMenuStrip;
            set => IgtContextMenuStrip.SetContextMenuStripProperty(this, value);
        }

        /// <summary>
        /// Unlike TabStop further down, which is only recorded, this reads and writes base.TabStop;
        /// CreateLayoutControl sets it false on new instances while the recorded TabStop keeps its
        /// default of true.
        /// </summary>
        [Browsable(false)]
        public new bool BaseTabStop
        {
            get => base.TabStop;
            set => base.TabStop = value;
        }

        [Browsable(false)]
        public new bool UseCompatibleTextRendering { get; set; }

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
                // base.Dock is set first so SetSelectFrameForDock sees the new docking; the drag
                // icon is visible only for DockStyle.None, so any docked style such as Fill hides
                // it.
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
                // ConvertMaximumSize returns the size applied to the base control and outputs the
                // size kept for the getter. The new maximum then goes to ResetMinimumSize, which
                // may rewrite _MinimumSize through ref, touching only the field and not
                // base.MinimumSize.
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
                // Mirror of the MaximumSize setter: the converted minimum goes to the base
                // control, the output value is stored, and ResetMaximumSize may adjust
                // _MaximumSize by ref.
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
                // Assigning Color.Empty clears the flag as well, so an empty color set through
                // this property is not serialized.
                IsBackColorChanged = !value.IsEmpty;
                base.BackColor = value;
            }
        }

        /// <summary>
        /// Found by name by the WinForms designer through the ShouldSerialize and Reset naming
        /// pattern for BackColor.
        /// </summary>
        private bool ShouldSerializeBackColor()
        {
            return IsBackColorChanged;
        }

        private void ResetBackColor()
        {
            IsBackColorChanged = false;
            // An empty BackColor makes the control use its parent's ambient color again.
            base.BackColor = Color.Empty;
        }

        [DefaultValue(false)]
        public new bool UseWaitCursor { get; set; }

        /// <summary>
        /// コントロールアイコンを取得します。
        /// </summary>
        [Browsable(false)]
        public Image IconImage => Resources.GroupBox;

        /// <summary>
        /// コントロールの型名称を取得します。
        /// </summary>
        [Browsable(false)]
        public string TypeName => "GroupBox";

        /// <summary>
        /// Writes base.Visible directly, bypassing the shadowed Visible auto-property, so the
        /// visibility shown and the recorded Visible value are kept apart.
        /// </summary>
        [Browsable(false)]
        public bool LayoutVisible
        {
            get => _LayoutVisible;
            set
            {
                _LayoutVisible = value;
                base.Visible = value;
            }
        }

        [Browsable(false)]
        public bool IsSelected
        {
            // Selection is the visibility of the select frame, which is set only by
            // CreateLayoutControl.
            get => SelectedFrame.Visible;
            set => SelectedFrame.Visible = value;
        }

        [Browsable(false)]
        public SelectFrameForm SelectedFrame { get; private set; }
        #endregion

        /// <summary>
        /// 新しいインスタンスを作成します。
        /// </summary>
        /// <returns></returns>
        public ILayoutControl CreateLayoutControl()
        {
            // A fresh instance, not a copy of this one's settings; the size properties go through
            // the shadowing setters so the IgtControlUtility conversion and cross-adjustment run
            // for 0, 0.
            var copy = new IgtGroupBox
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
            // DragIcon is created before the frame because SelectFrameForm receives it; each
            // helper is given the new instance, not this one.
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
            Text = Name;
        }

        /// <summary>
        /// コントロールのリアルプレビュー用コントロールを取得します。
        /// </summary>
        /// <returns></returns>
        public System.Windows.Forms.Control CreatePreviewControl()
        {
            // Returns a plain GroupBox with properties copied by IgtControlUtility.CopyProperties,
            // so none of this class's shadowing or helpers come along.
            var copy = new GroupBox();

            IgtControlUtility.CopyProperties(this, copy);

            return copy;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                // Child controls are disposed through the utility before the helpers; disposing
                // with disposing true needs DragIcon, DragCtrl and SelectedFrame to be non-null.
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
        /// Enabled, TabStop, Visible and Cursor are recorded values only. Setting Enabled or
        /// Visible to false through IgtGroupBox leaves the real control enabled and shown. Each
        /// DefaultValue matches its initializer, so unchanged values are not serialized.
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
        /// Starts true to match a visible control; only LayoutVisible changes it.
        /// </summary>
        private bool _LayoutVisible = true;

        #region Interface
        /// <summary>
        /// Explicit implementation forwards to Control.Parent, so assigning through ILayoutControl
        /// reparents the control.
        /// </summary>
        Control ILayoutControl.Parent
        {
            get => Parent;
            set => Parent = value;
        }
        #endregion

        #region ILayout
        /// <summary>
        /// Forwards to Control.Name; InitLayoutParam copies this name into Text.
        /// </summary>
        string ILayout.Name
        {
            get => Name;
            set => Name = value;
        }
        #endregion

    }
}
