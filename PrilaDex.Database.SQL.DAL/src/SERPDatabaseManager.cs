using System;
using System.Collections.Generic;
using System.Linq;
using Lorvomex.Common.Defs;
using PrilaDex.Database.ApplicationLayer;
using PrilaDex.Database.Interfaces;

namespace PrilaDex.Database.SQL.DAL
{
    /// <summary>
    /// Представляет параметры подключения к базе данных.
    /// </summary>
    [Serializable]
    public class SQLDatabaseConnectionParameters : IDatabaseConnectionParameters
    {
        /// <summary>
        /// Название базы данных.
        /// </summary>
        public string DatabaseName { get; set; }

        /// <summary>
        /// Адрес базы данных.
        /// </summary>
        public string Location { get; set; }

        /// <summary>
        /// Дане пользователя БД для подключения к базе данных.
        /// </summary>
        public DatabaseUser User { get; set; }

        /// <summary>
        /// Дане пользователя БД для доступа к config БД
        /// </summary>
        public DatabaseUser AdminUser { get; set; }

    }

    /// <summary>
    /// Представляет имя пользователя и пароль БД.
    /// </summary>
    [Serializable]
    public class DatabaseUser
    {
        public string LoginName { get; set; }

        public string Password { get; set; }

        /// <summary>
        /// Возвращает или задает значение, указывающее использование 
        /// доверительных соединений при создании подключения
        /// </summary>
        public bool IntegratedLogin { get; set; }
    }
}

namespace PrilaDex.Database.SQL.ApplicationLayer
{
    using PrilaDex.Database.ApplicationLayer;

    // Lorvomex.Common.Defs
    using Lorvomex.Common.Defs;
    using Lorvomex.Common.DAL;
    using Lorvomex.Common.Application;
    using Lorvomex.Common.Subjects.Company;
    using PrilaDex.Database.Interfaces;
    using System.Collections.Generic;
    using Unity;

    // PrilaDex.CMNLibs.Interfaces
    using PrilaDex.CMNLibs.Interfaces;

    // PrilaDex.Database.Interfaces
    using PrilaDex.Database.Interfaces.Exceptions;
    using DatabaseException = PrilaDex.Database.ApplicationLayer.DatabaseException;

    /// <summary>
    /// Bridges firm log-on and log-off events from the shared application layer into this manager's
    /// database opened, opening and closed events, but only for the session whose id matches the
    /// injected run parameters.
    /// </summary>
    public class SERPDatabaseManager : BaseDatabaseManager, ISERPDatabaseManager, IModuleDatabaseRegistrationProvider, IDisposable
    {
        /// <summary>
        /// wymagane do obsługi zdarzeń w CommonLibs
        /// </summary>
        private ICMNLibsRunParams cmnLibsRunParams;

        /// <summary>
        /// Wymagane do sprawdzania, czy można sprawdzić uprawnienia do modułu.
        /// Gdy nie będzie to możliwe (bo moduł jest "wszędzie"), wtedy OperationGuid modułu też nie będzie potrzebny, więc nie będzie też potrzebny moduł uprawnień
        /// </summary>
        [OptionalDependency]
        public IModuleRightToCheck ModuleRight { get; set; }

        /// <summary>
        /// Zrodlo dla sprawdzania wersji zainstalowanych modulow
        /// </summary>
        [OptionalDependency]
        public IDatabaseInfoRepository DatabaseInfoRepository
        {
            get { return this.databaseInfoRepository; }
            set { this.databaseInfoRepository = value; }
        }
        /// <summary>
        /// The base class receives null as its second argument; module installation and upgrade are
        /// also turned off here, so InstallOrUpgradeModules is never reached from OpenDatabaseInt
        /// while that flag stays false.
        /// </summary>
        public SERPDatabaseManager(IDatabaseConnectionParametersRepository connectionRepository, ICMNLibsRunParams cmnLibsRunParams) : base(connectionRepository, null)
        {
            this.cmnLibsRunParams = cmnLibsRunParams;

            // Robimy to dopiero teraz, bo wcześniej, czyli w DataLayer.Bootstrapper, nie mogłeyśmy zapewnić natyki, że zdarzenia z CommonLibs "nasze sa", a nie zbieżne z modułem uprawnień
            if (FCommonServer.CurrentSessionOpened && (FCommonServer.CurrentSession.SessionId == cmnLibsRunParams.SessionId))
            {
                // If a matching session is already open, the handlers are attached here because
                // SessionOpened has already fired. FirmLoggingOn is not attached on this path, so
                // it is only handled after a later SessionOpened.
                FApplication.FirmLoggedOn += new ResultEventHandler<EventArgs>(FApplication_FirmLoggedOn);
                FApplication.FirmLoggedOff += new ResultEventHandler<EventArgs>(FApplication_FirmLoggedOff);
            }

            // These two subscriptions are removed in Dispose; the firm handlers are only removed
            // when a matching session closes.
            FCommonServer.SessionOpened += FCommonServerSessionOpened;
            FCommonServer.SessionClosing += FCommonServerSessionClosing;

            //nie można ich instalować (osobne okno JC)
            base.CanInstallOrUpgradeModules = false;
        }

        /// <summary>
        /// Detaching creates new delegates over the same instance methods, and delegate equality
        /// compares target and method, so the handlers added earlier are removed.
        /// </summary>
        void FCommonServerSessionClosing(object sender, SessionArgs e)
        {
            // This reads CurrentSession rather than the event arguments, so it depends on the
            // closing session still being current when SessionClosing is raised.
            if (FCommonServer.CurrentSession.SessionId == cmnLibsRunParams.SessionId)
            {
                FApplication.FirmLoggedOn -= new ResultEventHandler<EventArgs>(FApplication_FirmLoggedOn);
                FApplication.FirmLoggedOff -= new ResultEventHandler<EventArgs>(FApplication_FirmLoggedOff);

                FApplication.FirmLoggingOn -= new ResultEventHandler<EventArgs>(FApplication_FirmLoggingOn);
            }
        }

        void FCommonServerSessionOpened(object sender, SessionArgs e)
        {
            if (FCommonServer.CurrentSession.SessionId == cmnLibsRunParams.SessionId)
            {
                FApplication.FirmLoggedOn += new ResultEventHandler<EventArgs>(FApplication_FirmLoggedOn);
                FApplication.FirmLoggedOff += new ResultEventHandler<EventArgs>(FApplication_FirmLoggedOff);

                FApplication.FirmLoggingOn += new ResultEventHandler<EventArgs>(FApplication_FirmLoggingOn);
            }
        }

        /// <summary>
        /// The closed event is raised before currentDatabase is cleared, so listeners can still
        /// read the database that is closing.
        /// </summary>
        private IResult FApplication_FirmLoggedOff(object sender, EventArgs args)
        {
            this.FireDatabaseClosed();
            this.currentDatabase = null;
            return new CResult(string.Empty);
        }

        /// <summary>
        /// A log-on that did not pass through OpenDatabaseInt leaves currentDatabase null, so an
        /// indicator with no unique name is built from the global database state.
        /// </summary>
        private IResult FApplication_FirmLoggedOn(object sender, EventArgs args)
        {
            if (this.currentDatabase == null)   // bo mogło się zdarzyć przez InstallModules
            {
                this.currentDatabase = new DatabaseIndicator(null, FDatabase.DatabaseName,FDatabase.ServerName);
            }

            this.FireDatabaseOpened();
            return new CResult(string.Empty);
        }

        private IResult FApplication_FirmLoggingOn(object sender, EventArgs args)
        {
            if (this.currentDatabase == null)   // bo mogło się zdarzyć przez InstallModules
            {
                this.currentDatabase = new DatabaseIndicator(null, FDatabase.DatabaseName, FDatabase.ServerName);
            }

            this.FireDatabaseOpening();
            return new CResult(string.Empty);
        }

        /// <summary>
        /// The lookup first needs an exact firm, server and database match, compared
        /// case-insensitively. Failing that, it falls back to matching the unique name against
        /// ServerAndDatabaseName, which is case-sensitive. If neither matches, it throws before any
        /// state changes.
        /// </summary>
        protected override void OpenDatabaseInt(IDatabaseIndicator database, IDatabaseConnectionParameters connectionParams)
        {
            //wyszukanie firmy z listy dołączonych firm
            IList<IConfiguredDatabaseInfo> dbInfos;

            CResult.Verify(FDALPlugin.GetMainPluginConfiguredDatabasesInfos(out dbInfos));

            IConfiguredDatabaseInfo dbInfo = dbInfos?.FirstOrDefault(
                f => String.Equals(f.FirmName, database.UniqueName, StringComparison.OrdinalIgnoreCase) &&
                String.Equals(f.ServerName, database.Location, StringComparison.OrdinalIgnoreCase) &&
                String.Equals(f.DatabaseName, database.DatabaseName, StringComparison.OrdinalIgnoreCase)
                );

            if (dbInfo == null)
            {
                dbInfo = dbInfos?.FirstOrDefault(
                f => String.Equals(f.ServerAndDatabaseName, database.UniqueName)
                );
            }

            if (dbInfo == null)
            {
                throw new DatabaseException("Firma '{0}' nie znajduje się na liście dołączonych.", database.UniqueName);
            }
             
            // currentDatabase is set before OpenCompany so that the log-on events raised while the
            // company opens already see this indicator and do not build one of their own.
            this.currentDatabase = database;    // To uproszczenie, ale działające.
                                                // FCompany.OpenCompany używa interfejsu IDocumentContainer - szczegóły wymieniania w CommonLibsHelper

            IResult result = null;
             
            // With no rights module, the overload without an operation guid is used; a null
            // OperationGuid would be wrapped as is.
            if (this.ModuleRight != null)   // Jest moduł uprawnień, przekazuję aktualny GUID operacji. Ma to wpływ na szukanie systemu w bazie: podczas wywołania pod Generic GUID szuka się pierwszego dostępnego AccessSystem w bazie
            {
                //  A w MainForm.miOpenLoginDialog_Click dla OpenCompany przekazywany jest null a wtedy też będzie szukany dostępny system, bo actualOperationGuid przyjmie Generic
                result = FCompany.OpenCompany(dbInfo, new CIdentifier(this.ModuleRight.OperationGuid));
            }
            else                            // Nie ma modułu uprawnień, nie przekazuję GUID operacji: wtedy będzie Generic szukane 
            {
                result = FCompany.OpenCompany(dbInfo);
            }
            

            // Error mapping works like this. A cancelled install or upgrade anywhere in the error
            // chain becomes CompanyUpgradeActionCanceledException. A single error whose message
            // equals the user text is rethrown as is. Otherwise the user text is wrapped around
            // the first error. With no user text, CResult.Verify raises the failure.
            if (result.Error)
            {
                if (result.GetErrors(true, new Type[] { typeof(Lorvomex.Common.Subjects.Company.CompanyActionInstallOrUpgradeCancelException) }).Length > 0)
                {
                    throw new CompanyUpgradeActionCanceledException();
                }

                string topUserInfo = result.GetTopLevelUserInfo();
                if (!string.IsNullOrEmpty(topUserInfo))
                {
                    Exception[] errors = result.GetErrors(true);
                    if (errors.Length == 1 && string.Equals(errors[0].Message, topUserInfo))
                    {
                        // Wypadało by tu ten istniejący Exception wysłać do menadżera ale to na razie działa
                        throw errors[0];
                    } 
                    else
                    {
                        throw new DatabaseException(topUserInfo, errors.FirstOrDefault());
                    }
                }
                else
                {
                    CResult.Verify(result);
                }
            }
            else
            {
                if (this.DatabaseInfoRepository != null && this.CanInstallOrUpgradeModules)
                {
                    this.InstallOrUpgradeModules(database);
                }
            }
        }

        /// <summary>
        /// When no database name is set there is no open company, so closing becomes a no-op rather
        /// than an error.
        /// </summary>
        protected override void CloseDatabaseInt()
        {
            if (!string.IsNullOrEmpty(FDatabase.DatabaseName))
            {
                CResult.Verify(Lorvomex.Common.Subjects.Company.FCompany.CloseCompany());
            }
        }

        public override bool DatabaseProcessing
        {
            get { return FDatabase.Processing; }
        }

        #region IDisposable Members

        /// <summary>
        /// Only the two session subscriptions are released here; the firm event handlers stay
        /// attached until a matching session closes.
        /// </summary>
        protected virtual void Dispose(bool disposing)
        {
            if (!this.disposedValue)
            {
                if (disposing)
                {
                    // odłącz zdarzenia - ktoś nam podał dana, my se referencję trzymamy wiec to my odpowiadamy za ich zamknięcie
                    FCommonServer.SessionOpened -= FCommonServerSessionOpened;
                    FCommonServer.SessionClosing -= FCommonServerSessionClosing;
                }

                this.disposedValue = true;
            }
        }

        private bool disposedValue = false; // Ustal, czy wywołania są nadmiarowe

        public void Dispose()
        {
            // Nie zmieniaj tego kodu. Umieść kod czyszczący w metodzie Dispose(bool disposing) wyżej.
            Dispose(true);
        }

        #endregion
        #region IModuleDatabaseRegistrationProvider Members

        /// <summary>
        /// Returns null when the module code is not registered; a null code makes the dictionary
        /// lookup throw.
        /// </summary>
        public PrilaDex.Database.Interfaces.ModuleDatabaseRegistration GetModuleDatabaseRegistration(string moduleCode)
        {
            PrilaDex.Database.Interfaces.ModuleDatabaseRegistration mdr;
            this.moduleDatabaseRegistrations.TryGetValue(moduleCode, out mdr);
            return mdr;
        }

        #endregion
    }
}
