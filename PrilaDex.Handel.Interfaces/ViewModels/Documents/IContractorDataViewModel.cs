/*
 * Declares one void method, SetIncidentalContractor, that takes the contractor's address data as
 * an IContractorAddressDataDTO.
 */
using PrilaDex.Handel.Interfaces.DTO.Contractors;

namespace PrilaDex.Handel.Interfaces.ViewModels.Documents
{
    public interface IContractorDataViewModel
    {
        void SetIncidentalContractor(IContractorAddressDataDTO contractorAddressData);
    }
}
