/*
 * JSON form of a button-like control's settings. The constructor that takes a control reads its
 * image and flat appearance, and GetLayoutControl rebuilds the control through the base class and
 * then writes those two back. The image is stored as a string made by LayoutJson.EncodeImage and
 * turned back with DecodeImage. FlatButtonAppearanceJson holds the flat style's border size and
 * colors, and it is filled only when they differ from their defaults.
 */
using Alveria.AlveriaControl;
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace Alveria.AlveriaJson.CommonControlJson.SubControlJson
{
    public abstract class ButtonBaseJson : ControlJson
    {
        [DefaultValue(false)]
        public bool AutoEllipsis { get; set; }

        /// <summary>
        /// StringEnumConverter writes the enum by name, such as "Flat", rather than as a number.
        /// </summary>
        [JsonConverter(typeof(StringEnumConverter))]
        [DefaultValue(FlatStyle.Standard)]
        public FlatStyle FlatStyle { get; set; } = FlatStyle.Standard;

        [DefaultValue(null)]
        public FlatButtonAppearanceJson FlatAppearance { get; set; }

        [DefaultValue(null)]
        public string Image { get; set; }

        [JsonConverter(typeof(StringEnumConverter))]
        [DefaultValue(ContentAlignment.MiddleCenter)]
        public ContentAlignment ImageAlign { get; set; } = ContentAlignment.MiddleCenter;

        [JsonConverter(typeof(StringEnumConverter))]
        [DefaultValue(TextImageRelation.Overlay)]
        public TextImageRelation TextImageRelation { get; set; }

        [JsonConverter(typeof(StringEnumConverter))]
        [DefaultValue(ContentAlignment.MiddleCenter)]
        public virtual ContentAlignment TextAlign { get; set; } = ContentAlignment.MiddleCenter;

        [DefaultValue(true)]
        public bool UseMnemonic { get; set; } = true;

        [DefaultValue(false)]
        public bool UseVisualStyleBackColor { get; set; }

        /// <summary>
        /// Used when the JSON is read back. Properties keep their initial defaults until the reader
        /// sets them.
        /// </summary>
        public ButtonBaseJson()
            : base()
        {

        }

        public ButtonBaseJson(ILayoutControl ctrl)
            : base(ctrl)
        {
            // The cast requires ctrl to derive from ButtonBase, and any other control throws
            // InvalidCastException.
            var c = (ButtonBase)ctrl;

            this.Image = LayoutJson.EncodeImage(c.Image);

            // FlatAppearance stays null unless a value differs from its default, which matches its
            // DefaultValue(null).
            if (FlatButtonAppearanceJson.CheckPropertyChanged(c.FlatAppearance))
            {
                this.FlatAppearance
                        = new FlatButtonAppearanceJson();
                IgtControlUtility.CopyProperties(c.FlatAppearance, this.FlatAppearance);
            }
        }

        public override ILayoutControl GetLayoutControl(ILayoutComponent[] components)
        {
            // The base call creates the control, and this override adds the image and flat
            // appearance to it.
            var layoutCtrl = base.GetLayoutControl(components);
            var c = (ButtonBase)layoutCtrl;

            c.Image = LayoutJson.DecodeImage(this.Image);

            // When null, the new control keeps its own default flat appearance.
            if (this.FlatAppearance != null)
            {
                IgtControlUtility.CopyProperties(this.FlatAppearance, c.FlatAppearance);
            }

            return layoutCtrl;
        }
    }

    public class FlatButtonAppearanceJson
    {
        [DefaultValue(1)]
        public int BorderSize { get; set; } = 1;

        [DefaultValue(typeof(Color), "")]
        public Color BorderColor { get; set; } = Color.Empty;

        [DefaultValue(typeof(Color), "")]
        public Color CheckedBackColor { get; set; } = Color.Empty;

        [DefaultValue(typeof(Color), "")]
        public Color MouseDownBackColor { get; set; } = Color.Empty;

        [DefaultValue(typeof(Color), "")]
        public Color MouseOverBackColor { get; set; } = Color.Empty;

        public FlatButtonAppearanceJson()
        {

        }

        /// <summary>
        /// Returns true when any of the five values differs from 1 or Color.Empty. For example,
        /// BorderSize 2 or any set color counts.
        /// </summary>
        public static bool CheckPropertyChanged(FlatButtonAppearance flat)
        {
            return flat.BorderSize != 1
                        || flat.BorderColor != Color.Empty
                        || flat.CheckedBackColor != Color.Empty
                        || flat.MouseDownBackColor != Color.Empty
                        || flat.MouseOverBackColor != Color.Empty;
        }
    }
}
