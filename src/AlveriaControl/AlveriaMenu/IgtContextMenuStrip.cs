/*
 * Wraps a WinForms ContextMenuStrip as a layout component for a form designer. A shared
 * SourceContextMenuStrip produces working instances through CreateLayoutControl, which pairs each
 * new menu with a ComponentStrageItem that stands for it on the design surface. Controls that use
 * the menu are recorded in ReferenceControls by SetContextMenuStripProperty. LayoutVisible uses
 * that list to attach the menu to, or detach it from, all of those controls at once.
 * CreatePreviewControl builds a separate menu whose items are rebuilt through ILayoutMenuItem.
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
    /// <summary>
    /// These type-level attributes make any property of this type appear in the property grid with
    /// a ControlTypeConverter and a drop-down editor that lists ContextMenuStrip instances.
    /// </summary>
    [Category("動作")]
    [DisplayName("ContextMenuStrip")]
    [Description("ユーザーがコントロールを右クリックしたときに表示されるショートカット メニューです。")]
    [DefaultValue(null)]
    [TypeConverter(typeof(ControlTypeConverter))]
    [Editor(typeof(DropDownTypeEditor<ContextMenuStrip>), typeof(System.Drawing.Design.UITypeEditor))]
    public class IgtContextMenuStrip : ContextMenuStrip, ILayoutComponent, ILayoutToolTip
    {
        /// <summary>
        /// Made with a plain constructor, so DisplayCtrl stays null on it. Instances that need
        /// DisplayCtrl come from CreateLayoutControl.
        /// </summary>
        public static readonly IgtContextMenuStrip SourceContextMenuStrip = new IgtContextMenuStrip();
        #region プロパティ
        /// <summary>
        /// Passes straight through to the base property and only adds a description and a designer
        /// default of true.
        /// </summary>
        [Description("3次元のシャドウ効果を表示するかどうかを指定します。")]
        [DefaultValue(true)]
        public new bool DropShadowEnabled
        {
            get { return base.DropShadowEnabled; }
            set { base.DropShadowEnabled = value; }
        }

        [Browsable(false)]
        public IgtToolTip BaseLayoutToolTip { get; set; }
        /// <summary>
        /// The getter reads BaseLayoutToolTip, but the setter does not write it directly: it hands
        /// this menu and the new tooltip to IgtToolTip.SetToolTipProperty.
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
        /// Each Browsable(false) auto-property here hides an inherited member from the property
        /// grid. Because it is a separate auto-property, a value set through this type is kept in
        /// its own backing field and never reaches the base ContextMenuStrip.
        /// </summary>
        [Browsable(false)]
        public new ControlBindingsCollection DataBindings { get; set; }

        [Editor(typeof(ToolStripItemTypeEditor), typeof(System.Drawing.Design.UITypeEditor))]
        public new ToolStripItemCollection Items
        {
            get { return base.Items; }
        }
        /// <summary>
        /// Follows the ShouldSerialize naming convention, so the designer writes Items only when
        /// the menu holds at least one item.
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
        public new bool AutoClose { get; set; }
        [Browsable(false)]
        public new bool TabStop { get; set; }
        [Browsable(false)]
        public new bool AutoSize { get; set; }
        [Browsable(false)]
        public new ToolStripLayoutStyle LayoutStyle { get; set; }
        [Browsable(false)]
        public new Padding Margin { get; set; }
        [Browsable(false)]
        public new Padding Padding { get; set; }

        [Browsable(false)]
        public new string Text { get; set; }

        [Browsable(false)]
        public Image IconImage { get { return Alveria.Properties.Resources.ContextMenuStrip; } }
        [Browsable(false)]
        public string TypeName { get { return "ContextMenuStrip"; } }

        /// <summary>
        /// Controls whose layout context menu is this one, kept in step by
        /// SetContextMenuStripProperty.
        /// </summary>
        [Browsable(false)]
        private readonly List<ILayoutContextMenuStrip> ReferenceControls = new List<ILayoutContextMenuStrip>();


        /// <summary>
        /// Uses DisplayCtrl, so it needs a menu made by CreateLayoutControl. Hiding sets
        /// BaseLayoutContextMenuStrip to null on every registered control, and showing sets it back
        /// to this menu. The controls stay in ReferenceControls throughout, so a hide followed by a
        /// show restores each link.
        /// </summary>
        [Browsable(false)]
        public bool LayoutVisible
        {
            get { return DisplayCtrl.Visible; }
            set
            {
                DisplayCtrl.Visible = value;
                var menu = value ? this : null;
                ReferenceControls.ForEach(ctrl => ctrl.BaseLayoutContextMenuStrip = menu);
            }
        }

        [Browsable(false)]
        public bool IsSelected
        {
            get { return DisplayCtrl.IsSelected; }
            set { this.DisplayCtrl.IsSelected = value; }
        }
        /// <summary>
        /// A context menu has no selection frame; its selection state lives on DisplayCtrl, as
        /// IsSelected shows.
        /// </summary>
        [Browsable(false)]
        public SelectFrameForm SelectedFrame { get { return null; } }
        [Browsable(false)]
        public ComponentStrageItem DisplayCtrl { get; private set; }
        #endregion

        #region Interface
        /// <summary>
        /// Builds a new menu rather than returning this one, and wraps it in a ComponentStrageItem.
        /// That item must exist before LayoutVisible, IsSelected or InitLayoutParam are used.
        /// </summary>
        public ILayoutControl CreateLayoutControl()
        {
            IgtContextMenuStrip contextMenuStrip = new IgtContextMenuStrip();
            contextMenuStrip.DisplayCtrl = new ComponentStrageItem(contextMenuStrip);

            return contextMenuStrip;
        }

        public void InitLayoutParam()
        {
            // Copies the component's Name onto its design-surface item.
            DisplayCtrl.ComponentName = this.Name;
        }

        /// <summary>
        /// Every item in Items must implement ILayoutMenuItem, or the cast throws
        /// InvalidCastException. Each item builds its own preview item, and all of them are added
        /// with a single AddRange call.
        /// </summary>
        public System.Windows.Forms.Control CreatePreviewControl()
        {
            var contextMenu = new IgtContextMenuStrip();
            IgtControlUtility.CopyProperties(this, contextMenu);

            var items = new ToolStripItem[Items.Count];
            for (int i = 0; i < Items.Count; i++)
            {
                var baseItem = (ILayoutMenuItem)Items[i];
                items[i] = baseItem.CreatePreviewMenuItem();
            }
            // If a tooltip component was assigned, it is given the preview menu together with this
            // menu's ToolTipText.
            BaseLayoutToolTip?.SetToolTip(contextMenu, ToolTipText);
            contextMenu.Items.AddRange(items);
            return contextMenu;
        }

        /// <summary>
        /// Moves baseCtrl out of its current menu's ReferenceControls and into the new menu's list,
        /// then stores the new menu. Passing null only detaches it. Reassigning the same menu
        /// removes one entry and adds one back, so the count is unchanged.
        /// </summary>
        public static void SetContextMenuStripProperty(ILayoutContextMenuStrip baseCtrl, IgtContextMenuStrip contextMenuStrip)
        {
            baseCtrl.BaseLayoutContextMenuStrip?.RemoveReferenceControl(baseCtrl);
            contextMenuStrip?.AddReferenceControl(baseCtrl);
            baseCtrl.BaseLayoutContextMenuStrip = contextMenuStrip;
        }

        public void RemoveReferenceControl(ILayoutContextMenuStrip baseCtrl)
        {
            ReferenceControls.Remove(baseCtrl);
        }

        public void AddReferenceControl(ILayoutContextMenuStrip baseCtrl)
        {
            ReferenceControls.Add(baseCtrl);
        }

        #endregion
        /// <summary>
        /// Items are disposed through IgtToolStripMenuItem.DisposeToolStripItem before the base
        /// dispose runs. DisplayCtrl is null-checked because only menus made by CreateLayoutControl
        /// have one.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                // Dispose Controls
                IgtToolStripMenuItem.DisposeToolStripItem(Items);
                DisplayCtrl?.Dispose();
            }

            base.Dispose(disposing);
        }

    }
}
