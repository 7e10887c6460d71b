using System;
using System.Diagnostics;
using System.Linq;
using System.Threading;

namespace SytavikEnum
{
    public static class Constants
    {
        /// <summary>
        /// Title of the main window; a second instance finds the first by it.
        /// </summary>
        public const string SYTAVIK_MAIN_WINDOW = "DralaRo";
    }

    /// <summary>
    /// One running instance per user session: later instances hand their files to the first.
    /// </summary>
    public static class ProcessUtilsSingleInstance
    {
        private static Mutex instanceMutex;

        public static bool ThisProcessIsAlreadyRunning()
        {
            bool createdNew;
            instanceMutex = new Mutex(true, @"Local\DralaRo.SingleInstance", out createdNew);
            return !createdNew;
        }

        /// <summary>
        /// Restores and brings forward the other instance's window of the given title; returns its handle.
        /// </summary>
        public static IntPtr SetFocusToPreviousInstance(string windowTitle)
        {
            Process current = Process.GetCurrentProcess();
            Process previous = Process.GetProcessesByName(current.ProcessName).FirstOrDefault(p => p.Id != current.Id && p.MainWindowTitle == windowTitle);
            if (previous == null)
            {
                return IntPtr.Zero;
            }
            IntPtr hwnd = previous.MainWindowHandle;
            A.NativeMethods.ShowWindowAsync(hwnd, A.NativeMethods.SW_RESTORE);
            SetForegroundWindow(hwnd);
            return hwnd;
        }

        public static bool SetForegroundWindow(IntPtr hwnd)
        {
            return NativeSetForegroundWindow(hwnd);
        }

        [System.Runtime.InteropServices.DllImport("user32.dll", EntryPoint = "SetForegroundWindow")]
        private static extern bool NativeSetForegroundWindow(IntPtr hwnd);
    }
}
