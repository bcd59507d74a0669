/*
 * Adds a text box's autocomplete list and text-entry settings to the serializable form from
 * TextBoxBaseJson. The live-control constructor copies the control's custom autocomplete strings
 * into a plain string array. After the base class has built the control, GetLayoutControl adds
 * those strings back into the control's collection.
 */
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;
using Alveria.AlveriaControl;
using Alveria.AlveriaControl.AlveriaCommonControl;
using Alveria.AlveriaJson.CommonControlJson.SubControlJson;
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;

namespace Alveria.AlveriaJson.CommonControlJson
{
    public class TextBoxJson : TextBoxBaseJson
    {
        public TextBoxJson()
        {
        }

        public TextBoxJson(
            ILayoutControl ctrl)
            : base(ctrl)
        {
            IgtTextBox igtCtrl = (IgtTextBox) ctrl;

            // An empty collection is skipped, which leaves the array null rather than empty.
            if (0 < igtCtrl.AutoCompleteCustomSource.Count)
            {
                AutoCompleteCustomSource = igtCtrl.AutoCompleteCustomSource.Cast<string>().ToArray();
            }
        }

        protected override ILayoutControl SourceCtrl =>
            IgtTextBox.SourceTextBox;

        /// <summary>
        /// Has no DefaultValue; null stands for no custom strings, and GetLayoutControl checks for
        /// it.
        /// </summary>
        public string[] AutoCompleteCustomSource { get; set; }

        [DefaultValue(AutoCompleteMode.None)]
        [JsonConverter(typeof (StringEnumConverter))]
        public AutoCompleteMode AutoCompleteMode { get; set; } = AutoCompleteMode.None;

        [DefaultValue(AutoCompleteSource.None)]
        [JsonConverter(typeof (StringEnumConverter))]
        public AutoCompleteSource AutoCompleteSource { get; set; } = AutoCompleteSource.None;

        [DefaultValue(CharacterCasing.Normal)]
        [JsonConverter(typeof (StringEnumConverter))]
        public CharacterCasing CharacterCasing { get; set; } = CharacterCasing.Normal;

        /// <summary>
        /// '\x0000' means no password character; it is also char's default value, so no initializer
        /// is given.
        /// </summary>
        [DefaultValue('\x0000')]
        public char PasswordChar { get; set; }

        [DefaultValue(false)]
        public bool UseSystemPasswordChar { get; set; }

        [DefaultValue(ScrollBars.None)]
        [JsonConverter(typeof (StringEnumConverter))]
        public ScrollBars ScrollBars { get; set; } = ScrollBars.None;

        [DefaultValue(HorizontalAlignment.Left)]
        [JsonConverter(typeof (StringEnumConverter))]
        public HorizontalAlignment TextAlign { get; set; } = HorizontalAlignment.Left;

        public override ILayoutControl GetLayoutControl(ILayoutComponent[] components)
        {
            IgtTextBox ctrl = (IgtTextBox) base.GetLayoutControl(components);

            if (AutoCompleteCustomSource != null)
            {
                // AddRange appends to whatever the control's collection already holds, so an array
                // of two strings adds two entries.
                ctrl.AutoCompleteCustomSource.AddRange(AutoCompleteCustomSource);
            }

            return ctrl;
        }
    }
}
