/*
 * A column header whose image is held in a single IgtImageKeyIndex, shared by ImageIndex and
 * ImageKey. Each setter also writes the matching base property. Marking the header as the first
 * item forces left alignment and blocks later TextAlign changes. Several base members are hidden
 * from the property grid. The header can be cloned onto another image list, or copied into a plain
 * ColumnHeader for preview.
 */
using System;
using System.ComponentModel;
using System.Drawing.Design;
using System.Windows.Forms;
using Alveria.AlveriaControl.AlveriaComponent;
using Alveria.AlveriaControl.AlveriaType.AlveriaImage;

namespace Alveria.AlveriaControl.AlveriaType.AlveriaList.AlveriaColumn
{
    public class IgtColumnHeader : ColumnHeader, ILayout
    {
        /// <summary>
        /// The same object backs both ImageIndex and ImageKey, so setting either one replaces the
        /// value that the other returns.
        /// </summary>
        private IgtImageKeyIndex ImageKeyIndex;
        private Boolean _IsFirstItem;

        [Category("動作"), Description(""), RefreshProperties(RefreshProperties.Repaint)]
        [TypeConverter(typeof(ImageIndexDefaultTypeConverter))]
        [Editor(typeof(ImageIndexDefaultTypeEditor), typeof(UITypeEditor))]
        public IgtImageKeyIndex ImageIndex
        {
            get
            {
                return ImageKeyIndex;
            }
            set
            {
                ImageKeyIndex = value;
                base.ImageIndex = value.Index;
            }
        }
        private Boolean ShouldSerializeImageIndex()
        {
            // The index is written out only when an image index is set, meaning it differs from
            // -1.
            return ImageIndex.Index != -1;
        }
        private void ResetImageIndex()
        {
            // Resetting keeps the current image list but clears the selection.
            ImageIndex = new IgtImageKeyIndex(ImageKeyIndex.ImageList, false);
        }

        [Category("動作"), Description(""), RefreshProperties(RefreshProperties.Repaint)]
        [TypeConverter(typeof(ImageKeyDefaultTypeConverter))]
        [Editor(typeof(ImageKeyDefaultTypeEditor), typeof(UITypeEditor))]
        public IgtImageKeyIndex ImageKey
        {
            get
            {
                return ImageKeyIndex;
            }
            set
            {
                ImageKeyIndex = value;
                base.ImageKey = value.Key;
            }
        }
        private Boolean ShouldSerializeImageKey()
        {
            // The key is written out only when it is non-empty.
            return ImageKeyIndex.Key != "";
        }
        private void ResetImageKey()
        {
            ImageKey = new IgtImageKeyIndex(ImageKey.ImageList, false);
        }

        [Browsable(false)]
        public Boolean IsFirstItem
        {
            get
            {
                return _IsFirstItem;
            }
            set
            {
                _IsFirstItem = value;
                // Setting the flag to false does not restore the earlier alignment; it only lets
                // TextAlign be changed again.
                if (value)
                {
                    base.TextAlign = HorizontalAlignment.Left;
                }
            }
        }

        public new HorizontalAlignment TextAlign
        {
            get
            {
                return base.TextAlign;
            }
            set
            {
                // While this is the first column, assignments are silently ignored, so the
                // alignment stays Left.
                if (!IsFirstItem)
                {
                    base.TextAlign = value;
                }
            }
        }
        /// <summary>
        /// Under Mono the base Text has no default or reset method, so the property copy behind
        /// saving, cloning and preview would skip it; this default lets a set text be copied.
        /// </summary>
        [DefaultValue("")]
        public new string Text
        {
            get
            {
                return base.Text;
            }
            set
            {
                base.Text = value;
            }
        }
        [Browsable(false)]
        public new object Tag { get; set; }
        [Browsable(false)]
        public new int DisplayIndex
        {
            get
            {
                return base.DisplayIndex;
            }
            set
            {
                base.DisplayIndex = value;
            }
        }

        [Browsable(false)]
        public System.Drawing.Image IconImage => null;

        [Browsable(false)]
        public string TypeName => "ColumnHeader";

        public IgtColumnHeader(IgtImageList imageList)
        {
            ImageKeyIndex = new IgtImageKeyIndex(imageList, false);
        }
        /// <summary>
        /// Copies the properties first, then rebinds the image to the target list. An empty key
        /// means the image was chosen by index, so ImageIndex is used; otherwise ImageKey is used.
        /// </summary>
        public IgtColumnHeader CloneColumnHeader(IgtImageList imageList)
        {
            var ret = new IgtColumnHeader(imageList);
            IgtControlUtility.CopyProperties(this, ret);
            var image = ImageKeyIndex.Clone(imageList);
            if (image.Key == "")
            {
                ret.ImageIndex = image;
            }
            else
            {
                ret.ImageKey = image;
            }
            return ret;
        }

        public void InitLayoutParam()
        {
        }

        /// <summary>
        /// Returns a plain ColumnHeader with the same properties. Only the base image member that
        /// matches how the image was chosen is set.
        /// </summary>
        public ColumnHeader CreatePreviewColumnHeader()
        {
            ColumnHeader temp = new ColumnHeader();
            IgtControlUtility.CopyProperties(this, temp);
            if (ImageKeyIndex.Key == "")
            {
                temp.ImageIndex = ImageKeyIndex.Index;
            }
            else
            {
                temp.ImageKey = ImageKeyIndex.Key;
            }
            return temp;
        }

        /// <summary>
        /// Explicitly maps the interface's Name onto the inherited Name property.
        /// </summary>
        string ILayout.Name { get => Name; set => Name = value; }
    }
}
