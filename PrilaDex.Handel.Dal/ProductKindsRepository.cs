/*
 * Product kinds repository whose navigator side refuses every request: both explicit
 * IProductKindsNavigator methods, listing all kinds and looking one up by id, throw
 * NotSupportedException. The class adds no members for IProductKindsRepository.
 */
using PrilaDex.HandelBusinessLayer.Entities.Products;
using System;
using System.Collections.Generic;
using PrilaDex.Handel.Core.Interfaces.Repositories.Products;
using PrilaDex.HandelBusinessLayer.Interfaces.Navigators;

namespace PrilaDex.Handel.Dal
{
    public class ProductKindsRepository : IProductKindsRepository, IProductKindsNavigator
    {
        List<ProductKind> IProductKindsNavigator.GetAll()
        {
            throw new NotSupportedException();
        }

        ProductKind IProductKindsNavigator.GetById(int id)
        {
            throw new NotSupportedException();
        }
    }
}
