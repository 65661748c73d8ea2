/*
 * Defines the fixed system versions known for start modules, exposes them newest first, and pairs
 * a common module version with the system version it belongs to. Every getter builds fresh Version
 * objects and arrays, so a caller may change a returned array without affecting later reads.
 */
using System;

namespace Lorvomex.Common.Versions
{
    /// <summary>
    /// Classes for Lorvomex start modules
    /// </summary>
    public static class LorvomexStartVersions
    {
        public static Version SystemVersion_EDM_2014
        {
            get
            {
                // Version parses each dot-separated part as an integer, so leading zeros vanish
                // and this value equals 14.0.461.0.
                return new Version( "14.00.461.0" );
            }
        }

        public static Version SystemVersion_EDM_2013
        {
            get
            {
                return new Version( "13.00.004.0" );
            }
        }

        public static Version SystemVersion_EDM_2012
        {
            get
            {
                return new Version( "12.10.390.0" );
            }
        }

        /// <summary>
        /// Newest first, like LorvomexVersions.SystemVersions.
        /// </summary>
        public static Version[] SystemVersions
        {
            get
            {
                return new Version[] {
                    SystemVersion_EDM_2014,
                    SystemVersion_EDM_2013,
                    SystemVersion_EDM_2012
                };
            }
        }

        public static ModuleAndSystemVersionPair[] CMNModuleVersions
        {
            get
            {
                return new ModuleAndSystemVersionPair[] {
                    new ModuleAndSystemVersionPair( new Version( ConvertableVersions.LorvomexStart_Common_2014 ), SystemVersion_EDM_2014 )
                };
            }
        }
    }
}
