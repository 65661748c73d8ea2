namespace PrilaDex.HandelBusinessLayer.Entities.Reservations
{
    /// <summary>
    /// Signature of a reservation owner (IReservationOwner.GetSignature).
    /// </summary>
    public class Signature
    {
    }
}
