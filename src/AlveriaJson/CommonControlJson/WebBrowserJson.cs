/*
 * Saves a web browser control's settings, including its address kept as the original string the
 * Uri was built from. When the control is rebuilt, GetLayoutControl restores that address as a new
 * Uri after the base class has built the control.
 */
using System;
using System.ComponentModel;
using Alveria.AlveriaControl;
using Alveria.AlveriaControl.AlveriaCommonControl;
using Alveria.AlveriaJson.CommonControlJson.SubControlJson;

namespace Alveria.AlveriaJson.CommonControlJson
{
    public class WebBrowserJson : ControlJson
    {
        public WebBrowserJson()
        {
        }

        public WebBrowserJson(
            ILayoutControl ctrl)
            : base(ctrl)
        {
            IgtWebBrowser igtCtrl = (IgtWebBrowser) ctrl;

            // A null Url, or one whose original string is blank, leaves Url at its "" default.
            if (!string.IsNullOrWhiteSpace(igtCtrl.Url?.OriginalString))
            {
                Url = igtCtrl.Url.OriginalString;
            }
        }

        protected override ILayoutControl SourceCtrl =>
            IgtWebBrowser.SourceWebBrowser;

        [DefaultValue(true)]
        public bool AllowNavigation { get; set; } = true;

        [DefaultValue(true)]
        public bool AllowWebBrowserDrop { get; set; } = true;

        [DefaultValue(true)]
        public bool IsWebBrowserContextMenuEnabled { get; set; } = true;

        [DefaultValue(false)]
        public bool ScriptErrorsSuppressed { get; set; } = false;

        [DefaultValue(true)]
        public bool ScrollBarsEnabled { get; set; } = true;

        [DefaultValue("")]
        public string Url { get; set; } = "";

        [DefaultValue(true)]
        public bool WebBrowserShortcutsEnabled { get; set; } = true;

        public override ILayoutControl GetLayoutControl(ILayoutComponent[] components)
        {
            IgtWebBrowser ctrl = (IgtWebBrowser) base.GetLayoutControl(components);

            // Blank strings are skipped, so a blank or default Url never reaches the Uri
            // constructor.
            if (!string.IsNullOrWhiteSpace(Url))
            {
                // new Uri(string) requires an absolute address; a relative string such as
                // index.html throws UriFormatException here.
                ctrl.Url = new Uri(Url);
            }

            return ctrl;
        }
    }
}
