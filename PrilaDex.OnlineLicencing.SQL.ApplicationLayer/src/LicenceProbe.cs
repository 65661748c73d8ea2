/*
 * Reads and decodes a licence stored in a SQL database, either directly from the given server and
 * database or by following a pointer in that database's configuration to another database.
 * GetLicenceData picks the path, and both paths end in GetLocalLicence. GetLocalLicence points the
 * licence repository at a connection string built from the server and database names, fetches the
 * licence record and passes it to the decoder. Connection strings are assigned to the injected
 * reader and repository before each read, so those objects keep the target of the latest call.
 */
using PrilaDex.Database.ApplicationLayer;
using PrilaDex.Database.SQL.DAL;
using PrilaDex.OnlineLicencing.ApplicationLayer.Interfaces;
using PrilaDex.OnlineLicencing.Interfaces;
using PrilaDex.OnlineLicencing.Interfaces.Entities;
using PrilaDex.OnlineLicencing.Interfaces.Exceptions;
using PrilaDex.OnlineLicencing.Interfaces.Enums;
using PrilaDex.OnlineLicencing.SQL.ApplicationLayer.Extensions;
using System;
using System.Text.RegularExpressions;
using System.Diagnostics.CodeAnalysis;
using PrilaDex.Database.Interfaces;

namespace PrilaDex.OnlineLicencing.SQL.ApplicationLayer
{
    /// <summary>
    /// Sprawdzanie licencji wymaga innej implementacji dla czystego SQL i dla BD Cyvetro.
    /// </summary>
    public class LicenceProbe : ILicenceProbe
    {
        private readonly IDatabaseConfigurationReader databaseConfigurationReader;
        private readonly IDatabaseConnectionParametersRepository databaseConnectionParametersRepository;
        private readonly ILicenceDecoder licenceDecoder;
        private readonly IDatabaseLicenceRepository licenceRepository;

        [ExcludeFromCodeCoverage]
        public LicenceProbe(
            IDatabaseLicenceRepository licenceRepository,
            ILicenceDecoder licenceDecoder,
            IDatabaseConfigurationReader databaseConfigurationReader,
            IDatabaseConnectionParametersRepository databaseConnectionParametersRepository)
        {
            this.licenceRepository = licenceRepository;
            this.licenceDecoder = licenceDecoder;
            this.databaseConnectionParametersRepository = databaseConnectionParametersRepository;
            this.databaseConfigurationReader = databaseConfigurationReader;
        }

        public LicenceData GetLicenceData(string serverName, string databaseName, LicenceSource licenceSource = LicenceSource.Local)
        {
            try
            {
                return licenceSource == LicenceSource.External ? GetExternalLicence(serverName, databaseName) : GetLocalLicence(serverName, databaseName);

            }
            catch
            {
                // Any exception from either path is swallowed here, including those wrapped by
                // GetLocalLicence. A null result therefore means either that no licence is
                // configured or that reading failed.
                return null;
            }
        }

        private string GetConnectionString(string serverName, string databaseName)
        {
            // The unique name uses the same [server].[database] form that GetExternalLicence
            // parses from configuration.
            IDatabaseConnectionParameters databaseConnectionParameters =
                databaseConnectionParametersRepository.GetDatabaseConnectionParameters(
                    new JoinedCompanyRecord
                    {
                        Location = serverName,
                        DatabaseName = databaseName,
                        UniqueName = $"[{serverName}].[{databaseName}]"
                    });
            // Parameters of any type other than SQLDatabaseConnectionParameters give a null
            // connection string.
            return (databaseConnectionParameters as SQLDatabaseConnectionParameters)?.ToConnectionString();
        }

        private LicenceData GetExternalLicence(string serverName, string databaseName)
        {
            databaseConfigurationReader.ConnectionString = GetConnectionString(serverName, databaseName);
            // A missing or false ExternalLicence setting both return null; there is no fallback to
            // the local licence.
            if (databaseConfigurationReader.GetConfigurationValue<bool?>("ExternalLicence") != true)
            {
                return null;
            }

            // A missing setting becomes an empty string, which fails the pattern below and yields
            // null.
            string externalLicenceDatabase = databaseConfigurationReader.GetConfigurationValue<string>("ExternalLicenceDatabase") ?? string.Empty;
            // The first group is greedy: "[srv].[db]" gives "srv" and "db", while "[a].[b].[c]"
            // gives server "a].[b" and database "c".
            Match regex = Regex.Match(externalLicenceDatabase, @"\[(?<ServerName>.+)\]\.\[(?<DatabaseName>.+)\]");
            if (regex.Success == false)
            {
                return null;
            }

            string externalServerName = regex.Groups["ServerName"].Value;
            string externalDatabaseName = regex.Groups["DatabaseName"].Value;
            return GetLocalLicence(externalServerName, externalDatabaseName);
        }

        private LicenceData GetLocalLicence(string serverName, string databaseName)
        {
            // This runs outside the try, so failures while building the connection string are not
            // wrapped.
            this.licenceRepository.ConnectionString = GetConnectionString(serverName, databaseName);
            try
            {
                string licenceRecord = this.licenceRepository.GetLicence();
                return this.licenceDecoder.Decode(licenceRecord);
            }
            catch (LicencingException)
            {
                // Licensing exceptions pass through unchanged; every other error is wrapped with
                // the UNKNOWN_ERROR code below.
                throw;
            }
            catch (Exception ex)
            {
                throw new ExternalLicenceException(@"Problem z odczytem zewnętrznej licencji.", @"UNKNOWN_ERROR", ex);
            }
        }
    }
}
