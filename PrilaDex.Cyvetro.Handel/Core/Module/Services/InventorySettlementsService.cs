/*
 * Implements IInventorySettlementsService with a class body that declares no members.
 */
using PrilaDex.Handel.Core.Interfaces.Services.Inventories;

namespace PrilaDex.Cyvetro.Handel.Core.Module.Services
{
    public class InventorySettlementsService : IInventorySettlementsService
    {
    }
}
