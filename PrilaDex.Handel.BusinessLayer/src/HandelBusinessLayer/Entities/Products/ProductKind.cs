namespace PrilaDex.HandelBusinessLayer.Entities.Products
{
    /// <summary>
    /// Rodzaj towaru (Product.Kind; read by IProductKindsNavigator).
    /// </summary>
    public class ProductKind
    {
    }
}
