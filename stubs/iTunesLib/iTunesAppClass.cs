// Stands for iTunes, the host program behind the iTunesApp COM class: its library is the audio files under one
// folder (named by the environment variable ITUNES_MUSIC_FOLDER, else the user's Music folder), with the album and
// artist tags read when it starts and again when a track is told to update from its file.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using TagLib;

namespace iTunesLib
{
    public class iTunesAppClass : iTunesApp
    {
        readonly Library library = new Library();

        public iTunesAppClass()
        {
            string folder = Environment.GetEnvironmentVariable("ITUNES_MUSIC_FOLDER");
            if (string.IsNullOrEmpty(folder))
                folder = Environment.GetFolderPath(Environment.SpecialFolder.MyMusic);

            foreach (string path in Directory.EnumerateFiles(folder, "*", SearchOption.AllDirectories))
            {
                try
                {
                    using (TagLib.File file = TagLib.File.Create(path))
                    {
                        if ((file.Properties.MediaTypes & MediaTypes.Audio) != 0)
                            library.Tracks.Add(new Track(path, file.Tag));
                    }
                }
                catch (UnsupportedFormatException) { }
                catch (CorruptFileException) { }
            }
        }

        public IITLibraryPlaylist LibraryPlaylist { get { return library; } }

        class Library : IITLibraryPlaylist
        {
            public readonly List<Track> Tracks = new List<Track>();

            public IITTrackCollection Search(string SearchText, ITPlaylistSearchField SearchFields)
            {
                var found = new TrackCollection();
                found.AddRange(Tracks.Where(t => t.Fields(SearchFields).Any(s => s != null && s.IndexOf(SearchText, StringComparison.OrdinalIgnoreCase) >= 0)));
                return found.Count == 0 ? null : found;
            }
        }

        class TrackCollection : List<IITTrack>, IITTrackCollection
        {
        }

        class Track : IITFileOrCDTrack
        {
            string album;
            string[] artists;

            public Track(string location, Tag tag)
            {
                Location = location;
                Read(tag);
            }

            public string Location { get; private set; }

            public void UpdateInfoFromFile()
            {
                using (TagLib.File file = TagLib.File.Create(Location))
                    Read(file.Tag);
            }

            void Read(Tag tag)
            {
                album = tag.Album;
                artists = tag.Performers.Concat(tag.AlbumArtists).ToArray();
            }

            public IEnumerable<string> Fields(ITPlaylistSearchField field)
            {
                switch (field)
                {
                    case ITPlaylistSearchField.ITPlaylistSearchFieldAlbums: return new[] { album };
                    case ITPlaylistSearchField.ITPlaylistSearchFieldArtists: return artists;
                    default: throw new NotSupportedException("iTunes stand-in searches albums and artists only: " + field);
                }
            }
        }
    }
}
