using PrilaDex.HandelBusinessLayer.Entities;
using System.Collections.Generic;

namespace PrilaDex.HandelBusinessLayer.Interfaces.Navigators
{
    /// <summary>
    /// Lookups by id and by shortcut return null when nothing is found, so callers must check the
    /// result. GetContractorsLike matches against the sample contractor it is given. GetContractors
    /// returns every contractor.
    /// </summary>
    public interface IContractorsNavigator
    {
        /// <summary>
        /// <b>Metoda tworzy i zwraca sygnaturę obiektu kontrahenta</b>
        /// </summary>
        /// <returns>
        /// Kontrahent
        /// </returns>
        Contractor NewContractor();

        /// <summary>
        /// <b>Metoda wyszukuje i zwraca obiekt kontrahenta o podanym Id</b>
        /// </summary>
        /// <returns>
        /// Znaleziony Kontrahent
        /// </returns>
        /// <remarks>
        /// <UL>
        /// <item>W przypadku nie znalezienia obiektu - zwraca null</item>
        /// </UL>
        /// </remarks>
        Contractor GetContractor(int id);

        /// <summary>
        /// <b>Metoda wyszukuje i zwraca obiekt kontrahenta o podanym skrócie</b>
        /// </summary>
        /// <returns>
        /// Znaleziony Kontrahent
        /// </returns>
        /// <remarks>
        /// <UL>
        /// <item>W przypadku nie znalezienia obiektu - zwraca null</item>
        /// </UL>
        /// </remarks>
        Contractor GetContractorByShortcut(string shortcut);

        /// <summary>
        /// <b>Metoda wyszukuje i zwraca listę kontrahentów na podstawie sygnatury like</b>
        /// </summary>
        /// <returns>
        /// Lista Kontrahentów
        /// </returns>
        List<Contractor> GetContractorsLike(Contractor like);

        /// <summary>
        /// <b>Metoda wyszukuje i zwraca listę wszystki kontrahentów</b>
        /// </summary>
        /// <returns>
        /// Lista Kontrahentów
        /// </returns>
        List<Contractor> GetContractors();
    }
}
