/*
 * Static helpers used across the application: wrappers over shell and Win32 calls, file attribute
 * and recycle-bin operations, text cleanup for searches and folder names, a hidden per-album image
 * cache under the temp folder, localized resource loading, NLog logging, and lookup of cover
 * images lying next to a music file. Many methods catch their own exceptions and return false, an
 * empty value or a fallback, so callers seldom see failures, while LoadForCulture, Switch,
 * LogEventViewer, SaveToXML and the cache-cleaning methods let exceptions reach the caller.
 * Logging state is shared through the LoggerSetup flag: LogError and LogMessage call SetupLogger
 * first, which builds the file target once and then returns early. GetAlbumPath and
 * GetAlbumPathAndFileName derive the same cache folder from a track's artist and album by chaining
 * StripDiacriticMarks, EncodeForURL, StripSpecialChars and UHash, and EmptyIndividualCacheFolders
 * later deletes image files from those folders.
 */
using System;
using System.IO;
using System.Globalization;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Threading;
using System.Windows.Media;
using System.Windows.Media.Animation;
using System.Windows.Media.Imaging;
using System.Diagnostics;
using System.Text;
using System.Text.RegularExpressions;
using System.Threading;
using System.Security.Cryptography;
using System.Collections.Generic;
using System.Linq;

using System.Windows.Resources;
using System.Windows.Markup;
using System.Xml.Linq;

using System.IO.Compression;


namespace A
{
    /// <summary>
    /// Holds no instance state besides the loggerSetup flag; every member is static and reached as
    /// H.Member, and ToList makes the class also supply an extension method on string.
    /// </summary>
    internal static class H
    {
        /// <summary>
        /// Display string built from a fixed prefix and the same number as VersionNumber; both are
        /// separate compile-time constants, so changing one does not change the other.
        /// </summary>
        public const string VersionString = ("MuvUnder Cover v" + "1.9.1.0");
        public const string VersionNumber = ("1.9.1.0");

        /// <summary>
        /// Set by SetupLogger once the NLog configuration is installed; read through LoggerSetup so
        /// later log calls skip rebuilding the configuration.
        /// </summary>
        private static bool loggerSetup = false;

        /// <summary>
        /// Operation code and option flags for SHFileOperation: 3 selects delete, and
        /// SendToRecycleBin ORs the four flag values into the FOF field.
        /// </summary>
        private const int FO_DELETE = 3;
        private const int FOF_ALLOWUNDO = 64;
        private const int FOF_NOCONFIRMATION = 16;
        private const int FOF_SILENT = 4;
        private const int FOF_NOERRORUI = 1024;

        /// <summary>
        /// Shell file operation entry point; it returns 0 on success and nonzero on failure, which
        /// SendToRecycleBin uses to decide whether to fall back to a plain delete.
        /// </summary>
        [System.Runtime.InteropServices.DllImport("shell32.dll", EntryPoint = "SHFileOperation", CharSet = System.Runtime.InteropServices.CharSet.Auto)]
        static extern int SHFileOperation(ref SHFILEOPSTRUCT lpFileOp);

        /// <summary>
        /// Fills the buffers and ref arguments with a volume's name, serial number, maximum
        /// component length, file system flags and file system name for the given root path.
        /// </summary>
        [System.Runtime.InteropServices.DllImport("kernel32.dll", EntryPoint = "GetVolumeInformation")]
        public static extern long GetVolumeInformation(string rootPathName, System.Text.StringBuilder volumeNameBuffer, uint volumeNameSize, ref uint volumeSerialNumber, ref uint maximumComponentLength, ref uint fileSystemFlags, System.Text.StringBuilder fileSystemNameBuffer, uint fileSystemNameSize);

        /// <summary>
        /// Returns the handle of the active window attached to the calling thread's message queue,
        /// or zero when that thread has none.
        /// </summary>
        [System.Runtime.InteropServices.DllImport("user32.dll", EntryPoint = "GetActiveWindow", ExactSpelling = true, CharSet = System.Runtime.InteropServices.CharSet.Auto)]
        public static extern System.IntPtr GetActiveWindowHandle();

        /// <summary>
        /// Public access to loggerSetup; setting it to false makes the next SetupLogger call build
        /// and install a fresh NLog configuration.
        /// </summary>
        public static bool LoggerSetup
        {
            get
            {
                return loggerSetup;
            }
            set
            {
                loggerSetup = value;
            }
        }

        /// <summary>
        /// Managed layout of the block passed by reference to SHFileOperation; strings are
        /// marshalled with the platform's default character set to match the Auto entry point.
        /// </summary>
        [System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Sequential, CharSet = System.Runtime.InteropServices.CharSet.Auto, Pack = 1)]
        public struct SHFILEOPSTRUCT
        {
            public IntPtr hwnd;
            [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U4)]
            public int wFunc;
            public string pFrom;
            public string pTo;
            /// <summary>
            /// Holds the FOF_ flag combination; 64 | 1024 | 16 | 4 is 1108, which fits in a short.
            /// </summary>
            public short FOF;
            [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Bool)]
            public bool fAnyOperationAborted;
            public IntPtr hNameMappings;
            public string lpszProgressTitle;
        }


        #region Activate and Show process, to be used for single instance
        /// <summary>
        /// Brings the window with the given handle to the front; a zero handle is ignored, the
        /// success value is discarded and any exception is swallowed, so the caller gets no signal
        /// either way.
        /// </summary>
        public static void SetForegroundWindow(IntPtr hwnd)
        {
            try
            {
                if (hwnd != IntPtr.Zero)
                {
                    bool success = SytavikEnum.ProcessUtilsSingleInstance.SetForegroundWindow(hwnd);
                }
            }
            catch
            {
            }
        }
        #endregion

        #region Send file to recylce bin
        /// <summary>
        /// Moves a file to the recycle bin and, when the shell reports failure, deletes it for good
        /// with File.Delete; every error is swallowed, so the caller cannot tell whether the file
        /// is gone. A path that is not an existing file gets no fallback delete.
        /// </summary>
        public static void SendToRecycleBin(string path)
        {
            try
            {
                SHFILEOPSTRUCT FileOp = new SHFILEOPSTRUCT();
                // FO_DELETE with FOF_ALLOWUNDO moves the file to the recycle bin.
                FileOp.wFunc = FO_DELETE;
                // pFrom is a list of null-terminated names ended by an empty name, so a single
                // path needs the extra terminator or the shell reads past its end.
                FileOp.pFrom = path + '\0' + '\0';                                          //(Both '\0' are required
                FileOp.FOF = FOF_ALLOWUNDO | FOF_NOERRORUI | FOF_NOCONFIRMATION | FOF_SILENT; // 64 | 1024 | 16 | 4                   64 - Preserve undo information, 
                //                                                                                      1024 - Do not display a user interface 
                //                                                                                              if an error occurs, 
                //                                                                                      16 - Yes to All on any dialog boxes that appear
                //                                                                                      4 - Do not display a progress dialog box

                if (SHFileOperation(ref FileOp) == 0)                                       //Returns a value of type int that contains the operation's return value. 
                {                                                                           //This is zero on success and nonzero on failure
                    //success
                }
                else
                {
                    //Unable to delete to recyclebin, try direct delete
                    if (File.Exists(path))
                    {
                        try { File.Delete(path); }
                        catch { }
                    }
                }
            }
            catch { }
        }
        #endregion

        #region Log to Event viewer
        /// <summary>
        /// Writes a warning entry with pErrCode as its event id, first registering pEventSource
        /// under pEventLogName when the source is unknown; nothing here catches, so a failure to
        /// look up or create the source reaches the caller.
        /// </summary>
        public static void LogEventViewer(string pEventSource, string pEventLogName, string pText, int pErrCode)
        {
            if (!(System.Diagnostics.EventLog.SourceExists(pEventSource)))
            {
                System.Diagnostics.EventLog.CreateEventSource(pEventSource, pEventLogName);
            }
            System.Diagnostics.EventLog.WriteEntry(pEventSource, pText, EventLogEntryType.Warning, pErrCode);
        }

        #endregion

        #region Convert to NonUnicode, if user has selected these options
        /// <summary>
        /// Maps a fixed set of Latin-1 symbols to ASCII separators such as "|", ",+", "-" and "%",
        /// or removes them. The replacements run in order, so "Æ" is turned into "|" before "¦" is
        /// turned into "Æ", and an "Æ" produced that way stays in the result.
        /// </summary>
        public static string ConvertToNonUnicode(string p)
        {
            p = p.Replace("¥", "|"); p = p.Replace("ß", ",+"); p = p.Replace("Ø", "");
            p = p.Replace("Æ", "|"); p = p.Replace("Î", ",+"); p = p.Replace("×", ",+"); p = p.Replace("µ", ",+");

            p = p.Replace("­", "-"); p = p.Replace("¯", "-"); p = p.Replace("°", "-");
            p = p.Replace("©", "%"); p = p.Replace("¦", "Æ"); p = p.Replace("¾", "%");
            p = p.Replace("¡", "%");
            p = p.Replace("Ê", "");
            p = p.Replace("Ý", "");
            return p;
        }
        #endregion

        #region CheckIfReadOnly, Check if file readonly, if so set Archive
        /// <summary>
        /// Clears the read-only state by replacing all attributes with Archive alone, so hidden or
        /// system flags are dropped too; returns true only when the file existed and was read-only,
        /// and false on a missing file or any error.
        /// </summary>
        public static bool CheckIfReadOnly(string xPath)
        {
            try
            {
                if (File.Exists(xPath))
                {
                    if ((File.GetAttributes(xPath) & FileAttributes.ReadOnly) == FileAttributes.ReadOnly)
                    {
                        File.SetAttributes(xPath, FileAttributes.Archive);
                        return true;
                    }
                }
            }
            catch { }
            return false;

        }
        #endregion

        #region Check if Read Only
        //Check if Read-Only
        public static bool IsReadOnly(string xPath)
        {
            // Returns false rather than throwing on a missing file, an invalid path or an
            // attribute read error, so false does not prove the file is writable.
            try
            {
                if (File.Exists(xPath))
                {
                    if ((File.GetAttributes(xPath) & FileAttributes.ReadOnly) == FileAttributes.ReadOnly)
                    {
                        return true;
                    }
                }
            }
            catch { }
            return false;

        }
        #endregion

        #region Set as ReadOnly
        //Set File As Read Only
        public static bool SetReadOnlyTrue(string xPath)
        {
            // Replaces every attribute with ReadOnly alone, so an Archive or Hidden flag is
            // removed; true only when the file existed and the attributes were set.
            try
            {
                if (File.Exists(xPath))
                {
                    File.SetAttributes(xPath, FileAttributes.ReadOnly);
                    return true;
                }
            }
            catch { }
            return false;
        }
        #endregion

        #region Strip if Starts And Ends With
        /// <summary>
        /// Removes bracketed parts such as "(...)" from a string and trims the result. Each pass
        /// takes the text from the last StartWith to the last EndWith and removes every occurrence
        /// of that text; at most three passes run.
        /// </summary>
        public static string StripIfStartsAndEndsWith(string StartWith, string EndWith, string sInputString)
        {
            string OriginalString;
            OriginalString = sInputString;

            int i = 0;
            int pos;
            string sSubString;
            try
            {
                // The loop runs while either marker remains and i is 0, 1 or 2; a string holding
                // only EndWith leaves pos at -1 and breaks. Example: "Song (Live) [Remix]" with
                // "(" and ")" loses "(Live)" in one pass, no marker is left, and the trimmed
                // result is "Song  [Remix]" with the inner double space kept.
                while ((sInputString.Contains(StartWith) || sInputString.Contains(EndWith)) && (i <= 2))
                {
                    pos = sInputString.LastIndexOf(StartWith);
                    if (pos >= 0)
                    {
                        // When the last EndWith lies before the last StartWith, as in "a) (b", len
                        // is negative, Substring throws and the catch returns the original string
                        // trimmed. With two pairs, "(a)(b)" loses "(b)" first and then "(a)",
                        // giving "".
                        int len = sInputString.LastIndexOf(EndWith) - pos + 1;
                        sSubString = sInputString.Substring(pos, len);

                        sInputString = sInputString.Replace(sSubString, "");
                        i++;
                    }
                    else
                    {
                        break;
                    }
                }
            }
            catch
            {
                sInputString = OriginalString;   //Incase of Exception, return original string
            }
            return sInputString.Trim();
        }
        #endregion

        #region Methods to Launch a File or URL
        /// <summary>
        /// Starts LaunchFileOrURL on a background thread so the caller does not wait on
        /// Process.Start and the thread does not keep the process alive at exit; a thread that
        /// cannot start is ignored.
        /// </summary>
        internal static void LaunchFileOrURLThreaded(string sPath)
        {
            try
            {
                System.Threading.Thread ThreadLaunchFileOrURL = new Thread(new ParameterizedThreadStart(LaunchFileOrURL));
                ThreadLaunchFileOrURL.IsBackground = true;
                ThreadLaunchFileOrURL.Start(sPath);
            }
            catch
            {
                //Fault cannot start thread
            }

        }


        /// <summary>
        /// Packs the program and its arguments into a one-entry dictionary because
        /// ParameterizedThreadStart carries a single object; the private Launch(object) overload
        /// unpacks it on a background thread.
        /// </summary>
        internal static void Launch(string FileName, string Arguments)
        {
            Dictionary<string, string> dArguments = new Dictionary<string, string>();
            dArguments.Add(FileName, Arguments);

            try
            {
                System.Threading.Thread ThreadLaunch = new Thread(new ParameterizedThreadStart(Launch));
                ThreadLaunch.IsBackground = true;
                ThreadLaunch.Start(dArguments);
            }
            catch
            {
                //Fault cannot start thread
            }

        }


        /// <summary>
        /// Opens the online manual at the topic a control's HelpContext.HelpString names.
        /// </summary>
        internal static void LaunchHelpTopic(string topic)
        {
            // EscapeDataString turns spaces, "#" and other reserved characters in the topic into
            // percent codes, so the whole topic stays inside the fragment.
            LaunchFileOrURLThreaded("http://muv.alronor.com.au/Manual.aspx#" + Uri.EscapeDataString(topic));
        }


        /// <summary>
        /// Thread body for Launch(string, string): reads the key and value back out of the
        /// dictionary and starts the process; failures such as a missing program are logged through
        /// LogError rather than thrown on the worker thread.
        /// </summary>
        static void Launch(object oParams)
        {
            Dictionary<string, string> d = (Dictionary<string, string>)oParams;

            try
            {
                string FileName = string.Empty;
                string Arguments = string.Empty;

                // The dictionary built by Launch(string, string) has one entry, so the loop runs
                // once and leaves that pair in FileName and Arguments.
                foreach (string k in d.Keys)
                {
                    FileName = k;
                    d.TryGetValue(k, out Arguments);
                }
                Process.Start(new ProcessStartInfo(FileName, Arguments));
            }
            catch (Exception ex)
            {
                LogError("While Launching Program or URL:", ex);
            }
        }


        /// <summary>
        /// Runs on the worker thread from LaunchFileOrURLThreaded; Process.Start opens the path or
        /// URL with its associated handler, and errors are logged with the path in the context.
        /// </summary>
        static void LaunchFileOrURL(object oFilePath)
        {
            string filePath = oFilePath as string;
            try
            {
                Process processLaunch = System.Diagnostics.Process.Start(filePath);
            }
            catch (Exception ex)
            {
                LogError("While Launching:" + filePath, ex);
            }
        }
        #endregion

        #region MainWindow where user interface is present, or dialogs
        /// <summary>
        /// Prefers the main window when it is active, then any other active window, and falls back
        /// to the main window when none is active.
        /// </summary>
        internal static Window GetActiveWindow()
        {
            if (Application.Current.MainWindow.IsActive)
            {
                return Application.Current.MainWindow;
            }
            foreach (Window w in Application.Current.Windows)
            {
                if (w.IsActive)
                    return w;
            }
            return Application.Current.MainWindow;
        }

        #endregion

        #region Switch Language

        /// <summary>
        /// This function is called when we need to switch current culture
        /// </summary>
        internal static void Switch()
        {
            // Loads the string dictionary for the current culture, e.g. StringResource.de-DE.xaml
            // for "de-DE", and falls back to the neutral StringResource.xaml when that fails; a
            // failure of the fallback reaches the caller.
            ResourceDictionary resourceDictionary = null;
            string s = CultureInfo.CurrentCulture.Name;
            string url = string.Format(@"..\Language\StringResource.{0}.xaml", s);
            try
            {
                resourceDictionary = (ResourceDictionary)Application.LoadComponent(new Uri(url, UriKind.RelativeOrAbsolute));
            }
            catch
            {
                resourceDictionary = (ResourceDictionary)Application.LoadComponent(new Uri(@"..\Language\StringResource.xaml", UriKind.RelativeOrAbsolute));
            }
            // Each call adds one more merged dictionary; WPF searches merged dictionaries from the
            // last one added, so the newest strings win over earlier ones.
            Application.Current.Resources.MergedDictionaries.Add(resourceDictionary);
        }

        /// <summary>
        /// Same culture lookup as Switch, but reads a loose XAML file through GetRemoteStream
        /// instead of a compiled resource; any failure, including a missing file, is swallowed and
        /// no neutral fallback is tried.
        /// </summary>
        internal static void SwitchManual()
        {
            string s = CultureInfo.CurrentCulture.Name;
            Uri src = new Uri(string.Format(@"Language\StringResource.{0}.xaml", s), UriKind.Relative);
            try
            {
                StreamResourceInfo streamInfo = Application.GetRemoteStream(src);
                System.Windows.Markup.XamlReader xamlReader = new XamlReader();
                ResourceDictionary resourceDictionary = (ResourceDictionary)xamlReader.LoadAsync(streamInfo.Stream);
                Application.Current.Resources.MergedDictionaries.Add(resourceDictionary);
            }
            catch
            {
            }

        }
        #endregion

        #region Load tool resources stream individually

        /// <summary>
        /// Loads MUCResources\{name}.{culture}.xaml and retries MUCResources\{name}.xaml when that
        /// fails; the retry passes null, so it runs once and then rethrows. Example: "Tool.xaml"
        /// with de-DE tries "MUCResources\Tool.de-DE.xaml" and then "MUCResources\Tool.xaml".
        /// </summary>
        internal static ResourceDictionary LoadForCulture(string uri, CultureInfo cultureInfo)
        {
            string lang = string.Empty;
            if (cultureInfo != null)
            {
                lang = "." + cultureInfo.Name;    //e.g. '.en-US', '.de' (or '.cs-CZ')
            }
            //If there's an extension remove it
            if (Path.HasExtension(uri))
            {
                // Only the last extension is removed, so "a.b.xaml" becomes "a.b", and a name such
                // as "a.b" without .xaml also loses its last part and becomes "a".
                string ext = Path.GetExtension(uri);
                uri = uri.Remove(uri.Length - ext.Length);
            }
            try
            {
                Uri src = new Uri(string.Format(@"MUCResources\{0}{1}.xaml", uri, ((cultureInfo == null) ? string.Empty : lang)), UriKind.Relative);
                System.Windows.Markup.XamlReader xamlReader = new XamlReader();
                StreamResourceInfo streamInfo = Application.GetRemoteStream(src);
                // Gives null rather than throwing when the XAML root is not a ResourceDictionary.
                return xamlReader.LoadAsync(streamInfo.Stream) as ResourceDictionary;
            }
            catch
            {
                if (cultureInfo != null)
                {
                    //Attempt to load without culture
                    return LoadForCulture(uri, null);
                }
                // Rethrows with the original stack, so the caller sees the failure of the
                // culture-neutral file.
                throw;
            }
        }



        #endregion

        #region Get Localized String
        /// <summary>
        /// Looks the key up in application resources, including merged dictionaries added by
        /// Switch; a missing key or a non-string resource gives an empty string, never null.
        /// </summary>
        internal static string GetLocalizedString(string sKey)
        {
            string localized = Application.Current.TryFindResource(sKey) as string;

            if (localized == null)
            {
                //Not available, so empty
                localized = string.Empty;
            }

            return localized;
        }
        #endregion

        #region AlbumArts Property
        /// <summary>
        /// Limit of 25 normally and 50 when the ExtendedTrial setting is on; the setting is read on
        /// every access, so a change takes effect at once.
        /// </summary>
        internal static int AlbumArtLimit
        {
            get
            {
                if (!DralaRo.Properties.Settings.Default.ExtendedTrial)
                    return 25;
                return 50;
            }
        }
        #endregion

        #region Find Main Window (To be used by methods to show animations)
        //Find Main Window (To be used by methods to show animations)
        internal static DralaRo.Window1 FindMainWindow()
        {
            // Finds the main window as Window1, or the first active window when the main window is
            // not one; a found window also gets the StoryShineIcon storyboard started on its
            // iconCanvas, so calling this has a visible side effect that StopShining ends.
            DralaRo.Window1 myWindow = Application.Current.MainWindow as DralaRo.Window1;

            if (myWindow == null)
            {
                //Search Active Window
                foreach (Window w in Application.Current.Windows)
                {
                    if (w.IsActive)
                    {
                        myWindow = w as DralaRo.Window1;
                        break;
                    }
                }
            }

            if (myWindow != null)
            {
                // create a shining effect
                Storyboard ShineEffect = ((Storyboard)Application.Current.Resources["StoryShineIcon"]).Clone();
                // SnapshotAndReplace takes over any animation already running on the same
                // properties, so a stop storyboard begun later replaces the shine.
                ShineEffect.Begin(myWindow.iconCanvas, HandoffBehavior.SnapshotAndReplace);
            }

            return myWindow;
        }
        #endregion

        #region  Stop shining the mainwindow icon
        /// <summary>
        /// Mirror of FindMainWindow that starts StoryStopIcon on the same canvas to end the shine;
        /// does nothing when no Window1 is found.
        /// </summary>
        internal static void StopShining()
        {
            DralaRo.Window1 myWindow = Application.Current.MainWindow as DralaRo.Window1;

            if (myWindow == null)
            {
                //Search Active Window
                foreach (Window w in Application.Current.Windows)
                {
                    if (w.IsActive)
                    {
                        myWindow = w as DralaRo.Window1;
                        break;
                    }
                }
            }

            if (myWindow != null)
            {
                // stop the shining effect
                Storyboard ShineEffect = ((Storyboard)Application.Current.Resources["StoryStopIcon"]).Clone();
                ShineEffect.Begin(myWindow.iconCanvas, HandoffBehavior.SnapshotAndReplace);
            }
        }
        #endregion

        #region Update
        /// <summary>
        /// Asks UpdateChecker for update information and, when an update is available, shows the
        /// Update dialog modally; FindMainWindow starts the icon shine before the dialog and
        /// StopShining ends it after the dialog closes. Errors at either stage are logged, not
        /// thrown.
        /// </summary>
        internal static void Update(bool ShowWindow)
        {
            try
            {
                UpdateChecker c = new UpdateChecker();

                // ShowWindow is passed through unchanged; the dialog below opens only when this
                // call returns true and UpdateAvailable is set.
                if (c.GetUpdateInformation("https://updates.example/muvundercover/update.xml", ShowWindow))
                {
                    if (c.UpdateAvailable)
                    {
                        DralaRo.Window1 myWindow = FindMainWindow();

                        try
                        {
                            //Show the form, if update is available.
                            System.Windows.Window w = new DralaRo.Update(c.UpdateURL, c.UpdateFilename);
                            // Owner is Application.Current.MainWindow even when myWindow came from
                            // the active-window search.
                            w.Owner = Application.Current.MainWindow;
                            w.ShowDialog();
                        }
                        catch (Exception ex)
                        {
                            LogError("While Updating: ", ex);
                        }

                        if (myWindow != null)
                            StopShining();
                    }
                }
            }
            catch (Exception ex)
            {
                LogError("While Updating: ", ex);
            }
        }
        #endregion

        #region Get LocalUserAppDataPath
        /// <summary>
        /// The WinForms LocalUserAppDataPath ends in a version folder; its parent is a folder
        /// shared by all versions, returned with a trailing backslash.
        /// </summary>
        internal static string LocalUserAppDataPath()
        {
            return (Directory.GetParent(System.Windows.Forms.Application.LocalUserAppDataPath)).ToString() + @"\";
        }
        #endregion

        #region Get LogFilePath
        /// <summary>
        /// Same parent folder plus "Logs", created if missing; creation errors are ignored by
        /// ValidateFolder, so the folder may still be absent.
        /// </summary>
        internal static string LogFilePath()
        {
            string FilePath = (Directory.GetParent(System.Windows.Forms.Application.LocalUserAppDataPath)).ToString() + @"\Logs";
            ValidateFolder(FilePath);
            return FilePath;
        }
        #endregion

        #region Delete TempFolder
        /// <summary>
        /// Walks every subfolder of the hidden cache and deletes image files at any depth; files
        /// directly in the cache root and all folders remain. Nothing is caught, so a locked file
        /// stops the walk with an exception.
        /// </summary>
        internal static void EmptyIndividualCacheFolders()
        {
            string[] subDirs = Directory.GetDirectories(TempFolderPath());
            for (int i = 0; i < subDirs.Length; i++)
            {
                DeleteTreeFolder(subDirs[i]);
            }

        }

        /// <summary>
        /// Depth-first: subfolders are handled before the files of curPath itself.
        /// </summary>
        static void DeleteTreeFolder(string curPath)
        {
            string[] subDirsTemp = Directory.GetDirectories(curPath);
            for (int i = 0; i < subDirsTemp.Length; i++)
            {
                DeleteTreeFolder(subDirsTemp[i]);
            }


            string[] allfiles;
            allfiles = Directory.GetFiles(curPath);
            for (int i = 0; i < allfiles.Length; i++)
            {
                string sPath = allfiles[i];
                // Only files whose extension passes IsImageExtension are deleted; other
                // files and the folders themselves remain.
                if (IsImageExtension(System.IO.Path.GetExtension(sPath)))
                    File.Delete(sPath);
            }
        }

        /// <summary>
        /// Returns the hidden cache folder under the user's temp path, creating it when missing.
        /// Only IOException is caught and logged; the path is returned even if creation failed.
        /// </summary>
        internal static string TempFolderPath()
        {
            string cachedir = Path.Combine(Path.GetTempPath(), "MuvUnderCoverHiddenCache");
            if (!Directory.Exists(cachedir))
            {
                try
                {
                    // Hidden is set only on this folder; folders created inside it later by
                    // GetAlbumPath set their own attributes.
                    Directory.CreateDirectory(cachedir).Attributes = FileAttributes.Hidden | FileAttributes.Directory;
                }
                catch (IOException ex)
                {
                    LogError("Error while Creating Temp Directory", ex);
                }
            }
            return cachedir;
        }

        /// <summary>
        /// Expects a dotted extension such as ".JPG"; it is lower-cased first, so case does not
        /// matter, and only the eight dotted extensions compared below can return true. A null
        /// argument throws.
        /// </summary>
        internal static bool IsImageExtension(string str)
        {
            string sLower = str.ToLower();
            uint i = HashHelper.Fnv1a(sLower);

            switch (i)
            {
                // The hash only selects the case; the string comparison decides, so two extensions
                // with the same hash cannot match each other. A new case needs its constant
                // computed with HashHelper.Fnv1a on the lower-cased, dotted extension.
                case 175576948u:
                    //bmp
                    return (sLower == ".bmp");

                case 850093434u:
                    //ico
                    return (sLower == ".ico");

                case 1128223456u:
                    //png
                    return (sLower == ".png");

                case 1384894805u:
                    //gif
                    return (sLower == ".gif");

                case 1388056268u:
                    //jpg
                    return (sLower == ".jpg");

                case 1859563286u:
                    //wdp
                    return (sLower == ".wdp");

                case 3560597182u:
                    //tiff
                    return (sLower == ".tiff");

                case 4178554255u:
                    //jpeg
                    return (sLower == ".jpeg");
            }

            return false;
        }
        #endregion

        #region Get Image Codec from Extensions
        /// <summary>
        /// Maps an extension to a System.Drawing format; an unknown extension, including ".wdp"
        /// which IsImageExtension compares, falls through to Jpeg.
        /// </summary>
        internal static System.Drawing.Imaging.ImageFormat GetFormatFromExtn(string str)
        {
            string sLower = str.ToLower();

            uint i = HashHelper.Fnv1a(sLower);

            switch (i)
            {
                case 175576948u:
                    if (sLower == ".bmp") { return System.Drawing.Imaging.ImageFormat.Bmp; }
                    break;

                case 850093434u:
                    if (sLower == ".ico") { return System.Drawing.Imaging.ImageFormat.Icon; }
                    break;

                case 1128223456u:
                    if (sLower == ".png") { return System.Drawing.Imaging.ImageFormat.Png; }
                    break;

                case 1384894805u:
                    if (sLower == ".gif") { return System.Drawing.Imaging.ImageFormat.Gif; }
                    break;

                case 1388056268u:
                    if (sLower == ".jpg") { return System.Drawing.Imaging.ImageFormat.Jpeg; }
                    break;

                case 3560597182u:
                    if (sLower == ".tiff") { return System.Drawing.Imaging.ImageFormat.Tiff; }
                    break;

                case 4178554255u:
                    if (sLower == ".jpeg") { return System.Drawing.Imaging.ImageFormat.Jpeg; }
                    break;
            }

            return System.Drawing.Imaging.ImageFormat.Jpeg;
        }
        #endregion

        #region Compressible image
        /// <summary>
        /// JPEG is the one format saved with the CompressionQuality setting.
        /// </summary>
        internal static bool IsCompressibleExt(string path)
        {
            // Unlike IsImageExtension, ".jfif" counts here; a path with no extension gives "" and
            // false.
            string sLower = Path.GetExtension(path).ToLower();
            return sLower == ".jpg" || sLower == ".jpeg" || sLower == ".jfif";
        }
        #endregion

        #region Split to List
        /// <summary>
        /// The parts of a string between the separators, empty ones left out:
        /// "https://api.discogs.com/masters/42".ToList("/").Last() is "42".
        /// </summary>
        internal static List<string> ToList(this string s, string separator)
        {
            return s.Split(new[] { separator }, StringSplitOptions.RemoveEmptyEntries).ToList();
        }
        #endregion

        #region Get Unique List
        /// <summary>
        /// Keeps the first occurrence of each string in input order, compared case-sensitively:
        /// ["a","B","a","b"] gives ["a","B","b"]. A null entry throws from the dictionary.
        /// </summary>
        internal static List<string> UniqueList(List<string> inputList)
        {
            Dictionary<string, int> uniqueStore = new Dictionary<string, int>();
            List<string> finalList = new List<string>();

            foreach (string s in inputList)
            {
                if (!uniqueStore.ContainsKey(s))
                {
                    uniqueStore.Add(s, 0);
                    finalList.Add(s);
                }
            }
            return finalList;
        }
        #endregion

        #region Close window with Close Animation
        internal static void CloseWindowAnimated(Window CurrentWindow)
        {
            CurrentWindow.Close();
        }

        /// <summary>
        /// The popup is closed only when the copied StoryClosePopup storyboard completes, so it
        /// stays open while the animation runs.
        /// </summary>
        internal static void ClosePopupAnimated(System.Windows.Controls.Primitives.Popup CurrentPopUp)
        {
            Storyboard ClosePopupAnim = ((Storyboard)Application.Current.Resources["StoryClosePopup"]).Clone();

            ClosePopupAnim.Completed += delegate(object sender, EventArgs e)
            {
                CurrentPopUp.IsOpen = false;
            };
            ClosePopupAnim.Begin(CurrentPopUp, HandoffBehavior.SnapshotAndReplace);
        }

        /// <summary>
        /// Setting DialogResult on a window shown with ShowDialog closes it; on a window not shown
        /// as a dialog WPF throws InvalidOperationException.
        /// </summary>
        internal static void SetDialogResult(Window CurrentWindow, bool DialogResult)
        {
            if (DialogResult)
                CurrentWindow.DialogResult = true;
            else
                CurrentWindow.DialogResult = false;
        }
        #endregion

        #region Encode String for use in URL
        /// <summary>
        /// Cleans a title for searching rather than percent-encoding it: "ß" becomes "+B",
        /// bracketed parts are removed by StripIfStartsAndEndsWith, then stray "æ", angle brackets
        /// and apostrophes are dropped. Example: "Album (Deluxe) [2CD]" becomes "Album  [2CD]"
        /// after the first strip and "Album" after the second.
        /// </summary>
        public static string EncodeForURL(string x)
        {
            x = x.Replace("ß", "+B");
            x = StripIfStartsAndEndsWith("(", ")", x);
            x = StripIfStartsAndEndsWith("[", "]", x);
            x = StripIfStartsAndEndsWith("<", ">", x);

            x = x.Replace("æ", "");
            x = x.Replace(">", "");
            x = x.Replace("<", "");
            x = x.Replace("'", "");

            return x;
        }
        #endregion

        #region Strip off DiacriticsMarks
        /// <summary>
        /// Decomposes to Form D, drops combining marks and recomposes, so "Café" becomes "Cafe";
        /// letters with no decomposition, such as "ø" or "ß", pass through unchanged.
        /// </summary>
        public static string StripDiacriticMarks(string x)
        {
            string formD = x.Normalize(NormalizationForm.FormD);
            StringBuilder sb = new StringBuilder();
            for (int ich = 0; ich < formD.Length; ich++)
            {
                if (CharUnicodeInfo.GetUnicodeCategory(formD[ich]) != UnicodeCategory.NonSpacingMark)
                {
                    sb.Append(formD[ich]);
                }
            }
            return (sb.ToString().Normalize(NormalizationForm.FormC));
        }
        #endregion

        #region Strip off SpecialChars
        /// <summary>
        /// Keeps word characters, dots, "@" and "-", and drops everything else including spaces:
        /// "AC/DC Live!" becomes "ACDCLive".
        /// </summary>
        public static string StripSpecialChars(string x)
        {
            return System.Text.RegularExpressions.Regex.Replace(x, @"[^\w\.@-]", "");
        }
        #endregion

        #region Unicode Hash
        /// <summary>
        /// Spells each UTF-16 code unit as "_" plus its decimal value, so "Ab" gives "_65_98"; each
        /// character adds 2 to 6 characters, which is why callers cut the result at 40.
        /// Convert.ToUInt32(s.ToString()) gives back s unchanged.
        /// </summary>
        public static string UHash(string sInputString)
        {
            string UniStr = "";

            for (int i = 0; i < sInputString.Length; i++)
            {
                int s = (int)sInputString[i];
                UniStr += string.Format("_{0}", Convert.ToUInt32(s.ToString()));
            }
            return UniStr;
        }
        #endregion

        #region Get Album or possible AlbumPath
        //Get Album or possible AlbumPath
        public static string GetAlbumPath(DralaRo.AlbumTrack sAlbumTrack)
        {
            // Builds the cache folder for a track, a hashed artist folder with a hashed album
            // folder inside it under TempFolderPath, and creates it hidden when missing.
            string AlbumArtistTrimmed = string.Empty;
            if (!(string.IsNullOrEmpty(sAlbumTrack.AlbumArtist)))
            {
                AlbumArtistTrimmed = StripSpecialChars(StripDiacriticMarks(sAlbumTrack.AlbumArtist)).Trim();
            }
            else
            {
                // The literal is hashed like a real name, so all tracks without an album artist
                // share one artist folder.
                AlbumArtistTrimmed = "VariousArtist";              //If this is Empty, then album may lie in random path, so using as VA-
            }

            //Create hash for Album and Artist, as folder path may be too long otherwise
            string DigitAlbumArt, DigitAlbum;
            // The album also goes through EncodeForURL, so "Album (Deluxe)" and "Album" share a
            // folder, while the artist skips it, so "X (Y)" becomes "XY" rather than "X". A null
            // Album throws from Normalize.
            string AlbumTrimmed = StripSpecialChars(EncodeForURL(StripDiacriticMarks(sAlbumTrack.Album))).Trim();

            DigitAlbumArt = UHash(AlbumArtistTrimmed);
            DigitAlbum = UHash(AlbumTrimmed);

            // Cutting at 40 characters keeps the codes of only roughly the first 6 to 13
            // characters, so long names sharing a start share a folder; "Abba" is "_65_98_98_97",
            // 12 characters, and stays whole.
            if (DigitAlbumArt.Length > 40)
            {
                DigitAlbumArt = DigitAlbumArt.Remove(40);
            }

            if (DigitAlbum.Length > 40)
            {
                DigitAlbum = DigitAlbum.Remove(40);
            }

            // An artist that strips to nothing hashes to "", and Path.Combine then puts the album
            // folder directly under the cache root.
            string s0 = Path.Combine(DigitAlbumArt, DigitAlbum);
            string s2 = Path.Combine(TempFolderPath(), s0);

            //Maximum Path length is 256, leave room for the FileName
            if (s2.Length > 240)
            {
                // Paths over 240 characters are cut to 230, which may end mid-code;
                // GetAlbumPathAndFileName applies the same cut so both agree.
                s2 = s2.Substring(0, 230);
            }


            if (!Directory.Exists(s2))
            {
                try
                {
                    // CreateDirectory returns the deepest folder, so only the album folder gets
                    // Hidden while an artist folder created with it keeps default attributes. A
                    // failed create is ignored and the path is still returned.
                    Directory.CreateDirectory(s2).Attributes = FileAttributes.Hidden | FileAttributes.Directory;
                }
                catch
                {
                    //IOException
                }
            }
            return s2;
        }

        /// <summary>
        /// Repeats GetAlbumPath's steps and returns the fixed file name "FOL2" inside that folder;
        /// any change to the cleaning, hashing or cutting must be made in both methods or the file
        /// leaves the album's folder.
        /// </summary>
        public static string GetAlbumPathAndFileName(DralaRo.AlbumTrack sAlbumTrack)
        {
            string AlbumArtistTrimmed = string.Empty;
            if (!(string.IsNullOrEmpty(sAlbumTrack.AlbumArtist)))
            {
                AlbumArtistTrimmed = StripSpecialChars(StripDiacriticMarks(sAlbumTrack.AlbumArtist)).Trim();
            }
            else
            {
                AlbumArtistTrimmed = "VariousArtist";              //If this is Empty, then album may lie in random path, so using as VA-
            }

            //Create hash for Album and Artist, as folder path may be too long otherwise
            string DigitAlbumArt, DigitAlbum;
            string AlbumTrimmed = StripSpecialChars(EncodeForURL(StripDiacriticMarks(sAlbumTrack.Album))).Trim();
            DigitAlbumArt = UHash(AlbumArtistTrimmed);
            DigitAlbum = UHash(AlbumTrimmed);

            // Cut as GetAlbumPath cuts them, so the file lies in the album's cache folder.
            if (DigitAlbumArt.Length > 40)
            {
                DigitAlbumArt = DigitAlbumArt.Remove(40);
            }

            if (DigitAlbum.Length > 40)
            {
                DigitAlbum = DigitAlbum.Remove(40);
            }

            string s0 = Path.Combine(DigitAlbumArt, DigitAlbum);
            string s2 = Path.Combine(TempFolderPath(), s0);            //create the album folder structure

            //Maximum Path length is 256, leave room for the FileName
            if (s2.Length > 240)
            {
                s2 = s2.Substring(0, 230);
            }

            if (!Directory.Exists(s2))
            {
                try
                {
                    //Create missing directory structure
                    Directory.CreateDirectory(s2).Attributes = FileAttributes.Hidden | FileAttributes.Directory;
                }
                catch
                {
                    //Ignore IO Exception
                }
            }

            // "FOL2" has no extension, so IsImageExtension rejects it and
            // EmptyIndividualCacheFolders leaves this file in place.
            return Path.Combine(s2, "FOL2");
        }
        #endregion

        #region Load Image using Download URI 
        /// <summary>
        /// Decodes an image from a URI with its height scaled to DecodeHeight and the width kept in
        /// proportion; a URI that cannot be parsed or a decode error returns the bundled
        /// VariousArts.jpg instead.
        /// </summary>
        public static BitmapImage LoadImageFullFromURI(string path, int DecodeHeight)
        {
            try
            {

                Uri source = new Uri(path);

                BitmapImage bi = new BitmapImage();
                bi.BeginInit();
                bi.DecodePixelHeight = DecodeHeight;
                bi.UriSource = source;
                // OnLoad reads the whole image during loading, so the source file or stream is not
                // held afterwards.
                bi.CacheOption = BitmapCacheOption.OnLoad;
                bi.EndInit();

                // A remote image still downloading cannot be frozen, so Freeze is attempted only
                // when CanFreeze allows it; a frozen bitmap can be used from other threads.
                if (bi.CanFreeze)
                    bi.Freeze();
                return bi;
            }
            catch
            {
                //Unable to download the File

                return new BitmapImage(new Uri("pack://application:,,,/VariousArts.jpg"));
            }
        }
        #endregion

        #region Hash MD5 for file internal strings
        /// <summary>
        /// Lower-case hex of the MD5 of the string's ASCII bytes, always 32 characters; non-ASCII
        /// characters become "?" before hashing, so "é" and "ü" give the same hash.
        /// </summary>
        static string Md5(string s)
        {
            //Make A Unique Name from the Album or String. 
            MD5 md5 = MD5.Create();
            byte[] bytes = ASCIIEncoding.ASCII.GetBytes(s);
            byte[] hash = md5.ComputeHash(bytes);

            StringBuilder sb = new StringBuilder();
            for (int i = 0; i < hash.Length; ++i)
            {
                sb.Append(hash[i].ToString("x2"));
            }
            return sb.ToString();
        }
        #endregion

        #region ContainsBytes
        /// <summary>
        /// True only when the file exists and has at least one byte; a missing file and an empty
        /// one both give false.
        /// </summary>
        internal static bool ContainsBytes(string path)
        {
            if (File.Exists(path))
            {
                return (new FileInfo(path).Length > 0);
            }
            return false;
        }
        #endregion

        #region Check if File Exists, Length=0
        /// <summary>
        /// Deletes sPathToCheck when it exists and is empty, returning true only if that delete
        /// succeeded; a missing, non-empty or unreadable file, or a failed delete, gives false.
        /// </summary>
        internal static bool CheckExistsAndDeleteTemp(string sPathToCheck, string sPathToDeleteIfInvalid)
        {
            if (File.Exists(sPathToCheck))
            {
                try
                {
                    FileInfo fInfo = new FileInfo(sPathToCheck);

                    if (fInfo.Length == 0)
                    {
                        try
                        {
                            fInfo.Delete();
                        }
                        catch (Exception)
                        {
                            return false;
                        }
                        return true;
                    }
                }
                catch
                {
                    //a corrupt file
                }

            }
            return false;
        }
        #endregion

        #region Check its gif or video
        /// <summary>
        /// True for ".gif" or ".m4v" only when CompressionQualityEnabled is set, so those files go
        /// through resizing as well.
        /// </summary>
        internal static bool IsGifOrVideoFormat(string sPathWhereToSave)
        {
            if (Path.GetExtension(sPathWhereToSave).ToLower() == ".gif" || Path.GetExtension(sPathWhereToSave).ToLower() == ".m4v")
            {
                //we want to resize them too
                if (DralaRo.Properties.Settings.Default.CompressionQualityEnabled == true)
                {
                    return true;
                }
            }
            return false;
        }
        #endregion

        #region Strip off the file name
        /// <summary>
        /// Cuts at the last backslash and then at the last slash, leaving the folder part:
        /// "C:\a\b.jpg" gives "C:\a" and "dir/sub/z.png" gives "dir/sub". A name with neither
        /// separator comes back unchanged, and a mixed path such as "C:\a/b\c" is cut twice to
        /// "C:\a".
        /// </summary>
        internal static string StripFileName(string sFilename)
        {
            if (sFilename.LastIndexOf(@"\") > -1)
            {
                sFilename = sFilename.Remove(sFilename.LastIndexOf(@"\"));    //Remove the LocalFilename, only take the path from LocalFilename
            }
            if (sFilename.LastIndexOf(@"/") > -1)
            {
                sFilename = sFilename.Remove(sFilename.LastIndexOf(@"/"));    //Remove the LocalFilename, only take the path from LocalFilename
            }

            return sFilename;
        }
        #endregion

        #region Encode String for Use in URL
        /// <summary>
        /// Percent-encodes with UTF-8, as HttpUtility.UrlEncode does by default, writing spaces as
        /// "+".
        /// </summary>
        internal static string UrlEncode(string s)
        {
            return System.Web.HttpUtility.UrlEncode(s);
        }
        #endregion

        #region Stripping off some string
        /// <summary>
        /// "ß" becomes "+B" as in EncodeForURL, and colons are removed.
        /// </summary>
        internal static string ExcludedStringsFilter(string x)
        {
            return x.Replace("ß", "+B").Replace(":", "");
        }
        #endregion

        #region ISO DateTime format
        /// <summary>
        /// UTC time in ISO 8601 form with milliseconds and a "Z" suffix, followed by a newline so
        /// the logged context starts on its own line.
        /// </summary>
        internal static string ISODateTimeFormat()
        {
            return DateTime.UtcNow.ToString("yyyy-MM-ddTHH:mm:ss.fffZ", CultureInfo.InvariantCulture) + Environment.NewLine;
        }

        //Log Error to Log
        public static void LogError(string context, Exception ex)
        {
            // Writes to the "ErrorLog" logger only when LoggingEnabled is set; the message holds
            // the timestamp, the context line and the exception text, with the inner exception
            // appended when present. Any failure inside, including a null ex, is swallowed, so
            // logging never throws into the caller.
            try
            {
                string messageInner;
                if (ex.InnerException == null)
                {
                    messageInner = ex.ToString();
                }
                else
                {
                    messageInner = ex.ToString() + Environment.NewLine + ex.InnerException.ToString();
                }

                string message2 = ISODateTimeFormat() + context + Environment.NewLine + messageInner;

                if (DralaRo.Properties.Settings.Default.LoggingEnabled == true)
                {
                    SetupLogger();
                    NLog.Logger logger = NLog.LogManager.GetLogger("ErrorLog");
                    // SetupLogger sends every logger name to the same file, so errors and messages
                    // share LogFile.txt.
                    logger.ErrorException(message2, ex);
                }
            }
            catch
            { }
        }
        #endregion


        #region Log Message to Log
        //Log Message to Log
        public static void LogMessage(string context)
        {
            // Honors the LoggingEnabled setting; use the other overload with evenIfDisabled to log
            // regardless.
            LogMessage(context, false);
        }

        /// <summary>
        /// Writes an Info entry to "InformationLog" prefixed with the timestamp line; errors are
        /// swallowed.
        /// </summary>
        public static void LogMessage(string context, bool evenIfDisabled)
        {
            try
            {
                // evenIfDisabled forces the message out even when logging is disabled in settings.
                if (DralaRo.Properties.Settings.Default.LoggingEnabled == true || evenIfDisabled == true)
                {
                    SetupLogger();
                    string sMessage = ISODateTimeFormat() + context;
                    NLog.Logger logger = NLog.LogManager.GetLogger("InformationLog");
                    logger.Info(sMessage);
                }
            }
            catch
            {
            }
        }
        #endregion

        #region Connection problem
        /// <summary>
        /// True when the exception, or one inside it, says the network or the host could not be
        /// reached (name resolution, connect, timeout, proxy), so later searches can skip the web.
        /// </summary>
        internal static bool IsConnectionProblem(Exception ex)
        {
            // Walks the exception and each inner exception in turn; a WebException with another
            // status, such as a protocol error, does not end the walk, since its inner exception
            // may still be a socket failure.
            for (; ex != null; ex = ex.InnerException)
            {
                System.Net.WebException webEx = ex as System.Net.WebException;
                if (webEx != null)
                {
                    switch (webEx.Status)
                    {
                        case System.Net.WebExceptionStatus.NameResolutionFailure:
                        case System.Net.WebExceptionStatus.ProxyNameResolutionFailure:
                        case System.Net.WebExceptionStatus.ConnectFailure:
                        case System.Net.WebExceptionStatus.ConnectionClosed:
                        case System.Net.WebExceptionStatus.Timeout:
                            return true;
                    }
                }
                // These types count as connection problems wherever they appear in the chain.
                if (ex is System.Net.Sockets.SocketException || ex is TimeoutException)
                    return true;
            }
            return false;
        }
        #endregion

        #region Setup Logger with custom Properties
        /// <summary>
        /// Builds an NLog configuration with one file target and one rule sending every logger at
        /// Debug level or above to it. The flag is set only after the configuration is installed,
        /// so a failed attempt is retried on the next log call.
        /// </summary>
        internal static void SetupLogger()
        {
            if (LoggerSetup)
                return;                         //Return, if it was already setup earlier

            try
            {
                // Step 1. Create configuration object 
                var config = new NLog.Config.LoggingConfiguration();
                // Step 2. Create targets and add them to the configuration 
                var fileTarget = new NLog.Targets.FileTarget();
                config.AddTarget("file", fileTarget);

                // Step 3. Set target properties 
                fileTarget.Layout = "${message}\n";
                // Entries carry nothing but the message and a newline, so the ISODateTimeFormat
                // stamp inside the message is the only time stamp; LogFilePath creates the Logs
                // folder if needed.
                fileTarget.FileName = LogFilePath() + @"\LogFile.txt";

                // Step 4. Define rules
                NLog.Config.LoggingRule rule1 = new NLog.Config.LoggingRule("*", NLog.LogLevel.Debug, fileTarget);
                config.LoggingRules.Add(rule1);

                // Step 5. Activate the configuration
                NLog.LogManager.Configuration = config;
                LoggerSetup = true;
            }
            catch
            {
                //ignore error for Logger, Logging need not be completly functional
            }

        }
        #endregion

        #region Convert from DPs to pixels
        /// <summary>
        /// Multiplies dp by 160; zero, negative or NaN input gives 160, the same as dp = 1.
        /// Example: 1.5 gives 240 and 0.33 gives 52, the fraction cut off by the int cast.
        /// </summary>
        internal static int ConvertToPixels(double dp)
        {
            double dSetPixels;

            if (!(dp > 0))
            {
                dSetPixels = 160;                                       //default for Muv-Under-Cover
            }
            else
            {
                dSetPixels = (dp * 160);
            }

            return ((int)dSetPixels);
        }

        /// <summary>
        /// TryParse uses the current culture and sets dp to 0 when parsing fails, so unparsable
        /// text ends up as 160; a null value throws on ToString.
        /// </summary>
        internal static int ConvertToPixels(object value)
        {
            double dp = 1;
            bool parsed = double.TryParse(value.ToString(), out dp);
            return ConvertToPixels(dp);
        }
        #endregion

        #region Possible Extended Trial
        /// <summary>
        /// True for the six listed audio extensions in any case, false for any other; a null
        /// extension throws inside the try and the catch lets the method return true.
        /// </summary>
        internal static bool PossibleExtendedTrial(string sExtension)
        {
            try
            {
                //if these top extensions are selected, assume user is willing to get all results
                string sLower = sExtension.ToLower();
                switch (sLower)
                {
                    case ".mp3":
                        return true;
                    case ".m4a":
                        return true;
                    case ".m4p":
                        return true;
                    case ".flac":
                        return true;
                    case ".wma":
                        return true;
                    case ".oga":
                        return true;
                }
                return false;
            }
            catch
            {
            }

            return true;
        }
        #endregion

        #region Get CommonAppDir
        /// <summary>
        /// CommonAppDataPath ends in company, product and version folders; three parent steps climb
        /// back to the shared application data root, and two fixed folder names are added beneath
        /// it and created if missing.
        /// </summary>
        internal static string CommonAppData()
        {
            string sAppData = (Directory.GetParent(Directory.GetParent(Directory.GetParent(System.Windows.Forms.Application.CommonAppDataPath).ToString()).ToString()).ToString());
            string RootAppData = Path.Combine(Path.Combine(sAppData, "Sample Publisher"), "Muv Under Cover");
            ValidateFolder(RootAppData);
            return RootAppData;
        }
        #endregion

        #region Validate folder
        /// <summary>
        /// Creates the folder when missing and ignores every error, so callers cannot rely on the
        /// folder existing afterwards.
        /// </summary>
        internal static void ValidateFolder(string sFolderPath)
        {
            try
            {
                if (Directory.Exists(sFolderPath) == false)
                {
                    Directory.CreateDirectory(sFolderPath);
                }
            }
            catch
            {
                //ignore if error in create dir.
            }
        }
        #endregion

        #region Validate File as TagLib
        /// <summary>
        /// Matches the full exception text, which includes the type name and inner exceptions,
        /// against three known TagLib failure texts; any other exception gives false.
        /// </summary>
        internal static bool IsTagLibParseFailure(Exception ex)
        {
            string text = ex.ToString();
            if (text.Contains("Could not parse file using MPEG block") || text.Contains("TagLib.CorruptFileException") || text.Contains("There were not enough bytes in the file to satisfy the request."))
            {
                return true;
            }
            return false;
        }
        #endregion

        #region RemoveInvalidID3Tags
        /// <summary>
        /// Removes ID3v1 tags from an .mp3 only when the DoNotWriteID3V1Tags setting is on; the
        /// change is made on tagFile and reaches disk only when the caller saves it. Errors are
        /// ignored.
        /// </summary>
        public static void RemoveInvalidID3Tags(TagLib.File tagFile)
        {
            //Remove ID3v1 tags,  as these gave issues while conversions

            if (System.IO.Path.GetExtension(tagFile.Name).ToLower() == ".mp3" && DralaRo.Properties.Settings.Default.DoNotWriteID3V1Tags == true)
            {
                try
                {
                    tagFile.RemoveTags(TagLib.TagTypes.Id3v1);
                }
                catch { }
            }
        }
        #endregion

        #region Array of See Embedded Pictures
        /// <summary>
        /// Looks for cover images in the music file's own folder, not subfolders, and loads each
        /// match as a TagLib.Picture. With no pattern given, the searches run in order and stop at
        /// the first that finds anything: the track name with .gif, .jpg, .jpeg and .png, then
        /// downloaded_albumart.*, then *folder*.jpg, then album-named files. A given
        /// sExternalFileFormat is used as the only pattern.
        /// </summary>
        public static TagLib.IPicture[] SeeEmbeddedPictures(TagLib.File sFile, string sExternalFileFormat, bool bAllFiles)
        {
            //get All Files in Musics Folder

            List<TagLib.Picture> sDownloadedIcons = new List<TagLib.Picture>();

            try
            {
                DirectoryInfo sDir = new DirectoryInfo(System.IO.Path.GetDirectoryName(sFile.Name));
                FileInfo[] allFiles = null;


                if (string.IsNullOrEmpty(sExternalFileFormat))
                {

                    //Check with rule name_of_mp3*.sExt
                    allFiles = sDir.GetFiles(System.IO.Path.GetFileName(System.IO.Path.ChangeExtension(sFile.Name, ".gif")), SearchOption.TopDirectoryOnly);
                    if (allFiles == null || allFiles.Length < 1)
                    {
                        allFiles = sDir.GetFiles(System.IO.Path.GetFileName(System.IO.Path.ChangeExtension(sFile.Name, ".jpg")), SearchOption.TopDirectoryOnly);
                    }
                    if (allFiles == null || allFiles.Length < 1)
                    {
                        allFiles = sDir.GetFiles(System.IO.Path.GetFileName(System.IO.Path.ChangeExtension(sFile.Name, ".jpeg")), SearchOption.TopDirectoryOnly);
                    }
                    if (allFiles == null || allFiles.Length < 1)
                    {
                        allFiles = sDir.GetFiles(System.IO.Path.GetFileName(System.IO.Path.ChangeExtension(sFile.Name, ".png")), SearchOption.TopDirectoryOnly);
                    }


                    if (allFiles == null || allFiles.Length < 1)
                    {
                        //Check with rule downloaded_albumart*.sExt
                        allFiles = sDir.GetFiles("downloaded_albumart.*", SearchOption.TopDirectoryOnly);
                    }

                    //Check rule folder already exists, than send it
                    if (allFiles == null || allFiles.Length < 1)
                    {
                        allFiles = sDir.GetFiles("*folder*.jpg", SearchOption.TopDirectoryOnly);
                    }

                    //If Album Exists we simply send it for pictures
                    if (allFiles == null || allFiles.Length < 1 && !(string.IsNullOrEmpty(sFile.Tag.Album)))
                    {
                        //Replacing ? with _ as illegal pictures cannot be found using this method
                        string sAlbumName = sFile.Tag.Album.Replace('?', '_').Replace('*', '_').Replace('|', '_').Replace('\\', '-').Replace('/', '-').Replace(':', '-').Replace('"', '\'').Replace('<', '(').Replace('>', ')');
                        // && binds tighter than ||, so this block runs when nothing was found and
                        // the album tag is not empty. Wildcards and characters not allowed in file
                        // names are swapped first, and the pattern needs a dot after the album
                        // name, matching names such as "Album.front.jpg".
                        allFiles = sDir.GetFiles(sAlbumName + ".*.jpg", SearchOption.TopDirectoryOnly);

                        if (allFiles == null || allFiles.Length < 1)
                        {
                            allFiles = sDir.GetFiles(sAlbumName + ".*.jpeg", SearchOption.TopDirectoryOnly);
                        }

                        if (allFiles == null || allFiles.Length < 1)
                        {
                            allFiles = sDir.GetFiles(sAlbumName + ".*.gif", SearchOption.TopDirectoryOnly);
                        }

                        if (allFiles == null || allFiles.Length < 1)
                        {
                            allFiles = sDir.GetFiles(sAlbumName + ".*.png", SearchOption.TopDirectoryOnly);
                        }
                    }
                }
                else
                {

                    // The caller's pattern replaces the whole search order, so wildcards in it
                    // apply as given.
                    allFiles = sDir.GetFiles(sExternalFileFormat, SearchOption.TopDirectoryOnly);
                }



                //make list of all, and send them
                if (allFiles != null && allFiles.Length > 0)
                {
                    // Only the first match is loaded unless bAllFiles is set; a file that TagLib
                    // cannot read ends the loop through the catch, and the pictures loaded so far
                    // are still returned.
                    foreach (FileInfo f in allFiles)
                    {
                        sDownloadedIcons.Add(new TagLib.Picture(@f.FullName));
                        //first pic only, unless all are wanted
                        if (!bAllFiles)
                        {
                            break;
                        }

                    }
                }

            }
            catch
            {
                //Ignore error, while creating picture array
            }

            // An empty array, not null, when nothing was found or the folder could not be read.
            return sDownloadedIcons.ToArray();
        }
        #endregion

        #region List of See Embedded Pictures
        /// <summary>
        /// Runs the same folder search as SeeEmbeddedPictures but returns only paths, wrapped as
        /// DownloadedAlbumArtProperties with SearchSource.Local and fixed remaining arguments,
        /// without reading the image files; the two methods must change together to find the same
        /// files.
        /// </summary>
        public static List<DralaRo.DownloadedAlbumArtProperties> ListOfEmbeddedPictures(TagLib.File sFile, string sExternalFileFormat, bool bAllFiles)
        {
            //get All Files in Musics Folder

            List<DralaRo.DownloadedAlbumArtProperties> sDownloadedIcons = new List<DralaRo.DownloadedAlbumArtProperties>();

            try
            {
                DirectoryInfo sDir = new DirectoryInfo(System.IO.Path.GetDirectoryName(sFile.Name));
                FileInfo[] allFiles = null;


                if (string.IsNullOrEmpty(sExternalFileFormat))
                {

                    //Check with rule name_of_mp3*.sExt
                    allFiles = sDir.GetFiles(System.IO.Path.GetFileName(System.IO.Path.ChangeExtension(sFile.Name, ".gif")), SearchOption.TopDirectoryOnly);
                    if (allFiles == null || allFiles.Length < 1)
                    {
                        allFiles = sDir.GetFiles(System.IO.Path.GetFileName(System.IO.Path.ChangeExtension(sFile.Name, ".jpg")), SearchOption.TopDirectoryOnly);
                    }
                    if (allFiles == null || allFiles.Length < 1)
                    {
                        allFiles = sDir.GetFiles(System.IO.Path.GetFileName(System.IO.Path.ChangeExtension(sFile.Name, ".jpeg")), SearchOption.TopDirectoryOnly);
                    }
                    if (allFiles == null || allFiles.Length < 1)
                    {
                        allFiles = sDir.GetFiles(System.IO.Path.GetFileName(System.IO.Path.ChangeExtension(sFile.Name, ".png")), SearchOption.TopDirectoryOnly);
                    }


                    if (allFiles == null || allFiles.Length < 1)
                    {
                        //Check with rule downloaded_albumart*.sExt
                        allFiles = sDir.GetFiles("downloaded_albumart.*", SearchOption.TopDirectoryOnly);
                    }

                    //Check rule folder already exists, than send it
                    if (allFiles == null || allFiles.Length < 1)
                    {
                        allFiles = sDir.GetFiles("*folder*.jpg", SearchOption.TopDirectoryOnly);
                    }

                    //If Album Exists we simply send it for pictures
                    if (allFiles == null || allFiles.Length < 1 && !(string.IsNullOrEmpty(sFile.Tag.Album)))
                    {
                        //Replacing ? with _ as illegal pictures cannot be found using this method
                        string sAlbumName = sFile.Tag.Album.Replace('?', '_').Replace('*', '_').Replace('|', '_').Replace('\\', '-').Replace('/', '-').Replace(':', '-').Replace('"', '\'').Replace('<', '(').Replace('>', ')');
                        // Same precedence and name cleanup as in SeeEmbeddedPictures: runs only
                        // when nothing was found yet and the album tag is set.
                        allFiles = sDir.GetFiles(sAlbumName + ".*.jpg", SearchOption.TopDirectoryOnly);

                        if (allFiles == null || allFiles.Length < 1)
                        {
                            allFiles = sDir.GetFiles(sAlbumName + ".*.jpeg", SearchOption.TopDirectoryOnly);
                        }

                        if (allFiles == null || allFiles.Length < 1)
                        {
                            allFiles = sDir.GetFiles(sAlbumName + ".*.gif", SearchOption.TopDirectoryOnly);
                        }

                        if (allFiles == null || allFiles.Length < 1)
                        {
                            allFiles = sDir.GetFiles(sAlbumName + ".*.png", SearchOption.TopDirectoryOnly);
                        }
                    }
                }
                else
                {

                    allFiles = sDir.GetFiles(sExternalFileFormat, SearchOption.TopDirectoryOnly);
                }

                if (allFiles != null && allFiles.Length > 0)
                {
                    foreach (FileInfo f in allFiles)
                    {
                        sDownloadedIcons.Add(new DralaRo.DownloadedAlbumArtProperties(f.FullName, DralaRo.SearchSource.Local, "", null, -1, -1));

                        if (!bAllFiles)
                        {
                            break;
                        }

                    }
                }

            }
            catch
            {
            }

            // An empty list when nothing matched or the search failed.
            return sDownloadedIcons;
        }
        #endregion


        #region URL Encode
        /// <summary>
        /// Code page 28591 is ISO-8859-1, so a character such as "é" becomes a single %XX byte
        /// instead of the two UTF-8 bytes UrlEncode gives; characters outside Latin-1 become "?"
        /// before encoding.
        /// </summary>
        internal static string UrlEncodeLatin1(string s)
        {
            return (System.Web.HttpUtility.UrlEncode(s, Encoding.GetEncoding(28591)));
        }
        #endregion

        #region Delete Album art Downloaded
        //Returns : True if Deleted
        public static bool DeleteAlbumArtDocumentLowQuality(string sPath)
        {
            // True only when the file existed and File.Delete succeeded; a missing file or a
            // delete error gives false.
            if (File.Exists(sPath))
            {
                try
                {
                    File.Delete(sPath);
                    return true;
                }
                catch
                {
                }
            }
            return false;
        }
        #endregion

        #region Save to XML as List
        /// <summary>
        /// Writes each filter as a LearnFile element with a FilterString attribute under a
        /// LearnFiles root, overwriting cpath; GetFromXmlToList reads the same shape. Errors,
        /// including a null filter string, reach the caller.
        /// </summary>
        public static void SaveToXML(List<string> LearnFilters, string cpath)
        {
            var xml = new XDeclaration("1.0", "utf-8", "true");
            var doc = new XDocument(xml,
                                     new XComment("MuvUnderCover Learned Filters"),
                                     new XElement("LearnFiles", from xi in LearnFilters select (new XElement("LearnFile", new XAttribute("FilterString", xi)))
                                         )
                                     );

            doc.Save(cpath);
        }
        #endregion

        #region Get From Xml to List
        /// <summary>
        /// Reads the FilterString of every LearnFile element, and when there are none reads the
        /// Value attributes of String elements under ExcludedStrings instead. A missing file gives
        /// an empty list, and a parse error or an element without the attribute is logged and also
        /// gives an empty list.
        /// </summary>
        public static List<string> GetFromXmlToList(string cpath)
        {
            try
            {
                if (File.Exists(cpath))
                {
                    XElement xmlDoc = XElement.Load(cpath);
                    List<string> xmlElements = xmlDoc.Elements("LearnFile").Select(xml => xml.Attribute("FilterString").Value).ToList();

                    if (xmlElements.Count == 0)
                    {
                        //for people upgrading from lesser version
                        if (xmlDoc.Element("ExcludedStrings") != null)
                        {
                            return xmlDoc.Element("ExcludedStrings").Elements("String").Select(xml => xml.Attribute("Value").Value).ToList();
                        }
                    }
                    return xmlElements;
                }
            }
            catch (Exception ex)
            {
                LogError("Excluded Strings ", ex);

            }
            return new List<String>();
        }
        #endregion

    }
}
