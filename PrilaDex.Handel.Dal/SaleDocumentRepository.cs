/*
 * Declares SaleDocumentRepository as an ISaleDocumentRepository implementation with no members of
 * its own.
 */
using PrilaDex.Handel.Interfaces.Repositories.Sales;

namespace PrilaDex.Handel.Dal
{
    public class SaleDocumentRepository : ISaleDocumentRepository
    {
    }
}
