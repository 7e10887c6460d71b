/*
 * Shows the trial-limit dialog. The constructor stores the saved-album count and fills the text,
 * progress bar and button emphasis from it. Each button, or the Escape key, then records a choice
 * in dialogResult and closes the window. Double-clicking the progress bar offers a one-time
 * extension, stored in application settings, and then redraws the dialog. The caller constructs
 * the dialog with the count, shows it and reads dialogResult afterwards.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Input;
using System.Windows.Media.Animation;
using A;
using DralaRo.Properties;

namespace DralaRo
{
    /// <summary>
    /// Interaction logic for Trial.xaml
    /// </summary>
    public partial class Trial : WindowBase
    {
        /// <summary>
        /// The caller reads dialogResult after the window closes. It starts as Continue, and each
        /// button sets it and closes the window.
        /// </summary>
        public enum TrialDialogResult
        {
            BuyNow = 0,
            Activate = 1,
            MoreInfo = 2,
            Continue = 3
        }


        private int _trialAmountSaved;

        private bool _noLimit;


        /// <summary>
        /// Because the field starts as Continue, closing the window any other way, such as from the
        /// title bar, also reports Continue.
        /// </summary>
        public TrialDialogResult dialogResult = TrialDialogResult.Continue;


        public Trial(int trialAmountSaved)
        {
            Owner = H.GetActiveWindow();
            InitializeComponent();
            // The count must be set before SetTrialProgressBar runs, because that method reads it.
            TrialAmountSaved = trialAmountSaved;

            SetTrialProgressBar();
        }

        public int TrialAmountSaved
        {
            get { return _trialAmountSaved; }
            set { _trialAmountSaved = value; }
        }

        void SetTrialProgressBar()
        {
            textBlockAmtLimit.Text = "The " + H.AlbumArtLimit + " album trial limit has been reached.";

            // The bar is capped at the limit. With a limit of 50 and 60 saved it shows 50 of 50,
            // while 20 saved shows 20 of 50.
            if (TrialAmountSaved > H.AlbumArtLimit)
            {
                progressBarTrial.Maximum = H.AlbumArtLimit;
                progressBarTrial.Value = H.AlbumArtLimit;
            }
            else
            {
                progressBarTrial.Maximum = H.AlbumArtLimit;
                progressBarTrial.Value = TrialAmountSaved;
            }

            // Reaching the limit exactly counts: 50 saved with a limit of 50 takes this branch,
            // even though the bar took the else branch above.
            if (H.AlbumArtLimit <= TrialAmountSaved)
            {
                textBlockTrial.Text = "You've already saved " + TrialAmountSaved +
                                      " album images.\r\rAll of the benefits of the full version (including saving " +
                                      "an unlimited number of album images at a time) can be yours for only $14.95.\r\r" +
                                      "SEE ALSO: http://www.vendor.example/MuvUnderCoverHelp.htm , item 19, 'What does 'Deactivate' mean?'";
                textBlockTrial.FontSize = 12;

                Title = "Trial Limit Reached";
                buttonBuyNow.FontWeight = FontWeights.Bold;
                // window_Loaded reads this flag to choose which button gets focus.
                _noLimit = true;
            }
            else
            {
                textBlockTrial.Text = TrialAmountSaved +
                                      " album images have been saved. \r\rAfter saving " + H.AlbumArtLimit +
                                      " album images, all further album image saves will be disabled. In other words, if you click 'Save...' it will clear your current album list and do nothing else. You will still be able to crop, search for, and save album images to your Desktop.\r\rIf you want to enjoy all of the benefits of the full version (including saving an unlimited number of album images at a time), it's only $14.95.";
                buttonBuyNow.FontWeight = FontWeights.Bold;
                buttonContinue.FontWeight = FontWeights.Bold;
            }
        }

        /// <summary>
        /// Escape gives the same result as the Continue button.
        /// </summary>
        private void window_PreviewKeyUp(object sender, KeyEventArgs e)
        {
            if (e.Key == Key.Escape)
            {
                dialogResult = TrialDialogResult.Continue;
                Close();
            }
        }

        private void btnContinue_Click(object sender, RoutedEventArgs e)
        {
            dialogResult = TrialDialogResult.Continue;
            Close();
        }

        private void btnActivate_Click(object sender, RoutedEventArgs e)
        {
            dialogResult = TrialDialogResult.Activate;
            Close();
        }

        private void btnBuyNow_Click(object sender, RoutedEventArgs e)
        {
            dialogResult = TrialDialogResult.BuyNow;
            Close();
        }

        private void btnMoreInfo_Click(object sender, RoutedEventArgs e)
        {
            dialogResult = TrialDialogResult.MoreInfo;
            Close();
        }

        private void window_Loaded(object sender, RoutedEventArgs e)
        {
            // Loaded runs after SetTrialProgressBar, so _noLimit is already set. Buy Now gets
            // focus once the limit is reached; otherwise Continue does.
            if (_noLimit)
                Keyboard.Focus(buttonBuyNow);
            else
                Keyboard.Focus(buttonContinue);
        }

        private void progressBarTrial_MouseDoubleClick(object sender, MouseButtonEventArgs e)
        {
            // The extension is offered only once. After the setting is saved as true, later
            // double-clicks just show a notice.
            if (Settings.Default.ExtendedTrial)
            {
                MessageBoxWPF.Show("MuvUnderCover has already extended your trial saves for 30 days.", "Trial Save Limits Extended");
                return;
            }
            var result = MessageBoxWPF.Show("Would you like to remove your trial limit for 30 days?", "Export MuvUnderCover iTunes Playlist", MessageBoxButtonsWPF.YesNo,
                                                  MessageBoxIconWPF.Information);
            // Settings.Default.Save persists the flag, and SetTrialProgressBar refills the text
            // and bar. It does not reset _noLimit or dialogResult.
            if ((bool) result)
            {
                Settings.Default.ExtendedTrial = true;
                Settings.Default.Save();

                SetTrialProgressBar();
            }
        }
    }
}
