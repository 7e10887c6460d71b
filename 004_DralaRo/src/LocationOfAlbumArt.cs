/*
 * Two explicit values: Embedded is 0 and LocalFile is 1.
 */
namespace DralaRo
{
    public enum LocationOfAlbumArt
    {
        Embedded = 0,
        LocalFile = 1
    }

}
