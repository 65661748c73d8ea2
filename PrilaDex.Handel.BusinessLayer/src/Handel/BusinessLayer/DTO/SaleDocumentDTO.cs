/*
 * Mirrors one sale document header as flat auto-properties covering numbering, parties, dates,
 * payment, totals, currency rates, export flags, audit fields and status. Links to other records
 * are held only as nullable integer ids, so loading the related buyer, address or payment data is
 * left to the caller.
 */
namespace PrilaDex.Handel.BusinessLayer.DTO
{
    using System;

    /// <summary>
    /// Zwykly DTO bez sztucznych dodatkow relacyjnych
    /// </summary>
    public class SaleDocumentDTO
    {
        public int Id { get; set; }

        public bool IsActive { get; set; }

        public short BaseType { get; set; }
        public string DocumentTypeShortcut { get; set; }
        public string NumerationShortcut { get; set; }
        /// <summary>
        /// NumberInNumeration, Period and NumerationDepartmentId are stored next to the finished
        /// DocumentNumber string and are not combined into it here.
        /// </summary>
        public int NumberInNumeration { get; set; }
        public short Period { get; set; }
        public int NumerationDepartmentId { get; set; }
        public int? KindId { get; set; }
        public int? CatalogId { get; set; }
        public short Tag { get; set; }
        public string DocumentNumber { get; set; }
        public string Name { get; set; }
        public string Description { get; set; }
        public string RecipientName { get; set; }
        public int? DepartmentId { get; set; }
        public DateTime? IssueDate { get; set; }
        public DateTime? OperationDate { get; set; }
        public DateTime? InRegisterDate { get; set; }
        /// <summary>
        /// Buyer, recipient and their addresses are separate nullable ids, so a document can name a
        /// buyer without naming a delivery address.
        /// </summary>
        public int? BuyerId { get; set; }
        public int? BuyerAddressId { get; set; }
        public int? RecipientId { get; set; }
        public int? DeliveryAddressId { get; set; }
        public bool IsSettled { get; set; }
        public bool IsStoreSettled { get; set; }
        public short ReservationType { get; set; }
        public decimal Discount { get; set; }
        public int? RegisterPaymentId { get; set; }
        public int? PaymentMethodId { get; set; }
        public DateTime? MaturityDate { get; set; }
        /// <summary>
        /// Totals in the document's own terms and totals in currency are independent decimals;
        /// nothing here derives one from another or applies the currency rates.
        /// </summary>
        public decimal Netto { get; set; }
        public decimal Vat { get; set; }
        public decimal NettoInCurrency { get; set; }
        public decimal GrossInCurrency { get; set; }
        public short PriceKind { get; set; }
        public int? PriceTypeId { get; set; }
        public int? CorrectedDocumentId { get; set; }
        public bool FkExported { get; set; }
        public bool HmImported { get; set; }
        public short FiscalizationState { get; set; }
        public int Receipt { get; set; }
        public string Currency { get; set; }
        /// <summary>
        /// Two separate rates are kept, one for VAT and one for CIT, and both read 0 when unset.
        /// </summary>
        public decimal CurrencyRateVAT { get; set; }
        public decimal CurrencyRateCIT { get; set; }
        public string AccountingPattern { get; set; }

        public int? IssuerId { get; set; }

        public int? CreatedBy { get; set; }

        public DateTime? CreationDate { get; set; }

        public int? ModifiedBy { get; set; }

        public DateTime? ModificationDate { get; set; }

        public short RdfState { get; set; }
        public short eInvoiceState { get; set; }
        public bool IsNotIssued { get; set; }
        public short Canceled { get; set; }
        public short CalculateVatMethod { get; set; }
        /// <summary>
        /// Nullable, so null marks an amount that was not set, as distinct from 0.
        /// </summary>
        public decimal? AmountToPay { get; set; }

        public short DocumentStatus { get; set; }
        public string DocumentStatusDescription { get; set; }

        /// <summary>
        /// Czy dokument został utworzony na 'szybkiej sprzedaży'
        /// </summary>
        public bool FromFiscalReceipt { get; set; }
        public bool SplitPayment { get; set; }
    }
}
