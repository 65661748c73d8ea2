using System;
using System.Collections.Generic;
using Lorvomex.Common.Defs;

namespace Lorvomex.Common.DAL
{
    /// <summary>
    /// Zarejestrowany moduł danych wraz z wersją modułu binarnego.
    /// </summary>
    public interface IRegisteredModule2 : IRegisteredModule
    {
        /// <summary>
        /// Wersja modułu danych (modułu binarnego)
        /// </summary>
        Version BinariesVersion { get; }
    }

    /// <summary>
    /// Zarejestrowany moduł danych, który można wyłączyć, z listą modułów powiązanych.
    /// </summary>
    public interface IRegisteredModule3 : IRegisteredModule2
    {
        /// <summary>
        /// Informacja czy dany moduł może zostać wyłączony
        /// </summary>
        bool CanDisable { get; }

        /// <summary>
        /// Lista kodów modułów wymaganych (powiązanych)
        /// </summary>
        List<string> LinkedModulesCodes { get; }

        /// <summary>
        /// Informacja czy moduł wymaga jawnego usunięcia wersji bazy danych
        /// </summary>
        bool ExplicitRemove { get; }
    }
}
