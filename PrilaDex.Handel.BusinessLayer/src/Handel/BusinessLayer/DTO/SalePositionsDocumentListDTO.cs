/*
 * Describes one position row of a sale document list, with quantities and values as doubles and
 * warehouse settlement as text.
 */
using System;

namespace PrilaDex.Handel.BusinessLayer.DTO
{
    public class SalePositionsDocumentListDTO
    {
        public int Id { get; set; }

        public int Super { get; set; }

        public string Code { get; set; }

        public DateTime? SellDate { get; set; }

        public short lp { get; set; }

        /// <summary>
        /// Quantity, InputQuantity and QuantitySettledInWarehouse are stored separately and none is
        /// derived here, so any unsettled remainder must be computed by the caller.
        /// </summary>
        public double Quantity { get; set; }

        public double InputQuantity { get; set; }

        public double QuantitySettledInWarehouse { get; set; }

        public string jm { get; set; }

        public string ProductCode { get; set; }

        public string ProductDescription { get; set; }

        public double NetValue { get; set; }

        public double GrossValue { get; set; }

        public string RateVat { get; set; }

        public string Buffer { get; set; }

        public bool SettledInCash { get; set; }

        public string SettledInWarehouse { get; set; }
    }
}
