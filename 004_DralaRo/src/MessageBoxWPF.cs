using System.Windows;

namespace DralaRo
{
    /// <summary>
    /// Critical = 0 is the default icon. Close = 0 is the default button set.
    /// </summary>
    public enum MessageBoxIconWPF
    {
        Critical,
        Information,
        Warning
    }

    public enum MessageBoxButtonsWPF
    {
        Close,
        Dismiss,
        OK,
        OKCancel,
        RetryCancel,
        YesNo,
        YesNoAlways
    }
}
