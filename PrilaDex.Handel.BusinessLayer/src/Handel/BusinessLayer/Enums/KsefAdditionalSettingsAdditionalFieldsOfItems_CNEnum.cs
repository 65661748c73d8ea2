/*
 * Chooses where the CN value of Ksef invoice items comes from; 0 omits it.
 */
namespace PrilaDex.Handel.BusinessLayer.Enums
{
    public enum KsefAdditionalSettingsAdditionalFieldsOfItems_CNEnum : short
    {
        DontSend = 0,
        DocumentPositionCN = 1,
        DocumentPositionOwnField = 2,
        ProductOwnField = 3
    }
}
