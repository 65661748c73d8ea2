/*
 * One sugar-tax document row as produced by SugarTaxDocumentMapper, holding decimal volume, tax
 * and sugar amounts and four product flags.
 */
using System;

namespace Lorvomex.PodatekCukrowy.Models
{
    public class SugarTaxDocumentModel
    {
        public DateTime IssueDate { get; set; }
        public string ContractorNIP { get; set; }
        public string Code { get; set; }
        public string DeliveryCode { get; set; }
        public bool IsOtherSweeteners { get; set; }
        public bool IsJuice { get; set; }
        public bool IsCaffeineTaurine { get; set; }
        public bool IsCarbohydrateElectrolyte { get; set; }
        public decimal TotalVolume { get; set; }
        /// <summary>
        /// Computed on each read and never stored: a TotalVolume of 1.5 gives 1500.
        /// </summary>
        public decimal TotalVolumeMl => (TotalVolume * 1000m);
        public bool IsSaleDocument { get; set; }
        public decimal Tax { get; set; }
        public decimal SugarOn100 { get; set; }
    }
}
