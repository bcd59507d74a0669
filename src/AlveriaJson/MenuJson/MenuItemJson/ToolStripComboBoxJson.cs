/*
 * Stores a tool strip combo box, adding its list and auto-complete settings to the shared item
 * settings. The converting constructor copies the two string collections into arrays.
 * GetLayoutMenuItem lets the base create and fill the combo box, then adds those arrays back.
 */
using Alveria.AlveriaControl.AlveriaType.AlveriaMenuItem;
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;
using System.ComponentModel;
using System.Linq;

namespace Alveria.AlveriaJson.MenuJson.MenuItemJson
{
    public class ToolStripComboBoxJson : ToolStripItemJson
    {
        // ・AutoCompleteCustomSource
        // ・AutoCompleteMode
        // ・AutoCompleteSource
        // ・DropDownHeight
        // ・DropDownStyle
        // ・DropDownWidth
        // ・IntegralHeight
        // ・Items
        // ・MaxDropDownItems
        // ・MaxLength
        // ・Sorted

        #region プロパティ

        [DefaultValue(null)]
        public string[] AutoCompleteCustomSource { get; set; }

        [DefaultValue(System.Windows.Forms.AutoCompleteMode.None)]
        [JsonConverter(typeof(StringEnumConverter))]
        public System.Windows.Forms.AutoCompleteMode AutoCompleteMode { get; set; }

        /// <summary>
        /// Null when the source list was empty.
        /// </summary>
        [DefaultValue(null)]
        public string[] Items { get; set; }

        [DefaultValue(0)]
        public int MaxLength { get; set; }

        [DefaultValue(false)]
        public bool Sorted { get; set; }

        #region 継承

        /// <summary>
        /// These properties start at the same values as their DefaultValue attributes, such as 106
        /// for the drop-down height and 121 for its width.
        /// </summary>
        [DefaultValue(typeof(System.Windows.Forms.AutoCompleteSource), "None")]
        [JsonConverter(typeof(StringEnumConverter))]
        public System.Windows.Forms.AutoCompleteSource AutoCompleteSource { get; set; } = System.Windows.Forms.AutoCompleteSource.None;

        [DefaultValue(106)]
        public int DropDownHeight { get; set; } = 106;

        [DefaultValue(typeof(System.Windows.Forms.ComboBoxStyle), "DropDown")]
        [JsonConverter(typeof(StringEnumConverter))]
        public System.Windows.Forms.ComboBoxStyle DropDownStyle { get; set; } = System.Windows.Forms.ComboBoxStyle.DropDown;

        [DefaultValue(121)]
        public int DropDownWidth { get; set; } = 121;

        [DefaultValue(true)]
        public bool IntegralHeight { get; set; } = true;

        [DefaultValue(8)]
        public int MaxDropDownItems { get; set; } = 8;

        protected override ILayoutMenuItem SourceMenuItem => IgtToolStripComboBox.SourceToolStripComboBox;
        #endregion

        #endregion

        #region 構築

        public ToolStripComboBoxJson() { }

        /// <summary>
        /// base(layMenuItem) runs first and copies the shared settings; the cast below requires the
        /// item to be an IgtToolStripComboBox.
        /// </summary>
        public ToolStripComboBoxJson(ILayoutMenuItem layMenuItem) : base(layMenuItem)
        {
            var m = (IgtToolStripComboBox)layMenuItem;
            // Arrays are set only for non-empty collections, so an empty list stays null.
            // Cast<string> throws InvalidCastException if any entry is not a string.
            if (0 < m.AutoCompleteCustomSource.Count)
            {
                AutoCompleteCustomSource = m.AutoCompleteCustomSource.Cast<string>().ToArray();
            }
            if (0 < m.Items.Count)
            {
                Items = m.Items.Cast<string>().ToArray();
            }
        }

        public override ILayoutMenuItem GetLayoutMenuItem()
        {
            // The base creates a new combo box from SourceMenuItem and copies the scalar settings,
            // so only the collections are left to fill here.
            var comboBox = (IgtToolStripComboBox)base.GetLayoutMenuItem();

            if (null != AutoCompleteCustomSource)
            {
                // AddRange appends to whatever the newly created combo box already holds.
                comboBox.AutoCompleteCustomSource.AddRange(AutoCompleteCustomSource);
            }
            if (null != Items)
            {
                comboBox.Items.AddRange(Items);
            }

            return comboBox;
        }
        #endregion
    }
}
