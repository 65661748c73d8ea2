/*
 * The full interface name selects the metadata IInventoryStateRepository; the class declares
 * nothing.
 */
namespace PrilaDex.Handel.Dal.Metadata.Repositories.Inventory
{
    public class InventoryStateRepository : PrilaDex.Handel.Interfaces.Metadata.Repositories.IInventoryStateRepository
    {
    }
}
