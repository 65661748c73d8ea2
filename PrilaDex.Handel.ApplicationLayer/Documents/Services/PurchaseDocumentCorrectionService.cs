/*
 * Declares PurchaseDocumentCorrectionService, implementing the local
 * IPurchaseDocumentCorrectionService, with no members.
 */
namespace PrilaDex.Handel.ApplicationLayer.Documents.Services
{
    public class PurchaseDocumentCorrectionService : IPurchaseDocumentCorrectionService
    {
    }
}
