namespace PrilaDex.HandelBusinessLayer.Entities
{
    /// <summary>
    /// Stawka VAT of a product (IProductVat.VatRate, next to VatRateId).
    /// </summary>
    public class VatRate
    {
    }
}
