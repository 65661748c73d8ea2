/*
 * One invoice sent for vindication: ids, type, issue date, currency with an optional rate, gross
 * and net amounts, account number, payment deadline and a VindicationSettlement.
 */
using System;

namespace Lorvomex.PL.Common.eArchive.API.Vindication.Models
{
    public class VindicationDocument
    {
        public string uuid { get; set; }
        public string invoiceNumber { get; set; }
        public string documentType { get; set; }
        public DateTime issueDate { get; set; }
        public string currency { get; set; }
        /// <summary>
        /// The only nullable number; unset dates and amounts read as their zero defaults.
        /// </summary>
        public decimal? currencyRate { get; set; }
        public Decimal grossAmount { get; set; }
        public Decimal netAmount { get; set; }
        public string accountNumber { get; set; }
        public DateTime paymentDeadline { get; set; }
        public VindicationSettlement settlement { get; set; }
    }
}
