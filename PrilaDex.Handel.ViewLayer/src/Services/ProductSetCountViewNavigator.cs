/*
 * Shows the product-set count dialog on the WPF UI thread and toggles a shared loading overlay
 * while a set is being split into its components. When called from a background thread, the view
 * is built and shown through Dispatcher.Invoke, so the caller blocks until the dialog closes and
 * reads the result captured by the closure.
 */
using PrilaDex.App.Interfaces;
using PrilaDex.App.Interfaces.Enums;
using PrilaDex.Common.Controls;
using PrilaDex.Handel.ApplicationLayer.Interfaces;
using PrilaDex.Handel.ApplicationLayer.ViewModels;
using PrilaDex.Handel.ViewLayer.Views;
using System.Windows;
using System.Windows.Threading;

namespace PrilaDex.Handel.ViewLayer.Services
{
    public class ProductSetCountViewNavigator : IProductSetCountViewNavigator
    {
        private readonly IShellNavigator shellNavigator;

        public ProductSetCountViewNavigator(IShellNavigator shellNavigator)
        {
            this.shellNavigator = shellNavigator;
        }

        public bool? ShowProductSetCountDialog(ProductSetCountViewModel viewModel)
        {
            bool? result = false;

            // WPF controls belong to the thread that created them, so the view must be constructed
            // on the dispatcher thread and not on the calling thread.
            if (!Application.Current.Dispatcher.CheckAccess())
            {
                // Invoke is synchronous, and Send is the highest dispatcher priority, so this work
                // runs ahead of other queued dispatcher work.
                Application.Current.Dispatcher.Invoke(() =>
                {
                    var setCountView = new ProductSetCountView(viewModel);
                    result = shellNavigator.ShowDialog(setCountView, "Zestaw towarów", WindowLayoutType.ContentSmallPage);
                }, DispatcherPriority.Send);
            }
            else
            {
                var setCountView = new ProductSetCountView(viewModel);
                result = shellNavigator.ShowDialog(setCountView, "Zestaw towarów", WindowLayoutType.ContentSmallPage);
            }

            return result;
        }

        public void ToggleLoadingMessage(bool show)
        {
            if (show)
            {
                // The string passed here is the message shown in the loading window.
                CommonHostControl.ShowLoadingWindowCommand.Execute("Trwa rozbijanie zestawu na składowe", null);
            }
            else
            {
                CommonHostControl.HideLoadingWindowCommand.Execute("", null);
            }
        }
    }
}
