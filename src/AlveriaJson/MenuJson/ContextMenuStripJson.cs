/*
 * Context menu strips are stored as components. A new strip is created from the
 * IgtContextMenuStrip.SourceContextMenuStrip prototype, and the item tree held in the inherited
 * Items is then written into that strip's item collection.
 */
using Alveria.AlveriaControl;
using Alveria.AlveriaControl.AlveriaMenu;
using System.Windows.Forms;

namespace Alveria.AlveriaJson.MenuJson
{
    public class ContextMenuStripJson : MenuItemJson.ToolStripDropDownMenuJson
    {
        public ContextMenuStripJson()
        {
        }

        public ContextMenuStripJson(ILayoutComponent ctrl) : base(ctrl)
        {
        }

        /// <summary>
        /// Prototype from which rebuilt context menu strips are created.
        /// </summary>
        protected override ILayoutControl SourceCtrl
        { get { return IgtContextMenuStrip.SourceContextMenuStrip; } }

        /// <summary>
        /// Components are built through this overload, so the saved items are put back here too.
        /// </summary>
        public override ILayoutControl GetLayoutControl()
        {
            ToolStrip menu = (ToolStrip)base.GetLayoutControl();
            if (this.Items != null)
            {
                this.Items.SetDropDownItems(menu.Items);
            }
            return (ILayoutControl)menu;
        }
    }
}
