/*
 * Reverts property edits on several layout controls, with one descriptor and one old value for
 * each control at the same index. Execute captures each control's current value, whether it is at
 * its default, and its bounds. It then sets the stored value or resets the property, puts back the
 * stored bounds, and keeps the captured state so the next call goes the other way. Afterwards the
 * controls are reselected and the property grid is refreshed.
 */
using Alveria.AlveriaControl;
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace Alveria.UndoRedo
{
    /// <summary>
    /// プロパティ変更時のデータ。
    /// コントロールのLocation,Sizeは含まないので、別途Moveのデータ生成
    /// </summary>
    public class PropertyUndoData : IUndoData, IDisposable
    {
        private ILayoutControl[] Ctrls;
        private readonly object[] OldValues;
        private readonly bool[] IsDefaultArray;
        private readonly PropertyDescriptor[] Descriptors;
        private readonly Rectangle[] OldBoundsArray;

        public PropertyUndoData(ILayoutControl[] ctrls, object[] oldValues, bool[] isDefaultArray, PropertyDescriptor[] descriptors, Rectangle[] oldBounds)
        {
            Ctrls = ctrls;
            OldValues = (object[])oldValues.Clone();
            IsDefaultArray = (bool[])isDefaultArray.Clone();
            Descriptors = (PropertyDescriptor[])descriptors.Clone();
            OldBoundsArray = (Rectangle[])oldBounds.Clone();
        }
        
        public void Execute()
        {
            ControlSelectManager.HideAllSelectControl();
            for (int i = 0; i < Ctrls.Length; i++)
            {
                object currentValue = Descriptors[i].GetValue(Ctrls[i]);
                // A property that cannot be reset counts as being at its default, so the next call
                // resets it instead of setting a value.
                bool currentIsDefault = !Descriptors[i].CanResetValue(Ctrls[i]);
                Rectangle currentBounds = default(Rectangle);
                if (Ctrls[i] is Control c)
                    currentBounds = c.Bounds;

                if (IsDefaultArray[i])
                    Descriptors[i].ResetValue(Ctrls[i]);
                else
                    Descriptors[i].SetValue(Ctrls[i], OldValues[i]);
                if (Ctrls[i] is Control ctrl)
                {
                    // Setting a property can resize a control; the stored bounds put it back, and
                    // currentBounds was taken before the change.
                    if (ctrl.Bounds != OldBoundsArray[i])
                        ctrl.Bounds = OldBoundsArray[i];
                    OldBoundsArray[i] = currentBounds;
                }

                OldValues[i] = currentValue;
                IsDefaultArray[i] = currentIsDefault;
            }
            ControlSelectManager.SelectControls(Ctrls);
            ControlManager.CtrlPropertyGrid.Refresh();
        }

        ~PropertyUndoData()
        {
            Dispose(false);
        }

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        protected virtual void Dispose(bool isDisposing)
        {
            // On dispose, stored values that are real values rather than defaults, and are not
            // layout components, are disposed if they implement IDisposable.
            if (isDisposing)
                for (int i = 0; i < Ctrls.Length; i++)
                    if (!IsDefaultArray[i] && !(OldValues[i] is ILayoutComponent))
                    {
                        IDisposable disp = OldValues[i] as IDisposable;
                        if (disp != null)
                            disp?.Dispose();
                    }
        }
    }
}
