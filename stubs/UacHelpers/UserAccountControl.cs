// Stand-in for the UacHelpers library (Windows User Account Control), which no package registry serves. There is no
// UAC here: no process runs elevated, and a process started "as the standard user" is a plain process of this user.
using System.Diagnostics;

namespace UacHelpers
{
    public static class UserAccountControl
    {
        /// <summary>Whether this process runs with an elevated UAC token: never here.</summary>
        public static bool IsCurrentProcessElevated
        {
            get { return false; }
        }

        /// <summary>Starts a program with the rights of the standard (not elevated) user.</summary>
        public static Process CreateProcessAsStandardUser(string exePath, string arguments)
        {
            return Process.Start(exePath, arguments);
        }
    }
}
