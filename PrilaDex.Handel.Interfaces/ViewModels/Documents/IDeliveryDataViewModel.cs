/*
 * Declares one void method, SetIncidentalReceiver, that takes an IContractorAddressDataDTO of
 * address data.
 */
using PrilaDex.Handel.Interfaces.DTO.Contractors;

namespace PrilaDex.Handel.Interfaces.ViewModels.Documents
{
    public interface IDeliveryDataViewModel
    {
        void SetIncidentalReceiver(IContractorAddressDataDTO contractorAddressData);
    }
}
