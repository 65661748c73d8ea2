/*
 * Describes one card index row for an invoice template; Interval and SaleDate are strings and must
 * be parsed before any date arithmetic.
 */
using System;

namespace PrilaDex.Handel.BusinessLayer.DTO
{
    public class TemplateInvoiceCardIndexDTO
    {
        public int Id { get; set; }

        public int IdDk { get; set; }

        public string DocNumber { get; set; }

        public DateTime? StartDate { get; set; }

        public DateTime? EndDate { get; set; }

        public string Interval { get; set; }

        public string SaleDate { get; set; }
    }
}
