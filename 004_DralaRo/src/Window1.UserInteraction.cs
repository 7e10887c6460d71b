/*
 * Handles the main window's user input and the per-album art search it starts. An image file
 * dropped on an album item becomes that album's art, while other drops and browse-dialog choices
 * are queued as album paths; keys, the mouse wheel and popups drive zoom, scrolling, full screen
 * and help. A search builds quoted artist and album terms, gathers results from the search facade
 * and optionally a secondary image search, and adds each image result to the album's
 * DownloadedAlbumArt while any missing file downloads in the background. The handlers share the
 * AlbumTrack items of imageListBox, the application settings and the full-screen fields, and reach
 * controls inside each item through its DataTemplate by name. Window_Loaded sets up the session,
 * and Window_Closing asks about unsaved art and releases the COM object.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Net;
using System.Runtime.InteropServices;
using System.Windows;
using System.Windows.Automation.Peers;
using System.Windows.Automation.Provider;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Input;
using System.Windows.Interop;
using System.Windows.Media;

using DralaRo.Licensing;
using DralaRo.AlbumArtSources;
using DralaRo.AlbumArtSources.GoogleImageSearch;

namespace DralaRo {

    /// <summary>
    /// Interaction logic for Window1.xaml
    /// </summary>
    public partial class Window1: WindowBase {
        #region Imports
        #endregion

        #region Main ListBox
        /// <summary>
        /// PreviewDrop tunnels to an album item before the window's bubbling Drop, so an image
        /// dropped on an album is turned into that album's art here. Only the first dropped path is
        /// used. It must be an existing file with an image extension, and it is copied into the
        /// directory from A.H.GetAlbumPath for that album under a random name that keeps the
        /// original extension; for example, cover.png is stored as something like "abcd1234.png".
        /// Anything else returns with the event unhandled.
        /// </summary>
        private void viewBoxEachItem_PreviewDrop(object sender, DragEventArgs e) {
            string[] myFiles = e.Data.GetData(DataFormats.FileDrop, true) as string[];
            if (null != myFiles) {
            } else {
                return;
            }
            if (myFiles.Length > 0) {
                try {
                    string myFile = myFiles[0];
                    // The album is the item at the index GetListBoxItemIndex gives for the sender,
                    // the element inside the album's item that the handler is attached to.
                    int index = this.GetListBoxItemIndex(sender as DependencyObject);
                    AlbumTrack albumTrack = this.imageListBox.Items[index] as AlbumTrack;
                    Uri uri = new Uri(myFile, UriKind.RelativeOrAbsolute);
                    string saveDir = A.H.GetAlbumPath(albumTrack);
                    string destinationFileName = string.Empty;
                    if (File.Exists(myFile)) {
                        if (IsImageFile(Path.GetExtension(myFile))) {
                            // A random name keeps the copy from landing on a file already in the
                            // album folder. The loop below draws new names until one is free, so
                            // an existing file is not replaced even though Copy is allowed to
                            // overwrite.
                            destinationFileName = System.IO.Path.Combine(saveDir, System.IO.Path.ChangeExtension(System.IO.Path.GetRandomFileName(), System.IO.Path.GetExtension(myFile)));
                            while (File.Exists(destinationFileName)) {
                                destinationFileName = System.IO.Path.Combine(saveDir, System.IO.Path.ChangeExtension(System.IO.Path.GetRandomFileName(), System.IO.Path.GetExtension(myFile)));
                            }
                            // Copy this file to our temp location, which is saveDir
                            try {
                                // Copy errors are swallowed here. If the copy did not happen,
                                // Image.FromFile below throws on the missing file and the outer
                                // catch shows the dialog.
                                System.IO.File.Copy(myFile, destinationFileName, true);
                            } catch {
                            }
                        }
                    }
                    // Only an image is taken as art; any other file goes on to Window_Drop.
                    if (destinationFileName.Length == 0) {
                        return;
                    }
                    // The image is opened from the copy, not the dropped original, so the size
                    // comes from the file the album will use. The pixel size becomes a label such
                    // as "600x600" and is also passed to AddChosenImage as two separate numbers.
                    System.Drawing.Image img = System.Drawing.Image.FromFile(destinationFileName);
                    string size = img.Width.ToString() + "x" + img.Height.ToString();
                    this.AddChosenImage(albumTrack, destinationFileName, size, img.Width, img.Height);
                    if (null != img) {
                        // System.Drawing keeps a file opened with FromFile locked until the image
                        // is disposed.
                        img.Dispose();
                    }
                    // Marking the preview event handled keeps the matching bubbling Drop from
                    // reaching Window_Drop, so the image is not also queued as an album path.
                    e.Handled = true;
                } catch (Exception ex) {
                    ShowExceptionDialog("Error in viewBoxEachItem_PreviewDrop: ", ex);
                }
            }
        }

        /// <summary>
        /// Keeps the help popup in step with the toggle. Checked opens it and moves keyboard focus
        /// into it, unchecked closes it, and a sender that is not a ToggleButton is ignored.
        /// </summary>
        private void btnHelp_Click(object sender, RoutedEventArgs e) {
            ToggleButton toggleButton = null;
            if (sender is ToggleButton) {
                toggleButton = sender as ToggleButton;
            }
            if (null != toggleButton) {
                if (toggleButton.IsChecked == true) {
                    this.popupHelp.IsOpen = true;
                    System.Windows.Input.Keyboard.Focus(this.btnPopupHelp);
                } else {
                    this.popupHelp.IsOpen = false;
                }
            }
        }

        private void btnSearchForAlbumArtViaBrowser_Click(object sender, RoutedEventArgs e) {
            try {
                // e.OriginalSource, not sender, locates the album, so the lookup starts from the
                // element that was actually clicked inside the item template.
                int index = this.GetListBoxItemIndex(e.OriginalSource as DependencyObject);
                AlbumTrack albumTrack = this.imageListBox.Items[index] as AlbumTrack;
                // The album returned by GetAlbumTrackToSearch is searched on the worker with
                // SearchType.AdditionalSources. Requerying afterwards lets the command-bound
                // buttons re-evaluate their CanExecute.
                this.BrowseForAlbumArtOnWorker(this.GetAlbumTrackToSearch(albumTrack), SearchType.AdditionalSources, true);
                System.Windows.Input.CommandManager.InvalidateRequerySuggested();
            } catch (Exception ex) {
                ShowExceptionDialog("Error in btnSearchForAlbumArtViaBrowser_Click: ", ex);
            }
        }

        private void btnCheckAllToSave_Click(object sender, RoutedEventArgs e) {
        }

        private void btnCheckNoneToSave_Click(object sender, RoutedEventArgs e) {
        }
        #endregion
        
        /// <summary>
        /// When the user lets go of the zoom slider, its value is rounded to two decimals (1.23456
        /// becomes 1.23) and mirrored into uiZoomFactor. Every album's art is then redrawn, and
        /// SaveInLocalXml is called.
        /// </summary>
        private void uiZoomSlider_DragCompleted(object sender, System.Windows.Controls.Primitives.DragCompletedEventArgs e) {
            System.Windows.Controls.Slider slider = sender as System.Windows.Controls.Slider;
            slider.Value = Math.Round(slider.Value, 2);
            this.uiZoomFactor.Text = slider.Value.ToString();
            this.RefreshAlbumArtDisplay();
            this.SaveInLocalXml();
        }
        /// <summary>
        /// Home key to scroll to first album or ESC to close popup
        /// </summary>
        private void Window_PreviewKeyUp(object sender, KeyEventArgs e) {
            // Home -- scroll to first album
            if (e.Key == Key.Home) {
                // Home on an empty list does nothing; otherwise the first item is brought into
                // view.
                if (this.imageListBox.Items.Count > 0) {
                    try {
                        this.imageListBox.ScrollIntoView(this.imageListBox.Items[0]);
                    } catch (Exception ex) {
                        ShowExceptionDialog("Error in Window_PreviewKeyUp: ", ex);
                    }
                }
                // Esc
            } else if (e.Key == Key.Escape) {
                // Escape closes at most one popup per key press, help first. With both popups
                // open, the first Escape closes only popupHelp, and a second one closes
                // popupMainListBoxButtons.
                if (this.popupHelp.IsOpen) {
                    this.CloseHelpPopup();
                    return;
                }
                if (this.popupMainListBoxButtons.IsOpen) {
                    this.popupMainListBoxButtons.IsOpen = false;
                    return;
                }

            }
        }

        /// <summary>
        /// Sets the drag cursor for the window as a whole. No file data, or an empty path list,
        /// shows no drop. If the first path is an existing file, only a non-image file is accepted
        /// here. A path that is not an existing file, such as a folder, is shown as Copy. Images
        /// keep the effect they already had, so the album items can claim them.
        /// </summary>
        private void Window_DragOver(object sender, DragEventArgs e) {
            string[] myFiles = (string[])e.Data.GetData(DataFormats.FileDrop);
            if (null != myFiles) {
                if (myFiles.Length > 0) {
                } else {
                    e.Effects = System.Windows.DragDropEffects.None;
                    return;
                }
            } else {
                e.Effects = System.Windows.DragDropEffects.None;
                return;
            }
            if (System.IO.File.Exists(myFiles[0])) {
                // Images are left to the drop targets of the single albums
                if (!IsImageFile(Path.GetExtension(myFiles[0]))) {
                    e.Effects = System.Windows.DragDropEffects.Copy;
                    e.Handled = true;
                }
            } else {
                e.Effects = System.Windows.DragDropEffects.Copy;
                e.Handled = true;
            }
        }

        private void Window_Drop(object sender, DragEventArgs e) {
            // Drops are ignored while btnChooseFolder is disabled, so folder drops follow the same
            // enabled state as the browse button.
            if (this.btnChooseFolder.IsEnabled) {
                e.Handled = true;
                // Only runs while btnChooseFolder is enabled; the drop is marked handled before the paths are
                // queued.
                List<string> dropFullPaths = ConvertArrayToList<string>(e.Data.GetData(DataFormats.FileDrop, true) as string[]);
                this.AddFullPathAlbumTracksAsync(dropFullPaths);
                CommandManager.InvalidateRequerySuggested();
            }
        }
        /// <summary>
        /// Toggles popupMainListBoxButtons. On opening, focus goes to its first button so the popup
        /// can be used from the keyboard.
        /// </summary>
        private void btnAlbumOptions_Click(object sender, RoutedEventArgs e) {
            if (popupMainListBoxButtons.IsOpen) {
                popupMainListBoxButtons.IsOpen = false;
            } else {
                popupMainListBoxButtons.IsOpen = true;
                // Set initial focus on the first button
                System.Windows.Input.Keyboard.Focus(this.btnPopupMainListBoxButtons);
            }
        }
        private void textboxAlbum_PreviewKeyDown(object sender, KeyEventArgs e) {
            // Tab is caught on key-down to stop normal focus traversal. Focus goes to
            // uiTextboxAlbum of the album that is current in the list's items view, with its text
            // selected. That container is expected to be an AlbumListBoxItem holding a
            // ContentPresenter whose template contains the box.
            if (e.Key == Key.Tab) {
                AlbumListBoxItem myItem = (AlbumListBoxItem)this.imageListBox.ItemContainerGenerator.ContainerFromItem(this.imageListBox.Items.CurrentItem);
                ContentPresenter contentPresenterMain = this.FindVisualChild<ContentPresenter>(myItem);
                TextBox albumTextBox = (TextBox)contentPresenterMain.ContentTemplate.FindName("uiTextboxAlbum", contentPresenterMain);
                albumTextBox.Focus();
                albumTextBox.SelectAll();
                e.Handled = true;
            }
        }
        /// <summary>
        /// The boxes hand their text to the album when left (their bindings' default) or on Return,
        /// since the album's setters trim it.
        /// </summary>
        private void textboxAlbum_PreviewKeyUp(object sender, KeyEventArgs e) {
            if (e.Key == Key.Return) {
                ((TextBox)sender).GetBindingExpression(TextBox.TextProperty).UpdateSource();
            }
            // Tab on key-up puts focus back on the box that raised the event and selects its text;
            // a sender that is not a TextBox is skipped.
            if (e.Key == Key.Tab) {
                if (sender is TextBox) {
                } else {
                    return;
                }
                TextBox txtboxSender = sender as TextBox;
                txtboxSender.Focus();
                txtboxSender.SelectAll();
                e.Handled = true;
            }
        }
        /// <summary>
        /// Only Return is acted on; every other key returns at once and is left unhandled.
        /// </summary>
        private void textboxArtist_PreviewKeyUp(object sender, KeyEventArgs e) {
            if (e.Key == Key.Return) {
            } else {
                return;
            }
            // Return hands the text to the album and clears the list selection.
            ((TextBox)sender).GetBindingExpression(TextBox.TextProperty).UpdateSource();
            // Setting SelectedIndex to -1 leaves no album selected, which also keeps
            // ClearSearchResults disabled until an album is picked again.
            this.imageListBox.SelectedIndex = -1;
            e.Handled = true;
        }
        // ----- Set the number pad selected index as 3 different methods
        private void btnNextAlbumArtCover_Click(object sender, RoutedEventArgs e) {
            // Next and previous share PageSelectedImageToSave; the sender identifies whose radio
            // buttons to page through.
            PageSelectedImageToSave(sender, true);
        }
        private void btnPreviousAlbumArtCover_Click(object sender, RoutedEventArgs e) {
            PageSelectedImageToSave(sender, false);
        }
        /// <summary>
        /// Moves the check among the album's radio buttons rdo1 to rdo10, counting only the ones
        /// that exist and are visible. The first checked visible button found passes the check to
        /// its neighbour, and the check wraps when that neighbour is missing or hidden. Example
        /// with rdo1 to rdo4 visible: forward from rdo3 checks rdo4. Forward from rdo4 finds rdo5
        /// hidden and wraps to rdo1. Backward from rdo1 looks up "rdo0", finds nothing and wraps to
        /// rdo4.
        /// </summary>
        private void PageSelectedImageToSave(object sender, bool goForward) {
            AlbumListBoxItem myItem = (AlbumListBoxItem)this.imageListBox.ItemContainerGenerator.ContainerFromIndex(this.GetListBoxItemIndex(sender as DependencyObject));
            ContentPresenter contentPresenterMain = this.FindVisualChild<ContentPresenter>(myItem);
            DataTemplate dataTemplate = contentPresenterMain.ContentTemplate;
            RadioButton rdoButton = null;
            for (int i = 1; i < 11; i++) {
                rdoButton = (RadioButton)dataTemplate.FindName("rdo" + i.ToString(), contentPresenterMain);
                if (null != rdoButton) {
                } else {
                    continue;
                }
                if (rdoButton.IsVisible) {
                } else {
                    continue;
                }
                if (rdoButton.IsChecked == true) {
                    RadioButton nextRdoButton = null;
                    if (goForward) {
                        nextRdoButton = (RadioButton)dataTemplate.FindName("rdo" + (i + 1).ToString(), contentPresenterMain);
                    } else {
                        nextRdoButton = (RadioButton)dataTemplate.FindName("rdo" + (i - 1).ToString(), contentPresenterMain);
                    }
                    if (null != nextRdoButton && nextRdoButton.IsVisible) {
                        nextRdoButton.IsChecked = true;
                        return;
                    }
                    // Wrap around to the first or the last visible button
                    RadioButton lastRdoButton = null;
                    // A forward wrap takes rdo1 directly, while a backward wrap scans down from
                    // rdo10 for the highest visible button. If the chosen button is missing or
                    // hidden, the loop breaks and no button changes.
                    if (goForward) {
                        lastRdoButton = (RadioButton)dataTemplate.FindName("rdo1", contentPresenterMain);
                    } else {
                        for (int j = 10; j > 0; j--) {
                            lastRdoButton = (RadioButton)dataTemplate.FindName("rdo" + j.ToString(), contentPresenterMain);
                            if (null != lastRdoButton) {
                            } else {
                                continue;
                            }
                            if (lastRdoButton.IsVisible) {
                            } else {
                                continue;
                            }
                            break;
                        }
                    }
                    if (null != lastRdoButton) {
                    } else {
                        break;
                    }
                    if (lastRdoButton.IsVisible) {
                    } else {
                        break;
                    }
                    lastRdoButton.IsChecked = true;
                    return;
                } // if (rdoButton.IsChecked == true)
            } // for (int i = 1; i < 11; i++)
        } // private void PageSelectedImageToSave(object sender, bool goForward)
        /// <summary>
        /// Clears every image choice on the album's item. The template is expected to contain all
        /// ten of rdo1 to rdo10, since each FindName result is used directly.
        /// </summary>
        private void UncheckImageRadioButtons(AlbumTrack albumTrack) {
            AlbumListBoxItem myItem = (AlbumListBoxItem)this.imageListBox.ItemContainerGenerator.ContainerFromItem(albumTrack);
            ContentPresenter contentPresenterMain = this.FindVisualChild<ContentPresenter>(myItem);
            DataTemplate dataTemplate = contentPresenterMain.ContentTemplate;
            for (int i = 1; i < 11; i++) {
                RadioButton rdoButton = (RadioButton)dataTemplate.FindName("rdo" + i.ToString(), contentPresenterMain);
                rdoButton.IsChecked = false;
            }
        }
        #region Album Art Display
        // Reassigns the downloaded album art of every album so the GUI redraws it
        private void RefreshAlbumArtDisplay() {
            if (null != this.imageListBox) {
                if (this.imageListBox.Items.Count > 0) {
                } else {
                    return;
                }
                // Albums whose downloaded art is null or empty are skipped; only albums with at
                // least one image are reassigned.
                foreach (AlbumTrack albumTrack in this.imageListBox.Items) {
                    if (albumTrack.DownloadedAlbumArt != null) {
                        if (albumTrack.DownloadedAlbumArt.Count > 0) {
                        } else {
                            continue;
                        }
                        albumTrack.DownloadedAlbumArt = albumTrack.DownloadedAlbumArt;
                    }
                }
            } else {
                return;
            }
        }
        #endregion
        #region Proper Data Population
        private void Window_Loaded(object sender, RoutedEventArgs e) {
            // Failure to get the iTunes instance is ignored so the window
            // still finishes loading.
            try {
                // Create an instance of our global application iTunes handler 
                this.StartITunesLibraryCOMObject();
            } catch {
            }

            // The zoom text box starts from the saved MainZoomLevel setting.
            this.uiZoomFactor.Text = Properties.Settings.Default.MainZoomLevel.ToString();
            // Set initial focus on the main button
            System.Windows.Input.Keyboard.Focus(this.btnChooseFolder);
            // Load up collection
            this.AddTracksToCollection();
            // From here on, TagLib renders the ID3v2 tags it writes as version 2.3.
            // ForceDefaultVersion makes DefaultVersion apply even to tags that were read in
            // another version.
            TagLib.Id3v2.Tag.DefaultVersion = 3;
            TagLib.Id3v2.Tag.ForceDefaultVersion = true;
            // A licensed copy hides the buy and activate buttons. A trial shows the trial dialog
            // at once through TrialCheck(true).
            if (!this.m_licenseVerificationObj.IsTrial) {
                this.btnBuyNow.Visibility = Visibility.Collapsed;
                this.btnActivate.Visibility = Visibility.Collapsed;
            } else {
                this.TrialCheck(true);
            }
            // Check to see if we need to update
            this.CheckForUpdatesForBeta();
            // FirstRun is cleared and saved before the intro window is shown, so the intro appears
            // on the first start only.
            if (Properties.Settings.Default.FirstRun) {
                Properties.Settings.Default.FirstRun = false;
                Properties.Settings.Default.Save();
                this.ShowNewAppIntroWindow();
            }
        }
        #endregion
        /// <summary>
        /// Shows the trial dialog and acts on the choice the user made in it
        /// </summary>
        private void TrialCheck(bool showAlwaysOnError) {
            // With showAlwaysOnError true, the main window is not looked up, so A.H.StopShining is
            // skipped after the dialog. With false, A.H.FindMainWindow is called, and StopShining
            // runs only when it returns a window.
            Window1 mainWindow = null;
            if (showAlwaysOnError) {
            } else {
                mainWindow = A.H.FindMainWindow();
            }
            bool ttil = this.m_licenseVerificationObj.IsTrialExpired();

            // The dialog is modal. Its own dialogResult field, not the ShowDialog return value,
            // picks the follow-up.
            Trial trialWindow = new Trial(this.m_licenseVerificationObj.TrialAmountSaved);
            bool? checkWindowShow = trialWindow.ShowDialog();
            if (showAlwaysOnError) {
            } else {
                if (null != mainWindow) {
                    A.H.StopShining();
                }
            }
            if (trialWindow.dialogResult == Trial.TrialDialogResult.Activate) {
                // Activate and BuyNow are forwarded by invoking the real buttons through their
                // automation peers, so their Click handlers run as if the user had pressed them.
                // MoreInfo opens a web address through A.H.LaunchFileOrURLThreaded, and any other
                // result does nothing.
                IInvokeProvider provider = new ButtonAutomationPeer(this.btnActivate).GetPattern(PatternInterface.Invoke) as IInvokeProvider;
                provider.Invoke();
            } else if (trialWindow.dialogResult == Trial.TrialDialogResult.BuyNow) {
                IInvokeProvider provider = new ButtonAutomationPeer(this.btnBuyNow).GetPattern(PatternInterface.Invoke) as IInvokeProvider;
                provider.Invoke();
            } else if (trialWindow.dialogResult == Trial.TrialDialogResult.MoreInfo) {
                A.H.LaunchFileOrURLThreaded("https://www.vendor.example/");
            }
        }
        /// <summary>
        /// GUI button that folder browses based on users selection
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnChooseFolder_Click(object sender, RoutedEventArgs e) {
            this.ChooseFolder();
        }
        /// <summary>
        /// Runs custom browse for folder dialog; adds / queues a list of albums to current collection
        /// </summary>
        private void ChooseFolder() {
            // The main window is looked up before the dialog, so StopShining can be called on both
            // the accept and the cancel path.
            Window1 mainWindow = A.H.FindMainWindow();
            BrowseForFolders browseDialog = new BrowseForFolders();
            // Setting Owner ties the folder dialog to this window while it runs modally.
            browseDialog.Owner = this;
            bool? browseDialogResults = browseDialog.ShowDialog();
            if (browseDialogResults == true) {
                if (null != mainWindow) {
                    A.H.StopShining();
                }
                // Accepting with no folders selected adds nothing. Otherwise the folders are
                // queued through AddFullPathAlbumTracksAsync, the same call Window_Drop uses, and
                // the commands are requeried.
                if (browseDialog.SelectedDirectories.Count > 0) {
                    this.AddFullPathAlbumTracksAsync(browseDialog.SelectedDirectories);
                    CommandManager.InvalidateRequerySuggested();
                }
            } else {
                if (null != mainWindow) {
                    A.H.StopShining();
                }
                return;
            }
        }
        /// <summary>
        /// Used to allow us to zoom artwork via mouse scroll while holding down ctrl key
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void MainListBox_PreviewMouseWheel(object sender, MouseWheelEventArgs e) {
            // The comparison is exact, so the wheel zooms only while Ctrl alone is held;
            // Ctrl+Shift falls to the scrolling branch. Each notch moves the slider by one
            // SmallChange whatever the size of Delta, a Delta of 0 does nothing, and the slider
            // keeps its value within its own Minimum and Maximum.
            if (Keyboard.Modifiers == ModifierKeys.Control) {
                if (e.Delta > 0) {
                    this.uiZoomSlider.Value = this.uiZoomSlider.Value + this.uiZoomSlider.SmallChange;
                } else if (e.Delta < 0) {
                    this.uiZoomSlider.Value = this.uiZoomSlider.Value - this.uiZoomSlider.SmallChange;
                }
            } else {
                // Only scroll sideways when the albums are lined up horizontally
                if (DralaRo.Properties.Settings.Default.ListBoxStyleIndex == 0) {
                } else {
                    return;
                }
                // Wheel up (positive Delta) scrolls one line left and wheel down one line right,
                // using the first ScrollViewer found inside imageListBox.
                ScrollViewer scrollviewer = this.FindVisualChild<ScrollViewer>(this.imageListBox);
                if (e.Delta > 0) {
                    scrollviewer.LineLeft();
                } else if (e.Delta < 0) {
                    scrollviewer.LineRight();
                }
            }
        } // private void MainListBox_PreviewMouseWheel(object sender, MouseWheelEventArgs e)

        private void Image_ContextMenuOpening(object sender, ContextMenuEventArgs e) {
            // The menu is rebuilt each time it opens from the mainImage of the album that is
            // current in the list, and it is set on that item's itemStackPanel. When that album
            // has no generated container, nothing changes.
            ListBoxItem listBoxItem = (ListBoxItem)this.imageListBox.ItemContainerGenerator.ContainerFromItem(this.imageListBox.Items.CurrentItem);
            if (null != listBoxItem) {
                ContentPresenter contentPresenterMain = this.FindVisualChild<ContentPresenter>(listBoxItem);
                DataTemplate dataTemplate = contentPresenterMain.ContentTemplate;
                Image image = (Image)dataTemplate.FindName("mainImage", contentPresenterMain);
                StackPanel itemStackPanel = (StackPanel)dataTemplate.FindName("itemStackPanel", contentPresenterMain);
                itemStackPanel.ContextMenu = this.GetContextMenu(image);
            }
        }
        /// <summary>
        /// F11 goes full screen by maximizing and remembering the earlier WindowState, and F11 or
        /// Escape restores that state. Example: a Normal window becomes Maximized with Normal
        /// stored, and the next F11 or Escape returns it to Normal. Escape while not in full screen
        /// is left untouched here.
        /// </summary>
        protected override void OnPreviewKeyDown(KeyEventArgs e) {
            if (e.Key == Key.Escape || e.Key == Key.F11) {
                // Escape from fullscreen
                if (this._fullScreen) {
                    WindowState = this._windowStateBeforeFullScreen;
                    this._fullScreen = false;
                    e.Handled = true;
                    return;
                }
                if (e.Key == Key.F11) {
                    // Go fullscreen
                    this._windowStateBeforeFullScreen = WindowState;
                    WindowState = System.Windows.WindowState.Maximized;
                    this._fullScreen = true;
                    e.Handled = true;
                    return;
                }
            }
        }

        private void Window_Closing(object sender, System.ComponentModel.CancelEventArgs e) {
            // Check for any unsaved artwork
            bool unSavedArtWorkExists = false;
            // An album counts as unsaved work only when it has at least one downloaded image, is
            // not Saved and has IsSelectedToSave set. The first such album ends the scan.
            foreach (AlbumTrack albumTrack in this.imageListBox.Items) {
                if (albumTrack.DownloadedAlbumArt != null) {
                    if (albumTrack.DownloadedAlbumArt.Count > 0) {
                    } else {
                        continue;
                    }
                    if (!albumTrack.Saved) {
                    } else {
                        continue;
                    }
                    if (albumTrack.IsSelectedToSave) {
                    } else {
                        continue;
                    }
                    unSavedArtWorkExists = true;
                    break;
                }
            }
            // Without such an album, or with the confirmation turned off, closing goes ahead. Yes
            // lets the close proceed and No cancels it. Always also proceeds, and turns the
            // setting off and saves it.
            if (unSavedArtWorkExists && Properties.Settings.Default.ConfirmExitWithUnsavedArtwork) {
                bool? dialogResults = MessageBoxWPF.Show(
                    "Are you sure you wish to quit and and not apply " + Environment.NewLine +
                    "the changes you have made to your albumart?", "Changes Pending",
                    MessageBoxButtonsWPF.YesNoAlways, MessageBoxIconWPF.Warning);
                if (!dialogResults.HasValue) {
                    // "Always" -- don't ask again
                    Properties.Settings.Default.ConfirmExitWithUnsavedArtwork = false;
                    Properties.Settings.Default.Save();
                    e.Cancel = false;
                } else if (dialogResults.Value == true) {
                    e.Cancel = false;
                } else {
                    e.Cancel = true;
                }
            } else {
                e.Cancel = false;
            }
            // Clean up our iTunes app instance
            if (!e.Cancel) {
                // The COM object is released only when the close will really happen, since a
                // cancelled close keeps the window running; an iTunesAppClass that is no COM
                // object has nothing to release.
                if (null != this._itunesApp) {
                    if (Marshal.IsComObject(this._itunesApp)) {
                        Marshal.ReleaseComObject(this._itunesApp);
                    }
                    // The field is cleared so nothing later in the close uses the released object.
                    this._itunesApp = null;
                    GC.Collect();
                }
            }
        }
        private void popupHelp_Closed(object sender, EventArgs e) {
            // Runs whenever the popup closes, not only through btnHelp, so the toggle is unchecked
            // to match.
            this.CloseHelpPopup();
        }
        private void CloseHelpPopup() {
            this.btnHelp.IsChecked = false;
            this.popupHelp.IsOpen = false;
        }
        private void popupMainListBoxButtons_Closed(object sender, EventArgs e) {
            // Focus returns to btnAlbumOptions2 when the options popup closes, so keyboard users
            // are not left on a closed popup.
            System.Windows.Input.Keyboard.Focus(this.btnAlbumOptions2);
        }
        #region MANUAL SINGLE ALBUM SEARCH METHODS
        /// <summary>
        /// For each album in turn, sets the status to Searching and builds quoted search terms from
        /// the cleaned artist and album. It then asks the facade sources, optionally adds secondary
        /// image-search results, and passes each result with an image extension to
        /// CreateAlbumArtObjectAndFileFromSearchResultAndAddToIndividualTrack. The try sits inside
        /// the loop, so an error on one album is reported and the remaining albums are still
        /// searched.
        /// </summary>
        private void BrowseForAlbumArt(List<AlbumTrack> albumTracks, bool updateUI, AdditionalSearchType additionalSearchType) {
            foreach (AlbumTrack albumTrack in albumTracks) {
                try {
                    albumTrack.SearchingStatus = SearchStatus.Searching;
                    string searchTerms = string.Empty;
                    string artist = string.Empty;
                    if (!string.IsNullOrEmpty(albumTrack.AlbumArtist)) {
                        artist = albumTrack.AlbumArtist.Trim();
                    }
                    string album = ToSafeString(albumTrack.Album).Trim();
                    artist = RemoveSpecialCharacters(DeleteAfterAtIfAny(DeleteAfterDashIfAny(artist)));
                    album = RemoveSpecialCharacters(DeleteAfterAtIfAny(DeleteAfterDashIfAny(album)));
                    // Example: after cleaning, artist Foo and album Bar become "Foo" "Bar", each
                    // part in double quotes with a space between. An empty artist still yields an
                    // empty quoted pair before the album.
                    searchTerms = "\"" + artist + "\" \"" + album + "\"";
                    searchTerms = CleanSearchQuery(searchTerms.Trim());
                    // Search for album art in all of our sources; Google is asked below, so the facade leaves it out
                    SearchResultsFacade facade = new SearchResultsFacade(new AmazonProductAdvtApi.ItemSearchRequest { Artist = artist, Keywords = album },
                        GetAlbumTrackTempSearchResultPath(albumTrack, AdditionalSearchSources.AKAMAI), Properties.Settings.Default.AmazonLocaleIndex);
                    // The facade's GISSearchResults is set to an empty list. Only
                    // OtherSearchResults is read, sorted by SearchResult's own ordering.
                    facade.GISSearchResults = new List<SearchResult>();
                    List<SearchResult> searchResults = facade.OtherSearchResults;
                    searchResults.Sort();
                    // Determine if we should use the secondary source (Google)
                    bool useGoogle = false;
                    // FromFullSearch adds the secondary search only when the sources found nothing
                    // or UseSecondarySearchSource is on. FromGoogleSearchPrompt and
                    // FromGlobeButton always add it, and any other value leaves it off.
                    switch (additionalSearchType) {
                        case AdditionalSearchType.FromFullSearch:
                            if ((null == searchResults) ||
                                (searchResults.Count == 0) ||
                                Properties.Settings.Default.UseSecondarySearchSource) {
                                useGoogle = true;
                            }
                            break;
                        case AdditionalSearchType.FromGoogleSearchPrompt:
                            useGoogle = true;
                            break;
                        case AdditionalSearchType.FromGlobeButton:
                            useGoogle = true;
                            break;
                    }
                    if (useGoogle) {
                        try {
                            // A failure of the secondary search is swallowed, so the primary
                            // results are still used.
                            List<SearchResult> googleSearchResults = SearchService.SearchImages(searchTerms,
                                0, 4, false, SafeSearchFiltering.Moderate);
                            if (googleSearchResults.Count > 0) {
                                searchResults.AddRange(googleSearchResults);
                            }
                        } catch (Exception) {
                        }
                    }
                    if (null != searchResults) {
                        if (searchResults.Count > 0) {
                            // googleArtworkIndex counts only accepted results and becomes the
                            // insert position, so with updateUI the accepted results keep their
                            // order at the front of DownloadedAlbumArt. Example: for results A, B
                            // and C where B's extension is not accepted, A goes to index 0 and C
                            // to index 1.
                            int googleArtworkIndex = 0;
                            for (int i = 0; i < searchResults.Count; i++) {
                                SearchResult searchResult = searchResults[i];
                                // Only add valid images
                                if (IsImageFile(Globals.Constants.FileExtensionPrefix + searchResult.FileExtension)) {
                                } else {
                                    continue;
                                }
                                // Now go out and download the actual artwork itself
                                this.CreateAlbumArtObjectAndFileFromSearchResultAndAddToIndividualTrack(albumTrack, searchResult, googleArtworkIndex, updateUI);
                                googleArtworkIndex++;
                            }
                        }
                    } // if (null != searchResults)
                } catch (Exception ex) {
                    // Start out by blanking this one
                    albumTrack.LastSearchedAlbum = "VERY UNKNOWN";
                    albumTrack.LastSearchedAlbumArtist = "VERY UNKNOWN";
                    ShowExceptionDialog("Error during BrowseForAlbumArt: ", ex);
                }
            } // foreach (AlbumTrack albumTrack in albumTracks)
        }
        /// <summary>
        /// The local path is the album directory joined with the result's FullFileName. A download
        /// starts only when that file is missing or IsInvalidImageFile reports it. Because of the
        /// ||, only an existing file is checked. The entry is added at once with the local path,
        /// before any download finishes, and webClient_ImageDownloadFileCompleted later receives an
        /// AlbumTrackDownload holding the album, path and URL.
        /// </summary>
        private void CreateAlbumArtObjectAndFileFromSearchResultAndAddToIndividualTrack(
            AlbumTrack albumTrack, SearchResult searchResult,
            int insertIndex, bool updateUI) {
            albumTrack.SearchingStatus = SearchStatus.Downloading;
            try {
                // Now go out and download the image that we're showing to local folder
                string localFileName = Path.Combine(A.H.GetAlbumPath(albumTrack), searchResult.FullFileName);
                // Only download if we don't already have a sound copy of this file
                if (!File.Exists(localFileName) ||
                    IsInvalidImageFile(localFileName, "Error during CreateAlbumArtObjectAndFileFromSearchResultAndAddToIndividualTrack: ")) {
                    using (WebClient webClient = new WebClient()) {
                        // The proxy is given the current user's default credentials, so the
                        // request can pass a proxy that asks for sign-in.
                        webClient.Proxy.Credentials = CredentialCache.DefaultCredentials;
                        Uri imageUri = new Uri(searchResult.ImageUrl);
                        webClient.DownloadFileCompleted += new AsyncCompletedEventHandler(this.webClient_ImageDownloadFileCompleted);
                        webClient.DownloadFileAsync(imageUri, localFileName,
                            new AlbumTrackDownload(albumTrack, localFileName, imageUri.ToString()));
                    }
                }
                // A 500 by 500 result gives the label "500x500".
                string dimension = searchResult.ImageWidth.ToString() + "x" + searchResult.ImageHeight.ToString();
                albumTrack.FindingAlbumArtStatus = FindAlbumArtStatus.Completed;
                // Volatile property -- calling this will fire off an event to AlbumOptions class if its results window is open
                if (updateUI) {
                    // Insert puts the result at its search position ahead of older entries, while
                    // Add appends it at the end.
                    albumTrack.DownloadedAlbumArt.Insert(insertIndex, new DownloadedAlbumArtProperties(
                        searchResult.ImageUrl, localFileName, SearchSource.SecondarySource, dimension, null, searchResult.ImageWidth, searchResult.ImageHeight));
                } else {
                    albumTrack.DownloadedAlbumArt.Add(new DownloadedAlbumArtProperties(
                        searchResult.ImageUrl, localFileName, SearchSource.SecondarySource, dimension, null, searchResult.ImageWidth, searchResult.ImageHeight));
                }
                CompleteWithoutResults(new List<AlbumTrack> { albumTrack });
            } catch (Exception ex) {
                ShowExceptionDialog("Error during CreateAlbumArtObjectAndFileFromSearchResultAndAddToIndividualTrack: ", ex);
            }
        }
        #endregion
        #region User Interaction
        private void ScrollViewer_ScrollChanged(object sender, System.Windows.Controls.ScrollChangedEventArgs e) {
        }
        #region Imported Methods
        protected override void OnContentRendered(EventArgs e) {
            base.OnContentRendered(e);
        }

        /// <summary>
        /// Searches the visual tree below parent depth-first for the first element of type T. Each
        /// child is tested, and if it is not a T, its whole subtree is searched before the next
        /// sibling. The parent itself is not tested, and null is returned when nothing matches.
        /// Example: below a window holding a Border with a Grid containing a TextBox, a search for
        /// TextBox checks the Border, then the Grid, then finds the TextBox.
        /// </summary>
        public T GetVisualChild<T>(System.Windows.Media.Visual parent) where T : System.Windows.Media.Visual {
            T child = default(T);
            int numVisuals = VisualTreeHelper.GetChildrenCount(parent);
            for (int i = 0; i < numVisuals; i++) {
                System.Windows.Media.Visual v = (System.Windows.Media.Visual)VisualTreeHelper.GetChild(parent, i);
                child = v as T;
                if (child == null) {
                    child = GetVisualChild<T>(v);
                }
                if (child != null) {
                    break;
                }
            }
            return child;
        }
        #endregion
        #endregion
        private void comboBoxAmazonLocaleIndex_SelectionChanged(object sender, System.Windows.Controls.SelectionChangedEventArgs e) {
            // Changing the store locale marks every album as changed since its last search, then
            // saves the settings.
            this.SearchTermChanged();
            // Call this to make sure our DralaRo.Properties.Settings.Default.AmazonLocaleIndex is updated
            Properties.Settings.Default.Save();
        }
        private void SearchTermChanged() {
            // Nothing happens when imageListBox is null or has no items.
            if (null != this.imageListBox) {
                if (null != this.imageListBox.Items) {
                } else {
                    return;
                }
                if (this.imageListBox.Items.Count > 0) {
                } else {
                    return;
                }
                foreach (AlbumTrack albumTrack in this.imageListBox.Items) {
                    albumTrack.SearchTermsChangedSinceLastSearch = true;
                }
            }
        }
        /// <summary>
        /// Opens the folder browser when the list is empty
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void MainListBox_PreviewMouseDoubleClick(object sender, MouseButtonEventArgs e) {
            // A double-click opens the folder browser only while the list is empty; with albums in
            // it, the click is left to the list.
            if (null != this.imageListBox) {
                if (null != this.imageListBox.Items) {
                    if (this.imageListBox.Items.Count == 0) {
                        this.ChooseFolder();
                    }
                }
            }
        }
        /// <summary>
        /// CanExecute stays false unless an album is selected, btnCancel is not enabled, and that album
        /// has at least one downloaded image.
        /// </summary>
        private void ClearSearchResults_CanExecute(object sender, CanExecuteRoutedEventArgs e) {
            // e.CanExecute starts out false, so each early return leaves the command disabled.
            if (null != this.imageListBox) {
                if (null != this.imageListBox.Items) {
                } else {
                    return;
                }
                if (this.imageListBox.SelectedIndex == -1) {
                    return;
                }
                if (null != this.btnCancel) {
                    if (this.btnCancel.IsEnabled) {
                    } else {
                        try {
                            // The selected item is cast to AlbumTrack, and any error during the
                            // check is shown in a dialog.
                            AlbumTrack albumTrack = (AlbumTrack)this.imageListBox.Items[this.imageListBox.SelectedIndex];
                            if (albumTrack.DownloadedAlbumArt != null) {
                            } else {
                                return;
                            }
                            if (albumTrack.DownloadedAlbumArt.Count > 0) {
                                e.CanExecute = true;
                            }
                        } catch (Exception ex) {
                            ShowExceptionDialog("Error in ClearSearchResults_CanExecute: ", ex);
                        }
                    }
                }
            }
        }
        private void ClearSearchResults_Executed(object sender, ExecutedRoutedEventArgs e) {
            // With no album selected, nothing is cleared.
            if (this.imageListBox.SelectedIndex == -1) {
                return;
            }
            try {
                // The list is emptied before CompleteWithoutResults and RefreshAlbumTrack run.
                // ImageIndexSelectedToSave goes back to 0 so it no longer points into the removed
                // images.
                AlbumTrack albumTrack = (AlbumTrack)this.imageListBox.Items[this.imageListBox.SelectedIndex];
                albumTrack.DownloadedAlbumArt.Clear();
                CompleteWithoutResults(new List<AlbumTrack> { albumTrack });
                albumTrack.SearchTermsChangedSinceLastSearch = true;
                albumTrack.ImageIndexSelectedToSave = 0;
                RefreshAlbumTrack(albumTrack);
            } catch (Exception ex) {
                ShowExceptionDialog("Error in ClearSearchResults_Executed: ", ex);
            }
        }
        private void ClearAllSearchResults_Executed(object sender, ExecutedRoutedEventArgs e) {
            // Applies the same reset as ClearSearchResults_Executed to every album, without a
            // per-album try, then closes popupMainListBoxButtons.
            foreach (AlbumTrack albumTrack in this.imageListBox.Items) {
                albumTrack.DownloadedAlbumArt.Clear();
                CompleteWithoutResults(new List<AlbumTrack> { albumTrack });
                albumTrack.SearchTermsChangedSinceLastSearch = true;
                albumTrack.ImageIndexSelectedToSave = 0;
                RefreshAlbumTrack(albumTrack);
            }
            this.popupMainListBoxButtons.IsOpen = false;
        }

        #region Animators
        private void FadeInAndOutInformationTextBlock(string messageText) {
            // Shows messageText in the status bar and animates its opacity from 0 to 1 over two
            // seconds, then, because of AutoReverse, back to 0 over two more. An acceleration of
            // 0.025 and a deceleration of 0.975 add up to 1, so each pass speeds up for the first
            // 0.05 seconds and slows for the remaining 1.95. BeginAnimation replaces any fade
            // still running on the same property.
            this.mainStatusBarText.Text = messageText;
            ElementDoubleAnimation fadeInAndOutAnimation = new ElementDoubleAnimation();
            fadeInAndOutAnimation.Duration = new System.Windows.Duration(TimeSpan.Parse("00:00:02"));
            fadeInAndOutAnimation.AccelerationRatio = 0.025;
            fadeInAndOutAnimation.DecelerationRatio = 0.975;
            fadeInAndOutAnimation.TargetElement = this.mainStatusBarText;
            fadeInAndOutAnimation.AutoReverse = true;
            fadeInAndOutAnimation.From = 0;
            fadeInAndOutAnimation.To = 1;
            this.mainStatusBarText.BeginAnimation(UIElement.OpacityProperty, fadeInAndOutAnimation);
        }
        #endregion
    }
}
