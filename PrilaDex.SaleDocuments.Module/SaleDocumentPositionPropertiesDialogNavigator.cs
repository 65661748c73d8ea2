/*
 * Implements ISaleDocumentPositionPropertiesDialogNavigator with no members or logic of its own.
 */
namespace PrilaDex.SaleDocuments.Module
{
    public class SaleDocumentPositionPropertiesDialogNavigator : ISaleDocumentPositionPropertiesDialogNavigator
    {
    }
}
