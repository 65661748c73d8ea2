/*
 * Declares an interface with no members; implementers owe it nothing.
 */
namespace PrilaDex.Handel.Interfaces.Services.Reservations
{
    public interface IProductReservationService
    {
    }
}
