using System;
using System.Collections.Concurrent;
using PrilaDex.Administration.Interfaces;

namespace PrilaDex.Administration.ApplicationLayer.Cache
{
    /// <summary>
    /// The companies that can be opened, kept by server and database: the company list puts each company it read
    /// fresh from a server here (AddOrRefresh), the entry read last replacing the one kept before.
    /// </summary>
    public static class CompanyToOpenCache
    {
        private static readonly ConcurrentDictionary<string, ICompanyInfo> companies =
            new ConcurrentDictionary<string, ICompanyInfo>(StringComparer.InvariantCultureIgnoreCase);

        public static void AddOrRefresh(ICompanyInfo companyInfo)
        {
            if (companyInfo == null)
                return;
            companies[string.Join(".", companyInfo.ServerName, companyInfo.DatabaseName)] = companyInfo;
        }
    }
}
