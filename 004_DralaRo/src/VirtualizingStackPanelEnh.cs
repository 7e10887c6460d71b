/*
 * Stack panel that disposes each data item implementing IDisposable when its virtualized container
 * is cleaned up, after the base handling has run.
 */
using System;
using System.Windows.Controls;
using System.Windows;
using System.Windows.Threading;

namespace DralaRo
{
    #region Controls
    public class VirtualizingStackPanelEnh : VirtualizingStackPanel
    {
        public VirtualizingStackPanelEnh()
        {
        }

        protected override void OnCleanUpVirtualizedItem(CleanUpVirtualizedItemEventArgs e)
        {
            IDisposable disposable = e.Value as IDisposable;
            base.OnCleanUpVirtualizedItem(e);

            if (disposable != null)
                disposable.Dispose();
        }

    }
    #endregion
}
