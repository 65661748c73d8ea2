/*
 * Repository class for foreign orders, declaring no members and holding no state.
 */
using PrilaDex.Handel.Interfaces.Repositories.Orders;

namespace PrilaDex.Handel.Dal.Repositories
{
    public class ForeignOrderRepository : IForeignOrderRepository
    {
    }
}
