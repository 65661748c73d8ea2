/*
 * Describes the VAT, unit and price data a product exposes, on top of the price edit permission
 * info it extends. VatRateId is nullable, so a product may have no VAT rate id. BasePrice,
 * SellingPrices, both purchase prices, AdditionalPriceParameter, Duty, Excise and AdditionalUoMs
 * are get-only, so callers can change their contents but cannot replace them through this
 * interface. VAT fields, codes, units, Rounding and ReverseCharge can all be set.
 */
using System.Collections.Generic;
using PrilaDex.HandelBusinessLayer.Enums;
using PrilaDex.HandelBusinessLayer.Entities.Prices;

namespace PrilaDex.HandelBusinessLayer.Entities.Products
{
    public interface IProductVat : Handel.BusinessLayer.Entities.Products.IProductPriceEditPermissionsInfo
    {
        int? VatRateId { get; set; }
        VatRate VatRate { get; set; }
        string PKWiU { get; set; }
        string PCN { get; set; }
        string FkAccount { get; set; }
        string AccountingParameterType { get; set; }
        string FiscalName { get; set; }
        string UnitOfMeassure { get; set; }
        List<AdditionalUoM> AdditionalUoMs { get; }
        ProductUnitOfMeasure DefaultUnitOfMeassure { get; set; }
        short Rounding { get; set; }
        BasePrice BasePrice { get; }
        IList<SellingPrice> SellingPrices { get; }
        PurchasePlnPrice PurchasePlnPrice { get; }
        PurchaseCurrencyPrice PurchaseCurrencyPrice { get; }
        AdditionalPriceParameter AdditionalPriceParameter { get; }
        Duty Duty { get; }
        Excise Excise { get; }
        short ReverseCharge { get; set; }
    }
}
