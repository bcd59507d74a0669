/*
 * Serializable form of a list view item and its sub-items. The constructor copies matching
 * properties with IgtControlUtility.CopyProperties and then reads the group name, image index or
 * key, and state image index from the item's wrapper objects. GetLayoutListViewItem reverses this:
 * it finds the group by name among the supplied groups and puts indexes and keys back into the new
 * item's wrappers. Only sub-items after the first are kept in SubItems, because index 0 of a
 * ListView item's SubItems is the item itself.
 */
using Alveria.AlveriaControl;
using Alveria.AlveriaControl.AlveriaComponent;
using Alveria.AlveriaControl.AlveriaType.AlveriaList.AlveriaGroup;
using Alveria.AlveriaControl.AlveriaType.AlveriaList.AlveriaItem;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace Alveria.AlveriaJson.CommonControlJson.SubControlJson
{
    public class ListViewItemJson
    {
        [DefaultValue(typeof(Color), "")]
        public Color BackColor { get; set; } = Color.Empty;

        [DefaultValue(false)]
        public bool Checked { get; set; }

        /// <summary>
        /// Holds the group's Name, and an empty string means no group.
        /// </summary>
        [DefaultValue("")]
        public string Group { get; set; } = "";

        [DefaultValue(-1)]
        public int ImageIndex { get; set; } = -1;

        [DefaultValue("")]
        public string ImageKey { get; set; } = "";

        [DefaultValue(null)]
        public Font Font { get; set; }

        [DefaultValue(typeof(Color), "")]
        public Color ForeColor { get; set; } = Color.Empty;

        [DefaultValue(0)]
        public int IndentCount { get; set; }

        [DefaultValue(-1)]
        public int StateImageIndex { get; set; } = -1;

        [DefaultValue("")]
        public string Text { get; set; } = "";

        [DefaultValue("")]
        public string ToolTipText { get; set; } = "";

        [DefaultValue(true)]
        public bool UseItemStyleForSubItems { get; set; } = true;

        public ListViewSubItemJson[] SubItems { get; set; }

        public ListViewItemJson()
        {

        }

        /// <summary>
        /// Group, index and key are copied separately after CopyProperties, because the item keeps
        /// them in wrapper objects.
        /// </summary>
        public ListViewItemJson(IgtListViewItem item)
        {
            IgtControlUtility.CopyProperties(item, this);
            // A missing group is stored as an empty string, the property's default.
            this.Group = item.Group?.Name ?? "";

            // Negative indexes are not copied, so the field keeps -1.
            if (item.ImageIndex != null && 0 <= item.ImageIndex.Index)
            {
                this.ImageIndex = item.ImageIndex.Index;
            }

            if (item.ImageKey != null && item.ImageKey.Key != null)
            {
                this.ImageKey = item.ImageKey.Key;
            }

            if (item.StateImageIndex != null && 0 <= item.StateImageIndex.Index)
            {
                this.StateImageIndex = item.StateImageIndex.Index;
            }

            // The length is Count - 1 because sub-item 0 mirrors the item's own text. For example,
            // three sub-items give an array of two, filled from indexes 1 and 2.
            this.SubItems = new ListViewSubItemJson[item.SubItems.Count - 1];
            for (int i = 1; i < item.SubItems.Count; i++)
            {
                // The cast requires every sub-item after the first to be an IgtListViewSubItem.
                IgtListViewSubItem subItem = (IgtListViewSubItem)item.SubItems[i];
                this.SubItems[i - 1] = new ListViewSubItemJson(subItem);
            }
        }

        public IgtListViewItem GetLayoutListViewItem(IgtListViewGroup[] groups, IgtImageList imageList, IgtImageList stateImageList)
        {
            IgtListViewItem item = new IgtListViewItem(groups, imageList, stateImageList);

            IgtControlUtility.CopyProperties(this, item);

            if (!string.IsNullOrEmpty(this.Group))
            {
                // Array.Find returns null when no group has that name, which leaves the item
                // without a group.
                item.Group = System.Array.Find(groups,
                    (group) =>
                    {
                        return group.Name == this.Group;
                    });
            }

            if (imageList != null)
            {
                // An index of 0 or more takes precedence over a key, and the key is used only when
                // the index is negative and an image list exists.
                if (0 <= this.ImageIndex)
                {
                    item.ImageIndex.Index = this.ImageIndex;
                    // The wrapper is changed in place and then assigned back to itself, so the
                    // property's setter runs with the updated value.
                    item.ImageIndex = item.ImageIndex;
                }
                else if (this.ImageKey != "")
                {
                    item.ImageKey.Key = this.ImageKey;
                    item.ImageKey = item.ImageKey;
                }
            }

            // Unlike the image, the state index is written without checking stateImageList, so the
            // default -1 is written too.
            item.StateImageIndex.Index = this.StateImageIndex;
            item.StateImageIndex = item.StateImageIndex;

            // SubItems is null when the JSON has no such field, and then nothing is added.
            if (this.SubItems != null)
            {
                IgtListViewSubItem[] subItems = new IgtListViewSubItem[this.SubItems.Length];
                for (int i = 0; i < subItems.Length; i++)
                {
                    subItems[i] = this.SubItems[i].GetLayoutListViewSubItem();
                }
                // The sub-items are added after the item's first sub-item, so their order matches
                // indexes 1 onward as read in the constructor.
                item.SubItems.AddRange(subItems);
            }

            return item;
        }
    }
}
