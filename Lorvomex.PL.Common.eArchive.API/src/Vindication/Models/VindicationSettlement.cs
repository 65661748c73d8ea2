/*
 * Holds the last payment date and the amount still left to pay.
 */
using System;

namespace Lorvomex.PL.Common.eArchive.API.Vindication.Models
{
    public class VindicationSettlement
    {
        public DateTime lastPaymentDate { get; set; }
        public decimal valueLeft { get; set; }
    }
}
