/*
 * Captures and rebuilds a status strip, following the same pattern as the menu strip snapshot.
 * Capture stores the item tree only when the strip has items. Rebuild lets ControlJson create the
 * strip from the IgtStatusStrip prototype and resolve the named menu and tooltip, then writes the
 * stored items into it. Its defaults differ from a menu strip's: Table layout, a hidden grip and a
 * visible sizing grip. Both the captured control and the created one are cast to ToolStrip, so
 * they must derive from it.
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
    public class StatusStripJson : ControlJson
    {
        public StatusStripJson()
        {
        }

        public StatusStripJson(ILayoutControl ctrl) : base(ctrl)
        {
            // Throws InvalidCastException if ctrl is not a ToolStrip; a strip with no items leaves
            // Items null.
            ToolStrip menu = (ToolStrip)ctrl;
            if (0 < menu.Items.Count)
            {
                this.Items = new DropDownItemsJson(menu.Items);
            }
        }

        #region Properties

        [DefaultValue(true)]
        public Boolean ShowItemToolTips { get; set; } = true;

        /// <summary>
        /// An explicit initializer is needed here because Table is not the enum's zero value, so a
        /// bare auto-property would not match the declared default.
        /// </summary>
        [DefaultValue(ToolStripLayoutStyle.Table)]
        [JsonConverter(typeof(StringEnumConverter))]
        public ToolStripLayoutStyle LayoutStyle { get; set; } = ToolStripLayoutStyle.Table;

        [DefaultValue(false)]
        public Boolean AllowItemReorder { get; set; }

        [DefaultValue(null)]
        public DropDownItemsJson Items { get; set; }

        [DefaultValue(ToolStripGripStyle.Hidden)]
        [JsonConverter(typeof(StringEnumConverter))]
        public ToolStripGripStyle GripStyle { get; set; } = ToolStripGripStyle.Hidden;

        [DefaultValue(typeof(Size), "16, 16")]
        public Size ImageScalingSize { get; set; } = new Size(16, 16);

        [DefaultValue(ToolStripRenderMode.ManagerRenderMode)]
        [JsonConverter(typeof(StringEnumConverter))]
        public ToolStripRenderMode RenderMode { get; set; } = ToolStripRenderMode.ManagerRenderMode;

        [DefaultValue(true)]
        public Boolean SizingGrip { get; set; } = true;

        [DefaultValue(ToolStripTextDirection.Inherit)]
        [JsonConverter(typeof(StringEnumConverter))]
        public ToolStripTextDirection TextDirection { get; set; } = ToolStripTextDirection.Inherit;

        #endregion Properties

        /// <summary>
        /// Prototype from which rebuilt status strips are created.
        /// </summary>
        protected override ILayoutControl SourceCtrl { get { return IgtStatusStrip.SourceStatusStrip; } }

        #region Methods

        /// <summary>
        /// Stored items are written after the base has created and linked the strip; null Items
        /// leaves the prototype's items as they are.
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
