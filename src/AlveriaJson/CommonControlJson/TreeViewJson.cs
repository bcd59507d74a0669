/*
 * Moves a tree view, its image-list links and its top-level nodes between a live control and
 * serializable form. The live-control constructor records each image list only by name, keeps
 * either an index or a key for both the normal and the selected image, and turns each top-level
 * node into a TreeNodeJson. GetLayoutControl reverses this after the base class builds the
 * control. It resolves the names against the components array and reapplies the index or key
 * against the resolved list. It then rebuilds the nodes, passing both lists.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using Alveria.AlveriaControl;
using Alveria.AlveriaControl.AlveriaComponent;
using Alveria.AlveriaControl.AlveriaCommonControl;
using Alveria.AlveriaControl.AlveriaType.AlveriaImage;
using Alveria.AlveriaControl.AlveriaType.AlveriaTree;
using Alveria.AlveriaJson.CommonControlJson.SubControlJson;
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;

namespace Alveria.AlveriaJson.CommonControlJson
{
    public class TreeViewJson : ControlJson
    {
        public TreeViewJson()
        {
        }

        public TreeViewJson(
            ILayoutControl ctrl)
            : base(ctrl)
        {
            IgtTreeView igtCtrl = (IgtTreeView) ctrl;

            // Only the list's name is kept; a control with no list gives null here rather than the
            // "" default.
            ImageList = igtCtrl.ImageList?.Name;
            StateImageList = igtCtrl.StateImageList?.Name;

            // -1 marks no index, and the key is stored only when there is no index, so at most one
            // of the pair leaves its default.
            if (igtCtrl.ImageIndex.Index != -1)
            {
                ImageIndex = igtCtrl.ImageIndex.Index;
            }
            else if (igtCtrl.ImageKey.Key != "")
            {
                ImageKey = igtCtrl.ImageKey.Key;
            }

            if (igtCtrl.SelectedImageIndex.Index != -1)
            {
                SelectedImageIndex = igtCtrl.SelectedImageIndex.Index;
            }
            else if (igtCtrl.SelectedImageKey.Key != "")
            {
                SelectedImageKey = igtCtrl.SelectedImageKey.Key;
            }

            if (0 < igtCtrl.Nodes.Count)
            {
                // The array is sized to the node count and filled in order, which keeps node
                // positions; with no nodes, Nodes stays null.
                Nodes = new TreeNodeJson[igtCtrl.Nodes.Count];

                for (int i = 0; i < Nodes.Length; i++)
                {
                    // Each node is cast to IgtTreeNode, so a node of any other type makes this
                    // cast throw InvalidCastException.
                    Nodes[i] = new TreeNodeJson((IgtTreeNode) igtCtrl.Nodes[i]);
                }
            }
        }

        protected override ILayoutControl SourceCtrl =>
            IgtTreeView.SourceTreeView;

        // control///

        [DefaultValue(BorderStyle.Fixed3D)]
        [JsonConverter(typeof (StringEnumConverter))]
        public BorderStyle BorderStyle { get; set; } = BorderStyle.Fixed3D;

        [DefaultValue(false)]
        public bool FullRowSelect { get; set; } = false;

        [DefaultValue(true)]
        public bool HideSelection { get; set; } = true;

        [DefaultValue(false)]
        public bool HotTracking { get; set; } = false;

        [DefaultValue("")]
        public string ImageList { get; set; } = "";

        [DefaultValue(-1)]
        public int ImageIndex { get; set; } = -1;

        [DefaultValue("")]
        public string ImageKey { get; set; } = "";

        [DefaultValue(19)]
        public int Indent { get; set; } = 19;

        [DefaultValue(false)]
        public bool LabelEdit { get; set; } = false;

        /// <summary>
        /// The empty string converts to Color.Empty, which matches the initializer.
        /// </summary>
        [DefaultValue(typeof (Color), "")]
        public Color LineColor { get; set; } = Color.Empty;

        [DefaultValue(14)]
        public int ItemHeight { get; set; } = 14;

        [DefaultValue(null)]
        public TreeNodeJson[] Nodes { get; set; } = null;

        [DefaultValue(true)]
        public bool Scrollable { get; set; } = true;

        [DefaultValue(-1)]
        public int SelectedImageIndex { get; set; } = -1;

        [DefaultValue("")]
        public string SelectedImageKey { get; set; } = "";

        [DefaultValue(true)]
        public bool ShowLines { get; set; } = true;

        [DefaultValue(true)]
        public bool ShowPlusMinus { get; set; } = true;

        [DefaultValue(true)]
        public bool ShowRootLines { get; set; } = true;

        [DefaultValue("")]
        public string StateImageList { get; set; } = "";

        [DefaultValue(false)]
        public bool ShowNodeToolTips { get; set; } = false;

        [DefaultValue(false)]
        public bool CheckBoxes { get; set; } = false;

        [DefaultValue(false)]
        public bool RightToLeftLayout { get; set; } = false;

        public override ILayoutControl GetLayoutControl(ILayoutComponent[] components)
        {
            IgtTreeView ctrl = (IgtTreeView) base.GetLayoutControl(components);

            // GetImageList receives the components and the stored name; a null result leaves
            // ctrl.ImageList as the base class built it.
            IgtImageList imageList = GetImageList(components, ImageList);
            if (imageList != null)
            {
                ctrl.ImageList = imageList;
            }

            IgtImageList stateImageList = GetImageList(components, StateImageList);
            if (stateImageList != null)
            {
                ctrl.StateImageList = stateImageList;
            }

            // Image index and key both need the resolved image list; without it, they are dropped
            // even when set in the JSON.
            if (imageList != null)
            {
                // A separate IgtImageKeyIndex bound to imageList is created for the normal image
                // and another for the selected image, so the two never share one object.
                IgtImageKeyIndex imageKeyIndex = new IgtImageKeyIndex(imageList);
                // The index is checked first, so ImageIndex 0 with ImageKey "leaf" applies index 0
                // and ignores the key.
                if (ImageIndex != -1)
                {
                    imageKeyIndex.Index = ImageIndex;
                    ctrl.ImageIndex = imageKeyIndex;
                }
                else if (!string.IsNullOrEmpty(ImageKey))
                {
                    imageKeyIndex.Key = ImageKey;
                    ctrl.ImageKey = imageKeyIndex;
                }

                IgtImageKeyIndex selectedImageKeyIndex = new IgtImageKeyIndex(imageList);
                if (SelectedImageIndex != -1)
                {
                    selectedImageKeyIndex.Index = SelectedImageIndex;
                    ctrl.SelectedImageIndex = selectedImageKeyIndex;
                }
                else if (!string.IsNullOrEmpty(SelectedImageKey))
                {
                    selectedImageKeyIndex.Key = SelectedImageKey;
                    ctrl.SelectedImageKey = selectedImageKeyIndex;
                }
            }

            if (Nodes != null)
            {
                IgtTreeNode[] treeNodes = new IgtTreeNode[Nodes.Length];

                for (int i = 0; i < Nodes.Length; i++)
                {
                    // Both lists are passed to every node even when either is null; a null element
                    // in Nodes throws NullReferenceException here.
                    treeNodes[i] = Nodes[i].GetLayoutTreeNode(components, imageList, stateImageList);
                }

                // All rebuilt nodes are added in one AddRange call, in their JSON order.
                ctrl.Nodes.AddRange(treeNodes);
            }

            return ctrl;
        }
    }
}
