/*
 * Registers the core CMN module with the host's version registry, together with the pairs of
 * module and system versions it ships with. The static constructor sets up ModuleVersionsSupplier
 * before the first call. RegisterModuleVersions then picks one of that supplier's pair lists,
 * registers CMN with the core version and reports it as installed.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Lorvomex.Common.DAL;
using Lorvomex.Common.Defs;
using Lorvomex.Common.Versions;

namespace Lorvomex.Modules.DAL
{
    /// <summary>
    /// Klasa służąca do zarządzania wersjami Symfonii
    /// </summary>
    public static class ModuleVersionsRegistrar
    {
        static ModuleVersionsRegistrar()
        {
            ModuleVersionsSupplier.StaticConstruct();
        }

        /// <summary>
        /// Metoda służąca do rejestracji wersji
        /// </summary>
        /// <returns>Wynik wykonania metody</returns>
        public static IResult RegisterModuleVersions()
        {
            var oResult = CResult.New("RegisterModuleVersions");
            try
            {
                List<Version> firmSystemVersions;
                oResult.CheckAndVerify(FModulesVersions.GetRegisteredSystemVersions(out firmSystemVersions));

                // Registration runs only when at least one system version is already registered; a
                // null or empty list returns the result with nothing registered and no state
                // reported.
                if (firmSystemVersions != null && firmSystemVersions.Count >= 1)
                {
                    var registeredModuleVertions = new List<IRegisteredModuleVersion>();
                    // The application instance id is compared with KIP case-insensitively under
                    // the current culture; a match selects the KIP pair list, and any other id
                    // selects the general list.
                    var systemVertions = Lorvomex.Common.Application.FApplication.InstanceId.Equals("KIP", StringComparison.CurrentCultureIgnoreCase) ?
                        ModuleVersionsSupplier.MarketReleasedModuleAndSystemVersionPairsKIP : ModuleVersionsSupplier.MarketReleasedModuleAndSystemVersionPairs;

                    foreach (ModuleAndSystemVersionPair systemVertion in systemVertions)
                    {
                        registeredModuleVertions.Add(new CRegisteredModuleVersion(systemVertion.ModuleVersion, systemVertion.SystemVersion));
                    }

					// dodanie wersji core
					oResult.CheckAndVerify(FModulesVersions.RegisterModule(
						new CRegisteredModule(
						BuiltInConstants.Modules.CMNModuleGuid, "CMN", "Common", Lorvomex.Common.Defs.EVRIVIKUtility.GetCoreVersion(), 
						(new List<IRegisteredModuleVersion>(registeredModuleVertions)).ToArray())     
					));

                    // uznajemy, że fakt zarejestrowania wersji CMN oznacza stan zainstalowania
					oResult.CheckAndVerify(FModulesVersions.ReportModuleState("CMN", RegisteredModuleState.Installed));
                }
            }
            catch (Exception exc)
            {
                // Exceptions are added to the result instead of being thrown to the caller,
                // InternalPrepare.
                oResult.Add(exc);
            }
            return oResult;
        }
    }
}
