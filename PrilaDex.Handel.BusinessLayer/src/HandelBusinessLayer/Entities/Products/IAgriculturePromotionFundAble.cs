/*
 * Marks an entity that carries an agricultural promotion fund id.
 */
namespace PrilaDex.HandelBusinessLayer.Entities.Products
{
    public interface IAgriculturePromotionFundAble
    {
        int AgriculturalPromotionFundId { get; set; }
    }
}
