/*
 * A DoubleAnimation that also records a target UIElement. CreateInstanceCore copies that element
 * into each new instance, so Freezable clones keep the same target.
 */
using System.Windows;
using System.Windows.Media.Animation;

namespace DralaRo
{
	internal class ElementDoubleAnimation : DoubleAnimation
	{
		private UIElement targetElement;

		public ElementDoubleAnimation()
		{
		}

		public UIElement TargetElement
		{
			get
			{
				return this.targetElement;
			}
			set
			{
				this.targetElement = value;
			}
		}

		protected override Freezable CreateInstanceCore()
		{
			return new ElementDoubleAnimation
			{
				TargetElement = this.TargetElement
			};
		}
	}
}
