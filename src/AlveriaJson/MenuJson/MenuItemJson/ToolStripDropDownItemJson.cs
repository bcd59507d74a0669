/*
 * Base for entries that own a child list, adding a nested DropDownItemsJson to the shared item
 * settings in both directions.
 */
using Alveria.AlveriaControl.AlveriaType.AlveriaMenuItem;
using System.ComponentModel;
using System.Windows.Forms;

namespace Alveria.AlveriaJson.MenuJson.MenuItemJson
{
    public abstract class ToolStripDropDownItemJson : ToolStripItemJson
    {
        #region プロパティ

        /// <summary>
        /// Null when the source had no children.
        /// </summary>
        [DefaultValue(null)]
        public DropDownItemsJson DropDownItems { get; set; }

        #endregion

        #region 構築

        public ToolStripDropDownItemJson() { }

        public ToolStripDropDownItemJson(ILayoutMenuItem layMenuItem) : base(layMenuItem)
        {
            // The item must also be a ToolStripDropDownItem; its children are converted
            // recursively only when there are any.
            var dItem = (ToolStripDropDownItem)layMenuItem;
            if (0 < dItem.DropDownItems.Count)
            {
                DropDownItems = new DropDownItemsJson(dItem.DropDownItems);
            }
        }
        #endregion

        #region 内部関数

        public override ILayoutMenuItem GetLayoutMenuItem()
        {
            // The subclass's template builds the item first; the stored children are then rebuilt
            // into that item's own DropDownItems collection.
            var dItem = (ToolStripDropDownItem)base.GetLayoutMenuItem();

            if (null != DropDownItems) DropDownItems.SetDropDownItems(dItem.DropDownItems);

            return (ILayoutMenuItem)dItem;
        }

        #endregion
    }
}
