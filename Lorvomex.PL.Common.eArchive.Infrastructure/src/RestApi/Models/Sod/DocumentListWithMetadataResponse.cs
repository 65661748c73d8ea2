/*
 * Data shapes for document lists read with metadata. DocumentListWithMetadataResponse maps Guid
 * keys to InvoiceDetail records with lowercase names, while Document carries the same fields in
 * PascalCase. SodCloudRestApiClient deserializes each value of its JSON dictionary into Document
 * and copies it field by field into SodCloudDocumentDTO.
 */
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;
using System;
using System.Collections.Generic;
namespace Lorvomex.PL.Common.eArchive.Infrastructure.RestApi.Models.Sod
{
    public class DocumentListWithMetadataResponse
    {
        /// <summary>
        /// Starts as an empty dictionary, so a JSON object without this property still gives a
        /// non-null map.
        /// </summary>
        public Dictionary<Guid, InvoiceDetail> Invoices { get; set; } = new Dictionary<Guid, InvoiceDetail>();
    }

    public class InvoiceDetail
    {
        public string status { get; set; }

        public string typDokumentu { get; set; }

        public string numer { get; set; }

        public string pelnaNazwa { get; set; }

        public string nip { get; set; }

        public DateTime dataWystawienia { get; set; }

        public DateTime dataDostawy { get; set; }

        public DateTime dataWplywu { get; set; }

        public decimal wartoscNetto { get; set; }

        public decimal kwotaBrutto { get; set; }

        public decimal kwotaVat { get; set; }

        public string waluta { get; set; }

        public string opis { get; set; }

        public string uwagi { get; set; }
    }

    /// <summary>
    /// Obiekt reprezentujący szczegóły dokumentu pobrany z SOD
    /// </summary>
    public class Document
    {
        public string Status { get; set; }

        public string TypDokumentu { get; set; }

        public string Numer { get; set; }

        public string PelnaNazwa { get; set; }

        public string Nip { get; set; }

        public DateTime DataWystawienia { get; set; }

        public DateTime DataDostawy { get; set; }
        /// <summary>
        /// Nullable, unlike dataWplywu in InvoiceDetail, so a JSON null here deserializes to null,
        /// where the non-nullable field would make Newtonsoft throw.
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
