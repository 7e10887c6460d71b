/*
 * Searches for album artwork and manages the results for the main window's album list. Button
 * handlers and queue helpers pick album tracks, reset their search state and hand them to
 * DownloadArtwork. DownloadArtwork runs each album on a BackgroundWorker through a stepwise
 * request sequence, advanced one step per run by GetInitialAmazonSearchRequest. Each step either
 * searches through StartSearchingForAlbumArt or builds a SearchResultsFacade that reads per-source
 * JSON cache files in the album folder or downloads fresh results, then writes those caches back.
 * Cached artwork is later restored from highlighted image files and the same cache files, and the
 * preferences dialog, window closing, activation panel and drag-over checks are handled here too.
 */
namespace DralaRo {
    using System;
    using System.Collections.Generic;
    using System.IO;
    using System.Linq;
    using System.ComponentModel;
    using System.Windows;
    using System.Windows.Controls;
    using System.Windows.Input;
    using NLog;
    using AmazonProductAdvtApi;
    using System.Windows.Media.Animation;
    using DralaRo.AlbumArtSources;
    using System.Windows.Media;
    using System.Windows.Shell;
    using System.Threading;
    using System.Runtime.InteropServices;
    using Microsoft.Win32;
    using System.Reflection;
    using Microsoft.WindowsAPICodePack.Taskbar;
    using Microsoft.WindowsAPICodePack.Shell;
    using System.Windows.Documents;
    using System.Windows.Controls.Primitives;
    using System.Windows.Media.Effects;
    using System.Media;
    using System.Windows.Threading;
    using System.Windows.Interop;
    using Newtonsoft.Json;

    public partial class Window1 : WindowBase {

        /// <summary>
        /// Loads the list of search results from disk.
        /// </summary>
        /// <param name="albumTrack"></param>
        private List<SearchResult> LoadSearchResultsFromDisk(AlbumTrack albumTrack, AdditionalSearchSources additionalsource) {
            // Starts as an empty list so every failure path still returns a usable, empty result
            // rather than null.
            List<SearchResult> searchResults = new List<SearchResult>();
            // The path depends on the album folder and the source name, so each source has its own
            // cache file per album.
            string fileName = GetAlbumTrackTempSearchResultPath(albumTrack, additionalsource);

            // A missing file also lands in the catch: File.Open with FileMode.Open throws, the
            // delete attempt has nothing to remove, the error goes to A.H.LogError, and the caller
            // gets an empty list.
            try {
                using (Stream stream = File.Open(fileName, FileMode.Open))
                using (StreamReader reader = new StreamReader(stream)) {
                    // JSON text of null deserializes to a null list, which the null-coalescing
                    // turns into an empty list, so callers can AddRange the result without a null
                    // check.
                    searchResults = JsonConvert.DeserializeObject<List<SearchResult>>(reader.ReadToEnd()) ?? new List<SearchResult>();
                }
            }
            catch (Exception ex) {
                // the cache file is corrupt, delete it!
                try { File.Delete(fileName); }
                catch { }

                A.H.LogError("LoadSearchResultsFromDisk", ex);
            }

            return searchResults;
        }

        /// <summary>
        /// Saves the current list of search results to disk as JSON.
        /// </summary>
        /// <param name="albumTrack"></param>
        private void SaveSearchResultsToDisk(List<SearchResult> searchResults, AlbumTrack albumTrack, AdditionalSearchSources additionalsource) {
            // Any failure, such as a missing album folder or a locked file, is caught and passed
            // to A.H.LogError, so the search loop carries on without that cache file.
            try {
                // FileMode.Create overwrites an existing cache, so each save replaces the previous
                // results for that source rather than appending to them.
                using (Stream stream = File.Open(GetAlbumTrackTempSearchResultPath(albumTrack, additionalsource), FileMode.Create))
                using (StreamWriter writer = new StreamWriter(stream)) {
                    // A null list is written as the JSON literal null, which
                    // LoadSearchResultsFromDisk reads back as an empty list.
                    writer.Write(JsonConvert.SerializeObject(searchResults));
                }
            }
            catch (Exception ex) {
                A.H.LogError("SaveSearchResultsToDisk", ex);
            }
        }

        /// <summary>
        /// Builds the album-folder path of a highlighted image from the configured base name, the
        /// image index, a dot, the Amazon locale for the current AmazonLocaleIndex and .jpg; for
        /// index 2 the name is the base name, 2, a dot, the locale, then .jpg. Because the locale
        /// is part of the name, changing the locale setting points lookups at different files.
        /// </summary>
        private string GetHighlightedArtworkDestinationFilePath(AlbumTrack albumTrack, int imageIndex) {
            return System.IO.Path.Combine(A.H.GetAlbumPath(albumTrack), Globals.Constants.HighlightedArtworkDestinationFileName + imageIndex.ToString() + "." + AmazonLocale.GetAmazonLocale(Properties.Settings.Default.AmazonLocaleIndex) + ".jpg");
        }

        /// <summary>
        /// Same layout as GetHighlightedArtworkDestinationFilePath but with the second base name
        /// constant, so the two sets of files for one index and locale do not collide.
        /// </summary>
        private string GetHighlightedArtworkDestinationFilePath2(AlbumTrack albumTrack, int imageIndex) {
            return System.IO.Path.Combine(A.H.GetAlbumPath(albumTrack), Globals.Constants.HighlightedArtworkDestinationFileName2 + imageIndex.ToString() + "." + AmazonLocale.GetAmazonLocale(Properties.Settings.Default.AmazonLocaleIndex) + ".jpg");
        }

        /// <summary>
        /// The enum name is used directly, so AdditionalSearchSources.YAHOO maps to
        /// cache-AS-YAHOO.dat inside the album folder, giving one file per source per album.
        /// </summary>
        private string GetAlbumTrackTempSearchResultPath(AlbumTrack albumTrack, AdditionalSearchSources additionalsource) {
            return System.IO.Path.Combine(A.H.GetAlbumPath(albumTrack), "cache-AS-" + additionalsource.ToString() + ".dat");
        }

        #region FindButtonClick
        /// <summary>
        /// Each call advances the album one step and returns the request for the step being left.
        /// Default gives the plain request and moves to MP3Downloads. MP3Downloads gives the
        /// MP3-downloads request and moves to RemovedDiacritics. RemovedDiacritics gives the
        /// stripped-diacritics request and moves to RemoveNonAlphanumeric. RemoveNonAlphanumeric
        /// gives the bare-bones request and moves to Completed.
        /// </summary>
        private AmazonProductAdvtApi.ItemSearchRequest GetInitialAmazonSearchRequest(AlbumTrack albumTrack)
        {
            // A fresh request is created on every call, so fields set for an earlier step do not
            // carry over into the next one.
            AmazonProductAdvtApi.ItemSearchRequest request = new AmazonProductAdvtApi.ItemSearchRequest();

            switch (albumTrack.FindingAlbumArtStatus)
            {
                case FindAlbumArtStatus.Default:
                    albumTrack.FindingAlbumArtStatus = FindAlbumArtStatus.MP3Downloads;
                    request = GetAmazonSearchRequest(albumTrack, request);
                    break;
                case FindAlbumArtStatus.MP3Downloads:
                    albumTrack.FindingAlbumArtStatus = FindAlbumArtStatus.RemovedDiacritics;
                    request = GetMp3DownloadsAmazonSearchRequest(albumTrack, request);
                    break;
                case FindAlbumArtStatus.RemovedDiacritics:
                    albumTrack.FindingAlbumArtStatus = FindAlbumArtStatus.RemoveNonAlphanumeric;
                    request = GetNoDiacriticsAmazonSearchRequest(albumTrack, request);
                    break;
                case FindAlbumArtStatus.RemoveNonAlphanumeric:
                    albumTrack.FindingAlbumArtStatus = FindAlbumArtStatus.Completed;
                    request = GetBareBonesSearchRequest(albumTrack, request);
                    break;
                // Completed and any other status leave the album unchanged and return the empty
                // request created above, so calls after the last step build no search terms.
                default:
                    break;
            }
            return request;
        }

        /// <summary>
        /// Artist is cleared and both artist and album go into Keywords instead, separated by one
        /// space when both are present. Only the album part passes through
        /// RemoveDoubleQuotesFromArtistAndAlbumForSearch.
        /// </summary>
        private AmazonProductAdvtApi.ItemSearchRequest GetMp3DownloadsAmazonSearchRequest(AlbumTrack albumTrack, AmazonProductAdvtApi.ItemSearchRequest request)
        {
            request.Artist = string.Empty;
            if (!string.IsNullOrEmpty(albumTrack.AlbumArtist))
            {
                request.Keywords = AddMp3DownloadsTermForSearch(albumTrack.AlbumArtist);
            }
            if (!string.IsNullOrEmpty(albumTrack.Album))
            {
                // The request arrives fresh from GetInitialAmazonSearchRequest, so Keywords holds
                // at most the artist here; the check avoids a leading space when there is no
                // artist, and += on an unset string simply yields the album text.
                if (!string.IsNullOrEmpty(request.Keywords))
                {
                    request.Keywords += " ";
                }
                request.Keywords += RemoveDoubleQuotesFromArtistAndAlbumForSearch(AddMp3DownloadsTermForSearch(albumTrack.Album));
            }
            return request;
        }
        /// <summary>
        /// Keeps artist and album in separate fields, each passed through A.H.StripDiacriticMarks;
        /// an empty value sets its field to an empty string.
        /// </summary>
        private AmazonProductAdvtApi.ItemSearchRequest GetNoDiacriticsAmazonSearchRequest(AlbumTrack albumTrack, AmazonProductAdvtApi.ItemSearchRequest request)
        {
            if (!string.IsNullOrEmpty(albumTrack.AlbumArtist))
            {
                request.Artist = A.H.StripDiacriticMarks(albumTrack.AlbumArtist);
            }
            else
            {
                request.Artist = string.Empty;
            }
            if (!string.IsNullOrEmpty(albumTrack.Album))
            {
                request.Keywords = RemoveDoubleQuotesFromArtistAndAlbumForSearch(A.H.StripDiacriticMarks(albumTrack.Album));
            }
            else
            {
                request.Keywords = string.Empty;
            }
            return request;
        }
        /// <summary>
        /// Applies the most reduction in the sequence: values go through A.H.StripDiacriticMarks
        /// and then ConvertDiacriticsReplacedRomanizedAccentedAndAlphaNumericCharsToSpaceForSearch,
        /// with the album also going through RemoveDoubleQuotesFromArtistAndAlbumForSearch in
        /// between. This request is built just before the album is marked Completed.
        /// </summary>
        private AmazonProductAdvtApi.ItemSearchRequest GetBareBonesSearchRequest(AlbumTrack albumTrack, AmazonProductAdvtApi.ItemSearchRequest request)
        {
            if (!string.IsNullOrEmpty(albumTrack.AlbumArtist))
            {
                request.Artist = ConvertDiacriticsReplacedRomanizedAccentedAndAlphaNumericCharsToSpaceForSearch(A.H.StripDiacriticMarks(albumTrack.AlbumArtist));
            }
            else
            {
                request.Artist = string.Empty;
            }
            if (!string.IsNullOrEmpty(albumTrack.Album))
            {
                request.Keywords = ConvertDiacriticsReplacedRomanizedAccentedAndAlphaNumericCharsToSpaceForSearch(RemoveDoubleQuotesFromArtistAndAlbumForSearch(A.H.StripDiacriticMarks(albumTrack.Album)));
            }
            else
            {
                request.Keywords = string.Empty;
            }
            return request;
        }
        /// <summary>
        /// Built for the step leaving Default. Artist and album both pass through
        /// AddMp3DownloadsTermForSearch and stay in separate fields, unlike the MP3-downloads step,
        /// which puts both into Keywords.
        /// </summary>
        private AmazonProductAdvtApi.ItemSearchRequest GetAmazonSearchRequest(AlbumTrack albumTrack, AmazonProductAdvtApi.ItemSearchRequest request)
        {
            if (!string.IsNullOrEmpty(albumTrack.AlbumArtist))
            {
                request.Artist = AddMp3DownloadsTermForSearch(albumTrack.AlbumArtist);
            }
            else
            {
                request.Artist = string.Empty;
            }
            if (!string.IsNullOrEmpty(albumTrack.Album))
            {
                request.Keywords = RemoveDoubleQuotesFromArtistAndAlbumForSearch(AddMp3DownloadsTermForSearch(albumTrack.Album));
            }
            else
            {
                request.Keywords = string.Empty;
            }
            return request;
        }

        private int DownloadSampleArtworkSearchResults(AlbumTrack albumTrack)
        {
            // The single album is wrapped in a one-element list for StartSearchingForAlbumArt, and its result
            // is passed back unchanged.
            List<AlbumTrack> albumTracks = new List<AlbumTrack>();
            albumTracks.Add(albumTrack);
            return StartSearchingForAlbumArt(albumTracks);
        }
        #endregion // FindButtonClick

        /// <summary>
        /// Walks up the visual tree from an element inside an item template, such as the source of
        /// a click, to its ListBoxItem and returns that container's index in imageListBox.
        /// </summary>
        public int GetListBoxItemIndex(DependencyObject depObj)
        {
            try
            {
                // If depObj has no ListBoxItem ancestor, GetParent eventually returns null and the
                // next call throws. The catch turns that into -1, which is also what
                // IndexFromContainer returns for a container not owned by imageListBox.
                while (!(depObj is ListBoxItem))
                    depObj = VisualTreeHelper.GetParent(depObj);

                return this.imageListBox.ItemContainerGenerator.IndexFromContainer(depObj);
            }
            catch { }

            return -1;
        }

        #region ConvertArrayToList
        /// <summary>
        /// Copies the array element by element into a new list in the same order. A zero-length
        /// array gives an empty list, but a null array returns null, so callers must check for
        /// null.
        /// </summary>
        public static List<T> ConvertArrayToList<T>(T[] myArray)
        {
            if (myArray == null)
                return null;

            List<T> newList = new List<T>();

            for (int i = 0; i < myArray.Length; i++)
            {
                newList.Add(myArray[i]);
            }

            return newList;
        }
        #endregion // ConvertArrayToList

        #region WindowEvents

        /// <summary>
        /// Settings are saved first so changes made during the session persist, then the
        /// application shuts down with exit code 0, and KillApplication.Commit is called last.
        /// </summary>
        private void Window_Closed(object sender, EventArgs e) {

            Properties.Settings.Default.Save();
            Application.Current.Shutdown(0);
            KillApplication.Commit();
        }
        #endregion // WindowEvents

        #region btnSearchForAlbumArt

        /// <summary>
        /// Finds artwork for the album tracks whose search terms have changed since the last search.
        /// </summary>
        private void btnSearchForAlbumArt_Click(object sender, RoutedEventArgs e) {

            DownloadArtwork(GetPreparedAlbumTracks(), SearchType.AdditionalSources, true);
            // Asks WPF to re-evaluate CanExecute on all commands, so command-bound buttons reflect
            // that a search has started.
            CommandManager.InvalidateRequerySuggested();
        }
        #endregion // btnSearchForAlbumArt

        #region btnSaveAlbumArtToFile

        private void btnSaveAlbumArtToFile_Click(object sender, RoutedEventArgs e) {

            // Only unsaved albums that have downloaded art and are selected to save are queued, in
            // list order.
            Queue<AlbumTrack> albumTracksPreparedToSave = GetPreparedAlbumTracksToSave();
            SaveAlbumArtworkImageQueue(albumTracksPreparedToSave, true);
            CommandManager.InvalidateRequerySuggested();
        }

        #endregion // btnSaveAlbumArtToFile

        #region PreferencesBtn
        private void btnOptions_Click(object sender, RoutedEventArgs e)
        {
            EditPreferences();
        }

        /// <summary>
        /// Captures the settings of interest before showing the modal Options dialog and compares
        /// them afterwards, reading the dialog's changes back from Properties.Settings.Default. On
        /// OK the changes are applied to the album list and saved. On cancel the settings are
        /// reloaded from their stored values, so unsaved edits are dropped, except for the zoom
        /// level.
        /// </summary>
        private void EditPreferences()
        {

            // See if the prefs Image Folder Settings or secondary search checkbox are later changed.
            bool oldSaveArtworkInFolderCheckbox = Properties.Settings.Default.SaveArtworkInFolderCheckbox;
            string oldSaveArtworkInFolderType = Properties.Settings.Default.SaveArtworkInFolderType;
            bool oldUseSecondarySearchSource = Properties.Settings.Default.UseSecondarySearchSource;

            // See if the prefs list box style is later changed.
            int oldListBoxStyleIndex = Properties.Settings.Default.ListBoxStyleIndex;

            // Compared after OK to decide whether the album list needs its sort order and filters
            // applied again.
            string oldAlbumSortOrder = Properties.Settings.Default.AlbumListSortedBy;

            // True only when the list exists and has at least one item; the flag is passed to the
            // Options constructor.
            bool albumListHasItems = false;
            if (imageListBox != null && imageListBox.Items != null && imageListBox.Items.Count > 0)
            {
                albumListHasItems = true;
            }
            else
            {
                albumListHasItems = false;
            }
            Options options = new Options(albumListHasItems);
            // Setting Owner keeps the dialog above this window and ties its lifetime to it.
            options.Owner = this;

            // ShowDialog returns a nullable bool, and only an explicit true counts as OK; closing
            // the dialog any other way takes the else branch.
            if (options.ShowDialog() == true)
            {

                // A changed list box style forces RefreshListBox(true) before the per-album loop.
                if (oldListBoxStyleIndex != Properties.Settings.Default.ListBoxStyleIndex)
                {
                    RefreshListBox(true);
                }

                // Go through all the album tracks to see if they need to be researched or saved.
                foreach (AlbumTrack albumTrack in imageListBox.Items)
                {
                    // Every album's downloaded art is cut to ten entries and re-sorted, whether or
                    // not any setting changed.
                    TrimAndSortDownloadedAlbumArt(albumTrack);
                    // if the SaveArtworkInFolderCheckbox was newly checked or the SaveArtworkInFolderType changed, reset all images that have been saved.
                    if ((!oldSaveArtworkInFolderCheckbox && Properties.Settings.Default.SaveArtworkInFolderCheckbox) || oldSaveArtworkInFolderType != Properties.Settings.Default.SaveArtworkInFolderType)
                    {
                        albumTrack.Saved = false;
                        // set each track to Saved=false in each album 
                        foreach (AlbumTrack track in albumTrack.Tracks)
                        {
                            track.Saved = false;
                        }
                    }
                    // Only switching the secondary source on marks albums for a new search;
                    // switching it off leaves the flag as it was. Flagged albums are picked up
                    // later by GetPreparedAlbumTracks when the search button is clicked.
                    if (oldUseSecondarySearchSource != Properties.Settings.Default.UseSecondarySearchSource)
                    {
                        if (Properties.Settings.Default.UseSecondarySearchSource)
                        {
                            albumTrack.SearchTermsChangedSinceLastSearch = true;
                        }
                    }
                }
                // store what to do with songs that already contain artwork
                if ((bool)options.rb_IfSongAlreadyContainsArtwork_Exclude.IsChecked)
                {
                    // The checks run in the order Exclude, Add, Replace, and the first checked
                    // button wins; if none is checked, the stored choice is left unchanged.
                    Properties.Settings.Default.IfSongAlreadyContainsArtwork = IfSongAlreadyContainsArtwork.Exclude;
                }
                else if ((bool)options.rb_IfSongAlreadyContainsArtwork_AddArtwork.IsChecked)
                {
                    Properties.Settings.Default.IfSongAlreadyContainsArtwork = IfSongAlreadyContainsArtwork.Add;
                }
                else if ((bool)options.rb_IfSongAlreadyContainsArtwork_ReplaceArtwork.IsChecked)
                {
                    Properties.Settings.Default.IfSongAlreadyContainsArtwork = IfSongAlreadyContainsArtwork.Replace;
                }

                // ApplicationVersion is set to the running assembly's version and FirstRun to
                // false before the save below, so both are written out with the other settings.
                if (options.RestoredDefaults)
                {
                    string installedVersion = Assembly.GetExecutingAssembly().GetName().Version.ToString();
                    Properties.Settings.Default.ApplicationVersion = installedVersion;
                    Properties.Settings.Default.FirstRun = false;
                }

                // Saving here, after the per-album changes and the artwork choice, persists
                // everything accepted in the dialog.
                Properties.Settings.Default.Save();

                // Clearing is wrapped so that a failure while emptying CurrentAlbums or updating
                // its counts is logged and the rest of the method still runs.
                if (options.ClearAlbumListChangedToExclude)
                {
                    try
                    {
                        CurrentAlbums.Clear();
                        CurrentAlbums.UpdateCounts();
                    }
                    catch (Exception ex)
                    {
                        A.H.LogError("EditPreferences ClearAlbumListChangedToExclude", ex);
                    }
                }

                // Sorting and filtering run last, after the list may already have been cleared
                // above.
                if (oldAlbumSortOrder != Properties.Settings.Default.AlbumListSortedBy)
                {
                    SetAlbumListSortOrderAndFilters();
                }

            }
            // the user cancelled the preferences window, so reload the saved settings.
            else
            {
                // The zoom level is read before Reload because Reload sets every setting back to
                // its last saved value; it is written back afterwards so cancelling keeps the
                // current zoom.
                double mainZoomLevel = Properties.Settings.Default.MainZoomLevel;
                Properties.Settings.Default.Reload();
                // RestoredDefaults is acted on even when the dialog is cancelled, after the
                // reload, but nothing in this branch saves the settings.
                if (options.RestoredDefaults)
                {
                    string installedVersion = Assembly.GetExecutingAssembly().GetName().Version.ToString();
                    Properties.Settings.Default.ApplicationVersion = installedVersion;
                    Properties.Settings.Default.FirstRun = false;
                }
                Properties.Settings.Default.MainZoomLevel = mainZoomLevel; // retain zoom size
            }

            // The zoom slider takes the stored zoom level again for both OK and cancel.
            uiZoomSlider.Value = Properties.Settings.Default.MainZoomLevel;
        }
        #endregion // PreferencesBtn

        #region SaveArtworkInFileSecondarySourcePreference
        private void TrimAndSortDownloadedAlbumArt(AlbumTrack album)
        {
            // Lists of ten or fewer images keep their length and are only re-sorted.
            if (album.DownloadedAlbumArt.Count > 10)
            {
                album.DownloadedAlbumArt.RemoveRange(10, album.DownloadedAlbumArt.Count - 10);
            }
            // The trim above happens before sorting, so the ten kept are the first ten in the
            // current order, not the ten largest. For example, with 12 images, positions 10 and 11
            // are dropped, and the rest are ordered by Source, then by pixel area from largest to
            // smallest. ToList assigns a new list, so anything still holding the old list
            // reference does not see the new order.
            album.DownloadedAlbumArt = album.DownloadedAlbumArt.OrderBy(i => i.SearchSource).ThenByDescending(i => i.Width * i.Height).ToList();
        }
        #endregion // SaveArtworkInFileSecondarySourcePreference

        #region GetPreparedSongs

        /// <summary>
        /// Albums keep their list order; each must be unsaved, have at least one downloaded image
        /// and be selected to save.
        /// </summary>
        private Queue<AlbumTrack> GetPreparedAlbumTracksToSave()
        {
            Queue<AlbumTrack> preparedAlbumTracks = new Queue<AlbumTrack>();

            foreach (AlbumTrack albumTrack in imageListBox.Items)
            {
                if (albumTrack.Saved)
                    continue;
                if (albumTrack.DownloadedAlbumArt.Count <= 0)
                    continue;
                if (albumTrack.IsSelectedToSave)
                    preparedAlbumTracks.Enqueue(albumTrack);
            }

            return preparedAlbumTracks;
        }

        /// <summary>
        /// Queues each non-null album whose tracks are all marked Saved. An album with no tracks
        /// counts as fully saved, because the inner loop never clears allTracksSaved.
        /// </summary>
        private Queue<AlbumTrack> GetPreparedAlbumTracksToSaveNoDownloadedImages()
        {
            Queue<AlbumTrack> preparedAlbumTracks = new Queue<AlbumTrack>();

            foreach (AlbumTrack albumTrack in imageListBox.Items)
            {
                if (albumTrack == null)
                    continue;

                bool allTracksSaved = true;

                foreach (AlbumTrack track in albumTrack.Tracks)
                {
                    if (!track.Saved)
                    {
                        allTracksSaved = false;
                        break;
                    }
                }

                if (allTracksSaved)
                    preparedAlbumTracks.Enqueue(albumTrack);
            }

            return preparedAlbumTracks;
        }

        /// <summary>
        /// Wraps one album in a one-element queue without resetting any of its status, unlike
        /// GetSelectedAlbumTracks.
        /// </summary>
        private Queue<AlbumTrack> GetPreparedAlbumTracksToSaveQueueFromAlbumTrack(AlbumTrack albumTrack)
        {
            Queue<AlbumTrack> preparedAlbumTracks = new Queue<AlbumTrack>();
            preparedAlbumTracks.Enqueue(albumTrack);
            return preparedAlbumTracks;
        }
        /// <summary>
        /// Queues only the songs marked searchTermsChangedSinceLastSearch to true.
        /// </summary>
        private Queue<AlbumTrack> GetPreparedAlbumTracks()
        {
            Queue<AlbumTrack> preparedAlbumTracks = new Queue<AlbumTrack>();
            foreach (AlbumTrack albumTrack in imageListBox.Items)
            {
                if (albumTrack.SearchTermsChangedSinceLastSearch)
                {
                    preparedAlbumTracks.Enqueue(albumTrack);
                }
            }
            // Resetting here means every queued album starts its request sequence from Default and
            // shows as Queued before the worker runs.
            AlbumTracksGetPreparedForProcessing(preparedAlbumTracks);
            return preparedAlbumTracks;
        }

        /// <summary>
        /// Takes every album in the list, not only selected ones, whose art list exists and is
        /// empty; an album with a null art list is skipped.
        /// </summary>
        private Queue<AlbumTrack> GetSelectedAlbumTracksWithNoArt()
        {
            Queue<AlbumTrack> preparedAlbumTracks = new Queue<AlbumTrack>();
            foreach (AlbumTrack albumTrack in imageListBox.Items)
            {
                if (albumTrack.DownloadedAlbumArt != null && albumTrack.DownloadedAlbumArt.Count == 0)
                {
                    preparedAlbumTracks.Enqueue(albumTrack);
                }
            }
            AlbumTracksGetPreparedForProcessing(preparedAlbumTracks);
            return preparedAlbumTracks;
        }

        /// <summary>
        /// This helper and GetAlbumTrackToSearch build the same queue: the one given album, reset
        /// to Default and Queued.
        /// </summary>
        private Queue<AlbumTrack> GetSelectedAlbumTracks(AlbumTrack selectedAlbumTrack)
        {
            Queue<AlbumTrack> preparedAlbumTracks = new Queue<AlbumTrack>();
            preparedAlbumTracks.Enqueue(selectedAlbumTrack);
            AlbumTracksGetPreparedForProcessing(preparedAlbumTracks);
            return preparedAlbumTracks;
        }

        private Queue<AlbumTrack> GetAlbumTrackToSearch(AlbumTrack selectedAlbumTrack)
        {
            Queue<AlbumTrack> preparedAlbumTrack = new Queue<AlbumTrack>();
            preparedAlbumTrack.Enqueue(selectedAlbumTrack);
            AlbumTracksGetPreparedForProcessing(preparedAlbumTrack);
            return preparedAlbumTrack;
        }

        /// <summary>
        /// Loops through queue and makes all the AlbumTrack.FindingAlbumArtStatus Default and all AlbumTrack.SearchingStatus Queued
        /// </summary>
        /// <param name="albumTrackQueue"></param>
        private void AlbumTracksGetPreparedForProcessing(Queue<AlbumTrack> albumTrackQueue)
        {
            // The reset is needed because GetInitialAmazonSearchRequest advances from the current
            // status; an album left at Completed would get an empty request and no store search.
            foreach (AlbumTrack albumTrack in albumTrackQueue)
            {
                albumTrack.FindingAlbumArtStatus = FindAlbumArtStatus.Default;
                albumTrack.SearchingStatus = SearchStatus.Queued;
            }
        }

        #endregion // GetPreparedSongs

        #region DownloadArtwork
        /// <summary>
        /// Searches each queued album on a BackgroundWorker held in _backgroundWorker, reporting
        /// progress after every album, and sets up the progress UI on the calling thread.
        /// CancelFindAlbumArtSearch stops the worker between albums.
        /// </summary>
        private void DownloadArtwork(Queue<AlbumTrack> albumTrackQueue, SearchType searchType, bool usePopups)
        {
            // The failure flags are cleared at the start of every run, so a failure in an earlier
            // run does not affect this one.
            AlbumArtSources.JunoRecords.SearchService.ResetWebRequestFailed();
            AlbumArtSources.Discogs.SearchService.ResetWebRequestFailed();
            // The count is taken once, before the worker runs, and is the denominator of every
            // progress message and taskbar value.
            int totalAlbumTracks = albumTrackQueue.Count;
            textBlockProgress.Text = Globals.Constants.BeginningSearch + totalAlbumTracks.ToString();
            // A new worker replaces _backgroundWorker on each run, so CancelFindAlbumArtSearch
            // only reaches the most recent one.
            _backgroundWorker = new BackgroundWorker();
            _backgroundWorker.WorkerReportsProgress = true;
            _backgroundWorker.WorkerSupportsCancellation = true;
            // The bar's maximum equals the album count, so each reported album count maps
            // one-to-one to bar units.
            progressBar1.Maximum = totalAlbumTracks;
            // The code pack taskbar progress is set only where the platform supports it; the WPF
            // _taskbarItem is updated later in ProgressChanged.
            if (TaskbarManager.IsPlatformSupported)
            {
                TaskbarManager.Instance.SetProgressState(TaskbarProgressBarState.Normal);
                TaskbarManager.Instance.SetProgressValue(0, totalAlbumTracks);
            }
            _backgroundWorker.DoWork += delegate (object sender, DoWorkEventArgs e) {
                BackgroundWorker worker = (BackgroundWorker)sender;
                // Reporting 0 first resets the bar and text before the first album starts.
                worker.ReportProgress(0);
                int albumsDone = 0;

                foreach (AlbumTrack albumTrack in albumTrackQueue) {
                    // Cancellation is checked only between albums, so the album being searched
                    // when CancelAsync is called runs to the end.
                    if (worker.CancellationPending == true)
                    {
                        e.Cancel = true;
                        return;
                    }

                    // The album is marked as searched with its current terms and its earlier
                    // results are cleared, so a further search does not add them again.
                    PrepareAlbumTrackForNewSearch(albumTrack);
                    // For an album reset by AlbumTracksGetPreparedForProcessing, the status moves
                    // from Default to MP3Downloads here, so the switch below takes the
                    // MP3Downloads case; an album already at MP3Downloads moves to
                    // RemovedDiacritics and gets the store search with the MP3-downloads request.
                    AmazonProductAdvtApi.ItemSearchRequest request = GetInitialAmazonSearchRequest(albumTrack);
                    albumTrack.SearchingStatus = SearchStatus.Searching;

                    // Invoke with Send priority blocks the worker until the UI thread has run this
                    // block, because imageListBox and textBlockProgress may only be touched on
                    // that thread.
                    this.Dispatcher.Invoke(DispatcherPriority.Send, new ThreadStart(() => {
                        // In edit mode, a selection turns editing off for every album, while no
                        // selection turns it on for every album.
                        if (imageListBox.IsInEditMode)
                        {
                            if (imageListBox.SelectedIndex != -1)
                            {
                                // don't give one album special treatment ,but mainly don't apply this rule for all albums
                                foreach (AlbumTrack album in imageListBox.Items)
                                {
                                    album.IsEditing = false;
                                }
                            }
                            else
                            {
                                foreach (AlbumTrack album in imageListBox.Items)
                                {
                                    album.IsEditing = true;
                                }
                            }
                            // Scrolling to the last item and then to the first leaves the list at
                            // its top.
                            imageListBox.ScrollIntoView(imageListBox.Items[imageListBox.Items.Count - 1]);
                            imageListBox.ScrollIntoView(imageListBox.Items[0]);
                        }
                        else
                        {
                            textBlockProgress.Visibility = Visibility.Hidden;
                        }
                    }));

                    // With priority secondary searching on, each secondary source's cache is read
                    // whenever that source's last-search time is non-zero, without the
                    // IsAcceptableSearchSource check used in the other branch.
                    if (Properties.Settings.Default.UseSecondarySearchSource == true && Properties.Settings.Default.UsePrioritySecondarySearchSource == true)
                    {
                        switch (albumTrack.FindingAlbumArtStatus)
                        {
                            case FindAlbumArtStatus.MP3Downloads:
                                DownloadSampleArtworkSearchResults(albumTrack);
                                break;

                            case FindAlbumArtStatus.Default:
                            case FindAlbumArtStatus.RemovedDiacritics:
                            case FindAlbumArtStatus.RemoveNonAlphanumeric:
                                // Throttling comes before each store search. The MP3Downloads step
                                // goes through StartSearchingForAlbumArt instead and is not throttled here.
                                ThrottleWebRequests(1000);

                                // The facade gets the request, the AKAMAI cache path and the
                                // locale index; the four cache checks below may fill its
                                // per-source result lists before any download.
                                AlbumArtSources.SearchResultsFacade searchResultsFacade = new AlbumArtSources.SearchResultsFacade(request, GetAlbumTrackTempSearchResultPath(albumTrack, AdditionalSearchSources.AKAMAI), Properties.Settings.Default.AmazonLocaleIndex);

                                // Any cache hit turns the download off and switches the request to
                                // the LargeSmall response group, so one non-zero timestamp is
                                // enough to skip DownloadSearchResults. For example, if only the
                                // Juno timestamp is non-zero, the Juno cache is loaded and nothing
                                // is downloaded.
                                bool downloadSearchResults = true;
                                // If one of the secondary search sources settings is enabled, that means do secondary searching for the first case of the album track.
                                // check the other's from the cache to avoid downloading the tempSearchResults.
                                if (albumTrack.MillisecondsSinceLastYahooSearch != 0)
                                {
                                    searchResultsFacade.YahooSearchResults = this.LoadSearchResultsFromDisk(albumTrack, AdditionalSearchSources.YAHOO);
                                    downloadSearchResults = false;
                                    request.ResponseGroup = AlbumArtSources.SearchResultsFacade.ResponseGroupLargeSmall;
                                }
                                if (albumTrack.MillisecondsSinceLastJunoSearch != 0)
                                {
                                    searchResultsFacade.JunoSearchResults = this.LoadSearchResultsFromDisk(albumTrack, AdditionalSearchSources.JUNO);
                                    downloadSearchResults = false;
                                    request.ResponseGroup = AlbumArtSources.SearchResultsFacade.ResponseGroupLargeSmall;
                                }
                                if (albumTrack.MillisecondsSinceLastAAESearch != 0)
                                {
                                    searchResultsFacade.AAESearchResults = this.LoadSearchResultsFromDisk(albumTrack, AdditionalSearchSources.AAE);
                                    downloadSearchResults = false;
                                    request.ResponseGroup = AlbumArtSources.SearchResultsFacade.ResponseGroupLargeSmall;
                                }
                                if (albumTrack.MillisecondsSinceLastGISSearch != 0)
                                {
                                    searchResultsFacade.GISSearchResults = this.LoadSearchResultsFromDisk(albumTrack, AdditionalSearchSources.GIS);
                                    downloadSearchResults = false;
                                    request.ResponseGroup = AlbumArtSources.SearchResultsFacade.ResponseGroupLargeSmall;
                                }

                                if (downloadSearchResults)
                                {
                                    searchResultsFacade.DownloadSearchResults();
                                }

                                // Nothing is added to the album and no cache is written when
                                // CurrentAmazonSearchResults is null.
                                if (searchResultsFacade.CurrentAmazonSearchResults != null)
                                {
                                    AddImagesToAlbumTrack(albumTrack, searchResultsFacade);

                                    // The same OtherSearchResults list is written to the Juno,
                                    // Yahoo, AAE and GIS cache files, and the merged secondary
                                    // results go to the AKAMAI file; each write replaces the
                                    // previous file.
                                    SaveSearchResultsToDisk(searchResultsFacade.OtherSearchResults, albumTrack, AdditionalSearchSources.JUNO);
                                    SaveSearchResultsToDisk(searchResultsFacade.OtherSearchResults, albumTrack, AdditionalSearchSources.YAHOO);
                                    SaveSearchResultsToDisk(searchResultsFacade.OtherSearchResults, albumTrack, AdditionalSearchSources.AAE);
                                    SaveSearchResultsToDisk(searchResultsFacade.OtherSearchResults, albumTrack, AdditionalSearchSources.GIS);
                                    SaveSearchResultsToDisk(searchResultsFacade.MergeSecondarySearchSourcesForCaching(), albumTrack, AdditionalSearchSources.AKAMAI);
                                }
                                break;
                        }
                    }
                    else
                    {
                        // Same flow as the priority branch, except that each secondary cache is
                        // read only when IsAcceptableSearchSource allows that source.
                        switch (albumTrack.FindingAlbumArtStatus)
                        {
                            case FindAlbumArtStatus.MP3Downloads:
                                DownloadSampleArtworkSearchResults(albumTrack);
                                break;

                            case FindAlbumArtStatus.Default:
                            case FindAlbumArtStatus.RemovedDiacritics:
                            case FindAlbumArtStatus.RemoveNonAlphanumeric:
                                // Throttled with the same argument as the priority branch, before
                                // the facade is built.
                                ThrottleWebRequests(1000);

                                AlbumArtSources.SearchResultsFacade searchResultsFacade = new AlbumArtSources.SearchResultsFacade(request, GetAlbumTrackTempSearchResultPath(albumTrack, AdditionalSearchSources.AKAMAI), Properties.Settings.Default.AmazonLocaleIndex);

                                bool downloadSearchResults = true;
                                // If one of the secondary search sources settings is enabled, that means do secondary searching for the first case of the album track.
                                // check the other's from the cache to avoid downloading the tempSearchResults.

                                if (IsAcceptableSearchSource(AdditionalSearchSources.YAHOO) && albumTrack.MillisecondsSinceLastYahooSearch != 0)
                                {
                                    searchResultsFacade.YahooSearchResults = this.LoadSearchResultsFromDisk(albumTrack, AdditionalSearchSources.YAHOO);
                                    downloadSearchResults = false;
                                    request.ResponseGroup = AlbumArtSources.SearchResultsFacade.ResponseGroupLargeSmall;
                                }
                                if (IsAcceptableSearchSource(AdditionalSearchSources.JUNO) && albumTrack.MillisecondsSinceLastJunoSearch != 0)
                                {
                                    searchResultsFacade.JunoSearchResults = this.LoadSearchResultsFromDisk(albumTrack, AdditionalSearchSources.JUNO);
                                    downloadSearchResults = false;
                                    request.ResponseGroup = AlbumArtSources.SearchResultsFacade.ResponseGroupLargeSmall;
                                }
                                if (IsAcceptableSearchSource(AdditionalSearchSources.AAE) && albumTrack.MillisecondsSinceLastAAESearch != 0)
                                {
                                    searchResultsFacade.AAESearchResults = this.LoadSearchResultsFromDisk(albumTrack, AdditionalSearchSources.AAE);
                                    downloadSearchResults = false;
                                    request.ResponseGroup = AlbumArtSources.SearchResultsFacade.ResponseGroupLargeSmall;
                                }
                                if (IsAcceptableSearchSource(AdditionalSearchSources.GIS) && albumTrack.MillisecondsSinceLastGISSearch != 0)
                                {
                                    searchResultsFacade.GISSearchResults = this.LoadSearchResultsFromDisk(albumTrack, AdditionalSearchSources.GIS);
                                    downloadSearchResults = false;
                                    request.ResponseGroup = AlbumArtSources.SearchResultsFacade.ResponseGroupLargeSmall;
                                }

                                if (downloadSearchResults)
                                {
                                    searchResultsFacade.DownloadSearchResults();
                                }

                                if (searchResultsFacade.CurrentAmazonSearchResults != null)
                                {
                                    AddImagesToAlbumTrack(albumTrack, searchResultsFacade);

                                    SaveSearchResultsToDisk(searchResultsFacade.OtherSearchResults, albumTrack, AdditionalSearchSources.JUNO);
                                    SaveSearchResultsToDisk(searchResultsFacade.OtherSearchResults, albumTrack, AdditionalSearchSources.YAHOO);
                                    SaveSearchResultsToDisk(searchResultsFacade.OtherSearchResults, albumTrack, AdditionalSearchSources.AAE);
                                    SaveSearchResultsToDisk(searchResultsFacade.OtherSearchResults, albumTrack, AdditionalSearchSources.GIS);
                                    SaveSearchResultsToDisk(searchResultsFacade.MergeSecondarySearchSourcesForCaching(), albumTrack, AdditionalSearchSources.AKAMAI);
                                }
                                break;
                        }
                    }
                    // Pre-increment reports the count after this album, so the last report equals
                    // the queue size; an album whose status matched no case still counts.
                    worker.ReportProgress(++albumsDone);
                }
            };
            _backgroundWorker.ProgressChanged += (s, e) => {
                this.Dispatcher.Invoke(DispatcherPriority.Send, new ThreadStart(() => {
                    // The progress value is an album count rather than a percentage, because the
                    // worker reports albumsDone.
                    int albumsSearched = e.ProgressPercentage;
                    progressBar1.Value = e.ProgressPercentage;
                    // The message prefix depends first on whether searchSelectedAlbumTracksQueue
                    // has items, then on the search type. For example, the third of twelve albums
                    // in an additional-sources run shows FindingAdditionalAlbumArt followed by 3
                    // of 12.
                    if(searchSelectedAlbumTracksQueue.Count > 0)
                    {
                        textBlockProgress.Text = Globals.Constants.ReloadingImages + albumsSearched + " of " + totalAlbumTracks;
                    }
                    else if (searchType == SearchType.AdditionalSources)
                    {
                        textBlockProgress.Text = Globals.Constants.FindingAdditionalAlbumArt + albumsSearched + " of " + totalAlbumTracks;
                    }
                    else
                    {
                        textBlockProgress.Text = Globals.Constants.FindingAlbumArt + albumsSearched + " of " + totalAlbumTracks;
                    }
                    if (TaskbarManager.IsPlatformSupported)
                    {
                        TaskbarManager.Instance.SetProgressValue(albumsSearched, totalAlbumTracks);
                        // The WPF taskbar item takes a fraction, so 3 of 12 becomes 0.25, while
                        // the code pack call takes the raw value and maximum.
                        _taskbarItem.ProgressValue = (double)albumsSearched / totalAlbumTracks;
                    }
                        // This flash, the list refresh and the total progress display run on every
                        // progress report, including the initial 0, whether or not the taskbar is
                        // supported.
                        if (!Properties.Settings.Default.DisableFlashInTaskbarWhenSearchIsCompleted)
                        {
                            WindowInteropHelper interopHelper = new WindowInteropHelper(this);
                            FlashWindow(interopHelper.Handle, true);
                        }
                        RefreshListBox(true);
                        DisplayTotalSearchProgress(albumsSearched, totalAlbumTracks);
                        RefreshTheListView();
                }));
            };
            _backgroundWorker.RunWorkerCompleted += (s, e) => {
                // An exception thrown in DoWork arrives here as e.Error and is shown in a message
                // box; the cleanup below still runs.
                if (e.Error != null)
                {
                    this.Dispatcher.Invoke(DispatcherPriority.Send, new ThreadStart(() => {
                        MessageBox.Show(this, e.Error.Message, Globals.Constants.MessageBoxError, MessageBoxButton.OK, MessageBoxImage.Exclamation);
                    }));
                }
                // Zero-length .thb files are deleted from each direct subfolder of the temp
                // folder, looking at no more than the first 21 files each folder returns.
                System.IO.DirectoryInfo di = new DirectoryInfo(A.H.TempFolderPath());
                foreach (DirectoryInfo songFolder in di.GetDirectories())
                {
                    foreach (string file in System.IO.Directory.GetFiles(songFolder.FullName, "*.thb").Take(21))
                    {
                        if (new System.IO.FileInfo(file).Length == 0)
                        {
                            File.Delete(file);
                        }
                    }
                }
                // The final UI reset runs on the dispatcher: commands are re-queried, the idle
                // state is shown, and the list is refreshed.
                this.Dispatcher.Invoke(DispatcherPriority.Send, new ThreadStart(() =>
                {
                    // if the search nav didn't use its own buttons to search, update the search nav to the current status
                    CommandManager.InvalidateRequerySuggested();
                    this.ShowIdle();
                    if (imageListBox.Items.Count > 0 && imageListBox.SelectedIndex == -1)
                    {
                        // With items present and nothing selected, the first album is selected and
                        // scrolled into view.
                        imageListBox.SelectedIndex = 0;
                        imageListBox.ScrollIntoView(imageListBox.SelectedItem);
                    }
                    RefreshListBox(true);
                    
                    // Moves the progress bar back to starting location after a moment.
                    System.Threading.Timer timer = null;
                    // One-shot timer: an infinite period means it fires once after 1600 ms. The
                    // callback disposes the timer through the captured variable. It must marshal
                    // to the dispatcher because progressBar1 belongs to the UI thread.
                    timer = new System.Threading.Timer((obj) =>
                    {
                        this.Dispatcher.Invoke(new Action(() =>
                        {
                            progressBar1.Value = 0;
                            progressBar1.Visibility = Visibility.Hidden;
                        }));
                        timer.Dispose();
                    },
                    null, 1600, System.Threading.Timeout.Infinite);

                    // The first-image helper is shown at the end of every run for as long as this
                    // setting stays true.
                    if (Properties.Settings.Default.DisplayHelpMessageOnFirstImageFound)
                    {
                        this.ShowFirstImageFoundHelper();
                    }
                }));

            };
            // The controls below are updated on this thread after RunWorkerAsync returns, and the
            // worker's dispatcher calls wait until this method has finished.
            _backgroundWorker.RunWorkerAsync();
            stackPanelImageButtonsAlbumOptions.Visibility = Visibility.Hidden;
            btnSearchForAlbumArt.IsEnabled = false;
            btnCancel.IsEnabled = true;
            progressBar1.Value = 0;
            progressBar1.Visibility = Visibility.Visible;
            textBlockProgress.Visibility = Visibility.Visible;
            stackPanelProgress.Visibility = Visibility.Visible;
            // Cancel gets keyboard focus so the run can be stopped straight away from the
            // keyboard.
            Keyboard.Focus(btnCancel);
        }
        #endregion // DownloadArtwork

        /// <summary>
        /// Downloads the artwork without a UI.
        /// </summary>
        /// <param name="albumTrackQueue">Album track queue.</param>
        /// <param name="searchType">Search type.</param>
        /// <param name="usePopups">If set to <c>true</c> use popups.</param>
        private void DownloadArtworkWithNoUI(Queue<AlbumTrack> albumTrackQueue, SearchType searchType, bool usePopups)
        {
            // Runs the same per-album request steps on its own BackgroundWorker without progress,
            // cancellation or UI updates, without throttling, and without clearing earlier results
            // through PrepareAlbumTrackForNewSearch.
            BackgroundWorker downloadArtworkWithNoUIBackgroundWorker = new BackgroundWorker()
            {
                WorkerReportsProgress = false,
                WorkerSupportsCancellation = false
            };

            downloadArtworkWithNoUIBackgroundWorker.DoWork += delegate (object sender, DoWorkEventArgs e)
            {
                foreach (AlbumTrack albumTrack in albumTrackQueue)
                {

                    // Each album advances one step per run, as in DownloadArtwork, so an album
                    // reset to Default goes to the MP3Downloads case.
                    AmazonProductAdvtApi.ItemSearchRequest request = GetInitialAmazonSearchRequest(albumTrack);
                    albumTrack.SearchingStatus = SearchStatus.Searching;

                    if (Properties.Settings.Default.UseSecondarySearchSource && Properties.Settings.Default.UsePrioritySecondarySearchSource)
                    {
                        switch (albumTrack.FindingAlbumArtStatus)
                        {
                            case FindAlbumArtStatus.MP3Downloads:
                                DownloadSampleArtworkSearchResults(albumTrack);
                                break;

                            case FindAlbumArtStatus.Default:
                            case FindAlbumArtStatus.RemovedDiacritics:
                            case FindAlbumArtStatus.RemoveNonAlphanumeric:

                                AlbumArtSources.SearchResultsFacade searchResultsFacade = new AlbumArtSources.SearchResultsFacade(request, GetAlbumTrackTempSearchResultPath(albumTrack, AdditionalSearchSources.AKAMAI), Properties.Settings.Default.AmazonLocaleIndex);

                                bool downloadSearchResults = true;
                                // If one of the secondary search sources settings is enabled, that means do secondary searching for the first case of the album track.
                                // check the other's from the cache to avoid downloading the tempSearchResults.
                                if (albumTrack.MillisecondsSinceLastYahooSearch != 0)
                                {
                                    searchResultsFacade.YahooSearchResults = this.LoadSearchResultsFromDisk(albumTrack, AdditionalSearchSources.YAHOO);
                                    downloadSearchResults = false;
                                    request.ResponseGroup = AlbumArtSources.SearchResultsFacade.ResponseGroupLargeSmall;
                                }
                                if (albumTrack.MillisecondsSinceLastJunoSearch != 0)
                                {
                                    searchResultsFacade.JunoSearchResults = this.LoadSearchResultsFromDisk(albumTrack, AdditionalSearchSources.JUNO);
                                    downloadSearchResults = false;
                                    request.ResponseGroup = AlbumArtSources.SearchResultsFacade.ResponseGroupLargeSmall;
                                }
                                if (albumTrack.MillisecondsSinceLastAAESearch != 0)
                                {
                                    searchResultsFacade.AAESearchResults = this.LoadSearchResultsFromDisk(albumTrack, AdditionalSearchSources.AAE);
                                    downloadSearchResults = false;
                                    request.ResponseGroup = AlbumArtSources.SearchResultsFacade.ResponseGroupLargeSmall;
                                }
                                if (albumTrack.MillisecondsSinceLastGISSearch != 0)
                                {
                                    searchResultsFacade.GISSearchResults = this.LoadSearchResultsFromDisk(albumTrack, AdditionalSearchSources.GIS);
                                    downloadSearchResults = false;
                                    request.ResponseGroup = AlbumArtSources.SearchResultsFacade.ResponseGroupLargeSmall;
                                }

                                // if using one of the secondary search source settings and that FindAlbumArtStatus was already searched, skip this FindAlbumArtStatus
                                if (Properties.Settings.Default.UseSecondarySearchSource)
                                {
                                    // continue moves on to the next album, skipping the download,
                                    // image adding and cache writes, when a cache was loaded and
                                    // the album's overall last-search time is non-zero.
                                    if (request.ResponseGroup == AlbumArtSources.SearchResultsFacade.ResponseGroupLargeSmall && albumTrack.MillisecondsSinceLastSearch != 0)
                                    {
                                        continue;
                                    }
                                }

                                if (downloadSearchResults)
                                {
                                    searchResultsFacade.DownloadSearchResults();
                                }

                                if (searchResultsFacade.CurrentAmazonSearchResults != null)
                                {
                                    AddImagesToAlbumTrack(albumTrack, searchResultsFacade);

                                    SaveSearchResultsToDisk(searchResultsFacade.OtherSearchResults, albumTrack, AdditionalSearchSources.JUNO);
                                    SaveSearchResultsToDisk(searchResultsFacade.OtherSearchResults, albumTrack, AdditionalSearchSources.YAHOO);
                                    SaveSearchResultsToDisk(searchResultsFacade.OtherSearchResults, albumTrack, AdditionalSearchSources.AAE);
                                    SaveSearchResultsToDisk(searchResultsFacade.OtherSearchResults, albumTrack, AdditionalSearchSources.GIS);
                                    SaveSearchResultsToDisk(searchResultsFacade.MergeSecondarySearchSourcesForCaching(), albumTrack, AdditionalSearchSources.AKAMAI);
                                }
                                break;
                        }
                    }
                    else
                    {
                        switch (albumTrack.FindingAlbumArtStatus)
                        {
                            case FindAlbumArtStatus.MP3Downloads:
                                DownloadSampleArtworkSearchResults(albumTrack);
                                break;

                            case FindAlbumArtStatus.Default:
                            case FindAlbumArtStatus.RemovedDiacritics:
                            case FindAlbumArtStatus.RemoveNonAlphanumeric:

                                AlbumArtSources.SearchResultsFacade searchResultsFacade = new AlbumArtSources.SearchResultsFacade(request, GetAlbumTrackTempSearchResultPath(albumTrack, AdditionalSearchSources.AKAMAI), Properties.Settings.Default.AmazonLocaleIndex);

                                bool downloadSearchResults = true;
                                // If one of the secondary search sources settings is enabled, that means do secondary searching for the first case of the album track.
                                // check the other's from the cache to avoid downloading the tempSearchResults.
                                if (IsAcceptableSearchSource(AdditionalSearchSources.YAHOO) && albumTrack.MillisecondsSinceLastYahooSearch != 0)
                                {
                                    searchResultsFacade.YahooSearchResults = this.LoadSearchResultsFromDisk(albumTrack, AdditionalSearchSources.YAHOO);
                                    downloadSearchResults = false;
                                    request.ResponseGroup = AlbumArtSources.SearchResultsFacade.ResponseGroupLargeSmall;
                                }
                                if (IsAcceptableSearchSource(AdditionalSearchSources.JUNO) && albumTrack.MillisecondsSinceLastJunoSearch != 0)
                                {
                                    searchResultsFacade.JunoSearchResults = this.LoadSearchResultsFromDisk(albumTrack, AdditionalSearchSources.JUNO);
                                    downloadSearchResults = false;
                                    request.ResponseGroup = AlbumArtSources.SearchResultsFacade.ResponseGroupLargeSmall;
                                }
                                if (IsAcceptableSearchSource(AdditionalSearchSources.AAE) && albumTrack.MillisecondsSinceLastAAESearch != 0)
                                {
                                    searchResultsFacade.AAESearchResults = this.LoadSearchResultsFromDisk(albumTrack, AdditionalSearchSources.AAE);
                                    downloadSearchResults = false;
                                    request.ResponseGroup = AlbumArtSources.SearchResultsFacade.ResponseGroupLargeSmall;
                                }
                                if (IsAcceptableSearchSource(AdditionalSearchSources.GIS) && albumTrack.MillisecondsSinceLastGISSearch != 0)
                                {
                                    searchResultsFacade.GISSearchResults = this.LoadSearchResultsFromDisk(albumTrack, AdditionalSearchSources.GIS);
                                    downloadSearchResults = false;
                                    request.ResponseGroup = AlbumArtSources.SearchResultsFacade.ResponseGroupLargeSmall;
                                }

                                // if using one of the secondary search source settings and that FindAlbumArtStatus was already searched, skip this FindAlbumArtStatus
                                if (IsAcceptableSearchSource(AdditionalSearchSources.YAHOO) || IsAcceptableSearchSource(AdditionalSearchSources.JUNO) || IsAcceptableSearchSource(AdditionalSearchSources.AAE) || IsAcceptableSearchSource(AdditionalSearchSources.GIS))
                                {
                                    // Same skip rule, but it applies only when at least one
                                    // secondary source passes IsAcceptableSearchSource.
                                    if (request.ResponseGroup == AlbumArtSources.SearchResultsFacade.ResponseGroupLargeSmall && albumTrack.MillisecondsSinceLastSearch != 0)
                                    {
                                        continue;
                                    }
                                }

                                if (downloadSearchResults)
                                {
                                    searchResultsFacade.DownloadSearchResults();
                                }

                                if (searchResultsFacade.CurrentAmazonSearchResults != null)
                                {
                                    AddImagesToAlbumTrack(albumTrack, searchResultsFacade);

                                    SaveSearchResultsToDisk(searchResultsFacade.OtherSearchResults, albumTrack, AdditionalSearchSources.JUNO);
                                    SaveSearchResultsToDisk(searchResultsFacade.OtherSearchResults, albumTrack, AdditionalSearchSources.YAHOO);
                                    SaveSearchResultsToDisk(searchResultsFacade.OtherSearchResults, albumTrack, AdditionalSearchSources.AAE);
                                    SaveSearchResultsToDisk(searchResultsFacade.OtherSearchResults, albumTrack, AdditionalSearchSources.GIS);
                                    SaveSearchResultsToDisk(searchResultsFacade.MergeSecondarySearchSourcesForCaching(), albumTrack, AdditionalSearchSources.AKAMAI);
                                }
                                break;
                        }
                    }
                }
            };
            // The worker is started and the method returns at once; no completion handler is
            // attached.
            downloadArtworkWithNoUIBackgroundWorker.RunWorkerAsync();
        }

        /// <summary>
        /// Resets an album track so it can be searched again with its current artist and album.
        /// </summary>
        private void PrepareAlbumTrackForNewSearch(AlbumTrack albumTrack)
        {
            // Recording the current terms as the last searched ones ties the new results to them.
            albumTrack.LastSearchedAlbum = albumTrack.Album;
            albumTrack.LastSearchedAlbumArtist = albumTrack.AlbumArtist;
            albumTrack.Saved = false;
            // Clearing before TrimAndSortDownloadedAlbumArt makes that call assign a new empty
            // list, so anything still holding the old list reference keeps the cleared one.
            albumTrack.DownloadedAlbumArt.Clear();
            TrimAndSortDownloadedAlbumArt(albumTrack);
            // The selected-to-save index returns to 0, the first image once new results arrive.
            albumTrack.ImageIndexSelectedToSave = 0;
        }

        #region Change Saved Status
        /// <summary>
        /// Marks the album as not saved. Saved means the file has been saved as.
        /// </summary>
        /// <param name="specifiedAlbum"></param>
        private void ChangeSavedStatusForAllAlbumTracks(AlbumTrack specifiedAlbum)
        {
            // Only this album's own flag changes; the Saved flags of its Tracks are left as they
            // are.
            specifiedAlbum.Saved = false;
        }
        #endregion // Change Saved Status

        private void CancelFindAlbumArtSearch()
        {
            // Cancellation is requested only when a worker exists, is running and accepts it; its
            // loop notices at the next album boundary and sets e.Cancel.
            if (_backgroundWorker != null && _backgroundWorker.IsBusy && _backgroundWorker.WorkerSupportsCancellation)
            {
                _backgroundWorker.CancelAsync();
            }
        }

        #region CachedArtwork
        /// <summary>
        /// Loads the artwork cached on disk for an album track. Album tracks without any artwork are added to the given list.
        /// </summary>
        private void LoadCachedArtwork(List<AlbumTrack> albumTracksWithNoArtwork, AlbumTrack albumTrack)
        {
            // The search stops at the first index from 0 to 9 that has a highlighted file. Images
            // are then loaded from that index up to index 2 only, each from its own highlighted
            // file and cached image set.
            for (int i = 0; i < 10; i++)
            {
                if (File.Exists(GetHighlightedArtworkDestinationFilePath(albumTrack, i)))
                {
                    // For example, if the first highlighted file is at index 1, images 1 and 2 are
                    // tried; if it is at index 5, the inner loop does not run and no image is
                    // added.
                    for (int imageIndex = i; imageIndex < 3; imageIndex++)
                    {
                        if (File.Exists(GetHighlightedArtworkDestinationFilePath(albumTrack, imageIndex)))
                        {
                            // An image is added only when both the highlighted file and a
                            // retrievable image set exist for that index.
                            AmazonProductAdvtApi.ImageSet imageSet = RetrieveAWSImageSet(albumTrack, imageIndex);
                            string filePath = GetHighlightedArtworkDestinationFilePath(albumTrack, imageIndex);
                            if (imageSet != null)
                            {
                                AddImageSetToAlbumTrack(albumTrack, imageIndex, imageSet, filePath);
                            }
                        }
                    }
                    break;
                }
            }

            // An album with nothing restored is handed back through the caller's list, and its
            // cache files are not read.
            if (albumTrack.DownloadedAlbumArt.Count == 0)
            {
                albumTracksWithNoArtwork.Add(albumTrack);
                return;
            }

            // Cached results from AAE, GIS and Juno are joined in that order and sorted during the
            // merge; the Yahoo and AKAMAI caches are not read here.
            List<SearchResult> searchResults = new List<SearchResult>();
            if (File.Exists(GetAlbumTrackTempSearchResultPath(albumTrack, AdditionalSearchSources.AAE)))
            {
                searchResults.AddRange(LoadSearchResultsFromDisk(albumTrack, AdditionalSearchSources.AAE));
            }
            if (File.Exists(GetAlbumTrackTempSearchResultPath(albumTrack, AdditionalSearchSources.GIS)))
            {
                searchResults.AddRange(LoadSearchResultsFromDisk(albumTrack, AdditionalSearchSources.GIS));
            }
            if (File.Exists(GetAlbumTrackTempSearchResultPath(albumTrack, AdditionalSearchSources.JUNO)))
            {
                searchResults.AddRange(LoadSearchResultsFromDisk(albumTrack, AdditionalSearchSources.JUNO));
            }
            // The merge runs only for albums that already have restored art, because it compares
            // results against DownloadedAlbumArt by index.
            MergeCachedSearchResultsIntoAlbumTrack(albumTrack, searchResults);
            albumTrack.SearchingStatus = SearchStatus.Default;
        }

        /// <summary>
        /// Sorts the caller's list in place with SearchResult's own ordering, then adds only
        /// results whose extension passes IsImageFile, numbering them one after another. For
        /// results ordered jpg, txt, png, the jpg gets index 0 and the png index 1; the txt is
        /// skipped and takes no index.
        /// </summary>
        private void AddSearchResultsToAlbumTrack(AlbumTrack albumTrack, List<SearchResult> searchResults)
        {
            if (searchResults != null && searchResults.Count > 0)
            {
                searchResults.Sort();
                int imageIndex = 0;
                for (int i = 0; i < searchResults.Count; i++)
                {
                    SearchResult searchResult = searchResults[i];
                    if (IsImageFile(Globals.Constants.FileExtensionPrefix + searchResult.FileExtension))
                    {
                        CreateAlbumArtObjectAndFileFromSearchResultAndAddToIndividualTrack(albumTrack, searchResult, imageIndex, true);
                        imageIndex++;
                    }
                }
            }
        }

        /// <summary>
        /// Works like AddSearchResultsToAlbumTrack, but compares exact artist matches with the
        /// existing art at the same index before choosing where to add them.
        /// </summary>
        private void MergeCachedSearchResultsIntoAlbumTrack(AlbumTrack albumTrack, List<SearchResult> searchResults)
        {
            if (searchResults != null && searchResults.Count > 0)
            {
                searchResults.Sort();
                int imageIndex = 0;
                for (int i = 0; i < searchResults.Count; i++)
                {
                    SearchResult searchResult = searchResults[i];
                    if (IsImageFile(Globals.Constants.FileExtensionPrefix + searchResult.FileExtension))
                    {
                        // An exact artist match wider than the existing image at imageIndex is
                        // added at that index with true; otherwise, including when no image exists
                        // at that index, it is added at 0 with false, and imageIndex advances
                        // either way. With one existing image 300 wide, a 500-wide match at index
                        // 0 goes in at 0 with true, while a 200-wide match goes in at 0 with
                        // false.
                        if (searchResult.ArtistExactMatch)
                        {
                            if (albumTrack.DownloadedAlbumArt.Count > imageIndex && searchResult.ImageWidth > albumTrack.DownloadedAlbumArt[imageIndex].Width)
                            {
                                CreateAlbumArtObjectAndFileFromSearchResultAndAddToIndividualTrack(albumTrack, searchResult, imageIndex, true);
                            }
                            else
                            {
                                CreateAlbumArtObjectAndFileFromSearchResultAndAddToIndividualTrack(albumTrack, searchResult, 0, false);
                            }
                            imageIndex++;
                        }
                        else
                        {
                            // Results without an exact artist match are added at imageIndex with
                            // true, with no width check.
                            CreateAlbumArtObjectAndFileFromSearchResultAndAddToIndividualTrack(albumTrack, searchResult, imageIndex, true);
                            imageIndex++;
                        }
                    }
                }
            }
        }
        #endregion // CachedArtwork

        #region WarningButtonClick
        private void btnBuyNow_Click(object sender, RoutedEventArgs e) {

            // Visibility has only three values, so this runs only when the button is Visible; any
            // exception from launching the URL is swallowed.
            if (btnBuyNow.Visibility != Visibility.Collapsed && btnBuyNow.Visibility != Visibility.Hidden) {
                try {
                    A.H.LaunchFileOrURLThreaded(Globals.Constants.BuyNowUrl);
                }
                catch (Exception) { }
            }
        }
        #endregion // WarningButtonClick

        #region btnActivate_Click
        private void btnActivate_Click(object sender, RoutedEventArgs e) {

            // Clicks on a hidden or collapsed button are ignored.
            if (btnActivate.Visibility == Visibility.Collapsed || btnActivate.Visibility == Visibility.Hidden) {
                return;
            }

            ElementDoubleAnimation durationAnimation = new ElementDoubleAnimation();
            // The duration is parsed from a TimeSpan string constant; acceleration and
            // deceleration ratios of 0.33 each speed up over the first third, hold steady in the
            // middle and slow down over the last third.
            durationAnimation.Duration = new Duration(TimeSpan.Parse(Globals.Constants.AnimationDurationStringOf0point2Seconds));
            durationAnimation.AccelerationRatio = 0.33;
            durationAnimation.DecelerationRatio = 0.33;
            durationAnimation.TargetElement = gridInfoAndOptions;

            // if not expanded, expand it, else collapse it.
            if (gridInfoAndOptions.Height != 115) {
                stackPanelExpanded.Visibility = Visibility.Visible;
                durationAnimation.To = 115;
            }
            else {
                stackPanelExpanded.Visibility = Visibility.Collapsed;
                durationAnimation.To = 35;
            }

            // focus to the textbox when then animation finishes
            durationAnimation.Completed += this.btnActivateAnimation_Completed;

            // BeginAnimation replaces any running height animation on the grid with this one,
            // starting from the current animated value.
            gridInfoAndOptions.BeginAnimation(FrameworkElement.HeightProperty, durationAnimation);
        }

        /// <summary>
        /// Focuses the activation text box once the panel animation has completed.
        /// </summary>
        private void btnActivateAnimation_Completed(object sender, EventArgs e) {

            // The Completed sender is the animation's Clock, whose Timeline is the animation
            // object itself, so the cast recovers its target element.
            ElementDoubleAnimation durAnim = (sender as Clock).Timeline as ElementDoubleAnimation;

            if (durAnim != null) {
                // Focus moves to the receipt text box after both expanding and collapsing, as long
                // as the animation targeted gridInfoAndOptions.
                if (durAnim.TargetElement != null && durAnim.TargetElement == gridInfoAndOptions) {
                    bool focusedToPassword = textBoxOrderEmailReceipt.Focus();
                }
            }
        }
        #endregion // btnActivate_Click

        #region EachItem_Drag
        private void viewBoxEachItem_PreviewDragOver(object sender, DragEventArgs e)
        {

            // Accepts a drag as a copy only when the first dropped path exists as a file and its
            // extension passes IsImageFile; any further paths are ignored.
            try
            {
                // GetData returns null when no file list is present, which the check below
                // handles; a payload that is not a string array throws in the cast, and the
                // exception is swallowed.
                string[] drags = (string[])e.Data.GetData(DataFormats.FileDrop);
                if (drags != null && drags.Length != 0)
                {
                    if (System.IO.File.Exists(drags[0]) && IsImageFile(Path.GetExtension(drags[0])))
                    {
                        e.Effects = DragDropEffects.Copy;
                        e.Handled = true;
                        return;
                    }
                }
                e.Effects = DragDropEffects.None;
            }
            catch { }
            // Handled is set on every path, including after an exception, when Effects keeps
            // whatever value it already had.
            e.Handled = true;
        }
        #endregion // EachItem_Drag
    }
}
