using Alveria.AlveriaControl;
using Alveria.AlveriaControl.AlveriaMenu;

namespace Alveria.AlveriaJson.MenuJson
{
    /// <summary>
    /// Context menus are saved as components and rebuilt from their source template.
    /// </summary>
    public class ContextMenuStripJson : MenuItemJson.ToolStripDropDownMenuJson
    {
        public ContextMenuStripJson()
        {
        }

        public ContextMenuStripJson(ILayoutComponent ctrl) : base(ctrl)
        {
        }

        protected override ILayoutControl SourceCtrl
        { get { return IgtContextMenuStrip.SourceContextMenuStrip; } }
    }
}
