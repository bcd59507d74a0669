/*
 * Captures a masked text box's own settings in serializable form on top of TextBoxBaseJson. Each
 * property's initializer sets the same value its DefaultValue attribute names, and
 * StringEnumConverter writes the enum properties as names rather than numbers.
 */
using System.ComponentModel;
using System.Windows.Forms;
using Alveria.AlveriaControl;
using Alveria.AlveriaControl.AlveriaCommonControl;
using Alveria.AlveriaJson.CommonControlJson.SubControlJson;
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;

namespace Alveria.AlveriaJson.CommonControlJson
{
    public class MaskedTextBoxJson : TextBoxBaseJson
    {
        public MaskedTextBoxJson()
        {
        }

        /// <summary>
        /// Hands the live control to TextBoxBaseJson; no mask-specific copying happens in this
        /// constructor.
        /// </summary>
        public MaskedTextBoxJson(
            ILayoutControl ctrl)
            : base(ctrl)
        {
            // none
        }

        protected override ILayoutControl SourceCtrl =>
            IgtMaskedTextBox.SourceMaskedTextBox;

        /// <summary>
        /// MaskFormat.IncludeLiterals is not the enum's zero value, so the initializer is needed to
        /// make the starting value agree with the attribute.
        /// </summary>
        [DefaultValue(MaskFormat.IncludeLiterals)]
        [JsonConverter(typeof (StringEnumConverter))]
        public MaskFormat CutCopyMaskFormat { get; set; } = MaskFormat.IncludeLiterals;

        [DefaultValue(false)]
        public bool AsciiOnly { get; set; }

        [DefaultValue(false)]
        public bool BeepOnError { get; set; }

        [DefaultValue("")]
        public string Mask { get; set; } = "";

        [DefaultValue(false)]
        public bool HidePromptOnLeave { get; set; }

        [DefaultValue(InsertKeyMode.Default)]
        [JsonConverter(typeof (StringEnumConverter))]
        public InsertKeyMode InsertKeyMode { get; set; } = InsertKeyMode.Default;

        [DefaultValue(true)]
        public bool ResetOnSpace { get; set; } = true;

        /// <summary>
        /// '\x0000' is the null character and means no password character; it is also char's
        /// default value, so no initializer is given.
        /// </summary>
        [DefaultValue('\x0000')]
        public char PasswordChar { get; set; }

        [DefaultValue('_')]
        public char PromptChar { get; set; } = '_';

        [DefaultValue(false)]
        public bool UseSystemPasswordChar { get; set; }

        [DefaultValue(HorizontalAlignment.Left)]
        [JsonConverter(typeof (StringEnumConverter))]
        public HorizontalAlignment TextAlign { get; set; } = HorizontalAlignment.Left;
    }
}
