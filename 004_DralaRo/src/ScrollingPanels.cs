using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Automation.Peers;

namespace DralaRo
{
    public interface IOuterScrollingPanel
    {
        /// <summary>
        /// Receives a INestedScrollingPanel (such as VirtualWrapPanel) and stores it internally
        /// The outer scrolling panel uses this nested panel to coordinate touch input
        /// </summary>
        void AddNestedPanel(INestedScrollingPanel nestedPanel);

        /// <summary>
        /// Returns the estimated size of the visible portion of the scrolling panel
        /// </summary>
        Size EstimatedViewport { get; }

        /// <summary>
        /// Returns the ScrollViewer that is the main scrolling panel,
        /// so that nested content can access the ScrollViewer
        /// </summary>
        ScrollViewer ScrollOwner { get; }

        /// <summary>
        /// Returns the vertical offset of the current scroll position
        /// </summary>
        double VerticalOffset { get; }
    }

    /// <summary>
    /// Adds the outer panel link on top of IScrollInfo so nested content can coordinate with it.
    /// </summary>
    public interface INestedScrollingPanel : IScrollInfo
    {
        /// <summary>
        /// Write-only: the panel can be given its outer panel, but no getter is exposed.
        /// </summary>
        IOuterScrollingPanel OuterPanel { set; }
    }
}
