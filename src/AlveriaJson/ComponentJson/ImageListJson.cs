using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Imaging;
using System.Linq;
using System.Windows.Forms;
using Alveria.AlveriaControl;
using Alveria.AlveriaControl.AlveriaComponent;
using Alveria.AlveriaControl.AlveriaType.AlveriaImage;
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;

namespace Alveria.AlveriaJson.ComponentJson
{
    /// <summary>
    /// JSON form of an image list. Each image is kept with its key as the Base64 text that EncodeImage
    /// makes of its image, in image-index order.
    /// </summary>
    public class ImageListJson : LayoutComponentJson
    {
        public ImageListJson()
        {
        }

        public ImageListJson(ILayoutComponent ctrl) : base(ctrl)
        {
            IgtImageList imageList = (IgtImageList)ctrl;

            // A placed image list starts Transparent rather than at the control's Empty default,
            // so the colour is always taken as is and Transparent is the value left out.
            TransparentColor = imageList.TransparentColor;

            if (0 < imageList.Images.Count)
            {
                Images = imageList.Images.Values.Select(store => new ImageStoreJson()
                {
                    Key = store.Key,
                    Image = EncodeImage(store.Image)
                }).ToArray();
            }
        }

        protected override ILayoutControl SourceCtrl =>
            IgtImageList.SourceImageList;

        #region Properties

        [DefaultValue(ColorDepth.Depth8Bit)]
        [JsonConverter(typeof(StringEnumConverter))]
        public ColorDepth ColorDepth { get; set; } = ColorDepth.Depth8Bit;

        [DefaultValue(typeof(Size), "16, 16")]
        public Size ImageSize { get; set; } = new Size(16, 16);

        [DefaultValue(typeof(Color), "Transparent")]
        public Color TransparentColor { get; set; } = Color.Transparent;

        [DefaultValue(null)]
        public ImageStoreJson[] Images { get; set; }

        #endregion Properties

        #region Methods

        /// <summary>
        /// The images are added after the base copy, so the size, colour and depth they are stored
        /// with are already the loaded ones.
        /// </summary>
        public override ILayoutControl GetLayoutControl()
        {
            IgtImageList imageList = (IgtImageList)base.GetLayoutControl();
            if (Images != null)
            {
                imageList.Images.AddRange(Images.Select(
                    image => new KeyImageStore(image.Key, DecodeImage(image.Image))).ToArray());
            }
            return imageList;
        }

        #endregion Methods
    }
}
