/*
 * Pairs a related document's id with the id of its document type.
 */
namespace PrilaDex.Handel.Interfaces.DTO
{
    public class RelatedDocuments
    {
        public int Id { get; set; }

        public int DocumentTypeId { get; set; }
    }
}
