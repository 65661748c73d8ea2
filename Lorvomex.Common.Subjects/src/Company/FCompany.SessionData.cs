/*
 * Fills an ICompany from the current row of a DALDataReader and holds the state container,
 * delegate and upgrade event-argument types used around company handling. ReadCompany reads the
 * identifier from the company table columns first. It then reads, each under its own pushed table
 * prefix, the company data columns, a nested contact and nested banking info. Each nested read
 * reports through res.Check into the same result. Any exception ends the read and is added to that
 * result instead of propagating, so the caller must inspect the returned IResult. CSessionData
 * only groups fields: handler lists, single upgrade handlers, initialization locks, permission
 * flags and connection and user details, all with fixed starting values.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;

using Lorvomex.Common.Defs;
using Lorvomex.Common.DAL;

using Lorvomex.Common.Subjects.Contacts;
using Lorvomex.Common.Subjects.BankingInfos;
using Lorvomex.Common.Users;

namespace Lorvomex.Common.Subjects.Company
{
    public static partial class FCompany
    {
        #region ReadCompany

        public static IResult ReadCompany(DALDataReader dr, Dictionary<string, string> kols, ICompany cCompany)
        {
            // One result object collects the outcome of this method and of the nested contact and
            // banking reads.
            var res = new CResult("FCompany_ReadCompany");
            try
            {
                var dt = new DSCompany.CompanyDataTable();
                // A row without the company Id column returns at once with nothing added to res
                // and cCompany left untouched, so callers can pass rows that carry no company.
                if (dr.Contains(dt.IdColumn.ColumnName) == false) return res;
                var id = dr.GetInt32(dt.IdColumn.ColumnName);
                var guid = dr.GetGuid(dt.GuidColumn.ColumnName);

                // CompanyId comes from the company table columns, while Id below comes from the
                // prefixed company data columns, so the two identifiers can differ.
                cCompany.CompanyId = new CIdentifier(id, guid);

                var dt_ = new DSCompany.CompanyDataDataTable();
                try
                {
                    // The finally pops the same prefix even when a read throws, so the prefix
                    // stack is balanced again before the contact and banking blocks and before the
                    // outer catch.
                    dr.PushPrefix(dt_.TableName);
                    id = dr.GetInt32(dt_.IdColumn.ColumnName);
                    guid = dr.GetGuid(dt_.GuidColumn.ColumnName);
                    cCompany.Id = new CIdentifier(id, guid);

                    cCompany.Name = dr.GetString(dt_.NameColumn.ColumnName);
                    cCompany.ShortName = dr.GetString(dt_.ShortNameColumn.ColumnName);
                    // Of the string columns here only PESEL is checked for NULL: a NULL PESEL
                    // becomes an empty string, and the other columns go straight to the reader's
                    // getters.
                    if (dr.IsDBNull(dt_.PESELColumn.ColumnName))
                        cCompany.PESEL = string.Empty;
                    else
                        cCompany.PESEL = dr.GetString(dt_.PESELColumn.ColumnName);
                    cCompany.REGON = dr.GetString(dt_.REGONColumn.ColumnName);
                    cCompany.NIP = dr.GetString(dt_.NIPColumn.ColumnName);
                    cCompany.NIP_UE = dr.GetString(dt_.NIP_UEColumn.ColumnName);
                    cCompany.VIES = dr.GetBoolean(dt_.ViesColumn.ColumnName);

                    cCompany.BeginDate = dr.GetDateTime(dt_.BeginDateColumn.ColumnName);
                    cCompany.EndDate = dr.GetDateTime(dt_.EndDateColumn.ColumnName);
                    cCompany.BDO = dr.GetString(dt_.BDOColumn.ColumnName);
                    cCompany.KRS = dr.GetString(dt_.KRSColumn.ColumnName);
                    // A NULL kind becomes 0 and otherwise the stored byte is cast, so a byte of 2
                    // gives (CompanyPersonKind)2 whether or not that value is named in the enum.
                    cCompany.CompanyPersonKind = (CompanyPersonKind)(dr.IsDBNull(dt_.CompanyPersonKindColumn.ColumnName) ? 0 : dr.GetByte(dt_.CompanyPersonKindColumn.ColumnName));
                    cCompany.PersonFirstName = dr.GetString(dt_.PersonFirstNameColumn.ColumnName);
                    cCompany.PersonSurname = dr.GetString(dt_.PersonSurnameColumn.ColumnName);
                    cCompany.PersonBirthDate = dr.GetDateTime(dt_.PersonBirthDateColumn.ColumnName);
                    cCompany.ArchCompanyId = dr.GetString(dt_.ArchCompanyIdColumn.ColumnName);
                }
                catch { throw; }
                finally { dr.PopPrefix(dt_.TableName); }

                var s1 = new DSSubjects.ContactsDataTable();
                try
                {
                    dr.PushPrefix(s1.TableName);

                    // The contact is read into a fresh CContact and attached only when its Id is
                    // not null or empty, so a row with no joined contact leaves the company's
                    // existing Contact in place.
                    IContact l_ic = new CContact();
                    res.Check(FContacts.ReadContact(dr, kols, l_ic));
                    if (!CIdentifier.IsNullOrEmpty(l_ic.Id)) cCompany.Contact = l_ic;
                    

                }
                catch { throw; }
                finally { dr.PopPrefix(s1.TableName); }

                var sBI = new DSSubjects.BankingInfosDataTable();
                try
                {
                    dr.PushPrefix(sBI.TableName);
                    // The banking info comes back through an out parameter and, like the contact,
                    // is assigned only when its Id is not null or empty.
                    IBankingInfo l_ic = null;
                    res.Check(FBankingInfos.ReadBankingInfos(dr, kols, out l_ic));
                    if (!CIdentifier.IsNullOrEmpty(l_ic.Id)) cCompany.BankingInfo = l_ic;
                }
                catch { throw; }
                finally { dr.PopPrefix(sBI.TableName); }
            }
            catch (Exception ex) { res.Add(ex); }
            // After an exception the fields already set on cCompany keep their values, so a failed
            // read can leave a partly filled object next to the error in res.
            return res;
        }
        #endregion

        #region CSessionData
        /// <summary>
        /// Plain field holder with no logic of its own; any locking or ordering between these
        /// fields is left to the code that uses them.
        /// </summary>
        private class CSessionData
        {
            #region public BoolLock Initializing   = new BoolLock(false);

            /// <summary>
            /// Both BoolLock fields start false; nothing in this class switches them.
            /// </summary>
            public BoolLock Initializing = new BoolLock(false);
            #endregion

            #region public BoolLock Initialized    = new BoolLock(false);

            public BoolLock Initialized = new BoolLock(false);
            #endregion

            #region public List<ResultEventHandler<CancelCompanyChangingEventArgs>> CompanyChangingHandlers      = new List<ResultEventHandler<CancelCompanyChangingEventArgs>>();

            /// <summary>
            /// Handlers for the cancellable before-change event and for the after-change event are
            /// kept in separate lists, so more than one can be registered for each.
            /// </summary>
            public List<ResultEventHandler<CancelCompanyChangingEventArgs>> CompanyChangingHandlers =
                new List<ResultEventHandler<CancelCompanyChangingEventArgs>>();
            #endregion

            #region public List<ResultEventHandler<CompanyChangedEventArgs>>           CompanyChangedHandlers       = new List<ResultEventHandler<CompanyChangedEventArgs>>();

            public List<ResultEventHandler<CompanyChangedEventArgs>> CompanyChangedHandlers =
                new List<ResultEventHandler<CompanyChangedEventArgs>>();
            #endregion

            #region      List<EventHandler<CompaniesListChangedEventArgs>>     CompaniesListChangedHandlers = new List<EventHandler<CompaniesListChangedEventArgs>>();

            /// <summary>
            /// The list-changed and version-too-high handlers use the plain EventHandler type
            /// rather than ResultEventHandler.
            /// </summary>
            public List<EventHandler<CompaniesListChangedEventArgs>> CompaniesListChangedHandlers
                = new List<EventHandler<CompaniesListChangedEventArgs>>();
            #endregion

            #region public List<EventHandler<Version>>           SystemVersionTooHighHandlers        = new List<EventHandler<Version>>();

            public List<EventHandler<Version>> SystemVersionTooHighHandlers
                = new List<EventHandler<Version>>();
            #endregion
            #region public ResultEventHandler<UpgradeDBAndCompanyNeededEventArgs> UpgradeDBAndCompanyNeeded;

            /// <summary>
            /// Unlike the lists above, the three upgrade handlers are single delegate fields and
            /// start as null.
            /// </summary>
            public ResultEventHandler<UpgradeDBAndCompanyNeededEventArgs> UpgradeDBAndCompanyNeeded;
            #endregion

            #region public ResultEventHandler<StartingDBAndCompanyUpgradeEventArgs> StartingDBAndCompanyUpgrade;

            public ResultEventHandler<StartingDBAndCompanyUpgradeEventArgs> StartingDBAndCompanyUpgrade;
            #endregion

            #region public ResultEventHandler<CantStartDBAndCompanyUpgradeEventArgs> CantStartDBAndCompanyUpgrade;

            public ResultEventHandler<CantStartDBAndCompanyUpgradeEventArgs> CantStartDBAndCompanyUpgrade;
            #endregion

            #region public IIdentifier DataChangeOperationId      = CIdentifier.Empty;

            /// <summary>
            /// Starts as CIdentifier.Empty rather than null.
            /// </summary>
            public IIdentifier DataChangeOperationId = CIdentifier.Empty;
            #endregion

            #region public bool FutureDataChangePermissionReaded = false;

            /// <summary>
            /// All four permission flags start false, and the "Readed" flags are separate fields
            /// from the matching "Granted" flags.
            /// </summary>
            public bool FutureDataChangePermissionReaded = false;
            #endregion

            #region public bool PastDataChangePermissionReaded   = false;

            public bool PastDataChangePermissionReaded = false;
            #endregion

            #region public bool FutureDataChangeOperationGranted = false;

            public bool FutureDataChangeOperationGranted = false;
            #endregion

            #region public bool PastDataChangeOperationGranted   = false;

            public bool PastDataChangeOperationGranted = false;
            #endregion

            #region public bool WasDataBaseCreated               = false;

            public bool WasDataBaseCreated = false;
            #endregion

            #region public bool ShowConnectionStatus             = true;

            /// <summary>
            /// The only flag here that starts true.
            /// </summary>
            public bool ShowConnectionStatus = true;
            #endregion

            #region public IConfiguredDatabaseInfo iConfiguredDatabaseInfo = null;

            /// <summary>
            /// Null until assigned.
            /// </summary>
            public IConfiguredDatabaseInfo iConfiguredDatabaseInfo = null;
           
            #endregion

            #region public string AppUserName;

            /// <summary>
            /// The user name, the integrated flag and the password start as null or false and are
            /// not set here.
            /// </summary>
            public string AppUserName;
            #endregion

            #region public bool AppUserIntegrated;

            public bool AppUserIntegrated;
            #endregion

            #region public bool CompanyListAutoRefresh;

            public bool CompanyListAutoRefresh;
            #endregion

            #region protected internal bool CompanyListReload;

            /// <summary>
            /// protected internal on a member of a private nested class still limits use to the
            /// enclosing assembly.
            /// </summary>
            protected internal bool CompanyListReload;
            #endregion

            #region public IUserPassword AppUserPassword;

            public IUserPassword AppUserPassword; 
            #endregion

            #region internal DatabaseMigrationParameters LastDatabaseMigrationParameters

            internal DatabaseMigrationParameters LastDatabaseMigrationParameters;
            #endregion
        } 
        #endregion

        #region NotifyRemoteServiceOnChangedCompanyData

        /// <summary>
        /// Delegate signature taking the after-change event data and returning nothing.
        /// </summary>
        private delegate void NotifyRemoteServiceOnChangedCompanyDataDelegate(CompanyChangedEventArgs args);
        #endregion
    }

    #region public class StartingDBAndCompanyUpgradeEventArgs : EVRIVIKCancelEventArgs

    /// <summary>
    /// Cancellable event data whose module dictionary is created with each instance and exposed
    /// read-only, so handlers add to and read the same dictionary instead of replacing it.
    /// </summary>
    public class StartingDBAndCompanyUpgradeEventArgs : EVRIVIKCancelEventArgs
    {
        #region public Dictionary<string, IModuleDataBaseVersion> ModulesToUpgrade

        public Dictionary<string, IModuleDataBaseVersion> ModulesToUpgrade
        {
            get { return m_ModulesToUpgrade; }
        }
        private Dictionary<string, IModuleDataBaseVersion> m_ModulesToUpgrade = new Dictionary<string, IModuleDataBaseVersion>(); 
        #endregion
    }
    #endregion

    #region public class UpgradeDBAndCompanyNeededEventArgs : EVRIVIKEventArgs
    /// <summary>
    /// Event data with a module dictionary keyed by string, created empty with each instance, and a
    /// settable migration flag that defaults to false.
    /// </summary>
    public class UpgradeDBAndCompanyNeededEventArgs : EVRIVIKEventArgs
    {
        /// <summary>
        /// Lista modułów które do uaktualnienia lub zainstalowania
        /// </summary>
        public Dictionary<string, IModuleDataBaseVersion> ModulesToInstallOrUpgrade
        {
            get { return m_ModulesToInstallOrUpgrade; }
        }
        private Dictionary<string, IModuleDataBaseVersion> m_ModulesToInstallOrUpgrade = new Dictionary<string, IModuleDataBaseVersion>(); 
        /// <summary>
        /// Czy baza danych została właśnie zmigrowana za pomocą Fluent Migratora
        /// </summary>
        public bool DatabaseHasJustBeenMigrated { get; set; }
    } 
    #endregion

    #region public class CantStartDBAndCompanyUpgradeEventArgs : EVRIVIKEventArgs

    /// <summary>
    /// Each constructor sets only one of the two fields, so Exceptions is null when the IResult
    /// constructor was used and Result is null when the array constructor was used.
    /// </summary>
    public class CantStartDBAndCompanyUpgradeEventArgs : EVRIVIKEventArgs
    {
        System.Exception [] exceptions;
        IResult result;


        /// <summary>
        /// Konstruktor przestarzały od wersji 12.0.11.0, używać konstruktora przyjmującego Result
        /// </summary>
        /// <param name="exceptions">Wyjątki występujące w trakcie restarzania bazy</param>
        [ObsoleteFrom("12.0.11.0")]
        public CantStartDBAndCompanyUpgradeEventArgs(System.Exception[] exceptions)
        {
            // The array is stored as passed.
            this.exceptions = exceptions;
        }

        /// <summary>
        /// Konstruktor
        /// </summary>
        /// <param name="res">Wynik z wyjątkami występującymi w trakcie restarzania bazy</param>
        public CantStartDBAndCompanyUpgradeEventArgs(IResult res)
        {
            // The result is stored as passed, with no null check.
            result = res;
        }

        /// <summary>
        /// Wyjątki występujące w trakcie restarzania bazy
        /// </summary>
        [ObsoleteFrom("12.0.11.0")]
        public System.Exception[] Exceptions { get { return exceptions; } }


        /// <summary>
        /// Zwraca wynik zawierający informacje o wyjątkach występujących w trakcie restarzania bazy
        /// </summary>
        public IResult Result { get { return result; } }
    }
    #endregion
}
