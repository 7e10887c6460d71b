/*
 * Runs the options dialog. Its controls are bound to the application settings, except the three
 * radio buttons for songs that already contain artwork; those are set by hand from the current
 * value. On load the dialog records that value, and OK compares it with the Exclude radio button.
 * When albums are in the list and the choice moves from Add or Replace to Exclude, the user is
 * asked whether to clear the list or go back. OK, Cancel and Escape all end through
 * A.H.SetDialogResult, and the restore-defaults button resets every setting after a Yes answer.
 */
using System.Reflection;
using System.Windows;
using System.Windows.Data;
using System.Windows.Input;
using Microsoft.WindowsAPICodePack.Shell;
using DralaRo.Properties;

namespace DralaRo
{
	// Interaction logic for Options.xaml
	public partial class Options
	{
		public Options(bool albumListContainsAlbums)
			: base()
		{
			InitializeComponent();
			// The controls are bound to the settings; Window1 reloads them when the dialog is cancelled.
			DataContext = Settings.Default;
			// Kept so that btnOK_Click knows whether the clear-list question applies at all.
			containsAlbum = albumListContainsAlbums;
        }

        /// <summary>
        /// Set to true only after the user confirms a reset; nothing in this class sets it back to
        /// false.
        /// </summary>
        private bool _restoredDefaults;
		public bool RestoredDefaults
		{
			get { return _restoredDefaults; }
			set { _restoredDefaults = value; }
		}
		/// <summary>
		/// A snapshot taken in Window_Loaded, before the user can change anything; btnOK_Click
		/// compares the radio buttons against it.
		/// </summary>
		private IfSongAlreadyContainsArtwork oldIfSongAlreadyContainsArtworkValue;

		/// <summary>
		/// A public field that is set to true only when the user agrees in btnOK_Click to clear the
		/// album list.
		/// </summary>
		public bool ClearAlbumListChangedToExclude = false;
		private bool containsAlbum = false;
        #region Methods

        void Window_Loaded(object sender, RoutedEventArgs e)
		{
			Keyboard.Focus(btnOK);
			// Captured on load; a later restore of defaults does not update this snapshot, so OK
			// still compares against the value from before the dialog opened.
			oldIfSongAlreadyContainsArtworkValue = Settings.Default.IfSongAlreadyContainsArtwork;
			CheckIfSongAlreadyContainsArtworkSetting();
		}

		/// <summary>
		/// The radio buttons have no binding: they show the setting as it is now.
		/// </summary>
		private void CheckIfSongAlreadyContainsArtworkSetting()
		{
			// Checks the one radio button that matches the enum value; if the value matches none
			// of the three, none is checked.
			rb_IfSongAlreadyContainsArtwork_Exclude.IsChecked = Settings.Default.IfSongAlreadyContainsArtwork == IfSongAlreadyContainsArtwork.Exclude;
			rb_IfSongAlreadyContainsArtwork_AddArtwork.IsChecked = Settings.Default.IfSongAlreadyContainsArtwork == IfSongAlreadyContainsArtwork.Add;
			rb_IfSongAlreadyContainsArtwork_ReplaceArtwork.IsChecked = Settings.Default.IfSongAlreadyContainsArtwork == IfSongAlreadyContainsArtwork.Replace;
		}

		void btnOK_Click(object sender, RoutedEventArgs e)
		{
			// If the previous setting was to add or replace artwork and the new setting is to exclude, the album list must be cleared
			// so the albums get added again. Ask the user whether to clear it or to switch back to the previous settings.
			if (containsAlbum)
			{
				// Only a move from Add or Replace to Exclude asks the question; every other
				// combination goes straight to the dialog result. IsChecked.Value reads the radio
				// button, not the setting.
				if ((oldIfSongAlreadyContainsArtworkValue == IfSongAlreadyContainsArtwork.Replace
					|| oldIfSongAlreadyContainsArtworkValue == IfSongAlreadyContainsArtwork.Add)
					&& rb_IfSongAlreadyContainsArtwork_Exclude.IsChecked.Value)
				{
					var result = MessageBoxWPF.Show("You have albums in your list that you have processed. Click OK to remove them and keep your "
						+ "new settings, or Cancel to switch back to your previous settings.", "Question",
						MessageBoxButtonsWPF.OKCancel, MessageBoxIconWPF.Warning);

					// OK keeps the new choice and flags the list for clearing; Cancel re-checks
					// the radio button that matches the old value.
					if (result.Value)
					{
						ClearAlbumListChangedToExclude = true;
					}
					else
					{
						switch (oldIfSongAlreadyContainsArtworkValue)
						{
							case IfSongAlreadyContainsArtwork.Exclude:
								rb_IfSongAlreadyContainsArtwork_Exclude.IsChecked = true;
								break;
							case IfSongAlreadyContainsArtwork.Add:
								rb_IfSongAlreadyContainsArtwork_AddArtwork.IsChecked = true;
								break;
							case IfSongAlreadyContainsArtwork.Replace:
								rb_IfSongAlreadyContainsArtwork_ReplaceArtwork.IsChecked = true;
								break;
						}
					}
				}
			}
			// Reached on every OK path, including after the user answered Cancel to the question,
			// so OK always ends the dialog with true.
			A.H.SetDialogResult(this, true);
		}

		void btnCancel_Click(object sender, RoutedEventArgs e)
		{
			// Cancel and Escape pass false, the same result.
			A.H.SetDialogResult(this, false);
		}

		void window_PreviewKeyUp(object sender, KeyEventArgs e)
		{
			if (e.Key == Key.Escape)
			{
				A.H.SetDialogResult(this, false);
			}
		}

		private void unSetAllBindings(DependencyObject dependencyObject)
		{
            // Reset any and all bindings
            foreach (MemberInfo member in dependencyObject.GetType().GetMembers(
                BindingFlags.Static | BindingFlags.Public | BindingFlags.GetField | BindingFlags.GetProperty))
            {
                DependencyProperty dependencyProperty = null;

                if (member.MemberType == MemberTypes.Field)
                {
                    FieldInfo field = (FieldInfo)member;
                    if (typeof(DependencyProperty).IsAssignableFrom(field.FieldType))
                    {
                        dependencyProperty = (DependencyProperty)field.GetValue(dependencyObject);
                    }
                }
                else if (member.MemberType == MemberTypes.Property)
                {
                    PropertyInfo property = (PropertyInfo)member;
                    if (typeof(DependencyProperty).IsAssignableFrom(property.PropertyType))
                    {
                        dependencyProperty = (DependencyProperty)property.GetValue(dependencyObject, null);
                    }
                }

                if (dependencyProperty == null)
                    continue;

                if (BindingOperations.GetBinding(dependencyObject, dependencyProperty) == null)
                    continue;

                BindingOperations.ClearBinding(dependencyObject, dependencyProperty);
            }

            // Now reset all the bindings of its children
            if ((dependencyObject is FrameworkElement) || (dependencyObject is FrameworkContentElement))
            {
                foreach (object child in LogicalTreeHelper.GetChildren(dependencyObject))
                {
                    if (child is DependencyObject)
                    {
                        unSetAllBindings((DependencyObject)child);
                    }
                }
            }
        }

		void btnRestoreDefaultSettings_Click(object sender, RoutedEventArgs e)
		{
            var result = MessageBoxWPF.Show("Click 'Yes' to continue.\r\n\r\n"
                    + "This will reset all your settings back to their original values.\r\n\r\n"
                    + "Do you wish to continue?", "Are you sure?", MessageBoxButtonsWPF.YesNo, MessageBoxIconWPF.Warning);

            // Reset restores all settings, not just the ones on this page. The radio buttons are
            // refreshed by hand because they are unbound, and RestoredDefaults stays true even if
            // the dialog is later cancelled.
            if (result.Value)
			{
				RestoredDefaults = true;
				Settings.Default.Reset();
				CheckIfSongAlreadyContainsArtworkSetting();
			}
		}

		private void btnClearTemporaryFiles_Click(object sender, RoutedEventArgs e)
		{
            // Runs at once on the click, independent of how the dialog ends.
            A.H.EmptyIndividualCacheFolders();
		}

		private void btnOpenLogFolder_Click(object sender, RoutedEventArgs e)
		{
			// Launches the file LogFile.txt inside the log path rather than the folder itself; the
			// path is joined with a literal backslash.
			A.H.LaunchFileOrURLThreaded(A.H.LogFilePath() + @"\LogFile.txt");
		}

		#endregion
	}
}
