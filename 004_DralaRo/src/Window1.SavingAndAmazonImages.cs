/*
 * Saves the artwork chosen for an album and gathers candidate artwork from Amazon and Google image
 * search. Every save step reads the image at ImageIndexSelectedToSave in DownloadedAlbumArt: it is
 * written into each track's tags through TagLib (replacing or prepending pictures), or saved as a
 * JPEG in the track's folder, and can first be resized. Amazon search sends one batched ItemSearch
 * for a list of albums, caches each hit's image set as XML and its detail URL as text, and starts
 * async downloads whose completion handler drops files that turn out invalid. Albums with no
 * downloaded art fall back to BrowseForAlbumArt, and albums with art also get Google results.
 * iTunes can be told to reread the tags of changed files.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Data;
using System.Windows.Input;
using System.IO;
using System.ComponentModel;
using System.Net;
using System.Windows.Markup;
using System.Xml.Serialization;
using TagLib;
using iTunesLib;

namespace DralaRo
{
	/// <summary>
	/// Interaction logic for Window1.xaml
	/// </summary>
	public partial class Window1 : WindowBase, IComponentConnector, IStyleConnector
	{

        #region Private Methods
        /// <summary>
        /// For each track of the album, finds the iTunes entry with the same path, compared
        /// case-insensitively after ToLower, and asks iTunes to reread that file's tags. Tracks
        /// already flagged IsITunesInfoUpdated, or with an extension iTunes is not listed as
        /// supporting, are skipped. The cost is tracks times library size, because the whole
        /// collection is scanned for each track.
        /// </summary>
        private static void FindITunesMusicFileInfo(AlbumTrack at, IITTrackCollection tracks)
        {
            // A null collection leaves every track untouched and unflagged.
            if (null == tracks)
                return;
            foreach (AlbumTrack track in at.Tracks)
            {
                string trackExtension = System.IO.Path.GetExtension(track.Filename);
                if (track.IsITunesInfoUpdated) continue;
                if (!IsSupportedFileExtensionForITunes(trackExtension)) continue;

                bool found = false;
                // Scanning stops at the first match; a track with no match gets a log line, and no
                // exception is raised.
                foreach (IITTrack itrack in tracks)
                {
                    try
                    {
                        // The cast throws for entries that are not file or CD tracks. The catch
                        // logs that failure and moves to the next iTunes entry.
                        IITFileOrCDTrack itunesTrack = (IITFileOrCDTrack)itrack;
                        if (itunesTrack.Location.ToLower() == track.Filename.ToLower())
                        {
                            itunesTrack.UpdateInfoFromFile();
                            // The flag stops later calls from updating the same track again.
                            track.IsITunesInfoUpdated = true;
                            found = true;
                            A.H.LogMessage("Updated Itunes metadata for '" + track.Filename + "'");
                            break;
                        }
                    }
                    catch (Exception ex)
                    {
                        A.H.LogError("Error checking Itunes metadata for '" + track.Filename + "'", ex);
                    }
                }

                if (found) continue;
                A.H.LogMessage("Could not update Itunes metadata for '" + track.Filename + "'");
            }
        }
        /// <summary>
        /// Replaces the selected image's LocalImageURL with the path returned by ResizePicture, so
        /// every later save step uses the resized file. Width, height, fill colour and aspect
        /// handling all come from user settings.
        /// </summary>
        private static void ResizeImage(AlbumTrack at)
        {
            at.DownloadedAlbumArt[at.ImageIndexSelectedToSave].LocalImageURL = General.GeneralUtilities.ResizePicture(at.DownloadedAlbumArt[at.ImageIndexSelectedToSave].LocalImageURL,
                Properties.Settings.Default.ArtworkResizeWidth,
                Properties.Settings.Default.ArtworkResizeHeight,
                Properties.Settings.Default.ArtworkResizeColor,
                Properties.Settings.Default.ArtworkResizeMaintainAspectRatio);

        }
        /// <summary>
        /// Writes the selected image as a JPEG into the track's directory under a name built from
        /// the settings template. Any existing file with that name is first renamed to name +
        /// "_old~". If the save throws, the backup is moved back into place. The backup is deleted
        /// at the end whether the save succeeded or not. The setting checkbox turns the whole step
        /// off.
        /// </summary>
        private void SaveAlbumArtInFolder(AlbumTrack at, AlbumTrack track)
        {
            if (!Properties.Settings.Default.SaveArtworkInFolderCheckbox) return;
            string artworkFilename = GetAlbumArtworkFilename(track);
            string newFilename = System.IO.Path.Combine(track.Directory, artworkFilename);
            string oldFilename = newFilename + "_old~";
            // A failed rename is ignored, so the save may still go ahead over the existing file.
            if (System.IO.File.Exists(newFilename)) { try { System.IO.File.Move(newFilename, oldFilename); } catch { } }
            try
            {
                // A missing or zero-length source image is only logged. The backup is still
                // deleted below, which removes the previous artwork without writing a replacement.
                if (System.IO.File.Exists(at.DownloadedAlbumArt[at.ImageIndexSelectedToSave].LocalImageURL))
                {
                    FileInfo fi = new FileInfo(at.DownloadedAlbumArt[at.ImageIndexSelectedToSave].LocalImageURL);
                    if (fi.Length > 0)
                    {
                        // FromFile keeps the source file locked until the image is disposed, also
                        // when the save fails.
                        using (System.Drawing.Image image = System.Drawing.Image.FromFile(at.DownloadedAlbumArt[at.ImageIndexSelectedToSave].LocalImageURL))
                        {
                            // The image is always re-encoded as JPEG, whatever the source format
                            // or the target name's extension.
                            image.Save(newFilename, System.Drawing.Imaging.ImageFormat.Jpeg);
                        }
                    }
                    else
                    {
                        A.H.LogMessage("Size found to be zero while saving album art in music folder: ");
                    }
                }
                else
                {
                    A.H.LogMessage("Could not find the file while trying to save album art in music folder: ");
                }
            }
            catch (Exception ex)
            {
                if (System.IO.File.Exists(oldFilename)) { try { System.IO.File.Move(oldFilename, newFilename); } catch { } }
                A.H.LogError("Error SaveAlbumArtInFolder(). Album Art URL: " + at.DownloadedAlbumArt[at.ImageIndexSelectedToSave].LocalImageURL, ex);
            }
            if (System.IO.File.Exists(oldFilename)) { DeleteFile(oldFilename); }
        }
        /// <summary>
        /// Builds the folder artwork file name from the SaveArtworkInFolderType template. Example:
        /// template "[artist] - [album].jpg" with artist "Y" and album "X" becomes "Y - X.jpg". An
        /// empty Album or AlbumArtist turns the whole name into "cover.jpg". A template with none
        /// of the three tokens is used as-is. The result always passes through SanitizeFilename, so
        /// tag text cannot put path characters into the name.
        /// </summary>
        private static string GetAlbumArtworkFilename(AlbumTrack at)
        {
            string artworkFilename = Properties.Settings.Default.SaveArtworkInFolderType;
            if (artworkFilename.Contains("[album]") || artworkFilename.Contains("[artist]") || artworkFilename.Contains("[filename]"))
            {
                // Both sides of this comparison are the same setting, so this block runs whenever
                // a token is present. The single-token checks below only match text that this
                // block left unchanged.
                if (string.Compare(artworkFilename, Properties.Settings.Default.SaveArtworkInFolderType, true) == 0)
                {
                    if (!string.IsNullOrEmpty(at.Album))
                        artworkFilename = artworkFilename.Replace("[album]", at.Album);
                    else
                        artworkFilename = "cover.jpg";
                    if (!string.IsNullOrEmpty(at.AlbumArtist))
                        artworkFilename = artworkFilename.Replace("[artist]", at.AlbumArtist);
                    else
                        artworkFilename = "cover.jpg";
                }
                if (string.Compare(artworkFilename, "[album].jpg", true) == 0)
                {
                    if (!string.IsNullOrEmpty(at.Album))
                        artworkFilename = artworkFilename.Replace("[album]", at.Album);
                    else
                        artworkFilename = "cover.jpg";
                }
                if (string.Compare(artworkFilename, "[artist].jpg", true) == 0)
                {
                    if (!string.IsNullOrEmpty(at.AlbumArtist))
                        artworkFilename = artworkFilename.Replace("[artist]", at.AlbumArtist);
                    else
                        artworkFilename = "cover.jpg";
                }
                if (string.Compare(artworkFilename, "[filename].jpg", true) == 0)
                {
                    if (!string.IsNullOrEmpty(at.Filename))
                        artworkFilename = artworkFilename.Replace("[filename]", System.IO.Path.GetFileNameWithoutExtension(at.Filename));
                    else
                        artworkFilename = "cover.jpg";
                }
            }
            // Sanitising here, after substitution, also covers characters that came from tag
            // values.
            return SanitizeFilename(artworkFilename);
        }
        /// <summary>
        /// Loads the first embedded picture of the track into at.Picture. Pictures of 807 bytes or
        /// fewer count as absent and give null. Read errors are swallowed and leave Picture
        /// unchanged.
        /// </summary>
        private static void FindAlbumArtInFile(AlbumTrack at)
        {
            try
            {
                TagLib.File f = TagLib.File.Create(at.Filename, TagLib.ReadStyle.None);
                at.Picture = (f.Tag.Pictures.Length == 0 || f.Tag.Pictures[0].Data.Data.Length <= 807 ? null : f.Tag.Pictures[0].Data.Data);
            }
            catch { }
        }

        /// <summary>
        /// Reapplies sorting and filtering on the list box's default collection view, then recounts
        /// the albums. Nothing happens before the list has an ItemsSource. Refresh errors are
        /// ignored, but the counts are still updated.
        /// </summary>
        private void RefreshTheListView()
        {
            if (this.imageListBox != null)
            {
                if (this.imageListBox.ItemsSource != null)
                {
                    try
                    {
                        CollectionViewSource.GetDefaultView(this.imageListBox.ItemsSource).Refresh();
                    }
                    catch { }

                    this.CurrentAlbums.UpdateCounts();
                }
            }
        }
        /// <summary>
        /// Returns the URL of the largest available image at or below the requested size, stepping
        /// down through goto case from Large to Medium, Small and Swatch. Example: a request for
        /// MediumImage when only SwatchImage is set returns the swatch URL. If none of the sizes
        /// from the requested one down is set, the result is null.
        /// </summary>
        private string GetLargestImageURL(AlbumTrack at, ImageSize imageSize)
        {
            switch (imageSize)
            {
                case ImageSize.LargeImage:
                    if (at.DownloadedAlbumArt[at.ImageIndexSelectedToSave].AmazonImageSet.LargeImage != null)
                        return at.DownloadedAlbumArt[at.ImageIndexSelectedToSave].AmazonImageSet.LargeImage.URL;
                    goto case ImageSize.MediumImage;
                case ImageSize.MediumImage:
                    if (at.DownloadedAlbumArt[at.ImageIndexSelectedToSave].AmazonImageSet.MediumImage != null)
                        return at.DownloadedAlbumArt[at.ImageIndexSelectedToSave].AmazonImageSet.MediumImage.URL;
                    goto case ImageSize.SmallImage;
                case ImageSize.SmallImage:
                    if (at.DownloadedAlbumArt[at.ImageIndexSelectedToSave].AmazonImageSet.SmallImage != null)
                        return at.DownloadedAlbumArt[at.ImageIndexSelectedToSave].AmazonImageSet.SmallImage.URL;
                    goto case ImageSize.SwatchImage;
                case ImageSize.SwatchImage:
                    if (at.DownloadedAlbumArt[at.ImageIndexSelectedToSave].AmazonImageSet.SwatchImage != null)
                        return at.DownloadedAlbumArt[at.ImageIndexSelectedToSave].AmazonImageSet.SwatchImage.URL;
                    else
                        break;
            }

            return null;
        }

        /// <summary>
        /// Caches a remote image under the album's folder, named after the text that follows the
        /// last "/" of the URL; for example "a/b/c.jpg" becomes "c.jpg". The download runs
        /// synchronously, and only when the file is missing or fails the image check. Download
        /// errors are swallowed. LocalImageURL is pointed at the cache path and the album is
        /// refreshed even when the download failed.
        /// </summary>
        private void SaveImageCacheFile(AlbumTrack albumTrack, string localFilename)
        {
            string cacheFile = System.IO.Path.Combine(A.H.GetAlbumPath(albumTrack), localFilename.Remove(0, localFilename.LastIndexOf("/") + 1));
            if (!System.IO.File.Exists(cacheFile) || IsInvalidImageFile(cacheFile, "SaveImageCacheFile"))
            {
                try
                {
                    using (WebClient wc = new WebClient())
                    {
                        // Proxy credentials are taken from the current Windows user, so downloads
                        // work behind an authenticating proxy.
                        wc.Proxy.Credentials = CredentialCache.DefaultCredentials;
                        Uri uri = new Uri(localFilename);
                        wc.DownloadFile(uri, cacheFile);
                    }
                }
                catch (Exception) { }
            }
            albumTrack.DownloadedAlbumArt[albumTrack.ImageIndexSelectedToSave].LocalImageURL = cacheFile;
            this.RefreshAlbumTrack(albumTrack);
        }

        /// <summary>
        /// Replaces every embedded picture in the track with the single selected image as the front
        /// cover. Track.Saved is set for audio files and for MP4 video, and stays false for other
        /// video files, which are still written to. Any failure is logged and leaves Saved
        /// unchanged.
        /// </summary>
        private static void SaveAlbumArtInFile(AlbumTrack at, AlbumTrack track)
        {
            try
            {
                bool isVideo = false;
                bool isMp4Video = false;
                if (IsVideoFileFormat(track.Filename)) { isVideo = true; if (IsMp4VideoFileFormat(track.Filename)) { isMp4Video = true; } }

                TagLib.IPicture albumArt = BuildAlbumArtPicture(at.DownloadedAlbumArt[at.ImageIndexSelectedToSave].LocalImageURL, track.Filename);

                TagLib.File tfile = TagLib.File.Create(track.Filename, TagLib.ReadStyle.None);

                tfile.Tag.Pictures = new TagLib.IPicture[] { albumArt };
                // Invalid ID3 frames are removed before Save so TagLib writes the file.
                A.H.RemoveInvalidID3Tags(tfile);
                tfile.Save();

                // The TagLib file is disposed only on success; if an exception is thrown earlier
                // it is left to the catch.
                tfile.Dispose();

                // Saved is set for non-video files and for video files that are also MP4 video, the
                // latter after the MP4 read-back; other video files stay unsaved.
                if ((isVideo) && (isMp4Video))
                {
                    // MP4 video artwork is read back before the track is marked saved.
                    ReadBackMp4Artwork(track.Filename);
                    track.Saved = true;
                }
                else if (!isVideo)
                {
                    track.Saved = true;
                }
            }
            catch (Exception e)
            {
                A.H.LogError("Error saving in file: ", e);
            }
        }
        /// <summary>
        /// Keeps the existing embedded pictures and puts the selected image first. The new array is
        /// one longer than the current one. Example: two existing pictures end up at indexes 1 and
        /// 2, and the new cover at index 0. Each old picture is rebuilt as a new Picture with the
        /// same type, description, data and MIME type before the array is assigned back. Saved
        /// follows the same audio, MP4 video and other video rule as SaveAlbumArtInFile.
        /// </summary>
        private static void AddAlbumArtInFile(AlbumTrack at, AlbumTrack track)
        {
            try
            {
                bool isVideo = false;
                bool isMp4Video = false;
                if (IsVideoFileFormat(track.Filename)) { isVideo = true; if (IsMp4VideoFileFormat(track.Filename)) { isMp4Video = true; } }

                TagLib.File tfile = TagLib.File.Create(track.Filename, TagLib.ReadStyle.None);
                TagLib.IPicture albumArt = BuildAlbumArtPicture(at.DownloadedAlbumArt[at.ImageIndexSelectedToSave].LocalImageURL, track.Filename);
                TagLib.IPicture[] pics = new IPicture[tfile.Tag.Pictures.Length + 1];

                int index = 1;
                foreach (IPicture pic in tfile.Tag.Pictures)
                {
                    IPicture picture = new Picture();
                    picture.Type = pic.Type;
                    picture.Description = pic.Description;
                    picture.Data = pic.Data;
                    picture.MimeType = pic.MimeType;
                    pics[index] = picture;
                    index++;
                }

                pics[0] = albumArt;
                tfile.Tag.Pictures = pics;

                A.H.RemoveInvalidID3Tags(tfile);
                tfile.Save();

                tfile.Dispose();

                if ((isVideo) && (isMp4Video))
                {
                    ReadBackMp4Artwork(track.Filename);
                    track.Saved = true;
                }
                else if (!isVideo)
                {
                    track.Saved = true;
                }
            }
            catch (Exception e)
            {
                A.H.LogError("Error saving in file: ", e);
            }
        }
        /// <summary>
        /// Loads the image file into a TagLib picture typed as front cover with description
        /// "Cover". The trackFilename argument is not read.
        /// </summary>
        private static IPicture BuildAlbumArtPicture(string imagePath, string trackFilename)
        {
            TagLib.IPicture albumArt = new TagLib.Picture(imagePath);
            albumArt.Type = TagLib.PictureType.FrontCover;
            albumArt.Description = "Cover";

            return albumArt;
        }

        /// <summary>
        /// Sends one ItemSearch request per album in a single batched call. Results are matched
        /// back to albums by index, which assumes the response keeps request order. For each album,
        /// up to 3 items (or 1 under MP3Downloads) are cached and downloaded. An album left with no
        /// art and not Completed goes to BrowseForAlbumArt; a Completed album goes on to
        /// SaveMyAlbumArt. If anything throws outside the per-item handlers, every album goes
        /// through SaveMyAlbumArt. The return value is the elapsed time of the stopwatch, which
        /// only starts after the response arrives.
        /// </summary>
        private int StartSearchingForAlbumArt(List<AlbumTrack> albums)
        {
            System.Diagnostics.Stopwatch stopWatch = new System.Diagnostics.Stopwatch();
            try
            {
                AmazonProductAdvtApi.AWSECommerceService client = new AmazonProductAdvtApi.AWSECommerceService();

                client.Destination = new Uri(AmazonLocale.GetAmazonLocaleFromEnum(Properties.Settings.Default.AmazonLocaleIndex));

                AmazonProductAdvtApi.AmazonHmacAssertion customToken = new AmazonProductAdvtApi.AmazonHmacAssertion("YOUR_AWS_ACCESS_KEY_ID", "YOUR_AWS_SECRET_KEY");
                client.SetPolicy(customToken.Policy());

                // The timeout is in milliseconds, so a batch call gives up after 15 seconds.
                client.Timeout = 15000;
                AmazonProductAdvtApi.ItemSearchRequest request = new AmazonProductAdvtApi.ItemSearchRequest();
                request.ResponseGroup = new string[] { "Small", "Images" };
                request.SearchIndex = "Music";
                request.ItemPage = "2";

                AmazonProductAdvtApi.ItemSearch search = new AmazonProductAdvtApi.ItemSearch();
                search.AssociateTag = "associatetag";
                search.AWSAccessKeyId = "YOUR_AWS_ACCESS_KEY_ID";
                search.Shared = request;

                List<AmazonProductAdvtApi.ItemSearchRequest> items = new List<AmazonProductAdvtApi.ItemSearchRequest>();
                foreach (AlbumTrack at in albums)
                {
                    // The request is shared by the whole batch, so one album flagged MP3Downloads
                    // switches the search index for every album. It also caps every album below at
                    // one item.
                    if (at.FindingAlbumArtStatus == FindAlbumArtStatus.MP3Downloads) request.SearchIndex = "MP3Downloads";
                    at.SearchingStatus = SearchStatus.Searching;
                    AmazonProductAdvtApi.ItemSearchRequest item = this.GetInitialAmazonSearchRequest(at);
                    items.Add(item);
                }

                search.Request = items.ToArray();
                AmazonProductAdvtApi.ItemSearchResponse response = client.ItemSearch(search);
                // The stopwatch starts after the network call, so the call's own time is never
                // counted.
                stopWatch.Start();

                if (response == null)
                    throw new Exception(@"An 'ItemSearchResponse' null, for Amazon search for albumart");

                // An empty Items array skips all per-album handling, including the fallbacks
                // below.
                if (response.Items.Length > 0)
                {
                    for (int i = 0; i < items.Count; i++)
                    {
                        AlbumTrack albumItem = albums[i];
                        if (response.Items[i].Item != null)
                        {
                            int maxItemCount = response.Items[i].Item.Length;
                            if (maxItemCount > 3) maxItemCount = 3;
                            if (request.SearchIndex == "MP3Downloads") maxItemCount = 1;

                            for (int itemCount = 0; itemCount < maxItemCount; ++itemCount)
                            {
                                if (response.Items[i].Item[itemCount] == null) continue;
                                AmazonProductAdvtApi.Item item = response.Items[i].Item[itemCount];
                                if (item.ImageSets == null) continue;
                                if (item.ImageSets.Length == 0) continue;
                                if (item.ImageSets[0].ImageSet == null) continue;
                                if (item.ImageSets[0].ImageSet.Length == 0) continue;
                                if (item.ImageSets[0].ImageSet[0] == null) continue;

                                try
                                {
                                    // Caching the image set and the purchase URL is best-effort.
                                    // Each failure is logged separately and does not stop the
                                    // download below.
                                    this.SaveAWSImageSet(item.ImageSets[0].ImageSet[0], albumItem, itemCount);
                                    try
                                    {
                                        this.SaveAWSImageItem(item.DetailPageURL, albumItem, itemCount);
                                    }
                                    catch (Exception ex)
                                    {
                                        A.H.LogError("Error StartSearchingForAlbumArt() -- PurchaseUrl Timeout", ex);
                                    }
                                }
                                catch (Exception ex)
                                {
                                    A.H.LogError("Error StartSearchingForAlbumArt() -- SaveAWSImageSet Timeout", ex);
                                }

                                string purchaseUrl = item.DetailPageURL ?? string.Empty;
                                // The download still starts if caching failed, because it takes
                                // the image set straight from the response.
                                this.DownloadAmazonImage(albumItem, itemCount, item.ImageSets[0].ImageSet[0], purchaseUrl);
                            }
                        }

                        if ((albumItem.FindingAlbumArtStatus != FindAlbumArtStatus.Completed) && (albumItem.DownloadedAlbumArt.Count == 0))
                        {
                            // The stopwatch is restarted, so each fallback album records the time
                            // since the previous one, or since the response. The returned total
                            // covers only the span after the last restart.
                            stopWatch.Stop();
                            albumItem.MillisecondsSinceLastSearch = Convert.ToInt32(stopWatch.ElapsedMilliseconds);
                            stopWatch.Reset();
                            stopWatch.Start();
                            this.BrowseForAlbumArt(new List<AlbumTrack> { albumItem }, false, AdditionalSearchType.FromFullSearch);
                        }
                        else if (albumItem.FindingAlbumArtStatus == FindAlbumArtStatus.Completed)
                        {
                            this.SaveMyAlbumArt(albumItem);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                A.H.LogError("startSearchingForAlbumArt Exception", ex);
                foreach (AlbumTrack at in albums)
                {
                    this.SaveMyAlbumArt(at);
                }
            }
            finally
            {
                stopWatch.Stop();
            }
            return Convert.ToInt32(stopWatch.ElapsedMilliseconds);
        }

        /// <summary>
        /// Routes a single album onward. With no downloaded art it gets a fallback browse; with art
        /// it also gets Google image results. The album is refreshed in both cases.
        /// </summary>
        private void SaveMyAlbumArt(AlbumTrack albumTrack)
        {
            List<AlbumTrack> albums = new List<AlbumTrack>();
            albums.Add(albumTrack);
            if (albumTrack.DownloadedAlbumArt.Count == 0)
            {
                this.BrowseForAlbumArt(albums, false, AdditionalSearchType.FromFullSearch);
            }
            else
            {
                this.SearchGoogleImages(albums);
            }
            albums.ForEach(this.RefreshAlbumTrack);
            albums.Clear();
        }

        /// <summary>
        /// Builds a query of cleaned artist plus album: brackets are removed, then special
        /// characters, then double spaces, then the query is cleaned. Results come from the on-disk
        /// GIS cache file when it exists, and otherwise from a live search. Only non-empty live
        /// results are written to disk, so an album with no hits is searched again next time. Each
        /// album's failure is logged and the loop continues.
        /// </summary>
        private void SearchGoogleImages(List<AlbumTrack> albums)
        {
            foreach (AlbumTrack albumTrack in albums)
            {
                try
                {
                    string artist = string.Empty;
                    if (!string.IsNullOrEmpty(albumTrack.AlbumArtist))
                        artist = albumTrack.AlbumArtist.Trim();
                    // Album goes through ToSafeString before Trim; AlbumArtist is guarded with
                    // IsNullOrEmpty above.
                    string album = ToSafeString(albumTrack.Album).Trim();
                    artist = RemoveDoubleSpaces(RemoveSpecialCharacters(RemoveTextInBrackets(artist)));
                    album = RemoveDoubleSpaces(RemoveSpecialCharacters(RemoveTextInBrackets(album)));
                    string query = artist + " " + album;
                    query = CleanSearchQuery(query.Trim());

                    List<AlbumArtSources.SearchResult> results = new List<AlbumArtSources.SearchResult>();
                    if (System.IO.File.Exists(GetAlbumTrackTempSearchResultPath(albumTrack, AdditionalSearchSources.GIS)))
                    {
                        results.AddRange(this.LoadSearchResultsFromDisk(albumTrack, AdditionalSearchSources.GIS));
                    }
                    else
                    {
                        List<AlbumArtSources.SearchResult> found = AlbumArtSources.GoogleImageSearch.SearchService.SearchImages(query, 0, 4, false, AlbumArtSources.GoogleImageSearch.SafeSearchFiltering.Moderate);
                        if (found.Count > 0)
                        {
                            results.AddRange(found);
                            this.SaveSearchResultsToDisk(found, albumTrack, AdditionalSearchSources.GIS);
                        }
                    }
                    this.AddSearchResultsToAlbumTrack(albumTrack, results);
                }
                catch (Exception ex)
                {
                    A.H.LogError("Error SearchGoogleImages()", ex);
                }
            }
        }

        /// <summary>
        /// Picks the best image in the set, starts an async download to the highlighted artwork
        /// path when no valid file is there, and adds the entry to DownloadedAlbumArt at once,
        /// before the download finishes. The completion handler removes the entry later if the file
        /// proves invalid. A null best image, or a missing width or height, throws; the error is
        /// logged, no entry is added, and the status is not set to Completed.
        /// </summary>
        private void DownloadAmazonImage(AlbumTrack albumTrack, int index, AmazonProductAdvtApi.ImageSet imageSet, string purchaseUrl)
        {
            albumTrack.SearchingStatus = SearchStatus.Downloading;
            try
            {
                AmazonProductAdvtApi.Image image = this.BestMatchingFromImageSet(imageSet);
                string imageUrl = image.URL;
                // The size label has the form "500 X 500", built from the reported dimensions
                // rather than from the downloaded file.
                string widthHeight = image.Width.Value.ToString() + @" X " + image.Height.Value.ToString();
                string localFilename = this.GetHighlightedArtworkDestinationFilePath(albumTrack, index);
                if (!System.IO.File.Exists(localFilename) || IsInvalidImageFile(localFilename, "DownloadAmazonImage"))
                {
                    using (WebClient wc = new WebClient())
                    {
                        wc.Proxy.Credentials = CredentialCache.DefaultCredentials;
                        Uri uri = new Uri(imageUrl);
                        wc.DownloadFileCompleted += new AsyncCompletedEventHandler(webClient_ImageDownloadFileCompleted);
                        // The AlbumTrackDownload state carries the album and local path, so the
                        // completion handler can find the matching entry.
                        wc.DownloadFileAsync(uri, localFilename, new AlbumTrackDownload(albumTrack, localFilename, uri.ToString()));
                    }
                }
                albumTrack.DownloadedAlbumArt.Add(new DownloadedAlbumArtProperties(imageUrl, localFilename, SearchSource.Amazon, widthHeight, imageSet, (int)image.Width.Value, (int)image.Height.Value, purchaseUrl));
                this.RefreshAlbumTrack(albumTrack);
                // Completed is what sends this album to SaveMyAlbumArt in
                // StartSearchingForAlbumArt.
                albumTrack.FindingAlbumArtStatus = FindAlbumArtStatus.Completed;
            }
            catch (Exception ex)
            {
                A.H.LogError("DownloadAmazonImage", ex);
            }
        }

        /// <summary>
        /// Runs when an async image download ends, whether or not it succeeded. It checks only the
        /// first DownloadedAlbumArt entry whose LocalImageURL equals the downloaded path, and
        /// removes it if the file fails the image check. Removals are collected first and applied
        /// after the loop, because removing inside the foreach would break the enumeration.
        /// </summary>
        private void webClient_ImageDownloadFileCompleted(object sender, AsyncCompletedEventArgs e)
        {
            try
            {
                AlbumTrackDownload info = (AlbumTrackDownload)e.UserState;
                this.RefreshAlbumTrack(info.Album);

                List<DownloadedAlbumArtProperties> invalidImages = new List<DownloadedAlbumArtProperties>();
                foreach (DownloadedAlbumArtProperties properties in info.Album.DownloadedAlbumArt)
                {
                    if (info.Filename != properties.LocalImageURL) continue;
                    if (IsInvalidImageFile(properties.LocalImageURL, "webClient_ImageDownloadFileCompleted"))
                        invalidImages.Add(properties);
                    break;
                }

                foreach (DownloadedAlbumArtProperties properties in invalidImages)
                {
                    info.Album.DownloadedAlbumArt.Remove(properties);
                    this.RefreshAlbumTrack(info.Album);
                }
            }
            catch (Exception ex)
            {
                A.H.LogError("webClient_ImageDownloadFileCompleted", ex);
            }
        }

        /// <summary>
        /// Picks the first image with a non-empty URL, in the order Large, Medium, Tiny, Small,
        /// Thumbnail, Swatch. Tiny is tried before Small. The result is null when none qualify.
        /// </summary>
        private AmazonProductAdvtApi.Image BestMatchingFromImageSet(AmazonProductAdvtApi.ImageSet imageSet)
        {
            if (imageSet.LargeImage != null && !string.IsNullOrEmpty(imageSet.LargeImage.URL))
                return imageSet.LargeImage;
            if (imageSet.MediumImage != null && !string.IsNullOrEmpty(imageSet.MediumImage.URL))
                return imageSet.MediumImage;
            if (imageSet.TinyImage != null && !string.IsNullOrEmpty(imageSet.TinyImage.URL))
                return imageSet.TinyImage;
            if (imageSet.SmallImage != null && !string.IsNullOrEmpty(imageSet.SmallImage.URL))
                return imageSet.SmallImage;
            if (imageSet.ThumbnailImage != null && !string.IsNullOrEmpty(imageSet.ThumbnailImage.URL))
                return imageSet.ThumbnailImage;
            if (imageSet.SwatchImage != null && !string.IsNullOrEmpty(imageSet.SwatchImage.URL))
                return imageSet.SwatchImage;
            return null;
        }

        /// <summary>
        /// Stores the item's detail page URL as plain text in the per-album, per-index cache file.
        /// IO errors reach the caller.
        /// </summary>
        private void SaveAWSImageItem(string url, AlbumTrack albumTrack, int index)
        {
            string cacheFile = this.GetAWSImageItemCacheFile(albumTrack, index);
            System.IO.File.WriteAllText(cacheFile, url);
        }

        /// <summary>
        /// Reads the cached URL back. Any failure, including a missing file, gives an empty string.
        /// </summary>
        private string RetrieveAWSImageItem(AlbumTrack albumTrack, int index)
        {
            string savedAWSImageItem = string.Empty;
            try
            {
                savedAWSImageItem = System.IO.File.ReadAllText(this.GetAWSImageItemCacheFile(albumTrack, index));
            }
            catch { }

            return savedAWSImageItem;
        }

        /// <summary>
        /// Serialises the image set to XML in its per-album, per-index cache file. FileMode.Create
        /// overwrites an earlier cache. Errors reach the caller, which logs them.
        /// </summary>
        private void SaveAWSImageSet(AmazonProductAdvtApi.ImageSet imageSet, AlbumTrack albumTrack, int index)
        {
            string cacheFile = this.GetAWSImageSetCacheFile(albumTrack, index);
            using (Stream stream = System.IO.File.Open(cacheFile, FileMode.Create))
            {
                XmlSerializer serializer = new XmlSerializer(typeof(AmazonProductAdvtApi.ImageSet));
                serializer.Serialize(stream, imageSet);
            }
        }

        /// <summary>
        /// Deserialises the cached image set. A missing file or unreadable XML gives null instead
        /// of an exception.
        /// </summary>
        private AmazonProductAdvtApi.ImageSet RetrieveAWSImageSet(AlbumTrack albumTrack, int index)
        {
            try
            {
                using (Stream stream = System.IO.File.Open(this.GetAWSImageSetCacheFile(albumTrack, index), FileMode.Open))
                {
                    XmlSerializer serializer = new XmlSerializer(typeof(AmazonProductAdvtApi.ImageSet));
                    return (AmazonProductAdvtApi.ImageSet)serializer.Deserialize(stream);
                }
            }
            catch { return null; }
        }
        #endregion
	}
}
