/*
 * Kind identifiers per product or document group; each equals its CatalogEnum value plus 1000,
 * except OfferDocumentKind, which is 1.
 */
namespace PrilaDex.Handel.BusinessLayer.Enums
{
    public enum KindEnum : short
    {
        ProductKind = 3200,
        SaleDocumentKind = 3300,
        InventoryDocumentKind = 3500,
        PurchaseDocumentKind = 3600,
        ForeignOrderDocumentKind = 3700,
        OwnOrderDocumentKind = 3800,
        OfferDocumentKind = 1, 
    }
}
