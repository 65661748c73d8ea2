/*
 * Layout of delivery names: none (0), separate rows (1) or one row (2).
 */
namespace PrilaDex.Handel.BusinessLayer.Enums
{
    public enum KsefAdditionalSettingsDeliveryNamesEnum : short
    {
        None = 0,

        PutInSepareteRows, //=1

        PutInOneRow//=2
    }
}
