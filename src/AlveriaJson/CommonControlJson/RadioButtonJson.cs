/*
 * Serializes a radio button's settings on top of ButtonBaseJson, overriding two inherited
 * properties so their starting values and defaults suit a radio button.
 */
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Alveria.AlveriaControl;
using Alveria.AlveriaControl.AlveriaCommonControl;
using Alveria.AlveriaJson.CommonControlJson.SubControlJson;
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;

namespace Alveria.AlveriaJson.CommonControlJson
{
    public class RadioButtonJson : ButtonBaseJson
    {
        public RadioButtonJson()
        {
        }

        public RadioButtonJson(
            ILayoutControl ctrl)
            : base(ctrl)
        {
        }

        protected override ILayoutControl SourceCtrl =>
            IgtRadioButton.SourceRadioButton;

        /// <summary>
        /// Overridden so a radio button starts with TabStop false and records false as its default.
        /// </summary>
        [DefaultValue(false)]
        public override bool TabStop { get; set; } = false;

        [DefaultValue(true)]
        public bool AutoCheck { get; set; } = true;

        [DefaultValue(ContentAlignment.MiddleLeft)]
        [JsonConverter(typeof (StringEnumConverter))]
        public ContentAlignment CheckAlign { get; set; } = ContentAlignment.MiddleLeft;

        /// <summary>
        /// TextAlign is overridden with MiddleLeft as both the initializer and the DefaultValue,
        /// the same alignment CheckAlign uses.
        /// </summary>
        [DefaultValue(ContentAlignment.MiddleLeft)]
        [JsonConverter(typeof (StringEnumConverter))]
        public override ContentAlignment TextAlign { get; set; } = ContentAlignment.MiddleLeft;

        /// <summary>
        /// No initializer is needed: Appearance.Normal is the enum's zero value, which the property
        /// already holds.
        /// </summary>
        [DefaultValue(Appearance.Normal)]
        [JsonConverter(typeof (StringEnumConverter))]
        public Appearance Appearance { get; set; }

        [DefaultValue(false)]
        public bool Checked { get; set; } = false;
    }
}
