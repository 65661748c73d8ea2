/*
 * Repository class for inventory documents, declaring no members or state.
 */
using PrilaDex.Handel.Interfaces.Repositories.Inventories;

namespace PrilaDex.Handel.Dal.Repositories
{
    public class InventoryDocumentsRepository : IInventoryDocumentsRepository
    {
    }
}
