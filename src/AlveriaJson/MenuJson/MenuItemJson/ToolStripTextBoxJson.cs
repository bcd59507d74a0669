/*
 * Saves a tool strip text box menu item as JSON and rebuilds it. The capturing constructor records
 * the auto-complete list only when it holds entries. GetLayoutMenuItem lets the base build the
 * item and then appends that list to it, so the list travels apart from the other text box
 * settings.
 */
using Alveria.AlveriaControl.AlveriaType.AlveriaMenuItem;
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;
using System.ComponentModel;
using System.Linq;

namespace Alveria.AlveriaJson.MenuJson.MenuItemJson
{
    /// <summary>
    /// テキストボックスのデータ。オートコンプリートの一覧はコレクションなので別にコピーします。
    /// </summary>
    public class ToolStripTextBoxJson : ToolStripItemJson
    {
        // ・AutoCompleteCustomSource
        // ・AutoCompleteMode
        // ・AutoCompleteSource
        // ・BorderStyle
        // ・CharacterCasing
        // ・HideSelection
        // ・MaxLength
        // ・ReadOnly
        // ・ShortcutsEnabled
        // ・TextBoxTextAlign

        #region プロパティ

        [DefaultValue(null)]
        public string[] AutoCompleteCustomSource { get; set; }

        /// <summary>
        /// No initializer is needed, because AutoCompleteMode.None is the enum's zero value.
        /// </summary>
        [DefaultValue(System.Windows.Forms.AutoCompleteMode.None)]
        [JsonConverter(typeof(StringEnumConverter))]
        public System.Windows.Forms.AutoCompleteMode AutoCompleteMode { get; set; }

        /// <summary>
        /// AutoCompleteSource.None is not the enum's zero value, so this property needs its
        /// initializer to start at None.
        /// </summary>
        [DefaultValue(System.Windows.Forms.AutoCompleteSource.None)]
        [JsonConverter(typeof(StringEnumConverter))]
        public System.Windows.Forms.AutoCompleteSource AutoCompleteSource { get; set; } = System.Windows.Forms.AutoCompleteSource.None;

        /// <summary>
        /// Fixed3D also differs from the zero value, None, hence the initializer.
        /// </summary>
        [DefaultValue(System.Windows.Forms.BorderStyle.Fixed3D)]
        [JsonConverter(typeof(StringEnumConverter))]
        public System.Windows.Forms.BorderStyle BorderStyle { get; set; } = System.Windows.Forms.BorderStyle.Fixed3D;

        [DefaultValue(System.Windows.Forms.CharacterCasing.Normal)]
        [JsonConverter(typeof(StringEnumConverter))]
        public System.Windows.Forms.CharacterCasing CharacterCasing { get; set; }

        [DefaultValue(true)]
        public bool HideSelection { get; set; } = true;

        [DefaultValue(32767)]
        public int MaxLength { get; set; } = 32767;

        [DefaultValue(false)]
        public bool ReadOnly { get; set; }

        [DefaultValue(true)]
        public bool ShortcutsEnabled { get; set; } = true;

        [DefaultValue(System.Windows.Forms.HorizontalAlignment.Left)]
        [JsonConverter(typeof(StringEnumConverter))]
        public System.Windows.Forms.HorizontalAlignment TextBoxTextAlign { get; set; }

        protected override ILayoutMenuItem SourceMenuItem => IgtToolStripTextBox.SourceToolStripTextBox;

        #endregion

        #region 構築

        public ToolStripTextBoxJson() { }

        public ToolStripTextBoxJson(ILayoutMenuItem layMenuItem) : base(layMenuItem)
        {
            var m = (IgtToolStripTextBox)layMenuItem;
            // An empty list leaves AutoCompleteCustomSource null, its declared default, instead of
            // an empty array.
            if (0 < m.AutoCompleteCustomSource.Count)
            {
                // Entries are copied into a new array in their current order, for example apple,
                // banana.
                AutoCompleteCustomSource = m.AutoCompleteCustomSource.Cast<string>().ToArray();
            }
        }

        /// <summary>
        /// オートコンプリートの一覧はコピーの後で追加します。
        /// </summary>
        public override ILayoutMenuItem GetLayoutMenuItem()
        {
            var textBox = (IgtToolStripTextBox)base.GetLayoutMenuItem();

            // A null list means none was saved, and then nothing is added.
            if (null != AutoCompleteCustomSource)
            {
                // AddRange appends, so the saved entries land after any entries the new item
                // already holds.
                textBox.AutoCompleteCustomSource.AddRange(AutoCompleteCustomSource);
            }

            return textBox;
        }
        #endregion
    }
}
