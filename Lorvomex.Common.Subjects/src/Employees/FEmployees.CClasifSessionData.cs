namespace Lorvomex.Common.Subjects.Employees
{
    using Lorvomex.Common.Defs;
    using System.Collections.Generic;

    partial class FEmployees
    {
        /// <summary>
        /// Per-session cache of classification identifiers; the Empty and null starting values mean
        /// not read yet.
        /// </summary>
        class CClasifSessionData
        {
            #region Quick Cashe
            /// <summary>
            /// Cache Id Wymiaru Znaczników dla Pracowników
            /// </summary>
            public IIdentifier DimZnaczId = CIdentifier.Empty;

            /// <summary>
            /// Cache Id Wymiaru Rodzajów Odbiorcy dla Pracowników
            /// </summary>
            public IIdentifier DimRodzId = CIdentifier.Empty;

            /// <summary>
            /// Cache Id Wymiaru Katalogów Odbiorcy dla Pracowników
            /// </summary>
            public IIdentifier DimKatId = CIdentifier.Empty;

            /// <summary>
            /// Cache GUID dla Klasyfikacji Pracownicy
            /// </summary>
            public IIdentifier EmployeesClasificationId = CIdentifier.Empty;

            /// <summary>
            /// Cache GUID dla Atrybutu Semantycznego Wymiaru Znaczników Elementu Klasyfikacji
            /// </summary>
            public IIdentifier ZnacznikEkId = CIdentifier.Empty;

            /// <summary>
            /// Cache GUID dla Atrybutu Semantycznego Wymiaru Katalogów Elementu Klasyfikacji
            /// </summary>
            public IIdentifier KatalogEkId = CIdentifier.Empty;

            /// <summary>
            /// Cache GUID dla Atrybutu Semantycznego Wymiaru Rodzaju Elementu Klasyfikacji
            /// </summary>
            public IIdentifier RodzajEkId = CIdentifier.Empty;

            /// <summary>
            /// Cache Guidów atrybutów klas elementów klasyfikacji dla wymiaru znaczników.
            /// </summary>
            public Dictionary<string, IIdentifier> CashedZnacznikElemIds = null;

            /// <summary>
            /// Cache Guidów atrybutów klas elementów klasyfikacji dla wymiaru rodzajów.
            /// </summary>
            public Dictionary<string, IIdentifier> CashedRodzajElemIds = null;

            /// <summary>
            /// Cache Guidów atrybutów klas elementów klasyfikacji dla wymiaru katalogów.
            /// </summary>
            public Dictionary<string, IIdentifier> CashedKatalogElemIds = null;
            #endregion
        }
    }
}
