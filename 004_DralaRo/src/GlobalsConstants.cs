namespace Globals
{
    /// <summary>
    /// Texts and names of the main window's search.
    /// </summary>
    public static class Constants
    {
        public const string AnimationDurationStringOf0point2Seconds = "0:0:0.2";
        public const string FileExtensionPrefix = ".";
        public const string MessageBoxError = "Error";
        public const string BuyNowUrl = "https://www.vendor.example/";
        public const string BeginningSearch = "Searching albums: ";
        public const string ReloadingImages = "Reloading images: ";
        public const string FindingAdditionalAlbumArt = "Finding additional album art: ";
        public const string FindingAlbumArt = "Finding album art: ";
        public const string HighlightedArtworkDestinationFileName = "highlighted";
        public const string HighlightedArtworkDestinationFileName2 = "highlighted2";
    }
}
