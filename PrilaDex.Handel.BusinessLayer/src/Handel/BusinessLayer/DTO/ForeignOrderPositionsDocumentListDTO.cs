/*
 * Describes one position row of a foreign-order document list, combining product, quantity, money
 * values and document header fields in one flat object.
 */
using System;

namespace PrilaDex.Handel.BusinessLayer.DTO
{
    public class ForeignOrderPositionsDocumentListDTO
    {
        public int Id { get; set; }

        public int Super { get; set; }

        public string ProductCode { get; set; }

        public string ProductName { get; set; }

        public string DocNumber { get; set; }

        public string Vat { get; set; }

        /// <summary>
        /// Quantity and the three values are double, not decimal, so sums can carry binary rounding
        /// error; NetValue plus VatValue is not checked against GrossValue here.
        /// </summary>
        public double Quantity { get; set; }

        public string Unit { get; set; }

        public double NetValue { get; set; }

        public double VatValue { get; set; }

        public double GrossValue { get; set; }

        public string SettlementState { get; set; }

        public string DocType { get; set; }

        public string DocKind { get; set; }

        /// <summary>
        /// Non-nullable dates, so an unset value reads as DateTime.MinValue rather than null.
        /// </summary>
        public DateTime IssueDate { get; set; }

        public DateTime SellDate { get; set; }

        public string KhCode { get; set; }

        public string NIP { get; set; }
    }
}
