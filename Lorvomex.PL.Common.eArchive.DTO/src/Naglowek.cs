/*
 * Carries the header fields of an invoice, plus a key/value pair type used for free-form extra
 * descriptions. KodWaluty is the only member with logic; everything else is a plain auto-property
 * with no checks.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;

namespace Lorvomex.PL.Common.eArchive.DTO
{
    public class Naglowek
    {
        private string kodWaluty;
        public string RodzajFaktury { get; set; }

        /// <summary>
        /// Unlike DataDostawy this is not nullable, so a header built without it holds
        /// DateTime.MinValue.
        /// </summary>
        public DateTime DataWystawienia { get; set; }

        public DateTime? DataDostawy { get; set; }

        /// <summary>
        /// Empty text is reported as null. A value set to "" reads back as null, while "EUR" or " "
        /// read back unchanged, so callers only need to test for null.
        /// </summary>
        public string KodWaluty
        {
            get
            {
                return !string.IsNullOrEmpty(kodWaluty) ? kodWaluty : null;
            }
            set
            {
                kodWaluty = value;
            }
        }

        public string MiejsceWystaw { get; set; }



        public string Numer { get; set; }

        public List<string> WZ { get; set; }

        /// <summary>
        /// Non-nullable, so an unset header reads 0 here, not null.
        /// </summary>
        public decimal KwotaBrutto { get; set; }

        [Description("Faktura do paragonu")]
        public bool FP { get; set; }

        [Description("Istniejące powiązania między nabywcą a dokonującym dostawy towarów lub usługodawcą")]
        public bool TP { get; set; }

        public List<DodatkowyOpisType> DodatkowyOpis { get; set; }
        /// <summary>
        /// Plain strings. NaglowekV2 replaces this list with FakturaZaliczkowaV2 entries that carry
        /// a second number and a flag.
        /// </summary>
        public List<string> NrFaZaliczkowej { get; set; }

    }

    public class DodatkowyOpisType
    {
        public string Key { get; set; }
        public string Value { get; set; }
    }
}
