/*
 * Exercises the image list and notify icon components through the running editor. Small helpers
 * build coloured 16 by 16 squares, read each image back by its centre pixel, and place an image
 * list filled from given keys. Another helper checks a list's keys on both the wrapper and the
 * underlying list. SaveAndReopen drives a full save and reopen, and the image editor is opened the
 * way the property grid opens it, with control access wrapped in Ui.Run.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Alveria.AlveriaControl;
using Alveria.AlveriaControl.AlveriaCommonControl;
using Alveria.AlveriaControl.AlveriaComponent;
using Alveria.AlveriaControl.AlveriaMenu;
using Alveria.AlveriaControl.AlveriaType.AlveriaImage;
using Alveria.AlveriaControl.AlveriaType.AlveriaTree;
using Alveria.Tools;
using Xunit;

namespace Alveria.Tests
{
    /// <summary>The image list and notify icon components: their editor, saving and reopening, and preview.</summary>
    [Collection("Ui")]
    public class ComponentTests : TempFiles
    {
        static Bitmap Square(Color color)
        {
            var bitmap = new Bitmap(16, 16);
            using (var g = Graphics.FromImage(bitmap)) g.Clear(color);
            return bitmap;
        }

        /// <summary>
        /// The centre pixel (8, 8) of a 16 by 16 square keeps its colour after the image is scaled,
        /// so the colours identify the images in order.
        /// </summary>
        static int[] Colors(IEnumerable<Image> images) => images.Select(i => ((Bitmap)i).GetPixel(8, 8).ToArgb()).ToArray();
        /// <summary>
        /// Colours are compared as ARGB integers, so Color.Lime and a pixel read back with the same
        /// ARGB value count as equal even though only one is a named colour.
        /// </summary>
        static int[] Argb(params Color[] colors) => colors.Select(c => c.ToArgb()).ToArray();

        /// <summary>
        /// Keys are checked twice, on the wrapper's Images and on the Windows Forms list beneath,
        /// so both must hold the same keys in the same order.
        /// </summary>
        static void AssertKeys(IgtImageList list, params string[] keys)
        {
            Assert.Equal(keys, Ui.Run(() => list.Images.Values.Select(s => s.Key).ToArray()));
            Assert.Equal(keys, Ui.Run(() => list.BaseImages.Keys.Cast<string>().ToArray()));
        }

        static IgtImageList ImageList(params string[] keys)
        {
            var list = (IgtImageList)Ui.Place("ImageList");
            // Keys are coloured by position: the first is red, the second Color.Lime and the third
            // blue, so at most three keys can be given.
            var colors = new[] { Color.Red, Color.Lime, Color.Blue };
            Ui.Run(() => list.Images.AddRange(keys.Select((k, i) => new KeyImageStore(k, Square(colors[i]))).ToArray()));
            return list;
        }

        /// <summary>Saves the project (as the menus do, without their dialog), opens the file in a new project and returns what it holds.</summary>
        ILayoutControl[] SaveAndReopen()
        {
            // Save is called through Ui.Call with the path in place of the menu's file dialog, and
            // it must report true.
            var path = Temp();
            Assert.True(Ui.Run(() => (bool)Ui.Call(Ui.Get<AlveriaProject>("Project"), "Save", path)));
            Ui.NewProject();
            // The new project loads the saved file through MainForm.StartProcesses, and the
            // control combo then lists what was loaded.
            Ui.Run(() => MainForm.StartProcesses(new[] { path }));
            return Ui.Run(() => ControlManager.CtrlCombo.Items.Cast<ILayoutControl>().ToArray());
        }

        /// <summary>Opens the image list's Images editor as the main property grid does, and leaves it open.</summary>
        static ImageListItemsEditForm OpenImagesEditor(IgtImageList list, out IAsyncResult editing) => Ui.Open<ImageListItemsEditForm>(
            () => PropertyEditorTests.EditIn(ControlManager.CtrlPropertyGrid, list, "Images", new PropertyEditorTests.Service()), out editing);

        [Fact]
        public void ImageListImagesTreeViewChoicesAndNotifyIconSurviveSaveAndReopenAndPreviewIconCarriesIt()
        {
            Ui.NewProject();
            var iconFile = Temp(".ico");
            // A yellow square is saved as an .ico file so that the notify icon has a real icon
            // path to store.
            using (var bitmap = Square(Color.Yellow)) using (var icon = Icon.FromHandle(bitmap.GetHicon())) using (var stream = File.Create(iconFile)) icon.Save(stream);
            var menu = (IgtContextMenuStrip)Ui.Place("ContextMenuStrip");
            var notify = (IgtNotifyIcon)Ui.Place("NotifyIcon");
            Ui.Run(() =>
            {
                notify.Text = "tray text";
                notify.BalloonTipText = "balloon";
                notify.BalloonTipTitle = "title";
                notify.BalloonTipIcon = ToolTipIcon.Warning;
                notify.LayoutContextMenuStrip = menu;
                notify.Icon = new IconData(iconFile);
            });
            var list = ImageList("red", "green", "blue");
            var tree = (IgtTreeView)Ui.Place("TreeView");
            Ui.Run(() =>
            {
                tree.ImageList = list;
                // The tree's own image is chosen by index 2 and its node's image by the key green,
                // so both ways of naming an image are saved.
                tree.ImageIndex = new IgtImageKeyIndex(list) { Index = 2 };
                var node = new IgtTreeNode("node");
                tree.Nodes.Add(node);
                node.ImageKey = new IgtImageKeyIndex(list) { Key = "green" };
            });

            var loaded = SaveAndReopen();
            var list2 = loaded.OfType<IgtImageList>().Single();
            var tree2 = loaded.OfType<IgtTreeView>().Single();
            AssertKeys(list2, "red", "green", "blue");
            Assert.Equal(Argb(Color.Red, Color.Lime, Color.Blue), Ui.Run(() => Colors(list2.Images.Values.Select(s => s.Image))));
            Assert.Same(list2, tree2.ImageList);
            // After reopening, the tree must use the reopened list itself, and the Windows Forms
            // TreeView beneath must hold that list's BaseImageList.
            Assert.Same(list2.BaseImageList, Ui.Run(() => ((TreeView)tree2).ImageList));
            Assert.Equal(2, tree2.ImageIndex.Index);
            Assert.Equal("green", ((IgtTreeNode)tree2.Nodes[0]).ImageKey.Key);
            Assert.Same(list2, ((IgtTreeNode)tree2.Nodes[0]).ImageKey.ImageList);
            var notify2 = loaded.OfType<IgtNotifyIcon>().Single();
            Assert.Equal(new object[] { "tray text", "balloon", "title", ToolTipIcon.Warning, true, iconFile },
                new object[] { notify2.Text, notify2.BalloonTipText, notify2.BalloonTipTitle, notify2.BalloonTipIcon, notify2.Visible, notify2.Icon.IconPath });
            Assert.Same(loaded.OfType<IgtContextMenuStrip>().Single(), notify2.LayoutContextMenuStrip);
            // The reopened notify icon is shown on the component panel.
            Assert.Same(ControlManager.ComponentPanel, Ui.Run(() => notify2.DisplayCtrl.Parent));

            // The preview builds its tray icons from the project, with its own menus.
            Ui.Run(() =>
            {
                using (var preview = new PreviewControl(Ui.Get<AlveriaProject>("Project")))
                {
                    // Ui.Field reads the preview's private arrays, and exactly one tray icon and
                    // one menu are expected.
                    var tray = Ui.Field<NotifyIcon[]>(preview, "NotifyIcons").Single();
                    var menus = Ui.Field<IgtContextMenuStrip[]>(preview, "ContextMenuStrips");
                    Assert.Equal(new object[] { "tray text", "balloon", "title", ToolTipIcon.Warning },
                        new object[] { tray.Text, tray.BalloonTipText, tray.BalloonTipTitle, tray.BalloonTipIcon });
                    // The preview's tray icon shares the reopened component's Icon object instead
                    // of loading the file again.
                    Assert.Same(notify2.Icon.Icon, tray.Icon);
                    Assert.Same(menus.Single(), tray.ContextMenuStrip);
                    tray.Visible = false;
                }
            });
        }

        [Fact]
        public void ImageListPutsImagesBackWhenSizeColourOrDepthChange()
        {
            Ui.NewProject();
            var list = ImageList("red", "green");
            // Each change goes through the property as the grid sets it; Mono's ImageList drops its images on a ColorDepth change.
            string[] After(string name, object value) => Ui.Run(() => { TypeDescriptor.GetProperties(list)[name].SetValue(list, value); return list.BaseImages.Keys.Cast<string>().ToArray(); });
            // After returns the underlying list's keys right after the change, so each assertion
            // sees the state that one property change leaves.
            Assert.Equal(new[] { "red", "green" }, After("ImageSize", new Size(32, 32)));
            // Growing to 32 by 32 rescales every image. The second image's size and both centre
            // colours show that the images were put back, not dropped.
            Assert.Equal(new Size(32, 32), Ui.Run(() => list.BaseImages[1].Size));
            Assert.Equal(Argb(Color.Red, Color.Lime), Ui.Run(() => Colors(list.BaseImages.Cast<Image>())));
            Assert.Equal(new[] { "red", "green" }, After("ColorDepth", ColorDepth.Depth32Bit));
            Assert.Equal(new[] { "red", "green" }, After("TransparentColor", Color.Empty));
        }

        [Fact]
        public void ImagesEditorAddsFileReordersAndUndoRestores()
        {
            Ui.NewProject();
            var list = ImageList("red", "green");
            var file = Temp(".png");
            using (var bitmap = Square(Color.Blue)) bitmap.Save(file, ImageFormat.Png);

            var editor = OpenImagesEditor(list, out var editing);
            // The file dialog is answered with the new PNG, which is added last and keyed by its
            // file name.
            Ui.Drive(() => Ui.Press(editor, "AddButton_Click"), ("DialogForm", Ui.FileName(file)));
            // The added image is selected; it moves up one place.
            Ui.Run(() => { Ui.Press(editor, "UpButton_Click"); editor.DialogResult = DialogResult.OK; });
            // EndInvoke waits for the editor to close with OK before the list is checked.
            Ui.Form.EndInvoke(editing);
            // Moving the added image up once turns red, green, file into red, file, green.
            AssertKeys(list, "red", Path.GetFileName(file), "green");
            Assert.Equal(Argb(Color.Red, Color.Blue, Color.Lime), Ui.Run(() => Colors(list.BaseImages.Cast<Image>())));

            // A single undo takes back the whole editor session, not just the move.
            Ui.Click("UndoToolStripMenuItem");
            AssertKeys(list, "red", "green");
        }

        [Fact]
        public void ImageKeyRenameRefusesExistingKeyAndCancelKeepsImages()
        {
            Ui.NewProject();
            var list = ImageList("red", "green");
            var editor = OpenImagesEditor(list, out var editing);
            Ui.Run(() => Ui.Field<ListBox>(editor, "MemberList").SelectedIndex = 1);
            var rename = Ui.Open<ControlRenameForm>(() => Ui.Press(editor, "RenameButton_Click"), out var renaming);
            Ui.Run(() => Ui.Field<TextBox>(rename, "EditText").Text = "red");
            // Renaming the second image to red, a key already held, is refused, so the rename form
            // stays open with no result.
            Ui.Answer(() => Ui.Press(rename, "OK_Click"), DialogResult.OK);
            Assert.True(Ui.Run(() => rename.Visible && rename.DialogResult == DialogResult.None));
            Ui.Run(() => { Ui.Field<TextBox>(rename, "EditText").Text = "lime"; Ui.Press(rename, "OK_Click"); });
            Ui.Form.EndInvoke(renaming);
            // The editor shows the new key lime at once, and the cancel below must still leave the
            // list's keys untouched.
            Assert.Equal(new[] { "red", "lime" }, Ui.Run(() => editor.Images.Select(s => s.Key).ToArray()));

            Ui.Run(() => editor.DialogResult = DialogResult.Cancel);
            Ui.Form.EndInvoke(editing);
            AssertKeys(list, "red", "green");
        }
    }
}
