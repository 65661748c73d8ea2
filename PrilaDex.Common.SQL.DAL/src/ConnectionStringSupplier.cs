/*
 * Builds SQL Server connection strings from the current parameters of the main DAL plugin. The two
 * properties differ only in the sa flag. That flag picks the administration or the regular
 * credential keys. Server, database and the fixed connection options are the same in both cases.
 */
using System;
using System.Data.SqlClient;
using Lorvomex.Common.DAL;
using Lorvomex.Common.Defs;

namespace PrilaDex.Common.SQL.DAL
{
    public class ConnectionStringSupplier
    {
        public static string SAConnectionString
        {
            get { return GetConnectionString(true); }
        }

        public static string ConnectionString
        {
            get { return GetConnectionString(false); }
        }

        private static string GetConnectionString(bool sa)
        {
            try
            {
                // With no database name, both properties return null instead of a connection
                // string.
                if (string.IsNullOrEmpty(FDatabase.DatabaseName))
                    return null;

                DALPluginParameterHolderList lPluginParameters;
                // Every server, database and credential value set below is read from this holder
                // list, by key.
                CResult.Verify(FDALPlugin.GetMainPluginCurrentParameters(out lPluginParameters));

                var builder = new SqlConnectionStringBuilder();
                builder.DataSource = lPluginParameters.GetHoldedStringValue("SQLServer");
                builder.InitialCatalog = lPluginParameters.GetHoldedStringValue("Database");

                // sa picks the SAUser, SAPwd and SAIntegrated keys. Otherwise UserName, Password
                // and Integrated are used.
                if (sa)
                {
                    builder.UserID = lPluginParameters.GetHoldedStringValue("SAUser");
                    builder.Password = lPluginParameters.GetHoldedStringValue("SAPwd");
                    builder.IntegratedSecurity = lPluginParameters.GetHoldedBoolValue("SAIntegrated");
                }
                else
                {
                    builder.UserID = lPluginParameters.GetHoldedStringValue("UserName");
                    builder.Password = lPluginParameters.GetHoldedStringValue("Password");
                    builder.IntegratedSecurity = lPluginParameters.GetHoldedBoolValue("Integrated");
                }

                builder.Encrypt = true;
                builder.TrustServerCertificate = true;
                // MultipleActiveResultSets lets one connection keep several readers open at once.
                // Enlist false keeps connections out of ambient System.Transactions transactions.
                // MaxPoolSize caps the pool at 20 connections for each distinct connection string.
                builder.MultipleActiveResultSets = true;
                builder.MaxPoolSize = 20;
                builder.Enlist = false;
                builder.ApplicationName = "Sage.Common";

                return builder.ToString();
            }
            catch (Exception)
            {
                throw;
            }
        }
}
}
