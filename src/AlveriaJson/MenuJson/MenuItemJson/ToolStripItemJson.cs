/*
 * Base for every tool strip item entry, holding the settings all items share. The converting
 * constructor reads a live item into these properties. GetLayoutMenuItem goes the other way,
 * creating a new item from the subclass's SourceMenuItem template and writing the properties onto
 * it. Images travel as strings through EncodeImage and DecodeImage. Subclasses add their own
 * properties, and those holding collections override GetLayoutMenuItem and call this version
 * first.
 */
using Alveria.AlveriaControl;
using Alveria.AlveriaControl.AlveriaType.AlveriaMenuItem;
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace Alveria.AlveriaJson.MenuJson.MenuItemJson
{
    public abstract class ToolStripItemJson : LayoutJson
    {
        // ・AutoToolTip
        // ・Alignment
        // ・AutoSize
        // ・BackColor
        // ・BackgroundImage
        // ・BackgroundImageLayout
        // ・DisplayStyle
        // ・Enabled
        // ・Font
        // ・ForeColor
        // ・Image
        // ・ImageAlign
        // ・ImageScaling
        // ・ImageTransparentColor
        // ・RightToLeft
        // ・RightToLeftAutoMirrorImage
        // ・Size
        // ・Text
        // ・TextAlign
        // ・TextDirection
        // ・ToolTipText
        // ・Visible

        #region プロパティ

        [DefaultValue(false)]
        public virtual bool AutoToolTip { get; set; }
        /// <summary>
        /// StringEnumConverter makes Json.NET write the enum member's name rather than its number.
        /// </summary>
        [JsonConverter(typeof(StringEnumConverter))]
        [DefaultValue(System.Windows.Forms.ToolStripItemAlignment.Left)]
        public System.Windows.Forms.ToolStripItemAlignment Alignment { get; set; }
        [DefaultValue(true)]
        public bool AutoSize { get; set; } = true;
        [DefaultValue(typeof(Color), "")]
        public Color BackColor { get; set; } = Color.Empty;
        [DefaultValue("")]
        public string BackgroundImage { get; set; } = "";
        [JsonConverter(typeof(StringEnumConverter))]
        [DefaultValue(System.Windows.Forms.ImageLayout.Tile)]
        public System.Windows.Forms.ImageLayout BackgroundImageLayout { get; set; } = System.Windows.Forms.ImageLayout.Tile;
        [JsonConverter(typeof(StringEnumConverter))]
        [DefaultValue(System.Windows.Forms.ToolStripItemDisplayStyle.ImageAndText)]
        public System.Windows.Forms.ToolStripItemDisplayStyle DisplayStyle { get; set; } = System.Windows.Forms.ToolStripItemDisplayStyle.ImageAndText;
        [DefaultValue(true)]
        public bool Enabled { get; set; } = true;
        [DefaultValue(null)]
        public Font Font { get; set; }
        [DefaultValue(typeof(Color), "")]
        public Color ForeColor { get; set; } = Color.Empty;
        /// <summary>
        /// Image starts as null, unlike BackgroundImage, which starts as an empty string.
        /// </summary>
        [DefaultValue(null)]
        public string Image { get; set; }
        [JsonConverter(typeof(StringEnumConverter))]
        [DefaultValue(typeof(ContentAlignment), "MiddleCenter")]
        public ContentAlignment ImageAlign { get; set; } = System.Drawing.ContentAlignment.MiddleCenter;
        [JsonConverter(typeof(StringEnumConverter))]
        [DefaultValue(typeof(ToolStripItemImageScaling), "None")]
        public ToolStripItemImageScaling ImageScaling { get; set; } = System.Windows.Forms.ToolStripItemImageScaling.None;
        [DefaultValue(typeof(Color), "")]
        public Color ImageTransparentColor { get; set; } = Color.Empty;
        [DefaultValue(RightToLeft.Inherit)]
        public RightToLeft RightToLeft { get; set; } = System.Windows.Forms.RightToLeft.Inherit;
        [DefaultValue(false)]
        public bool RightToLeftAutoMirrorImage { get; set; }
        /// <summary>
        /// The DefaultValue string "0, 0" describes the same empty size as the initializer.
        /// </summary>
        [DefaultValue(typeof(Size), "0, 0")]
        public Size Size { get; set; } = new Size(0, 0);
        [DefaultValue("")]
        public string Text { get; set; } = "";
        [JsonConverter(typeof(StringEnumConverter))]
        [DefaultValue(typeof(ContentAlignment), "MiddleCenter")]
        public ContentAlignment TextAlign { get; set; } = System.Drawing.ContentAlignment.MiddleCenter;
        [JsonConverter(typeof(StringEnumConverter))]
        [DefaultValue(ToolStripTextDirection.Inherit)]
        public ToolStripTextDirection TextDirection { get; set; } = System.Windows.Forms.ToolStripTextDirection.Inherit;
        [DefaultValue("")]
        public string ToolTipText { get; set; } = "";
        [DefaultValue(true)]
        public bool Visible { get; set; } = true;

        #region 継承

        /// <summary>
        /// Items have no control template here; GetLayoutMenuItem creates them from SourceMenuItem
        /// instead.
        /// </summary>
        protected override ILayoutControl SourceCtrl => null;
        /// <summary>
        /// Each concrete subclass supplies the template from which GetLayoutMenuItem creates new
        /// items of its own type.
        /// </summary>
        protected abstract ILayoutMenuItem SourceMenuItem { get; }
        #endregion

        #endregion

        #region 構築

        public ToolStripItemJson() { }

        public ToolStripItemJson(ILayoutMenuItem layMenuItem)
        {
            // The item must be a ToolStripItem; otherwise the cast throws InvalidCastException.
            var menuItem = (ToolStripItem)layMenuItem;
            // After the bulk copy, Name and Size are assigned directly, and both images are
            // replaced with their encoded string form.
            IgtControlUtility.CopyProperties(menuItem, this);

            Name = menuItem.Name;
            Size = menuItem.Size;

            BackgroundImage = EncodeImage(menuItem.BackgroundImage);
            Image = EncodeImage(menuItem.Image);
        }
        #endregion

        #region 内部関数

        /// <summary>
        /// Virtual so that subclasses can add collections after this method has created the item
        /// and copied the shared settings.
        /// </summary>
        public virtual ILayoutMenuItem GetLayoutMenuItem()
        {
            // The new item is created from the subclass's template on each call.
            var item = (ToolStripItem)SourceMenuItem.CreateLayoutMenuItem();

            IgtControlUtility.CopyProperties(this, item);
            item.Name = Name;
            item.Size = Size;

            // DecodeImage turns the stored strings back into images for the new item.
            item.BackgroundImage = DecodeImage(BackgroundImage);
            item.Image = DecodeImage(Image);

            return (ILayoutMenuItem)item;
        }
        #endregion
    }
}
