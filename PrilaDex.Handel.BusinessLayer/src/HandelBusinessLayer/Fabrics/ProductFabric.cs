using PrilaDex.HandelBusinessLayer.Entities.Products;

namespace PrilaDex.HandelBusinessLayer.Fabrics
{
    /// <summary>
    /// Builds each product kind on a given flat row; the kind's constructor sets the row's Type.
    /// </summary>
    public class ProductFabric : IProductFabric
    {
        public Article CreateArticle(ProductFlatView productFlatView) => new Article(productFlatView);

        public ProductSetWithoutPrice CreateProductSetWithoutPrice(ProductFlatView productFlatView) => new ProductSetWithoutPrice(productFlatView);

        public ProductsSetWithPrice CreateProductSetWithPrice(ProductFlatView productFlatView) => new ProductsSetWithPrice(productFlatView);

        public Service CreateService(ProductFlatView productFlatView) => new Service(productFlatView);

        public Packaging CreatePackaging(ProductFlatView productFlatView) => new Packaging(productFlatView);
    }
}
