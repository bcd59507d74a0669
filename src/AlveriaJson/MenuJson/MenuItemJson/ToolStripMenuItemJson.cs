/*
 * Stores a menu item's check and shortcut settings on top of the shared item settings; nested
 * submenu entries are handled by the drop-down base class.
 */
using Alveria.AlveriaControl.AlveriaType.AlveriaMenuItem;
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;
using System.ComponentModel;
using System.Windows.Forms;

namespace Alveria.AlveriaJson.MenuJson.MenuItemJson
{
    public class ToolStripMenuItemJson : ToolStripDropDownItemJson
    {
        // ・CheckOnClick
        // ・CheckState
        // ・ShortcutKeys
        // ・ShortcutKeyDisplayString
        // ・ShowShortcutKeys

        #region プロパティ

        [JsonConverter(typeof(StringEnumConverter))]
        [DefaultValue(Keys.None)]
        public Keys ShortcutKeys { get; set; }

        [DefaultValue(false)]
        public bool CheckOnClick { get; set; }

        /// <summary>
        /// Keys is a flags enum, so StringEnumConverter writes a ShortcutKeys combination as a
        /// comma-separated list of names.
        /// </summary>
        [JsonConverter(typeof(StringEnumConverter))]
        [DefaultValue(CheckState.Unchecked)]
        public CheckState CheckState { get; set; }

        /// <summary>
        /// Shortcut display starts on, and the display string starts empty.
        /// </summary>
        [DefaultValue(true)]
        public bool ShowShortcutKeys { get; set; } = true;

        [DefaultValue("")]
        public string ShortcutKeyDisplayString { get; set; } = "";

        #region 継承

        /// <summary>
        /// New menu items, including those rebuilt for nested submenus, are created from this
        /// template.
        /// </summary>
        protected override ILayoutMenuItem SourceMenuItem => IgtToolStripMenuItem.SourceToolStripMenuItem;
        #endregion

        #endregion

        #region 構築

        public ToolStripMenuItemJson() { }

        public ToolStripMenuItemJson(ILayoutMenuItem layMenuItem) : base(layMenuItem) { }
        #endregion
    }
}
