/*
 * Stores a drop-down button; its child items come from the drop-down base class, and only the
 * arrow flag and the tool tip default are added here.
 */
using Alveria.AlveriaControl.AlveriaType.AlveriaMenuItem;
using System.ComponentModel;

namespace Alveria.AlveriaJson.MenuJson.MenuItemJson
{
    public class ToolStripDropDownButtonJson : ToolStripDropDownItemJson
    {
        // ・#inherit AutoToolTip
        // ・ShowDropDownArrow

        #region プロパティ

        [DefaultValue(true)]
        public bool ShowDropDownArrow { get; set; } = true;

        #region 継承

        /// <summary>
        /// Starts at true, overriding the base default of false.
        /// </summary>
        [DefaultValue(true)]
        public override bool AutoToolTip { get; set; } = true;

        /// <summary>
        /// Template used to create new drop-down buttons.
        /// </summary>
        protected override ILayoutMenuItem SourceMenuItem => IgtToolStripDropDownButton.SourceToolStripDropDownButton;
        #endregion

        #endregion

        #region 構築

        public ToolStripDropDownButtonJson() { }

        public ToolStripDropDownButtonJson(ILayoutMenuItem layMenuItem) : base(layMenuItem) { }
        #endregion
    }
}
