using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.IO.Compression;
using System.Text;
using System.Xml.Linq;
using System.Linq;
using System.Xml.XPath;
using System.Threading;
using A;

//############################################################################################
//
// Purpose: This file has a class which extracts album art from the internet.
// Remarks: N/A
//
//############################################################################################

namespace DralaRo.AlbumArtSources.Discogs
{
    //############################################################################################
    //
    // Purpose: Search service class that obtains album art image sources from Discogs.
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
        /// <para>Purpose: Contains SEARCH_URL.</para>
        /// <para>Remarks: N/A</para>
        /// </summary>
        static private string SEARCH_URL;

        /// <summary>
        /// <para>Purpose: Determines whether a web request failed.  Prevents continuation of searching.</para>
        /// <para>Remarks: N/A</para>
        /// </summary>
        private static bool webRequestFailed;

        /// <summary>
        /// dailyResultCount counts results added (see the increment below), not requests.
        /// dailyCapReachedTime is the moment the count was seen above 1000.
        /// </summary>
        private static int dailyResultCount;
        private static System.DateTime dailyCapReachedTime;

        /// <summary>
        /// <para>Purpose:  Static constructor that sets the search URL and the search counter.</para>
        /// <para>Remarks:  N/A</para>
        /// </summary>
        /// <returns>N/A</returns>
        static SearchService()
        {
            SEARCH_URL = "https://api.discogs.com/database/search?type=master&release_title={0}&artist={1}";

            dailyResultCount = 0;
        }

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
            webRequestFailed = false;
        }

        /// <summary>
        /// <para>Purpose:  Performs a search against Discogs.</para>
        /// <para>Remarks:  N/A</para>
        /// </summary>
        /// <param name="query">The search query.</param>
        /// <param name="artist">The artist of the album.</param>
        /// <param name="resultsRequested">The number of results requested.</param>
        /// <returns>A list of SearchResult.</returns>
        public static List<SearchResult> SearchImages(string query, string artist, int resultsRequested)
        {
            List<SearchResult> results = new List<SearchResult>();

            if (webRequestFailed)
            {
                return results;
            }

            string searchUrl = string.Empty;

            try
            {
                try
                {
                    // Once the count is above 1000, searches return empty until a full day has
                    // passed since dailyCapReachedTime. After that the count restarts at 0. If
                    // dailyCapReachedTime was never set, it is DateTime.MinValue, so the day has always
                    // passed.
                    if (dailyResultCount > 1000)
                    {
                        System.TimeSpan sinceCapReached = System.DateTime.Now.Subtract(dailyCapReachedTime);

                        if (sinceCapReached.TotalDays < 1d)
                        {
                            return results;
                        }
                        else
                        {
                            dailyResultCount = 0;
                        }
                    }
                }
                catch
                {
                }

                //*********************************************************************
                // Construct the URL from the query.
                //*********************************************************************
                searchUrl = "https://api.discogs.com/database/search?type=master&release_title=" + query + "&artist=" + Uri.EscapeDataString(artist) + "&format=album&format=cd&format=cassette&format=VS&format=album|cd|vinyl|cassette|lp|ep|vinyl|gatefold|etched|10\"/&token=YOUR_DISCOGS_TOKEN";

                //*********************************************************************
                // Get the results from the Discogs's web site.
                //*********************************************************************
                XElement root;
                using (StreamReader streamReader = GetResults(searchUrl))
                {
                    // Waits one second after every search request, which spaces out successive calls
                    // to the API.
                    Thread.Sleep(1000);

                    // A body that is not XML throws here, and the search ends with an empty list.
                    // Closing the reader closes the response and frees its connection.
                    root = XElement.Parse(streamReader.ReadToEnd());
                }

                //*********************************************************************
                // Examine each results record and grab the productUrl and productCode.
                // Build the Discogs image specification from the extracted data.
                //*********************************************************************
                int rowsExamined = 0;
                //*************************************************************
                // Limit search to top results.
                //*************************************************************
                foreach (XElement master in root.Descendants("result"))
                {
                    // Two limits apply: results added, and rows examined. A row whose image is
                    // filtered out still uses up one of the examined rows.
                    if (results.Count >= resultsRequested)
                    {
                        break;
                    }

                    //****************************************************************
                    // Not many searches will find more than 4 valid rows.
                    //****************************************************************
                    if (rowsExamined > 3)
                    {
                        break;
                    }

                    try
                    {
                        // The last "/" segment of master_url is appended to the masters endpoint
                        // below. A missing element throws into the per-row catch.
                        string masterId = master.Element("master_url").Value.ToList("/").Last();

                        //*************************************************************
                        // Extract productUrl and productCode from gallery page results
                        // and fetch the thumbnailUrl and caption referenced therein.
                        //*************************************************************
                        using (StreamReader release = GetResults("https://api.discogs.com/masters/" + masterId + "?key=YOUR_DISCOGS_KEY&secret=YOUR_DISCOGS_SECRET"))
                        {
                            // A failed request leaves release null. The using statement accepts
                            // null, but ReadToEnd then throws into the per-row catch.
                            XElement rootRelease = XElement.Parse(release.ReadToEnd());
                            SearchResult result = new SearchResult();

                            // Only the first artist element is examined, because every path
                            // through the loop ends in a break. The comparison ignores case and
                            // surrounding spaces. A null artist throws inside the try and leaves
                            // the match false.
                            foreach (XElement artistSection in rootRelease.Descendants("artist"))
                            {
                                try
                                {
                                    result.ArtistExactMatch = (artistSection.Element("artists").Element("artist").Value.Trim().ToLower() == artist.Trim().ToLower() ? true : false);
                                }
                                catch
                                {
                                }

                                if (result.ArtistExactMatch)
                                {
                                    break;
                                }

                                try
                                {
                                    result.ArtistExactMatch = (artistSection.Element("artists").Element("name").Value.Trim().ToLower() == artist.Trim().ToLower() ? true : false);
                                }
                                catch
                                {
                                }

                                break;
                            }

                            // Only the first image is used, because of the break below. A missing
                            // uri element or attribute throws into the per-row catch.
                            foreach (XElement image in rootRelease.Descendants("image"))
                            {
                                result.ImageUrl = image.Element("uri").Attribute("href").Value;
                                result.ImageWidth = Convert.ToInt32(image.Element("uri").Attribute("width").Value);
                                result.ImageHeight = Convert.ToInt32(image.Element("uri").Attribute("height").Value);

                                // Overrides the extension that ImageUrl derived. For example,
                                // ".../R-1.JPEG" gives "jpeg".
                                result.FileExtension = System.IO.Path.GetExtension(result.ImageUrl).TrimStart(new char[] { '.' }).ToLower();

                                //*********************************************************
                                // Compile the results.
                                //*********************************************************
                                //*********************************************************
                                // Just get one.  The images are typically the reverse of the 
                                // cover.  Could search for "FRONT" and "1", however, that
                                // isn't always indicative of the image's content.
                                //*********************************************************
                                if (result.ImageWidth > 99 || result.ImageWidth == 0)
                                {
                                    results.Add(result);

                                    // Only results actually added count toward the daily cap.
                                    dailyResultCount += 1;
                                }

                                break;
                            }
                        }
                    }
                    catch (Exception e)
                    {
                        //*************************************************************
                        // Just log and drive on.
                        //*************************************************************
                        A.H.LogError("thumbnailUrl :" + Environment.NewLine + query, e);
                    }

                    //*************************************************************
                    // Count every examined row.
                    //*************************************************************
                    rowsExamined++;
                }

                // Checked after this search has added its results, so the search that passes the
                // count starts the wait.
                if (dailyResultCount > 1000)
                {
                    dailyCapReachedTime = DateTime.Now;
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
        /// <returns>A reader over the results.</returns>
        private static StreamReader GetResults(string url)
        {
            try
            {
                //*****************************************************************
                // This is a hack for the time being.  Put a mock agent in place.
                //*****************************************************************
                string strAgent = "MuvUnderCover/1.9.1 +http://www.talnerex.com/muvundercover";

                HttpWebRequest request = (HttpWebRequest)WebRequest.Create(url);
                request.Credentials = CredentialCache.DefaultCredentials;
                request.UserAgent = strAgent;
                // AutomaticDecompression is not set on the request, so a gzip body arrives
                // compressed and is unwrapped below.
                request.Headers.Add(HttpRequestHeader.AcceptEncoding, "gzip");
                request.Timeout = 15000;


                // The response is not disposed here. Disposing the returned reader closes its
                // stream.
                HttpWebResponse response = (HttpWebResponse)request.GetResponse();

                //*****************************************************************
                // Determine the encoding.
                //*****************************************************************
                Stream stream = response.GetResponseStream();

                // The Content-Encoding header, not the request, decides which decompressor is
                // used. Any other encoding is read as is.
                if (response.ContentEncoding.ToLower().Contains("gzip"))
                {
                    stream = new GZipStream(stream, CompressionMode.Decompress);
                }
                else if (response.ContentEncoding.ToLower().Contains("deflate"))
                {
                    stream = new DeflateStream(stream, CompressionMode.Decompress);
                }

                return new StreamReader(stream, Encoding.UTF8);
            }
            catch (WebException webEx)
            {
                //*********************************************************************
                // Log any web connection error.
                //*********************************************************************
                A.H.LogError("Problem with URL: " + Environment.NewLine + url.Split('?')[0], webEx);

                // An HTTP error status comes with a response that holds the connection.
                if (webEx.Response != null)
                {
                    webEx.Response.Close();
                }

                if (A.H.IsConnectionProblem(webEx))
                {
                    // Sets the shared flag, so later searches skip the network until
                    // ResetWebRequestFailed is called.
                    webRequestFailed = true;
                }
            }

            // Null is returned on any caught failure.
            return null;
        }
        #endregion Private Methods
    }
}
