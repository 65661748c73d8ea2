/*
 * An empty class implementing the inventory position interface; it keeps no fields.
 */
using PrilaDex.Handel.Interfaces.Services.InventoryDocuments;

namespace PrilaDex.Handel.ApplicationLayer.Products.Services
{
    public class InventoryPositionProductIdService : IInventoryPositionProductIdService
    {
    }
}
