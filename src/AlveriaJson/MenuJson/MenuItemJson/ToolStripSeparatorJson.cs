/*
 * Stores a separator, which adds nothing to the shared item settings beyond naming the template it
 * is rebuilt from.
 */
using Alveria.AlveriaControl.AlveriaType.AlveriaMenuItem;

namespace Alveria.AlveriaJson.MenuJson.MenuItemJson
{
    public class ToolStripSeparatorJson : ToolStripItemJson
    {
        #region 継承
        /// <summary>
        /// Template for new separators.
        /// </summary>
        protected override ILayoutMenuItem SourceMenuItem => IgtToolStripSeparator.SourceToolStripSeparator;
        #endregion

        #region 構築

        public ToolStripSeparatorJson() { }

        public ToolStripSeparatorJson(ILayoutMenuItem layMenuItem) : base(layMenuItem) { }
        #endregion
    }
}
