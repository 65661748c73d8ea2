/*
 * The class implements the purchase position interface with an empty body, keeping no state.
 */
using PrilaDex.Handel.Interfaces.Services.Products;

namespace PrilaDex.Handel.ApplicationLayer.Products.Services
{
    public class PurchasePositionProductIdService : IPurchasePositionProductIdService
    {
    }
}
