/*
 * Declares EntityHistoryDetailsViewer as an IEntityHistoryDetailsViewer and adds no members of its
 * own.
 */
using PrilaDex.Handel.Interfaces.Services.History;

namespace PrilaDex.Cyvetro.Handel.Sale.ViewModels.SaleDocuments.Details
{
    public class EntityHistoryDetailsViewer : IEntityHistoryDetailsViewer
    {
    }
}
