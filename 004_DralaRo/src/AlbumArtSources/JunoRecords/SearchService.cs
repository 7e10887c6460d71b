using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Text.RegularExpressions;

//############################################################################################
//
// Purpose: This file has a class which extracts album art from the internet.
// Remarks: N/A
//
//############################################################################################

namespace DralaRo.AlbumArtSources.JunoRecords
{
    //############################################################################################
    //
    // Purpose: Search service class that obtains album art image sources from Juno Records.
    // Remarks: N/A
    //
    //############################################################################################
    public class SearchService
    {
        /// <summary>
        /// <para>Purpose:  Constructor for SearchService.</para>
        /// <para>Remarks:  Executes on method invocation.</para>
        /// </summary>
        /// <returns>N/A</returns>
        private SearchService()
        {
            // All members are static, and the private constructor keeps the class from being
            // instantiated outside itself.
            webRequestFailed = false;
        }

        /// <summary>
        /// <para>Purpose: Contains searchUrlPattern.</para>
        /// <para>Remarks: N/A</para>
        /// </summary>
        static private string searchUrlPattern;

        /// <summary>
        /// <para>Purpose: Contains articleRecordPattern.</para>
        /// <para>Remarks: N/A</para>
        /// </summary>
        static private string articleRecordPattern;

        /// <summary>
        /// <para>Purpose: Contains thumbnailPattern.</para>
        /// <para>Remarks: N/A</para>
        /// </summary>
        static private string thumbnailPattern;

        /// <summary>
        /// <para>Purpose:  Class constructor.</para>
        /// <para>Remarks:  Executes on method invocation.</para>
        /// </summary>
        /// <returns>N/A</returns>
        static SearchService()
        {
            // {0} receives the query unescaped, so the caller must encode it.
            searchUrlPattern = "https://www.junorecords.com/junor/dispatcher?act=search&mid=3&str={0}";
            // Singleline lets .*? cross line breaks. Being lazy, it stops each article at its own
            // nearest data-url. productURL is the path requested below.
            articleRecordPattern = @"<article class=.*?data-url=""(?<productURL>/?(?<productCode>[^""]+)/.*?)""";
            // Only the path after img/sm/ is captured. It is reused under img/xl/ below to request
            // the larger image.
            thumbnailPattern = @"src=""https?://aud.jrecbb.com/img/sm/(?<thumbnailUrl>[^""]+)""";
        }

        /// <summary>
        /// <para>Purpose: Contains WebRequestFailed.</para>
        /// <para>Remarks: N/A</para>
        /// </summary>
        private static bool webRequestFailed;

        /// <summary>
        /// <para>Purpose:  Reset the WebRequestFailed flag.</para>
        /// <para>Remarks:  If the WebRequest method fails, it sets the WebRequestFailed flag causing this
        /// search to cancel.  We'll prevent the flag setting when we're doing a search over multiple
        /// artists, for instance. Internet searches for album art can be time consuming.  If an
        /// internet connection failed and our search class indicated no results, the user would have
        /// to wait discovering no results across the entire internet.  Alternatively, he/she could
        /// cancel and rescan at later date.  However, at that later date, the program could be
        /// scanning files (which can be time consuming) instead of using cached results.  Maximizing
        /// cached results is important to reducing cycle time when someone is using this program.</para>
        /// </summary>
        /// <returns>N/A</returns>
        public static void ResetWebRequestFailed()
        {
            // The flag is static and shared by all callers. Once set, every SearchImages call
            // returns an empty list until it is reset here.
            webRequestFailed = false;
        }

        /// <summary>
        /// <para>Purpose:  Performs a search against Juno Records.</para>
        /// <para>Remarks:  N/A</para>
        /// </summary>
        /// <param name="query">The search query.</param>
        /// <param name="artist">The artist of the album.</param>
        /// <param name="resultsRequested">The number of results requested.</param>
        /// <returns>A list of SearchResult.</returns>
        public static List<SearchResult> SearchImages(string query, string artist, int resultsRequested)
        {
            //***************************************************************************
            // Validate the arguments.
            //***************************************************************************
            if (resultsRequested < 1)
            {
                throw new ArgumentOutOfRangeException("resultsRequested", "Value must be positive");
            }

            List<SearchResult> results = new List<SearchResult>();

            // A connection failure seen earlier skips the network entirely.
            if (webRequestFailed)
            {
                return results;
            }

            try
            {
                //*********************************************************************
                // Construct the URL.
                //*********************************************************************
                string searchUrl = String.Format(searchUrlPattern, query);

                //*********************************************************************
                // Get the results from the Juno Records web site.
                //*********************************************************************
                string resultsHTML = GetResults(searchUrl);

                //*********************************************************************
                // Examine each article record and grab the productUrl and productCode.
                // Build the Junor image specification from the extracted data.
                //*********************************************************************
                Regex articleRegex = new Regex(articleRecordPattern, RegexOptions.Singleline);
                // GetResults returns null on failure. Regex.Matches then throws
                // ArgumentNullException, the outer catch logs it, and an empty list is returned.
                MatchCollection articleMatches = articleRegex.Matches(resultsHTML);

                int resultCount = 0;

                //*********************************************************************
                // Limit search to top results.
                //*********************************************************************
                foreach (Match article in articleMatches)
                {
                    try
                    {
                        // resultCount counts images, not articles, so it is checked in both loops.
                        // One article with several images can fill the quota.
                        if (resultCount >= resultsRequested)
                        {
                            break;
                        }

                        //*************************************************************
                        // Extract productUrl and productCode from gallery page results
                        // and fetch the thumbnailUrl and caption referenced therein.
                        //*************************************************************
                        string product = GetResults(String.Format("https://www.junorecords.com{0}",
                                          article.Groups["productURL"].Value));

                        // A null product page throws here. The exception is logged by the
                        // per-article catch, and the next article is tried.
                        Regex thumbnailRegex = new Regex(thumbnailPattern, RegexOptions.Singleline);
                        MatchCollection thumbnailMatches = thumbnailRegex.Matches(product);

                        foreach (Match thumbnail in thumbnailMatches)
                        {
                            if (resultCount >= resultsRequested)
                            {
                                break;
                            }

                            //*********************************************************
                            // Compile the results.
                            //*********************************************************
                            string imageUrl = String.Empty;

                            //*********************************************************
                            // Exchange the following folders in the imageURL to get
                            // the larger file.
                            //
                            // sm -> xl
                            //*********************************************************
                            try
                            {
                                imageUrl = thumbnail.Groups["thumbnailUrl"].Value;

                                // -1 marks the dimensions as unknown. The ImageUrl setter also
                                // derives FileName and FileExtension from the xl URL.
                                SearchResult result = new SearchResult()
                                {
                                    ImageUrl = string.Format("https://aud.jrecbb.com/img/xl/{0}", imageUrl),
                                    ThumbnailUrl = string.Format("https://aud.jrecbb.com/img/sm/{0}", imageUrl),
                                    ArtistExactMatch = false,
                                    ImageHeight = -1,
                                    ImageWidth = -1
                                };

                                results.Add(result);

                                //*****************************************************
                                // Increment only when we load the SearchResult.
                                //*****************************************************
                                resultCount++;
                            }
                            catch (Exception exInterior)
                            {
                                A.H.LogError("thumbnailUrl :" + Environment.NewLine + searchUrl, exInterior);
                            }
                        }
                    }
                    catch (Exception ex)
                    {
                        //*************************************************************
                        // Just log and drive on.
                        //*************************************************************
                        A.H.LogError("productUrl :" + Environment.NewLine + searchUrl, ex);

                        continue;
                    }
                }
            }
            catch (Exception e)
            {
                A.H.LogError("query: " + Environment.NewLine + query, e);
            }

            return results;
        }
        #region Private Methods
        /// <summary>
        /// <para>Purpose:  Print/return the WebResponse.</para>
        /// <para>Remarks:  N/A</para>
        /// </summary>
        /// <param name="url">The URL to request results from.</param>
        /// <returns>A string representation of the results.</returns>
        private static string GetResults(string url)
        {
            try
            {
                //*****************************************************************
                // Create the web request.
                //*****************************************************************
                HttpWebRequest request = (HttpWebRequest)WebRequest.Create(url);
                // Uses the credentials of the current Windows user if the server asks for
                // authentication.
                request.Credentials = CredentialCache.DefaultCredentials;
                request.Timeout = 15000;

                //*****************************************************************
                // Read the web response.
                //*****************************************************************
                using (HttpWebResponse response = (HttpWebResponse)request.GetResponse())
                {
                    using (Stream stream = response.GetResponseStream())
                    {
                        using (StreamReader reader = new StreamReader(stream))
                        {
                            return reader.ReadToEnd();
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                A.H.LogError("Problem with URL: " + Environment.NewLine + url, ex);

                // Only failures that A.H.IsConnectionProblem reports set the shared flag. Other
                // failures affect this URL alone.
                if (A.H.IsConnectionProblem(ex))
                {
                    webRequestFailed = true;
                }
            }

            // Null is returned on any failure, and callers must allow for it.
            return null;
        }
        #endregion Private Methods
    }
}
