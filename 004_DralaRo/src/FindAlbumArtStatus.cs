/*
 * Seven values with implicit numbers 0 to 6, Default first at 0.
 */
namespace DralaRo
{
    public enum FindAlbumArtStatus
    {
        Default,
        RemovedDiacritics,
        RemoveNonAlphanumeric,
        VariousArtists,
        Soundtrack,
        Completed,
        MP3Downloads
    }
}
