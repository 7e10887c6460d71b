using System;
using System.IO;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.ComponentModel;
using DralaRo.Properties;
using System.Diagnostics;
using System.Windows.Media.Imaging;
using System.Windows.Threading;
using System.Threading;
using System.Runtime.InteropServices;
using System.Web;
using System.Security.AccessControl;
using DralaRo.Licensing;
using SytavikEnum;


namespace DralaRo
{
    /// <summary>
    /// Interaction logic for Window1.xaml
    /// </summary>
    public partial class Window1 : WindowBase
    {

        /// <summary>
        /// Builds the cover's right-click menu on each call. Failures while finding icons or source
        /// folders are caught, so the menu is still returned, only with fewer icons or folder
        /// entries.
        /// </summary>
        private ContextMenu GetContextMenu(object sender)
        {
            System.Windows.Controls.Image img = sender as System.Windows.Controls.Image;

            ContextMenu menu = new ContextMenu();

            // A ContextMenu opens in its own popup tree, outside the window's, so the window's
            // command bindings are copied in for the menu's commands to find their handlers.
            foreach (var item in this.CommandBindings)
            {
                menu.CommandBindings.Add(item as CommandBinding);
            }

            MenuItem findAlbumArtItem = new MenuItem();
            findAlbumArtItem.Header = DralaRo.Properties.Resources.menuFindAlbumArt;
            findAlbumArtItem.Tag = img;
            findAlbumArtItem.Command = CustomCommands.FindAlbumArtSingle;
            findAlbumArtItem.CommandTarget = img;

            MenuItem browseForAlbumArtItem = new MenuItem();
            browseForAlbumArtItem.Header = DralaRo.Properties.Resources.menuBrowseForArt;
            browseForAlbumArtItem.Tag = img;
            browseForAlbumArtItem.Command = CustomCommands.BrowseForAlbumArt;
            browseForAlbumArtItem.CommandTarget = img;

            MenuItem saveArtItem = new MenuItem();
            saveArtItem.Header = DralaRo.Properties.Resources.menuSaveArtFile;
            saveArtItem.Command = ApplicationCommands.Save;
            saveArtItem.CommandTarget = img;

            MenuItem openSourceFileItem = new MenuItem();
            openSourceFileItem.Header = DralaRo.Properties.Resources.menuOpeningSourceFile;
            openSourceFileItem.CommandTarget = img;

            MenuItem clearSearchResultsFilteringItem = new MenuItem();
            clearSearchResultsFilteringItem.Header = DralaRo.Properties.Resources.menuResetSearch;
            clearSearchResultsFilteringItem.Command = CustomCommands.ClearSearchResults;
            clearSearchResultsFilteringItem.CommandTarget = img;

            MenuItem deleteFileFromListItem = new MenuItem();
            deleteFileFromListItem.Header = DralaRo.Properties.Resources.menuDeleteFromList;
            deleteFileFromListItem.Command = CustomCommands.RemoveAlbumFromList;
            deleteFileFromListItem.CommandTarget = img;

            MenuItem copyItem = new MenuItem();
            copyItem.Header = DralaRo.Properties.Resources.menuCopyImage;
            copyItem.Command = ApplicationCommands.Copy;
            copyItem.CommandTarget = img;

            //Lets try to find what image the copy will use, as an icon
            try
            {
                if (imageListBox.SelectedIndex != -1)
                {
                    AlbumTrack selectedAlbum = (AlbumTrack)imageListBox.Items[imageListBox.SelectedIndex];

                    if (selectedAlbum.DownloadedAlbumArt.Count > 0)
                    {
                        // The icon shows the downloaded image chosen to save and falls back to the
                        // album's embedded Picture when nothing was downloaded. A bad index or a
                        // missing file is logged and leaves the item without an icon.
                        using (MemoryStream mStream = new MemoryStream(File.ReadAllBytes(selectedAlbum.DownloadedAlbumArt[selectedAlbum.ImageIndexSelectedToSave].LocalImageURL)))
                        {
                            BitmapImage bmi = new BitmapImage();
                            bmi.BeginInit();
                            // Decoding straight to a 32-pixel height keeps the icon small; the
                            // width follows the image's aspect ratio. OnLoad reads the whole
                            // stream during EndInit, which lets the using block dispose the
                            // MemoryStream while the bitmap stays usable.
                            bmi.DecodePixelHeight = 32;
                            bmi.CacheOption = BitmapCacheOption.OnLoad;
                            bmi.StreamSource = mStream;
                            bmi.EndInit();
                            if (bmi.CanFreeze)
                                bmi.Freeze();
                            System.Windows.Controls.Image image = new System.Windows.Controls.Image();
                            image.Source = bmi;
                            copyItem.Icon = image;
                        }
                    }
                    else if (selectedAlbum.Picture != null)
                    {

                        using (MemoryStream mStream = new MemoryStream(selectedAlbum.Picture))
                        {
                            BitmapImage bmi = new BitmapImage();
                            bmi.BeginInit();
                            bmi.DecodePixelHeight = 32;
                            bmi.CacheOption = BitmapCacheOption.OnLoad;
                            bmi.StreamSource = mStream;
                            bmi.EndInit();
                            if (bmi.CanFreeze)
                                bmi.Freeze();
                            System.Windows.Controls.Image image = new System.Windows.Controls.Image();
                            image.Source = bmi;
                            copyItem.Icon = image;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                A.H.LogError("GetContextMenu", ex);
            }

            // Paste Menu item
            MenuItem pasteItem = new MenuItem();
            pasteItem.Header = DralaRo.Properties.Resources.menuPasteImage;
            pasteItem.Command = ApplicationCommands.Paste;
            pasteItem.CommandTarget = img;

            //Lets try to find what image the paste will use, as an icon
            try
            {
                if (System.Windows.Clipboard.ContainsImage())
                {
                    // Windows Forms returns a System.Drawing image, so it is re-encoded as PNG for
                    // WPF to decode and then disposed once the icon is built.
                    System.Drawing.Image i = System.Windows.Forms.Clipboard.GetImage();
                    if (i != null)
                    {
                        using (MemoryStream mStream = new MemoryStream())
                        {
                            i.Save(mStream, System.Drawing.Imaging.ImageFormat.Png);

                            BitmapImage bmi = new BitmapImage();
                            bmi.BeginInit();
                            bmi.DecodePixelHeight = 32;
                            bmi.CacheOption = BitmapCacheOption.OnLoad;
                            bmi.StreamSource = mStream;
                            bmi.EndInit();
                            if (bmi.CanFreeze)
                                bmi.Freeze();
                            System.Windows.Controls.Image image = new System.Windows.Controls.Image();
                            image.Source = bmi;
                            pasteItem.Icon = image;
                        }
                        i.Dispose();
                    }
                }
                else if (System.Windows.Clipboard.ContainsFileDropList())
                {
                    // Only the first file in the drop list is considered. An empty list throws
                    // and, like any failure in this block, just leaves the paste item without an
                    // icon.
                    string filePathName = System.Windows.Clipboard.GetFileDropList()[0];
                    if (File.Exists(filePathName) &&
                        IsImageFile(Path.GetExtension(filePathName)))
                    {
                        using (MemoryStream mStream = new MemoryStream(File.ReadAllBytes(filePathName)))
                        {
                            BitmapImage bmi = new BitmapImage();
                            bmi.BeginInit();
                            bmi.DecodePixelHeight = 32;
                            bmi.CacheOption = BitmapCacheOption.OnLoad;
                            bmi.StreamSource = mStream;
                            bmi.EndInit();
                            if (bmi.CanFreeze)
                                bmi.Freeze();
                            System.Windows.Controls.Image image = new System.Windows.Controls.Image();
                            image.Source = bmi;
                            pasteItem.Icon = image;
                        }
                    }

                    // Fall back to the clipboard image URL if the dropped file is no usable picture
                    else if (!String.IsNullOrEmpty(clipboardImageURL))
                    {
                        if (File.Exists(clipboardImageURL))
                        {
                            if (IsImageFile(Path.GetExtension(clipboardImageURL)))
                            {
                                using (MemoryStream mStream = new MemoryStream(File.ReadAllBytes(clipboardImageURL)))
                                {
                                    BitmapImage bmi = new BitmapImage();
                                    bmi.BeginInit();
                                    bmi.DecodePixelHeight = 32;
                                    bmi.CacheOption = BitmapCacheOption.OnLoad;
                                    bmi.StreamSource = mStream;
                                    bmi.EndInit();
                                    if (bmi.CanFreeze)
                                        bmi.Freeze();
                                    System.Windows.Controls.Image image = new System.Windows.Controls.Image();
                                    image.Source = bmi;
                                    pasteItem.Icon = image;
                                }
                            }
                        }
                    }
                }
                else if (!String.IsNullOrEmpty(clipboardImageURL))
                {
                    // With neither an image nor a file list on the clipboard, clipboardImageURL is
                    // used only if it names an existing file with a picture extension.
                    if (File.Exists(clipboardImageURL))
                    {
                        if (IsImageFile(Path.GetExtension(clipboardImageURL)))
                        {
                            using (MemoryStream mStream = new MemoryStream(File.ReadAllBytes(clipboardImageURL)))
                            {
                                BitmapImage bmi = new BitmapImage();
                                bmi.BeginInit();
                                bmi.DecodePixelHeight = 32;
                                bmi.CacheOption = BitmapCacheOption.OnLoad;
                                bmi.StreamSource = mStream;
                                bmi.EndInit();
                                if (bmi.CanFreeze)
                                    bmi.Freeze();
                                System.Windows.Controls.Image image = new System.Windows.Controls.Image();
                                image.Source = bmi;
                                pasteItem.Icon = image;
                            }
                        }
                    }
                }
            }
            catch
            {
            }

            MenuItem deleteArtFromFilesItem = new MenuItem();
            deleteArtFromFilesItem.ToolTip = DralaRo.Properties.Resources.menuDeleteAlbumArtworkFromFilesTooltip;
            deleteArtFromFilesItem.Header = DralaRo.Properties.Resources.menuDeleteAlbumArtworkFromFiles;
            deleteArtFromFilesItem.Command = CustomCommands.DeleteAlbumArtworkFromFiles;
            deleteArtFromFilesItem.CommandTarget = img;

            MenuItem undoItem = new MenuItem();
            undoItem.Header = DralaRo.Properties.Resources.menuUndo;
            undoItem.Command = ApplicationCommands.Undo;
            undoItem.CommandTarget = img;

            MenuItem redoItem = new MenuItem();
            redoItem.Header = DralaRo.Properties.Resources.menuRedo;
            redoItem.Command = ApplicationCommands.Redo;
            redoItem.CommandTarget = img;

            menu.Items.Add(findAlbumArtItem);
            menu.Items.Add(saveArtItem);
            menu.Items.Add(new Separator());
            menu.Items.Add(clearSearchResultsFilteringItem);
            menu.Items.Add(deleteFileFromListItem);
            menu.Items.Add(new Separator());

            try
            {
                if (imageListBox.SelectedIndex != -1)
                {
                    AlbumTrack selectedAlbum = (AlbumTrack)imageListBox.Items[imageListBox.SelectedIndex];

                    // One entry per distinct directory: the first track found in each directory
                    // supplies the filename kept in the entry's Tag, and the directory is shown as
                    // the header. A null Directory throws, is logged, and leaves the submenu with
                    // the entries added so far.
                    Dictionary<string, string> sourceFileDirectories = new Dictionary<string, string>();
                    foreach (AlbumTrack track in selectedAlbum.Tracks)
                    {
                        if (!sourceFileDirectories.ContainsKey(track.Directory))
                            sourceFileDirectories.Add(track.Directory, track.Filename);
                    }

                    int count = 0;
                    foreach (string key in sourceFileDirectories.Keys)
                    {
                        MenuItem fpItem = new MenuItem();
                        string fpName = String.Empty;
                        // The key comes from Keys, so this lookup always finds a value.
                        sourceFileDirectories.TryGetValue(key, out fpName);
                        fpItem.Tag = fpName;
                        fpItem.Header = key;
                        fpItem.Background = System.Windows.Media.Brushes.White;
                        if (count == 0)
                        {
                            // Only the first entry uses the Open command, which relies on the
                            // window's bindings copied into the menu; the others open Explorer
                            // directly through menuItem_Click.
                            fpItem.Command = ApplicationCommands.Open;
                        }
                        else
                        {
                            fpItem.Click += new RoutedEventHandler(menuItem_Click);
                        }
                        openSourceFileItem.Items.Add(fpItem);
                        ++count;
                    }
                }
            }
            catch (Exception ex)
            {
                A.H.LogError("GetContextMenu", ex);
            }
            
            // This item is added even when no album is selected, in which case it has no entries
            // and no command.
            menu.Items.Add(openSourceFileItem);
            menu.Items.Add(new Separator());
            menu.Items.Add(browseForAlbumArtItem);

            menu.Items.Add(new Separator());
            menu.Items.Add(copyItem);
            menu.Items.Add(pasteItem);

            menu.Items.Add(new Separator());

            menu.Items.Add(undoItem);
            menu.Items.Add(redoItem);

            menu.Items.Add(new Separator());
            menu.Items.Add(deleteArtFromFilesItem);
            return menu;
        }

        private void menuItem_Click(object sender, RoutedEventArgs e)
        {
            OpenFileLocationOfSelectedOpenFileInContextMenu(sender);
        }

        /// <summary>
        /// Takes a custom context menu item, finds the source audio file destination
        /// and open's it's directory window
        /// </summary>
        /// <param name="lastSelectedContextMenuItem"></param>
        private static void OpenFileLocationOfSelectedOpenFileInContextMenu(object lastSelectedContextMenuItem)
        {
            try
            {
                MenuItem menuItem = lastSelectedContextMenuItem as MenuItem;

                // Explorer's /select switch opens the containing folder with the named file
                // highlighted. A MenuItem without a Tag, or a failed start, shows the error box
                // instead.
                string folderPath = @"/Select," + menuItem.Tag.ToString() + "";
                Process.Start("Explorer.exe", folderPath);

            }
            catch
            {
                MessageBoxWPF.Show(DralaRo.Properties.Resources.errWhileOpeningFilename, DralaRo.Properties.Resources.errOpeningFile, MessageBoxButtonsWPF.OK);
            }
        }

        /// <summary>
        /// Sets the searching status of the albums once a search has finished
        /// </summary>
        /// <param name="newAlbumCollection">List&lt;AlbumTrack&gt;</param>
        private static void CompleteWithoutResults(List<AlbumTrack> newAlbumCollection)
        {
            // Albums with no downloaded art and no exception become CompletedWithoutResults. Every
            // other album, including one whose search threw, is reset to Default after the
            // exception case is logged, so the Exception status does not survive this call.
            foreach (AlbumTrack newAlbum in newAlbumCollection)
            {
                //Set Status to Complete without results if no art was downloaded and nothing went wrong
                if (newAlbum.DownloadedAlbumArt.Count == 0 &&
                    newAlbum.SearchingStatus != SearchStatus.Exception)
                {
                    newAlbum.SearchingStatus = SearchStatus.CompletedWithoutResults;
                    continue;
                }

                if (newAlbum.SearchingStatus == SearchStatus.Exception)
                {
                    A.H.LogMessage("completed without results item " + newAlbum.Album);
                }
                newAlbum.SearchingStatus = SearchStatus.Default;
            }
        }

        private string DirectoryWithTrailingBackslash(string directory, string sourceFilename)
        {
            // The directory gets a backslash only when it ends in neither '/' nor '\\'; otherwise
            // it is returned unchanged.
            if (!directory.EndsWith("/"))
            {
                if (!directory.EndsWith("\\"))
                {
                    directory += "\\";
                }
            }
            return directory;
        }

        /// <summary>
        /// To facilitate managing the iTunes COM errors, we will wait at least so many
        /// milliseconds before doing anything with the iTunes Com Application.
        /// </summary>
        /// <param name="milliseconds"></param>
        private static void WaitUntilNextItunesTask(int milliseconds)
        {
            // Sleeps for whatever remains of 1010 ms after the given elapsed time: 400 gives a 610
            // ms sleep, 1008 gives 2 ms, and 1009 or more returns at once. A negative value sleeps
            // longer than 1010 ms.
            if(milliseconds < 1009)
            Thread.Sleep(1010 - milliseconds);
        }

        /// <summary>
        /// Saves the Album Artwork images to the Audio file Tags', by default to the current user's preferences,
        /// including the possible increase in tags' artwork images. 
        /// </summary>
        /// <param name="originalQueue">Queue&lt;AlbumTrack&gt;</param>
        /// <param name="isTestSaving">bool</param>
        private void SaveAlbumArtworkImageQueue(Queue<AlbumTrack> originalQueue, bool isTestSaving)
        {
            // queue is the caller's own queue, not a copy. The completion handler clears it, so
            // the caller's queue is empty once the worker finishes, whether it was cancelled or
            // not.
            Queue <AlbumTrack> queue = originalQueue;

            //Display a useful DEBUG message to the log if Debugging is enabled
            A.H.LogMessage("Saving Albums' Artwork: " + queue.Count.ToString());

            //Limit if in trial
            if (m_licenseVerificationObj.IsTrial &&
                m_licenseVerificationObj.IsTrialExpired())
            {
                // An expired trial stops before any counting or worker setup, so the progress UI
                // is left as it was.
                DisplayAddKeyFrameAsPages(false);
                return;
            }

            int progressItemsCurrent = 0;

            //Count total song items
            foreach (AlbumTrack album in queue)
            {
                // Progress is measured in tracks, not albums: three albums with 10, 12 and 8
                // tracks give a maximum of 30.
                progressItemsCurrent += album.Tracks.Count;
            }

            //Clear cancellation of all workers
            _backgroundCancelled = false;

            if (Settings.Default.UpdateModifiedITunesLibraryTracks)
            {
                
                textBlockProgress.Text = DralaRo.Properties.Resources.updatingITunesTracksTitle;
            }
            else
            {
                textBlockProgress.Text = DralaRo.Properties.Resources.gridTitleProgress + ": " + progressItemsCurrent.ToString();
            }


            //Excute the background worker
            //this removes the UI freeze that was occurring when saving many examples.

            _backgroundWorker = new BackgroundWorker();
            _backgroundWorker.WorkerReportsProgress = true;
            _backgroundWorker.WorkerSupportsCancellation = true;

            // Start progress bar
            progressBar1.Maximum = progressItemsCurrent;

#region Taskbar Icon Progress Code
            // Set the progress state and value on the taskbar button.
            if (Microsoft.WindowsAPICodePack.Taskbar.TaskbarManager.IsPlatformSupported)
            {
                // The taskbar button uses the same track total as the progress bar, so both share
                // one scale.
                Microsoft.WindowsAPICodePack.Taskbar.TaskbarManager.Instance.SetProgressState(Microsoft.WindowsAPICodePack.Taskbar.TaskbarProgressBarState.Normal);
                Microsoft.WindowsAPICodePack.Taskbar.TaskbarManager.Instance.SetProgressValue(0, progressItemsCurrent);
            }
#endregion

            // DoWork runs on a pool thread. ProgressChanged and RunWorkerCompleted run back on
            // this UI thread because the worker is started from it.
            _backgroundWorker.DoWork += delegate(object s, DoWorkEventArgs args)
            {
                //counter on queue item saved
                int counterOnTracksSaved = 0;

                // A false return from SaveAllSelectedAlbumArtToTrackFiles (expired trial or an
                // exception) ends the whole batch, while skipped or saved albums return true and
                // the loop goes on. The counter passed by reference keeps progress cumulative
                // across albums.
                foreach (AlbumTrack track in queue)
                {
                    //exit loop and freeze the background worker if the cancellation is true
                    if (_backgroundWorker.CancellationPending)
                    {
                        args.Cancel = true;
                        break;
                    }

                    //Count download images and break if no selected images
                    if (!SaveAllSelectedAlbumArtToTrackFiles(track, ref _backgroundWorker, ref counterOnTracksSaved))
                        break;
                }
            };

            _backgroundWorker.ProgressChanged += delegate(object s, ProgressChangedEventArgs args)
            {
                // ProgressPercentage carries the running track count from
                // SaveAllSelectedAlbumArtToTrackFiles, not a percent, which matches the
                // track-count maximum set above.
                progressBar1.Value = args.ProgressPercentage;

                //Taskbar Icon progress text
                if (Microsoft.WindowsAPICodePack.Taskbar.TaskbarManager.IsPlatformSupported)
                {
                    Microsoft.WindowsAPICodePack.Taskbar.TaskbarManager.Instance.SetProgressValue(args.ProgressPercentage, (int)progressBar1.Maximum);
                }
            };

            _backgroundWorker.RunWorkerCompleted += delegate(object s, RunWorkerCompletedEventArgs args)
            {
                if (!args.Cancelled)
                {
                    queue.Clear();
                }
                else
                {
                    queue.Clear();
                }
                this.ShowIdle();
            };

            // Run the worker
            _backgroundWorker.RunWorkerAsync();

            // Make the UI react to the progress
            stackPanelImageButtonsAlbumOptions.Visibility = Visibility.Hidden;

            // Disable other stuff
            btnSearchForAlbumArt.IsEnabled = false;
            // Everything from here on runs before any ProgressChanged or RunWorkerCompleted
            // handler. Those are posted back to this UI thread and only run after this method
            // returns, so resetting the bar to zero below cannot overwrite a reported value.
            btnSaveAlbumArtToFile.IsEnabled = false;
            btnCancel.IsEnabled = true;

            // Resetting
            progressBar1.Value = 0;

            stackPanelProgress.Visibility = Visibility.Visible;
            textBlockProgress.Visibility = Visibility.Visible;
            progressBar1.Visibility = Visibility.Visible;

            // Get key events while background workers are running
            Keyboard.Focus(btnCancel);
        }

        /// <summary>
        /// Creates the iTunes COM object when modified library tracks should be updated
        /// </summary>
        private void StartITunesLibraryCOMObject()
        {
            if (Settings.Default.UpdateModifiedITunesLibraryTracks)
            {
                // The COM object is created at most once. If creation fails it stays null, and
                // UpdateITunesLibraryTrack then returns early for the rest of the session.
                if (_itunesApp == null)
                {
                    try
                    {
                        _itunesApp = new iTunesLib.iTunesAppClass();
                    }
                    catch (Exception ex)
                    {
                        A.H.LogError("ERROR: iTunes had a problem during the COM object creation. So, I'm not going to update iTunes library tracks in this session.", ex);
                    }
                }
            }
        }

        /// <summary>
        /// For Pausing and Cancelling while searching or batch saving
        /// </summary>
        /// <param name="newAlbumRawImageQueue"></param>
        private void FindAlbumArtQueue(Queue<AlbumTrack> newAlbumRawImageQueue)
        {
            Queue<AlbumTrack> source = newAlbumRawImageQueue;
            _backgroundWorker = new BackgroundWorker();
            _backgroundWorker.WorkerReportsProgress = true;
            _backgroundWorker.WorkerSupportsCancellation = true;

            int itemsToDo = source.Count;
            int currentItem = 0;

            _backgroundWorker.DoWork += delegate(object sender, DoWorkEventArgs e)
            {
                foreach (AlbumTrack rawImageItem in source)
                {
                    // This loop checks the shared _backgroundCancelled flag, not the worker's
                    // CancellationPending.
                    if (!_backgroundCancelled)
                    {
                        currentItem++;
                    }
                    else
                    {
                        break;
                    }
                }
            };
            _backgroundWorker.ProgressChanged += delegate(object sender, ProgressChangedEventArgs e)
            {
                progressBar1.Value = e.ProgressPercentage;
            };
            _backgroundWorker.RunWorkerCompleted += delegate(object s, RunWorkerCompletedEventArgs e)
            {
                // Runs on the UI thread after the loop ends or breaks, and settles the status of
                // every album in the queue, including those the loop never reached.
                CompleteWithoutResults(source.ToList());
            };

            // Run the worker
            _backgroundWorker.RunWorkerAsync();

            // Make the UI react to the progress.
            stackPanelImageButtonsAlbumOptions.Visibility = Visibility.Hidden;

            // Disable other stuff.
            btnSearchForAlbumArt.IsEnabled = false;
            btnSaveAlbumArtToFile.IsEnabled = false;
            btnBrowseForAlbumArt.IsEnabled = false;
            btnCancel.IsEnabled = true;

            // Resetting
            progressBar1.Value = 0;

            stackPanelProgress.Visibility = Visibility.Visible;
            textBlockProgress.Visibility = Visibility.Visible;
            progressBar1.Visibility = Visibility.Visible;

            // Get key events while background workers are running
            Keyboard.Focus(btnCancel);
        }

        /// <summary>
        /// Updates the iTunes Library Track objects
        /// </summary>
        /// <param name="originalQueue">Queue&lt;AlbumTrack&gt;</param>
        private void UpdateiTunesLibraryTracks(Queue<AlbumTrack> originalQueue)
        {
            Queue<AlbumTrack> sourceAlbumQueue = originalQueue;

            _backgroundWorker = new BackgroundWorker();
            _backgroundWorker.WorkerReportsProgress = true;
            _backgroundWorker.WorkerSupportsCancellation = true;

            int albumsWithArtwork = 0;
            int progressCount = 0; //counter on queue item saved

            //Count the albums that contain artwork
            foreach (AlbumTrack album in sourceAlbumQueue)
            {
                // Albums with a null or empty Picture are left out of the maximum: five albums of
                // which two have no picture give 3.
                albumsWithArtwork += (album.Picture == null || album.Picture.Length == 0) ? 0 : 1;
            }

            // Set the maximum number of the progress bar.
            progressBar1.Maximum = albumsWithArtwork;

            // Set the progress state and value on the taskbar button.
            if (Microsoft.WindowsAPICodePack.Taskbar.TaskbarManager.IsPlatformSupported)
            {
                Microsoft.WindowsAPICodePack.Taskbar.TaskbarManager.Instance.SetProgressState(Microsoft.WindowsAPICodePack.Taskbar.TaskbarProgressBarState.Normal);
                Microsoft.WindowsAPICodePack.Taskbar.TaskbarManager.Instance.SetProgressValue(0, albumsWithArtwork);
            }

            if (Settings.Default.UpdateModifiedITunesLibraryTracks)
            {
                textBlockProgress.Text = DralaRo.Properties.Resources.updatingITunesTracksTitle;
            }
            else
            {
                textBlockProgress.Text = "Albums with artwork: " + albumsWithArtwork.ToString();
            }

            _backgroundWorker.DoWork += delegate(object s, DoWorkEventArgs args)
            {
                //Clear cancellation of all workers
                _backgroundCancelled = false;
                // Cancellation is checked before each album, so an album already being sent to
                // iTunes always finishes. Each album then adds one progress step.
                foreach (AlbumTrack track in sourceAlbumQueue)
                {
                    if (!_backgroundWorker.CancellationPending)
                    {
                        UpdateITunesLibraryTrack(track, true);
                        ++progressCount;
                        _backgroundWorker.ReportProgress(progressCount);
                    }
                    else
                    {
                        args.Cancel = true;
                        break;
                    }
                }
            };
            _backgroundWorker.ProgressChanged += delegate(object s, ProgressChangedEventArgs args)
            {
                progressBar1.Value = args.ProgressPercentage;
            };
            _backgroundWorker.RunWorkerCompleted += delegate(object s, RunWorkerCompletedEventArgs args)
            {
            };

            // Run the worker
            _backgroundWorker.RunWorkerAsync();

            // Make  the UI react to the progress
            stackPanelImageButtonsAlbumOptions.Visibility = Visibility.Hidden;

            // Disable other buttons and screens
            btnSearchForAlbumArt.IsEnabled = false;
            btnSaveAlbumArtToFile.IsEnabled = false;
            btnBrowseForAlbumArt.IsEnabled = false;
            btnCancel.IsEnabled = true;

            // Clear the progress bar
            progressBar1.Value = 0;

            // Show the progress bar UI
            stackPanelProgress.Visibility = Visibility.Visible;
            textBlockProgress.Visibility = Visibility.Visible;
            progressBar1.Visibility = Visibility.Visible;

            // Get key events while background workers are running
            Keyboard.Focus(btnCancel);
        }

        /// <summary>
        /// Writes the chosen downloaded artwork into every track of one album and returns whether
        /// the batch may continue. It returns false on an expired trial or any exception, and true
        /// otherwise, including when the album is skipped. An album is written only if it is
        /// selected to save, its selected index is not -1 and lies inside DownloadedAlbumArt, and
        /// that entry and its LocalImageURL are non-null.
        /// </summary>
        private bool SaveAllSelectedAlbumArtToTrackFiles(AlbumTrack saveArtTrackItem, ref BackgroundWorker localWorker, ref int progressCount)
        {
            try
            {
                //Limit if in trial
                if (m_licenseVerificationObj.IsTrial && 
                    m_licenseVerificationObj.IsTrialExpired())
                {
                    if (m_licenseVerificationObj.IsTrial &&
                        m_licenseVerificationObj.IsTrialExpired())
                    {
                        DisplayAddKeyFrameAsPages(false);
                    }
                    return false;
                }
                else if (saveArtTrackItem.IsSelectedToSave &&
                    saveArtTrackItem.ImageIndexSelectedToSave != -1 &&
                    saveArtTrackItem.DownloadedAlbumArt.Count > saveArtTrackItem.ImageIndexSelectedToSave &&
                    saveArtTrackItem.DownloadedAlbumArt[saveArtTrackItem.ImageIndexSelectedToSave] != null &&
                    saveArtTrackItem.DownloadedAlbumArt[saveArtTrackItem.ImageIndexSelectedToSave].LocalImageURL != null)
                {

                    //Check for commandlineOptions Property to not skip if it's only adding to files
                    if(_arguments == null || 
                        !_arguments.AlwaysAddFile)
                    if (saveArtTrackItem.Picture != null)
                    {
                        //Skip albums that already contain artwork if they should be excluded
                        if(saveArtTrackItem.Picture.Length > 807)
                                if (Settings.Default.IfSongAlreadyContainsArtwork == IfSongAlreadyContainsArtwork.Exclude)
                                {
                                    // The unbraced check on _arguments governs this whole block:
                                    // with AlwaysAddFile set, existing artwork never causes a
                                    // skip. Otherwise an album whose Picture is longer than 807
                                    // bytes is skipped under the Exclude setting, and true keeps
                                    // the batch going.
                                    return true;
                                }
                    }
                    


                    // OK, lets change this selected album track's artwork url saved by reference by changing the thumbnail url to full url
                    if (saveArtTrackItem.DownloadedAlbumArt[saveArtTrackItem.ImageIndexSelectedToSave].SearchSource == SearchSource.Amazon)
                    {
                        //Just for Amazon results which are either medium or small images, get their large images instead for every image of this album
                        string largeImageUrl = GetLargestImageURL(saveArtTrackItem, ImageSize.LargeImage);
                        
                        // The stored link is replaced only when a large-image URL was found;
                        // otherwise the selected result is kept as it is.
                        if (!String.IsNullOrEmpty(largeImageUrl))
                        {
                                SaveImageCacheFile(saveArtTrackItem, largeImageUrl);
                        }
                            
                    }

                    #region Check for ARTWORK Size and Rescale/Resize

                    // Check to see if the image needs to be resized before being tested to save or really saving
                    if (Settings.Default.ArtworkResizeEnabled)
                    {
                        // Dont scale up if smaller than the specified dimensions
                        if (Settings.Default.ArtworkResizeOnlyIfLarger)
                        {

                            // Check if width horizontal is set to a number value through if and if the image is larger than that value
                            if (Settings.Default.ArtworkResizeWidth.ToLower() != "auto")
                            {
                                // Width takes precedence: when it holds a number, height is never
                                // consulted. With a width setting of 500, an image 600 pixels wide
                                // is resized and one 400 wide is not. A setting that is neither
                                // auto nor a number makes Convert.ToInt32 throw; the outer handler
                                // logs it and the batch ends.
                                if (saveArtTrackItem.DownloadedAlbumArt[saveArtTrackItem.ImageIndexSelectedToSave].Width >
                                    Convert.ToInt32(Settings.Default.ArtworkResizeWidth)) ResizeImage(saveArtTrackItem);
                            }

                            // for vertical sizing
                            else if (Settings.Default.ArtworkResizeHeight.ToLower() != "auto")
                            {

                                // Check if height is set to a number value through if and if the image is larger than that value
                                if (saveArtTrackItem.DownloadedAlbumArt[saveArtTrackItem.ImageIndexSelectedToSave].Height >
                                    Convert.ToInt32(Settings.Default.ArtworkResizeHeight)) ResizeImage(saveArtTrackItem);
                            }

                            // Otherwise resize only if the image is larger than its resized version
                            else if (IsLargerThanResizedImage(saveArtTrackItem.DownloadedAlbumArt[saveArtTrackItem.ImageIndexSelectedToSave].LocalImageURL))
                            {
                                // Reached only when both width and height are set to auto.
                                ResizeImage(saveArtTrackItem);
                            }
                        }

                        // Always resize
                        else
                        {
                            ResizeImage(saveArtTrackItem);
                        }
                    }
                    #endregion


                    #region WRITE_TO_TAGS

                    // Save the tracks
                    foreach (AlbumTrack albumTrack in saveArtTrackItem.Tracks)
                    {
                        //switch what action you want to save the tag to the file by current setting
                        switch (Settings.Default.IfSongAlreadyContainsArtwork)
                        {
                            // Exclude writes the same way as Replace here, because albums whose
                            // existing artwork is to be excluded already returned above.
                            case IfSongAlreadyContainsArtwork.Replace:
                            case IfSongAlreadyContainsArtwork.Exclude:
                                SaveAlbumArtInFile(saveArtTrackItem, albumTrack);
                                SaveAlbumArtInFolder(saveArtTrackItem, albumTrack);
                                break;

                            case IfSongAlreadyContainsArtwork.Add:
                                AddAlbumArtInFile(saveArtTrackItem, albumTrack);
                                SaveAlbumArtInFolder(saveArtTrackItem, albumTrack);
                                break;

                            default:
                                SaveAlbumArtInFile(saveArtTrackItem, albumTrack);
                                SaveAlbumArtInFolder(saveArtTrackItem, albumTrack);
                                break;
                        }

                        // The count advances once per track whether or not that track saved.
                        // Success is judged afterwards from the tracks' Saved flags.
                        progressCount++;

                        localWorker.ReportProgress(progressCount);
                    }
                    #endregion
                    //now everything has been successful, and since the files' foreach all set the flag, we can release the
                    //album that it succesfully saved
                    saveArtTrackItem.Saved = true;
                    
                    //now if all the flags were not set (i.e. there wasn't an error so far)
                    //check!
                    foreach (AlbumTrack item in saveArtTrackItem.Tracks)
                    {
                        // The album counts as saved only if every track is; an album with no
                        // tracks stays Saved.
                        if (!item.Saved)
                        {
                            //set it to false to show the error icon
                            saveArtTrackItem.Saved = false;
                            break;
                        }
                    }


                    //if it did save, then make sure the tracks searched and saved get shown for the updated Picture they were set to, by checking the actual Original Picture bytes
                    if (saveArtTrackItem.Saved)
                    {
                        // The selected index returns to 0 and the downloaded list is emptied only
                        // after a full save, so a partly failed album keeps its choices. The trial
                        // counter rises once per album, not per track.
                        UpdateTracksDownloadedProperty(saveArtTrackItem);

                        //unset the image selected to save
                        saveArtTrackItem.ImageIndexSelectedToSave = 0;

                        //remove the downloaded picture
                        saveArtTrackItem.DownloadedAlbumArt.Clear();

                        //show the actual artwork for this album which is actually in the library now
                        FindAlbumArtInFile(saveArtTrackItem);
                        this.RefreshAlbumTrack(saveArtTrackItem);

                        //only want to update the amount saved once...
                        if (m_licenseVerificationObj.IsTrial)
                            m_licenseVerificationObj.TrialAmountSaved++;
                    }

                    //update the tracks in the iTunes library if necessary
                    UpdateITunesLibraryTrack(saveArtTrackItem, true);
                }
            }
            catch (Exception ex)
            {
                if (!String.IsNullOrEmpty(saveArtTrackItem.Filename))
                {
                    A.H.LogError("Error when trying to update the selected album:" + Environment.NewLine +
                    saveArtTrackItem.Filename, ex);
                }
                // Any failure ends the batch; the album's Filename is logged only when it is
                // present.
                return false;
            }

            return true;
        }



        
        /// <summary>
        /// Finds the tracks of the album in the iTunes library and updates them.
        /// </summary>
        /// <param name="albumTrack">AlbumTrack</param>
        /// <param name="mayDisplayUserWarn">bool</param>
        private void UpdateITunesLibraryTrack(AlbumTrack albumTrack, bool mayDisplayUserWarn)
        {
            using (PerformanceTester tester = new PerformanceTester("Updating iTunes Library Track for " + albumTrack.Tracks.Count.ToString() + " tracks"))
            {

                try
                {
                    //Don't do anything if the iTunes com interface is null or 
                    //if the setting to update tracks is disabled
                    if ((_itunesApp == null ||
                    (String.IsNullOrEmpty(albumTrack.AlbumOriginal) ||
                    !Settings.Default.UpdateModifiedITunesLibraryTracks)))
                    {
                        // Returns without touching iTunes when no COM object exists, when
                        // AlbumOriginal is null or empty, or when library updating is turned off.
                        // An empty AlbumOriginal therefore also skips the artist search, even if
                        // AlbumArtistOriginal is set.
                        return;
                    }

                    //Find the tracks in the iTunes ILibrary
                    albumTrack.ResetITunesUpdatedStatus();

                    //First Search by Album
                    if (!String.IsNullOrEmpty(albumTrack.AlbumOriginal))
                    {
                        iTunesLib.IITTrackCollection foundTracks = _itunesApp.LibraryPlaylist.Search(albumTrack.AlbumOriginal, iTunesLib.ITPlaylistSearchField.ITPlaylistSearchFieldAlbums);
                        FindITunesMusicFileInfo(albumTrack, foundTracks); 
                    }

                    //Then search by Album Artist
                    if (!String.IsNullOrEmpty(albumTrack.AlbumArtistOriginal))
                    {
                        //First check to see if these tracks were saved in the first search
                        bool searchByArtist = true;
                        // The artist search runs only when the album search marked no track other
                        // than an .mp4 one as updated; .mp4 tracks never block it.
                        foreach (AlbumTrack track in albumTrack.Tracks)
                        {
                            if (string.Equals(Path.GetExtension(track.Filename), ".mp4", StringComparison.OrdinalIgnoreCase))
                            {
                                continue;
                            }

                            if (track.IsITunesInfoUpdated)
                            {
                                searchByArtist = false;
                                break;
                            }
                        }

                        if (searchByArtist)
                        {
                            iTunesLib.IITTrackCollection foundTracks = _itunesApp.LibraryPlaylist.Search(albumTrack.AlbumArtistOriginal, iTunesLib.ITPlaylistSearchField.ITPlaylistSearchFieldArtists);
                            FindITunesMusicFileInfo(albumTrack, foundTracks);

                        }
                    }
                }
                catch (Exception ex)
                {
                    // Only the first failure retries. The retry passes false, so a second failure
                    // is just logged and recursion stops after one extra attempt; a failure to
                    // rebuild the COM object is caught by the inner handler below.
                    try
                    {
                        //The caller doesn't warn the user if we've seen this exception before            
                        if (mayDisplayUserWarn)
                        {
                            //Log the basic exception
                            A.H.LogError("The selected or currently saved Album Artwork cannot be saved now.\r\n\r\n\r\n", ex);

                            //attempt to reset the COM object
                            _itunesApp = null;
                            // _itunesApp is set to null before the new object is built, so if the
                            // constructor throws it stays null, and every later call returns at
                            // the early guard for the rest of the session.
                            _itunesApp = new iTunesLib.iTunesAppClass();

                            //And retry to update the track once more without warning again
                            this.UpdateITunesLibraryTrack(albumTrack, false);
                        }
                        else
                        {
                            A.H.LogError("The iTunes COM intrerface could not save this album info", ex);
                        }
                    }
                    catch (Exception resetEx)
                    {
                        A.H.LogError("The iTunes COM object could not be restarted", resetEx);
                    }
                }

                return;
            }
        }

    }
}
