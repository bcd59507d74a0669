/*
 * Records adding or removing a group of layout controls so that one object can both undo and redo
 * the change. Each Execute removes the controls through ControlManager if they are currently
 * added, or re-adds them if not. It then flips IsAdd so the next call does the opposite. Disposal
 * tears the controls down only while they are in the removed state.
 */
using Alveria.AlveriaControl;
using System;
using System.Windows.Forms;

namespace Alveria.UndoRedo
{
    public class AddRemoveUndoData : IUndoData, IDisposable
    {
        private ILayoutControl[] Ctrls;
        private bool IsAdd;

        /// <summary>
        /// For a single control, isAdd defaults to true, so the first Execute removes it and undoes
        /// its addition.
        /// </summary>
        public AddRemoveUndoData(ILayoutControl ctrl) : this(new ILayoutControl[] { ctrl }, true) { }
        public AddRemoveUndoData(ILayoutControl ctrl, bool isAdd) : this(new ILayoutControl[] { ctrl }, isAdd) { }

        public AddRemoveUndoData(ILayoutControl[] ctrls, bool isAdd)
        {
            IsAdd = isAdd;
            Ctrls = ctrls;
        }

        public void Execute()
        {
            if (IsAdd)
                ControlManager.RemoveControl(Ctrls);
            else
                ControlManager.ReAddControl(Ctrls);
            // The flip makes undo and redo alternate on the same object: IsAdd true removes and
            // becomes false, and the next call re-adds and makes it true again.
            IsAdd = !IsAdd;
        }

        ~AddRemoveUndoData()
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
            // Only an explicit dispose while the controls are removed (IsAdd false) detaches them
            // from their parent and disposes them, along with any selection frame and a
            // component's display control; added controls stay live.
            if (isDisposing && !IsAdd)
                foreach (object ctrl in Ctrls)
                {
                    Control c = ctrl as Control;
                    if (c != null)
                        c.Parent = null;
                    ILayoutControl i = ctrl as ILayoutControl;
                    if (i != null)
                    {
                        i.SelectedFrame?.Dispose();
                        ILayoutComponent il = ctrl as ILayoutComponent;
                        if (il != null)
                            il.DisplayCtrl.Dispose();
                    }
                    IDisposable d = ctrl as IDisposable;
                    if (d != null)
                        d.Dispose();
                }
        }
    }
}
