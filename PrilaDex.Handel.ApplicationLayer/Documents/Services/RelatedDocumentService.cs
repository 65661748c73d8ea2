/*
 * Declares RelatedDocumentService, implementing IRelatedDocumentsService from the core document
 * interfaces, without members.
 */
using PrilaDex.Handel.Core.Interfaces.Services.Documents;

namespace PrilaDex.Handel.ApplicationLayer.Documents.Services
{
    public class RelatedDocumentService : IRelatedDocumentsService
    {
    }
}
