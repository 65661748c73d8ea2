/*
 * Settings page bound to an injected view model that, when the settings host closes it, asks
 * whether to save pending edits.
 */
using System.Windows.Controls;
using PrilaDex.Common.Interfaces;
using PrilaDex.Handel.ApplicationLayer.ViewModels;
using PrilaDex.Handel.Interfaces.HmfInterop;

namespace PrilaDex.Handel.ViewLayer.Views {
    public partial class KsefAdditionalSettingsRelatedDocumentsControl : UserControl, IHmfSettings {

        #region Fields

        private readonly KsefAdditionalSettingsRelatedDocumentsViewModel _viewModel;
        private readonly IShowMessage _showMessage;

        #endregion Fields

        public KsefAdditionalSettingsRelatedDocumentsControl(KsefAdditionalSettingsRelatedDocumentsViewModel viewModel, IShowMessage showMessage) {
            InitializeComponent();
            DataContext = viewModel;
            _viewModel = viewModel;
            _showMessage = showMessage;
        }

        /// <summary>
        /// Returns true without asking when the view model is read-only, and true when the answer
        /// is not Yes. After Yes the save command runs and IsReadOnly is returned, so an editable
        /// model after saving yields false.
        /// </summary>
        public bool OnCloseSettings() {
            if (!_viewModel.IsReadOnly) {
                var result = _showMessage.ShowQuestion("Czy zapisać ustawienia KSeF?", this);
                if (result == MessageResult.Yes) {
                    _viewModel.SaveCommand.Execute();
                    return _viewModel.IsReadOnly;
                }
            }
            return true;
        }
    }
}
