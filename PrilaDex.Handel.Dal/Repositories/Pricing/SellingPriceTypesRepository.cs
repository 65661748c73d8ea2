using PrilaDex.HandelBusinessLayer.Interfaces.Navigators;

namespace PrilaDex.Handel.Dal.Repositories.Pricing
{
    public class SellingPriceTypesRepository : PrilaDex.Handel.Interfaces.Repositories.Pricing.ISellingPriceTypesRepository, ISellingPriceTypesNavigator
    {
    }
}
