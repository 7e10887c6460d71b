namespace DralaRo {
    using System;
    using System.Windows;
    using System.Windows.Media.Animation;
    
    
    /// <summary>
    /// Window1
    /// </summary>
    public partial class Window1 : WindowBase, System.Windows.Markup.IComponentConnector, System.Windows.Markup.IStyleConnector {
        
        #region Methods


        private void ClearAlbumList_Executed(object sender, System.Windows.Input.ExecutedRoutedEventArgs e) {
            System.Windows.Input.Mouse.OverrideCursor = System.Windows.Input.Cursors.Wait;
            try {
                this.CurrentAlbums.Clear();
                this.CurrentAlbums.UpdateCounts();
                // Only style indexes 1 and 0 rebuild the view here; any other index gets no
                // rebuild after clearing.
                if ((DralaRo.Properties.Settings.Default.ListBoxStyleIndex == 1)) {
                    // At DataBind priority the rebuild runs before the next render pass.
                    this.Dispatcher.BeginInvoke(System.Windows.Threading.DispatcherPriority.DataBind, new System.Threading.ThreadStart(this._setViewTypeVerticalSettings));
                }
                else {
                    if ((DralaRo.Properties.Settings.Default.ListBoxStyleIndex == 0)) {
                        this.Dispatcher.BeginInvoke(System.Windows.Threading.DispatcherPriority.DataBind, new System.Threading.ThreadStart(this._setViewTypeHorizontalSettings));
                    }
                }
                this.Dispatcher.BeginInvoke(System.Windows.Threading.DispatcherPriority.ApplicationIdle, new System.Threading.ThreadStart(delegate { }));
            }
            catch (System.Exception exc) {
                global::A.H.LogError("ClearAlbumList_Executed", exc);
            }
            // The cursor is reset after the catch, so a failure while clearing still restores the
            // arrow.
            System.Windows.Input.Mouse.OverrideCursor = System.Windows.Input.Cursors.Arrow;
            this.popupMainListBoxButtons.IsOpen = false;
        }
        
        /// <summary>
        /// The command is enabled only while _backgroundWorker exists, is busy and supports cancellation.
        /// Otherwise CanExecute keeps its default of false.
        /// </summary>
        private void Cancel_CanExecute(object sender, System.Windows.Input.CanExecuteRoutedEventArgs e) {
            if ((((this._backgroundWorker != null) 
                        && this._backgroundWorker.IsBusy) 
                        && this._backgroundWorker.WorkerSupportsCancellation)) {
                e.CanExecute = true;
            }
        }
        
        private void Cancel_Executed(object sender, System.Windows.Input.ExecutedRoutedEventArgs e) {
            this.CancelFindAlbumArtSearch();
            // This makes command buttons re-evaluate CanExecute now rather than at the next input
            // event.
            System.Windows.Input.CommandManager.InvalidateRequerySuggested();
        }
        
        /// <summary>
        /// Marks all albums as &apos;not to save&apos;
        /// </summary>
        private void CheckNoneToSave_Executed(object sender, System.Windows.Input.ExecutedRoutedEventArgs e) {
            foreach(AlbumTrack at in this.imageListBox.Items) {
                at.IsSelectedToSave = false;
            }
            this.popupMainListBoxButtons.IsOpen = false;
        }
        
        /// <summary>
        /// Mark all albums to save
        /// </summary>
        private void CheckAllToSave_Executed(object sender, System.Windows.Input.ExecutedRoutedEventArgs e) {
            foreach(AlbumTrack at in this.imageListBox.Items) {
                at.IsSelectedToSave = true;
            }
            this.popupMainListBoxButtons.IsOpen = false;
        }
        
        private void ClearSavedAlbums_Executed(object sender, System.Windows.Input.ExecutedRoutedEventArgs e) {
            this.ClearSavedAlbumsFromListBox(this.GetPreparedAlbumTracksToSaveNoDownloadedImages());
            System.Windows.Input.CommandManager.InvalidateRequerySuggested();
            this.popupMainListBoxButtons.IsOpen = false;
        }
        
        /// <summary>
        /// This command is enabled only when imageListBox and btnCancel exist, btnCancel is disabled, and at least one item
        /// has a non-empty Picture. The loop stops at the first such item.
        /// </summary>
        private void DeleteAlbumArtworkFromFilesAlbumOptions_CanExecute(object sender, System.Windows.Input.CanExecuteRoutedEventArgs e) {
            if ((((this.imageListBox != null) 
                        && (this.imageListBox.Items != null)) 
                        && (this.btnCancel != null)) 
                        && (this.btnCancel.IsEnabled == false)) {
                if ((this.imageListBox.Items.Count > 0)) {
                    foreach(AlbumTrack albumTrack in this.imageListBox.Items) {
                        if (((albumTrack.Picture != null) 
                                    && (albumTrack.Picture.Length != 0))) {
                            e.CanExecute = true;
                            return;
                        }
                    }
                }
            }
        }
        
        private void DeleteAlbumArtworkFromFilesAlbumOptions_Executed(object sender, System.Windows.Input.ExecutedRoutedEventArgs e) {
            // The confirmation result is read with .Value. Every item in imageListBox.Items is queued,
            // including those without a picture, even though enabling only needed one item with a
            // picture.
            if (MessageBoxWPF.Show("Usually, you should not need to do this. MuvUnderCover deletes automatically the single picture that is embedded in MP3s (if there is one), before adding new artwork downloaded.\r\n\r\nThis function deletes all pictures embedded in the files, even if there is more than one.", "Are you sure?", MessageBoxButtonsWPF.YesNo, MessageBoxIconWPF.Critical).Value) {
                System.Collections.Generic.Queue<AlbumTrack> tracksWithPicturesToDelete = new System.Collections.Generic.Queue<AlbumTrack>();
                foreach(AlbumTrack albumTrack in this.imageListBox.Items) {
                    tracksWithPicturesToDelete.Enqueue(albumTrack);
                }
                this.DeleteArtwork(tracksWithPicturesToDelete);
            }
            // The popup closes whether the user answered yes or no.
            this.popupMainListBoxButtons.IsOpen = false;
        }
        
        private void OnlineManual_Executed(object sender, System.Windows.Input.ExecutedRoutedEventArgs e) {
            this.popupHelp.IsOpen = false;
            global::A.H.LaunchFileOrURLThreaded("http://muv.alronor.com.au/Manual.aspx");
        }
        
        private void Support_Executed(object sender, System.Windows.Input.ExecutedRoutedEventArgs e) {
            this.popupHelp.IsOpen = false;
            global::A.H.LaunchFileOrURLThreaded("http://muv.alronor.com.au/forum.aspx?g=categories");
        }

        private void CheckForUpdates_Executed(object sender, System.Windows.Input.ExecutedRoutedEventArgs e) {
            this.popupHelp.IsOpen = false;
            global::A.H.Update(false);
        }
        
        private void About_Executed(object sender, System.Windows.Input.ExecutedRoutedEventArgs e) {
            this.popupHelp.IsOpen = false;
            // FindMainWindow() is read before the modal About dialog opens. StopShining() runs afterwards only if
            // that earlier value was not null.
            Window1 w1 = global::A.H.FindMainWindow();
            About w = new About(m_licenseVerificationObj.RegisteredToForAboutDialog);
            w.Owner = this;
            w.ShowDialog();
            if ((w1 != null)) {
                global::A.H.StopShining();
            }
        }

        /// <summary>
        /// Searching is enabled only when some item's search terms changed since its last search,
        /// under the same imageListBox/btnCancel gate as the other album commands.
        /// </summary>
        private void SearchForAlbumArtMultiple_CanExecute(object sender, System.Windows.Input.CanExecuteRoutedEventArgs e) {
            if ((((this.imageListBox != null) 
                        && (this.imageListBox.Items != null)) 
                        && ((this.btnCancel != null) 
                            && ((this.btnCancel.IsEnabled == false) 
                            && (this.imageListBox.Items.Count > 0))))) {
                foreach(AlbumTrack at in this.imageListBox.Items) {
                    if (at.SearchTermsChangedSinceLastSearch) {
                        e.CanExecute = true;
                        return;
                    }
                }
            }
        }

        /// <summary>
        /// Save is enabled when some item has downloaded art, is not yet saved, and is selected to
        /// save.
        /// </summary>
        private void SaveImages_CanExecute(object sender, System.Windows.Input.CanExecuteRoutedEventArgs e) {
            if (((((this.imageListBox != null) 
                        && (this.imageListBox.Items != null)) 
                        && (this.btnCancel != null)) 
                        && (this.btnCancel.IsEnabled == false))) {
                foreach(AlbumTrack at in this.imageListBox.Items) {
                    if ((((at.DownloadedAlbumArt != null) 
                                && (at.DownloadedAlbumArt.Count > 0)) 
                                && ((at.Saved == false) && at.IsSelectedToSave))) {
                        e.CanExecute = true;
                        return;
                    }
                }
            }
        }

        /// <summary>
        /// Select-to-save is always available, with no gate on btnCancel.
        /// </summary>
        private void SelectToSave_CanExecute(object sender, System.Windows.Input.CanExecuteRoutedEventArgs e) {
            e.CanExecute = true;
        }
        
        /// <summary>
        /// This is enabled when at least one item is marked Saved.
        /// </summary>
        private void ClearSavedAlbums_CanExecute(object sender, System.Windows.Input.CanExecuteRoutedEventArgs e) {
            if ((((this.imageListBox != null) 
                        && (this.imageListBox.Items != null)) 
                        && ((this.btnCancel != null) 
                        && (this.btnCancel.IsEnabled == false)))) {
                foreach(AlbumTrack at in this.imageListBox.Items) {
                    if (at.Saved) {
                        e.CanExecute = true;
                        return;
                    }
                }
            }
        }

        /// <summary>
        /// An update check is due only when CheckForUpdates is on and the elapsed whole days,
        /// converted by CheckForUpdateTimeframe, reach GetUpdateNumber(). Timeframe 0 counts days,
        /// 1 counts weeks as Days / 7, and 2 counts months as Days / 31. Integer division
        /// truncates, so with timeframe 1 and a count of 2, day 13 gives 1 and is not due, while
        /// day 14 gives 2 and is. Timeframe values outside 0 to 2 never trigger a check. If the
        /// stored date is in the future, Days is negative and no check runs.
        /// </summary>
        private void CheckForUpdatesForBeta() {
            bool result = false;
            if (DralaRo.Properties.Settings.Default.CheckForUpdates){

                TimeSpan timeSinceLastCheckforUpdates = DateTime.Now - DralaRo.Properties.Settings.Default.DateLastCheckedForUpdates;
                if ((DralaRo.Properties.Settings.Default.CheckForUpdateTimeframe == 0)) {
                    if (timeSinceLastCheckforUpdates.Days >= this.GetUpdateNumber()) {
                        result = true;
                    }
                }
                else {
                    if ((DralaRo.Properties.Settings.Default.CheckForUpdateTimeframe == 1)) {
                        if ((timeSinceLastCheckforUpdates.Days / 7) >= this.GetUpdateNumber()) {
                            result = true;
                        }
                    }
                    else {
                        if ((DralaRo.Properties.Settings.Default.CheckForUpdateTimeframe == 2)) {
                            if ((timeSinceLastCheckforUpdates.Days / 31) >= this.GetUpdateNumber()) {
                                result = true;
                            }
                        }
                    }
                }
            }

            if (result) {
                // The date is stamped before the check call and is not reset afterwards, so the
                // next interval counts from this attempt.
                DralaRo.Properties.Settings.Default.DateLastCheckedForUpdates = DateTime.Now;
                global::A.H.Update(true);
            }
        }
        
        /// <summary>
        /// Maps the stored setting index to a count. Indexes 0 to 9 give index + 1, and 10 to 13
        /// give 15, 20, 25 and 30. Any other value, including a negative one, falls back to 7.
        /// </summary>
        public int GetUpdateNumber() {
            switch (DralaRo.Properties.Settings.Default.CheckForUpdateNumber) {
                case 0:
                    return 1;
                case 1:
                    return 2;
                case 2:
                    return 3;
                case 3:
                    return 4;
                case 4:
                    return 5;
                case 5:
                    return 6;
                case 6:
                    return 7;
                case 7:
                    return 8;
                case 8:
                    return 9;
                case 9:
                    return 10;
                case 10:
                    return 15;
                case 11:
                    return 20;
                case 12:
                    return 25;
                case 13:
                    return 30;
            }
            return 7;
        }

        private void textBoxLicenseUsername_TextChanged(object sender, System.Windows.Controls.TextChangedEventArgs e) {
            // Every change in either activation box reruns the whole license check.
            this.ActivateFirst31UsersLicenseCheck();
        }

        private void textBoxLicenseUsername_PreviewKeyUp(object sender, System.Windows.Input.KeyEventArgs e) {
        }

        private void textBoxLicenseActivationCode_TextChanged(object sender, System.Windows.Controls.TextChangedEventArgs e) {
            this.ActivateFirst31UsersLicenseCheck();
        }
        
        /// <summary>
        /// Pasted data with no string form is always cancelled. A string is cancelled unless the
        /// whole pasted text passes the check on its own, without the text already in the box.
        /// </summary>
        private void textBoxLicenseActivationCode_Pasting(object sender, System.Windows.DataObjectPastingEventArgs e) {
            if ((e.DataObject.GetDataPresent(typeof(string)) == true)) {
                string text = ((string)(e.DataObject.GetData(typeof(string))));

                if (!IsTextAllowedForActivationCode(text)) {
                    e.CancelCommand();
                    e.Handled = true;
                    return;
                }
            }
            else {
                e.CancelCommand();
            }
        }

        /// <summary>
        /// Typed text that fails the check is marked handled, so it never reaches the box.
        /// </summary>
        private void textBoxLicenseActivationCode_PreviewTextInput(object sender, System.Windows.Input.TextCompositionEventArgs e) {
            if (!IsTextAllowedForActivationCode(e.Text)) {
                e.Handled = true;
            }
        }
        
        private void textBoxLicenseActivationCode_PreviewKeyUp(object sender, System.Windows.Input.KeyEventArgs e) {
            // Enter reruns the check even though text changes already trigger it.
            if ((e.Key == System.Windows.Input.Key.Return)) {
                this.ActivateFirst31UsersLicenseCheck();
            }
        }
        
        /// <summary>
        /// Validates whether all the text is in allowed range for the activation code
        /// </summary>
        /// <param name="text">string to be checked</param>
        /// <returns>true if it is allowed, otherwise false</returns>
        private bool IsTextAllowedForActivationCode(string text) {
            // The text is trimmed only for the match, so " AB-12 " passes while "AB 12" fails. An
            // empty or all-space string fails, because + needs at least one character.
            return System.Text.RegularExpressions.Regex.IsMatch(text.Trim(), @"^[a-zA-Z0-9_\-]+$");
        }
        
        /// <summary>
        /// Only when IsValidLicenseKey passes does IsValidLicenseInformation decide between the
        /// registered state and the error messages. When it fails, FadeToRed is queued instead.
        /// Operations queued at the same Normal priority run in the order they were queued, so when
        /// both boxes are empty the feedback hide runs after FadeToRed.
        /// </summary>
        private void ActivateFirst31UsersLicenseCheck() {
            this.ShowCircularProgressInsteadOfTextCloseButtonRegisterNowButton();
            if (m_licenseVerificationObj.IsValidLicenseKey(this.textBoxLicenseActivationCode.Text, this.textBoxOrderEmailReceipt.Text)) {
                this.Dispatcher.BeginInvoke(System.Windows.Threading.DispatcherPriority.Normal, new System.Threading.ThreadStart(this.ShowOrHideButtonsStandardUsers));
                if (m_licenseVerificationObj.IsValidLicenseInformation(this.textBoxLicenseActivationCode.Text, this.textBoxOrderEmailReceipt.Text)) {
                    this.HideCircularProgressShowTextCloseButtonRegisterNowButton();
                    this.HideStackPanelActivationShowLabelRegistered();
                }
                else {
                    this.HideCircularProgressShowTextCloseButtonRegisterNowButton();
                    this.ShowActivationErrorsIfAny();
                }
            }
            else {
                this.Dispatcher.BeginInvoke(System.Windows.Threading.DispatcherPriority.Normal, new System.Threading.ThreadStart(this.FadeToRed));
            }
            if ((string.IsNullOrEmpty(this.textBoxOrderEmailReceipt.Text) && string.IsNullOrEmpty(this.textBoxLicenseActivationCode.Text))) {
                this.Dispatcher.BeginInvoke(System.Windows.Threading.DispatcherPriority.Normal, new System.Threading.ThreadStart(this.HideLicenseUserActivationFeedbackTextBlock));
            }
            this.HideCircularProgressShowTextCloseButtonRegisterNowButton();
        }
        
        private void ShowCircularProgressInsteadOfTextCloseButtonRegisterNowButton() {
            this.Dispatcher.BeginInvoke(System.Windows.Threading.DispatcherPriority.Normal, new System.Threading.ThreadStart(delegate { }));
        }
        
        private void HideCircularProgressShowTextCloseButtonRegisterNowButton() {
            this.Dispatcher.BeginInvoke(System.Windows.Threading.DispatcherPriority.Normal, new System.Threading.ThreadStart(delegate { }));
        }

        private void ShowActivationErrorsIfAny() {
            // Each listed result shows one message; results not listed show nothing. The result is
            // then reset to None, so the next call starts from None.
            switch (m_licenseVerificationObj.ActivationResult) {
                case DralaRo.Licensing.LicenseVerification.ActivationResults.Banned:
                    MessageBoxWPF.Show("Error: Banned. Please contact MuvUnderCover.", "Error Activating", MessageBoxButtonsWPF.OK, MessageBoxIconWPF.Critical);
                    break;
                case DralaRo.Licensing.LicenseVerification.ActivationResults.NoInternet:
                    System.Nullable<bool> dialogResultNoInternet = MessageBoxWPF.Show("Error: There was a problem activating. Please check your internet connection and try again. If you still have problems please contact MuvUnderCover.\r\n\r\nActivation will work without an internet connection, but MuvUnderCover will check the activation details the first time MuvUnderCover is run with an internet connection.", "Error Activating", MessageBoxButtonsWPF.OK, MessageBoxIconWPF.Critical);
                    break;
                case DralaRo.Licensing.LicenseVerification.ActivationResults.TooManyActivations:
                    System.Nullable<bool> dialogResultTooManyActivations = MessageBoxWPF.Show("Error: Too many activations, please contact MuvUnderCover.", "Error Activating", MessageBoxButtonsWPF.OK, MessageBoxIconWPF.Critical);
                    break;
                case DralaRo.Licensing.LicenseVerification.ActivationResults.Unknown:
                    System.Nullable<bool> dialogResultUnknown = MessageBoxWPF.Show("Error: There wan an problem activating.\r\n\r\nPlease ensure the Username and Validation Code that was entered is exactly as you received and try again.\r\n\r\nPlease ensure that the Username also includes the Invoice Number no spaces/line breaks", "Error Activating", MessageBoxButtonsWPF.OK, MessageBoxIconWPF.Critical);
                    break;
                case DralaRo.Licensing.LicenseVerification.ActivationResults.ErrorAddingActivationRecord:
                    System.Nullable<bool> dialogResultErrorAddingActivationRecord = MessageBoxWPF.Show("Error: There was a problem registering this computer with MuvUnderCover. Please contact MuvUnderCover so that your software can be activated.", "Error Activating", MessageBoxButtonsWPF.OK, MessageBoxIconWPF.Critical);
                    break;
                case DralaRo.Licensing.LicenseVerification.ActivationResults.Cancelled:
                    MessageBoxWPF.Show("You have cancelled the connection to activate MuvUnderCover online. Without an internet connection MuvUnderCover can only use the files saved to the start, pick and save folders.", "Error Activating", MessageBoxButtonsWPF.OK, MessageBoxIconWPF.Critical);
                    break;
                case DralaRo.Licensing.LicenseVerification.ActivationResults.None:
                    System.Nullable<bool> dialogResultResultNone = MessageBoxWPF.Show("The connection to MuvUnderCover's activation server has been cancelled.\r\n\r\nThe program will continue to work with the files saved in the start, pick and save folders, but the activation status will be checked the next time the software is run with an internet connection.", "Error Activating", MessageBoxButtonsWPF.OK, MessageBoxIconWPF.Critical);
                    break;
            }
            m_licenseVerificationObj.ActivationResult = DralaRo.Licensing.LicenseVerification.ActivationResults.None;
        }

        /// <summary>
        /// A null ToolTip removes the hint once the text is valid.
        /// </summary>
        private static void SetActivationTextBoxToolTip(System.Windows.Controls.TextBox textBox, bool isValid) {
            if (isValid) {
                textBox.ToolTip = null;
                return;
            }
            textBox.ToolTip = "Please check the characters entered.";
        }
        
        private void HideStackPanelActivationShowLabelRegistered() {
            this.popupTextBlock.Text = "Activation code accepted.";
            // The collapse animation runs only when gridInfoAndOptions.Height is exactly 115. At any other height
            // the text still changes, but the panel stays and the completion handler never runs.
            // It animates height to 35 over 0.2 seconds.
            if ((this.gridInfoAndOptions.Height == 115)) {
                ElementDoubleAnimation activationCompletedSuccessfullyAnimation = new ElementDoubleAnimation();
                activationCompletedSuccessfullyAnimation.Duration = new Duration(TimeSpan.Parse("0:0:0.2"));
                activationCompletedSuccessfullyAnimation.AccelerationRatio = 0.33;
                activationCompletedSuccessfullyAnimation.DecelerationRatio = 0.33;
                activationCompletedSuccessfullyAnimation.TargetElement = this.gridInfoAndOptions;
                activationCompletedSuccessfullyAnimation.To = new System.Nullable<double>(35);
                // Completed must be attached before BeginAnimation, which freezes the timeline; a
                // handler cannot be added to a frozen timeline.
                activationCompletedSuccessfullyAnimation.Completed += new System.EventHandler(this.activationCompletedSuccessfullyAnimation_Completed);
                this.gridInfoAndOptions.BeginAnimation(System.Windows.FrameworkElement.HeightProperty, activationCompletedSuccessfullyAnimation);
            }
        }
        
        private void activationCompletedSuccessfullyAnimation_Completed(object sender, System.EventArgs e) {
            // The sender is the animation clock. The handler continues only when its timeline is a
            // ElementDoubleAnimation whose TargetElement is gridInfoAndOptions.
            ElementDoubleAnimation da = (sender as System.Windows.Media.Animation.Clock).Timeline as ElementDoubleAnimation;
            if ((da != null)) {
                if (((da.TargetElement != null) 
                            && ((object)da.TargetElement == (object)this.gridInfoAndOptions))) {
                    Storyboard activationCompletedHideStackPanel = ((Storyboard)(this.FindResource("activationHideStackPanelActivation")));
                    activationCompletedHideStackPanel.Completed += new System.EventHandler(this.activationCompletedHideStackPanel_Completed);
                    // SnapshotAndReplace replaces any animation already running on the same
                    // properties of stackPanelActivation.
                    activationCompletedHideStackPanel.Begin(this.stackPanelActivation, System.Windows.Media.Animation.HandoffBehavior.SnapshotAndReplace);
                    System.Nullable<bool> result = MessageBoxWPF.Show("Thank you for activating MuvUnderCover. The full legal version is now being used.\r\n\r\nPlease make a backup of your new activation code, in the off change your computer crashes.", "Activation code has been registered!", MessageBoxButtonsWPF.OK, MessageBoxIconWPF.Information);
                }
            }
        }
        
        private void activationCompletedHideStackPanel_Completed(object sender, System.EventArgs e) {
            // Final state after activation: the entry controls and feedback text are collapsed and
            // only textBlockActivationInfo stays visible.
            this.stackPanelExpanded.Visibility = System.Windows.Visibility.Collapsed;
            this.btnActivate.Visibility = System.Windows.Visibility.Collapsed;
            this.btnBuyNow.Visibility = System.Windows.Visibility.Collapsed;
            this.textBoxLicenseActivationCode.Visibility = System.Windows.Visibility.Collapsed;
            this.textBoxOrderEmailReceipt.Visibility = System.Windows.Visibility.Collapsed;
            this.popupTextBlock.Visibility = System.Windows.Visibility.Collapsed;
            this.textBlockActivationInfo.Visibility = System.Windows.Visibility.Visible;
        }
        
        /// <summary>
        /// The new art is inserted at index 0, which is why ImageIndexSelectedToSave becomes 0. The
        /// previous index is copied for undo before that overwrite. Setting Saved to false lets
        /// SaveImages_CanExecute enable Save when the item is selected to save.
        /// </summary>
        private void AddChosenImage(AlbumTrack at, string imageLocation, string imageDimensions, int width, int height) {
            at.SearchingStatus = SearchStatus.Default;
            at.DownloadedAlbumArt.Insert(0, new DownloadedAlbumArtProperties(imageLocation, SearchSource.Clipboard, imageDimensions, null, width, height));
            this.RefreshAlbumTrack(at);
            at.Saved = false;
            at.ImageIndexSelectedToSaveUndo = at.ImageIndexSelectedToSave;
            at.ImageIndexSelectedToSave = 0;
            at.UndoAllowed = true;
            System.Windows.Input.CommandManager.InvalidateRequerySuggested();
        }
        
        /// <summary>
        /// Style index 0 picks the horizontal layout and 1 the vertical one; any other index shows
        /// the details view with the track order. The album count (below or from 250) and a null
        /// CurrentAlbums pick the same layout as the others.
        /// </summary>
        private void RefreshListBox(bool updateScroll) {
            try {
                if ((DralaRo.Properties.Settings.Default.ListBoxStyleIndex == 0)) {
                    if ((this.CurrentAlbums != null)) {
                        if ((this.CurrentAlbums.NumberOfAlbums < 250)) {
                            this.Dispatcher.BeginInvoke(System.Windows.Threading.DispatcherPriority.DataBind, new System.Threading.ThreadStart(this._setViewTypeHorizontalSettings));
                        }
                        else {
                            this.Dispatcher.BeginInvoke(System.Windows.Threading.DispatcherPriority.DataBind, new System.Threading.ThreadStart(this._setViewTypeHorizontalSettings));
                        }
                    }
                    else {
                        this.Dispatcher.BeginInvoke(System.Windows.Threading.DispatcherPriority.DataBind, new System.Threading.ThreadStart(this._setViewTypeHorizontalSettings));
                    }
                }
                else {
                    if ((DralaRo.Properties.Settings.Default.ListBoxStyleIndex == 1)) {
                        if ((this.CurrentAlbums != null)) {
                            if ((this.CurrentAlbums.NumberOfAlbums < 250)) {
                                this.Dispatcher.BeginInvoke(System.Windows.Threading.DispatcherPriority.DataBind, new System.Threading.ThreadStart(this._setViewTypeVerticalSettings));
                            }
                            else {
                                this.Dispatcher.BeginInvoke(System.Windows.Threading.DispatcherPriority.DataBind, new System.Threading.ThreadStart(this._setViewTypeVerticalSettings));
                            }
                        }
                        else {
                            this.Dispatcher.BeginInvoke(System.Windows.Threading.DispatcherPriority.DataBind, new System.Threading.ThreadStart(this._setViewTypeVerticalSettings));
                        }
                    }
                    else {
                        this.Dispatcher.BeginInvoke(System.Windows.Threading.DispatcherPriority.DataBind, new System.Threading.ThreadStart(this._albumListView_DisplayDetailsViewWithTrackOrder));
                    }
                }
            }
            catch (System.Exception ex) {
                global::A.H.LogError("RefreshListBox", ex);
            }
        }

        /// <summary>
        /// This is a depth-first search that returns the first match in pre-order. Each child is
        /// tested before its own children are searched. It returns null when nothing in the subtree
        /// matches.
        /// </summary>
        private T FindVisualChild<T>(System.Windows.DependencyObject depObj) where T : System.Windows.DependencyObject {
            for (int i = 0
            ; (i < System.Windows.Media.VisualTreeHelper.GetChildrenCount(depObj)); i++) {
                System.Windows.DependencyObject child = System.Windows.Media.VisualTreeHelper.GetChild(depObj, i);
                if ((child != null)) {
                    if ((child is T)) {
                        return ((T)(child));
                    }
                }
                T childItem = this.FindVisualChild<T>(child);
                if ((childItem != null)) {
                    return childItem;
                }
            }
            return null;
        }
        #endregion
    }
}
