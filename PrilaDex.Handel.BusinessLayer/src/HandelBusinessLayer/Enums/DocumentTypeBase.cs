namespace PrilaDex.HandelBusinessLayer.Enums
{
    /// <summary>
    /// Base type of a document type as far as KSeF is concerned: sale invoices, and purchase
    /// documents (of which only those issued by the buyer are sent). The values are the base type
    /// codes of DocumentBaseTypeEnum (Sale = 0, Purchase = 1).
    /// </summary>
    public enum DocumentTypeBase : short
    {
        Invoice = 0,

        PurchaceOrder = 1
    }
}
