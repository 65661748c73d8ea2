namespace PrilaDex.HandelBusinessLayer.Entities
{
    /// <summary>
    /// Kontrahent (read by IContractorsNavigator, checked by IPriceNegotiationAvailabilityProvider).
    /// </summary>
    public class Contractor
    {
    }
}
