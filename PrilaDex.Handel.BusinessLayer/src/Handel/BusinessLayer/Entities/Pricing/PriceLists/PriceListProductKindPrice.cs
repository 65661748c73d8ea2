namespace PrilaDex.Handel.BusinessLayer.Entities.Pricing.PriceLists
{
    /// <summary>
    /// Cena rodzaju produktu w cenniku (PriceListProductKindInfo.Prices).
    /// </summary>
    public class PriceListProductKindPrice : EntityBase
    {
    }
}
