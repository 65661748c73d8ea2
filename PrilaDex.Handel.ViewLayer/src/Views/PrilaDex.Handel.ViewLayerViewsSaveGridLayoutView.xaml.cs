/*
 * Dialog content for naming a grid layout; LayoutDropDown resolves it, passes CloseWindow to its
 * view model as the close callback and shows it.
 */
using System.Windows;
using System.Windows.Controls;
using DevExpress.Xpf.Editors;
using PrilaDex.Handel.ApplicationLayer.ViewModels;

namespace PrilaDex.Handel.ViewLayer.Views
{
    public partial class SaveGridLayoutView : UserControl
    {
        private SaveGridLayoutViewModel vm;
        public SaveGridLayoutView(SaveGridLayoutViewModel vm)
        {
            InitializeComponent();
            this.vm = vm;
            this.DataContext = vm;
            this.Loaded += OnLoaded;
        }

        /// <summary>
        /// On load the name box gets focus and the hosting window is fixed at 310 by 180 and made
        /// non-resizable.
        /// </summary>
        private void OnLoaded(object sender, RoutedEventArgs e)
        {
            Window parent = Window.GetWindow(this);
            layoutName.Focus();
            parent.Height = 180;
            parent.Width = 310;
            parent.ResizeMode = ResizeMode.NoResize;
        }

        private void CancelButton_Click(object sender, RoutedEventArgs e)
        {
            CloseWindow(false);
        }

        /// <summary>
        /// Public so the dialog's view model can close the window through the callback it is given.
        /// </summary>
        public void CloseWindow(bool result)
        {
            Window.GetWindow(this).DialogResult = result;
        }
    }
}
