/*
 * Reverts edits to sub-properties of a read-only property. For each control, ParentDescriptors[i]
 * fetches the owning object from the control, and Descriptors[i] gets and sets the value on that
 * object. Each Execute swaps the stored value and bounds with the current ones, then reselects the
 * controls and refreshes the property grid.
 */
using Alveria.AlveriaControl;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace Alveria.UndoRedo
{
    public class ReadOnlyPropertyUndoData : IUndoData
    {
        private ILayoutControl[] Ctrls;
        private readonly object[] OldValues;
        private readonly PropertyDescriptor[] ParentDescriptors;
        private readonly PropertyDescriptor[] Descriptors;
        private readonly Rectangle[] OldBoundsArray;

        public ReadOnlyPropertyUndoData(ILayoutControl[] ctrls, object[] oldValues, PropertyDescriptor[] parentDescriptors, PropertyDescriptor[] descriptors, Rectangle[] oldBounds)
        {
            Ctrls = ctrls;
            OldValues = (object[])oldValues.Clone();
            ParentDescriptors = (PropertyDescriptor[])parentDescriptors.Clone();
            Descriptors = (PropertyDescriptor[])descriptors.Clone();
            OldBoundsArray = (Rectangle[])oldBounds.Clone();
        }
        
        public void Execute()
        {
            ControlSelectManager.HideAllSelectControl();
            for (int i = 0; i < Ctrls.Length; i++)
            {
                object parentObj = ParentDescriptors[i].GetValue(Ctrls[i]);
                Rectangle currentBounds = default(Rectangle);
                // Bounds are captured before SetValue, because changing the sub-property can move
                // or resize the control; they become the stored bounds for the next call.
                if (Ctrls[i] is Control ctrl)
                    currentBounds = ctrl.Bounds;
                object currentValue = Descriptors[i].GetValue(parentObj);

                Descriptors[i].SetValue(parentObj, OldValues[i]);
                if (Ctrls[i] is Control c)
                {
                    if (c.Bounds != OldBoundsArray[i])
                        c.Bounds = OldBoundsArray[i];
                    OldBoundsArray[i] = currentBounds;
                }

                // Keeping the value read before the change lets the next Execute redo it.
                OldValues[i] = currentValue;
            }
            ControlSelectManager.SelectControls(Ctrls);
            ControlManager.CtrlPropertyGrid.Refresh();
        }
    }
}
