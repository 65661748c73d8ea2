/*
 * Holds one waybill as plain properties: header text, sender and receiver contact and address,
 * parcel size and weight, insurance and cash-on-delivery, operator and prices, fields prefixed
 * bliskapaczka, pickup and drop point codes, and dates. It has no logic, so any checking or
 * conversion is left to the code that fills or reads it.
 */
namespace PrilaDex.Handel.BusinessLayer.DTO
{
    using PrilaDex.Common.Interfaces;
    using PrilaDex.Common.Interfaces.Attributes;
    using PrilaDex.Common.Interfaces.Entities;

    using PrilaDex.Handel.BusinessLayer.Interfaces;
    using System;
    using System.ComponentModel.DataAnnotations;

    /// <summary>
    /// Transfer shape of a waybill. It differs from WaybillDocument: it has series, has no serial
    /// number, period or user fields, and orders its fields differently.
    /// </summary>
    public class WaybillDocumentDTO
    {
        /// <summary>
        /// A non-nullable int, so an unset Id reads as 0.
        /// </summary>
        public int Id { get; set; }

        public string documentNumber { get; set; }

        public string typeOfDelivery { get; set; }

        public string documentStatus { get; set; }

        public string documentType { get; set; }

        public string series { get; set; }

        public string senderFirstName { get; set; }

        public string senderLastName { get; set; }

        public string senderCompanyName { get; set; }

        public string senderStreet { get; set; }

        public string senderHouseNumber { get; set; }

        public string senderApartmentNumber { get; set; }

        public string senderCity { get; set; }

        public string senderPostalCode { get; set; }

        public string senderPhoneNumber { get; set; }

        public string senderEmail { get; set; }

        public string senderContactPerson { get; set; }

        public string receiverFirstName { get; set; }

        public string receiverLastName { get; set; }

        public string receiverCompanyName { get; set; }

        public string receiverStreet { get; set; }

        public string receiverHouseNumber { get; set; }

        public string receiverApartmentNumber { get; set; }

        public string receiverCity { get; set; }

        public string receiverPostalCode { get; set; }

        public string receiverPhoneNumber { get; set; }

        public string receiverEmail { get; set; }

        public string receiverContactPerson { get; set; }

        /// <summary>
        /// Dimensions and weight are strings, so parsing and units are up to the reader.
        /// </summary>
        public string length { get; set; }

        public string width { get; set; }

        public string height { get; set; }

        public string weight { get; set; }
        /// <summary>
        /// Warehouse and department as text, not as ids.
        /// </summary>
        public string storage { get; set; }

        public string department { get; set; }

        /// <summary>
        /// The flag and the amount are separate nullable values; nothing here ties them, so an
        /// amount can be set while the flag is false or null.
        /// </summary>
        public bool? isInsurance { get; set; }

        public decimal? insuranceValue { get; set; }

        /// <summary>
        /// Same for cash on delivery: isCod, codValue and codAccountNumber are set independently.
        /// </summary>
        public bool? isCod { get; set; }

        public decimal? codValue { get; set; }

        public string codAccountNumber { get; set; }

        public string operatorName { get; set; }

        /// <summary>
        /// Net, VAT and gross are stored apart; nothing here computes one from the others.
        /// </summary>
        public decimal? price_net { get; set; }

        public decimal? price_vat { get; set; }

        public decimal? price_gross { get; set; }

        public string bliskapaczka_number { get; set; }

        public string bliskapaczka_operatorNumber { get; set; }

        public string bliskapaczka_status { get; set; }

        /// <summary>
        /// bliskapaczka_status and bliskapaczka_status_pol are two separate strings; nothing keeps
        /// them in step.
        /// </summary>
        public string bliskapaczka_status_pol { get; set; }

        public DateTime? bliskapaczka_creationDate { get; set; }

        public string postingPoint_code { get; set; }

        public string destinationPoint_code { get; set; }

        /// <summary>
        /// Kept apart from bliskapaczka_creationDate, so the two dates may differ.
        /// </summary>
        public DateTime? creationDate { get; set; }

        
        public DateTime? orderDate { get; set; }
    }
}
