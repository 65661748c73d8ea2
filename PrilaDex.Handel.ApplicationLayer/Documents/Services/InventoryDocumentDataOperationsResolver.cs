/*
 * Declares InventoryDocumentDataOperationsResolver, implementing
 * IInventoryDocumentDataOperationsResolver from the inventory repositories, without members.
 */
using PrilaDex.Handel.Interfaces.Repositories.Inventories;

namespace PrilaDex.Handel.ApplicationLayer.Documents.Services
{
    public class InventoryDocumentDataOperationsResolver : IInventoryDocumentDataOperationsResolver
    {
    }
}
