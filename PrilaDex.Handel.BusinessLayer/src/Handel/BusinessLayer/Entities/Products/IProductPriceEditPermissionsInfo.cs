/*
 * Exposes a product Id and its IsPriceNegotiable flag, held as a short.
 */
namespace PrilaDex.Handel.BusinessLayer.Entities.Products {
    public interface IProductPriceEditPermissionsInfo {
        int Id { get; set; }
        short IsPriceNegotiable { get; set; }
    }
}
