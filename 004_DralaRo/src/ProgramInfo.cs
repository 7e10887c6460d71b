using System;

namespace DralaRo
{
    /// <summary>
    /// What runs before the application object exists.
    /// </summary>
    public static class ProgramInfo
    {
        /// <summary>
        /// Logs exceptions that end the program from threads other than the dispatcher's (those go
        /// to App.Application_DispatcherUnhandledException).
        /// </summary>
        public static void FacilityLoad()
        {
            AppDomain.CurrentDomain.UnhandledException += (sender, e) => A.H.LogError("Unhandled exception", e.ExceptionObject as Exception);
        }
    }
}
