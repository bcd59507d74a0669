/*
 * Saves a group box as JSON and writes its FlatStyle by name. The parameterless constructor serves
 * deserialisation, while the other captures a live control, children included.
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
    /// グループボックスのJSON。子コントロールは名前で Controls に保持します。
    /// </summary>
    public class GroupBoxJson : ControlJson
    {
        public GroupBoxJson()
        {
        }

        public GroupBoxJson(ILayoutControl ctrl) : base(ctrl)
        {
            // The cast throws unless ctrl is also a Windows Forms Control.
            this.SetControls((Control)ctrl);
        }

        protected override ILayoutControl SourceCtrl =>
            IgtGroupBox.SourceGroupBox;

        [DefaultValue(FlatStyle.Standard)]
        [JsonConverter(typeof(StringEnumConverter))]
        public FlatStyle FlatStyle { get; set; } = FlatStyle.Standard;
    }
}
