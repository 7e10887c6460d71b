/*
 * Downloads a file from a given URL into the user's local app-data folder on a background worker
 * as soon as the window is built, shows progress, and then offers to run what was downloaded. The
 * Yes button changes role with its caption: Cancel while downloading, Run after the download,
 * Reinstall after a failure, and its click handler dispatches on that caption. The worker's
 * progress and completion handlers update the bar, text and buttons; an exception thrown in the
 * download method reaches the completion handler as its error. Escape, the No button and Cancel
 * close the window with an animation.
 */
using System;
using System.Windows;
using System.Windows.Input;
using System.Windows.Controls;
using System.Net;
using System.IO;
using System.Threading;
using System.ComponentModel;
using System.Diagnostics;

using DralaRo;

namespace DralaRo
{
    public partial class DownloadDotNet : WindowBase
    {
        BackgroundWorker _worker;

        string _FileURL;
        public string FileURL
        {
            get { return _FileURL; }
            set { _FileURL = value; }
        }

        string _LocalFilename;
        public string LocalFilename
        {
            get { return _LocalFilename; }
            set { _LocalFilename = value; }
        }

        public DownloadDotNet(string downloadURL, string filename)
        {
            this.FileURL = downloadURL;
			// Both paths must be set before InitDialog, which starts the download at once.
			this.LocalFilename = System.IO.Path.Combine(A.H.LocalUserAppDataPath(), filename);
            this.InitializeComponent();

            this.InitDialog();
        }
        
        private void CancelDownload()
        {
            // CancelAsync only raises a flag; the download loop sees it before its next read and
            // closes both streams.
            this._worker.CancelAsync();
			A.H.CloseWindowAnimated(this);
		}

        private void InitDialog()
        {
            // A new worker is made on each call, so Reinstall starts over with fresh handlers
            // instead of reusing the finished worker.
            this._worker = new BackgroundWorker();
            this._worker.WorkerReportsProgress = true;
            this._worker.WorkerSupportsCancellation = true;
            
            _worker.DoWork += new DoWorkEventHandler(downloadUpdate);

            _worker.ProgressChanged += new ProgressChangedEventHandler(
                delegate(object s, ProgressChangedEventArgs args)
                {
                    // BackgroundWorker raises this on the thread that started it, here the UI
                    // thread, so the bar can be set directly.
                    this.progressBar1.Value = (double)args.ProgressPercentage;
                }
            );

            _worker.RunWorkerCompleted += new RunWorkerCompletedEventHandler(
                delegate(object s, RunWorkerCompletedEventArgs args)
                {
                    // Download complete
                    this.btnNo.IsEnabled = true;
                    this.btnNo.Content = Properties.Resources.Exit;
                    this.btnNo.Visibility = Visibility.Collapsed;

                    this.btnYes.Content = Properties.Resources.Run;
                    this.btnNo.IsEnabled = true;
                    this.btnNo.Visibility = Visibility.Visible;

                    this.textBlock1.Height = 45;
                    this.textBlock1.Text = Properties.Resources.DownloadComplete;

                    this.progressBar1.Value = 0;
                    this.progressBar1.Visibility = Visibility.Collapsed;

                    // A failed download offers to try again (btnYes_Click restarts on Reinstall).
                    if (args.Error != null)
                    {
                        this.btnYes.Content = Properties.Resources.Reinstall;
                        this.textBlock1.Text = args.Error.Message;
                    }
                }
            );

            // Starting state: only the Yes button shows, captioned Cancel, so a click during the
            // download cancels it.
            this.btnNo.IsEnabled = false;
            this.btnNo.Visibility = Visibility.Collapsed;

            this.btnYes.IsEnabled = true;
            this.btnYes.Width = 140;
            this.btnYes.Content = Properties.Resources.Cancel;

            this.progressBar1.Value = 0;
            this.progressBar1.Visibility = Visibility.Visible;
            
            this.textBlock1.Text = Properties.Resources.DownloadingYourFile;
            
            // start the thread
            this._worker.RunWorkerAsync();
        }

        private void btnYes_Click(object sender, RoutedEventArgs e)
        {
            // The caption is compared with the resource strings, so at most one branch runs and
            // any other caption does nothing.
            if ((string)this.btnYes.Content == Properties.Resources.Reinstall)
            {
                this.InitDialog();
                return;
            }

            if ((string)this.btnYes.Content == Properties.Resources.Cancel)
            {
                CancelDownload();
                return;
            }

		if ((string)this.btnYes.Content == Properties.Resources.Run)
            {
                try
                {
                    // Launches the downloaded file through the shell and ends the app; if the
                    // launch throws, a warning is shown instead and only this window closes.
                    Process.Start(this.LocalFilename);
                    Application.Current.Shutdown();
                }
                catch
                {
                    MessageBoxWPF.Show(Properties.Resources.QuotationMarkYouWillNeedWindows8_1OrNewerInOrderToRunThisInstallerAsThereWasAnErrorAttemptingToLaunchThisInstaller_OkayQuotationMark, Properties.Resources.WARNING, MessageBoxButtonsWPF.OK, MessageBoxIconWPF.Critical);
                }


                this.Close();
            }
        }

        private void btnNo_Click(object sender, RoutedEventArgs e)
        {
            A.H.CloseWindowAnimated(this);
        }

        private void window_PreviewKeyUp(object sender, KeyEventArgs e)
        {
            if (e.Key == Key.Escape)
            {
                A.H.CloseWindowAnimated(this);
            }
        }

        private void window_Loaded(object sender, RoutedEventArgs e)
        {
			try
			{
				Keyboard.Focus(this.btnYes);
			}
			catch
			{	
			}
        }

        private void downloadUpdate(object sender, DoWorkEventArgs args)
        {
            BackgroundWorker worker = sender as BackgroundWorker;

            int totalBytes = 0;
            int totalBytesCopied = 0;

            // An earlier copy is removed first; if that fails, FileMode.Create below still
            // overwrites the file or throws, and a throw becomes the worker's error.
            if (File.Exists(this.LocalFilename))
            {
                try
                {
                    File.Delete(this.LocalFilename);
                }
                catch
                {
                }
            }

            FileStream outputFileStream = new FileStream(this.LocalFilename, FileMode.Create);

            int blockSize = 2048;
            byte[] downloadBuffer = new byte[blockSize];

            WebRequest webRequest = WebRequest.Create(new Uri(this.FileURL));
            // Timeout is in milliseconds and limits the wait for the response.
            webRequest.Timeout = 25 * 1000; // 25 secs

            WebResponse webResponse;
            webResponse = webRequest.GetResponse();

            Stream httpStream = webResponse.GetResponseStream();
            // ContentLength is cast to int here and all progress arithmetic below is based on it.
            totalBytes = (int)webResponse.ContentLength;

            int bytesRead;
            while (true)
            {
                // Check if the user wants to stop the BackgroundWorker
                if (worker.CancellationPending)
                {
                    args.Cancel = true;
                    httpStream.Close();
                    outputFileStream.Close();

                    return;
                }

                // Read may return fewer than 2048 bytes, and only bytesRead bytes are written; a
                // return of 0 marks the end of the stream.
                bytesRead = httpStream.Read(downloadBuffer, 0, blockSize);
                outputFileStream.Write(downloadBuffer, 0, bytesRead);

                // The counter is capped at the reported length so progress tops out at 100: with
                // 10000 bytes expected, four full blocks give 8192 (81%), and a fifth of 2048
                // would make 10240, so the counter is set to 10000 (100%).
                if (totalBytesCopied + bytesRead <= totalBytes)
                    totalBytesCopied += bytesRead;
                else
                    totalBytesCopied = totalBytes;

                // Calculate the progress
                int percentage = (int)(((double)totalBytesCopied / (double)totalBytes) * 100);
                worker.ReportProgress(percentage);
                
                // Progress is reported once more for the zero-byte read before the loop ends.
                if (bytesRead == 0)
                {
                    // if bytesRead = 0, then will have to move out of the while loop.
                    break;
                }
            }

            httpStream.Close();
            outputFileStream.Close();
        }
    }
}
