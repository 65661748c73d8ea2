/*
 * Holds every product value as a plain auto-property, with no logic and no notifications of its
 * own. The product classes wrap it and add change notification on top. Several product objects can
 * hold the same instance, so a value written through one is seen by all of them, while the
 * notification goes only to listeners of the object that was written.
 */
using System;
using PrilaDex.HandelBusinessLayer.Enums;

namespace PrilaDex.HandelBusinessLayer.Entities.Products
{
    /// <summary>
    /// One flat row of product data. Product and its kinds (Article, Service, Packaging, the sets)
    /// keep their values here, so a product retyped by the converters shares the same row.
    /// </summary>
    public class ProductFlatView
    {
        public int Id { get; set; }
        /// <summary>
        /// Set by a kind's constructor when it adopts the row. A row created with new
        /// ProductFlatView() keeps the enum's default value.
        /// </summary>
        public ProductType Type { get; set; }
        public string Name { get; set; }
        public string Shortcut { get; set; }
        public string Barcode { get; set; }
        public bool IsActive { get; set; }
        public short Flag { get; set; }
        public int Super { get; set; }
        public short Tag { get; set; }
        public short Info { get; set; }
        public int? CatalogId { get; set; }
        public int? KindId { get; set; }
        public ProductKind Kind { get; set; }
        public int? FullNameId { get; set; }
        public string PCN { get; set; }
        public string JPK_V7 { get; set; }
        public string SupplyTemplate { get; set; }
        public short PriceRecalculationMethod { get; set; }
        public ProductSaleMethod SaleMethod { get; set; }
        public string UnitOfMeassure { get; set; }
        public int? CreatedBy { get; set; }
        public DateTime? CreationDate { get; set; }
        public int? ModifiedBy { get; set; }
        public DateTime? ModificationDate { get; set; }
        public int? VatRateId { get; set; }
        /// <summary>
        /// An object reference kept next to VatRateId; nothing in the row keeps the two in step.
        /// </summary>
        public VatRate VatRate { get; set; }
        public string PKWiU { get; set; }
        public string FkAccount { get; set; }
        public string AccountingParameterType { get; set; }
        public string FiscalName { get; set; }
        public string UnitOfMeassureDef { get; set; }
        public double ConversionFactorUoMDef { get; set; }
        public ProductUnitOfMeasure DefaultUnitOfMeassure { get; set; }
        public short Rounding { get; set; }
        public short IsPriceNegotiable { get; set; }
        public int AgriculturalPromotionFundId { get; set; }
        public short ReverseCharge { get; set; }
        public bool ApplyVat50Deduction { get; set; }
    }
}
