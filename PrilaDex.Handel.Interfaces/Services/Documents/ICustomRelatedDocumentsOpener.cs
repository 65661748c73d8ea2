/*
 * Declares one method, OpenRelatedDocument, that takes a RelatedDocuments item.
 */
using PrilaDex.Handel.Interfaces.DTO;

namespace PrilaDex.Handel.Interfaces.Services.Documents
{
    public interface ICustomRelatedDocumentsOpener
    {
        void OpenRelatedDocument(RelatedDocuments relatedDocument);
    }
}
