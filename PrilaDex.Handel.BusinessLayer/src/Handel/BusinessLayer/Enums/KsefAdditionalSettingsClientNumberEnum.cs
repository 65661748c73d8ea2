/*
 * Client number source for Ksef; Empty is 0, the others run 1 to 4.
 */
namespace PrilaDex.Handel.BusinessLayer.Enums
{
    public enum KsefAdditionalSettingsClientNumberEnum : short
    {
        Empty = 0,

        ContractorCode,

        ContractorId,

        SelectedField,

        FKIdentifier

    }
}
