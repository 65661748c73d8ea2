/*
 * Declares the class as an IProductReservationService; it adds no members of its own.
 */
using PrilaDex.Handel.Interfaces.Services.Reservations;

namespace PrilaDex.Cyvetro.Handel.Reservations.Services
{
    public class ProductReservationService : IProductReservationService
    {
    }
}
