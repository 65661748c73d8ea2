/*
 * Registers the database services, the dynamic data access services and the migration view model
 * in the Unity container when the module initializes, and resolves the database manager afterwards
 * in PostInitialize. ShowStartingDatabaseMigrationWindow asks the user whether to migrate the
 * database when only the database type needs migrating. If the user does not confirm, it cancels
 * the migration event.
 */
using DevExpress.Mvvm.POCO;
using PrilaDex.Common.Application;
using PrilaDex.Common.Interfaces;
using PrilaDex.Database.ApplicationLayer;
using PrilaDex.Database.ApplicationLayer.ViewModels;
using PrilaDex.Database.Interfaces;
using PrilaDex.Database.SQL.ApplicationLayer;
using PrilaDex.Database.SQL.DAL;
using PrilaDex.JoinedCompany.ApplicationLayer;
using Microsoft.Practices.Prism.Logging;
using Prism.Modularity;
using Prism.Regions;
using Lorvomex.Common.DAL;
using Lorvomex.Common.PrismLayer;
using Lorvomex.Common.UI.Controls;
using Lorvomex.Common.UI.Controls.Interfaces;
using PrilaDex.Common.Wpf;
using Unity;
using Unity.Injection;
using Unity.Lifetime;
using PrilaDex.App.Interfaces.Repositories;
using PrilaDex.App.Interfaces;
using PrilaDex.Common.SQL.DAL.DynamicDataAccess;
using PrilaDex.App.Interfaces.DynamicDataAccess;
using PrilaDex.Common.SQL.DAL;
using PrilaDex.Common.Tools;

namespace PrilaDex.Database.SQL.Module 
{
    [Module(ModuleName = "DatabaseSQLModule")]
    public class DatabaseSQLModule : PrismBaseModule, IDeinitializableModule, IPostInitializableModule 
    {
        private ILoggerFacade logger;
        private IRegionManager regionManager;
        private IUnityContainer container;
        private IShellNavigator shellNavigator;
        private IDatabaseManager databaseManager;

        /// <summary>
        /// The constructor runs before OnInitialized, so the module is already registered with
        /// modulesContainer when any of its registrations take place.
        /// </summary>
        public DatabaseSQLModule(IShellNavigator shellNavigator, ILoggerFacade logger, IRegionManager regionManager, IUnityContainer container, IModulesContainer modulesContainer) : base(container)
        {
            this.shellNavigator = shellNavigator;
            this.logger = logger;
            this.regionManager = regionManager;
            this.container = container;

            modulesContainer.Register(this);
        }

        public override void OnInitialized(Prism.Ioc.IContainerProvider containerProvider)
        {
            // The scope object is disposed when the block ends, even if a registration throws.
            using (new ModuleInitializeScope(this)) 
            {
                //Database
                container.RegisterSingleton<SERPDatabaseManager>();
                // Each of these three factories resolves the one SERPDatabaseManager singleton, so
                // IDatabaseManager, ISERPDatabaseManager and IModuleDatabaseRegistrationProvider
                // all share a single instance and its state.
                container.RegisterFactory<IDatabaseManager>(c => c.Resolve<SERPDatabaseManager>());
                container.RegisterFactory<ISERPDatabaseManager>(c => c.Resolve<SERPDatabaseManager>());
                container.RegisterFactory<IModuleDatabaseRegistrationProvider>(c => c.Resolve<SERPDatabaseManager>());
                // ContainerControlledLifetimeManager keeps one instance per container, so every
                // resolve of these two interfaces returns the same object.
                container.RegisterTypeWithOurPolicy<IJoinedCompaniesManager, JoinedCompaniesManager>(new ContainerControlledLifetimeManager());
                container.RegisterTypeWithOurPolicy<IConnectionStringProvider, ConnectionStringProvider>(new ContainerControlledLifetimeManager());
                container.RegisterTypeWithOurPolicy<IDatabaseConnectionParametersRepository, SERPDatabaseConnectionParametersRepository>();
                container.RegisterTypeWithOurPolicy<IJoinedCompaniesRepository, SERPJoinedCompaniesRepository>();
                container.RegisterTypeWithOurPolicy<ICompanyJoiner, MSSQLCompanyJoiner>();
                container.RegisterTypeWithOurPolicy<IDatabaseInfoRepository, SERPDatabaseInfoRepository>();

                // Plain RegisterType with no lifetime manager uses Unity's default, which creates
                // a new instance on each resolve.
                container.RegisterType<IShowWindow, ShowCMNWindow>();
                container.RegisterType<IShowMessage, DXShowMessage>();

                //Dynamic Data Access
                container.RegisterType<IDynamicDataRepository, DynamicDataRepository>();
                container.RegisterType<IDynamicQueryGenerator, DynamicQueryGenerator>();
                container.RegisterType<IDynamicTypeBuilder, DynamicTypeBuilder>();
                container.RegisterType<IColumnDescriptionNavigator, ColumnDescriptionRepository>();

                //View Models
                container.RegisterType(typeof(MigrateDatabaseViewModel), ViewModelSource.GetPOCOType(typeof(MigrateDatabaseViewModel)));

                container.RegisterTypeWithOurPolicy<IShowStartingDatabaseMigrationWindow, ShowStartingDatabaseMigrationWindow>();
            }
        }

        public void Deinitialize()
        {
        }

        public void PostInitialize()
        {
            // This resolve depends on OnInitialized having registered the IDatabaseManager
            // factory, so it returns the shared SERPDatabaseManager singleton.
            databaseManager = container.Resolve<IDatabaseManager>();

        }
    }

    /// <summary>
    /// Shows the migration control as a modal dialog through the shell navigator, and turns a
    /// refusal into a cancellation of the starting-migration event.
    /// </summary>
    public class ShowStartingDatabaseMigrationWindow : IShowStartingDatabaseMigrationWindow
    {
        IShellNavigator shellNavigator;

        PrilaDex.Database.ViewLayer.Controls.MigrateDatabaseControl migrateDatabaseControl;

        public ShowStartingDatabaseMigrationWindow(IShellNavigator shellNavigator, PrilaDex.Database.ViewLayer.Controls.MigrateDatabaseControl migrateDatabaseControl)
        {
            this.shellNavigator = shellNavigator;
            this.migrateDatabaseControl = migrateDatabaseControl;
        }

        public void ShowWindow(StartingDatabaseMigrationEventArgs args)
        {
            // The dialog is shown only when the database type needs migrating and the product line
            // does not. For example, if IsProductLineMigrationNeeded is true, the method returns
            // without showing anything and without cancelling.
            if (!args.MigrationParameters.IsProductLineMigrationNeeded && args.MigrationParameters.IsSageDatabaseTypeMigrationNeeded)
            {
                string actualSageDatabaseTypeText = FDatabase.GetSageDatabaseTypeAsReadableName(args.MigrationParameters.ActualSageDatabaseType);
                string targetSageDatabaseTypeText = FDatabase.GetSageDatabaseTypeAsReadableName(args.MigrationParameters.TargetSageDatabaseType);
                
                // The warning text, size and title are set on the injected control before it is
                // shown, so the dialog opens with them already in place.
                migrateDatabaseControl.ViewModel.WarningText = "Otwierana baza danych pochodzi z niższej wersji programu.\nMożliwa jest migracja bazy danych do wyższej wersji.\nPo migracji nie będzie jednak możliwości otworzenia bazy danych w niższej wersji.\nPraca w programie Sage Lorvomex będzie możliwa po rejestracji licencji na zakupione moduły.\n\nCzy chcesz wykonać migrację bazy danych?";
                migrateDatabaseControl.ControlParams.DesiredSize = new System.Windows.Size(610, 330);
                migrateDatabaseControl.ControlParams.Title = "Migracja bazy danych";
                // ShowDialog returns a nullable bool, and GetValueOrDefault turns null into false.
                // Both a false result and a dialog closed without a result therefore cancel the
                // event.
                if (!shellNavigator.ShowDialog(migrateDatabaseControl, "Migracja bazy danych").GetValueOrDefault())
                {
                    // The cancellation carries a message saying that the user cancelled the
                    // migration.
                    args.CancelEvent("Migracja bazy danych została anulowana przez użytkownika.");
                }
            }
        }
    }
}
