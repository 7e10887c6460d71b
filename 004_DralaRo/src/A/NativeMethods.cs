/*
 * Declares user32 entry points, the Win32 message, show-command and hit-test codes, and the
 * marshaled layouts those calls exchange, all as static members with no shared state.
 * GetClientRect and ClientToScreen wrap private imports and turn a failing native return into a
 * Win32Exception built from the thread's last error, so callers get an exception instead of a
 * result to check. LowWord and HighWord split a packed message parameter into its two 16-bit
 * halves.
 */
using System;
using System.Net.Sockets;
using System.Threading;

namespace A {
    internal static class NativeMethods
    {
        /// <summary>
        /// The COPYDATASTRUCT is passed by reference, so the receiving window gets a pointer to it
        /// as lParam, which is how WM_COPYDATA carries its payload. The result is whatever the
        /// target window procedure returns.
        /// </summary>
        [global::System.Runtime.InteropServices.DllImport("user32.dll")]
        public static extern int SendMessage(global::System.IntPtr hWnd, int msg, int wParam, ref global::A.NativeMethods.COPYDATASTRUCT lParam);
        /// <summary>
        /// Unlike ShowWindow, this posts the show command to the window's thread and returns
        /// without waiting for that thread to process it.
        /// </summary>
        [global::System.Runtime.InteropServices.DllImport("user32.dll")]
        public static extern int ShowWindowAsync(global::System.IntPtr hWnd, int nCmdShow);
        [global::System.Runtime.InteropServices.DllImport("user32.dll")]
        public static extern global::System.IntPtr MonitorFromWindow(global::System.IntPtr hWnd, int dwFlags);
        /// <summary>
        /// MONITORINFO is a class, so it is marshaled by reference and the native call fills the
        /// caller's object. Its Size field must already hold the structure size, which the class
        /// initializer supplies.
        /// </summary>
        [global::System.Runtime.InteropServices.DllImport("user32.dll")]
        public static extern bool GetMonitorInfo(global::System.IntPtr hMonitor, global::A.NativeMethods.MONITORINFO monitorInfo);
    
        [global::System.Runtime.InteropServices.DllImport("user32.dll")]
        public static extern global::System.IntPtr GetSystemMenu(global::System.IntPtr hWnd, bool revert);
    
        [global::System.Runtime.InteropServices.DllImport("user32.dll")]
        public static extern bool SetMenu(global::System.IntPtr hWnd, global::System.IntPtr hMenu);
        /// <summary>
        /// The message and show-command codes are the decimal forms of the Win32 values.
        /// SW_MAXIMIZE and SW_SHOWMAXIMIZED share the value 3.
        /// </summary>
        public const int WM_COPYDATA = 74;
        public const int SW_HIDE = 0;
        public const int SW_SHOWNORMAL = 1;
        public const int SW_SHOWMINIMIZED = 2;
        public const int SW_SHOWMAXIMIZED = 3;
        public const int SW_SHOWNOACTIVATE = 4;
        public const int SW_FORCEMINIMIZE = 11;
        public const int SW_MINIMIZE = 6;
        public const int SW_RESTORE = 9;
        public const int SW_MAXIMIZE = 3;
        public const int WM_SIZING = 532;
        public const int WM_NCHITTEST = 132;
        public const int WM_GETMINMAXINFO = 36;
        public const int MONITOR_DEFAULTTONEAREST = 2;
        public const int SW_SHOW = 5;
        public const int WM_WINDOWPOSCHANGED = 71;

        /// <summary>
        /// SetLastError = true lets the parameterless Win32Exception in GetClientRect pick up the
        /// error code this call leaves behind.
        /// </summary>
        [global::System.Runtime.InteropServices.DllImport("user32.dll", EntryPoint = "GetClientRect", CharSet = global::System.Runtime.InteropServices.CharSet.Auto, ExactSpelling = true, SetLastError = true)]
        private static extern bool GetClientRectNative(global::System.Runtime.InteropServices.HandleRef hWnd, [global::System.Runtime.InteropServices.In] [global::System.Runtime.InteropServices.Out] ref global::A.NativeMethods.RECT rect);

        /// <summary>
        /// POINT is a class marked In/Out, so the converted screen coordinates are written back
        /// into the same object the caller passed.
        /// </summary>
        [global::System.Runtime.InteropServices.DllImport("user32.dll", EntryPoint = "ClientToScreen", CharSet = global::System.Runtime.InteropServices.CharSet.Auto, ExactSpelling = true, SetLastError = true)]
        [global::System.Security.SuppressUnmanagedCodeSecurity]
        [global::System.Security.SecurityCritical]
        private static extern int ClientToScreenNative(global::System.Runtime.InteropServices.HandleRef hWnd, [global::System.Runtime.InteropServices.In] [global::System.Runtime.InteropServices.Out] global::A.NativeMethods.POINT point);

        /// <summary>
        /// POINT is a class rather than a struct, so ClientToScreen can take it by reference and
        /// update it in place. Sequential layout keeps X before Y, as the native POINT expects.
        /// </summary>
        [global::System.Runtime.InteropServices.StructLayout(global::System.Runtime.InteropServices.LayoutKind.Sequential)]
        public class POINT
        {
            public int X;
            public int Y;

            public POINT()
            {
                this.X = (this.Y = 0);
            }

            public POINT(int x, int y)
            {
                this.X = x;
                this.Y = y;
            }
        }

        public struct RECT
        {
            public int Left;

            public int Top;

            public int Right;

            public int Bottom;

            public RECT(int left, int top, int right, int bottom)
            {
                this.Left = left;
                this.Top = top;
                this.Right = right;
                this.Bottom = bottom;
            }
        }

        [global::System.Runtime.InteropServices.StructLayout(global::System.Runtime.InteropServices.LayoutKind.Sequential, CharSet = global::System.Runtime.InteropServices.CharSet.Auto)]
        public class MONITORINFO
        {
            /// <summary>
            /// The field starts as the marshaled size of this class (4 + 16 + 16 + 4 = 40 bytes).
            /// GetMonitorInfo reads it to tell which structure it was given before filling the
            /// rest.
            /// </summary>
            public int Size = global::System.Runtime.InteropServices.Marshal.SizeOf(typeof(global::A.NativeMethods.MONITORINFO));

            public global::A.NativeMethods.RECT Monitor;

            public global::A.NativeMethods.RECT Work;

            public int Flags;
        }

        public struct COPYDATASTRUCT
        {
            public global::System.IntPtr dwData;

            public int cbData;

            public global::System.IntPtr lpData;
        }

        public struct MINMAXINFO
        {
            public global::A.NativeMethods.POINT Reserved;

            public global::A.NativeMethods.POINT MaxSize;

            public global::A.NativeMethods.POINT MaxPosition;

            public global::A.NativeMethods.POINT MinTrackSize;

            public global::A.NativeMethods.POINT MaxTrackSize;
        }

        /// <summary>
        /// Values 1 to 8 match the edge codes Windows puts in wParam of WM_SIZING, so a wParam can
        /// be cast straight to this enum.
        /// </summary>
        public enum SizingEdge
        {
            Left = 1,
            Right,
            Top,
            TopLeft,
            TopRight,
            Bottom,
            BottomLeft,
            BottomRight
        }

        /// <summary>
        /// These are the results of WM_NCHITTEST, and several names share a value. GrowBox and Size
        /// are both 4, Reduce equals MinButton and Zoom equals MaxButton, and SizeFirst to SizeLast
        /// span the eight resize edges, 10 to 17.
        /// </summary>
        public enum HitTest
        {
            Error = -2,
            Transparent = -1,
            Nowhere = 0,
            Client = 1,
            Caption = 2,
            SysMenu = 3,
            GrowBox = 4,
            Size = 4,
            Menu = 5,
            HScroll = 6,
            VScroll = 7,
            MinButton = 8,
            MaxButton = 9,
            Left = 10,
            Right = 11,
            Top = 12,
            TopLeft = 13,
            TopRight = 14,
            Bottom = 15,
            BottomLeft = 16,
            BottomRight = 17,
            Border = 18,
            Reduce = 8,
            Zoom = 9,
            SizeFirst = 10,
            SizeLast = 17,
            Object = 19,
            Close = 20,
            Help = 21
        }

        /// <summary>
        /// Masks the lowest 16 bits, giving 0 to 65535. For 0x00320064 it returns 100, and a packed
        /// coordinate of -1 comes back as 65535.
        /// </summary>
        public static int LowWord(global::System.IntPtr value)
        {
            return (int)value.ToInt64() & 65535;
        }

        /// <summary>
        /// Shifts right by 16 and masks, so 0x00320064 gives 50. Bits above the second 16 are
        /// dropped.
        /// </summary>
        public static int HighWord(global::System.IntPtr value)
        {
            return (int)(value.ToInt64() >> 16 & 65535L);
        }

        [global::System.Security.SecurityCritical]
        public static object PtrToStructure(global::System.IntPtr ptr, global::System.Type structureType)
        {
            return global::System.Runtime.InteropServices.Marshal.PtrToStructure(ptr, structureType);
        }

        [global::System.Security.SecurityTreatAsSafe]
        [global::System.Security.SecurityCritical]
        public static void GetClientRect(global::System.Runtime.InteropServices.HandleRef hWnd, [global::System.Runtime.InteropServices.In] [global::System.Runtime.InteropServices.Out] ref global::A.NativeMethods.RECT rect)
        {
            if (!global::A.NativeMethods.GetClientRectNative(hWnd, ref rect))
            {
                throw new global::System.ComponentModel.Win32Exception();
            }
        }

        [global::System.Security.SecurityCritical]
        public static void ClientToScreen(global::System.Runtime.InteropServices.HandleRef hWnd, [global::System.Runtime.InteropServices.Out] [global::System.Runtime.InteropServices.In] global::A.NativeMethods.POINT point)
        {
            // The native call returns 0 on failure, and only then is an exception thrown. On
            // success, point holds screen coordinates.
            if (global::A.NativeMethods.ClientToScreenNative(hWnd, point) == 0)
            {
                throw new global::System.ComponentModel.Win32Exception();
            }
        }
    }
}
