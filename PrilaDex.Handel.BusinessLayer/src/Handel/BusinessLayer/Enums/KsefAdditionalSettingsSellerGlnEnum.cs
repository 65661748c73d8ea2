/*
 * Has a single member, Default, valued 0.
 */
namespace PrilaDex.Handel.BusinessLayer.Enums
{
    public enum KsefAdditionalSettingsSellerGlnEnum : short
    {
        Default = 0
    }
}
