/*
 * Declares an interface with no members; any class can implement it.
 */
namespace PrilaDex.Handel.Interfaces.Repositories.Orders
{
    public interface IForeignOrderRepository
    {
    }
}
