/*
 * Wraps a WinForms MenuStrip as a draggable, selectable layout control for a form designer. A
 * shared SourceMenuStrip produces working instances through CreateLayoutControl. That method
 * attaches a DragControl, which filters window messages, and a SelectFrameForm, which shows
 * selection. Changing AutoSize or Dock through this type reruns SetSelectFormDrag, which updates
 * the frame's drag box and allows dragging only while the strip is undocked. The context menu link
 * goes through IgtContextMenuStrip.SetContextMenuStripProperty, so the menu's list of users stays
 * current.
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
    public class IgtMenuStrip : MenuStrip, ILayoutControl, ILayoutContextMenuStrip, ILayoutToolTip
    {
        /// <summary>
        /// Made with a plain constructor, so DragCtrl and SelectedFrame stay null on it. Working
        /// instances come from CreateLayoutControl.
        /// </summary>
        public static readonly IgtMenuStrip SourceMenuStrip = new IgtMenuStrip();

        private DragControl DragCtrl;

        #region プロパティ
        [Browsable(false)]
        public IgtToolTip BaseLayoutToolTip { get; set; }
        /// <summary>
        /// The setter goes through IgtToolTip.SetToolTipProperty rather than writing
        /// BaseLayoutToolTip, which the getter returns.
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
        /// A shadowing auto-property with a designer default of true: it keeps its own value and
        /// leaves the base Enabled state untouched.
        /// </summary>
        [DefaultValue(true)]
        public new bool Enabled { get; set; } = true;

        /// <summary>
        /// Kept apart from real visibility, which only LayoutVisible changes, through base.Visible.
        /// </summary>
        [DefaultValue(true)]
        public new bool Visible { get; set; } = true;

        /// <summary>
        /// Each Browsable(false) auto-property in this class hides an inherited member from the
        /// property grid. Values set through this type stay in their own backing fields and do not
        /// reach the MenuStrip.
        /// </summary>
        [Browsable(false)]
        public new ControlBindingsCollection DataBindings { get; set; }

        [Editor(typeof(ToolStripItemTypeEditor), typeof(System.Drawing.Design.UITypeEditor))]
        public new ToolStripItemCollection Items
        {
            get { return base.Items; }
        }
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
        /// Assigning goes through SetContextMenuStripProperty, which unregisters this strip from
        /// the previous menu and registers it with the new one before storing it.
        /// </summary>
        public new IgtContextMenuStrip LayoutContextMenuStrip
        {
            get { return BaseLayoutContextMenuStrip; }
            set { IgtContextMenuStrip.SetContextMenuStripProperty(this, value); }
        }

        [Browsable(false)]
        public new Padding GripMargin { get; set; }
        [Browsable(false)]
        public new ToolStripMenuItem MdiWindowListItem { get; set; }

        [Browsable(false)]
        public new bool Stretch { get; set; }
        [Browsable(false)]
        public new bool TabStop { get; set; }

        [Browsable(false)]
        public new AnchorStyles Anchor { get; set; }

        /// <summary>
        /// Forwards to the base AutoSize, then refreshes the frame and drag state. This needs
        /// SelectedFrame and DragCtrl to be set already.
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
        /// With AutoSize on, the selection frame's drag box is hidden; otherwise
        /// IgtControlUtility.SetSelectFrameForDock sets the frame up for the current Dock. Dragging
        /// is then allowed only when Dock is None, so a strip docked to Top can be selected but not
        /// dragged.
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
        public Image IconImage { get { return Alveria.Properties.Resources.MenuStrip; } }
        [Browsable(false)]
        public string TypeName { get { return "MenuStrip"; } }
        /// <summary>
        /// Stores the flag and also writes base.Visible, which the shadowing Visible property never
        /// does. This is what actually shows or hides the strip.
        /// </summary>
        [Browsable(false)]
        public bool LayoutVisible
        {
            get { return _LayoutVisible; }
            set { _LayoutVisible = value; base.Visible = value; }
        }
        private bool _LayoutVisible = true;
        /// <summary>
        /// Selection is simply whether the SelectFrameForm is visible.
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
        /// DragCtrl.CheckWndProc sees every message first. Only when it returns true does the
        /// message reach the MenuStrip, so a message it claims for dragging skips the base
        /// handling. This relies on DragCtrl being set.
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
        /// Order matters here: DragCtrl and SelectedFrame have to be assigned before
        /// SetSelectFormDrag runs, because it uses both.
        /// </summary>
        public ILayoutControl CreateLayoutControl()
        {
            IgtMenuStrip menuStrip = new IgtMenuStrip();
            menuStrip.DragCtrl = new DragControl(menuStrip);
            menuStrip.SelectedFrame = new SelectFrameForm(menuStrip);
            menuStrip.SetSelectFormDrag();
            return menuStrip;
        }

        public void InitLayoutParam()
        {
            // Assigns through the shadowing setter, so as a side effect the drag box is hidden and
            // the drag permission is recomputed.
            AutoSize = true;
        }

        /// <summary>
        /// Produces a plain MenuStrip, so the preview carries no drag or frame handling. Every item
        /// must implement ILayoutMenuItem, or the cast throws.
        /// </summary>
        public System.Windows.Forms.Control CreatePreviewControl()
        {
            var menu = new MenuStrip();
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
        /// Items are disposed through IgtToolStripMenuItem.DisposeToolStripItem, then the selection
        /// frame, before the base class releases the strip.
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
