/*
 * Detects a double click from raw WM_LBUTTONDOWN and WM_LBUTTONUP messages, using the system
 * double-click time and size. It opens property editing on the release of the second click. A
 * return of true tells the caller the message has been consumed.
 */
using System;
using System.Diagnostics;
using System.Drawing;
using System.Windows.Forms;

namespace Alveria.AlveriaControl.DragModule
{
	// Form上のコントロールはダブルクリックに反応しないため。
	internal class DoubleClickSupporter
	{
		private bool IsDoubleClick = false;
		private readonly Stopwatch ClickIntervalStopwatch = new Stopwatch();
		private Point MouseDownPosition = new Point(int.MinValue, int.MinValue);

		public bool CheckDoubleClick(Message m)
		{
			switch (m.Msg)
			{
			case DragControl.WM_LBUTTONDOWN:
				// The second press counts only if the stopwatch is running, is still within
				// DoubleClickTime, and the pointer is within DoubleClickSize of the first press in
				// screen coordinates.
				if ((ClickIntervalStopwatch.ElapsedMilliseconds <= SystemInformation.DoubleClickTime) &&
					(ClickIntervalStopwatch.IsRunning == true) &&
					(Math.Abs(Control.MousePosition.X - MouseDownPosition.X) <= SystemInformation.DoubleClickSize.Width) &&
					(Math.Abs(Control.MousePosition.Y - MouseDownPosition.Y) <= SystemInformation.DoubleClickSize.Height))
				{
					this.IsDoubleClick = true;
					return true;
				}
				this.IsDoubleClick = false;
				// Any other press becomes the new first click.
				this.MouseDownPosition = Control.MousePosition;
				this.ClickIntervalStopwatch.Restart();
				break;

			case DragControl.WM_LBUTTONUP:
				if (this.IsDoubleClick == true)
				{
					// Editing fires on the release, and the flag is cleared so the following
					// release is not consumed.
					ControlManager.CtrlPropertyGrid.EditSelectedProerty();
					this.IsDoubleClick = false;
					return true;
				}
				break;

			default:
				break;
			}
			return false;
		}
	}
}
