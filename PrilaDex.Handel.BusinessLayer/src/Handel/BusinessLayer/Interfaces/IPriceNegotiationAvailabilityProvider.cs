using PrilaDex.HandelBusinessLayer.Entities;
using PrilaDex.HandelBusinessLayer.Entities.Products;
using PrilaDex.Users.Interfaces.DTO;

namespace PrilaDex.Handel.BusinessLayer.Interfaces
{
    /// <summary>
    /// Four overloads answer whether the price calculator may be used for a product. They are
    /// optionally narrowed by a user's rights, by a contractor, or by both.
    /// </summary>
    public interface IPriceNegotiationAvailabilityProvider
    {
        /// <summary>
        /// Dostępność kalkulatora cen, używany w scenariuszach gdzie nie ma kontrahenta (np. paragon)
        /// </summary>
        bool IsPriceNegotiationAvailable(IProductVat product);

        /// <summary>
        /// Dostępność kalkulatora cen, używany w scenariuszach gdzie nie ma kontrahenta (np. paragon)
        /// </summary>
        bool IsPriceNegotiationAvailable(User user, IProductVat product);

        /// <summary>
        /// Dostępność kalkulatora cen w zależności od kontrahenta
        /// </summary>
        bool IsPriceNegotiationAvailable(Contractor contractor, IProductVat product);

        /// <summary>
        /// Dostępność kalkulatora cen w zależności kontrahenta i uprawnień użytkownika
        /// </summary>
        bool IsPriceNegotiationAvailable(User user, Contractor contractor, IProductVat product);
    }
}
