/*
 * Offers to save the KSeF document-description settings when they are closed, using the view
 * model's read-only flag and save command.
 */
using System.Windows;
using System.Windows.Controls;

using PrilaDex.Handel.Interfaces.HmfInterop;
using PrilaDex.Handel.ApplicationLayer.ViewModels;
using PrilaDex.Common.Interfaces;

namespace PrilaDex.Handel.ViewLayer.Views
{
    public partial class KsefAdditionalSettingsDocumentDescriptionControl : UserControl, IHmfSettings
    {
        private readonly KsefAdditionalSettingsDocumentDescriptionViewModel _viewModel;
        private readonly IShowMessage _showMessage;

        public KsefAdditionalSettingsDocumentDescriptionControl(KsefAdditionalSettingsDocumentDescriptionViewModel viewModel, IShowMessage showMessage)
        {
            this.InitializeComponent();
            // This view model is the binding source for the XAML controls.
            this.DataContext = viewModel;
            _viewModel = viewModel;
            _showMessage = showMessage;
        }

        public bool OnCloseSettings()
        {
            // The read-only check comes first, so no question is shown when the settings cannot be
            // edited.
            if (!_viewModel.IsReadOnly && _showMessage.ShowQuestion("Czy zapisać ustawienia KSeF?", this) == MessageResult.Yes)
            {
                _viewModel.SaveCommand.Execute();

                // For example, the user answers Yes and the save leaves IsReadOnly false: false is
                // returned; if the save set it true, true is returned.
                return _viewModel.IsReadOnly;
            }
            else
                return true;
        }
    }
}
