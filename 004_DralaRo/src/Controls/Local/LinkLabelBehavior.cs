using System.Web;
using System.Windows.Forms;

namespace DralaRo.Controls.Local
{
    /// <summary>
    /// Behavior of the LinkLabel underline.
    /// </summary>
    public enum LinkLabelBehavior
    {
        /// <summary>
        /// Sets the underline behavior to the system's behavior.
        /// </summary>
        SystemDefault = 0,
        /// <summary>
        /// Sets the underline behavior to always be underlined.
        /// </summary>
        AlwaysUnderline = 1,
        /// <summary>
        /// Sets the underline behavior to only underline on mouse hover (MouseOver).
        /// </summary>
        HoverUnderline = 2,
        /// <summary>
        /// Sets the underline behavior to never be underlined.
        /// </summary>
        NeverUnderline = 3,
    }
}
