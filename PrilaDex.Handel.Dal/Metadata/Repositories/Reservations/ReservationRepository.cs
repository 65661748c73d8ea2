/*
 * Repository class for reservations, declaring no members and holding no state.
 */
using PrilaDex.Handel.Interfaces.Metadata.Repositories;

namespace PrilaDex.Handel.Dal.Metadata.Repositories.Reservations
{
    public class ReservationRepository : IReservationRepository
    {
    }
}
