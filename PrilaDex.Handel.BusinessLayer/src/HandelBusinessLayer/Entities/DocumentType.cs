using PrilaDex.HandelBusinessLayer.Enums;

namespace PrilaDex.HandelBusinessLayer.Entities
{
    /// <summary>
    /// Typ dokumentu as defined in the company: its code and name, the document type it stands
    /// for (Type), its base type, whether it is in use, and its flag bits (0x10: issued by the
    /// buyer).
    /// </summary>
    public class DocumentType
    {
        public int Id { get; set; }

        public string Code { get; set; }

        public string Name { get; set; }

        public DocumentTypeEnum Type { get; set; }

        public DocumentTypeBase BaseType { get; set; }

        public bool Active { get; set; }

        public int Flag { get; set; }
    }
}
