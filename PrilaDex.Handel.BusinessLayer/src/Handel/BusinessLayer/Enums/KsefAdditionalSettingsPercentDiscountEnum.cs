/*
 * Yes/No switch for percent discounts; No is 0 and the default.
 */
namespace PrilaDex.Handel.BusinessLayer.Enums
{
    public enum KsefAdditionalSettingsPercentDiscountEnum : short
    {
        Yes = 1,
        No = 0
    }
}
