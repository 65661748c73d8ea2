/*
 * Implements the memberless IKindInventoryRepository, so the empty class body satisfies it.
 */
namespace PrilaDex.Handel.Dal
{
    public class KindInventoryRepository : IKindInventoryRepository
    {
    }
}
