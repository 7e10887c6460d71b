/*
 * Holds one album's tag-derived state for a data-bound list, and its properties raise
 * PropertyChanged so bound views refresh. The constructor reads the album name, the album artist
 * and the embedded artwork from a TagLib file. The Album, AlbumArtist, LastSearchedAlbum and
 * LastSearchedAlbumArtist setters together keep SearchTermsChangedSinceLastSearch true whenever
 * the current names differ from the last searched pair. The artwork size is measured once by
 * decoding the picture bytes, and IsQualityImage compares that size against the configured
 * minimums. Tracks holds further AlbumTrack entries, and a per-track update flag on them can be
 * cleared in one pass.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Web;
using System.ComponentModel;
using System.Drawing;
using TagLib;

using DralaRo.Properties;

namespace DralaRo
{
    public class AlbumTrack : INotifyPropertyChanged
    {
        /// <summary>
        /// Pixel size of Picture as decoded in the constructor; stays 0 when there is no picture or
        /// it cannot be decoded.
        /// </summary>
        private int mImageHeight;
        private int mImageWidth;
        private int mNumberOfTracks;
        private string mAlbum = string.Empty;
        private string mAlbumOriginal = string.Empty;
        private string mAlbumArtist = string.Empty;
        private string mAlbumArtistOriginal = string.Empty;
        /// <summary>
        /// These start as a fixed placeholder rather than empty. Without that, an album with empty
        /// names would compare equal to the searched pair and count as unchanged before any search
        /// stores a real one.
        /// </summary>
        private string mLastSearchedAlbumArtist = "XXXXX";
        private string mLastSearchedAlbum = "XXXXX";
        /// <summary>
        /// Starts true so a newly loaded album counts as not yet searched. The constructor sets the
        /// names directly and bypasses the setters that would recompute this flag.
        /// </summary>
        private bool mSearchTermsChangedSinceLastSearch = true;
        private byte[] mPicture;
        private string mAmazonProductDetailsPageURL = string.Empty;
        private bool mSaved;
        private SearchStatus mSearchingStatus;
        /// <summary>
        /// Starts as an empty list in the constructor, so DownloadedAlbumArt is non-null unless a
        /// caller assigns null through its setter.
        /// </summary>
        private List<DownloadedAlbumArtProperties> mDownloadedAlbumArt;
        private DownloadedAlbumArtProperties mRedo;
        private bool mUndoAllowed;
        private int mImageIndexSelectedToSave;
        private int mImageIndexSelectedToSaveUndo;
        private bool mIsSelectedToSave;
        private FindAlbumArtStatus mFindingAlbumArtStatus;
        private bool mIsEditing;
        /// <summary>
        /// A public field, not a property, so replacing the list raises no PropertyChanged; it
        /// starts empty.
        /// </summary>
        public List<AlbumTrack> Tracks = new List<AlbumTrack>();

        public AlbumTrack(TagLib.File tagFile)
        {
            this.Filename = tagFile.Name;
            // Only the first embedded picture is used, and only when its byte length exceeds 807.
            // Otherwise Picture is null and the size stays 0x0.
            this.mPicture = (tagFile.Tag.Pictures.Length == 0 || tagFile.Tag.Pictures[0].Data.Data.Length <= 807 ? null : tagFile.Tag.Pictures[0].Data.Data);

            if (this.mPicture != null)
            {
                // The helper returns an empty list when decoding fails. The Count check then keeps
                // width and height at 0 instead of indexing past the end.
                List<int> widthAndHeight = this.GetWidthAndHeightFromByteArray(this.mPicture);
                if (widthAndHeight.Count == 2)
                {
                    this.mImageWidth = widthAndHeight[0];
                    this.mImageHeight = widthAndHeight[1];
                }
            }
            
            // Album falls back to the title only when the album tag is empty and the title has no
            // hyphen. For example, the title 'Live 2001' is used, but 'Artist - Song' is not and
            // Album stays empty.
            if (!string.IsNullOrEmpty(tagFile.Tag.Album))
            {
                this.mAlbum = tagFile.Tag.Album.Trim();
            }
            else if (!string.IsNullOrEmpty(tagFile.Tag.Title) && !tagFile.Tag.Title.Contains("-"))
            {
                this.mAlbum = tagFile.Tag.Title.Trim();
            }

            // The Original copies record the names as loaded; the Album and AlbumArtist setters
            // never change them.
            if (!string.IsNullOrEmpty(this.mAlbum))
            {
                this.mAlbumOriginal = this.mAlbum;
            }

            // The artist comes from the first album artist and falls back to the first performer;
            // with neither, it stays empty.
            if (!string.IsNullOrEmpty(tagFile.Tag.FirstAlbumArtist))
            {
                this.mAlbumArtist = tagFile.Tag.FirstAlbumArtist.Trim();
            }
            else if (!string.IsNullOrEmpty(tagFile.Tag.FirstPerformer))
            {
                this.mAlbumArtist = tagFile.Tag.FirstPerformer.Trim();
            }

            if (!string.IsNullOrEmpty(this.mAlbumArtist))
            {
                this.mAlbumArtistOriginal = this.mAlbumArtist;
            }

            // Fields are assigned directly, so no PropertyChanged fires during construction.
            // IsSelectedToSave starts true, and the selected index starts at the first downloaded
            // image.
            this.mSearchingStatus = SearchStatus.Default;
            this.mDownloadedAlbumArt = new List<DownloadedAlbumArtProperties>();
            this.mRedo = null;
            this.mSaved = false;
            this.mUndoAllowed = false;
            this.mImageIndexSelectedToSave = 0;
            this.mIsSelectedToSave = true;
        }


        public bool IsITunesInfoUpdated { get; set; }

        public string Filename { get; set; }

        /// <summary>
        /// Milliseconds recorded by the last search, overall and per secondary source; 0 until that
        /// search has run. The search reads a nonzero value as that source's results being cached.
        /// </summary>
        public int MillisecondsSinceLastSearch { get; set; }
        public int MillisecondsSinceLastYahooSearch { get; set; }
        public int MillisecondsSinceLastJunoSearch { get; set; }
        public int MillisecondsSinceLastAAESearch { get; set; }
        public int MillisecondsSinceLastGISSearch { get; set; }

        /// <summary>
        /// Whether the album's names are being edited in the list.
        /// </summary>
        public bool IsEditing
        {
            get
            {
                return mIsEditing;
            }
            set
            {
                this.mIsEditing = value;
                this.NotifyPropertyChanged("IsEditing");
            }
        }

        /// <summary>
        /// Both decoded dimensions must meet the configured minimums, which are read through
        /// Convert.ToInt32. With 300x300 settings, a 500x299 picture fails. A missing or
        /// undecodable picture keeps 0x0, so it fails unless a minimum is 0 or less.
        /// </summary>
        public bool IsQualityImage()
        {
            return (this.mImageWidth >= Convert.ToInt32(Settings.Default.ArtworkQualityWidth))
                                && (this.mImageHeight >= Convert.ToInt32(Settings.Default.ArtworkQualityHeight));
        }

        public List<DownloadedAlbumArtProperties> DownloadedAlbumArt
        {
            get
            {
                return mDownloadedAlbumArt;
            }
            set
            {
                this.mDownloadedAlbumArt = value;
                this.NotifyPropertyChanged("DownloadedAlbumArt");
            }
        }

        public DownloadedAlbumArtProperties Redo
        {
            get
            {
                return mRedo;
            }
            set
            {
                this.mRedo = value;
                this.NotifyPropertyChanged("Redo");
            }
        }

        public string AmazonProductDetailsPageURL
        {
            get
            {
                return this.mAmazonProductDetailsPageURL;
            }
            set
            {
                this.mAmazonProductDetailsPageURL = value;
                this.NotifyPropertyChanged("AmazonProductDetailsPageURL");
            }
        }

        public bool Saved
        {
            get
            {
                return this.mSaved;
            }
            set
            {
                this.mSaved = value;
                this.NotifyPropertyChanged("Saved");
            }
        }

        public bool UndoAllowed
        {
            get
            {
                return this.mUndoAllowed;
            }
            set
            {
                this.mUndoAllowed = value;
                this.NotifyPropertyChanged("UndoAllowed");
            }
        }

        public int ImageIndexSelectedToSave      
        {
            get
            {
                return this.mImageIndexSelectedToSave;
            }
            set
            {
                this.mImageIndexSelectedToSave = value;
                this.NotifyPropertyChanged("ImageIndexSelectedToSave");
            }
        }

        public int ImageIndexSelectedToSaveUndo
        {
            get
            {
                return this.mImageIndexSelectedToSaveUndo;
            }
            set
            {
                this.mImageIndexSelectedToSaveUndo = value;
                this.NotifyPropertyChanged("ImageIndexSelectedToSaveUndo");
            }
        }


        public bool IsSelectedToSave
        {
            get
            {
                return this.mIsSelectedToSave;
            }
            set
            {
                this.mIsSelectedToSave = value;
                this.NotifyPropertyChanged("IsSelectedToSave");
            }
        }

        public int NumberOfTracks
        {
            get
            {
                return this.mNumberOfTracks;
            }
            set
            {
                this.mNumberOfTracks = value;
                this.NotifyPropertyChanged("NumberOfTracks");
            }
        }

        public bool SearchTermsChangedSinceLastSearch
        {
            get
            {
                return this.mSearchTermsChangedSinceLastSearch;
            }
            set
            {
                this.mSearchTermsChangedSinceLastSearch = value;
                this.NotifyPropertyChanged("SearchTermsChangedSinceLastSearch");
            }
        }

        public SearchStatus SearchingStatus
        {
            get
            {
                return this.mSearchingStatus;
            }
            set
            {
                this.mSearchingStatus = value;
                this.NotifyPropertyChanged("SearchingStatus");
            }
        }

        public FindAlbumArtStatus FindingAlbumArtStatus
        {
            get
            {
                return this.mFindingAlbumArtStatus;
            }
            set
            {
                this.mFindingAlbumArtStatus = value;
                this.NotifyPropertyChanged("FindingAlbumArtStatus");
            }
        }

        public string Album
        {
            get
            {
                return this.mAlbum;
            }
            set
            {
                // Non-null values are trimmed, so ' Blue ' becomes 'Blue'. A null value is stored
                // as is, so Album can become null even though construction starts it empty.
                if (value != null)
                {
                    this.mAlbum = value.Trim();
                }
                else
                {
                    this.mAlbum = value;
                }

                // PropertyChanged for Album fires before the flag is recomputed. A handler reading
                // SearchTermsChangedSinceLastSearch at this point still sees the old value.
                this.NotifyPropertyChanged("Album");

                // Each of the four search-term setters recomputes the flag from both pairs.
                if (this.mLastSearchedAlbum != this.mAlbum || this.mLastSearchedAlbumArtist != this.mAlbumArtist)
                {
                    this.SearchTermsChangedSinceLastSearch = true;
                }
                else
                {
                    this.SearchTermsChangedSinceLastSearch = false;
                }
            }
        }

        /// <summary>
        /// This setter raises no PropertyChanged, unlike the other writable properties here.
        /// </summary>
        public string AlbumOriginal
        {
            get
            {
                return this.mAlbumOriginal;
            }
            set
            {
                this.mAlbumOriginal = value;
            }
        }

        public string AlbumArtistOriginal
        {
            get
            {
                return this.mAlbumArtistOriginal;
            }
            set
            {
                this.mAlbumArtistOriginal = value;
            }
        }

        public string LastSearchedAlbum
        {
            get
            {
                return this.mLastSearchedAlbum;
            }
            set
            {
                // Unlike Album, the searched names are stored untrimmed. A stored ' Blue' never
                // matches a trimmed Album 'Blue', so the flag stays true.
                this.mLastSearchedAlbum = value;
                this.NotifyPropertyChanged("LastSearchedAlbum");

                if (this.mLastSearchedAlbum == this.mAlbum && this.mLastSearchedAlbumArtist == this.mAlbumArtist)
                {
                    this.SearchTermsChangedSinceLastSearch = false;
                }
                else
                {
                    this.SearchTermsChangedSinceLastSearch = true;
                }
            }
        }

        public string LastSearchedAlbumArtist
        {
            get
            {
                return this.mLastSearchedAlbumArtist;
            }
            set
            {
                this.mLastSearchedAlbumArtist = value;
                this.NotifyPropertyChanged("LastSearchedAlbumArtist");

                // Worked case: Album is 'Blue' and AlbumArtist is 'Band A'. Setting
                // LastSearchedAlbum to 'Blue' leaves the flag true while this artist is still the
                // placeholder. Setting this to 'Band A' then makes the flag false.
                if (this.mLastSearchedAlbumArtist == this.mAlbumArtist && this.mLastSearchedAlbum == this.mAlbum)
                {
                    this.SearchTermsChangedSinceLastSearch = false;
                }
                else
                {
                    this.SearchTermsChangedSinceLastSearch = true;
                }
            }
        }
        
        public string Directory
        {
            get
            {
                // A null Filename gives null from GetDirectoryName. A path that makes it throw is
                // also reported as null instead of the exception reaching the caller.
                try
                {
                    return Path.GetDirectoryName(this.Filename);
                }
                catch
                {
                    return null;
                }
            }
        }

        public string AlbumArtist
        {
            get
            {
                return this.mAlbumArtist;
            }
            set
            {
                if (value != null)
                {
                    this.mAlbumArtist = value.Trim();
                }
                else
                {
                    this.mAlbumArtist = value;
                }
                
                this.NotifyPropertyChanged("AlbumArtist");
                
                if (this.mLastSearchedAlbumArtist != this.mAlbumArtist || this.mLastSearchedAlbum != this.mAlbum)
                {
                    this.SearchTermsChangedSinceLastSearch = true;
                }
                else
                {
                    this.SearchTermsChangedSinceLastSearch = false;
                }
            }
        }

        public byte[] Picture
        {
            get
            {
                return this.mPicture;
            }
            set
            {
                // Assigning a new picture does not recompute ImageWidth or ImageHeight; those are
                // set separately.
                this.mPicture = value;
                this.NotifyPropertyChanged("Picture");
            }
        }

        public int ImageWidth
        {
            get
            {
                return this.mImageWidth;
            }
            set
            {
                this.mImageWidth = value;
                this.NotifyPropertyChanged("ImageWidth");
            }
        }

        public int ImageHeight
        {
            get
            {
                return this.mImageHeight;
            }
            set
            {
                this.mImageHeight = value;
                this.NotifyPropertyChanged("ImageHeight");
            }
        }

        public event PropertyChangedEventHandler PropertyChanged;
        /// <summary>
        /// Raises PropertyChanged only when some handler is attached; with none, the call does
        /// nothing.
        /// </summary>
        protected void NotifyPropertyChanged(string propName)
        {
            if (this.PropertyChanged != null)
            {
                this.PropertyChanged(this, new PropertyChangedEventArgs(propName));
            }
        }

        /// <summary>
        /// Returns [width, height] when the bytes decode as an image, and an empty list otherwise,
        /// swallowing any decoding exception. The length test repeats the constructor's, so shorter
        /// data returns empty without any decoding.
        /// </summary>
        private List<int> GetWidthAndHeightFromByteArray(byte[] pictureData)
        {
            List<int> widthAndHeight = new List<int>(2);

            try
            {
                if ((pictureData != null) && (pictureData.Length > 807))
                {
                    using (MemoryStream ms = new MemoryStream(pictureData))
                    {
                        // Embedded color management is on and image validation is off. Both the
                        // image and the stream are disposed once the size is read.
                        using (Image image = Image.FromStream(ms, true, false))
                        {
                            widthAndHeight.Add(image.Width);
                            widthAndHeight.Add(image.Height);
                        }
                    }                    
                }
            }
            catch
            { }

            return widthAndHeight;
        }

        /// <summary>
        /// Clears the flag on each entry of Tracks, not on this instance; an empty list does
        /// nothing.
        /// </summary>
        public void ResetITunesUpdatedStatus()
        {
            foreach (var track in Tracks)
            {
                track.IsITunesInfoUpdated = false;
            }
        }
    }
}
