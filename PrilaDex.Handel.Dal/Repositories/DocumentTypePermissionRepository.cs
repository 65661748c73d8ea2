/*
 * Repository class for document type permissions, declaring no members or state.
 */
using PrilaDex.Handel.Interfaces.Repositories;

namespace PrilaDex.Handel.Dal.Repositories
{
    public class DocumentTypePermissionRepository : IDocumentTypePermissionRepository
    {
    }
}
