/*
 * Product pricing repository class that declares no members and holds no state.
 */
using PrilaDex.Handel.Core.Interfaces.Repositories.Products;

namespace PrilaDex.Handel.Dal
{
    public class ProductPricingInfoRepository : IProductPricingRepository
    {
    }
}
