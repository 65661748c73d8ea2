/*
 * Builds the list of company entries for the configured payroll databases. GetCompanyList reads
 * the configured databases from the main plugin and keeps those whose database type is unset or
 * matches the expected type. It then groups them by server name. With update on, it first
 * refreshes each server's database info and writes changed entries back to the plugin
 * configuration. GetKDInformationsFromServer queries each server for version and status per
 * database, and GetCompanyInfo turns each entry into a CompanyInfo with credentials and a
 * CompanyStatus. Most exceptions are absorbed, so callers may get a partial list instead of an
 * exception.
 */
using System;
using System.Collections.Generic;
using PrilaDex.Company.Interfaces;
using PrilaDex.Administration.Interfaces;
using PrilaDex.Company.Interfaces.DTO;
using PrilaDex.Payroll.Interfaces;
using Lorvomex.Common.Defs;
using Lorvomex.Common.DAL;
using PrilaDex.Company.Interfaces.Services;
using Lorvomex.Common.Subjects.Company;
using PrilaDex.Common.Tools;
using System.Data.SqlClient;
using System.Linq;
using PrilaDex.Payroll.Common;
using PrilaDex.Payroll.Application.Properties;
using PrilaDex.Payroll.Application.Resources.SQL;

namespace PrilaDex.Payroll.Application
{
	public class KDCompanyListService : ICompanyListService
    {
        /// <summary>
        /// Its AppVersion is the reference value each database's stored version is compared
        /// against.
        /// </summary>
        private readonly IKDApplicationInfo kDApplicationInfo;

        public KDCompanyListService(IKDApplicationInfo kDApplicationInfo)
        {
            this.kDApplicationInfo = kDApplicationInfo;
        }

        /// <summary>
        /// Callback for GetMainPluginParameters. It copies toCode into coded, lets
        /// FCrypt.Symmetric.EncryptString rewrite that copy in place through the ref, and reports a
        /// CResult named "EncryptString".
        /// </summary>
        private IResult EncryptString(string toCode, out string coded)
        {
            coded = toCode;
            FCrypt.Symmetric.EncryptString(ref coded);

            return CResult.New("EncryptString");
        }

        /// <summary>
        /// Metoda zwraca zestaw bazdanych sprawdzonych na podstawie serwer danych
        /// </summary>
        /// <param name="serverName">Nazwa serwera SQL na którym została załadowana lista baz</param>
        /// <param name="list">Bazy na serwerze</param>
        private List<IConfiguredDatabaseInfo> GetKDInformationsFromServer(string serverName, IEnumerable<IConfiguredDatabaseInfo> list)
        {
            // Entries whose plugin parameters can't be read, or come back null, join no group and
            // are left out of the result unless the outer catch runs. Each remaining group
            // produces one query, and its rows fill resultData.
            List<IConfiguredDatabaseInfo> resultData = new List<IConfiguredDatabaseInfo>();
            try
            {
                // Keyed by the full connection string to master, so databases that share the admin
                // user and password on this server form one group. For example, PAY01 and PAY02
                // with equal credentials give one key holding [PAY01, PAY02].
                var connectionStrings = new Dictionary<string, List<string>>();
                foreach (var item in list)
                {
                    DALPluginParameterHolderList parameters;
                    if (FDALPluginCyvetroAppsDRUT.GetMainPluginParameters(item, out parameters, EncryptString).Success)
                    {
                        if (parameters != null)
                        {
                            // Connects to master with the admin credentials rather than to a
                            // payroll database. The 5 second timeout bounds how long an
                            // unreachable server delays the list.
                            string connectionString = string.Format("Data Source={0};Initial Catalog={1};" +
                                                                    "User id={2};Password={3};" +
                                                                    "Connection Timeout=5;",
                            serverName, "master", parameters["SAUser"].Value.ToStringSafeNull(), parameters["SAPwd"].Value.ToStringSafeNull());
                            if (connectionStrings.ContainsKey(connectionString))
                            {
                                connectionStrings[connectionString].Add(item.DatabaseName);
                            }
                            else
                            {
                                connectionStrings.Add(connectionString, new List<string>() { item.DatabaseName });
                            }
                        }
                    }
                }
                foreach (var connectionString in connectionStrings)
                {
                    // All names of the group go into one comma-separated parameter, for example
                    // "PAY01, PAY02", so one query covers the whole group.
                    var databasesFromServer = string.Join(", ", connectionString.Value);
                    DALPluginParameterHolderList parameters;
                    // Parameters are checked again on the first database of this group only; if that
                    // check fails, every database in this group is marked BadSage.
                    if (!string.IsNullOrWhiteSpace(databasesFromServer) && FDALPluginCyvetroAppsDRUT.GetMainPluginParameters(list.First(c => connectionString.Value.Contains(c.DatabaseName)), out parameters, EncryptString).Success && parameters != null)
                    {
                        try
                        {
                            // Any failure to open the connection or run the query lands in the
                            // catch below, which marks the whole group as failed.
                            using (var sqlConnection = new SqlConnection(connectionString.Key))
                            {
                                sqlConnection.Open();
                                using (var command = new SqlCommand(commandSQL.GetKIPCompanyInfo, sqlConnection))
                                {
                                    command.Parameters.Add(new SqlParameter("@databaseNames", databasesFromServer));
                                    using (var reader = command.ExecuteReader())
                                    {
                                        while (reader.Read())
                                        {
                                            try
                                            {
                                                // A value of 2 in column 3 flags a conversion
                                                // process. Any other value, such as 0 or 1, leaves
                                                // the flag false.
                                                var kdCompanyInfo = new
                                                {
                                                    DatbaseName = reader.GetString(0),
                                                    Version = reader.GetInt32(1),
                                                    AppVersion = reader.GetString(2),
                                                    IsConversionProcess = reader.GetInt16(3) == 2 ? true : false,
                                                    Column4 = reader.GetString(4),
                                                    Column5 = reader.GetString(5)
                                                };
                                                // Only the first two dot-separated parts are used,
                                                // so "3.7.120" becomes Version(3, 7). A value
                                                // without a dot throws inside the row's try, and
                                                // that row is skipped.
                                                var verisons = kdCompanyInfo.AppVersion.Split('.');
                                                // Matched by an exact, case-sensitive name
                                                // comparison. A row whose name matches no configured
                                                // entry adds nothing.
                                                var configuredDatabase = list.FirstOrDefault(c => c.DatabaseName.Equals(kdCompanyInfo.DatbaseName));
                                                if (configuredDatabase is IConfiguredDatabaseInfo2 db)
                                                {
                                                    // The stored version is compared with the
                                                    // application's. With AppVersion 12, a row version
                                                    // of 12 gives Ok, 0 gives BadSage, and 11 gives
                                                    // LegacyVersion. The status is set on the matched
                                                    // configured entry before it is wrapped.
                                                    db.DataBaseStatus = kdCompanyInfo.Version.Equals(kDApplicationInfo.AppVersion) ? DatabaseStatus.Ok : kdCompanyInfo.Version == 0 ? DatabaseStatus.BadSage : DatabaseStatus.LegacyVersion;
                                                    // While a conversion process runs, the state text is
                                                    // replaced by an empty string. Otherwise the
                                                    // configured state is kept.
                                                    resultData.Add(new CConfiguredDatabaseInfo(db, new Version(Convert.ToInt32(verisons[0]), Convert.ToInt32(verisons[1])),
                                                        kdCompanyInfo.IsConversionProcess ? string.Empty : configuredDatabase.State));
                                                }
                                                else if (configuredDatabase != null)
                                                {
                                                    // Entries not implementing IConfiguredDatabaseInfo2
                                                    // get a version and state but no DataBaseStatus.
                                                    resultData.Add(new CConfiguredDatabaseInfo(configuredDatabase, new Version(Convert.ToInt32(verisons[0]), Convert.ToInt32(verisons[1])),
                                                        kdCompanyInfo.IsConversionProcess ? string.Empty : configuredDatabase.State));
                                                }
                                            }
                                            catch (Exception e1)
                                            {
                                                // The exception is discarded. Only this row is
                                                // dropped, and reading continues with the next row.
                                                e1.Message.ToString();
                                            }

                                        }
                                    }
                                }
                                sqlConnection.Close();
                            };
                        }
                        catch
                        {
                            // Every database of the failed group is added with the BadSage status
                            // text as its state. GetCompanyInfo later reports these as
                            // IncompatibleVersion when the entry carries a BadSage status.
                            foreach (var item in list.Where(c => connectionString.Value.FirstOrDefault(c1 => c1.Equals(c.DatabaseName)) != null))
                            {
                                resultData.Add(new CConfiguredDatabaseInfo(item, DatabaseStatus.BadSage.ToStringSafeNull()));
                            }
                        }
                    }
                    else
                    {
                        // Same handling as a failed connection: the group is reported without
                        // querying the server.
                        foreach (var item in list.Where(c => connectionString.Value.FirstOrDefault(c1 => c1.Equals(c.DatabaseName)) != null))
                        {
                            resultData.Add(new CConfiguredDatabaseInfo(item, DatabaseStatus.BadSage.ToStringSafeNull()));
                        }
                    }
                }
            }
            catch (Exception e)
            {
                e.ToString();
                // After an unexpected error, each configured database not yet in resultData
                // (compared by DatabaseName) is still added from its configuration alone. No
                // configured database is then left out.
                foreach (var conf in list.Where(c => resultData.FirstOrDefault(c1 => string.Equals(c1.DatabaseName, c.DatabaseName)) == null))
                {
                    resultData.Add(new CConfiguredDatabaseInfo(conf));
                }
            }
            return resultData;
        }

        /// <summary>
        /// Returns null for null input. GetCompanyList filters such results out.
        /// </summary>
        private CompanyInfo GetCompanyInfo(IConfiguredDatabaseInfo configuredDatabaseInfo)
        {
            if (configuredDatabaseInfo == null)
            {
                return null;
            }
            // Without a firm name, the entry is labelled "server.database", for example
            // "SRV1.PAY01". Without a system version, the UnknownDatabase resource text is shown.
            CompanyInfo result = new CompanyInfo
            {
                CompanyName = String.IsNullOrEmpty(configuredDatabaseInfo.FirmName) ? String.Join(".", configuredDatabaseInfo.ServerName, configuredDatabaseInfo.DatabaseName) : configuredDatabaseInfo.FirmName,
                DatabaseVersion = configuredDatabaseInfo.SystemVersion == null ? Properties.Resources.UnknownDatabase : VersionHelpers.GetReadableVersion(configuredDatabaseInfo.SystemVersion),
                ServerName = configuredDatabaseInfo.ServerName,
                DatabaseName = configuredDatabaseInfo.DatabaseName,
                VisibleModules = configuredDatabaseInfo.SelectedModules
            };

            IConfiguredDatabaseInfo2 configuredDatabase;
            DALPluginParameterHolderList parametersList;
            // If the parameters can't be read, the credential fields stay unset, but the entry is
            // still returned.
            if (FDALPluginCyvetroAppsDRUT.GetMainPluginParameters(configuredDatabaseInfo, out parametersList, EncryptString).Success)
            {
                if (parametersList != null)
                {
                    result.DbAdminName = parametersList["SAUser"].Value.ToStringSafeNull();
                    result.DbUserName = parametersList["UserName"].Value.ToStringSafeNull();
                    // Passwords are converted to secure strings, while user names stay plain text.
                    result.DbAdminPassword = parametersList["SAPwd"].Value.ToStringSafeNull().ConvertToSecureString();
                    result.DbUserPassword = parametersList["Password"].Value.ToStringSafeNull().ConvertToSecureString();
                }
            }
            // Checked before IConfiguredDatabaseInfo2. The assignment below compiles only because
            // IConfiguredDatabaseCompanyInfo extends that interface, so the broader check would
            // otherwise catch these entries and skip CompanyNIP and CompanyFullName.
            if (configuredDatabaseInfo is IConfiguredDatabaseCompanyInfo)
            {
                configuredDatabase = configuredDatabaseInfo as IConfiguredDatabaseCompanyInfo;
                result.CompanyNIP = (configuredDatabase as IConfiguredDatabaseCompanyInfo).CompanyNIP;
                result.CompanyFullName = (configuredDatabase as IConfiguredDatabaseCompanyInfo).CompanyFullName;
                // BadSage maps to IncompatibleVersion, Ok to Correct, and every other status,
                // including legacy, to Warning.
                result.Status = configuredDatabase.DataBaseStatus.Equals(DatabaseStatus.BadSage) ? CompanyStatus.IncompatibleVersion : configuredDatabase.DataBaseStatus.Equals(DatabaseStatus.Ok) ? CompanyStatus.Correct : CompanyStatus.Warning;
            }
            else if (configuredDatabaseInfo is IConfiguredDatabaseInfo2)
            {
                // Entries implementing neither interface keep Status at its default.
                configuredDatabase = configuredDatabaseInfo as IConfiguredDatabaseInfo2;
                result.Status = configuredDatabase.DataBaseStatus.Equals(DatabaseStatus.BadSage) ? CompanyStatus.IncompatibleVersion : configuredDatabase.DataBaseStatus.Equals(DatabaseStatus.Ok) ? CompanyStatus.Correct : CompanyStatus.Warning;
            }
            return result;
        }

        /// <summary>
        /// With update true, each server's database info is refreshed, and changed entries are
        /// saved back before companies are built. With update false, servers are queried directly
        /// from the current configuration.
        /// </summary>
        private List<ICompanyInfo> GetCompanyList(bool update)
        {
            List<ICompanyInfo> result = new List<ICompanyInfo>();
            try
            {
                IList<IConfiguredDatabaseInfo> configuredDatabases;
                if (FDALPlugin.GetMainPluginConfiguredDatabasesInfos(out configuredDatabases).Success && configuredDatabases != null)
                {
                    var dBtype = FDatabase.GetExpectedDatabaseType();
                    // Entries with no database type set are kept, as are those whose type equals
                    // the expected one. Entries of any other type are dropped.
                    var configuredDBslist = configuredDatabases.Where(c =>
                    {
                        var configDB = c as IConfiguredDatabaseInfo2;
                        return configDB.SageDatabaseType == null ? true : configDB.SageDatabaseType?.Equals(dBtype) == true ? true : false;
                    });
                    if (configuredDBslist != null)
                    {
                        // Grouping ignores case, so "srv1" and "SRV1" form one group and get one
                        // server query.
                        var byServer = configuredDBslist.GroupBy(c => c.ServerName, StringComparer.InvariantCultureIgnoreCase);
                        if (update)
                        {
                            foreach (var cSrv in byServer)
                            {
                                // cDB receives the refreshed entries for this server, which are
                                // then enriched with version and status from the server itself.
                                var response = FDatabase.UpdateServerDatabasesInformations(cSrv.Key, cSrv, out var cDB);
                                if (response.Success)
                                {
                                    if (cDB != null)
                                    {
                                        cDB = GetKDInformationsFromServer(cSrv.Key, cDB);

                                        foreach (var conf in cSrv)
                                        {
                                            // Original and refreshed entries are paired by
                                            // ServerAndDatabaseName. Only pairs that differ by
                                            // Equals are written back.
                                            var replacementConf = cDB.FirstOrDefault(c => c.ServerAndDatabaseName.Equals(conf.ServerAndDatabaseName));
                                            if (replacementConf != null && !conf.Equals(replacementConf))
                                            {
                                                if (FDALPluginCyvetroAppsDRUT.GetMainPluginParameters(conf, out var parameters, EncryptString).Success &&
                                                   parameters != null)
                                                {
                                                    // The write-back uses the parameters read from the
                                                    // original entry, not from the replacement.
                                                    FDALPlugin.ReplaceConfiguredDatabaseFromMainPlugin(conf, replacementConf, parameters);
                                                }
                                            }
                                        }
                                        var companies = cDB.Select(x => GetCompanyInfo(x)).Where(x => x != null).ToList();
                                        result.AddRange(companies);
                                    }
                                    else
                                    {
                                        // Refresh succeeded but returned nothing, so the
                                        // configured entries are used as they are, without
                                        // querying the server.
                                        result.AddRange(cSrv.Select(x => GetCompanyInfo(x)).Where(x => x != null).ToList());
                                    }
                                }
                                else
                                {
                                    foreach (var configuredDatabase in cSrv)
                                    {
                                        // A failed refresh marks every database of the server
                                        // BadSage, which shows as IncompatibleVersion. The short
                                        // response text becomes the entry's state.
                                        result.Add(GetCompanyInfo(new CConfiguredDatabaseInfo(configuredDatabase, response.ToStringShort()) { DataBaseStatus = DatabaseStatus.BadSage }));
                                    }
                                }
                            }
                        }
                        else
                        {
                            foreach (var cSrv in byServer)
                            {
                                // Without refresh, the configured entries go straight to the
                                // server query.
                                var cDB = GetKDInformationsFromServer(cSrv.Key, cSrv);
                                result.AddRange(cDB.Select(x => GetCompanyInfo(x)).Where(x => x != null).ToList());
                            }
                        }
                    }
                }
            }
            catch { }
            // Any exception inside the try stops processing, and the companies collected up to
            // that point are returned.
            return result;
        }

        public ICollection<ICompanyInfo> GetCompanyInfoCollection()
        {
            // The update flag comes from the FCompany.CompanyListAutoRefresh setting.
            return GetCompanyList(FCompany.CompanyListAutoRefresh);
        }

        public ICollection<ICompanyInfo> GetCompanyInfoCollection(bool update)
        {
            return GetCompanyList(update);
        }
    }
}
