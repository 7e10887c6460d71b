/*
 * Logs a message, then ends the running process at once through TerminateProcess on the
 * current-process pseudo handle (-1) with exit code zero.
 */
using System;
using System.Runtime.InteropServices;

namespace DralaRo
{
    public class KillApplication
    {
        [DllImport("Kernel32.dll", SetLastError = true)]
        public static extern int TerminateProcess(IntPtr processHandle, IntPtr exitCode);

        public static void Commit()
        {
            A.H.LogMessage("SpecialKeyboardInput", true);
            int result = KillApplication.TerminateProcess(new IntPtr(-1), IntPtr.Zero);
        }
    }
}
