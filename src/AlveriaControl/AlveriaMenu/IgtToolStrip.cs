/*
 * Wraps a WinForms ToolStrip as a draggable, selectable layout control for a form designer. The
 * shared SourceToolStrip creates working instances in CreateLayoutControl, which attaches a
 * DragControl that screens window messages and a SelectFrameForm that shows selection. Setting
 * AutoSize or Dock through this type calls SetSelectFormDrag to refresh the drag box and to allow
 * dragging only while the strip is undocked. Context menu assignment goes through
 * IgtContextMenuStrip.SetContextMenuStripProperty so the menu's user list stays accurate.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Design;
using System.Windows.Forms;
using Alveria.AlveriaControl.DragModule;
using Alveria.AlveriaControl.AlveriaComponent;
using Alveria.AlveriaControl.AlveriaType;
using Alveria.AlveriaControl.AlveriaType.AlveriaMenuItem;
using Alveria.AlveriaControl.AlveriaType.AlveriaString;

namespace Alveria.AlveriaControl.AlveriaMenu
{
    public class IgtToolStrip : ToolStrip, ILayoutControl, ILayoutContextMenuStrip, ILayoutToolTip
    {
        /// <summary>
        /// Created with a plain constructor and so lacks DragCtrl and SelectedFrame; working strips
        /// come from CreateLayoutControl.
        /// </summary>
        public static readonly IgtToolStrip SourceToolStrip = new IgtToolStrip();

        private DragControl DragCtrl;

        #region プロパティ
        [Browsable(false)]
        public IgtToolTip BaseLayoutToolTip { get; set; }
        /// <summary>
        /// The setter hands off to IgtToolTip.SetToolTipProperty; only the getter touches
        /// BaseLayoutToolTip directly.
        /// </summary>
        public IgtToolTip LayoutToolTip
        {
            get { return BaseLayoutToolTip; }
            set { IgtToolTip.SetToolTipProperty(this, value); }
        }

        [Description("マウス ポインターをコントロールの上に配置したときに表示されるテキストです。")]
        [DefaultValue("")]
        [Editor(typeof(StringTypeEditor), typeof(System.Drawing.Design.UITypeEditor))]
        public string ToolTipText { get; set; } = "";

        /// <summary>
        /// An auto-property of its own with a default of true; it does not change whether the base
        /// ToolStrip is enabled.
        /// </summary>
        [DefaultValue(true)]
        public new bool Enabled { get; set; } = true;

        /// <summary>
        /// Unrelated to what is shown on screen, which only LayoutVisible changes, via
        /// base.Visible.
        /// </summary>
        [DefaultValue(true)]
        public new bool Visible { get; set; } = true;

        /// <summary>
        /// Browsable(false) auto-properties in this class hide inherited members from the property
        /// grid. Values set through this type go to separate backing fields and never reach the
        /// ToolStrip.
        /// </summary>
        [Browsable(false)]
        public new ControlBindingsCollection DataBindings { get; set; }

        [Editor(typeof(ToolStripItemTypeEditor), typeof(System.Drawing.Design.UITypeEditor))]
        public new ToolStripItemCollection Items
        {
            get { return base.Items; }
        }
        /// <summary>
        /// Under the ShouldSerialize convention, Items is serialized only when the strip has one or
        /// more items.
        /// </summary>
        private bool ShouldSerializeItems()
        {
            return (0 < this.Items.Count);
        }

        [Browsable(false)]
        public new object Tag { get; set; }
        [Browsable(false)]
        public new string AccessibleDescription { get; set; }
        [Browsable(false)]
        public new string AccessibleName { get; set; }
        [Browsable(false)]
        public new AccessibleRole AccessibleRole { get; set; }

        [Browsable(false)]
        public new bool AllowDrop { get; set; }
        [Browsable(false)]
        public new bool AllowMerge { get; set; }
        
        [Browsable(false)]
        public new ContextMenuStrip ContextMenuStrip { get; set; }

        [Browsable(false)]
        public new IgtContextMenuStrip BaseLayoutContextMenuStrip { get; set; }
        /// <summary>
        /// Assigning calls SetContextMenuStripProperty, so this strip moves from the old menu's
        /// reference list to the new menu's list.
        /// </summary>
        public new IgtContextMenuStrip LayoutContextMenuStrip
        {
            get { return BaseLayoutContextMenuStrip; }
            set { IgtContextMenuStrip.SetContextMenuStripProperty(this, value); }
        }

        [Browsable(false)]
        public new Padding GripMargin { get; set; }

        [Browsable(false)]
        public new bool Stretch { get; set; }
        [Browsable(false)]
        public new bool TabStop { get; set; }

        [Browsable(false)]
        public new AnchorStyles Anchor { get; set; }

        /// <summary>
        /// Updates the base AutoSize and then the frame and drag state; SelectedFrame and DragCtrl
        /// must already be set.
        /// </summary>
        public new bool AutoSize
        {
            get { return base.AutoSize; }
            set
            {
                base.AutoSize = value;
                SetSelectFormDrag();
            }
        }
        public new DockStyle Dock
        {
            get { return base.Dock; }
            set
            {
                base.Dock = value;
                SetSelectFormDrag();
            }
        }
        /// <summary>
        /// When AutoSize is on, the drag box is hidden; when it is off,
        /// IgtControlUtility.SetSelectFrameForDock adapts the frame to Dock. Dragging is permitted
        /// only for Dock None, so a strip docked to Left stays put.
        /// </summary>
        private void SetSelectFormDrag()
        {
            if (AutoSize)
            {
                this.SelectedFrame.ShowDragBox(false);
            }
            else
            {
                IgtControlUtility.SetSelectFrameForDock(this);
            }

            DragCtrl.CanDrag = (Dock == DockStyle.None);
        }

        [Browsable(false)]
        public new Padding Margin { get; set; }
        [Browsable(false)]
        public new Size MaximumSize { get; set; }
        [Browsable(false)]
        public new Size MinimumSize { get; set; }
        [Browsable(false)]
        public new Padding Padding { get; set; }

        [Browsable(false)]
        public new string Text { get; set; }

        [Browsable(false)]
        public Image IconImage { get { return Alveria.Properties.Resources.ToolStrip; } }
        [Browsable(false)]
        public string TypeName { get { return "ToolStrip"; } }
        /// <summary>
        /// Records the flag and writes base.Visible, which is what actually makes the strip appear
        /// or disappear.
        /// </summary>
        [Browsable(false)]
        public bool LayoutVisible
        {
            get { return _LayoutVisible; }
            set { _LayoutVisible = value; base.Visible = value; }
        }
        private bool _LayoutVisible = true;
        /// <summary>
        /// Selection is tied to the visibility of the SelectFrameForm.
        /// </summary>
        [Browsable(false)]
        public bool IsSelected
        {
            get { return this.SelectedFrame.Visible; }
            set { this.SelectedFrame.Visible = value; }
        }
        [Browsable(false)]
        public SelectFrameForm SelectedFrame { get; private set; }
        #endregion

        #region イベントハンドラ
        /// <summary>
        /// DragCtrl.CheckWndProc inspects each message first. The base ToolStrip handles the
        /// message only when that call returns true, so DragCtrl has to be assigned.
        /// </summary>
        protected override void WndProc(ref Message m)
        {
            if (DragCtrl.CheckWndProc(ref m))
            {
                base.WndProc(ref m);
            }
        }
        #endregion

        #region Interface
        /// <summary>
        /// The drag handler and the selection frame come first, since SetSelectFormDrag at the end
        /// uses both.
        /// </summary>
        public ILayoutControl CreateLayoutControl()
        {
            IgtToolStrip toolStrip = new IgtToolStrip();
            toolStrip.DragCtrl = new DragControl(toolStrip);
            toolStrip.SelectedFrame = new SelectFrameForm(toolStrip);
            toolStrip.SetSelectFormDrag();
            return toolStrip;
        }

        public void InitLayoutParam()
        {
            // Setting AutoSize through the shadowing setter also hides the drag box and resets the
            // drag permission.
            AutoSize = true;
        }

        /// <summary>
        /// Builds a plain ToolStrip copy, so the preview has no drag or frame behavior. Each item
        /// must implement ILayoutMenuItem, or the cast throws.
        /// </summary>
        public System.Windows.Forms.Control CreatePreviewControl()
        {
            var tool = new ToolStrip();
            IgtControlUtility.CopyProperties(this, tool);

            var items = new ToolStripItem[Items.Count];
            for (int i = 0; i < Items.Count; i++)
            {
                var baseItem = (ILayoutMenuItem)Items[i];
                items[i] = baseItem.CreatePreviewMenuItem();
            }
            tool.Items.AddRange(items);
            return tool;
        }

        #endregion

        /// <summary>
        /// Items are released through IgtToolStripMenuItem.DisposeToolStripItem, then the selection
        /// frame, then the strip via the base class.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                // Dispose Controls
                IgtToolStripMenuItem.DisposeToolStripItem(this.Items);
                // Dispose self Control
                this.SelectedFrame.Dispose();
            }

            base.Dispose(disposing);
        }
    }
}
