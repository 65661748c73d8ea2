using PrilaDex.Handel.BusinessLayer.Interfaces;

namespace PrilaDex.Handel.BusinessLayer.Services
{
    public class PriceNegotiationAvailabilityProvider : IPriceNegotiationAvailabilityProvider
    {
    }
}
