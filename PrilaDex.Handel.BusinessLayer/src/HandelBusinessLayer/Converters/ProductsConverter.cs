/*
 * Switches a product to another product type, reusing the instance when it already is that type
 * and otherwise asking the injected fabric to build one from the product's flat view. ChangeType
 * maps a ProductType value to the matching To method.
 */
using PrilaDex.HandelBusinessLayer.Entities;
using PrilaDex.HandelBusinessLayer.Entities.Products;
using PrilaDex.HandelBusinessLayer.Enums;
using PrilaDex.HandelBusinessLayer.Fabrics;
using System;

namespace PrilaDex.HandelBusinessLayer.Converters
{
    public class ProductsConverter : IProductsConverter
    {
        /// <summary>
        /// Set once in the constructor and used only when a product must be rebuilt as a different
        /// type.
        /// </summary>
        private IProductFabric fabric;

        public ProductsConverter(IProductFabric fabric)
        {
            this.fabric = fabric;
        }

        /// <summary>
        /// The as cast yields the same object when product already is an Article, so no copy is
        /// made; otherwise the fabric gets product.ProductFlatView. A null product passes the cast
        /// as null and then throws NullReferenceException on ProductFlatView. The four methods
        /// below follow this pattern.
        /// </summary>
        public Article ToArticle(Product product) =>
            (product as Article) ?? fabric.CreateArticle(product.ProductFlatView);

        public Service ToService(Product product) =>
            (product as Service) ?? fabric.CreateService(product.ProductFlatView);

        public Packaging ToPackaging(Product product) =>
            (product as Packaging) ?? fabric.CreatePackaging(product.ProductFlatView);

        public ProductSetWithoutPrice ToSetWithoutPrice(Product product) =>
            (product as ProductSetWithoutPrice) ?? fabric.CreateProductSetWithoutPrice(product.ProductFlatView);

        public ProductsSetWithPrice ToSetWithPrice(Product product) =>
            (product as ProductsSetWithPrice) ?? fabric.CreateProductSetWithPrice(product.ProductFlatView);

        public Product ChangeType(Product product, ProductType productType)
        {
            switch (productType)
            {
                case ProductType.Article:
                    return ToArticle(product);

                case ProductType.Service:
                    return ToService(product);

                case ProductType.SetWithoutPrice:
                    return ToSetWithoutPrice(product);

                case ProductType.SetWithPrice:
                    return ToSetWithPrice(product);

                // MarginService is a known type but has no conversion, so it fails with
                // NotSupportedException rather than ArgumentException.
                case ProductType.MarginService:
                    throw new NotSupportedException("Typ \"Usługa marża\" nie jest wspierany");

                case ProductType.Packaging:
                    return ToPackaging(product);

                // Any other value, such as an integer cast to ProductType, breaks out and reaches
                // the ArgumentException below.
                default:
                    break;
            }
            throw new ArgumentException("Nieznany typ towaru");

        }
    }
}
