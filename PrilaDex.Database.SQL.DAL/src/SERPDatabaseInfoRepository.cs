/*
 * Reads and writes per-module database version records through FModulesVersions, converting
 * between IModuleDataBaseVersion and ModuleDatabaseInfo. Every method wraps any failure in a plain
 * Exception with a Polish message and keeps the original as the inner exception.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using PrilaDex.Database.Interfaces;
using Lorvomex.Common.DAL;
using Lorvomex.Common.Defs;

namespace PrilaDex.Database.SQL.DAL
{
    public class SERPDatabaseInfoRepository : PrilaDex.Database.ApplicationLayer.IDatabaseInfoRepository
    {
        public IList<ModuleDatabaseInfo> GetModuleDatabaseInfos()
        {
            try
            {
                IList<IModuleDataBaseVersion> mVersions;
                CResult.Verify(FModulesVersions.GetModulesVersions(out mVersions));
                // Code, Name and Version map to ModuleCode, ModuleName and DatabaseVersionVersion.
                // A null list makes Select throw, and the catch wraps that exception.
                return mVersions.Select(mv => new ModuleDatabaseInfo { ModuleCode = mv.Code, ModuleName = mv.Name, DatabaseVersionVersion = mv.Version }).ToList();
            }
            catch(Exception ex)
            {
                throw new Exception("Problem z odczytaniem wersji modułów z bazy danych.", ex);
            }

        }

        public Version GetModuleDatabaseVersion(string moduleCode)
        {
            try
            {
                IModuleDataBaseVersion mVersion;
                CResult.Verify(FModulesVersions.GetModuleVersionByCode(moduleCode, out mVersion));
                // A null result from the lookup makes this line throw, and the catch wraps that
                // exception.
                return mVersion.Version;
            }
            catch (Exception ex)
            {
                throw new Exception(String.Format("Problem z odczytaniem wersji modułu '{0}' z bazy danych.",moduleCode), ex);
            }

        }

        public void SaveModuleDatabaseInfo(ModuleDatabaseInfo mdinfo)
        {
            try
            {
                // The binaries version comes from the assembly that defines the runtime type of
                // this repository.
                var binVer = this.GetType().Assembly.GetName().Version;
                var dbVer = mdinfo.DatabaseVersionVersion;
                var sysVer = FModulesVersions.SystemVersion;
                // The saved record is always marked OK and stamped with local time from
                // DateTime.Now.
                var moduleVer = new CModuleDataBaseVersion
                {
                    Code = mdinfo.ModuleCode,
                    Name = mdinfo.ModuleName,
                    Version = dbVer,
                    SystemVersion = sysVer,
                    BinariesVersion = binVer,
                    VersionState = EVersionState.OK,
                    InstallDate = DateTime.Now
                };
            CResult.Verify(FModulesVersions.SaveModuleVersion(moduleVer));
            }
            catch (Exception ex)
            {
                // The message names the module by ModuleName, whereas the single-module read names
                // it by ModuleCode.
                throw new Exception(String.Format("Problem z zapisem wersji modułu '{0}' z bazy danych.", mdinfo.ModuleName), ex);
            }
        }
    }

}
