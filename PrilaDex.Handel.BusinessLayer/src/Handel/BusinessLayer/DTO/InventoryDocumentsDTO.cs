/*
 * Mirrors one inventory document header as flat auto-properties: numbering parts, dates,
 * contractor links, settlement and export flags, audit fields and status. Optional references and
 * dates are nullable while codes and flags are value types, so an unset short or bool reads as 0
 * or false rather than as missing.
 */
namespace PrilaDex.Handel.BusinessLayer.DTO
{
    using System;

    public class InventoryDocumentsDTO
    {
        public int Id { get; set; }

        public bool IsActive { get; set; }

        public short BaseType { get; set; }
        public string DocumentTypeShortcut { get; set; }
        public string NumerationShortcut { get; set; }
        /// <summary>
        /// The number inside a numeration is stored apart from the finished DocumentNumber string;
        /// nothing here keeps the two in step.
        /// </summary>
        public int NumberInNumeration { get; set; }
        public short Period { get; set; }
        public int NumerationInventoryId { get; set; }
        public int? KindId { get; set; }
        public int? CatalogId { get; set; }
        public short Tag { get; set; }
        public string DocumentNumber { get; set; }
        public string Name { get; set; }
        public string Description { get; set; }
        public string RecipientName { get; set; }
        public int? InventoryId { get; set; }
        /// <summary>
        /// Nullable dates, so a document without an issue date, operation date or deadline keeps
        /// null instead of a default date.
        /// </summary>
        public DateTime? IssueDate { get; set; }
        public DateTime? OperationDate { get; set; }
        public DateTime? Deadline { get; set; }
        public int? ContractorId { get; set; }
        public int? ContractorAddressId { get; set; }
        public bool IsSettled { get; set; }
        public bool IsStoreSettled { get; set; }
        public short ReservationType { get; set; }
        public decimal ValueNet { get; set; }
        public int? CorrectedDocumentId { get; set; }
        public bool FkExported { get; set; }
        public bool HmImported { get; set; }
        public short FiscalizationState { get; set; }
        public string AccountingPattern { get; set; }

        /// <summary>
        /// The audit fields are all nullable and are not filled in by this class.
        /// </summary>
        public int? IssuerId { get; set; }

        public int? CreatedBy { get; set; }

        public DateTime? CreationDate { get; set; }

        public int? ModifiedBy { get; set; }

        public DateTime? ModificationDate { get; set; }

        public short RdfState { get; set; }
        public bool IsIssued { get; set; }
        public bool IsIsIORecUsed { get; set; }

        public short Canceled { get; set; }

        /// <summary>
        /// The numeric status and its description are separate properties, so changing one does not
        /// update the other.
        /// </summary>
        public short DocumentStatus { get; set; }
        public string DocumentStatusDescription { get; set; }
    }
}
