/*
 * Product images class for both the navigator and the repository interfaces, declaring no members.
 */
using PrilaDex.Handel.Core.Interfaces.Repositories.Products;

namespace PrilaDex.Handel.Dal.Repositories
{
    public class ProductImagesRepository : IProductImagesNavigator, IProductImagesRepository
    {
    }
}
