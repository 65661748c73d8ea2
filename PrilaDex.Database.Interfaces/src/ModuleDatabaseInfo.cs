/*
 * Holds a module database version in two forms, an int and a Version, each getter converting from
 * the other when its own is unset. The int packs major*1000000 + minor*1000 + build. The copy
 * constructor reads through the getters, so the copy stores both resolved forms.
 */
using System;
using System.Diagnostics;

namespace PrilaDex.Database.Interfaces
{
    [DebuggerDisplay("ModuleCode={ModuleCode}, ModuleName={ModuleName}, DatabaseVersion={DatabaseVersion}, DatabaseVersionVersion={DatabaseVersionVersion}")]
    public class ModuleDatabaseInfo
    {
        private Version databaseVersionVersion;
        /// <summary>
        /// Any negative value marks the int form as unset.
        /// </summary>
        private int databaseVersion = -1;

        public ModuleDatabaseInfo()
        {
        }

        public ModuleDatabaseInfo(ModuleDatabaseInfo src)
        {
            ModuleCode = src.ModuleCode;
            ModuleName = src.ModuleName;
            DatabaseVersion = src.DatabaseVersion;
            DatabaseVersionVersion = src.DatabaseVersionVersion;
        }

        public string ModuleCode { get; set; }

        public string ModuleName { get; set; }

        public int DatabaseVersion
        {
            get
            {
                // Falls back only when no int was stored and a non-default Version exists; Version
                // 1.2.3 gives 1002003.
                if ((databaseVersion < 0) && (databaseVersionVersion != null) && (databaseVersionVersion != new Version()))
                {
                    return GetIntFromVersion(databaseVersionVersion);
                }

                return databaseVersion;
            }
            set { databaseVersion = value; }
        }

        public Version DatabaseVersionVersion
        {
            get
            {
                // An unset or 0.0 Version yields to a stored int, e.g. 1002003 becomes 1.2.3.0.
                if ((databaseVersionVersion == null || databaseVersionVersion == new Version()) && (databaseVersion >= 0))
                {
                    return GetVersionFromInt(databaseVersion);
                }

                return databaseVersionVersion;
            }
            set { databaseVersionVersion = value; }
        }

        /// <summary>
        /// True only for a directly assigned Version, not one derived from the int.
        /// </summary>
        public bool HasVersionVersion => databaseVersionVersion != null;

        private int GetIntFromVersion(Version ver)
        {
            // An unspecified build of -1 counts as 0; the revision is dropped.
            return ver.Major * 1000000 + ver.Minor * 1000 + Math.Max(ver.Build, 0);
        }

        private Version GetVersionFromInt(int ver)
        {
            return new Version(ver / 1000000, (ver % 1000000) / 1000, ver % 1000, 0);
        }
    }
}
