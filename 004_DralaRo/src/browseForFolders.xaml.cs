/*
 * A WPF dialog for picking folders: a file-view control inside an overlay lets the user check
 * items, and each check change it reports is mirrored into the CheckedDirectories collection held
 * as data of the "checkedDirectoriesListSource" window resource. The check-all, uncheck-all,
 * remove-selected and remove-all commands, and the list box keys, edit that collection and keep
 * the view's check marks in step with it. When the view moves to another folder, paths already in
 * the collection are checked again. OK, Cancel and Escape set DialogResult. On closing, the window
 * stores the current folder in settings and copies every collected path into SelectedDirectories
 * for the caller.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Threading;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Data;
using System.Windows.Documents;
using System.Windows.Input;
using System.Windows.Shapes;
using System.Windows.Media;
using System.Windows.Threading;
using NLog;
using System.IO;
using LogicNP.FileViewControl;
using System.ComponentModel;

namespace DralaRo
{
    /// <summary>
    /// Interaction logic for BrowseForFolders.xaml
    /// </summary>  
    
    public partial class BrowseForFolders : WindowBase
    {
        /// <summary>
        /// Backing list for SelectedDirectories; it stays empty while the dialog is open and is
        /// filled only in WindowBase_Closing.
        /// </summary>
        private List<string> _selectedDirectories;

        public BrowseForFolders()
        {
            // Created before InitializeComponent so that the Closing handler always has a list to
            // append to.
            SelectedDirectories = new List<string>();
            // Turns on Windows Forms visual styles for the hosted Windows Forms controls, such as
            // the file view whose events below use Windows Forms argument types.
            System.Windows.Forms.Application.EnableVisualStyles();
            InitializeComponent();

            // Get a reference to the "fileView" control's window
            IntPtr hWnd = folderOverlay.transparentInputWindow.FolderPickerFileView.Handle;
            IntPtr hWndParent = folderOverlay.transparentInputWindow.FolderPickerShComboBox.Handle;
            // ItemChecking is the main path that keeps the resource collection in step with check
            // changes the user makes in the view.
            folderOverlay.transparentInputWindow.FolderPickerFileView.ItemChecking += new
                LogicNP.FileViewControl.ItemCheckingEventHandler(fileView_ItemChecking);

            // Raised after navigation, so the new folder's items can be re-checked from the
            // collection.
            folderOverlay.transparentInputWindow.FolderPickerFileView.CurrentFolderChanged += new
                LogicNP.FileViewControl.CurrentFolderChangedEventHandler(fileView_CurrentFolderChanged);

            folderOverlay.transparentInputWindow.FolderPickerFileView.KeyUp += new
                System.Windows.Forms.KeyEventHandler(fileView_KeyUp);

            folderOverlay.transparentInputWindow.FolderPickerFileView.ItemDblClick += new
                LogicNP.FileViewControl.ItemDblClickEventHandler(fileView_ItemDblClick);
        }

        public List<string> SelectedDirectories
        {
            get{
                return _selectedDirectories;
            }
            set{
                _selectedDirectories = value;
            }
        }

        /// <summary>
        /// Uses the view's first selected item rather than an item from the event arguments. For
        /// non-folder items, AddDeleteCheck runs on the check state before the toggle on the next
        /// line.
        /// </summary>
        void fileView_ItemDblClick(object sender, LogicNP.FileViewControl.FileViewCancelEventArgs e)
        {
            LogicNP.FileViewControl.ListItem item = folderOverlay.transparentInputWindow.FolderPickerFileView.FirstSelectedItem;
            if (!item.IsFolder())
            {
                AddDeleteCheck(item);
                item.Checked = item.Checked ? false : true;   
            }
            return;
        }

        /// <summary>
        /// On Space, toggles every selected item except the first one met in SelectedItems order.
        /// With three items selected, the second and third are recorded and flipped, and the first
        /// is left as it was.
        /// </summary>
        void fileView_KeyUp(object sender, System.Windows.Forms.KeyEventArgs e)
        {
            if (e.KeyCode == System.Windows.Forms.Keys.Space)
            {
                int itemPosition = 0;

                foreach (LogicNP.FileViewControl.ListItem selectedItem in folderOverlay.transparentInputWindow.FolderPickerFileView.SelectedItems)
                {
                    if (itemPosition != 0)
                    {
                        AddDeleteCheck(selectedItem);
                        selectedItem.Checked = selectedItem.Checked ? false : true;
                    }
                    itemPosition++;
                }
            }
        }

        /// <summary>
        /// Does not uncheck anything. It only sets Checked on view items whose path matches an
        /// entry in the collection, using a linear scan per item.
        /// </summary>
        void fileView_CurrentFolderChanged(object sender, EventArgs e)
        {
            //check all of the checked directories in the settings that appear on the current folder
            CheckedDirectories checkedDirectories = (CheckedDirectories)(Resources
                ["checkedDirectoriesListSource"] as ObjectDataProvider).Data;

            // Stops early when the data provider has not produced its collection yet.
            if (checkedDirectories == null) return;
            foreach (LogicNP.FileViewControl.ListItem dirInPath in folderOverlay.transparentInputWindow.FolderPickerFileView.Items)
            {
                foreach (CheckedDirectory dirFromSettings in checkedDirectories)
                {
                    // CompareTo is a culture-aware comparison, unlike the ordinal string.Equals
                    // used in DirExists and RemoveDirectory.
                    if (dirFromSettings.Path.CompareTo(dirInPath.Path) == 0)
                    {
                        dirInPath.Checked = true;
                        break;
                    }
                }
            }
        }
        void fileView_ItemChecking(object sender, LogicNP.FileViewControl.FileViewCancelEventArgs e)
        {
            //check if item was checked or unchecked and add or delete from settings accordingly
            AddDeleteCheck(e.Item);
        }
        /// <summary>
        /// Adds or removes the item's path in the collection according to item.Checked. The new
        /// CheckedDirectory is only a key for comparison unless it gets added. A checked path
        /// already present is not added twice, and an unchecked path removes only its first match.
        /// </summary>
        private void AddDeleteCheck(LogicNP.FileViewControl.ListItem item)
        {
            CheckedDirectories checkedDirectories = (CheckedDirectories)(Resources
                ["checkedDirectoriesListSource"] as ObjectDataProvider).Data;

            CheckedDirectory newDir = new CheckedDirectory(item.Path);

            if (item.Checked)
            {
                if (!DirExists(checkedDirectories, newDir))
                    checkedDirectories.Add(newDir);
            }
            else
            {
                RemoveDirectory(checkedDirectories, newDir);
            }
            // Makes WPF re-query the CanExecute handlers, so the check-all, uncheck-all and remove
            // buttons update after the collection changes.
            CommandManager.InvalidateRequerySuggested();
        }

        /// <summary>
        /// Removes the first entry whose path equals directory.Path, using ordinal, case-sensitive
        /// equality, and returns true. It returns false when nothing matches.
        /// </summary>
        public bool RemoveDirectory(CheckedDirectories checkedDirectories, CheckedDirectory directory)
        {
            int index = 0;
            foreach (CheckedDirectory dir in checkedDirectories)
            {
                if (string.Equals(dir.Path, directory.Path))
                {
                    checkedDirectories.RemoveAt(index);
                    // Returning right after RemoveAt keeps the foreach from advancing over a
                    // collection it has just modified, which would throw
                    // InvalidOperationException.
                    return true;
                }
                index++;
            }
            return false;
        }

        /// <summary>
        /// Linear search by ordinal path equality, so "C:\Data" and "c:\data" count as different
        /// directories.
        /// </summary>
        private bool DirExists(CheckedDirectories dirCollection, CheckedDirectory dirToFind)
        {
            foreach (CheckedDirectory dir in dirCollection)
            {
                if (String.Equals(dir.Path, dirToFind.Path))
                    return true;
            }
            return false;
        }

        private void WindowBase_Loaded(object sender, RoutedEventArgs e)
        {
            // Gives the OK button keyboard focus as soon as the window is loaded.
            Keyboard.Focus(btnOK);
        }

        private void btnOK_Click(object sender, RoutedEventArgs e)
        {
            // Setting DialogResult on a modal window closes it, which raises Closing, where
            // SelectedDirectories is filled.
            DialogResult = true;
            return;
        }

        private void btnCancel_Click(object sender, RoutedEventArgs e)
        {
            DialogResult = false;
            return;
        }
        
        private void upButton_Click(object sender, RoutedEventArgs e)
        {
            folderOverlay.transparentInputWindow.FolderPickerFileView.GoUp();
        }

        /// <summary>
        /// Checks the selected items; checking adds them to the list (fileView_ItemChecking).
        /// </summary>
        private void addButton_Click(object sender, RoutedEventArgs e)
        {
            foreach (LogicNP.FileViewControl.ListItem item in folderOverlay.transparentInputWindow.FolderPickerFileView.SelectedItems)
                item.Checked = true;
        }

        private void refreshButton_Click(object sender, RoutedEventArgs e)
        {
            LogicNP.FileViewControl.FileView fileView = folderOverlay.transparentInputWindow.FolderPickerFileView;
            // Assigning the current folder back to itself is the refresh action for the view.
            fileView.CurrentFolder = fileView.CurrentFolder;
        }

        private void Window_PreviewKeyUp(object sender, KeyEventArgs e)
        {
            if (e.Key == Key.Escape)
            {
                // Escape closes the window as cancelled. Closing still runs, so
                // SelectedDirectories is filled in this case too.
                DialogResult = false;
                return;
            }
        }

        private void TreeViewFoldersTreeViewItem_Selected(object sender, RoutedEventArgs e)
        {
            
        }

        /// <summary>
        /// Walks up visual parents until it reaches a CheckBox and returns it. The start element
        /// must lie inside a CheckBox, because the loop has no other exit.
        /// </summary>
        private DependencyObject GetCheckBox(DependencyObject obj)
        {
            while(!(obj is CheckBox))
            {
                obj = VisualTreeHelper.GetParent(obj);
            }
            return obj;
        }

        /// <summary>
        /// Depth-first, pre-order search of the visual tree that returns the first descendant of
        /// type T, or null when there is none.
        /// </summary>
        private T GetVisualChild<T>(DependencyObject parent) where T : DependencyObject
        {
            for (int i = 0; i < VisualTreeHelper.GetChildrenCount(parent); i++)
            {
                // get the child of the partent an enumerate through it
                DependencyObject child = VisualTreeHelper.GetChild(parent, i);

                // check if the object is not empty
                if (child != null)
                {
                    // and if the object we found is an typeof T
                    if (child is T)
                    {
                        // return the object we found
                        return (T)child;
                    }
                }

                // if we did not find the object in the curent partent, we should search the child object
                T childOfChild = GetVisualChild<T>(child);
                // A match found deeper under an earlier child wins over later siblings, which is
                // what makes the search depth-first.
                if (childOfChild != null)
                {
                    return childOfChild;
                }
            }
            return null;
        }

        /// <summary>
        /// When an expanded tree item's child containers do not exist yet, waits for them and then
        /// selects and expands every child. If they were already generated, it does nothing.
        /// </summary>
        private void TreeViewFolders_Expanded(object sender, RoutedEventArgs e)
        {
            TreeViewItem item = e.OriginalSource as TreeViewItem;
            if (item != null)
            {
                if (item.ItemContainerGenerator.Status == System.Windows.Controls.Primitives.GeneratorStatus.ContainersGenerated)
                    return;
                // eh starts as null so that the anonymous handler can refer to itself and
                // unsubscribe on its first call where the status reads ContainersGenerated.
                EventHandler eh = null;
                eh = delegate(object sender2, EventArgs e2)
                {
                    if (((ItemContainerGenerator)sender2).Status == System.Windows.Controls.Primitives.GeneratorStatus.ContainersGenerated)
                    {
                        ((ItemContainerGenerator)sender2).StatusChanged -= eh;
                        // Walks the children from last to first. It marks each bound
                        // SelectableDirectory as selected and expands its container, which raises
                        // Expanded for that child too.
                        for (int i = item.Items.Count - 1; i >= 0; i--)
                        {
                            TreeViewItem childItem = (TreeViewItem)item.ItemContainerGenerator.ContainerFromIndex(i);
                            ((SelectableDirectory)item.Items[i]).IsSelected = true;
                            childItem.IsExpanded = true;
                        }
                        // The cursor reset is queued at DataBind priority instead of being done at
                        // once, so the wait cursor stays until the dispatcher reaches that queued
                        // work.
                        item.Dispatcher.BeginInvoke((ThreadStart)(() =>
                        {
                            Mouse.OverrideCursor = null;
                        }), DispatcherPriority.DataBind);
                    }
                };
                item.ItemContainerGenerator.StatusChanged += eh;
                // The wait cursor set here is cleared only by the queued reset above, once the
                // containers are generated.
                Mouse.OverrideCursor = Cursors.Wait;
            }
        }

        /// <summary>
        /// Space on a tree item toggles the "CheckBoxInTree" check box. It finds that box in the
        /// template of the first ContentPresenter below the item.
        /// </summary>
        private void TreeViewFolders_KeyUp(object sender, KeyEventArgs e)
        {
              
            if (e.Key == Key.Space)
            {
                if (e.OriginalSource is TreeViewItem)
                {
                    TreeViewItem treeViewItem = (TreeViewItem)e.OriginalSource;
                    if (treeViewItem != null)
                    {
                        ContentPresenter contentPresenter = GetVisualChild<ContentPresenter>(treeViewItem);
                        CheckBox checkBox = (CheckBox)contentPresenter.ContentTemplate.FindName("CheckBoxInTree", contentPresenter);
                        // A checked box becomes unchecked, and an unchecked or indeterminate
                        // (null) box becomes checked.
                        checkBox.IsChecked = checkBox.IsChecked == true ? false : true;
                    }
                } 
            }
        }

        /// <summary>
        /// Enabled as soon as one unchecked item is found in the view. An empty view, or a call
        /// made before folderOverlay is assigned, leaves CanExecute at false.
        /// </summary>
        private void BrowseCheckAll_CanExecute(object sender, CanExecuteRoutedEventArgs e)
        {
            if (folderOverlay != null)
            {
                foreach (LogicNP.FileViewControl.ListItem item in folderOverlay.transparentInputWindow.FolderPickerFileView.Items)
                {
                    if (!item.Checked)
                    {
                        e.CanExecute = true;
                        break;
                    }
                }
            }
        }

        private void btnCheckAll_Click(object sender, RoutedEventArgs e)
        {
            CheckAllItems();
        }

        private void BrowseCheckAll_Executed(object sender, ExecutedRoutedEventArgs e)
        {
            CheckAllItems();
        }

        /// <summary>
        /// Checks every item in the view and adds each path directly, with DirExists preventing
        /// duplicates even if the checking event has already added it. The collection is looked up
        /// again and commands are re-queried for every item.
        /// </summary>
        private void CheckAllItems()
        {
            Mouse.OverrideCursor = Cursors.Wait;
            foreach(LogicNP.FileViewControl.ListItem item in folderOverlay.transparentInputWindow.FolderPickerFileView.Items)
            {
                item.Checked = true;
                CheckedDirectories checkedDirectories = (CheckedDirectories)(Resources
                    ["checkedDirectoriesListSource"] as ObjectDataProvider).Data;

                CheckedDirectory newDir = new CheckedDirectory(item.Path);

                if (!DirExists(checkedDirectories, newDir))
                    checkedDirectories.Add(newDir);

                CommandManager.InvalidateRequerySuggested();
            }

            Mouse.OverrideCursor = null;
            Keyboard.Focus(btnOK);
        }

        /// <summary>
        /// Enabled as soon as one checked item is found in the view. It is disabled when nothing is
        /// checked or the overlay is not assigned.
        /// </summary>
        private void BrowseUncheckAll_CanExecute(object sender, CanExecuteRoutedEventArgs e)
        {
            if (folderOverlay != null)
            {
                foreach (LogicNP.FileViewControl.ListItem item in folderOverlay.transparentInputWindow.FolderPickerFileView.Items)
                {
                    if (item.Checked)
                    {
                        e.CanExecute = true;
                        break;
                    }
                }
            }
        }

        private void btnUncheckAll_Click(object sender, RoutedEventArgs e)
        {
            UncheckAllItems();
        }

        private void BrowseUncheckAll_Executed(object sender, ExecutedRoutedEventArgs e)
        {
            UncheckAllItems();
        }

        /// <summary>
        /// Unchecks every item in the view and removes each path's first match from the collection.
        /// Paths checked in other folders stay in the collection.
        /// </summary>
        private void UncheckAllItems()
        {
            Mouse.OverrideCursor = Cursors.Wait;
            foreach (LogicNP.FileViewControl.ListItem item in folderOverlay.transparentInputWindow.FolderPickerFileView.Items)
            {
                item.Checked = false;
                CheckedDirectories checkedDirectories = (CheckedDirectories)(Resources
                    ["checkedDirectoriesListSource"] as ObjectDataProvider).Data;

                CheckedDirectory newDir = new CheckedDirectory(item.Path);

                // A path that is not in the collection is simply not found; RemoveDirectory
                // returns false and nothing changes.
                RemoveDirectory(checkedDirectories, newDir);

                CommandManager.InvalidateRequerySuggested();
            }

            Mouse.OverrideCursor = null;
            Keyboard.Focus(btnOK);
        }

        private void BrowseRemoveSelected_CanExecute(object sender, CanExecuteRoutedEventArgs e)
        {
            // Needs both a non-empty list and at least one selected entry.
            if (listBoxSelectedDirectories.Items.Count > 0)
            {
                if (listBoxSelectedDirectories.SelectedItems.Count > 0)
                {
                    e.CanExecute = true;
                }
            }
        }

        private void BrowseRemoveSelected_Executed(object sender, ExecutedRoutedEventArgs e)
        {
            RemoveSelectedItems();
        }

        private void BrowseRemoveAll_CanExecute(object sender, CanExecuteRoutedEventArgs e)
        {
            if (listBoxSelectedDirectories.Items.Count > 0)
            {
                e.CanExecute = true;
            }

        }

        private void BrowseRemoveAll_Executed(object sender, ExecutedRoutedEventArgs e)
        {
            RemoveAllItems();
        }

        /// <summary>
        /// Unchecks all items in the current view, then empties the collection. This also drops
        /// paths from other folders that are not shown in the view.
        /// </summary>
        private void RemoveAllItems()
        {
            Mouse.OverrideCursor = Cursors.Wait;
            CheckedDirectories checkedDirectories = (CheckedDirectories)(Resources
                ["checkedDirectoriesListSource"] as ObjectDataProvider).Data;

            
            folderOverlay.transparentInputWindow.FolderPickerFileView.CheckItems(LogicNP.FileViewControl.CheckTypes.None);

            // Clearing after CheckItems leaves the collection empty no matter what the unchecking
            // did to it.
            checkedDirectories.Clear();

            Mouse.OverrideCursor = null;
            Keyboard.Focus(btnOK);
        }

        /// <summary>
        /// Saves the folder to settings only when it exists on disk, then appends every collected
        /// path to SelectedDirectories.
        /// </summary>
        private void WindowBase_Closing(object sender, System.ComponentModel.CancelEventArgs e)
        {
            // save current folder location for fileview folder chooser
            if (Directory.Exists(folderOverlay.transparentInputWindow.FolderPickerFileView.CurrentFolder))
            {
                Properties.Settings.Default.FolderPickerPath = folderOverlay.transparentInputWindow.FolderPickerFileView.CurrentFolder;
                Properties.Settings.Default.Save();
            }

            //save selected directories
            foreach (CheckedDirectory item in (CheckedDirectories)(Resources
                ["checkedDirectoriesListSource"] as ObjectDataProvider).Data)
            {
                SelectedDirectories.Add(item.Path);
            }
        }

        /// <summary>
        /// Delete and Backspace in the list remove the selected entries, the same as the
        /// remove-selected command.
        /// </summary>
        private void listBoxSelectedDirectories_KeyUp(object sender, KeyEventArgs e)
        {
            if (e.Key == Key.Delete || e.Key == Key.Back)
            {
                RemoveSelectedItems();
            }
        }

        /// <summary>
        /// Removes every selected list entry from the collection behind the list and toggles the
        /// matching view item. The number of passes is fixed by the selection count taken before
        /// the loop.
        /// </summary>
        private void RemoveSelectedItems()
        {
            Mouse.OverrideCursor = Cursors.Wait;
            int iNumRepetitions = 0, iNumSelectedItems = listBoxSelectedDirectories.SelectedItems.Count;
            CheckedDirectories checkedDirectories = System.Windows.Data.CollectionViewSource.GetDefaultView(listBoxSelectedDirectories.ItemsSource).SourceCollection as CheckedDirectories;

            if (checkedDirectories != null)
            {
                while (iNumRepetitions < iNumSelectedItems)
                {
                    // Each pass takes the last selected entry. Removing it from the source also
                    // drops it from SelectedItems, so with three selected the passes remove the
                    // third, second and first.
                    CheckedDirectory dir = listBoxSelectedDirectories.SelectedItems[listBoxSelectedDirectories.SelectedItems.Count - 1] as CheckedDirectory;
                    if (dir != null)
                    {
                        checkedDirectories.Remove(dir);

                        foreach (LogicNP.FileViewControl.ListItem selectableDirectory in folderOverlay.transparentInputWindow.FolderPickerFileView.Items)
                        { 
                            if (dir.Path.CompareTo(selectableDirectory.Path) == 0)
                            {
                                // The toggle unchecks a checked view item. The scan stops at the
                                // first item whose path matches.
                                selectableDirectory.Checked = selectableDirectory.Checked ? false : true;
                                break;
                            }
                        }
                        iNumRepetitions++;
                    }
                }
                // Clears whatever selection is left after the removals.
                listBoxSelectedDirectories.SelectedIndex = -1;
            }
            Mouse.OverrideCursor = null;
        }

        /// <summary>
        /// Opens the parent of the first selected entry in the view and selects that entry's folder
        /// there. For example, "C:\Data\Logs" opens "C:\Data" and selects "Logs".
        /// </summary>
        private void listBoxSelectedDirectories_MouseDoubleClick(object sender, MouseButtonEventArgs e)
        {
            if (listBoxSelectedDirectories.SelectedItems.Count > 0)
            {
                try
                {
                    CheckedDirectory dir = listBoxSelectedDirectories.SelectedItems[0] as CheckedDirectory;

                    //remove last folder 
                    string newPath = Directory.GetParent(dir.Path).FullName;

                    // The shell combo box is then set from the view's CurrentFolder, so both
                    // controls show the same path.
                    folderOverlay.transparentInputWindow.FolderPickerFileView.CurrentFolder = newPath;
                    folderOverlay.transparentInputWindow.FolderPickerShComboBox.SetPath(folderOverlay.transparentInputWindow.FolderPickerFileView.CurrentFolder);
                    folderOverlay.transparentInputWindow.FolderPickerFileView.Focus();

                    LogicNP.FileViewControl.ListItem folderItem =
                        folderOverlay.transparentInputWindow.FolderPickerFileView.GetItemFromName(new DirectoryInfo(dir.Path).Name);
                    if (folderItem != null)
                    {
                        // Clears the existing selection first, so that only this folder ends up
                        // selected and focused.
                        folderOverlay.transparentInputWindow.FolderPickerFileView.SelectItems(LogicNP.FileViewControl.SelectTypes.None);
                        folderItem.State = LogicNP.FileViewControl.ItemStates.Selected | LogicNP.FileViewControl.ItemStates.Focused;
                    }
                }
                catch (Exception ex)
                {
                    // Any exception in the block is passed to the log. For a drive root, GetParent
                    // returns null and .FullName throws, and the dialog stays open.
                    A.H.LogError("listBoxSelectedDirectories_MouseDoubleClick", ex);
                }

            }
        }
    }

    /// <summary>
    /// Wraps one directory path for binding and raises PropertyChanged when Path is set. ToString
    /// returns the path, so it is the text shown when no template is used.
    /// </summary>
    public class CheckedDirectory: INotifyPropertyChanged
    {
        public CheckedDirectory(string path)
        {
            // Sets the field directly, so construction raises no PropertyChanged.
            this._path = path;
        }

        public override string ToString()
        {
            return _path.ToString();
        }

        private string _path;
        
        public string Path
        {
            get
            {
                return _path;
            }
            set {
                _path = value;
                NotifyPropertyChanged("Path");
            }
        }

        public event PropertyChangedEventHandler PropertyChanged;
        protected void NotifyPropertyChanged(string propName)
        {
            if (this.PropertyChanged != null)
                this.PropertyChanged(this, new PropertyChangedEventArgs(propName));
        }
    }

    /// <summary>
    /// Adds no members. It is an ObservableCollection of CheckedDirectory under its own type name,
    /// which the casts from the resource data and from the list box source expect.
    /// </summary>
    public class CheckedDirectories : ObservableCollection<CheckedDirectory>, INotifyPropertyChanged
    {
        
    }
}
