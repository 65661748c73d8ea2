using System;

namespace Lorvomex.Common.Versions
{
    // The CMN versions of the KIP instance (Lorvomex Kadry i Płace), read by Lorvomex.Modules.DAL's ModuleVersionsRegistrar when
    // FApplication.InstanceId is "KIP". Written from the catalogue: the KIP releases are the LorvomexKIP system versions
    // of CyvetroVersions (build 102), paired with themselves like the other lines' CMNModuleVersions, newest first.
    public partial class ModuleVersionsSupplier
    {
        static public ModuleAndSystemVersionPair[] MarketReleasedModuleAndSystemVersionPairsKIP {
            get {
                return new ModuleAndSystemVersionPair[] { new ModuleAndSystemVersionPair(CyvetroVersions.SystemVersion_LorvomexKIP_2021, CyvetroVersions.SystemVersion_LorvomexKIP_2021)
                                                        , new ModuleAndSystemVersionPair(CyvetroVersions.SystemVersion_LorvomexKIP_2020_1, CyvetroVersions.SystemVersion_LorvomexKIP_2020_1)
                                                        };
            }
        }
    }
}
