using System.Windows.Input;

namespace DralaRo
{
    /// <summary>
    /// Routed commands shared by menus, buttons and key bindings. Because they are static readonly,
    /// every binding and invoker refers to the same command object. A new command needs both a
    /// field here and a binding wherever it is handled.
    /// </summary>
    public class CustomCommands
    {
        public static readonly RoutedCommand SearchForAlbumArtMultiple;
        public static readonly RoutedCommand FindAlbumArtSingle;
        public static readonly RoutedCommand BrowseForAlbumArt;
        public static readonly RoutedCommand RemoveAlbumFromList;
        public static readonly RoutedCommand DeleteAlbumArtworkFromFiles;
        public static readonly RoutedCommand DeleteAlbumArtworkFromFilesAlbumOptions;
        public static readonly RoutedCommand SaveImages;
        public static readonly RoutedCommand SelectToSave;
        public static readonly RoutedCommand ClearSearchResults;
        public static readonly RoutedCommand Cancel;
        public static readonly RoutedCommand CheckAllToSave;
        public static readonly RoutedCommand CheckNoneToSave;
        public static readonly RoutedCommand ClearAlbumList;
        public static readonly RoutedCommand ClearSavedAlbums;
        public static readonly RoutedCommand ClearAllSearchResults;
        public static readonly RoutedCommand OnlineManual;
        public static readonly RoutedCommand Support;
        public static readonly RoutedCommand CheckForUpdates;
        public static readonly RoutedCommand About;
        public static readonly RoutedCommand BrowseUncheckAll;
        public static readonly RoutedCommand BrowseCheckAll;
        public static readonly RoutedCommand BrowseRemoveAll;
        public static readonly RoutedCommand BrowseRemoveSelected;
    }
}
