using System.Windows.Controls;

namespace DralaRo
{
    /// <summary>
    /// A slider whose tool tip shows its value through AutoToolTipFormat, e.g. "{0:0.0}x".
    /// </summary>
    public class FormattedSlider : Slider
    {
        public string AutoToolTipFormat { get; set; }

        protected override void OnValueChanged(double oldValue, double newValue)
        {
            base.OnValueChanged(oldValue, newValue);
            if (AutoToolTipFormat != null)
                ToolTip = string.Format(AutoToolTipFormat, newValue);
        }
    }
}
