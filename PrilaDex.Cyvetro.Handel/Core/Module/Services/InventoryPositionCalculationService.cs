/*
 * Implements the memberless IInventoryPositionCalculationService with an empty class body.
 */
namespace PrilaDex.Cyvetro.Handel.Core.Module.Services
{
    public class InventoryPositionCalculationService : IInventoryPositionCalculationService
    {
    }
}
