/*
 * Declares PurchaseDocumentRepository as an IPurchaseDocumentRepository implementation with no
 * members of its own.
 */
using PrilaDex.Handel.Interfaces.Repositories.Purchases;

namespace PrilaDex.Handel.Dal.Repositories
{
    public class PurchaseDocumentRepository : IPurchaseDocumentRepository
    {
    }
}
