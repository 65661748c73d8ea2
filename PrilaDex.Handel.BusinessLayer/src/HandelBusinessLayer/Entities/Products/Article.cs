/*
 * Extends Product with the article's own fields, from VatRateId through
 * AgriculturalPromotionFundId. They are read and written through the same row with the base
 * class's compare, store and notify setters. The two additional-unit slots are fields of the
 * article object itself, not of the row, so they are not seen by other product objects built on
 * that row. Their setters rename whichever object is assigned to the slot's fixed name.
 */
using System;
using PrilaDex.HandelBusinessLayer.Enums;

namespace PrilaDex.HandelBusinessLayer.Entities.Products {

    /// <summary>
    /// Artykuł. Like Service it keeps its values in the shared ProductFlatView, and its two
    /// additional units keep the fixed names "Dodatkowa1" and "Dodatkowa2".
    /// </summary>
    public class Article : Product {

        #region Fields

        /// <summary>
        /// Created for each article with its slot name already set, so AdditionalUoM1 is non-null
        /// on a new article and reads Dodatkowa1 before any assignment.
        /// </summary>
        private AdditionalUoM additionalUoM1 = new AdditionalUoM {Name = "Dodatkowa1"};
        private AdditionalUoM additionalUoM2 = new AdditionalUoM {Name = "Dodatkowa2"};

        #endregion Fields

        #region Constructors

        /// <summary>
        /// The field stays null here, so the row made on first access keeps ProductType's default
        /// value as Type rather than Article.
        /// </summary>
        public Article() {
        }

        /// <summary>
        /// A null argument leaves the flat view unset; otherwise the shared view is adopted and its
        /// Type is set to Article.
        /// </summary>
        public Article(ProductFlatView productRawData) {
            if (productRawData != null) {
                productFlatView = productRawData;
                // This overwrites whatever Type the passed row already had. Any other product
                // object holding the same row sees Type Article from now on. No change
                // notification is raised, because the write goes straight to the row.
                ProductFlatView.Type = ProductType.Article;
            }
        }

        #endregion Constructors

        #region Properties

        public Nullable<int> VatRateId
        {
            get { return ProductFlatView.VatRateId; }
            // VatRateId and VatRate are stored as separate row values. Neither setter updates the
            // other, so setting one leaves the other as it was.
            set { if (ProductFlatView.VatRateId != value) { ProductFlatView.VatRateId = value; OnPropertyChanged("VatRateId"); } }
        }

        public VatRate VatRate
        {
            get { return ProductFlatView.VatRate; }
            // VatRate defines no equality operator, so this compares references: only a different
            // VatRate object is stored and notified.
            set { if (ProductFlatView.VatRate != value) { ProductFlatView.VatRate = value; OnPropertyChanged("VatRate"); } }
        }

        public string PKWiU
        {
            get { return ProductFlatView.PKWiU; }
            set { if (ProductFlatView.PKWiU != value) { ProductFlatView.PKWiU = value; OnPropertyChanged("PKWiU"); } }
        }

        public string FkAccount
        {
            get { return ProductFlatView.FkAccount; }
            set { if (ProductFlatView.FkAccount != value) { ProductFlatView.FkAccount = value; OnPropertyChanged("FkAccount"); } }
        }

        public string AccountingParameterType
        {
            get { return ProductFlatView.AccountingParameterType; }
            set { if (ProductFlatView.AccountingParameterType != value) { ProductFlatView.AccountingParameterType = value; OnPropertyChanged("AccountingParameterType"); } }
        }

        public string FiscalName
        {
            get { return ProductFlatView.FiscalName; }
            set { if (ProductFlatView.FiscalName != value) { ProductFlatView.FiscalName = value; OnPropertyChanged("FiscalName"); } }
        }

        public string UnitOfMeassureDef
        {
            get { return ProductFlatView.UnitOfMeassureDef; }
            set { if (ProductFlatView.UnitOfMeassureDef != value) { ProductFlatView.UnitOfMeassureDef = value; OnPropertyChanged("UnitOfMeassureDef"); } }
        }

        public double ConversionFactorUoMDef
        {
            get { return ProductFlatView.ConversionFactorUoMDef; }
            // This is an exact double comparison, so 1.0 and 1.0000000001 count as different and
            // notify. NaN never equals itself, so assigning NaN stores and raises
            // ConversionFactorUoMDef on every set, even when the value is already NaN.
            set { if (ProductFlatView.ConversionFactorUoMDef != value) { ProductFlatView.ConversionFactorUoMDef = value; OnPropertyChanged("ConversionFactorUoMDef"); } }
        }

        public ProductUnitOfMeasure DefaultUnitOfMeassure
        {
            get { return ProductFlatView.DefaultUnitOfMeassure; }
            set { if (ProductFlatView.DefaultUnitOfMeassure != value) { ProductFlatView.DefaultUnitOfMeassure = value; OnPropertyChanged("DefaultUnitOfMeassure"); } }
        }

        public short Rounding
        {
            get { return ProductFlatView.Rounding; }
            set { if (ProductFlatView.Rounding != value) { ProductFlatView.Rounding = value; OnPropertyChanged("Rounding"); } }
        }

        public short IsPriceNegotiable
        {
            get { return ProductFlatView.IsPriceNegotiable; }
            set { if (ProductFlatView.IsPriceNegotiable != value) { ProductFlatView.IsPriceNegotiable = value; OnPropertyChanged("IsPriceNegotiable"); } }
        }

        public int AgriculturalPromotionFundId
        {
            get { return ProductFlatView.AgriculturalPromotionFundId; }
            set { if (ProductFlatView.AgriculturalPromotionFundId != value) { ProductFlatView.AgriculturalPromotionFundId = value; OnPropertyChanged("AgriculturalPromotionFundId"); } }
        }

        public AdditionalUoM AdditionalUoM1 {
            get { return additionalUoM1; }
            // The assigned object is stored first, and then its Name is overwritten with
            // Dodatkowa1, so the caller's own object is renamed too. A null value leaves the field
            // null and then throws NullReferenceException. Unlike the row-backed properties, this
            // setter raises no change notification.
            set { additionalUoM1 = value;
                additionalUoM1.Name = "Dodatkowa1";
            }
        }

        public AdditionalUoM AdditionalUoM2 {
            get { return additionalUoM2; }
            // Works the same way as AdditionalUoM1, with the name Dodatkowa2. If one AdditionalUoM
            // object is assigned to both slots, its Name ends up as whichever setter ran last, and
            // both slots show that name.
            set { additionalUoM2 = value;
                additionalUoM2.Name = "Dodatkowa2";
            }
        }

        #endregion Properties
    }
}
