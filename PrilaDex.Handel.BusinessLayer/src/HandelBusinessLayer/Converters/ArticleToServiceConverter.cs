/*
 * Turns an Article into a new Service by copying a fixed set of product properties one by one. The
 * Service is made with its parameterless constructor and then filled through its property setters
 * in the order listed; any Service member not named in the initializer keeps the value a new
 * Service starts with.
 */
using PrilaDex.HandelBusinessLayer.Entities.Products;

namespace PrilaDex.HandelBusinessLayer.Converters
{
    /// <summary>
    /// Implements IProductConverter for the Article to Service direction; ServiceToArticleConverter
    /// does the reverse with the same property list.
    /// </summary>
    public class ArticleToServiceConverter : IProductConverter<Article, Service>
    {
        /// <summary>
        /// A null article throws NullReferenceException on the first property read. Id is copied,
        /// so the Service carries the article's Id. AdditionalUoM1 and AdditionalUoM2 pass through
        /// Service setters that rename them to Dodatkowa1 and Dodatkowa2, and the flat-view setters
        /// raise OnPropertyChanged only when a value differs.
        /// </summary>
        public Service Convert(Article article) =>
            new Service()
            {
                AccountingParameterType = article.AccountingParameterType,
                AdditionalUoM1 = article.AdditionalUoM1,
                AdditionalUoM2 = article.AdditionalUoM2,
                AgriculturalPromotionFundId = article.AgriculturalPromotionFundId,
                Barcode = article.Barcode,
                CatalogId = article.CatalogId,
                ConversionFactorUoMDef = article.ConversionFactorUoMDef,
                CreatedBy = article.CreatedBy,
                CreationDate = article.CreationDate,
                CurrencyPriceParameters = article.CurrencyPriceParameters,
                DefaultUnitOfMeassure = article.DefaultUnitOfMeassure,
                FiscalName = article.FiscalName,
                FkAccount = article.FkAccount,
                Flag = article.Flag,
                FullNameId = article.FullNameId,
                Id = article.Id,
                Info = article.Info,
                IsActive = article.IsActive,
                IsPriceNegotiable = article.IsPriceNegotiable,
                JPK_V7 = article.JPK_V7,
                Kind = article.Kind,
                KindId = article.KindId,
                ModificationDate = article.ModificationDate,
                ModifiedBy = article.ModifiedBy,
                Name = article.Name,
                PCN = article.PCN,
                PKWiU = article.PKWiU,
                PriceRecalculationMethod = article.PriceRecalculationMethod,
                Prices = article.Prices,
                Rounding = article.Rounding,
                SaleMethod = article.SaleMethod,
                Shortcut = article.Shortcut,
                Super = article.Super,
                SupplyTemplate = article.SupplyTemplate,
                Tag = article.Tag,
                UnitOfMeassure = article.UnitOfMeassure,
                UnitOfMeassureDef = article.UnitOfMeassureDef,
                VatRate = article.VatRate,
                VatRateId = article.VatRateId
            };
    }
}
