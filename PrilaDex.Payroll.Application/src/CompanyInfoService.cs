/*
 * Builds a list of company descriptions from the databases configured in the main plugin.
 * GetCompanyInfoCollection calls GetCompanyList, which keeps databases of the expected type and
 * groups them by server name. When refreshing, it first asks FDatabase for updated server
 * information and writes changed entries back to the main plugin. Each server group then goes
 * through GetKDInformationsFromServer, which queries the master database once per set of shared
 * credentials to attach a version and a status, and GetCompanyInfo turns each entry into a
 * CompanyInfo. EncryptString is passed as the encryption callback to every plugin parameter read.
 */
using PrilaDex.Administration.BusinessLayer;
using PrilaDex.Administration.BusinessLayer.Models;
using PrilaDex.Administration.Interfaces;
using PrilaDex.Administration.Interfaces.Services;
using PrilaDex.Administration.SQL;
using PrilaDex.Common.Tools;
using PrilaDex.Payroll.Interfaces;
using Lorvomex.Common.Defs;
using Lorvomex.Common.DAL;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Security;
using System.Security.Cryptography;
using System.Text;
using System.Data.SqlClient;
using PrilaDex.Payroll.Application.Resources.SQL;
using PrilaDex.Payroll.Application.Properties;
using PrilaDex.Administration.ApplicationLayer;
using Lorvomex.Common.Subjects.Company;

namespace PrilaDex.Payroll.Application 
{
    public class CompanyInfoService : ICompanyDataListServiceExt1, ICompanyDataListService
    {
        /// <summary>
        /// Its AppVersion is compared with the integer version each database reports, to choose
        /// that database's status.
        /// </summary>
        private readonly IKDApplicationInfo kDApplicationInfo;
        public CompanyInfoService(IKDApplicationInfo kDApplicationInfo)
        {
            this.kDApplicationInfo = kDApplicationInfo;
        }

        /// <summary>
        /// Encryption callback for GetMainPluginParameters: the input is copied to the out
        /// parameter, and FCrypt.Symmetric then encrypts that copy in place through the ref
        /// argument.
        /// </summary>
        private IResult EncryptString(string toCode, out string coded)
        {
            coded = toCode;
            FCrypt.Symmetric.EncryptString(ref coded);
            return CResult.New("EncryptString");
        }

        /// <summary>
        /// Gets KD Information from DB
        /// </summary>
        /// <param name="serverName"></param>
        /// <param name="list"></param>
        private List<IConfiguredDatabaseInfo> GetKDInformationsFromServer(string serverName, IEnumerable<IConfiguredDatabaseInfo> list)
        {
            var resultData = new List<IConfiguredDatabaseInfo>();
            
            try
            {
                // Maps each master-database connection string to the names of the databases that
                // share it, so databases with the same server and admin credentials are queried in
                // one round trip. Example: databases A, B and C, where A and B share credentials,
                // give two keys, one holding [A, B] and one holding [C].
                var sqlConnectionStringModelHolder = new Dictionary<string, List<string>>();
                foreach (var db in list)
                {
                    // Databases whose parameters cannot be read are skipped here, so the grouping
                    // loop below gives them no entry.
                    if (!FDALPluginCyvetroAppsDRUT.GetMainPluginParameters(db, out DALPluginParameterHolderList parametersList, this.EncryptString).Success || parametersList == null)
                        continue;
                    
                    // Connects to master rather than to the company database, with a 5-second
                    // timeout. Because the credentials are part of the string, they also decide
                    // the grouping.
                    string connectionString = string.Format("Data Source={0};Initial Catalog={1};User id={2};Password={3};Connection Timeout=5;",
                        serverName, "master", parametersList["SAUser"].Value.ToStringSafeNull(), parametersList["SAPwd"].Value.ToStringSafeNull());
                    if (sqlConnectionStringModelHolder.ContainsKey(connectionString))
                        sqlConnectionStringModelHolder[connectionString].Add(db.DatabaseName);
                    else
                        sqlConnectionStringModelHolder.Add(connectionString, new List<string> { db.DatabaseName });
                }

                //Get information for each connection string
                foreach (var connectionString in sqlConnectionStringModelHolder)
                {
                    // The names are joined into one string such as "A, B" and sent to the query as
                    // a single @databaseNames parameter.
                    var databaseNames = string.Join(", ", connectionString.Value);
                    // The parameters of the group's first database are read again as a gate. If
                    // this read fails, the else branch marks every database in the group
                    // NotCompatible.
                    if (!string.IsNullOrWhiteSpace(databaseNames)
                        && FDALPluginCyvetroAppsDRUT.GetMainPluginParameters(list.First(c => connectionString.Value.Contains(c.DatabaseName)), out DALPluginParameterHolderList parametersList, this.EncryptString).Success
                        && parametersList != null)
                    {
                        try
                        {
                            using (SqlConnection connection = new SqlConnection(connectionString.Key))
                            {
                                connection.Open();

                                using (SqlCommand command = new SqlCommand(commandSQL.GetKIPCompanyInfo, connection))
                                {
                                    command.Parameters.Add(new SqlParameter("@databaseNames", databaseNames));
                                    using (SqlDataReader reader = command.ExecuteReader())
                                    {
                                        while (reader.Read())
                                        {
                                            try
                                            {
                                                // Columns are read by position, so the query must
                                                // return them in this order: name, integer version,
                                                // version text, a short value where 2 means a
                                                // conversion is in progress, NIP, and full name.
                                                var kdCompanyInfo = new
                                                {
                                                    DatabaseName = reader.GetString(0),
                                                    Version = reader.GetInt32(1),
                                                    AppVersion = reader.GetString(2),
                                                    IsConversionProcess = reader.GetInt16(3) == 2,
                                                    CompanyNIP = reader.GetString(4),
                                                    CompanyFullName = reader.GetString(5)
                                                };

                                                // The version text needs at least two dot-separated
                                                // numeric parts. For example, "2.5.1" becomes
                                                // Version(2, 5). A row that fails here or on a
                                                // column read is dropped by the inner catch, and the
                                                // other rows are still processed.
                                                var appVersion = kdCompanyInfo.AppVersion.Split('.');
                                                // Rows are matched to configured entries by an
                                                // ordinal, case-sensitive name comparison. A row
                                                // whose name matches no entry adds nothing.
                                                var getItem = list.FirstOrDefault(c => c.DatabaseName.Equals(kdCompanyInfo.DatabaseName));
                                                if (getItem is IConfiguredDatabaseInfo2 itemBr && getItem is IConfiguredDatabaseInfo2)
                                                {
                                                    // A version equal to the application's is Ok, any
                                                    // other non-zero version is Old, and 0 is
                                                    // NotCompatible.
                                                    itemBr.DataBaseStatus = kdCompanyInfo.Version.Equals(this.kDApplicationInfo.AppVersion) ? DatabaseStatus.Ok : kdCompanyInfo.Version != 0 ? DatabaseStatus.Old : DatabaseStatus.NotCompatible;
                                                    // When a conversion is in progress, an empty state
                                                    // is passed; otherwise the entry's own State is
                                                    // kept.
                                                    resultData.Add(new CConfiguredDatabaseInfo(itemBr, new Version(Convert.ToInt32(appVersion[0]), Convert.ToInt32(appVersion[1])), kdCompanyInfo.IsConversionProcess ? string.Empty : itemBr.State));
                                                }
                                                else if (getItem != null)
                                                {
                                                    // Entries that are not IConfiguredDatabaseInfo2 get
                                                    // a version and a state but no DataBaseStatus.
                                                    resultData.Add(new CConfiguredDatabaseInfo(getItem, new Version(Convert.ToInt32(appVersion[0]), Convert.ToInt32(appVersion[1])), kdCompanyInfo.IsConversionProcess ? string.Empty : getItem.State));
                                                }
                                            }
                                            catch(Exception ex) { ex.Message.ToString(); }
                                        }
                                    }
                                }
                                connection.Close();
                            }
                        }
                        catch
                        {
                            // If opening the connection or running the query throws, every
                            // database in this group is added with NotCompatible passed as text.
                            foreach (var c in list.Where(c => connectionString.Value.FirstOrDefault(c1 => c1.Equals(c.DatabaseName)) != null))
                                resultData.Add(new CConfiguredDatabaseInfo(c, PrilaDex.Common.Tools.ExtensionMethods.ToStringSafeNull(DatabaseStatus.NotCompatible)));
                        }
                    }
                    else
                    {
                        foreach (var c in list.Where(c => connectionString.Value.FirstOrDefault(c1 => c1.Equals(c.DatabaseName)) != null))
                            resultData.Add(new CConfiguredDatabaseInfo(c, PrilaDex.Common.Tools.ExtensionMethods.ToStringSafeNull(DatabaseStatus.NotCompatible)));
                    }
                    
                }
                
            }
            catch(Exception ex)
            {
                ex.ToString();
                foreach (var c in list.Where(c => resultData.FirstOrDefault(c1 => c1.Equals(c.DatabaseName)) == null))
                    resultData.Add(new CConfiguredDatabaseInfo(c));
            }

            return resultData;
        }

        /// <summary>
        /// A null entry returns null, which callers filter out. An empty FirmName falls back to
        /// "server.database", for example "SRV.Payroll". A missing SystemVersion falls back to the
        /// UnknownDatabase resource text.
        /// </summary>
        private CompanyInfo GetCompanyInfo(IConfiguredDatabaseInfo configuredDatabaseInfo)
        {
            //Company cannot be read
            if (configuredDatabaseInfo == null)
                return null;

            var companyInfo = new CompanyInfo()
            {
                CompanyName = string.IsNullOrEmpty(configuredDatabaseInfo.FirmName) ? string.Join(".", configuredDatabaseInfo.ServerName, configuredDatabaseInfo.DatabaseName) : configuredDatabaseInfo.FirmName,
                DatabaseVersion = configuredDatabaseInfo.SystemVersion == null ? Properties.Resources.UnknownDatabase : configuredDatabaseInfo.SystemVersion.GetReadableVersion(),
                ServerName = configuredDatabaseInfo.ServerName,
                DatabaseName = configuredDatabaseInfo.DatabaseName,
                VisibleModules = configuredDatabaseInfo.SelectedModules
            };

            // Credentials are copied only when the plugin parameters can be read. Both passwords
            // are stored as SecureString.
            if (FDALPluginCyvetroAppsDRUT.GetMainPluginParameters(configuredDatabaseInfo, out DALPluginParameterHolderList parametersList, this.EncryptString).Success && parametersList != null)
            {
                companyInfo.DbAdminName = parametersList["SAUser"].Value.ToStringSafeNull();
                companyInfo.DbUserName = parametersList["UserName"].Value.ToStringSafeNull();
                companyInfo.DbAdminPassword = parametersList["SAPwd"].Value.ToStringSafeNull().ConvertToSecureString();
                companyInfo.DbUserPassword = parametersList["Password"].Value.ToStringSafeNull().ConvertToSecureString();
            }

            // IConfiguredDatabaseCompanyInfo is checked first, so it takes precedence over
            // IConfiguredDatabaseInfo2. Both branches map NotCompatible to IncompatibleVersion, Ok
            // to Correct, and any other status, such as Old, to Warning.
            var internalCompanyInfo = configuredDatabaseInfo as IConfiguredDatabaseCompanyInfo;
            if (internalCompanyInfo != null)
            {
                companyInfo.CompanyNIP = internalCompanyInfo.CompanyNIP;
                companyInfo.CompanyFullName = internalCompanyInfo.CompanyFullName;
                companyInfo.Status = internalCompanyInfo.DataBaseStatus.Equals(DatabaseStatus.NotCompatible) ? CompanyStatus.IncompatibleVersion : internalCompanyInfo.DataBaseStatus.Equals(DatabaseStatus.Ok) ? CompanyStatus.Correct : CompanyStatus.Warning;
            }
            else if (configuredDatabaseInfo is IConfiguredDatabaseInfo2 configuredDatabaseInfo2)
            {
                companyInfo.Status = configuredDatabaseInfo2.DataBaseStatus.Equals(DatabaseStatus.NotCompatible) ? CompanyStatus.IncompatibleVersion : configuredDatabaseInfo2.DataBaseStatus.Equals(DatabaseStatus.Ok) ? CompanyStatus.Correct : CompanyStatus.Warning;
            }
            return companyInfo;
        }


        private List<ICompanyInfo> GetCompanyList(bool update)
        {
            var companylist = new List<ICompanyInfo>();
            try
            {
                if (FDALPlugin.GetMainPluginConfiguredDatabasesInfos(out var configuredDatabaseInfos).Success && configuredDatabaseInfos != null)
                {
                    var dbType = FDatabase.GetExpectedDatabaseType();
                    // Entries that are not IConfiguredDatabaseInfo2, or that have no database
                    // type, are kept. Typed entries are kept only when the type equals the
                    // expected one.
                    var companies = configuredDatabaseInfos.Where(c =>
                    {
                        if (!(c is IConfiguredDatabaseInfo2 c2) || c2.SageDatabaseType == null)
                            return true;
                        return c2.SageDatabaseType?.Equals(dbType) ?? false;
                    });

                    if (companies != null)
                    {
                        // Grouping ignores case, so "SRV" and "srv" count as one server and lead
                        // to one refresh and one set of queries.
                        var groupedCompanies = companies.GroupBy(company => company.ServerName, StringComparer.InvariantCultureIgnoreCase);

                        if (update)
                        {
                            foreach (var item in groupedCompanies)
                            {
                                // Refreshes one server's entries. If this fails, each configured
                                // entry of that server is listed as NotCompatible with the short
                                // text of the failed result.
                                var result = FDatabase.UpdateServerDatabasesInformations(item.Key, item, out List<IConfiguredDatabaseInfo> newConfigurationDatabaseInfos);
                                if (result.Success)
                                {
                                    if (newConfigurationDatabaseInfos != null)
                                    {
                                        newConfigurationDatabaseInfos = GetKDInformationsFromServer(item.Key, newConfigurationDatabaseInfos);
                                        //Replace user and password from main plugin to KP
                                        foreach (var conf in item)
                                        {
                                            // Entries are matched by ServerAndDatabaseName. Only
                                            // an entry that differs from its refreshed counterpart
                                            // and whose parameters can be read is written back to
                                            // the main plugin configuration.
                                            var getDB = newConfigurationDatabaseInfos.FirstOrDefault(c => c.ServerAndDatabaseName.Equals(conf.ServerAndDatabaseName));
                                            if (getDB != null && !conf.Equals(getDB) && FDALPluginCyvetroAppsDRUT.GetMainPluginParameters(conf, out DALPluginParameterHolderList parametersList, this.EncryptString).Success && parametersList != null)
                                                FDALPlugin.ReplaceConfiguredDatabaseFromMainPlugin(conf, getDB, parametersList);
                                        }

                                        // GetCompanyInfo returns null only for null entries, and
                                        // those are dropped here.
                                        var newCompanies = newConfigurationDatabaseInfos.Select(x => GetCompanyInfo(x))?.Where(x => x != null)?.ToList();
                                        companylist.AddRange(newCompanies);
                                    }
                                    else
                                    {
                                        // The refresh succeeded but returned no list, so the
                                        // configured entries are converted directly, without
                                        // querying the server.
                                        companylist.AddRange(item.Select(x => GetCompanyInfo(x))?.Where(x => x != null)?.ToList());
                                    }
                                }
                                else
                                {
                                    //Could not get settings
                                    foreach (var conf in item)
                                        companylist.Add(GetCompanyInfo(new CConfiguredDatabaseInfo(conf, result.ToStringShort()) { DataBaseStatus = DatabaseStatus.NotCompatible }));
                                }
                            }
                        }
                        else
                        {
                            //Get only from configuration file
                            foreach (var item in groupedCompanies)
                            {
                                // Without a refresh, the configured entries go straight to the
                                // server query.
                                var newCompanies = GetKDInformationsFromServer(item.Key, item);
                                companylist.AddRange(newCompanies.Select(x => GetCompanyInfo(x))?.Where(x => x != null)?.ToList());
                            }
                        }
                    }
                }
            }
            catch { }
           
            // If an exception escapes the block above, this list holds only the companies added
            // before it.
            return companylist;
        }

        /// <summary>
        /// Pobiera listę firm dla służb intalacyjnych
        /// </summary>
        public ICollection<ICompanyInfo> GetCompanyInfoCollection()
        {
            // FCompany.CompanyListAutoRefresh chooses between refreshing from the server and using
            // only the configured entries.
            return GetCompanyList(FCompany.CompanyListAutoRefresh);
        }
        
        /// <summary>
        /// Pobiera listę firm dla służb intalacyjnych
        /// </summary>
        /// <param name="update">Jeśli true pobierze dane bezpośrednio z serwera w przeciwnym razie tylko z pliku konfiguracyjnego</param>
        public ICollection<ICompanyInfo> GetCompanyInfoCollection(bool update)
        {
            return GetCompanyList(update); 
        }


    }
}
