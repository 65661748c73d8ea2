/*
 * Offers to save the KSeF receiver settings when they close, asking only if the bound view model
 * allows editing.
 */
using System.Windows;
using System.Windows.Controls;

using PrilaDex.Handel.Interfaces.HmfInterop;
using PrilaDex.Handel.ApplicationLayer.ViewModels;
using PrilaDex.Common.Interfaces;

namespace PrilaDex.Handel.ViewLayer.Views
{
    public partial class KsefAdditionalSettingsReceiverControl : UserControl, IHmfSettings
    {
        private readonly KsefAdditionalSettingsReceiverViewModel _viewModel;
        private readonly IShowMessage _showMessage;

        public KsefAdditionalSettingsReceiverControl(KsefAdditionalSettingsReceiverViewModel viewModel, IShowMessage showMessage)
        {
            this.InitializeComponent();
            // The XAML bindings use this view model.
            this.DataContext = viewModel;
            _viewModel = viewModel;
            _showMessage = showMessage;
        }

        public bool OnCloseSettings()
        {
            // When the view model is read-only, or the answer is not Yes, the method returns true
            // without running the save.
            if (!_viewModel.IsReadOnly && _showMessage.ShowQuestion("Czy zapisać ustawienia KSeF?", this) == MessageResult.Yes)
            {
                _viewModel.SaveCommand.Execute();

                // The method reads IsReadOnly again after the save, so the result is false
                // whenever the view model is still editable.
                return _viewModel.IsReadOnly;
            }
            else
                return true;
        }
    }
}
