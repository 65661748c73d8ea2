/*
 * An interface with no members; implementers owe it nothing at all.
 */
namespace PrilaDex.Handel.Interfaces.Services.Products
{
    public interface IPurchasePositionProductIdService
    {
    }
}
