/*
 * Holds a button's settings as an object Json.NET can serialize, adding only DialogResult to what
 * ButtonBaseJson carries, with that enum written by name through StringEnumConverter.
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
    public class ButtonJson : ButtonBaseJson
    {
        /// <summary>
        /// Json.NET can use this public parameterless constructor when it creates the object while
        /// reading JSON.
        /// </summary>
        public ButtonJson()
        {
        }

        public ButtonJson(
            ILayoutControl ctrl)
            : base(ctrl)
        {
        }

        protected override ILayoutControl SourceCtrl =>
            IgtButton.SourceButton;

        [DefaultValue(DialogResult.None)]
        [JsonConverter(typeof (StringEnumConverter))]
        public DialogResult DialogResult { get; set; }
    }
}
