/*
 * Removes a company from the configured company list. It builds database info from the company's
 * server, database and name, passes it through ConfiguredFirmsMasterControlData, and calls
 * UnlinkCompany inside a disconnecting scope. It returns true when unlinking succeeds or there is
 * nothing to unlink, and false when an exception escapes.
 */
using PrilaDex.Administration.ApplicationLayer;
using PrilaDex.Administration.Interfaces;
using PrilaDex.Administration.Interfaces.Services;
using Lorvomex.Common.DAL;
using Lorvomex.Common.Defs;
using Lorvomex.Common.Subjects.Company;
using Lorvomex.Common.Subjects.UI.Company;
using System;

namespace PrilaDex.Payroll.Application
{
    public class DisconnectCompanyService : IDisconnectCompanyService
    {

        private IConfiguredDatabaseInfo dbInfo;

        public IConfiguredDatabaseInfo ConfiguredDatabaseInfo
        {
            get { return dbInfo; }
            set
            {
                dbInfo = value;

            }
        }

        public bool DisconnectCompany(ICompanyInfo companyInfo)
        {
            bool Success = false;

            // Each call replaces the stored database info, so the property reflects the most
            // recent company disconnected.
            ConfiguredDatabaseInfo = new CConfiguredDatabaseInfo(companyInfo.ServerName, companyInfo.DatabaseName, companyInfo.CompanyName, false);

            ConfiguredFirmsMasterControlData configuredFirmsMasterControlData = new ConfiguredFirmsMasterControlData(ConfiguredDatabaseInfo);


            try
            {
                DBInfo dBInfo = new DBInfo()
                {
                    CompanyName = companyInfo.CompanyName,
                    DatabaseName = companyInfo.DatabaseName,
                    ServerName = companyInfo.ServerName
                };

                // This info comes from the control data object rather than directly from
                // companyInfo.
                dBInfo.DatabaseInfo = configuredFirmsMasterControlData.ConfiguredDatabaseInfo;

                if (dBInfo != null && dBInfo.DatabaseInfo != null)
                {
                    CResult Result = new CResult("");
                    // The scope stays open only for the unlink call and is disposed even if it
                    // throws.
                    using (var companyDisconnectingScope = new CompanyDisconnectingScope())
                    {
                        Result.Check(FCompany.UnlinkCompany(dBInfo.DatabaseInfo));
                        if (Result.Success)
                            Success = true;
                    }
                }
                else
                    return true;
            }
            catch (Exception exception)
            {
                return false;
            }
            return Success;

        }

        public bool DisconnectAndDeleteCompany(ICompanyInfo companyInfo)
        {
            return true;
        }
    }
}
