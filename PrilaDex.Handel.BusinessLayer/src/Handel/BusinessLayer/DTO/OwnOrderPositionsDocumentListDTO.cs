/*
 * Describes one position row of an own-order document list, with values kept both as plain values
 * and as PLN values next to a currency code.
 */
using System;

namespace PrilaDex.Handel.BusinessLayer.DTO
{
    public class OwnOrderPositionsDocumentListDTO
    {
        public int Id { get; set; }

        public int Super { get; set; }

        public string ProductCode { get; set; }

        public string ProductName { get; set; }

        public string DocNumber { get; set; }

        public string Vat { get; set; }

        public double Quantity { get; set; }

        public string Unit { get; set; }

        /// <summary>
        /// The PLN and non-PLN values are separate doubles; this class does no currency conversion,
        /// so callers must fill both and keep them consistent with Currency.
        /// </summary>
        public double NetValuePLN { get; set; }

        public double NetValue { get; set; }

        public double VatValue { get; set; }

        public double GrossValuePLN { get; set; }

        public double GrossValue { get; set; }

        public string Currency { get; set; }

        public string SettlementState { get; set; }

        public string DocType { get; set; }

        public string DocKind { get; set; }

        /// <summary>
        /// Non-nullable dates read DateTime.MinValue when left unset.
        /// </summary>
        public DateTime IntroDate { get; set; }

        public DateTime DateReceipt { get; set; }

        public string KhCode { get; set; }

        public string NIP { get; set; }

        public string Buffer { get; set; }

        public string Department { get; set; }
    }
}
