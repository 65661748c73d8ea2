/*
 * Implemented by anything that can own a reservation and give back its Signature.
 */
namespace PrilaDex.HandelBusinessLayer.Entities.Reservations
{
    public interface IReservationOwner
    {
        Signature GetSignature();
    }
}
