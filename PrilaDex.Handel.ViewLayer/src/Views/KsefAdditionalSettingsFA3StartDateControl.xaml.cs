/*
 * Asks whether to save the KSeF FA3 start-date setting when the settings window closes, and runs
 * the bound view model's save command.
 */
using System.Windows;
using System.Windows.Controls;

using PrilaDex.Handel.Interfaces.HmfInterop;
using PrilaDex.Handel.ApplicationLayer.ViewModels;
using PrilaDex.Common.Interfaces;

namespace PrilaDex.Handel.ViewLayer.Views
{
    public partial class KsefAdditionalSettingsFA3StartDateControl : UserControl, IHmfSettings
    {
        private readonly KsefAdditionalSettingsFA3StartDateViewModel _viewModel;
        private readonly IShowMessage _showMessage;

        public KsefAdditionalSettingsFA3StartDateControl(KsefAdditionalSettingsFA3StartDateViewModel viewModel, IShowMessage showMessage)
        {
            this.InitializeComponent();
            // The view model is the binding source for the XAML.
            this.DataContext = viewModel;
            _viewModel = viewModel;
            _showMessage = showMessage;
        }

        public bool OnCloseSettings()
        {
            // A read-only view model bypasses the question; only a Yes answer leads to saving, and
            // every other path returns true.
            if (!_viewModel.IsReadOnly && _showMessage.ShowQuestion("Czy zapisać ustawienia KSeF?", this) == MessageResult.Yes)
            {
                _viewModel.SaveCommand.Execute();

                // The returned value is IsReadOnly as it stands after the save, so a save that
                // leaves it editable yields false.
                return _viewModel.IsReadOnly;
            }
            else
                return true;
        }
    }
}
