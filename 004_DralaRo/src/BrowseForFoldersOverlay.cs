/*
 * Keeps a separate transparent input window, a BrowseForFoldersWinForm, laid over the area this
 * decorator occupies inside a BrowseForFolders dialog, and ties the two windows together. The
 * first render that finds that window hidden positions it, shows it, makes the dialog its owner
 * and hooks the dialog's move and key-up events. Later size changes and dialog moves reposition it
 * through RecalculateOverlay. Key-up handlers on both windows pass Tab focus across the window
 * boundary using two flags, and Alt shortcuts typed in the input window drive the dialog's buttons
 * and check box through automation peers.
 */
using System;
using System.Windows;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Interop;
using System.Windows.Automation.Peers;
using System.Windows.Automation.Provider;

using WF = System.Windows.Forms;
using Drawing = System.Drawing;

namespace DralaRo
{

    public class BrowseForFoldersOverlay : Decorator
    {
        [System.Runtime.InteropServices.DllImport("User32", ExactSpelling = true, CharSet = System.Runtime.InteropServices.CharSet.Auto, SetLastError = true)]
        static extern int ClientToScreen(IntPtr hWnd, [System.Runtime.InteropServices.In, System.Runtime.InteropServices.Out] POINT pt);
        
        [System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Sequential)]
        public class POINT
        {
            public int x = 0;
            public int y = 0;
        }
                
        /// <summary>
        /// Created in the constructor and shown on first render; its Left, Top, Width and Height
        /// are set only by RecalculateOverlay.
        /// </summary>
        public BrowseForFoldersWinForm transparentInputWindow;
        /// <summary>
        /// Null until OnRender assigns it, and the key and mouse handlers below dereference it.
        /// </summary>
        private BrowseForFolders parent;
        /// <summary>
        /// Recomputed on every RecalculateOverlay call from the dialog's and its content's actual
        /// sizes.
        /// </summary>
        private double topChromeHeight;
        private double frameThickness;
        /// <summary>
        /// Set when Tab lands on viewStyleButton so the next Tab jumps to btnOK;
        /// nextTabGoesToOverlay does the reverse, from checkBoxOption into the overlay.
        /// </summary>
        private bool nextTabGoesToDialog = false;
        private bool nextTabGoesToOverlay = false;
        
        public BrowseForFoldersOverlay()
        {
            // The window is only built here; it is shown and owned later in OnRender, once the
            // dialog can be found.
            transparentInputWindow = new BrowseForFoldersWinForm();
            transparentInputWindow.PreviewMouseDown += new MouseButtonEventHandler(transparentInputWindow_PreviewMouseDown);
            transparentInputWindow.PreviewKeyUp += new KeyEventHandler(transparentInputWindow_PreviewKeyUp);
        }

        void transparentInputWindow_PreviewKeyUp(object sender, KeyEventArgs e)
        {
            // Escape in the input window closes the dialog with a false result.
            if (e.Key == Key.Escape)
                parent.DialogResult = false;

            // Key-up fires after focus has already moved. When Tab has just reached
            // viewStyleButton, the flag is set, and the following Tab sends focus to btnOK.
            // Shift+Tab clears the flag so backward moves are not redirected.
            if (e.Key == Key.Tab && Keyboard.Modifiers != ModifierKeys.Shift)
            {
                if (nextTabGoesToDialog)
                {
                    e.Handled = true;
                    nextTabGoesToDialog = false;

                    Keyboard.Focus(parent.btnOK);
                }
                else if (Keyboard.FocusedElement is Button)
                    if ((Keyboard.FocusedElement as Button).Name == transparentInputWindow.viewStyleButton.Name)
                        nextTabGoesToDialog = true;
            }
            else if(e.Key == Key.Tab && Keyboard.Modifiers == ModifierKeys.Shift)
                nextTabGoesToDialog = false;
            
            // With Alt held, WPF reports the letter in SystemKey and sets Key to System, so these
            // checks read SystemKey. Invoking through an automation peer raises the button's Click
            // as a user click would, and for the check box the Toggle pattern flips IsChecked.
            if (e.SystemKey == Key.O && Keyboard.Modifiers == ModifierKeys.Alt)
               (new ButtonAutomationPeer(parent.btnOK).GetPattern(PatternInterface.Invoke) as IInvokeProvider).Invoke();
            else if (e.SystemKey == Key.C && Keyboard.Modifiers == ModifierKeys.Alt)
              (new ButtonAutomationPeer(parent.btnCancel).GetPattern(PatternInterface.Invoke) as IInvokeProvider).Invoke();
            else if (e.SystemKey == Key.I && Keyboard.Modifiers == ModifierKeys.Alt)
                (new CheckBoxAutomationPeer(parent.checkBoxOption).GetPattern(PatternInterface.Toggle) as IToggleProvider).Toggle();
            else if (e.SystemKey == Key.U && Keyboard.Modifiers == ModifierKeys.Alt)
                (new ButtonAutomationPeer(parent.upButton).GetPattern(PatternInterface.Invoke) as IInvokeProvider).Invoke();
            else if (e.SystemKey == Key.A && Keyboard.Modifiers == ModifierKeys.Alt)
                (new ButtonAutomationPeer(parent.addButton).GetPattern(PatternInterface.Invoke) as IInvokeProvider).Invoke();
            else if (e.SystemKey == Key.R && Keyboard.Modifiers == ModifierKeys.Alt)
                (new ButtonAutomationPeer(parent.refreshButton).GetPattern(PatternInterface.Invoke) as IInvokeProvider).Invoke();
        }

        void parent_PreviewKeyUp(object sender, KeyEventArgs e)
        {

            // Mirrors the overlay's handling: after Tab reaches checkBoxOption, the next
            // Tab moves focus into the overlay's FolderPickerShComboBox.
            if (e.Key == Key.Tab && Keyboard.Modifiers != ModifierKeys.Shift)
            {
                if (nextTabGoesToOverlay)
                {
                    e.Handled = true;
                    nextTabGoesToOverlay = false;

                    // Focus goes to the overlay element in the dialog first, then to the combo box
                    // hosted in the input window.
                    Keyboard.Focus(parent.folderOverlay);
                    transparentInputWindow.FolderPickerShComboBox.Focus();
                }
                else if (Keyboard.FocusedElement is CheckBox)
                    if ((Keyboard.FocusedElement as CheckBox).Name == parent.checkBoxOption.Name)
                        nextTabGoesToOverlay = true;
            }
            else if (e.Key == Key.Tab && Keyboard.Modifiers == ModifierKeys.Shift)
                nextTabGoesToOverlay = false;
        }

        
        void transparentInputWindow_PreviewMouseDown(object sender, MouseButtonEventArgs e)
        {
            // A click inside the input window hands keyboard focus back to the dialog.
            parent.Focus();
        }
        
        protected override void OnRenderSizeChanged(SizeChangedInfo sizeInfo)
        {
            base.OnRenderSizeChanged(sizeInfo);
            // Keeps the input window matching this element's new layout slot.
            this.RecalculateOverlay();
        }

        protected override void OnRender(DrawingContext drawingContext)
        {
            base.OnRender(drawingContext);

            // Not Visible means the input window has not been shown yet; only then is it
            // positioned, shown and linked to the dialog.
            if (transparentInputWindow.Visibility != Visibility.Visible)
            {
                // RecalculateOverlay locates the dialog by itself, so it can run before parent is
                // assigned.
                RecalculateOverlay();
                transparentInputWindow.Show();
                parent = FindParent(this);
                
                // As an owned window it stays above the dialog and is minimised along with it.
                transparentInputWindow.Owner = parent;

                parent.LocationChanged += new EventHandler(parent_LocationChanged);
                parent.PreviewKeyUp += new KeyEventHandler(parent_PreviewKeyUp);
             
            }
        }

        void parent_LocationChanged(object sender, EventArgs e)
        {
            RecalculateOverlay();
        }

        /// <summary>
        /// Climbs the visual tree to its root, then checks whether that root is a BrowseForFolders;
        /// if not, it continues through the logical Parent. An element with neither a visual nor a
        /// logical parent, or a root that is not a FrameworkElement, ends in an
        /// ApplicationException that includes d's text.
        /// </summary>
        BrowseForFolders FindParent(DependencyObject d)
        {
            DependencyObject parent = VisualTreeHelper.GetParent(d);
            if (parent == null)
            {
                FrameworkElement fe = d as FrameworkElement;
                if (fe != null)
                {
                    if (fe is BrowseForFolders)
                        return (fe as BrowseForFolders);
                    if (fe.Parent != null)
                        return FindParent(fe.Parent);
                }
                throw new ApplicationException("找不到父对象" + d.ToString());
            }
            else
                return FindParent(parent);
        }

        private void RecalculateOverlay()
        {
            BrowseForFolders dialog = FindParent(this);
            FrameworkElement dialogContent = dialog.Content as FrameworkElement;
            Rect r = LayoutInformation.GetLayoutSlot(this);
            
            // The side border is half the width difference, and the top chrome is the height
            // difference less one border, which treats the bottom border as equal to a side
            // border. Example: a dialog of 416 by 338 with content of 400 by 300 gives
            // frameThickness 8 and topChromeHeight 338 − 300 − 8 = 30.
            frameThickness = (dialog.ActualWidth - dialogContent.ActualWidth) / 2;
            topChromeHeight = dialog.ActualHeight - dialogContent.ActualHeight - frameThickness;

            // Screen position is the dialog origin plus the layout slot offset; with dialog.Left
            // 100, r.Left 12 and a margin of 6, Left becomes 118. Width and height copy the slot
            // size unchanged.
            transparentInputWindow.Left = dialog.Left + r.Left + dialog.folderOverlay.Margin.Left;
            transparentInputWindow.Top = dialog.Top + r.Top + topChromeHeight;
            transparentInputWindow.Width = r.Width;
            transparentInputWindow.Height = r.Height;
        }
        
        public Point TransformToScreen(Point point, Visual relativeTo)
        {
            // Expects relativeTo to be displayed in an HwndSource, and the point is first mapped
            // into root-visual coordinates.
            HwndSource ps = PresentationSource.FromVisual(relativeTo) as HwndSource;
            Visual rootVisual = ps.RootVisual;

            Point p1 = relativeTo.TransformToAncestor(rootVisual).Transform(point);
            
            // The root visual's own transform and offset are folded into one matrix, then
            // TransformToDevice turns device-independent units into pixels, for example ×1.5 at
            // 144 DPI.
            Matrix m = Matrix.Identity;

            Transform t = VisualTreeHelper.GetTransform(rootVisual);
            if (t != null)
            {
                m = Matrix.Multiply(m, t.Value);
            }

            Vector o = VisualTreeHelper.GetOffset(rootVisual);
            m.Translate(o.X, o.Y);
            
            Point p2 = m.Transform(p1);
            p2 = ps.CompositionTarget.TransformToDevice.Transform(p2);
            
            POINT screenPoint = new POINT();
            // Rounds half away from zero: 2.5 becomes 3 and -2.5 becomes -3.
            screenPoint.x = (0 < p2.X) ? (int)(p2.X + 0.5) : (int)(p2.X - 0.5);
            screenPoint.y = (0 < p2.Y) ? (int)(p2.Y + 0.5) : (int)(p2.Y - 0.5);

            Drawing.Point windowsFormWindowPoint = transparentInputWindow.FolderPickerShComboBox.PointToScreen(new Drawing.Point(screenPoint.x, screenPoint.y));

            // ClientToScreen overwrites screenPoint with the screen position of that client point.
            ClientToScreen(ps.Handle, screenPoint);

            // The returned point is in screen pixels, not device-independent units.
            return new Point(screenPoint.x, screenPoint.y);
        }
    }
}
