/*
 * Handles closing of the KSeF additional-information settings: it asks whether to save pending
 * edits and runs the view model's save command.
 */
using System.Windows;
using System.Windows.Controls;

using PrilaDex.Handel.Interfaces.HmfInterop;
using PrilaDex.Handel.ApplicationLayer.ViewModels;
using PrilaDex.Common.Interfaces;

namespace PrilaDex.Handel.ViewLayer.Views
{
    public partial class KsefAdditionalSettingsAdditionalInformationControl : UserControl, IHmfSettings
    {
        private readonly KsefAdditionalSettingsAdditionalInformationViewModel _viewModel;
        private readonly IShowMessage _showMessage;

        public KsefAdditionalSettingsAdditionalInformationControl(KsefAdditionalSettingsAdditionalInformationViewModel viewModel, IShowMessage showMessage)
        {
            this.InitializeComponent();
            // Setting the view model as DataContext lets the XAML bind to its properties.
            this.DataContext = viewModel;
            _viewModel = viewModel;
            _showMessage = showMessage;
        }

        public bool OnCloseSettings()
        {
            // The question is shown only when editing is allowed, so a read-only view returns true
            // at once.
            if (!_viewModel.IsReadOnly && _showMessage.ShowQuestion("Czy zapisać ustawienia KSeF?", this) == MessageResult.Yes)
            {
                _viewModel.SaveCommand.Execute();

                // The result depends on the view model after the save: editable but Yes-saved
                // gives false, and read-only after saving gives true.
                return _viewModel.IsReadOnly;
            }
            else
                return true;
        }
    }
}
