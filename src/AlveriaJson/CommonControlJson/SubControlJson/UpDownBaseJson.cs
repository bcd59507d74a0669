/*
 * Adds up-down settings such as arrow-key handling, border, read-only state and the two alignments
 * to the container JSON model. Both constructors only pass through to ContainerControlJson.
 */
using Alveria.AlveriaControl;
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;
using System.ComponentModel;
using System.Windows.Forms;

namespace Alveria.AlveriaJson.CommonControlJson.SubControlJson
{
    public abstract class UpDownBaseJson : ContainerControlJson
    {
        [DefaultValue(true)]
        public bool InterceptArrowKeys { get; set; } = true;

        [JsonConverter(typeof(StringEnumConverter))]
        [DefaultValue(BorderStyle.Fixed3D)]
        public BorderStyle BorderStyle { get; set; } = BorderStyle.Fixed3D;

        [DefaultValue(false)]
        public bool ReadOnly { get; set; }

        [JsonConverter(typeof(StringEnumConverter))]
        [DefaultValue(LeftRightAlignment.Right)]
        public LeftRightAlignment UpDownAlign { get; set; } = LeftRightAlignment.Right;

        [JsonConverter(typeof(StringEnumConverter))]
        [DefaultValue(HorizontalAlignment.Left)]
        public HorizontalAlignment TextAlign { get; set; }

        public UpDownBaseJson()
            : base()
        {

        }

        public UpDownBaseJson(ILayoutControl ctrl)
            : base(ctrl)
        {

        }
    }
}
