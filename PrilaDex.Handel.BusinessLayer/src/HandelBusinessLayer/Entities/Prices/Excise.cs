namespace PrilaDex.HandelBusinessLayer.Entities.Prices
{
    /// <summary>
    /// Akcyza.
    /// </summary>
    public class Excise : CurrencyPriceParameter
    {
    }
}
