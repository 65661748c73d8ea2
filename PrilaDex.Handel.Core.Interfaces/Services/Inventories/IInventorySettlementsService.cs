/*
 * Declares IInventorySettlementsService with no members, so any class can implement it.
 */
namespace PrilaDex.Handel.Core.Interfaces.Services.Inventories
{
    public interface IInventorySettlementsService
    {
    }
}
