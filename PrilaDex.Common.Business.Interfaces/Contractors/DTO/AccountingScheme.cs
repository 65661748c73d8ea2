namespace PrilaDex.Common.Business.Interfaces.Contractors.DTO
{
    /// <summary>
    /// An accounting scheme of a document type.
    /// </summary>
    public class AccountingScheme
    {
        public int AccountingSchemeId { get; set; }

        public string Name { get; set; }

        public string AccountingPattern { get; set; }

        public string DocumentType { get; set; }

        public int DocumentTypeId { get; set; }

        public bool IsActive { get; set; }
    }
}
