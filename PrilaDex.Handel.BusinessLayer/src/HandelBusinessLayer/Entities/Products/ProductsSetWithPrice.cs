using PrilaDex.HandelBusinessLayer.Enums;

namespace PrilaDex.HandelBusinessLayer.Entities.Products {

    /// <summary>
    /// Komplet (z własną ceną). Its values live in the shared ProductFlatView.
    /// </summary>
    public class ProductsSetWithPrice : Product {

        public ProductsSetWithPrice() {
        }

        /// <summary>
        /// A null argument leaves the flat view unset; otherwise the shared view is adopted and its
        /// Type is set to SetWithPrice.
        /// </summary>
        public ProductsSetWithPrice(ProductFlatView productRawData) {
            if (productRawData != null) {
                productFlatView = productRawData;
                ProductFlatView.Type = ProductType.SetWithPrice;
            }
        }
    }
}
