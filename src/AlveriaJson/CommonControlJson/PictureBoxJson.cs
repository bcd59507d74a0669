/*
 * Converts a picture box to and from serializable form, storing its images as strings made by
 * EncodeImage and turning them back into Image objects with DecodeImage. The constructor encodes
 * the error and initial images only when CheckPropertyChanged reports them changed, but always
 * encodes the main image. GetLayoutControl lets the base class build the control first and then
 * applies the decoded images on top.
 */
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Alveria.AlveriaControl;
using Alveria.AlveriaControl.AlveriaCommonControl;
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;

namespace Alveria.AlveriaJson.CommonControlJson
{
    public class PictureBoxJson : ControlJson
    {
        public PictureBoxJson()
        {
        }

        public PictureBoxJson(
            ILayoutControl ctrl)
            : base(ctrl)
        {
            IgtPictureBox igtCtrl = (IgtPictureBox) ctrl;

            if (IgtControlUtility.CheckPropertyChanged(igtCtrl, nameof(ErrorImage)))
            {
                ErrorImage = EncodeImage(igtCtrl.ErrorImage);
            }

            if (IgtControlUtility.CheckPropertyChanged(igtCtrl, nameof(InitialImage)))
            {
                InitialImage = EncodeImage(igtCtrl.InitialImage);
            }

            // Unlike the two images above, this one is encoded with no changed check.
            Image = EncodeImage(igtCtrl.Image);
        }

        protected override ILayoutControl SourceCtrl =>
            IgtPictureBox.SourcePictureBox;

        // プロパティ//

        [DefaultValue(PictureBoxSizeMode.Normal)]
        [JsonConverter(typeof (StringEnumConverter))]
        public PictureBoxSizeMode SizeMode { get; set; } = PictureBoxSizeMode.Normal;

        [DefaultValue("")]
        public string ErrorImage { get; set; } = "";

        [DefaultValue("")]
        public string ImageLocation { get; set; } = "";

        [DefaultValue("")]
        public string InitialImage { get; set; } = "";

        [DefaultValue(false)]
        public bool WaitOnLoad { get; set; } = false;

        /// <summary>
        /// BorderStyle has no StringEnumConverter, unlike the other enum properties here, so
        /// Json.NET writes it as a number.
        /// </summary>
        [DefaultValue(BorderStyle.None)]
        public BorderStyle BorderStyle { get; set; } = BorderStyle.None;

        [DefaultValue(null)]
        public string Image { get; set; } = null;

        public override ILayoutControl GetLayoutControl(ILayoutComponent[] components)
        {
            IgtPictureBox ctrl = (IgtPictureBox) base.GetLayoutControl(components);

            // error image
            Image errorImage = DecodeImage(ErrorImage);
            // A null decode leaves the control's existing error image in place, and the same holds
            // for the initial image; Image, by contrast, is assigned even when its decode gives
            // null.
            if (errorImage != null)
            {
                ctrl.ErrorImage = errorImage;
            }

            // initial image
            Image initialImage = DecodeImage(InitialImage);
            if (initialImage != null)
            {
                ctrl.InitialImage = initialImage;
            }

            // image
            ctrl.Image = DecodeImage(Image);

            return ctrl;
        }
    }
}
