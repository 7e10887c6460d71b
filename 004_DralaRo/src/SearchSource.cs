/*
 * Six explicit values 0 to 5, declared out of numeric order.
 */
namespace DralaRo
{
    public enum SearchSource
    {
        Amazon = 1,
        Clipboard = 0,
        Discogs = 4,
        GoogleImageSearch = 5,
        Local = 2,
        SecondarySource = 3
    }
}
