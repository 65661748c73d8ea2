/*
 * Declares DocumentTypeService, which implements the local IDocumentTypeService and declares no
 * members.
 */
namespace PrilaDex.Handel.ApplicationLayer.Documents.Services
{
    public class DocumentTypeService : IDocumentTypeService
    {
    }
}
