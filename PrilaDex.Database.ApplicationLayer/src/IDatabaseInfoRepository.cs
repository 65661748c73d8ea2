using System;
using System.Collections.Generic;
using PrilaDex.Database.Interfaces;

namespace PrilaDex.Database.ApplicationLayer
{
    /// <summary>
    /// Versions of the modules installed in the open company database.
    /// </summary>
    public interface IDatabaseInfoRepository
    {
        IList<ModuleDatabaseInfo> GetModuleDatabaseInfos();

        Version GetModuleDatabaseVersion(string moduleCode);

        void SaveModuleDatabaseInfo(ModuleDatabaseInfo mdinfo);
    }
}
