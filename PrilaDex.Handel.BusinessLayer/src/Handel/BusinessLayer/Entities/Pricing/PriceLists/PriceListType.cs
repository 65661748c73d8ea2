namespace PrilaDex.Handel.BusinessLayer.Entities.Pricing.PriceLists
{
    /// <summary>
    /// Typ cennika.
    /// </summary>
    public enum PriceListType : short
    {
        /// <summary>
        /// Upustu.
        /// </summary>
        Discount,

        /// <summary>
        /// Kalkulacyjny.
        /// </summary>
        Pricing,
    }
}
