using Alveria.AlveriaControl;
using Alveria.AlveriaControl.AlveriaType.AlveriaList.AlveriaGroup;
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;
using System.ComponentModel;
using System.Windows.Forms;

namespace Alveria.AlveriaJson.CommonControlJson.SubControlJson
{
    /// <summary>
    /// JSON form of a list view group. Items point to it by Name, so Name must be unique within a
    /// list view.
    /// </summary>
    public class ListViewGroupJson
    {
        [DefaultValue("")]
        public string Name { get; set; } = "";

        [DefaultValue("")]
        public string Header { get; set; } = "";

        [JsonConverter(typeof(StringEnumConverter))]
        [DefaultValue(HorizontalAlignment.Left)]
        public HorizontalAlignment HeaderAlignment { get; set; } = HorizontalAlignment.Left;

        public ListViewGroupJson()
        {

        }

        /// <summary>
        /// Copies matching properties from the group into this object, and the Name, which the group
        /// hides from the property grid and so from the copy.
        /// </summary>
        public ListViewGroupJson(IgtListViewGroup group)
        {
            IgtControlUtility.CopyProperties(group, this);
            Name = group.Name;
        }

        /// <summary>
        /// Builds a new group; it is not yet attached to any list view.
        /// </summary>
        public IgtListViewGroup GetLayoutListViewGroup()
        {
            IgtListViewGroup group = new IgtListViewGroup();

            IgtControlUtility.CopyProperties(this, group);

            return group;
        }
    }
}
