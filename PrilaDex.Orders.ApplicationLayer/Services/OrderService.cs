/*
 * Empty order service; it implements IOrderService and adds no members.
 */
using PrilaDex.Handel.Core.Interfaces.Services.Orders;

namespace PrilaDex.Orders.ApplicationLayer.Services
{
    public class OrderService : IOrderService
    {
    }
}
