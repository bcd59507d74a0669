using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Threading;
using System.Windows.Forms;
using Alveria.AlveriaControl;
using Xunit;

namespace Alveria.Tests
{
    /// <summary>Every test shares the one main window, one at a time; it closes after the last.</summary>
    [CollectionDefinition("Ui")]
    public class UiCollection : ICollectionFixture<UiCollection.Closer>
    {
        public class Closer : IDisposable
        {
            public void Dispose()
            {
                Ui.Run(() => MainForm.IsSaved = true);
                Ui.Run(() => Ui.Form.Close());
                Ui.Thread.Join(10000);
            }
        }
    }

    /// <summary>A test's temporary files: new names in the temporary folder, removed after the test.</summary>
    public abstract class TempFiles : IDisposable
    {
        readonly List<string> temps = new List<string>();
        public void Dispose() => temps.ForEach(File.Delete);

        /// <summary>A new path in the temporary folder.</summary>
        protected static string TempName() => Path.Combine(Path.GetTempPath(), "alveria-" + Guid.NewGuid().ToString("N"));

        protected string Temp(string extension = ".alveria")
        {
            temps.Add(TempName() + extension);
            return temps.Last();
        }
    }

    /// <summary>
    /// The program's main window, started as Program.Main starts it, on its own UI thread; tests
    /// drive it through its menus and handlers.
    /// </summary>
    public static class Ui
    {
        public const BindingFlags Any = BindingFlags.Instance | BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic;

        public static readonly MainForm Form;
        public static readonly Thread Thread;

        static Ui()
        {
            var ready = new ManualResetEvent(false);
            MainForm form = null;
            var thread = new Thread(() =>
            {
                Application.EnableVisualStyles();
                form = new MainForm();
                form.Shown += (s, e) => ready.Set();
                Application.Run(form);
            }) { IsBackground = true };
            thread.SetApartmentState(ApartmentState.STA);
            thread.Start();
            ready.WaitOne();
            Form = form;
            Thread = thread;
        }

        /// <summary>Runs on the UI thread and waits for it.</summary>
        public static void Run(Action action) => Form.Invoke(action);
        public static T Run<T>(Func<T> func) => (T)Form.Invoke(func);

        /// <summary>Waits up to 2 s for a condition, checked on the UI thread, that the X server's events bring about.</summary>
        public static void Until(Func<bool> done) { for (var i = 0; i < 20 && !Run(done); i++) Thread.Sleep(100); }

        /// <summary>A private field of the main window (its menus, buttons and panels).</summary>
        public static T Get<T>(string name) => (T)typeof(MainForm).GetField(name, Any).GetValue(Form);

        /// <summary>Clicks a menu item or tool button of the main window.</summary>
        public static void Click(string item) => Run(() => Get<ToolStripItem>(item).PerformClick());

        /// <summary>Calls a private event handler of the main window.</summary>
        public static void Handler(string name, EventArgs e = null)
            => Run(() => { typeof(MainForm).GetMethod(name, Any).Invoke(Form, new object[] { Form, e ?? EventArgs.Empty }); });

        /// <summary>Calls a private member of any object or type.</summary>
        public static object Call(object target, string name, params object[] args)
        {
            var type = target as Type ?? target.GetType();
            return type.GetMethod(name, Any, null, args.Select(a => a.GetType()).ToArray(), null).Invoke(target is Type ? null : target, args);
        }

        /// <summary>A private field of any object, looked for in its type and then its base types.</summary>
        public static T Field<T>(object o, string name)
        {
            for (var t = o.GetType(); ; t = t.BaseType)
                if (t.GetField(name, Any) is FieldInfo f) return (T)f.GetValue(o);
        }

        /// <summary>Calls a private handler of a dialog, as its button does.</summary>
        public static void Press(Form form, string handler) => Call(form, handler, form, EventArgs.Empty);

        /// <summary>The text of the last message box answered by Reply.</summary>
        public static string Said;

        /// <summary>Answers a message box, keeping its text in Said.</summary>
        public static Action<Form> Reply(DialogResult result) => f => { Said = Field<string>(f, "msgbox_text"); f.DialogResult = result; };

        /// <summary>Answers a message box with the given button.</summary>
        public static void Answer(Action start, DialogResult result) => Drive(start, ("MessageBoxForm", Reply(result)));

        /// <summary>Answers a file dialog with a path, as typing it and pressing its OK button does.</summary>
        public static Action<Form> FileName(string path) => f =>
        {
            var dialog = Field<object>(f, "owner");
            Field<ComboBox>(dialog, "fileNameComboBox").Text = path;
            Field<Button>(dialog, "openSaveButton").PerformClick();
        };

        /// <summary>
        /// Starts an action on the UI thread, answers the windows it opens one after another (by type
        /// name), and waits for it; an action that doesn't end (an unexpected window) fails the test.
        /// </summary>
        public static void Drive(Action start, params (string type, Action<Form> answer)[] steps)
        {
            var seen = Run(() => Application.OpenForms.Cast<Form>().ToList());
            var run = Form.BeginInvoke(start);
            foreach (var (type, answer) in steps)
            {
                var form = Shown(seen, type, f => f.GetType().Name == type);
                seen.Add(form);
                Run(() => answer(form));
            }
            if (!run.AsyncWaitHandle.WaitOne(10000))
            {
                Run(() => Application.OpenForms.Cast<Form>().Where(f => !seen.Contains(f) && f.Visible).ToList().ForEach(f => f.DialogResult = DialogResult.Cancel));
                throw new TimeoutException("an unexpected window");
            }
            Form.EndInvoke(run);
        }

        /// <summary>Starts an action that opens a dialog of type T and returns the dialog, still open.</summary>
        public static T Open<T>(Action start, out IAsyncResult result) where T : Form
        {
            var before = Run(() => Application.OpenForms.Cast<Form>().ToList());
            result = Form.BeginInvoke(start);
            return (T)Shown(before, typeof(T).Name, f => f is T);
        }

        /// <summary>Waits for a window that is not among those seen, is shown and matches; the name is for the failure.</summary>
        static Form Shown(List<Form> seen, string name, Func<Form, bool> match)
        {
            for (var i = 0; i < 200; i++)
            {
                Thread.Sleep(50);
                var form = Run(() => Application.OpenForms.Cast<Form>().FirstOrDefault(f => !seen.Contains(f) && f.Visible && match(f)));
                if (form != null) return form;
            }
            throw new TimeoutException("no " + name);
        }

        [DllImport("libX11.so.6")] static extern IntPtr XOpenDisplay(IntPtr name);
        [DllImport("libX11.so.6")] static extern IntPtr XDefaultRootWindow(IntPtr display);
        [DllImport("libX11.so.6")] static extern int XQueryTree(IntPtr display, IntPtr window, out IntPtr root, out IntPtr parent, out IntPtr children, out int count);
        [DllImport("libX11.so.6")] static extern int XFetchName(IntPtr display, IntPtr window, out IntPtr name);
        [DllImport("libX11.so.6")] static extern int XFree(IntPtr data);
        [DllImport("libX11.so.6")] static extern int XCloseDisplay(IntPtr display);
        [DllImport("libX11.so.6")] static extern int XSetInputFocus(IntPtr display, IntPtr window, int revertTo, IntPtr time);
        [DllImport("libX11.so.6")] static extern byte XKeysymToKeycode(IntPtr display, IntPtr keysym);
        [DllImport("libX11.so.6")] static extern int XFlush(IntPtr display);
        [DllImport("libXtst.so.6")] static extern int XTestFakeMotionEvent(IntPtr display, int screen, int x, int y, UIntPtr delay);
        [DllImport("libXtst.so.6")] static extern int XTestFakeButtonEvent(IntPtr display, uint button, bool press, UIntPtr delay);
        [DllImport("libXtst.so.6")] static extern int XTestFakeKeyEvent(IntPtr display, uint keycode, bool press, UIntPtr delay);

        /// <summary>The titled top-level windows on the display (every process's), from bottom to top.</summary>
        public static (IntPtr window, string title)[] Windows()
        {
            var display = XOpenDisplay(IntPtr.Zero);
            XQueryTree(display, XDefaultRootWindow(display), out _, out _, out var children, out var count);
            var windows = new List<(IntPtr, string)>();
            for (var i = 0; i < count; i++)
                if (XFetchName(display, Marshal.ReadIntPtr(children, i * IntPtr.Size), out var name) != 0 && name != IntPtr.Zero)
                {
                    windows.Add((Marshal.ReadIntPtr(children, i * IntPtr.Size), Marshal.PtrToStringAnsi(name)));
                    XFree(name);
                }
            if (children != IntPtr.Zero) XFree(children);
            XCloseDisplay(display);
            return windows.ToArray();
        }

        /// <summary>Presses keys (a modifier first) on the X server's keyboard with the X focus on a window, as a user does.</summary>
        public static void Key(IntPtr window, params int[] keysyms)
        {
            var display = XOpenDisplay(IntPtr.Zero);
            XSetInputFocus(display, window, 1, IntPtr.Zero);
            var codes = keysyms.Select(k => XKeysymToKeycode(display, (IntPtr)k)).ToArray();
            foreach (var code in codes) XTestFakeKeyEvent(display, code, true, UIntPtr.Zero);
            foreach (var code in codes.AsEnumerable().Reverse()) XTestFakeKeyEvent(display, code, false, UIntPtr.Zero);
            XFlush(display);
            XCloseDisplay(display);
        }

        /// <summary>Drives the X server's pointer: moves to each point it is not at, pressing or releasing the button there.</summary>
        public static void Pointer(uint button, params (Point at, bool? press)[] steps)
        {
            var display = XOpenDisplay(IntPtr.Zero);
            Point? last = null;
            foreach (var (at, press) in steps)
            {
                if (at != last) XTestFakeMotionEvent(display, -1, at.X, at.Y, UIntPtr.Zero);
                last = at;
                if (press != null) XTestFakeButtonEvent(display, button, press.Value, UIntPtr.Zero);
                XFlush(display);
                Thread.Sleep(200);
            }
            XCloseDisplay(display);
        }

        /// <summary>Starts a new, empty project in the main window, dropping unsaved changes.</summary>
        public static void NewProject()
        {
            Run(() => MainForm.IsSaved = true);
            Click("NewProjectToolStripMenuItem");
        }

        /// <summary>Adds a toolbox item as a double-click on it does.</summary>
        public static ILayoutControl Place(string typeName)
        {
            return Run(() =>
            {
                var tree = Get<TreeView>("CtrlTree");
                tree.SelectedNode = tree.Nodes.Cast<TreeNode>().SelectMany(c => c.Nodes.Cast<TreeNode>()).First(n => n.Text == typeName);
                Call(Form, "CtrlTree_MouseDoubleClick", Form, new MouseEventArgs(MouseButtons.Left, 2, 0, 0, 0));
                return ControlSelectManager.SelectedCtrl;
            });
        }
    }
}
