using System.Collections.Generic;
using PrilaDex.HandelBusinessLayer.Entities;

namespace PrilaDex.HandelBusinessLayer.Interfaces.Navigators
{
    /// <summary>
    /// <b>Nawigator Towarów</b>
    /// </summary>
    public interface IProductsNavigator
    {
        /// <summary>
        /// <b>Metoda wyszukuje towar wg. jego id</b>
        /// </summary>
        /// <returns>
        /// Sygnatura Towaru
        /// </returns>
        Product GetProduct(int id);

        /// <summary>
        /// <b>Metoda wyszukuje wszystkie towary</b>
        /// </summary>
        /// <returns>
        /// Lista Sygnatur Towarów
        /// </returns>
        List<Product> GetProducts();
    }
}
