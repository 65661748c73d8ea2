/*
 * Declares IProductImagesRepository with no members, so any class can implement it.
 */
namespace PrilaDex.Handel.Core.Interfaces.Repositories.Products
{
    public interface IProductImagesRepository
    {
    }
}
