/*
 * Declares RelatedDocumentsRepository as an IRelatedDocumentsRepository, with no members of its
 * own.
 */
using PrilaDex.Handel.Interfaces.Metadata.Repositories;

namespace PrilaDex.Handel.DALCommon.Repositories
{
    public class RelatedDocumentsRepository : IRelatedDocumentsRepository
    {
    }
}
