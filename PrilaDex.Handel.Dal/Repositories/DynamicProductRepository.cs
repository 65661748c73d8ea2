/*
 * Repository class for dynamic products, declaring no members and holding no state.
 */
using PrilaDex.Handel.Core.Interfaces.Repositories.Products;

namespace PrilaDex.Handel.Dal.Repositories
{
    public class DynamicProductRepository : IDynamicProductRepository
    {
    }
}
