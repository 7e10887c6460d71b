/*
 * Queries an XML image-search web service and turns each returned image element into a
 * SearchResult. SearchImages sends one GET request, parses the whole response, projects the image
 * elements, keeps the first resultsRequested and may drop the first one. Any exception is logged
 * with the request URL, so callers get a list, empty on failure, rather than an exception.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Xml.Linq;
using System.IO;

namespace DralaRo.AlbumArtSources.AlbumArtExchange
{
    public class SearchService
    {
        private SearchService()
        {
        }

        public static List<SearchResult> SearchImages(string query, string artist, int resultsRequested)
        {
            List<SearchResult> resultsList = new List<SearchResult>();

            string url = string.Empty;

            try
            {
                // The query is appended unchanged, so any URL escaping must already be done by the
                // caller.
                url = "http://www.albumart.org/webservices/ffxml.php?fullstring=" + query;

                var request = (HttpWebRequest)WebRequest.Create(url);
                // 15000 ms is 15 seconds; a timeout throws a WebException, which the catch below
                // turns into an empty result.
                request.Timeout = 15000;
                request.Credentials = CredentialCache.DefaultCredentials;    //Supply ntlm credentials
                request.Accept = "text/xml";

                XElement xmlResponse;
                // Closing the response, also when its body fails to load, frees its connection for
                // the next request to the host.
                using (var response = (HttpWebResponse)request.GetResponse())
                {
                    var responseStream = response.GetResponseStream();
                    var streamReader = new StreamReader(responseStream);
                    xmlResponse = XElement.Load(streamReader);
                }

                // Evaluated lazily by Take/ToList below. FileName is the lowercased imagedesc
                // between its last slash and its last dot: for "covers/abbey road.jpg", start 7
                // and length 17-1-6=10 give "abbey road". Missing size elements become 0; a
                // missing artist or imagedesc element, or a description without a dot, throws,
                // leaving the list empty.
                var resultsQuery = from image in xmlResponse.Descendants("image")
                                   select new
                                   {
                                       imageElement = image,
                                       description = image.Element("imagedesc").Value.ToLower()
                                   } into data
                                   select new SearchResult
                                   {
                                       // NOTE: Explicitly setting ArtistExactMatch to get around SearchResult's default value in its "parameterless" constructor
                                       ArtistExactMatch = (data.imageElement.Element("artist").Value.Trim().ToLower() == artist.Trim().ToLower()) ? true : false,
                                       ImageUrl = (string)data.imageElement.Element("imagedirectlink"),
                                       ImageWidth = (int?)data.imageElement.Element("filedetails").Element("imagewidth") ?? 0,
                                       ImageHeight = (int?)data.imageElement.Element("filedetails").Element("imageheight") ?? 0,
                                       ImageSize = (int?)data.imageElement.Element("imagesize") ?? 0,
                                       FileExtension = (data.imageElement.Element("imagetype").Value.ToLower() == "jpg") ? "jpg" : (string)data.imageElement.Element("imagetype"),
                                       FileName = data.description.Substring(data.description.LastIndexOf("/") + 1, data.description.LastIndexOf(".") - 1 - data.description.LastIndexOf("/"))
                                   };


                resultsList.AddRange(resultsQuery.Take(resultsRequested).ToList());

                // Only the first result is checked: a known width from 1 to 99 pixels, such as 75,
                // drops it, while width 0 means unknown and is kept.
                if (resultsList.Count > 0 && resultsList[0].ImageWidth < 100 && resultsList[0].ImageWidth != 0)
                {
                    resultsList.RemoveAt(0);
                }
            }
            catch (Exception e) { A.H.LogError("Unknown Exception occurred while processing following Uri in AAESearch.SearchImages(): " + Environment.NewLine + url, e); }

            return resultsList;
        }
    }
}
