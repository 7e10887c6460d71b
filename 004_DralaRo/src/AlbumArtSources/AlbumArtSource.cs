using System;

//############################################################################################
//
// Purpose: This file has a mix of classes related to the album art source.
// Remarks: N/A
//
//############################################################################################

namespace DralaRo.AlbumArtSources
{
    //############################################################################################
    //
    // Purpose: Search response for album art from the internet.
    // Remarks: N/A
    //
    //############################################################################################
    [Serializable]
    public class SearchResponse
    {
        /// <summary>
        /// <para>Purpose:  Constructor for SearchResponse.</para>
        /// <para>Remarks:  N/A</para>
        /// </summary>
        /// <returns>N/A</returns>
        public SearchResponse()
        {
            // A new response never exposes null Results. Empty input gives an empty array and a
            // total of 0.
            Results = new SearchResult[0];
            TotalResultsAvailable = 0;
        }

        #region Public Methods and Properties
        /// <summary>
        /// <para>Purpose: Gets/Sets results.</para>
        /// <para>Remarks: N/A</para>
        /// </summary>
        private SearchResult[] results;
        public SearchResult[] Results
        {
            get
            {
                return results;
            }

            set
            {
                results = value;
            }
        }

        /// <summary>
        /// <para>Purpose: Gets/Sets totalResultsAvailable.</para>
        /// <para>Remarks: N/A</para>
        /// </summary>
        private int totalResultsAvailable;

        public int TotalResultsAvailable
        {
            get
            {
                return totalResultsAvailable;
            }

            set
            {
                totalResultsAvailable = value;
            }
        }
        #endregion Public Methods and Properties
    }

    ///<summary>
    /// Represents a single result from a web search
    ///</summary>
    //############################################################################################
    //
    // Purpose: Represents a search result for album art from the internet.
    // Remarks: N/A
    //
    //############################################################################################
    [Serializable]
    public class SearchResult : IComparable<SearchResult>
    {
        #region Private Fields
        /// <summary>
        /// <para>Purpose: Contains the imageUrl.</para>
        /// <para>Remarks: N/A</para>
        /// </summary>
        private string imageUrl;

        /// <summary>
        /// <para>Purpose: Contains thumbnailUrl.</para>
        /// <para>Remarks: N/A</para>
        /// </summary>
        private string thumbnailUrl;

        /// <summary>
        /// <para>Purpose: Contains thumbnailCode.</para>
        /// <para>Remarks: N/A</para>
        /// </summary>
        private string thumbnailCode;

        /// <summary>
        /// <para>Purpose: Contains thumbnailWidth.</para>
        /// <para>Remarks: N/A</para>
        /// </summary>
        private int thumbnailWidth;

        /// <summary>
        /// <para>Purpose: Contains thumbnailHeight.</para>
        /// <para>Remarks: N/A</para>
        /// </summary>
        private int thumbnailHeight;

        /// <summary>
        /// <para>Purpose: Contains imageWidth.</para>
        /// <para>Remarks: N/A</para>
        /// </summary>
        private int imageWidth;

        /// <summary>
        /// <para>Purpose: Contains imageHeight.</para>
        /// <para>Remarks: N/A</para>
        /// </summary>
        private int imageHeight;

        /// <summary>
        /// <para>Purpose: Contains imageSize.</para>
        /// <para>Remarks: N/A</para>
        /// </summary>
        private int imageSize;

        /// <summary>
        /// <para>Purpose: Contains fileExtension.</para>
        /// <para>Remarks: N/A</para>
        /// </summary>
        private string fileExtension;

        /// <summary>
        /// <para>Purpose: Contains fileName.</para>
        /// <para>Remarks: N/A</para>
        /// </summary>
        private string fileName;
        #endregion Private Fields

        /// <summary>
        /// <para>Purpose:  Constructor for SearchResult.</para>
        /// <para>Remarks:  N/A</para>
        /// </summary>
        /// <returns>N/A</returns>
        public SearchResult()
        {
            // The ImageUrl setter calls LastIndexOf on its value, so null throws. An empty string
            // has no "/", so FileName and FileExtension stay null.
            ImageUrl = string.Empty;
            // ThumbnailUrl calls StartsWith on its value, so it also needs a non-null value.
            ThumbnailUrl = string.Empty;
        }

        #region Public Methods and Properties
        /// <summary>
        /// <para>Purpose: Gets or sets the attribute that tells this class if
        /// the result matches the searched artist.</para>
        /// <para>Remarks: N/A</para>
        /// </summary>
        public bool ArtistExactMatch { get; set; }

        /// <summary>
        /// <para>Purpose: Gets/Sets fileName.</para>
        /// <para>Remarks: N/A</para>
        /// </summary>
        public string FileName
        {
            get
            {
                return fileName;
            }

            set
            {
                fileName = value;
            }
        }

        /// <summary>
        /// <para>Purpose: Gets/Sets thumbnailWidth.</para>
        /// <para>Remarks: N/A</para>
        /// </summary>
        public int ThumbnailWidth
        {
            get
            {
                return thumbnailWidth;
            }
            set
            {
                thumbnailWidth = value;
            }
        }

        /// <summary>
        /// <para>Purpose: Gets/Sets thumbnailHeight.</para>
        /// <para>Remarks: N/A</para>
        /// </summary>
        public int ThumbnailHeight
        {
            get
            {
                return thumbnailHeight;
            }
            set
            {
                thumbnailHeight = value;
            }
        }

        /// <summary>
        /// <para>Purpose: Gets/Sets imageWidth.</para>
        /// <para>Remarks: N/A</para>
        /// </summary>
        public int ImageWidth
        {
            get
            {
                return imageWidth;
            }
            set
            {
                imageWidth = value;
            }
        }

        /// <summary>
        /// <para>Purpose: Gets/Sets imageHeight.</para>
        /// <para>Remarks: N/A</para>
        /// </summary>
        public int ImageHeight
        {
            get
            {
                return imageHeight;
            }
            set
            {
                imageHeight = value;
            }
        }

        /// <summary>
        /// <para>Purpose: Gets/Sets imageSize.</para>
        /// <para>Remarks: N/A</para>
        /// </summary>
        public int ImageSize
        {
            get
            {
                return imageSize;
            }
            set
            {
                imageSize = value;
            }
        }

        /// <summary>
        /// <para>Purpose:  Property to set the image URL.</para>
        /// <para>Remarks:  This property also derives the file name and extension
        /// from the URL.</para>
        /// </summary>
        public string ImageUrl
        {
            get
            {
                return imageUrl;
            }

            set
            {
                //*******************************************************************
                // Try to find the last "/"
                //*******************************************************************
                int lastSepIndex = value.LastIndexOf("/");

                // When the URL has no "/", FileName and FileExtension keep whatever they held
                // before.
                if (lastSepIndex >= 0)
                {
                    //*******************************************************************
                    // Derive the file name and extension unless the URL is encrypted.
                    //*******************************************************************
                    if (!value.Contains("encrypted"))
                    {
                        int lastDotIndex = value.LastIndexOf(".");

                        if ((lastDotIndex - lastSepIndex - 1) < 0)
                        {
                            FileName = value.Substring(lastSepIndex + 1);
                            FileExtension = string.Empty;
                        }
                        else
                        {
                            FileName = value.Substring(lastSepIndex + 1,
                                lastDotIndex - lastSepIndex - 1);
                            FileExtension = value.Substring(lastDotIndex + 1);
                        }
                    }
                }

                // The name and extension above come from the value as passed. Only the stored URL
                // gets the "w125-h125" to "w250-h250" swap.
                imageUrl = value.Replace("w125-h125", "w250-h250");

                //*******************************************************************
                // If ThumbnailCode is set, update the ThumbnailUrl as it
                // depends on imageUrl as well.
                //*******************************************************************
                if (thumbnailCode != null)
                {
                    // A non-null ThumbnailCode rebuilds the thumbnail URL and replaces any value
                    // set through ThumbnailUrl.
                    thumbnailUrl = "http://t" + thumbnailCode + imageUrl;
                }
            }
        }

        /// <summary>
        /// <para>Purpose:  The full file name and extension.</para>
        /// <para>Remarks:  N/A</para>
        /// </summary>
        public string FullFileName
        {
            get
            {
                // With an empty extension this gives "cover.". With both parts null it gives ".".
                return this.FileName + "." + FileExtension;
            }
        }

        /// <summary>
        /// <para>Purpose: Gets/Sets fileExtension.</para>
        /// <para>Remarks: N/A</para>
        /// </summary>
        public string FileExtension
        {
            get
            {
                return fileExtension;
            }

            set
            {
                fileExtension = value;
            }
        }

        /// <summary>
        /// <para>Purpose:  Property to set the thumbnail URL.</para>
        /// <para>Remarks:  Relative URLs are prefixed with the thumbnail host.</para>
        /// </summary>
        public string ThumbnailUrl
        {
            get
            {
                return thumbnailUrl;
            }

            set
            {
                if (value.StartsWith("/"))
                {
                    // Relative thumbnail paths get a host prefix. Absolute URLs are stored
                    // unchanged.
                    thumbnailUrl = "https://encrypted-tbn1.gstatic.com" + value;
                }
                else
                {
                    thumbnailUrl = value;
                }
            }
        }

        /// <summary>
        /// <para>Purpose:  The thumbnail code.</para>
        /// <para>Remarks:  This is required to recreate the thumbnail URL.</para>
        /// </summary>
        public string ThumbnailCode
        {
            get
            {
                return thumbnailCode;
            }
            set
            {
                thumbnailCode = value;

                // Whichever of ImageUrl or ThumbnailCode is set last rebuilds thumbnailUrl, so the
                // two can be set in either order.
                if (imageUrl != null)
                {
                    thumbnailUrl = "http://t" + thumbnailCode + imageUrl;
                }
            }
        }

        /// <summary>
        /// <para>Purpose:  Compare image sizes to determine sort order.</para>
        /// <para>Remarks:  N/A</para>
        /// </summary>
        /// <param name="other">The other object in the pair for comparison.</param>
        /// <returns>The sort order of this object relative to the other object.</returns>
        public int CompareTo(SearchResult other)
        {
            //*******************************************************************
            // Put images with same dimensions in group with ArtistExactMatch
            //*******************************************************************
            int ws = other.ImageWidth.CompareTo(ImageWidth);
            // Both comparisons are reversed (other against this), so larger widths and exact
            // artist matches sort first. Example: this has width 500 and no match, other has width
            // 300 and is an exact match. Then ws = -1 and ex = 1, so 1 is returned and this sorts
            // after other.
            int ex = other.ArtistExactMatch.CompareTo(ArtistExactMatch);

            // The -1 test assumes CompareTo yields exactly -1, 0 or 1.
            if (ws == -1)
            {
                // A wider image still sorts after a narrower one when only the narrower one
                // matches the artist.
                if (ex == 1)
                {
                    return 1;
                }

                return -1;
            }
            else if (ws == 0)
            {
                int hs = other.ImageHeight.CompareTo(ImageHeight);

                // At equal width the artist match decides, and between equal matches the taller
                // image goes first.
                if (hs == 0 || ex != 0)
                {
                    return ex;
                }

                return hs;
            }

            // A narrower image goes first only if it alone is an exact artist match.
            if (ex == -1)
            {
                return -1;
            }

            return 1;
        }
        #endregion Public Methods and Properties
    }
}
