/*
 * Which address goes out as the delivery address; 0 sends none, the others are 1 and 2.
 */
namespace PrilaDex.Handel.BusinessLayer.Enums
{
    public enum KsefAdditionalSettingsDeliveryAddressEnum : short
    {
        DontSend = 0,

        IntermediateShippingAddress,

        OrderedDestinationTransportAddress

    }
}
