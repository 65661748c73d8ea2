/*
 * Asks whether to keep edits to the KSeF own-invoicing footer settings when the settings window
 * closes, saving through the bound view model.
 */
using System.Windows;
using System.Windows.Controls;

using PrilaDex.Handel.Interfaces.HmfInterop;
using PrilaDex.Handel.ApplicationLayer.ViewModels;
using PrilaDex.Common.Interfaces;

namespace PrilaDex.Handel.ViewLayer.Views
{
    public partial class KsefAdditionalSettingsDocumentOwnInvoicingFooterControl : UserControl, IHmfSettings
    {
        private readonly KsefAdditionalSettingsDocumentOwnInvoicingFooterViewModel _viewModel;
        private readonly IShowMessage _showMessage;

        public KsefAdditionalSettingsDocumentOwnInvoicingFooterControl(KsefAdditionalSettingsDocumentOwnInvoicingFooterViewModel viewModel, IShowMessage showMessage)
        {
            this.InitializeComponent();
            // Bindings in the XAML resolve against the view model assigned here.
            this.DataContext = viewModel;
            _viewModel = viewModel;
            _showMessage = showMessage;
        }

        public bool OnCloseSettings()
        {
            // Both the read-only case and any non-Yes answer skip saving and return true; this
            // control is passed as the owner of the question.
            if (!_viewModel.IsReadOnly && _showMessage.ShowQuestion("Czy zapisać ustawienia KSeF?", this) == MessageResult.Yes)
            {
                _viewModel.SaveCommand.Execute();

                // After the save command, the read-only flag is read again and returned, so the
                // caller sees false while the view model is still editable.
                return _viewModel.IsReadOnly;
            }
            else
                return true;
        }
    }
}
