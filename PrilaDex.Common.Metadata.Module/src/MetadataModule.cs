/*
 * A Prism module that fills the Unity container with the metadata layer's repositories, services,
 * caching decorators and adapters over business-layer services, and then opens metadata-rendered
 * forms for card index requests. OnInitialized only registers types. PostInitialize relies on
 * those registrations: it resolves the main data-operations, notification and UI-metadata
 * services, registers plug-ins keyed by their data paths, and hooks CardIndexOpenFormExecuted into
 * the card index forms navigator. View and edit requests go through ShowForm, which translates
 * operation arguments into OpenEditFormArgs and re-enters the same open path. That path decides
 * whether the new renderer is shown and, once its control exists, links the caller's link client
 * to the form's link server.
 */
using Microsoft.Extensions.Caching.Distributed;
using Microsoft.Extensions.Caching.Memory;
using Microsoft.Extensions.Options;
using Prism.Ioc;
using Prism.Modularity;
using PrilaDex.App.Interfaces.Links;
using PrilaDex.Common.Application;
using PrilaDex.Common.Interfaces;
using PrilaDex.Common.Interfaces.CardIndex;
using PrilaDex.Common.Metadata.API;
using PrilaDex.Common.Metadata.API.Interfaces;
using PrilaDex.Common.Metadata.API.Repositories;
using PrilaDex.Common.Metadata.API.Services;
using PrilaDex.Common.Metadata.API.DTO;
using PrilaDex.Common.Metadata.ApplicationLayer.Providers;
using PrilaDex.Common.Metadata.ApplicationLayer.Server.Repositories;
using PrilaDex.Common.Metadata.ApplicationLayer.Server.Services;
using PrilaDex.Common.Metadata.ApplicationLayer.Server.Tools;
using PrilaDex.Common.Metadata.Infrastructure.Repositories;
using PrilaDex.Common.Metadata.Infrastructure.Services;
using PrilaDex.Common.Metadata.ViewLayer.WPF.Renderer.Helpers;
using PrilaDex.Common.Metadata.ViewLayer.WPF.Renderer.Interfaces;
using PrilaDex.Common.Metadata.ViewLayer.WPF.Renderer.View;
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using Unity;
using Unity.Injection;
using Unity.Lifetime;
using PrilaDex.Common.Metadata.ApplicationLayer.Server.Wrappers.Interfaces;
using PrilaDex.Common.Metadata.ApplicationLayer.Server.Wrappers;
using PrilaDex.Common.Metadata.ApplicationLayer;
using PrilaDex.Common.Metadata.ApplicationLayer.Services;
using PrilaDex.Common.Business.Infrastructure.Classifications.Repositories;
using PrilaDex.Common.Business.Infrastructure.Company.Services;
using PrilaDex.Common.Business.Infrastructure.DAL.Repositories;
using PrilaDex.Common.Business.Infrastructure.Users.Repositories;
using PrilaDex.Common.Business.Infrastructure.Users.Services;

namespace PrilaDex.Common.Metadata.Module
{
    /// <summary>
    /// OnDemand = false makes Prism load this module at startup rather than only when it is
    /// requested.
    /// </summary>
    [Prism.Modularity.Module(ModuleName = "MetadataModule", OnDemand = false)]
    public class MetadataModule : IModule, IMetadataFormOpener, IPostInitializableModule
    {
        /// <summary>
        /// The module registers into and resolves from this Unity container directly; the Prism
        /// IContainerRegistry passed to RegisterTypes is not used.
        /// </summary>
        private readonly IUnityContainer container;
        /// <summary>
        /// These four services are wrapped in Lazy so that the container is queried on first
        /// .Value, not in the constructor, so they only have to be registered by the time a form is
        /// opened, which is after OnInitialized has run.
        /// </summary>
        private readonly Lazy<ICardIndexViewSelector> cardIndexViewSelector;
        private readonly Lazy<ICardIndexFeaturesSwitch> cardIndexFeaturesSwitch;
        private readonly Lazy<ILinkConfigurator> linkConfigurator;
        /// <summary>
        /// Used only when a form is actually shown, to create the renderer control asynchronously.
        /// </summary>
        private readonly Lazy<IMetadataViewPool> metadataViewPool;

        public MetadataModule(IUnityContainer container, IModulesContainer modulesContainer)
        {
            this.container = container;
            cardIndexViewSelector = new Lazy<ICardIndexViewSelector>(() => container.Resolve<ICardIndexViewSelector>());
            cardIndexFeaturesSwitch = new Lazy<ICardIndexFeaturesSwitch>(() => container.Resolve<ICardIndexFeaturesSwitch>());
            linkConfigurator = new Lazy<ILinkConfigurator>(() => container.Resolve<ILinkConfigurator>());
            metadataViewPool = new Lazy<IMetadataViewPool>(() => container.Resolve<IMetadataViewPool>());
            // This happens in the constructor, so the modules container holds this instance before
            // any of the module's types are registered.
            modulesContainer.Register(this);
        }

        public void OnInitialized(IContainerProvider containerProvider)
        {
            // The in-process MemoryDistributedCache is built with default
            // MemoryDistributedCacheOptions and kept as one instance per container, so every
            // caching decorator below shares the same store.
            CommonRegistration.RegisterTypeWithOurPolicy<IDistributedCache, MemoryDistributedCache>(
                container, new ContainerControlledLifetimeManager(),
                new InjectionConstructor(Options.Create(new MemoryDistributedCacheOptions())));
            // Shared helper passed to each cache decorator together with IDistributedCache.
            container.RegisterType<DistributedCacheHelper, DistributedCacheHelper>(new ContainerControlledLifetimeManager());

            // The business layer's services as the metadata layer names them (PrilaDex.Common.Business.Infrastructure's adapters over the
            // users, company, classifications and DAL services of the program).
            container.RegisterType<PrilaDex.Common.Business.Interfaces.Classifications.Repositories.IClassificationRepository, ClassificationRepository>(new ContainerControlledLifetimeManager());
            // This interface and IClassificationRepository above are fully qualified from
            // PrilaDex.Common.Business.Interfaces; the unqualified names registered lower down
            // bind through the using directives to different types, so the two sets of mappings do
            // not overwrite each other.
            container.RegisterType<PrilaDex.Common.Business.Interfaces.Classifications.Repositories.IClassificationDataRepository, ClassificationDataRepository>(new ContainerControlledLifetimeManager());
            container.RegisterType<ILoginService, LoginServiceAdapter>(new ContainerControlledLifetimeManager());
            // Plain RegisterType calls without a lifetime manager use Unity's default transient
            // lifetime, so a new adapter is built on every resolve.
            container.RegisterType<ICompanyDataService, CompanyDataServiceAdapter>();
            container.RegisterType<IPermissionsManager, PermissionsManagerAdapter>(new ContainerControlledLifetimeManager());
            container.RegisterType<IOperationIdFromStringDecoder, OperationIdFromStringDecoderAdapter>();
            container.RegisterType<IClassificationDataRepository, ClassificationDataRepositoryAdapter>();
            container.RegisterType<IClassificationRepository, ClassificationRepositoryAdapter>();
            container.RegisterType<IContextInfoRepository, ContextInfoRepositoryAdapter>();
            container.RegisterType<IOperationsRepository, OperationsRepositoryAdapter>();

            //repos
            CommonRegistration.RegisterTypeWithOurPolicy<IDataMetadataRepository, DataMetadataRepository>(container, new ContainerControlledLifetimeManager());
            CommonRegistration.RegisterTypeWithOurPolicy<IUIMetadataRepository, UIMetadataRepository>(container, new ContainerControlledLifetimeManager());
            CommonRegistration.RegisterTypeWithOurPolicy<IImageMappingRepository, ImageMappingRepository>(container, new ContainerControlledLifetimeManager());
            CommonRegistration.RegisterTypeWithOurPolicy<IGenericCRUDByXMLRepository, GenericCRUDByXMLRepository>(container, new ContainerControlledLifetimeManager());
            CommonRegistration.RegisterTypeWithOurPolicy<IDataOperationsRepository, DataOperationsRepository>(container, new ContainerControlledLifetimeManager());
            CommonRegistration.RegisterTypeWithOurPolicy<ICustomizationParamsRepository, CustomizationParamsRepository>(container, new ContainerControlledLifetimeManager());
            CommonRegistration.RegisterTypeWithOurPolicy<ICustomizationDefinitionsRepository, CustomizationDefinitionsRepository>(container);
            CommonRegistration.RegisterTypeWithOurPolicy<IMemoryElementsRepository, MemoryElementsRepository>(container, new ContainerControlledLifetimeManager());
            CommonRegistration.RegisterTypeWithOurPolicy<IRIMetadataRepository, RIMetadataRepository>(container, new ContainerControlledLifetimeManager());
            CommonRegistration.RegisterTypeWithOurPolicy<IRIRegistryRepository, RIRegistryRepository>(container, new ContainerControlledLifetimeManager());


            CommonRegistration.RegisterTypeWithOurPolicy<ITradeDictionaryElementsService, TradeDictionaryElementsService>(container,
              new ContainerControlledLifetimeManager());

            CommonRegistration.RegisterTypeWithOurPolicy<IMetadataDTOGenericService, MetadataDTOGenericService>(container);
            CommonRegistration.RegisterTypeWithOurPolicy<IGenericCRUDParamsService, GenericCRUDParamsService>(container);




            CommonRegistration.RegisterTypeWithOurPolicy<IDatabaseChangesToXmlRepository, DatabaseChangesToXmlRepository>(container);
            CommonRegistration.RegisterTypeWithOurPolicy<IValidationInfoUIService, ValidationInfoUIService>(container, new ContainerControlledLifetimeManager());
            CommonRegistration.RegisterTypeWithOurPolicy<IPopupUIService, PopupUIService>(container, new ContainerControlledLifetimeManager());
            CommonRegistration.RegisterTypeWithOurPolicy<IServiceFactory, ServiceFactory>(container, new ContainerControlledLifetimeManager());
            CommonRegistration.RegisterTypeWithOurPolicy<IDataNotificationsService, DataNotificationsService>(container, new ContainerControlledLifetimeManager());
            // Decorator pattern: the interface maps to the cache class, whose constructor is
            // chosen by InjectionConstructor and receives the concrete DataMetadataService
            // resolved by its class type. Resolving the interface here would return the cache
            // itself, so the inner service must be named by its concrete type. The same shape
            // repeats for the UI metadata, data operations, image resource and operations
            // permissions caches.
            CommonRegistration.RegisterTypeWithOurPolicy<IDataMetadataService, DataMetadataServiceCache>(container, new ContainerControlledLifetimeManager(),
                new InjectionConstructor(new ResolvedParameter<DataMetadataService>(),
                new ResolvedParameter<IDistributedCache>(), new ResolvedParameter<DistributedCacheHelper>()));

            // Unlike its neighbours, this mapping uses plain RegisterType; PostInitialize
            // registers GenericUIMetadataServiceCache by class with the main UI metadata service.
            container.RegisterType<IUIMetadataService, GenericUIMetadataServiceCache>(new ContainerControlledLifetimeManager(),
                new InjectionConstructor(new ResolvedParameter<GenericUIMetadataService>(),
                new ResolvedParameter<IDistributedCache>(), new ResolvedParameter<DistributedCacheHelper>()));

            // This cache also takes IDataNotificationsService as a fourth constructor argument,
            // registered above as a container singleton.
            CommonRegistration.RegisterTypeWithOurPolicy<IDataOperationsDefinitionService, DataOperationsDefinitionServiceCache>(container,
                new ContainerControlledLifetimeManager(), new InjectionConstructor(new ResolvedParameter<DataOperationsDefinitionService>(),
                new ResolvedParameter<IDistributedCache>(), new ResolvedParameter<DistributedCacheHelper>(), 
                new ResolvedParameter<IDataNotificationsService>()));

            CommonRegistration.RegisterTypeWithOurPolicy<IImageResourceService, ImageResourceServiceCache>(container, new ContainerControlledLifetimeManager(),
                new InjectionConstructor(new ResolvedParameter<ImageResourceService>(),
                new ResolvedParameter<IDistributedCache>(), new ResolvedParameter<DistributedCacheHelper>()));

            CommonRegistration.RegisterTypeWithOurPolicy<IMainUIMetadataService, MainUIMetadataService>(container,
              new ContainerControlledLifetimeManager());

            CommonRegistration.RegisterTypeWithOurPolicy<IMainDataOperationsService, MainDataOperationsService>(container,
              new ContainerControlledLifetimeManager());
            CommonRegistration.RegisterTypeWithOurPolicy<ICanExecuteChecker, CanExecuteChecker>(container,
                new ContainerControlledLifetimeManager());

            CommonRegistration.RegisterTypeWithOurPolicy<IDataToValuesService, DataToValuesService>(container,
                new ContainerControlledLifetimeManager());
            CommonRegistration.RegisterTypeWithOurPolicy<IMetadataLockService, MetadataLockService>(container,
                new ContainerControlledLifetimeManager());

            CommonRegistration.RegisterTypeWithOurPolicy<IDataValidationService, DataValidationService>(container,
                new ContainerControlledLifetimeManager());


            CommonRegistration.RegisterTypeWithOurPolicy<IMergeMetadataService, MergeMetadataService>(container);
            CommonRegistration.RegisterTypeWithOurPolicy<ICustomFieldsService, CustomFieldsService>(container,
              new ContainerControlledLifetimeManager());
            container.RegisterType<ICustomizeIntellisenseService, CustomizeIntellisenseService>(new ContainerControlledLifetimeManager());
            // Registered by concrete class because PostInitialize registers it with both the main
            // data-operations service and the main UI-metadata service.
            container.RegisterType<CustomizationExecutionService>(new ContainerControlledLifetimeManager());



            // The permissions cache receives IPermissionsManager, which is mapped earlier to
            // PermissionsManagerAdapter as a singleton.
            CommonRegistration.RegisterTypeWithOurPolicy<IOperationsPermissionsService, OperationsPermissionsServiceCache>(container,
              new ContainerControlledLifetimeManager(),
              new InjectionConstructor(new ResolvedParameter<OperationsPermissionsService>(),
              new ResolvedParameter<IDistributedCache>(), new ResolvedParameter<DistributedCacheHelper>(),
              new ResolvedParameter<IPermissionsManager>()));


            CommonRegistration.RegisterTypeWithOurPolicy<IDatabaseService, DatabaseService>(container,
              new ContainerControlledLifetimeManager());

            CommonRegistration.RegisterTypeWithOurPolicy<IUserSessionService, UserSessionService>(container,
                new ContainerControlledLifetimeManager());

            // Maps the form-opener interface to this module class as a container-controlled
            // singleton, so consumers reach CardIndexOpenForm, CardIndexViewForm and
            // CardIndexEditForm through the interface.
            CommonRegistration.RegisterTypeWithOurPolicy<IMetadataFormOpener, MetadataModule>(container, new ContainerControlledLifetimeManager());

            CommonRegistration.RegisterTypeWithOurPolicy<IMetadataViewPool, MetadataViewPool>(container, new ContainerControlledLifetimeManager());

            CommonRegistration.RegisterTypeWithOurPolicy<IFormStateInfo, FormStateInfo>(container, new ContainerControlledLifetimeManager());
            CommonRegistration.RegisterTypeWithOurPolicy<IDataMetadataObjectCreator, DataMetadataObjectCreator>(container,
                new ContainerControlledLifetimeManager());

            CommonRegistration.RegisterTypeWithOurPolicy<IMetadataDTOFactory, MetadataDTOFactory>(container,
                new ContainerControlledLifetimeManager());
            container.RegisterType<IXmlCreationService, XmlCreationService>(new ContainerControlledLifetimeManager());

            // XElementComparer is a nested type inside XElementComparerFactory, so it is written
            // with its full path.
            CommonRegistration.RegisterTypeWithOurPolicy<IXElementComparer, PrilaDex.Common.Metadata.ApplicationLayer.Server.Tools.XElementComparerFactory.XElementComparer>(container);

            CommonRegistration.RegisterTypeWithOurPolicy<IFormCache, MetadataFormCache>(container, new ContainerControlledLifetimeManager());
            // Read in PostInitialize to decide whether the XML preview data-operations service is
            // added.
            container.RegisterType<IAppSettingsProvider, AppSettingsProvider>();
            container.RegisterType<IODataParseHelperWrapper, ODataParseHelperWrapper>();
            CommonRegistration.RegisterTypeWithOurPolicy<IDropDownOperationsService, DropDownUIDataOperationsService>(container);
        }

        /// <summary>
        /// Runs after OnInitialized; every Resolve here depends on those registrations, and the
        /// plug-in registrations below must precede the first form open so that data paths find
        /// their handlers.
        /// </summary>
        public void PostInitialize()
        {
            var dataOperationsService = container.Resolve<IMainDataOperationsService>();

            // Each data-operations service is registered by type together with its static
            // DataXPaths list, which the main service keys its dispatch on.
            dataOperationsService.RegisterDataOperationsService<GenericDataOperationsService>(GenericDataOperationsService.DataXPaths);
            dataOperationsService.RegisterDataOperationsService<DictionaryUIDataOperationsService>(DictionaryUIDataOperationsService.DataXPaths);
            dataOperationsService.RegisterDataOperationsService<DictionaryDataOperationsService>(DictionaryDataOperationsService.DataXPaths);
            dataOperationsService.RegisterDataOperationsService<CustomizationExecutionService>(CustomizationExecutionService.DataXPaths);
            // The XML preview service is added only when the app setting UseDataMetadataXMLPreview
            // is true; otherwise its data paths get no handler from this module.
            if (container.Resolve<IAppSettingsProvider>().UseDataMetadataXMLPreview)
            {
                dataOperationsService.RegisterDataOperationsService<ShowXMLDataMetadataUIDataOperationsService>(ShowXMLDataMetadataUIDataOperationsService.DataXPaths);
            }

            var dataNotificationsService = container.Resolve<IDataNotificationsService>();
            // Notification plug-ins are keyed by data names rather than XPaths.
            dataNotificationsService.RegisterDataNotificationsPlugin<BasUpdateDataNotificationsServicePlugin>(BasUpdateDataNotificationsServicePlugin.DataNames);
            dataNotificationsService.RegisterDataNotificationsPlugin<DictionaryDataNotificationsServicePlugin>(DictionaryDataNotificationsServicePlugin.DataNames);

            var uIMetadataService = container.Resolve<IMainUIMetadataService>();
            // The cache class is registered, but the paths come from
            // GenericUIMetadataService.DataXPaths, the inner service's static list.
            uIMetadataService.RegisterUIMetadataService<GenericUIMetadataServiceCache>(GenericUIMetadataService.DataXPaths);
            uIMetadataService.RegisterUIMetadataService<CustomizationExecutionService>(CustomizationExecutionService.DataXPaths);

            var formsNavigator = container.Resolve<ICardIndexFormsNavigator>();
            // The handler returns a CardIndexViewOpenResult, which is false whenever this module
            // declines the request; 91 is passed as the second RegisterHandler argument.
            formsNavigator.RegisterHandler(CardIndexOpenFormExecuted, 91);

            // An IRuntimeContext registered earlier elsewhere is kept; only when none exists is a
            // new RuntimeContext created over this container and stored as a singleton instance.
            if (!CommonRegistration.ThreadSafeIsRegistered<IRuntimeContext>(container))
            {
                var runtimeContext = new RuntimeContext(container, false);
                container.RegisterInstance<IRuntimeContext>(runtimeContext, new ContainerControlledLifetimeManager());
            }
        }

        /// <summary>
        /// Left empty because all registrations are made directly on the Unity container in
        /// OnInitialized.
        /// </summary>
        public void RegisterTypes(IContainerRegistry containerRegistry)
        {
        }

        /// <summary>
        /// открытие формы для ввода данных из CardIndex'а
        /// </summary>
        public void CardIndexOpenForm(OpenEditFormArgs args)
        {
            // The result is discarded, so callers cannot tell whether the form was shown.
            CardIndexOpenFormExecuted(args);
        }

        /// <summary>
        /// Returns true only when the new-forms feature is on, the visibility rules select the new
        /// view, and DataName is non-empty. It returns right after starting the asynchronous show,
        /// without waiting for the control or the link setup.
        /// </summary>
        private CardIndexViewOpenResult CardIndexOpenFormExecuted(OpenEditFormArgs args)
        {
            Action<int> afterUseAction;

            string dataName = args.GetParam("DataName") as string;
            // A missing or empty DataName means there is nothing to render, so the request is
            // declined.
            if (string.IsNullOrEmpty(dataName))
            {
                return (CardIndexViewOpenResult)false;
            }

            int import = 0;
            var importValue = args.GetParam("Import");
            // Only an int Import other than 0 declines; for example Import = 1 returns false,
            // while Import = 0, a missing Import or a non-int value continues.
            if (importValue is int && (((int) importValue) != import))
            {
                return (CardIndexViewOpenResult)false;
            }

            bool needPrepareLink = true;
            importValue = args.GetParam("PrepareLink");
            // When PrepareLink is exactly true and AfterUseAction is an Action<int>, that callback
            // is adapted to a LinkClient that receives UseLinkData and forwards only data.Id.
            if (importValue is bool && needPrepareLink == ((bool) importValue))
            {
                importValue = args.GetParam("AfterUseAction");
                afterUseAction = importValue as Action<int>;
                if (afterUseAction != null)
                {
                    var client = new LinkClient();
                    client.UseLinkAction = (data) => { afterUseAction?.Invoke(data.Id); };

                    // The client is added as an argument and its action stored under
                    // "UseLinkAction", the parameter name read back when the link is set up after
                    // the control is shown.
                    args.AddArg<object>(client);

                    args.SetParam("UseLinkAction", client.UseLinkAction);
                }
            }

            // With the feature off, no form is shown and false is returned.
            if (cardIndexFeaturesSwitch.Value.NewFormsCardIndexAvailable)
            {
                bool show = false;

                // UseSettingsAndPreferred defers to the per-form view selector and shows only when
                // it reports New for args.FormName; UsePreferred always shows; any other value
                // leaves show false and the method returns false.
                switch (args.PreferredVisibility)
                {
                    case PreferredViewVisibility.UseSettingsAndPreferred:
                        show = (cardIndexViewSelector.Value.GetViewVisibility(args.FormName) == CardIndexViewVisibility.New);

                        break;

                    case PreferredViewVisibility.UsePreferred:
                        show = true;

                        break;
                }

                if (show)
                {
                    // The continuation runs once the renderer control task completes and reads
                    // t.Result.LinkServer from it.
                    metadataViewPool.Value.ShowControlAsync<RendererControl>(dataName, args).ContinueWith(
                        (t) =>
                        {
                            if (linkConfigurator != null)
                            {
                                string table;
                                LinkSetupOptions options;
                                Action<App.Interfaces.DTO.UseLinkData> action;

                                object client = null;
                                var server = args.GetArg<ILinkServer>();
                                var cardIndex = args.GetArg<App.Interfaces.Lists.ICardIndexControl>();
                                var shouldUseWrapper = false;

                                // With a card index control present, the incoming link server is
                                // reused as the client only if it is connected and also implements
                                // ILinkClient, and shouldUseWrapper is then set. Without a card
                                // index control, an ILinkClientWrapper argument is preferred over
                                // a plain ILinkClient.
                                if (cardIndex != null)
                                {
                                    if ((server != null) && server.Server_Connected && (server is ILinkClient s_client))
                                    {
                                        client = s_client;
                                        shouldUseWrapper = true;
                                    }
                                }
                                else
                                {
                                    client = args.GetArg<ILinkClientWrapper>();
                                    if (client == null)
                                    {
                                        client = args.GetArg<ILinkClient>();
                                    }
                                }

                                // If no client was found, no link is set up and the form stays
                                // open without one.
                                if (client != null)
                                {
                                    table = args.GetParam<string>("TableName");

                                    action = args.GetParam<Action<App.Interfaces.DTO.UseLinkData>>("UseLinkAction");

                                    // Defaults are LinkType.Handle and LinkServerMode.Take; each
                                    // is replaced only when the matching parameter holds a value
                                    // of the exact enum type.
                                    var linkType = App.Interfaces.Enums.LinkType.Handle;

                                    var mode = App.Interfaces.Enums.LinkServerMode.Take;

                                    var linkParamValue = args.GetParam("LinkType");
                                    if (linkParamValue is App.Interfaces.Enums.LinkType linkTypeArgValue)
                                    {
                                        linkType = linkTypeArgValue;
                                    }

                                    linkParamValue = args.GetParam("LinkServerMode");
                                    if (linkParamValue is App.Interfaces.Enums.LinkServerMode linkServerModeArgValue)
                                    {
                                        mode = linkServerModeArgValue;
                                    }
     

                                    // For a plain ILinkClient with no wrapper and no action,
                                    // SetupLink gets the empty NoUse callback and a Pipe link
                                    // instead of Handle.
                                    if (!shouldUseWrapper && (action == null) && !(client is ILinkClientWrapper))  //old style card index
                                    {
                                        action = NoUse;
                                        linkType = App.Interfaces.Enums.LinkType.Pipe;
                                    }

                                    var modalForServer = args.GetParam<bool>("LinkModalForServer");

                                    options = new LinkSetupOptions(linkType, mode, modalForServer);

                                    // The server is replaced by the link server of the newly shown
                                    // view; the server read from args earlier only served to pick
                                    // the client.
                                    server = t.Result.LinkServer;

                                    // SetupLink is run as a new task started on
                                    // TaskSchedulerHelper.UITaskScheduler rather than inline in
                                    // the continuation, which is not bound to that scheduler.
                                    new System.Threading.Tasks.Task
                                    (
                                        () => linkConfigurator.Value.SetupLink
                                        (
                                            client,
                                            server, 
                                            table, 
                                            options,
                                            action
                                        )
                                    ).Start(TaskSchedulerHelper.UITaskScheduler);
                                }
                            }
                        });

                    // True is returned as soon as the show has been started, before the control
                    // exists.
                    return (CardIndexViewOpenResult)true;
                }
            }

            return (CardIndexViewOpenResult)false;
        }

        /// <summary>
        /// Empty callback handed to SetupLink for plain link clients that supplied no action, so
        /// the action argument is not null.
        /// </summary>
        private void NoUse(App.Interfaces.DTO.UseLinkData data)
        {
        }

        /// <summary>
        /// открытие формы для просмотра данных
        /// </summary>
        /// <param name="id">идентификатор</param>
        /// <param name="dataName">название данных</param>
        /// <param name="tableName">название таблицы</param>
        public void CardIndexViewForm(int id, string dataName, string tableName, ExecuteOperationArgs operationArgs)
        {
            // Passes isEdited = false, so no link client or action is forwarded to the form.
            ShowForm(false, id, dataName, tableName, operationArgs);
        }

        /// <summary>
        /// открытие формы для редактирования/создания данных
        /// </summary>
        /// <param name="id">идентификатор</param>
        /// <param name="dataName">название данных</param>
        /// <param name="tableName">название таблицы</param>
        public void CardIndexEditForm(int id, string dataName, string tableName, ExecuteOperationArgs operationArgs, 
            bool forceEditMode = false)
        {
            // forceEditMode alone decides FormState.Edited; isEdited only controls whether the
            // link client and action are forwarded.
            ShowForm(true, id, dataName, tableName, operationArgs, forceEditMode);
        }

        /// <summary>
        /// Builds OpenEditFormArgs from the operation arguments and sends them through
        /// CardIndexOpenForm, so the same DataName, Import and visibility checks apply; an empty
        /// dataName makes the call do nothing.
        /// </summary>
        private void ShowForm(bool isEdited, int id, string dataName, string tableName, ExecuteOperationArgs operationArgs, 
            bool forceEditMode = false)
        {
            App.Interfaces.Links.ILinkClient linkClient = operationArgs.GetParam<App.Interfaces.Links.ILinkClient>("LinkClient", null);

            object action = operationArgs.GetParam<object>("UseLinkAction", null);

            // Linking happens only when an edit was requested and both "LinkClient" and
            // "UseLinkAction" are present; for example an edit call without a link client is
            // opened with a null client.
            isEdited = isEdited && (linkClient != null) && (action != null);

            var openEditFormArgs = new OpenEditFormArgs(dataName,
                                                        forceEditMode ? FormState.Edited : FormState.View,
                                                        isEdited ? linkClient : null);

            if (isEdited)
            {
                // An Action<OperationResult> is adapted to the UseLinkData signature the link step
                // expects. For data.Id = 42 and DataXPath "x", the callback receives an
                // OperationResult whose dictionary holds x → 42; null data is ignored. Actions of
                // other types are forwarded unchanged.
                if (action is Action<OperationResult> resultAction)
                {
                    action = new Action<App.Interfaces.DTO.UseLinkData>((data) =>
                    {
                        if (data != null)
                        {
                            Dictionary<string, object> dictionary = new Dictionary<string, object> { [operationArgs.DataXPath] = data.Id };
                            var result = new OperationResult(operationArgs, dictionary);
                            resultAction(result);
                        }
                    });
                }

                openEditFormArgs["UseLinkAction"] = action;
            }

            // LinkType and LinkServerMode are copied only when they hold values of the exact enum
            // types, so the open path otherwise keeps its own defaults of Handle and Take.
            var linkType = operationArgs.GetParam("LinkType");
            if (linkType is PrilaDex.App.Interfaces.Enums.LinkType linkTypeValue)
            {
                openEditFormArgs["LinkType"] = linkTypeValue;
            }

            var mode = operationArgs.GetParam("LinkServerMode");
            if (mode is PrilaDex.App.Interfaces.Enums.LinkServerMode modeValue)
            {
                openEditFormArgs["LinkServerMode"] = modeValue;
            }

            openEditFormArgs["DataName"] = dataName;
            openEditFormArgs["TableName"] = tableName;
            // ItemId carries the record id to the renderer, while DataName and TableName are
            // stored as parameters, the names the open path reads.
            openEditFormArgs.ItemId = id;

            CardIndexOpenForm(openEditFormArgs);
        }
    }
}
