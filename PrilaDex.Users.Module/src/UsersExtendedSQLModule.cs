using Microsoft.Practices.Prism.Logging;
using PrilaDex.Administration.Interfaces;
using PrilaDex.Administration.Interfaces.Services;
using PrilaDex.Common.Interfaces.Cryptography;
using PrilaDex.Common.Cryptography;
using PrilaDex.Users.Interfaces.Exceptions;
using PrilaDex.Users.Interfaces.Repositories;
using PrilaDex.Users.Interfaces.Services;
using PrilaDex.Database.Interfaces;
using PrilaDex.Common.Interfaces;
using PrilaDex.Common.Application;
using PrilaDex.App.Interfaces;
using PrilaDex.Users.DAL.Repositories;
using PrilaDex.Users.SQL.ApplicationLayer.Services;
using PrilaDex.Users.ApplicationLayer.Repositories;
using PrilaDex.Users.ApplicationLayer.Services;
using PrilaDex.Users.Interfaces.Commands;
using PrilaDex.Users.SQL.ApplicationLayer.Providers;
using PrilaDex.Administration.ApplicationLayer.ViewModels;
using PrilaDex.Administration.ApplicationLayer.Cache;
using PrilaDex.Administration.BusinessLayer.Models;
using PrilaDex.Users.ApplicationLayer.Interceptors;
using Lorvomex.Common.Defs;
using Lorvomex.Common.Essets;
using Lorvomex.Common.PrismLayer;
using Lorvomex.Common.Users;
using Lorvomex.Common.Defs.Interfaces;
using System;
using System.Windows;
using System.Windows.Input;
using Unity;
using Unity.Lifetime;
using Prism.Ioc;

namespace PrilaDex.Users.Module
{
    /// <summary>
    /// Moduł logowania użytkownika do PL.
    /// </summary>
    [Prism.Modularity.Module(ModuleName = "UsersExtendedSQLModule", OnDemand = false)]
    public partial class UsersExtendedSQLModule : PrismBaseModule, IDeinitializableModule, IPostInitializableModule
    {
        private ILoggerFacade logger;
        private Prism.Regions.IRegionManager regionManager;

        private new IUnityContainer container;

        private IShellNavigator shellNavigator;

        private IShowMessage showMessage;

        private IAppStateManager appStateManager;
        private ILoginService loginService;
        private IJoinedCompaniesManager joinedCompaniesManager;
        private IAdministrationStateManager administrationStateManager;

        private ICompanyListUIService companyUIService;

        private LogInViewModel model;

        /// <summary>
        /// True only while LogoffUser is running; used to make that method non-reentrant.
        /// </summary>
        private bool loggingOff;

        /// <summary>
        /// Shared result collector for CheckPermissonsToDropDB; it lives for the whole module, so
        /// entries from every call accumulate here.
        /// </summary>
        private CResult res = CResult.New("Odłączanie firmy");

        public UsersExtendedSQLModule(IShellNavigator shellNavigator,
            ILoggerFacade logger,
            Prism.Regions.IRegionManager regionManager,
            IUnityContainer container,
            IModulesContainer modulesContainer,
            IAppStateManager appStateManager,
            IAdministrationStateManager administrationStateManager,
            IShowMessage showMessage)
            : base(container)
        {
            this.shellNavigator = shellNavigator;
            this.logger = logger;
            this.regionManager = regionManager;
            this.container = container;
            this.appStateManager = appStateManager;
            this.administrationStateManager = administrationStateManager;
            this.showMessage = showMessage;
            // The module registers itself so the modules container can later call PostInitialize
            // and Deinitialize.
            modulesContainer.Register(this);
        }

        public override void OnInitialized(Prism.Ioc.IContainerProvider containerProvider)
        {
            // All registrations and event subscriptions happen inside one initialize scope for
            // this module.
            using (new ModuleInitializeScope(this))
            {
                CommonRegistration.RegisterTypeWithOurPolicy<IUsersRepository, UsersRepository>(container);
                CommonRegistration.RegisterTypeWithOurPolicy<IOperationsRepository, OperationsRepository>(container);
                CommonRegistration.RegisterTypeWithOurPolicy<IPermissionsRepository, PermissionsRepository>(container);
                CommonRegistration.RegisterTypeWithOurPolicy<IUsersService, PrilaDex.Users.ApplicationLayer.Services.UsersService>(container);
                CommonRegistration.RegisterTypeWithOurPolicy<IUserLogonTraceRepository, UserLogonTraceRepositorySERP>(container);
                // Rejestracja usługi do logowania 
                if (!container.IsRegistered<ILoginService>())
                {
                    CommonRegistration.RegisterTypeWithOurPolicy<ILoginService, PrilaDex.Users.SQL.ApplicationLayer.Services.LoginService>(container, new ContainerControlledLifetimeManager());
                }

                CommonRegistration.RegisterTypeWithOurPolicy<ILoginService2, PrilaDex.Users.SQL.ApplicationLayer.Services.LoginService>(container, new ContainerControlledLifetimeManager());
                CommonRegistration.RegisterTypeWithOurPolicy<ILoginServicePostEvents, PrilaDex.Users.SQL.ApplicationLayer.Services.LoginService>(container, new ContainerControlledLifetimeManager());
                CommonRegistration.RegisterTypeWithOurPolicy<ISymmetricCryptographyService, DefaultSymmetricCryptographyService>(container, new ContainerControlledLifetimeManager());
                CommonRegistration.RegisterTypeWithOurPolicy<IPermissionsManager, PermissionsManager>(container, new ContainerControlledLifetimeManager());
                CommonRegistration.RegisterTypeWithOurPolicy<IOperationIdFromStringDecoder, OperationIdFromStringDecoder>(container, new ContainerControlledLifetimeManager());
                CommonRegistration.RegisterTypeWithOurPolicy<IExceptionHandlingHintsProvider<LoginException>, LoginExceptionHandlingHintsProvider>(container, new ContainerControlledLifetimeManager());
                // Pobranie serwisu do obsługi logowania użytkownika
                loginService = container.Resolve<ILoginService>();
                loginService.UserLoggedOn += new EventHandler<EventArgs>(userLoggedOn);
                loginService.UserLoggedOff += new EventHandler<EventArgs>(userLoggedOff);

                joinedCompaniesManager = container.Resolve<IJoinedCompaniesManager>();
                joinedCompaniesManager.CompanyJoined += new EventHandler<JoinedCompanyEventArgs>(JoinedCompaniesManager_CompanyJoined);
                InitializeEvents();
                RegisterCommands();
            }
        }
        /// <summary>
        /// Metoda obsługuje zdarzenie wskazujące na udane zalogowanie uzytkownika i przekazuje informację o nim do manager
        /// stanu bieżącego.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="args"></param>
        private void userLoggedOn(object sender, EventArgs args)
        {
            appStateManager.AppState = AppStates.UserLoggedOn;

        }

        /// <summary>
        /// Metoda obsługuje zdarzenie wskazujące na wylogowanie uzytkownika i przekazuje informację o zmianie stanu do manager
        /// stanu bieżącego.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="args"></param>
        private void userLoggedOff(object sender, EventArgs args)
        {
            appStateManager.AppState = AppStates.UserLoggedOff;
        }

        public void InitializeEvents()
        {
            administrationStateManager.LoginToCmnRequested += new LoginToCmnRequiredEventHandler(AdministrationStateManager_LoginToCmnRequested);
            administrationStateManager.LogOffFromCmnRequested += new EventHandler(AdministrationStateManager_LogOffFromCmnRequested);
            administrationStateManager.CheckPermissionsToDropDBRequested += new CheckPermissionsToDropDBHandler(AdministrationStateManager_CheckPermissonsToDropDB);
        }


        /// <summary>
        /// Handler zdarzenia AdministrationStateManager_LogOffFromCmnRequested
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        void AdministrationStateManager_LogOffFromCmnRequested(object sender, EventArgs e)
        {
            LogoffUser();
        }
        /// <summary>
        /// Metoda wywoływana po inicjalizacji kontenera.
        /// </summary>
        public void PostInitialize()
        {
            // Re-authentication on LoginRequired is wired only after initialization, when the
            // login service resolved in OnInitialized is available.
            loginService.LoginRequired += new EventHandler<EventArgs>(loginService_LoginRequired);
        }


        /// <summary>
        /// Zwalnia zasoby używane przez moduł.
        /// </summary>
        public void Deinitialize()
        {
            // Ending the module signs the user off and closes any open company.
            LogoffUser();
        }

        /// <summary>
        /// Rejestruje komendy do zarządzania zalogowanymi użytkownikami, w tym logowania się i wylogowywania się z
        /// systemu. Wykorzystywane przez Menu.
        /// </summary>
        protected virtual void RegisterCommands()
        {

            //Zarejestrowanie komendy wyświetlającej modalnie okno dialogowe logowania użytkownika do pl.
            shellNavigator.RegisterCommand(UsersUICommands.ShowLoginUserDlg, ShowLoginUserDlgExecuted, CanShowLoginUserDlg);
            //Zarejestrowanie komendy wyświetlającej modalnie okno dialogowe wylogowania użytkownika z pl.
            shellNavigator.RegisterCommand(UsersUICommands.LogofUser, LogOffUserExecuted, CanExecuteLogOffUser);
        }

        private void LogOffUserExecuted(object sender, ExecutedRoutedEventArgs e)
        {
            LogoffUser();
        }

        private void CanExecuteLogOffUser(object sender, CanExecuteRoutedEventArgs e)
        {
            e.CanExecute = true;
        }

        /// <summary>
        /// Wykonuje logowanie użytkownika do systemu, na podstawie wartości parametru metody przyjmującego szczegóły
        /// określające firmę do której zostanie zalogowany użytkownik
        /// </summary>
        /// <param name="sender">Obiekt wysyłający.</param>
        /// <param name="e">
        /// Informacje o zdarzeniu uruchomienia komendy:
        /// - <see cref="ExecutedRoutedEventArgs.Parameter"/> - parametr komendy, musi być typu <see cref="ICompanyInfo"/>,
        ///   w przypadku nullu wyjątek,w przypadku parametru innego typu wyjątek
        /// </param>
        /// <exception cref="Exception">Nie wybrano firmy do zalogowania!</exception>
        protected virtual void ShowLoginUserDlgExecuted(object sender, ExecutedRoutedEventArgs e)
        {
            // The is-check also rejects null, so the null test only makes the rule explicit; any
            // parameter that is not an ICompanyInfo throws before a login is attempted.
            if (e.Parameter == null || !(e.Parameter is ICompanyInfo))
                throw new Exception("Nie wybrano firmy do zalogowania!");

            // Only the company is passed, with false as the first argument.
            LoginUser(false, e.Parameter as ICompanyInfo);
        }

        /// <summary>
        /// Czy można wyświetlić okno dialogowe logowania użytkownika do pl.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void CanShowLoginUserDlg(object sender, CanExecuteRoutedEventArgs e)
        {
            e.CanExecute = true;
        }

        /// <summary>
        /// Handler żądania logowania do wskazanej bazy danych.
        /// </summary>
        /// <param name="sender">Obiekt wysyłający.</param>
        /// <param name="args">Baza danych i serwer, do których należy się zalogować.</param>
        /// <returns>Czy logowanie się powiodło.</returns>
        private bool LogInViewModel_LoginRequested(object sender, LoginRequiredEventArgs args)
        {
            return LoginUser(args.Database, args.Server);
        }

        /// <summary>
        /// Logowanie użytkownika do systemu na wskazaną bazę danych.
        /// </summary>
        /// <param name="database">Nazwa bazy danych firmy.</param>
        /// <param name="server">Serwer, na którym znajduje się baza danych.</param>
        /// <returns>
        /// Czy logowanie się powiodło.
        /// </returns>
        /// <remarks>
        /// Najpierw jest wywoływana metoda <b>LogoffUser</b>, żeby zagwarantować, że jeżeli użytkownik był już wcześniej
        /// zalogowany, to naprzód zostanie wylogowany i pozna powiązane z wylogowywaniem działanie.
        /// </remarks>
        private bool LoginUser(string database, string server)
        {
            //Wylogowanie użytkownika
            bool logResult = false;
            // Any earlier session is closed first, so opening the new company never stacks on top
            // of an old user or an old open company.
            LogoffUser();
            var companyData = new JoinedCompanyRecord { DatabaseName = database, Location = server };
            //Logowanie użytkownika
            try
            {
                joinedCompaniesManager.OpenCompany(companyData);

                // OpenCompany may already have signed a user on, for example through the
                // CompanyJoined handler opening the login dialog, so credentials from the model
                // are used only when no user is current; model must be non-null here or this line
                // throws.
                if (loginService.CurrentUser == null)
                    loginService.AuthenticateUser(model.UserName, model.IntegratedLogin, model.Password);

                appStateManager.AppState = AppStates.UserLoggedOn;

                logResult = true;
            }
            catch (Lorvomex.Common.DAL.IncompatibleBusinessLineDatabaseException e)
            {
                // The session is closed before the question is shown, so the user is logged off
                // whatever the answer, and the exception is rethrown afterwards either way, so
                // callers never get true for an incompatible database.
                LogoffUser();
                if (showMessage.ShowQuestion(string.Format("{0}{1}Czy usunąć bazę z listy firm?", e.Message, Environment.NewLine), null) == MessageResult.Yes)
                {
                    // The company list is told to show once before the entry is detached, and the
                    // cache is cleared after it, so the next listing is read fresh and no longer
                    // holds the removed database.
                    model.ShowCompanyListOnce();
                    joinedCompaniesManager.DetachCompany(server, database);

                    CompanyListCache.Clear();
                }
                throw;
            }
            catch
            {
                // Any other failure, including one from AuthenticateUser after the company is
                // already open, closes the company again before the exception goes on, so a failed
                // login leaves no open company behind.
                LogoffUser();
                throw;
            }
            return logResult;
        }

        /// <summary>
        /// Handler zdarzenia <see cref="UserLoginControl.LogOffRequested"/>.
        /// </summary>
        /// <param name="sender">Obiekt wysyłający.</param>
        /// <param name="e">Pusty <see cref="EventArgs"/>.</param>
        private void UserLoginControl_LogOffRequested(object sender, EventArgs e)
        {
            //Wylogowanie użytkownika. Jeżeli wywołanie pochodzi z niego to wylogowanie się nie wykona (bo wciąż jest
            //zalogowany), ale - z racji tego że zdarzenie było wywoływane - będzie to oznaczało, że wywołanie pochodzi
            //z aplikacji.
            LogoffUser();
        }

        /// <summary>
        /// Ponowne uwierzytelnienie usera, gdy sesja zostanie przerwana.
        /// </summary>
        /// <remarks>
        /// Uwierzytelnienie jest wykonywane danymi zapamiętanymi w modelu logowania, o ile model istnieje.
        /// </remarks>
        /// <param name="sender">Obiekt wysyłający.</param>
        /// <param name="e">Zdarzenie.</param>
        private void loginService_LoginRequired(object sender, EventArgs e)
        {
            // Without a model there are no stored credentials, so the request is ignored and the
            // session stays broken.
            if (model != null)
                loginService.AuthenticateUser(model.UserName, model.IntegratedLogin, model.Password);
        }

        /// <summary>
        /// Wylogowuje użytkownika, jeżeli ten jest zalogowany.
        /// </summary>
        private void LogoffUser()
        {
            // Guards against re-entry: ResetAuthenticatedUser, CloseCompany and the AppState
            // change can raise events whose handlers call LogoffUser again; while the flag is set
            // those nested calls return at once, and the finally block clears it even if a step
            // throws.
            if (this.loggingOff) return;
            try
            {
                this.loggingOff = true;

                // Prze-wylogowanie usera jest bezpieczne. Na wypadek gdyby user znajdował sie już
                // w stanie "wylogowany"
                if (loginService.CurrentUser != null)
                    loginService.ResetAuthenticatedUser();

                if (joinedCompaniesManager.CurrentCompany != null)
                    joinedCompaniesManager.CloseCompany();

                // The state is set to logged off even when no user or company was open, so callers
                // can always rely on this state afterwards.
                appStateManager.AppState = AppStates.UserLoggedOff;
            }
            finally
            {
                this.loggingOff = false;
            }
        }

        /// <summary>
        /// Handler zdarzenia <see cref="IJoinedCompaniesManager.CompanyJoined"/>.
        /// </summary>
        /// <param name="sender">Obiekt wysyłający.</param>
        /// <param name="e">Informacje dodatkowe o zmodyfikowanym łączu z bazami.</param>
        private void JoinedCompaniesManager_CompanyJoined(object sender, JoinedCompanyEventArgs e)
        {
            // A newly joined company opens the login dialog only when nobody is signed on; with a
            // current user the join is left alone.
            if (loginService.CurrentUser == null)
            {
                //Otwarcie okna logowania na daną firmę
                UsersUICommands.ShowLoginUserDlg.Execute(new CompanyInfo { CompanyName = e.JoinedCompanyRecord.CompanyName, DatabaseName = e.JoinedCompanyRecord.DatabaseName, ServerName = e.JoinedCompanyRecord.Location }, null);
            }
        }

        /// <summary>
        /// Wylogowuje użytkownika z serwisu i z bazy danych.
        /// </summary>
        /// <param name="sender">Obiekt wyzwalający.</param>
        /// <param name="e">
        /// Informacje o zdarzeniu zamknięcia (użycia przycisku do zamknięcia okna). Wyłapanie tego zdarzenia pozwala
        /// na ominięcie zdarzenia wyłapującego <see cref="Window.Closing"/>.
        /// </param>
        private void MainWindow_Closed(object sender, EventArgs e)
        {
            // Logoff runs only when the state manager reports UserLoggedOn; LogoffUser itself also
            // works from the logged-off state.
            if (this.appStateManager.AppState == AppStates.UserLoggedOn)
            {
                LogoffUser();
            }
        }

        /// <summary>
        /// Wylogowuje użytkownika z serwisu i z bazy danych, jeżeli jest zalogowany.
        /// </summary>
        private void LogOffUser()
        {
            if (this.appStateManager.AppState == AppStates.UserLoggedOn)
            {
                LogoffUser();
            }
        }

        /// <summary>
        /// Hanler zdarzenia sprawdzającego czy zalogowany użytkownik ma uprawnienia do dropowania wybranej bazy odstępnych w oknie welkommow
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        /// <returns></returns>
        bool AdministrationStateManager_CheckPermissonsToDropDB(object sender, EventArgs e)
        {
            return CheckPermissonsToDropDB();
        }

        /// <summary>
        /// Metoda sprawdza czy zalogowany użytkownik ma uprawnienia do odłączenia wybranej bazy
        /// </summary>
        /// <returns></returns>
        bool CheckPermissonsToDropDB()
        {
            // Returns false whenever a lookup fails; each failure shows the error and also ends
            // the user's session before returning.
            bool allowed = false;
            companyUIService = container.Resolve<ICompanyListUIService>();

            IIdentifier login;
            // The current user's id is needed as the subject of the access check below.
            IResult rLogin = FLoginService.GetCurrentUserId(out login);
            if (!rLogin.Success)
            {
                companyUIService.ShowErrorDialog(rLogin.ToString());
                LogOffUser();
                return false;
            }

            // The operation to check comes from whoever handles the administration event, so this
            // method does not fix which permission governs detaching.
            string operationCode = administrationStateManager.FireGetModuleWithPermissionCode(this, new EventArgs());

            IOperation operation;
            // The result of GetOperation is collected into res and, like the other lookups, a
            // failure here stops the method.
            IResult rOperation = FEKOperations.GetOperation(operationCode, out operation);
            res.Add(rOperation);
            if (!rOperation.Success)
            {
                companyUIService.ShowErrorDialog(rOperation.ToString());
                LogOffUser();
                return false;
            }

            IIdentifier operationId;
            IResult rGetSet = FEssets.GetSetFromOperation(operation.Id, out operationId);
            if (!rGetSet.Success)
            {
                companyUIService.ShowErrorDialog(rGetSet.ToString());
                LogOffUser();
                return false;
            }

            // Access is checked for the single operation against the set it belongs to; allowed
            // holds the answer only when the call succeeds.
            IResult rPermissions = FPermissions.VerifyAccess(login, new[] { operationId }, new IIdentifier[] { new CIdentifier(operation.Id) }, out allowed);
            if (!rPermissions.Success)
            {
                companyUIService.ShowErrorDialog(rPermissions.ToString());
                LogOffUser();
                return false;
            }

            return allowed;
        }

        public void RegisterTypes(IContainerRegistry containerRegistry)
        {
        }
    }
}
