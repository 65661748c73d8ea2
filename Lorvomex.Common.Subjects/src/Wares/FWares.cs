using System;
using Lorvomex.Common.Defs;
using Lorvomex.Common.StructTree.Struct;

namespace Lorvomex.Common.Subjects.Wares
{
    /// <summary>
    /// Podsystem zasobów (towarów) podmiotów. Moduł Podmiotów (SubjectsModule) wywołuje go w tej samej kolejce co
    /// pozostałe podsystemy: StaticConstruct, Initialize/Deinitialize, Install, Upgrade. Kod pierwszego wydania nie mówi,
    /// jakie dane zasobów podsystem trzyma (żadnej tabeli, słownika ani elementu), więc niczego nie przygotowuje
    /// w sesji i niczego nie instaluje ani nie uaktualnia: każdy krok zwraca pusty (udany) wynik.
    /// </summary>
    public static class FWares
    {
        public static void StaticConstruct()
        {
        }

        /// <summary>Brak danych zasobów do przygotowania w sesji.</summary>
        public static IResult Initialize()
        {
            return EVRIVIKParamsValidator.Validate("FWares.Initialize");
        }

        public static IResult Deinitialize()
        {
            return EVRIVIKParamsValidator.Validate("FWares.Deinitialize");
        }

        /// <summary>Brak tabel i słowników zasobów do zainstalowania.</summary>
        public static IResult Install(IModuleInstallParams installParams)
        {
            return new CResult("FWares.Install");
        }

        /// <summary>Brak tabel i słowników zasobów do uaktualnienia.</summary>
        public static IResult Upgrade(IModuleUpgradeParams upgradeParams)
        {
            return new CResult("FWares.Upgrade");
        }

        /// <summary>
        /// Zapisuje element drzewa zasobów (obiekt API Wares woła ją dla klientów COM); zapis i jego sprawdzenia
        /// robi FElements.SaveElement.
        /// </summary>
        public static IResult SaveWaresElement(IElement elem)
        {
            return FElements.SaveElement(elem);
        }
    }
}
