/*
 * Holds one waybill as a flat record: numbering, sender and receiver contact blocks, parcel size,
 * insurance and cash-on-delivery options, pricing, operator tracking data and dates. Property
 * naming mixes camel case, Pascal case and underscores, so any mapping that matches by name must
 * use the names exactly as written.
 */
namespace PrilaDex.Handel.BusinessLayer.Entities.Documents
{
    using System;
    using PrilaDex.Common.Interfaces.Entities;

    public class WaybillDocument
    {

        public int Id { get; set; }

        public string documentNumber { get; set; }

        /// <summary>
        /// serialNumber and SerialNumberDepartment are two separate integers kept next to
        /// documentNumber; nothing here builds the number from them.
        /// </summary>
        public int serialNumber { get; set; }

        public int SerialNumberDepartment { get; set; }

        public short Period { get; set; }

        public string typeOfDelivery { get; set; }

        public string documentStatus { get; set; }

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
        /// Dimensions and weight are strings, so they carry no unit or numeric check and must be
        /// parsed before any calculation.
        /// </summary>
        public string length { get; set; }

        public string width { get; set; }

        public string height { get; set; }

        public string weight { get; set; }

        /// <summary>
        /// Each option is a nullable flag with a nullable amount; nothing here requires an amount
        /// when the flag is true, so null, false and true are three distinct states.
        /// </summary>
        public bool? isInsurance { get; set; }

        public decimal? insuranceValue { get; set; }

        public bool? isCod { get; set; }

        public decimal? codValue { get; set; }

        public string codAccountNumber { get; set; }

        public string operatorName { get; set; }

        /// <summary>
        /// Net, VAT and gross prices are independent nullable decimals and are not computed from
        /// each other.
        /// </summary>
        public decimal? price_net { get; set; }

        public decimal? price_vat { get; set; }

        public decimal? price_gross { get; set; }

        /// <summary>
        /// Fields with the bliskapaczka prefix are stored apart from the document's own
        /// documentStatus and creationDate, so updating one set does not change the other.
        /// </summary>
        public string bliskapaczka_number { get; set; }

        public string bliskapaczka_status { get; set; }

        public string bliskapaczka_status_pol { get; set; }

        public DateTime? bliskapaczka_creationDate { get; set; }

        public string postingPoint_code { get; set; }

        public string destinationPoint_code { get; set; }

        public DateTime? creationDate { get; set; }

        public DateTime? orderDate { get; set; }

        public string bliskapaczka_operatorNumber { get; set; }

        public string documentType { get; set; }

        public string storage { get; set; }

        public string department { get; set; }

        /// <summary>
        /// Non-nullable, so an unset user reads as 0.
        /// </summary>
        public int UserId { get; set; }
    }
}
