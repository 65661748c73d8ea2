/*
 * Describes one invoice template row with its number template, optional dates and decimal net, VAT
 * and gross values; the values are stored independently, so gross is not computed from net and VAT
 * here.
 */
using System;

namespace PrilaDex.Handel.BusinessLayer.DTO
{
    public class InvoiceTemplateDTO
    {
        public int Id { get; set; }

        public int IdDK { get; set; }

        public string DocNumberTemplate { get; set; }

        public DateTime? IssueDate { get; set; }

        public DateTime? SaleDate { get; set; }

        public string KhCode { get; set; }

        public string KhName { get; set; }

        public decimal NetValue { get; set; }

        public decimal VatValue { get; set; }

        public decimal GrossValue { get; set; }
    }
}
