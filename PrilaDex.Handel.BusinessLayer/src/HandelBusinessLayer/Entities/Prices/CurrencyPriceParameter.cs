namespace PrilaDex.HandelBusinessLayer.Entities.Prices
{
    /// <summary>
    /// Base of a product's currency price parameters (Product.CurrencyPriceParameters).
    /// </summary>
    public abstract class CurrencyPriceParameter
    {
    }
}
