/*
 * Serializable form of a tree node and, recursively, all of its children. The constructor copies
 * matching properties, stores the context menu by name, and stores each image as either an index
 * or a key taken from the node's wrapper objects. GetLayoutTreeNode rebuilds a node, finds the
 * menu by that name among the given components, and restores indexes and keys only when the
 * matching image list is present. Children are converted depth-first through these same two
 * methods, so a whole tree is saved or rebuilt from its root.
 */
using Alveria.AlveriaControl;
using Alveria.AlveriaControl.AlveriaComponent;
using Alveria.AlveriaControl.AlveriaMenu;
using Alveria.AlveriaControl.AlveriaType.AlveriaTree;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace Alveria.AlveriaJson.CommonControlJson.SubControlJson
{
    public class TreeNodeJson
    {
        /// <summary>
        /// Holds the menu's Name, not the menu itself.
        /// </summary>
        [DefaultValue("")]
        public string ContextMenuStrip { get; set; } = "";

        [DefaultValue(false)]
        public bool Checked { get; set; }

        [DefaultValue(-1)]
        public int ImageIndex { get; set; } = -1;

        [DefaultValue("")]
        public string ImageKey { get; set; } = "";

        [DefaultValue(-1)]
        public int SelectedImageIndex { get; set; } = -1;

        [DefaultValue("")]
        public string SelectedImageKey { get; set; } = "";

        [DefaultValue(-1)]
        public int StateImageIndex { get; set; } = -1;

        [DefaultValue("")]
        public string StateImageKey { get; set; } = "";

        [DefaultValue(null)]
        public Font NodeFont { get; set; }

        [DefaultValue(typeof(Color), "")]
        public Color BackColor { get; set; } = Color.Empty;

        [DefaultValue(typeof(Color), "")]
        public Color ForeColor { get; set; } = Color.Empty;

        [DefaultValue(null)]
        public TreeNodeJson[] Nodes { get; set; }

        [DefaultValue("")]
        public string Text { get; set; } = "";

        [DefaultValue("")]
        public string ToolTipText { get; set; } = "";

        public TreeNodeJson()
        {

        }

        public TreeNodeJson(IgtTreeNode treeNode)
        {
            IgtControlUtility.CopyProperties(treeNode, this);

            ILayoutContextMenuStrip layoutContextMenuStrip = treeNode;

            // With no menu assigned, the ?. operator yields null rather than the empty default.
            this.ContextMenuStrip = layoutContextMenuStrip.LayoutContextMenuStrip?.Name;

            // An index takes precedence over a key, and the key is kept only when no index is set.
            // For example, index -1 with key "folder" stores just the key.
            if (treeNode.ImageIndex != null && treeNode.ImageIndex.Index != -1)
            {
                this.ImageIndex = treeNode.ImageIndex.Index;
            }
            else if (!string.IsNullOrEmpty(treeNode.ImageKey?.Key))
            {
                this.ImageKey = treeNode.ImageKey.Key;
            }

            if (treeNode.SelectedImageIndex != null && treeNode.SelectedImageIndex.Index != -1)
            {
                this.SelectedImageIndex = treeNode.SelectedImageIndex.Index;
            }
            else if (!string.IsNullOrEmpty(treeNode.SelectedImageKey?.Key))
            {
                this.SelectedImageKey = treeNode.SelectedImageKey.Key;
            }

            if (treeNode.StateImageIndex != null && treeNode.StateImageIndex.Index != -1)
            {
                this.StateImageIndex = treeNode.StateImageIndex.Index;
            }
            else if (!string.IsNullOrEmpty(treeNode.StateImageKey?.Key))
            {
                this.StateImageKey = treeNode.StateImageKey.Key;
            }

            // Nodes stays null for a leaf, which matches its DefaultValue(null).
            if (0 < treeNode.Nodes.Count)
            {
                this.Nodes = new TreeNodeJson[treeNode.Nodes.Count];
                for (int i = 0; i < this.Nodes.Length; i++)
                {
                    // The recursion builds the JSON for the whole subtree, and each child must be
                    // an IgtTreeNode.
                    this.Nodes[i] = new TreeNodeJson((IgtTreeNode)treeNode.Nodes[i]);
                }
            }
        }

        public IgtTreeNode GetLayoutTreeNode(ILayoutComponent[] components, IgtImageList imageList, IgtImageList stateImageList)
        {
            IgtTreeNode node = new IgtTreeNode(imageList, stateImageList);

            IgtControlUtility.CopyProperties(this, node);

            // ControlJson.GetContextMenuStrip looks up the stored name among the given components.
            node.LayoutContextMenuStrip = ControlJson.GetContextMenuStrip(components, this.ContextMenuStrip);

            // The image and the selected image both come from imageList, so without that list
            // neither is restored. The state image depends only on stateImageList.
            if (imageList != null)
            {
                if (this.ImageIndex != -1)
                {
                    node.ImageIndex.Index = this.ImageIndex;
                    // Assigning the changed wrapper back to itself runs the property's setter, and
                    // the same pattern is used for each key and index below.
                    node.ImageIndex = node.ImageIndex;
                }
                else if (!string.IsNullOrEmpty(this.ImageKey))
                {
                    node.ImageKey.Key = this.ImageKey;
                    node.ImageKey = node.ImageKey;
                }

                if (this.SelectedImageIndex != -1)
                {
                    node.SelectedImageIndex.Index = this.SelectedImageIndex;
                    node.SelectedImageIndex = node.SelectedImageIndex;
                }
                else if (!string.IsNullOrEmpty(this.SelectedImageKey))
                {
                    node.SelectedImageKey.Key = this.SelectedImageKey;
                    node.SelectedImageKey = node.SelectedImageKey;
                }
            }

            if (stateImageList != null)
            {
                if (this.StateImageIndex != -1)
                {
                    node.StateImageIndex.Index = this.StateImageIndex;
                    node.StateImageIndex = node.StateImageIndex;
                }
                else if (!string.IsNullOrEmpty(this.StateImageKey))
                {
                    node.StateImageKey.Key = this.StateImageKey;
                    node.StateImageKey = node.StateImageKey;
                }
            }

            if (this.Nodes != null)
            {
                // Children are built first and then added in one AddRange call, which keeps their
                // saved order.
                IgtTreeNode[] childNodes = new IgtTreeNode[this.Nodes.Length];

                for (int i = 0; i < this.Nodes.Length; i++)
                {
                    // Every level gets the same components and image lists.
                    childNodes[i] = this.Nodes[i].GetLayoutTreeNode(components, imageList, stateImageList);
                }

                node.Nodes.AddRange(childNodes);
            }

            return node;
        }
    }

}
