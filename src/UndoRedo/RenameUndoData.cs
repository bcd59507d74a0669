/*
 * Swaps a layout control's name with the stored one on each Execute, then refreshes the control
 * combo and selects the control.
 */
using Alveria.AlveriaControl;

namespace Alveria.UndoRedo
{
    public class RenameUndoData : IUndoData
    {
        private ILayoutControl Ctrl;
        private string OldName;

        public RenameUndoData(ILayoutControl ctrl, string oldName)
        {
            Ctrl = ctrl;
            OldName = oldName;
        }

        public void Execute()
        {
            string buff = Ctrl.Name;
            Ctrl.Name = OldName;
            OldName = buff;
            // Components also rerun InitLayoutParam after the rename.
            if (Ctrl is ILayoutComponent)
                Ctrl.InitLayoutParam();
            ControlManager.CtrlCombo.Refresh();
            ControlSelectManager.SelectControl(Ctrl);
        }
    }
}
