/*
 * Generic conversion from one product type to another, with both type parameters constrained to
 * Product.
 */
using PrilaDex.HandelBusinessLayer.Entities;

namespace PrilaDex.HandelBusinessLayer.Converters
{
    interface IProductConverter<OriginalType, DestinationType>
        where OriginalType : Product
        where DestinationType : Product
    {
        DestinationType Convert(OriginalType type);
    }
}
