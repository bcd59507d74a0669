/*
 * Serializes a rich text box's settings on top of TextBoxBaseJson, overriding two inherited
 * properties with starting values suited to this control.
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
    public class RichTextBoxJson : TextBoxBaseJson
    {
        public RichTextBoxJson()
        {
        }

        public RichTextBoxJson
            (ILayoutControl ctrl)
            : base(ctrl)
        {
            // none
        }


        protected override ILayoutControl SourceCtrl =>
            IgtRichTextBox.SourceRichTextBox;

        [DefaultValue(true)]
        public bool DetectUrls { get; set; } = true;

        /// <summary>
        /// A ZoomFactor of 1f means text at its normal, unscaled size.
        /// </summary>
        [DefaultValue(1f)]
        public float ZoomFactor { get; set; } = 1f;

        [DefaultValue(false)]
        public bool EnableAutoDragDrop { get; set; }

        [DefaultValue(0)]
        public int RightMargin { get; set; } = 0;

        [DefaultValue(RichTextBoxScrollBars.Both)]
        [JsonConverter(typeof (StringEnumConverter))]
        public RichTextBoxScrollBars ScrollBars { get; set; } = RichTextBoxScrollBars.Both;

        /// <summary>
        /// 2147483647 is int.MaxValue, so by default the length is limited only by the int range.
        /// </summary>
        [DefaultValue(2147483647)]
        public override int MaxLength { get; set; } = 2147483647;

        /// <summary>
        /// Multiline is overridden to start true, which goes with ScrollBars defaulting to Both.
        /// </summary>
        [DefaultValue(true)]
        public override bool Multiline { get; set; } = true;
    }
}
