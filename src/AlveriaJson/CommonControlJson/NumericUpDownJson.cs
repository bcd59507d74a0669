/*
 * Keeps a numeric up-down control's range, step, value and display settings in serializable form,
 * layered on UpDownBaseJson.
 */
using System.ComponentModel;
using Alveria.AlveriaControl;
using Alveria.AlveriaControl.AlveriaCommonControl;
using Alveria.AlveriaJson.CommonControlJson.SubControlJson;

namespace Alveria.AlveriaJson.CommonControlJson
{
    public class NumericUpDownJson : UpDownBaseJson
    {
        public NumericUpDownJson()
        {
        }

        public NumericUpDownJson(
            ILayoutControl ctrl)
            : base(ctrl)
        {
            // none
        }

        protected override ILayoutControl SourceCtrl =>
            IgtNumericUpDown.SourceNumericUpDown;

        /// <summary>
        /// decimal is not a valid attribute argument type, so each decimal default is given as
        /// typeof(decimal) plus a string that is converted when the attribute is read; "1" here
        /// matches the initializer.
        /// </summary>
        [DefaultValue(typeof (decimal), "1")]
        public decimal Increment { get; set; } = 1;

        [DefaultValue(0)]
        public int DecimalPlaces { get; set; } = 0;

        [DefaultValue(typeof (decimal), "100")]
        public decimal Maximum { get; set; } = 100;

        [DefaultValue(typeof (decimal), "0")]
        public decimal Minimum { get; set; } = 0;

        [DefaultValue(typeof (decimal), "0")]
        public decimal Value { get; set; } = 0;

        [DefaultValue(false)]
        public bool ThousandsSeparator { get; set; } = false;

        [DefaultValue(false)]
        public bool Hexadecimal { get; set; } = false;
    }
}
