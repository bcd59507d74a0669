/*
 * Stores a tool strip progress bar's range, value, style and marquee speed alongside the shared
 * item settings, with no conversion code of its own.
 */
using Alveria.AlveriaControl.AlveriaType.AlveriaMenuItem;
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;
using System.ComponentModel;

namespace Alveria.AlveriaJson.MenuJson.MenuItemJson
{
    public class ToolStripProgressBarJson : ToolStripItemJson
    {
        // ・MarqueeAnimationSpeed
        // ・Maximum
        // ・Minimum
        // ・Style
        // ・Value

        #region プロパティ

        [DefaultValue(100)]
        public int MarqueeAnimationSpeed { get; set; } = 100;

        /// <summary>
        /// The range starts at 0 to 100 with Value at 0. These are stored as separate properties,
        /// so a stored Value outside the stored range is not adjusted here.
        /// </summary>
        [DefaultValue(100)]
        public int Maximum { get; set; } = 100;

        [DefaultValue(0)]
        public int Minimum { get; set; }

        [JsonConverter(typeof(StringEnumConverter))]
        [DefaultValue(System.Windows.Forms.ProgressBarStyle.Blocks)]
        public System.Windows.Forms.ProgressBarStyle Style { get; set; }

        [DefaultValue(0)]
        public int Value { get; set; }

        #region 継承

        /// <summary>
        /// Template for new progress bars.
        /// </summary>
        protected override ILayoutMenuItem SourceMenuItem => IgtToolStripProgressBar.SourceToolStripProgressBar;
        #endregion

        #endregion

        #region 構築

        public ToolStripProgressBarJson() { }

        public ToolStripProgressBarJson(ILayoutMenuItem layMenuItem) : base(layMenuItem) { }
        #endregion
    }
}
