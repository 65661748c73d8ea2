/*
 * Describes one row of a sale document list, mixing identifiers, text columns, dates and decimal
 * values. Many status columns such as export, fiscalization, correction and warehouse settlement
 * are strings rather than flags, so this class holds ready text and computes none of it.
 */
using PrilaDex.Common.Interfaces.Attributes;
using System;

namespace PrilaDex.Handel.BusinessLayer.DTO
{
    public class SaleDocumentListDto
    {
        public int Id { get; set; }

        public string Tag { get; set; }

        public string InvoiceKind { get; set; }

        public string Code { get; set; }

        public short Type { get; set; }

        public short SubType { get; set; }

        public string NameDoc { get; set; }

        public string SeriesDoc { get; set; }

        public DateTime? DateDoc { get; set; }

        /// <summary>
        /// Value, ValueGross, ValueNetto and ValueVat are four separate decimals; none is derived
        /// from the others here.
        /// </summary>
        public decimal Value { get; set; }

        public decimal ValueGross { get; set; }

        public decimal ValueNetto { get; set; }

        public decimal ValueVat { get; set; }

        public string Currency { get; set; }

        /// <summary>
        /// Canceled is a bool here, while SaleDocumentDTO keeps it as a short, so mapping between
        /// them needs a conversion.
        /// </summary>
        public bool Canceled { get; set; }

        public bool IsActive { get; set; }

        public string Buffer { get; set; }

        public bool SettledInCash { get; set; }

        /// <summary>
        /// Lower-case names such as splitPayment, khName, khKod and khOd are kept as written, so
        /// any code that binds by property name must use them exactly.
        /// </summary>
        public bool splitPayment { get; set; }

        public string SettledInWarehouse { get; set; }

        public string khName { get; set; }

        public string PersonKod { get; set; }

        public string Description { get; set; }

        public string Export { get; set; }

        public string Fiscalization { get; set; }

        public string Correction { get; set; }

        public string TypeDoc { get; set; }

        public DateTime? DateSale { get; set; }

        public DateTime? DateIssue { get; set; }

        public string khKod { get; set; }

        public string khOd { get; set; }

        public string DepartmentCode { get; set; }

        public DateTime? DatePayment { get; set; }

        public string StatusPayoff { get; set; }

        public DateTime? InRegisterDate { get; set; }

        public string DocRepository { get; set; }

        public string KHNip { get; set; }

        public string ShortcutAddressOfDelivery { get; set; }

        public string PlaceOfDelivery { get; set; }

        public string PostCodeDelivery { get; set; }

        public string AddressOfDelivery { get; set; }

        public string CountryDelivery { get; set; }

        public string StatusKsef { get; set; }

        /// <summary>
        /// The Ksef date and Guid are nullable, so rows without them keep null.
        /// </summary>
        public DateTime? DataWystawieniaKsef { get; set; }

        public string NumberKsef { get; set; }

        public Guid? GuidKsef { get; set; }

        /// <summary>
        /// This property is marked as the card index catalog name by attribute; keep the attribute
        /// if the property is renamed.
        /// </summary>
        [CardIndexCatalogNameProperty]
        public string CatalogPath { get; set; }

        /// <summary>
        /// This property is marked as the card index kind by attribute; keep the attribute if the
        /// property is renamed.
        /// </summary>
        [CardIndexKindProperty]
        public string KindName { get; set; }

        public string StatusMig { get; set; }

        /// <summary>
        /// Unlike GuidKsef this Guid is not nullable, so every row carries a value even when none
        /// was assigned.
        /// </summary>
        public Guid DKGuid { get; set; }

    }
}
