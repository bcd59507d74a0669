using System;
using System.ComponentModel;
using System.IO;
using System.Windows.Forms;
using Alveria.AlveriaControl;
using Alveria.AlveriaControl.AlveriaComponent;
using Alveria.AlveriaControl.AlveriaType.AlveriaImage;
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;

namespace Alveria.AlveriaJson.ComponentJson
{
    /// <summary>
    /// JSON form of a notify icon. Text, Visible and the context menu name come from ControlJson;
    /// the icon is kept as its file path, as FormJson keeps the form's.
    /// </summary>
    public class NotifyIconJson : LayoutComponentJson
    {
        public NotifyIconJson()
        {
        }

        public NotifyIconJson(ILayoutComponent ctrl) : base(ctrl)
        {
            // An empty icon path means no icon was chosen, so Icon stays null and is not written.
            String icon = ((IgtNotifyIcon)ctrl).Icon.IconPath;
            if (0 < icon.Length)
            {
                this.Icon = icon;
            }
        }

        protected override ILayoutControl SourceCtrl =>
            IgtNotifyIcon.SourceNotifyIcon;

        #region Properties

        [DefaultValue(null)]
        public String Icon { get; set; } = null;

        [DefaultValue(ToolTipIcon.None)]
        [JsonConverter(typeof(StringEnumConverter))]
        public ToolTipIcon BalloonTipIcon { get; set; } = ToolTipIcon.None;

        [DefaultValue("")]
        public String BalloonTipText { get; set; } = "";

        [DefaultValue("")]
        public String BalloonTipTitle { get; set; } = "";

        #endregion Properties

        #region Methods

        /// <summary>
        /// The icon file is loaded only if it still exists; a file that fails to load leaves the
        /// default icon in place.
        /// </summary>
        public override ILayoutControl GetLayoutControl()
        {
            IgtNotifyIcon notifyIcon = (IgtNotifyIcon)base.GetLayoutControl();
            if (!String.IsNullOrEmpty(this.Icon) && File.Exists(this.Icon))
            {
                try
                {
                    notifyIcon.Icon = new IconData(this.Icon);
                }
                catch
                {
                }
            }
            return notifyIcon;
        }

        #endregion Methods
    }
}
