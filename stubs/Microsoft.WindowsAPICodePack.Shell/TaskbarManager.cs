// Stand-in for the Windows API Code Pack's taskbar (assembly Microsoft.WindowsAPICodePack.Shell), which no package
// registry serves. There is no Windows taskbar here: the platform is not supported, as on Windows before 7, and the
// progress calls refuse as the real ones do there.
using System;

namespace Microsoft.WindowsAPICodePack.Taskbar
{
    public enum TaskbarProgressBarState
    {
        NoProgress,
        Normal
    }

    public class TaskbarManager
    {
        private static readonly TaskbarManager instance = new TaskbarManager();

        private TaskbarManager()
        {
        }

        /// <summary>Whether this system has a taskbar with progress on its buttons: not here.</summary>
        public static bool IsPlatformSupported
        {
            get { return false; }
        }

        public static TaskbarManager Instance
        {
            get { return instance; }
        }

        public void SetProgressState(TaskbarProgressBarState state)
        {
            throw new PlatformNotSupportedException("No taskbar here.");
        }

        public void SetProgressValue(int currentValue, int maximumValue)
        {
            throw new PlatformNotSupportedException("No taskbar here.");
        }
    }
}
