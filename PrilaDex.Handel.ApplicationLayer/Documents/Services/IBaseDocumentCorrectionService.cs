/*
 * Declares the empty IBaseDocumentCorrectionService interface, implemented here by
 * BaseDocumentCorrectionService.
 */
namespace PrilaDex.Handel.ApplicationLayer.Documents.Services
{
    public interface IBaseDocumentCorrectionService
    {
    }
}
