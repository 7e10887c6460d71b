/*
 * Fills an About dialog from the executing assembly's attributes and closes it through the Close
 * button or Escape. The constructor runs InitializeComponent and then reads each Assembly property
 * once. Each of those properties reflects over the executing assembly and returns an empty string
 * when its attribute is absent; the title instead falls back to the assembly file name. A
 * non-empty registered name replaces the freeware text with a registration line.
 */
using System;
using System.Reflection;
using System.Security.Principal;
using System.Windows;
using System.Windows.Input;
using DralaRo.Properties;

namespace DralaRo
{
	// Interaction logic for About.xaml
	public partial class About
	{
		// ---------------------------------------------------------------------------------------------------
		#region Constructor

		public About(string registeredUsername)
			: base()
		{
			// InitializeComponent must run first, because the named labels and text blocks below
			// are null until the XAML has been loaded.
			InitializeComponent();

			lblFileVersion.Content = AssemblyTitle + "  ( " + AssemblyVersion + " )";
			lblCopyRight.Content = AssemblyCopyright + "  / " + AssemblyCompany + "   ";
			tblkInfo.Text = AssemblyProduct + ": " + AssemblyDescription;
			lnkWebsite.Content = "muv.alronor.com.au";
			lnkWebsite.Url = new Uri("http://muv.alronor.com.au/");
			// A null name and an empty name both fall through to the freeware text.
			if (!string.IsNullOrEmpty(registeredUsername))
			{
				tblkProductName.Text = "Registered to: " + registeredUsername;
			}
			else
			{
				tblkProductName.Text = "Freeware Version";
			}
		}

		#endregion
		// ---------------------------------------------------------------------------------------------------
		#region Methods

		void btnClose_Click(object sender, RoutedEventArgs e)
		{
			A.H.CloseWindowAnimated(this);
		}

		void window_PreviewKeyUp(object sender, KeyEventArgs e)
		{
			// Only Escape is handled, and it closes the window the same way the Close button does;
			// all other keys are ignored.
			if (e.Key == Key.Escape)
			{
				A.H.CloseWindowAnimated(this);
			}
		}

		public string AssemblyTitle
		{
			get
			{
				object[] attributes = Assembly.GetExecutingAssembly().GetCustomAttributes(typeof(AssemblyTitleAttribute), false);
				// An empty Title counts as missing, so the assembly's file name without its
				// extension is shown instead.
				if (attributes.Length > 0)
				{
					var titleAttribute = (AssemblyTitleAttribute)attributes[0];
					if (titleAttribute.Title != "")
					{
						return titleAttribute.Title;
					}
				}
				return System.IO.Path.GetFileNameWithoutExtension(Assembly.GetExecutingAssembly().CodeBase);
			}
		}

		public string AssemblyVersion
		{
			get
			{
				// This is the four-part version from the assembly name, such as 1.2.0.0.
				return Assembly.GetExecutingAssembly().GetName().Version.ToString();
			}
		}

		public string AssemblyDescription
		{
			get
			{
				object[] attributes = Assembly.GetExecutingAssembly().GetCustomAttributes(typeof(AssemblyDescriptionAttribute), false);
				// A missing attribute yields an empty string, so the info line then reads as the
				// product, a colon and nothing after it.
				if (attributes.Length == 0)
					return "";
				return ((AssemblyDescriptionAttribute)attributes[0]).Description;
			}
		}

		public string AssemblyProduct
		{
			get
			{
				object[] attributes = Assembly.GetExecutingAssembly().GetCustomAttributes(typeof(AssemblyProductAttribute), false);
				if (attributes.Length == 0)
				{
					return "";
				}
				return ((AssemblyProductAttribute)attributes[0]).Product;
			}
		}

		public string AssemblyCopyright
		{
			get
			{
				object[] attributes = Assembly.GetExecutingAssembly().GetCustomAttributes(typeof(AssemblyCopyrightAttribute), false);
				if (attributes.Length == 0)
				{
					return "";
				}
				return ((AssemblyCopyrightAttribute)attributes[0]).Copyright;
			}
		}

		public string AssemblyCompany
		{
			get
			{
				object[] attributes = Assembly.GetExecutingAssembly().GetCustomAttributes(typeof(AssemblyCompanyAttribute), false);
				if (attributes.Length == 0)
					return "";
				return ((AssemblyCompanyAttribute)attributes[0]).Company;
			}
		} 

		void window_Loaded(object sender, RoutedEventArgs e)
		{
			// Puts keyboard focus on the Close button when the window opens, so Space activates it
			// right away.
			Keyboard.Focus(btnClose);
		}

		private void Image_MouseLeftButtonUp(object sender, MouseButtonEventArgs e)
		{
			// The image doubles as the donation link; A.H.LaunchFileOrURLThreaded opens it.
			A.H.LaunchFileOrURLThreaded("https://www.paypal.com/donate?token=DONATION_TOKEN");
		}

		#endregion
	}
}
