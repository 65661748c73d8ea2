/*
 * Repository class for the order of issued documents, declaring no members.
 */
using PrilaDex.Handel.Core.Interfaces.Repositories.Contractors;

namespace PrilaDex.Handel.Dal.Repositories
{
    public class OrderOfIssuedDocumentsRepository : IOrderOfIssuedDocumentsRepository
    {
    }
}
