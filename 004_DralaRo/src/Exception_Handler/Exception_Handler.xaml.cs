using System;
using System.IO;
using System.Reflection;
using System.Text.RegularExpressions;
using System.Windows;

//############################################################################################
//
// Purpose: This is the Window class for the Exception window.
// Remarks: This window is displayed when an intercepted Exception is not caught by the built
//          in code.  The purpose of this window is to provide those users with unhandled
//          Exceptions a means by which they can report the problem they encountered.
//
//############################################################################################

namespace DralaRo.Exception_Handler
{
    public partial class Exception_Handler : Window
    {
        /// <summary>
        /// Starts as null. C# string concatenation treats null as empty, so the first += works. The
        /// constructor builds the report and Submit appends the user's comment to it.
        /// </summary>
        private string reportText;

        #region Window Actions

        /// <summary>
        /// <para>Purpose:  Constructor for the Exception_Handler object.</para>
        /// <para>Remarks:  Executes on method invocation.</para>
        /// </summary>
        /// <param name="ex">The Exception that may reveal the details of the problem.</param>
        /// <param name="methodNameIn">The name of the method that discovered the Exception.</param>
        /// <param name="startupTime">The start time of the program.</param>
        /// <returns>N/A</returns>
        public Exception_Handler(System.Exception ex, string methodNameIn, DateTime startupTime)
        {
            // Must run before any named control (txtEmail, txtComment, txtAvailable) is used by
            // the handlers below.
            InitializeComponent();

            //*************************************************************************************
            // Keep a string representation of important information for reporting.
            // This is the text that will be displayed in the Details window.
            //*************************************************************************************
            string appVersion = "";

            //*************************************************************************************
            // Get the assembly version.
            //*************************************************************************************
            try
            {
                // Each value is read in its own try, so one failed lookup leaves only its own
                // string empty instead of losing the whole report. This value already ends in a
                // newline, so its report line is followed by a blank line.
                appVersion = Assembly.GetExecutingAssembly().GetName().Version.ToString() + Environment.NewLine;
            }
            catch
            {
            }

            //*************************************************************************************
            // Get the DateTime.
            //*************************************************************************************
            string dateString = "";

            try
            {
                //***************************************************************
                // Get the current DateTime.
                //***************************************************************
                // Formatted with the current culture, so the layout of the date varies from
                // machine to machine.
                dateString = DateTime.Now.ToString();
            }
            catch
            {
            }

            //*************************************************************************************
            // Get the elapsed time since the start of this program.
            //*************************************************************************************
            string elapsedTimeString = "";

            try
            {
                //***************************************************************
                // Get the elapased time.
                //***************************************************************
                // Measured when the window is built, not when the report is sent. TimeSpan text
                // looks like "00:05:12.3456789" for five minutes and twelve seconds.
                elapsedTimeString = (DateTime.Now - startupTime).ToString();
            }
            catch
            {
            }

            //*************************************************************************************
            // Get the operating system version.
            //*************************************************************************************
            string osVersionString = "";

            try
            {
                //***************************************************************
                // Get the operating system version number.
                //***************************************************************
                osVersionString = Environment.OSVersion.Version.ToString();
            }
            catch
            {
            }

            //*************************************************************************************
            // Get the .NET Framework version number.
            //*************************************************************************************
            string frameworkVersionString = "";

            try
            {
                //***************************************************************
                // Get the .NET Framework version number.
                //***************************************************************
                frameworkVersionString = Environment.Version.ToString();
            }
            catch
            {
            }

            //*************************************************************************************
            // Get the culture.
            //*************************************************************************************
            string cultureString = "";

            try
            {
                //***************************************************************
                // Get the culture.
                //***************************************************************
                cultureString = "Culture:  Current " + System.Globalization.CultureInfo.CurrentCulture.Name +
                               " - Current UI " + System.Globalization.CultureInfo.CurrentUICulture.Name;
            }
            catch
            {
            }

            //*************************************************************************************
            // Construct the error report.
            //*************************************************************************************
            reportText += "Source of Exception: " + ex.Source + Environment.NewLine;
            // ex.Source is read above outside any try, so ex must not be null.
            reportText += "MuvUnderCover Version: " + appVersion + Environment.NewLine;

            //*************************************************************************************
            // If this exception is a ReflectionTypeLoaderException, something bad
            // happened in loading assemblies.  We can get more information from
            // the LoaderExceptions (exceptions that tell us why it couldn't load
            // additional assemblies).
            //*************************************************************************************
            System.Exception[] loaderExceptions = null;

            // Only a ReflectionTypeLoadException carries LoaderExceptions. For every other
            // exception loaderExceptions stays null and this section is skipped.
            if (ex is ReflectionTypeLoadException typeLoadException)
            {
                loaderExceptions = typeLoadException.LoaderExceptions;
            }

            if (loaderExceptions != null)
            {
                string loaderExceptionText = "";

                for (int i = 0; i < loaderExceptions.Length; i++)
                {
                    // The LoaderExceptions array can hold null entries, and those are skipped.
                    if (loaderExceptions[i] != null)
                    {
                        loaderExceptionText += loaderExceptions[i].ToString() + Environment.NewLine;
                    }
                }

                // All loader exceptions go on one labelled line group, each ending in a newline.
                reportText += "ReflectionTypeLoaderException: " + loaderExceptionText + Environment.NewLine;
            }

            // One try covers all the remaining lines. If one throws, the lines after it are
            // missing but the text already appended is kept.
            try
            {
                //***************************************************************
                // Add the full exception.
                //***************************************************************
                reportText += "Exception Details: " + ex.ToString() + Environment.NewLine;

                //***************************************************************
                // Add the date.
                //***************************************************************
                reportText += "DateTime: " + dateString + Environment.NewLine;

                //***************************************************************
                // Add the elapsed time.
                //***************************************************************
                reportText += "MuvUnderCover Elapsed Time: " + elapsedTimeString + Environment.NewLine;

                //***************************************************************
                // Add the operating system version.
                //***************************************************************
                reportText += "Operating System Version: " + osVersionString + Environment.NewLine;

                //***************************************************************
                // Add the .NET Framework version.
                //***************************************************************
                reportText += ".NET Framework Version: " + frameworkVersionString + Environment.NewLine;

                //***************************************************************
                // Add the culture.
                //***************************************************************
                reportText += "Culture Settings: " + cultureString + Environment.NewLine;


                //***************************************************************
                // Add the message.
                //***************************************************************
                reportText += "Message: " + ex.Message + Environment.NewLine;

                //***************************************************************
                // Add the stack trace.
                //***************************************************************
                reportText += "Stack Trace: " + ex.StackTrace + Environment.NewLine;

                //***************************************************************
                // Add the name of the associated function or method.
                //***************************************************************
                reportText += "Method/Function: " + methodNameIn + Environment.NewLine;

                //***************************************************************
                // Add the target site of the associated function or method.
                //***************************************************************
                if (ex.TargetSite != null)
                {
                    // TargetSite can be null, for example for an exception that was created but
                    // never thrown.
                    reportText += "TargetSite: " + ex.TargetSite.ToString() + Environment.NewLine;
                }

                //***************************************************************
                // Add the inner exception of the associated function or method.
                //***************************************************************
                if (ex.InnerException != null)
                {
                    reportText += "InnerException: " + ex.InnerException.ToString() +
                                  Environment.NewLine;
                }
            }
            catch
            {
            }
        }
        #endregion Window Actions

        #region Window Event Handlers

        /// <summary>
        /// <para>Purpose:  This function executes on the click event of the View Error
        /// Details button.  It writes the error report to a file and displays it.
        /// The file is placed in a temporary directory.</para>
        /// <para>Remarks:  N/A</para>
        /// </summary>
        /// <param name="sender">The object that fires the event.</param>
        /// <param name="e">Contains the event's arguments.</param>
        /// <returns>N/A</returns>
        private void btnViewErrorDetails_Click(object sender, RoutedEventArgs e)
        {
            // Any failure while writing or opening the file is swallowed, and the button then
            // shows nothing.
            try
            {
                //***************************************************************
                // Write the error report to a file and open it.
                //***************************************************************
                string fileName = Path.Combine(Path.GetTempPath(), Path.ChangeExtension(Path.GetRandomFileName(), ".txt"));

                // GetRandomFileName gives a random short name. Changing the extension to .txt lets
                // the shell open it as text. The file is left behind in the temp folder.
                using (StreamWriter sw = new StreamWriter(fileName))
                {
                    sw.WriteLine(reportText);
                    sw.Close();
                }

                A.H.LaunchFileOrURLThreaded(fileName);
            }
            catch
            {
            }
        }

        /// <summary>
        /// <para>Purpose:  This function executes on the click event of the Submit button.
        /// It sends the data in an email message.</para>
        /// <para>Remarks:  N/A</para>
        /// </summary>
        /// <param name="sender">The object that fires the event.</param>
        /// <param name="e">Contains the event's arguments.</param>
        /// <returns>N/A</returns>
        private void btnSubmit_Click(object sender, RoutedEventArgs e)
        {
            //*************************************************************
            // Pattern matching for an email address.
            //*************************************************************
            Regex re = new Regex("[a-zA-Z0-9_-]+@[a-zA-Z0-9_-]+?\\.[a-zA-Z0-9_.-]+");
            var match = re.Match(txtEmail.Text);

            // Disabled before sending so the same report cannot be submitted twice from this
            // window.
            btnSubmit.IsEnabled = false;

            //*************************************************************
            // Give the user some feedback that the report is being sent.
            //*************************************************************
            txtEmail.Visibility = Visibility.Collapsed;
            // The address prompt is reused as the status line once the address box is hidden.
            txtAvailable.Text = "An error report is being submitted.  Thank you!";
            txtAvailable.Foreground = System.Windows.Media.Brushes.LightBlue;

            SendMail email = new SendMail();

            //*****************************************************************
            // Add the comment from the user to the rest of the error report.
            //*****************************************************************
            reportText = reportText + "Users Comment:" + txtComment.Text;


            // Without a recognisable address an empty string is passed as the sender argument.
            if (match.Success)
            {
                //*************************************************************
                // Submit the email.
                //*************************************************************
                email.SendMailMessage(txtEmail.Text, reportText);
            }
            else
            {
                email.SendMailMessage("", reportText);
            }

            //***************************************************************
            // Return to calling method.
            //***************************************************************
            Close();
        }

        /// <summary>
        /// <para>Purpose:  This function executes on the click event of the Cancel
        /// button.  It does nothing more than return from where it came.</para>
        /// <para>Remarks:  N/A</para>
        /// </summary>
        /// <param name="sender">The object that fires the event.</param>
        /// <param name="e">Contains the event's arguments.</param>
        /// <returns>N/A</returns>
        private void btnCancel_Click(object sender, RoutedEventArgs e)
        {
            //***************************************************************
            // Return to calling method.
            //***************************************************************
            Close();
        }

        /// <summary>
        /// <para>Purpose:  Event handler for KeyUp event.</para>
        /// <para>Remarks:  This function executes on the keyup event of the window.  It will
        /// close the window if the ESC key is pressed.</para>
        /// </summary>
        /// <param name="sender">The object that fires the event.</param>
        /// <param name="e">Contains the event's arguments.</param>
        /// <returns>N/A</returns>
        private void window_PreviewKeyUp(object sender, System.Windows.Input.KeyEventArgs e)
        {
            //*****************************************************
            // If the ESC key is pressed, get out.
            //*****************************************************
            if (e.Key == System.Windows.Input.Key.Escape)
            {
                // Escape closes without sending, like Cancel.
                Close();
            }
        }
        #endregion Window Event Handlers
    }
}
