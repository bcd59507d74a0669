/*
 * These tests run the designer's property editors the way the main property grid opens them, by
 * invoking a grid row's EditValue through reflection with a Service whose callbacks do the user's
 * part inside the drop-down or dialog. They then check the edited control and how Edit-menu undo
 * and redo restore it. The path is Edit to EditIn, which picks the row with Item and Find and
 * starts its editor. The editor calls DropDownControl or ShowDialog, whose callback runs under
 * Try, and EditIn rethrows any stored Error. The tests share the main grid and its selection, and
 * sit in the "Ui" xUnit collection, so they do not run in parallel with other tests in it.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Drawing;
using System.Globalization;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using System.Windows.Forms.Design;
using Alveria.AlveriaControl;
using Alveria.AlveriaControl.AlveriaCommonControl;
using Alveria.AlveriaControl.AlveriaComponent;
using Alveria.AlveriaControl.AlveriaMenu;
using Alveria.AlveriaControl.AlveriaType.AlveriaImage;
using Alveria.AlveriaControl.AlveriaType.AlveriaList.AlveriaItem;
using Alveria.AlveriaControl.AlveriaType.AlveriaTree;
using Xunit;

namespace Alveria.Tests
{
    /// <summary>Edits properties as the main property grid does (its entry's EditValue), a stand-in editor service playing the user's part; undoes through the Edit menu.</summary>
    [Collection("Ui")]
    public class PropertyEditorTests : TempFiles
    {
        /// <summary>Stands in for the grid's drop-down and dialog host; keeps what the user's part throws. With no user's part the dialog runs modal.</summary>
        internal class Service : IWindowsFormsEditorService
        {
            /// <summary>
            /// Receives the editor's drop-down control. When a test builds the Service with Dialog
            /// instead, this is null, so a drop-down editor hits a NullReferenceException that Try
            /// stores as Error.
            /// </summary>
            public Action<Control> Drop;
            /// <summary>
            /// When null, ShowDialog falls back to a real modal ShowDialog;
            /// FormIconLoadedFromChosenFile relies on this with its bare new Service().
            /// </summary>
            public Func<Form, DialogResult> Dialog;
            /// <summary>
            /// Only the latest failure is kept, because a later one overwrites it; EditIn reads it
            /// once EditValue has returned.
            /// </summary>
            public Exception Error;
            /// <summary>
            /// DropDownControl never shows the control, so there is nothing to close.
            /// </summary>
            public void CloseDropDown() { }
            /// <summary>
            /// Returns once Drop has set the list or text box, so the editor reads the user's
            /// choice as soon as this call returns.
            /// </summary>
            public void DropDownControl(Control c) => Try(() => Drop(c));

            /// <summary>Shows the dialog while the user's part runs; its windows are made first, so one that cannot be made fails the test, not the program.</summary>
            public DialogResult ShowDialog(Form f)
            {
                if (Dialog == null) return f.ShowDialog();
                // Cancel stays the result if the user's part throws before returning, so the
                // editor discards its edit while the failure waits in Error.
                var result = DialogResult.Cancel;
                Try(() =>
                {
                    // Reading Handle creates each window, and All yields nested controls
                    // depth-first, so controls inside panels are included.
                    foreach (var c in All(f)) _ = c.Handle;
                    // Show is modeless so the callback can run on this same thread; DoEvents lets
                    // the messages from showing be handled before the user's part reads the
                    // controls.
                    f.Show();
                    Application.DoEvents();
                    result = Dialog(f);
                });
                // Reached even after a failure because Try caught it, so the form does not stay on
                // screen.
                f.Hide();
                return result;
            }

            /// <summary>
            /// Storing instead of throwing lets the editor return normally to EditValue, and the
            /// failure is raised afterwards by EditIn.
            /// </summary>
            void Try(Action user)
            {
                try { user(); }
                catch (Exception e) { Error = e; }
            }
        }

        /// <summary>
        /// Each Service carries only one of the two callbacks, so the test must match the editor's
        /// kind of UI.
        /// </summary>
        static Service Drop(Action<Control> user) => new Service { Drop = user };
        static Service Dialog(Func<Form, DialogResult> user) => new Service { Dialog = user };

        /// <summary>Edits a property of the control as the main grid does (on the UI thread).</summary>
        static void Edit(ILayoutControl ctrl, string property, Service service)
            => Ui.Run(() => EditIn(ControlManager.CtrlPropertyGrid, ctrl, property, service));

        /// <summary>
        /// Also used for grids inside editor dialogs, such as MemberPropertyGrid, where selected is
        /// that grid's SelectedObject.
        /// </summary>
        internal static void EditIn(PropertyGrid grid, object selected, string property, Service service)
        {
            // Only the main grid's selection goes through ControlSelectManager; skipping it for
            // nested grids avoids casting list items or groups to ILayoutControl.
            if (grid == ControlManager.CtrlPropertyGrid) ControlSelectManager.SelectControl((ILayoutControl)selected);
            // Item returns null when no row has this name, and the reflection call below then
            // throws a NullReferenceException.
            var item = Item(grid, property);
            grid.SelectedGridItem = item;
            // The grid entry swallows what the editor throws; the user's part rethrows it here.
            item.GetType().GetMethod("EditValue", Ui.Any, null, new[] { typeof(IWindowsFormsEditorService) }, null).Invoke(item, new object[] { service });
            // A failure in a nested EditIn, called from inside a dialog callback, reaches the
            // outer Try and is raised again here by the outer call.
            if (service.Error != null) throw service.Error;
        }

        /// <summary>The text the grid shows for a property of the selected control.</summary>
        static string Shown(ILayoutControl ctrl, string property) => Ui.Run(() =>
        {
            // Selecting first makes the main grid's rows belong to ctrl.
            ControlSelectManager.SelectControl(ctrl);
            var item = Item(ControlManager.CtrlPropertyGrid, property);
            // Uses the property's own converter, so the text matches the grid's display, for
            // example "(なし)" for an unset ImageList.
            return item.PropertyDescriptor.Converter.ConvertToString(item.Value);
        });

        static GridItem Item(PropertyGrid grid, string property)
        {
            // A grid with no selected row would throw here. Climbing to the root lets the search
            // cover every category, not just the selected row's siblings.
            var root = grid.SelectedGridItem;
            while (root.Parent != null) root = root.Parent;
            return Find(root, property);
        }

        static GridItem Find(GridItem parent, string property)
        {
            foreach (GridItem item in parent.GridItems)
            {
                // Category rows have no PropertyDescriptor, hence the ?.; names are compared
                // exactly.
                if (item.PropertyDescriptor?.Name == property) return item;
                // Only category rows are searched into, so sub-rows of expandable properties are
                // not found; the first match in grid order wins.
                if (item.GridItemType == GridItemType.Category && Find(item, property) is GridItem found) return found;
            }
            return null;
        }

        /// <summary>
        /// Pre-order: each control comes before its own children.
        /// </summary>
        static System.Collections.Generic.IEnumerable<Control> All(Control parent)
            => parent.Controls.Cast<Control>().SelectMany(c => new[] { c }.Concat(All(c)));

        /// <summary>
        /// Throws IndexOutOfRangeException when no descendant has the name, or InvalidCastException
        /// when it is not a T.
        /// </summary>
        static T Find<T>(Control parent, string name) where T : Control => (T)parent.Controls.Find(name, true)[0];

        static void Undo() => Ui.Click("UndoToolStripMenuItem");

        [Fact]
        public void ToolTipTextTakesTwoLinesFromDropDown()
        {
            Ui.NewProject();
            var button = (IgtButton)Ui.Place("Button");
            // The CRLF text goes into the drop-down's text box before DropDownControl returns, so
            // the editor reads both lines.
            Edit(button, "ToolTipText", Drop(c => Find<TextBox>(c, "EditorTextBox").Text = "line1\r\nline2"));
            Assert.Equal("line1\r\nline2", button.ToolTipText);
            Undo();
            // Undo restores the placed button's starting value, the empty string.
            Assert.Equal("", button.ToolTipText);
        }

        [Fact]
        public void TextSetInTheRowKeptForAPlacedControlIsUndone()
        {
            Ui.NewProject();
            var grid = ControlManager.CtrlPropertyGrid;
            // The Text row is selected before the TextBox exists, so the row kept after placing
            // belongs to the new control.
            Ui.Run(() => grid.SelectedGridItem = Item(grid, "Text"));
            var box = (Control)Ui.Place("TextBox");
            // The grid keeps the Text row for the new control; Enter in the row sets the value so.
            Ui.Run(() => grid.SelectedGridItem.GetType().GetMethod("SetValue").Invoke(grid.SelectedGridItem, new object[] { "abc", null }));
            Assert.Equal("abc", Ui.Run(() => box.Text));
            Undo();
            Assert.Equal("", Ui.Run(() => box.Text));
        }

        [Fact]
        public void ListBoxItemsEditOneALineAndCancelKeepsThem()
        {
            Ui.NewProject();
            var list = (IgtListBox)Ui.Place("ListBox");
            // The trailing CRLF makes no empty item: two lines give exactly two items.
            Edit(list, "Items", Dialog(f => { Find<TextBox>(f, "EditorTextBox").Text = "a\r\nb\r\n"; return DialogResult.OK; }));
            Assert.Equal(new[] { "a", "b" }, list.Items.Cast<string>());
            string[] shown = null;
            // The editor shows the existing items one per line; with Cancel the replacement text
            // "c" is dropped.
            Edit(list, "Items", Dialog(f => { shown = Find<TextBox>(f, "EditorTextBox").Lines; Find<TextBox>(f, "EditorTextBox").Text = "c"; return DialogResult.Cancel; }));
            Assert.Equal(new[] { "a", "b" }, shown);
            Assert.Equal(new[] { "a", "b" }, list.Items.Cast<string>());
            Undo();
            // A single Undo clears both items, so the whole OK edit is one undo step.
            Assert.Empty(list.Items);
        }

        [Fact]
        public void TreeViewImageIndexAndKeyChosenFromImageList()
        {
            Ui.NewProject();
            var images = (IgtImageList)Ui.Place("ImageList");
            Ui.Run(() => images.Images.AddRange(new[] { new KeyImageStore("red", new Bitmap(16, 16)), new KeyImageStore("blue", new Bitmap(16, 16)) }));
            var tree = (IgtTreeView)Ui.Place("TreeView");
            Assert.Equal("(なし)", Shown(tree, "ImageList"));
            // The list holds only image lists after the blank row: row 1 is the image list.
            Edit(tree, "ImageList", Drop(c => Find<ListBox>(c, "CtrlSelectListBox").SelectedIndex = 1));
            Assert.Same(images, tree.ImageList);
            Assert.Equal(images.Name, Shown(tree, "ImageList"));

            // Here row 1 gives index 1, so this list's rows line up with image indexes, unlike the
            // ImageKey list below.
            Edit(tree, "ImageIndex", Drop(c => Find<ListBox>(c, "ImageSelectList").SelectedIndex = 1));
            Assert.Equal(1, tree.ImageIndex.Index);
            Assert.Same(images, tree.ImageIndex.ImageList);
            // Checks that the index also reached the underlying TreeView, not just the wrapper.
            Assert.Equal(1, ((TreeView)tree).ImageIndex);
            Undo();
            Assert.Equal(0, tree.ImageIndex.Index);

            // Row 0 is (なし), so row 2 is the second image.
            Edit(tree, "ImageKey", Drop(c => Find<ListBox>(c, "ImageSelectList").SelectedIndex = 2));
            Assert.Equal("blue", tree.ImageKey.Key);
            Assert.Equal("blue", ((TreeView)tree).ImageKey);
            Assert.Equal("blue", Shown(tree, "ImageKey"));
            // Row 0 clears the key to "", and the grid again shows "(なし)".
            Edit(tree, "ImageKey", Drop(c => Find<ListBox>(c, "ImageSelectList").SelectedIndex = 0));
            Assert.Equal("", tree.ImageKey.Key);
            Assert.Equal("(なし)", Shown(tree, "ImageKey"));
            Undo();
            // Undo reverts only the last key edit, giving back "blue".
            Assert.Equal("blue", tree.ImageKey.Key);
        }

        [Fact]
        public void ListViewGroupsAndAnItemInOneKeptThroughGroupEditsCancelUndoAndRedo()
        {
            Ui.NewProject();
            var view = (IgtListView)Ui.Place("ListView");
            // Two presses add two groups; the Cancel below discards a third.
            Edit(view, "Groups", Dialog(f => { Ui.Press(f, "AddButton_Click"); Ui.Press(f, "AddButton_Click"); return DialogResult.OK; }));
            Assert.Equal(2, ((ListView)view).Groups.Count);
            Edit(view, "Groups", Dialog(f => { Ui.Press(f, "AddButton_Click"); return DialogResult.Cancel; }));
            Assert.Equal(2, view.Groups.Count);
            string shownBefore = null, shownAfter = null;
            Edit(view, "Items", Dialog(f =>
            {
                Ui.Press(f, "AddButton_Click");
                // The nested Group editor runs through Item and EditIn on the dialog's own grid,
                // so its failures surface through the outer Service too.
                var grid = Find<PropertyGrid>(f, "MemberPropertyGrid");
                var item = Item(grid, "Group");
                shownBefore = item.PropertyDescriptor.Converter.ConvertToString(item.Value);
                // Row 0 is (なし): row 2 is the second group.
                EditIn(grid, grid.SelectedObject, "Group", Drop(c => Find<ListBox>(c, "GroupSelectList").SelectedIndex = 2));
                item = Item(grid, "Group");
                shownAfter = item.PropertyDescriptor.Converter.ConvertToString(item.Value);
                return DialogResult.OK;
            }));
            Assert.Equal("(なし)", shownBefore);
            // Row 2 maps to Groups[1]: row 0 is "(なし)", row 1 the first group.
            Assert.Equal(view.Groups[1].Name, shownAfter);
            Assert.Equal(1, view.Items.Count);
            var added = (IgtListViewItem)view.Items[0];
            Assert.Same(view.Groups[1], added.Group);
            // The wrapper item holds the wrapper group, and the real ListView item holds that
            // group's BaseGroup.
            Assert.Same(view.Groups[1].BaseGroup, ((ListView)view).Items[0].Group);

            // The group editor works on copies: the item follows its group to the copy, and back on undo.
            var group = view.Groups[1];
            // An OK with no changes still replaces the groups with copies.
            Edit(view, "Groups", Dialog(f => DialogResult.OK));
            Assert.NotSame(group, view.Groups[1]);
            Assert.Same(view.Groups[1], added.Group);
            Assert.Same(view.Groups[1].BaseGroup, ((ListView)view).Items[0].Group);
            Undo();
            Assert.Same(group, added.Group);
            Assert.Same(group.BaseGroup, ((ListView)view).Items[0].Group);
            // Three undo steps trace back: the copies, the added item, then the two groups; the
            // cancelled edit left no step.
            Undo();
            Assert.Equal(0, view.Items.Count);
            Undo();
            Assert.Equal(0, ((ListView)view).Groups.Count);
            Ui.Click("RedoToolStripMenuItem");
            Assert.Equal(2, ((ListView)view).Groups.Count);
            // Groups are added from a list as from an array.
            Ui.Run(() => view.Groups.AddRange(view.Groups.Select(g => g.CloneListViewGroup()).ToList()));
            // The two clones join the two groups: 2 + 2 = 4.
            Assert.Equal(4, ((ListView)view).Groups.Count);
        }

        [Fact]
        public void TreeNodesAddedNestedCancelledAndUndone()
        {
            Ui.NewProject();
            var menu = (IgtContextMenuStrip)Ui.Place("ContextMenuStrip");
            var tree = (IgtTreeView)Ui.Place("TreeView");
            Edit(tree, "Nodes", Dialog(f =>
            {
                // The asserts show each ChildAdd nesting under the node just added: root, child,
                // grandchild, then a second root.
                Ui.Press(f, "AddButton_Click"); Ui.Press(f, "ChildAddButton_Click"); Ui.Press(f, "ChildAddButton_Click");
                Ui.Press(f, "AddButton_Click");
                return DialogResult.OK;
            }));
            Assert.Equal(2, tree.Nodes.Count);
            Assert.Equal(1, tree.Nodes[0].Nodes.Count);
            Assert.Equal(1, tree.Nodes[0].Nodes[0].Nodes.Count);
            var first = tree.Nodes[0].Text;
            // The menu chosen for a node goes with it into the preview.
            var node = (IgtTreeNode)tree.Nodes[0];
            Ui.Run(() => node.LayoutContextMenuStrip = menu);
            // The preview gets only a new strip that shares the menu's Name, and the assertion
            // expects that name on the preview's menu.
            Assert.Equal(menu.Name, Ui.Run(() => node.CreatePreviewTreeNode(new[] { new ContextMenuStrip { Name = menu.Name } }).ContextMenuStrip?.Name));
            // A node built from a text and image indexes previews with them.
            var built = Ui.Run(() => new IgtTreeNode("x", 1, 2).CreatePreviewTreeNode(new ContextMenuStrip[0]));
            Assert.Equal(("x", 1, 2), (built.Text, built.ImageIndex, built.SelectedImageIndex));

            // Renaming and deleting in the editor, then cancelling, leaves the nodes as they were.
            Edit(tree, "Nodes", Dialog(f =>
            {
                var nodes = Find<TreeView>(f, "MemberTree");
                nodes.SelectedNode = nodes.Nodes[0];
                ((TreeNode)Find<PropertyGrid>(f, "MemberPropertyGrid").SelectedObject).Text = "renamed";
                nodes.SelectedNode = nodes.Nodes[1];
                Ui.Press(f, "DeleteButton_Click");
                return DialogResult.Cancel;
            }));
            Assert.Equal(2, tree.Nodes.Count);
            Assert.Equal(first, tree.Nodes[0].Text);
            Undo();
            // One Undo removes both roots and their children, because the first dialog was one
            // step.
            Assert.Equal(0, tree.Nodes.Count);
        }

        [Fact]
        public void MonthCalendarBoldedDatesAddedFromDateEditorAcrossTheYearsEndInDateOrder()
        {
            Ui.NewProject();
            var calendar = (IgtMonthCalendar)Ui.Place("MonthCalendar");
            var start = new DateTime(2026, 12, 30);
            var culture = Ui.Run(() => Thread.CurrentThread.CurrentCulture);
            // Where the month comes first, the dates' text order is not their date order.
            Ui.Run(() => Thread.CurrentThread.CurrentCulture = new CultureInfo("en-US"));
            try
            {
                Edit(calendar, "BoldedDates", Dialog(f =>
                {
                    // Three days, start plus two, reach past the year's end.
                    Find<MonthCalendar>(f, "SettingMonthCalendar").SelectionRange = new SelectionRange(start, start.AddDays(2));
                    Ui.Press(f, "AddButton_Click");
                    return DialogResult.OK;
                }));
            }
            finally
            {
                // Restored in finally so later work on this thread keeps its culture even if the
                // edit fails.
                Ui.Run(() => Thread.CurrentThread.CurrentCulture = culture);
            }
            Assert.Equal(new[] { start, start.AddDays(1), start.AddDays(2) }, calendar.BoldedDates);
            Undo();
            Assert.Empty(calendar.BoldedDates);
        }

        [Fact]
        public void FormIconLoadedFromChosenFile()
        {
            Ui.NewProject();
            // The form is not placed with Ui.Place, yet EditIn's cast on the main grid still needs
            // it to be an ILayoutControl.
            var form = (IgtForm)MainForm.LayoutForm;
            var before = form.Icon;
            var path = Temp(".png");
            using (var bitmap = new Bitmap(16, 16)) bitmap.Save(path, System.Drawing.Imaging.ImageFormat.Png);
            // The editor opens the open-file dialog itself; the user types the file's path and presses Open.
            Ui.Drive(() => EditIn(ControlManager.CtrlPropertyGrid, form, "Icon", new Service()), ("DialogForm", Ui.FileName(path)));
            // IconPath records the chosen file, so it must equal the temporary path.
            Assert.Equal(path, form.Icon.IconPath);
            Undo();
            // Same, not Equal: undo restores the very Icon object held before.
            Assert.Same(before, form.Icon);
        }

        [Fact]
        public void ColumnsMenuItemsAndTabPagesAddedAndUndone()
        {
            Ui.NewProject();
            // The same add, default and undo routine is checked for three collection editors.
            foreach (var (type, property) in new[] { ("ListView", "Columns"), ("MenuStrip", "Items"), ("TabControl", "TabPages") })
            {
                var ctrl = Ui.Place(type);
                // Reads the count through TypeDescriptor so one local function serves every
                // property; each collection must implement ICollection.
                int Count() => Ui.Run(() => ((ICollection)TypeDescriptor.GetProperties(ctrl)[property].GetValue(ctrl)).Count);
                var before = Count();
                Edit(ctrl, property, Dialog(f =>
                {
                    Ui.Press(f, "AddButton_Click");
                    // The default button works with a category row selected too.
                    var grid = Find<PropertyGrid>(f, "MemberPropertyGrid");
                    // The Text row's Parent is its category row.
                    grid.SelectedGridItem = Item(grid, "Text").Parent;
                    Ui.Press(f, "DefaultSetButton_Click");
                    return DialogResult.OK;
                }));
                // Add gives one more member, and the default button adds none.
                Assert.Equal(before + 1, Count());
                Undo();
                Assert.Equal(before, Count());
            }
        }

        [Fact]
        public void AColumnWidenedByTheMouseIsUndoneAndRedoneInOneStep()
        {
            Ui.NewProject();
            var view = (IgtListView)Ui.Place("ListView");
            Edit(view, "Columns", Dialog(f => { Ui.Press(f, "AddButton_Click"); Ui.Press(f, "AddButton_Click"); return DialogResult.OK; }));
            var grid = ControlManager.CtrlPropertyGrid;
            Ui.Run(() => grid.SelectedGridItem = Item(grid, "View"));
            // Details view shows the column headers and their dividers; this change is its own
            // undo step, undone last below.
            Ui.Run(() => grid.SelectedGridItem.GetType().GetMethod("SetValue").Invoke(grid.SelectedGridItem, new object[] { View.Details, null }));
            // The divider after the first column, dragged by the X server's pointer from 60 to 120 pixels
            // (the list view made wide enough that the pointer stays over it).
            var at = Ui.Run(() => { ((Control)view).Width = 300; return ((Control)view).PointToScreen(new Point(60, 5)); });
            // The last point is 60 pixels right of the first, so the first column goes from 60 to
            // 60 + 60 = 120.
            Ui.Pointer(1, (at, null), (at, true), (new Point(at.X + 20, at.Y), null), (new Point(at.X + 60, at.Y), null), (new Point(at.X + 60, at.Y), false));
            int Width() => Ui.Run(() => view.Columns[0].Width);
            Assert.Equal(120, Width());
            // One Undo returns to 60, so the intermediate point leaves no undo step of its own.
            Undo();
            Assert.Equal(60, Width());
            Ui.Click("RedoToolStripMenuItem");
            Assert.Equal(120, Width());
            Undo();
            Assert.Equal(60, Width());
            // This second Undo reverses the View change, leaving the list view's starting
            // LargeIcon.
            Undo();
            Assert.Equal(View.LargeIcon, Ui.Run(() => view.View));
        }
    }
}
