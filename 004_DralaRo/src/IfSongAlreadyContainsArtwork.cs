/*
 * Three explicit values, 0 to 2: exclude, add or replace existing artwork.
 */
namespace DralaRo
{
    public enum IfSongAlreadyContainsArtwork
    {
        Exclude = 0,
        Add = 1,
        Replace = 2,
    }
}
