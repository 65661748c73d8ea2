/*
 * Wraps one ProductFlatView row behind properties that raise notifications through
 * OnPropertyChanged from EntityBase. Every scalar getter reads through the ProductFlatView
 * property, so the row is created before any value is read or written, and reads never meet a null
 * row. Each setter compares the incoming value with the row's stored one, writes only when they
 * differ, and raises OnPropertyChanged with the property's own name after the write, so a listener
 * that reads the property sees the new value. The two price lists are per-instance fields outside
 * the row, so two product objects built on one row each keep their own lists.
 */
using System;
using System.Collections.Generic;
using PrilaDex.Handel.BusinessLayer.Entities;
using PrilaDex.HandelBusinessLayer.Entities.Prices;
using PrilaDex.HandelBusinessLayer.Entities.Products;
using PrilaDex.HandelBusinessLayer.Enums;

namespace PrilaDex.HandelBusinessLayer.Entities {

    /// <summary>
    /// Base of the product kinds (Article, Service, Packaging, the two sets). Every value lives in
    /// the ProductFlatView, so the converters can hand one row from one kind to another; the
    /// setters raise change notifications only when the stored value actually changes. Prices and
    /// currency price parameters are the product's own lists, which the kinds filter by price type.
    /// </summary>
    public abstract class Product : EntityBase {

        #region Fields

        /// <summary>
        /// Set by the kinds' constructors from the row they are built on; left null by the
        /// parameterless constructors, in which case ProductFlatView makes an empty row on first use.
        /// </summary>
        protected ProductFlatView productFlatView;

        /// <summary>
        /// Each product object gets its own empty list here, so Prices is non-null on a new product
        /// until a caller assigns null. Because the list is not stored in ProductFlatView, another
        /// product object built on the same row starts with a separate, empty list.
        /// </summary>
        private IList<Price> prices = new List<Price>();
        private IList<CurrencyPriceParameter> currencyPriceParameters = new List<CurrencyPriceParameter>();

        #endregion Fields

        #region Properties

        /// <summary>
        /// After the first read assigns the field, every later read returns that same row object.
        /// Example: on new Article(), reading Id returns 0 from the fresh row; setting Id = 5 then
        /// writes into that kept row, and the next read returns 5.
        /// </summary>
        public ProductFlatView ProductFlatView => productFlatView ?? (productFlatView = new ProductFlatView());

        public int Id
        {
            get { return ProductFlatView.Id; }
            // Setting Id to the value it already holds (for example 0 on a new product) writes
            // nothing and raises nothing. A different value is stored first, and only then is
            // OnPropertyChanged("Id") raised.
            set { if (ProductFlatView.Id != value) { ProductFlatView.Id = value; OnPropertyChanged("Id"); } }
        }

        public string Name
        {
            get { return ProductFlatView.Name; }
            // The != operator on strings compares content, so assigning an equal string that is a
            // different instance raises nothing. A null value and a non-null value always count as
            // different, so the change is stored and notified.
            set { if (ProductFlatView.Name != value) { ProductFlatView.Name = value; OnPropertyChanged("Name"); } }
        }

        public string Shortcut
        {
            get { return ProductFlatView.Shortcut; }
            set { if (ProductFlatView.Shortcut != value) { ProductFlatView.Shortcut = value; OnPropertyChanged("Shortcut"); } }
        }

        public string Barcode
        {
            get { return ProductFlatView.Barcode; }
            set { if (ProductFlatView.Barcode != value) { ProductFlatView.Barcode = value; OnPropertyChanged("Barcode"); } }
        }

        public bool IsActive
        {
            get { return ProductFlatView.IsActive; }
            set { if (ProductFlatView.IsActive != value) { ProductFlatView.IsActive = value; OnPropertyChanged("IsActive"); } }
        }

        public short Flag
        {
            get { return ProductFlatView.Flag; }
            set { if (ProductFlatView.Flag != value) { ProductFlatView.Flag = value; OnPropertyChanged("Flag"); } }
        }

        public int Super
        {
            get { return ProductFlatView.Super; }
            set { if (ProductFlatView.Super != value) { ProductFlatView.Super = value; OnPropertyChanged("Super"); } }
        }

        public short Tag
        {
            get { return ProductFlatView.Tag; }
            set { if (ProductFlatView.Tag != value) { ProductFlatView.Tag = value; OnPropertyChanged("Tag"); } }
        }

        public short Info
        {
            get { return ProductFlatView.Info; }
            set { if (ProductFlatView.Info != value) { ProductFlatView.Info = value; OnPropertyChanged("Info"); } }
        }

        public Nullable<int> CatalogId
        {
            get { return ProductFlatView.CatalogId; }
            // The lifted != on Nullable<int> treats null and 5 as different, and two nulls as
            // equal. Clearing a CatalogId that is already null therefore raises no notification.
            set { if (ProductFlatView.CatalogId != value) { ProductFlatView.CatalogId = value; OnPropertyChanged("CatalogId"); } }
        }

        public Nullable<int> KindId
        {
            get { return ProductFlatView.KindId; }
            set { if (ProductFlatView.KindId != value) { ProductFlatView.KindId = value; OnPropertyChanged("KindId"); } }
        }

        public ProductKind Kind
        {
            get { return ProductFlatView.Kind; }
            // ProductKind defines no equality operator, so != compares references. Assigning a
            // different ProductKind object is stored and notified even when it describes the same
            // kind.
            set { if (ProductFlatView.Kind != value) { ProductFlatView.Kind = value; OnPropertyChanged("Kind"); } }
        }

        public Nullable<int> FullNameId
        {
            get { return ProductFlatView.FullNameId; }
            set { if (ProductFlatView.FullNameId != value) { ProductFlatView.FullNameId = value; OnPropertyChanged("FullNameId"); } }
        }

        public string PCN
        {
            get { return ProductFlatView.PCN; }
            set { if (ProductFlatView.PCN != value) { ProductFlatView.PCN = value; OnPropertyChanged("PCN"); } }
        }

        public string JPK_V7
        {
            get { return ProductFlatView.JPK_V7; }
            set { if (ProductFlatView.JPK_V7 != value) { ProductFlatView.JPK_V7 = value; OnPropertyChanged("JPK_V7"); } }
        }

        public string SupplyTemplate
        {
            get { return ProductFlatView.SupplyTemplate; }
            set { if (ProductFlatView.SupplyTemplate != value) { ProductFlatView.SupplyTemplate = value; OnPropertyChanged("SupplyTemplate"); } }
        }

        public short PriceRecalculationMethod
        {
            get { return ProductFlatView.PriceRecalculationMethod; }
            set { if (ProductFlatView.PriceRecalculationMethod != value) { ProductFlatView.PriceRecalculationMethod = value; OnPropertyChanged("PriceRecalculationMethod"); } }
        }

        public ProductSaleMethod SaleMethod
        {
            get { return ProductFlatView.SaleMethod; }
            set { if (ProductFlatView.SaleMethod != value) { ProductFlatView.SaleMethod = value; OnPropertyChanged("SaleMethod"); } }
        }

        public string UnitOfMeassure
        {
            get { return ProductFlatView.UnitOfMeassure; }
            set { if (ProductFlatView.UnitOfMeassure != value) { ProductFlatView.UnitOfMeassure = value; OnPropertyChanged("UnitOfMeassure"); } }
        }

        public Nullable<int> CreatedBy
        {
            get { return ProductFlatView.CreatedBy; }
            set { if (ProductFlatView.CreatedBy != value) { ProductFlatView.CreatedBy = value; OnPropertyChanged("CreatedBy"); } }
        }

        public Nullable<DateTime> CreationDate
        {
            get { return ProductFlatView.CreationDate; }
            // Nullable<DateTime> compares by ticks, and null only equals null. Two values with the
            // same ticks but a different DateTimeKind count as equal, so the second assignment is
            // not stored and not notified.
            set { if (ProductFlatView.CreationDate != value) { ProductFlatView.CreationDate = value; OnPropertyChanged("CreationDate"); } }
        }

        public Nullable<int> ModifiedBy
        {
            get { return ProductFlatView.ModifiedBy; }
            set { if (ProductFlatView.ModifiedBy != value) { ProductFlatView.ModifiedBy = value; OnPropertyChanged("ModifiedBy"); } }
        }

        public Nullable<DateTime> ModificationDate
        {
            get { return ProductFlatView.ModificationDate; }
            set { if (ProductFlatView.ModificationDate != value) { ProductFlatView.ModificationDate = value; OnPropertyChanged("ModificationDate"); } }
        }

        /// <summary>
        /// Ceny towaru (sprzedaży, narzutowa, zakupu).
        /// </summary>
        public IList<Price> Prices
        {
            get { return prices; }
            // Lists are compared by reference. Assigning a new list that holds the same items
            // still replaces the stored list and raises Prices. Adding to or removing from the
            // list returned by the getter changes the stored list without raising anything. A null
            // assignment is stored, and later reads return null.
            set { if (prices != value) { prices = value; OnPropertyChanged("Prices"); } }
        }

        /// <summary>
        /// Parametry ceny walutowej (parametr dodatkowy, cło, akcyza).
        /// </summary>
        public IList<CurrencyPriceParameter> CurrencyPriceParameters
        {
            get { return currencyPriceParameters; }
            // The same reference rule applies as for Prices: item changes made through the getter
            // raise nothing, and a null assignment is kept as is.
            set { if (currencyPriceParameters != value) { currencyPriceParameters = value; OnPropertyChanged("CurrencyPriceParameters"); } }
        }

        #endregion Properties
    }
}
