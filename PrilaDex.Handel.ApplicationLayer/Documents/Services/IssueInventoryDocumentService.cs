/*
 * Declares IssueInventoryDocumentService, one of two implementations of the local
 * IIssueDocumentService, without members.
 */
namespace PrilaDex.Handel.ApplicationLayer.Documents.Services
{
    public class IssueInventoryDocumentService : IIssueDocumentService
    {
    }
}
