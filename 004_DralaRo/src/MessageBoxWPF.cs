using System.Windows;

namespace DralaRo
{
    /// <summary>
    /// The program's message box: shows a MessageBoxWPFCore and returns true for Yes, OK, Retry,
    /// Close and Dismiss, false for No, Cancel and Escape, and null for "Always Do This".
    /// </summary>
    public static class MessageBoxWPF
    {
        public static bool? Show(string message, string title = "", MessageBoxButtonsWPF buttons = MessageBoxButtonsWPF.OK, MessageBoxIconWPF icon = MessageBoxIconWPF.Information)
        {
            MessageBoxWPFCore box = new MessageBoxWPFCore(title, message, buttons, icon);
            bool? result = box.ShowDialog();
            return box.NullResult ? null : result;
        }
    }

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
