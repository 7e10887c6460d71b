/*
 * Lets any FrameworkElement carry a help topic string through an attached property and answers the
 * standard Help command for it. The static constructor registers the property and a class-wide
 * command binding for FrameworkElement, so an element with a non-null string reports Help as
 * available, and executing it opens that topic.
 */
using System.Windows;
using System.Windows.Input;

using DralaRo;

namespace DralaRo
{
    internal static class HelpContext
    {
        public static readonly DependencyProperty HelpStringProperty;

        static HelpContext()
        {
            HelpStringProperty = DependencyProperty.RegisterAttached("HelpString", typeof(string), typeof(HelpContext));
            CommandManager.RegisterClassCommandBinding(typeof(FrameworkElement), new CommandBinding(ApplicationCommands.Help, executedHelp, canExecuteHelp));
        }

        private static void canExecuteHelp(object target, CanExecuteRoutedEventArgs args)
        {
            // A null string leaves CanExecute false, so that element does not offer Help.
            if (GetHelpString(target as FrameworkElement) != null)
            {
                args.CanExecute = true;
            }
        }

        private static void executedHelp(object target, ExecutedRoutedEventArgs args)
        {
            A.H.LaunchHelpTopic(GetHelpString(target as FrameworkElement));
        }

        public static string GetHelpString(DependencyObject target)
        {
            return (string)target.GetValue(HelpStringProperty);
        }

        public static void SetHelpString(DependencyObject target, string value)
        {
            target.SetValue(HelpStringProperty, value);
        }
    }
}
