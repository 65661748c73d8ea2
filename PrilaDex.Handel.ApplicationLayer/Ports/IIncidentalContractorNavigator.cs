using PrilaDex.Handel.Interfaces.DTO.Contractors;
using PrilaDex.Handel.Interfaces.ViewModels.Documents;

namespace PrilaDex.Handel.ApplicationLayer.Ports
{
    /// <summary>
    /// Opens the incidental contractor dialog for a document's customer or receiver; the data
    /// reaches the view model only when the user confirms.
    /// </summary>
    public interface IIncidentalContractorNavigator
    {
        void ShowDialog(bool isReadOnly, IContractorAddressDataDTO contractorAddressDataDTO, IContractorDataViewModel viewModel);

        void ShowDialogForIncidentalReceiver(bool isReadOnly, IContractorAddressDataDTO contractorAddressData, IDeliveryDataViewModel viewModel);
    }
}
