/*
 * Looks up selling price types, either one by its int id or all of them as a list.
 */
using PrilaDex.HandelBusinessLayer.Entities.Prices;
using System.Collections.Generic;

namespace PrilaDex.HandelBusinessLayer.Interfaces.Navigators
{
    /// <summary>
    /// <b>Nawigator Typów Cen Sprzedaży</b>
    /// </summary>
    public interface ISellingPriceTypesNavigator
    {
        SellingPriceType GetById(int id);

        List<SellingPriceType> GetAll();
    }
}
