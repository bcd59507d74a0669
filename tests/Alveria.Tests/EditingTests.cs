/*
 * Tests of the designer's editing, driven through its own main window, menus, event handlers and
 * mouse input. Every test calls Ui.NewProject first, places toolbox items by name and checks the
 * outcome through three static objects: ControlManager's control combo, ControlSelectManager's
 * selection and UndoManager. The xUnit collection keeps these tests from running in parallel with
 * other tests of the same collection, because they all share one window and those static managers.
 * Whether a control is listed in the combo is the test's sign that it is part of the layout, so
 * undo, cut and delete are judged by it.
 */
using System;
using System.Drawing;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using Alveria.AlveriaControl;
using Alveria.AlveriaControl.AlveriaCommonControl;
using Alveria.AlveriaControl.AlveriaContainer;
using Alveria.AlveriaControl.DragModule;
using Alveria.Tools;
using Alveria.UndoRedo;
using Xunit;

namespace Alveria.Tests
{
    [Collection("Ui")]
    public class EditingTests
    {
        /// <summary>
        /// The control that ControlSelectManager now holds as selected; placing an item makes the
        /// new item the selection, which later tests rely on.
        /// </summary>
        static ILayoutControl Selected => Ui.Run(() => ControlSelectManager.SelectedCtrl);
        /// <summary>
        /// True while the control is an entry of the designer's control combo, which drops controls
        /// that are deleted, undone or hidden.
        /// </summary>
        static bool Listed(ILayoutControl ctrl) => Ui.Run(() => ControlManager.CtrlCombo.Items.Contains(ctrl));
        /// <summary>
        /// Z-order position within the control's parent; in Windows Forms index 0 is the frontmost
        /// child.
        /// </summary>
        static int Index(ILayoutControl ctrl) => Ui.Run(() => ctrl.Parent.Controls.GetChildIndex((Control)ctrl));

        [Fact]
        public void StartShowsMenusToolboxLayoutAndGrid()
        {
            Ui.NewProject();
            // One count per top-level node of the toolbox tree, in tree order: the number of items
            // in each toolbox category.
            var counts = Ui.Run(() => Ui.Get<TreeView>("CtrlTree").Nodes.Cast<TreeNode>().Select(n => n.Nodes.Count).ToArray());
            // Adding or removing a toolbox item changes exactly one of these numbers.
            Assert.Equal(new[] { 21, 3, 4, 3, 8 }, counts);
            Assert.Equal(5, Ui.Run(() => Ui.Get<MenuStrip>("AlveriaMenuStrip").Items.Count));
            Assert.True(Ui.Run(() => ((Form)MainForm.LayoutForm).Visible));
            // With nothing placed, the property grid edits the layout form itself.
            Assert.Same(MainForm.LayoutForm, Ui.Run(() => ControlManager.CtrlPropertyGrid.SelectedObject));
            // An unsaved project's title is its default name, a dash and Application.ProductName.
            Assert.Equal("無題 - " + Application.ProductName, Ui.Run(() => Ui.Form.Text));
        }

        [Fact]
        public void PlacedControlGoesIntoSelectedContainerAndComponentIntoPanel()
        {
            Ui.NewProject();
            // The group box becomes the selection once placed, so the button placed next goes
            // inside it.
            var box = Ui.Place("GroupBox");
            var button = Ui.Place("Button");
            // A component such as a tool tip is not put on the form; its DisplayCtrl goes to the
            // component panel, which then becomes visible.
            var tip = (ILayoutComponent)Ui.Place("ToolTip");
            Assert.Same(box, Ui.Run(() => button.Parent));
            Assert.Same(ControlManager.ComponentPanel, Ui.Run(() => tip.DisplayCtrl.Parent));
            Assert.True(Ui.Run(() => ControlManager.ComponentPanel.Visible));
            // A tab control takes only tab pages: a control placed with one selected goes to its page.
            var tabs = (IgtTabControl)Ui.Place("TabControl");
            var inPage = Ui.Place("Button");
            Assert.Same(Ui.Run(() => tabs.SelectedTab), Ui.Run(() => inPage.Parent));
            // Numbering runs across the whole layout rather than per container, so the button on
            // the tab page is Button2.
            Assert.Equal(new[] { "Button1", "Button2" }, new[] { button.Name, inPage.Name });
        }

        [Fact]
        public void PlacedLabelsTakeTheirTextOnOneLine()
        {
            Ui.NewProject();
            foreach (var type in new[] { "Label", "LinkLabel" })
            {
                // Both label types go through the same check.
                var label = (Label)Ui.Place(type);
                var size = Ui.Run(() => label.Size);
                // Wider than tall shows that the default text stays on one line.
                Assert.True(size.Width > size.Height);
                // The placed size must equal the preferred size of a plain Label with the same
                // text and font, i.e. an auto-sized single-line label.
                Assert.Equal(Ui.Run(() => new Label { Text = label.Text, Font = label.Font }.GetPreferredSize(Size.Empty)), size);
                // "&&" shows one ampersand, as in the preview.
                Ui.Run(() => System.ComponentModel.TypeDescriptor.GetProperties(label)["Text"].SetValue(label, "Tom && Jerry"));
                Assert.Equal("Tom & Jerry", Ui.Run(() => label.Text));
            }
        }

        [Fact]
        public void SelectAllThenDragMovesSelectionAndHandleResizes()
        {
            Ui.NewProject();
            var a = (Control)Ui.Place("Button");
            var b = (Control)Ui.Place("Button");
            Ui.Click("AllSelectToolStripMenuItem");
            // Selection order is not fixed, so the selected controls are sorted by name before
            // comparing.
            Assert.Equal(new[] { a, b }, Ui.Run(() => ControlSelectManager.GetSelectedCtrls()).Cast<Control>().OrderBy(c => c.Name));

            // The layout form's mouse handlers drive ItemDragManager: press, move past the
            // threshold, release.
            var start = Ui.Run(() => new[] { a.Location, b.Location });
            // ItemDragManager is created by reflection; passing true lets Activator use its
            // non-public constructor.
            var drag = Activator.CreateInstance(typeof(ILayoutControl).Assembly.GetType("Alveria.AlveriaControl.DragModule.ItemDragManager"), true);
            // Start reads the cursor position, so the position is set before the call.
            Ui.Run(() => { Cursor.Position = new Point(300, 200); Ui.Call(drag, "Start", MainForm.LayoutForm); });
            Thread.Sleep(150);
            // Move and End read the second position, (320, 210), which is 20 right of and 10 below
            // the press.
            Ui.Run(() => { Cursor.Position = new Point(320, 210); Ui.Call(drag, "Move"); Ui.Call(drag, "End"); });
            // Worked: a button at (12, 12) must end at (32, 22); both selected buttons shift by
            // the same (20, 10).
            Assert.Equal(start.Select(p => new Point(p.X + 20, p.Y + 10)), Ui.Run(() => new[] { a.Location, b.Location }));
            // A move within the form leaves b on the layout form and does not reparent it.
            Assert.Same(MainForm.LayoutForm, Ui.Run(() => b.Parent));

            // The bottom-right handle of b's selection frame.
            var frame = Ui.Run(() => ((ILayoutControl)b).SelectedFrame);
            // Size before the resize, used both for the expected growth and for the undo check.
            var size = Ui.Run(() => b.Size);
            // A right-button release on a handle starts no resize and leaves no undo step.
            Ui.Run(() => Ui.Call(frame, "DragPicture_MouseUp", frame, new MouseEventArgs(MouseButtons.Right, 1, 0, 0, 0)));
            var press = new MouseEventArgs(MouseButtons.Left, 1, 0, 0, 0);
            // The left press on the handle records its start at (300, 200).
            Ui.Run(() => { Cursor.Position = new Point(300, 200); Ui.Call(frame, "DragPicture_MouseDown", frame, press); });
            // The bottom-right handle then sees (330, 215), so width grows by 30 and height by 15.
            Ui.Run(() => { Cursor.Position = new Point(330, 215); Ui.Call(frame, "BottomRightPicture_MouseMove", frame, press); Ui.Call(frame, "DragPicture_MouseUp", frame, press); });
            Assert.Equal(new Size(size.Width + 30, size.Height + 15), Ui.Run(() => b.Size));

            // Undo goes backwards: if the right-button release had left a step, this first undo
            // would spend itself on it and b would stay resized.
            Ui.Click("UndoToolStripMenuItem");
            Assert.Equal(size, Ui.Run(() => b.Size));
            // The second undo reverts the group move, putting both buttons back at their starting
            // points.
            Ui.Click("UndoToolStripMenuItem");
            Assert.Equal(start, Ui.Run(() => new[] { a.Location, b.Location }));
        }

        [Fact]
        public void TheMouseDragsAToolboxItemOntoTheFormThenTheControlAndRightClicksIt()
        {
            Ui.NewProject();
            var item = Ui.Run(() =>
            {
                var tree = Ui.Get<TreeView>("CtrlTree");
                // The CheckBox item is searched for under every category of the toolbox tree.
                var node = tree.Nodes.Cast<TreeNode>().SelectMany(c => c.Nodes.Cast<TreeNode>()).First(n => n.Text == "CheckBox");
                // EnsureVisible scrolls the node into view so its Bounds lie inside the visible
                // tree.
                node.EnsureVisible();
                // The grab point is 10 pixels into the node's text, halfway down its height.
                return tree.PointToScreen(new Point(node.Bounds.X + 10, node.Bounds.Y + node.Bounds.Height / 2));
            });
            // Drop point (20, 30) in the layout form's client area, turned into screen
            // coordinates.
            var drop = Ui.Run(() => MainForm.LayoutForm.PointToScreen(new Point(20, 30)));
            Ui.Pointer(1, (item, null), (item, true), (new Point(item.X + 10, item.Y + 3), null), (new Point(drop.X - 10, drop.Y), null), (drop, null), (drop, false));
            // A drag presses, moves past the threshold, moves by dx, dy and releases there.
            void Drag(Point from, int dx, int dy) => Ui.Pointer(1, (from, null), (from, true), (new Point(from.X + 10, from.Y + 5), null),
                (new Point(from.X + dx, from.Y + dy), null), (new Point(from.X + dx, from.Y + dy), false));
            // A successful drop creates a check box, selects it and places it directly on the
            // layout form.
            var box = (Control)Selected;
            Assert.IsType<IgtCheckBox>(box);
            Assert.Same(MainForm.LayoutForm, Ui.Run(() => box.Parent));

            // A press inside the selection frame reaches the control, which its container drags.
            var start = Ui.Run(() => box.Location);
            // The press lands at the check box's centre, inside its selection frame.
            var at = Ui.Run(() => box.PointToScreen(new Point(box.Width / 2, box.Height / 2)));
            // Drag passes through a fixed (10, 5) nudge; only its end point counts, so the net
            // move is (40, 20).
            Drag(at, 40, 20);
            Ui.Until(() => box.Location != start);
            // Worked: from (20, 30) the box must end at (60, 50).
            Assert.Equal(new Point(start.X + 40, start.Y + 20), Ui.Run(() => box.Location));

            // A right-click on it opens the designer's menu, with the items for one control.
            var menu = Ui.Get<ContextMenuStrip>("CtrlContextMenu");
            // The point is the old centre shifted by the drag, so the press lands on the moved
            // check box.
            Ui.Pointer(3, (new Point(at.X + 40, at.Y + 20), true), (new Point(at.X + 40, at.Y + 20), false));
            Ui.Until(() => menu.Visible);
            // Bring-to-front is one of the items shown for a single selected control.
            Assert.True(Ui.Run(() => menu.Visible && Ui.Get<ToolStripItem>("FrontMoveMenuItem").Visible));
            // A click away closes it, as a user closes it (Close alone leaves Mono's keys captured by the menu).
            var away = Ui.Run(() => { var area = MainForm.LayoutForm.Parent; return area.PointToScreen(new Point(area.Width - 5, area.Height - 5)); });
            Ui.Pointer(1, (away, true), (away, false));

            // A plain click on the empty form selects the form, not the menu bar at its top.
            Ui.Place("MenuStrip");
            var combo = (Control)Ui.Place("ComboBox");
            // Ten pixels in from the bottom-right of the client area, clear of the menu bar and
            // the placed controls.
            var empty = Ui.Run(() => MainForm.LayoutForm.PointToScreen(new Point(MainForm.LayoutForm.ClientSize) - new Size(10, 10)));
            Ui.Pointer(1, (empty, null), (empty, true), (empty, false));
            Assert.Same(MainForm.LayoutForm, Selected);

            // A press in the combo box's text part selects it, and a drag from there moves it.
            start = Ui.Run(() => combo.Location);
            // Ten pixels from the combo box's left edge, vertically centred, which is inside its
            // text part.
            at = Ui.Run(() => combo.PointToScreen(new Point(10, combo.Height / 2)));
            Drag(at, 40, 20);
            Assert.Same(combo, Selected);
            Assert.Equal(new Point(start.X + 40, start.Y + 20), Ui.Run(() => combo.Location));

            // A group box moves with its child by its move handle, its frame comes back and the menus work.
            var group = (Control)Ui.Place("GroupBox");
            var child = Ui.Place("Button");
            // The button placed last is the selection, so the group box is selected explicitly
            // before the drag.
            Ui.Run(() => ControlSelectManager.SelectControl((ILayoutControl)group));
            start = Ui.Run(() => group.Location);
            // (4, 4) is on the group box's border, where its move handle is, not on the child
            // button.
            at = Ui.Run(() => group.PointToScreen(new Point(4, 4)));
            Drag(at, 100, 60);
            Assert.Equal(new Point(start.X + 100, start.Y + 60), Ui.Run(() => group.Location));
            // The child is still inside the group box after the move, so it moved along with it.
            Assert.Same(group, Ui.Run(() => child.Parent));
            // After the drag the group box's frame is shown again and the main menu bar is enabled
            // again.
            Assert.True(Ui.Run(() => ((ILayoutControl)group).IsSelected && Ui.Get<MenuStrip>("AlveriaMenuStrip").Enabled));
        }

        [Fact]
        public void RenameRefusesDuplicateAndEmptyNames()
        {
            Ui.NewProject();
            Ui.Place("Button");
            var button = Ui.Place("Button");
            // The dialog is opened through RenameButton_Click on the button placed last, Button2.
            var dialog = Ui.Open<ControlRenameForm>(() => Ui.Handler("RenameButton_Click"), out var result);
            var text = Ui.Field<TextBox>(dialog, "EditText");
            var ok = Ui.Field<Button>(dialog, "OK");
            // Button1 already belongs to the other button, and a lone space is treated as empty.
            foreach (var name in new[] { "Button1", " " })
            {
                Ui.Run(() => text.Text = name);
                // Each refusal shows a message that is answered OK, and the rename dialog stays
                // open.
                Ui.Answer(() => ok.PerformClick(), DialogResult.OK);
                Assert.True(Ui.Run(() => dialog.Visible));
            }
            Ui.Run(() => { text.Text = "SaveButton"; ok.PerformClick(); });
            // EndInvoke waits for the asynchronously invoked rename handler to return after the
            // dialog closes.
            Ui.Form.EndInvoke(result);
            Assert.Equal("SaveButton", button.Name);
            // After the rename the combo selects the renamed control.
            Assert.Same(button, Ui.Run(() => ControlManager.CtrlCombo.SelectedItem));
        }

        [Fact]
        public void UndoGoesBackwardsAndANewChangeClearsRedo()
        {
            Ui.NewProject();
            var a = Ui.Place("Button");
            var b = Ui.Place("Button");
            // The two undos remove b and then a; the redo puts a back.
            Ui.Click("UndoToolStripMenuItem");
            Ui.Click("UndoToolStripMenuItem");
            Ui.Click("RedoToolStripMenuItem");
            Assert.True(Listed(a));
            Assert.False(Listed(b));
            // A new change after undoing clears the redo history.
            Ui.Place("Label");
            Assert.False(Ui.Run(() => UndoManager.CanRedo));
            // With nothing to redo, the click does nothing and b stays out.
            Ui.Click("RedoToolStripMenuItem");
            Assert.False(Listed(b));
        }

        [Fact]
        public void CopyPasteCutAndDeleteAContainerWithItsChildren()
        {
            Ui.NewProject();
            var original = Ui.Place("Panel");
            Ui.Place("Button");
            Ui.Run(() => ControlSelectManager.SelectControl(original));
            Ui.Click("CopyToolStripMenuItem");
            // A pasted copy becomes the selection, so Selected is the copy.
            Ui.Click("PasteToolStripMenuItem");
            var pasted = (Control)Selected;
            Assert.IsType<IgtPanel>(pasted);
            // The copy and its child get the next free numbers, Panel2 and Button2.
            Assert.Equal("Panel2", pasted.Name);
            var child = Ui.Run(() => pasted.Controls.OfType<ILayoutControl>().Single());
            Assert.Equal("Button2", child.Name);
            Assert.True(Listed(child));
            // Cut hides the panel (LayoutVisible false) rather than destroying it.
            Ui.Click("CutToolStripMenuItem");
            Assert.False(Ui.Run(() => ((ILayoutControl)pasted).LayoutVisible));
            Ui.Click("PasteToolStripMenuItem");
            var again = Selected;
            // Pasting the cut panel brings back the same name, Panel2.
            Assert.Equal("Panel2", again.Name);
            Ui.Click("DeleteToolStripMenuItem");
            Assert.False(Ui.Run(() => again.LayoutVisible));
            Assert.False(Listed(again));
            // Deleting the copy leaves the original panel listed.
            Assert.True(Listed(original));
        }

        [Fact]
        public void UndoOfACutComponentBringsItBackOnce()
        {
            Ui.NewProject();
            var list = Ui.Place("ImageList");
            Ui.Place("ToolTip");
            Ui.Run(() => ControlSelectManager.SelectControl(list));
            Ui.Click("CutToolStripMenuItem");
            Ui.Click("UndoToolStripMenuItem");
            // Each name appears exactly once, so the undo did not list the image list twice.
            Assert.Equal(new[] { "Form", "ImageList1", "ToolTip1" }, Ui.Run(() => ControlManager.CtrlCombo.Items.Cast<ILayoutControl>().Select(c => c.Name).OrderBy(n => n)));
            // Both components are visible in the component panel again.
            Assert.Equal(2, Ui.Run(() => ControlManager.ComponentPanel.Controls.Cast<Control>().Count(c => c.Visible)));
        }

        [Fact]
        public void BringToFrontAndSendToBack()
        {
            Ui.NewProject();
            var a = Ui.Place("Button");
            var b = Ui.Place("Button");
            Ui.Run(() => ControlSelectManager.SelectControl(a));
            Ui.Click("FrontMoveMenuItem");
            // Bring-to-front gives a the lower z-order index, i.e. it sits in front of b.
            Assert.True(Index(a) < Index(b));
            Ui.Click("BackMoveMenuItem");
            Assert.True(Index(a) > Index(b));
        }

        [Fact]
        public void AddAndDeleteTabPagesWithUndoAndRedo()
        {
            Ui.NewProject();
            var tabs = (IgtTabControl)Ui.Place("TabControl");
            // A new tab control has TabPage1 and TabPage2; the handler adds TabPage3 and selects
            // it.
            Ui.Handler("TabAddMenuItem_Click");
            var page = Ui.Run(() => tabs.SelectedTab);
            Assert.Equal(new[] { "TabPage1", "TabPage2", "TabPage3" }, Ui.Run(() => tabs.TabPages.Cast<TabPage>().Select(p => p.Name).ToArray()));
            // The button goes onto TabPage3, the selected page.
            Ui.Place("Button");
            Ui.Run(() => ControlSelectManager.SelectControl(tabs));
            // With the tab control selected, the handler deletes the selected page, TabPage3, with
            // the button on it.
            Ui.Handler("TabDeleteMenuItem_Click");
            Assert.Equal(2, Ui.Run(() => tabs.TabCount));
            Assert.False(Listed((ILayoutControl)page));
            Ui.Click("UndoToolStripMenuItem");
            // Undoing the delete puts the same page object back at index 2.
            Assert.Same(page, Ui.Run(() => tabs.TabPages[2]));
            Assert.True(Listed((ILayoutControl)page));
            // These three undos remove the button, the added page and the tab control, leaving
            // only the form listed.
            for (var i = 0; i < 3; i++) Ui.Click("UndoToolStripMenuItem");
            // Redo adds the tab control, the page, the button on it, then deletes the page; only shown children are listed.
            foreach (var more in new[] { new string[0], new[] { "TabPage3" }, new[] { "Button1", "TabPage3" }, new string[0] })
            {
                Ui.Click("RedoToolStripMenuItem");
                Assert.Equal(new[] { "Form", "TabControl1", "TabPage1", "TabPage2" }.Concat(more).OrderBy(n => n),
                    Ui.Run(() => ControlManager.CtrlCombo.Items.Cast<ILayout>().Select(c => c.Name).OrderBy(n => n).ToArray()));
            }
        }

        [Fact]
        public void TabOrderDialogReordersControls()
        {
            Ui.NewProject();
            var a = (Control)Ui.Place("Button");
            var b = (Control)Ui.Place("Button");
            // The dialog opens on the selected control, b; Up puts it before a.
            Ui.Drive(() => Ui.Click("TabOrderToolStripMenuItem"), (nameof(TabOrderEditForm), f =>
            {
                // Up moves the selected control, b, one step earlier in the tab order.
                Ui.Field<Button>(f, "UpButton").PerformClick();
                Ui.Field<Button>(f, "OK").PerformClick();
            }));
            // b now has tab index 0 and a has 1.
            Assert.Equal(new[] { 1, 0 }, Ui.Run(() => new[] { a.TabIndex, b.TabIndex }));
        }

        [Fact]
        public void SortComponentPanelByTypeThenByName()
        {
            Ui.NewProject();
            var tip = Ui.Place("ToolTip");
            // Renaming the tool tip so that it sorts first by name makes the two sort orders
            // differ.
            Ui.Run(() => tip.Name = "AToolTip");
            Ui.Place("NotifyIcon");
            Ui.Place("ImageList");
            // Items are read in screen order, top then left, so the check follows their positions,
            // not the panel's collection order.
            string[] Order() => Ui.Run(() => ControlManager.ComponentPanel.Controls.Cast<Control>()
                .OrderBy(c => c.Top).ThenBy(c => c.Left).Select(c => ((ComponentStrageItem)c).BaseCtrl.Name).ToArray());
            Ui.Click("TypeNameSortMenuItem");
            // By type, ImageList, NotifyIcon and ToolTip come in alphabetical order.
            Assert.Equal(new[] { "ImageList1", "NotifyIcon1", "AToolTip" }, Order());
            Ui.Click("NameSortMenuItem");
            // By name, AToolTip comes first.
            Assert.Equal(new[] { "AToolTip", "ImageList1", "NotifyIcon1" }, Order());
        }

        [Fact]
        public void AddingDeeperThanNestLimitIsRefused()
        {
            Ui.NewProject();
            // Each box goes into the one before it: a box at depth 30 still takes one (depth 31),
            // the box at depth 31 takes nothing more.
            for (var i = 0; i < 31; i++)
                Assert.True(Ui.Run(() =>
                {
                    // Each new group box is created directly and added at index 0 through
                    // AddControls, bypassing the toolbox.
                    var box = IgtGroupBox.SourceGroupBox.CreateLayoutControl();
                    box.InitLayoutParam();
                    // AddControls returns true when the box is accepted; each accepted box becomes
                    // the selection, so the next one nests inside it.
                    return ControlManager.AddControls(new[] { box }, 0);
                }));
            var deepest = Selected;
            // 31 levels of group boxes sit between the deepest box and the layout form.
            Assert.Equal(31, Ui.Run(() => IgtControlUtility.GetNestCount((Control)deepest, MainForm.LayoutForm)));
            var count = Ui.Run(() => ControlManager.CtrlCombo.Items.Count);
            // Placing a button in the deepest box shows a message, answered OK, and adds nothing.
            Ui.Answer(() => Ui.Place("Button"), DialogResult.OK);
            // The combo count is unchanged, so no control was added elsewhere.
            Assert.Equal(count, Ui.Run(() => ControlManager.CtrlCombo.Items.Count));
            Assert.Empty(Ui.Run(() => ((Control)deepest).Controls.OfType<ILayoutControl>().ToArray()));
            // Neither the boxes added through AddControls nor the refused placement left an undo
            // step.
            Assert.False(Ui.Run(() => UndoManager.CanUndo));
        }
    }
}
