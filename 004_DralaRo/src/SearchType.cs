/*
 * Two values, implicitly 0 and 1: Amazon and AdditionalSources.
 */
namespace DralaRo
{
    public enum SearchType
    {
        Amazon,
        AdditionalSources
    }
}
