using System;
using System.Collections.Generic;
using System.Linq;
using Lorvomex.Common.Defs;

namespace Lorvomex.Common.Versions
{
    // This is a versions supplier to be directly used by the Modularization module.
    public partial class ModuleVersionsSupplier : ICMNModuleKnownVersionsSupplier, IProductLineMigrationSupplier
    {
        /// <summary>
        /// Runs once, on first use of the type, so callers invoke StaticConstruct early to make
        /// sure the SessionOpened handler is attached before any session opens.
        /// </summary>
        static ModuleVersionsSupplier() {
            FCommonServer.SessionOpened += FCommonServer_SessionOpened;
        }

        /// <summary>
        /// A new supplier is added to the container on every session opening, not once per process.
        /// </summary>
        static void FCommonServer_SessionOpened(object sender, SessionArgs e) {
            FContainer.AddComponent(new ModuleVersionsSupplier());
        }

        /// <summary>
        /// Empty on purpose: calling it forces the static constructor to run.
        /// </summary>
        public static void StaticConstruct() { }
        public System.Version LowestCompatibleCommonVersion {
            get {
                return new Version(Lorvomex.Common.Versions.CompatibleVersions.LowestCompatibleCommonVersion);
            }
        }
        public System.Version LowestCompatibleDataBaseVersion {
            get {
                return new Version(Lorvomex.Common.Versions.CompatibleVersions.LowestCompatibleDataBaseVersion);
            }
        }
        /// <summary>
        /// Keeps convertible versions whose resource key contains the current product line name
        /// without spaces plus "_". Cyvetro additionally accepts any key containing "Cyvetro". Parse
        /// failures are collected and reported by Verify, and the versions read before the failure
        /// are still returned.
        /// </summary>
        public System.Version[] CurrentProductLineConvertableVersions {
            get {
                CResult lcResult = CResult.New("CurrentProductLineConvertableVersions");
                List<System.Version> versions = new List<Version>();
                try {
                    foreach (KeyValuePair<string, string> lcKVPair in
                            EVRIVIKResourceReader.ReadStringPairs(Lorvomex.Common.Versions.ConvertableVersions.ResourceManager)) {
                        // Spaces are removed so a line name such as "Lorvomex Start" matches keys
                        // like "LorvomexStart_".
                        if (!lcKVPair.Key.Contains(FConfig.ConfigurationProductLineName.Replace(" ", string.Empty) + "_")) {
                            if (EConfigurationProductLine.Cyvetro != FConfig.ConfigurationProductLine) 
                            {
                                continue;
                            }
                            if (!lcKVPair.Key.Contains(EConfigurationProductLine.Cyvetro.ToString()))
                            {
                                continue;
                            }
                        }
                        versions.Add(new Version(lcKVPair.Value));
                    }
                } catch (Exception e) {
                    lcResult.Add(e);
                }

                lcResult.Verify();
                return versions.ToArray();
            }
        }

        /// <summary>
        /// Returns every key/value pair unfiltered, unlike the property above, with no error
        /// collection.
        /// </summary>
        public Dictionary<string, string> AllProductLinesConvertableVersions {
            get {
                return EVRIVIKResourceReader.ReadStringPairs(Lorvomex.Common.Versions.ConvertableVersions.ResourceManager);
            }
        }

        /// <summary>
        /// Only LorvomexStart has a migration source; every other line, including unknown values,
        /// yields null.
        /// </summary>
        public System.Version GetMigrationSourceSystemVersion(EConfigurationProductLine prodLine) {
            CResult lcResult = CResult.New("GetMigrationSourceSystemVersion");
            try {
                switch (prodLine) {
                    case EConfigurationProductLine.Lorvomex:
                        // Older Lorvomex versions have no required Migration version
                        return null;
                    case EConfigurationProductLine.Cyvetro:
                        // Cyvetro has no required Migration version
                        return null;
                    case EConfigurationProductLine.LorvomexStart:
                        return LorvomexStartVersions.SystemVersion_EDM_2014;
                    default:
                        return null;
                }
            } catch (Exception e) {
                lcResult.Add(e);
            }
            lcResult.Verify();
            return null;
        }

        /// <summary>
        /// Uses the configured product line, not a parameter, so the result follows the current
        /// configuration. Only Lorvomex has a target.
        /// </summary>
        public System.Version GetMigrationTargetSystemVersion() {
            CResult lcResult = CResult.New("GetMigrationTargetSystemVersion");
            try {
                switch (FConfig.ConfigurationProductLine) {
                    case EConfigurationProductLine.Lorvomex:
                        return LorvomexVersions.SystemVersion_EDS_2014;
                    case EConfigurationProductLine.Cyvetro:
                        // Cyvetro has no required Migration version
                        return null;
                    case EConfigurationProductLine.LorvomexStart:
                        // Not created by Migration, so no required Migration version
                        return null;
                    default:
                        return null;
                }
            } catch (Exception e) {
                lcResult.Add(e);
            }
            lcResult.Verify();
            return null;
        }

        /// <summary>
        /// Null for any product line outside the three handled, so callers must check before
        /// iterating.
        /// </summary>
        static public ModuleAndSystemVersionPair[] MarketReleasedModuleAndSystemVersionPairs {
            get {
                switch (FConfig.ConfigurationProductLine) {
                    case EConfigurationProductLine.Lorvomex:
                        return LorvomexVersions.CMNModuleVersions;
                    case EConfigurationProductLine.Cyvetro:
                        return CyvetroVersions.CMNModuleVersions;
                    case EConfigurationProductLine.LorvomexStart:
                        return LorvomexStartVersions.CMNModuleVersions;
                    default:
                        return null;
                }
            }
        }
    }
}
