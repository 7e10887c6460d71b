/*
 * Shows a faded placeholder over empty text boxes, combo boxes and list-type controls through an
 * attached property, drawing it as an adorner rather than changing the control's content. Setting
 * the property hooks the control's events; the handlers then decide from the control's text or
 * item count whether to add or remove the adorner. Gaining focus removes the banner and losing
 * focus re-runs the load check, while item changes on other items controls show or hide it as the
 * list fills or empties.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Documents;
using System.Windows.Media;
using DralaRo.Properties;

namespace DralaRo
{
	public static class CueBannerService
	{
		public static readonly DependencyProperty CueBannerProperty =
			DependencyProperty.RegisterAttached("CueBanner", typeof(object), typeof(CueBannerService),
				new FrameworkPropertyMetadata(
                    "", 
					new PropertyChangedCallback(OnCueBannerChanged)));

		/// <summary>
		/// Keyed by ItemContainerGenerator because ItemsChanged passes the generator, not the
		/// control, as its sender; setting the banner again overwrites the same entry.
		/// </summary>
		private static readonly Dictionary<object, ItemsControl> itemsControls =
			new Dictionary<object, ItemsControl>();


		public static object GetCueBanner(Control control)
		{
			return control.GetValue(CueBannerProperty);
		}

		public static void SetCueBanner(Control control, object value)
		{
			control.SetValue(CueBannerProperty, value);
		}

		private static void OnCueBannerChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
		{
			var control = (Control)d;
			// Removed first, so a value changed again does not subscribe the handlers twice.
			control.Loaded -= Control_Loaded;
			control.Loaded += Control_Loaded;

			if (d is ComboBox || d is TextBox)
			{
				control.GotFocus -= Control_GotFocus;
				control.GotFocus += Control_GotFocus;
				// Losing focus reuses the load handler, so the banner comes back only if the text
				// is still empty.
				control.LostFocus -= Control_Loaded;
				control.LostFocus += Control_Loaded;
			}

			// ComboBox is an ItemsControl too but is left out here, so its banner follows its
			// text, not its item list.
			if (d is ItemsControl && !(d is ComboBox))
			{
				var itemsControl = (ItemsControl)d;

				// for Items property  
				itemsControl.ItemContainerGenerator.ItemsChanged -= ItemsChanged;
				itemsControl.ItemContainerGenerator.ItemsChanged += ItemsChanged;
				itemsControls[itemsControl.ItemContainerGenerator] = itemsControl;

				// for ItemsSource property  
                DependencyPropertyDescriptor prop = DependencyPropertyDescriptor.FromProperty(ItemsControl.ItemsSourceProperty, itemsControl.GetType());
                prop.RemoveValueChanged(itemsControl, ItemsSourceChanged);
                prop.AddValueChanged(itemsControl, ItemsSourceChanged);
			}
		}

		private static void ItemsSourceChanged(object sender, EventArgs e)
		{
			var itemsControl = (ItemsControl)sender;

			// A newly set source with no items, or a cleared source, shows the banner; a source
			// that brings items hides it.
			if (itemsControl.ItemsSource != null)
			{
				if (itemsControl.Items.Count == 0)
					ShowCueBanner(itemsControl);
				else
					RemoveCueBanner(itemsControl);
			}
			else
				ShowCueBanner(itemsControl);
		}
		

		private static void ItemsChanged(object sender, ItemsChangedEventArgs e)
		{
			ItemsControl itemsControl;
			// Only generators registered in OnCueBannerChanged are handled; any other sender is
			// ignored.
			if (itemsControls.TryGetValue(sender, out itemsControl))
			{
				if (itemsControl.Items.Count == 0)
					ShowCueBanner(itemsControl);
				else
					RemoveCueBanner(itemsControl);
			}
		}

		private static void Control_GotFocus(object sender, RoutedEventArgs e)
		{
			var control = (Control)sender;
			// Only an empty control can carry a banner, so a control with text is left alone.
			if (ShouldShowCueBanner(control))
			{
				RemoveCueBanner(control);
			}
		}

		private static void Control_Loaded(object sender, RoutedEventArgs e)
		{
			var control = (Control)sender;
			if (ShouldShowCueBanner(control))
				ShowCueBanner(control);
		}

		private static void RemoveCueBanner(UIElement element)
		{
			AdornerLayer adornerLayer = AdornerLayer.GetAdornerLayer(element);
			if (adornerLayer == null)
				return;
			var adorners = adornerLayer.GetAdorners(element);
			if (adorners == null)
				return;

			foreach (Adorner adorner in adorners)
			{
				// Only this service's adorners are removed; other adorners on the same element
				// stay.
				if (adorner is CueBannerAdorner)
				{
					adorner.Visibility = Visibility.Hidden;
					adornerLayer.Remove(adorner);
				}
			}
		}

		private static void ShowCueBanner(Control control)
		{
			// If the control has no adorner layer above it, nothing is shown.
			AdornerLayer adornerLayer = AdornerLayer.GetAdornerLayer(control);
			if (adornerLayer != null)
				adornerLayer.Add(new CueBannerAdorner(control, GetCueBanner(control)));
		}

		private static bool ShouldShowCueBanner(Control control)
		{
			DependencyProperty property = GetControlTextProperty(control);

			// A list control has no text: its cue shows while it holds no items.
			if (property == null)
				return !(control is ItemsControl) || ((ItemsControl)control).Items.Count == 0;

			return ((string)control.GetValue(property)).Equals("");
		}

		private static DependencyProperty GetControlTextProperty(Control control)
		{
			// Any other control gets null, which ShouldShowCueBanner treats as a list or plain
			// control.
			if (control is ComboBox) return ComboBox.TextProperty;
			if (control is TextBoxBase) return TextBox.TextProperty;
			return null;
		}
    }

    /// <summary>
    /// Draws the cue as a single content presenter laid over the adorned control, its only visual
    /// child.
    /// </summary>
    class CueBannerAdorner : Adorner
    {
        private readonly ContentPresenter child;

        public CueBannerAdorner(UIElement adornedElement, object cue)
            : base(adornedElement)
        {
            // Clicks pass through the banner to the control underneath.
            this.IsHitTestVisible = false;

            this.child = new ContentPresenter();
            this.child.Content = cue;
            this.child.Opacity = 0.7;
            // Offset by the control's margin plus padding so the cue starts where the control's
            // content starts.
            this.child.Margin = new Thickness(this.Adorned.Margin.Left + this.Adorned.Padding.Left,
                                              this.Adorned.Margin.Top + this.Adorned.Padding.Top,
                                              0, 0);
        }

        Control Adorned
        {
            get { return (Control)this.AdornedElement; }
        }

        protected override Visual GetVisualChild(int index)
        {
            return child;
        }

        protected override int VisualChildrenCount
        {
            get { return 1; }
        }

        protected override Size MeasureOverride(Size constraint)
        {
            child.Measure(this.Adorned.RenderSize);
            // The adorner takes the control's full rendered size, whatever constraint it is given.
            return this.Adorned.RenderSize;
        }

        protected override Size ArrangeOverride(Size finalSize)
        {
            child.Arrange(new Rect(finalSize));
            return finalSize;
        }
    }
}
