/*
 * Repository class for inventory positions, declaring no members or state.
 */
using PrilaDex.Handel.Interfaces.Repositories.Inventories;

namespace PrilaDex.Handel.Dal.Metadata.Repositories.Inventory
{
    public class InventoryPositionsRepository : IInventoryPositionsRepository
    {
    }
}
