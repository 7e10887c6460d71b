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
                    General.Utilities.WriteDebugFile( Strings.sATR, true);
                    General.Utilities.WriteDebugFile(Strings.sALA + pathToExecutable, true);
                    System.Diagnostics.Process processHandler = UacHelpers.UserAccountControl.CreateProcessAsStandardUser(pathToExecutable, string.Empty);
                    KillApplication.Commit();
                }
                else
                {
                    General.Utilities.WriteDebugFile(Strings.sCCAE, true);
                }
            }
            catch (Exception ex)
            {
                General.Utilities.LogError(Strings.sFFRAS, ex);
            }
            
        }
    }
}
