/*
 * Builds a list of selectable roots: the user's My Music folder first, then every fixed drive that
 * reports ready. Any IsSelected change on a root is relayed as one PropertyChanged carrying
 * SelectableDirectory.AnyPropertyChangedEventArgs, and SelectedDirectories flattens the current
 * selection across all roots.
 */
using System;
using System.IO;
using System.ComponentModel;
using System.Collections.Generic;
using System.Collections.ObjectModel;

namespace DralaRo
{
    public class LocalDrives : INotifyPropertyChanged
    {
        private PropertyChangedEventHandler mPropertyChanged;
        private List<SelectableDirectory> mDrives = null;
        private ReadOnlyCollection<SelectableDirectory> mReadOnlyDrives = null;

        #region Constructor

        public LocalDrives()
        {
            mDrives = new List<SelectableDirectory>();
            // My Music always comes first, ahead of the drives, and gets the same IsSelected relay
            // as each drive.
            var myDirectory = new SelectableDirectory(Environment.GetFolderPath(Environment.SpecialFolder.MyMusic));
            mDrives.Add(myDirectory);
            myDirectory.PropertyChanged += delegate(object sender, PropertyChangedEventArgs e)
            {
                if (e.PropertyName == "IsSelected" && mPropertyChanged != null)
                    mPropertyChanged(this, SelectableDirectory.AnyPropertyChangedEventArgs);
            };

            // Removable, network and not-ready drives are skipped, and the list does not change
            // after construction.
            foreach (DriveInfo di in DriveInfo.GetDrives())
                if (di.DriveType == DriveType.Fixed && di.IsReady)
                {
                    var drive = new SelectableDirectory(di);
                    mDrives.Add(drive);
                    drive.PropertyChanged += delegate (object sender, PropertyChangedEventArgs e)
                    {
                        if (e.PropertyName == "IsSelected" && mPropertyChanged != null)
                            mPropertyChanged(this, SelectableDirectory.AnyPropertyChangedEventArgs);
                    };
                }

        }

        #endregion

        public ReadOnlyCollection<SelectableDirectory> Drives
        {
            get
            {
                // Built on first access and reused; it wraps mDrives rather than copying it.
                if (mReadOnlyDrives == null)
                    mReadOnlyDrives = new ReadOnlyCollection<SelectableDirectory>(mDrives);
                return mReadOnlyDrives;
            }
        }

        public IEnumerable<SelectableDirectory> SelectedDirectories
        { 
            get
            {
                // A selected root is yielded alone and its subfolders are not searched. Otherwise
                // whatever that root's own SelectedDirectories yields is passed through, so with
                // C: selected only C: appears.
                foreach (var drive in mDrives)
                    if (drive.IsSelected)
                        yield return drive;
                    else
                        foreach (var dir in drive.SelectedDirectories)
                            yield return dir;
            }
        }

        #region INotifyPropertyChanged Members

        public event PropertyChangedEventHandler PropertyChanged
        {
            // Explicit accessors over mPropertyChanged, which the relay delegates check for null
            // before raising.
            add { mPropertyChanged += value; }
            remove { mPropertyChanged -= value; }
        }

        #endregion
    }
}
