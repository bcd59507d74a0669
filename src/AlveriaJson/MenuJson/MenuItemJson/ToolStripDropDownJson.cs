/*
 * Abstract base storing a drop-down's shadow setting on top of ToolStripJson, which receives the
 * component.
 */
using Alveria.AlveriaControl;
using System.ComponentModel;

namespace Alveria.AlveriaJson.MenuJson.MenuItemJson
{
    public abstract class ToolStripDropDownJson : ToolStripJson
    {
        // ・DropShadowEnabled

        #region プロパティ

        [DefaultValue(true)]
        public bool DropShadowEnabled { get; set; } = true;
        #endregion

        #region 構築

        public ToolStripDropDownJson() { }

        /// <summary>
        /// The component is passed unchanged to the ToolStripJson constructor.
        /// </summary>
        public ToolStripDropDownJson(ILayoutComponent component) : base(component) { }
        #endregion
    }
}
