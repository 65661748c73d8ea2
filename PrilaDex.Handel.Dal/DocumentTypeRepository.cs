/*
 * Declares the document type repository class; it has no members or state.
 */
namespace PrilaDex.Handel.Dal
{
    public class DocumentTypeRepository : IDocumentTypeRepository
    {
    }
}
