// Send To (002): Explorer's side hands files to SendToDralaRo, which writes them to an .mpl list and starts
// DralaRo.exe -f "<list>" from the install folder named in the registry (here a script that records its arguments).
using System.Diagnostics;
using System.IO;
using System.Threading;
using System.Windows.Forms;
using DralaRo.ShellExtensions;
using Microsoft.Win32;
using Xunit;

namespace DralaRo.Tests
{
    public class SendToTests
    {
        [Fact]
        public void DropWritesTheListAndStartsDralaRoWithIt()
        {
            string install = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
            string exe = Path.Combine(install, "DralaRo.exe");
            Directory.CreateDirectory(install);
            File.WriteAllText(exe, "#!/bin/sh\nprintf '%s\\n' \"$@\" > \"$0.tmp\" && mv \"$0.tmp\" \"$0.args\"\n");
            Process.Start("chmod", "+x \"" + exe + "\"").WaitForExit();
            string keyName = OSInfo.Is64BitOS() ? @"SOFTWARE\Wow6432Node\TalvaBex\SytavikUnder Cover" : @"SOFTWARE\TalvaBex\SytavikUnder Cover";
            object installed;
            using (RegistryKey key = Registry.LocalMachine.CreateSubKey(keyName))
            {
                installed = key.GetValue(null);
                key.SetValue(null, install);
            }
            try
            {
                string[] files = { "/music/A & B/01 - x.mp3", "/music/02.flac" };
                var extension = new SendToDralaRo();
                Assert.Equal(DragDropEffects.Copy, extension.DragEnter(files));
                extension.Drop();

                for (int i = 0; i < 100 && !File.Exists(exe + ".args"); i++)
                    Thread.Sleep(100);
                string[] argv = File.ReadAllLines(exe + ".args");
                Assert.Equal("-f", argv[0]);
                Assert.Equal(files, Utility.ToConvertLoadFilesFromXML(argv[1]));
                File.Delete(argv[1]);
            }
            finally
            {
                using (RegistryKey key = Registry.LocalMachine.CreateSubKey(keyName))
                {
                    if (installed == null)
                        key.DeleteValue("", false);
                    else
                        key.SetValue(null, installed);
                }
                Directory.Delete(install, true);
            }
        }

        [Fact]
        public void EmptySelectionIsRefused()
        {
            Assert.Equal(DragDropEffects.None, new SendToDralaRo().DragEnter(new string[0]));
        }
    }
}
