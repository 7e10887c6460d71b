using System.Collections;

namespace iTunesLib
{
    /// <summary>
    /// The iTunes application; iTunesAppClass (the host) implements it.
    /// </summary>
    public interface iTunesApp
    {
        /// <summary>
        /// The playlist that holds the whole library.
        /// </summary>
        IITLibraryPlaylist LibraryPlaylist { get; }
    }

    public interface IITLibraryPlaylist
    {
        /// <summary>
        /// The library tracks whose field contains the text, or null when none does.
        /// </summary>
        IITTrackCollection Search(string SearchText, ITPlaylistSearchField SearchFields);
    }

    /// <summary>
    /// Enumerates IITTrack objects.
    /// </summary>
    public interface IITTrackCollection : IEnumerable
    {
    }

    public interface IITTrack
    {
    }

    /// <summary>
    /// A library track backed by a file (or a CD track).
    /// </summary>
    public interface IITFileOrCDTrack : IITTrack
    {
        /// <summary>
        /// Full path of the track's file.
        /// </summary>
        string Location { get; }

        /// <summary>
        /// Re-reads the track's information (tags, artwork) from its file.
        /// </summary>
        void UpdateInfoFromFile();
    }
}
