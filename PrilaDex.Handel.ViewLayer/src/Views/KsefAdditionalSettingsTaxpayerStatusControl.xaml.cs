/*
 * Handles closing of the KSeF taxpayer-status settings: an editable view model triggers a save
 * question, and the view model's command does the saving.
 */
using System.Windows;
using System.Windows.Controls;

using PrilaDex.Handel.Interfaces.HmfInterop;
using PrilaDex.Handel.ApplicationLayer.ViewModels;
using PrilaDex.Common.Interfaces;

namespace PrilaDex.Handel.ViewLayer.Views
{
    public partial class KsefAdditionalSettingsTaxpayerStatusControl : UserControl, IHmfSettings
    {
        private readonly KsefAdditionalSettingsTaxpayerStatusViewModel _viewModel;
        private readonly IShowMessage _showMessage;

        public KsefAdditionalSettingsTaxpayerStatusControl(KsefAdditionalSettingsTaxpayerStatusViewModel viewModel, IShowMessage showMessage)
        {
            this.InitializeComponent();
            // The XAML controls bind to this view model.
            this.DataContext = viewModel;
            _viewModel = viewModel;
            _showMessage = showMessage;
        }

        public bool OnCloseSettings()
        {
            // The question is skipped for a read-only view model, and any answer but Yes returns
            // true with nothing saved.
            if (!_viewModel.IsReadOnly && _showMessage.ShowQuestion("Czy zapisać ustawienia KSeF?", this) == MessageResult.Yes)
            {
                _viewModel.SaveCommand.Execute();

                // A Yes answer returns the read-only flag as it is after saving: true if the save
                // set it, false otherwise.
                return _viewModel.IsReadOnly;
            }
            else
                return true;
        }
    }
}
