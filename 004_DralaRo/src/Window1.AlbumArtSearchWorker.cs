/*
 * Drives the album-art search queue for the window. AlbumArtSearchDoWork drains the queue,
 * searching the additional sources one album at a time. AlbumArtSearchCompleted takes the worker's
 * completion result: it resets albums left waiting after a cancel, finishes every listed album,
 * restores the progress and button UI, and reports how many albums got art.
 * AlbumArtSearchWorkCompleted only empties the queue.
 */
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;
using System.Collections;
using System.Windows.Input;
using System.Windows.Automation.Peers;
using System.Windows.Automation.Provider;
using TagLib;
using Microsoft.WindowsAPICodePack.Taskbar;

namespace DralaRo
{
    /// <summary>
    /// Interaction logic for Window1.xaml
    /// </summary>
    public partial class Window1 : WindowBase
    {
        /// <summary>
        /// Albums whose DownloadedAlbumArt is non-empty are counted. With zero found no message is
        /// shown; for example, 1 gives the singular text and 3 the plural.
        /// </summary>
        private void AlbumArtSearchCompleted(Queue<AlbumTrack> searchQueue, RunWorkerCompletedEventArgs e)
        {
            if (TaskbarManager.IsPlatformSupported)
                TaskbarManager.Instance.SetProgressState(TaskbarProgressBarState.NoProgress);

            int albumsWithArtwork = 0;

            //---reset the albums that were still waiting or searching when the search was cancelled
            if (e.Cancelled)
            {
                foreach (AlbumTrack track in searchQueue)
                {
                    if (track.SearchingStatus == SearchStatus.Queued || track.SearchingStatus == SearchStatus.Searching)
                        track.SearchingStatus = SearchStatus.Default;
                }
            }

            foreach (AlbumTrack album in imageListBox.Items)
            {
                // Every album shown in the list goes through CompleteWithoutResults here, whether
                // or not it was in the queue.
                CompleteWithoutResults(new List<AlbumTrack> { album });

                if (album.DownloadedAlbumArt.Count > 0)
                    albumsWithArtwork++;
            }

            searchQueue.Clear();
            searchQueue.TrimExcess();

            btnSearchForAlbumArt.IsEnabled = true;
            btnCancel.IsEnabled = false;
            progressBar1.Value = 0d;
            progressBar1.IsIndeterminate = false;
            progressBar1.Visibility = Visibility.Collapsed;
            textBlockProgress.Visibility = Visibility.Collapsed;
            textBlockProgress.Text = string.Empty;
            gridImages.Visibility = Visibility.Visible;
            stackPanelProgress.Visibility = Visibility.Collapsed;

            if (albumsWithArtwork == 1)
                FadeInAndOutInformationTextBlock(string.Format("Album art found for {0} album.", albumsWithArtwork));
            else if (albumsWithArtwork > 1)
                FadeInAndOutInformationTextBlock(string.Format("Album art found for {0} albums.", albumsWithArtwork));

            // Makes WPF re-check command CanExecute now that the buttons and queue have changed.
            CommandManager.InvalidateRequerySuggested();
        }

        private void AlbumArtSearchDoWork(Queue<AlbumTrack> searchQueue, SearchType searchType, bool autoSelectArt)
        {
            List<AlbumTrack> albumsToSearch = new List<AlbumTrack>();

            while (searchQueue.Count > 0)
            {
                AlbumTrack album = searchQueue.Dequeue();

                if (searchType == SearchType.AdditionalSources)
                {
                    PrepareAlbumTrackForNewSearch(album);
                    albumsToSearch.Add(album);

                    // The batch list is cleared after each call, so it always holds one album at
                    // this point. For example, a queue of three albums leads to three separate
                    // searches.
                    if (albumsToSearch.Count == 1 || searchQueue.Count == 0)
                    {
                        BrowseForAlbumArt(albumsToSearch, autoSelectArt, AdditionalSearchType.FromGlobeButton);
                        Window1.ShowAdditionalSearchResults(albumsToSearch);
                        albumsToSearch.Clear();
                    }
                }
                else
                {
                    // Shown once for each dequeued album, so a queue of three gives three
                    // messages.
                    MessageBoxWPF.Show("This search type is not available.", "Search", MessageBoxButtonsWPF.OK, MessageBoxIconWPF.Information);
                }
            }
        }

        private void AlbumArtSearchWorkCompleted(Queue<AlbumTrack> searchQueue)
        {
            searchQueue.Clear();
            searchQueue.TrimExcess();
            CommandManager.InvalidateRequerySuggested();
        }
    }
}
