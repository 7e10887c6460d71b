using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Runtime.InteropServices;
using System.Text.RegularExpressions;
using System.Windows;
using System.Windows.Input;
using System.Windows.Interop;
using System.Windows.Media;
using System.Windows.Shell;
using DralaRo.Properties;

namespace DralaRo
{
    /// <summary>
    /// Window1: constructor, fields, and the members the other pieces call.
    /// </summary>
    public partial class Window1 : WindowBase
    {
        #region Fields
        private bool _fullScreen;
        private WindowState _windowStateBeforeFullScreen;
        private iTunesLib.iTunesAppClass _itunesApp;
        private BackgroundWorker _backgroundWorker;
        private bool _backgroundCancelled;
        private DralaRo.Licensing.LicenseVerification m_licenseVerificationObj;
        private Arguments _arguments;
        private string clipboardImageURL;
        private TaskbarItemInfo _taskbarItem;
        private Queue<AlbumTrack> searchSelectedAlbumTracksQueue = new Queue<AlbumTrack>();
        private DateTime lastWebRequest = DateTime.MinValue;

        public AlbumList CurrentAlbums { get; private set; }
        public bool IsOrderAndFilteringSet { get; set; }
        #endregion

        public Window1(Arguments args)
        {
            this._arguments = args;
            this.m_licenseVerificationObj = new DralaRo.Licensing.LicenseVerification();
            this.CurrentAlbums = new AlbumList();
            this.InitializeComponent();
            this.imageListBox.ItemsSource = this.CurrentAlbums;
            this.TaskbarItemInfo = this._taskbarItem = new TaskbarItemInfo();
        }

        #region Adding albums
        /// <summary>
        /// Adds the files and folders of the command line (-f, Send To) at start-up.
        /// </summary>
        private void AddTracksToCollection()
        {
            if (this._arguments != null && this._arguments.Files != null)
            {
                this.OpenAndProcessFiles(this._arguments.Files.Cast<string>().ToList());
            }
        }

        /// <summary>
        /// Reads the tags of the given files and of the audio files in the given folders on a worker,
        /// adds them to CurrentAlbums, then optionally searches the new albums.
        /// </summary>
        private void AddFullPathAlbumTracksAsync(List<string> paths, bool autoSearch = false, bool alwaysAddFile = false)
        {
            if (paths == null || paths.Count == 0 || (this._backgroundWorker != null && this._backgroundWorker.IsBusy))
            {
                return;
            }
            FileSearch fileSearch = new FileSearch();
            fileSearch.Recursive = Settings.Default.RecursiveAddFolders;
            fileSearch.SearchExtensions.AddRange(new string[] { ".mp3", ".m4a", ".m4p", ".m4b", ".aac", ".flac", ".ogg", ".oga", ".wma", ".wav", ".aif", ".aiff", ".ape", ".mpc", ".wv", ".opus" });
            BackgroundWorker worker = this._backgroundWorker = new BackgroundWorker();
            worker.WorkerReportsProgress = true;
            worker.WorkerSupportsCancellation = true;
            worker.DoWork += (s, e) =>
            {
                List<string> files = paths.Where(p => File.Exists(p) && fileSearch.SearchExtensions.Contains(Path.GetExtension(p), StringComparer.InvariantCultureIgnoreCase)).ToList();
                // Folders and Windows libraries alike: FileSearch tells them apart.
                files.AddRange(fileSearch.SearchList(paths.Where(p => !File.Exists(p)).ToList(), worker));
                for (int i = 0; i < files.Count && !worker.CancellationPending; i++)
                {
                    try
                    {
                        // AlbumList raises its changes on the window's thread itself, so the tracks are added here, in order.
                        this.CurrentAlbums.AddTrack(TagLib.File.Create(files[i], TagLib.ReadStyle.None), Settings.Default.IfSongAlreadyContainsArtwork, alwaysAddFile);
                        worker.ReportProgress(100 * (i + 1) / files.Count);
                    }
                    catch (Exception ex)
                    {
                        A.H.LogError("AddFullPathAlbumTracksAsync: " + files[i], ex);
                    }
                }
                e.Cancel = worker.CancellationPending;
            };
            worker.ProgressChanged += (s, e) =>
            {
                this.progressBar1.Value = e.ProgressPercentage;
            };
            worker.RunWorkerCompleted += (s, e) =>
            {
                if (e.Error != null)
                {
                    this.ShowExceptionDialog("Error while adding files: ", e.Error);
                }
                this.CurrentAlbums.UpdateCounts();
                List<AlbumTrack> albumTracksWithNoArtwork = new List<AlbumTrack>();
                foreach (AlbumTrack albumTrack in this.CurrentAlbums)
                {
                    if (albumTrack.DownloadedAlbumArt.Count == 0)
                    {
                        this.LoadCachedArtwork(albumTracksWithNoArtwork, albumTrack);
                    }
                }
                this.SetAlbumListSortOrderAndFilters();
                this.RefreshListBox(true);
                this.ShowIdle();
                if (autoSearch && !e.Cancelled)
                {
                    this.DownloadArtwork(this.GetPreparedAlbumTracks(), SearchType.AdditionalSources, true);
                }
            };
            this.btnChooseFolder.IsEnabled = false;
            this.btnCancel.IsEnabled = true;
            this.progressBar1.Maximum = 100;
            this.progressBar1.Value = 0;
            this.progressBar1.Visibility = Visibility.Visible;
            this.stackPanelProgress.Visibility = Visibility.Visible;
            worker.RunWorkerAsync();
        }
        #endregion

        /// <summary>
        /// The controls as they are when no search, save or add runs.
        /// </summary>
        private void ShowIdle()
        {
            this.stackPanelImageButtonsAlbumOptions.Visibility = Visibility.Visible;
            this.btnChooseFolder.IsEnabled = true;
            this.btnSearchForAlbumArt.IsEnabled = true;
            this.btnSaveAlbumArtToFile.IsEnabled = true;
            this.btnCancel.IsEnabled = false;
            this.stackPanelProgress.Visibility = Visibility.Collapsed;
            this.textBlockProgress.Visibility = Visibility.Hidden;
            this.progressBar1.IsIndeterminate = false;
            this.progressBar1.Visibility = Visibility.Hidden;
            this._taskbarItem.ProgressState = TaskbarItemProgressState.None;
            if (Microsoft.WindowsAPICodePack.Taskbar.TaskbarManager.IsPlatformSupported)
            {
                Microsoft.WindowsAPICodePack.Taskbar.TaskbarManager.Instance.SetProgressState(Microsoft.WindowsAPICodePack.Taskbar.TaskbarProgressBarState.NoProgress);
            }
            CommandManager.InvalidateRequerySuggested();
        }

        #region Commands
        private void AlwaysCanExecute(object sender, CanExecuteRoutedEventArgs e)
        {
            e.CanExecute = true;
        }

        private void AppCommandCloseExecuted(object sender, ExecutedRoutedEventArgs e)
        {
            this.Close();
        }

        /// <summary>
        /// Enabled when albums are listed and no search or save runs.
        /// </summary>
        private void AlbumItemsInList_CanExecute(object sender, CanExecuteRoutedEventArgs e)
        {
            e.CanExecute = this.imageListBox != null && this.imageListBox.Items.Count > 0 && this.btnCancel != null && !this.btnCancel.IsEnabled;
        }

        /// <summary>
        /// The album of the element the command came from (the context menu's image), else the selected album.
        /// </summary>
        private AlbumTrack GetSelectedAlbumTrack(object originalSource)
        {
            int index = originalSource is Visual ? this.GetListBoxItemIndex((DependencyObject)originalSource) : -1;
            return index >= 0 ? this.imageListBox.Items[index] as AlbumTrack : this.imageListBox.SelectedItem as AlbumTrack;
        }

        private void SingleAlbum_CanExecute(CanExecuteRoutedEventArgs e)
        {
            AlbumItemsInList_CanExecute(this, e);
            e.CanExecute = e.CanExecute && this.GetSelectedAlbumTrack(e.OriginalSource) != null;
        }

        private static bool HasChosenImage(AlbumTrack at)
        {
            return at != null && at.DownloadedAlbumArt != null && at.ImageIndexSelectedToSave >= 0 && at.ImageIndexSelectedToSave < at.DownloadedAlbumArt.Count;
        }

        private void CopyCmdCanExecute(object sender, CanExecuteRoutedEventArgs e)
        {
            AlbumTrack at = this.GetSelectedAlbumTrack(e.OriginalSource);
            e.CanExecute = HasChosenImage(at) && File.Exists(at.DownloadedAlbumArt[at.ImageIndexSelectedToSave].LocalImageURL);
        }

        /// <summary>
        /// Puts the chosen image file of the album on the clipboard.
        /// </summary>
        private void CopyCmdExecuted(object sender, ExecutedRoutedEventArgs e)
        {
            AlbumTrack at = this.GetSelectedAlbumTrack(e.OriginalSource);
            this.clipboardImageURL = at.DownloadedAlbumArt[at.ImageIndexSelectedToSave].LocalImageURL;
            Clipboard.SetFileDropList(new System.Collections.Specialized.StringCollection { this.clipboardImageURL });
        }

        private void PasteCmdCanExecute(object sender, CanExecuteRoutedEventArgs e)
        {
            this.SingleAlbum_CanExecute(e);
            e.CanExecute = e.CanExecute && (Clipboard.ContainsImage() || Clipboard.ContainsFileDropList() || File.Exists(this.clipboardImageURL));
        }

        /// <summary>
        /// Adds the clipboard's image file, image, or last copied image to the album as its chosen art.
        /// </summary>
        private void PasteCmdExecuted(object sender, ExecutedRoutedEventArgs e)
        {
            AlbumTrack at = this.GetSelectedAlbumTrack(e.OriginalSource);
            try
            {
                string path = this.clipboardImageURL;
                if (Clipboard.ContainsFileDropList() && IsImageFile(Path.GetExtension(Clipboard.GetFileDropList()[0])))
                {
                    path = Clipboard.GetFileDropList()[0];
                }
                else if (Clipboard.ContainsImage())
                {
                    path = Path.Combine(A.H.GetAlbumPath(at), Path.GetRandomFileName() + ".png");
                    using (System.Drawing.Image image = System.Windows.Forms.Clipboard.GetImage())
                    {
                        image.Save(path, System.Drawing.Imaging.ImageFormat.Png);
                    }
                }
                this.AddImageFileToAlbumTrack(at, path);
            }
            catch (Exception ex)
            {
                this.ShowExceptionDialog("Error in PasteCmdExecuted: ", ex);
            }
        }

        private void UndoCmdCanExecute(object sender, CanExecuteRoutedEventArgs e)
        {
            AlbumTrack at = this.GetSelectedAlbumTrack(e.OriginalSource);
            e.CanExecute = at != null && at.UndoAllowed && at.DownloadedAlbumArt.Count > 0;
        }

        /// <summary>
        /// Takes back the image added last (AddChosenImage) and restores the earlier choice.
        /// </summary>
        private void UndoCmdExecuted(object sender, ExecutedRoutedEventArgs e)
        {
            AlbumTrack at = this.GetSelectedAlbumTrack(e.OriginalSource);
            at.Redo = at.DownloadedAlbumArt[0];
            at.DownloadedAlbumArt.RemoveAt(0);
            at.ImageIndexSelectedToSave = Math.Max(0, Math.Min(at.ImageIndexSelectedToSaveUndo, at.DownloadedAlbumArt.Count - 1));
            at.UndoAllowed = false;
            this.RefreshAlbumTrack(at);
        }

        private void RedoCmdCanExecute(object sender, CanExecuteRoutedEventArgs e)
        {
            AlbumTrack at = this.GetSelectedAlbumTrack(e.OriginalSource);
            e.CanExecute = at != null && at.Redo != null;
        }

        private void RedoCmdExecuted(object sender, ExecutedRoutedEventArgs e)
        {
            AlbumTrack at = this.GetSelectedAlbumTrack(e.OriginalSource);
            at.DownloadedAlbumArt.Insert(0, at.Redo);
            at.Redo = null;
            at.ImageIndexSelectedToSaveUndo = at.ImageIndexSelectedToSave;
            at.ImageIndexSelectedToSave = 0;
            at.UndoAllowed = true;
            at.Saved = false;
            this.RefreshAlbumTrack(at);
        }

        private void SaveIndividualImage_CanExecute(object sender, CanExecuteRoutedEventArgs e)
        {
            this.SingleAlbum_CanExecute(e);
            // The save skips albums not selected to save (SaveAllSelectedAlbumArtToTrackFiles)
            e.CanExecute = e.CanExecute && HasChosenImage(this.GetSelectedAlbumTrack(e.OriginalSource)) && this.GetSelectedAlbumTrack(e.OriginalSource).IsSelectedToSave;
        }

        private void SaveIndividualImage_Executed(object sender, ExecutedRoutedEventArgs e)
        {
            this.SaveAlbumArtworkImageQueue(this.GetPreparedAlbumTracksToSaveQueueFromAlbumTrack(this.GetSelectedAlbumTrack(e.OriginalSource)), true);
            CommandManager.InvalidateRequerySuggested();
        }

        private void SearchForAlbumArtSingle_CanExecute(object sender, CanExecuteRoutedEventArgs e)
        {
            this.SingleAlbum_CanExecute(e);
        }

        private void FindAlbumArtSingle_Executed(object sender, ExecutedRoutedEventArgs e)
        {
            this.DownloadArtwork(this.GetSelectedAlbumTracks(this.GetSelectedAlbumTrack(e.OriginalSource)), SearchType.AdditionalSources, true);
            CommandManager.InvalidateRequerySuggested();
        }

        private void BrowseForAlbumArt_CanExecute(object sender, CanExecuteRoutedEventArgs e)
        {
            this.SingleAlbum_CanExecute(e);
        }

        private void BrowseForAlbumArt_Executed(object sender, ExecutedRoutedEventArgs e)
        {
            this.BrowseForAlbumArtOnWorker(this.GetAlbumTrackToSearch(this.GetSelectedAlbumTrack(e.OriginalSource)), SearchType.AdditionalSources, true);
            CommandManager.InvalidateRequerySuggested();
        }

        private void RemoveAlbumFromList_CanExecute(object sender, CanExecuteRoutedEventArgs e)
        {
            this.SingleAlbum_CanExecute(e);
        }

        private void RemoveAlbumFromList_Executed(object sender, ExecutedRoutedEventArgs e)
        {
            this.ClearSavedAlbumsFromListBox(this.GetPreparedAlbumTracksToSaveQueueFromAlbumTrack(this.GetSelectedAlbumTrack(e.OriginalSource)));
        }

        private void DeleteAlbumArtworkFromFiles_CanExecute(object sender, CanExecuteRoutedEventArgs e)
        {
            this.SingleAlbum_CanExecute(e);
            e.CanExecute = e.CanExecute && this.GetSelectedAlbumTrack(e.OriginalSource).Picture != null;
        }

        private void DeleteAlbumArtworkFromFiles_Executed(object sender, ExecutedRoutedEventArgs e)
        {
            AlbumTrack at = this.GetSelectedAlbumTrack(e.OriginalSource);
            if (MessageBoxWPF.Show("This deletes all pictures embedded in the files of \"" + at.Album + "\".", "Are you sure?", MessageBoxButtonsWPF.YesNo, MessageBoxIconWPF.Critical) == true)
            {
                this.DeleteArtwork(this.GetPreparedAlbumTracksToSaveQueueFromAlbumTrack(at));
            }
        }
        #endregion

        #region Album list
        private void ClearSavedAlbumsFromListBox(Queue<AlbumTrack> albumTracks)
        {
            foreach (AlbumTrack albumTrack in albumTracks)
            {
                this.CurrentAlbums.Remove(albumTrack);
            }
            this.CurrentAlbums.UpdateCounts();
            CommandManager.InvalidateRequerySuggested();
        }

        /// <summary>
        /// Removes every embedded picture from the files of the albums.
        /// </summary>
        private void DeleteArtwork(Queue<AlbumTrack> albumTracks)
        {
            Mouse.OverrideCursor = Cursors.Wait;
            foreach (AlbumTrack albumTrack in albumTracks)
            {
                foreach (AlbumTrack track in albumTrack.Tracks)
                {
                    try
                    {
                        using (TagLib.File file = TagLib.File.Create(track.Filename, TagLib.ReadStyle.None))
                        {
                            file.Tag.Pictures = new TagLib.IPicture[0];
                            A.H.RemoveInvalidID3Tags(file);
                            file.Save();
                        }
                        track.Picture = null;
                    }
                    catch (Exception ex)
                    {
                        A.H.LogError("DeleteArtwork " + track.Filename, ex);
                    }
                }
                albumTrack.Picture = null;
            }
            this.CurrentAlbums.UpdateCounts();
            Mouse.OverrideCursor = null;
            CommandManager.InvalidateRequerySuggested();
        }

        /// <summary>
        /// Filter of the cover-status combo: 0 all albums, 1 with a cover, 2 without.
        /// </summary>
        private bool AlbumMeetsCriteria(object item)
        {
            AlbumTrack at = item as AlbumTrack;
            // Covered as AlbumList.UpdateCounts counts it: a non-empty picture of the "good artwork" size.
            bool covered = at.Picture != null && at.Picture.Length > 0 && at.IsQualityImage();
            switch (this.comboBoxCoverStatus == null ? 0 : this.comboBoxCoverStatus.SelectedIndex)
            {
                case 1:
                    return covered;
                case 2:
                    return !covered;
                default:
                    return true;
            }
        }

        /// <summary>
        /// Makes the album's tile show its current art list.
        /// </summary>
        private void RefreshAlbumTrack(AlbumTrack albumTrack)
        {
            this.Dispatcher.BeginInvoke(new Action(() => albumTrack.DownloadedAlbumArt = albumTrack.DownloadedAlbumArt));
        }

        private static void ShowAdditionalSearchResults(List<AlbumTrack> albumTracks)
        {
            foreach (AlbumTrack albumTrack in albumTracks)
            {
                albumTrack.DownloadedAlbumArt = albumTrack.DownloadedAlbumArt;
            }
        }

        private void SaveInLocalXml()
        {
            Settings.Default.MainZoomLevel = this.uiZoomSlider.Value;
            Settings.Default.Save();
        }

        private void DoubleClickDelegate()
        {
            if (Mouse.LeftButton == MouseButtonState.Released)
            {
                this.ClosePopup();
            }
        }

        private void DisplayTotalSearchProgress(int done, int total)
        {
            // The "album art found" fade holds the text's opacity at 0 once it has run: the count drops it.
            this.mainStatusBarText.BeginAnimation(UIElement.OpacityProperty, null);
            this.mainStatusBarText.Text = done + " of " + total;
        }

        private void ShowFirstImageFoundHelper()
        {
            Settings.Default.DisplayHelpMessageOnFirstImageFound = false;
            Settings.Default.Save();
            MessageBoxWPF.Show("Use the arrows under an album to choose its image, tick the albums to save, then press Save.", "Album art found", MessageBoxButtonsWPF.OK, MessageBoxIconWPF.Information);
        }

        /// <summary>
        /// First run: opens the help popup with its links to the manual and support.
        /// </summary>
        private void ShowNewAppIntroWindow()
        {
            this.btnHelp.IsChecked = true;
            this.popupHelp.IsOpen = true;
        }
        #endregion

        #region Local artwork
        /// <summary>
        /// Lets the user pick an image file for the album.
        /// </summary>
        private void AddLocalAlbumArtwork(AlbumTrack albumTrack)
        {
            Microsoft.Win32.OpenFileDialog dialog = new Microsoft.Win32.OpenFileDialog();
            dialog.Filter = "Images|*.jpg;*.jpeg;*.png;*.gif;*.bmp;*.tif;*.tiff";
            dialog.InitialDirectory = albumTrack.Directory;
            if (dialog.ShowDialog(this) == true)
            {
                this.AddImageFileToAlbumTrack(albumTrack, dialog.FileName);
            }
        }

        /// <summary>
        /// Copies an image into the album's cache folder and makes it the album's chosen art.
        /// </summary>
        private void AddImageFileToAlbumTrack(AlbumTrack albumTrack, string path)
        {
            if (albumTrack == null || !File.Exists(path) || !IsImageFile(Path.GetExtension(path)))
            {
                return;
            }
            string destinationFileName = Path.Combine(A.H.GetAlbumPath(albumTrack), Path.ChangeExtension(Path.GetRandomFileName(), Path.GetExtension(path)));
            File.Copy(path, destinationFileName, true);
            using (System.Drawing.Image img = System.Drawing.Image.FromFile(destinationFileName))
            {
                this.AddChosenImage(albumTrack, destinationFileName, img.Width + "x" + img.Height, img.Width, img.Height);
            }
        }
        #endregion

        #region Search
        /// <summary>
        /// Searches the additional sources for the queued albums on the worker (AlbumArtSearchDoWork).
        /// </summary>
        private void BrowseForAlbumArtOnWorker(Queue<AlbumTrack> searchQueue, SearchType searchType, bool autoSelectArt)
        {
            if (this._backgroundWorker != null && this._backgroundWorker.IsBusy)
            {
                return;
            }
            Queue<AlbumTrack> searched = new Queue<AlbumTrack>(searchQueue);
            this._backgroundWorker = new BackgroundWorker();
            this._backgroundWorker.WorkerSupportsCancellation = true;
            this._backgroundWorker.DoWork += (s, e) => this.AlbumArtSearchDoWork(searchQueue, searchType, autoSelectArt);
            this._backgroundWorker.RunWorkerCompleted += (s, e) => this.AlbumArtSearchCompleted(searched, e);
            this.btnSearchForAlbumArt.IsEnabled = false;
            this.btnCancel.IsEnabled = true;
            this.progressBar1.IsIndeterminate = true;
            this.progressBar1.Visibility = Visibility.Visible;
            this.textBlockProgress.Text = Globals.Constants.FindingAdditionalAlbumArt;
            this.textBlockProgress.Visibility = Visibility.Visible;
            this.stackPanelProgress.Visibility = Visibility.Visible;
            this._backgroundWorker.RunWorkerAsync();
        }

        /// <summary>
        /// Adds up to three Amazon images (their image sets cached for later runs) and the other sources' images to the album.
        /// </summary>
        private void AddImagesToAlbumTrack(AlbumTrack albumTrack, AlbumArtSources.SearchResultsFacade facade)
        {
            AmazonProductAdvtApi.Items[] items = facade.CurrentAmazonSearchResults.Items;
            for (int i = 0; items != null && items.Length > 0 && items[0].Item != null && i < Math.Min(3, items[0].Item.Length); i++)
            {
                AmazonProductAdvtApi.Item item = items[0].Item[i];
                if (item != null && item.ImageSets != null && item.ImageSets.Length > 0 && item.ImageSets[0].ImageSet != null && item.ImageSets[0].ImageSet.Length > 0)
                {
                    this.SaveAWSImageSet(item.ImageSets[0].ImageSet[0], albumTrack, i);
                    this.SaveAWSImageItem(item.DetailPageURL ?? string.Empty, albumTrack, i);
                    this.DownloadAmazonImage(albumTrack, i, item.ImageSets[0].ImageSet[0], item.DetailPageURL ?? string.Empty);
                }
            }
            this.AddSearchResultsToAlbumTrack(albumTrack, facade.OtherSearchResults);
        }

        /// <summary>
        /// Keeps web requests at least the given milliseconds apart.
        /// </summary>
        private void ThrottleWebRequests(int milliseconds)
        {
            int wait = milliseconds - (int)(DateTime.Now - this.lastWebRequest).TotalMilliseconds;
            if (wait > 0)
            {
                System.Threading.Thread.Sleep(wait);
            }
            this.lastWebRequest = DateTime.Now;
        }

        private bool IsAcceptableSearchSource(AdditionalSearchSources source)
        {
            return Settings.Default.UseSecondarySearchSource;
        }

        private string GetAWSImageSetCacheFile(AlbumTrack albumTrack, int index)
        {
            return Path.Combine(A.H.GetAlbumPath(albumTrack), "imageset" + index + "." + AmazonLocale.GetAmazonLocale(Settings.Default.AmazonLocaleIndex) + ".xml");
        }

        private string GetAWSImageItemCacheFile(AlbumTrack albumTrack, int index)
        {
            return Path.Combine(A.H.GetAlbumPath(albumTrack), "imageitem" + index + "." + AmazonLocale.GetAmazonLocale(Settings.Default.AmazonLocaleIndex) + ".txt");
        }

        /// <summary>
        /// Adds a cached Amazon image (image set and its downloaded file) to the album.
        /// </summary>
        private void AddImageSetToAlbumTrack(AlbumTrack albumTrack, int index, AmazonProductAdvtApi.ImageSet imageSet, string filePath)
        {
            AmazonProductAdvtApi.Image image = this.BestMatchingFromImageSet(imageSet);
            if (image == null)
            {
                return;
            }
            int width = (int)image.Width.Value, height = (int)image.Height.Value;
            albumTrack.DownloadedAlbumArt.Add(new DownloadedAlbumArtProperties(image.URL, filePath, SearchSource.Amazon, width + " X " + height, imageSet, width, height, this.RetrieveAWSImageItem(albumTrack, index)));
        }
        #endregion

        #region Licence
        /// <summary>
        /// Buy and activate buttons only for a trial.
        /// </summary>
        private void ShowOrHideButtonsStandardUsers()
        {
            Visibility visibility = this.m_licenseVerificationObj.IsTrial ? Visibility.Visible : Visibility.Collapsed;
            this.btnBuyNow.Visibility = visibility;
            this.btnActivate.Visibility = visibility;
        }

        private void FadeToRed()
        {
            this.popupTextBlock.Visibility = Visibility.Visible;
            this.popupTextBlock.Text = "The activation code or e-mail is not valid.";
            this.popupTextBlock.Foreground = Brushes.Red;
        }

        private void HideLicenseUserActivationFeedbackTextBlock()
        {
            this.popupTextBlock.Visibility = Visibility.Collapsed;
        }

        /// <summary>
        /// The trial is over: shows the trial window (buy, activate). Safe from a worker thread.
        /// </summary>
        private void DisplayAddKeyFrameAsPages(bool showAlwaysOnError)
        {
            this.Dispatcher.Invoke(new Action(() => this.TrialCheck(showAlwaysOnError)));
        }
        #endregion

        #region Saving
        private void UpdateTracksDownloadedProperty(AlbumTrack albumTrack)
        {
            foreach (AlbumTrack track in albumTrack.Tracks)
            {
                track.DownloadedAlbumArt.Clear();
                track.ImageIndexSelectedToSave = 0;
            }
        }

        /// <summary>
        /// Whether the image file is larger than its resized version (with width and height on auto, the image
        /// saved again at the compression quality), which ResizeImage then finds made already.
        /// </summary>
        private static bool IsLargerThanResizedImage(string path)
        {
            string resized = General.GeneralUtilities.ResizePicture(path, Settings.Default.ArtworkResizeWidth, Settings.Default.ArtworkResizeHeight,
                Settings.Default.ArtworkResizeColor, Settings.Default.ArtworkResizeMaintainAspectRatio);
            return File.Exists(resized) && new FileInfo(path).Length > new FileInfo(resized).Length;
        }

        private static bool IsSupportedFileExtensionForITunes(string extension)
        {
            return new string[] { ".mp3", ".m4a", ".m4p", ".m4b", ".aac", ".aif", ".aiff", ".wav", ".mp4", ".m4v", ".mov" }.Contains(extension.ToLowerInvariant());
        }

        /// <summary>
        /// Video files: their art is written, but they count as saved only as MP4 video.
        /// </summary>
        private static bool IsVideoFileFormat(string filename)
        {
            return new string[] { ".mp4", ".m4v", ".mov", ".amv" }.Contains(Path.GetExtension(filename).ToLowerInvariant());
        }

        private static bool IsMp4VideoFileFormat(string filename)
        {
            return new string[] { ".mp4", ".m4v" }.Contains(Path.GetExtension(filename).ToLowerInvariant());
        }

        /// <summary>
        /// Re-reads the MP4 just written, so a file TagLib cannot read back counts as failed.
        /// </summary>
        private static bool ReadBackMp4Artwork(string filename)
        {
            using (TagLib.File file = TagLib.File.Create(filename, TagLib.ReadStyle.None))
            {
                return file.Tag.Pictures.Length > 0;
            }
        }

        private static string SanitizeFilename(string name)
        {
            return string.Join("_", name.Split(Path.GetInvalidFileNameChars()));
        }

        private static void DeleteFile(string path)
        {
            try
            {
                File.Delete(path);
            }
            catch (Exception ex)
            {
                A.H.LogError("DeleteFile " + path, ex);
            }
        }
        #endregion

        #region Images and search terms
        private static bool IsImageFile(string extension)
        {
            return new string[] { ".jpg", ".jpeg", ".png", ".gif", ".bmp", ".tif", ".tiff" }.Contains((extension ?? string.Empty).ToLowerInvariant());
        }

        /// <summary>
        /// True when the file is missing, empty or not a readable image.
        /// </summary>
        private static bool IsInvalidImageFile(string path, string caller)
        {
            try
            {
                using (System.Drawing.Image img = System.Drawing.Image.FromFile(path))
                {
                    return img.Width == 0;
                }
            }
            catch (Exception ex)
            {
                A.H.LogMessage(caller + " invalid image " + path + ": " + ex.Message);
                return true;
            }
        }

        private void ShowExceptionDialog(string message, Exception ex)
        {
            A.H.LogError(message, ex);
            // Also called from the search workers: the message box opens on the window's thread
            this.Dispatcher.Invoke(new Action(() => MessageBoxWPF.Show(message + ex.Message, Globals.Constants.MessageBoxError, MessageBoxButtonsWPF.OK, MessageBoxIconWPF.Critical)));
        }

        private static string ToSafeString(string text)
        {
            return text ?? string.Empty;
        }

        private static string RemoveTextInBrackets(string text)
        {
            return Regex.Replace(ToSafeString(text), @"\([^)]*\)|\[[^\]]*\]|<[^>]*>", " ");
        }

        private static string RemoveSpecialCharacters(string text)
        {
            return Regex.Replace(ToSafeString(text), @"[^\w\s'&.-]", " ");
        }

        private static string RemoveDoubleSpaces(string text)
        {
            return Regex.Replace(ToSafeString(text), @"\s+", " ").Trim();
        }

        private static string CleanSearchQuery(string text)
        {
            return RemoveDoubleSpaces(text.Replace("\"\"", string.Empty));
        }

        private static string DeleteAfterDashIfAny(string text)
        {
            int index = text.IndexOf(" - ");
            return index > 0 ? text.Substring(0, index) : text;
        }

        /// <summary>
        /// "Live at Wembley" gives "Live".
        /// </summary>
        private static string DeleteAfterAtIfAny(string text)
        {
            int index = text.IndexOf(" at ", StringComparison.InvariantCultureIgnoreCase);
            return index > 0 ? text.Substring(0, index) : text;
        }

        /// <summary>
        /// The MP3 download store lists "and" for "&amp;" and no bracketed editions.
        /// </summary>
        private static string AddMp3DownloadsTermForSearch(string text)
        {
            return RemoveDoubleSpaces(RemoveTextInBrackets(text).Replace("&", " and "));
        }

        private static string RemoveDoubleQuotesFromArtistAndAlbumForSearch(string text)
        {
            return ToSafeString(text).Replace("\"", string.Empty);
        }

        private static string ConvertDiacriticsReplacedRomanizedAccentedAndAlphaNumericCharsToSpaceForSearch(string text)
        {
            return RemoveDoubleSpaces(Regex.Replace(ToSafeString(text), @"[^A-Za-z0-9]", " "));
        }

        [DllImport("user32.dll")]
        private static extern bool FlashWindow(IntPtr hwnd, bool invert);
        #endregion
    }
}
