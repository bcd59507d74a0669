/*
 * Captures and rebuilds a menu strip as a control snapshot. When capturing, the strip's item tree
 * is stored as DropDownItemsJson, but only when the strip has items; otherwise Items stays null.
 * Rebuilding first runs ControlJson.GetLayoutControl, which creates the strip from the
 * IgtMenuStrip prototype and links the named menu and tooltip, then writes the stored items into
 * the new strip. The casts to ToolStrip mean the control passed in, and the one the prototype
 * creates, must derive from ToolStrip.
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
    public class MenuStripJson : ControlJson
    {
        public MenuStripJson()
        {
        }

        public MenuStripJson(ILayoutControl ctrl) : base(ctrl)
        {
            // Throws InvalidCastException if ctrl is not a ToolStrip.
            ToolStrip menu = (ToolStrip)ctrl;
            if (0 < menu.Items.Count)
            {
                this.Items = new DropDownItemsJson(menu.Items);
            }
        }

        #region Properties

        [DefaultValue(true)]
        public Boolean ShowItemToolTips { get; set; } = true;

        [DefaultValue(ToolStripLayoutStyle.StackWithOverflow)]
        [JsonConverter(typeof(StringEnumConverter))]
        public ToolStripLayoutStyle LayoutStyle { get; set; }

        [DefaultValue(false)]
        public Boolean AllowItemReorder { get; set; }

        [DefaultValue(null)]
        public DropDownItemsJson Items { get; set; }

        [DefaultValue(typeof(Size), "16, 16")]
        public Size ImageScalingSize { get; set; } = new Size(16, 16);

        [DefaultValue(ToolStripRenderMode.ManagerRenderMode)]
        [JsonConverter(typeof(StringEnumConverter))]
        public ToolStripRenderMode RenderMode { get; set; } = ToolStripRenderMode.ManagerRenderMode;

        [DefaultValue(ToolStripTextDirection.Inherit)]
        [JsonConverter(typeof(StringEnumConverter))]
        public ToolStripTextDirection TextDirection { get; set; } = ToolStripTextDirection.Inherit;

        #endregion Properties

        #region Methods

        protected override ILayoutControl SourceCtrl { get { return IgtMenuStrip.SourceMenuStrip; } }

        /// <summary>
        /// Items are applied after the base call, so the property copy and the menu and tooltip
        /// links are already in place; with null Items the strip keeps whatever items the prototype
        /// created.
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
