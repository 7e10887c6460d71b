using System.Collections;

namespace DralaRo
{
    public class SortAlbumsByAlbumArtist : IComparer
    {
        public SortAlbumsByAlbumArtist()
        { }

        /// <summary>
        /// Orders by album artist, then album; both arguments must be AlbumTracks with non-null
        /// Album and AlbumArtist, or this throws.
        /// </summary>
        public int Compare(object x, object y)
        {
            AlbumTrack one = x as AlbumTrack;
            AlbumTrack two = y as AlbumTrack;

            //Note: To get the reverse order you negative the compare result in VB or C#!
            int artistComparison = one.AlbumArtist.CompareTo(two.AlbumArtist);

            //---artists are the same, compare by album name
            if (artistComparison == 0)
                return one.Album.CompareTo(two.Album);

            return artistComparison;
        }
    }
}
