using System.Linq;
using System.Windows.Forms;
using Alveria.AlveriaControl;
using Xunit;

namespace Alveria.Tests
{
    [Collection("Ui")]
    public class EditorTests
    {
        [Fact]
        public void StartShowsMenusToolboxLayoutAndGrid()
        {
            Ui.NewProject();
            var counts = Ui.Run(() => Ui.Get<TreeView>("CtrlTree").Nodes.Cast<TreeNode>().Select(n => n.Nodes.Count).ToArray());
            Assert.Equal(new[] { 21, 3, 4, 3, 8 }, counts);
            Assert.Equal(5, Ui.Run(() => Ui.Get<MenuStrip>("AlveriaMenuStrip").Items.Count));
            Assert.True(Ui.Run(() => ((Form)MainForm.LayoutForm).Visible));
            Assert.Same(MainForm.LayoutForm, Ui.Run(() => ControlManager.CtrlPropertyGrid.SelectedObject));
            Assert.Equal("無題 - " + Application.ProductName, Ui.Run(() => Ui.Form.Text));
        }

        [Fact]
        public void PlacedItemsGetUniqueNames()
        {
            Ui.NewProject();
            var a = Ui.Place("Button");
            var b = Ui.Place("Button");
            var tip = Ui.Place("ToolTip");
            Assert.Equal("Button1", a.Name);
            Assert.Equal("Button2", b.Name);
            Assert.IsAssignableFrom<ILayoutComponent>(tip);
        }

        [Fact]
        public void NewProjectAsksToSaveUnsavedChanges()
        {
            Ui.NewProject();
            Ui.Place("Button");
            Ui.Run(() => MainForm.IsSaved = false);
            Ui.Answer(() => Ui.Get<ToolStripItem>("NewProjectToolStripMenuItem").PerformClick(), DialogResult.No);
            Assert.Equal(1, Ui.Run(() => ControlManager.CtrlCombo.Items.Count));
        }
    }
}
