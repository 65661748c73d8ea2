/*
 * Prism module that registers the company, bank-account and currency repositories, services, views
 * and view models with the Unity container, and binds the bank-account and company-data routed
 * commands to handlers through the shell navigator. OnInitialized does all the registration and
 * then calls RegisterCommands, so the handlers can resolve what they need from the container at
 * run time. Each handler resolves a fresh view, shows it as a modal dialog, and changes the
 * collection carried by the command source or parameter only when the dialog returns true.
 * PostInitialize later subscribes to the login service's log-on and log-off events.
 */
using Prism.Logging;
using Prism.Modularity;
using Prism.Regions;
using PrilaDex.App.Interfaces;
using PrilaDex.App.Interfaces.Enums;
using PrilaDex.Common.Application;
using PrilaDex.Common.Interfaces;
using PrilaDex.Company.ApplicationLayer;
using PrilaDex.Company.ApplicationLayer.Services;
using PrilaDex.Company.ApplicationLayer.ViewModel;
using PrilaDex.Company.Interfaces;
using PrilaDex.Company.Interfaces.Commands;
using PrilaDex.Company.Interfaces.DTO;
using PrilaDex.Company.Interfaces.Repositories;
using PrilaDex.Company.Interfaces.Services;
using PrilaDex.Company.SQL.DAL;
using PrilaDex.Company.ViewLayer;
using PrilaDex.Company.ViewLayer.Controls;
using PrilaDex.Company.ViewLayer.Services;
using PrilaDex.Users.Interfaces.Services;
using DevExpress.Mvvm;
using Lorvomex.Common.Defs;
using Lorvomex.Common.PrismLayer;
using Lorvomex.Common.Subjects.Company;
using Lorvomex.Common.Subjects.Interfaces;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using Unity;
using Unity.Injection;
using Unity.Lifetime;

namespace PrilaDex.Company.SQL.Module
{
    /// <summary>
    /// Prism identifies this module in the module catalog by the ModuleName given here.
    /// </summary>
    [Prism.Modularity.Module(ModuleName = "CompanySQLModule")]
    public class CompanySQLModule : PrismBaseModule, IDeinitializableModule, IPostInitializableModule
    {
        #region FIELDS

        private Microsoft.Practices.Prism.Logging.ILoggerFacade logger;
        private Prism.Regions.IRegionManager regionManager;
        /// <summary>
        /// Used both to register types during OnInitialized and to resolve views each time a
        /// command handler runs.
        /// </summary>
        private Unity.IUnityContainer container;

        private IShellNavigator shellNavigator;
        /// <summary>
        /// Set to true by ShowCompanyWindow once the company data dialog has closed.
        /// </summary>
        private bool companyData;

        /// <summary>
        /// Member names become region names through ToString, so they must match the region names
        /// defined in the shell.
        /// </summary>
        public enum ShellRegion
        {
            MainRegion,
            MenuCardIndex
        }

        #endregion FIELDS

        #region METHODS

        /// <summary>
        /// The only work done during construction is registering with modulesContainer; all type
        /// registration waits for OnInitialized.
        /// </summary>
        public CompanySQLModule(IShellNavigator shellNavigator,
            Microsoft.Practices.Prism.Logging.ILoggerFacade logger,
            Prism.Regions.IRegionManager regionManager,
            Unity.IUnityContainer container,
            IModulesContainer modulesContainer) : base(container)
        {
            this.shellNavigator = shellNavigator;
            this.logger = logger;
            this.regionManager = regionManager;
            this.container = container;

            modulesContainer.Register(this);
        }

        #endregion METHODS

        #region IModule Members

        public override void OnInitialized(Prism.Ioc.IContainerProvider containerProvider)
        {
            using (new ModuleInitializeScope(this))
            {
                // With no lifetime manager, Unity creates a new instance on every resolve.
                container.RegisterType<ICompanyBankInfoRepository, SERPCompanyBankInfoRepository>();
                container.RegisterType<ICurrencyRepository, SerpCurrencyRepository>();
                container.RegisterTypeWithOurPolicy<ICompanyBankInfoService, CompanyBankInfoService>();

                // Both interfaces map to SERPCompanyRepository, but because the registrations are
                // transient, each resolve gets its own instance rather than a shared one.
                container.RegisterType<ICompanyDataRepository, SERPCompanyRepository>()
                    .RegisterType<ICompanyDataNavigator, SERPCompanyRepository>();

                container.RegisterTypeWithOurPolicy<ICompanyDataService, CompanyDataService>();

                container.RegisterType<ICompanyDataRemover, CompanyDataRemover>();
                container.RegisterType<IPrintContextDataSource, PrintContextDataSourceAdapter>();

                // ContainerControlledLifetimeManager keeps one instance per container, so every
                // ChangeCompanyListUIServiceCMN built below wraps this same service object.
                container.RegisterType<IChangeCompanyListUIService, ChangeCompanyListUIService>(new ContainerControlledLifetimeManager());

                container.RegisterType<IChangeCompanyListUIServiceCMN, Services.Providers.ChangeCompanyListUIServiceCMN>(new ContainerControlledLifetimeManager());
                container.RegisterType<ICurrentUserLorvomexIdControllerCMN, CurrentUserLorvomexIdControllerAdapter>(new ContainerControlledLifetimeManager());

                container.RegisterType<INewCompanyDataCMN, CompanyDataControl>();

                container.RegisterType<CompanyAddRangeView, CompanyAddRangeView>();

                container.RegisterType<IViewProvider, ViewProvider>();

                // The factory's lambda parameter hides the container field and resolves the three
                // dependencies from the container passed in at resolve time.
                container.RegisterType<CurrencyManagementViewModel>(
                    new InjectionFactory(container => new CurrencyManagementViewModel(container.Resolve<ICurrencyRepository>(), container.Resolve<IMessageBoxService>(), container.Resolve<IExceptionLogService>())));
                container.RegisterType<ICompanyPermissionService, CompanyPermissionService>();

                container.RegisterType<IConnectToCloudWizardCMN, ConnectToCloudWizardCMN>(new ContainerControlledLifetimeManager());

                // The three named plugins wrap the same routed commands that RegisterCommands
                // binds; the names allow all three to be resolved together. Only this one uses the
                // no-parameter wrapper, while Edit and Remove use the current-item wrapper.
                container.RegisterType<App.Interfaces.Commands.ICommandPlugin<BankAccount>, App.Interfaces.Commands.NoParameterCommandWrapperPlugin<BankAccount>>(
                    "NewBankAccount",
                    new InjectionConstructor(BankAccountsUICommands.AddBankAccount),
                    new InjectionProperty("HeaderInfo", "Nowy"),
                    new InjectionProperty("ImageSourceName", "AddIconWithCircle"));

                container.RegisterType<App.Interfaces.Commands.ICommandPlugin<BankAccount>, App.Interfaces.Commands.CurrentItemCommandWrapperPlugin<BankAccount>>(
                   "EditBankAccount",
                   new InjectionConstructor(BankAccountsUICommands.EditBankAccount),
                   new InjectionProperty("HeaderInfo", "Edycja"),
                   new InjectionProperty("ImageSourceName", "AddIconWithCircle"));

                container.RegisterType<App.Interfaces.Commands.ICommandPlugin<BankAccount>, App.Interfaces.Commands.CurrentItemCommandWrapperPlugin<BankAccount>>(
                   "RemoveBankAccount",
                   new InjectionConstructor(BankAccountsUICommands.RemoveBankAccount),
                   new InjectionProperty("HeaderInfo", "Usuń"),
                   new InjectionProperty("ImageSourceName", "AddIconWithCircle"));

                // Must follow the registrations above, because the registered handlers resolve
                // BankAccountView, CompanyDataControl and ICompanyBankInfoService from the
                // container.
                InitializeMenu();
                RegisterCommands();
            }
        }

        /// <summary>
        /// Resolves ILoginService when called rather than at construction, so that service must be
        /// registered by the time PostInitialize runs.
        /// </summary>
        private void Sub2Events()
        {
            var ls = container.Resolve<ILoginService>();
            ls.UserLoggedOn += UserLoggedOn;
            ls.UserLoggedOff += UserLoggedOff;
        }

        /// <summary>
        /// Each call pairs a routed command with its executed and can-execute handlers; every
        /// can-execute handler here always allows execution.
        /// </summary>
        public void RegisterCommands()
        {
            shellNavigator.RegisterCommand(BankAccountsUICommands.AddBankAccount, NewBankAccountExecuted, CanExecuteNewBankAccount);
            shellNavigator.RegisterCommand(BankAccountsUICommands.EditBankAccount, EditBankAccountExecuted, CanExecuteEditBankAccount);
            shellNavigator.RegisterCommand(BankAccountsUICommands.RemoveBankAccount, RemoveBankAccountExecuted, CanExecuteRemoveBankAccount);
            shellNavigator.RegisterCommand(CompanyUICommands.ShowCompanyDataView, ShowCompanyDataViewExecuted, CanShowCompanyDataView);
        }

        private void UserLoggedOn(object sender, EventArgs args)
        {
        }

        private void UserLoggedOff(object sender, EventArgs args)
        {
        }

        private void InitializeMenu()
        {
        }

        #endregion IModule Members

        private void CompanyDataSettings_Click(object sender, RoutedEventArgs e)
        {
            ActivateView<CompanyDataControl>(ShellRegion.MainRegion);
        }

        /// <summary>
        /// Resolves a new instance on each call and adds it to the region before activating it, so
        /// calling this twice leaves two views in the region.
        /// </summary>
        private void ActivateView<T>(ShellRegion region)
        {
            var view = container.Resolve<T>();
            regionManager.AddToRegion(region.ToString(), view);
            regionManager.Regions[region.ToString()].Activate(view);
        }

        #region BankAccount UI Commands

        private void CanExecuteNewBankAccount(object sender, CanExecuteRoutedEventArgs e)
        {
            e.CanExecute = true;
        }

        /// <summary>
        /// Starts the dialog with a new, active account. On confirmation, the account is added to a
        /// list only when the command came from a BankAccountSelectionView; from any other source,
        /// nothing is stored here.
        /// </summary>
        private void NewBankAccountExecuted(object sender, ExecutedRoutedEventArgs e)
        {
            var view = container.Resolve<BankAccountView>();
            view.ViewModel.BankAccount = new BankAccount { IsActive = true };

            // ShowDialog's result is compared with true, so both false and null count as a
            // cancelled dialog.
            if (shellNavigator.ShowDialog(view, Properties.Resources.CompanyBankAccountViewTitle) == true)
            {
                if (e.Source is BankAccountSelectionView)
                {
                    (e.Source as BankAccountSelectionView).ViewModel.CompanyBankInfos.Add(view.ViewModel.BankAccount);
                }
            }
        }

        private void CanExecuteEditBankAccount(object sender, CanExecuteRoutedEventArgs e)
        {
            e.CanExecute = true;
        }

        private void EditBankAccountExecuted(object sender, ExecutedRoutedEventArgs e)
        {
            // With any other parameter type, the command does nothing.
            if (e.Parameter is CompanyBankAccountsData)
            {
                var bankAccount = e.Parameter as CompanyBankAccountsData;

                var view = container.Resolve<BankAccountView>();
                view.ViewModel.BankAccount = bankAccount.BankAccount;

                if (shellNavigator.ShowDialog(view, Properties.Resources.CompanyBankAccountViewTitle) == true)
                {
                    // Looks up the entry by the account number as it is after the dialog; First
                    // throws InvalidOperationException if no entry has that number. Replacing the
                    // entry moves it to the end of the collection.
                    BankAccount oldBankAccount = bankAccount.BankAccountCollection.First(b => b.AccountNo.Equals(view.ViewModel.BankAccount.AccountNo));
                    bankAccount.BankAccountCollection.Remove(oldBankAccount);
                    bankAccount.BankAccountCollection.Add(view.ViewModel.BankAccount);
                }
            }
        }

        private void CanExecuteRemoveBankAccount(object sender, CanExecuteRoutedEventArgs e)
        {
            e.CanExecute = true;
        }

        /// <summary>
        /// Removes the account through the service first and from the bound collection only
        /// afterwards, so if the service throws, the collection is left unchanged and the error is
        /// shown instead.
        /// </summary>
        private void RemoveBankAccountExecuted(object sender, ExecutedRoutedEventArgs e)
        {
            if (e.Parameter is CompanyBankAccountsData)
            {
                try
                {
                    var bankAccount = e.Parameter as CompanyBankAccountsData;
                    var service = container.Resolve<ICompanyBankInfoService>();
                    service.RemoveCompanyBankAccount(bankAccount.BankAccount);
                    bankAccount.BankAccountCollection.Remove(bankAccount.BankAccount);
                }
                catch (Exception ex)
                {
                    string msg = ex.Message;

                    // For BadResultException, the raw exception message is replaced with the
                    // result's top-level user information.
                    if (ex is BadResultException)
                        msg = (ex as BadResultException).Result.GetTopLevelUserInfo();

                    shellNavigator.ShowError(msg);
                }
            }
        }

        #endregion BankAccount UI Commands

        #region CompanyData UI Commands

        private void ShowCompanyDataViewExecuted(object sender, ExecutedRoutedEventArgs e)
        {
            ShowCompanyWindow(sender, e);
        }

        /// <summary>
        /// Opens the dialog at a fixed size of 1000 by 700 under the title "Dane firmy".
        /// companyData is set after the dialog closes, whatever its result.
        /// </summary>
        private void ShowCompanyWindow(object sender, EventArgs e)
        {
            var view = container.Resolve<CompanyDataControl>();

            view.Height = 700;
            view.Width = 1000;

            shellNavigator.ShowDialog(view, "Dane firmy", WindowLayoutType.Default);

            companyData = true;
        }

        private void CanShowCompanyDataView(object sender, CanExecuteRoutedEventArgs e)
        {
            e.CanExecute = true;
        }

        #endregion CompanyData UI Commands

        #region IPostInitializeModule Members

        /// <summary>
        /// Called after module initialization; only subscribes to the login service's events, whose
        /// handlers do nothing.
        /// </summary>
        public void PostInitialize()
        {
            Sub2Events();
        }

        /// <summary>
        /// Does nothing, so the event subscriptions made in Sub2Events stay attached.
        /// </summary>
        public void Deinitialize()
        {
        }

        #endregion IPostInitializeModule Members
    }
}
