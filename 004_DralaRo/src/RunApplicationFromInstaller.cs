/*
 * Restarts a given executable without administrator rights when the current process is elevated:
 * it logs, starts the executable as a standard user and then calls KillApplication.Commit. When
 * the process is not elevated it only logs, and any exception along the way is logged rather than
 * thrown.
 */
using System;

using DralaRo;

namespace DralaRo
{
    public class RunApplicationFromInstaller
    {
        public RunApplicationFromInstaller()
        {
        }

        public void ReloadApplicationAsStandardUser(string pathToExecutable)
        {
            try
            {
                if (UacHelpers.UserAccountControl.IsCurrentProcessElevated)
                {
                    A.H.LogMessage( Properties.Resources.sElevatedRelaunching, true);
                    A.H.LogMessage(Properties.Resources.sRelaunchingAsStandardUser + pathToExecutable, true);
                    System.Diagnostics.Process processHandler = UacHelpers.UserAccountControl.CreateProcessAsStandardUser(pathToExecutable, string.Empty);
                    KillApplication.Commit();
                }
                else
                {
                    A.H.LogMessage(Properties.Resources.sNotElevated, true);
                }
            }
            catch (Exception ex)
            {
                A.H.LogError(Properties.Resources.sRelaunchFailed, ex);
            }
            
        }
    }
}
