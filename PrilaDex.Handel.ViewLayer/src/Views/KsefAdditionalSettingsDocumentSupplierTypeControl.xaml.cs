/*
 * Handles closing of the KSeF supplier-type settings: when editing is allowed, the user is asked
 * once whether to save, and the view model saves.
 */
using System.Windows;
using System.Windows.Controls;

using PrilaDex.Handel.Interfaces.HmfInterop;
using PrilaDex.Handel.ApplicationLayer.ViewModels;
using PrilaDex.Common.Interfaces;

namespace PrilaDex.Handel.ViewLayer.Views
{
    public partial class KsefAdditionalSettingsDocumentSupplierTypeControl : UserControl, IHmfSettings
    {
        private readonly KsefAdditionalSettingsDocumentSupplierTypeViewModel _viewModel;
        private readonly IShowMessage _showMessage;

        public KsefAdditionalSettingsDocumentSupplierTypeControl(KsefAdditionalSettingsDocumentSupplierTypeViewModel viewModel, IShowMessage showMessage)
        {
            this.InitializeComponent();
            // The XAML binds to this view model.
            this.DataContext = viewModel;
            _viewModel = viewModel;
            _showMessage = showMessage;
        }

        public bool OnCloseSettings()
        {
            // The prompt appears only for an editable view model; declining it or being read-only
            // returns true with no save.
            if (!_viewModel.IsReadOnly && _showMessage.ShowQuestion("Czy zapisać ustawienia KSeF?", this) == MessageResult.Yes)
            {
                _viewModel.SaveCommand.Execute();

                // The value reflects the view model's state after saving: it is true only if
                // saving made it read-only.
                return _viewModel.IsReadOnly;
            }
            else
                return true;
        }
    }
}
