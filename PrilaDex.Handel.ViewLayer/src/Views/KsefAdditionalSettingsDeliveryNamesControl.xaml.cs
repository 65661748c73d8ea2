/*
 * Prompts to save the KSeF delivery-name settings when the settings window closes, and delegates
 * the saving to the view model's command.
 */
using System.Windows;
using System.Windows.Controls;

using PrilaDex.Handel.Interfaces.HmfInterop;
using PrilaDex.Handel.ApplicationLayer.ViewModels;
using PrilaDex.Common.Interfaces;

namespace PrilaDex.Handel.ViewLayer.Views
{
    public partial class KsefAdditionalSettingsDeliveryNamesControl : UserControl, IHmfSettings
    {
        private readonly KsefAdditionalSettingsDeliveryNamesViewModel _viewModel;
        private readonly IShowMessage _showMessage;

        public KsefAdditionalSettingsDeliveryNamesControl(KsefAdditionalSettingsDeliveryNamesViewModel viewModel, IShowMessage showMessage)
        {
            this.InitializeComponent();
            // The XAML bindings read from and write to this view model.
            this.DataContext = viewModel;
            _viewModel = viewModel;
            _showMessage = showMessage;
        }

        public bool OnCloseSettings()
        {
            // If the view model is read-only, or the user does not answer Yes, nothing is saved
            // and true is returned.
            if (!_viewModel.IsReadOnly && _showMessage.ShowQuestion("Czy zapisać ustawienia KSeF?", this) == MessageResult.Yes)
            {
                _viewModel.SaveCommand.Execute();

                // The save outcome is reported through IsReadOnly, read again after the command
                // runs rather than taken from the command.
                return _viewModel.IsReadOnly;
            }
            else
                return true;
        }
    }
}
