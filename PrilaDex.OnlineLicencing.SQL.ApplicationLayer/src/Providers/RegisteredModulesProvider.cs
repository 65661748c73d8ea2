/*
 * Collects registered-module information from two sources, the modules reported by
 * FModulesVersions and modules added at run time through RegisterModuleInfo, and answers lookups
 * by module-code prefix. The constructor registers this instance in the Unity container as the
 * container-controlled IRegisteredModulesService, so resolving that service yields this object.
 * The combined list is rebuilt on every call, with database modules first.
 */
using PrilaDex.OnlineLicencing.Interfaces;
using System;
using System.Collections.Generic;
using System.Linq;
using Lorvomex.Common.DAL;
using Lorvomex.Common.Defs;
using Unity;
using Unity.Lifetime;

namespace PrilaDex.OnlineLicencing.SQL.ApplicationLayer.Providers
{
    public class RegisteredModulesProvider : IRegisteredModulesProvider, IRegisteredModulesService
    {
        private List<IRegisteredModule> registeredModules;

        public RegisteredModulesProvider(IUnityContainer unityContainer)
        {
            unityContainer.RegisterInstance<IRegisteredModulesService>(this, new ContainerControlledLifetimeManager());
        }

        public RegisteredModuleInfo GetRegisteredModuleInfo(string moduleCode)
        {
            if (string.IsNullOrWhiteSpace(moduleCode))
            {
                throw new ArgumentException("Nieprawidłowy parametr 'moduleCode': przekazano pusty kod modułu", nameof(moduleCode));
            }
            // Prefix match using culture-sensitive StartsWith, so code FK also matches FKX. The
            // first hit wins, database modules come before run-time ones, and null is returned
            // when nothing matches.
            return GetRegisteredModulesInfos().FirstOrDefault(m => m.Code != null && m.Code.StartsWith(moduleCode));
        }

        public List<RegisteredModuleInfo> GetRegisteredModulesInfos()
        {
            var modInfos = new List<RegisteredModuleInfo>();
            IList<IRegisteredModule> dbRegisteredModules;
            // The call's result goes through CResult.Verify before the out list is used.
            CResult.Verify(FModulesVersions.GetRegisteredModules(out dbRegisteredModules));
            Append(modInfos, dbRegisteredModules);
            Append(modInfos, registeredModules);
            return modInfos;
        }

        private void Append(List<RegisteredModuleInfo> list, IList<IRegisteredModule> regMods)
        {
            if (regMods != null)
            {
                foreach (IRegisteredModule modInfo in regMods)
                {
                    var registeredModuleInfo = new RegisteredModuleInfo(modInfo.Code, modInfo.Name, modInfo.Version);
                    // For modules implementing IRegisteredModule2, the binaries version replaces
                    // the version given to the constructor.
                    if (modInfo is IRegisteredModule2 modInfo2)
                    {
                        registeredModuleInfo.Version = modInfo2.BinariesVersion;
                    }
                    list.Add(registeredModuleInfo);
                }
            }
        }

        public void RegisterModuleInfo(IRegisteredModule modInfo)
        {
            // The list is created on the first registration; entries are appended with no
            // duplicate check.
            if (registeredModules == null)
            {
                registeredModules = new List<IRegisteredModule>();
            }
            registeredModules.Add(modInfo);
        }
    }
}
