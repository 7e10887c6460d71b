/*
 * Holds scanned music tracks grouped into albums, and the list controls that show them. AddTrack
 * takes a TagLib file, can reject tracks that already embed pictures, wraps the file in an
 * AlbumTrack, and then does one of two things. It appends the track to a matching album entry, or
 * it makes the track a new entry whose own Tracks list starts with itself. Adding never touches
 * the album, file or cover totals; UpdateCounts recomputes them and raises them through the
 * class's own PropertyChanged event. Collection-change notifications are sent to each subscriber
 * on that subscriber's dispatcher. AlbumListBox toggles an item's check box on Space and clears
 * the selection on right-clicks that miss every item, and AmazonLocale maps a locale number to a
 * web-service endpoint.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Collections.Specialized;
using System.ComponentModel;
using System.IO;
using System.Threading;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Threading;
using TagLib;

namespace DralaRo
{
    #region AlbumList (derived from ObservableCollection<AlbumTrack>)
    public class AlbumList : ObservableCollection<AlbumTrack>, INotifyPropertyChanged
    {
        /// <summary>
        /// Stays null until Path or Directory is set, so reading Path before then fails on
        /// FullName.
        /// </summary>
        DirectoryInfo _directory = null;
        int _numberOfFilesInDirectory = 0;
        int _numberOfAlbums = 0;
        int _numberOfFilesAdded = 0;
        /// <summary>
        /// The two cover counters are only rebuilt by UpdateCounts, and they are not reset by
        /// ClearItems.
        /// </summary>
        int _albumsWithoutCovers = 0;
        int _albumsWithCovers = 0;
        List<string> _selectedDirectories;
        Visibility _loadingStatus;

        public AlbumList()
            : base()
        { }

        public List<string> SelectedDirectories
        {
            get
            {
                return _selectedDirectories;
            }
            set
            {
                _selectedDirectories = value;
                NotifyPropertyChanged("SelectedDirectories");
            }
        }

        public string Path
        {
            get { return _directory.FullName; }
            set
            {
                _directory = new DirectoryInfo(value);
                NotifyPropertyChanged("Path");
            }
        }

        public DirectoryInfo Directory
        {
            get
            {
                return _directory;
            }
            set
            {
                _directory = value;
                NotifyPropertyChanged("Directory");
            }
        }

        public int NumberOfFilesInDirectory
        {
            get
            {
                return _numberOfFilesInDirectory;
            }
            set
            {
                _numberOfFilesInDirectory = value;
                NotifyPropertyChanged("NumberOfFilesInDirectory");
            }
        }

        public int NumberOfAlbums
        {
            get
            {
                return _numberOfAlbums;
            }
            set
            {
                _numberOfAlbums = value;
                NotifyPropertyChanged("NumberOfAlbums");
            }
        }

        public int NumberOfFilesAdded
        {
            get
            {
                return _numberOfFilesAdded;
            }
            set
            {
                _numberOfFilesAdded = value;
                NotifyPropertyChanged("NumberOfFilesAdded");
            }
        }

        public int AlbumsWithoutCovers
        {
            get
            {
                return _albumsWithoutCovers;
            }
            set
            {
                _albumsWithoutCovers = value;
                NotifyPropertyChanged("AlbumsWithoutCovers");
            }
        }

        public int AlbumsWithCovers
        {
            get
            {
                return _albumsWithCovers;
            }
            set
            {
                _albumsWithCovers = value;
                NotifyPropertyChanged("AlbumsWithCovers");
            }
        }

        public Visibility LoadingStatus
        {
            get
            {
                return _loadingStatus;
            }
            set
            {
                _loadingStatus = value;
                NotifyPropertyChanged("LoadingStatus");
            }
        }

        /// <summary>
        /// Returns true only when the track ended up in some album's Tracks list. Data that is not
        /// a TagLib.File returns false. Tracks with embedded pictures are skipped only when the
        /// setting is Exclude and the ignore flag is false. For example, Exclude with the ignore
        /// flag true adds every track.
        /// </summary>
        public bool AddTrack(object data, IfSongAlreadyContainsArtwork ifSongAlreadyContainsArtwork, bool ignoreIfSongAlreadyContainsArtworkSetting)
        {
            bool itemAdded = false;
            TagLib.File file = data as TagLib.File;

            if (file != null)
            {
                //---Ignore trakcs with pictures
                if (((ifSongAlreadyContainsArtwork == IfSongAlreadyContainsArtwork.Exclude) && !ignoreIfSongAlreadyContainsArtworkSetting))
                {
                    //---Add track if it has no embedded artwork
                    if (file.Tag.Pictures.Length == 0)
                        itemAdded = AddAlbumTrack(itemAdded, file);
                }
                else
                    itemAdded = AddAlbumTrack(itemAdded, file); //---Add track regardless of whether or not it contains embedded artwork
            }

            return itemAdded;
        }

        /// <summary>
        /// A track whose Album tag is null or empty is logged and left out, and itemAdded is
        /// returned as it was passed in.
        /// </summary>
        private bool AddAlbumTrack(bool itemAdded, TagLib.File file)
        {
            AlbumTrack albumTrack = new AlbumTrack(file);

            //---if album tag(s) exist, then add track
            if (!string.IsNullOrEmpty(albumTrack.Album))
            {
                itemAdded = Add(itemAdded, albumTrack);
            }
            else
                A.H.LogMessage(albumTrack.Filename + " has no album name (please run \"fix album info\" first).");

            return itemAdded;
        }

        /// <summary>
        /// Collection entries double as album headers: each entry is the first AlbumTrack of its
        /// album, and its Tracks list holds that album's members. For a match the track is
        /// appended, unless a track with the same Filename is already listed, in which case the
        /// scan stops. With no match at all, the track becomes a new entry.
        /// </summary>
        private bool Add(bool itemAdded, AlbumTrack albumTrack)
        {
            bool added = false;
            bool duplicateFound = false;

            foreach (AlbumTrack at in Items)
            {
                // The break sits at the top of the loop, so it takes effect on the entry after the
                // one where the duplicate was found.
                if (duplicateFound) //---make sure track is added in it's correct album (not by tag, but by directory path) and with only ONE instance (no duplicates!)
                    break;

                //---loop only through tracks in relation to album artist, album and directory path
                if (!(at.Album.ToLower() == albumTrack.Album.ToLower()))
                    continue;

                // These are nested ifs, so an entry is skipped only when both album artist and
                // directory differ. For example, the same album under a different artist in the
                // same folder still counts as one album.
                if (!(at.AlbumArtist.ToLower() == albumTrack.AlbumArtist.ToLower()))
                    if (!(at.Directory.ToLower() == albumTrack.Directory.ToLower())) continue;

                // Set for any matching entry, even one that already holds the file, so a duplicate
                // never creates a new entry below.
                added = true;

                //---check to see if the track has already been added to the same album (by checking the directory it belongs to)
                bool alreadyInAlbum = false;
                foreach (AlbumTrack track in at.Tracks)
                    if (track.Filename == albumTrack.Filename)
                    {
                        alreadyInAlbum = true;
                        break;
                    }

                //---if the track has not been added previously then add it to the album
                if (!alreadyInAlbum)
                {
                    // An album takes the first picture offered while it has none. Pictures of
                    // length 807 or less are not taken, and any exception here is swallowed so the
                    // track is still added.
                    try
                    {
                        //---copy artwork if required
                        if (at.Picture == null)
                            if (albumTrack.Picture != null)
                                if (albumTrack.Picture.Length > 807) //---ingore low quality Pictures
                                    at.Picture = albumTrack.Picture;
                    }
                    catch { }

                    // This per-entry counter is kept by hand here; UpdateCounts uses Tracks.Count
                    // instead.
                    at.NumberOfTracks++;

                    //---the picture has been handled, don't need it anymore. Clear image to keep memory leaks in check...
                    albumTrack.Picture = null;
                    at.Tracks.Add(albumTrack);


                    itemAdded = true;
                    // Uses continue rather than break, so scanning goes on and later entries that
                    // also match are examined too.
                    continue;
                }//end if

                duplicateFound = true;
            }//end foreach

            if (!added)
            {
                albumTrack.NumberOfTracks++;

                // This Add is the collection's own single-argument Add, which appends. That makes
                // this[Count-1] the new entry, which then lists itself as its first track.
                Add(albumTrack);
                this[Count-1].Tracks.Add(albumTrack);
                
                itemAdded = true;
            }

            return itemAdded;
        }

        /// <summary>
        /// Clear() ends up here, so the file and album totals drop to zero along with the items.
        /// </summary>
        protected override void ClearItems()
        {
            NumberOfFilesAdded = 0;
            NumberOfAlbums = 0;

            base.ClearItems();
        }

        /// <summary>
        /// NumberOfAlbums is the entry count and NumberOfFilesAdded sums every entry's
        /// Tracks.Count. An entry counts as covered only if its picture is non-empty and
        /// IsQualityImage accepts it. For example, albums of 10 and 5 tracks, one with an accepted
        /// cover, give 2 albums, 15 files, 1 with and 1 without.
        /// </summary>
        public void UpdateCounts()
        {
            try
            {
                NumberOfAlbums = this.Count;

                //---update file counts etc
                int numberOfFiles = 0;
                // Reset before the loop because the increments below go through the setters, each
                // raising PropertyChanged.
                AlbumsWithCovers = 0;
                AlbumsWithoutCovers = 0;

                foreach (AlbumTrack at in this)
                {
                    if (at.Picture == null || at.Picture.Length == 0 || !at.IsQualityImage())
                        AlbumsWithoutCovers++;
                    else
                        AlbumsWithCovers++;

                    //---get total number of files
                    numberOfFiles = numberOfFiles + at.Tracks.Count;
                }

                NumberOfFilesAdded = numberOfFiles;

                // Clearing an empty list still raises a Reset change and zeroes the totals through
                // ClearItems.
                if (this.Count == 0) Clear(); //---there are no albums remaining after Fix Compilation album choices are made..
            }
            catch (Exception ex)
            {
                A.H.LogError("UpdateAlbumListCount", ex);
            }
        }

        /// <summary>
        /// Hides the base class's event, so NotifyPropertyChanged raises only this one, carrying
        /// only the names passed to it.
        /// </summary>
        public new event PropertyChangedEventHandler PropertyChanged;

        protected void NotifyPropertyChanged(string propName)
        {
            if (PropertyChanged != null)
                PropertyChanged(this, new PropertyChangedEventArgs(propName));
        }

        /// <summary>
        /// Overriding the event replaces the base storage, so subscribers are reached only through
        /// the OnCollectionChanged override below.
        /// </summary>
        public override event NotifyCollectionChangedEventHandler CollectionChanged;

        /// <summary>
        /// Each subscriber is called on its own. DispatcherObject targets go through their
        /// Dispatcher, ISynchronizeInvoke targets through Invoke, and all others run directly on
        /// the current thread. Both Invoke calls are synchronous, so the caller waits for each
        /// handler in turn.
        /// </summary>
        protected override void OnCollectionChanged(NotifyCollectionChangedEventArgs e)
        {
            NotifyCollectionChangedEventHandler collectionChanged = CollectionChanged;

            if (collectionChanged != null)
            {
                using (BlockReentrancy())
                {
                    //---raise the event on the thread that owns each subscriber
                    foreach (Delegate subscriber in collectionChanged.GetInvocationList())
                    {
                        NotifyCollectionChangedEventHandler handler = (NotifyCollectionChangedEventHandler)subscriber;
                        DispatcherObject dispatcherObject = subscriber.Target as DispatcherObject;
                        ISynchronizeInvoke synchronizeInvoke = subscriber.Target as ISynchronizeInvoke;

                        if (dispatcherObject != null)
                            dispatcherObject.Dispatcher.Invoke(DispatcherPriority.SystemIdle, new ThreadStart(() => handler(this, e)));
                        else if (synchronizeInvoke != null)
                            synchronizeInvoke.Invoke(subscriber, new object[] { this, e });
                        else
                            handler(this, e);
                    }
                }
            }
        }
    }
    #endregion

    #region AlbumListBox (derived from ListBox)
    public class AlbumListBox : System.Windows.Controls.ListBox
    {
        public AlbumListBox()
            : base()
        { }

        /// <summary>
        /// True while the names of any listed album are being edited.
        /// </summary>
        public bool IsInEditMode
        {
            // Items that are not AlbumTrack are ignored, and an empty list gives false.
            get
            {
                foreach (object item in this.Items)
                {
                    AlbumTrack albumTrack = item as AlbumTrack;
                    if (albumTrack != null && albumTrack.IsEditing)
                        return true;
                }
                return false;
            }
        }

        protected override System.Windows.DependencyObject GetContainerForItemOverride()
        {
            // Every generated container is an AlbumListBoxItem, which the cast in OnKeyUp depends
            // on.
            return new AlbumListBoxItem();
        }

        /// <summary>
        /// A right-click whose original source is one of the two named internal types counts as
        /// missing every item. Selection is cleared and the event is marked handled, so the base
        /// never selects anything.
        /// </summary>
        protected override void OnPreviewMouseDown(MouseButtonEventArgs e)
        {

            if (e.RightButton == MouseButtonState.Pressed)
            {
                //---unselect all if the mouse is not over an actual list item 
                if ((e.OriginalSource.ToString() == "MS.Internal.NamedObject") ||
                    (e.OriginalSource.ToString() == "MS.Internal.Controls.CollapsibleTextBox"))
                {
                    this.SelectedIndex = -1;
                    e.Handled = true;
                    return;
                }
            }

            base.OnPreviewMouseDown(e);
        }

        /// <summary>
        /// Space toggles the chkSelected check box in the template of the current item's container.
        /// </summary>
        protected override void OnKeyUp(KeyEventArgs e)
        {
            if (this.Items.Count > 0)
            {
                //---toggle when the users hits the space key
                if (e.Key == Key.Space)
                {
                    // A focused CheckBox already toggles itself on Space, so toggling it here as
                    // well would undo that.
                    if (!e.OriginalSource.ToString().Contains("CheckBox"))
                    {
                        try
                        {
                            // Any failure is swallowed and the key press toggles nothing. This
                            // covers a current item with no generated container, a template
                            // without chkSelected, or a null IsChecked, where Value throws.
                            AlbumListBoxItem container = (AlbumListBoxItem)this.ItemContainerGenerator.ContainerFromItem(this.Items.CurrentItem);
                            ContentPresenter cp = FindVisualChild<ContentPresenter>(container);

                            CheckBox cb = (CheckBox)cp.ContentTemplate.FindName("chkSelected", cp);

                            cb.IsChecked = cb.IsChecked.Value ? false : true;
                        }
                        catch { }
                    }
                }
            }

            base.OnKeyUp(e);
        }

        #region Helper Functions
        /// <summary>
        /// Depth-first search that tests each child before descending into it, and returns the
        /// first T found. A null start or no match gives null.
        /// </summary>
        private T FindVisualChild<T>(DependencyObject obj) where T : DependencyObject
        {
            if (obj != null)
            {
                for (int i = 0; i < VisualTreeHelper.GetChildrenCount(obj); i++)
                {
                    DependencyObject child = VisualTreeHelper.GetChild(obj, i);
                    if (child != null && child is T)
                        return (T)child;

                    T childOfChild = FindVisualChild<T>(child);
                    if (childOfChild != null)
                        return childOfChild;
                }
            }
            return null;
        }
        #endregion
    }
    #endregion

    #region Album List Box Item
    public class AlbumListBoxItem : ListBoxItem
    {
        public AlbumListBoxItem()
            : base()
        { }
    }
    #endregion

    #region AmazonLocale
    /// <summary>
    /// Holds one endpoint constant per locale; the private constructor means it is only used
    /// through its statics.
    /// </summary>
    public sealed class AmazonLocale
    {
        public const string CA = "https://webservices.amazon.ca/onca/soap?Service=AWSECommerceService";
        public const string CN = "https://webservices.amazon.cn/onca/soap?Service=AWSECommerceService";
        public const string DE = "https://webservices.amazon.de/onca/soap?Service=AWSECommerceService";
        public const string FR = "https://webservices.amazon.fr/onca/soap?Service=AWSECommerceService";
        public const string IT = "https://webservices.amazon.it/onca/soap?Service=AWSECommerceService";
        public const string JP = "https://webservices.amazon.co.jp/onca/soap?Service=AWSECommerceService";
        public const string UK = "https://webservices.amazon.co.uk/onca/soap?Service=AWSECommerceService";
        public const string US = "https://webservices.amazon.com/onca/soap?Service=AWSECommerceService";

        private AmazonLocale()
        { }

        /// <summary>
        /// Enum.Parse accepts the number as a string and returns a value even for numbers with no
        /// named member. Such values fall through to default and yield the US endpoint.
        /// </summary>
        public static string GetAmazonLocaleFromEnum(int localeIndex)
        {

            //Convert enum index to string: 
            AmazonLocaleEnum locale = (AmazonLocaleEnum)Enum.Parse(typeof(AmazonLocaleEnum), localeIndex.ToString());

            switch (locale)
            {
                case AmazonLocaleEnum.UK:
                    return UK;
                case AmazonLocaleEnum.DE:
                    return DE;
                case AmazonLocaleEnum.FR:
                    return FR;
                case AmazonLocaleEnum.JP:
                    return JP;
                case AmazonLocaleEnum.CA:
                    return CA;
                case AmazonLocaleEnum.CN:
                    return CN;
                case AmazonLocaleEnum.IT:
                    return IT;
                case AmazonLocaleEnum.US:
                default:
                    return US;
            }
        }

        /// <summary>
        /// Returns the locale's member name. A number with no named member comes back as the
        /// number's own text, because that is what enum ToString gives.
        /// </summary>
        public static string GetAmazonLocale(int localeIndex)
        {

            //Convert enum index to string: 
            return ((AmazonLocaleEnum)Enum.Parse(typeof(AmazonLocaleEnum), localeIndex.ToString())).ToString();
        }
    }
    #endregion
}
