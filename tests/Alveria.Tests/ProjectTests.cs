/*
 * Tests of the designer's file, preview, settings, registry and process features, run through the
 * main window's menus and handlers with each dialog or message box answered by the test. Layouts
 * are saved to temporary files from the TempFiles base, reopened and checked by looking controls
 * up by name in ControlManager. Tests that change the user's settings, the PATH variable or
 * registry keys put the old values back in finally blocks, so later tests and later runs see them
 * unchanged. Some tests start the program as separate mono processes with a folder of their own
 * for settings, or scan /proc to find and end the processes it starts.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using Alveria.AlveriaControl;
using Alveria.AlveriaControl.AlveriaComponent;
using Alveria.AlveriaControl.AlveriaContainer;
using Alveria.AlveriaControl.AlveriaDialog;
using Alveria.AlveriaControl.AlveriaMenu;
using Alveria.AlveriaControl.AlveriaCommonControl;
using Alveria.AlveriaControl.AlveriaType.AlveriaList.AlveriaColumn;
using Alveria.AlveriaControl.AlveriaType.AlveriaList.AlveriaGroup;
using Alveria.AlveriaControl.AlveriaType.AlveriaList.AlveriaItem;
using Alveria.AlveriaControl.AlveriaType.AlveriaMenuItem;
using Alveria.AlveriaControl.AlveriaType.AlveriaTab;
using Microsoft.Win32;
using Xunit;

namespace Alveria.Tests
{
    [Collection("Ui")]
    public class ProjectTests : TempFiles
    {
        [Fact]
        public void SaveAsThenOverwriteWriteTheLayout()
        {
            Ui.NewProject();
            var button = (IgtButton)Ui.Place("Button");
            // The project is marked unsaved so that the save path really writes.
            Ui.Run(() => MainForm.IsSaved = false);
            var path = Temp();
            // Save-as writes the chosen file; the layout is JSON, so the button's name appears
            // quoted.
            Ui.Drive(Menu("SaveToolStripMenuItem"), ("DialogForm", Ui.FileName(path)));
            Assert.Contains("\"Button1\"", File.ReadAllText(path));
            // After saving, the title uses the file name without its extension.
            Assert.Equal(Path.GetFileNameWithoutExtension(path) + " - " + Application.ProductName, Ui.Run(() => Ui.Form.Text));
            Ui.Run(() => { button.Text = "changed"; MainForm.IsSaved = false; });
            // Overwrite writes to the same path without any dialog, as none is answered.
            Ui.Drive(Menu("OverwriteToolStripMenuItem"));
            // The changed text in the file shows the overwrite replaced the earlier content.
            Assert.Contains("\"changed\"", File.ReadAllText(path));
            Assert.True(Ui.Run(() => MainForm.IsSaved));
        }

        [Fact]
        public void ExitAndNewProjectAskToSaveUnsavedChanges()
        {
            Ui.NewProject();
            Ui.Place("Button");
            // A web browser, whose page never loads here, is disposed with the layout too.
            Ui.Place("WebBrowser");
            Ui.Run(() => MainForm.IsSaved = false);
            // Exit on an unsaved project asks first; Cancel keeps the window open.
            Ui.Drive(Menu("ExitToolStripMenuItem"), ("MessageBoxForm", Ui.Reply(DialogResult.Cancel)));
            Assert.Contains("無題 は変更されています", Ui.Said);
            Assert.True(Ui.Run(() => Ui.Form.Visible));
            // Answering No to the new-project question discards the changes without saving.
            Ui.Drive(Menu("NewProjectToolStripMenuItem"), ("MessageBoxForm", Ui.Reply(DialogResult.No)));
            // Only the form itself is left in the control combo.
            Assert.Equal(1, Ui.Run(() => ControlManager.CtrlCombo.Items.Count));
        }

        [Fact]
        public void ConfirmYesGoesOnOnlyOnceSaved()
        {
            Ui.NewProject();
            Ui.Place("Button");
            Ui.Run(() => MainForm.IsSaved = false);
            var path = Temp();
            bool? goOn = null;
            // Without a file, Yes asks where to save; cancelling that keeps the project.
            Ui.Drive(() => goOn = Project.Confirm(), ("MessageBoxForm", Ui.Reply(DialogResult.Yes)), ("DialogForm", f => f.DialogResult = DialogResult.Cancel));
            Assert.False(goOn);
            // Choosing a file saves there, and Confirm returns true.
            Ui.Drive(() => goOn = Project.Confirm(), ("MessageBoxForm", Ui.Reply(DialogResult.Yes)), ("DialogForm", Ui.FileName(path)));
            Assert.True(goOn);
            Assert.True(File.Exists(path));
            // With a file, Yes overwrites it without asking where.
            File.Delete(path);
            Ui.Drive(() => goOn = Project.Confirm(), ("MessageBoxForm", Ui.Reply(DialogResult.Yes)));
            Assert.True(goOn);
            Assert.True(File.Exists(path));
        }

        [Fact]
        public void OpenAndDropLoadAFileIntoAnUntouchedWindow()
        {
            var path = SavedLayout();
            Ui.NewProject();
            Ui.Drive(Menu("OpenToolStripMenuItem"), ("DialogForm", Ui.FileName(path)));
            // The loaded button carries the text saved by SavedLayout.
            Assert.Equal("saved", Item<IgtButton>("Button1").Text);
            Assert.Equal(Path.GetFileNameWithoutExtension(path) + " - " + Application.ProductName, Ui.Run(() => Ui.Form.Text));
            Ui.NewProject();
            // A drop is simulated with a FileDrop data object holding the one path.
            Ui.Run(() => MainForm.OpenDropFiles(new DragEventArgs(new DataObject(DataFormats.FileDrop, new[] { path }), 0, 0, 0, DragDropEffects.Copy, DragDropEffects.Copy)));
            Assert.Equal("saved", Item<IgtButton>("Button1").Text);
        }

        [Fact]
        public void LoadAsksBeforeAFileFromANewerVersionAndReadsAnOlderEncryptedOne()
        {
            var path = SavedLayout();
            var json = File.ReadAllText(path);
            bool? loaded = null;
            // Each load uses a fresh AlveriaProject, disposed afterwards; loaded is true only if
            // Load succeeds and Button1 has the saved text.
            void Load(params (string, Action<Form>)[] answers) => Ui.Drive(() =>
            {
                using (var project = new AlveriaProject())
                    loaded = project.Load(path) && ((IgtButton)project.LayoutControls.Single(c => c.Name == "Button1")).Text == "saved";
            }, answers);
            File.WriteAllText(path, json.Replace("\"Version\":\"1.0.0.0\"", "\"Version\":\"99.0.0.0\""));
            // Answering No to the newer-version question stops the load.
            Load(("MessageBoxForm", Ui.Reply(DialogResult.No)));
            Assert.False(loaded);
            Assert.Contains("新しいバージョンで保存されています", Ui.Said);
            // The same JSON encrypted with Encrypt.EncryptString is read without any question.
            File.WriteAllText(path, Encrypt.EncryptString(json));
            Load();
            Assert.True(loaded);
        }

        [Fact]
        public void ContainersComponentsDialogsToolStripAndListViewSurviveSaveAndOpen()
        {
            Ui.NewProject();
            Ui.Place("GroupBox");
            Ui.Place("Button");
            // Selecting the form between placements puts the next container on the form rather
            // than inside the one before.
            Ui.Run(() => ControlSelectManager.SelectForm());
            Ui.Place("Panel");
            Ui.Place("CheckBox");
            Ui.Run(() => ControlSelectManager.SelectForm());
            var tabs = (IgtTabControl)Ui.Place("TabControl");
            // The tab control's two pages plus the added one give three pages.
            Ui.Handler("TabAddMenuItem_Click");
            var pages = Ui.Run(() => tabs.TabPages.Cast<IgtTabPage>().ToArray());
            // Page 0 is selected so the label goes onto it.
            Ui.Run(() => { pages[0].Text = "one"; pages[1].Text = "two"; pages[2].Text = "three"; ControlSelectManager.SelectControl(pages[0]); });
            var label = (IgtLabel)Ui.Place("Label");
            Ui.Run(() => ControlSelectManager.SelectControl(pages[2]));
            // The text box goes onto the third page; the second page stays empty.
            Ui.Place("TextBox");
            var tip = (IgtToolTip)Ui.Place("ToolTip");
            var menu = (IgtContextMenuStrip)Ui.Place("ContextMenuStrip");
            var strip = (IgtToolStrip)Ui.Place("ToolStrip");
            Ui.Run(() => ControlSelectManager.SelectForm());
            var view = (IgtListView)Ui.Place("ListView");
            Ui.Run(() =>
            {
                // The label refers to the tool tip and the context menu, so saving must store
                // those links and reopening must restore them.
                label.LayoutToolTip = tip;
                label.ToolTipText = "label tip";
                label.LayoutContextMenuStrip = menu;
                strip.Items.Add(new IgtToolStripTextBox { Name = "ToolStripTextBox1", MaxLength = 7 });
                menu.Items.AddRange(new ToolStripItem[] { new IgtToolStripMenuItem { Name = "Copy", Text = "Copy" }, new IgtToolStripMenuItem { Name = "Paste", Text = "Paste" } });
                view.Columns.AddRange(new ColumnHeader[] { new IgtColumnHeader(null) { Text = "Name" }, new IgtColumnHeader(null) { Text = "Size", Width = 100 } });
                var groups = new[] { new IgtListViewGroup { Name = "ListViewGroup1", Header = "one" }, new IgtListViewGroup { Name = "ListViewGroup2", Header = "two" } };
                view.Groups.AddRange(groups);
                // Item a is put in the second group and b in the first, so the groups' order and
                // the items' order differ.
                view.Items.AddRange(new[] { new IgtListViewItem(groups, null, null) { Text = "a", Group = groups[1] }, new IgtListViewItem(groups, null, null) { Text = "b", Group = groups[0] } });
            });
            // Each dialog item gets one property set away from its default, read back after
            // reopening.
            foreach (var (type, property, value) in Dialogs)
            {
                var dialog = Ui.Place(type);
                Ui.Run(() => TypeDescriptor.GetProperties(dialog)[property].SetValue(dialog, value));
            }
            var path = Temp();
            Ui.Drive(Menu("SaveToolStripMenuItem"), ("DialogForm", Ui.FileName(path)));
            // A child named in the file that doesn't exist is passed over.
            File.WriteAllText(path, File.ReadAllText(path).Replace("\"Controls\":[\"Button1\"]", "\"Controls\":[\"Ghost\",\"Button1\"]"));
            Open(path);

            Assert.Equal(new[] { "Button1" }, Children("GroupBox1"));
            Assert.Equal(new[] { "CheckBox1" }, Children("Panel1"));
            Assert.Equal(new[] { "one", "two", "three" }, Ui.Run(() => Item<IgtTabControl>("TabControl1").TabPages.Cast<TabPage>().Select(p => p.Text).ToArray()));
            // One entry per page, holding its child names joined by commas; the empty middle page
            // gives "".
            Assert.Equal(new[] { "Label1", "", "TextBox1" }, Ui.Run(() => Item<IgtTabControl>("TabControl1").TabPages.Cast<TabPage>().Select(p => string.Join(",", p.Controls.Cast<Control>().Select(c => c.Name))).ToArray()));
            Ui.Run(() =>
            {
                Assert.Equal("ToolTip1", Item<IgtLabel>("Label1").LayoutToolTip.Name);
                Assert.Equal("label tip", Item<IgtLabel>("Label1").ToolTipText);
                Assert.Equal("ContextMenuStrip1", Item<IgtLabel>("Label1").LayoutContextMenuStrip.Name);
                Assert.Equal(new[] { "Copy", "Paste" }, Item<IgtLabel>("Label1").LayoutContextMenuStrip.Items.Cast<ToolStripItem>().Select(i => i.Text));
                Assert.Equal(7, ((IgtToolStripTextBox)Item<IgtToolStrip>("ToolStrip1").Items.Cast<ToolStripItem>().Single()).MaxLength);
                var opened = Item<IgtListView>("ListView1");
                // The Name column was saved without a width and reopens at the ColumnHeader
                // default of 60.
                Assert.Equal(new[] { "Name 60", "Size 100" }, opened.Columns.Cast<ColumnHeader>().Select(c => c.Text + " " + c.Width));
                Assert.Equal(new[] { "ListViewGroup1 one", "ListViewGroup2 two" }, opened.Groups.Select(g => g.Name + " " + g.Header));
                // Each item keeps its own group, shown by the group's header.
                Assert.Equal(new[] { "a two", "b one" }, opened.Items.ToArray().Select(i => i.Text + " " + ((ListViewItem)i).Group?.Header));
                foreach (var (type, property, value) in Dialogs)
                {
                    // Dialog items are found by their default names, the type name followed by 1.
                    var dialog = Item<object>(type + "1");
                    Assert.Equal(value, TypeDescriptor.GetProperties(dialog)[property].GetValue(dialog));
                }
            });
        }

        /// <summary>
        /// One dialog-type toolbox item per entry, with a property and the non-default value given
        /// to it.
        /// </summary>
        static readonly (string type, string property, object value)[] Dialogs =
        {
            ("ColorDialog", "FullOpen", true), ("FontDialog", "ShowColor", true), ("FolderBrowserDialog", "Description", "folder"),
            ("MessageBox", "Text", "message"), ("OpenFileDialog", "Title", "open"), ("PageSetupDialog", "AllowPaper", false),
            ("PrintDialog", "AllowSomePages", true), ("SaveFileDialog", "Title", "save"),
        };

        [Fact]
        public void PreviewShowsTheDesignedFormUntilEscape()
        {
            Ui.NewProject();
            var button = (IgtButton)Ui.Place("Button");
            Ui.Run(() => button.Text = "designed");
            string[] shown = null;
            var mainShown = true;
            PreviewForm(f =>
            {
                // One entry per control on the preview form: type, text and whether it has focus.
                shown = f.Controls.Cast<Control>().Select(c => c.GetType().Name + ":" + c.Text + (c.Focused ? " (focused)" : "")).ToArray();
                // Read while the preview is up, to show that the main window is hidden meanwhile.
                mainShown = Ui.Form.Visible;
            });
            Assert.Equal(new[] { "Button:designed (focused)" }, shown);
            Assert.False(mainShown);
            // Once the preview ends, the main window is shown and enabled again.
            Assert.True(Ui.Run(() => Ui.Form.Visible && Ui.Form.Enabled));
        }

        [Fact]
        public void F5PreviewsTheFormWithAPlacedControlSelectedOrThePropertyGridFocused()
        {
            Ui.NewProject();
            Ui.Place("Button");
            // First with the placed button selected, then with the focus in the property grid.
            foreach (var grid in new[] { false, true })
            {
                // Focus must succeed, so the key truly arrives while the property grid holds the
                // focus.
                if (grid) Assert.True(Ui.Run(() => ControlManager.CtrlPropertyGrid.Focus()));
                var mainShown = true;
                // The key sent to the main window is F5; the one sent to the preview is Escape,
                // the same one PreviewForm uses.
                Ui.Drive(() => Ui.Key(Ui.Form.Handle, 0xffc2), ("Form", f => { mainShown = Ui.Form.Visible; Ui.Key(f.Handle, 0xff1b); }));
                Assert.False(mainShown);
                Ui.Until(() => Ui.Form.Visible);
                Assert.True(Ui.Run(() => Ui.Form.Visible && Ui.Form.Enabled));
            }
        }

        [Fact]
        public void PreviewOfADialogItemShowsTheRealDialog()
        {
            Ui.NewProject();
            var item = (IgtColorDialog)Ui.Place("ColorDialog");
            Ui.Run(() => { item.Color = Color.Red; item.FullOpen = true; });
            // The opening handler fills the preview menu, whose item 2 then shows the placed color
            // dialog.
            Ui.Handler("PreviewContextMenuStrip_Opening", new CancelEventArgs());
            ColorDialog shown = null;
            Ui.Drive(() => Ui.Get<ContextMenuStrip>("PreviewContextMenuStrip").Items[2].PerformClick(), ("DialogForm", f => { shown = Ui.Field<ColorDialog>(f, "owner"); f.DialogResult = DialogResult.Cancel; }));
            // The real dialog shown takes the item's settings.
            Assert.True(shown.FullOpen);
            // Colors are compared by ARGB, since Color equality also compares names and a named
            // Red need not equal the same value unnamed.
            Assert.Equal(Color.Red.ToArgb(), shown.Color.ToArgb());
        }

        [Fact]
        public void VersionDialogShowsTheVersion()
        {
            string text = null;
            Ui.Drive(Menu("VersionToolStripMenuItem"), ("VersionForm", f => { text = Ui.Field<Label>(f, "VersionLabel").Text; f.Close(); }));
            // The label starts with the product and the assembly version.
            Assert.StartsWith("Alveria Version 1.0.0.0", text);
        }

        [Fact]
        public void HelpFileAndLinksAreHandedToTheirViewers()
        {
            // With nothing to open a link, the hand-over's own error (no such file) is shown and the program goes on.
            Ui.Drive(Menu("MailToolStripMenuItem"), ("MessageBoxForm", Ui.Reply(DialogResult.OK)));
            // Error code 2 is Win32's file-not-found code; the message box shows its text.
            Assert.Equal(new Win32Exception(2).Message, Ui.Said);

            // Stand-ins for the help viewer and the handlers, found on PATH, write what they are given.
            var dir = Directory.CreateDirectory(TempName()).FullName;
            var log = Path.Combine(dir, "log");
            // The help viewer's name and the three links the menus hand over.
            var handlers = new[] { "chmsee", "mailto:contact@mail.example", "https://com.nicovideo.jp/community/co0000000", "https://twitter.com/example_user" };
            // Each name becomes a file path under dir; replacing "//" with "/" turns the links
            // into nested folders.
            foreach (var handler in handlers.Select(h => Path.Combine(dir, h.Replace("//", "/"))))
            {
                Directory.CreateDirectory(Path.GetDirectoryName(handler));
                // Each script appends its own path and arguments to the log.
                File.WriteAllText(handler, $"#!/bin/sh\necho \"$0 $*\" >> \"{log}\"\n");
                Process.Start(new ProcessStartInfo("chmod", $"+x \"{handler}\"") { UseShellExecute = false }).WaitForExit();
            }
            var path = Environment.GetEnvironmentVariable("PATH");
            // dir is put first on PATH so its scripts are found before any installed program.
            Environment.SetEnvironmentVariable("PATH", dir + ":" + path);
            try
            {
                foreach (var menu in new[] { "HelpViewToolStripMenuItem", "MailToolStripMenuItem", "CommunityToolStripMenuItem", "TwitterToolStripMenuItem" })
                    Ui.Drive(Menu(menu));
                // Log lines with the folder prefix removed; empty until the first script has run.
                string[] Given() => File.Exists(log) ? File.ReadAllLines(log).Select(l => l.Substring(dir.Length + 1).Trim()).ToArray() : new string[0];
                // Waits up to 100 times 50 ms, 5 seconds, for one line per handler.
                for (var i = 0; i < 100 && Given().Length < handlers.Length; i++) Thread.Sleep(50);
                // Sorted on both sides, since the scripts may finish in any order; the help viewer
                // receives the help file's name.
                Assert.Equal(new[] { "chmsee Igetaヘルプ.chm" }.Concat(handlers.Skip(1)).OrderBy(h => h), Given().OrderBy(h => h));
            }
            finally
            {
                Environment.SetEnvironmentVariable("PATH", path);
                Directory.Delete(dir, true);
            }
        }

        [Fact]
        public void NewWindowAndEveryOpenedFileButTheFirstStartAnotherProcess()
        {
            Ui.Click("NewWindowToolStripMenuItem");
            // A new window is a new process with no arguments, so its joined arguments are empty.
            Assert.Equal(new[] { "" }, Started());
            var path = SavedLayout();
            var other = Temp();
            File.Copy(path, other);
            Ui.NewProject();
            // The first of several files opens in this window; each further one starts another
            // process.
            Ui.Drive(() => MainForm.StartProcesses(new[] { path, other }));
            Assert.Equal("saved", Item<IgtButton>("Button1").Text);
            // The second file goes to a new process in edit mode, /e followed by its path.
            Assert.Equal(new[] { "/e " + other }, Started());
        }

        [Fact]
        public void WindowBoundsAndPanelWidthAreRememberedForTheNextStart()
        {
            var settings = Properties.Settings.Default;
            // The stored values are kept to be put back afterwards.
            var saved = (settings.WindowLocation, settings.WindowSize, settings.PropertyPanelWidth, settings.IsMaxWindow);
            var panel = Ui.Get<Control>("PropertySplitPanel");
            var before = Now();
            (Rectangle, int) Now() => Ui.Run(() => (Ui.Form.Bounds, panel.Width));
            try
            {
                // A new version's first start stores that version, so its upgrade runs once.
                settings.AssemblyVersion = "0.0.0.1";
                settings.Save();
                Ui.Handler("MainForm_Load");
                // Reload reads the values back from storage, so the check sees what Load really
                // saved.
                settings.Reload();
                // The load stored the running assembly's version, so the upgrade is not run again.
                Assert.Equal(typeof(MainForm).Assembly.GetName().Version.ToString(), settings.AssemblyVersion);
                // Closing saves the window's bounds and the panel's width; the next start reads them
                // back and puts them in place.
                Ui.Run(() => { Ui.Form.Bounds = new Rectangle(40, 30, 900, 640); panel.Width = 260; });
                Ui.Handler("MainForm_FormClosed", new FormClosedEventArgs(CloseReason.UserClosing));
                // Reload picks up what closing saved.
                settings.Reload();
                Ui.Run(() => { Ui.Form.Bounds = new Rectangle(10, 20, 800, 600); panel.Width = 300; });
                Ui.Handler("MainForm_Load");
                // Load put back the bounds and width saved at closing, not the ones set in
                // between.
                Assert.Equal((new Rectangle(40, 30, 900, 640), 260), Now());
                // Bounds off every screen are not used.
                settings.WindowLocation = new Point(-5000, 0);
                Ui.Run(() => Ui.Form.Bounds = new Rectangle(10, 20, 800, 600));
                Ui.Handler("MainForm_Load");
                Assert.Equal(new Rectangle(10, 20, 800, 600), Now().Item1);
            }
            finally
            {
                (settings.WindowLocation, settings.WindowSize, settings.PropertyPanelWidth, settings.IsMaxWindow) = saved;
                settings.Save();
                Ui.Run(() => { Ui.Form.Bounds = before.Item1; panel.Width = before.Item2; });
            }
        }

        [Fact]
        public void SettingsMenusStoreTheOpeningModeAndThePreviewNotification()
        {
            var settings = Properties.Settings.Default;
            var (mode, notification) = (settings.OpeningMode, settings.PreviewNotification);
            try
            {
                // Each menu stores its choice, and the menu shows the stored choice when it opens.
                foreach (var (menu, value) in new[] { ("PreviewModeToolStripMenuItem", OpeningMode.Preview), ("EditModeToolStripMenuItem", OpeningMode.Edit) })
                {
                    Ui.Click(menu);
                    // The opening handler sets each menu item's check from the stored setting.
                    Ui.Handler("SettingToolStripMenuItem_DropDownOpening");
                    Assert.Equal(value, settings.OpeningMode);
                    Assert.True(Ui.Run(() => Ui.Get<ToolStripMenuItem>(menu).Checked));
                }
                // The notification item shows the stored value when the menu opens, a click turns it
                // over, and the preview's balloon follows it.
                Ui.NewProject();
                var item = Ui.Get<ToolStripMenuItem>("PreviewNotificationToolStripMenuItem");
                foreach (var on in new[] { true, false })
                {
                    // The stored value starts opposite to the item's check, so the opening handler
                    // must overwrite the check from the setting.
                    settings.PreviewNotification = !on;
                    settings.Save();
                    Ui.Run(() => item.Checked = on);
                    Ui.Handler("SettingToolStripMenuItem_DropDownOpening");
                    // The click turns the checked value over, and the setting follows it.
                    Ui.Click("PreviewNotificationToolStripMenuItem");
                    Assert.Equal(on, settings.PreviewNotification);
                    var balloon = false;
                    // A visible BalloonWindow during the preview shows the notification.
                    PreviewForm(f => balloon = Application.OpenForms.Cast<Form>().Any(b => b.Visible && b.GetType().Name == "BalloonWindow"));
                    Assert.Equal(on, balloon);
                }
            }
            finally
            {
                settings.OpeningMode = mode;
                settings.PreviewNotification = notification;
                settings.Save();
            }
        }

        [Fact]
        public void RegisteringAlveriaFilesWritesTheCurrentUsersClasses()
        {
            const string ext = @"Software\Classes\.alveria";
            var app = @"Software\Classes\" + Application.ProductName;
            // The extension key's default value before the test, or null if it is absent.
            var before = Registry.CurrentUser.OpenSubKey(ext)?.GetValue("");
            try
            {
                Ui.Drive(Menu("AlveriaFileSettingToolStripMenuItem"), ("MessageBoxForm", Ui.Reply(DialogResult.No)));
                // Answering No writes nothing, so the value is unchanged.
                Assert.Equal(before, Registry.CurrentUser.OpenSubKey(ext)?.GetValue(""));
                // Yes writes the keys and then shows a message, answered OK.
                Ui.Drive(Menu("AlveriaFileSettingToolStripMenuItem"), ("MessageBoxForm", Ui.Reply(DialogResult.Yes)), ("MessageBoxForm", Ui.Reply(DialogResult.OK)));
                Assert.Equal(Application.ProductName, Registry.CurrentUser.OpenSubKey(ext).GetValue(""));
                // Each verb runs the executable with the file: open with no option, play with /p
                // and edit with /e.
                foreach (var (verb, option) in new[] { ("open", ""), ("play", "/p "), ("edit", "/e ") })
                    Assert.Equal($"\"{Application.ExecutablePath}\" {option}\"%1\"", Registry.CurrentUser.OpenSubKey($@"{app}\shell\{verb}\command").GetValue(""));
            }
            finally
            {
                // Removes the application's class key and restores or removes the extension key,
                // whichever state it was in.
                Registry.CurrentUser.DeleteSubKeyTree(app, false);
                if (before == null) Registry.CurrentUser.DeleteSubKeyTree(ext, false);
                else Registry.CurrentUser.CreateSubKey(ext).SetValue("", before);
            }
        }

        [Fact]
        public void ProgramPreviewsOrEditsByItsArgumentsAndEndsAfterTheErrorOfABrokenFile()
        {
            var path = SavedLayout();
            var settings = Properties.Settings.Default;
            var mode = settings.OpeningMode;
            string[] Previewed(params string[] args)
            {
                string[] shown = null;
                // Program.Main is called by reflection with the arguments; the look at the preview
                // form collects its texts and Escape ends it.
                Ui.Drive(() => Ui.Call(typeof(Program), "Main", (object)args), ("Form", f => { shown = f.Controls.Cast<Control>().Select(c => c.Text).ToArray(); Ui.Key(f.Handle, 0xff1b); }));
                return shown;
            }
            try
            {
                // The /p option previews the file.
                Assert.Equal(new[] { "saved" }, Previewed("/p", path));
                settings.OpeningMode = OpeningMode.Preview;
                // Without an option, the stored opening mode chooses preview.
                Assert.Equal(new[] { "saved" }, Previewed(path));
            }
            finally
            {
                settings.OpeningMode = mode;
            }
            // The editor takes its own process (with fresh settings: the opening mode is Edit there).
            var other = Temp();
            File.Copy(path, other);
            var broken = Temp();
            File.WriteAllText(broken, "{broken");
            var config = Directory.CreateDirectory(TempName()).FullName;
            // Expected titles: the first file, an untitled project for /e alone, and the other
            // file opened without an option.
            var expected = new[] { Path.GetFileNameWithoutExtension(path) + " - Alveria", "無題 - Alveria", Path.GetFileNameWithoutExtension(other) + " - Alveria" };
            // The first start stores the version in the fresh settings; Mono writes that file in place, so it starts alone.
            var first = Child($"/e \"{path}\"", config);
            // Waits up to 30 seconds for the first window before starting the others.
            for (var i = 0; i < 300 && !Ui.Windows().Any(w => w.title == expected[0]); i++) Thread.Sleep(100);
            // The four processes in order: first file, /e alone, other file alone, and the broken
            // file.
            var children = new[] { first }.Concat(new[] { "/e", $"\"{other}\"", $"/e \"{broken}\"" }.Select(args => Child(args, config))).ToArray();
            try
            {
                for (var i = 0; i < 300 && expected.Except(Ui.Windows().Select(w => w.title)).Any(); i++) Thread.Sleep(100);
                // Every expected title is among the open windows.
                Assert.Empty(expected.Except(Ui.Windows().Select(w => w.title)));
                // With the broken file, the main window, then the error box over it, bear the product name alone. Once the box
                // is there the main window is mapped and takes the X focus; Enter goes to the box's button, and the program ends.
                IntPtr[] Named() => Ui.Windows().Where(w => w.title == "Alveria").Select(w => w.window).ToArray();
                // Waits until two windows bear the product name alone.
                for (var i = 0; i < 300 && Named().Length < 2; i++) Thread.Sleep(100);
                Ui.Key(Named().First(), 0xff0d);
                Assert.True(children[3].WaitForExit(10000));
                // The program ended with exit code 0 after the error.
                Assert.Equal(0, children[3].ExitCode);
            }
            finally
            {
                // Ends any process still running and deletes its settings folder.
                foreach (var child in children.Where(c => !c.HasExited)) { child.Kill(); child.WaitForExit(); }
                Directory.Delete(config, true);
            }
        }

        [Fact]
        public void UndoAndRedoKeysReachTheMenusWhileAPlacedControlIsSelected()
        {
            Ui.NewProject();
            var button = Ui.Place("Button");
            // Placing shows the button's selection frame, which Mono focuses as it shows it.
            foreach (var (key, listed) in new[] { (0x7a, false), (0x79, true) })
            {
                // The keys go to the main window while the button's frame has the focus.
                Ui.Key(Ui.Run(() => Ui.Form.Handle), 0xffe3, key);
                Ui.Until(() => ControlManager.CtrlCombo.Items.Contains(button) == listed);
                Assert.Equal(listed, Ui.Run(() => ControlManager.CtrlCombo.Items.Contains(button)));
            }
        }

        /// <summary>
        /// The main window's open project, as used by the Confirm calls.
        /// </summary>
        static AlveriaProject Project => Ui.Get<AlveriaProject>("Project");
        /// <summary>
        /// An action that clicks the named menu item, passed on as the action to run.
        /// </summary>
        static Action Menu(string item) => () => Ui.Get<ToolStripItem>(item).PerformClick();
        /// <summary>
        /// Finds a control of the open layout by name and casts it to T.
        /// </summary>
        static T Item<T>(string name) => Ui.Run(() => (T)ControlManager.GetControlFromName(name));

        /// <summary>Saves a layout holding a button with the text "saved" through File > Save as.</summary>
        string SavedLayout()
        {
            Ui.NewProject();
            var button = (IgtButton)Ui.Place("Button");
            Ui.Run(() => button.Text = "saved");
            var path = Temp();
            Ui.Drive(Menu("SaveToolStripMenuItem"), ("DialogForm", Ui.FileName(path)));
            return path;
        }

        /// <summary>Opens a file in an untouched window, as File > Open and a drop do for their first file.</summary>
        static void Open(string path)
        {
            Ui.NewProject();
            // StartProcesses with one path opens it in this window and starts no other process.
            Ui.Drive(() => MainForm.StartProcesses(new[] { path }));
        }

        /// <summary>
        /// The names of the named control's direct children, in collection order.
        /// </summary>
        static string[] Children(string name) => Ui.Run(() => Item<Control>(name).Controls.Cast<Control>().Select(c => c.Name).ToArray());

        /// <summary>Previews the layout through Preview > Form, lets look see it, and ends it with Escape on the keyboard.</summary>
        static void PreviewForm(Action<Form> look) => Ui.Drive(Menu("FormToolStripMenuItem"), ("Form", f => { look(f); Ui.Key(f.Handle, 0xff1b); }));

        /// <summary>Starts the program in its own process, with its settings in the given folder.</summary>
        static Process Child(string args, string config)
        {
            // Runs the program's assembly under mono with the given arguments, without the shell.
            var info = new ProcessStartInfo("mono", $"\"{typeof(Program).Assembly.Location}\" {args}") { UseShellExecute = false };
            // Both XDG folders point at config, so the child's settings go there, apart from this
            // process's, and are removed with it.
            info.EnvironmentVariables["XDG_CONFIG_HOME"] = info.EnvironmentVariables["XDG_DATA_HOME"] = config;
            return Process.Start(info);
        }

        /// <summary>
        /// The arguments of the processes this program has just started again (the test runner here),
        /// which are ended.
        /// </summary>
        static string[] Started()
        {
            // This process's id, compared with each process's parent id.
            var self = Process.GetCurrentProcess().Id.ToString();
            // A child that has not yet run the program shows this same command line and is passed
            // over.
            var own = File.ReadAllText("/proc/self/cmdline");
            var started = new List<string>();
            // A child shows this process's command line until it runs the program, and ends some 70 ms later.
            for (var tries = 0; started.Count == 0 && tries < 1000; tries++, Thread.Sleep(5))
            foreach (var dir in Directory.GetDirectories("/proc").Where(d => Path.GetFileName(d).All(char.IsDigit)))
            {
                try
                {
                    var stat = File.ReadAllText(dir + "/stat");
                    // After the ')' that closes the command name, the fields are state and then
                    // the parent id; only children of this process go on.
                    if (stat.Substring(stat.LastIndexOf(')') + 2).Split(' ')[1] != self) continue;
                    var cmdline = File.ReadAllText(dir + "/cmdline");
                    // Arguments start at the executable's path; mono's own arguments before it are
                    // dropped.
                    var args = cmdline.Split('\0').SkipWhile(a => a != Application.ExecutablePath).ToArray();
                    if (args.Length == 0 || cmdline == own) continue;
                    // The arguments after the executable, joined by spaces, are recorded; the
                    // process is then killed.
                    started.Add(string.Join(" ", args.Skip(1)).Trim());
                    Process.GetProcessById(int.Parse(Path.GetFileName(dir))).Kill();
                }
                catch (SystemException) { } // ended meanwhile
            }
            return started.ToArray();
        }
    }
}
