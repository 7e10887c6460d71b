/*
 * Code-behind for a WPF splash window; its constructor builds the window's elements from the
 * paired XAML markup.
 */
using System.Windows;
using System.Windows.Media.Animation;

namespace DralaRo
{
    public partial class SplashScreenForm : Window
    {
        public SplashScreenForm()
        {
            InitializeComponent();
        }

        private void StartWindowLoaded(object sender, RoutedEventArgs args)
        {
        }
    }
}
