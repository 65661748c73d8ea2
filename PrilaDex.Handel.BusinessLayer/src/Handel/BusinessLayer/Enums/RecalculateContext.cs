/*
 * Recalculation context codes stored as short, with DoesntMatter at 0 and the rest numbered 1 to
 * 13 without gaps, so a stored value above 13 names no member.
 */
namespace PrilaDex.Handel.BusinessLayer.Enums
{
    public enum RecalculateContext : short
    {
        DoesntMatter = 0,
        SaleOrderCode = 1,
        Contractor = 2,
        ContractorDiscount = 3,
        Receiver = 4,
        ReceiverDiscount = 5,
        IssueDateExtraPricing = 6,
        SaleDateExtraPricing = 7,
        IssueDateArticle = 8,
        SaleDateArticle = 9,
        CurrencyRate = 10,
        PriceType = 11,
        PriceKind = 12,
        Department = 13
    }
}
