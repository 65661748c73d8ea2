using System.Collections.Generic;
using  PrilaDex.HandelBusinessLayer.Entities.Products;

namespace PrilaDex.HandelBusinessLayer.Interfaces.Navigators
{
    /// <summary>
    /// <b>Nawigator Rodzajów Towarów</b>
    /// </summary>
    public interface IProductKindsNavigator
    {
        /// <summary>
        /// <b>Metoda wyszukuje obiekt Rodzaju Towaru wg. jego Id</b>
        /// </summary>
        /// <returns>
        /// Sygnatura Rodzaju Towaru
        /// </returns>
        ProductKind GetById(int id);

        /// <summary>
        /// <b>Metoda wyszukuje wszystkie obiekty Rodzaju Towaru</b>
        /// </summary>
        /// <returns>
        /// Lista Sygnatur Rodzaju Towaru
        /// </returns>
        List<ProductKind> GetAll();
    }
}
