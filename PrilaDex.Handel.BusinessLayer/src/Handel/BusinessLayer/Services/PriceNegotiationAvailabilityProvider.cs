/*
 * Implements IPriceNegotiationAvailabilityProvider explicitly, so its four
 * IsPriceNegotiationAvailable overloads can be reached only through the interface. Every overload,
 * whether given a user, a contractor, both or only the product, throws NotSupportedException
 * without using its arguments, so no caller gets a true or false answer from this type.
 */
using PrilaDex.HandelBusinessLayer.Entities;
using PrilaDex.HandelBusinessLayer.Entities.Products;
using PrilaDex.Users.Interfaces.DTO;
using System;
using PrilaDex.Handel.BusinessLayer.Interfaces;

namespace PrilaDex.Handel.BusinessLayer.Services
{
    public class PriceNegotiationAvailabilityProvider : IPriceNegotiationAvailabilityProvider
    {
        bool IPriceNegotiationAvailabilityProvider.IsPriceNegotiationAvailable(User user, IProductVat product)
        {
            throw new NotSupportedException();
        }

        bool IPriceNegotiationAvailabilityProvider.IsPriceNegotiationAvailable(Contractor contractor, IProductVat product)
        {
            throw new NotSupportedException();
        }

        bool IPriceNegotiationAvailabilityProvider.IsPriceNegotiationAvailable(IProductVat product)
        {
            throw new NotSupportedException();
        }

        bool IPriceNegotiationAvailabilityProvider.IsPriceNegotiationAvailable(User user, Contractor contractor, IProductVat product)
        {
            throw new NotSupportedException();
        }
    }
}
