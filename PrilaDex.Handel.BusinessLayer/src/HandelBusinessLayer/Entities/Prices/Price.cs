namespace PrilaDex.HandelBusinessLayer.Entities.Prices
{
    /// <summary>
    /// Base of a product's prices (Product.Prices); the kinds pick them out by their type.
    /// </summary>
    public abstract class Price
    {
    }
}
