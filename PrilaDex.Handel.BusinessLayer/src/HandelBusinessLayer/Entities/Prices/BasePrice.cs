namespace PrilaDex.HandelBusinessLayer.Entities.Prices
{
    /// <summary>
    /// Cena narzutowa.
    /// </summary>
    public class BasePrice : Price
    {
    }
}
