namespace PrilaDex.HandelBusinessLayer.Entities.Prices
{
    /// <summary>
    /// Cena zakupu (PLN).
    /// </summary>
    public class PurchasePlnPrice : Price
    {
    }
}
