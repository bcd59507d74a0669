/*
 * Saves a panel as JSON on top of the scrollable-control data and writes its BorderStyle by name.
 * TabPageJson builds on it, so tab pages get their children and border the same way.
 */
using System.ComponentModel;
using System.Windows.Forms;
using Alveria.AlveriaControl;
using Alveria.AlveriaControl.AlveriaContainer;
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;

namespace Alveria.AlveriaJson.ContainerJson
{
    /// <summary>
    /// パネルのJSON。子コントロールは名前で Controls に保持します。
    /// </summary>
    public class PanelJson : ScrollableControlJson
    {
        public PanelJson()
        {
        }

        public PanelJson(ILayoutControl ctrl) : base(ctrl)
        {
            // The cast throws unless ctrl is also a Windows Forms Control.
            this.SetControls((Control)ctrl);
        }

        protected override ILayoutControl SourceCtrl =>
            IgtPanel.SourcePanel;

        [DefaultValue(BorderStyle.None)]
        [JsonConverter(typeof(StringEnumConverter))]
        public BorderStyle BorderStyle { get; set; } = BorderStyle.None;
    }
}
