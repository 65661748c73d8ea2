/*
 * Declares IInventoryPositionUpdateService with no members; InventoryPositionUpdateService
 * implements it.
 */
namespace PrilaDex.Cyvetro.Handel.Core.Module.Services
{
    public interface IInventoryPositionUpdateService
    {
    }
}
