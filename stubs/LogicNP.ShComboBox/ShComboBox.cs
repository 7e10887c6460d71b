// Stand-in for LogicNP ShComboBox .NET (assembly LogicNP.ShComboBox), a commercial Windows Forms control that no
// package registry serves: a location box listing a folder and the folders above it, kept in step with a FileView.
using System;
using System.IO;
using System.Windows.Forms;
using LogicNP.FileViewControl;

namespace LogicNP.ShComboBoxControl
{
    public class ShComboBox : ComboBox
    {
        private FileView _fileView;

        public ShComboBox()
        {
            DropDownStyle = ComboBoxStyle.DropDownList;
        }

        /// <summary>The view this box follows; picking a folder in the box opens it in the view.</summary>
        public FileView FileView
        {
            get { return _fileView; }
            set
            {
                if (_fileView != null)
                    _fileView.CurrentFolderChanged -= FileView_CurrentFolderChanged;
                _fileView = value;
                if (_fileView != null)
                    _fileView.CurrentFolderChanged += FileView_CurrentFolderChanged;
            }
        }

        /// <summary>Shows the folder, with the folders above it in the list; false when there is no such folder.</summary>
        public bool SetPath(string path)
        {
            if (!Directory.Exists(path))
                return false;
            BeginUpdate();
            Items.Clear();
            for (DirectoryInfo folder = new DirectoryInfo(path); folder != null; folder = folder.Parent)
                Items.Insert(0, folder.FullName);
            EndUpdate();
            SelectedIndex = Items.Count - 1;
            return true;
        }

        protected override void OnSelectionChangeCommitted(EventArgs e)
        {
            base.OnSelectionChangeCommitted(e);
            if (_fileView != null)
                _fileView.CurrentFolder = (string)SelectedItem;
        }

        private void FileView_CurrentFolderChanged(object sender, EventArgs e)
        {
            SetPath(_fileView.CurrentFolder);
        }
    }
}
