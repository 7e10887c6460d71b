// The album model read from tagged audio files the test writes, and the search for audio files in a folder tree.
using System;
using System.ComponentModel;
using System.IO;
using System.Linq;
using Xunit;

namespace DralaRo.Tests
{
    public class AlbumModelTests : IDisposable
    {
        readonly string folder = Path.Combine(Path.GetTempPath(), "dralaro-" + Guid.NewGuid().ToString("N"));

        public AlbumModelTests()
        {
            Directory.CreateDirectory(folder);
        }

        public void Dispose()
        {
            Directory.Delete(folder, true);
        }

        /// <summary>A few silent MPEG-1 layer III frames (128 kbit/s, 44.1 kHz) tagged with TagLib.</summary>
        TagLib.File Mp3(string name, string album, string artist, bool withArt = false, string title = null)
        {
            string path = Path.Combine(folder, name);
            var frame = new byte[417];
            frame[0] = 0xFF;
            frame[1] = 0xFB;
            frame[2] = 0x90;
            File.WriteAllBytes(path, Enumerable.Repeat(frame, 4).SelectMany(f => f).ToArray());
            using (var file = TagLib.File.Create(path))
            {
                file.Tag.Album = album;
                file.Tag.Title = title;
                file.Tag.Performers = new[] { artist };
                if (withArt)
                {
                    file.Tag.Pictures = new TagLib.IPicture[] { new TagLib.Picture(new TagLib.ByteVector(new byte[900])) { Type = TagLib.PictureType.FrontCover } };
                }
                file.Save();
            }
            return TagLib.File.Create(path);
        }

        [Fact]
        public void AlbumTrackTakesTheAlbumFromTheTitleAndTheArtistFromThePerformer()
        {
            var track = new AlbumTrack(Mp3("a.mp3", null, " Daft Punk ", true, "Discovery"));

            Assert.Equal("Discovery", track.Album);
            Assert.Equal("Daft Punk", track.AlbumArtist);
            Assert.Equal(900, track.Picture.Length);
            // A title holding "-" is a track title, not an album.
            Assert.Equal("", new AlbumTrack(Mp3("b.mp3", null, "Daft Punk", false, "One More Time - Radio Edit")).Album);
        }

        [Fact]
        public void SearchTermsChangeWhenTheArtistOrTheAlbumDiffersFromTheLastSearch()
        {
            var track = new AlbumTrack(Mp3("a.mp3", "Discovery", "Daft Punk"));
            track.LastSearchedAlbum = track.Album;
            track.LastSearchedAlbumArtist = track.AlbumArtist;
            Assert.False(track.SearchTermsChangedSinceLastSearch);

            // The artist edited, then the album set to what was searched: the artist still differs.
            track.AlbumArtist = "Daft Punk Live";
            track.Album = "Discovery";

            Assert.True(track.SearchTermsChangedSinceLastSearch);
        }

        [Fact]
        public void FileSearchFindsTheAudioFilesOfAFolderTreeOnly()
        {
            string deeper = Directory.CreateDirectory(Path.Combine(folder, "Disc 1", "Bonus")).FullName;
            string[] audio = { Path.Combine(folder, "a.mp3"), Path.Combine(folder, "Disc 1", "b.FLAC"), Path.Combine(deeper, "c.m4a") };
            foreach (string path in audio.Concat(new[] { Path.Combine(folder, "cover.jpg"), Path.Combine(deeper, "notes.txt"), Path.Combine(folder, "mp3") }))
            {
                File.WriteAllText(path, "");
            }
            var search = new FileSearch();
            search.SearchExtensions.AddRange(new[] { ".mp3", ".flac", ".m4a" });

            var found = search.SearchList(new[] { folder }.ToList(), new BackgroundWorker());

            Assert.Equal(audio.OrderBy(p => p), found.OrderBy(p => p));
        }
    }
}
