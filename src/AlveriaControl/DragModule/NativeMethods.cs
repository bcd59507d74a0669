using System;
using System.Runtime.InteropServices;
using System.Drawing;

namespace Alveria.AlveriaControl.DragModule
{
    /// <summary>
    /// Signatures here mirror user32 exports, so parameter types and order must match the native
    /// declarations exactly.
    /// </summary>
    static class NativeMethods
    {

        /// <summary>
        /// Field order and sizes must match the native COMBOBOXINFO layout; Size must be set to the
        /// struct's marshaled size before calling GetComboBoxInfo.
        /// </summary>
        [StructLayoutAttribute(LayoutKind.Sequential)]
        public struct ComboBoxInfo
        {
            public int Size;
            /// <summary>
            /// Filled as a Win32 RECT, so Width and Height receive right and bottom edges, not
            /// extents.
            /// </summary>
            public Rectangle RectItem;
            public Rectangle RectButton;
            public int ButtonState;
            public IntPtr ComboBoxHandle;
            public IntPtr EditBoxHandle;
            public IntPtr ListBoxHandle;
        }

        [StructLayout(LayoutKind.Sequential)]
        public struct DateTimePickerInfo
        {
            /// <summary>
            /// Must be set to the marshaled struct size before sending DTM_GETDATETIMEPICKERINFO.
            /// </summary>
            public int Size;
            public Rectangle RectCheck;
            public int CheckState;
            public Rectangle RectButton;
            public int ButtonState;
            public IntPtr EditBoxHandle;
            public IntPtr UpDownHandle;
            public IntPtr DropDownHandle;
        }

        /// <summary>
        /// DTM_FIRST (0x1000) plus 14.
        /// </summary>
        public const int DTM_GETDATETIMEPICKERINFO = 0x1000 + 14;

        [DllImport("User32.dll", CharSet=CharSet.Auto)] 
        internal static extern IntPtr SendMessage(IntPtr hWnd, Int32 msg, IntPtr wParam, IntPtr lParam);

        [DllImport("User32.dll", CharSet=CharSet.Auto)]
        internal static extern IntPtr SendMessage(IntPtr hWnd, int msg, IntPtr wParam, ref IntPtr lParam);

        [DllImport("user32.dll", CharSet = CharSet.Auto)]
        internal static extern bool GetComboBoxInfo(IntPtr comboBoxHandle, ref ComboBoxInfo pComboBoxInfo);

        [DllImport("user32.dll", CharSet = CharSet.Auto)]
        internal static extern IntPtr SendMessage(HandleRef hWnd, int msg, IntPtr wParam, ref DateTimePickerInfo lParam);

        [DllImport("user32.dll", CharSet = CharSet.Auto)]
        internal static extern IntPtr SetFocus(IntPtr hwnd);

    }
}
