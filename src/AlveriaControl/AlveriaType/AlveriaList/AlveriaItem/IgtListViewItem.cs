/*
 * Wraps the WinForms list view item and its collection so that groups and images are held as
 * project wrapper objects, while the underlying control still receives the plain values it needs
 * to draw. Each shadowing setter stores the wrapper and forwards the raw group, image index, image
 * key or state index to the base item. ShouldSerialize/Reset pairs tell the designer which values
 * to persist. Cloning rebinds an item to another set of groups and image lists, and preview
 * creation flattens it into a plain ListViewItem. The collection adds items in one batch and then
 * points each item's group at the matching group of its list view.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Design;
using System.Linq;
using System.Runtime.Serialization;
using System.Windows.Forms;
using Alveria.AlveriaControl.AlveriaCommonControl;
using Alveria.AlveriaControl.AlveriaComponent;
using Alveria.AlveriaControl.AlveriaType.AlveriaImage;
using Alveria.AlveriaControl.AlveriaType.AlveriaList.AlveriaGroup;

namespace Alveria.AlveriaControl.AlveriaType.AlveriaList.AlveriaItem
{
    /// <summary>
    /// List item that keeps wrapper-typed group and image data alongside the base item state, with
    /// change flags so that designer serialization writes colors and font only when they were set
    /// explicitly.
    /// </summary>
    [Serializable]
    public class IgtListViewItem : ListViewItem, ILayout
    {
        IgtListViewGroup _Group;
        /// <summary>
        /// Shared by ImageIndex and ImageKey, so setting either one replaces the value the other
        /// returns; it has no image list until the three-argument constructor supplies one.
        /// </summary>
        IgtImageKeyIndex ImageKeyIndex = new IgtImageKeyIndex((IgtImageList)null, false);
        IgtImageKeyIndex StateImageKeyIndex = new IgtImageKeyIndex((IgtImageList)null);
        /// <summary>
        /// Each flag is true only after its property was last set to a non-empty color or a
        /// non-null font, and the matching Reset method clears it.
        /// </summary>
        bool IsBackColorChanged;
        bool IsFontChanged;
        bool IsForeColorChanged;

        [Browsable(false)]
        public new ListViewSubItemCollection SubItems
        {
            get { return base.SubItems; }
        }

        /// <summary>
        /// Hides the base Tag with a separate auto-property, so values stored here are not visible
        /// through a ListViewItem reference and the reverse.
        /// </summary>
        [Browsable(false)]
        public new object Tag { get; set; }

        /// <summary>
        /// Set only by the three-argument constructor; every other constructor leaves it null.
        /// </summary>
        [Browsable(false)]
        public IgtListViewGroup[] Groups { get; private set; }

        /// <summary>
        /// The setter stores the wrapper and hands its BaseGroup to the base item, so assigning
        /// null clears both.
        /// </summary>
        [Category("動作")]
        [DefaultValue(null)]
        [TypeConverter(typeof(ListViewGroupTypeConverter))]
        [Editor(typeof(ListViewGroupTypeEditor), typeof(UITypeEditor))]
        public new IgtListViewGroup Group
        {
            get { return _Group; }
            set
            {
                _Group = value;
                base.Group = value?.BaseGroup;
            }
        }

        /// <summary>
        /// Reads and writes the same backing value as ImageKey; the setter pushes only the numeric
        /// index to the base item.
        /// </summary>
        [Category("動作")]
        [Description("")]
        [RefreshProperties(RefreshProperties.Repaint)]
        [TypeConverter(typeof(ImageIndexDefaultTypeConverter))]
        [Editor(typeof(ImageIndexDefaultTypeEditor), typeof(UITypeEditor))]
        public new IgtImageKeyIndex ImageIndex
        {
            get { return ImageKeyIndex; }
            set
            {
                ImageKeyIndex = value;
                base.ImageIndex = value.Index;
            }
        }

        /// <summary>
        /// The designer finds this method by name; an index of -1 means no image, so nothing is
        /// persisted.
        /// </summary>
        bool ShouldSerializeImageIndex()
        {
            return ImageIndex.Index != -1;
        }

        /// <summary>
        /// Replaces the value with a fresh one bound to the same image list, and the setter then
        /// pushes that value's index to the base item.
        /// </summary>
        void ResetImageIndex()
        {
            ImageIndex = new IgtImageKeyIndex(ImageKeyIndex.ImageList, false);
        }

        [Category("動作")]
        [Description("")]
        [RefreshProperties(RefreshProperties.Repaint)]
        [TypeConverter(typeof(ImageKeyDefaultTypeConverter))]
        [Editor(typeof(ImageKeyDefaultTypeEditor), typeof(UITypeEditor))]
        public new IgtImageKeyIndex ImageKey
        {
            get { return ImageKeyIndex; }
            set
            {
                ImageKeyIndex = value;
                base.ImageKey = value.Key;
            }
        }

        /// <summary>
        /// Persisted only when a key is present, which is the case where the image was bound by key
        /// rather than by index.
        /// </summary>
        bool ShouldSerializeImageKey()
        {
            return ImageKeyIndex.Key != "";
        }

        void ResetImageKey()
        {
            ImageKey = new IgtImageKeyIndex(ImageKey.ImageList, false);
        }

        [Category("動作")]
        [Description("")]
        [RefreshProperties(RefreshProperties.Repaint)]
        [TypeConverter(typeof(ImageIndexTypeConverter))]
        [Editor(typeof(ImageIndexTypeEditor), typeof(UITypeEditor))]
        public new IgtImageKeyIndex StateImageIndex
        {
            get { return StateImageKeyIndex; }
            set
            {
                StateImageKeyIndex = value;
                base.StateImageIndex = value.Index;
            }
        }

        /// <summary>
        /// Written only when a state image list is attached and the value is not key-based, since
        /// the base item receives the state image by index alone.
        /// </summary>
        bool ShouldSerializeStateImageIndex()
        {
            return StateImageKeyIndex.ImageList != null && StateImageIndex.Key == "";
        }

        void ResetStateImageIndex()
        {
            StateImageIndex = new IgtImageKeyIndex(StateImageKeyIndex.ImageList);
        }

        public new Color BackColor
        {
            get { return base.BackColor; }
            set
            {
                // Color.Empty counts as unset, so assigning it clears the flag as well as the base
                // color.
                IsBackColorChanged = !value.IsEmpty;
                base.BackColor = value;
            }
        }

        bool ShouldSerializeBackColor()
        {
            return IsBackColorChanged;
        }

        void ResetBackColor()
        {
            IsBackColorChanged = false;
            base.BackColor = Color.Empty;
        }

        public new Font Font
        {
            get { return base.Font; }
            set
            {
                // A null font counts as unset and clears the flag.
                IsFontChanged = value != null;
                base.Font = value;
            }
        }

        bool ShouldSerializeFont()
        {
            return IsFontChanged;
        }

        void ResetFont()
        {
            IsFontChanged = false;
            // Reset restores Control.DefaultFont rather than null.
            base.Font = Control.DefaultFont;
        }

        public new Color ForeColor
        {
            get { return base.ForeColor; }
            set
            {
                IsForeColorChanged = !value.IsEmpty;
                base.ForeColor = value;
            }
        }

        bool ShouldSerializeForeColor()
        {
            return IsForeColorChanged;
        }

        void ResetForeColor()
        {
            IsForeColorChanged = false;
            base.ForeColor = Color.Empty;
        }

        [DefaultValue("")]
        public new string Text
        {
            get { return base.Text; }
            set { base.Text = value; }
        }

        [Browsable(false)]
        public Image IconImage
        {
            // No icon image is offered for this layout type.
            get { return null; }
        }

        [Browsable(false)]
        public string TypeName
        {
            get { return nameof(ListViewItem); }
        }

        /// <summary>
        /// Used by cloning to bind the item to the given groups and to fresh key/index values over
        /// the given image and state image lists.
        /// </summary>
        public IgtListViewItem(IgtListViewGroup[] groups, IgtImageList imageList, IgtImageList stateImageList)
        {
            Groups = groups;
            ImageKeyIndex = new IgtImageKeyIndex(imageList, false);
            StateImageKeyIndex = new IgtImageKeyIndex(stateImageList);
        }

        /// <summary>
        /// The remaining constructors forward to the base item and leave Groups null and both image
        /// values without an image list.
        /// </summary>
        public IgtListViewItem() : base() { }

        protected IgtListViewItem(SerializationInfo info, StreamingContext context) : base(info, context) { }

        public IgtListViewItem(string text) : base(text) { }

        public IgtListViewItem(string text, int imageIndex) : base(text, imageIndex) { }

        public IgtListViewItem(string[] items) : base(items) { }

        public IgtListViewItem(string[] items, int imageIndex) : base(items, imageIndex) { }

        public IgtListViewItem(string[] items, int imageIndex, Color foreColor, Color backColor, Font font) : base(items, imageIndex, foreColor, backColor, font) { }

        public IgtListViewItem(ListViewSubItem[] subItems, int imageIndex) : base(subItems, imageIndex) { }

        public IgtListViewItem(ListViewGroup group) : base(group) { }

        public IgtListViewItem(string text, ListViewGroup group) : base(text, group) { }

        public IgtListViewItem(string text, int imageIndex, ListViewGroup group) : base(text, imageIndex, group) { }

        public IgtListViewItem(string[] items, ListViewGroup group) : base(items, group) { }

        public IgtListViewItem(string[] items, int imageIndex, ListViewGroup group) : base(items, imageIndex, group) { }

        public IgtListViewItem(string[] items, int imageIndex, Color foreColor, Color backColor, Font font, ListViewGroup group) : base(items, imageIndex, foreColor, backColor, font, group) { }

        public IgtListViewItem(ListViewSubItem[] subItems, int imageIndex, ListViewGroup group) : base(subItems, imageIndex, group) { }

        public IgtListViewItem(string text, string imageKey) : base(text, imageKey) { }

        public IgtListViewItem(string[] items, string imageKey) : base(items, imageKey) { }

        public IgtListViewItem(string[] items, string imageKey, Color foreColor, Color backColor, Font font) : base(items, imageKey, foreColor, backColor, font) { }

        public IgtListViewItem(ListViewSubItem[] subItems, string imageKey) : base(subItems, imageKey) { }

        public IgtListViewItem(string text, string imageKey, ListViewGroup group) : base(text, imageKey, group) { }

        public IgtListViewItem(string[] items, string imageKey, ListViewGroup group) : base(items, imageKey, group) { }

        public IgtListViewItem(string[] items, string imageKey, Color foreColor, Color backColor, Font font, ListViewGroup group) : base(items, imageKey, foreColor, backColor, font, group) { }

        public IgtListViewItem(ListViewSubItem[] subItems, string imageKey, ListViewGroup group) : base(subItems, imageKey, group) { }

        /// <summary>
        /// Builds a copy bound to another set of groups and image lists, copying shared properties
        /// first and then the group, images and sub items.
        /// </summary>
        public IgtListViewItem CloneListViewItem(IgtListViewGroup[] groups, IgtImageList imageList, IgtImageList stateImageList)
        {
            IgtListViewItem clone = new IgtListViewItem(groups, imageList, stateImageList);
            IgtControlUtility.CopyProperties(this, clone);
            // The group is copied when there is nothing to check against or when a group with the
            // same Id exists in groups; the clone then points at this item's own group object, and
            // otherwise no group is set here.
            if (groups == null || Group == null || Array.Exists(groups, group => Group.Id == group.Id))
            {
                clone.Group = Group;
            }
            IgtImageKeyIndex cloneImageIndex = ImageKeyIndex.Clone(imageList);
            IgtImageKeyIndex cloneStateImageIndex = StateImageKeyIndex.Clone(stateImageList);
            // An empty key means the image was chosen by index, so the index setter is used;
            // otherwise the key setter runs, and the base item is bound the same way as the
            // source.
            if (cloneImageIndex.Key == "")
            {
                clone.ImageIndex = cloneImageIndex;
            }
            else
            {
                clone.ImageKey = cloneImageIndex;
            }
            clone.StateImageIndex = cloneStateImageIndex;
            // Starts at 1 because SubItems[0] is the item's own text; each later sub item must be
            // an IgtListViewSubItem or the cast throws InvalidCastException.
            for (int i = 1; i < SubItems.Count; ++i)
            {
                IgtListViewSubItem subitem = (IgtListViewSubItem)SubItems[i];
                clone.SubItems.Add(subitem.CloneListViewSubItem());
            }
            return clone;
        }

        public void InitLayoutParam()
        {
        }

        /// <summary>
        /// Produces a plain ListViewItem for a list that holds only standard groups and sub items.
        /// </summary>
        public ListViewItem CreatePreviewListViewItem(ListViewGroup[] groups)
        {
            ListViewItem listViewItem = new ListViewItem();
            IgtControlUtility.CopyProperties(this, listViewItem);
            listViewItem.StateImageIndex = StateImageIndex.Index;
            // Matches groups by Name, not Id; with no match the preview item has no group, and
            // groups must be non-null whenever Group is set or Array.Find throws.
            listViewItem.Group = Group != null ? Array.Find(groups, group => group.Name == Group.Name) : null;
            if (ImageKeyIndex.Key == "")
            {
                listViewItem.ImageIndex = ImageKeyIndex.Index;
            }
            else
            {
                listViewItem.ImageKey = ImageKeyIndex.Key;
            }
            // One slot per column after the first: an item with three sub items (its text plus two
            // columns) yields an array of two, filled from SubItems[1] and SubItems[2].
            ListViewSubItem[] subitems = new ListViewSubItem[SubItems.Count - 1];
            for (int i = 0; i < subitems.Length; ++i)
            {
                IgtListViewSubItem subitem = (IgtListViewSubItem)SubItems[i + 1];
                subitems[i] = subitem.CreatePreviewListViewSubItem();
            }
            listViewItem.SubItems.AddRange(subitems);
            return listViewItem;
        }

        /// <summary>
        /// Routes the layout interface's Name to the base item's Name.
        /// </summary>
        string ILayout.Name
        {
            get { return Name; }
            set { Name = value; }
        }
    }

    /// <summary>
    /// Thin wrapper over a list view's item collection that works in IgtListViewItem terms and ties
    /// item groups to the owning list view.
    /// </summary>
    public class IgtListViewItemCollection
    {
        ListView.ListViewItemCollection BaseItems;
        IgtListView BaseListView;

        public int Count { get { return BaseItems.Count; } }

        public IgtListViewItemCollection(ListView.ListViewItemCollection baseItems, IgtListView baseListView)
        {
            BaseItems = baseItems;
            BaseListView = baseListView;
        }

        public ListViewItem this[int index]
        {
            get { return BaseItems[index]; }
            set { BaseItems[index] = value; }
        }

        /// <summary>
        /// Wraps the insert in BeginUpdate/EndUpdate so the list view redraws once, and
        /// materializes the sequence once so it is not enumerated twice.
        /// </summary>
        public void AddRange(IEnumerable<IgtListViewItem> items)
        {
            BaseListView.BeginUpdate();
            IgtListViewItem[] arr = items.ToArray();
            BaseItems.AddRange(arr);
            foreach (IgtListViewItem item in arr)
            {
                // Items may carry groups from another list; each one is replaced by this list
                // view's group with the same Id, or cleared if none matches, so the base item is
                // tied to a group found in this control's Groups.
                if (item.Group != null)
                {
                    Guid id = item.Group.Id;
                    int index = BaseListView.Groups.FindIndex(group => group.Id == id);
                    item.Group = index != -1 ? BaseListView.Groups[index] : null;
                }
            }
            BaseListView.EndUpdate();
            BaseListView.Refresh();
        }

        public void Clear()
        {
            BaseItems.Clear();
        }

        public void CopyTo(Array dest, int index)
        {
            BaseItems.CopyTo(dest, index);
        }

        /// <summary>
        /// Every item in the list must be an IgtListViewItem, otherwise Cast throws
        /// InvalidCastException.
        /// </summary>
        public IgtListViewItem[] ToArray()
        {
            return BaseItems.Cast<IgtListViewItem>().ToArray();
        }
    }
}
