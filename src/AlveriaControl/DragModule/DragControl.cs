/*
 * Holds Win32 message ids and the message filter that keeps hosted controls from reacting to input
 * while they are being designed. SwitchWndProc decides whether a message may reach the control's
 * normal processing. CheckWndProc adds cursor handling and sends presses on to the parent, where
 * selection and dragging run. GetLow16 and GetHigh16 split a message parameter into its signed
 * 16-bit halves.
 */
using System;
using System.Windows.Forms;

namespace Alveria.AlveriaControl.DragModule
{
	public class DragControl
	{
		public const int WM_SETFOCUS = 0x0007;
		public const int WM_SETCURSOR = 0x0020;
		public const int WM_MOUSEACTIVATE = 0x0021;
		public const int WM_NCHITTEST = 0x0084;
		public const int WM_COMMAND = 0x0111;
		public const int WM_MOUSEMOVE = 0x0200;
		public const int WM_LBUTTONDOWN = 0x0201;
		public const int WM_LBUTTONUP = 0x0202;
		public const int WM_LBUTTONDBLCLK = 0x0203;
		public const int WM_RBUTTONDOWN = 0x0204;
		public const int WM_RBUTTONUP = 0x0205;
		public const int WM_RBUTTONDBLCLK = 0x0206;
		public const int WM_MBUTTONDOWN = 0x0207;
		public const int WM_MBUTTONUP = 0x0208;
		public const int WM_MBUTTONDBLCLK = 0x0209;
		public const int WM_MOUSEWHEEL = 0x020A;
		public const int WM_XBUTTONDOWN = 0x020B;
		public const int WM_XBUTTONUP = 0x020C;
		public const int WM_XBUTTONDBLCLK = 0x020D;
		public const int WM_MOUSEHWHEEL = 0x020E;
		public const int WM_PARENTNOTIFY = 0x0210;
		public const int WM_MOUSEHOVER = 0x2A1;
		public const int WM_MOUSELEAVE = 0x2A3;
		public const int WM_MOUSEENTER_LOW = 0xC000;
		public const int WM_MOUSEENTER_HIGH = 0xD000;
		public const int EM_SETSEL = 0x00B1;
		public const int HTCLIENT = 1;

		private readonly Control BaseCtrl;
#pragma warning disable format
		private bool _CanDrag;
		public bool CanDrag
		{
			get { return this._CanDrag; }
			set
			{
				this._CanDrag = value;
				// The control's cursor follows CanDrag.
				this.BaseCtrl.Cursor = value ? Cursors.SizeAll : Cursors.Arrow;
			}
		}
#pragma warning restore format

		public DragControl(Control baseCtrl)
		{
			this.BaseCtrl = baseCtrl;
			this.CanDrag = true;
		}

		/// <summary>
		/// Returns true only when the message should go on to the base window procedure.
		/// </summary>
		public bool CheckWndProc(ref Message m)
		{
			if (SwitchWndProc(ref m))
			{
				switch (m.Msg)
				{
				case WM_SETCURSOR:
					// HTCLIENT in the low word of LParam means the pointer is over the client
					// area; the drag cursor is shown only there.
					if (GetLow16(m.LParam) == HTCLIENT)
						{ Cursor.Current = (this.CanDrag) ? Cursors.SizeAll : Cursors.Default; }
					else
						{ Cursor.Current = Cursors.Default; }
					return false;

				case WM_LBUTTONDOWN:
				case WM_RBUTTONDOWN:
				case WM_RBUTTONUP:
					// Presses and the right release are sent again to the parent window and are
					// hidden from the control itself.
					NativeMethods.SendMessage(this.BaseCtrl.Parent.Handle, m.Msg, m.WParam, m.LParam);
					return false;

				default:
					return true;
				}
			}
			return false;
		}

		public static bool SwitchWndProc(ref Message m)
		{
			// Messages strictly between the two constants are dropped.
			var isMouseEnterMessage =
				(WM_MOUSEENTER_LOW < m.Msg && m.Msg < WM_MOUSEENTER_HIGH);

			if (isMouseEnterMessage)
			{
				return false;
			}

			switch (m.Msg)
			{
			case WM_SETFOCUS:
				// テキストボックスなどにフォーカスを送る。
				NativeMethods.SetFocus(m.WParam);
				return false;

			case WM_LBUTTONDBLCLK:
				// A double click opens property editing and does not reach the control.
				ControlManager.CtrlPropertyGrid.EditSelectedProerty();
				return false;
				
			case WM_COMMAND:
			case WM_MOUSEMOVE:
			case WM_LBUTTONUP:
			case WM_RBUTTONDBLCLK:
			case WM_MBUTTONDOWN:
			case WM_MBUTTONUP:
			case WM_MBUTTONDBLCLK:
			case WM_MOUSEWHEEL:
			case WM_XBUTTONDOWN:
			case WM_XBUTTONUP:
			case WM_XBUTTONDBLCLK:
			case WM_MOUSEHWHEEL:
			case WM_PARENTNOTIFY:
			case WM_MOUSEHOVER:
				// These messages are dropped entirely.
				return false;

			default:
				break;
			}
			// Any message not listed is passed through.
			return true;
		}

		private static int GetIntUnchecked(IntPtr value)
		{
			// On 64-bit, ToInt64 followed by a truncating cast avoids the overflow that ToInt32
			// throws for large values.
			return (IntPtr.Size == 8) ? (int)value.ToInt64() : value.ToInt32();
		}
		public static int GetLow16(IntPtr value)
		{
			// For example, 0x0001FFFF gives a low value of -1.
			unchecked { return (short)GetIntUnchecked(value); }
		}
		public static int GetHigh16(IntPtr value)
		{
			// The value is shifted as uint so the sign does not spread into the high word;
			// 0x80000000 gives -32768.
			unchecked { return (short)((uint)GetIntUnchecked(value) >> 16); }
		}
	}
}
