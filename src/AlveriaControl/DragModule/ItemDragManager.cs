/*
 * Runs one drag gesture. Start records the mouse position and the parent and turns off keyboard
 * input. Move turns the gesture into a real drag once the pointer has moved and more than 100 ms
 * have passed, then shifts every DragItem by the mouse offset. End commits the move through
 * ControlManager, selects the items again and resets the state. A second Start while a gesture is
 * armed ends it instead of starting a new one.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.Windows.Forms;

namespace Alveria.AlveriaControl.DragModule
{
	internal class ItemDragManager
	{
		/// <summary>
		/// The stopwatch is static and shared by all instances, and it is restarted only when it is
		/// stopped.
		/// </summary>
		private static Stopwatch DragStopwatch = new Stopwatch();

		private Control Parent;
		private readonly List<DragItem> DragItems = new List<DragItem>();
		public bool IsDragNow { get; private set; }
		private bool IsInited;
		private Point DragBasePoint;

		private const long DragEnableTime = 100; // ms

		public void Start(Control parent)
		{
			if (this.IsInited)
				{ this.End(); return; }

			if (!DragStopwatch.IsRunning)
				{ DragStopwatch.Restart(); }
			this.IsInited = true;
			// These are screen coordinates, the same as Control.MousePosition in Move.
			this.DragBasePoint = Control.MousePosition;
			this.Parent = parent;

			MainForm.SetKeyboardEnabled(false);
		}

		public void Move()
		{
			if (!this.IsInited) { return; }
			if (!this.IsDragNow)
			{
				// Both conditions must hold: moving after 50 ms does nothing, while moving after
				// 150 ms begins the drag.
				if (this.DragBasePoint != Control.MousePosition &&
					(DragEnableTime < DragStopwatch.ElapsedMilliseconds))
				{
					this.IsDragNow = true;
					// Items are collected once, when the drag begins; this also reparents them.
					this.DragItems.AddRange(DragItem.GetDragItems(this.Parent));
				}
				else { return; }
			}
			var diffX = Control.MousePosition.X - this.DragBasePoint.X;
			var diffY = Control.MousePosition.Y - this.DragBasePoint.Y;
			if ((Control.ModifierKeys & Keys.Shift) == Keys.Shift)
			{
				// Holding Shift locks the move to the larger axis: a diff of (30,-10) becomes
				// (30,0), and a tie keeps X.
				if (Math.Abs(diffY) - Math.Abs(diffX) > 0) { diffX = 0; }
				else { diffY = 0; }
			}
			var diff = new Point(diffX, diffY);
			this.DragItems.ForEach(item => { item.DragMove(diff); });
		}

		public void End()
		{
			if (this.IsDragNow)
			{
				if (this.Parent is ModuleControl.ComponentStragePanel)
				{
					// Moves within the component panel go to MoveComponent; all other moves go to
					// MoveControls, whose false result shows an error box.
					ControlManager.MoveComponent(this.DragBasePoint, this.DragItems.ToArray());
					this.DragItems.ForEach(
						item => { ((ComponentStrageItem)item.Ctrl).IsSelected = true; });
				}
				else
				{
					if (!ControlManager.MoveControls(this.DragBasePoint, this.DragItems.ToArray()))
					{
						MessageBox.Show("コントロールの階層が深すぎるため移動できません。",
							Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Error);
					}
					// The moved controls are selected again, so the selection survives the move.
					this.DragItems.ForEach(
						item => { ((ILayoutControl)item.Ctrl).IsSelected = true; });
				}
			}
			// Cleanup runs even when no drag began, for example after a plain click.
			DragStopwatch.Stop();
			this.IsInited = false;
			this.IsDragNow = false;
			this.DragItems.Clear();
			MainForm.SetKeyboardEnabled(true);
			ControlManager.CtrlPropertyGrid.Refresh();
		}
	}
}
