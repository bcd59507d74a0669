/*
 * Captures and rebuilds the main form. When capturing, the base constructors copy the common
 * properties, the names of the form's direct layout children are recorded, and the icon's file
 * path is kept when it is not empty. Rebuilding does not use the prototype path that other control
 * snapshots use: it constructs a new IgtForm directly, copies properties onto it, loads the icon
 * from disk when the file exists, and links the menu, tooltip and background image itself. The
 * child names in Controls are used by the caller to attach the rebuilt children.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using Alveria.AlveriaControl;
using Alveria.AlveriaControl.AlveriaType.AlveriaImage;
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;

namespace Alveria.AlveriaJson
{
    public class FormJson : ControlJson
    {
        public FormJson()
        {
        }

        public FormJson(ILayoutControl ctrl) : base(ctrl)
        {
            this.SetControls((Control)ctrl);

            // Assumes ctrl is an IgtForm whose Icon is not null; an empty IconPath leaves Icon
            // null, meaning no custom icon.
            String icon = ((IgtForm)ctrl).Icon.IconPath;
            if (0 < icon.Length)
            {
                this.Icon = icon;
            }
        }

        #region Properties

        [DefaultValue(true)]
        public Boolean ControlBox { get; set; } = true;

        [DefaultValue(FormBorderStyle.Sizable)]
        [JsonConverter(typeof(StringEnumConverter))]
        public FormBorderStyle FormBorderStyle { get; set; } = FormBorderStyle.Sizable;

        [DefaultValue(false)]
        public Boolean HelpButton { get; set; } = false;

        [DefaultValue(null)]
        public String Icon { get; set; } = null;

        [DefaultValue(true)]
        public Boolean MaximizeBox { get; set; } = true;

        [DefaultValue(true)]
        public Boolean MinimizeBox { get; set; } = true;

        [DefaultValue(1d)]
        public Double Opacity { get; set; } = 1;

        [DefaultValue(false)]
        public Boolean TopMost { get; set; } = false;

        [DefaultValue(typeof(Size), "0, 0")]
        public Size AutoScrollMargin { get; set; } = new Size();

        [DefaultValue(typeof(Size), "0, 0")]
        public Size AutoScrollMinSize { get; set; } = new Size();

        [DefaultValue(typeof(Color), "")]
        public Color TransparencyKey { get; set; } = Color.Empty;

        [DefaultValue(FormStartPosition.WindowsDefaultLocation)]
        [JsonConverter(typeof(StringEnumConverter))]
        public FormStartPosition StartPosition { get; set; } = FormStartPosition.WindowsDefaultLocation;

        [DefaultValue(FormWindowState.Normal)]
        [JsonConverter(typeof(StringEnumConverter))]
        public FormWindowState WindowState { get; set; } = FormWindowState.Normal;

        [DefaultValue(true)]
        public Boolean ShowIcon { get; set; } = true;

        [DefaultValue(true)]
        public Boolean ShowInTaskbar { get; set; } = true;

        [DefaultValue(false)]
        public Boolean RightToLeftLayout { get; set; } = false;

        #endregion Properties

        #region Methods

        /// <summary>
        /// Does not call the base method, because that path calls CreateLayoutControl on
        /// SourceCtrl, which is null here and would throw. That is why the menu, tooltip and
        /// background-image links from ControlJson are repeated below.
        /// </summary>
        public override ILayoutControl GetLayoutControl(ILayoutComponent[] components)
        {
            IgtForm form = new IgtForm();
            IgtControlUtility.CopyProperties(this, form);
            // The icon is loaded only from a path that exists at rebuild time; any exception while
            // loading is swallowed, and the form keeps whatever icon it already had.
            if (!String.IsNullOrEmpty(this.Icon) && File.Exists(this.Icon))
            {
                try
                {
                    form.Icon = new IconData(this.Icon);
                }
                catch
                {
                }
            }
            form.LayoutContextMenuStrip = GetContextMenuStrip(components, this.ContextMenuStrip);
            form.LayoutToolTip = GetToolTip(components, this.ToolTip);
            form.BackgroundImage = DecodeImage(this.BackgroundImage);
            return form;
        }

        /// <summary>
        /// Null because the form is created directly in GetLayoutControl; nothing should call the
        /// prototype-based creation path for this type.
        /// </summary>
        protected override ILayoutControl SourceCtrl { get { return null; } }

        #endregion Methods
    }
}
