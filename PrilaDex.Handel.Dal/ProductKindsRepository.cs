using PrilaDex.Handel.Core.Interfaces.Repositories.Products;
using PrilaDex.HandelBusinessLayer.Interfaces.Navigators;

namespace PrilaDex.Handel.Dal
{
    public class ProductKindsRepository : IProductKindsRepository, IProductKindsNavigator
    {
    }
}
