/*
 * Implements the memberless IInventorySettlementsRepository, so the empty class body satisfies it.
 */
namespace PrilaDex.Handel.Dal
{
    public class InventorySettlementsRepository : IInventorySettlementsRepository
    {
    }
}
