using PrilaDex.HandelBusinessLayer.Enums;

namespace PrilaDex.Handel.BusinessLayer.Entities
{
    /// <summary>
    /// KSeF sending override for one typ dokumentu (DocumentTypeId). A row exists only while the override is other
    /// than Inactive; Id is the row's own key.
    /// </summary>
    public class DocumentTypeKsefSetting
    {
        public int Id { get; set; }

        public int DocumentTypeId { get; set; }

        public KsefAutoSendEnum AutoSend { get; set; }
    }
}
