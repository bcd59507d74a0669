/*
 * Holds the settings of a tool strip button, adding check behavior to the shared item settings;
 * new buttons are rebuilt from the button template.
 */
using Alveria.AlveriaControl.AlveriaType.AlveriaMenuItem;
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;
using System.ComponentModel;

namespace Alveria.AlveriaJson.MenuJson.MenuItemJson
{
    public class ToolStripButtonJson : ToolStripItemJson
    {
        // ・#inherit AutoToolTip
        // ・CheckOnClick
        // ・CheckState

        #region プロパティ

        [DefaultValue(false)]
        public bool CheckOnClick { get; set; }

        [JsonConverter(typeof(StringEnumConverter))]
        [DefaultValue(System.Windows.Forms.CheckState.Unchecked)]
        public System.Windows.Forms.CheckState CheckState { get; set; }

        #region 継承

        /// <summary>
        /// Overrides the base AutoToolTip so that a button starts at true instead of the base
        /// false.
        /// </summary>
        [DefaultValue(true)]
        public override bool AutoToolTip { get; set; } = true;

        /// <summary>
        /// GetLayoutMenuItem creates new buttons from this template.
        /// </summary>
        protected override ILayoutMenuItem SourceMenuItem => IgtToolStripButton.SourceToolStripButton;
        #endregion

        #endregion

        #region 構築

        public ToolStripButtonJson() { }

        public ToolStripButtonJson(ILayoutMenuItem layMenuItem) : base(layMenuItem) { }
        #endregion
    }
}
