/*
 * Plain holder that links a document id to an attachment's path and URL, all held as strings.
 */
namespace Lorvomex.PL.Common.eArchive.DTO.DTOs
{
    public class SodDocumentAttachment
    {
        public string DocumentId { get; set; }

        public string AttachmentPath { get; set; }

        public string AttachmentUrl { get; set; }
    }
}
