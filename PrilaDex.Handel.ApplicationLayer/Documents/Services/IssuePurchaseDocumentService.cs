/*
 * Declares IssuePurchaseDocumentService, another implementation of the local
 * IIssueDocumentService, without members.
 */
namespace PrilaDex.Handel.ApplicationLayer.Documents.Services
{
    public class IssuePurchaseDocumentService : IIssueDocumentService
    {
    }
}
