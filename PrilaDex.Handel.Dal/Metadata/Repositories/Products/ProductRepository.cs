/*
 * The full interface name selects the metadata IProductRepository; the class declares nothing.
 */
namespace PrilaDex.Handel.Dal.Metadata.Repositories.Products
{
    public class ProductRepository : PrilaDex.Handel.Interfaces.Metadata.Repositories.IProductRepository
    {
    }
}
