/*
 * One tag value belonging to exactly one attachment through AttachmentId, with a navigation back
 * to it.
 */
namespace PrilaDex.Common.Business.Infrastructure.Attachments.DAL.DTO
{
    public class AttachmentTag
    {
        public int Id { get; set; }
        public string Value { get; set; }
        public int AttachmentId { get; set; }
        public Attachment Attachment { get; set; }
    }
}
