/*
 * Repository class for inventories, declaring no members and holding no state.
 */
using PrilaDex.Handel.Core.Interfaces.Repositories.Inventories;

namespace PrilaDex.Handel.Dal.Repositories
{
    public class InventoryRepository : IInventoryRepository
    {
    }
}
