/*
 * Code-behind for a resource dictionary that lets a window template be resized from its edges and
 * corners. Each of the eight mouse handlers finds the Window that owns the clicked template
 * element, gets its native handle and passes it to DoResizing with a direction. DoResizing hands
 * the drag to Windows by sending a system size command whose added value picks the edge. Windows
 * then tracks the mouse and resizes the window.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Runtime.InteropServices;
using System.Windows.Interop;

namespace DralaRo {
	public partial class OfficeStyleWindow : ResourceDictionary {

        //Message api calls to the window
        [DllImport("user32.dll", CharSet = CharSet.Auto)]
        static extern IntPtr SendMessage(IntPtr hWnd, uint Msg, IntPtr wParam, IntPtr lParam);

        //ReSizingActions
        public enum SizingAction {
            /// <summary>
            /// Each value is added to SC_SIZE to form the command's wParam. For example, South
            /// gives 0xF000 + 6 = 0xF006, so changing a value changes which edge Windows drags.
            /// </summary>
            North = 3,
            South = 6,
            East = 2,
            West = 1,
            NorthEast = 5,
            NorthWest = 4,
            SouthEast = 8,
            SouthWest = 7
        }

        /// <summary>
        /// Win32 message and command codes for a system menu command and its size action.
        /// </summary>
        private const Int32
            WM_SYSCOMMAND = 0x112,
            SC_SIZE = 0xF000;

        void South(object sender, MouseButtonEventArgs e) {
            // TemplatedParent is the Window only when the sender sits in a Window's control
            // template; otherwise the cast yields null and the click does nothing. The other seven
            // handlers differ only in the direction they pass.
            Window window = ((FrameworkElement)sender).TemplatedParent as Window;
            if (window != null) {
                WindowInteropHelper helper = new WindowInteropHelper(window);
                DoResizing(helper.Handle, SizingAction.South);
            }
        }

        void North(object sender, MouseButtonEventArgs e) {
            Window window = ((FrameworkElement)sender).TemplatedParent as Window;
            if (window != null) {
                WindowInteropHelper helper = new WindowInteropHelper(window);
                DoResizing(helper.Handle, SizingAction.North);
            }
        }

        void East(object sender, MouseButtonEventArgs e) {
            Window window = ((FrameworkElement)sender).TemplatedParent as Window;
            if (window != null) {
                WindowInteropHelper helper = new WindowInteropHelper(window);
                DoResizing(helper.Handle, SizingAction.East);
            }
        }

        void West(object sender, MouseButtonEventArgs e) {
            Window window = ((FrameworkElement)sender).TemplatedParent as Window;
            if (window != null) {
                WindowInteropHelper helper = new WindowInteropHelper(window);
                DoResizing(helper.Handle, SizingAction.West);
            }
        }

        void NorthWest(object sender, MouseButtonEventArgs e) {
            Window window = ((FrameworkElement)sender).TemplatedParent as Window;
            if (window != null) {
                WindowInteropHelper helper = new WindowInteropHelper(window);
                DoResizing(helper.Handle, SizingAction.NorthWest);
            }
        }

        void NorthEast(object sender, MouseButtonEventArgs e) {
            Window window = ((FrameworkElement)sender).TemplatedParent as Window;
            if (window != null) {
                WindowInteropHelper helper = new WindowInteropHelper(window);
                DoResizing(helper.Handle, SizingAction.NorthEast);
            }
        }

        void SouthEast(object sender, MouseButtonEventArgs e) {
            Window window = ((FrameworkElement)sender).TemplatedParent as Window;
            if (window != null) {
                WindowInteropHelper helper = new WindowInteropHelper(window);
                DoResizing(helper.Handle, SizingAction.SouthEast);
            }
        }

        void SouthWest(object sender, MouseButtonEventArgs e) {
            Window window = ((FrameworkElement)sender).TemplatedParent as Window;
            if (window != null) {
                WindowInteropHelper helper = new WindowInteropHelper(window);
                DoResizing(helper.Handle, SizingAction.SouthWest);
            }
        }

        void DoResizing(IntPtr windowHandle, SizingAction sizingAction) {
            // Sizing starts only while the left button is still down, so a handler reached after
            // release sends nothing.
            if (Mouse.LeftButton == MouseButtonState.Pressed) {
                SendMessage(windowHandle, WM_SYSCOMMAND, (IntPtr)(SC_SIZE + (int)sizingAction), IntPtr.Zero);
                // This runs only after the first SendMessage returns, because SendMessage waits
                // until the window has processed each message.
                SendMessage(windowHandle, 0x202, IntPtr.Zero, IntPtr.Zero);
            }
        }
    }
}
