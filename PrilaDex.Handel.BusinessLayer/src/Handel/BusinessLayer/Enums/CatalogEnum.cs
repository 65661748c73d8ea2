/*
 * Catalog identifiers per product or document group, stored as short; values skip 2400 and 2900.
 */
namespace PrilaDex.Handel.BusinessLayer.Enums
{
    public enum CatalogEnum : short
    {
        ProductCatalog = 2200,
        SaleDocumentCatalog = 2300,
        InventoryDocumentCatalog = 2500,
        PurchaseDocumentCatalog = 2600,
        ForeignOrderDocumentCatalog = 2700,
        OwnOrderDocumentCatalog = 2800,
        OfferDocumentCatalog = 3000,
    }
}
