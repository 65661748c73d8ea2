/*
 * Defines the XML shape of a list of KSeF invoices: a FormatXML root holding ksefInvoice elements,
 * each with ids, status data and three invoice body fields of the Faktura, FakturaV2 and FakturaV3
 * types.
 */
using System;
using System.Collections.Generic;
using Lorvomex.PL.Common.eArchive.DTO;
using System.Xml.Serialization;
using Lorvomex.PL.Common.eArchive.DTO.FA3;
using System.Xml;

namespace Lorvomex.PL.Common.eArchive.API.DTO
{
    [XmlRoot("FormatXML")]
    [Serializable]
    public class KsefInvoices
    {
        [XmlArrayItem("ksefInvoice")]
        public List<KsefInvoice> ksefInvoices { get; set; }

        /// <summary>
        /// Starts with an empty list so Add works at once without a null check.
        /// </summary>
        public KsefInvoices()
        {
            ksefInvoices = new List<KsefInvoice>() { };
        }
    }

    public class KsefInvoice
    {
        [XmlElement(Order = 0)]
        public Guid eArchiveId { get; set; }
        [XmlElement(Order = 1)]
        public string KsefNumber { get; set; }
        [XmlElement(Order = 2)]
        public string KSeFStatus { get; set; }
        [XmlElement(Order = 3)]
        public DateTime? KSeFDate { get; set; }
        [XmlElement(Order = 4)]
        public InvoiceBoundEnumType invoiceBound;
        [XmlElement(Order = 5)]
        public string InvoiceType { get; set; }

        /// <summary>
        /// XmlSerializer leaves out whichever of the three bodies is null, so one instance can
        /// carry a single version.
        /// </summary>
        [XmlElement(Order = 6)]
        public Faktura invoice;
        [XmlElement(Order = 7)]
        public FakturaV2 invoiceV2;
        [XmlElement(Order = 8)]
        public FakturaV3 invoiceV3;
    }
}
