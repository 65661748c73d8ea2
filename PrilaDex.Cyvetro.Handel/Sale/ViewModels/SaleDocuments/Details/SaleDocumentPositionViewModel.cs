/*
 * Declares an empty view model class with no members or base type.
 */
namespace PrilaDex.Cyvetro.Handel.Sale.ViewModels.SaleDocuments.Details
{
    public class SaleDocumentPositionViewModel
    {
    }
}
