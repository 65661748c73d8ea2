/*
 * Source of the PKOB value for Ksef items; 0 sends nothing.
 */
namespace PrilaDex.Handel.BusinessLayer.Enums
{
    public enum KsefAdditionalSettingsAdditionalFieldsOfItems_PKOBEnum : short
    {
        DontSend = 0,
        DocumentPositionOwnField = 1,
        ProductOwnField = 2
    }
}
