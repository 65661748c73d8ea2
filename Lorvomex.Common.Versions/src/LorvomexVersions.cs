/*
 * Holds the fixed list of system versions, this assembly's own version, and a table mapping common
 * module versions to system versions. Each system version property parses a literal string into a
 * new Version on every read. SystemVersions gathers them newest first, and CMNModuleVersions pairs
 * most of them with a module version parsed from string constants in ConvertableVersions. Both
 * arrays are rebuilt on every access, so callers get independent copies. Adding a system version
 * means adding its property and placing it by hand in the arrays, at the position its value sorts
 * to.
 */
using System;
using System.Reflection;

namespace Lorvomex.Common.Versions
{
    #region Lorvomex Version static class

    public static class LorvomexVersions
    {
        #region Module Versions

        /// <summary>
        /// Read from the assembly that contains this class, so it reports the version of this
        /// library's build, not that of the calling program.
        /// </summary>
        public static Version AssemblyVersion => typeof( LorvomexVersions ).Assembly.GetName().Version;

        #endregion

        #region SYSTEM Versions

        public static Version SystemVersion_EDS_2022
        {
            get
            {
                return new Version( "22.00.201.0" );
            }
        }

        public static Version SystemVersion_EDS_2021A
        {
            get
            {
                return new Version( "21.01.201.0" );
            }
        }

        public static Version SystemVersion_EDS_2021
        {
            get
            {
                return new Version( "21.00.201.0" );
            }
        }

        public static Version SystemVersion_EDS_2020_31
        {
            get
            {
                return new Version( "20.31.201.0" );
            }
        }

        public static Version SystemVersion_EDS_2020_2
        {
            get
            {
                return new Version( "20.20.201.0" );
            }
        }

        public static Version SystemVersion_EDS_2020_1
        {
            get
            {
                return new Version( "20.10.201.0" );
            }
        }

        public static Version SystemVersion_EDS_2020
        {
            get
            {
                return new Version( "20.00.202.0" );
            }
        }

        public static Version SystemVersion_EDS_2019B
        {
            get
            {
                return new Version( "19.02.00.0" );
            }
        }

        public static Version SystemVersion_EDS_2019A
        {
            get
            {
                return new Version( "19.01.10.0" );
            }
        }

        public static Version SystemVersion_EDS_2019
        {
            get
            {
                return new Version( "19.00.02.0" );
            }
        }

        public static Version SystemVersion_EDS_2018
        {
            get
            {
                return new Version( "18.11.11.0" );
            }
        }

        public static Version SystemVersion_EDS_2017_1
        {
            get
            {
                return new Version( "17.10.00.0" );
            }
        }

        public static Version SystemVersion_EDS_2017
        {
            get
            {
                return new Version( "17.00.759.0" );
            }
        }

        public static Version SystemVersion_EDS_2016
        {
            get
            {
                return new Version( "16.00.677.0" );
            }
        }

        public static Version SystemVersion_EDS_2015_1
        {
            get
            {
                return new Version( "15.03.664.0" );
            }
        }

        public static Version SystemVersion_EDS_2015
        {
            get
            {
                return new Version( "15.00.526.0" );
            }
        }

        public static Version SystemVersion_EDS_2014
        {
            get
            {
                return new Version( "14.00.445.0" );
            }
        }

        public static Version SystemVersion_EDS_2013_1a
        {
            get
            {
                return new Version( "13.11.355.0" );
            }
        }

        public static Version SystemVersion_EDS_2013_1
        {
            get
            {
                return new Version( "13.10.331.0" );
            }
        }

        public static Version SystemVersion_EDS_2013
        {
            get
            {
                return new Version( "13.00.033.0" );
            }
        }

        public static Version SystemVersion_EDS_2012_1
        {
            get
            {
                // Holds the same value as SystemVersion_EDM_2012 in LorvomexStartVersions. Version
                // equality compares components, so the two are equal even though each read makes a
                // new object.
                return new Version( "12.10.390.0" );
            }
        }

        public static Version SystemVersion_EDS_2012
        {
            get
            {
                // Parses to 12.0.30.0.
                return new Version( "12.00.030.0" );
            }
        }

        #endregion


        #region Sorted lists

        /// <summary>
        /// Ordered from highest to lowest by Version comparison, ending at
        /// SystemVersion_EDS_2012_1; SystemVersion_EDS_2012 is not among the 21 entries. A new
        /// property must be inserted at the position its value sorts to, so the descending order
        /// holds and matches the newest-first order LorvomexStartVersions documents.
        /// </summary>
        public static Version[] SystemVersions
        {
            get
            {
                return new Version[] {
                    SystemVersion_EDS_2022,
                    SystemVersion_EDS_2021A,
                    SystemVersion_EDS_2021,
                    SystemVersion_EDS_2020_31,
                    SystemVersion_EDS_2020_2,
                    SystemVersion_EDS_2020_1,
                    SystemVersion_EDS_2020,
                    SystemVersion_EDS_2019B,
                    SystemVersion_EDS_2019A,
                    SystemVersion_EDS_2019,
                    SystemVersion_EDS_2018,
                    SystemVersion_EDS_2017_1,
                    SystemVersion_EDS_2017,
                    SystemVersion_EDS_2016,
                    SystemVersion_EDS_2015_1,
                    SystemVersion_EDS_2015,
                    SystemVersion_EDS_2014,
                    SystemVersion_EDS_2013_1a,
                    SystemVersion_EDS_2013_1,
                    SystemVersion_EDS_2013,
                    SystemVersion_EDS_2012_1
                };
            }
        }

        /// <summary>
        /// Each pair ties a module version, parsed from the named ConvertableVersions string
        /// constant, to a system version. The link is set only by argument position in each
        /// constructor call, not by matching names; for example, Lorvomex_Common_2016_1_a is paired
        /// with SystemVersion_EDS_2017. The table has 17 entries, running newest first from
        /// SystemVersion_EDS_2022 down to SystemVersion_EDS_2014, so the SystemVersions entries
        /// below 2014 have no pair here.
        /// </summary>
        public static ModuleAndSystemVersionPair[] CMNModuleVersions
        {
            get
            {
                // Version(string) throws if a ConvertableVersions constant is not a parseable
                // version string. Nothing here catches that exception, so it would surface on
                // every read of this property.
                return new ModuleAndSystemVersionPair[] {
                    new ModuleAndSystemVersionPair( new Version( ConvertableVersions.Lorvomex_Common_2022 ), SystemVersion_EDS_2022 ),
                    new ModuleAndSystemVersionPair( new Version( ConvertableVersions.Lorvomex_Common_2021_a ), SystemVersion_EDS_2021A ),
                    new ModuleAndSystemVersionPair( new Version( ConvertableVersions.Lorvomex_Common_2021 ), SystemVersion_EDS_2021 ),
                    new ModuleAndSystemVersionPair( new Version( ConvertableVersions.Lorvomex_Common_2020_31 ), SystemVersion_EDS_2020_31 ),
                    new ModuleAndSystemVersionPair( new Version( ConvertableVersions.Lorvomex_Common_2020_2 ), SystemVersion_EDS_2020_2 ),
                    new ModuleAndSystemVersionPair( new Version( ConvertableVersions.Lorvomex_Common_2020_1 ), SystemVersion_EDS_2020_1 ),
                    new ModuleAndSystemVersionPair( new Version( ConvertableVersions.Lorvomex_Common_2020 ), SystemVersion_EDS_2020 ),
                    new ModuleAndSystemVersionPair( new Version( ConvertableVersions.Lorvomex_Common_2019_b ), SystemVersion_EDS_2019B ),
                    new ModuleAndSystemVersionPair( new Version( ConvertableVersions.Lorvomex_Common_2019_a ), SystemVersion_EDS_2019A ),
                    new ModuleAndSystemVersionPair( new Version( ConvertableVersions.Lorvomex_Common_2019 ), SystemVersion_EDS_2019 ),
                    new ModuleAndSystemVersionPair( new Version( ConvertableVersions.Lorvomex_Common_2018 ), SystemVersion_EDS_2018 ),
                    new ModuleAndSystemVersionPair( new Version( ConvertableVersions.Lorvomex_Common_2017_1 ), SystemVersion_EDS_2017_1 ),
                    new ModuleAndSystemVersionPair( new Version( ConvertableVersions.Lorvomex_Common_2016_1_a ), SystemVersion_EDS_2017 ),
                    new ModuleAndSystemVersionPair( new Version( ConvertableVersions.Lorvomex_Common_2016 ), SystemVersion_EDS_2016 ),
                    new ModuleAndSystemVersionPair( new Version( ConvertableVersions.Lorvomex_Common_2015_1 ), SystemVersion_EDS_2015_1 ),
                    new ModuleAndSystemVersionPair( new Version( ConvertableVersions.Lorvomex_Common_2015 ), SystemVersion_EDS_2015 ),
                    new ModuleAndSystemVersionPair( new Version( ConvertableVersions.Lorvomex_Common_2014 ), SystemVersion_EDS_2014 )
                };
            }
        }

        #endregion
    }

    #endregion
}
