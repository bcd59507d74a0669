/*
 * Subclasses a target window, attaching when the parent control's handle is created and detaching
 * when it is destroyed. It filters the window's messages so the hosted window cannot be operated
 * while designing. Messages that DragControl.SwitchWndProc rejects are dropped; the rest get
 * cursor handling, press forwarding or default processing.
 */
using System;
using System.Windows.Forms;

namespace Alveria.AlveriaControl.DragModule
{
	public class DragNativeWindow : NativeWindow
	{
		protected Control ParentCtrl { get; private set; }
		protected IntPtr TargetHandle { get; private set; }

		public DragNativeWindow(Control parent, IntPtr target)
		{
			this.TargetHandle = target;
			// Attaching waits for the parent's handle, so the target handle must be valid by then.
			parent.HandleCreated += this.OnHandleCreated;
			parent.HandleDestroyed += this.OnHandleDestroyed;
			this.ParentCtrl = parent;
		}

		internal void OnHandleCreated(object sender, EventArgs e)
		{
			this.AssignHandle(this.TargetHandle);
		}
		internal void OnHandleDestroyed(object sender, EventArgs e)
		{
			this.ReleaseHandle();
		}

		protected override void WndProc(ref Message m)
		{
			bool useBase = DragControl.SwitchWndProc(ref m);
			// When useBase is false, the message is neither handled here nor passed on.
			if (useBase)
			{
				switch (m.Msg)
				{
					case DragControl.WM_SETCURSOR:
					// Copying ParentCtrl's cursor makes the child show the drag cursor too.
					Cursor.Current = this.ParentCtrl.Cursor;
					return;

					case DragControl.WM_LBUTTONDOWN:
					case DragControl.WM_RBUTTONDOWN:
					case DragControl.WM_RBUTTONUP:
						// Presses go to ParentCtrl's parent, where selection and dragging start.
						NativeMethods.SendMessage(ParentCtrl.Parent.Handle, m.Msg, m.WParam, m.LParam);
					return;

					case DragControl.EM_SETSEL:
					case DragControl.WM_MOUSEMOVE:
					case DragControl.WM_LBUTTONUP:
					// Text selection, mouse moves and left releases are dropped.
					return;

					case DragControl.WM_LBUTTONDBLCLK:
					default:
					base.WndProc(ref m);
					return;
				}
			}
		}
	}
}
