using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Text.RegularExpressions;
using HtmlAgilityPack;
using System.Linq;
using Newtonsoft.Json;
using System.Threading;

//############################################################################################
//
// Purpose: This file has a class which extracts album art from the internet.
// Remarks: N/A
//
//############################################################################################

namespace DralaRo.AlbumArtSources.GoogleImageSearch
{
    //############################################################################################
    //
    // Purpose: Service class exposing the Google image search.
    // Remarks: N/A
    //
    //############################################################################################
    public class SearchService
    {
        /// <summary>
        /// <para>Purpose: Constant that holds MAX_RESULTS.</para>
        /// <para>Remarks: N/A</para>
        /// </summary>
        public const int MAX_RESULTS = 1000;

        /// <summary>
        /// <para>Purpose: Constant that holds RESULTS_PER_REQUEST (20).</para>
        /// <para>Remarks: N/A</para>
        /// </summary>
        private const int RESULTS_PER_REQUEST = 20;

        /// <summary>
        /// <para>Purpose:  Constructor for SearchService object.</para>
        /// <para>Remarks:  N/A</para>
        /// </summary>
        /// <returns>N/A</returns>
        private SearchService()
        {
        }

        /// <summary>
        /// <para>Purpose: Contains searchUrl.</para>
        /// <para>Remarks: N/A</para>
        /// </summary>
        static private string searchUrl;

        /// <summary>
        /// <para>Purpose: Contains thumbnailPattern.</para>
        /// <para>Remarks: N/A</para>
        /// </summary>
        static private string thumbnailPattern;

        /// <summary>
        /// <para>Purpose: Contains totalResultsPattern.</para>
        /// <para>Remarks: N/A</para>
        /// </summary>
        static private string totalResultsPattern;

        /// <summary>
        /// <para>Purpose: Static constructor that sets the search URL and patterns.</para>
        /// <para>Remarks: N/A</para>
        /// </summary>
        static SearchService()
        {
            // {0} receives the query exactly as given, so any URL encoding must already be done by
            // the caller. {1} is the safe-search level and {2} the position of the page's first result.
            searchUrl = "https://www.google.com/search?q={0}&safe={1}&start={2}&tbs=iar:s,ift:jpg,isz:lt,islt:qsvga,&tbm=isch";
            thumbnailPattern = @"(?<thumbnail>(?<urlCode>\d\d?):(?<imageUrl>[^""]+))";
            // Both groups allow thousands separators, for example "1,234". The separators are
            // stripped before parsing below.
            totalResultsPattern = @"""results-cache"":\{""native"":""(?<totalResultsAvailable>([0-9,]+))"",""res"":\{""8184474337940133166"":\{[\s\S]*?""last_result"":""(?<lastResult>([0-9,]+))""";
        }

        /// <summary>
        /// <para>Purpose:  Performs a search against Google Images.</para>
        /// <para>Remarks:  Calls the overload that sets a default SafeSearchFiltering level</para>
        /// </summary>
        /// <param name="query">The search query.</param>
        /// <param name="startPosition">The starting position (0-based).</param>
        /// <param name="resultsRequested">The number of results requested (maximum 1000).</param>
        /// <param name="filterSimilarResults">Whether the search should filter similiar results (SafeSearch).</param>
        /// <returns>A list of SearchResult.</returns>
        public static List<SearchResult> SearchImages(string query, int startPosition, int resultsRequested, bool filterSimilarResults)
        {
            // This overload always passes SafeSearchFiltering.Moderate.
            return SearchImages(query, startPosition, resultsRequested, filterSimilarResults, SafeSearchFiltering.Moderate);
        }

        /// <summary>
        /// <para>Purpose:  Sometimes the JSON objects are provided with embedded
        /// JS commands.  Some of those commands can cause an exception because of
        /// special characters embedded within them.  To simplify, this function
        /// will strip the mixed characters of the embedded JS portion (if any exist).</para>
        /// <para>Remarks:  N/A</para>
        /// </summary>
        /// <param name="mixedString">The string we're examining for embedded JS code.</param>
        /// <returns>The deserialized JSON object, or null if none was found.</returns>
        public static object ExtractJsonObject(string mixedString)
        {
            //*************************************************************************************
            // Loop through the string and extract possible JSON objects.
            //*************************************************************************************
            for (int iStart = mixedString.IndexOf('{'); iStart > -1; iStart = mixedString.IndexOf('{', iStart + 1))
            {
                // For each "{", the widest span to the last "}" is tried first, then shorter
                // spans, and the first span that deserializes is returned. For "cb({a:1});" the
                // result is the object from "{a:1}". No braces, or no span that parses, gives
                // null. A null argument throws.
                for (int iStop = mixedString.LastIndexOf('}', mixedString.Length - 1); iStop > iStart; iStop = mixedString.LastIndexOf('}', iStop - 1))
                {
                    //*************************************************************************************
                    // Get the substring.
                    //*************************************************************************************
                    string strJSON = mixedString.Substring(iStart, ((iStop - iStart) + 1));

                    try
                    {
                        return JsonConvert.DeserializeObject(strJSON);
                    }
                    catch
                    {
                    }
                }
            }

            return null;
        }

        /// <summary>
        /// <para>Purpose:  Performs a search against Google Images with the specified
        /// degree of safe search filtering.</para>
        /// <para>Remarks:  N/A</para>
        /// </summary>
        /// <param name="query">The search query.</param>
        /// <param name="startPosition">The starting position (0-based).</param>
        /// <param name="resultsRequested">The number of results requested (maximum 1000).</param>
        /// <param name="filterSimilarResults">Whether the search should filter similiar results (SafeSearch).</param>
        /// <param name="safeSearch">The filtering criteria for SafeSearch.</param>
        /// <returns>A list of SearchResult.</returns>
        public static List<SearchResult> SearchImages(string query, int startPosition, int resultsRequested, bool filterSimilarResults, SafeSearchFiltering safeSearch)
        {
            //***************************************************************************
            // Validate the arguments.
            //***************************************************************************
            if (resultsRequested < 1)
            {
                // Together with the checks below: resultsRequested ≥ 1, startPosition ≥ 0, and
                // their sum ≤ MAX_RESULTS. For example, start 990 with 20 requested throws.
                throw new ArgumentOutOfRangeException("resultsRequested", "Value must be positive");
            }

            if (startPosition < 0)
            {
                throw new ArgumentOutOfRangeException("startPosition", "Value must be positive");
            }

            if (resultsRequested + startPosition > SearchService.MAX_RESULTS)
            {
                throw new ArgumentOutOfRangeException("resultsRequested", "Sorry, Google does not serve more than 1000 results for any query");
            }

            String safeSearchString = safeSearch.ToString().ToLower();
            List<SearchResult> results = new List<SearchResult>();

            //***************************************************************************
            // Do the search request
            // Google supplies max. 20 results per page
            //***************************************************************************
            for (int start = 0; start < resultsRequested; start += RESULTS_PER_REQUEST)
            {
                // One pass per block of RESULTS_PER_REQUEST. For example, 50 requested runs at
                // most three passes, with start values 0, 20 and 40.
                HttpWebRequest req = (HttpWebRequest)
                  WebRequest.Create(string.Format(searchUrl, query, safeSearchString, startPosition + start));

                // The markers parsed below come from the page served to this browser string, so
                // changing it can change what is found.
                req.UserAgent = "Mozilla/5.0 (Windows NT 6.1; WOW64) AppleWebKit/535.2 (KHTML, like Gecko) Chrome/15.0.874.121 Safari/535.2";

                //***************************************************************************
                // Lowered the timeout.  Google typically responds within this amount of time.
                // If Google isn't responding within the timeframe, my view is the user should
                // take the time to do a reindex (which is simple to do).  Waiting too long
                // for 180 seconds to time out creates an impression the program is hung.
                //***************************************************************************
                req.Timeout = 15000; // default is 100 seconds

                string html = string.Empty;

                // Timeouts and HTTP errors throw here. They are not caught in this method and
                // reach the caller.
                using (HttpWebResponse response = (HttpWebResponse)req.GetResponse())
                {
                    using (Stream stream = response.GetResponseStream())
                    {
                        using (StreamReader sr = new StreamReader(stream))
                        {
                            html = sr.ReadToEnd();
                        }
                    }
                }

                HtmlAgilityPack.HtmlDocument doc = new HtmlDocument();
                doc.LoadHtml(html);

                //***************************************************************************
                // Google's new user interface uses JSON to present content.  We'll extract that
                // JSON information and parse it for our relevant content.
                //***************************************************************************
                int markerIndex = html.IndexOf("AF_initDataCallback({key");
                // If the marker is missing, IndexOf returns -1 and Substring throws, which ends
                // the whole search with an exception.
                string initData = html.Substring(markerIndex);

                Regex JSONreg = new Regex(@"(\[""https:[^\]]*)", RegexOptions.IgnoreCase);

                MatchCollection matches = JSONreg.Matches(initData);
                List<SearchResult> lstFilteredResults = new List<SearchResult>();

                int countLst = 0;

                foreach (Match m in matches)
                {
                    // Entries containing any of these three strings are never kept.
                    if (!m.Value.Contains(@"\u0026usqp\u003dCAU") && !m.Value.Contains("img.discogs.com") && !m.Value.Contains("wikimedia.org"))
                    {
                        string[] strContents = m.Value.Split(new char[] { ',' });

                        // Exactly three comma parts are required: URL, width, height. A URL that
                        // contains a comma gives more parts and is skipped.
                        if (strContents.Length == 3)
                        {
                            try
                            {
                                SearchResult tmpResult = new SearchResult();
                                tmpResult.ImageUrl = strContents[0].Replace("[", "").Replace("\"", "");
                                // A non-numeric width or height throws into the empty catch. The
                                // entry is dropped and countLst is not incremented.
                                tmpResult.ThumbnailWidth = tmpResult.ImageWidth = Int32.Parse(strContents[1]);
                                tmpResult.ThumbnailHeight = tmpResult.ImageHeight = Int32.Parse(strContents[2]);

                                lstFilteredResults.Add(tmpResult);

                                countLst++;
                            }
                            catch
                            {
                            }

                            // Stops reading this page once it alone has supplied resultsRequested
                            // entries.
                            if (countLst == resultsRequested)
                            {
                                break;
                            }
                        }
                    }
                }

                //***************************************************************************
                // The first 20 results are the largest, but, go figure...these are the least useful.
                // Apparently, as number of results increases (e.g., 120), they providing larger sized
                // art.  In this case, Google apparently decreases the number of results per page.  Being
                // that we want the largest images to have a chance at being retained, we'll filter the
                // results further by removing artwork less than 100 pixels wide.
                //***************************************************************************
                for (int i = 0; (i < lstFilteredResults.Count() && (start + i) < resultsRequested); i++)
                {
                    SearchResult x = lstFilteredResults[i];

                    //***************************************************************************
                    // These are the 20 we're trying to remove.
                    //***************************************************************************
                    if (x.ImageWidth > 99 || x.ImageWidth == 0)
                    {
                        results.Add(x);
                    }
                }

                // Paging ends when last_result ≥ the total available. If the pattern does not
                // match, both counts stay 0, 0 ≥ 0 holds, and only the first page is read.
                try
                {
                    Regex resultCountRegex = new Regex(totalResultsPattern);
                    Match resultCountMatch = resultCountRegex.Match(html);

                    string tmpResultsAvailable = resultCountMatch.Groups["totalResultsAvailable"].Value;
                    int resultsAvailable = 0;

                    if (!String.IsNullOrEmpty(tmpResultsAvailable))
                    {
                        try
                        {
                            // "1,234" becomes 1234. A value that still fails to parse leaves 0.
                            resultsAvailable = Int32.Parse(tmpResultsAvailable.Replace("\"", "").Replace(",", ""));
                        }
                        catch
                        {
                        }
                    }

                    int lastResult = 0;

                    if (!String.IsNullOrEmpty(resultCountMatch.Groups["lastResult"].Value))
                    {
                        try
                        {
                            lastResult = Int32.Parse(resultCountMatch.Groups["lastResult"].Value.Replace("\"", "").Replace(",", ""));
                        }
                        catch
                        {
                        }
                    }

                    if (lastResult >= resultsAvailable)
                    {
                        break;
                    }
                }
                catch
                {
                    // Any failure while reading the counts also ends paging, but keeps the results
                    // collected so far.
                    break;
                }
            }

            return results;
        }
    }
}
