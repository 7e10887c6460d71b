using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Linq;
using System.Runtime.InteropServices;
using System.Threading;
using System.Web;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Data;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Media.Animation;
using System.Windows.Threading;
using HtmlAgilityPack;
using LogicNP.FileView;
using Microsoft.Win32;
using DralaRo.ShellExtensions;
using DralaRo.Licensing;
using DralaRo.Properties;
using NLog;


namespace DralaRo
{
    public partial class Window1 : System.Windows.Markup.IComponentConnector, System.Windows.Markup.IStyleConnector
    {
        #region DLL Import
        [DllImport("user32.dll")]
        private static extern int GetDoubleClickTime();

        #endregion DLL Import 
        #region Private Methods
        private ListBoxItem GetListViewItemClicked(ListBox imageListBox, Point clickPosition)
        {
            UIElement listViewItem = imageListBox.InputHitTest(clickPosition) as UIElement;

            while (listViewItem != null)
            {
                if (listViewItem == imageListBox)
                {
                    return null;
                }

                if (imageListBox.ItemContainerGenerator.ItemFromContainer(listViewItem) != DependencyProperty.UnsetValue)
                {
                    return (ListBoxItem)listViewItem;
                }

                listViewItem = VisualTreeHelper.GetParent(listViewItem) as UIElement;
            }

            return null;
        }

        private void imageAlbumArt_PreviewMouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            ListBoxItem item = GetListViewItemClicked(this.imageListBox, e.GetPosition(this.imageListBox));
            item.IsSelected = true;

            if (item != null)
            {
                ContentPresenter contentPresenter = FindVisualChild<ContentPresenter>(item);
                Image imageAlbumArt = (Image)contentPresenter.ContentTemplate.FindName("imageAlbumArt", contentPresenter);
                var blah = imageAlbumArt.CaptureMouse();

                DispatcherTimer sampleTimer = new DispatcherTimer() { Interval = TimeSpan.FromMilliseconds(250) };
                sampleTimer.Tick += new EventHandler(timerImagePopup_Tick);
                sampleTimer.Start();
            }
        }

        private void timerImagePopup_Tick(object sender, EventArgs e)
        {
            ((DispatcherTimer)sender).Stop();

            // Make sure the left button is still pressed
            if (Mouse.LeftButton == MouseButtonState.Pressed)
            {
                OpenImagePopup();
            }
        }

        private void imageAlbumArt_PreviewMouseLeftButtonUp(object sender, MouseButtonEventArgs e)
        {
            ClosePopup();

            bool returnValue = ThreadPool.QueueUserWorkItem(new WaitCallback(DelayedLeftMouseUp));
        }

        private void DelayedLeftMouseUp(object data)
        {
            Thread.Sleep(GetDoubleClickTime());

            this.Dispatcher.BeginInvoke(
               System.Windows.Threading.DispatcherPriority.Normal,
               new System.Threading.ThreadStart(DoubleClickDelegate));
        }



        private void imagePopup_PreviewMouseLeftButtonUp(object sender, MouseButtonEventArgs e)
        {
            ClosePopup();
        }

        private void OpenImagePopup()
        {
            //Open Popup
            if (imagePopup() != null)
            {
                if (imagePopup().IsOpen == false)
                {
                    imagePopup().IsOpen = true;
                }
            }
        }

        private Popup imagePopup()
        {
            ListBoxItem item = (ListBoxItem)imageListBox.ItemContainerGenerator.ContainerFromItem(imageListBox.Items.CurrentItem);
            if (item != null)
            {
                ContentPresenter contentPresenter = FindVisualChild<ContentPresenter>(item);

                return (Popup)contentPresenter.ContentTemplate.FindName("imagePopup", contentPresenter);
            }
            return null;
        }

        private void ClosePopup()
        {
            //Close Popup
            if (imagePopup() != null)
            {
                if (imagePopup().IsOpen == true)
                {
                    imagePopup().IsOpen = false;
                }
            }
        }

        private void OpenCmdExecuted(object sender, ExecutedRoutedEventArgs e)
        {
            if (imageListBox.SelectedIndex != -1)
            {
                try
                {
                    AlbumTrack selectedAlbumTrack = (AlbumTrack)imageListBox.Items[imageListBox.SelectedIndex];

                    if (selectedAlbumTrack.Tracks.Count > 0)
                    {
                        string newFileName = "file:///" + @selectedAlbumTrack.Tracks[0].Filename + "|||COVERART|||[00]";

                        A.H.Launch("explorer.exe", newFileName);
                    }
                }
                catch (Exception exc)
                {
                    A.H.LogError("OpenCmdExecuted", exc);
                }
            }
        }

        private void WindowBase_SizeChanged(object sender, SizeChangedEventArgs e)
        {
            AdjustFreezing();
        }

        private void AdjustFreezing()
        {
            if (imageListBox != null)
            {
                if (imageListBox.Items != null)
                {
                    if (imageListBox.SelectedItem != null)
                    {
                        //scroll the new item into view 
                        imageListBox.ScrollIntoView(imageListBox.SelectedItem);
                        return;
                    }
                }
            }

            //width of window is adjusted after data is loaded - need to "bring into view" in case current selection is not in view
            imageListBox.BringIntoView();
        }

        void uiZoomSlider_ValueChanged(object sender, RoutedPropertyChangedEventArgs<double> e)
        {
            Slider senderSlider = e.OriginalSource as Slider;

            double changeInValue = Math.Round(Math.Abs(e.OldValue - e.NewValue), 10);

            //Check if its a small increment or a large increment - they there was a change in value
            if (changeInValue == senderSlider.SmallChange || changeInValue == senderSlider.LargeChange)
            {
                double roundDouble = Math.Round(e.NewValue, 2);
                if (uiZoomFactor != null && uiZoomFactor.Text != (roundDouble).ToString())
                {
                    uiZoomFactor.Text = (roundDouble).ToString();
                    SetAlbumListSortOrderAndFilters();
                    AdjustFreezing();
                }
            }
        }

        private void btnAddLocalArtwork_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                var selectedButton = e.OriginalSource; //as Button

                AlbumTrack selectedAlbum = GetSelectedAlbumTrack(selectedButton);
                AddLocalAlbumArtwork(selectedAlbum);

            }
            catch (Exception exc)
            {
                A.H.LogError("btnAddLocalArtwork_Click", exc);
            }
        }

        private void btnInfoAlbumWebsite_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                if (m_licenseVerificationObj.IsTrial && (Settings.Default.AmazonProductInfoViews > 50 || m_licenseVerificationObj.IsTrialExpired()))
                {
                    var blah0 = MessageBoxWPF.Show("Amazon Product Search", "Please Register", MessageBoxButtonsWPF.OK, MessageBoxIconWPF.Information);
                    return;
                }

                if (m_licenseVerificationObj.IsTrial)
                {
                    Settings.Default.AmazonProductInfoViews++;
                    Settings.Default.Save();
                }

                var selectedButton = e.OriginalSource; //as Button
                AlbumTrack albumTrack = GetSelectedAlbumTrack(selectedButton);
                string url = albumTrack.DownloadedAlbumArt[albumTrack.ImageIndexSelectedToSave].ProductDetailPageURL;

                //DO NOT ADD "http" to url string (can't open that option)
                if (!string.IsNullOrEmpty(url))
                {
                    A.H.LaunchFileOrURLThreaded(HttpUtility.UrlDecode(url));
                }

            }
            catch (Exception exc)
            {
                var blah = MessageBoxWPF.Show("Amazon Product Search", "No Info", MessageBoxButtonsWPF.OK, MessageBoxIconWPF.Information);
                A.H.LogError("btnInfoAlbumWebsite_Click", exc);
            }
        }

        private void Window_CommandLineReceived(object sender, CommandLineEventArgs e)
        {
            if (this.DisableThingsForModal != null && !this.DisableThingsForModal.IsEnabled)
            {
                var dStrings = e.CommandLine.Split('|').ToList<string>();
                OpenandProcessFiles(dStrings);
            }
            
        }
        private void OpenandProcessFiles(List<string> pathList)
        {
            if (pathList.Count > 0)
            {
                List<string> fileList = new List<string>(); ;
                foreach (string path in pathList)
                {
                    string item = path.Trim('"');
                    if (item.EndsWith(@"\*", StringComparison.InvariantCultureIgnoreCase))
                    {
                        fileList.Add(item.Substring(0, item.Length - 2));
                    }
                    else if (item.EndsWith(".mpl", StringComparison.InvariantCultureIgnoreCase))
                    {
                        // The file list the Send To extension writes for -f
                        fileList.AddRange(DralaRo.ShellExtensions.Utility.ToConvertLoadFilesFromXML(item));
                        DralaRo.ShellExtensions.Utility.TryDeleteFile(item);
                    }
                    else
                    {
                        fileList.Add(item);
                    }
                }
                if (fileList.Count > 0)
                {
                    AddFullPathAlbumTracksAsync(fileList, _arguments.AutoSearch, _arguments.AlwaysAddFile);
                }
            }
        }
        private void comboBoxFilterAlbumsByCoverStatus_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            SetAlbumListSortOrderAndFilters();
            Settings.Default.Save();
        }

        private void SetAlbumListSortOrderAndFilters()
        {
            if (imageListBox != null && imageListBox.ItemsSource != null)
            {
                using (var performanceTester = new PerformanceTester("SetFilterAlbumsByCover"))
                {
                    System.Windows.Data.CollectionViewSource.GetDefaultView(imageListBox.ItemsSource).Filter = AlbumMeetsCriteria;
                }

                using (var performanceTester = new PerformanceTester("SetAlbumListSortOrder"))
                {
                    ICollectionView view = System.Windows.Data.CollectionViewSource.GetDefaultView(imageListBox.ItemsSource);

                    using (view.DeferRefresh())
                    {
                        view.SortDescriptions.Clear();

                        if (Settings.Default.AlbumListSortedBy.Contains("Title"))
                        {
                            view.SortDescriptions.Add(new SortDescription("Album", ListSortDirection.Ascending));
                            view.SortDescriptions.Add(new SortDescription("AlbumArtist", ListSortDirection.Ascending));
                        }
                        else
                        {
                            view.SortDescriptions.Add(new SortDescription("AlbumArtist", ListSortDirection.Ascending));
                            view.SortDescriptions.Add(new SortDescription("Album", ListSortDirection.Ascending));
                        }

                    }
                }

                this.IsOrderAndFilteringSet = true;
            }
        }

        #endregion Private Methods 

        [System.CodeDom.Compiler.GeneratedCodeAttribute("PresentationBuildTasks", "4.0.0.0")]
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public void InitializeComponent() {
            if (_contentLoaded) {
                return;
            }
            _contentLoaded = true;
            System.Uri resourceLocater = new System.Uri("/MuvUnderCover;component/window1.xaml", System.UriKind.Relative);
            
        #line 1 "..\..\Window1.xaml"
            System.Windows.Application.LoadComponent(this, resourceLocater);
    
        #line default
        #line hidden
        }
        
        [System.CodeDom.Compiler.GeneratedCodeAttribute("PresentationBuildTasks", "4.0.0.0")]
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        internal System.Delegate _CreateDelegate(System.Type delegateType, string handler) {
            return System.Delegate.CreateDelegate(delegateType, this, handler);
        }
        
        [System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Design", "CA1033:InterfaceMethodsShouldBeCallableByChildTypes")]
        [System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Maintainability", "CA1502:AvoidExcessiveComplexity")]
        [System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1800:DoNotCastUnnecessarily")]
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [System.CodeDom.Compiler.GeneratedCodeAttribute("PresentationBuildTasks", "4.0.0.0")]
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Never)]
        void System.Windows.Markup.IComponentConnector.Connect(int connectionId, object target) {
            switch (connectionId)
            {
            case 9:
            this.MoveToLeftStartStoryboard = ((System.Windows.Media.Animation.BeginStoryboard)(target));
            return;
            case 10:
            this.MoveToLeftEndStoryboard = ((System.Windows.Media.Animation.BeginStoryboard)(target));
            return;
            case 11:
            
        #line 258 "..\..\Window1.xaml"
            ((System.Windows.Input.CommandBinding)(target)).CanExecute += new System.Windows.Input.CanExecuteRoutedEventHandler(this.AlwaysCanExecute);
    
        #line default
        #line hidden
            
        #line 258 "..\..\Window1.xaml"
            ((System.Windows.Input.CommandBinding)(target)).Executed += new System.Windows.Input.ExecutedRoutedEventHandler(this.AppCommandCloseExecuted);
    
        #line default
        #line hidden
            return;
            case 12:
            
        #line 264 "..\..\Window1.xaml"
            ((System.Windows.Input.CommandBinding)(target)).Executed += new System.Windows.Input.ExecutedRoutedEventHandler(this.PasteCmdExecuted);
    
        #line default
        #line hidden
            
        #line 264 "..\..\Window1.xaml"
            ((System.Windows.Input.CommandBinding)(target)).CanExecute += new System.Windows.Input.CanExecuteRoutedEventHandler(this.PasteCmdCanExecute);
    
        #line default
        #line hidden
            return;
            case 13:
            
        #line 266 "..\..\Window1.xaml"
            ((System.Windows.Input.CommandBinding)(target)).Executed += new System.Windows.Input.ExecutedRoutedEventHandler(this.CopyCmdExecuted);
    
        #line default
        #line hidden
            
        #line 266 "..\..\Window1.xaml"
            ((System.Windows.Input.CommandBinding)(target)).CanExecute += new System.Windows.Input.CanExecuteRoutedEventHandler(this.CopyCmdCanExecute);
    
        #line default
        #line hidden
            return;
            case 14:
            
        #line 268 "..\..\Window1.xaml"
            ((System.Windows.Input.CommandBinding)(target)).CanExecute += new System.Windows.Input.CanExecuteRoutedEventHandler(this.AlwaysCanExecute);
    
        #line default
        #line hidden
            
        #line 268 "..\..\Window1.xaml"
            ((System.Windows.Input.CommandBinding)(target)).Executed += new System.Windows.Input.ExecutedRoutedEventHandler(this.OpenCmdExecuted);
    
        #line default
        #line hidden
            return;
            case 15:
            
        #line 270 "..\..\Window1.xaml"
            ((System.Windows.Input.CommandBinding)(target)).Executed += new System.Windows.Input.ExecutedRoutedEventHandler(this.UndoCmdExecuted);
    
        #line default
        #line hidden
            
        #line 270 "..\..\Window1.xaml"
            ((System.Windows.Input.CommandBinding)(target)).CanExecute += new System.Windows.Input.CanExecuteRoutedEventHandler(this.UndoCmdCanExecute);
    
        #line default
        #line hidden
            return;
            case 16:
            
        #line 272 "..\..\Window1.xaml"
            ((System.Windows.Input.CommandBinding)(target)).Executed += new System.Windows.Input.ExecutedRoutedEventHandler(this.RedoCmdExecuted);
    
        #line default
        #line hidden
            
        #line 272 "..\..\Window1.xaml"
            ((System.Windows.Input.CommandBinding)(target)).CanExecute += new System.Windows.Input.CanExecuteRoutedEventHandler(this.RedoCmdCanExecute);
    
        #line default
        #line hidden
            return;
            case 17:
            
        #line 274 "..\..\Window1.xaml"
            ((System.Windows.Input.CommandBinding)(target)).CanExecute += new System.Windows.Input.CanExecuteRoutedEventHandler(this.SaveIndividualImage_CanExecute);
    
        #line default
        #line hidden
            
        #line 274 "..\..\Window1.xaml"
            ((System.Windows.Input.CommandBinding)(target)).Executed += new System.Windows.Input.ExecutedRoutedEventHandler(this.SaveIndividualImage_Executed);
    
        #line default
        #line hidden
            return;
            case 18:
            
        #line 276 "..\..\Window1.xaml"
            ((System.Windows.Input.CommandBinding)(target)).CanExecute += new System.Windows.Input.CanExecuteRoutedEventHandler(this.SearchForAlbumArtMultiple_CanExecute);
    
        #line default
        #line hidden
            return;
            case 19:
            
        #line 284 "..\..\Window1.xaml"
            ((System.Windows.Input.CommandBinding)(target)).CanExecute += new System.Windows.Input.CanExecuteRoutedEventHandler(this.SaveImages_CanExecute);
    
        #line default
        #line hidden
            return;
            case 20:
            
        #line 288 "..\..\Window1.xaml"
            ((System.Windows.Input.CommandBinding)(target)).CanExecute += new System.Windows.Input.CanExecuteRoutedEventHandler(this.SelectToSave_CanExecute);
    
        #line default
        #line hidden
            return;
            case 21:
            
        #line 292 "..\..\Window1.xaml"
            ((System.Windows.Input.CommandBinding)(target)).CanExecute += new System.Windows.Input.CanExecuteRoutedEventHandler(this.SearchForAlbumArtSingle_CanExecute);
    
        #line default
        #line hidden
            
        #line 292 "..\..\Window1.xaml"
            ((System.Windows.Input.CommandBinding)(target)).Executed += new System.Windows.Input.ExecutedRoutedEventHandler(this.FindAlbumArtSingle_Executed);
    
        #line default
        #line hidden
            return;
            case 22:
            
        #line 294 "..\..\Window1.xaml"
            ((System.Windows.Input.CommandBinding)(target)).CanExecute += new System.Windows.Input.CanExecuteRoutedEventHandler(this.BrowseForAlbumArt_CanExecute);
    
        #line default
        #line hidden
            
        #line 294 "..\..\Window1.xaml"
            ((System.Windows.Input.CommandBinding)(target)).Executed += new System.Windows.Input.ExecutedRoutedEventHandler(this.BrowseForAlbumArt_Executed);
    
        #line default
        #line hidden
            return;
            case 23:
            
        #line 296 "..\..\Window1.xaml"
            ((System.Windows.Input.CommandBinding)(target)).CanExecute += new System.Windows.Input.CanExecuteRoutedEventHandler(this.RemoveAlbumFromList_CanExecute);
    
        #line default
        #line hidden
            
        #line 296 "..\..\Window1.xaml"
            ((System.Windows.Input.CommandBinding)(target)).Executed += new System.Windows.Input.ExecutedRoutedEventHandler(this.RemoveAlbumFromList_Executed);
    
        #line default
        #line hidden
            return;
            case 24:
            
        #line 298 "..\..\Window1.xaml"
            ((System.Windows.Input.CommandBinding)(target)).CanExecute += new System.Windows.Input.CanExecuteRoutedEventHandler(this.DeleteAlbumArtworkFromFiles_CanExecute);
    
        #line default
        #line hidden
            
        #line 298 "..\..\Window1.xaml"
            ((System.Windows.Input.CommandBinding)(target)).Executed += new System.Windows.Input.ExecutedRoutedEventHandler(this.DeleteAlbumArtworkFromFiles_Executed);
    
        #line default
        #line hidden
            return;
            case 25:
            
        #line 300 "..\..\Window1.xaml"
            ((System.Windows.Input.CommandBinding)(target)).CanExecute += new System.Windows.Input.CanExecuteRoutedEventHandler(this.AlwaysCanExecute);
    
        #line default
        #line hidden
            
        #line 300 "..\..\Window1.xaml"
            ((System.Windows.Input.CommandBinding)(target)).Executed += new System.Windows.Input.ExecutedRoutedEventHandler(this.Cancel_Executed);
    
        #line default
        #line hidden
            return;
            case 26:
            
        #line 302 "..\..\Window1.xaml"
            ((System.Windows.Input.CommandBinding)(target)).CanExecute += new System.Windows.Input.CanExecuteRoutedEventHandler(this.ClearSearchResults_CanExecute);
    
        #line default
        #line hidden
            
        #line 302 "..\..\Window1.xaml"
            ((System.Windows.Input.CommandBinding)(target)).Executed += new System.Windows.Input.ExecutedRoutedEventHandler(this.ClearSearchResults_Executed);
    
        #line default
        #line hidden
            return;
            case 27:
            
        #line 304 "..\..\Window1.xaml"
            ((System.Windows.Input.CommandBinding)(target)).CanExecute += new System.Windows.Input.CanExecuteRoutedEventHandler(this.SaveImages_CanExecute);
    
        #line default
        #line hidden
            
        #line 304 "..\..\Window1.xaml"
            ((System.Windows.Input.CommandBinding)(target)).Executed += new System.Windows.Input.ExecutedRoutedEventHandler(this.ClearAllSearchResults_Executed);
    
        #line default
        #line hidden
            return;
            case 28:
            
        #line 306 "..\..\Window1.xaml"
            ((System.Windows.Input.CommandBinding)(target)).CanExecute += new System.Windows.Input.CanExecuteRoutedEventHandler(this.AlbumItemsInList_CanExecute);
    
        #line default
        #line hidden
            
        #line 306 "..\..\Window1.xaml"
            ((System.Windows.Input.CommandBinding)(target)).Executed += new System.Windows.Input.ExecutedRoutedEventHandler(this.CheckAllToSave_Executed);
    
        #line default
        #line hidden
            return;
            case 29:
            
        #line 308 "..\..\Window1.xaml"
            ((System.Windows.Input.CommandBinding)(target)).CanExecute += new System.Windows.Input.CanExecuteRoutedEventHandler(this.AlbumItemsInList_CanExecute);
    
        #line default
        #line hidden
            
        #line 308 "..\..\Window1.xaml"
            ((System.Windows.Input.CommandBinding)(target)).Executed += new System.Windows.Input.ExecutedRoutedEventHandler(this.CheckNoneToSave_Executed);
    
        #line default
        #line hidden
            return;
            case 30:
            
        #line 310 "..\..\Window1.xaml"
            ((System.Windows.Input.CommandBinding)(target)).CanExecute += new System.Windows.Input.CanExecuteRoutedEventHandler(this.AlbumItemsInList_CanExecute);
    
        #line default
        #line hidden
            
        #line 310 "..\..\Window1.xaml"
            ((System.Windows.Input.CommandBinding)(target)).Executed += new System.Windows.Input.ExecutedRoutedEventHandler(this.ClearAlbumList_Executed);
    
        #line default
        #line hidden
            return;
            case 31:
            
        #line 312 "..\..\Window1.xaml"
            ((System.Windows.Input.CommandBinding)(target)).CanExecute += new System.Windows.Input.CanExecuteRoutedEventHandler(this.ClearSavedAlbums_CanExecute);
    
        #line default
        #line hidden
            
        #line 312 "..\..\Window1.xaml"
            ((System.Windows.Input.CommandBinding)(target)).Executed += new System.Windows.Input.ExecutedRoutedEventHandler(this.ClearSavedAlbums_Executed);
    
        #line default
        #line hidden
            return;
            case 32:
            
        #line 314 "..\..\Window1.xaml"
            ((System.Windows.Input.CommandBinding)(target)).CanExecute += new System.Windows.Input.CanExecuteRoutedEventHandler(this.DeleteAlbumArtworkFromFilesAlbumOptions_CanExecute);
    
        #line default
        #line hidden
            
        #line 314 "..\..\Window1.xaml"
            ((System.Windows.Input.CommandBinding)(target)).Executed += new System.Windows.Input.ExecutedRoutedEventHandler(this.DeleteAlbumArtworkFromFilesAlbumOptions_Executed);
    
        #line default
        #line hidden
            return;
            case 33:
            
        #line 316 "..\..\Window1.xaml"
            ((System.Windows.Input.CommandBinding)(target)).CanExecute += new System.Windows.Input.CanExecuteRoutedEventHandler(this.AlwaysCanExecute);
    
        #line default
        #line hidden
            
        #line 316 "..\..\Window1.xaml"
            ((System.Windows.Input.CommandBinding)(target)).Executed += new System.Windows.Input.ExecutedRoutedEventHandler(this.OnlineManual_Executed);
    
        #line default
        #line hidden
            return;
            case 34:
            
        #line 318 "..\..\Window1.xaml"
            ((System.Windows.Input.CommandBinding)(target)).CanExecute += new System.Windows.Input.CanExecuteRoutedEventHandler(this.AlwaysCanExecute);
    
        #line default
        #line hidden
            
        #line 318 "..\..\Window1.xaml"
            ((System.Windows.Input.CommandBinding)(target)).Executed += new System.Windows.Input.ExecutedRoutedEventHandler(this.Support_Executed);
    
        #line default
        #line hidden
            return;
            case 35:
            
        #line 320 "..\..\Window1.xaml"
            ((System.Windows.Input.CommandBinding)(target)).CanExecute += new System.Windows.Input.CanExecuteRoutedEventHandler(this.AlwaysCanExecute);
    
        #line default
        #line hidden
            
        #line 320 "..\..\Window1.xaml"
            ((System.Windows.Input.CommandBinding)(target)).Executed += new System.Windows.Input.ExecutedRoutedEventHandler(this.CheckForUpdates_Executed);
    
        #line default
        #line hidden
            return;
            case 36:
            
        #line 322 "..\..\Window1.xaml"
            ((System.Windows.Input.CommandBinding)(target)).CanExecute += new System.Windows.Input.CanExecuteRoutedEventHandler(this.AlwaysCanExecute);
    
        #line default
        #line hidden
            
        #line 322 "..\..\Window1.xaml"
            ((System.Windows.Input.CommandBinding)(target)).Executed += new System.Windows.Input.ExecutedRoutedEventHandler(this.About_Executed);
    
        #line default
        #line hidden
            return;
            case 37:
            this.gridMaster = ((System.Windows.Controls.Grid)(target));
            return;
            case 38:
            this.DockPanelMaster = ((System.Windows.Controls.DockPanel)(target));
            return;
            case 39:
            this.gridInfoAndOptions = ((System.Windows.Controls.Grid)(target));
            return;
            case 40:
            this.stackPanelActivation = ((System.Windows.Controls.StackPanel)(target));
            return;
            case 41:
            this.textBlockActivationInfo = ((System.Windows.Controls.TextBlock)(target));
            return;
            case 42:
            this.btnBuyNow = ((System.Windows.Controls.Button)(target));
            
        #line 456 "..\..\Window1.xaml"
            this.btnBuyNow.Click += new System.Windows.RoutedEventHandler(this.btnBuyNow_Click);
    
        #line default
        #line hidden
            return;
            case 43:
            this.btnActivate = ((System.Windows.Controls.Button)(target));
            
        #line 458 "..\..\Window1.xaml"
            this.btnActivate.Click += new System.Windows.RoutedEventHandler(this.btnActivate_Click);
    
        #line default
        #line hidden
            return;
            case 44:
            this.stackPanelExpanded = ((System.Windows.Controls.StackPanel)(target));
            return;
            case 45:
            this.textBoxOrderEmailReceipt = ((DralaRo.InfoTextBox)(target));
            return;
            case 46:
            this.textBoxLicenseActivationCode = ((DralaRo.InfoTextBox)(target));
            
        #line 487 "..\..\Window1.xaml"
            this.textBoxLicenseActivationCode.AddHandler(System.Windows.DataObject.PastingEvent, new System.Windows.DataObjectPastingEventHandler(this.textBoxLicenseActivationCode_Pasting));
    
        #line default
        #line hidden
            return;
            case 47:
            this.popupTextBlock = ((System.Windows.Controls.TextBlock)(target));
            return;
            case 48:
            this.btnHelp = ((System.Windows.Controls.Primitives.ToggleButton)(target));
            
        #line 507 "..\..\Window1.xaml"
            this.btnHelp.Click += new System.Windows.RoutedEventHandler(this.btnHelp_Click);
    
        #line default
        #line hidden
            return;
            case 49:
            this.labelPopupText = ((System.Windows.Controls.Label)(target));
            return;
            case 50:
            this.popupHelp = ((System.Windows.Controls.Primitives.Popup)(target));
            
        #line 514 "..\..\Window1.xaml"
            this.popupHelp.Closed += new System.EventHandler(this.popupHelp_Closed);
    
        #line default
        #line hidden
            return;
            case 51:
            this.btnPopupHelp = ((System.Windows.Controls.Button)(target));
            return;
            case 52:
            this.btnGoPopupHelp = ((System.Windows.Controls.Button)(target));
            return;
            case 53:
            this.btnSupportPopupHelp = ((System.Windows.Controls.Button)(target));
            return;
            case 54:
            this.btnVideosPopupHelp = ((System.Windows.Controls.Button)(target));
            return;
            case 55:
            this.btnOptions = ((System.Windows.Controls.Button)(target));
            
        #line 561 "..\..\Window1.xaml"
            this.btnOptions.Click += new System.Windows.RoutedEventHandler(this.btnOptions_Click);
    
        #line default
        #line hidden
            return;
            case 56:
            this.labelAmazonEbaySource = ((System.Windows.Controls.Label)(target));
            return;
            case 57:
            this.comboBoxAmazonLocaleIndex = ((System.Windows.Controls.ComboBox)(target));
            
        #line 567 "..\..\Window1.xaml"
            this.comboBoxAmazonLocaleIndex.SelectionChanged += new System.Windows.Controls.SelectionChangedEventHandler(this.comboBoxAmazonLocaleIndex_SelectionChanged);
    
        #line default
        #line hidden
            return;
            case 58:
            this.mainStatusBar = ((System.Windows.Controls.Primitives.StatusBar)(target));
            return;
            case 59:
            this.mainStatusBarText = ((System.Windows.Controls.TextBlock)(target));
            return;
            case 60:
            this.popupMainListBoxButtons = ((System.Windows.Controls.Primitives.Popup)(target));
            
        #line 592 "..\..\Window1.xaml"
            this.popupMainListBoxButtons.Closed += new System.EventHandler(this.popupMainListBoxButtons_Closed);
    
        #line default
        #line hidden
            return;
            case 61:
            this.btnPopupMainListBoxButtons = ((System.Windows.Controls.Button)(target));
            return;
            case 62:
            this.btnCloseFullSizedImage = ((System.Windows.Controls.Button)(target));
            return;
            case 63:
            this.btnSearchAlbumArt = ((System.Windows.Controls.Button)(target));
            return;
            case 64:
            this.btnSaveAlbumArt = ((System.Windows.Controls.Button)(target));
            return;
            case 65:
            this.btnClearAlbumArt = ((System.Windows.Controls.Button)(target));
            return;
            case 66:
            this.btnRemoveAlbum = ((System.Windows.Controls.Button)(target));
            return;
            case 67:
            this.btnAlbumOptions1 = ((System.Windows.Controls.Button)(target));
            
        #line 652 "..\..\Window1.xaml"
            this.btnAlbumOptions1.Click += new System.Windows.RoutedEventHandler(this.btnAlbumOptions_Click);
    
        #line default
        #line hidden
            return;
            case 68:
            this.stackPanelAlbumOptions = ((System.Windows.Controls.StackPanel)(target));
            return;
            case 69:
            this.comboBoxCoverStatus = ((System.Windows.Controls.ComboBox)(target));
            this.comboBoxCoverStatus.SelectionChanged += new System.Windows.Controls.SelectionChangedEventHandler(this.comboBoxFilterAlbumsByCoverStatus_SelectionChanged);
            return;
            case 70:
            this.uiZoomSlider = ((DralaRo.FormattedSlider)(target));
            
        #line 728 "..\..\Window1.xaml"
            this.uiZoomSlider.AddHandler(System.Windows.Controls.Primitives.Thumb.DragCompletedEvent, new System.Windows.Controls.Primitives.DragCompletedEventHandler(this.uiZoomSlider_DragCompleted));
    
        #line default
        #line hidden
            return;
            case 71:
            this.btnAlbumOptions2 = ((System.Windows.Controls.Button)(target));
            
        #line 733 "..\..\Window1.xaml"
            this.btnAlbumOptions2.Click += new System.Windows.RoutedEventHandler(this.btnAlbumOptions_Click);
    
        #line default
        #line hidden
            return;
            case 72:
            this.gridImages = ((System.Windows.Controls.Grid)(target));
            return;
            case 73:
            this.imageListBox = ((DralaRo.AlbumListBox)(target));
            return;
            case 74:
            this.stackPanelImageButtonsAlbumOptions = ((System.Windows.Controls.StackPanel)(target));
            return;
            case 75:
            this.btnChooseFolder = ((System.Windows.Controls.Button)(target));
            
        #line 780 "..\..\Window1.xaml"
            this.btnChooseFolder.Click += new System.Windows.RoutedEventHandler(this.btnChooseFolder_Click);
    
        #line default
        #line hidden
            return;
            case 76:
            this.btnSearchForAlbumArt = ((System.Windows.Controls.Button)(target));
            
        #line 782 "..\..\Window1.xaml"
            this.btnSearchForAlbumArt.Click += new System.Windows.RoutedEventHandler(this.btnSearchForAlbumArt_Click);
    
        #line default
        #line hidden
            return;
            case 77:
            this.btnSaveAlbumArtToFile = ((System.Windows.Controls.Button)(target));
            
        #line 784 "..\..\Window1.xaml"
            this.btnSaveAlbumArtToFile.Click += new System.Windows.RoutedEventHandler(this.btnSaveAlbumArtToFile_Click);
    
        #line default
        #line hidden
            return;
            case 78:
            this.stackPanelWarning = ((System.Windows.Controls.StackPanel)(target));
            return;
            case 79:
            this.textBlockTrialMode = ((System.Windows.Controls.TextBlock)(target));
            return;
            case 80:
            this.gridProgessBars = ((System.Windows.Controls.Grid)(target));
            return;
            case 81:
            this.progressBar1 = ((System.Windows.Controls.ProgressBar)(target));
            return;
            case 82:
            this.progressBarM = ((System.Windows.Controls.ProgressBar)(target));
            return;
            case 83:
            this.DisableThingsForModal = ((System.Windows.Controls.Button)(target));
            return;
            case 84:
            this.uiZoomFactor = ((System.Windows.Controls.TextBlock)(target));
            return;
            }
            this._contentLoaded = true;
        }
        
        [System.CodeDom.Compiler.GeneratedCodeAttribute("PresentationBuildTasks", "4.0.0.0")]
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Design", "CA1033:InterfaceMethodsShouldBeCallableByChildTypes")]
        [System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Maintainability", "CA1502:AvoidExcessiveComplexity")]
        [System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1800:DoNotCastUnnecessarily")]
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Never)]
        void System.Windows.Markup.IStyleConnector.Connect(int connectionId, object target) {
            switch (connectionId)
            {
            case 1:
            
        #line 632 "..\..\Window1.xaml"
            ((System.Windows.Controls.StackPanel)(target)).ContextMenuOpening += new System.Windows.Controls.ContextMenuEventHandler(this.Image_ContextMenuOpening);
    
        #line default
        #line hidden
            break;
            case 2:
            
        #line 650 "..\..\Window1.xaml"
            ((System.Windows.Controls.Image)(target)).PreviewDragOver += new System.Windows.DragEventHandler(this.viewBoxEachItem_PreviewDragOver);
    
        #line default
        #line hidden
            
        #line 650 "..\..\Window1.xaml"
            ((System.Windows.Controls.Image)(target)).PreviewDrop += new System.Windows.DragEventHandler(this.viewBoxEachItem_PreviewDrop);
    
        #line default
        #line hidden
            break;
            case 3:
            
        #line 678 "..\..\Window1.xaml"
            ((System.Windows.Controls.Button)(target)).Click += new System.Windows.RoutedEventHandler(this.btnPreviousAlbumArtCover_Click);
    
        #line default
        #line hidden
            break;
            case 4:
            
        #line 680 "..\..\Window1.xaml"
            ((System.Windows.Controls.Button)(target)).Click += new System.Windows.RoutedEventHandler(this.btnNextAlbumArtCover_Click);
    
        #line default
        #line hidden
            break;
            case 5:
            
        #line 686 "..\..\Window1.xaml"
            ((System.Windows.Controls.Button)(target)).Click += new System.Windows.RoutedEventHandler(this.btnInfoAlbumWebsite_Click);
    
        #line default
        #line hidden
            break;
            case 6:
            
        #line 699 "..\..\Window1.xaml"
            ((System.Windows.Controls.Button)(target)).Click += new System.Windows.RoutedEventHandler(this.btnSearchForAlbumArtViaBrowser_Click);
    
        #line default
        #line hidden
            break;
            case 7:
            
        #line 701 "..\..\Window1.xaml"
            ((System.Windows.Controls.Button)(target)).Click += new System.Windows.RoutedEventHandler(this.btnAddLocalArtwork_Click);
    
        #line default
        #line hidden
            break;
            case 8:
            
        #line 706 "..\..\Window1.xaml"
            ((System.Windows.Controls.ScrollViewer)(target)).ScrollChanged += new System.Windows.Controls.ScrollChangedEventHandler(this.ScrollViewer_ScrollChanged);
    
        #line default
        #line hidden
            break;
            }
        }

        #region _setTheme

        private void _setThemeCompactGlowSettings() {
            imageListBox.Style = (System.Windows.Style)FindResource("EachItemsStyleSingle");

            imageListBox.ItemsPanel = (System.Windows.Controls.ItemsPanelTemplate)FindResource("ItemsPanelTemplateMulti");

        }

        private void _setThemeHoneyCopperSettings() {
            imageListBox.Style = (System.Windows.Style)FindResource("EachItemsStyleMulti");

            imageListBox.ItemsPanel = (System.Windows.Controls.ItemsPanelTemplate)FindResource("ItemsPanelTemplateSingle");

        }

        #endregion _setTheme

        #region _setViewType

        private void _setViewTypeHorizontalSettings() {
            imageListBox.Style = (System.Windows.Style)FindResource("EachItemsStyleSingle");

            imageListBox.ItemsPanel = (System.Windows.Controls.ItemsPanelTemplate)FindResource("ItemsPanelTemplateMulti");
        }

        private void _setViewTypeVerticalSettings() {
            imageListBox.Style = (System.Windows.Style)FindResource("EachItemsStyleMulti");

            imageListBox.ItemsPanel = (System.Windows.Controls.ItemsPanelTemplate)FindResource("ItemsPanelTemplateSingle");
        }

        #endregion _setViewType

        #region _setStatusBarState
        private void _setStatusBarDefaultState() {
            popupTextBlock.Text = "";
        }

        private void _setStatusBarStatusBarAborting() {
            popupTextBlock.Text = "Aborting";
        }

        private void _setStatusBarProcessing() {
            popupTextBlock.Text = "Processing";
        }

        #endregion _setStatusBarState
        #region _albumListView

        private void _albumListView_Start() {
            imageListBox.Style = (System.Windows.Style)FindResource("EachItemsStyleMulti");

            imageListBox.ItemsPanel = (System.Windows.Controls.ItemsPanelTemplate)FindResource("ItemsPanelTemplateSingle");
        }

        private void _albumListView_DisplayDetailsViewWithTrackOrder() {
            imageListBox.Style = (System.Windows.Style)FindResource("EachItemsStyleSingleWithTrackInfo");

            imageListBox.ItemsPanel = (System.Windows.Controls.ItemsPanelTemplate)FindResource("ItemsPanelTemplateMulti");

        }

        private void _albumListView_Start_1() {
            imageListBox.Style = (System.Windows.Style)FindResource("EachItemsStyleMulti");

            imageListBox.ItemsPanel = (System.Windows.Controls.ItemsPanelTemplate)FindResource("ItemsPanelTemplateSingle");
        }

        private void _albumListView_DisplayOnlyAlbumArtView() {
            imageListBox.Style = (System.Windows.Style)FindResource("EachItemsStyleSingle");

            imageListBox.ItemsPanel = (System.Windows.Controls.ItemsPanelTemplate)FindResource("ItemsPanelTemplateMulti");

        }

        #endregion _albumListView

        #region _foundAlbumArtSuccess

        private void _foundAlbumArtSuccess_ProcessingFilesNoExceptionOccurred() {
            imageListBox.Style = (System.Windows.Style)FindResource("EachItemsStyleMultiViewAlbumCover");

            imageListBox.ItemsPanel = (System.Windows.Controls.ItemsPanelTemplate)FindResource("ItemsPanelTemplateSingle");
        }

        #endregion _foundAlbumArtSuccess

        #region _alternateview

        private void _alternateview_Single() {
            imageListBox.Style = (System.Windows.Style)FindResource("EachItemsStyleSingle");

            imageListBox.ItemsPanel = (System.Windows.Controls.ItemsPanelTemplate)FindResource("ItemsPanelTemplateMulti");

        }

        #endregion _alternateview
    }
}
