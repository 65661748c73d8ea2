/*
 * Builds the list of company entries for configured databases. GetCompanyList asks the main plugin
 * for the configured databases and keeps those matching the expected database type. It groups them
 * by server name, ignoring case, and converts each through GetCompanyInfo. When update is set, it
 * first asks the database layer to refresh each server's database list, replaces stored
 * configurations that changed, and refreshes a company cache. GetCompanyInfo fills a CompanyInfo
 * from the configuration, from plugin parameters read with EncryptString as the callback, and from
 * optional richer interfaces. The two public overloads differ only in where the update flag comes
 * from.
 */
using PrilaDex.Administration.BusinessLayer.Models;
using PrilaDex.Administration.Interfaces;
using PrilaDex.Administration.Interfaces.Services;
using PrilaDex.Administration.ApplicationLayer.Cache;

using PrilaDex.Common.Tools;
using PrilaDex.Tools;

using Lorvomex.Common.DAL;
using Lorvomex.Common.Defs;
using Lorvomex.Common.Subjects.Company;

using System;
using System.Collections.Generic;
using System.Linq;

namespace Lorvomex.MultiCompanyActions.Application.Services
{
    /// <summary>
    /// Metody pomocnicze dotyczące bazy danych Finanse i Księgowość
    /// </summary>
    public class Sage50cCompanyInfoService : ICompanyDataListServiceExt1
    {
        /// <summary>
        /// The class holds no fields, so every call works only from its arguments and the static
        /// helpers it invokes.
        /// </summary>
        public Sage50cCompanyInfoService()
        {
        }

        /// <summary>
        /// Szablon delegacji FDALPluginCyvetroAppsDRUT.EncryptStringDelegate
        /// </summary>
        /// <param name="toCode">Tekst</param>
        /// <param name="coded">Zaszyfrowany tekst</param>
        /// <returns>Rezultat</returns>
        private IResult EncryptString(string toCode, out string coded)
        {
            // coded starts as a copy of the input and is encrypted in place through the ref call.
            // The returned result is created unconditionally; nothing from the encryption call is
            // inspected.
            coded = toCode;
            FCrypt.Symmetric.EncryptString(ref coded);
            return CResult.New("EncryptString");
        }

        /// <summary>
        /// Pobieranie informacji o firmie dla skonfigurowanej bazy danych
        /// </summary>
        /// <param name="configuredDatabaseInfo">Informacje o skonfigurowanej bazie danych</param>
        /// <returns>Informacje o firmie jak i oryginalne informacje o skonfigurowanej bazie danych</returns>
        private Tuple<CompanyInfo, IConfiguredDatabaseInfo> GetCompanyInfo(IConfiguredDatabaseInfo configuredDatabaseInfo)
        {
            using var _ = new PerformanceMeterScope("Pobranie listy firm");
            // A null input yields null instead of a tuple; every caller in GetCompanyList filters
            // those out with Where(x => x != null).
            if (configuredDatabaseInfo == null)
                return null;

            // An empty firm name falls back to server and database joined by a dot, e.g.
            // ServerName "SRV1" and DatabaseName "FK" give "SRV1.FK". A missing SystemVersion
            // becomes the fixed text "Nieznana".
            CompanyInfo companyInfo = new CompanyInfo
            {
                CompanyName = string.IsNullOrEmpty(configuredDatabaseInfo.FirmName) ? string.Join(".", configuredDatabaseInfo.ServerName, configuredDatabaseInfo.DatabaseName) : configuredDatabaseInfo.FirmName,
                DatabaseVersion = configuredDatabaseInfo.SystemVersion == null ? "Nieznana" : configuredDatabaseInfo.SystemVersion.ToString(),
                ServerName = configuredDatabaseInfo.ServerName,
                DatabaseName = configuredDatabaseInfo.DatabaseName,
                VisibleModules = configuredDatabaseInfo.SelectedModules
            };

            // Credentials are filled only when the parameter read succeeds and returns a list;
            // otherwise the four Db* properties keep their defaults.
            if (FDALPluginCyvetroAppsDRUT.GetMainPluginParameters(configuredDatabaseInfo, out DALPluginParameterHolderList lta, EncryptString).Success && lta != null)
            {
                companyInfo.DbAdminName = lta.GetHoldedStringValue("SAUser");
                companyInfo.DbUserName = lta.GetHoldedStringValue("UserName");
                companyInfo.DbAdminPassword = lta.GetHoldedStringValue("SAPwd").ConvertToSecureString();
                companyInfo.DbUserPassword = lta.GetHoldedStringValue("Password").ConvertToSecureString();
            }

            // The company interface is tested first, so only one branch runs. NIP, full name and
            // archive id come only from it. Status values other than Active, Archive or Backup map
            // to NotKnown. An input implementing neither interface leaves Status at its default.
            if (configuredDatabaseInfo is IConfiguredDatabaseCompanyInfo iconfig)
            {
                companyInfo.CompanyNIP = iconfig.CompanyNIP;
                companyInfo.CompanyFullName = iconfig.CompanyFullName;
                companyInfo.Status = iconfig.DataBaseStatus.Equals(DatabaseStatus.Active) ? CompanyStatus.Active
                                                                                          : iconfig.DataBaseStatus.Equals(DatabaseStatus.Archive) ? CompanyStatus.Archive
                                                                                                                                                  : iconfig.DataBaseStatus.Equals(DatabaseStatus.Backup) ? CompanyStatus.Backup
                                                                                                                                                                                                         : CompanyStatus.NotKnown;
                companyInfo.ArchCompanyId = iconfig.ArchCompanyId;
            }
            else
                if (configuredDatabaseInfo is IConfiguredDatabaseInfo2 info2)
                    companyInfo.Status = info2.DataBaseStatus.Equals(DatabaseStatus.Active) ? CompanyStatus.Active
                                                                                    : info2.DataBaseStatus.Equals(DatabaseStatus.Archive) ? CompanyStatus.Archive
                                                                                                                                          : info2.DataBaseStatus.Equals(DatabaseStatus.Backup) ? CompanyStatus.Backup
                                                                                                                                                                                               : CompanyStatus.NotKnown;

            // The original configuration is paired with the result, but GetCompanyList uses only
            // Item1.
            return new Tuple<CompanyInfo, IConfiguredDatabaseInfo>(companyInfo, configuredDatabaseInfo);
        }


        /// <summary>
        /// Pobranie listy baz danych
        /// </summary>
        /// <param name="update">Przeszukuj w poszukiwaniu nowoskonfigurowanych baz danych i aktualizuj listę</param>
        /// <returns>Lista firm</returns>
        private List<ICompanyInfo> GetCompanyList(bool update)
        {

            // The timing label records which mode ran; the scope is disposed when the method
            // returns.
            using var _ = new PerformanceMeterScope($"Pobranie listy firm (GetCompanyList) {(update ? "(aktualizacja)" : "(bez aktualizacji)")}");

            var list = new List<ICompanyInfo>();

            // Any exception here ends processing, and the method returns whatever was collected so
            // far, possibly an empty list.
            try
            {
                // If the plugin call fails or returns null, the method returns an empty list.
                if (FDALPlugin.GetMainPluginConfiguredDatabasesInfos(out IList<IConfiguredDatabaseInfo> configuredDatabaseInfos).Success && configuredDatabaseInfos != null)
                {
                    //W wersji 4.0 mogą występować bazy danych dla Platformy, które nie są bazami danych dla Programu KiK
                    string dbType = FDatabase.GetExpectedDatabaseType();

                    // Entries that are not IConfiguredDatabaseInfo2, or that have a null type, are
                    // kept because of "?? true". Only a non-null type unequal to the expected one,
                    // compared with string.Equals (case-sensitive), drops an entry.
                    var listFiltered = configuredDatabaseInfos.Where(c => (c as IConfiguredDatabaseInfo2)?.SageDatabaseType?.Equals(dbType) ?? true);

                    if (listFiltered != null)
                    {
                        // Server names differing only in case, such as "srv" and "SRV", form one
                        // group.
                        var serverGroup = listFiltered.GroupBy(c => c.ServerName, StringComparer.InvariantCultureIgnoreCase);

                        if (update)
                        {
                            // Each server has its own try, so an exception abandons only that
                            // server's entries. A server whose refresh call does not succeed also
                            // contributes nothing to the list in this mode.
                            foreach (var server in serverGroup)
                                try
                                {
                                    if (FDatabase.UpdateServerDatabasesInformations(server.Key, server, out List<IConfiguredDatabaseInfo> updatedList).Success)
                                    {
                                        if (updatedList != null)
                                        {
                                            //Zaktualizuj bazy danych ze starych dla istniejących na serwerze
                                            foreach (var conf in server)
                                            {
                                                // Stored entries are matched to refreshed ones by
                                                // exact ServerAndDatabaseName equality, and equal
                                                // pairs are left alone.
                                                var replace = updatedList.FirstOrDefault(c => c.ServerAndDatabaseName.Equals(conf.ServerAndDatabaseName));
                                                // A replacement happens only when the stored entry's
                                                // plugin parameters can be read, because those
                                                // parameters are passed along to the replacement.
                                                if (replace != null && !conf.Equals(replace))
                                                    //powinny mieć te same wartości DatabaseId
                                                    if (FDALPluginCyvetroAppsDRUT.GetMainPluginParameters(conf, out DALPluginParameterHolderList lta, EncryptString).Success && lta != null)
                                                        FDALPlugin.ReplaceConfiguredDatabaseFromMainPlugin(conf, replace, lta);
                                            }

                                            // In this branch the output comes from the refreshed
                                            // list, not from the stored group. That list is not
                                            // passed through the database-type filter again.
                                            List<CompanyInfo> companyInfos = updatedList.Select(x => GetCompanyInfo(x)).Where(x => x != null).Select(x => x.Item1).ToList();

                                            list.AddRange(companyInfos);

                                            // The cache is refreshed only here; the non-update
                                            // path and the path where the refresh returns a null
                                            // list leave it untouched.
                                            companyInfos.ForEach(c => CompanyToOpenCache.AddOrRefresh(c));
                                        }
                                        else
                                            list.AddRange(server.Select(x => GetCompanyInfo(x)).Where(x => x != null).Select(x => x.Item1).ToList());
                                    }
                                }
                                catch
                                {
                                }
                        }
                        else
                            foreach (var server in serverGroup)
                                list.AddRange(server.Select(x => GetCompanyInfo(x)).Where(x => x != null).Select(x => x.Item1).ToList());
                    }
                }
            }
            catch
            {
            }

            return list;
        }
        #region ICompanyDataListService

        /// <summary>
        /// Pobieranie listy firm
        /// </summary>
        /// <returns>Lista firm</returns>
        public ICollection<ICompanyInfo> GetCompanyInfoCollection()
            => GetCompanyList(FCompany.CompanyListAutoRefresh);

        #endregion

        #region ICompanyDataListExt1

        /// <summary>
        /// Callers choose the mode explicitly here, while the parameterless overload takes it from
        /// FCompany.CompanyListAutoRefresh.
        /// </summary>
        public ICollection<ICompanyInfo> GetCompanyInfoCollection(bool update)
        {
            return GetCompanyList(update);
        }
        #endregion
    }
}
