/*
 * Lists the released system versions of the Cyvetro product line as static getters, and defines
 * ModuleAndSystemVersionPair to couple a module version with a system version. CMNModuleVersions
 * draws on a subset of those getters to build the pairs.
 * ModuleVersionsSupplier.MarketReleasedModuleAndSystemVersionPairs returns that array when the
 * configured product line is Cyvetro. Because System.Version compares major, then minor, then
 * build, then revision, the ordering of releases rests entirely on those four numbers and not on
 * the property names.
 */
using System;

namespace Lorvomex.Common.Versions
{
    /// <summary>
    /// Catalogue of released system versions for the Cyvetro product line, newest first. Every getter
    /// builds a fresh Version, so callers can never alter the catalogue through a returned
    /// instance.
    /// </summary>
    public static class CyvetroVersions
    {
        /// <summary>
        /// Highest entry in the catalogue; it is not among the pairs returned by CMNModuleVersions,
        /// which start at SystemVersion_LorvomexERP_2026_4.
        /// </summary>
        public static System.Version SystemVersion_LorvomexERP_2027 {
            get {
                return new Version(27, 0, 1, 0);
            }
        }
        public static System.Version SystemVersion_LorvomexERP_2026_4 {
            get {
                // For the lines named with a numeric suffix from here down to 2024_1, minor is ten
                // times that suffix, so _4 gives 40 and 26.40 sorts above 26.30 of the _3 release.
                return new Version(26, 40, 1, 0);
            }
        }
        public static System.Version SystemVersion_LorvomexERP_2026_3 {
            get {
                return new Version(26, 30, 1, 0);
            }
        }
        public static System.Version SystemVersion_LorvomexERP_2026_2 {
            get {
                return new Version(26, 20, 1, 0);
            }
        }
        public static System.Version SystemVersion_LorvomexERP_2026_1 {
            get {
                return new Version(26, 10, 1, 0);
            }
        }
        /// <summary>
        /// Minor 0 places the base yearly release below its numbered updates: 26.0.1 is less than
        /// 26.10.1.
        /// </summary>
        public static System.Version SystemVersion_LorvomexERP_2026 {
            get {
                return new Version(26, 0, 1, 0);
            }
        }
        public static System.Version SystemVersion_LorvomexERP_2025_2 {
            get {
                return new Version(25, 20, 1, 0);
            }
        }
        public static System.Version SystemVersion_LorvomexERP_2025_1 {
            get {
                return new Version(25, 10, 1, 0);
            }
        }
        public static System.Version SystemVersion_LorvomexERP_2025 {
            get {
                return new Version(25, 0, 1, 0);
            }
        }
        public static System.Version SystemVersion_LorvomexERP_2024_2 {
            get {
                return new Version(24, 20, 1, 0);
            }
        }
        public static System.Version SystemVersion_LorvomexERP_2024_1 {
            get {
                return new Version(24, 10, 1, 0);
            }
        }
        public static System.Version SystemVersion_LorvomexERP_2023_2 {
            get {
                // With major and minor equal, build breaks the tie, so 23.20.2 would sort above a
                // 23.20.1 build of the same release.
                return new Version(23, 20, 2, 0); //new builds have a build number of 2
            }
        }
        public static System.Version SystemVersion_LorvomexERP_2023_1 {
            get {
                return new Version(23, 10, 2, 0); //new builds have a build number of 2
            }
        }
        public static System.Version SystemVersion_LorvomexERP_2023 {
            get {
                // Build 1 here beside build 2 in the neighbours has no effect on order between
                // them, because the minors (0, 10, 20) already differ.
                return new Version(23, 0, 1, 0);
            }
        }
        /// <summary>
        /// The name carries the minor directly (20) rather than a single-digit suffix, giving
        /// 22.20.2, which sorts above KIP_2022_1 at 22.10.2.
        /// </summary>
        public static System.Version SystemVersion_LorvomexERP_2022_20 {
            get {
                return new Version(22, 20, 2, 0); //new builds have a build number of 2
            }
        }
        public static System.Version SystemVersion_LorvomexERP_KIP_2022_1 {
            get {
                return new Version(22, 10, 2, 0); //new builds have a build number of 2
            }
        }
        public static System.Version SystemVersion_LorvomexERP_2021_3 {
            get {
                return new Version(21, 30, 1, 0);
            }
        }
        public static System.Version SystemVersion_LorvomexERP_2021_2 {
            get {
                return new Version(21, 20, 1, 0);
            }
        }
        public static System.Version SystemVersion_LorvomexERP_KIP_2021_1 {
            get {
                return new Version(21, 10, 1, 0);
            }
        }
        /// <summary>
        /// Minor 1 slots this release between SystemVersion_LorvomexERP_KIP_2021 (21.0.2) and
        /// SystemVersion_LorvomexERP_KIP_2021_1 (21.10.1).
        /// </summary>
        public static System.Version SystemVersion_LorvomexERP_2021_A {
            get {
                return new Version(21, 1, 1, 0);
            }
        }
        public static System.Version SystemVersion_LorvomexERP_KIP_2021 {
            get {
                return new Version(21, 0, 2, 0); //new builds have a build number of 2
            }
        }
        /// <summary>
        /// Same major and minor as SystemVersion_LorvomexERP_KIP_2021 (21.0.2) but build 102, so
        /// this release sorts above that ERP build and stays distinguishable from it in version
        /// comparisons.
        /// </summary>
        public static System.Version SystemVersion_LorvomexKIP_2021 {
            get {
                return new Version(21, 0, 102, 0); //LorvomexKIP is released with an extra Building flag to address Migration needs.
            }
        }
        public static System.Version SystemVersion_LorvomexERP_KIP_2020_5 {
            get {
                return new Version(20, 50, 2, 0); //new builds have a build number of 2
            }
        }
        public static System.Version SystemVersion_LorvomexERP_2020_4 {
            get {
                // Build 2 without the trailing note found on similar lines; ordering against
                // 20.50.2 above and 20.20.1 below is settled by minor alone.
                return new Version(20, 40, 2, 0);
            }
        }
        public static System.Version SystemVersion_LorvomexERP_KIP_2020_2 {
            get {
                return new Version(20, 20, 1, 0);
            }
        }
        public static System.Version SystemVersion_LorvomexERP_KIP_2020_1 {
            get {
                return new Version(20, 10, 2, 0); //new builds have a build number of 2
            }
        }
        /// <summary>
        /// Pairs with SystemVersion_LorvomexERP_KIP_2020_1 (20.10.2); build 102 keeps the two apart
        /// while leaving major and minor identical.
        /// </summary>
        public static System.Version SystemVersion_LorvomexKIP_2020_1 {
            get {
                return new Version(20, 10, 102, 0); //LorvomexKIP is released with an extra Building flag to address Migration needs.
            }
        }
        public static System.Version SystemVersion_LorvomexERP_KIP_2020 {
            get {
                return new Version(20, 0, 2, 0); //new builds have a build number of 2
            }
        }
        public static System.Version SystemVersion_LorvomexERP_2019_5 {
            get {
                return new Version(19, 50, 1, 0);
            }
        }
        public static System.Version SystemVersion_LorvomexERP_KIP_2019_2 {
            get {
                return new Version(19, 20, 1, 0);
            }
        }
        /// <summary>
        /// Minors 12, 13 and 14 for the lettered b, c and d releases fall between 19.10 and 19.20,
        /// so they sort after SystemVersion_LorvomexERP_KIP_2019_1 and before
        /// SystemVersion_LorvomexERP_KIP_2019_2.
        /// </summary>
        public static System.Version SystemVersion_LorvomexERP_KIP_2019_1_d {
            get {
                return new Version(19, 14, 1, 0);
            }
        }
        public static System.Version SystemVersion_LorvomexERP_2019_1_c {
            get {
                return new Version(19, 13, 1, 0);
            }
        }
        public static System.Version SystemVersion_LorvomexERP_KIP_2019_1_b {
            get {
                return new Version(19, 12, 1, 0);
            }
        }
        public static System.Version SystemVersion_LorvomexERP_KIP_2019_1 {
            get {
                return new Version(19, 10, 2, 0); //new builds have a build number of 2
            }
        }
        public static System.Version SystemVersion_LorvomexERP_KIP_2019_a {
            get {
                return new Version(19, 1, 1, 0);
            }
        }
        public static System.Version SystemVersion_LorvomexERP_KIP_2019 {
            get {
                return new Version(19, 0, 1, 0);
            }
        }
        /// <summary>
        /// Minor 21 places the "a" release just above SystemVersion_LorvomexERP_KIP_2018_2 at
        /// 18.20.
        /// </summary>
        public static System.Version SystemVersion_LorvomexERP_KIP_2018_2a {
            get {
                return new Version(18, 21, 1, 0);
            }
        }
        public static System.Version SystemVersion_LorvomexERP_KIP_2018_2 {
            get {
                return new Version(18, 20, 1, 0);
            }
        }
        public static System.Version SystemVersion_SERP_2018_1a {
            get {
                return new Version(18, 11, 1, 0);
            }
        }
        /// <summary>
        /// Build 8 does not lift this above 18.11.1, because minor 10 is compared first and is
        /// lower than 11.
        /// </summary>
        public static System.Version SystemVersion_Sage50c_2018_1 {
            get {
                return new Version(18, 10, 8, 0);
            }
        }
        public static System.Version SystemVersion_LorvomexERP_KIP_2018_b {
            get {
                return new Version(18, 2, 1, 0);
            }
        }
        /// <summary>
        /// From here down, builds run into the tens and hundreds, but order between releases is
        /// still fixed by major and minor; for example 18.1.21 is below 18.2.1.
        /// </summary>
        public static System.Version SystemVersion_LorvomexERP_2018_a {
            get {
                return new Version(18, 1, 21, 0);
            }
        }
        public static System.Version SystemVersion_LorvomexERP_KIP_2018 {
            get {
                return new Version(18, 0, 34, 0);
            }
        }
        public static System.Version SystemVersion_LorvomexERP_2017 {
            get {
                return new Version(17, 0, 7, 0);
            }
        }
        /// <summary>
        /// 16.11.758 sorts above 16.10.755 on minor alone; the larger build would matter only if
        /// minors were equal.
        /// </summary>
        public static System.Version SystemVersion_LorvomexERP_2016_1a {
            get {
                return new Version(16, 11, 758, 0);
            }
        }
        public static System.Version SystemVersion_LorvomexERP_2016_1 {
            get {
                return new Version(16, 10, 755, 0);
            }
        }
        public static System.Version SystemVersion_LorvomexERP_2016_c {
            get {
                // Minor 3 with build 750 keeps this above SystemVersion_LorvomexERP_2016 at
                // 16.0.733.
                return new Version(16, 3, 750, 0); // new scheme, recognized: 16.3.750
            }
        }
        public static System.Version SystemVersion_LorvomexERP_2016 {
            get {
                return new Version(16, 0, 733, 0); // new scheme, recognized: 16.0.733
            }
        }
        public static System.Version SystemVersion_LorvomexERP_2015_c {
            get {
                return new Version(15, 3, 670, 0); // new scheme, recognized: 15.3.670
            }
        }
        public static System.Version SystemVersion_LorvomexERP_2015_b {
            get {
                return new Version(15, 2, 631, 0); // new scheme, recognized: 15.2.631
            }
        }
        public static System.Version SystemVersion_LorvomexERP_2015 {
            get {
                return new Version(15, 0, 528, 0); // new scheme, recognized: 15.0.528
            }
        }
        public static System.Version SystemVersion_LorvomexERP_2014_1 {
            get {
                // Minor 10 puts 14.10.210 above SystemVersion_Cyvetro2014_b (14.2.474) even though
                // its build is smaller.
                return new Version(14, 10, 210, 0); // new version scheme. Real is 14.10.210
            }
        }
        public static System.Version SystemVersion_Cyvetro2014_b {
            get {
                return new Version(14, 2, 474, 0);
            }
        }
        public static System.Version SystemVersion_Cyvetro2014_a {
            get {
                return new Version(14, 1, 459, 0);
            }
        }
        public static System.Version SystemVersion_Cyvetro2014 {
            get {
                // The largest build among the 14.x entries, yet 14.0.708 is the lowest of them
                // because minor 0 is compared before build.
                return new Version(14, 0, 708, 0);
            }
        }
        /// <summary>
        /// Minor 10 puts this patch above SystemVersion_Cyvetro2013 (13.0.40) regardless of build.
        /// </summary>
        public static System.Version SystemVersion_Cyvetro2013_1_Patch_June {
            get {
                return new Version(13, 10, 416, 0);
            }
        }
        public static System.Version SystemVersion_Cyvetro2013 {
            get {
                return new Version(13, 0, 40, 0);
            }
        }
        public static System.Version SystemVersion_Cyvetro2012a {
            get {
                return new Version(12, 1, 14, 0);
            }
        }
        public static System.Version SystemVersion_Cyvetro2012 {
            get {
                return new Version(12, 0, 21, 0);
            }
        }

        /// <summary>
        /// Each call allocates a new array of new pairs, so a caller that reorders or overwrites
        /// elements does not affect later calls. Every pair uses the same release for module and
        /// system, with the getter invoked twice, so the two Version objects are equal by value but
        /// distinct instances. The order is descending: 26.40 first, 22.10 last.
        /// </summary>
        public static ModuleAndSystemVersionPair[] CMNModuleVersions {
            get { return new ModuleAndSystemVersionPair[] { new ModuleAndSystemVersionPair(SystemVersion_LorvomexERP_2026_4, SystemVersion_LorvomexERP_2026_4)
                                                          , new ModuleAndSystemVersionPair(SystemVersion_LorvomexERP_2026_3, SystemVersion_LorvomexERP_2026_3)
                                                          , new ModuleAndSystemVersionPair(SystemVersion_LorvomexERP_2026_2, SystemVersion_LorvomexERP_2026_2)
                                                          , new ModuleAndSystemVersionPair(SystemVersion_LorvomexERP_2026_1, SystemVersion_LorvomexERP_2026_1) 
                                                          , new ModuleAndSystemVersionPair(SystemVersion_LorvomexERP_2025_2, SystemVersion_LorvomexERP_2025_2)
                                                          , new ModuleAndSystemVersionPair(SystemVersion_LorvomexERP_2025_1, SystemVersion_LorvomexERP_2025_1) 
                                                          , new ModuleAndSystemVersionPair(SystemVersion_LorvomexERP_2024_2, SystemVersion_LorvomexERP_2024_2)
                                                          , new ModuleAndSystemVersionPair(SystemVersion_LorvomexERP_2024_1, SystemVersion_LorvomexERP_2024_1)
                                                          , new ModuleAndSystemVersionPair(SystemVersion_LorvomexERP_2023_2, SystemVersion_LorvomexERP_2023_2)
                                                          , new ModuleAndSystemVersionPair(SystemVersion_LorvomexERP_2023_1, SystemVersion_LorvomexERP_2023_1)
                                                          , new ModuleAndSystemVersionPair(SystemVersion_LorvomexERP_2023, SystemVersion_LorvomexERP_2023)
                                                          , new ModuleAndSystemVersionPair(SystemVersion_LorvomexERP_2022_20, SystemVersion_LorvomexERP_2022_20)
                                                          , new ModuleAndSystemVersionPair(SystemVersion_LorvomexERP_KIP_2022_1, SystemVersion_LorvomexERP_KIP_2022_1)
                                                          };
            }
        }
    }
    /// <summary>
    /// Holds a module version and a system version fixed at construction; nothing replaces them
    /// afterwards, and neither argument is checked, so either may be null.
    /// </summary>
    public class ModuleAndSystemVersionPair
    {
        private System.Version moduleVersion;
        private System.Version systemVersion;
        /// <summary>
        /// Stores the references as given; no copy is made and no check ties the module version to
        /// the system version.
        /// </summary>
        public ModuleAndSystemVersionPair(System.Version moduleVersion, System.Version systemVersion) {
            this.moduleVersion = moduleVersion;
            this.systemVersion = systemVersion;
        }
        /// <summary>
        /// Returns the stored reference; System.Version is immutable, so sharing the instance
        /// cannot change the pair.
        /// </summary>
        public System.Version ModuleVersion {
            get { return moduleVersion; }
        }
        /// <summary>
        /// Same as ModuleVersion: null if null was passed to the constructor.
        /// </summary>
        public System.Version SystemVersion {
            get { return systemVersion; }
        }
    }
}
