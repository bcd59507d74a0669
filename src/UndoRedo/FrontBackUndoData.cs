/*
 * Restores a control's z-order position among its siblings. Execute reads the current child index,
 * sets the stored one, keeps the previous index for the next call, then selects the control.
 */
using Alveria.AlveriaControl;
using System.Windows.Forms;

namespace Alveria.UndoRedo
{
    public class FrontBackUndoData : IUndoData
    {
        private ILayoutControl Ctrl;
        private int OldIndex;

        public FrontBackUndoData(ILayoutControl ctrl, int oldIndex)
        {
            Ctrl = ctrl;
            OldIndex = oldIndex;
        }

        public void Execute()
        {
            int newIndex = GetControlIndex(Ctrl, out Control ctrl, out Control parent);
            parent.Controls.SetChildIndex(ctrl, OldIndex);
            OldIndex = newIndex;
            ControlSelectManager.SelectControl(Ctrl);
        }

        /// <summary>
        /// Components are ordered inside ControlManager.ComponentPanel through their DisplayCtrl,
        /// while other layout controls are cast to Control and ordered within their own Parent. The
        /// out values let Execute set the index on the same pair that was read.
        /// </summary>
        public static int GetControlIndex(ILayoutControl layCtrl, out Control ctrl, out Control parent)
        {
            ILayoutComponent layComp = layCtrl as ILayoutComponent;
            if (layComp != null)
            {
                parent = ControlManager.ComponentPanel;
                ctrl = layComp.DisplayCtrl;
            }
            else
            {
                parent = layCtrl.Parent;
                ctrl = (Control)layCtrl;
            }
            return parent.Controls.GetChildIndex(ctrl);
        }
    }
}
