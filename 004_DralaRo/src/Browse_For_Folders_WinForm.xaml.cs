/*
 * Hosts a folder-browsing window built on a third-party file view and shell combo box, and keeps
 * two choices in the user settings across runs: the view style and the start folder. The view
 * style is applied in the constructor and the folder on load, after which the combo box is tied to
 * the file view so both show the same path.
 */
using System;
using System.ComponentModel;
using System.Windows;
using DralaRo.Properties;

namespace DralaRo
{
	public partial class BrowseForFoldersWinForm : System.Windows.Window
	{
        public BrowseForFoldersWinForm()
		{
			this.InitializeComponent();

            // Restores the view style last chosen with the toggle button.
            this.FolderPickerFileView.ViewStyle = (LogicNP.FileViewControl.ViewStyles)Enum.ToObject(typeof(LogicNP.FileViewControl.ViewStyles), DralaRo.Properties.Settings.Default.FolderPickerViewStyle);
        }

        private void viewStyle_Click(object sender, RoutedEventArgs e)
        {
            int vs = (int)this.FolderPickerFileView.ViewStyle;
            vs++;
            // Cycles through five styles: from 4 the step gives 5, and the remainder wraps it back
            // to 0.
            vs = vs % 5;

            this.FolderPickerFileView.ViewStyle = (LogicNP.FileViewControl.ViewStyles)Enum.ToObject(typeof(LogicNP.FileViewControl.ViewStyles), vs);

            DralaRo.Properties.Settings.Default.FolderPickerViewStyle = vs;
            // Saved at once so the next window opens in the same style.
            DralaRo.Properties.Settings.Default.Save();
        }
        private void Window_Loaded(object sender, RoutedEventArgs e)
        {
			if(DralaRo.Properties.Settings.Default.FolderPickerPath != null)
            {
				// A saved path that no longer exists falls back to the user's Music folder, the
				// same as having no saved path.
				if (System.IO.Directory.Exists(DralaRo.Properties.Settings.Default.FolderPickerPath))
                {
					this.FolderPickerFileView.CurrentFolder = DralaRo.Properties.Settings.Default.FolderPickerPath;
				}
				else
                {
					this.FolderPickerFileView.CurrentFolder = Environment.GetFolderPath(Environment.SpecialFolder.MyMusic);
				}
            }
            else
            {
				this.FolderPickerFileView.CurrentFolder = Environment.GetFolderPath(Environment.SpecialFolder.MyMusic);
			}

            // The combo box is linked before its path is set, so it shows the folder the view has
            // just opened.
            this.FolderPickerShComboBox.FileView = this.FolderPickerFileView;
			this.FolderPickerShComboBox.SetPath(this.FolderPickerFileView.CurrentFolder);
        }

        private void folderGoUp_Click(object sender, RoutedEventArgs e)
        {
            this.FolderPickerFileView.GoUp();
		}

        private void Window_Closing(object sender, CancelEventArgs e)
        {

        }
    }
}
