// The album-art sources and the search facade against the web-service stand-ins (stubs/WebServices).
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using DralaRo.AlbumArtSources;
using Newtonsoft.Json;
using WebServices;
using Xunit;

namespace DralaRo.Tests
{
    // The sources keep their failure flags in statics: these tests run one at a time.
    [Collection("album art sources")]
    public class AlbumArtSourcesTests
    {
        const string Query = "Daft%20Punk%20Discovery";
        const string Unknown = "Nobody%20Nothing";
        static readonly Album album = Catalogue.Search("Daft Punk Discovery").Single();

        static AlbumArtSourcesTests()
        {
            StubWeb.Route("www.google.com", "www.albumart.org");
            WebRequest.RegisterPrefix("https://www.junorecords.com/", Refusable.Instance);
            WebRequest.RegisterPrefix("https://api.discogs.com/", Refusable.Instance);
        }

        /// <summary>Sends Juno's and Discogs' requests to the stand-in, or to a closed port while Refused.</summary>
        sealed class Refusable : IWebRequestCreate
        {
            public static readonly Refusable Instance = new Refusable();
            public static bool Refused;
            static readonly int closedPort = Server.FreePort();

            public WebRequest Create(Uri uri)
            {
                return StubWeb.Redirect(Refused ? "http://127.0.0.1:" + closedPort + "/" : StubWeb.Server.BaseUrl, uri);
            }
        }

        static string Cover(System.Drawing.Size size)
        {
            return "/covers/" + album.Id + "/" + size.Width + "x" + size.Height + ".jpg";
        }

        [Fact]
        public void GoogleImageSearchListsTheCoversOfAMatchingAlbumOnly()
        {
            // The query as the main window's "Browse for art" sends it: artist and album each in double quotes.
            var results = AlbumArtSources.GoogleImageSearch.SearchService.SearchImages("\"Daft Punk\" \"Discovery\"", 0, 4, false, AlbumArtSources.GoogleImageSearch.SafeSearchFiltering.Moderate);

            // Covers under 100 pixels wide are left out.
            Assert.Equal(album.Sizes.Where(s => s.Width > 99).Select(s => "https:/" + Cover(s)), results.Select(r => r.ImageUrl));
            Assert.Equal(album.Sizes.Where(s => s.Width > 99).Select(s => s.Height), results.Select(r => r.ImageHeight));
            Assert.Empty(AlbumArtSources.GoogleImageSearch.SearchService.SearchImages(Unknown, 0, 4, false));
            // A later start position asks for the results after it.
            Assert.Equal(results.Skip(1).Select(r => r.ImageUrl), AlbumArtSources.GoogleImageSearch.SearchService.SearchImages(Query, 1, 4, false).Select(r => r.ImageUrl));
        }

        [Fact]
        public void JunoRecordsGivesTheLargeCoverOfAMatchingAlbumOnly()
        {
            var results = AlbumArtSources.JunoRecords.SearchService.SearchImages(Query, album.Artist, 4);

            Assert.Equal(new[] { "https://aud.jrecbb.com/img/xl/" + album.Id + ".jpg" }, results.Select(r => r.ImageUrl));
            Assert.Equal("jpg", results[0].FileExtension);
            Assert.Empty(AlbumArtSources.JunoRecords.SearchService.SearchImages(Unknown, album.Artist, 4));
        }

        [Fact]
        public void DiscogsGivesTheMasterCoverOfAMatchingAlbumOnly()
        {
            var result = AlbumArtSources.Discogs.SearchService.SearchImages("Discovery", album.Artist, 4).Single();

            Assert.EndsWith(Cover(album.Sizes[0]), result.ImageUrl);
            Assert.Equal(album.Sizes[0].Width, result.ImageWidth);
            Assert.True(result.ArtistExactMatch);
            Assert.Empty(AlbumArtSources.Discogs.SearchService.SearchImages(Unknown, album.Artist, 4));
        }

        [Fact]
        public void DiscogsStopsForADayOnceItsResultsPassTheDailyCap()
        {
            var count = typeof(AlbumArtSources.Discogs.SearchService).GetField("dailyResultCount", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Static);
            var maxedOut = typeof(AlbumArtSources.Discogs.SearchService).GetField("dailyCapReachedTime", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Static);
            count.SetValue(null, 1000);
            try
            {
                // This search's result passes the cap; the next one waits for a day.
                Assert.NotEmpty(AlbumArtSources.Discogs.SearchService.SearchImages("Discovery", album.Artist, 4));
                Assert.Empty(AlbumArtSources.Discogs.SearchService.SearchImages("Discovery", album.Artist, 4));
            }
            finally
            {
                count.SetValue(null, 0);
                maxedOut.SetValue(null, DateTime.MinValue);
            }
        }

        [Fact]
        public void SearchResultsSortTheArtistMatchesFirstThenTheWiderThenTheTaller()
        {
            var wide = new SearchResult { ImageWidth = 500, ImageHeight = 500 };
            var narrow = new SearchResult { ImageWidth = 300, ImageHeight = 300 };
            var shorter = new SearchResult { ImageWidth = 500, ImageHeight = 400 };
            var matching = new SearchResult { ImageWidth = 100, ImageHeight = 100, ArtistExactMatch = true };

            foreach (var pair in new[] { new[] { wide, narrow }, new[] { wide, shorter }, new[] { matching, wide } })
            {
                Assert.True(pair[0].CompareTo(pair[1]) < 0);
                Assert.True(pair[1].CompareTo(pair[0]) > 0);
            }
        }

        [Fact]
        public void AlbumArtExchangeListsTheCoversOfAMatchingAlbumOnly()
        {
            var results = AlbumArtSources.AlbumArtExchange.SearchService.SearchImages(Query, "daft punk ", 4);

            Assert.Equal(album.Sizes.Select(Cover), results.Select(r => new Uri(r.ImageUrl).AbsolutePath));
            Assert.All(results, r => Assert.True(r.ArtistExactMatch));
            // The extension is given without its dot, as the other sources give it.
            Assert.All(results, r => Assert.Equal("jpg", r.FileExtension));
            Assert.Empty(AlbumArtSources.AlbumArtExchange.SearchService.SearchImages(Unknown, album.Artist, 4));
        }

        [Fact]
        public void RefusedConnectionStopsJunoRecordsUntilReset()
        {
            Refusable.Refused = true;
            try
            {
                Assert.Empty(AlbumArtSources.JunoRecords.SearchService.SearchImages(Query, album.Artist, 4));
            }
            finally
            {
                Refusable.Refused = false;
            }

            Assert.Empty(AlbumArtSources.JunoRecords.SearchService.SearchImages(Query, album.Artist, 4));
            AlbumArtSources.JunoRecords.SearchService.ResetWebRequestFailed();
            Assert.NotEmpty(AlbumArtSources.JunoRecords.SearchService.SearchImages(Query, album.Artist, 4));
        }

        [Fact]
        public void RefusedConnectionStopsDiscogsUntilReset()
        {
            Refusable.Refused = true;
            try
            {
                Assert.Empty(AlbumArtSources.Discogs.SearchService.SearchImages("Discovery", album.Artist, 4));
            }
            finally
            {
                Refusable.Refused = false;
            }

            Assert.Empty(AlbumArtSources.Discogs.SearchService.SearchImages("Discovery", album.Artist, 4));
            AlbumArtSources.Discogs.SearchService.ResetWebRequestFailed();
            Assert.NotEmpty(AlbumArtSources.Discogs.SearchService.SearchImages("Discovery", album.Artist, 4));
        }

        [Fact]
        public void FacadeFindsTheAlbumOnAmazon()
        {
            // The store of the chosen locale: each has its own host.
            StubWeb.Route("webservices.amazon.co.uk");
            var facade = new SearchResultsFacade(new AmazonProductAdvtApi.ItemSearchRequest { Artist = album.Artist, Keywords = album.Title }, "", (int)AmazonLocaleEnum.UK);

            var item = Assert.Single(facade.DownloadSearchResults().Items[0].Item);

            Assert.EndsWith(Cover(album.Sizes[0]), item.ImageSets[0].ImageSet[0].LargeImage.URL);
        }

        [Fact]
        public void FacadeMergesTheSourcesWithTheCacheWithoutRepeats()
        {
            string cacheFile = Path.GetTempFileName();
            try
            {
                var cached = new List<SearchResult> { new SearchResult { ImageUrl = "https://covers/cached/earlier.jpg" } };
                File.WriteAllText(cacheFile, JsonConvert.SerializeObject(cached));
                var facade = new SearchResultsFacade(new AmazonProductAdvtApi.ItemSearchRequest { Artist = album.Artist, Keywords = album.Title }, cacheFile, (int)AmazonLocaleEnum.US);
                // A source whose results came from the cache is not searched again.
                facade.JunoSearchResults = new List<SearchResult>();

                var urls = facade.MergeSecondarySearchSourcesForCaching().Select(r => r.ImageUrl).ToList();

                Assert.Equal(urls.Distinct(), urls);
                Assert.Contains("https://covers/cached/earlier.jpg", urls);
                Assert.DoesNotContain("https://aud.jrecbb.com/img/xl/" + album.Id + ".jpg", urls);
                Assert.Contains("https:/" + Cover(album.Sizes[1]), urls);
                // AlbumArtExchange and Discogs both give the largest cover: it is there once.
                Assert.Single(urls, u => u.EndsWith(Cover(album.Sizes[0])) && u.StartsWith("http:"));
                Assert.Contains(urls, u => u.EndsWith(Cover(album.Sizes[2])));
                Assert.DoesNotContain("https://covers/cached/earlier.jpg", facade.OtherSearchResults.Select(r => r.ImageUrl));
            }
            finally
            {
                File.Delete(cacheFile);
            }
        }
    }
}
