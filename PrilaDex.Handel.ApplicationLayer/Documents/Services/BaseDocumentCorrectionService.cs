/*
 * Declares BaseDocumentCorrectionService, which implements the local
 * IBaseDocumentCorrectionService and declares no members.
 */
namespace PrilaDex.Handel.ApplicationLayer.Documents.Services
{
    public class BaseDocumentCorrectionService : IBaseDocumentCorrectionService
    {
    }
}
