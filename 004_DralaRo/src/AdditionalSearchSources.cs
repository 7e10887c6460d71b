namespace DralaRo
{
    /// <summary>
    /// Implicit values 0 to 4. AAE is the default.
    /// </summary>
    public enum AdditionalSearchSources
    {
        AAE,
        ACDC,
        DISC,
        GIS,
        JUNO
    }
}
