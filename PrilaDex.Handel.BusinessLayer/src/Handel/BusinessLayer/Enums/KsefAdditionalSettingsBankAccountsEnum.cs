/*
 * Whether Ksef bank accounts come from the registry (0) or document fields (1).
 */
namespace PrilaDex.Handel.BusinessLayer.Enums
{
    public enum KsefAdditionalSettingsBankAccountsEnum : short
    {
        SendFromRegistry = 0,

        SendFromDocumentFields//=1
    }
}
