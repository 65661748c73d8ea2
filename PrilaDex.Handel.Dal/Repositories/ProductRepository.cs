/*
 * Repository for the Core product contract, picked by its full name, whose IProductsNavigator side
 * refuses calls: GetProduct by id and GetProducts are explicit members that throw
 * NotSupportedException.
 */
using PrilaDex.HandelBusinessLayer.Entities;
using System;
using System.Collections.Generic;
using PrilaDex.HandelBusinessLayer.Interfaces.Navigators;

namespace PrilaDex.Handel.Dal.Repositories
{
    public class ProductRepository : PrilaDex.Handel.Core.Interfaces.Repositories.Products.IProductRepository, IProductsNavigator
    {
        Product IProductsNavigator.GetProduct(int id)
        {
            throw new NotSupportedException();
        }

        List<Product> IProductsNavigator.GetProducts()
        {
            throw new NotSupportedException();
        }
    }
}
