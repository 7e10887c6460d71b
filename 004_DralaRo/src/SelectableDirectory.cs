using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;

namespace DralaRo
{
    /// <summary>
    /// A folder of a folder tree with a check mark (IsSelected). Its subfolders are read when
    /// first asked for.
    /// </summary>
    public class SelectableDirectory : INotifyPropertyChanged
    {
        /// <summary>
        /// Raised by the owner of a tree when anything in it changed.
        /// </summary>
        public static readonly PropertyChangedEventArgs AnyPropertyChangedEventArgs = new PropertyChangedEventArgs(string.Empty);

        private readonly DirectoryInfo directory;
        private bool isSelected;
        private List<SelectableDirectory> subdirectories;

        public SelectableDirectory(string path)
            : this(new DirectoryInfo(path))
        {
        }

        public SelectableDirectory(DriveInfo drive)
            : this(drive.RootDirectory)
        {
        }

        private SelectableDirectory(DirectoryInfo directory)
        {
            this.directory = directory;
        }

        public string Path
        {
            get { return directory.FullName; }
        }

        public string Name
        {
            get { return directory.Name; }
        }

        public bool IsSelected
        {
            get { return isSelected; }
            set
            {
                if (isSelected == value)
                    return;
                isSelected = value;
                if (PropertyChanged != null)
                    PropertyChanged(this, new PropertyChangedEventArgs("IsSelected"));
            }
        }

        public IList<SelectableDirectory> Subdirectories
        {
            get
            {
                if (subdirectories == null)
                {
                    subdirectories = new List<SelectableDirectory>();
                    try
                    {
                        foreach (DirectoryInfo sub in directory.GetDirectories())
                            if ((sub.Attributes & (FileAttributes.Hidden | FileAttributes.System)) == 0)
                                subdirectories.Add(new SelectableDirectory(sub));
                    }
                    catch (Exception ex)
                    {
                        // Folders that can't be read (no access, drive gone) show no subfolders.
                        A.H.LogError("SelectableDirectory " + Path, ex);
                    }
                }
                return subdirectories;
            }
        }

        /// <summary>
        /// The selected folders below this one: a selected subfolder stands for all of its own.
        /// Only folders already read are looked at, as only those can have been checked.
        /// </summary>
        public IEnumerable<SelectableDirectory> SelectedDirectories
        {
            get
            {
                if (subdirectories == null)
                    yield break;
                foreach (SelectableDirectory sub in subdirectories)
                    if (sub.IsSelected)
                        yield return sub;
                    else
                        foreach (SelectableDirectory dir in sub.SelectedDirectories)
                            yield return dir;
            }
        }

        public event PropertyChangedEventHandler PropertyChanged;
    }
}
