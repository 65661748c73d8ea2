/*
 * Describes one decree built for an invoice document: its posting status, decree lines, amounts,
 * KSeF number and date, issue, operation and payment dates, currency, invoice type, document type,
 * contractor and VAT summaries. Every value-type field is nullable, so a field that is left unset
 * stays null.
 */
using System;
using System.Collections.Generic;
using Newtonsoft.Json;

namespace Lorvomex.GraphQL.ClientApi
{
    public class DecreeResponse {
        public Guid? Id { get; set; }
            
        public Guid? InvoiceDocumentId { get; set; }
            
        public string InvoiceNumber { get; set; }
            
        public PostingStatusEnum? PostingStatus { get; set; }
            
        /// <summary>
        /// The lines come as a nested collection of DecreeLineResponse, and VatSummaries is a
        /// separate collection.
        /// </summary>
        public ICollection<DecreeLineResponse> DecreeLines { get; set; }
            
        /// <summary>
        /// Gross, Net and Vat are stored as given; no property here derives one from the others or
        /// checks that Gross equals Net plus Vat.
        /// </summary>
        public decimal? Gross { get; set; }
            
        public decimal? Net { get; set; }
            
        public decimal? Vat { get; set; }
            
        /// <summary>
        /// KSeFNumber and KSeFDate are kept apart from InvoiceNumber and DateOfIssue.
        /// </summary>
        public string KSeFNumber { get; set; }
            
        public DateTime? KSeFDate { get; set; }
            
        public DateTime? DateOfIssue { get; set; }
            
        public DateTime? OperationDate { get; set; }
            
        public PaymentTypeEnum? PaymentType { get; set; }
            
        public DateTime? PaymentDate { get; set; }
            
        public CurrencyCodeEnum? CurrencyCode { get; set; }
            
        public InvoiceTypeEnum? InvoiceType { get; set; }
            
        /// <summary>
        /// DocumentType nests the full document type, VAT registry included, rather than only its
        /// id.
        /// </summary>
        public InvoiceDocumentTypeResponse DocumentType { get; set; }
            
        public Guid? FinancialYearId { get; set; }
            
        public InvoiceTypeGroupEnum? InvoiceTypeGroup { get; set; }
            
        public ContractorResponse Contractor { get; set; }
            
        public ICollection<VatSummaryResponse> VatSummaries { get; set; }
            
        public bool? IsAccepted { get; set; }
    }
}
