using PrilaDex.HandelBusinessLayer.Entities.Products;

namespace PrilaDex.HandelBusinessLayer.Fabrics
{
    /// <summary>
    /// <b>Fabryka Towarów</b>
    /// </summary>
    public interface IProductFabric
    {
        /// <summary>
        /// <b>Metoda tworzy obiekt Artykułu</b>
        /// </summary>
        Article CreateArticle(ProductFlatView productFlatView);

        /// <summary>
        /// <b>Metoda tworzy obiekt Zestawu</b>
        /// </summary>
        ProductSetWithoutPrice CreateProductSetWithoutPrice(ProductFlatView productFlatView);

        /// <summary>
        /// <b>Metoda tworzy obiekt Kompletu</b>
        /// </summary>
        ProductsSetWithPrice CreateProductSetWithPrice(ProductFlatView productFlatView);

        /// <summary>
        /// <b>Metoda tworzy obiekt Usługi</b>
        /// </summary>
        Service CreateService(ProductFlatView productFlatView);

        /// <summary>
        /// <b>Metoda tworzy obiekt Opakowania</b>
        /// </summary>
        Packaging CreatePackaging(ProductFlatView productFlatView);
    }
}
