/*
 * Declares PurchaseDocumentVATModificationService, implementing the local
 * IPurchaseDocumentVATModificationService, with no members.
 */
namespace PrilaDex.Handel.ApplicationLayer.Documents.Services
{
    public class PurchaseDocumentVATModificationService : IPurchaseDocumentVATModificationService
    {
    }
}
