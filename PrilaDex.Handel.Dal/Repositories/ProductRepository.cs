using PrilaDex.HandelBusinessLayer.Interfaces.Navigators;

namespace PrilaDex.Handel.Dal.Repositories
{
    public class ProductRepository : PrilaDex.Handel.Core.Interfaces.Repositories.Products.IProductRepository, IProductsNavigator
    {
    }
}
