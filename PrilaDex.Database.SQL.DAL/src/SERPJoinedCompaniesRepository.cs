/*
 * Builds the joined-company list from the main plugin's configured databases and unlinks entries
 * from that list through FCompany.UnlinkCompany. Every call re-reads the configured list, so
 * nothing is cached between calls. GetJoinedCompany and JoinCompany throw NotSupportedException.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using PrilaDex.Database.Interfaces;
using Lorvomex.Common.DAL;
using Lorvomex.Common.Defs;
using Lorvomex.Common.Subjects.Company;


namespace PrilaDex.Database.SQL.DAL
{
    /// <summary>
    /// lista dołączonych firm dla bazy MSSQL
    /// </summary>
    public class SERPJoinedCompaniesRepository : PrilaDex.JoinedCompany.ApplicationLayer.IJoinedCompaniesRepository
    {
        public SERPJoinedCompaniesRepository()
        {
        }

        #region IJoinedCompaniesRepository Members
        public System.Collections.Generic.IList<Interfaces.JoinedCompanyRecord> GetJoinedCompanies()
        {
            List<Interfaces.JoinedCompanyRecord> jCompanies = new List<Interfaces.JoinedCompanyRecord>();
            IList<IConfiguredDatabaseInfo> mCompanies;
            CResult.Verify(FDALPlugin.GetMainPluginConfiguredDatabasesInfos(out mCompanies));
            if (mCompanies != null)
            {
                foreach (IConfiguredDatabaseInfo mCompany in mCompanies)
                {
                    // Entries flagged ReplicationCommonData are left out of the result.
                    if (!mCompany.ReplicationCommonData)
                    {
                        // The extended interface is optional. Without it, SageDatabaseType is
                        // empty and DatabaseState keeps its default.
                        IConfiguredDatabaseInfo2 mCompany2 = mCompany as IConfiguredDatabaseInfo2;
                        // Both UniqueName and CompanyName are taken from FirmName.
                        JoinedCompanyRecord jCompany = new JoinedCompanyRecord
                        {
                            UniqueName = mCompany.FirmName,
                            CompanyName = mCompany.FirmName,
                            DatabaseName = mCompany.DatabaseName,
                            Location = mCompany.ServerName,
                            Version = mCompany.SystemVersion,
                            SelectedModules = mCompany.SelectedModules,
							SageDatabaseType = mCompany2 == null ? string.Empty : mCompany2.SageDatabaseType
					};
                        if (mCompany2 != null)
                        {
                            // Any status other than these three leaves DatabaseState unset.
                            switch (mCompany2.DataBaseStatus)
                            {
                                case DatabaseStatus.Actual:
                                    jCompany.DatabaseState = Interfaces.DatabaseState.Actual;
                                    break;
                                case DatabaseStatus.NeedsUpgrade:
                                    jCompany.DatabaseState = Interfaces.DatabaseState.NeedsUpgrade;
                                    break;
                                case DatabaseStatus.Error:
                                    jCompany.DatabaseState = Interfaces.DatabaseState.Error;
                                    break;
                            }
                        }
                        if (string.IsNullOrEmpty(jCompany.UniqueName))
                        {
                            // An empty firm name falls back to the server-and-database name. For
                            // example, a record with FirmName "" gets ServerAndDatabaseName as its
                            // key, which is the same key DetachCompany(uniqueName) accepts.
                            jCompany.UniqueName = mCompany.ServerAndDatabaseName;
                        }
                        jCompanies.Add(jCompany);
                    }
                }
            }
            // When the configured list is absent, the method returns an empty list, never null.
            return jCompanies;
        }

        public JoinedCompanyRecord GetJoinedCompany(string uniqueName)
        {
            throw new NotSupportedException();
        }

        public void JoinCompany(JoinedCompanyRecord companytoJoin, IDatabaseConnectionParameters connParams)
        {
            throw new NotSupportedException();
        }

        /// <summary>
        /// Detaches by server and database name rather than by the unique name shown in the joined
        /// list.
        /// </summary>
        public void DetachCompany(string location, string databaseName)
        {
            IList<IConfiguredDatabaseInfo> mCompanies;
            CResult.Verify(FDALPlugin.GetMainPluginConfiguredDatabasesInfos(out mCompanies));
            if (mCompanies != null)
            {
                // Matching uses case-sensitive == on the server and database names, unlike the
                // case-insensitive lookup in OpenDatabaseInt.
                IConfiguredDatabaseInfo mCompany = mCompanies.Where(x => (x.ServerName == location && x.DatabaseName == databaseName)).FirstOrDefault();
                if (mCompany != null)
                {
                    CResult.Verify(FCompany.UnlinkCompany(mCompany));
				}
            }
        }
        /// <summary>
        /// Matches on FirmName or on ServerAndDatabaseName, the same keys GetJoinedCompanies uses
        /// for the unique name.
        /// </summary>
        public void DetachCompany(string uniqueName)
        {
            IList<IConfiguredDatabaseInfo> mCompanies;
            CResult.Verify(FDALPlugin.GetMainPluginConfiguredDatabasesInfos(out mCompanies));
            if (mCompanies != null)
            {
                // The non-empty FirmName guard stops an empty or null uniqueName from matching
                // entries that lack a firm name. Such entries can still match by
                // ServerAndDatabaseName.
                IConfiguredDatabaseInfo mCompany = mCompanies.Where(x => ((!string.IsNullOrEmpty(x.FirmName) && x.FirmName == uniqueName) || x.ServerAndDatabaseName == uniqueName)).FirstOrDefault();
                if (mCompany != null)
                {
                    // Only the first matching entry is unlinked. When nothing matches, the method
                    // returns without error.
                    CResult.Verify(FCompany.UnlinkCompany(mCompany));
				}
			}
		}
		#endregion
	}
    
}
