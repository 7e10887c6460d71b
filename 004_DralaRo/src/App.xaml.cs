using System;
using System.Linq;
using System.Text;
using System.Windows;
using System.Runtime.InteropServices;
using SytavikEnum;
using System.Diagnostics;
using System.Threading;
using System.Deployment.Application;
using DralaRo.Properties;
using NLog;
using CommandLine.OptParse;
using System.Reflection;
using System.Windows.Media.Animation;
using System.IO;
using DralaRo.Exception_Handler;
using System.CodeDom.Compiler;
using System.Diagnostics.CodeAnalysis;
using System.ComponentModel;
using System.Windows.Documents;
using System.Windows.Controls;


namespace DralaRo
{
    /// <summary>
    /// Interaction logic for App.xaml
    /// </summary>
    public partial class App : Application
    {
        #region Properties
        private bool handlingException = false;

        public static DateTime startupTime;
        #endregion
        SplashScreen mySplash;
        public App()
        {

        }
        private void AppStartup(object sender, StartupEventArgs args)
        {
            A.H.SetupLogger();

            Timeline.DesiredFrameRateProperty.OverrideMetadata(
    typeof(Timeline),
    new FrameworkPropertyMetadata { DefaultValue = 20 }
);
            Arguments argStruct = new Arguments();
            try
            {
                Parser argParser = CommandLine.OptParse.ParserFactory.BuildParser(argStruct);
                argParser.CaseSensitive = false;
                argParser.DupOptHandleType = DupOptHandleType.Allow;
                argParser.UnknownOptHandleType = UnknownOptHandleType.NoAction;
                string[] unrecognisedArguments = argParser.Parse(args.Args);
            }
            catch (Exception ex)
            {
                A.H.LogError("Error starting DralaRo.", ex);
            }
            if (SytavikEnum.ProcessUtilsSingleInstance.ThisProcessIsAlreadyRunning())
            {
                try
                {
                    IntPtr res = SytavikEnum.ProcessUtilsSingleInstance.SetFocusToPreviousInstance(SytavikEnum.Constants.SYTAVIK_MAIN_WINDOW);
                    if (argStruct.Files != null)
                    {
                        if (argStruct.Files.Count > 0)
                        {
                            StringBuilder sb = new StringBuilder();
                            foreach (String s in argStruct.Files)
                            {
                                sb.Append(s + "|");
                            }
                            SendStringToPreviousInstance(sb.ToString(), res);
                        }
                    }
                }
                catch (Exception ex)
                {
                    A.H.LogError("", ex);
                }
                Application.Current.Shutdown();
                return;
            }

            startupTime = System.DateTime.Now;
            mySplash = new SplashScreen("Images/loading.png");
            mySplash.Show(false);

            #region Handle Upgrade
            //Handle upgrade
            String curApplicationVersion = System.Reflection.Assembly.GetExecutingAssembly().GetName().Version.ToString();

            if (DralaRo.Properties.Settings.Default.ApplicationVersion != curApplicationVersion)
            {

                DralaRo.Properties.Settings.Default.Upgrade();

                int versionAsInt = 99999;
                try
                {
                    versionAsInt = Convert.ToInt32(DralaRo.Properties.Settings.Default.ApplicationVersion.Replace(".", "").Substring(0, 4));
                }
                catch { }
                if (versionAsInt < 1500)
                {

                    if (DralaRo.Properties.Settings.Default.MainZoomLevel < 0.9)
                    {
                        DralaRo.Properties.Settings.Default.MainZoomLevel = 0.9;
                    }

                    if ((DralaRo.Properties.Settings.Default.ListBoxStyleIndex == 1) ||
                        (DralaRo.Properties.Settings.Default.ListBoxStyleIndex == 0))
                    {
                        DralaRo.Properties.Settings.Default.ListBoxStyleIndex = 0;
                    }

                    else if ((DralaRo.Properties.Settings.Default.ListBoxStyleIndex == 2) ||
                        (DralaRo.Properties.Settings.Default.ListBoxStyleIndex == 3))
                    {
                        DralaRo.Properties.Settings.Default.ListBoxStyleIndex = 1;
                    }

                }

                if (versionAsInt < 1820)
                {
                    if (DralaRo.Properties.Settings.Default.AmazonLocaleIndex == 1)
                    {
                        DralaRo.Properties.Settings.Default.AmazonLocaleIndex = 2;
                    }
                    else if (DralaRo.Properties.Settings.Default.AmazonLocaleIndex == 2)
                    {
                        DralaRo.Properties.Settings.Default.AmazonLocaleIndex = 3;
                    }
                    else if (DralaRo.Properties.Settings.Default.AmazonLocaleIndex == 3)
                    {
                        DralaRo.Properties.Settings.Default.AmazonLocaleIndex = 5;
                    }
                    else if (DralaRo.Properties.Settings.Default.AmazonLocaleIndex == 4)
                    {
                        DralaRo.Properties.Settings.Default.AmazonLocaleIndex = 6;
                    }
                    else if (DralaRo.Properties.Settings.Default.AmazonLocaleIndex == 5)
                    {
                        DralaRo.Properties.Settings.Default.AmazonLocaleIndex = 7;
                    }
                }

                System.Windows.Threading.DispatcherOperation dispatcherOp = this.Dispatcher.BeginInvoke(
System.Windows.Threading.DispatcherPriority.SystemIdle, new ThreadStart(delegate
   {
       try
       {
           DirectoryInfo dir = new DirectoryInfo(A.H.LocalUserAppDataPath());

           foreach (FileInfo file in dir.GetFiles("*.edl", SearchOption.AllDirectories))
           {
               try
               {
                   file.Delete();
               }
               catch { }
           }

       }
       catch (Exception ex)
       {
           A.H.LogError("Error while cleaning out .edl files from the local appdata directory: ", ex);
       }
   }));

                DralaRo.Properties.Settings.Default.ApplicationVersion = curApplicationVersion;
                DralaRo.Properties.Settings.Default.Save();
            }
            #endregion

            A.H.LogMessage("Started " + curApplicationVersion);
            Window1 win = new Window1(argStruct);
            this.MainWindow = win;
            CloseSplashScreen(mySplash);
            win.Show();
        }

        private static void CloseSplashScreen(SplashScreen splash)
        {
            if (splash != null)
            {
                try
                {
                    splash.Close(TimeSpan.FromSeconds(.3));
                }
                catch
                {
                    try
                    {
                        Thread.Sleep(1000);
                        splash.Close(TimeSpan.FromSeconds(.3));
                    }
                    catch { }
                }
            }
        }
        #region Second Instance File Passing 

        /// <summary>
        /// Converts a managed string to an unmanaged data structure and sends it to the previous instance of the program.
        /// </summary>
        /// <param name="str"></param>
        /// <param name="hwnd"></param>
        private void SendStringToPreviousInstance(string str, IntPtr hwnd)
        {
            A.NativeMethods.COPYDATASTRUCT structData = new A.NativeMethods.COPYDATASTRUCT();

            IntPtr copyDataStructPtr = Marshal.AllocHGlobal(Marshal.SizeOf(typeof(A.NativeMethods.COPYDATASTRUCT)));
            structData.dwData = IntPtr.Zero;
            structData.cbData = str.Length * 2;
            structData.lpData = Marshal.StringToHGlobalUni(str);
            Marshal.StructureToPtr(structData, copyDataStructPtr, false);

            A.NativeMethods.SendMessage(hwnd, A.NativeMethods.WM_COPYDATA, 0, ref structData);
            Marshal.FreeHGlobal(structData.lpData);
            Marshal.FreeHGlobal(copyDataStructPtr);
        }
        #endregion
        #region App Events
        /// <summary>
        /// Fires off when an unhandled exception occurs in the application.  The user
        /// is presented a window to sent information back to the developer automatically or not.  
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Application_DispatcherUnhandledException(object sender, System.Windows.Threading.DispatcherUnhandledExceptionEventArgs e)
        {
            if (e.Exception.ToString().Contains("The monitor scale awareness enumeration"))
            {
                A.H.LogError("That exception about monitor dpi that I can't figure out how to handle.", e.Exception);
                e.Handled = true;
                return;
            }
            if (e.Exception.ToString().Contains("your computer library is configured with a different database encoding"))
            {
                A.H.LogError("Cannot open iTunes library, improperly encoded.", e.Exception);
                bool? caseComplete = MessageBoxWPF.Show(DralaRo.Properties.Resources.ITunesMediaLibraryOpenErrorDescriptionEncodingNotRuName);
                Application.Current.Shutdown();
                KillApplication.Commit();
            }
            else if ((e.Exception.ToString().Contains("WPF is not properly installed")) ||
                (e.Exception.ToString().Contains("the resource is missing or inaccessible")))
            {
                A.H.LogError("This exception was probably caused by WPF being missing or improperly installed.  Would you like to download a copy of the latest Net Framework? ", e.Exception);
                if (!DralaRo.ShellExtensions.OSInfo.Is7)
                {
                    bool? x = MessageBoxWPF.Show("DralaRo may function better with the latest Net Framework.  Would you like to go the Microsoft website to find the newest version? ", "Dralaro will freeze or crash if .Net cannot do what DralaRo is asking it to do", MessageBoxButtonsWPF.OKCancel, MessageBoxIconWPF.Critical);
                    if (x == true)
                    {
                        DownloadDotNet d = new DownloadDotNet("http://www.microsoft.com/en-us/download/details.aspx?id=30653", "https://www.microsoft.com/net/core#windows");
                        bool? r = d.ShowDialog();
                        Application.Current.Shutdown();
                        KillApplication.Commit();
                    }
                }
            }
            if (!handlingException)
            {
                handlingException = true;
                e.Handled = false;
                A.H.LogError("App Dispatcher Unhandled exception:: Rewriting sources:", e.Exception);
                Exception_Handler.Exception_Handler wind = new Exception_Handler.Exception_Handler(e.Exception, "Desktop,DralaRo",startupTime);
                Window1 clone = A.H.FindMainWindow();
                wind.ShowDialog();
                if (clone != null)
                {
                    A.H.StopShining();
                }
                Application.Current.Shutdown();
            }
            else
            {
                A.H.LogError("App Dispatcher Unhandled exception:: Rewriting sources.  Shutting down application.", e.Exception);
                Application.Current.Shutdown(0);
                KillApplication.Commit();
            }


        }
        #endregion


        #region Class Overrides
        [DebuggerNonUserCode]
        [STAThread]
        [GeneratedCode("PresentationBuildTasks", "4.0.0.0")]
        public static void Main()
        {
            ProgramInfo.FacilityLoad();

            DralaRo.App app = new DralaRo.App();
            app.InitializeComponent();
            app.Run();
        }
        #endregion
    }
}
