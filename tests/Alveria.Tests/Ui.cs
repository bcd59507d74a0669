using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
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
        const BindingFlags Any = BindingFlags.Instance | BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic;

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

        /// <summary>
        /// Starts an action that opens a modal window, waits for that window, lets the test answer
        /// it on the UI thread, then waits for the action to end.
        /// </summary>
        public static void Modal(Action start, Func<Form, bool> match, Action<Form> answer)
        {
            var before = Run(() => Application.OpenForms.Cast<Form>().ToArray());
            var result = Form.BeginInvoke(start);
            Form dialog = null;
            for (var i = 0; i < 200 && dialog == null; i++)
            {
                Thread.Sleep(50);
                dialog = Run(() => Application.OpenForms.Cast<Form>().FirstOrDefault(f => !before.Contains(f) && f.Visible && match(f)));
            }
            if (dialog == null) throw new TimeoutException("no modal window");
            Run(() => answer(dialog));
            Form.EndInvoke(result);
        }

        /// <summary>Answers a message box with the given button.</summary>
        public static void Answer(Action start, DialogResult result)
            => Modal(start, f => f.GetType().Name == "MessageBoxForm", f => f.DialogResult = result);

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
