/*
 * Abstract layer adding the check-margin and image-margin flags to the drop-down settings.
 */
using Alveria.AlveriaControl;
using System.ComponentModel;

namespace Alveria.AlveriaJson.MenuJson.MenuItemJson
{
    public abstract class ToolStripDropDownMenuJson : ToolStripDropDownJson
    {
        #region プロパティ

        [DefaultValue(false)]
        public bool ShowCheckMargin { get; set; }

        /// <summary>
        /// Starts at true, while ShowCheckMargin starts at false.
        /// </summary>
        [DefaultValue(true)]
        public bool ShowImageMargin { get; set; } = true;
        #endregion

        #region 構築

        public ToolStripDropDownMenuJson() { }

        /// <summary>
        /// Passes the component on unchanged.
        /// </summary>
        public ToolStripDropDownMenuJson(ILayoutComponent ctrl) : base(ctrl) { }
        #endregion
    }
}
