/*
 * Hosts an IHmfSettings form bound to KsefAdditionalSettingsBankAccountViewModel; when settings
 * close, an editable model prompts the user and may save, and the result reflects the outcome.
 */
using System.Windows;
using System.Windows.Controls;
using PrilaDex.Common.Interfaces;
using PrilaDex.Handel.ApplicationLayer.ViewModels;
using PrilaDex.Handel.Interfaces.HmfInterop;

namespace PrilaDex.Handel.ViewLayer.Views
{
    public partial class KsefAdditionalSettingsBankAccountControl : UserControl, IHmfSettings
    {
        private readonly KsefAdditionalSettingsBankAccountViewModel _viewModel;
        private readonly IShowMessage _showMessage;

        public KsefAdditionalSettingsBankAccountControl(KsefAdditionalSettingsBankAccountViewModel viewModel, IShowMessage showMessage)
        {
            InitializeComponent();
            DataContext = viewModel;
            _viewModel = viewModel;
            _showMessage = showMessage;
        }

        public bool OnCloseSettings()
        {
            if (!_viewModel.IsReadOnly && _showMessage.ShowQuestion("Czy zapisać ustawienia KSeF?", this) == MessageResult.Yes)
            {
                _viewModel.SaveCommand.Execute();
                // After saving, the result is IsReadOnly as SaveCommand left it, so true only if
                // the model became read-only; declining or an already read-only model returns
                // true.
                return _viewModel.IsReadOnly;
            }

            return true;
        }
    }
}
