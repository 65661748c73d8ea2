/*
 * Prism module that wires the eArchive feature into the host's container and then fills its
 * operation service. RegisterTypes uses Prism's registry to add the import services, the events
 * dispatcher, a named run-parameters singleton and two delegate-built scope factories.
 * OnInitialized then registers sign-in, the service factory, the operation service, cloud clients,
 * wizards and the HTTP stack directly on the Unity container, builds the AutoMapper instance and
 * merges two XAML data-template dictionaries into global resources. PostInitialize must come after
 * OnInitialized, since it resolves the singleton operation service registered there and binds each
 * operation type to its name.
 */
using System.Windows;
using AutoMapper;
using Prism.Commands;
using Prism.Events;
using Prism.Ioc;
using Prism.Modularity;
using PrilaDex.App.Interfaces;
using PrilaDex.CMNLibs.Interfaces;
using PrilaDex.Common.Interfaces;
using PrilaDex.Common.Styles.Generic.Services;
using PrilaDex.Common.Wpf.Services;
using PrilaDex.Company.Interfaces;
using PrilaDex.Company.Interfaces.Services;
using PrilaDex.Database.Interfaces;
using PrilaDex.Users.DAL.Repositories;
using PrilaDex.Users.Interfaces.Repositories;
using Lorvomex.PL.Common.eArchive.API.Const;
using Lorvomex.PL.Common.eArchive.API.Interfaces;
using Lorvomex.PL.Common.eArchive.ApplicationLayer;
using Lorvomex.PL.Common.eArchive.ApplicationLayer.Services;
using Lorvomex.PL.Common.eArchive.ConnectionCreator;
using Lorvomex.PL.Common.eArchive.ConnectionCreator.Controllers;
using Lorvomex.PL.Common.eArchive.ConnectionCreator.Infrastructure;
using Lorvomex.PL.Common.eArchive.ConnectionCreator.Interfaces;
using Lorvomex.PL.Common.eArchive.ConnectionCreator.Operations;
using Lorvomex.PL.Common.eArchive.ConnectionCreator.Services;
using Lorvomex.PL.Common.eArchive.DTO;
using Lorvomex.PL.Common.eArchive.Infrastructure;
using Lorvomex.PL.Common.eArchive.Infrastructure.Config;
using Lorvomex.PL.Common.eArchive.Infrastructure.Interfaces;
using Lorvomex.PL.Common.eArchive.Infrastructure.Managers;
using Lorvomex.PL.Common.eArchive.Infrastructure.Mappings;
using Lorvomex.PL.Common.eArchive.Infrastructure.Operations;
using Lorvomex.PL.Common.eArchive.Infrastructure.Repositories;
using Lorvomex.PL.Common.eArchive.Infrastructure.RestApi;
using Lorvomex.PL.Common.eArchive.Infrastructure.Services;
using Lorvomex.PL.Common.eArchive.DrasaBex.Services.V1;
using Unity;
using Unity.Lifetime;

namespace Lorvomex.PL.Common.eArchive.Module
{
    /// <summary>
    /// OnDemand = false makes Prism load and initialize this module at startup rather than when it
    /// is first requested.
    /// </summary>
    [Module(ModuleName = "eArchiveModule", OnDemand = false)]
    public class eArchiveModule : IPostInitializableModule
    {
        private readonly IUnityContainer container;
        /// <summary>
        /// Key of the named ICMNLibsRunParams singleton. The registration and both scope-factory
        /// methods read this one field, so they always use the same name. A resolve without this
        /// name does not return that registration.
        /// </summary>
        private readonly string eArchiveLibsRunParamsName = "eArchiveCmnLibsRunParams";

        public eArchiveModule(
            IUnityContainer container,
            IModulesContainer modulesContainer)
        {
            // The module also records itself in the host's modules container; the cast requires
            // that container to implement IObjectsContainer and throws InvalidCastException
            // otherwise.
            this.container = container;
            ((IObjectsContainer) modulesContainer).Register(this);
        }

        public void RegisterTypes(IContainerRegistry containerRegistry)
        {
            // Singleton, so every resolve of the import service gets the same instance; the buffer
            // service, XML repository and XML-to-buffer import below are transient and created
            // anew on each resolve.
            containerRegistry.RegisterSingleton<IKSeFInvoicesImportService, 
                KSeFInvoicesImportService>();

            containerRegistry.Register<IKSeFInvoicesImportToBufferService, 
                KSeFInvoicesImportToBufferDummyService>();
            
            containerRegistry.Register<IKSeFInvoicesXmlRepository, 
                KSeFInvoicesXmlRepository>();

            // The import from an invoices file hands its invoices to the buffer service above; the
            // import's events go out on the host's event aggregator.
            containerRegistry.Register<IKSeFInvoicesImportXmlToBufferService, 
                KSeFInvoicesImportXmlToBufferService>();

            containerRegistry.RegisterSingleton<IEventsDispatcher, 
                EventsDispatcher>();
            
            containerRegistry.RegisterSingleton<ICMNLibsRunParams, 
                EaCmnLibsRunParams>(eArchiveLibsRunParamsName);
            
            // Plain Register with a factory delegate: CreateSessionScopeFactory runs on every
            // resolve, so each caller gets a new SessionScopeFactory built from the objects the
            // provider returns at that moment.
            containerRegistry.Register<ISessionScopeFactory>(cp => CreateSessionScopeFactory(cp));
            
            // RegisterSingleton with a delegate: CreateCompanyScopeFactory runs once, on the first
            // resolve, and its result is reused afterwards, together with the
            // PermissionsRepository built inside it.
            containerRegistry.RegisterSingleton<ICompanyScopeFactory>(cp => CreateCompanyScopeFactory(cp));
        }

        public void OnInitialized(IContainerProvider containerProvider)
        {
            // The operation service has to be a singleton, because PostInitialize fills it with
            // operations. A transient registration would hand later callers an empty instance.
            // The cloud sign-in (IAuthSessionManager over the MSAL token provider) the clients below take.
            EArchiveAuthorization.Register(container);

            // Singleton wrapper around this same container; Unity supplies the container itself
            // for the IUnityContainer constructor parameter.
            container.RegisterType<IeArchiveServiceFactory, ServiceFactory>(
                new ContainerControlledLifetimeManager());

            container.RegisterType<IeArchiveOperationService, eAchiveOperationService>(
                new ContainerControlledLifetimeManager());
            
            container.RegisterType<ILorvomexCloudInvoiceFileService, 
                LorvomexCloudInvoiceFileService>();
            
            container.RegisterType<ILorvomexSodInvoiceImportService, 
                LorvomexSodInvoiceImportService>();
            
            container.RegisterType<ILorvomexCloudFileHubUserInputHelperService, 
                LorvomexCloudFileHubUserInputHelperService>();
            
            container.RegisterType<ILorvomexCloudFileHubAtachmentService, 
                LorvomexCloudFileHubAtachmentService>();
            
            // Registrations with ContainerControlledLifetimeManager, like this one, keep one
            // instance for the container's lifetime; those without it are transient and create a
            // new instance on each resolve.
            container.RegisterType<ILorvomexCloudAttachmentFileHubSettingsService,
                LorvomexCloudAttachmentFileHubSettingsService>(new ContainerControlledLifetimeManager());

            container.RegisterType<IInvoiceFileImportService, 
                InvoiceFileImportService>();
            
            container.RegisterType<IInvoiceFileRepository, 
                InvoiceFileRepository>();
            
            container.RegisterType<IKsefInvoiceConvertService, 
                KsefInvoiceConvertService>();
            
            container.RegisterType<IInvoiceFileExportService, 
                InvoiceFileExportService>();
            
            container.RegisterType<IPackageStatisticService, 
                PackageStatisticService>();
            
            container.RegisterType<IBitEnumValuesRepository,
                BitEnumValuesRepositoryWithCache>(
                new ContainerControlledLifetimeManager());
            
            container.RegisterType<IClientConfig, 
                CloudClientConfig>(
                new ContainerControlledLifetimeManager());

            container.RegisterType<ISessionNotificationService,
                SessionNotificationService>(new ContainerControlledLifetimeManager());
            
            container.RegisterType<ILorvomexAgentClient,
                LorvomexAgentClient>(new ContainerControlledLifetimeManager());
            
            // Written as DrasaBex.Services.V1.DrasaBex because a bare DrasaBex here binds to the
            // Lorvomex.PL.Common.eArchive.DrasaBex namespace, which is found before any type
            // imported by a using directive.
            container.RegisterType<IDrasaBex,
                DrasaBex.Services.V1.DrasaBex>(new ContainerControlledLifetimeManager());
            
            container.RegisterType<IDrasaBexUI,
                DrasaBexUI>();

            container.RegisterType<IeArchiveSettingsValidator,
                SettingsValidator>(new ContainerControlledLifetimeManager());

            container.RegisterType<IArchCompanyIdVerifierService,
                ArchCompanyIdVerifierService>(new ContainerControlledLifetimeManager());
            
            container.RegisterType<IOrganizationController, 
                OrganizationController>(new ContainerControlledLifetimeManager());
            
            container.RegisterType<IConnectToCloudWizard, 
                ConnectToCloudWizard>(new ContainerControlledLifetimeManager());
            
            container.RegisterType<ICreateOrganizationWizard, 
                CreateOrganizationWizard>(new ContainerControlledLifetimeManager());

            // The request manager, response result manager, REST client and cloud client are each
            // one instance per container; the SOD cloud service and its API client below are
            // transient.
            container.RegisterType<IHttpRequestManager, HttpRequestCoreManager>(new ContainerControlledLifetimeManager());
            container.RegisterType<IHttpResponseResultManager, HttpResponseResultLorvomexManager>(new ContainerControlledLifetimeManager());
            container.RegisterType<IRestApiClient, SimpleRestApiClient>(new ContainerControlledLifetimeManager());
            container.RegisterType<IeBiuroCloudClient, eBiuroCloudClient>(new ContainerControlledLifetimeManager());
            container.RegisterType<ISodCloudService, SodCloudService>();
            container.RegisterType<ISodCloudApiClient,SodCloudRestApiClient>();

            container.RegisterType<IConnectionCreatorDialogService, ConnectionCreatorDialogService>();

            // A default message box service is registered only when none is registered yet, so an
            // implementation the host registered earlier is kept. IsRegistered here checks the
            // unnamed registration.
            if (!container.IsRegistered<ISageMessageBoxService>())
                container.RegisterType<ISageMessageBoxService, 
                    MessageBoxService>(new ContainerControlledLifetimeManager());
            
            InitializeMapper();
            RegisterResources();
        }

        public void PostInitialize()
        {
            // Resolves the singleton registered in OnInitialized, so the operations added here
            // stay on the instance that later callers receive; without that registration there is
            // no operation service to fill.
            var operationService = container.Resolve<IeArchiveOperationService>();
            operationService.RegisterOperation<KsefInvoiceSendOperation>(
                EArchiveOperationNames.InvoiceToKsef);
            operationService.RegisterOperation<GroupKsefInvoiceSendOperation>
                (EArchiveOperationNames.GroupInvoiceToKsef);
            operationService.RegisterOperation<KsefShowInvoicesListOperation>(
                EArchiveOperationNames.ShowInvoicesListFromKsef);
            operationService.RegisterOperation<KsefGetInvoiceStatusOperation>(
                EArchiveOperationNames.GetInvoiceStatus);
            operationService.RegisterOperation<DeleteInvoicesOperation>(
                EArchiveOperationNames.DeleteInvoices);
            // This call and the next both use EArchiveEndSession, registering KsefLogoutOperation
            // first and AfterKsefLogoutOperation second; the operation service decides what two
            // registrations under one name do.
            operationService.RegisterOperation<KsefLogoutOperation>(
                EArchiveOperationNames.EArchiveEndSession);
            operationService.RegisterOperation<AfterKsefLogoutOperation>(
                EArchiveOperationNames.EArchiveEndSession);
            operationService.RegisterOperation<KsefEArchiveKeyVerificationOperation>(
                EArchiveOperationNames.VerifyEArchiveKey);
            operationService.RegisterOperation<KsefIsLoggedOperation>(
                EArchiveOperationNames.LorvomexKsefIsLoggedOperation);
            operationService.RegisterOperation<KsefSetInvoiceDownloadedOperation>(
                EArchiveOperationNames.SetInvoiceDownloaded);
            operationService.RegisterOperation<VerifyIsInvoicesHasBeenImportedToModuleOperation>(
                EArchiveOperationNames.VerifyIsInvoicesHasBeenImportedToModule);
            operationService.RegisterOperation<GetOrganizationListOperation>(
                EArchiveOperationNames.GetOrganizationList);
            operationService.RegisterOperation<ConnectToCloudOperation>(
                EArchiveOperationNames.ConnectCompanyToCloud);
            operationService.RegisterOperation<CreateOrganizationOperation>(
                EArchiveOperationNames.CreateOrganization);
            operationService.RegisterOperation<KsefGetCurrentUserOperation>(
                EArchiveOperationNames.GetCurrentUser);
            operationService.RegisterOperation<VindicationSendOperation>(
                EArchiveOperationNames.SendVindication);
            operationService.RegisterOperation<VindicationShowWindowOperation>(
                EArchiveOperationNames.ShowVidicationWindow);
            operationService.RegisterOperation<VindicationGetStatusOperation>(
                EArchiveOperationNames.GetVindicationStatus);
            operationService.RegisterOperation<ValidatedConfigApiRequestOperation>(
                EArchiveOperationNames.CheckIsSettingSetted);
            operationService.RegisterOperation<SodCloudProductSendOperation>(
                EArchiveOperationNames.SodCloudProductSend);
            operationService.RegisterOperation<SodCloudInvoicesSendAsyncOperation>(
                EArchiveOperationNames.SodCloudInvoicesSend);
            operationService.RegisterOperation<FileHubAttachmentAsyncOperation>(
                EArchiveOperationNames.SendAttachmentsToFileHub);
            operationService.RegisterOperation<KsefGetInvoiceStatusAsyncOperation>(
                EArchiveOperationNames.GetInvoiceStatusAsync);
        }
        
        /// <summary>
        /// Builds an AutoMapper configuration from KSeFModuleProfile alone and registers the
        /// created mapper as a container instance, so later resolves of IMapper get this one
        /// mapper. The registered type is inferred from CreateMapper's return type, IMapper.
        /// </summary>
        public void InitializeMapper()
        {
            var config = new MapperConfiguration(cfg =>
            {
                cfg.AddProfile<KSeFModuleProfile>();
            });
            var mapper = config.CreateMapper();

            container.RegisterInstance(mapper);
        }

        private void RegisterResources()
        {
            // A new manager is created for this call. Each dictionary's Source is a pack URI to a
            // XAML file compiled into this module's assembly, and each dictionary is handed to the
            // manager.
            var globalResources = new GlobalResourcesManager();

            var statusCellDataTemplateResource = new ResourceDictionary
            {
                Source = new System.Uri("pack://application:,,,/Lorvomex.PL.Common.eArchive.Module;component/DataTemplates/KsefStatusCellDataTemplate.xaml")
            };
            globalResources.RegisterResourceDictionary(statusCellDataTemplateResource);

            var textCellDataTemplateResource = new ResourceDictionary
            {
                Source = new System.Uri("pack://application:,,,/Lorvomex.PL.Common.eArchive.Module;component/DataTemplates/CellTextDataTemplate.xaml")
            };
            globalResources.RegisterResourceDictionary(textCellDataTemplateResource);
        }
        
        /// <summary>
        /// Called through the singleton registration, so it runs once. The permissions repository
        /// is constructed here from the named run parameters and the trace logger, not resolved
        /// from the container, and it is passed into the new CompanyScopeFactory.
        /// </summary>
        private object CreateCompanyScopeFactory(IContainerProvider cp)
        {
            var cmnLibsRunParamsEa = cp.Resolve<ICMNLibsRunParams>(eArchiveLibsRunParamsName);
            var eventAggregator = cp.Resolve<IEventAggregator>();
            var joinedCompaniesManager = cp.Resolve<IJoinedCompaniesManager>();
            
            var permissionsRepository = new PermissionsRepository(
                cmnLibsRunParamsEa,
                cp.Resolve<ITraceLogger>());
            
            return new CompanyScopeFactory(
                cmnLibsRunParamsEa, 
                eventAggregator, 
                joinedCompaniesManager,
                permissionsRepository);
        }
        
        /// <summary>
        /// Called on every resolve of ISessionScopeFactory; it gathers the session, application
        /// info, named run parameters and logger from the provider before building the factory.
        /// </summary>
        private object CreateSessionScopeFactory(IContainerProvider cp)
        {
            var session = cp.Resolve<ISessionWithGUI>();
            var applicationInfo = cp.Resolve<IApplicationInfo>();
            
            var cmnLibsRunParamsEa = cp.Resolve<ICMNLibsRunParams>(eArchiveLibsRunParamsName);
            // The logger type comes from the Microsoft.Practices.Prism.Logging namespace, not from
            // the Prism namespaces imported at the top of the file.
            var loggerFacade = cp.Resolve<Microsoft.Practices.Prism.Logging.ILoggerFacade>();
            
            return new SessionScopeFactory(
                session, 
                applicationInfo,
                cmnLibsRunParamsEa,
                loggerFacade);
        }
    }
}
