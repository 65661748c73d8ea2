using System;
using System.Collections.Generic;
using PrilaDex.OnlineLicencing.Interfaces.Entities;

namespace PrilaDex.OnlineLicencing.Interfaces
{
    /// <summary>
    /// Rejestr powiązań między funkcjonalnościami modułów a uprawnieniami.
    /// </summary>
    public interface IFunctionalityPermissionsRegistry
    {
        /// <summary>
        /// Zgłaszane po każdej zmianie powiązań.
        /// </summary>
        event EventHandler RelationsChanged;

        /// <summary>
        /// Rejestruje powiązanie.
        /// </summary>
        void RegisterRelation(FunctionalityPermission relation);

        /// <summary>
        /// Rejestruje powiązania.
        /// </summary>
        void RegisterRelations(IEnumerable<FunctionalityPermission> relations);

        /// <summary>
        /// Zwraca wszystkie powiązania.
        /// </summary>
        FunctionalityPermission[] GetAllRelations();

        /// <summary>
        /// Zwraca powiązania modułu (dla podanych funkcjonalności albo wszystkich).
        /// </summary>
        FunctionalityPermission[] GetModuleRelations(string moduleCode, params string[] functionalityCodes);

        /// <summary>
        /// Usuwa wszystkie powiązania.
        /// </summary>
        void RemoveAllRelations();

        /// <summary>
        /// Usuwa powiązania modułu (dla podanych funkcjonalności albo wszystkie).
        /// </summary>
        void RemoveModuleRelations(string moduleCode, params string[] functionalityCodes);

        /// <summary>
        /// Usuwa podane powiązania.
        /// </summary>
        void RemoveModuleRelations(IEnumerable<FunctionalityPermission> relations);
    }
}
