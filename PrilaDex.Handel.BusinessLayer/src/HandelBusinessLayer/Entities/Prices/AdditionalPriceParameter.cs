namespace PrilaDex.HandelBusinessLayer.Entities.Prices
{
    /// <summary>
    /// Dodatkowy parametr ceny walutowej.
    /// </summary>
    public class AdditionalPriceParameter : CurrencyPriceParameter
    {
    }
}
