/*
 * Builds a modal message box whose buttons are created in code. The constructor picks an owner,
 * loads the XAML, adds the buttons for the requested set, and shows the icon, message and title.
 * Every button routes to one of three handlers, which set DialogResult to true, false or null and
 * then close the window; only the 'Always Do This' path also sets NullResult. Escape gives a false
 * result, and Ctrl+C copies the title, message and icon name to the clipboard. On load, focus goes
 * to the first button added, which is the default button in every set that has buttons.
 */
using System;
using System.Text;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media.Imaging;


namespace DralaRo
{
	// Interaction logic for MessageBoxWPFCore.xaml
	public partial class MessageBoxWPFCore
	{
		public MessageBoxWPFCore(string title, string message, MessageBoxButtonsWPF buttons, MessageBoxIconWPF icon)
			: base()
		{
			// Owner is set before the window is shown; if finding the active window throws, the
			// box opens without an owner instead of failing.
			try
			{
				this.Owner = A.H.GetActiveWindow();
			} catch { }
			
			// Reset before any button can be pressed, so it reads true only after the Always
			// button was clicked.
			NullResult = false;
			InitializeComponent();

			// Buttons are appended to stackPanel in call order, so the first one added is first in
			// the panel and receives focus in window_Loaded.
			addButtons(buttons);
			showIcon(icon);
			runMessage.Text = message;
			this.Title = title;
		}

		private bool _nullResult;
		public bool NullResult
		{
			get { return _nullResult; }
			set { _nullResult = value; }
		}

		private void showIcon(MessageBoxIconWPF icon)
		{
			switch (icon)
			{
				case MessageBoxIconWPF.Critical:
					Uri iconUri = new Uri(@"/Images/Critical32.png", UriKind.Relative);
					imgIcon.Source = new BitmapImage(iconUri);
					imgIcon.ToolTip = "Critical";
					break;
				case MessageBoxIconWPF.Information:
					iconUri = new Uri(@"/Images/Information32.png", UriKind.Relative);
					imgIcon.Source = new BitmapImage(iconUri);
					imgIcon.ToolTip = "Information";
					break;
				case MessageBoxIconWPF.Warning:
					iconUri = new Uri(@"/Images/Warning32.png", UriKind.Relative);
					imgIcon.Source = new BitmapImage(iconUri);
					imgIcon.ToolTip = "Warning";
					break;
				// Any other icon value leaves imgIcon without a source or a tooltip.
				default:
					break;
			}
		}

		private void addButtons(MessageBoxButtonsWPF buttons)
		{
			switch (buttons)
			{
				case MessageBoxButtonsWPF.Close:
					addCloseButton();
					break;
				case MessageBoxButtonsWPF.Dismiss:
					addDismissButton();
					break;
				case MessageBoxButtonsWPF.OK:
					addOKButton();
					break;
				case MessageBoxButtonsWPF.OKCancel:
					addOKButton();
					addCancelButton();
					break;
				case MessageBoxButtonsWPF.YesNo:
					addYesButton();
					addNoButton();
					break;
				case MessageBoxButtonsWPF.YesNoAlways:
					addYesButton();
					addNoButton();
					addAlwaysButton();
					break;

				case MessageBoxButtonsWPF.RetryCancel:
					addRetryButton();
					addCancelButton();
					break;
				// Any other value adds no buttons and leaves the panel empty; the try block in
				// window_Loaded covers that case.
				default:
					break;
			}
		}

		private void addDismissButton()
		{
			Button dismissButton = new Button();
			dismissButton.Content = "Dismiss";
			// IsDefault lets Enter trigger this button even when another control has focus.
			dismissButton.IsDefault = true;
			setButtonAttributes(dismissButton);
			dismissButton.Click += DialogResultTrue;
			stackPanel.Children.Add(dismissButton);
		}

		private void addCloseButton()
		{
			Button closeButton = new Button();
			setButtonAttributes(closeButton);
			closeButton.Content = "Close";
			closeButton.IsDefault = true;
			closeButton.Click += DialogResultTrue;
			stackPanel.Children.Add(closeButton);
		}

		private void addNoButton()
		{
			Button noButton = new Button();
			setButtonAttributes(noButton);
			noButton.Content = "No";
			noButton.Click += DialogResultFalse;
			stackPanel.Children.Add(noButton);
		}

		private void addYesButton()
		{
			Button yesButton = new Button();
			setButtonAttributes(yesButton);
			yesButton.Content = "Yes";
			// Yes is the default, so Enter answers Yes. No has neither IsDefault nor IsCancel;
			// Escape is handled in window_PreviewKeyUp instead.
			yesButton.IsDefault = true;
			yesButton.Click += DialogResultTrue;
			stackPanel.Children.Add(yesButton);
		}

		private void addRetryButton()
		{
			Button retryButton = new Button();
			setButtonAttributes(retryButton);
			retryButton.Content = "Retry";
			retryButton.IsDefault = true;
			retryButton.Click += DialogResultTrue;
			stackPanel.Children.Add(retryButton);
		}

		private void addOKButton()
		{
			Button okButton = new Button();
			setButtonAttributes(okButton);
			okButton.Content = "OK";
			okButton.IsDefault = true;
			okButton.Click += DialogResultTrue;
			stackPanel.Children.Add(okButton);
		}

		private void addCancelButton()
		{
			Button cancelButton = new Button();
			setButtonAttributes(cancelButton);
			cancelButton.Content = "Cancel";
			cancelButton.Click += DialogResultFalse;
			stackPanel.Children.Add(cancelButton);
		}

		private void addAlwaysButton()
		{
			Button alwaysButton = new Button();
			setButtonAttributes(alwaysButton);
			alwaysButton.Content = "Always Do This";
			// The Always button maps to a null DialogResult rather than to true or false.
			alwaysButton.Click += DialogResultNull;
			stackPanel.Children.Add(alwaysButton);
		}

		/// <summary>
		/// Gives every button the same look. FindResource throws if buttonTemplate cannot be found,
		/// while a resource of another type gives a null Template.
		/// </summary>
		private void setButtonAttributes(Button button)
		{
			button.FontSize = 14;
			button.Width = 80;
			button.Height = 30;
			button.Padding = new Thickness(3, 3, 3, 5);
			button.Margin = new Thickness(5, 5, 5, 5);
			button.HorizontalAlignment = System.Windows.HorizontalAlignment.Center;
			button.Foreground = System.Windows.Media.Brushes.White;
			button.Template = this.FindResource("buttonTemplate") as ControlTemplate;
		}

		void DialogResultTrue(object sender, RoutedEventArgs e)
		{
			DialogResult = true;
			Close();
		}

		void DialogResultFalse(object sender, RoutedEventArgs e)
		{
			DialogResult = false;
			Close();
		}

		void DialogResultNull(object sender, RoutedEventArgs e)
		{
			DialogResult = null;
			// This is the only handler that sets NullResult, which lets a caller tell this answer
			// apart from Yes and No, since those set DialogResult to true or false.
			NullResult = true;
			Close();
		}

		void window_PreviewKeyUp(object sender, KeyEventArgs e)
		{
			// This is an exact match, so Ctrl+Shift+C does not copy.
			if (Keyboard.Modifiers == ModifierKeys.Control)
			{
				if (e.Key == Key.C)
				{
					copyToClipBoard();
					return;
				}
			}
			if (e.Key == Key.Escape)
			{
				// Escape gives the same false result as No or Cancel, including for the Close,
				// Dismiss and OK sets, which have no false button.
				DialogResultFalse(null, null);
			}
		}

		private void copyToClipBoard()
		{
			// Produces three lines, for example "Message Title:  Error", "Message:  ..." and
			// "Icon:  Warning"; the icon text is the tooltip set in showIcon.
			StringBuilder stringBuilder = new StringBuilder();
			stringBuilder.AppendLine("Message Title:  " + this.Title);
			stringBuilder.AppendLine("Message:  " + runMessage.Text);
			stringBuilder.AppendLine("Icon:  " + imgIcon.ToolTip.ToString());

			Clipboard.SetText(stringBuilder.ToString());
		}

		void window_Loaded(object sender, RoutedEventArgs e)
		{
			try
			{
				// Children[0] throws when no buttons were added; the empty catch then leaves focus
				// where it is.
				Keyboard.Focus(stackPanel.Children[0]);
			}
			catch { }
		}
	}
}
