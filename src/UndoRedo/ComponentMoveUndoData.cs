/*
 * Swaps the locations of component storage items with the stored locations on each Execute, so
 * repeated calls alternate between the two positions. It hides all selection marks first and
 * afterwards selects the items' base controls.
 */
using Alveria.AlveriaControl;
using Alveria.AlveriaControl.DragModule;
using System.Drawing;

namespace Alveria.UndoRedo
{
    public class ComponentMoveUndoData : IUndoData
    {
        private readonly Point[] OldLocations;

        private ComponentStrageItem[] Components;

        public ComponentMoveUndoData(ComponentStrageItem[] components, Point[] oldLocations)
        {
            Components = components;
            OldLocations = oldLocations;
        }

        public void Execute()
        {
            ControlSelectManager.HideAllSelectControl();
            ILayoutControl[] ctrls = new ILayoutControl[Components.Length];
            for (int i = 0; i < Components.Length; i++)
            {
                Point buff = Components[i].Location;
                // OldLocations runs parallel to Components and receives the current location,
                // which keeps the swap reversible.
                Components[i].Location = OldLocations[i];
                OldLocations[i] = buff;
                ctrls[i] = Components[i].BaseCtrl;
            }
            ControlSelectManager.SelectControls(ctrls);
        }
    }
}
