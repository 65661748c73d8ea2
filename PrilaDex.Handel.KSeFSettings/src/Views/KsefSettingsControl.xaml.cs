/*
 * Hosts the KSeF send-settings page. When the settings window closes, it offers to save if the
 * view model is still in edit mode.
 */
using PrilaDex.Common.Interfaces;
using PrilaDex.Handel.Interfaces.HmfInterop;
using PrilaDex.Handel.KSeFSettings.ViewModels;
using System.Windows.Controls;

namespace PrilaDex.Handel.KSeFSettings.Views
{
    /// <summary>
    /// Interaction logic for KsefSettingsControl.xaml
    /// </summary>
    public partial class KsefSettingsControl : UserControl, IHmfSettings
    {
        private readonly KsefSettingsViewModel viewModel;
        private readonly IShowMessage showMessage;

        public KsefSettingsControl(KsefSettingsViewModel viewModel, IShowMessage showMessage)
        {
            this.InitializeComponent();
            this.DataContext = viewModel;
            this.viewModel = viewModel;
            this.showMessage = showMessage;
        }

        /// <summary>
        /// Always returns true, so closing is never blocked. SaveCommand runs only when the screen
        /// is editable and the user answers Yes, and any other answer drops the edits.
        /// </summary>
        public bool OnCloseSettings()
        {
            if(!viewModel.IsReadOnly && showMessage.ShowQuestion("Czy zapisać ustawienia KSeF?", this) == MessageResult.Yes)
                viewModel.SaveCommand.Execute();
            return true;
        }
    }
}
