// Stand-in for LogicNP FileView .NET (assembly LogicNP.FileView), a commercial Windows Forms control that no package
// registry serves: the folders and files of one folder as a list with check boxes; double-clicking a folder opens it.
using System;
using System.ComponentModel;
using System.IO;
using System.Windows.Forms;

namespace LogicNP.FileViewControl
{
    /// <summary>The ways the list can be shown (in the order of ListView's View).</summary>
    public enum ViewStyles
    {
        LargeIcon,
        Details,
        SmallIcon,
        List,
        Tile
    }

    /// <summary>Which items CheckItems checks: None unchecks them all.</summary>
    public enum CheckTypes
    {
        None
    }

    /// <summary>Which items SelectItems selects: None clears the selection.</summary>
    public enum SelectTypes
    {
        None
    }

    [Flags]
    public enum ItemStates
    {
        Selected = 1,
        Focused = 2
    }

    public delegate void ItemCheckingEventHandler(object sender, FileViewCancelEventArgs e);

    public delegate void ItemDblClickEventHandler(object sender, FileViewCancelEventArgs e);

    public delegate void CurrentFolderChangedEventHandler(object sender, EventArgs e);

    public class FileViewCancelEventArgs : CancelEventArgs
    {
        public FileViewCancelEventArgs(ListItem item)
        {
            Item = item;
        }

        public ListItem Item { get; private set; }
    }

    /// <summary>One folder or file in the view.</summary>
    public class ListItem : ListViewItem
    {
        private readonly bool _isFolder;

        internal ListItem(FileSystemInfo info) : base(info.Name)
        {
            Path = info.FullName;
            _isFolder = info is DirectoryInfo;
        }

        public string Path { get; private set; }

        public bool IsFolder()
        {
            return _isFolder;
        }

        public ItemStates State
        {
            get { return (Selected ? ItemStates.Selected : 0) | (Focused ? ItemStates.Focused : 0); }
            set
            {
                Selected = (value & ItemStates.Selected) != 0;
                Focused = (value & ItemStates.Focused) != 0;
            }
        }
    }

    public class FileView : ListView
    {
        private string _currentFolder;

        public FileView()
        {
            CheckBoxes = true;
            Columns.Add("Name", 300);
        }

        /// <summary>Raised when an item's check changes, by the user or by code; Item.Checked is the new state.</summary>
        public event ItemCheckingEventHandler ItemChecking;

        /// <summary>Raised when an item is double-clicked, before a folder is opened; Cancel keeps it closed.</summary>
        public event ItemDblClickEventHandler ItemDblClick;

        public event CurrentFolderChangedEventHandler CurrentFolderChanged;

        public ViewStyles ViewStyle
        {
            get { return (ViewStyles)View; }
            set { View = (View)value; }
        }

        /// <summary>The folder shown: its folders first, then its files, each by name.</summary>
        public string CurrentFolder
        {
            get { return _currentFolder; }
            set
            {
                DirectoryInfo folder = new DirectoryInfo(value);
                DirectoryInfo[] folders = folder.GetDirectories();
                FileInfo[] files = folder.GetFiles();
                Array.Sort(folders, (x, y) => string.Compare(x.Name, y.Name, StringComparison.OrdinalIgnoreCase));
                Array.Sort(files, (x, y) => string.Compare(x.Name, y.Name, StringComparison.OrdinalIgnoreCase));
                BeginUpdate();
                Items.Clear();
                foreach (DirectoryInfo info in folders)
                    Items.Add(new ListItem(info));
                foreach (FileInfo info in files)
                    Items.Add(new ListItem(info));
                EndUpdate();
                _currentFolder = folder.FullName;
                if (CurrentFolderChanged != null)
                    CurrentFolderChanged(this, EventArgs.Empty);
            }
        }

        public ListItem FirstSelectedItem
        {
            get { return SelectedItems.Count > 0 ? (ListItem)SelectedItems[0] : null; }
        }

        /// <summary>Opens the folder above the current one.</summary>
        public void GoUp()
        {
            DirectoryInfo parent = Directory.GetParent(_currentFolder);
            if (parent != null)
                CurrentFolder = parent.FullName;
        }

        public void CheckItems(CheckTypes type)
        {
            foreach (ListItem item in Items)
                item.Checked = false;
        }

        public void SelectItems(SelectTypes type)
        {
            SelectedItems.Clear();
        }

        /// <summary>The item of the current folder with this name, or null.</summary>
        public ListItem GetItemFromName(string name)
        {
            foreach (ListItem item in Items)
            {
                if (string.Equals(item.Text, name, StringComparison.OrdinalIgnoreCase))
                    return item;
            }
            return null;
        }

        protected override void OnItemChecked(ItemCheckedEventArgs e)
        {
            base.OnItemChecked(e);
            if (ItemChecking != null)
                ItemChecking(this, new FileViewCancelEventArgs((ListItem)e.Item));
        }

        protected override void OnMouseDoubleClick(MouseEventArgs e)
        {
            base.OnMouseDoubleClick(e);
            ListItem item = FirstSelectedItem;
            if (item == null)
                return;
            FileViewCancelEventArgs args = new FileViewCancelEventArgs(item);
            if (ItemDblClick != null)
                ItemDblClick(this, args);
            if (!args.Cancel && item.IsFolder())
                CurrentFolder = item.Path;
        }
    }
}
