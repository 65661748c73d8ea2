/*
 * Declares IReservationsRepository with no members, so any class can implement it.
 */
namespace PrilaDex.Handel.Core.Interfaces.Repositories.Inventories
{
    public interface IReservationsRepository
    {
    }
}
