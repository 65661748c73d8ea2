/*
 * Selling price type repository whose navigator side refuses every request: both explicit
 * ISellingPriceTypesNavigator methods, listing all types and looking one up by id, throw
 * NotSupportedException. The pricing ISellingPriceTypesRepository, picked by its full name, gets
 * no members here.
 */
using PrilaDex.HandelBusinessLayer.Entities.Prices;
using System;
using System.Collections.Generic;
using PrilaDex.HandelBusinessLayer.Interfaces.Navigators;

namespace PrilaDex.Handel.Dal.Repositories.Pricing
{
    public class SellingPriceTypesRepository : PrilaDex.Handel.Interfaces.Repositories.Pricing.ISellingPriceTypesRepository, ISellingPriceTypesNavigator
    {
        List<SellingPriceType> ISellingPriceTypesNavigator.GetAll()
        {
            throw new NotSupportedException();
        }

        SellingPriceType ISellingPriceTypesNavigator.GetById(int id)
        {
            throw new NotSupportedException();
        }
    }
}
