/*
 * Carries one product line for profitability data, with quantity, net value, price, currency and
 * unit conversion factor held as decimals.
 */
namespace PrilaDex.Handel.BusinessLayer.DTO
{
    using PrilaDex.HandelBusinessLayer.Enums;

    public class ProfitabilityDataDTO
    {
        public int? ProductId { get; set; }

        public string ProductCode { get; set; }

        public string ProductDescription { get; set; }

        public ProductType ProductType { get; set; }

        public decimal Quantity { get; set; }

        public decimal ValueNetto { get; set; }

        public string CurrencyCode { get; set; }

        /// <summary>
        /// Nullable, so a line without a currency value leaves it null; ConversionFactorUoM is not
        /// nullable and is 0 when unset, so dividing by it needs a check.
        /// </summary>
        public decimal? CurrencyVale { get; set; }

        public decimal Price { get; set; }

        public int OrdinalNumber { get; set; }

        public string UnitOfMeasurement { get; set; }

        public decimal ConversionFactorUoM { get; set; }
    }
}
