/*
 * Lists how a price list combines with discounts and other price lists, each member carrying a
 * Polish Description label; numbering starts at 1, so 0 matches no member.
 */
using System.ComponentModel;

namespace PrilaDex.Handel.BusinessLayer.Entities.Pricing.PriceLists
{
    public enum PriceListsConnectionType : short
    {
        [Description("samodzielny")]
        Independend = 1,

        [Description("łączony z upustami kartotekowymi i indywidualnymi")]
        CombinedWithDiscounts,

        [Description("łączony z upustami kartotekowymi i indywidualnymi oraz innymi cennikami")]
        CombinedWithDiscountsAndOtherPriceLists
    }
}
