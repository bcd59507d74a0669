/*
 * A tree node that carries one layout menu item and labels itself from it, plus helpers that
 * search and dispose whole node trees. The menu-item constructor stores the item and builds the
 * label through SetText, while the other constructors only forward to TreeNode and leave MenuItem
 * null. SetText, CheckExistForName and MenuItemDispose all read MenuItem, and the last two recurse
 * through Nodes and cast every child to MenuItemTreeNode, so they expect every node in the tree to
 * have been built with a menu item.
 */
using System;
using System.Windows.Forms;
using System.Runtime.Serialization;

namespace Alveria.AlveriaControl.AlveriaType.AlveriaMenuItem
{
    [Serializable()]
    public class MenuItemTreeNode : TreeNode
    {
        /// <summary>
        /// MenuItem
        /// </summary>
        public ILayoutMenuItem MenuItem { get; private set; }

        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="menuItem"></param>
        public MenuItemTreeNode(ILayoutMenuItem menuItem)
        {
            MenuItem = menuItem;
            // SetText reads MenuItem.Name at once, so a null menuItem throws
            // NullReferenceException here.
            SetText();
        }

        public void SetText()
        {
            // Example: an item named menuFile whose Text is File gets the label "menuFile [ File
            // ]"; a separator, which is not in the list below, shows only its name.
            string text = MenuItem.Name;
            if (MenuItem as IgtToolStripMenuItem != null ||
                MenuItem as IgtToolStripButton != null ||
                MenuItem as IgtToolStripComboBox != null ||
                MenuItem as IgtToolStripDropDownButton != null ||
                MenuItem as IgtToolStripSplitButton != null ||
                MenuItem as IgtToolStripStatusLabel != null ||
                MenuItem as IgtToolStripTextBox != null)
            {
                // Text here is the ToolStripItem caption, which is separate from the layout Name
                // used above.
                var toolItem = (ToolStripItem) MenuItem;
                text += " [ " + toolItem.Text + " ]";
            }

            Text = text;
        }

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public MenuItemTreeNode()
        {
        }

        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="text"></param>
        public MenuItemTreeNode(string text)
            : base(text)
        {
        }

        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="text"></param>
        /// <param name="children"></param>
        public MenuItemTreeNode(string text, TreeNode[] children)
            : base(text, children)
        {
        }

        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="text"></param>
        /// <param name="imageIndex"></param>
        /// <param name="selectedImageIndex"></param>
        public MenuItemTreeNode(string text, int imageIndex, int selectedImageIndex)
            : base(text, imageIndex, selectedImageIndex)
        {
        }

        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="text"></param>
        /// <param name="imageIndex"></param>
        /// <param name="selectedImageIndex"></param>
        /// <param name="children"></param>
        public MenuItemTreeNode(string text, int imageIndex, int selectedImageIndex, TreeNode[] children)
            : base(text, imageIndex, selectedImageIndex, children)
        {
        }

        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="serializationInfo"></param>
        /// <param name="context"></param>
        protected MenuItemTreeNode(SerializationInfo serializationInfo, StreamingContext context)
            : base(serializationInfo, context)
        {
        }

        /// <summary>
        /// 指定したmenu item tree nodeに指定した名前が存在する場合、true
        /// </summary>
        /// <param name="name"></param>
        /// <param name="items"></param>
        /// <returns></returns>
        public static bool CheckExistForName(string name, TreeNodeCollection items)
        {
            // The foreach casts each node, so a plain TreeNode in the collection throws
            // InvalidCastException; the search is depth-first, stops at the first match and
            // returns false for an empty collection.
            foreach (MenuItemTreeNode node in items)
            {
                if (node.MenuItem.Name == name || CheckExistForName(name, node.Nodes))
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// MenuItem内のMenuItemを全てDispose
        /// </summary>
        public void MenuItemDispose()
        {
            // Disposes the items of all descendant nodes, deepest first, but not this node's own
            // MenuItem; Clear then detaches the child nodes.
            foreach (MenuItemTreeNode node in Nodes)
            {
                node.MenuItemDispose();
                ((ToolStripItem)node.MenuItem).Dispose();
            }
            Nodes.Clear();
        }
    }
}
