/*
 * Implements IInventoryPositionsBusinessService with a class body that declares no members.
 */
using PrilaDex.Handel.Interfaces.Services.InventoryDocuments;

namespace PrilaDex.Cyvetro.Handel.Core.Module.Services
{
    public class InventoryPositionsBusinessService : IInventoryPositionsBusinessService
    {
    }
}
