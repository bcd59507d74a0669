/*
 * Shows a palette of layout-control templates in five category nodes, and each child node holds
 * the template it was built from. Init must run first to fill the tree and its image list;
 * CreateLayoutControl then asks the selected node's template for a new control. Selection follows
 * the pointer on hover and on wheel scrolls, and category nodes cannot be selected. A left press
 * on a selected node followed by movement passes one move to the base handler. Keyboard messages
 * are dropped, and node text is painted by hand with a highlight for the selected node.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Alveria.Properties;
using Alveria.AlveriaControl;
using Alveria.AlveriaControl.AlveriaMenu;
using Alveria.AlveriaControl.AlveriaCommonControl;
using Alveria.AlveriaControl.AlveriaContainer;
using Alveria.AlveriaControl.AlveriaComponent;
using Alveria.AlveriaControl.DragModule;
using Alveria.AlveriaControl.AlveriaDialog;
using System.Runtime.Serialization;
using System.Security.Permissions;

namespace Alveria.ModuleControl
{
    public class ControlTreeView : TreeView
    {
        /// <summary>
        /// Templates of the first category; their order here sets both node order and image
        /// indexes, as do the four arrays below.
        /// </summary>
        readonly ILayoutControl[] Ctrls =
        {
            IgtButton.SourceButton,
            IgtCheckBox.SourceCheckBox,
            IgtCheckedListBox.SourceCheckedListBox,
            IgtComboBox.SourceComboBox,
            IgtDateTimePicker.SourceDateTimePicker,
            IgtDomainUpDown.SourceDomainUpDown,
            IgtLabel.SourceLabel,
            IgtLinkLabel.SourceLinkLabel,
            IgtListBox.SourceListBox,
            IgtListView.SourceListView,
            IgtMaskedTextBox.SourceMaskedTextBox,
            IgtMonthCalendar.SourceMonthCalendar,
            IgtNumericUpDown.SourceNumericUpDown,
            IgtPictureBox.SourcePictureBox,
            IgtProgressBar.SourceProgressBar,
            IgtRadioButton.SourceRadioButton,
            IgtRichTextBox.SourceRichTextBox,
            IgtTextBox.SourceTextBox,
            IgtTrackBar.SourceTrackBar,
            IgtTreeView.SourceTreeView,
            IgtWebBrowser.SourceWebBrowser
        };

        readonly ILayoutControl[] Containers =
        {
            IgtGroupBox.SourceGroupBox,
            IgtPanel.SourcePanel,
            IgtTabControl.SourceTabControl
        };

        readonly ILayoutControl[] Menus =
        {
            IgtContextMenuStrip.SourceContextMenuStrip,
            IgtMenuStrip.SourceMenuStrip,
            IgtStatusStrip.SourceStatusStrip,
            IgtToolStrip.SourceToolStrip
        };

        readonly ILayoutControl[] Components =
        {
            IgtImageList.SourceImageList,
            IgtNotifyIcon.SourceNotifyIcon,
            IgtToolTip.SourceToolTip
        };

        readonly ILayoutControl[] Dialogs =
        {
            IgtColorDialog.SourceColorDialog,
            IgtFolderBrowserDialog.SourceFolderBrowserDialog,
            IgtFontDialog.SourceFontDialog,
            IgtMessageBox.SourceMessageBox,
            IgtOpenFileDialog.SourceOpenFileDialog,
            IgtPageSetupDialog.SourcePageSetupDialog,
            IgtPrintDialog.SourcePrintDialog,
            IgtSaveFileDialog.SourceSaveFileDialog
        };

        /// <summary>
        /// Set by a left press on a selected node and cleared by the first move elsewhere or by a
        /// release; while it is set, hover selection, wheel selection and mouse-leave clearing are
        /// suspended.
        /// </summary>
        bool IsMouseDown = false;
        /// <summary>
        /// Client point of that press; any move to a different point counts as movement, with no
        /// distance threshold.
        /// </summary>
        Point DragBasePoint;

        public ControlTreeView() : base()
        {
            TabStop = false;
            // Only the node text is owner drawn; OnDrawNode paints it.
            DrawMode = TreeViewDrawMode.OwnerDrawText;
        }

        /// <summary>
        /// Calling this again adds a second set of category nodes and replaces the image list.
        /// </summary>
        public void Init()
        {
            var categories = new[]
            {
                new CategoryTree("コモン コントロール", Ctrls),
                new CategoryTree("コンテナー", Containers),
                new CategoryTree("メニューとツールバー", Menus),
                new CategoryTree("コンポーネント", Components),
                new CategoryTree("ダイアログ", Dialogs)
            };

            ImageList = new ImageList()
            {
                ColorDepth = ColorDepth.Depth32Bit
            };
            // Index 0 is the category icon; category nodes set no ImageIndex, so they fall back to
            // the tree's default index 0.
            ImageList.Images.Add(Resources.Category);

            // j runs across all categories in step with the icons added: the 21 first-category
            // templates take indexes 1 to 21, so the first container node gets 22 and the last
            // dialog gets 39.
            for (int i = 0, j = 1; i < categories.Length; i++)
            {
                var parent = Nodes.Add(categories[i].CategoryName);
                foreach (var c in categories[i].Ctrls)
                {
                    ImageList.Images.Add(c.IconImage);
                    var node = new ControlTreeNode(c)
                    {
                        ImageIndex = j,
                        SelectedImageIndex = j
                    };
                    parent.Nodes.Add(node);
                    j++;
                }
            }
        }

        public ILayoutControl CreateLayoutControl()
        {
            // The cast depends on OnBeforeSelect keeping category nodes unselected; with no
            // selection, node is null and reading Ctrl throws.
            ControlTreeNode node = (ControlTreeNode)SelectedNode;
            return node.Ctrl.CreateLayoutControl();
        }

        protected override void OnBeforeSelect(TreeViewCancelEventArgs e)
        {
            base.OnBeforeSelect(e);

            // Category nodes refuse selection, and the current selection is also cleared, so
            // hovering over a category header leaves nothing highlighted.
            if (!(e.Node is ControlTreeNode))
            {
                e.Cancel = true;
                SelectedNode = null;
            }
        }

        protected override void OnMouseDown(MouseEventArgs e)
        {
            base.OnMouseDown(e);

            // Only a left press with a node already selected arms the drag; the press point is
            // kept so that a press without movement is not treated as a drag.
            if ((SelectedNode != null) && ((e.Button & MouseButtons.Left) == MouseButtons.Left))
            {
                IsMouseDown = true;
                DragBasePoint = e.Location;
            }
        }

        /// <summary>
        /// While the button is down, the base handler runs only once the pointer actually moves,
        /// which starts the drag; the flag is cleared before it, so hover selection resumes.
        /// </summary>
        protected override void OnMouseMove(MouseEventArgs e)
        {
            if (IsMouseDown)
            {
                if (DragBasePoint != e.Location)
                {
                    // Cleared first: the drag runs inside the base handler, and Mono goes on sending
                    // moves to the tree during it, which would start the drag again.
                    IsMouseDown = false;
                    base.OnMouseMove(e);
                }
            }
            else
            {
                // The base handler is skipped in this branch, so MouseMove subscribers see no
                // hover moves; GetNodeAt returns null over empty space, which clears the
                // selection.
                SelectedNode = GetNodeAt(e.Location);
            }
        }

        protected override void OnMouseUp(MouseEventArgs e)
        {
            // Cleared before the base runs, so a press and release with no movement disarms the
            // drag.
            IsMouseDown = false;

            base.OnMouseUp(e);
        }

        protected override void OnMouseLeave(EventArgs e)
        {
            base.OnMouseLeave(e);

            // While a press is armed the selection is kept, so the node to be dragged survives the
            // pointer leaving the tree.
            if (!IsMouseDown)
            {
                SelectedNode = null;
            }
        }

        protected override void OnMouseDoubleClick(MouseEventArgs e)
        {
            // Double clicks pass on only while a left press on a selected node is armed and
            // unmoved; all others are swallowed.
            if (IsMouseDown)
            {
                base.OnMouseDoubleClick(e);
            }
        }

        protected override void OnGotFocus(EventArgs e)
        {
            base.OnGotFocus(e);

            // Runs each time the tree takes focus.
            MainForm.ActiveLayoutForm();
        }

        const int WM_KEYDOWN = 0x0100;
        const int WM_CHAR = 0x0102;

        protected override void WndProc(ref Message m)
        {
            // Key-down and character messages never reach the base, so keys cannot move the
            // selection or search node text.
            if (m.Msg == WM_KEYDOWN || m.Msg == WM_CHAR)
            {
                return;
            }

            base.WndProc(ref m);

            // After the base has scrolled for a wheel message, the node now under the pointer is
            // selected, keeping hover selection in step with the scroll.
            if ((m.Msg == DragControl.WM_MOUSEWHEEL) && (!IsMouseDown))
            {
                SelectedNode = GetNodeAt(PointToClient(MousePosition));
            }
        }

        protected override void OnDrawNode(DrawTreeNodeEventArgs e)
        {
            base.OnDrawNode(e);

            Brush backBrush, foreBrush;

            // Both brushes are created on every draw and disposed once used below.
            if (e.Node == SelectedNode)
            {
                backBrush = new SolidBrush(SystemColors.MenuHighlight);
                foreBrush = new SolidBrush(SystemColors.HighlightText);
            }
            else
            {
                backBrush = new SolidBrush(BackColor);
                foreBrush = new SolidBrush(ForeColor);
            }

            var textSize = e.Graphics.MeasureString(e.Node.Text, Font);
            // The background covers only the measured text width plus one pixel, not the whole
            // row.
            var rect = new Rectangle(e.Bounds.X, e.Bounds.Y, (int)textSize.Width + 1, e.Bounds.Height);
            e.Graphics.FillRectangle(backBrush, rect);
            backBrush.Dispose();

            // Centres the text vertically; for example, a 20-pixel row with 15-pixel text moves it
            // down (20 - 15 + 1) / 2 = 3 pixels.
            rect.Y += (rect.Height - (int)textSize.Height + 1) / 2;

            e.Graphics.DrawString(e.Node.Text, Font, foreBrush, rect);
            foreBrush.Dispose();
        }
    }

    /// <summary>
    /// Tree node tied to one template control, whose TypeName supplies both the node text and
    /// ToString.
    /// </summary>
    [Serializable] // シリアル化を有効にする
    public class ControlTreeNode : TreeNode
    {
        /// <summary>
        /// Set only by the ILayoutControl constructor; the other constructors leave it null.
        /// </summary>
        public ILayoutControl Ctrl { get; private set; }

        public ControlTreeNode(ILayoutControl ctrl)
        {
            Ctrl = ctrl;
            Text = ctrl.TypeName;
        }

        public ControlTreeNode() : base()
        {
        }

        public ControlTreeNode(string text) : base(text)
        {
        }

        public ControlTreeNode(string text, TreeNode[] children) : base(text, children)
        {
        }

        public ControlTreeNode(string text, int imageIndex, int selectedImageIndex) : base(text, imageIndex, selectedImageIndex)
        {
        }

        public ControlTreeNode(string text, int imageIndex, int selectedImageIndex, TreeNode[] children) : base(text, imageIndex, selectedImageIndex, children)
        {
        }

        // ISerializable用のコンストラクタ
        protected ControlTreeNode(SerializationInfo serializationInfo, StreamingContext context)
            : base(serializationInfo, context)
        {
        }

        /// <summary>
        /// Reads Ctrl with no null check, matching the text set by the ILayoutControl constructor.
        /// </summary>
        public override string ToString()
        {
            return Ctrl.TypeName;
        }
    }
}
