/*
 * Binds a KSeF settings view model to its view and, through IHmfSettings, offers to save editable
 * settings when the settings are being closed.
 */
using PrilaDex.Common.Interfaces;
using PrilaDex.Handel.ApplicationLayer.ViewModels;
using PrilaDex.Handel.Interfaces.HmfInterop;
using System.Windows.Controls;

namespace PrilaDex.Handel.ViewLayer.Views;

public partial class KsefAdditionalSettingsContractorDepartmentNameForThirdPartyControl : UserControl, IHmfSettings
{
    private readonly KsefAdditionalSettingsContractorDepartmentNameForThirdPartyViewModel _viewModel;
    private readonly IShowMessage _showMessage;

    public KsefAdditionalSettingsContractorDepartmentNameForThirdPartyControl(KsefAdditionalSettingsContractorDepartmentNameForThirdPartyViewModel viewModel, IShowMessage showMessage)
    {
        InitializeComponent();
        DataContext = viewModel;

        _viewModel = viewModel;
        _showMessage = showMessage;
    }

    /// <summary>
    /// Read-only settings, or any answer other than Yes, return true without saving. After Yes,
    /// SaveCommand runs, and the result is the view model's IsReadOnly value read at that moment.
    /// </summary>
    public bool OnCloseSettings()
    {
        if (!_viewModel.IsReadOnly && _showMessage.ShowQuestion("Czy zapisać ustawienia KSeF?", this) == MessageResult.Yes)
        {
            _viewModel.SaveCommand.Execute();
            return _viewModel.IsReadOnly;
        }
        return true;
    }
}
