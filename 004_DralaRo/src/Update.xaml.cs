/*
 * Offers an update download, fetches it on a BackgroundWorker and then lets the user run it.
 * btnYes drives the flow by its current Content: the FC.A(9435) value starts the download,
 * FC.A(25309) cancels it, and FC.A(31401) launches the saved file and shuts the application down.
 * StartDownload and the worker's completion handler move Content between these values, so the
 * button's content is the window's state.
 */
using System;
using System.ComponentModel;
using System.Diagnostics;
using System.IO;
using System.Net;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using A;

namespace DralaRo
{
	public partial class Update : WindowBase
	{
		private BackgroundWorker downloadWorker;

		private string fileURL;

		private string localFilename;

		public string FileURL
		{
			get
			{
				return this.fileURL;
			}
			set
			{
				this.fileURL = value;
			}
		}

		public string LocalFilename
		{
			get
			{
				return this.localFilename;
			}
			set
			{
				this.localFilename = value;
			}
		}

		/// <summary>
		/// new Uri throws if downloadURL is null or not a valid absolute URI, so construction fails
		/// for such a value.
		/// </summary>
		public Update(string downloadURL, string filename)
		{
			this.FileURL = downloadURL;
			this.LocalFilename = filename;
			this.InitializeComponent();
			// btnYes_Click starts the download while the button shows this caption.
			this.btnYes.Content = FC.A(9435);
			this.Title = Properties.Resources.updateTitle;
			this.lblMessage.Text = Properties.Resources.updateReady;
			this.btnNo.Content = Properties.Resources.updateLater;
			this.linkURL.Content = downloadURL;
			this.linkURL.Url = new Uri(downloadURL);
		}

		private void CancelDownload()
		{
			// This only requests cancellation; DoWork sees the request at its next loop pass,
			// before the next read.
			this.downloadWorker.CancelAsync();
			H.CloseWindowAnimated(this);
		}

		private void btnYes_Click(object sender, RoutedEventArgs e)
		{
			if ((string)this.btnYes.Content == FC.A(9435))
			{
				this.StartDownload();
				return;
			}
			if ((string)this.btnYes.Content == FC.A(25309))
			{
				this.CancelDownload();
				return;
			}
			if ((string)this.btnYes.Content == FC.A(31401))
			{
				try
				{
					// Process.Start opens the downloaded file through the shell. If it throws, an
					// error box is shown, and Close runs in both cases.
					Process.Start(this.LocalFilename);
					Application.Current.Shutdown();
				}
				catch
				{
					MessageBoxWPF.Show(FC.A(31432), FC.A(25784), MessageBoxButtonsWPF.OK, MessageBoxIconWPF.Critical);
				}
				base.Close();
			}
		}

		private void btnNo_Click(object sender, RoutedEventArgs e)
		{
			H.CloseWindowAnimated(this);
		}

		private void window_PreviewKeyUp(object sender, KeyEventArgs e)
		{
			if (e.Key == Key.Escape)
			{
				H.CloseWindowAnimated(this);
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

		private void StartDownload()
		{
			// A fresh worker is made for each download, so handlers are never attached twice.
			// ProgressChanged and RunWorkerCompleted run on the UI thread that calls this, which
			// lets them touch controls.
			this.downloadWorker = new BackgroundWorker();
			this.downloadWorker.WorkerReportsProgress = true;
			this.downloadWorker.WorkerSupportsCancellation = true;
			this.downloadWorker.DoWork += new DoWorkEventHandler(this.downloadWorker_DoWork);
			this.downloadWorker.ProgressChanged += delegate(object sender, ProgressChangedEventArgs args)
			{
				this.pbDownload.Value = (double)args.ProgressPercentage;
			};
			this.downloadWorker.RunWorkerCompleted += delegate(object sender, RunWorkerCompletedEventArgs args)
			{
				// This also runs after a cancel or an exception in DoWork. It ends with btnNo
				// enabled and visible, btnYes in the launch state, and the progress bar hidden.
				this.btnNo.IsEnabled = true;
				this.btnNo.Content = FC.A(9464);
				this.btnNo.Visibility = Visibility.Collapsed;
				this.btnYes.Content = FC.A(31401);
				this.btnNo.IsEnabled = true;
				this.btnNo.Visibility = Visibility.Visible;
				this.lblMessage.Height = 45.0;
				this.lblMessage.Text = FC.A(31757);
				this.pbDownload.Value = 0.0;
				this.pbDownload.Visibility = Visibility.Collapsed;
				// A failed download offers to start it again.
				if (args.Error != null)
				{
					this.btnYes.Content = FC.A(9435);
					this.lblMessage.Text = args.Error.Message;
				}
			};
			// While downloading, btnNo is hidden and disabled, so btnYes, now carrying the cancel
			// value, is the only button that acts.
			this.btnNo.IsEnabled = false;
			this.btnNo.Visibility = Visibility.Collapsed;
			this.btnYes.IsEnabled = true;
			this.btnYes.Width = 140.0;
			this.btnYes.Content = FC.A(25309);
			this.pbDownload.Value = 0.0;
			this.pbDownload.Visibility = Visibility.Visible;
			this.lblMessage.Text = FC.A(31358);
			this.downloadWorker.RunWorkerAsync();
		}

		private void downloadWorker_DoWork(object sender, DoWorkEventArgs args)
		{
			BackgroundWorker backgroundWorker = sender as BackgroundWorker;
			int totalBytes = 0;
			int bytesRead = 0;
			// Any existing file is removed first. A failed delete is ignored, and FileMode.Create
			// below then creates or truncates the file.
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
			WebResponse response;
			FileStream fileStream = new FileStream(this.LocalFilename, FileMode.Create);
			byte[] buffer = new byte[2048];
			WebRequest webRequest = WebRequest.Create(new Uri(this.FileURL));
			// The 25000 ms limit bounds GetResponse. An exception here or in the loop ends DoWork
			// and reaches RunWorkerCompleted as args.Error.
			webRequest.Timeout = 25000;
			response = webRequest.GetResponse();
			int count;
			Stream responseStream = response.GetResponseStream();
			totalBytes = (int)response.ContentLength;
			do
			{
				if (backgroundWorker.CancellationPending)
				{
					args.Cancel = true;
					responseStream.Close();
					fileStream.Close();
					return;
				}
				count = responseStream.Read(buffer, 0, 2048);
				fileStream.Write(buffer, 0, count);
				// bytesRead is capped at the declared length so progress stops at 100. With
				// totalBytes 3000, reads of 2048 and 2048 give 4096, which is clamped to 3000.
				if (bytesRead + count <= totalBytes)
				{
					bytesRead += count;
				}
				else
				{
					bytesRead = totalBytes;
				}
				int progressPercentage = (int)((double)bytesRead / (double)totalBytes * 100.0);
				backgroundWorker.ReportProgress(progressPercentage);
			}
			while (count != 0);
			responseStream.Close();
			fileStream.Close();
		}
	}
}
