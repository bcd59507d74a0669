/*
 * Holds user32 P/Invoke declarations for sending messages, setting focus and querying combo box
 * and date-time picker parts, with their sequential structures, plus an X11 routine that shapes a
 * form's native window. The Win32 structures are filled by passing them by ref, while
 * SetWindowShape reaches Mono's X11 driver by reflection and turns a rectangle-minus-hole region
 * into scan rectangles for the X Shape extension.
 */
using System;
using System.Runtime.InteropServices;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Linq;
using System.Reflection;

namespace Alveria.AlveriaControl.DragModule
{
    static class NativeMethods
    {

        /// <summary>
        /// Laid out like COMBOBOXINFO, so Size must hold the structure's byte size before
        /// GetComboBoxInfo is called. Each Rectangle fills a RECT's four ints in order, so its
        /// Width and Height fields receive the right and bottom edges.
        /// </summary>
        [StructLayoutAttribute(LayoutKind.Sequential)]
        public struct ComboBoxInfo
        {
            public int Size;
            public Rectangle RectItem;
            public Rectangle RectButton;
            public int ButtonState;
            public IntPtr ComboBoxHandle;
            public IntPtr EditBoxHandle;
            public IntPtr ListBoxHandle;
        }

        /// <summary>
        /// Matches DATETIMEPICKERINFO and is sent by ref with DTM_GETDATETIMEPICKERINFO. As with
        /// ComboBoxInfo, Size must be set first.
        /// </summary>
        [StructLayout(LayoutKind.Sequential)]
        public struct DateTimePickerInfo
        {
            public int Size;
            public Rectangle RectCheck;
            public int CheckState;
            public Rectangle RectButton;
            public int ButtonState;
            public IntPtr EditBoxHandle;
            public IntPtr UpDownHandle;
            public IntPtr DropDownHandle;
        }

        public const int DTM_GETDATETIMEPICKERINFO = 0x1000 + 14;

        [DllImport("User32.dll", CharSet=CharSet.Auto)] 
        internal static extern IntPtr SendMessage(IntPtr hWnd, Int32 msg, IntPtr wParam, IntPtr lParam);

        [DllImport("User32.dll", CharSet=CharSet.Auto)]
        internal static extern IntPtr SendMessage(IntPtr hWnd, int msg, IntPtr wParam, ref IntPtr lParam);

        [DllImport("user32.dll", CharSet = CharSet.Auto)]
        internal static extern bool GetComboBoxInfo(IntPtr comboBoxHandle, ref ComboBoxInfo pComboBoxInfo);

        /// <summary>
        /// HandleRef keeps the owning managed object alive until the native call returns.
        /// </summary>
        [DllImport("user32.dll", CharSet = CharSet.Auto)]
        internal static extern IntPtr SendMessage(HandleRef hWnd, int msg, IntPtr wParam, ref DateTimePickerInfo lParam);

        [DllImport("user32.dll", CharSet = CharSet.Auto)]
        internal static extern IntPtr SetFocus(IntPtr hwnd);

        /// <summary>
        /// Mirrors Xlib's XRectangle, which has a signed 16-bit position and an unsigned 16-bit
        /// size, so the casts below truncate larger values.
        /// </summary>
        [StructLayout(LayoutKind.Sequential)]
        struct XRectangle
        {
            public short X, Y;
            public ushort Width, Height;
        }

        [DllImport("libXext.so.6")]
        static extern void XShapeCombineRectangles(IntPtr display, IntPtr window, int kind, int x, int y, XRectangle[] rectangles, int count, int operation, int ordering);

        /// <summary>
        /// Mono's X11 driver only clips a form's painting to its Region, so the X window is given the
        /// same shape, the whole rectangle less the hole, which also lets the mouse through the hole.
        /// </summary>
        internal static void SetWindowShape(System.Windows.Forms.Form form, Rectangle whole, Rectangle hole)
        {
            const BindingFlags any = BindingFlags.Static | BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic;
            var forms = typeof(System.Windows.Forms.Form).Assembly;
            // Assembly.GetType returns null where Mono's X11 driver is absent, so these reflection
            // chains throw NullReferenceException there. Reading form.Handle creates the window if
            // it does not exist yet.
            var display = (IntPtr)forms.GetType("System.Windows.Forms.XplatUIX11").GetField("DisplayHandle", any).GetValue(null);
            var hwnd = forms.GetType("System.Windows.Forms.Hwnd");
            var window = (IntPtr)hwnd.GetField("whole_window", any).GetValue(hwnd.GetMethod("ObjectFromHandle", any).Invoke(null, new object[] { form.Handle }));
            using (var region = new Region(whole))
            using (var matrix = new Matrix())
            {
                region.Exclude(hole);
                // With the identity matrix, the scans are non-overlapping bands. For whole
                // 0,0,100,100 and hole 40,40,20,20 they are 0,0,100,40; 0,40,40,20; 60,40,40,20;
                // and 0,60,100,40.
                var rectangles = region.GetRegionScans(matrix).Select(r => new XRectangle { X = (short)r.X, Y = (short)r.Y, Width = (ushort)r.Width, Height = (ushort)r.Height }).ToArray();
                XShapeCombineRectangles(display, window, 0, 0, 0, rectangles, rectangles.Length, 0, 0);
            }
        }

    }
}
