/*
 * Captures and rebuilds a tool strip, which can be captured either as a layout control or as a
 * layout component. Both constructors store the item tree as DropDownItemsJson, but only when the
 * strip has items. Rebuilding creates the strip from the IgtToolStrip prototype through the
 * LayoutComponentJson base, then writes the stored items into its item collection. Either input
 * must be a ToolStrip, or the casts throw.
 */
using Alveria.AlveriaControl;
using Alveria.AlveriaControl.AlveriaMenu;
using Alveria.AlveriaJson.MenuJson.MenuItemJson;
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace Alveria.AlveriaJson.MenuJson
{
    public class ToolStripJson : LayoutComponentJson
    {
        public ToolStripJson()
        {
        }

        /// <summary>
        /// Capture from a control; the item handling matches the component constructor below.
        /// </summary>
        public ToolStripJson(ILayoutControl ctrl) : base(ctrl)
        {
            ToolStrip menu = (ToolStrip)ctrl;
            if (0 < menu.Items.Count)
            {
                this.Items = new DropDownItemsJson(menu.Items);
            }
        }

        /// <summary>
        /// Capture from a component; the component itself must be a ToolStrip.
        /// </summary>
        public ToolStripJson(ILayoutComponent component) : base(component)
        {
            ToolStrip menu = (ToolStrip)component;
            if (0 < menu.Items.Count)
            {
                this.Items = new DropDownItemsJson(menu.Items);
            }
        }

        #region Properties
        [DefaultValue(true)]
        public Boolean ShowItemToolTips { get; set; } = true;

        [DefaultValue(true)]
        public Boolean CanOverflow { get; set; } = true;

        [DefaultValue(null)]
        public DropDownItemsJson Items { get; set; }

        [DefaultValue(typeof(Size), "16, 16")]
        public Size ImageScalingSize { get; set; } = new Size(16, 16);

        [DefaultValue(ToolStripRenderMode.ManagerRenderMode)]
        [JsonConverter(typeof(StringEnumConverter))]
        public ToolStripRenderMode RenderMode { get; set; } = ToolStripRenderMode.ManagerRenderMode;

        #endregion Properties

        #region Methods

        /// <summary>
        /// Prototype from which rebuilt tool strips are created.
        /// </summary>
        protected override ILayoutControl SourceCtrl { get { return IgtToolStrip.SourceToolStrip; } }

        /// <summary>
        /// Stored items are written after the base has created the strip; null Items leaves the
        /// prototype's items untouched.
        /// </summary>
        public override ILayoutControl GetLayoutControl(ILayoutComponent[] components)
        {
            ToolStrip menu = (ToolStrip)base.GetLayoutControl(components);
            if (this.Items != null)
            {
                this.Items.SetDropDownItems(menu.Items);
            }
            return (ILayoutControl)menu;
        }
        #endregion Methods
    }
}
