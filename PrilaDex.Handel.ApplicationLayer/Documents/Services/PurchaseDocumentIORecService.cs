/*
 * Declares PurchaseDocumentIORecService, which implements IPurchaseDocumentIORecService and
 * declares no members of its own.
 */
using PrilaDex.Handel.Interfaces.Services.Documents;

namespace PrilaDex.Handel.ApplicationLayer.Documents.Services
{
    public class PurchaseDocumentIORecService : IPurchaseDocumentIORecService
    {
    }
}
