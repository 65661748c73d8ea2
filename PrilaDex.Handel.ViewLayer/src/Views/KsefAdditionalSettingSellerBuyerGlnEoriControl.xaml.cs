/*
 * Decides, when the settings window closes, whether this group of KSeF settings is saved, asking
 * the user once through the bound view model.
 */
using System.Windows;
using System.Windows.Controls;

using PrilaDex.Handel.Interfaces.HmfInterop;
using PrilaDex.Handel.ApplicationLayer.ViewModels;
using PrilaDex.Common.Interfaces;

namespace PrilaDex.Handel.ViewLayer.Views
{
    public partial class KsefAdditionalSettingSellerBuyerGlnEoriControl : UserControl, IHmfSettings
    {
        private readonly KsefAdditionalSettingsSellerBuyerGlnEoriViewModel _viewModel;
        private readonly IShowMessage _showMessage;

        public KsefAdditionalSettingSellerBuyerGlnEoriControl(KsefAdditionalSettingsSellerBuyerGlnEoriViewModel viewModel, IShowMessage showMessage)
        {
            this.InitializeComponent();
            // The XAML bindings resolve against this view model.
            this.DataContext = viewModel;
            _viewModel = viewModel;
            _showMessage = showMessage;
        }

        public bool OnCloseSettings()
        {
            // A read-only view model skips the prompt, and any answer other than Yes returns true
            // without saving.
            if (!_viewModel.IsReadOnly && _showMessage.ShowQuestion("Czy zapisać ustawienia KSeF?", this) == MessageResult.Yes)
            {
                _viewModel.SaveCommand.Execute();

                // If the save leaves IsReadOnly false, the method returns false; it returns true
                // only when the save switched the view model to read-only.
                return _viewModel.IsReadOnly;
            }
            else
                return true;
        }
    }
}
