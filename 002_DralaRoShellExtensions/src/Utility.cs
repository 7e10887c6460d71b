/*
 * Shared helpers for the shell extension: they build per-user and all-users data folders, write
 * and read the XML file list handed to the main program, find its executable through the registry
 * and start processes. Each folder getter calls TryCreateDirectory on every call, so callers never
 * create folders first. Most failures are swallowed and become empty results or false. Failures
 * when starting the program are shown in a message box.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Diagnostics;
using System.Windows.Forms;

using System.Threading;
using Microsoft.Win32;
using System.Security.Permissions;
using System.Xml;
using System.Xml.Linq;
using System.IO;

namespace DralaRo.ShellExtensions
{
    public static class Utility
    {
        public static string GetTempLocalApplicationPath()
        {
            // Both the parent and Temp are created on demand, and the path is returned even if
            // creation failed.
            var appData = Path.Combine(GetApplicationPath(), "Temp");

            TryCreateDirectory(appData);
            return appData;
        }

        public static string GetApplicationPath()
        {
            string path = System.Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData);

            path = Path.Combine(path, "TalvaBex");
            path = Path.Combine(path, "DralaRo");

            TryCreateDirectory(path);

            return path;
        }

        public static bool TryDeleteFile(string path)
        {
            // True only when the file existed and was deleted; a missing file or any delete error
            // gives false.
            if (File.Exists(path))
            {
                try
                {
                    File.Delete(path);
                    return true;
                }
                catch
                { }
            }
            return false;
        }

        /// <summary>
        /// Writes one File element with a Path attribute per entry, in list order, keeping
        /// duplicates; an empty list gives an empty FileList. An existing file is overwritten, and
        /// save errors reach the caller.
        /// </summary>
        public static void ToConvertSaveFilesToXML(List<string> list, string path)
        {
            //ToConvertList
            var doc = new XDocument(
                new XDeclaration("1.0", "utf-8", "yes"),
                new XComment("SytavikAudio v3 ToConvert List"),
                new XElement("FileList",
                    from s in list
                    select new XElement("File", new XAttribute("Path", s))
                )
            );
            doc.Save(path);
        }

        public static List<string> ToConvertLoadFilesFromXML(string path)
        {
            try
            {
                if (File.Exists(path))
                {
                    // With DTD processing prohibited, a file containing a DOCTYPE makes the load
                    // throw, and the outer catch turns that into an empty list.
                    var settings = new XmlReaderSettings { DtdProcessing = DtdProcessing.Prohibit, XmlResolver = null };
                    XElement root;
                    using (var reader = XmlReader.Create(path, settings))
                    {
                        root = XElement.Load(reader);
                    }

                    // A File element without a Path attribute makes Value throw on null, so the
                    // whole load returns an empty list.
                    var q = from d in root.Elements("File") select d.Attribute("Path").Value;
                    var returnList = q.ToList<string>();

                    // Second accepted layout: when there are no File entries, the Filename
                    // attributes of songURL elements under SongList are read instead.
                    if (returnList.Count == 0 && root.Element("SongList") != null)
                    {
                        var q1 = from d in root.Element("SongList").Elements("songURL") select d.Attribute("Filename").Value;

                        return q1.ToList<string>();
                    }

                    return returnList;
                }

            }
            catch (Exception)
            {}
            // A missing file and a parse error both end here with an empty list, so callers cannot
            // tell them apart.
            return new List<string>();
        }

        internal static void StartProcess(string executable, string arguments)
        {
            try
            {
                ProcessStartInfo psi = new ProcessStartInfo(executable, arguments);
                Process.Start(psi);
            }
            catch (Exception ex)
            {
                MessageBox.Show("Error starting DralaRo: " + ex.ToString());
            }
        }

        internal static void StartProcessOnThread(string url)
        {
            try
            {
                // A background thread keeps a slow Process.Start from blocking the caller and does
                // not keep the process alive at exit.
                new Thread(StartProcessOnThreadStarter) { IsBackground = true }.Start(url);
            }
            catch (Exception ex)
            {
                Console.WriteLine("StartProcessOnThread: " + ex.ToString());
            }
        }
        private static void StartProcessOnThreadStarter(object o)
        {
            // A non-string argument becomes null here; the Process.Start failure that follows is
            // only written to the console.
            string url = o as string;
            try
            {
                System.Diagnostics.Process.Start(url);
            }
            catch (Exception ex)
            { Console.WriteLine("StartProcessOnThreadStarter: " + ex.ToString()); }
        }

        public static string GetApplicationIcon()
        {
            // The path is returned whether or not the icon file exists; the shared folder is
            // created as a side effect.
            return Path.Combine(GetCommonApplicationPath(), "dralaro-icon.ico");
        }

        public static string GetCommonApplicationPath()
        {
            // CommonApplicationData is shared by all users, unlike the LocalApplicationData used
            // by GetApplicationPath.
            string path = System.Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData);

            path = Path.Combine(path, "TalvaBex");
            path = Path.Combine(path, "DralaRo");

            TryCreateDirectory(path);

            return path;
        }

        public static void TryCreateDirectory(string path)
        {
            // Creation errors such as access denied are ignored, so callers may receive a path
            // that does not exist.
            if (!Directory.Exists(path))
            {
                try
                {
                    Directory.CreateDirectory(path);
                }
                catch
                {   }
            }
        }

        internal static string GetExecutablePath()
        {
            // If GetInstallPath yields an empty string, Path.Combine returns the bare relative
            // name DralaRo.exe.
            return Path.Combine(GetInstallPath(), "DralaRo.exe");
        }
        private static string GetInstallPath()
        {
            string result = String.Empty;
            try
            {
                (new RegistryPermission(PermissionState.Unrestricted)).Assert();
                try
                {
                    // On a 64-bit OS the Wow6432Node key is read, since HKLM entries written by
                    // 32-bit installers land there.
                    using (RegistryKey rk = Registry.LocalMachine.OpenSubKey((OSInfo.Is64BitOS()) ? "SOFTWARE\\Wow6432Node\\TalvaBex\\SytavikUnder Cover" : "SOFTWARE\\TalvaBex\\SytavikUnder Cover"))
                    {
                        // A key without its default value is taken as no key.
                        object installPath = (rk != null) ? rk.GetValue(null) : null;
                        if (installPath != null)
                        {
                            result = installPath.ToString();
                        }
                        else
                        {
                            // With no key or no default value, a fixed Program Files path is
                            // returned, using the x86 folder on a 64-bit OS.
                            return (OSInfo.Is64BitOS()) ? "c:\\program files (x86)\\muvunder cover" : "c:\\program files\\muvunder cover";
                        }
                    }
                }
                catch { }
            }
            catch { }
            // Only an exception leaves result empty, e.g. a registry open that throws returns
            // String.Empty here.
            return result;

        }

    }
}
