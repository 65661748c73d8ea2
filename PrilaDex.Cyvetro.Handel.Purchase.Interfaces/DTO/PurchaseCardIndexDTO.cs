/*
 * Declares PurchaseCardIndexDTO, a class with no members, so an instance carries no data.
 */
namespace PrilaDex.Cyvetro.Handel.Purchase.Interfaces.DTO
{
    public class PurchaseCardIndexDTO
    {
    }
}
