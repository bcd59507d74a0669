/*
 * Converts the contents of a ToolStripItemCollection into a shape that can be written as JSON, and
 * back again. The converting constructor walks the collection once. It stores every item's name,
 * in order, in DropDownItems and sorts each recognized item into a list for its type, which then
 * becomes one of the typed arrays. SetDropDownItems reverses this: it pools the typed arrays, then
 * walks the stored names in order, rebuilding each matching entry into a target collection, so the
 * original order comes back even though entries were grouped by type. Menu items and other
 * drop-down entries hold their own DropDownItemsJson, so nested menus convert recursively.
 */
using System;
using System.Windows.Forms;
using Alveria.AlveriaControl.AlveriaType.AlveriaMenuItem;
using System.Collections.Generic;
using System.ComponentModel;

namespace Alveria.AlveriaJson.MenuJson.MenuItemJson
{
    public class DropDownItemsJson
    {
        #region プロパティ

        /// <summary>
        /// Names of all items in their original order, including items whose type the switch does
        /// not recognize; this is the only record of ordering, since the typed arrays are grouped
        /// by type.
        /// </summary>
        [DefaultValue(null)]
        public string[] DropDownItems { get; set; }

        #region メニューアイテム

        /// <summary>
        /// Each typed array stays null, not empty, when no item of that type was present.
        /// </summary>
        [DefaultValue(null)]
        public ToolStripMenuItemJson[] ToolStripMenuItems { get; set; }

        [DefaultValue(null)]
        public ToolStripButtonJson[] ToolStripButtons { get; set; }

        [DefaultValue(null)]
        public ToolStripComboBoxJson[] ToolStripComboBoxes { get; set; }

        [DefaultValue(null)]
        public ToolStripDropDownButtonJson[] ToolStripDropDownButtons { get; set; }

        [DefaultValue(null)]
        public ToolStripProgressBarJson[] ToolStripProgressBars { get; set; }

        [DefaultValue(null)]
        public ToolStripSeparatorJson[] ToolStripSeparators { get; set; }

        [DefaultValue(null)]
        public ToolStripSplitButtonJson[] ToolStripSplitButtons { get; set; }

        [DefaultValue(null)]
        public ToolStripStatusLabelJson[] ToolStripStatusLabels { get; set; }

        [DefaultValue(null)]
        public ToolStripTextBoxJson[] ToolStripTextBoxes { get; set; }

        #endregion

        #endregion

        #region 構築関数

        /// <summary>
        /// Parameterless constructor for deserialization, which leaves every array null.
        /// </summary>
        public DropDownItemsJson() { }

        public DropDownItemsJson(ToolStripItemCollection dItems)
        {
            var menuItems = new List<ToolStripMenuItemJson>();
            var buttons = new List<ToolStripButtonJson>();
            var comboBoxes = new List<ToolStripComboBoxJson>();
            var dropDownButtons = new List<ToolStripDropDownButtonJson>();
            var progressBars = new List<ToolStripProgressBarJson>();
            var separators = new List<ToolStripSeparatorJson>();
            var splitButtons = new List<ToolStripSplitButtonJson>();
            var statusLabels = new List<ToolStripStatusLabelJson>();
            var textBoxes = new List<ToolStripTextBoxJson>();

            // The name array gets one slot per item. For a collection holding a menu item, a
            // separator and another menu item, it gets three names, while ToolStripMenuItems gets
            // two entries and ToolStripSeparators one.
            DropDownItems = new string[dItems.Count];
            for (int i = 0; i < dItems.Count; i++)
            {
                var item = dItems[i];
                DropDownItems[i] = item.Name;
                // The first matching case wins. An item matching none of the cases keeps its name
                // in DropDownItems but gets no typed entry, so SetDropDownItems later finds
                // nothing under that name and skips it.
                switch (item)
                {
                    case IgtToolStripMenuItem layMenuItem:
                        menuItems.Add(new ToolStripMenuItemJson(layMenuItem));
                        break;
                    case IgtToolStripButton layMenuItem:
                        buttons.Add(new ToolStripButtonJson(layMenuItem));
                        break;
                    case IgtToolStripComboBox layMenuItem:
                        comboBoxes.Add(new ToolStripComboBoxJson(layMenuItem));
                        break;
                    case IgtToolStripDropDownButton layMenuItem:
                        dropDownButtons.Add(new ToolStripDropDownButtonJson(layMenuItem));
                        break;
                    case IgtToolStripProgressBar layMenuItem:
                        progressBars.Add(new ToolStripProgressBarJson(layMenuItem));
                        break;
                    case IgtToolStripSeparator layMenuItem:
                        separators.Add(new ToolStripSeparatorJson(layMenuItem));
                        break;
                    case IgtToolStripSplitButton layMenuItem:
                        splitButtons.Add(new ToolStripSplitButtonJson(layMenuItem));
                        break;
                    case IgtToolStripStatusLabel layMenuItem:
                        statusLabels.Add(new ToolStripStatusLabelJson(layMenuItem));
                        break;
                    case IgtToolStripTextBox layMenuItem:
                        textBoxes.Add(new ToolStripTextBoxJson(layMenuItem));
                        break;
                }
            }

            // Only non-empty lists become arrays; otherwise the property is left null.
            if (0 < menuItems.Count) ToolStripMenuItems = menuItems.ToArray();
            if (0 < buttons.Count) ToolStripButtons = buttons.ToArray();
            if (0 < comboBoxes.Count) ToolStripComboBoxes = comboBoxes.ToArray();
            if (0 < dropDownButtons.Count) ToolStripDropDownButtons = dropDownButtons.ToArray();
            if (0 < progressBars.Count) ToolStripProgressBars = progressBars.ToArray();
            if (0 < separators.Count) ToolStripSeparators = separators.ToArray();
            if (0 < splitButtons.Count) ToolStripSplitButtons = splitButtons.ToArray();
            if (0 < statusLabels.Count) ToolStripStatusLabels = statusLabels.ToArray();
            if (0 < textBoxes.Count) ToolStripTextBoxes = textBoxes.ToArray();
        }
        #endregion

        #region 内部関数

        /// <summary>
        /// ドロップダウンアイテムをセットします
        /// </summary>
        public void SetDropDownItems(ToolStripItemCollection dItems)
        {
            // With no stored names nothing is added, even when typed arrays are set.
            if (null != DropDownItems)
            {
                // All typed entries go into one pool so that a name can be looked up whatever its
                // type.
                var items = new List<ToolStripItemJson>();
                if (null != ToolStripMenuItems) items.AddRange(ToolStripMenuItems);
                if (null != ToolStripButtons) items.AddRange(ToolStripButtons);
                if (null != ToolStripComboBoxes) items.AddRange(ToolStripComboBoxes);
                if (null != ToolStripDropDownButtons) items.AddRange(ToolStripDropDownButtons);
                if (null != ToolStripProgressBars) items.AddRange(ToolStripProgressBars);
                if (null != ToolStripSeparators) items.AddRange(ToolStripSeparators);
                if (null != ToolStripSplitButtons) items.AddRange(ToolStripSplitButtons);
                if (null != ToolStripStatusLabels) items.AddRange(ToolStripStatusLabels);
                if (null != ToolStripTextBoxes) items.AddRange(ToolStripTextBoxes);

                for (int i = 0; i < DropDownItems.Length; i++)
                {
                    // Find returns the first pooled entry with that name; a name with no entry is
                    // skipped.
                    var m = items.Find(item => item.Name == DropDownItems[i]);
                    if (null != m)
                    {
                        // Each match is rebuilt as a new item through its own GetLayoutMenuItem
                        // override and appended, so the target receives items in the stored name
                        // order.
                        var menu = (ToolStripItem)m.GetLayoutMenuItem();
                        dItems.Add(menu);

                        // Removing the used entry lets duplicate names pair with successive
                        // entries. For names ["Open", "Open"] and two pooled items named Open, the
                        // first lookup takes the first item; after its removal, the second lookup
                        // takes the other.
                        items.Remove(m);
                    }
                }
            }
        }
        #endregion
    }
}
