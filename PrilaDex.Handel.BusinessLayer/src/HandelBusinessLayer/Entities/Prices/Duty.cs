namespace PrilaDex.HandelBusinessLayer.Entities.Prices
{
    /// <summary>
    /// Cło.
    /// </summary>
    public class Duty : CurrencyPriceParameter
    {
    }
}
