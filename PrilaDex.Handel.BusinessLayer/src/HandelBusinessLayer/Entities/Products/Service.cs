/*
 * Models a service-type product whose data lives in a ProductFlatView object. Almost every
 * property reads from and writes to that flat view, and setters store a value and raise
 * OnPropertyChanged only when it differs from the current one, so reassigning an equal value is
 * silent. The two additional units of measure are held in fields instead and are always renamed to
 * fixed names. Price and currency-parameter properties are computed on each access by filtering
 * the inherited Prices and CurrencyPriceParameters collections by runtime type.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using PrilaDex.HandelBusinessLayer.Entities.Prices;
using PrilaDex.HandelBusinessLayer.Enums;

namespace PrilaDex.HandelBusinessLayer.Entities.Products {


    /// <summary>
    /// IsPriceNegotiable declared below satisfies IProductPriceEditPermissionsInfo; its Id member
    /// is not declared here, so it comes from Product.
    /// </summary>
    public class Service : Product, IVat50DeductionAble , IProductVat, PrilaDex.Handel.BusinessLayer.Entities.Products.IProductPriceEditPermissionsInfo, IAgriculturePromotionFundAble {

        #region Fields

        /// <summary>
        /// Both fields start with their fixed names, so a fresh Service already reports Dodatkowa1
        /// and Dodatkowa2 before any setter runs.
        /// </summary>
        private AdditionalUoM additionalUoM1 = new AdditionalUoM {Name = "Dodatkowa1"};
        private AdditionalUoM additionalUoM2 = new AdditionalUoM {Name = "Dodatkowa2"};

        #endregion Fields

        #region Constructors

        public Service() {
        }

        /// <summary>
        /// Keeps the passed flat view and stamps its Type as Service; the same object is changed,
        /// so the caller sees its Type become Service even if it came from another product type.
        /// With null nothing is stored and the base state is left as is.
        /// </summary>
        public Service(ProductFlatView productRawData) {
            if (productRawData != null) {
                productFlatView = productRawData;
                ProductFlatView.Type = ProductType.Service;
            }
        }
        #endregion Constructors

        #region Properties

        /// <summary>
        /// Uses lifted != on the nullable: setting null when it is already null raises nothing,
        /// while going from null to 5 writes and notifies.
        /// </summary>
        public Nullable<int> VatRateId {
            get { return ProductFlatView.VatRateId; }
            set {
                if (ProductFlatView.VatRateId != value) {
                    ProductFlatView.VatRateId = value;
                    OnPropertyChanged("VatRateId");
                }
            }
        }

        public VatRate VatRate
        {
            get { return ProductFlatView.VatRate; }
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
            set
            {
                
                if (ProductFlatView.AccountingParameterType != value)
                {
                    ProductFlatView.AccountingParameterType = value;
                    OnPropertyChanged("AccountingParameterType");
                }
            }
        }

        public string FiscalName
        {
            get { return ProductFlatView.FiscalName; }
            set { if (ProductFlatView.FiscalName != value) { ProductFlatView.FiscalName = value; OnPropertyChanged("FiscalName"); } }
        }

        /// <summary>
        /// Builds a fresh two-item list on each read, unit 1 then unit 2, so adding or removing
        /// items in it does not change the service.
        /// </summary>
        public List<AdditionalUoM> AdditionalUoMs => new List<AdditionalUoM>{ additionalUoM1, additionalUoM2 } ;
        /// <summary>
        /// The setter stores the given value and then overwrites its Name with Dodatkowa1, so any
        /// name the caller set is lost; unlike the flat-view properties it raises no
        /// OnPropertyChanged. AdditionalUoM2 below works the same way with Dodatkowa2.
        /// </summary>
        public AdditionalUoM AdditionalUoM1 {
            get { return additionalUoM1; }
            set { additionalUoM1 = value;
                additionalUoM1.Name = "Dodatkowa1";
            }
        }
        public AdditionalUoM AdditionalUoM2 {
            get { return additionalUoM2; }
            set { additionalUoM2 = value;
                additionalUoM2.Name = "Dodatkowa2";
            }
        }

        public string UnitOfMeassureDef
        {
            get { return ProductFlatView.UnitOfMeassureDef; }
            set { if (ProductFlatView.UnitOfMeassureDef != value) { ProductFlatView.UnitOfMeassureDef = value; OnPropertyChanged("UnitOfMeassureDef"); } }
        }

        /// <summary>
        /// Uses double !=, so NaN always counts as a change: assigning NaN over NaN still writes
        /// and notifies.
        /// </summary>
        public double ConversionFactorUoMDef
        {
            get { return ProductFlatView.ConversionFactorUoMDef; }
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

        /// <summary>
        /// Stored as short rather than bool; this is the member IProductPriceEditPermissionsInfo
        /// requires.
        /// </summary>
        public short IsPriceNegotiable
        {
            get { return ProductFlatView.IsPriceNegotiable; }
            set { if (ProductFlatView.IsPriceNegotiable != value) { ProductFlatView.IsPriceNegotiable = value; OnPropertyChanged("IsPriceNegotiable"); } }
        }

        public int AgriculturalPromotionFundId
        {
            get { return ProductFlatView.AgriculturalPromotionFundId; }
            set
            {
                if (ProductFlatView.AgriculturalPromotionFundId != value)
                {
                    ProductFlatView.AgriculturalPromotionFundId = value;
                    OnPropertyChanged("AgriculturalPromotionFundId");
                }
            }
        }

        /// <summary>
        /// Ceny sprzedaży.
        /// </summary>
        public virtual IList<SellingPrice> SellingPrices => Prices
            .Where(p => p is SellingPrice)
            .Cast<SellingPrice>()
            .ToList();

        /// <summary>
        /// Cena narzutowa.
        /// </summary>
        public virtual BasePrice BasePrice => Prices
            .Where(p => p is BasePrice)
            .Cast<BasePrice>()
            .FirstOrDefault();

        /// <summary>
        /// Cena zakupu (wal.)
        /// </summary>
        public virtual PurchaseCurrencyPrice PurchaseCurrencyPrice => Prices
            .Where(p => p is PurchaseCurrencyPrice)
            .Cast<PurchaseCurrencyPrice>()
            .FirstOrDefault();

        /// <summary>
        /// Cena zakupu (PLN)
        /// </summary>
        public virtual PurchasePlnPrice PurchasePlnPrice => Prices
            .Where(p => p is PurchasePlnPrice)
            .Cast<PurchasePlnPrice>()
            .FirstOrDefault();

        /// <summary>
        /// Scans CurrencyPriceParameters on every read and returns the first
        /// AdditionalPriceParameter, or null when none is present. Duty and Excise below, like the
        /// Prices-based lookups above, follow the same pattern, while SellingPrices returns a new
        /// list of all matches instead.
        /// </summary>
        public virtual AdditionalPriceParameter AdditionalPriceParameter => CurrencyPriceParameters
            .Where(p => p is AdditionalPriceParameter)
            .Cast<AdditionalPriceParameter>()
            .FirstOrDefault();

        /// <summary>
        /// Cła
        /// </summary>
        public virtual Duty Duty => CurrencyPriceParameters
            .Where(p => p is Duty)
            .Cast<Duty>()
            .FirstOrDefault();


        /// <summary>
        /// Akcyza
        /// </summary>
        public virtual Excise Excise => CurrencyPriceParameters
            .Where(p => p is Excise)
            .Cast<Excise>()
            .FirstOrDefault();

        public short ReverseCharge
        {
            get => ProductFlatView.ReverseCharge;
            set
            {
                if (ProductFlatView.ReverseCharge != value)
                {
                    ProductFlatView.ReverseCharge = value;
                    OnPropertyChanged("ReverseCharge");
                }

            }
        }

        /// <summary>
        /// Unlike the other properties, it uses the productFlatView field directly rather than the
        /// ProductFlatView property, with the same change-only notification.
        /// </summary>
        public bool ApplyVat50Deduction { 
            get => productFlatView.ApplyVat50Deduction;
            set
            {
                if (value != productFlatView.ApplyVat50Deduction)
                {
                    productFlatView.ApplyVat50Deduction = value;
                    OnPropertyChanged("ApplyVat50Deduction");
                }
            }
        }

        #endregion Properties
    }
}
