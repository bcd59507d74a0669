/*
 * Root of the snapshot hierarchy, and defines the two directions of conversion. Capture copies a
 * live control's properties into the snapshot through IgtControlUtility.CopyProperties. Rebuild
 * asks the subclass's SourceCtrl prototype to create a fresh control and copies the snapshot back
 * onto it. Also provides the Base64 helpers that subclasses use for images.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Imaging;
using Alveria.AlveriaControl;

namespace Alveria.AlveriaJson
{
    public abstract class LayoutJson
    {
        /// <summary>
        /// Prototype used by GetLayoutControl to create a new control of the right kind; each
        /// concrete snapshot supplies its own.
        /// </summary>
        protected abstract ILayoutControl SourceCtrl { get; }

        public LayoutJson() { }

        /// <summary>
        /// Name is assigned explicitly after the general copy, so the snapshot always carries the
        /// control's name.
        /// </summary>
        public LayoutJson(ILayoutControl ctrl)
        {
            IgtControlUtility.CopyProperties(ctrl, this);
            this.Name = ctrl.Name;
        }

        [DefaultValue("")]
        public String Name { get; set; } = "";

        public virtual ILayoutControl GetLayoutControl()
        {
            ILayoutControl ctrl = this.SourceCtrl.CreateLayoutControl();
            IgtControlUtility.CopyProperties(this, ctrl);
            return ctrl;
        }

        protected static String EncodeImage(Image img)
        {
            if (img != null)
            {
                ImageConverter ic = new ImageConverter();
                Byte[] byteImg = (Byte[])ic.ConvertTo(img, typeof(Byte[]));
                return Convert.ToBase64String(byteImg);
            }
            return null;
        }

        /// <summary>
        /// Only malformed Base64 (a FormatException) is turned into null; errors that
        /// ImageConverter raises for bytes that are not an image propagate to the caller.
        /// </summary>
        protected static Image DecodeImage(String str)
        {
            if (!String.IsNullOrEmpty(str))
            {
                try
                {
                    Byte[] byteImg = Convert.FromBase64String(str);
                    ImageConverter ic = new ImageConverter();
                    return (Image)ic.ConvertFrom(byteImg);
                }
                catch (FormatException)
                {
                }
            }
            return null;
        }
    }
}
