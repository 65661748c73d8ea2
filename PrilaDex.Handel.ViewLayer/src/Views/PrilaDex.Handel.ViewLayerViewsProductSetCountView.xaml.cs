/*
 * Dialog content for entering a product set count, bound to the injected view model; Save and
 * Cancel close the hosting window with a dialog result of true or false.
 */
using PrilaDex.Handel.ApplicationLayer.ViewModels;
using System.Windows;
using System.Windows.Controls;

namespace PrilaDex.Handel.ViewLayer.Views
{
    public partial class ProductSetCountView : UserControl
    {
        private ProductSetCountViewModel viewModel;
        public ProductSetCountView(ProductSetCountViewModel viewModel)
        {
            InitializeComponent();
            this.viewModel = viewModel;
            this.DataContext = viewModel;
            this.Loaded += OnLoaded;
        }

        /// <summary>
        /// Assumes the control already sits inside a window: it sizes that window to its content,
        /// disables resizing and resets the count to 1 on every load.
        /// </summary>
        private void OnLoaded(object sender, RoutedEventArgs e)
        {
            Window.GetWindow(this).SizeToContent = SizeToContent.WidthAndHeight;
            Window.GetWindow(this).ResizeMode = ResizeMode.NoResize;
            viewModel.ProductSetCount = 1;
        }

        private void CloseWindow(bool result)
        {
            Window.GetWindow(this).DialogResult = result;
        }

        private void SaveButton_OnClick(object sender, RoutedEventArgs e)
        {
            CloseWindow(true);
        }

        private void CancelButton_OnClick(object sender, RoutedEventArgs e)
        {
            CloseWindow(false);
        }
    }
}
