/*
 * Flat record of one document's id, status, number, counterparty, dates, amounts and text notes,
 * with no logic of its own.
 */
using System;

namespace Lorvomex.PL.Common.eArchive.DTO.DTOs
{
    public class SodCloudDocumentDTO
    {
        public Guid IdDokumentu { get; set; }

        public string Status { get; set; }

        public string TypDokumentu { get; set; }

        public string Numer { get; set; }

        public string PelnaNazwa { get; set; }

        public string Nip { get; set; }

        public DateTime DataWystawienia { get; set; }

        public DateTime DataDostawy { get; set; }

        /// <summary>
        /// This date is nullable, unlike the two dates above, which fall back to DateTime.MinValue
        /// when never set. So only this one can show that the date is absent.
        /// </summary>
        public DateTime? DataWplywu { get; set; }

        public decimal WartoscNetto { get; set; }

        public decimal KwotaBrutto { get; set; }

        public decimal KwotaVat { get; set; }

        public string Waluta { get; set; }

        public string Opis { get; set; }

        public string Uwagi { get; set; }
    }
}
