namespace DralaRo
{
    /// <summary>
    /// Implicit values 0 to 6. AAE is the default. YAHOO and AKAMAI name the cache files of the
    /// Yahoo results and of the merged secondary results.
    /// </summary>
    public enum AdditionalSearchSources
    {
        AAE,
        ACDC,
        DISC,
        GIS,
        JUNO,
        YAHOO,
        AKAMAI
    }
}
