/*
 * Sets up the trade core's dependency graph as a Prism module on a Unity container. The
 * constructor keeps the container provider and hands the module to a modules container.
 * RegisterTypes first resolves one UserLogOffCacheReset and passes it to every
 * ExplicitLifetimeManager it builds. It then maps interfaces to implementations as singletons,
 * plain registrations, named registrations, open generics and fixed instances. OnInitialized adds
 * a command plugin for related documents, and PostInitialize adds quick tag choosers for the three
 * card-index DTO types whose tag repositories are registered at the end of RegisterTypes.
 */
using Prism.Ioc;
using Prism.Modularity;
using PrilaDex.App.Interfaces.Commands;
using PrilaDex.App.Interfaces.Navigation;
using PrilaDex.Common.Application;
using PrilaDex.Common.Application.LifetimeManagement;
using PrilaDex.Common.Business.Interfaces.Common;
using PrilaDex.Common.Business.Interfaces.Settings.Repositories;
using PrilaDex.Common.Interfaces;
using PrilaDex.Common.Interfaces.CardIndex;
using PrilaDex.Common.Module.Helpers;
using PrilaDex.Common.SQL.DAL;
using PrilaDex.Cyvetro.Handel.Core.Module.LifetimeCacheReset;
using PrilaDex.Cyvetro.Handel.Core.Module.Mocks;
using PrilaDex.Cyvetro.Handel.Core.Module.Pools;
using PrilaDex.Cyvetro.Handel.Core.Module.Services;
using PrilaDex.Cyvetro.Handel.Products.Interfaces.DTO;
using PrilaDex.Cyvetro.Handel.Reservations.Services;
using PrilaDex.Cyvetro.Handel.Sale.Services;
using PrilaDex.Cyvetro.Handel.Sale.ViewModels.SaleDocuments.Details;
using PrilaDex.Handel.ApplicationLayer.Documents.Services;
using PrilaDex.Handel.ApplicationLayer.Documents.Services.Commons;
using PrilaDex.Handel.ApplicationLayer.Interfaces;
using PrilaDex.Handel.ApplicationLayer.Ports;
using PrilaDex.Handel.ApplicationLayer.Providers;
using PrilaDex.Handel.ApplicationLayer.Services;
using PrilaDex.Handel.ApplicationLayer.ViewModels;
using PrilaDex.Handel.BusinessLayer.DTO;
using PrilaDex.Handel.Core.Interfaces.Repositories.Contractors;
using PrilaDex.Handel.Core.Interfaces.Repositories.Inventories;
using PrilaDex.Handel.Core.Interfaces.Repositories.Orders;
using PrilaDex.Handel.Core.Interfaces.Repositories.Products;
using PrilaDex.Handel.Core.Interfaces.Repositories.VatRegisters;
using PrilaDex.Handel.Core.Interfaces.Services.Documents;
using PrilaDex.Handel.Core.Interfaces.Services.Inventories;
using PrilaDex.Handel.Dal;
using PrilaDex.Handel.Dal.Metadata;
using PrilaDex.Handel.Dal.Metadata.Repositories.BaseDocuments;
using PrilaDex.Handel.Dal.Metadata.Repositories.Inventory;
using PrilaDex.Handel.Dal.Metadata.Repositories.Products;
using PrilaDex.Handel.Dal.Metadata.Repositories.Release;
using PrilaDex.Handel.Dal.Metadata.Repositories.Reservations;
using PrilaDex.Handel.Dal.Repositories;
using PrilaDex.Handel.Dal.Repositories.Pricing;
using PrilaDex.Handel.Dal.Repositories.Tags;
using PrilaDex.HandelBusinessLayer.Fabrics;
using PrilaDex.Handel.Interfaces.DTO;
using PrilaDex.Handel.Interfaces.DTO.PricesList;
using PrilaDex.Handel.Interfaces.Metadata.Repositories;
using PrilaDex.Handel.Interfaces.Metadata.Services;
using PrilaDex.Handel.Interfaces.Providers;
using PrilaDex.Handel.Interfaces.Repositories;
using PrilaDex.Handel.Interfaces.Repositories.Contractors;
using PrilaDex.Handel.Interfaces.Repositories.Departments;
using PrilaDex.Handel.Interfaces.Repositories.Inventories;
using PrilaDex.Handel.Interfaces.Repositories.Orders;
using PrilaDex.Handel.Interfaces.Repositories.Pricing;
using PrilaDex.Handel.Interfaces.Repositories.Sales;
using PrilaDex.Handel.Interfaces.Services;
using PrilaDex.Handel.Interfaces.Services.Documents;
using PrilaDex.Handel.Interfaces.Services.Reservations;
using PrilaDex.Handel.Interfaces.ViewModels.Documents;
using PrilaDex.Handel.ViewLayer.Adapters;
using PrilaDex.Handel.ViewLayer.Commands;
using PrilaDex.Handel.ViewLayer.Services;
using PrilaDex.HandelBusinessLayer.Interfaces.Navigators;
using PrilaDex.SaleDocuments.Module;
using PrilaDex.SaleDocuments.ApplicationLayer.Services;
using Unity;
using Lorvomex.PL.Common.eArchive.API.Interfaces;
using Lorvomex.PL.Common.eArchive.API.Verifications;
using PrilaDex.Handel.Interfaces.HmfInterop;
using System;
using System.Collections.Generic;

namespace PrilaDex.Handel.Core.Module
{
    /// <summary>
    /// The module name comes from the class name through nameof, so renaming the class also changes
    /// the ModuleName value.
    /// </summary>
    [Module(ModuleName = nameof(HandelCoreTestModule))]
    public class HandelCoreTestModule : IModule, IPostInitializableModule
    {
        /// <summary>
        /// Provider captured at construction. RegisterTypes and PostInitialize resolve from it
        /// rather than from the registry passed in or from a provider argument.
        /// </summary>
        private readonly IContainerProvider _containerProvider;
        /// <summary>
        /// Prism builds modules through the container, which supplies both arguments. The module
        /// passes itself to modulesContainer, so the object registered there is this same instance,
        /// holding _containerProvider.
        /// </summary>
        public HandelCoreTestModule(IContainerProvider containerProvider, IModulesContainer modulesContainer)
        {
            _containerProvider = containerProvider;
            modulesContainer.Register(this);  // dla testów        
        }

        /// <summary>
        /// Lifetimes used below: RegisterSingleton creates one instance per container on first
        /// resolve, Register builds a new instance on each resolve, and RegisterInstance always
        /// returns the given object. The two helper extensions apply their own policy, and an
        /// ExplicitLifetimeManager is passed where the instance should be governed by that manager.
        /// </summary>
        public void RegisterTypes(IContainerRegistry containerRegistry)
        {
            // Resolved before anything is registered, so UserLogOffCacheReset must already be
            // resolvable from the provider given to the constructor. This one object is passed to
            // every ExplicitLifetimeManager created below, while each registration still gets its
            // own manager object.
            var userLogOffCacheReset = _containerProvider.Resolve<UserLogOffCacheReset>();

            // These host-side helpers and factories are singletons. The same object is handed to
            // every consumer, so any state they hold lasts as long as the container.
            containerRegistry.RegisterSingleton<IHmfNavigator, HmfNavigator>();
            containerRegistry.RegisterSingleton<IHMFCardIndexFeaturesSwitch, HMFCardIndexFeaturesSwitch>();
            containerRegistry.RegisterSingleton<ITaxPayerSettingsRepository, TaxPayerSettingsRepository>();
            containerRegistry.RegisterSingleton<IHmfContextManager, HmfContextManager>();
            containerRegistry.RegisterSingleton<IHmfPositionManager, HmfPositionManager>();
            containerRegistry.RegisterSingleton<IHmfViewRegistry, HmfViewRegistry>();
            containerRegistry.RegisterSingleton<IHmfLicenceManager, HmfLicenceManager>();
            containerRegistry.RegisterSingleton<IMainWindowHandleProvider, MainWindowHandleProvider>();
            containerRegistry.RegisterSingleton<ICalculateVat, HmfCalculateVatManager>();
            // Registered only under the name DocumentCalculatorMetadata. A Resolve of
            // IHmfDocumentCalculator without that name does not reach this mapping.
            containerRegistry.RegisterSingleton<IHmfDocumentCalculator, HmfDocumentCalculator>("DocumentCalculatorMetadata");
            containerRegistry.RegisterSingleton<IHmfSaleDocFactory, HmfSaleDocFactory>();
            containerRegistry.RegisterSingleton<IHmfAmountToWordsConverter, HmfAmountToWordsConverter>();
            containerRegistry.RegisterSingleton<IHmfCurrencyManager, HmfCurrencyManager>();
            containerRegistry.RegisterSingleton<IHmfOrderFactory, HmfOrderFactory>();
            containerRegistry.RegisterSingleton<IXFactoryResolver, XFactoryResolver>();
            containerRegistry.RegisterSingleton<IHmfInventoryDocumentFactory, HmfInventoryDocumentFactory>();
            

            // DAL           
            containerRegistry.RegisterTypeWithOurPolicy<ITradeDbContextFactory, TradeDbContextFactory>();
            // The trade context factory above and this dispatcher wrapper use the helper's policy
            // with no ExplicitLifetimeManager, so they are not tied to the log-off reset object.
            containerRegistry.RegisterTypeWithOurPolicy<IDispatcherWrapper, DispatcherWrapper>();

            // Passing a manager built on the shared reset object puts this repository's lifetime
            // under that manager. Each call creates a new manager, so registrations share only the
            // reset object, never a manager.
            containerRegistry.RegisterTypeWithOurPolicy<IDocumentTypeRepository, DocumentTypeRepository>(new ExplicitLifetimeManager(userLogOffCacheReset));
            containerRegistry.RegisterTypeWithOurPolicy<ISaleDocumentRepository, SaleDocumentRepository>();
            containerRegistry.RegisterTypeWithOurPolicy<ISalePositionRepository, SalePositionRepository>();
            containerRegistry.RegisterTypeWithOurPolicy<IForeignOrderRepository, ForeignOrderRepository>();
            containerRegistry.RegisterTypeWithOurPolicy<IOrderRepository, OrderRepository>();
            // Fully qualified because the core and the metadata namespaces are both imported and
            // each defines IProductRepository and ProductRepository. The metadata pair is
            // registered separately further down, and the two interfaces are distinct types, so
            // neither mapping affects the other.
            containerRegistry.RegisterTypeWithOurPolicy<PrilaDex.Handel.Core.Interfaces.Repositories.Products.IProductRepository, PrilaDex.Handel.Dal.Repositories.ProductRepository>(new ExplicitLifetimeManager(userLogOffCacheReset));

            // Every call to RegisterTypeWithExplicitLifetimeManager in this method passes a
            // freshly built ExplicitLifetimeManager on the shared reset object.
            containerRegistry.RegisterTypeWithExplicitLifetimeManager<IProductFabric, ProductFabric>(new ExplicitLifetimeManager(userLogOffCacheReset));
            // ProductKindsRepository is mapped here under the navigator interface and again under
            // IProductKindsRepository further down. Each call builds its own manager, so the two
            // interfaces are governed independently.
            containerRegistry.RegisterTypeWithExplicitLifetimeManager<IProductKindsNavigator, ProductKindsRepository>(new ExplicitLifetimeManager(userLogOffCacheReset));
            containerRegistry.RegisterTypeWithExplicitLifetimeManager<ISellingPriceTypesNavigator, PrilaDex.Handel.Dal.Repositories.SellingPriceTypesRepository>(new ExplicitLifetimeManager(userLogOffCacheReset));
            // VatRatesRepository is a container singleton, unlike the reset-managed repositories
            // around it, so no reset object is involved in its lifetime.
            containerRegistry.RegisterSingleton<IVatRatesRepository, VatRatesRepository>();

            // ContractorRepository backs two interfaces: IContractorRepository through the policy
            // helper, and IContractorsNavigator through a plain Register that builds a new
            // instance on every resolve. Through these mappings the two interfaces do not hand out
            // a shared object.
            containerRegistry.RegisterTypeWithOurPolicy<IContractorRepository, ContractorRepository>();
            containerRegistry.Register<IContractorsNavigator, ContractorRepository>();

            containerRegistry.RegisterSingleton<IClassificationsDependentSqlViewsRefresher, ClassificationsDependentSqlViewsRefresher>();

            // Open generic singleton: one StandardViewPool is built per closed type. For example,
            // IObjectPool<A> and IObjectPool<B> are separate pools, while every request for
            // IObjectPool<A> returns the same pool.
            containerRegistry.RegisterSingleton(typeof(IObjectPool<>), typeof(StandardViewPool<>));

            // The core-layer inventory state repository, qualified for the same reason as the
            // product repository. The metadata interface and class with the same names are
            // registered in the metadata block.
            containerRegistry.RegisterTypeWithOurPolicy<PrilaDex.Handel.Core.Interfaces.Repositories.Inventories.IInventoryStateRepository, PrilaDex.Handel.Dal.Repositories.InventoryStateRepository>(new ExplicitLifetimeManager(userLogOffCacheReset));
            containerRegistry.RegisterTypeWithOurPolicy<IInventoryRepository, InventoryRepository>(new ExplicitLifetimeManager(userLogOffCacheReset));

            containerRegistry.Register<IProductBarCodeRepository, ProductBarCodeRepository>();
            containerRegistry.Register<IBarCodeService, BarCodeService>();
            containerRegistry.RegisterTypeWithExplicitLifetimeManager<IUoMRepository, UnitOfMeasurementRepository>(new ExplicitLifetimeManager(userLogOffCacheReset));
            containerRegistry.RegisterTypeWithExplicitLifetimeManager<ICurrenciesRepository, CurrenciesRepository>(new ExplicitLifetimeManager(userLogOffCacheReset));
            containerRegistry.Register<ICityRepository, CityRepository>();
            containerRegistry.Register<IFieldLookupRepository, FieldLookupRepository>();
            containerRegistry.Register<ICatalogLookupRepository, CatalogLookupRepository>();
            containerRegistry.RegisterTypeWithExplicitLifetimeManager<IAccountingSchemeRepository, AccountingSchemeRepository>(new ExplicitLifetimeManager(userLogOffCacheReset));
            containerRegistry.RegisterTypeWithExplicitLifetimeManager<IKindSaleRepository, KindSaleRepository>(new ExplicitLifetimeManager(userLogOffCacheReset));
            containerRegistry.RegisterTypeWithExplicitLifetimeManager<IKindOrderRepository, KindOrderRepository>(new ExplicitLifetimeManager(userLogOffCacheReset));
            containerRegistry.RegisterTypeWithExplicitLifetimeManager<IKindInventoryRepository, KindInventoryRepository>(new ExplicitLifetimeManager(userLogOffCacheReset));
            // Open generic with a plain registration: for any T, IPositionRecalculationChooser<T>
            // resolves to a new PositionRecalculationChooser<T> on each request. The contractor
            // and delivery view model below follows the same pattern.
            containerRegistry.Register(typeof(IPositionRecalculationChooser<>), typeof(PositionRecalculationChooser<>));
            containerRegistry.Register<IDocumentAttachmentsService, DocumentAttachmentsService>();
            // The attachment and RTF notice services are rebuilt on each resolve, while their
            // repositories follow the policy helper's lifetime.
            containerRegistry.RegisterTypeWithOurPolicy<IDocumentAttachmentsRepository, DocumentAttachmentsRepository>();
            containerRegistry.Register<IRtfNoticesService, RtfNoticesService>();
            containerRegistry.RegisterTypeWithOurPolicy<IRtfNoticesRepository, RtfNoticesRepository>();
            containerRegistry.RegisterTypeWithExplicitLifetimeManager<IAdditionalFieldsRepository, AdditionalFieldsRepository>(new ExplicitLifetimeManager(userLogOffCacheReset));

            containerRegistry.Register<IProductReservationService, ProductReservationService>();
            containerRegistry.Register<IBankAccountsRepository, BankAccountsRepository>();

            containerRegistry.Register(typeof(IDocumentContractorAndDeliveryDataViewModel<>), typeof(DocumentContractorAndDeliveryDataViewModel<>));

            containerRegistry.Register<IIncidentalContractorNavigator, IncidentalContractorNavigator>();
            containerRegistry.Register<ISaleDocumentPositionPropertiesDialogNavigator, SaleDocumentPositionPropertiesDialogNavigator>();
            containerRegistry.RegisterTypeWithExplicitLifetimeManager<IDocumentRelatedDataInfoService, DocumentRelatedDataInfoService>(new ExplicitLifetimeManager(userLogOffCacheReset));
            containerRegistry.Register<IDocumentPositionPermissionsProvider, DocumentPositionPermissionsProvider>();
            containerRegistry.RegisterTypeWithExplicitLifetimeManager<IProductSetCountViewNavigator, ProductSetCountViewNavigator>(new ExplicitLifetimeManager(userLogOffCacheReset));

            // The settlements service is a singleton, and its repository is reset-managed.
            containerRegistry.RegisterSingleton<IInventorySettlementsService, InventorySettlementsService>();
            containerRegistry.RegisterTypeWithOurPolicy<IInventorySettlementsRepository, InventorySettlementsRepository>(new ExplicitLifetimeManager(userLogOffCacheReset));

            containerRegistry.Register<IDocumentReservationManager, DocumentReservationManager>();

            containerRegistry.RegisterTypeWithExplicitLifetimeManager<IProductKindsRepository, ProductKindsRepository>(new ExplicitLifetimeManager(userLogOffCacheReset));
            containerRegistry.Register<ILicenceFunctionalitiesHelper, LicenceFunctionalitiesHelper>();
            containerRegistry.RegisterTypeWithExplicitLifetimeManager<IVatRegistersRepository, SaleVatRegistersRepository>(new ExplicitLifetimeManager(userLogOffCacheReset));
            
            // Pricing has its own DbContext factory, kept apart from the one registered under
            // ITradeDbContextFactory.
            containerRegistry.RegisterTypeWithOurPolicy<IPricingDbContextFactory, PricingDbContextFactory>();
            containerRegistry.Register<IPriceListRepository, PriceListRepository>();
            containerRegistry.Register<IProductPricingRepository, ProductPricingInfoRepository>();
            containerRegistry.RegisterTypeWithExplicitLifetimeManager<IPriceRepository, PriceRepository>(new ExplicitLifetimeManager(userLogOffCacheReset));
            containerRegistry.RegisterTypeWithExplicitLifetimeManager<IPriceHistoryRepository, PriceHistoryRepository>(new ExplicitLifetimeManager(userLogOffCacheReset));

            containerRegistry.RegisterSingleton<IKsefStatusVerification, HmKsefStatusVerification>();
            containerRegistry.RegisterSingleton<IOperationProgressService, OperationProgressService>();
            containerRegistry.Register<IForeignCodeRepository, ForeignCodeRepository>();
            // Both sides are qualified so that IForeignCodeService binds to the
            // Interfaces.Services.Documents contract and to the ApplicationLayer commons
            // implementation.
            containerRegistry.Register<PrilaDex.Handel.Interfaces.Services.Documents.IForeignCodeService, PrilaDex.Handel.ApplicationLayer.Documents.Services.Commons.ForeignCodeService>();
            containerRegistry.Register<IContractorBankAccountRepository, ContractorBankAccountRepository>();
            containerRegistry.RegisterTypeWithExplicitLifetimeManager<IVatRatesViewModel, VatRatesViewModel>(new ExplicitLifetimeManager(userLogOffCacheReset));
            containerRegistry.Register<IVatRatesSequentialCalculator, VatRatesSequentialCalculator>();

            // A fixed empty array: anything asking for this sequence receives zero attachment
            // command plugins, and gets the same empty instance every time.
            containerRegistry.RegisterInstance<IEnumerable<ICommandPlugin<DocumentAttachment>>>(Array.Empty<ICommandPlugin<DocumentAttachment>>());
            containerRegistry.Register<IDocumentAttachmentFileService, DocumentAttachmentFileService>();
            containerRegistry.Register<IPaymentService, PaymentService>();


            // Metadane
            containerRegistry.RegisterTypeWithOurPolicy<IMetadataTradeDbContextFactory, MetadataTradeDbContextFactory>();
            // The metadata DbContext is registered next to its factory, so consumers can take the
            // context directly as well as create one through the factory.
            containerRegistry.RegisterTypeWithOurPolicy<IMetadataTradeDbContext, MetadataTradeDbContext>();

            containerRegistry.RegisterTypeWithOurPolicy<PrilaDex.Handel.Interfaces.Metadata.Repositories.IProductRepository, PrilaDex.Handel.Dal.Metadata.Repositories.Products.ProductRepository>(new ExplicitLifetimeManager(userLogOffCacheReset));
            containerRegistry.RegisterTypeWithOurPolicy<IRelatedElementsRepository, RelatedElementsRepository>(new ExplicitLifetimeManager(userLogOffCacheReset));
            containerRegistry.RegisterTypeWithOurPolicy<IRelatedAdvanceInvoiceRepository, RelatedAdvanceInvoiceRepository>(new ExplicitLifetimeManager(userLogOffCacheReset));
            containerRegistry.RegisterTypeWithOurPolicy<IRelatedForeignOrderRepository, RelatedForeignOrderRepository>(new ExplicitLifetimeManager(userLogOffCacheReset));
            containerRegistry.RegisterTypeWithOurPolicy<IAdvanceInvoiceSettlementForeignOrderRepository, AdvanceInvoiceSettlementForeignOrderRepository>(new ExplicitLifetimeManager(userLogOffCacheReset));
            containerRegistry.RegisterTypeWithOurPolicy<IAdvanceInvoiceSettlementPositionsRepository, AdvanceInvoiceSettlementPositionsRepository>(new ExplicitLifetimeManager(userLogOffCacheReset));
            containerRegistry.RegisterTypeWithOurPolicy<IParametersAdvanceInvoiceRepository, ParametersAdvanceInvoiceRepository>(new ExplicitLifetimeManager(userLogOffCacheReset));
            // Metadata-side inventory state repository, distinct from the core-layer one
            // registered earlier under a different namespace.
            containerRegistry.RegisterTypeWithOurPolicy<PrilaDex.Handel.Interfaces.Metadata.Repositories.IInventoryStateRepository, PrilaDex.Handel.Dal.Metadata.Repositories.Inventory.InventoryStateRepository>(new ExplicitLifetimeManager(userLogOffCacheReset));
            containerRegistry.RegisterTypeWithOurPolicy<IReservationRepository, ReservationRepository>(new ExplicitLifetimeManager(userLogOffCacheReset));
            containerRegistry.RegisterTypeWithOurPolicy<IContractorPostOfficeAddressesRepository, ContractorPostOfficeAddressesRepository>();
            containerRegistry.RegisterTypeWithOurPolicy<IReleaseRepository, ReleaseRepository>(new ExplicitLifetimeManager(userLogOffCacheReset));
            containerRegistry.RegisterTypeWithOurPolicy<IInventoryStateElementRepository, InventoryStateElementRepository>(new ExplicitLifetimeManager(userLogOffCacheReset));
            containerRegistry.RegisterTypeWithOurPolicy<IDepartmentRepository, DepartmentRepository>(new ExplicitLifetimeManager(userLogOffCacheReset));
            containerRegistry.RegisterTypeWithOurPolicy<IWaybillsRepository, WaybillsRepository>();

            // RuntimeContext is built here, during registration, around the IUnityContainer
            // resolved through the stored provider. Registering it as an instance means every
            // IRuntimeContext consumer gets this one object, and the container never constructs
            // its own.
            var ctx = new RuntimeContext(_containerProvider.Resolve<IUnityContainer>(), false);
            containerRegistry.RegisterInstance<IRuntimeContext>(ctx);

            containerRegistry.Register<IDocumentTypePermissionRepository, DocumentTypePermissionRepository>();
            containerRegistry.Register<IContractorGroupPermissionRepository, ContractorGroupPermissionRepository>();

            //Documents.Services.Commons
            containerRegistry.Register<IDoubleProductInfoWithGui, DoubleProductInfoWithGui>();
            // This block of document services uses plain Register throughout. Each resolve builds
            // a new service, and its dependencies arrive with whatever lifetimes were set above.
            containerRegistry.Register<IContractorAddressInfoWithGui, ContractorAddressInfoWithGui>();
            containerRegistry.Register<IBufferDataServiceWithGui, BufferDataServiceWithGui>();
            containerRegistry.Register<IIssueSaleDocumentService, IssueSaleDocumentService>();
            // Two issue services share IIssueDocumentService and differ only by name,
            // InventoryDocument or PurchaseDocument. Callers choose one by resolving with that
            // name, because this method gives the interface no unnamed mapping.
            containerRegistry.Register<IIssueDocumentService, IssueInventoryDocumentService>("InventoryDocument");
            containerRegistry.Register<IIssueDocumentService, IssuePurchaseDocumentService>("PurchaseDocument");
            // ICancelDocService has an unnamed mapping and a named one. Resolving without a name
            // yields CancelTradeDocumentService, and resolving with the name InventoryDocument
            // yields CancelInventoryDocumentService.
            containerRegistry.Register<ICancelDocService, CancelTradeDocumentService>();
            containerRegistry.Register<ICancelDocService, CancelInventoryDocumentService>("InventoryDocument");
            containerRegistry.Register<IInventoryPositionCalculationService, InventoryPositionCalculationService>();
            containerRegistry.Register<IPurchasePositionCalculationService, PurchasePositionCalculationService>();
            containerRegistry.Register<ISalePositionCalculationService, SalePositionCalculationService>();
            containerRegistry.Register<ITradeBasePositionCalculationService, TradeBasePositionCalculationService>();
            containerRegistry.Register<IVatCalculationService, VatCalculationService>();
            containerRegistry.Register<IPositionCalculatorService, PositionCalculatorService>();
            containerRegistry.Register<IDiscountCalculationService, DiscountCalculationService>();
            containerRegistry.Register<IQuantityCalculationService, QuantityCalculationService>();
            containerRegistry.Register<IPriceCalculationService, PriceCalculationService>();
            containerRegistry.Register<IPriceRoundService, PriceRoundService>();
            containerRegistry.Register<ISaleBasePositionUpdateService, SaleBasePositionUpdateService>();
            containerRegistry.Register<IInventoryPositionUpdateService, InventoryPositionUpdateService>();
            containerRegistry.Register<IBaseDocumentHelperService, BaseDocumentHelperService>();
            containerRegistry.Register<IProductSetHelperService, ProductSetHelperService>();
            containerRegistry.Register<IProductSetService, ProductSetService>();
            containerRegistry.Register<ISaleDocumentCorrectionService, SaleDocumentCorrectionService>();
            containerRegistry.Register<IPurchaseDocumentCorrectionService, PurchaseDocumentCorrectionService>();
            containerRegistry.Register<IBaseDocumentCorrectionService, BaseDocumentCorrectionService>();
            containerRegistry.Register<IInventoryDocumentCorrectionService, InventoryDocumentCorrectionService>();
            containerRegistry.Register<IGridItemsService, GridItemsService>();
            containerRegistry.Register<IDocumentTypeService, DocumentTypeService>();
            containerRegistry.Register<IDocTypeRepository, DocTypeRepository>();
            // Qualified to bind the Interfaces.Services.Documents contract to the implementation
            // in the Cyvetro core module's Services namespace.
            containerRegistry.Register<PrilaDex.Handel.Interfaces.Services.Documents.IContractorService, PrilaDex.Cyvetro.Handel.Core.Module.Services.ContractorServiceWithUI>();
            containerRegistry.Register<IChangeDocRealisationStateService, ChangeDocRealisationStateService>();
            containerRegistry.Register<IDocumentInRdfDispatcher, DocumentInRdfDispatcher>();
            containerRegistry.Register<IContractorStatusCheckerService, ContractorStatusCheckerService>();
            containerRegistry.Register<IRecalculateCostService, RecalculateCostService>();
            containerRegistry.Register<IPositionQuantityChangeService, PositionQuantityChangeService>();
            containerRegistry.Register<IPurchaseDocumentVATModificationService, PurchaseDocumentVATModificationService>();


            // Metadane
            containerRegistry.RegisterTypeWithOurPolicy<PrilaDex.Handel.Interfaces.Metadata.Repositories.IProductRepository, PrilaDex.Handel.Dal.Metadata.Repositories.Products.ProductRepository>(new ExplicitLifetimeManager(userLogOffCacheReset));
            containerRegistry.RegisterTypeWithOurPolicy<IRelatedElementsRepository, RelatedElementsRepository>(new ExplicitLifetimeManager(userLogOffCacheReset));
            containerRegistry.RegisterTypeWithOurPolicy<IRelatedAdvanceInvoiceRepository, RelatedAdvanceInvoiceRepository>(new ExplicitLifetimeManager(userLogOffCacheReset));
            containerRegistry.RegisterTypeWithOurPolicy<IRelatedForeignOrderRepository, RelatedForeignOrderRepository>(new ExplicitLifetimeManager(userLogOffCacheReset));
            containerRegistry.RegisterTypeWithOurPolicy<IAdvanceInvoiceSettlementForeignOrderRepository, AdvanceInvoiceSettlementForeignOrderRepository>(new ExplicitLifetimeManager(userLogOffCacheReset));
            containerRegistry.RegisterTypeWithOurPolicy<IAdvanceInvoiceSettlementPositionsRepository, AdvanceInvoiceSettlementPositionsRepository>(new ExplicitLifetimeManager(userLogOffCacheReset));
            containerRegistry.RegisterTypeWithOurPolicy<IParametersAdvanceInvoiceRepository, ParametersAdvanceInvoiceRepository>(new ExplicitLifetimeManager(userLogOffCacheReset));
            containerRegistry.RegisterTypeWithOurPolicy<PrilaDex.Handel.Interfaces.Metadata.Repositories.IInventoryStateRepository, PrilaDex.Handel.Dal.Metadata.Repositories.Inventory.InventoryStateRepository>(new ExplicitLifetimeManager(userLogOffCacheReset));
            // Tag repositories keyed by DTO type. The same three DTO types receive quick tag
            // choosers in PostInitialize, so a new card index needs both a repository here and a
            // chooser there.
            containerRegistry.RegisterTypeWithOurPolicy<ICardIndexTagRepository<ProductCardIndexDTO>, ProductTagsRepository>();
            containerRegistry.RegisterTypeWithOurPolicy<ICardIndexTagRepository<PricesListCardIndexDTO>, PricesListTagsRepository>();
            containerRegistry.RegisterTypeWithOurPolicy<ICardIndexTagRepository<SaleDocumentListDto>, SaleTagsRepository>();
        }

        /// <summary>
        /// Prism calls this after this module's RegisterTypes, so the registrations above are
        /// already in place when the plugin is added.
        /// </summary>
        public void OnInitialized(IContainerProvider containerProvider)
        {
            // Adds a command plugin captioned Otwórz for RelatedDocuments, backed by
            // RelatedDocumentsCommands.OpenRelatedDocumentsCommand. The second string is empty,
            // and both delegates return false on every call regardless of application state.
            containerProvider.RegisterCommandPlugin<RelatedDocuments>("Otwórz",
                "", RelatedDocumentsCommands.OpenRelatedDocumentsCommand, () => false, () => false);
        }

        /// <summary>
        /// This method receives no container argument, so it resolves IContainerExtension from the
        /// provider stored by the constructor.
        /// </summary>
        public void PostInitialize()
        {
            var container = _containerProvider.Resolve<IContainerExtension>();
            // Each call pairs a DTO type with a string key and a column template name. The DTO
            // type must match one of the ICardIndexTagRepository<T> registrations at the end of
            // RegisterTypes.
            container.RegisterQuickTagChooser<ProductCardIndexDTO>("Products", "ProductsCardIndexTagColumnTemplate");
            container.RegisterQuickTagChooser<PricesListCardIndexDTO>("PricesList", "PricesListCardIndexTagColumnTemplate");
            container.RegisterQuickTagChooser<SaleDocumentListDto>("Sale", "SaleCardIndexTagColumnTemplate");
        }
    }
}
