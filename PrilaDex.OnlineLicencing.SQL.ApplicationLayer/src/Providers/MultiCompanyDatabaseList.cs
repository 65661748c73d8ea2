/*
 * Lists joined company databases other than the one currently open, and decides for each database
 * whether it carries a multi-company licence. GetList and GetAllList both read the joined-company
 * repository and skip the current database. GetList also keeps only the entries that pass the
 * licence check, while GetAllList keeps them all. The check resolves SQL connection parameters for
 * a record, connects through LicencingDbContext, reads the licence row stored under licenceKey,
 * decodes it and looks for a multi-company item. Missing parameters, missing or undecodable
 * licences and read errors come back as false plus a message in the error reference.
 */
using PrilaDex.Database.ApplicationLayer;
using PrilaDex.Database.Interfaces;
using PrilaDex.Database.SQL.DAL;
using PrilaDex.JoinedCompany.ApplicationLayer;
using PrilaDex.OnlineLicencing.Interfaces;
using PrilaDex.OnlineLicencing.Interfaces.Entities;
using PrilaDex.OnlineLicencing.SQL.Infrastructure.DAL;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;

namespace PrilaDex.OnlineLicencing.SQL.ApplicationLayer.Providers
{
    public class MultiCompanyDatabaseList : IMultiCompanyDatabaseList
    {
        private readonly IJoinedCompaniesRepository joinedCompaniesRepository;
        private readonly ILicenceDecoder licenceDecoder;
        private readonly IDatabaseConnectionParametersRepository databaseConnectionParametersRepository;
        private readonly IDatabaseManager databaseManager;
        /// <summary>
        /// Key of the licence row looked up in LicencingEntities; that row's Value holds the
        /// encoded licence passed to licenceDecoder.
        /// </summary>
        private readonly string licenceKey = "725F819A-1114-4963-BF14-BDF925A1B256";

        public MultiCompanyDatabaseList(
            IJoinedCompaniesRepository joinedCompaniesRepository,
            IDatabaseConnectionParametersRepository databaseConnectionParametersRepository,
            ILicenceDecoder licenceDecoder,
            IDatabaseManager databaseManager)
        {
            this.joinedCompaniesRepository = joinedCompaniesRepository;
            this.licenceDecoder = licenceDecoder;
            this.databaseConnectionParametersRepository = databaseConnectionParametersRepository;
            this.databaseManager = databaseManager;
        }

        public IList<MultiCompanyDatabaseRecord> GetList()
        {
            var mcdbList = new List<MultiCompanyDatabaseRecord>();
            // Drops only an entry whose name and location both equal the current database,
            // compared ordinally: with SRV1/A open, SRV1/A is skipped but SRV1/B and SRV2/A stay.
            // With no current database both sides compare against null, so entries with a name and
            // location are kept.
            foreach (var dbJoin in joinedCompaniesRepository.GetJoinedCompanies()
                .Where(i => !string.Equals(i.DatabaseName, databaseManager.CurrentDatabase?.DatabaseName)
                    || !string.Equals(i.Location, databaseManager.CurrentDatabase?.Location)))
            {
                // Each entry opens its own database connection, and the per-entry error message is
                // discarded, so a failing database is simply left out of the result.
                var error = string.Empty;
                if (ContainsMulticompanyLicence(dbJoin, ref error))
                {
                    mcdbList.Add(new MultiCompanyDatabaseRecord()
                    {
                        CompanyName = dbJoin.CompanyName,
                        DatabaseName = dbJoin.DatabaseName,
                        Location = dbJoin.Location,
                        UniqueName = dbJoin.UniqueName,
                        Version = dbJoin.Version
                    });
                }
            }
            return mcdbList;
        }

        public IList<MultiCompanyDatabaseRecord> GetAllList()
        {
            var mcdbList = new List<MultiCompanyDatabaseRecord>();
            // Same filter as GetList but with no licence check, so unreachable or unlicensed
            // databases are included too.
            foreach (var dbJoin in joinedCompaniesRepository.GetJoinedCompanies()
                .Where(i => !string.Equals(i.DatabaseName, databaseManager.CurrentDatabase?.DatabaseName)
                    || !string.Equals(i.Location, databaseManager.CurrentDatabase?.Location)))
            {
                mcdbList.Add(new MultiCompanyDatabaseRecord()
                {
                    CompanyName = dbJoin.CompanyName,
                    DatabaseName = dbJoin.DatabaseName,
                    Location = dbJoin.Location,
                    UniqueName = dbJoin.UniqueName,
                    Version = dbJoin.Version
                });
            }
            return mcdbList;
        }

        /// <summary>
        /// Copies the five fields into a JoinedCompanyRecord so both overloads share one
        /// implementation.
        /// </summary>
        public bool ContainsMulticompanyLicence(MultiCompanyDatabaseRecord multiCompanyDatabaseRecord, ref string error)
        {
            error = string.Empty;
            var mcdbRecord = new Database.Interfaces.JoinedCompanyRecord
            {
                CompanyName = multiCompanyDatabaseRecord.CompanyName,
                DatabaseName = multiCompanyDatabaseRecord.DatabaseName,
                Location = multiCompanyDatabaseRecord.Location,
                UniqueName = multiCompanyDatabaseRecord.UniqueName,
                Version = multiCompanyDatabaseRecord.Version
            };

            return ContainsMulticompanyLicence(mcdbRecord, ref error);
        }

        public bool ContainsMulticompanyLicence(Database.Interfaces.JoinedCompanyRecord joinedCompanyRecord, ref string error)
        {
            error = string.Empty;
            // Only SQL parameters are handled; a null result or another parameter type falls
            // through to the connection-parameter message at the end. The repository call itself
            // sits outside any try, so its exceptions propagate to the caller.
            if (databaseConnectionParametersRepository.GetDatabaseConnectionParameters(joinedCompanyRecord) is SQLDatabaseConnectionParameters dbp)
            {
                // Integrated Security follows the stored user's IntegratedLogin flag, unlike the
                // redirecting provider. The 15-second timeout bounds how long one unreachable
                // database can delay GetList.
                var connectionString = $"Data Source={dbp.Location};Initial Catalog={dbp.DatabaseName};Integrated Security={dbp.User.IntegratedLogin};User id={dbp.User.LoginName};Password={dbp.User.Password};Max Pool Size=20;MultipleActiveResultSets=True;Connection Timeout=15;Encrypt=yes;TrustServerCertificate=no;";

                // Disposing the context on every return path inside this block releases its
                // connection back to the pool.
                using (LicencingDbContext dbContext = new LicencingDbContext(connectionString))
                {
                    try
                    {
                        // Takes the first row with the fixed key; when there is no row, control
                        // falls to the no-licences message after this block.
                        var licence = dbContext.LicencingEntities.FirstOrDefault(i => i.Key == licenceKey);
                        if (licence != null)
                        {
                            try
                            {
                                // Any exception from decoding or from walking Licences.Items is
                                // caught below as a decoding problem. Success needs at least one
                                // item with MultiCompany set.
                                var multiCompanyLicence = licenceDecoder.Decode(licence.Value).Licences.Items.FirstOrDefault(l => l.MultiCompany);
                                if (multiCompanyLicence != null)
                                {
                                    return true;
                                }
                                error = $"Baza '{dbp.Location}.{dbp.DatabaseName}' nie zawiera licencji wielofirmowej.";
                                return false;
                            }
                            catch
                            {
                                error = $"Wystąpił problem podczas dekodowania licencji z bazy '{dbp.Location}.{dbp.DatabaseName}'.";
                                return false;
                            }
                        }
                        error = $"Baza '{dbp.Location}.{dbp.DatabaseName}' nie zawiera żadnych licencji.";
                        return false;
                    }
                    catch (System.Data.SqlClient.SqlException e)
                    {
                        // SQL error number 15247 gets its own no-licence message; every other
                        // SqlException is reported as a read failure.
                        if (e.Number == 15247)
                        {
                            error = $"Baza '{dbp.Location}.{dbp.DatabaseName}' nie zawiera licencji.";
                            return false;
                        }
                        error = $"Wystąpił problem podczas odczytywania licencji z bazy '{dbp.Location}.{dbp.DatabaseName}'.";
                        return false;
                    }
                    catch
                    {
                        // Any other exception thrown while querying ends here with a generic read
                        // message.
                        error = $"Problem podczas odczytywania licencji z bazy '{dbp.Location}.{dbp.DatabaseName}'.";
                        return false;
                    }
                }
            }
            // Null-conditional access keeps the message buildable even when the record itself is
            // null.
            error = $"Problem podczas pobierania parametrów połaczenia dla bazy '{joinedCompanyRecord?.Location}.{joinedCompanyRecord?.DatabaseName}'.";
            return false;
        }
    }
}
