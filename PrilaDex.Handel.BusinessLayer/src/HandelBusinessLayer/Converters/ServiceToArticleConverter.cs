/*
 * Builds a new Article from a Service by reading the same property list that
 * ArticleToServiceConverter writes, so a round trip touches identical members. Most values come
 * from Service getters that return fields of its ProductFlatView, while AdditionalUoM1 and
 * AdditionalUoM2 come from the Service's own fields. The class is internal, so only this assembly
 * can use it directly.
 */
using PrilaDex.HandelBusinessLayer.Entities.Products;

namespace PrilaDex.HandelBusinessLayer.Converters
{
    internal class ServiceToArticleConverter : IProductConverter<Service, Article>
    {
        /// <summary>
        /// A null service throws NullReferenceException on the first read. Id is copied, so the
        /// Article carries the service's Id; members outside the initializer keep whatever a new
        /// Article holds.
        /// </summary>
        public Article Convert(Service service) =>
            new Article()
            {
                AccountingParameterType = service.AccountingParameterType,
                AdditionalUoM1 = service.AdditionalUoM1,
                AdditionalUoM2 = service.AdditionalUoM2,
                AgriculturalPromotionFundId = service.AgriculturalPromotionFundId,
                Barcode = service.Barcode,
                CatalogId = service.CatalogId,
                ConversionFactorUoMDef = service.ConversionFactorUoMDef,
                CreatedBy = service.CreatedBy,
                CreationDate = service.CreationDate,
                CurrencyPriceParameters = service.CurrencyPriceParameters,
                DefaultUnitOfMeassure = service.DefaultUnitOfMeassure,
                FiscalName = service.FiscalName,
                FkAccount = service.FkAccount,
                Flag = service.Flag,
                FullNameId = service.FullNameId,
                Id = service.Id,
                Info = service.Info,
                IsActive = service.IsActive,
                IsPriceNegotiable = service.IsPriceNegotiable,
                JPK_V7 = service.JPK_V7,
                Kind = service.Kind,
                KindId = service.KindId,
                ModificationDate = service.ModificationDate,
                ModifiedBy = service.ModifiedBy,
                Name = service.Name,
                PCN = service.PCN,
                PKWiU = service.PKWiU,
                PriceRecalculationMethod = service.PriceRecalculationMethod,
                Prices = service.Prices,
                Rounding = service.Rounding,
                SaleMethod = service.SaleMethod,
                Shortcut = service.Shortcut,
                Super = service.Super,
                SupplyTemplate = service.SupplyTemplate,
                Tag = service.Tag,
                UnitOfMeassure = service.UnitOfMeassure,
                UnitOfMeassureDef = service.UnitOfMeassureDef,
                VatRate = service.VatRate,
                VatRateId = service.VatRateId
            };
    }
}
