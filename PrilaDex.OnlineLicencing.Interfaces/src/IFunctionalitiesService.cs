using PrilaDex.OnlineLicencing.Interfaces.Entities;
using System;
using System.Collections.Generic;

namespace PrilaDex.OnlineLicencing.Interfaces
{
    /// <summary>
    /// Per-module access to Functionality entries, keyed by plain module and functionality codes.
    /// Some methods may return null instead of an empty result, so check before iterating.
    /// </summary>
    public interface IFunctionalitiesService
    {
        /// <summary>
        /// No null or empty contract is stated for this collection. The IsAvailable extension gives
        /// a caller the enabled-and-not-expired test to apply to its items.
        /// </summary>
        ICollection<Functionality> GetModuleFunctionalities(string moduleCode);

        /// <summary>
        /// Zwraca funkcjonalnoœci dla podanego modu³u i typu
        /// </summary>
        /// <param name="moduleCode">Kod modu³u</param>
        /// <param name="functionalityCode">Kod funkcjonalnoœci</param>
        /// <returns>Null, jeœli nie ma funkcjonalnoœci danego typu</returns>
        Functionality GetModuleFunctionality(string moduleCode, string functionalityCode);

        /// <summary>
        /// Sprawdza, czy dany modu³ ma aktywn¹ funkcjonalnoœæ o podanym typie
        /// </summary>
        /// <param name="moduleCode">Kod modu³u</param>
        /// <param name="functionalityCode">Kod funkcjonalnoœci</param>
        /// <returns>true, jeœli modu³ ma tak¹ funkcjonalnoœæ</returns>
        bool IsModuleFunctionalityAvailable(string moduleCode, string functionalityCode);


        /// <summary>
        /// Zwraca dost³pne funkcjonalnoœci dla podanego modu³u
        /// </summary>
        /// <param name="moduleCode">Kod modu³u</param>
        /// <returns>Array lub null jeœli modu³ nie posiada ¿adnej funkcjonalnoœci</returns>
        Functionality[] GetAvailableFunctionalities(string moduleCode);

        /// <summary>
        /// Zwraca dost¿pne funkcjonalnoœci jako s³ownik. Kluczem w s³owniku jest kod modu³u.
        /// Ka¿dy z modu³ów mo¿e posiadaæ wiele funkcjonalnoœci.
        /// </summary>
        Dictionary<String, List<Functionality>> GetAvailableFunctionalitiesDict();
    }
}
