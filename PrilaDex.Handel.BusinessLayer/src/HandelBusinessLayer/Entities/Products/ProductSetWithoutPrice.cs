using PrilaDex.HandelBusinessLayer.Enums;

namespace PrilaDex.HandelBusinessLayer.Entities.Products {

    /// <summary>
    /// Zestaw (bez własnej ceny). Its values live in the shared ProductFlatView.
    /// </summary>
    public class ProductSetWithoutPrice : Product {

        public ProductSetWithoutPrice() {
        }

        /// <summary>
        /// A null argument leaves the flat view unset; otherwise the shared view is adopted and its
        /// Type is set to SetWithoutPrice.
        /// </summary>
        public ProductSetWithoutPrice(ProductFlatView productRawData) {
            if (productRawData != null) {
                productFlatView = productRawData;
                ProductFlatView.Type = ProductType.SetWithoutPrice;
            }
        }
    }
}
