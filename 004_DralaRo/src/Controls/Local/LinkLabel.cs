using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

namespace DralaRo.Controls.Local
{
    /// <summary>
    /// A label that opens Url (or, without one, its own text) in the browser when clicked, and
    /// underlines itself as LinkLabelBehavior says.
    /// </summary>
    public class LinkLabel : Label
    {
        public static readonly DependencyProperty UrlProperty =
            DependencyProperty.Register("Url", typeof(Uri), typeof(LinkLabel));

        public LinkLabel()
        {
            Cursor = Cursors.Hand;
            Loaded += delegate { Underline(LinkLabelBehavior != LinkLabelBehavior.NeverUnderline && LinkLabelBehavior != LinkLabelBehavior.HoverUnderline); };
        }

        public Uri Url
        {
            get { return (Uri)GetValue(UrlProperty); }
            set { SetValue(UrlProperty, value); }
        }

        public LinkLabelBehavior LinkLabelBehavior { get; set; }

        protected override void OnMouseEnter(MouseEventArgs e)
        {
            base.OnMouseEnter(e);
            if (LinkLabelBehavior == LinkLabelBehavior.HoverUnderline)
                Underline(true);
        }

        protected override void OnMouseLeave(MouseEventArgs e)
        {
            base.OnMouseLeave(e);
            if (LinkLabelBehavior == LinkLabelBehavior.HoverUnderline)
                Underline(false);
        }

        protected override void OnMouseLeftButtonUp(MouseButtonEventArgs e)
        {
            base.OnMouseLeftButtonUp(e);
            string target = Url != null ? Url.ToString() : Content is TextBlock ? ((TextBlock)Content).Text : Content as string;
            if (!string.IsNullOrEmpty(target))
                A.H.LaunchFileOrURLThreaded(target);
        }

        private void Underline(bool on)
        {
            TextBlock text = Content as TextBlock ?? new TextBlock { Text = Convert.ToString(Content) };
            text.TextDecorations = on ? TextDecorations.Underline : null;
            if (Content != text && Content != null)
                Content = text;
        }
    }
}
