/*
 * Three values, implicitly 0 to 2, from Active through Moderate to Off.
 */
using Newtonsoft.Json;

namespace DralaRo.AlbumArtSources.GoogleImageSearch
{
    public enum SafeSearchFiltering
    {
        Active,
        Moderate,
        Off
    }
}
