/*
 * Declares the document attachments repository class; it has no members or state.
 */
namespace PrilaDex.Handel.Dal
{
    public class DocumentAttachmentsRepository : IDocumentAttachmentsRepository
    {
    }
}
