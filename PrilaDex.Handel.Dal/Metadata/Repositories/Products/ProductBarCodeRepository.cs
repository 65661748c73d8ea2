/*
 * Repository class for product bar codes, declaring no members or state.
 */
using PrilaDex.Handel.Interfaces.Metadata.Repositories;

namespace PrilaDex.Handel.Dal.Metadata.Repositories.Products
{
    public class ProductBarCodeRepository : IProductBarCodeRepository
    {
    }
}
