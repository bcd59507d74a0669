/*
 * Serializable form of a list view sub-item that holds its colors, font and text. The constructor
 * and GetLayoutListViewSubItem both move values with IgtControlUtility.CopyProperties, in opposite
 * directions.
 */
using Alveria.AlveriaControl;
using Alveria.AlveriaControl.AlveriaType.AlveriaList.AlveriaItem;
using System.ComponentModel;
using System.Drawing;

namespace Alveria.AlveriaJson.CommonControlJson.SubControlJson
{
    public class ListViewSubItemJson
    {
        [DefaultValue(typeof(Color), "")]
        public Color BackColor { get; set; } = Color.Empty;

        [DefaultValue(typeof(Color), "")]
        public Color ForeColor { get; set; } = Color.Empty;

        [DefaultValue(null)]
        public Font Font { get; set; }

        [DefaultValue("")]
        public string Text { get; set; } = "";

        public ListViewSubItemJson()
        {

        }

        public ListViewSubItemJson(IgtListViewSubItem subItem)
        {
            IgtControlUtility.CopyProperties(subItem, this);
        }

        /// <summary>
        /// Each call builds a new sub-item, so two calls give two separate objects.
        /// </summary>
        public IgtListViewSubItem GetLayoutListViewSubItem()
        {
            IgtListViewSubItem item = new IgtListViewSubItem();

            IgtControlUtility.CopyProperties(this, item);

            return item;
        }
    }
}
