/*
 * A memberless interface, implemented here by SaleDocumentPositionPropertiesDialogNavigator.
 */
namespace PrilaDex.SaleDocuments.Module
{
    public interface ISaleDocumentPositionPropertiesDialogNavigator
    {
    }
}
