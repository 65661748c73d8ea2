/*
 * Converts a Product into a chosen concrete kind. There is a To method for Article, Service,
 * Packaging and both set kinds. ChangeType takes the target kind as a ProductType value.
 */
using PrilaDex.HandelBusinessLayer.Entities;
using PrilaDex.HandelBusinessLayer.Entities.Products;
using PrilaDex.HandelBusinessLayer.Enums;

namespace PrilaDex.HandelBusinessLayer.Converters
{
    public interface IProductsConverter
    {
        Article ToArticle(Product product);

        Service ToService(Product product);

        Packaging ToPackaging(Product product);

        ProductSetWithoutPrice ToSetWithoutPrice(Product product);

        ProductsSetWithPrice ToSetWithPrice(Product product);

        Product ChangeType(Product product, ProductType productType);
    }
}
