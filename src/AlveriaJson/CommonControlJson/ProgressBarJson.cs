/*
 * Records a progress bar's range, value, style and marquee speed in a serializable ControlJson
 * subtype; the live-control constructor adds nothing beyond the base class.
 */
using System.ComponentModel;
using System.Windows.Forms;
using Alveria.AlveriaControl;
using Alveria.AlveriaControl.AlveriaCommonControl;
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;

namespace Alveria.AlveriaJson.CommonControlJson
{
    public class ProgressBarJson : ControlJson
    {
        public ProgressBarJson()
        {
        }

        public ProgressBarJson(
            ILayoutControl ctrl)
            : base(ctrl)
        {
            // none
        }

        protected override ILayoutControl SourceCtrl =>
            IgtProgressBar.SourceProgressBar;

        [DefaultValue(100)]
        public int MarqueeAnimationSpeed { get; set; } = 100;

        [DefaultValue(0)]
        public int Minimum { get; set; } = 0;

        [DefaultValue(100)]
        public int Maximum { get; set; } = 100;

        /// <summary>
        /// Style is written by name through StringEnumConverter; with the defaults, Value 0 sits at
        /// Minimum 0 of a 0 to 100 range.
        /// </summary>
        [DefaultValue(ProgressBarStyle.Blocks)]
        [JsonConverter(typeof (StringEnumConverter))]
        public ProgressBarStyle Style { get; set; } = ProgressBarStyle.Blocks;

        [DefaultValue(0)]
        public int Value { get; set; } = 0;

        [DefaultValue(false)]
        public bool RightToLeftLayout { get; set; } = false;
    }
}
