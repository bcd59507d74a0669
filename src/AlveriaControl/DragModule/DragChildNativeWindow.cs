/*
 * Subclasses a child window and sends its mouse moves and its left and right presses and releases
 * straight to ParentCtrl, so the child acts as part of the dragged control. All other messages
 * take the DragNativeWindow path.
 */
using System;
using System.Windows.Forms;

namespace Alveria.AlveriaControl.DragModule
{
	public class DragChildNativeWindow : DragNativeWindow
	{
		public DragChildNativeWindow(Control parent, IntPtr target) : base(parent, target)
		{
		}

		protected override void WndProc(ref Message m)
		{
			switch (m.Msg)
			{
			case DragControl.WM_MOUSEMOVE:
			case DragControl.WM_LBUTTONDOWN:
			case DragControl.WM_LBUTTONUP:
			case DragControl.WM_RBUTTONDOWN:
			case DragControl.WM_RBUTTONUP:
				// A forwarded message never reaches the child's own window procedure.
				NativeMethods.SendMessage(ParentCtrl.Handle, m.Msg, m.WParam, m.LParam);
				break;
			default:
				base.WndProc(ref m);
				break;
			}
		}
	}
}
