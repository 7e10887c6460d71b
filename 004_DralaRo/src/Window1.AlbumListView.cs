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
            if (item != null)
            {
                item.IsSelected = true;
                ContentPresenter contentPresenter = FindVisualChild<ContentPresenter>(item);
                Image imageAlbumArt = (Image)contentPresenter.ContentTemplate.FindName("imageAlbumArt", contentPresenter);
                imageAlbumArt.CaptureMouse();

                DispatcherTimer popupTimer = new DispatcherTimer() { Interval = TimeSpan.FromMilliseconds(250) };
                popupTimer.Tick += new EventHandler(timerImagePopup_Tick);
                popupTimer.Start();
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
            // The press captured the mouse (PreviewMouseLeftButtonDown); the release gives it back
            ((UIElement)sender).ReleaseMouseCapture();

            ThreadPool.QueueUserWorkItem(new WaitCallback(DelayedLeftMouseUp));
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
            if (GetImagePopup() != null)
            {
                if (GetImagePopup().IsOpen == false)
                {
                    GetImagePopup().IsOpen = true;
                }
            }
        }

        private Popup GetImagePopup()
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
            if (GetImagePopup() != null)
            {
                if (GetImagePopup().IsOpen == true)
                {
                    GetImagePopup().IsOpen = false;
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
                        string newFileName = "/Select," + selectedAlbumTrack.Tracks[0].Filename;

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
            BringSelectionIntoView();
        }

        private void BringSelectionIntoView()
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
                    BringSelectionIntoView();
                }
            }
        }

        private void btnAddLocalArtwork_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                AlbumTrack selectedAlbum = GetSelectedAlbumTrack(e.OriginalSource);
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
                    var blah0 = MessageBoxWPF.Show("Please Register", "Amazon Product Search", MessageBoxButtonsWPF.OK, MessageBoxIconWPF.Information);
                    return;
                }

                if (m_licenseVerificationObj.IsTrial)
                {
                    Settings.Default.AmazonProductInfoViews++;
                    Settings.Default.Save();
                }

                AlbumTrack albumTrack = GetSelectedAlbumTrack(e.OriginalSource);
                string url = albumTrack.DownloadedAlbumArt[albumTrack.ImageIndexSelectedToSave].ProductDetailPageURL;

                //DO NOT ADD "http" to url string (can't open that option)
                if (!string.IsNullOrEmpty(url))
                {
                    A.H.LaunchFileOrURLThreaded(HttpUtility.UrlDecode(url));
                }

            }
            catch (Exception exc)
            {
                MessageBoxWPF.Show("No Info", "Amazon Product Search", MessageBoxButtonsWPF.OK, MessageBoxIconWPF.Information);
                A.H.LogError("btnInfoAlbumWebsite_Click", exc);
            }
        }

        private void Window_CommandLineReceived(object sender, CommandLineEventArgs e)
        {
            if (this.btnCancel != null && !this.btnCancel.IsEnabled)
            {
                var paths = e.CommandLine.Split('|').ToList<string>();
                OpenAndProcessFiles(paths);
            }
            
        }
        private void OpenAndProcessFiles(List<string> pathList)
        {
            if (pathList.Count > 0)
            {
                List<string> fileList = new List<string>();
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
