/*
 * Adds a Send To target to the shell. On a drop it writes the paths of the selected files to a new
 * XML list in the per-user temp folder and starts the installed executable with that list after
 * -f. The COM register and unregister hooks add or remove the extension, and registration also
 * attaches the icon from the shared data folder. Errors during a drop are shown in a message box
 * instead of reaching the shell.
 */
using System;
using System.IO;
using System.Text;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Runtime.InteropServices;
using Microsoft.Win32;
using LogicNP.EZShellExtensions;

namespace DralaRo.ShellExtensions
{
    [Guid("DAC6B4F0-D989-4FBA-9AA9-A5D0C4AD9A81"), ComVisible(true)]
    [SendToDescription("SytavikUnder Cover")]
    public class SendToDralaRo : SendToExtension
    {
        public SendToDralaRo()
        {   }

        protected override DragDropEffects OnDragEnter(DragDropEventArgs e)
        {
            // With no selected files the drop is refused, so the target accepts nothing.
            if (this.Files.Length < 1)
            {
                return DragDropEffects.None;
            }

            return DragDropEffects.Copy;
        }
        protected override DragDropEffects OnDragDrop(DragDropEventArgs e)
        {
            try
            {
                string execPath = Utility.GetExecutablePath();

                // A random name gives each drop its own list, e.g. GetRandomFileName returning
                // abcdefgh.ijk yields abcdefgh.ijk.mpl.
                string saveFiles = System.IO.Path.Combine(
                    Utility.GetTempLocalApplicationPath(),
                    System.IO.Path.GetRandomFileName() + ".mpl"
                );

                // The list path is quoted so spaces in the profile folder survive argument
                // parsing.
                StringBuilder args = new StringBuilder(" -f \"" + saveFiles + "\"");

                List<string> fileList = new List<string>();
                foreach (string file in this.Files)
                    fileList.Add(file);

                Utility.ToConvertSaveFilesToXML(fileList, saveFiles);

                Utility.StartProcess(execPath, args.ToString());

            }
            catch (Exception ex)
            {
                MessageBox.Show("There was an error trying to open SytavikUnder Cover: " + ex.Message);
            }

            // None is returned even after a successful launch, so the shell performs no copy of
            // its own.
            return DragDropEffects.None;
        }

        [ComRegisterFunction()]
        public static void Register(Type t)
        {
            RegisterExtension(typeof(SendToDralaRo));
            RegisterDefaultIcon(typeof(SendToDralaRo), Utility.GetApplicationIcon(), 0);
        }

        [ComUnregisterFunction()]
        public static void UnRegister(Type t)
        {
            UnRegisterExtension(typeof(SendToDralaRo));
        }
    }
}
