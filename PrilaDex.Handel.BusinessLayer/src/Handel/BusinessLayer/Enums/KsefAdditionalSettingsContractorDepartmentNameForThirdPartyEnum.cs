/*
 * Chooses department or contractor name for a third party; DepartmentName is 0.
 */
namespace PrilaDex.Handel.BusinessLayer.Enums
{
    public enum KsefAdditionalSettingsContractorDepartmentNameForThirdPartyEnum : short
    {
        DepartmentName,
        ContractorName
    }
}
