namespace PrilaDex.HandelBusinessLayer.Entities.Prices
{
    /// <summary>
    /// Typ ceny sprzedaży. Symbol names the type ("0", "5" for the individual price, ...);
    /// IsActive tells whether the type is in use.
    /// </summary>
    public class SellingPriceType
    {
        public string Symbol { get; set; }

        public bool IsActive { get; set; }
    }
}
