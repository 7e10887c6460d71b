using System.Windows.Controls;

namespace DralaRo
{
    /// <summary>
    /// A text box that shows InfoText (through CueBannerService) while it is empty.
    /// </summary>
    public class InfoTextBox : TextBox
    {
        public object InfoText
        {
            get { return CueBannerService.GetCueBanner(this); }
            set { CueBannerService.SetCueBanner(this, value); }
        }
    }
}
