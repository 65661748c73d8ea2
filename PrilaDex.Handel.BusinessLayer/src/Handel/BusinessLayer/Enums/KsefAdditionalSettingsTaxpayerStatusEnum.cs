/*
 * Taxpayer status for Ksef: None is 0, the special states run 1 to 4.
 */
namespace PrilaDex.Handel.BusinessLayer.Enums
{
    public enum KsefAdditionalSettingsTaxpayerStatusEnum : short
    {
        None = 0,
        InLiquidation,
        InRestructurization,
        InBankruptcy,
        InInheritance
    }
}
