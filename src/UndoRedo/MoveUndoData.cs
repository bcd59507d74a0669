/*
 * Undoes or redoes moving a group of controls, including moves between parents. Execute compares
 * the stored parent with the first control's current parent. If they match, it only swaps
 * locations; otherwise it also reparents each control and restores its child index. After each
 * call, the stored locations, parent and indices describe the state just left, so the object
 * alternates.
 */
using Alveria.AlveriaControl;
using System.Drawing;
using System.Windows.Forms;

namespace Alveria.UndoRedo
{
    public class MoveUndoData : IUndoData
    {
        private ILayoutControl[] Ctrls;
        private Point[] OldLocations;
        private Control OldParent;
        private int[] OldIndicies;

        /// <summary>
        /// This overload stores no indices and takes the first control's current parent as the old
        /// parent, which fits moves within one parent, where the index branch is not taken.
        /// </summary>
        public MoveUndoData(ILayoutControl[] ctrls, Point[] oldLocations) : this(ctrls, oldLocations, ctrls[0].Parent, null) { }

        public MoveUndoData(ILayoutControl[] ctrls, Point[] oldLocations, Control oldParent, int[] oldIndicies)
        {
            Ctrls = ctrls;
            OldLocations = (Point[])oldLocations.Clone();
            OldParent = oldParent;
            OldIndicies = (int[])oldIndicies?.Clone();
        }

        public void Execute()
        {
            Control currentParent = Ctrls[0].Parent;
            ControlSelectManager.HideAllSelectControl();
            if (OldParent != currentParent)
            {
                // Indices in the current parent are read before any control leaves it, because
                // reparenting shifts them.
                int[] buffIndicies = new int[Ctrls.Length];
                for (int i = 0; i < Ctrls.Length; i++)
                    buffIndicies[i] = currentParent.Controls.GetChildIndex((Control)Ctrls[i]);
                for (int i = 0; i < Ctrls.Length; i++)
                {
                    Control ctrl = (Control)Ctrls[i];
                    Point buff = ctrl.Location;
                    ctrl.Parent = OldParent;
                    ctrl.Location = OldLocations[i];
                    OldLocations[i] = buff;
                }
                for (int i = 0; i < Ctrls.Length; i++)
                    OldParent.Controls.SetChildIndex((Control)Ctrls[i], OldIndicies[i]);
                OldIndicies = buffIndicies;
                OldParent = currentParent;
            }
            else
                for (int i = 0; i < Ctrls.Length; i++)
                {
                    Control ctrl = (Control)Ctrls[i];
                    Point buff = ctrl.Location;
                    ctrl.Location = OldLocations[i];
                    OldLocations[i] = buff;
                }
            ControlSelectManager.SelectControls(Ctrls);
        }
    }
}
