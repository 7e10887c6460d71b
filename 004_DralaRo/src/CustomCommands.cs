/*
 * Defines the application's routed commands as shared static instances that XAML and code-behind
 * refer to by field. A command carries no behavior of its own. When it is invoked, WPF routes it
 * up the element tree from the focused element until a CommandBinding for that same instance
 * supplies the Executed and CanExecute handlers. Every name string matches its field name, and
 * every command has CustomCommands as its owner type.
 */
using System.Windows.Input;

namespace DralaRo
{
    public class CustomCommands
    {
        /// <summary>
        /// The name and owner type together identify the command, so a new command should follow
        /// the same pattern, with a name equal to its field.
        /// </summary>
        public static readonly RoutedCommand SearchForAlbumArtMultiple = new RoutedCommand("SearchForAlbumArtMultiple", typeof(CustomCommands));
        public static readonly RoutedCommand FindAlbumArtSingle = new RoutedCommand("FindAlbumArtSingle", typeof(CustomCommands));
        public static readonly RoutedCommand BrowseForAlbumArt = new RoutedCommand("BrowseForAlbumArt", typeof(CustomCommands));
        public static readonly RoutedCommand RemoveAlbumFromList = new RoutedCommand("RemoveAlbumFromList", typeof(CustomCommands));
        /// <summary>
        /// This command is a separate instance from the next one even though their names overlap,
        /// so each can have its own binding and enabled state.
        /// </summary>
        public static readonly RoutedCommand DeleteAlbumArtworkFromFiles = new RoutedCommand("DeleteAlbumArtworkFromFiles", typeof(CustomCommands));
        public static readonly RoutedCommand DeleteAlbumArtworkFromFilesAlbumOptions = new RoutedCommand("DeleteAlbumArtworkFromFilesAlbumOptions", typeof(CustomCommands));
        public static readonly RoutedCommand SaveImages = new RoutedCommand("SaveImages", typeof(CustomCommands));
        public static readonly RoutedCommand SelectToSave = new RoutedCommand("SelectToSave", typeof(CustomCommands));
        public static readonly RoutedCommand ClearSearchResults = new RoutedCommand("ClearSearchResults", typeof(CustomCommands));
        public static readonly RoutedCommand Cancel = new RoutedCommand("Cancel", typeof(CustomCommands));
        public static readonly RoutedCommand CheckAllToSave = new RoutedCommand("CheckAllToSave", typeof(CustomCommands));
        public static readonly RoutedCommand CheckNoneToSave = new RoutedCommand("CheckNoneToSave", typeof(CustomCommands));
        public static readonly RoutedCommand ClearAlbumList = new RoutedCommand("ClearAlbumList", typeof(CustomCommands));
        public static readonly RoutedCommand ClearSavedAlbums = new RoutedCommand("ClearSavedAlbums", typeof(CustomCommands));
        public static readonly RoutedCommand ClearAllSearchResults = new RoutedCommand("ClearAllSearchResults", typeof(CustomCommands));
        public static readonly RoutedCommand OnlineManual = new RoutedCommand("OnlineManual", typeof(CustomCommands));
        public static readonly RoutedCommand Support = new RoutedCommand("Support", typeof(CustomCommands));
        public static readonly RoutedCommand CheckForUpdates = new RoutedCommand("CheckForUpdates", typeof(CustomCommands));
        public static readonly RoutedCommand About = new RoutedCommand("About", typeof(CustomCommands));
        /// <summary>
        /// The four Browse commands are separate instances from CheckAllToSave, CheckNoneToSave and
        /// the other list commands, so binding a handler to one does not affect the other.
        /// </summary>
        public static readonly RoutedCommand BrowseUncheckAll = new RoutedCommand("BrowseUncheckAll", typeof(CustomCommands));
        public static readonly RoutedCommand BrowseCheckAll = new RoutedCommand("BrowseCheckAll", typeof(CustomCommands));
        public static readonly RoutedCommand BrowseRemoveAll = new RoutedCommand("BrowseRemoveAll", typeof(CustomCommands));
        public static readonly RoutedCommand BrowseRemoveSelected = new RoutedCommand("BrowseRemoveSelected", typeof(CustomCommands));
    }
}
