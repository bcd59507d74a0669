/*
 * Wraps a WinForms StatusStrip as a draggable, selectable layout control for a form designer.
 * CreateLayoutControl on the shared SourceStatusStrip builds working instances and gives each one
 * a DragControl, which screens window messages, and a SelectFrameForm, which shows selection.
 * AutoSize and Dock changes made through this type call SetSelectFormDrag to update the frame's
 * drag box and to permit dragging only while undocked. Context menu assignment is routed through
 * IgtContextMenuStrip.SetContextMenuStripProperty to keep that menu's user list in step.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Alveria.AlveriaControl.DragModule;
using Alveria.AlveriaControl.AlveriaComponent;
using Alveria.AlveriaControl.AlveriaType;
using Alveria.AlveriaControl.AlveriaType.AlveriaMenuItem;
using Alveria.AlveriaControl.AlveriaType.AlveriaString;

namespace Alveria.AlveriaControl.AlveriaMenu
{
    public class IgtStatusStrip : StatusStrip, ILayoutControl, ILayoutContextMenuStrip, ILayoutToolTip
    {
        /// <summary>
        /// Built with a plain constructor, so it has no DragCtrl or SelectedFrame. Usable instances
        /// come from CreateLayoutControl.
        /// </summary>
        public static readonly IgtStatusStrip SourceStatusStrip = new IgtStatusStrip();

        private DragControl DragCtrl;

        #region プロパティ
        [Browsable(false)]
        public IgtToolTip BaseLayoutToolTip { get; set; }
        /// <summary>
        /// The getter returns BaseLayoutToolTip, while the setter delegates to
        /// IgtToolTip.SetToolTipProperty instead of writing that property.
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
        /// A separate auto-property defaulting to true. Setting it does not enable or disable the
        /// base StatusStrip.
        /// </summary>
        [DefaultValue(true)]
        public new bool Enabled { get; set; } = true;

        /// <summary>
        /// Independent of what is on screen; only LayoutVisible writes base.Visible.
        /// </summary>
        [DefaultValue(true)]
        public new bool Visible { get; set; } = true;

        /// <summary>
        /// Every Browsable(false) auto-property in this class hides an inherited member from the
        /// property grid. A value set through this type lands in its own backing field, not in the
        /// StatusStrip.
        /// </summary>
        [Browsable(false)]
        public new ControlBindingsCollection DataBindings { get; set; }

        [Editor(typeof(ToolStripItemTypeEditor), typeof(System.Drawing.Design.UITypeEditor))]
        public new ToolStripItemCollection Items
        {
            get { return base.Items; }
        }
        /// <summary>
        /// By the ShouldSerialize convention, Items is written out only when there is at least one
        /// item.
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
        /// The setter calls SetContextMenuStripProperty, which removes this strip from the old
        /// menu's reference list and adds it to the new menu's list.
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
        /// Sets the base AutoSize and then refreshes the frame and drag state, which requires
        /// SelectedFrame and DragCtrl to exist.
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
        /// AutoSize on hides the frame's drag box; AutoSize off lets
        /// IgtControlUtility.SetSelectFrameForDock fit the frame to the current Dock. Dragging is
        /// enabled only when Dock is None, so a strip docked to Bottom cannot be dragged.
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
        public Image IconImage { get { return Alveria.Properties.Resources.StatusStrip; } }
        [Browsable(false)]
        public string TypeName { get { return "StatusStrip"; } }
        /// <summary>
        /// Keeps the flag and writes base.Visible as well, which is what really shows or hides the
        /// strip.
        /// </summary>
        [Browsable(false)]
        public bool LayoutVisible
        {
            get { return _LayoutVisible; }
            set { _LayoutVisible = value; base.Visible = value; }
        }
        private bool _LayoutVisible = true;
        /// <summary>
        /// Being selected means the SelectFrameForm is visible.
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
        /// Each message goes to DragCtrl.CheckWndProc first and is passed to the base StatusStrip
        /// only when that call returns true. The method depends on DragCtrl having been assigned.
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
        /// DragCtrl and SelectedFrame are assigned first because SetSelectFormDrag, called last,
        /// uses both.
        /// </summary>
        public ILayoutControl CreateLayoutControl()
        {
            IgtStatusStrip statusStrip = new IgtStatusStrip();
            statusStrip.DragCtrl = new DragControl(statusStrip);
            statusStrip.SelectedFrame = new SelectFrameForm(statusStrip);
            statusStrip.SetSelectFormDrag();
            return statusStrip;
        }

        public void InitLayoutParam()
        {
            // Going through the shadowing AutoSize setter also hides the drag box and recomputes
            // whether dragging is allowed.
            AutoSize = true;
        }

        /// <summary>
        /// The preview is a plain StatusStrip with copied properties, so it has no drag or frame
        /// handling. Each item must implement ILayoutMenuItem, or the cast throws.
        /// </summary>
        public System.Windows.Forms.Control CreatePreviewControl()
        {
            var menu = new StatusStrip();
            IgtControlUtility.CopyProperties(this, menu);

            var items = new ToolStripItem[Items.Count];
            for (int i = 0; i < Items.Count; i++)
            {
                var baseItem = (ILayoutMenuItem)Items[i];
                items[i] = baseItem.CreatePreviewMenuItem();
            }
            menu.Items.AddRange(items);
            return menu;
        }

        #endregion

        /// <summary>
        /// Disposes the items through IgtToolStripMenuItem.DisposeToolStripItem, then the selection
        /// frame, and finally the strip itself through the base class.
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
