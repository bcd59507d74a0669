/*
 * Stores a split button, adding the width of its drop-down arrow part; its children come through
 * the drop-down base.
 */
using Alveria.AlveriaControl.AlveriaType.AlveriaMenuItem;
using System.ComponentModel;

namespace Alveria.AlveriaJson.MenuJson.MenuItemJson
{
    public class ToolStripSplitButtonJson : ToolStripDropDownItemJson
    {
        // ・#inherit AutoToolTip
        // ・DropDownButtonWidth

        #region プロパティ

        [DefaultValue(11)]
        public int DropDownButtonWidth { get; set; } = 11;

        #region 継承

        /// <summary>
        /// Starts at true, overriding the base default of false.
        /// </summary>
        [DefaultValue(true)]
        public override bool AutoToolTip { get; set; } = true;

        /// <summary>
        /// GetLayoutMenuItem creates split buttons from this template on IgtToolStripSplitButton.
        /// </summary>
        protected override ILayoutMenuItem SourceMenuItem => IgtToolStripSplitButton.SourceToolStripDropDownButton;
        #endregion

        #endregion

        #region 構築

        public ToolStripSplitButtonJson() { }

        public ToolStripSplitButtonJson(ILayoutMenuItem layMenuItem) : base(layMenuItem) { }
        #endregion
    }
}
