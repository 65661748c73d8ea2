namespace PrilaDex.HandelBusinessLayer.Entities.Prices
{
    /// <summary>
    /// Cena zakupu (wal.).
    /// </summary>
    public class PurchaseCurrencyPrice : Price
    {
    }
}
