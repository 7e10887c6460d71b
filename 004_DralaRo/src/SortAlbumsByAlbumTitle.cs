using System.Collections;

namespace DralaRo
{
    public class SortAlbumsByAlbumTitle : IComparer
    {
        public SortAlbumsByAlbumTitle()
        { }

        /// <summary>
        /// Orders by album, then album artist, using culture-sensitive CompareTo; both arguments
        /// must be AlbumTracks with non-null tags.
        /// </summary>
        public int Compare(object x, object y)
        {
            AlbumTrack one = x as AlbumTrack;
            AlbumTrack two = y as AlbumTrack;
            //Note: To get the reverse order you negative the compare result in VB or C#! 
            int albumComparison = one.Album.CompareTo(two.Album);

            //---same album, compare by album artist
            return albumComparison == 0 ? one.AlbumArtist.CompareTo(two.AlbumArtist) : albumComparison;
        }
    }
}
