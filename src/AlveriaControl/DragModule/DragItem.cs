/*
 * Wraps one control during a drag. Construction records the original parent, index and location.
 * It then lifts the control onto MainForm.LayoutForm at the same screen position; component items
 * stay in their panel. DragMove places the control at its base location plus the mouse offset.
 * GetDragItems collects the selected, undocked children and clears their selection flags.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace Alveria.AlveriaControl.DragModule
{
	public class DragItem
	{
		public Control Ctrl { get; private set; }
		public int Index { get; private set; }
		public Point OldLocation { get; private set; }
		public Control OldParent { get; private set; }
		private Point BaseLocation;

		public DragItem(Control ctrl, int index)
		{
			this.Ctrl = ctrl;
			this.Index = index;
			this.OldParent = this.Ctrl.Parent;
			this.OldLocation = ctrl.Location;
			Point screenPoint;
			if (ctrl is ComponentStrageItem)
			{
				// Component items keep their parent, so their location needs no conversion.
				screenPoint = ctrl.Location;
			}
			else
			{
				// Converting through screen coordinates keeps the control from jumping when it is
				// reparented to the layout form.
				screenPoint = ctrl.Parent.PointToScreen(ctrl.Location);
				screenPoint = MainForm.LayoutForm.PointToClient(screenPoint);
				this.Ctrl.Parent = MainForm.LayoutForm;
			}
			this.BaseLocation = screenPoint;
			this.Ctrl.Location = screenPoint;
			this.Ctrl.BringToFront();
		}

		public void DragMove(Point diff)
		{
			var point = BaseLocation;
			// The offset is added to the fixed base, not to the current location, so repeated
			// moves do not accumulate; a base of (10,20) with a diff of (5,-3) gives (15,17).
			point.Offset(diff);
			Ctrl.Location = point;
			Ctrl.Update();
		}

		public static DragItem[] GetDragItems(Control parent)
		{
			var ctrls = new Control[parent.Controls.Count];
			// The children are copied first because the DragItem constructor changes Parent, which
			// would alter parent.Controls during the loop.
			parent.Controls.CopyTo(ctrls, 0);
			var list = new System.Collections.Generic.List<DragItem>();
			// The loop walks from the end back to the start; Index keeps each control's original
			// position in the collection.
			for (int i = ctrls.Length - 1; i != -1; i--)
			{
				var item = ctrls[i];
				if (item is ComponentStrageItem)
				{
					var iten = (ComponentStrageItem)item;
					if (iten.IsSelected)
					{
						list.Add(new DragItem(item, i));
						// ItemDragManager.End sets the selection again after the move is
						// committed.
						iten.IsSelected = false;
					}
				}
				else
				{
					var iten = item as ILayoutControl;
					if ((iten != null) &&
						(iten.IsSelected) &&
						(item.Dock == DockStyle.None))
					{
						list.Add(new DragItem(item, i));
						iten.IsSelected = false;
					}
				}
			}
			return list.ToArray();
		}

	}
}
