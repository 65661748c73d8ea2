/*
 * Declares the empty IDocumentTypeService interface, which DocumentTypeService implements.
 */
namespace PrilaDex.Handel.ApplicationLayer.Documents.Services
{
    public interface IDocumentTypeService
    {
    }
}
