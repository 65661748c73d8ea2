/*
 * Describes one attachment row with its id, name, send flag and privacy flag, which can be filled
 * through the four-argument constructor or through the properties.
 */
namespace PrilaDex.Handel.BusinessLayer.DTO
{
    public class AttachmentsListDTO
    {
        public bool IsSend { get; set; }

        public int AttachmentId { get; set; }

        public string AttachmentName { get; set; }

        public bool IsPrivate { get; set; }

        public AttachmentsListDTO(bool isSend, int attachmentId, string attachmentName, bool isPrivate)
        {
            this.IsSend = isSend;
            this.AttachmentId = attachmentId;
            this.AttachmentName = attachmentName;
            this.IsPrivate = isPrivate;
        }

        /// <summary>
        /// Leaves every property at its default (false, 0, null), so callers can build the object
        /// with an object initializer instead.
        /// </summary>
        public AttachmentsListDTO()
        {

        }        
    }
}
