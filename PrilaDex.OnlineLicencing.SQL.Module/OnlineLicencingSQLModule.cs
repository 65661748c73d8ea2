using Prism.Ioc;
using Prism.Modularity;
using PrilaDex.OnlineLicencing.ApplicationLayer;
using PrilaDex.OnlineLicencing.ApplicationLayer.Interfaces;
using PrilaDex.OnlineLicencing.BaseModule;
using PrilaDex.OnlineLicencing.ApplicationLayer.Services;
using PrilaDex.OnlineLicencing.Interfaces;
using PrilaDex.OnlineLicencing.Interfaces.Adapters;
using PrilaDex.OnlineLicencing.Interfaces.Providers;
using PrilaDex.OnlineLicencing.SQL.ApplicationLayer;
using PrilaDex.OnlineLicencing.SQL.ApplicationLayer.Providers;
using PrilaDex.OnlineLicencing.SQL.ApplicationLayer.Tools;
using PrilaDex.OnlineLicencing.SQL.Infrastructure;
using Unity;
using Unity.Lifetime;

namespace PrilaDex.OnlineLicencing.SQL.Module
{
    /// <summary>
    /// Online licencing of the SQL applications: the services of <see cref="LicencingBaseModule"/>
    /// on the licencing tables of the company database.
    /// </summary>
    /// <remarks>
    /// The data-access services are registered in the root container with a hierarchical
    /// lifetime, so the local and the external licence container each build their own instances
    /// on their own connection string provider: the local one on the company database, the
    /// external one (ExternalConnectionStringProvider) on the database that holds the
    /// multi-company licence.
    /// </remarks>
    [Module(ModuleName = "OnlineLicencingSQLModule")]
    public class OnlineLicencingSQLModule : LicencingBaseModule
    {
        public override void RegisterTypes(IContainerRegistry containerRegistry)
        {
            base.RegisterTypes(containerRegistry);

            // Joins to the hosting application: the lock service (ISqlLockManager), the database
            // manager and its connection strings.
            UnityContainer.RegisterType<ILockService, LockServiceAdapter>(new HierarchicalLifetimeManager());
            UnityContainer.RegisterType<IDatabaseStateProvider, DatabaseStateProvider>(new ContainerControlledLifetimeManager());
            UnityContainer.RegisterType<IConnectionStringProvider, ConnectionStringProvider>(new ContainerControlledLifetimeManager());
            ExternalLicenceContainer.RegisterType<IConnectionStringProvider, ExternalConnectionStringProvider>(new ContainerControlledLifetimeManager());

            UnityContainer.RegisterType<ITargetInfoProvider, TargetInfoProvider>(new HierarchicalLifetimeManager());
            UnityContainer.RegisterType<DatabaseLicenceRepository>(new HierarchicalLifetimeManager());
            UnityContainer.RegisterFactory<ILicenceRepository>(c => c.Resolve<DatabaseLicenceRepository>());
            UnityContainer.RegisterFactory<IDatabaseLicenceRepository>(c => c.Resolve<DatabaseLicenceRepository>());
            UnityContainer.RegisterType<RegistrationDataRepository>(new HierarchicalLifetimeManager());
            UnityContainer.RegisterFactory<IRegistrationDataRepository>(c => c.Resolve<RegistrationDataRepository>());
            UnityContainer.RegisterFactory<IRegistrationDataRepository2>(c => c.Resolve<RegistrationDataRepository>());
            UnityContainer.RegisterType<ILicenceDateLogService, LicenceDateLogService>(new HierarchicalLifetimeManager());
            UnityContainer.RegisterType<ILicencesEmergencyModeRepository, LicencesEmergencyModeRepository>(new HierarchicalLifetimeManager());
            UnityContainer.RegisterType<IDatabaseConfigurationService, DatabaseConfigurationService>(new HierarchicalLifetimeManager());
            UnityContainer.RegisterType<IDatabaseConfigurationReader, DatabaseConfigurationReader>(new HierarchicalLifetimeManager());

            UnityContainer.RegisterType<IRegisteredModulesProvider, RegisteredModulesProvider>(new ContainerControlledLifetimeManager());
            UnityContainer.RegisterType<IRegisteredModuleToLicenceRelationProvider, RegisteredModuleToLicenceRelationProvider>(new ContainerControlledLifetimeManager());
            UnityContainer.RegisterType<IResetTargetIdTool, ResetTargetIdTool>();
            UnityContainer.RegisterType<ISynchroObject, SynchroObject>();

            // Joins to the hosting application's own services: its folders and description, the
            // company's data, the signed-in user and the user's rights; the predefined licences and
            // the time server are the vendor's and are not had (HostAdapters.cs). As in the base
            // module, what the host registered before is kept.
            if (!UnityContainer.IsRegistered<IApplicationEnvironment>())
                UnityContainer.RegisterType<IApplicationEnvironment, ApplicationEnvironmentAdapter>(new ContainerControlledLifetimeManager());
            if (!UnityContainer.IsRegistered<IApplicationInfoProvider>())
                UnityContainer.RegisterType<IApplicationInfoProvider, ApplicationInfoProviderAdapter>(new ContainerControlledLifetimeManager());
            if (!UnityContainer.IsRegistered<ICompanyDataProvider>())
                UnityContainer.RegisterType<ICompanyDataProvider, CompanyDataProviderAdapter>(new ContainerControlledLifetimeManager());
            if (!UnityContainer.IsRegistered<IUserStateProvider>())
                UnityContainer.RegisterType<IUserStateProvider, UserStateProviderAdapter>(new ContainerControlledLifetimeManager());
            if (!UnityContainer.IsRegistered<IPermissionsVerificationAdapter>())
                UnityContainer.RegisterType<IPermissionsVerificationAdapter, PermissionsVerificationAdapter>(new ContainerControlledLifetimeManager());
            if (!UnityContainer.IsRegistered<IPredefinedLicenceSelector>())
                UnityContainer.RegisterType<IPredefinedLicenceSelector, PredefinedLicenceSelector>(new ContainerControlledLifetimeManager());
            if (!UnityContainer.IsRegistered<ITimeSynchronizationService>())
                UnityContainer.RegisterType<ITimeSynchronizationService, TimeSynchronizationService>(new ContainerControlledLifetimeManager());
        }
    }
}
