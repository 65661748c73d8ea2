/*
 * Repository class for inventory state elements, declaring no members or state.
 */
using PrilaDex.Handel.Interfaces.Metadata.Repositories;

namespace PrilaDex.Handel.Dal.Metadata.Repositories.Inventory
{
    public class InventoryStateElementRepository : IInventoryStateElementRepository
    {
    }
}
