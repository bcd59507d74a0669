/*
 * Stores a status label's border and link settings alongside the shared item settings. It has no
 * conversion code of its own and relies entirely on the base class for reading and rebuilding.
 */
using Alveria.AlveriaControl.AlveriaType.AlveriaMenuItem;
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;
using System.ComponentModel;
using System.Drawing;

namespace Alveria.AlveriaJson.MenuJson.MenuItemJson
{
    public class ToolStripStatusLabelJson : ToolStripItemJson
    {
        // ・ActiveLinkColor
        // ・BorderSides
        // ・BorderStyle
        // ・IsLink
        // ・LinkBehavior
        // ・LinkColor
        // ・LinkVisited
        // ・Spring
        // ・VisitedLinkColor

        #region プロパティ

        [DefaultValue(typeof(Color), "")]
        public Color ActiveLinkColor { get; set; } = Color.Empty;

        /// <summary>
        /// BorderSides is a flags enum, so StringEnumConverter writes a combination such as Left
        /// and Top as a comma-separated list of names.
        /// </summary>
        [JsonConverter(typeof(StringEnumConverter))]
        [DefaultValue(System.Windows.Forms.ToolStripStatusLabelBorderSides.None)]
        public System.Windows.Forms.ToolStripStatusLabelBorderSides BorderSides { get; set; }

        /// <summary>
        /// The border style starts at Flat, matching its DefaultValue attribute.
        /// </summary>
        [JsonConverter(typeof(StringEnumConverter))]
        [DefaultValue(System.Windows.Forms.Border3DStyle.Flat)]
        public System.Windows.Forms.Border3DStyle BorderStyle { get; set; } = System.Windows.Forms.Border3DStyle.Flat;

        /// <summary>
        /// Browsable(false) hides IsLink from property grids; it starts at false.
        /// </summary>
        [Browsable(false)]
        public bool IsLink { get; set; }

        [JsonConverter(typeof(StringEnumConverter))]
        [DefaultValue(System.Windows.Forms.LinkBehavior.SystemDefault)]
        public System.Windows.Forms.LinkBehavior LinkBehavior { get; set; }

        /// <summary>
        /// All three link colors start as Color.Empty.
        /// </summary>
        [DefaultValue(typeof(Color), "")]
        public Color LinkColor { get; set; } = Color.Empty;

        [DefaultValue(false)]
        public bool LinkVisited { get; set; }

        [DefaultValue(false)]
        public bool Spring { get; set; }

        [DefaultValue(typeof(Color), "")]
        public Color VisitedLinkColor { get; set; } = Color.Empty;

        #region 継承

        /// <summary>
        /// Template for new status labels.
        /// </summary>
        protected override ILayoutMenuItem SourceMenuItem => IgtToolStripStatusLabel.SourceToolStripStatusLabel;
        #endregion

        #endregion

        #region 構築

        public ToolStripStatusLabelJson() { }

        public ToolStripStatusLabelJson(ILayoutMenuItem layMenuItem) : base(layMenuItem) { }
        #endregion
    }
}
