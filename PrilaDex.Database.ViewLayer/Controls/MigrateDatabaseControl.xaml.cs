using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;
using PrilaDex.App.Interfaces;
using PrilaDex.Database.ApplicationLayer.ViewModels;

namespace PrilaDex.Database.ViewLayer.Controls
{
    /// <summary>
    /// Asks whether the opened database is migrated to the higher program version. Shown as a
    /// dialog; the answer of the view model (DialogResult) becomes the dialog's result, so closing
    /// the window without an answer gives null.
    /// </summary>
    public partial class MigrateDatabaseControl : UserControl, IHasControlParams
    {
        /// <summary>
        /// The same object as the DataContext.
        /// </summary>
        public MigrateDatabaseViewModel ViewModel { get; private set; }

        /// <summary>
        /// Title and size of the dialog; the caller sets them before showing it.
        /// </summary>
        public ControlParams ControlParams { get; private set; }

        public MigrateDatabaseControl(MigrateDatabaseViewModel viewModel)
        {
            InitializeComponent();
            ViewModel = viewModel;
            DataContext = viewModel;
            ControlParams = new ControlParams(null, Size.Empty);

            if (viewModel is INotifyPropertyChanged notifying)
            {
                notifying.PropertyChanged += ViewModel_PropertyChanged;
            }
        }

        private void ViewModel_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (e.PropertyName != nameof(MigrateDatabaseViewModel.DialogResult) || ViewModel.DialogResult == null)
                return;

            // The control is shown as a dialog (ShowDialog); its window takes the answer and closes.
            Window window = Window.GetWindow(this);
            if (window != null)
            {
                window.DialogResult = ViewModel.DialogResult;
            }
        }
    }
}
