using PrilaDex.HandelBusinessLayer.Enums;

namespace PrilaDex.HandelBusinessLayer.Entities.Products {

    /// <summary>
    /// Opakowanie. Its values live in the shared ProductFlatView.
    /// </summary>
    public class Packaging : Product {

        public Packaging() {
        }

        /// <summary>
        /// A null argument leaves the flat view unset; otherwise the shared view is adopted and its
        /// Type is set to Packaging.
        /// </summary>
        public Packaging(ProductFlatView productRawData) {
            if (productRawData != null) {
                productFlatView = productRawData;
                ProductFlatView.Type = ProductType.Packaging;
            }
        }
    }
}
