/*
 * Lays out equally sized item containers in rows that wrap at the panel width, and realizes
 * containers only for the rows in view when an ItemContainerGenerator is present. Scroll state
 * (extent, viewport, vertical offset) lives in three shared fields that are recomputed during
 * measure, either for its own ScrollViewer owner or, when nested, from an IOuterScrollingPanel
 * ancestor found at initialization. Offset changes go through SetVerticalOffset, which clamps the
 * value and queues a background re-measure. Measure then generates the visible containers, and
 * arrange places each child by row and column. A ContextIdle timer started after each virtualizing
 * measure removes up to five off-screen containers per tick and stops after a pass that removes
 * nothing. Every horizontal scroll method throws NotSupportedException.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Media;
using System.Windows.Threading;

namespace DralaRo
{
    public class VirtualWrapPanel : VirtualizingPanel, INestedScrollingPanel, IScrollInfo
    {
        /// <summary>
        /// Drives deferred cleanup of containers outside the visible range; VirtualizingMeasure
        /// starts it and RemoveItemOutsideRange stops it.
        /// </summary>
        private readonly DispatcherTimer virtualizeItemsTimer;
        /// <summary>
        /// Set by FindParentScroller or the OuterPanel setter; when non-null, virtualized arrange
        /// adds no offset shift and the nested viewport estimate comes from it.
        /// </summary>
        private IOuterScrollingPanel scrollingPanel = null;

        /// <summary>
        /// The ItemWidth and ItemHeight getters both multiply by this, so a scale of 0.5 with the
        /// 150 defaults gives 75 by 75 cells; changing it forces a new measure.
        /// </summary>
        public static readonly DependencyProperty ItemScaleProperty =
            DependencyProperty.Register("ItemScale", typeof(double), typeof(VirtualWrapPanel),
                new FrameworkPropertyMetadata(1.0, FrameworkPropertyMetadataOptions.AffectsMeasure), IsDoubleNotNaNAndPositive);

        public static readonly DependencyProperty ItemHeightProperty =
            DependencyProperty.Register("ItemHeight", typeof(double), typeof(VirtualWrapPanel),
                new FrameworkPropertyMetadata(150.0, FrameworkPropertyMetadataOptions.AffectsMeasure), IsDoubleNotNaNAndPositive);

        public static readonly DependencyProperty ItemWidthProperty =
            DependencyProperty.Register("ItemWidth", typeof(double), typeof(VirtualWrapPanel),
                new FrameworkPropertyMetadata(150.0, FrameworkPropertyMetadataOptions.AffectsMeasure), IsDoubleNotNaNAndPositive);

        /// <summary>
        /// Assigned through ScrollOwner when a ScrollViewer hands scrolling to this panel; non-null
        /// means IsScrolling.
        /// </summary>
        ScrollViewer owner = null;
        bool canVerticallyScroll = false;
        bool canHorizontallyScroll = false;
        /// <summary>
        /// Extent, offset and viewport are read by the IScrollInfo getters and GetVisibleItemRange
        /// and written during measure and by SetVerticalOffset.
        /// </summary>
        Size extentSize = new Size();
        Vector offsetVector = new Vector();
        Size viewportSize = new Size();

        public VirtualWrapPanel()
        {
            // ContextIdle priority lets each cleanup tick run only after higher-priority
            // dispatcher work, at most every two seconds.
            virtualizeItemsTimer = new DispatcherTimer(DispatcherPriority.ContextIdle);
            virtualizeItemsTimer.Tick += new EventHandler(virtualizeItemsTimer_Tick);
            virtualizeItemsTimer.Interval = TimeSpan.FromSeconds(2);
        }

        ~VirtualWrapPanel()
        {
            try
            {  //Sometimes this throws an exception
                virtualizeItemsTimer.Stop();
            }
            catch { }
        }

        #region Layout / Resize

        /// <summary>
        /// Non-virtualized placement: child i goes to row i / itemsPerRow and column i %
        /// itemsPerRow, shifted up by the offset. With width 480 and ItemWidth 150 there are 3 per
        /// row, so child 7 lands at x 150, y 300 minus the offset.
        /// </summary>
        private void ArrangeItems(Size size)
        {
            int itemsPerRow = GetItemsPerRow(size);
            double verticalOffset = -VerticalOffset;
            for (int i = 0; i < InternalChildren.Count; ++i)
            {
                UIElement child = InternalChildren[i];
                if (child != null)
                {
                    int row = i / itemsPerRow;
                    int col = i % itemsPerRow;
                    Rect r = new Rect(col * ItemWidth, row * ItemHeight + verticalOffset, ItemWidth, ItemHeight);
                    child.Arrange(r);
                }   
            }
        }

        protected override Size ArrangeOverride(Size finalSize)
        {
            if (IsVirtualizing)
                VirtualizingArrangeItems(finalSize);
            else
                ArrangeItems(finalSize);

            // The panel always claims the whole final size it was given.
            return finalSize;
        }

        /// <summary>
        /// A child's index in InternalChildren is not its item index, because only some items are
        /// realized. The item index is recovered from the generator before computing row and
        /// column.
        /// </summary>
        private void VirtualizingArrangeItems(Size size)
        {
            int itemsPerRow = GetItemsPerRow(size);
            double verticalOffset = -VerticalOffset; 

            for (int i = 0; i < InternalChildren.Count; ++i)
            {
                UIElement child = InternalChildren[i];
                IItemContainerGenerator generator = ItemContainerGenerator;

                if (child == null)
                    continue;

                int itemIndex = generator.IndexFromGeneratorPosition(new GeneratorPosition(i, 0));
                int row = itemIndex / itemsPerRow;
                double x = (itemIndex % itemsPerRow) * ItemWidth;
                double y = (row * ItemHeight);
                // When an outer panel exists, no offset is subtracted and rows sit at their
                // unscrolled position.
                y += (scrollingPanel != null) ? 0 : verticalOffset;

                Rect r = new Rect(x, y, ItemWidth, ItemHeight);
                child.Arrange(r);
            }
        }
        
        /// <summary>
        /// Width is the columns that fit times ItemWidth, and height is the rows times ItemHeight.
        /// For example, 10 items at 3 per row give 4 rows, which is 600 high at ItemHeight 150.
        /// </summary>
        private Size CalculateExtent(Size panelSize)
        {
            int totalItemCount = ItemCount;
            int itemsPerRow = GetItemsPerRow(panelSize);
            int totalRows = GetTotalRowCount(itemsPerRow);

            Size extent = new Size()
            {
                Width = itemsPerRow * ItemWidth,
                Height = totalRows * ItemHeight
            };

            return extent;
        }

        #endregion

        #region Helpers
        
        /// <summary>
        /// Walks up the visual tree recursively and stops at the first IOuterScrollingPanel
        /// ancestor, registering this panel with it. With no such ancestor, scrollingPanel stays
        /// null.
        /// </summary>
        private void FindParentScroller(Visual visual)
        {        
            var parent = VisualTreeHelper.GetParent(visual) as Visual;
            if (parent != null)
            {                
                var scrollerPanel = parent as IOuterScrollingPanel;
                if (scrollerPanel != null)
                {
                    scrollingPanel = scrollerPanel;
                    scrollingPanel.AddNestedPanel(this);
                    return;
                }

                FindParentScroller(parent);
            }
        }

        /// <summary>
        /// Returns an inclusive item index range for the rows overlapping the viewport. With offset
        /// 200, viewport height 400, ItemHeight 150 and 3 per row, firstRow is 1 and lastRow is 4,
        /// giving items 3 to 11 before clamping.
        /// </summary>
        public VisibleItemRange GetVisibleItemRange()
        {
            // Assume every item is the same size
            int itemsPerRow = GetItemsPerRow(viewportSize);
            int firstRow = (int)Math.Floor(offsetVector.Y / ItemHeight);
            int lastRow = (int)Math.Ceiling((offsetVector.Y + viewportSize.Height) / ItemHeight);

            // The last row might only be partially full
            int firstItem = firstRow * itemsPerRow;
            // lastRow itself is excluded: the range ends at the last item of the row before it.
            int lastItem = lastRow * itemsPerRow - 1;

            // Make sure that we don't have more items than the total item count!
            ItemsControl owner = ItemsControl.GetItemsOwner(this);

            if (owner != null)
            {
                // With no items, lastItem becomes -1, so the range is empty and the measure loop
                // does not run; firstItem is not clamped.
                int itemCount = owner.HasItems ? owner.Items.Count : 0;

                if (lastItem >= itemCount)
                    lastItem = itemCount - 1;
            }

            VisibleItemRange range = new VisibleItemRange() { FirstVisibleItem = firstItem, LastVisibleItem = lastItem };
            return range;
        }

        /// <summary>
        /// Accepts finite positive values only. It rejects NaN, zero, negatives and positive
        /// infinity.
        /// </summary>
        private static bool IsDoubleNotNaNAndPositive(object value)
        {
            // Dependency property validation passes the value boxed, so it is unboxed to double
            // here.
            double numberToCheck = (double)value;
            if (!double.IsNaN(numberToCheck) && numberToCheck > 0 && !double.IsPositiveInfinity(numberToCheck))
                return true;
            else
                return false;
        }

        /// <summary>
        /// An infinite width, as in an unconstrained measure, puts every item in a single row.
        /// Otherwise the count is the whole cells that fit, but at least 1, so width 100 with
        /// ItemWidth 150 still gives 1.
        /// </summary>
        private int GetItemsPerRow(Size desiredSize)
        {
            if (desiredSize.Width == double.PositiveInfinity)
            {
                return ItemCount;
            }
            else
            {
                return Math.Max(1, (int)Math.Floor(desiredSize.Width / ItemWidth));
            }
        }

        private int GetTotalRowCount(int itemsPerRow)
        {
            // Ceiling division, so a partly filled last row counts: 10 items at 3 per row give 4.
            return (int)Math.Ceiling((double)ItemCount / itemsPerRow);
        }

        #endregion

        #region ScrollBar

        /// <summary>
        /// A line step is a fixed 10 units; SetVerticalOffset clamps it at the ends.
        /// </summary>
        public void LineDown()
        {
            SetVerticalOffset(offsetVector.Y + 10);
        }

        public void LineLeft()
        {
            throw new NotSupportedException();
        }

        public void LineRight()
        {
            throw new NotSupportedException();
        }

        public void LineUp()
        {
            SetVerticalOffset(offsetVector.Y - 10);
        }

        /// <summary>
        /// Acts only for AlbumListBoxItem descendants and returns Rect.Empty for anything else. The
        /// returned rectangle is in panel coordinates from before any scroll this call makes.
        /// </summary>
        public Rect MakeVisible(Visual visual, Rect rectangle)
        {
            if (visual == null || visual == this || !this.IsAncestorOf(visual) || !(visual is AlbumListBoxItem))
                return Rect.Empty;

            // Get the child's position relative to the scrolling parent.
            Rect childRect = visual.TransformToAncestor(this).TransformBounds(rectangle);

            bool topHidden = (childRect.Top < 0) ? true : false;    // top is hidden if its position is above the start of the ScrollViewer.
            // Bottom visibility is judged by whether a full ItemHeight fits below the child's top,
            // not by the rectangle's own height.
            bool bottomHidden = (viewportSize.Height - childRect.Top < ItemHeight) ? true : false; // bottom is hidden if it reaches below the bottom of the ScrollViewer.

            if (topHidden)
            {
                // Scrolling by Top - 1 leaves the child's top 1 unit below the viewport top.
                SetVerticalOffset(offsetVector.Y + childRect.Top - 1);
            }
            else if (bottomHidden)
            {
                // Scrolls so the child's bottom ends 1 unit above the viewport bottom.
                SetVerticalOffset(offsetVector.Y + (childRect.Bottom - viewportSize.Height) + 1);
            }

            return childRect;
        }
        #endregion

        #region Measure

        protected override Size MeasureOverride(Size availableSize)
        {
            // The scroll estimate is updated first so that GetVisibleItemRange below sees the new
            // viewport and offset.
            EstimateScrollingSize(availableSize); // Scroll / resizing update            

            if (IsVirtualizing)
                VirtualizingMeasure(availableSize);
            else
                MeasureChildren(availableSize);

                // The desired size reported to the parent is the full content extent, not the
                // available size.
                return extentSize;
        }

        private void MeasureChildren(Size availableSize)
        {
            // Every child is measured at the fixed cell size, whatever space is offered.
            foreach (UIElement child in InternalChildren)                            
                child.Measure(new Size(ItemWidth, ItemHeight));            
        }

        private void VirtualizingMeasure(Size availableSize)
        {
            VisibleItemRange range = GetVisibleItemRange();
            IItemContainerGenerator generator = ItemContainerGenerator;
            // If Offset is non-zero, the first visible item is not realized yet and its container
            // belongs after child Index, hence Index + 1.
            GeneratorPosition position = generator.GeneratorPositionFromIndex(range.FirstVisibleItem);
            int childIndex = (position.Offset == 0) ? position.Index : position.Index + 1;
            Size childSize = new Size(ItemWidth, ItemHeight);

            // Passing true to StartAt lets already-realized containers be returned as well, so
            // they are remeasured and not recreated.
            using (generator.StartAt(position, GeneratorDirection.Forward, true))
                for (int itemIndex = range.FirstVisibleItem; itemIndex <= range.LastVisibleItem; ++itemIndex, ++childIndex)
                {                    
                    UIElement child = generator.GenerateNext(out var newlyRealized) as UIElement;

                    // A null container stops generation early and skips the timer start below.
                    if (child == null)
                        return;

                    if (newlyRealized)
                    {                  
                        // A new container is inserted at childIndex to keep InternalChildren
                        // ordered by item index; VirtualizingArrangeItems relies on this order.
                        if (childIndex >= InternalChildren.Count)
                        {
                            AddInternalChild(child);
                        }
                        else
                        {                            
                            InsertInternalChild(childIndex, child);
                        }

                        // The container is prepared after it has joined the children collection.
                        generator.PrepareItemContainer(child);
                    }

                    child.Measure(childSize);
                }
       
            // Start a timer to remove items that we don't need anymore,
            // but only if the timer is not already running.

            if (!virtualizeItemsTimer.IsEnabled)
                virtualizeItemsTimer.Start();
        }

        #endregion

        #region Mouse wheel

        public void MouseWheelDown()
        {
            // Each wheel notch moves 16 units per system wheel line, so 48 units with the common
            // setting of 3 lines.
            SetVerticalOffset(offsetVector.Y + 16 * SystemParameters.WheelScrollLines);
        }

        public void MouseWheelLeft()
        {
            throw new NotSupportedException();
        }

        public void MouseWheelRight()
        {
            throw new NotSupportedException();
        }

        public void MouseWheelUp()
        {
            SetVerticalOffset(offsetVector.Y - 16 * SystemParameters.WheelScrollLines);
        }
        #endregion

        #region Methods

        protected override void OnInitialized(EventArgs e)
        {
            // Only a panel without its own ScrollViewer owner looks for an outer scrolling
            // ancestor; this happens before base initialization.
            if (!IsScrolling)
                FindParentScroller(this);

            base.OnInitialized(e);
        }

        private void virtualizeItemsTimer_Tick(object sender, EventArgs e)
        {
            VirtualizeItems();
        }

        private void VirtualizeItems()
        {
            // At most five containers go per tick, which spreads cleanup over several idle ticks.
            int count = 5;
            RemoveItemOutsideRange(GetVisibleItemRange(), count);
        }

        private void InvalidateMeasureAsync()
        {            
            // Queued by SetVerticalOffset through Dispatcher.BeginInvoke at Background priority.
            InvalidateMeasure();            
        }

        protected override void OnItemsChanged(object sender, ItemsChangedEventArgs args)
        {
            // For Remove, Replace and Move, the realized children at the generator position are
            // dropped; other actions are ignored here.
            switch (args.Action)
            {
                case System.Collections.Specialized.NotifyCollectionChangedAction.Remove:
                case System.Collections.Specialized.NotifyCollectionChangedAction.Replace:
                case System.Collections.Specialized.NotifyCollectionChangedAction.Move:
                    RemoveInternalChildRange(args.Position.Index, args.ItemUICount);
                    break;
            }
        }

        #endregion

        #region Scrolling and Resizing Methods

        public void PageDown()
        {
            // Pages by one viewport height in either direction.
            SetVerticalOffset(offsetVector.Y + viewportSize.Height);
        }

        public void PageLeft()
        {
            throw new NotSupportedException();
        }

        public void PageRight()
        {
            throw new NotSupportedException();
        }

        public void PageUp()
        {
            SetVerticalOffset(offsetVector.Y - viewportSize.Height);
        }

        /// <summary>
        /// An own ScrollViewer takes precedence. Otherwise an outer panel with a ScrollOwner
        /// supplies the viewport; with neither, the extent and viewport keep their last values.
        /// </summary>
        private void EstimateScrollingSize(Size ps)
        {
            if (IsScrolling)
                EstimateOwnScrollingSize(ps);
            else if (IsBeingScrolled)
                EstimateNestedScrollingSize(scrollingPanel.EstimatedViewport);
        }
        
        /// <summary>
        /// The viewport is the outer panel's estimate and the offset is its VerticalOffset clamped
        /// to this extent. The outer ScrollOwner is told to refresh scroll info on every measure,
        /// changed or not.
        /// </summary>
        private void EstimateNestedScrollingSize(Size ps)
        {
            Size es = CalculateExtent(ps);
            if (extentSize != es || viewportSize != ps)
            {
                offsetVector.Y = FixVertical(scrollingPanel.VerticalOffset, es.Height, ps.Height);
                extentSize = es;
                viewportSize = ps;
            }
            scrollingPanel.ScrollOwner.InvalidateScrollInfo();
        }

        /// <summary>
        /// Keeps the same relative position when the extent or viewport changes: offset 300 with
        /// extent 1200 and viewport 600 is a ratio of 0.5, which becomes 600 for extent 2000 and
        /// viewport 800. A zero old scroll range gives NaN or infinity, which FixVertical turns
        /// into 0 or the maximum.
        /// </summary>
        private void EstimateOwnScrollingSize(Size ps)
        {
            Size es = CalculateExtent(ps);
            if (extentSize != es || viewportSize != ps)
            {
                double verticalOffsetRatio = offsetVector.Y / (extentSize.Height - viewportSize.Height);
                double verticalOffset = (es.Height - ps.Height) * verticalOffsetRatio;
                offsetVector.Y = FixVertical(verticalOffset, es.Height, ps.Height);
                extentSize = es;
                viewportSize = ps;
            }
            owner.InvalidateScrollInfo();
        }

        public void SetHorizontalOffset(double offset)
        {
            throw new NotSupportedException();
        }

        public void SetVerticalOffset(double offset)
        {
            offset = FixVertical(offset, extentSize.Height, viewportSize.Height);
            // Changes under 0.1 units are ignored, so repeated equal requests do not queue
            // redundant re-measures.
            if (Math.Abs(offsetVector.Y - offset) < 0.1)
                return;

            offsetVector.Y = offset;

            // The re-measure is posted at Background priority instead of running at once; the
            // scroll info is refreshed later in measure.
            if (IsScrolling || IsBeingScrolled)
                Dispatcher.BeginInvoke(DispatcherPriority.Background, (Action)InvalidateMeasureAsync);
            
        }

        /// <summary>
        /// Clamps the offset to the range from 0 to extent minus viewport, with NaN treated as 0.
        /// Extent 1000, viewport 400 and offset 700 give 600; content that fits the viewport always
        /// gives 0.
        /// </summary>
        private static double FixVertical(double verticalOffset, double extentHeight, double viewportHeight)
        {
            if (Double.IsNaN(verticalOffset))
                verticalOffset = 0;

            if (verticalOffset < 0 || viewportHeight >= extentHeight)
                verticalOffset = 0;
            else if (verticalOffset + viewportHeight >= extentHeight)
                verticalOffset = extentHeight - viewportHeight;

            return verticalOffset;
        }
        #endregion

        #region Insert items

        /// <summary>
        /// Walks the children backwards so that removing index i does not shift the indices still
        /// to be visited. The timer stops only after a pass that removes nothing, so it always runs
        /// one extra tick after the last removal.
        /// </summary>
        void RemoveItemOutsideRange(VisibleItemRange range, int maxRemoveCount)
        {
            // Go through our realized items in reverse order.
            // As we go through the loop, remove any items that are out of the specified display range.
            
            UIElementCollection children = InternalChildren;
            IItemContainerGenerator generator = ItemContainerGenerator;
            int removeCount = 0;
            bool removeChildren = false;

            for (int i = children.Count - 1; i >= 0; --i)
            {
                GeneratorPosition childPos = new GeneratorPosition(i, 0);
                int itemIndex = generator.IndexFromGeneratorPosition(childPos);
                if (itemIndex < range.FirstVisibleItem || itemIndex > range.LastVisibleItem)
                {
                    // There are still items to remove, so the timer keeps running after this method.
                    if (removeCount < maxRemoveCount)
                    {
                        removeChildren = true;                        
                        
                        // The child is removed from the panel and the generator at the same
                        // position, which keeps both in step.
                        RemoveInternalChildRange(i, 1);
                        generator.Remove(childPos, 1);
                        removeCount++;
                    }
                }                    
            }

            // If we are done removing items, stop the timer.
            if (!removeChildren)
                virtualizeItemsTimer.Stop();
        }
        #endregion

        #region Virtual

        // Determines if this logic is running in the context of a virtualizing panel
        // such as the VirtualWrapPanel, or a normal panel such as a StackPanel
        private bool IsVirtualizing
        {
            get
            {
                UIElementCollection children = InternalChildren;
                // True whenever the base class supplies an ItemContainerGenerator.
                return (ItemContainerGenerator != null);
            }
        }
                     
        #endregion

        #region IScrollInfo Members

        public bool CanHorizontallyScroll
        {
            get { return canHorizontallyScroll; }
            set
            {
                // Re-measures only on an actual change; the flag is stored but not consulted by
                // the layout code.
                if (canHorizontallyScroll != value)
                {
                    canHorizontallyScroll = value;
                    InvalidateMeasure();
                }
            }
        }

        public bool CanVerticallyScroll
        {
            get { return canVerticallyScroll; }
            set
            {
                if (canVerticallyScroll != value)
                {
                    canVerticallyScroll = value;
                    InvalidateMeasure();
                }
            }
        }

        public double ExtentHeight
        {
            get { return extentSize.Height; }
        }

        public double ExtentWidth
        {
            get { return extentSize.Width; }
        }

        public double HorizontalOffset
        {
            // Always 0, since only the Y component of offsetVector is ever written.
            get { return offsetVector.X; }
        }

        private bool IsBeingScrolled
        {
            get
            {
                // Requires both an outer panel and a ScrollOwner on it.
                return (scrollingPanel != null) ? scrollingPanel.ScrollOwner != null : false;
            }
        }

        private bool IsScrolling
        {
            get { return owner != null; }
        }

        private int ItemCount
        {
            get
            {
                // When virtualizing, the count comes from the owning ItemsControl, because
                // realized children are only a subset of the items.
                if (IsVirtualizing)
                {
                    ItemsControl owner = ItemsControl.GetItemsOwner(this);
                    return (owner.HasItems) ? owner.Items.Count : 0;
                }
                else
                {
                    return this.InternalChildren.Count;
                }
            }
        }

        [System.ComponentModel.TypeConverter(typeof(LengthConverter))]
        public double ItemHeight
        {
            get
            {
                double height = (double)GetValue(ItemHeightProperty);
                double scale = (double)GetValue(ItemScaleProperty);
                // Returns the scaled height, while the setter stores the unscaled base value.
                return height * scale;
            }
            set { SetValue(ItemHeightProperty, value); }
        }

        [System.ComponentModel.TypeConverter(typeof(LengthConverter))]
        public double ItemWidth
        {
            get
            {
                double width = (double)GetValue(ItemWidthProperty);
                double scale = (double)GetValue(ItemScaleProperty);
                return width * scale;
            }
            set { SetValue(ItemWidthProperty, value); }
        }

        [System.ComponentModel.TypeConverter(typeof(LengthConverter))]
        public double ItemScale
        {
            get { return (double)GetValue(ItemScaleProperty); }
            set { SetValue(ItemScaleProperty, value); }
        }

        public IOuterScrollingPanel OuterPanel
        {
            // Setter only, letting an outer panel attach itself without FindParentScroller.
            set 
            {
                if (scrollingPanel != value)
                    scrollingPanel = value;
            }
        }

        public ScrollViewer ScrollOwner
        {
            get { return owner; }
            set
            {
                if (owner != value)
                {
                    // Extent, viewport and offset restart from zero for the new owner, and the
                    // estimate is rebuilt on the next measure.
                    owner = value;
                    ResetScrolling();
                    InvalidateMeasure();
                }
            }
        }

        public double VerticalOffset
        {
            get { return offsetVector.Y; }
        }

        public double ViewportHeight
        {
            get { return viewportSize.Height; }
        }

        public double ViewportWidth
        {
            get { return viewportSize.Width; }
        }

        private void ResetScrolling()
        {
            extentSize = new Size();
            viewportSize = new Size();
            offsetVector = new Vector();
        }

        #endregion

        /// <summary>
        /// Inclusive first and last item indices; LastVisibleItem is -1 when there are no items.
        /// </summary>
        public struct VisibleItemRange
        {
            internal int FirstVisibleItem;
            internal int LastVisibleItem;
        }
    }
}
