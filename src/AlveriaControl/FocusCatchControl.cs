/*
 * Hidden focus holder that turns arrow-key presses into one-pixel moves of the selected layout
 * controls or components and records each move for undo. OnKeyDown maps each arrow key to an
 * offset and passes it to MoveControls, which reads the current selection from
 * ControlSelectManager. Components are moved through their display controls, and ordinary controls
 * are moved directly unless docked. The previous locations go to UndoManager so the move can be
 * reversed.
 */
using Alveria.AlveriaControl.AlveriaType.AlveriaTab;
using Alveria.UndoRedo;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace Alveria.AlveriaControl
{
    /// <summary>
    /// 矢印キーによるControlの移動とUndoData登録を行う
    /// </summary>
    public class FocusCatchControl : TextBox
    {
        public FocusCatchControl()
            : base()
        {
            // Kept out of the tab order and read-only, so it can hold focus without being tabbed
            // into or accepting typed text.
            this.TabStop = false;
            this.ReadOnly = true;
            // The negative width and height put it just outside the parent's visible area, so it
            // can take keys while staying out of sight.
            this.Location = new Point(-Width, -Height);
        }

        protected override void OnKeyDown(KeyEventArgs e)
        {
            switch (e.KeyCode)
            {
                case Keys.Left:
                    this.MoveControls(new Point(-1, 0));
                    break;
                case Keys.Up:
                    this.MoveControls(new Point(0, -1));
                    break;
                case Keys.Right:
                    this.MoveControls(new Point(1, 0));
                    break;
                case Keys.Down:
                    this.MoveControls(new Point(0, 1));
                    break;
            }
        }

        private void MoveControls(Point diff)
        {
            // Forms and tab pages are never moved by the arrow keys.
            if (ControlSelectManager.SelectedCtrl is IgtForm
                    || ControlSelectManager.SelectedCtrl is IgtTabPage)
            {
                return;
            }

            var ctrls = ControlSelectManager.GetSelectedCtrls();

            // Indexing element 0 needs a non-empty selection, and that element's type alone picks
            // the branch.
            if (ctrls[0] is ILayoutComponent)
            {
                // すべてILayoutComponentの時
                var coms = ctrls.Cast<ILayoutComponent>().ToArray();
                var comDisps = new DragModule.ComponentStrageItem[coms.Length];
                var locations = new Point[coms.Length];

                for (int i = 0; i < coms.Length; i++)
                {
                    comDisps[i] = coms[i].DisplayCtrl;
                    // Point is a struct, so pos is a copy and Offset changes only the copy. For
                    // example, Left turns (10, 20) into (9, 20).
                    var pos = comDisps[i].Location;
                    pos.Offset(diff);
                    // The old location is saved before the assignment below so the undo data can
                    // restore it.
                    locations[i] = comDisps[i].Location;
                    comDisps[i].Location = pos;
                    // Update forces an immediate repaint of the moved display control.
                    comDisps[i].Update();
                }

                UndoManager.AddUndoData(new ComponentMoveUndoData(comDisps, locations));
            }
            else
            {
                var selectCtrl = new System.Collections.Generic.List<ILayoutControl>();
                var locations = new System.Collections.Generic.List<Point>();

                for (int i = 0; i < ctrls.Length; i++)
                {
                    Control selCtrl = (Control)ctrls[i];
                    // Docked controls take their position from the parent's layout, so they are
                    // skipped and left out of the undo data.
                    if (selCtrl.Dock == DockStyle.None)
                    {
                        selectCtrl.Add(ctrls[i]);
                        locations.Add(selCtrl.Location);
                        Point pos = selCtrl.Location;
                        pos.Offset(diff);
                        selCtrl.Location = pos;
                    }
                }

                // An undo entry is added only when at least one control moved, so none is added
                // when every selected control is docked. The property grid is refreshed so it
                // shows the new Location.
                if (0 < selectCtrl.Count)
                {
                    UndoManager.AddUndoData(
                        new MoveUndoData(selectCtrl.ToArray(), locations.ToArray()));

                    ControlManager.CtrlPropertyGrid.Refresh();
                }
            }
        }
    }
}
