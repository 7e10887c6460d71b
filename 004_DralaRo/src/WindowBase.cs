using System;
using System.Runtime.InteropServices;
using System.Windows;
using System.Windows.Interop;

namespace DralaRo
{
    /// <summary>
    /// Base of the main window and the dialogs. CommandLineReceived carries the string that a
    /// second instance of the program sends by WM_COPYDATA (App.SendStringToPreviousInstance).
    /// </summary>
    public class WindowBase : Window
    {
        public event EventHandler<CommandLineEventArgs> CommandLineReceived;

        protected override void OnSourceInitialized(EventArgs e)
        {
            base.OnSourceInitialized(e);
            HwndSource source = PresentationSource.FromVisual(this) as HwndSource;
            if (source != null)
            {
                source.AddHook(WndProc);
            }
        }

        private IntPtr WndProc(IntPtr hwnd, int msg, IntPtr wParam, IntPtr lParam, ref bool handled)
        {
            if (msg == A.NativeMethods.WM_COPYDATA && CommandLineReceived != null)
            {
                // cbData counts UTF-16 bytes; the sender adds no terminator.
                A.NativeMethods.COPYDATASTRUCT data = (A.NativeMethods.COPYDATASTRUCT)Marshal.PtrToStructure(lParam, typeof(A.NativeMethods.COPYDATASTRUCT));
                CommandLineReceived(this, new CommandLineEventArgs(Marshal.PtrToStringUni(data.lpData, data.cbData / 2)));
                handled = true;
            }
            return IntPtr.Zero;
        }
    }
}
