/*
 * Declares ProductCardIndexDTO, a class with no members, so an instance carries no data.
 */
namespace PrilaDex.Cyvetro.Handel.Products.Interfaces.DTO
{
    public class ProductCardIndexDTO
    {
    }
}
