/*
 * Saves a message box component's buttons, caption, default button, icon and reading-order flags
 * as JSON, with every enum written by its name. The capturing constructor adds nothing beyond the
 * base constructor.
 */
using System.ComponentModel;
using System.Windows.Forms;
using Alveria.AlveriaControl;
using Alveria.AlveriaControl.AlveriaDialog;
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;

namespace Alveria.AlveriaJson.DialogJson
{
    /// <summary>
    /// メッセージボックスのJSON。Text は ControlJson のものを使います。
    /// </summary>
    public class MessageBoxJson : LayoutComponentJson
    {
        public MessageBoxJson()
        {
        }

        public MessageBoxJson(ILayoutComponent ctrl) : base(ctrl)
        {
        }

        protected override ILayoutControl SourceCtrl =>
            IgtMessageBox.SourceMessageBox;

        /// <summary>
        /// Buttons starts at OK, so a file that leaves it out gives a box with a single button.
        /// </summary>
        [DefaultValue(MessageBoxButtons.OK)]
        [JsonConverter(typeof(StringEnumConverter))]
        public MessageBoxButtons Buttons { get; set; } = MessageBoxButtons.OK;

        [DefaultValue("")]
        public string Caption { get; set; } = "";

        /// <summary>
        /// DefaultButton starts at Button1, written as "Button1", which matches its declared
        /// default.
        /// </summary>
        [DefaultValue(MessageBoxDefaultButton.Button1)]
        [JsonConverter(typeof(StringEnumConverter))]
        public MessageBoxDefaultButton DefaultButton { get; set; } = MessageBoxDefaultButton.Button1;

        [DefaultValue(false)]
        public bool DisplayHelpButton { get; set; }

        /// <summary>
        /// The icon is stored by its IgtMessageBoxIcon name and starts at None.
        /// </summary>
        [DefaultValue(IgtMessageBoxIcon.None)]
        [JsonConverter(typeof(StringEnumConverter))]
        public IgtMessageBoxIcon Icon { get; set; } = IgtMessageBoxIcon.None;

        [DefaultValue(false)]
        public bool RightAlign { get; set; }

        [DefaultValue(false)]
        public bool RtlReading { get; set; }
    }
}
