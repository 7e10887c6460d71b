using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using AmazonProductAdvtApi;
using Newtonsoft.Json;

//############################################################################################
//
// Purpose: This file has the class through which the main window searches one album on
//          Amazon and on the secondary album art sources.
// Remarks: N/A
//
//############################################################################################

namespace DralaRo.AlbumArtSources
{
    //############################################################################################
    //
    // Purpose: Search results of one album: Amazon's response and the secondary sources' results
    //          (Juno Records, AlbumArtExchange, Google image search, Discogs; Yahoo from the cache).
    // Remarks: A source whose list is set (from the cache) is not searched again.
    //
    //############################################################################################
    public class SearchResultsFacade
    {
        /// <summary>
        /// <para>Purpose: Response group given to a request whose secondary results come from the cache.</para>
        /// <para>Remarks: Callers compare the request's ResponseGroup with this instance.</para>
        /// </summary>
        public static readonly string[] ResponseGroupLargeSmall = new string[] { "Large", "Small" };

        /// <summary>
        /// <para>Purpose: Number of results asked of each secondary source.</para>
        /// <para>Remarks: N/A</para>
        /// </summary>
        private const int RESULTS_PER_SOURCE = 4;

        private ItemSearchRequest request;
        private string akamaiCachePath;
        private int amazonLocaleIndex;
        private List<SearchResult> discogsSearchResults;
        private List<SearchResult> otherSearchResults;

        /// <summary>
        /// <para>Purpose:  Constructor for SearchResultsFacade.</para>
        /// <para>Remarks:  request gives the artist and keywords searched; akamaiCachePath is the
        /// file that holds the merged secondary results of this album's earlier searches.</para>
        /// </summary>
        public SearchResultsFacade(ItemSearchRequest request, string akamaiCachePath, int amazonLocaleIndex)
        {
            this.request = request;
            this.akamaiCachePath = akamaiCachePath;
            this.amazonLocaleIndex = amazonLocaleIndex;
        }

        public ItemSearchResponse CurrentAmazonSearchResults { get; set; }

        public List<SearchResult> YahooSearchResults { get; set; }

        public List<SearchResult> JunoSearchResults { get; set; }

        public List<SearchResult> AAESearchResults { get; set; }

        public List<SearchResult> GISSearchResults { get; set; }

        /// <summary>
        /// <para>Purpose:  Searches Amazon's store of the locale for the request, signed as the
        /// other Amazon searches are.</para>
        /// <para>Remarks:  The response is kept as CurrentAmazonSearchResults; a failed search is
        /// logged and leaves it null.</para>
        /// </summary>
        public ItemSearchResponse DownloadSearchResults()
        {
            try
            {
                AWSECommerceService client = new AWSECommerceService();
                client.Destination = new Uri(AmazonLocale.GetAmazonLocaleFromEnum(this.amazonLocaleIndex));
                client.SetPolicy(new AmazonHmacAssertion("YOUR_AWS_ACCESS_KEY_ID", "YOUR_AWS_SECRET_KEY").Policy());
                client.Timeout = 15000;

                if (this.request.ResponseGroup == null)
                {
                    this.request.ResponseGroup = new string[] { "Small", "Images" };
                }
                if (string.IsNullOrEmpty(this.request.SearchIndex))
                {
                    this.request.SearchIndex = "Music";
                }

                ItemSearch search = new ItemSearch();
                search.AssociateTag = "associatetag";
                search.AWSAccessKeyId = "YOUR_AWS_ACCESS_KEY_ID";
                search.Request = new ItemSearchRequest[] { this.request };
                this.CurrentAmazonSearchResults = client.ItemSearch(search);
            }
            catch (Exception ex)
            {
                A.H.LogError("SearchResultsFacade.DownloadSearchResults", ex);
            }

            return this.CurrentAmazonSearchResults;
        }

        /// <summary>
        /// <para>Purpose: The secondary sources' results, without repeated images.</para>
        /// <para>Remarks: The sources whose list is not set are searched on first use.</para>
        /// </summary>
        public List<SearchResult> OtherSearchResults
        {
            get
            {
                if (this.otherSearchResults == null)
                {
                    string artist = (this.request.Artist ?? string.Empty).Trim();
                    string album = (this.request.Keywords ?? string.Empty).Trim();
                    // The sources put the query into their URLs as given.
                    string query = Uri.EscapeDataString((artist + " " + album).Trim());

                    if (this.JunoSearchResults == null)
                    {
                        this.JunoSearchResults = Search(() => JunoRecords.SearchService.SearchImages(query, artist, RESULTS_PER_SOURCE));
                    }
                    if (this.AAESearchResults == null)
                    {
                        this.AAESearchResults = Search(() => AlbumArtExchange.SearchService.SearchImages(query, artist, RESULTS_PER_SOURCE));
                    }
                    if (this.GISSearchResults == null)
                    {
                        this.GISSearchResults = Search(() => GoogleImageSearch.SearchService.SearchImages(query, 0, RESULTS_PER_SOURCE, false, GoogleImageSearch.SafeSearchFiltering.Moderate));
                    }
                    if (this.discogsSearchResults == null)
                    {
                        this.discogsSearchResults = Search(() => Discogs.SearchService.SearchImages(Uri.EscapeDataString(album), artist, RESULTS_PER_SOURCE));
                    }

                    this.otherSearchResults = Merge(this.YahooSearchResults, this.JunoSearchResults, this.AAESearchResults, this.GISSearchResults, this.discogsSearchResults);
                }

                return this.otherSearchResults;
            }
        }

        /// <summary>
        /// <para>Purpose:  The secondary results to cache for the album: those of this search and
        /// those already cached in the AKAMAI file, without repeated images.</para>
        /// <para>Remarks:  A missing or unreadable cache file adds nothing.</para>
        /// </summary>
        public List<SearchResult> MergeSecondarySearchSourcesForCaching()
        {
            List<SearchResult> cached = null;

            try
            {
                if (File.Exists(this.akamaiCachePath))
                {
                    cached = JsonConvert.DeserializeObject<List<SearchResult>>(File.ReadAllText(this.akamaiCachePath));
                }
            }
            catch (Exception ex)
            {
                A.H.LogError("MergeSecondarySearchSourcesForCaching: " + this.akamaiCachePath, ex);
            }

            return Merge(this.OtherSearchResults, cached);
        }

        private static List<SearchResult> Search(Func<List<SearchResult>> source)
        {
            try
            {
                return source() ?? new List<SearchResult>();
            }
            catch (Exception ex)
            {
                // Google image search lets its errors through; one failing source leaves the others.
                A.H.LogError("SearchResultsFacade", ex);
                return new List<SearchResult>();
            }
        }

        private static List<SearchResult> Merge(params List<SearchResult>[] lists)
        {
            List<SearchResult> merged = new List<SearchResult>();

            foreach (SearchResult result in lists.Where(l => l != null).SelectMany(l => l))
            {
                if (result != null && !merged.Any(m => m.ImageUrl == result.ImageUrl))
                {
                    merged.Add(result);
                }
            }

            return merged;
        }
    }
}
