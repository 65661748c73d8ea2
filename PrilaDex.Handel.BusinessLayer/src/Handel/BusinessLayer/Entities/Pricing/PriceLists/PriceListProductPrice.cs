namespace PrilaDex.Handel.BusinessLayer.Entities.Pricing.PriceLists
{
    /// <summary>
    /// Cena produktu w cenniku (PriceListProductInfo.Prices).
    /// </summary>
    public class PriceListProductPrice : EntityBase
    {
    }
}
