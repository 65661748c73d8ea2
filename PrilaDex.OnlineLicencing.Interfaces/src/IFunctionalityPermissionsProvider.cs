using System;
using System.Collections.Generic;
using PrilaDex.OnlineLicencing.Interfaces.Entities;

namespace PrilaDex.OnlineLicencing.Interfaces
{
    /// <summary>
    /// Dostawca powiązań między funkcjonalnościami modułów a uprawnieniami.
    /// </summary>
    public interface IFunctionalityPermissionsProvider
    {
        /// <summary>
        /// Zgłaszane po zmianie powiązań.
        /// </summary>
        event EventHandler RelationsChanged;

        /// <summary>
        /// Rejestruje powiązania.
        /// </summary>
        void RegisterRelations(IEnumerable<FunctionalityPermission> relations);

        /// <summary>
        /// Zwraca wszystkie zarejestrowane powiązania.
        /// </summary>
        FunctionalityPermission[] GetAllRelations();

        /// <summary>
        /// Usuwa podane powiązania.
        /// </summary>
        void RemoveModuleRelations(IEnumerable<FunctionalityPermission> relations);

        /// <summary>
        /// Zwraca uprawnienia powiązane z dostępnymi funkcjonalnościami.
        /// </summary>
        PermissionId[] GetAllAvailablePermissions();
    }
}
