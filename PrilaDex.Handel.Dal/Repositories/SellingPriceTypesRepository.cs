using PrilaDex.HandelBusinessLayer.Interfaces.Navigators;

namespace PrilaDex.Handel.Dal.Repositories
{
    public class SellingPriceTypesRepository : PrilaDex.Handel.Core.Interfaces.Repositories.Products.ISellingPriceTypesRepository, ISellingPriceTypesNavigator
    {
    }
}
