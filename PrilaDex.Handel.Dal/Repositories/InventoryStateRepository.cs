/*
 * The full interface name selects the Core IInventoryStateRepository; the class declares nothing.
 */
namespace PrilaDex.Handel.Dal.Repositories
{
    public class InventoryStateRepository : PrilaDex.Handel.Core.Interfaces.Repositories.Inventories.IInventoryStateRepository
    {
    }
}
