namespace PrilaDex.HandelBusinessLayer.Entities.Prices
{
    /// <summary>
    /// Cena sprzedaży.
    /// </summary>
    public class SellingPrice : Price
    {
    }
}
