/*
 * Hosts an IHmfSettings form bound to FileHubSettingsViewModel, which is also its DataContext, and
 * asks on close whether to save editable settings.
 */
using System.Windows.Controls;
using DevExpress.Xpf.Editors;
using PrilaDex.Common.Interfaces;
using PrilaDex.Handel.ApplicationLayer.ViewModels;
using PrilaDex.Handel.Interfaces.HmfInterop;

namespace PrilaDex.Handel.ViewLayer.Views
{
    public partial class FileHubSettingsControl : UserControl, IHmfSettings
    {
        private readonly FileHubSettingsViewModel _viewModel;
        private readonly IShowMessage _showMessage;

        public FileHubSettingsControl(FileHubSettingsViewModel viewModel, IShowMessage showMessage)
        {
            InitializeComponent();
            DataContext = viewModel;
            _viewModel = viewModel;
            _showMessage = showMessage;
        }

        /// <summary>
        /// Returns true on every path, saved or not; a read-only view model skips the question
        /// entirely.
        /// </summary>
        public bool OnCloseSettings()
        {
            if (!_viewModel.IsReadOnly && _showMessage.ShowQuestion("Czy zapisać ustawienia udostępniania?", this) == MessageResult.Yes)
            {
                _viewModel.SaveCommand.Execute();
            }

            return true;
        }

        private void TextEdit_EditValueChanged(object sender, EditValueChangedEventArgs e)
        {
            // Blank or whitespace-only text is replaced with "120", so the field never stays
            // empty; the handler runs again on that change but finds non-blank text.
            if (sender is TextEdit textEdit && string.IsNullOrWhiteSpace(textEdit.Text))
            {
                textEdit.Text = "120";
            }
        }
    }
}
