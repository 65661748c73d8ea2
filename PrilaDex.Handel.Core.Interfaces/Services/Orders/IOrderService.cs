/*
 * Declares IOrderService with no members, so any class can implement it.
 */
namespace PrilaDex.Handel.Core.Interfaces.Services.Orders
{
    public interface IOrderService
    {
    }
}
