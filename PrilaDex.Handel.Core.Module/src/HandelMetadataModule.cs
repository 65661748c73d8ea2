/*
 * Sets up the trade-side metadata layer for a Prism module in three phases that share the
 * container extension and the metadata types provider. The constructor hands the module to the
 * modules container. RegisterTypes maps service and repository interfaces to implementations,
 * several with an explicit lifetime tied to one cache-reset object. OnInitialized registers
 * data-operations and UI-metadata services against the XPaths each type publishes, then configures
 * the metadata form cache. PostInitialize registers tags, card-index tag repositories and quick
 * tag choosers, notification plugins and enum dictionaries. The Module attributes make Prism load
 * it at startup, and only after the module named HandelCoreModule.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Prism.Ioc;
using Prism.Modularity;
using PrilaDex.Common.Application;
using PrilaDex.Common.Application.LifetimeManagement;
using PrilaDex.Common.Business.ApplicationLayer.Attachments.Services;
using PrilaDex.Common.Business.Interfaces.Metadata.Repositories;
using PrilaDex.Common.Business.Interfaces.Tags.Repositories;
using PrilaDex.Common.Interfaces;
using PrilaDex.Common.Interfaces.CardIndex;
using PrilaDex.Common.Metadata.API.Extensions;
using PrilaDex.Common.Metadata.API.Interfaces;
using PrilaDex.Common.Metadata.API.Repositories;
using PrilaDex.Common.Metadata.API.Services;
using PrilaDex.Common.Metadata.ApplicationLayer.Services;
using PrilaDex.Common.Module.Helpers;
using PrilaDex.Cyvetro.Handel.Core.Module;
using PrilaDex.Cyvetro.Handel.Core.Module.Services;
using PrilaDex.Cyvetro.Handel.Products.Interfaces.DTO;
using PrilaDex.Cyvetro.Handel.Purchase.Interfaces.DTO;
using PrilaDex.Handel.ApplicationLayer.Documents.Services;
using PrilaDex.Handel.ApplicationLayer.Documents.Services.Commons;
using PrilaDex.Handel.ApplicationLayer.Documents.Services.Validators;
using PrilaDex.Handel.ApplicationLayer.Interfaces;
using PrilaDex.Handel.ApplicationLayer.Interfaces.Validators;
using PrilaDex.Handel.ApplicationLayer.Metadata;
using PrilaDex.Handel.ApplicationLayer.Metadata.Interfaces;
using PrilaDex.Handel.ApplicationLayer.Products.Services;
using PrilaDex.Handel.ApplicationLayer.Services;
using PrilaDex.Handel.ApplicationLayer.Services.Reports;
using PrilaDex.Handel.ApplicationLayer.Validators.Interfaces;
using PrilaDex.Handel.Core.Interfaces.Repositories.Contractors;
using PrilaDex.Handel.DALCommon.Repositories;
using PrilaDex.Handel.Dal;
using PrilaDex.Handel.Dal.Metadata;
using PrilaDex.Handel.Dal.Metadata.Repositories.Inventory;
using PrilaDex.Handel.Dal.Repositories;
using PrilaDex.Handel.Dal.Repositories.Pricing;
using PrilaDex.Handel.Dal.Repositories.Tags;
using PrilaDex.Handel.Interfaces.DTO;
using PrilaDex.Handel.Interfaces.DTO.Payments;
using PrilaDex.Handel.Interfaces.DTO.PricesList;
using PrilaDex.Handel.Interfaces.Enums;
using PrilaDex.Handel.Interfaces.Metadata.Repositories;
using PrilaDex.Handel.Interfaces.Metadata.Services;
using PrilaDex.Handel.Interfaces.Repositories;
using PrilaDex.Handel.Interfaces.Repositories.Inventories;
using PrilaDex.Handel.Interfaces.Repositories.Payments;
using PrilaDex.Handel.Interfaces.Repositories.Pricing;
using PrilaDex.Handel.Interfaces.Repositories.WorkParameters;
using PrilaDex.Handel.Interfaces.Services;
using PrilaDex.Handel.Interfaces.Services.Documents;
using PrilaDex.Handel.Interfaces.Services.InventoryDocuments;
using PrilaDex.Handel.Interfaces.Services.Products;
using PrilaDex.Handel.Interfaces.Services.RepX;
using PrilaDex.Handel.Interfaces.Views;
using Lorvomex.PL.Common.eArchive.DTO.Enums;
using CartridgesTradeBaseDocumentUIMetadataService = PrilaDex.Handel.ApplicationLayer.Products.Services.TradeBaseDocumentUIMetadataService;
using ForeignOrderDocumentUIMetadataService = PrilaDex.Handel.ApplicationLayer.Products.Services.ForeignOrderDocumentUIMetadataService;

namespace PrilaDex.Handel.Core.Module
{
    /// <summary>
    /// Metaobjekt
    /// </summary>
    [Module(ModuleName = "HandelMetadataModule", OnDemand = false)]
    [ModuleDependency("HandelCoreModule")]
    public class HandelMetadataModule : IPostInitializableModule
    {
        /// <summary>
        /// Container kept for the whole module lifetime. It resolves objects during RegisterTypes,
        /// inside the view-pool callbacks and in PostInitialize. It also accepts registrations in
        /// PostInitialize, after the IContainerRegistry phase is over.
        /// </summary>
        private readonly IContainerExtension _containerExtension;
        /// <summary>
        /// Provider injected at construction. It supplies the data-name lists used for attachment
        /// XPaths, customization and key-gesture XPaths, and the metadata view pool.
        /// </summary>
        private readonly HandelMetadataTypesProvider handelMetadataTypesProvider;

        /// <summary>
        /// Passes this instance to modulesContainer so that a holder of it can later call
        /// PostInitialize through IPostInitializableModule. That call is separate from the
        /// RegisterTypes and OnInitialized steps that Prism drives itself.
        /// </summary>
        public HandelMetadataModule(IContainerExtension containerExtension,
            IModulesContainer modulesContainer, HandelMetadataTypesProvider handelMetadataTypesProvider)
        {
            _containerExtension = containerExtension;
            this.handelMetadataTypesProvider = handelMetadataTypesProvider;
            modulesContainer.Register(this);
        }

        /// <summary>
        /// In the registry, Register is transient and RegisterSingleton gives one instance per
        /// registration. The ExplicitLifetimeRegistration and CommonRegistration helpers apply
        /// lifetimes defined in this program's own libraries. Later entries for the same interface
        /// and name follow the container's override rules, so moving a line can change which
        /// implementation wins.
        /// </summary>
        public void RegisterTypes(IContainerRegistry containerRegistry)
        {
            // Resolved eagerly, before any of the registrations below exist, so this reset object
            // must already be resolvable when RegisterTypes runs. Every ExplicitLifetimeManager
            // created in this method receives this single instance, while each registration gets
            // its own manager object.
            var lifetimeCacheReset = _containerExtension.Resolve<PrilaDex.Cyvetro.Handel.Core.Module.LifetimeCacheReset.UserLogOffCacheReset>();
            containerRegistry.Register<IDocumentAllocator, DocumentAllocator>();
            containerRegistry.RegisterSingleton<ICopyPositionsFromClipboardService, CopyPositionsFromClipboardService>();
            // Uses the CommonRegistration policy without an explicit lifetime manager. The
            // related-documents entries further down pass one through the same helper.
            CommonRegistration.RegisterTypeWithOurPolicy<ITradeDbContextFactory, TradeDbContextFactory>(containerRegistry);
            containerRegistry.RegisterSingleton<IInventoryRegistersRepository, InventoryRegistersRepository>();
            containerRegistry.RegisterSingleton<IInventoryPositionsRepository, InventoryPositionsRepository>();
            containerRegistry.RegisterSingleton<IProductTradeDataRepository, ProductTradeDataRepository>();

            // Two different interfaces share the name ISellingPriceTypesRepository. This one comes
            // from the Pricing namespace and is mapped to the Pricing implementation; the next
            // registration uses the Core.Interfaces.Products interface. Full qualification keeps
            // the pairs apart, so editing using directives must not blur them.
            ExplicitLifetimeRegistration.RegisterTypeWithExplicitLifetimeManager<ISellingPriceTypesRepository, Handel.Dal.Repositories.Pricing.SellingPriceTypesRepository>(
                containerRegistry,
                new ExplicitLifetimeManager(lifetimeCacheReset));
            
            // Second selling-price-types pair: the Core.Interfaces interface goes to the
            // Dal.Repositories implementation. It has its own ExplicitLifetimeManager but the same
            // reset object as the previous entry.
            ExplicitLifetimeRegistration.RegisterTypeWithExplicitLifetimeManager<Handel.Core.Interfaces.Repositories.Products.ISellingPriceTypesRepository, Handel.Dal.Repositories.SellingPriceTypesRepository>(
                containerRegistry,
                new ExplicitLifetimeManager(lifetimeCacheReset));

            // Named registration. A resolve of ITradeDictionaryElementsRepository without the name
            // "HMFTradeDictionaryElementsRepository" does not select this mapping.
            containerRegistry.RegisterSingleton<ITradeDictionaryElementsRepository, HMFTradeDictionaryElementsRepository>("HMFTradeDictionaryElementsRepository");
            ExplicitLifetimeRegistration.RegisterTypeWithExplicitLifetimeManager<IWorkParameterDefinitionsRepository, WorkParameterDefinitionsRepository>(
                containerRegistry,
                new ExplicitLifetimeManager(lifetimeCacheReset));
            // WorkParametersRepository is registered here for IWorkParametersRepository and again
            // for IParametersRepository further down. They are two separate singleton
            // registrations of the same class.
            containerRegistry.RegisterSingleton<IWorkParametersRepository, WorkParametersRepository>();
            containerRegistry.RegisterSingleton<IWorkParametersService, WorkParametersService>();
            // Transient, unlike the surrounding repositories, so every resolve of
            // IDocumentsKindsRepository builds a new object.
            containerRegistry.Register<IDocumentsKindsRepository, DocumentsKindsRepository>();
            ExplicitLifetimeRegistration.RegisterTypeWithExplicitLifetimeManager<ICashRegistryRepository, RegistryRepository>(
                containerRegistry,
                new ExplicitLifetimeManager(lifetimeCacheReset));
            ExplicitLifetimeRegistration.RegisterTypeWithExplicitLifetimeManager<IPaymentFormRepository, PaymentFormRepository>(
                containerRegistry,
                new ExplicitLifetimeManager(lifetimeCacheReset));
            // Document business services, for sale base, offer, purchase base, purchase and
            // inventory positions, are held as one instance each for the application's lifetime.
            // Unlike the explicitly managed repositories, they are not tied to the cache-reset
            // object.
            containerRegistry.RegisterSingleton<ISaleBaseDocumentBusinessService, SaleBaseDocumentBusinessService>();
            containerRegistry.RegisterSingleton<IOfferDocumentBusinessService, OfferDocumentBusinessService>();
            containerRegistry.RegisterSingleton<IPurchaseBaseDocumentBusinessService, PurchaseBaseDocumentBusinessService>();
            containerRegistry.RegisterSingleton<IPurchaseDocumentBusinessService, PurchaseDocumentBusinessService>();
            containerRegistry.RegisterSingleton<IInventoryPositionsBusinessService, InventoryPositionsBusinessService>();
            containerRegistry.Register<IDocumentContractorDataViewer, DocumentContractorDataViewer>();
            // The CommonRegistration helper is given an ExplicitLifetimeManager here, so
            // related-documents data follows the same reset object as the explicitly managed
            // repositories.
            CommonRegistration.RegisterTypeWithOurPolicy<IRelatedDocumentsRepository, RelatedDocumentsRepository>(
                containerRegistry,
                new ExplicitLifetimeManager(lifetimeCacheReset));
            // Qualified with Interfaces.Services.Documents to select that IRelatedDocumentsService
            // interface. RelatedDocumentService is the singular-named class mapped to it.
            CommonRegistration.RegisterTypeWithOurPolicy<Interfaces.Services.Documents.IRelatedDocumentsService, RelatedDocumentService>(
                containerRegistry,
                new ExplicitLifetimeManager(lifetimeCacheReset));

            // RelatedDocumentsViewer serves both IRelatedDocumentsViewer and
            // IRelatedElementsViewer, each through its own singleton registration.
            containerRegistry.RegisterSingleton<IRelatedDocumentsViewer, RelatedDocumentsViewer>();
            containerRegistry.RegisterSingleton<IRelatedElementsViewer, RelatedDocumentsViewer>();
            containerRegistry.RegisterSingleton<IProductBusinessService, ProductBusinessService>();
            containerRegistry.RegisterSingleton<IPriceHistoryService, PriceHistoryService>();
            containerRegistry.RegisterSingleton<ISalePriceTranslationService, SalePriceTranslationService>();
            containerRegistry.RegisterSingleton<IChangeExchangeService, ChangeExchangeService>();
            // Default contractor parameters share the cache-reset lifetime. The contractor kind,
            // contractor catalog and country repositories registered below do the same.
            ExplicitLifetimeRegistration.RegisterTypeWithExplicitLifetimeManager<IDefaultContractorParameters, DefaultContractorParameters>(
                containerRegistry,
                new ExplicitLifetimeManager(lifetimeCacheReset));
            containerRegistry.RegisterSingleton<IFkIntegrationSettingsRepository, FkIntegrationSettingsRepository>();
            containerRegistry.RegisterSingleton<IParametersRepository, WorkParametersRepository>();
            ExplicitLifetimeRegistration.RegisterTypeWithExplicitLifetimeManager<IContractorKindRepository, ContractorTypeRepository>(
                containerRegistry,
                new ExplicitLifetimeManager(lifetimeCacheReset));
            ExplicitLifetimeRegistration.RegisterTypeWithExplicitLifetimeManager<IContractorCatalogsRepository, ContractorCatalogsRepository>(
                containerRegistry, new ExplicitLifetimeManager(lifetimeCacheReset));
            // Validators, viewers and helpers from here on are transient. A consumer that stores
            // state in one of them does not share it with other consumers.
            containerRegistry.Register<IGridItemsService, GridItemsService>();
            containerRegistry.Register<ISaleValidatorService, SaleValidatorService>();
            containerRegistry.Register<IForeignOrderValidatorService, ForeignOrderValidatorService>();
            containerRegistry.Register<IPurchaseBaseValidatorService, PurchaseBaseValidatorService>();
            containerRegistry.Register<IPurchaseValidatorService, PurchaseValidatorService>();
            containerRegistry.Register<IInventoryValidatorService, InventoryValidatorService>();
            containerRegistry.Register<IOfferValidatorService, OfferValidatorService>();
            containerRegistry.Register<IPositionsDimensionsViewer, DocumentPositionsDimensionsViewer>();
            containerRegistry.Register<IDataOperationsMerger, DataOperationsMerger>();
            containerRegistry.Register<ITradePositionsRepository, TradePositionsRepository>();
            containerRegistry.Register<ISplitPaymentService, SplitPaymentService>();
            // The metadata DbContext factory and the metadata DbContext itself are both registered
            // through the CommonRegistration policy without an explicit lifetime manager.
            CommonRegistration.RegisterTypeWithOurPolicy<IMetadataTradeDbContextFactory, MetadataTradeDbContextFactory>(containerRegistry);
            CommonRegistration.RegisterTypeWithOurPolicy<IMetadataTradeDbContext, MetadataTradeDbContext>(containerRegistry);
            containerRegistry.Register<IContractorIdNipNameActivity, ContractorIdNipNameActivity>();
            containerRegistry.Register<IDoubleProductInfoWithGui, DoubleProductInfoWithGui>();
            containerRegistry.Register<IPaymentRegistryValidationServiceWithGUI, PaymentRegistryValidationServiceWithGUI>();
            containerRegistry.Register<IIORecService, IORecService>();
            containerRegistry.Register<IInventoryDocumentIORecService, InventoryDocumentIORecService>();
            containerRegistry.Register<IPurchaseDocumentIORecService, PurchaseDocumentIORecService>();
            containerRegistry.Register<IContractorAddressInfoWithGui, ContractorAddressInfoWithGui>();
            containerRegistry.Register<IBufferDataServiceWithGui, BufferDataServiceWithGui>();
            containerRegistry.Register<IIssueSaleDocumentService, IssueSaleDocumentService>();
            // IIssueDocumentService has only named mappings here, "InventoryDocument" and
            // "PurchaseDocument". Sale issuing uses its own IIssueSaleDocumentService interface on
            // the line above.
            containerRegistry.Register<IIssueDocumentService, IssueInventoryDocumentService>("InventoryDocument");
            containerRegistry.Register<IIssueDocumentService, IssuePurchaseDocumentService>("PurchaseDocument");
            // ICancelDocService has an unnamed default, CancelTradeDocumentService, plus named
            // variants "SaleDocument" and "InventoryDocument". These keys are the same strings
            // used as data names in RegisterViewPool and as tag names in PostInitialize.
            containerRegistry.Register<ICancelDocService, CancelTradeDocumentService>();
            containerRegistry.Register<ICancelDocService, CancelSaleDocumentService>("SaleDocument");
            containerRegistry.Register<ICancelDocService, CancelInventoryDocumentService>("InventoryDocument");
            // CancelSaleDocumentService also answers IFiscalizedDocumentHelperService through a
            // separate transient registration. Each resolve through either interface creates a new
            // object.
            containerRegistry.Register<IFiscalizedDocumentHelperService, CancelSaleDocumentService>();
            containerRegistry.Register<IInventoryPositionCalculationService, InventoryPositionCalculationService>();
            containerRegistry.Register<IPurchasePositionCalculationService, PurchasePositionCalculationService>();
            containerRegistry.Register<ISalePositionCalculationService, SalePositionCalculationService>();
            containerRegistry.Register<IRefundableDepositsCalculationService, RefundableDepositsCalculationService>();
            // Calculation services for positions, VAT, discount, quantity, price and rounding are
            // each mapped once and transient. Their consumers receive whatever these mappings
            // supply.
            containerRegistry.Register<ITradeBasePositionCalculationService, TradeBasePositionCalculationService>();
            containerRegistry.Register<IVatCalculationService, VatCalculationService>();
            containerRegistry.Register<IPositionCalculatorService, PositionCalculatorService>();
            containerRegistry.Register<IDiscountCalculationService, DiscountCalculationService>();
            containerRegistry.Register<IQuantityCalculationService, QuantityCalculationService>();
            containerRegistry.Register<IPriceCalculationService, PriceCalculationService>();
            containerRegistry.Register<IPriceRoundService, PriceRoundService>();
            containerRegistry.Register<IBaseDocumentHelperService, BaseDocumentHelperService>();
            containerRegistry.Register<ISaleBasePositionUpdateService, SaleBasePositionUpdateService>();
            containerRegistry.Register<IInventoryPositionUpdateService, InventoryPositionUpdateService>();
            containerRegistry.Register<IPurchasePositionUpdateService, PurchasePositionUpdateService>();
            containerRegistry.Register<IOfferPositionUpdateService, OfferPositionUpdateService>();
            containerRegistry.Register<IReservationsService, ReservationsService>();
            containerRegistry.Register<IInventoryPositionsReleasesService, InventoryPositionsReleasesService>();
            containerRegistry.Register<IProductSetHelperService, ProductSetHelperService>();
            containerRegistry.Register<IProductSetService, ProductSetService>();
            // The generic IPositionProductIdService is mapped to the sale-base implementation.
            // Purchase and inventory positions use their own dedicated interfaces on the next two
            // lines.
            containerRegistry.Register<IPositionProductIdService, SaleBasePositionProductIdService>();
            containerRegistry.Register<IPurchasePositionProductIdService, PurchasePositionProductIdService>();
            containerRegistry.Register<IInventoryPositionProductIdService, InventoryPositionProductIdService>();
            containerRegistry.Register<IPositionUpdaterService, PositionUpdaterService>();
            containerRegistry.Register<ISaleDocumentCorrectionService, SaleDocumentCorrectionService>();
            containerRegistry.Register<IPurchaseDocumentCorrectionService, PurchaseDocumentCorrectionService>();
            containerRegistry.Register<IBaseDocumentCorrectionService, BaseDocumentCorrectionService>();
            containerRegistry.Register<IInventoryDocumentCorrectionService, InventoryDocumentCorrectionService>();
            ExplicitLifetimeRegistration.RegisterTypeWithExplicitLifetimeManager<ICountryRepository, CountryRepository>(
                containerRegistry,
                new ExplicitLifetimeManager(lifetimeCacheReset));
            containerRegistry.Register<IDocumentTypeService, DocumentTypeService>();
            containerRegistry.Register<IDocumentContractorClearer, DocumentContractorClearer>();
            containerRegistry.Register<IBarCodeService, BarCodeService>();
            // INewDocumentDefaultDataService has a single mapping in this method, to the
            // offer-specific default data service.
            containerRegistry.Register<INewDocumentDefaultDataService, NewOfferDefaultDataService>();
            containerRegistry.Register<IPublishDocDataOperationService, PublishDocDataOperationService>();
            containerRegistry.Register<IFkStatusService, FkStatusService>();
            containerRegistry.Register<IJPK_V7ServiceWithGui, JPK_V7ServiceWithGui>();
            containerRegistry.Register<IPositionVatUeService, PositionVatUeService>();
            containerRegistry.Register<IPositionServiceExportService, PositionServiceExportService>();
            containerRegistry.Register<IDocumentPositionsIndexer, DocumentPositionsIndexer>();
            containerRegistry.Register<IDocumentPositionsRemover, DocumentPositionsRemover>();
            containerRegistry.Register<IExchangeRateGetterAndSetterService, ExchangeRateGetterAndSetterService>();
            containerRegistry.Register<IPositionsGroupCorrectionService, PositionsGroupCorrectionService>();
            containerRegistry.Register<IOOSetterService, OOSetterService>();
            containerRegistry.Register<IPositionsUpdateServiceWithGui, PositionsUpdateServiceWithGui>();
            containerRegistry.Register<IEditDocumentServiceWithGui, EditDocumentServiceWithGui>();
            containerRegistry.Register<IDocumentsInFkProtectionServiceWithGui , DocumentsInFkProtectionServiceWithGui>();
            containerRegistry.Register<IIncompleteReservationsServiceWithGui, IncompleteReservationsServiceWithGui>();
            containerRegistry.Register<ITooMuchQuantityReleasedServiceWithGui, TooMuchQuantityReleasedServiceWithGui>();
            containerRegistry.Register<ILpService, LpService>();
            containerRegistry.Register<IServiceExpenseService, ServiceExpenseService>();
            containerRegistry.Register<IPriceToolsService, PriceToolsService>();
            containerRegistry.Register<IReservationsHelperService, ReservationsHelperService>();
            containerRegistry.Register<INotesRepository, NotesRepository>();
            containerRegistry.Register<IDocumentNumberRepository, DocumentNumberRepository>();
            containerRegistry.Register<IForeignCodeRepository, ForeignCodeRepository>();
            containerRegistry.Register<IForeignCodeService, ForeignCodeService>();
            containerRegistry.Register<IPaymentService, PaymentService>();
            // The remaining-quantity interface is served by the GUI variant, so resolving it
            // brings in the UI-capable implementation.
            containerRegistry.Register<IInventoryDocumentRemainingQuantityService, InventoryDocumentRemainingQuantityServiceWithGui>();
            containerRegistry.Register<IPrintClassicReportService, PrintClassicReportService>();
            containerRegistry.Register<IRecalculateCostService, RecalculateCostService>();
            containerRegistry.Register<IPositionQuantityChangeService, PositionQuantityChangeService>();
            containerRegistry.Register<IDocTypeRepository, DocTypeRepository>();
            containerRegistry.Register<IChangeDocCharacterService, ChangeDocCharacterService>();
            containerRegistry.Register<IDocumentGenerationService, DocumentGenerationService>();
            containerRegistry.Register<IAdvanceInvoiceTypeService, AdvanceInvoiceTypeService>();
            containerRegistry.Register<ICustomFieldsService, CustomFieldsService>();
            containerRegistry.Register<IDimensionsService, DimensionsService>();
            containerRegistry.Register<IDimensioningService, DimensioningService>();
            containerRegistry.Register<IForeignOrderVersionsRepository, ForeignOrderVersionsRepository>();
            containerRegistry.Register<IPurchaseDocumentVATModificationService, PurchaseDocumentVATModificationService>();
            containerRegistry.Register<IProductPricesCalculationService, ProductPricesCalculationService>();
            // One XSLT transform service instance for the application. The Handel extension below
            // is registered under the name "XsltHandelExtension", so it is reached only by that
            // name.
            containerRegistry.RegisterSingleton<IXslTransformService, XslTransformService>();
            containerRegistry.Register<IXslTransformExtension, XsltHandelExtension>("XsltHandelExtension");
            // One resolver per level of the document hierarchy: document, base, trade base, sale
            // base, sale, purchase, foreign order and inventory. Each has its own interface, so
            // none replaces another.
            containerRegistry.Register<IDocumentDataOperationsResolver, DocumentDataOperationsResolver>();
            containerRegistry.Register<IBaseDocumentDataOperationsResolver, BaseDocumentDataOperationsResolver>();
            containerRegistry.Register<ITradeBaseDocumentDataOperationsResolver, TradeBaseDocumentDataOperationsResolver>();
            containerRegistry.Register<ISaleBaseDocumentDataOperationsResolver, SaleBaseDocumentDataOperationsResolver>();
            containerRegistry.Register<ISaleDocumentDataOperationsResolver, SaleDocumentDataOperationsResolver>();
            containerRegistry.Register<IPurchaseDocumentDataOperationsResolver, PurchaseDocumentDataOperationsResolver>();
            containerRegistry.Register<IForeignOrderDocumentDataOperationsResolver, ForeignOrderDocumentDataOperationsResolver>();
            containerRegistry.Register<IInventoryDocumentDataOperationsResolver, InventoryDocumentDataOperationsResolver>();
            containerRegistry.RegisterSingleton<IAmBasicDocumentService, AmBasicDocumentService>();
            containerRegistry.Register<IPositionDetailsViewerService, PositionDetailsViewerService>();
            containerRegistry.Register<IAdvanceInvoiceParametersViewerService, AdvanceInvoiceParametersViewerService>();
            containerRegistry.Register<IAdvanceInvoiceCorrectionParametersViewerService, AdvanceInvoiceCorrectionParametersViewerService>();
            containerRegistry.Register<IAdvanceInvoiceService, AdvanceInvoiceService>();
            containerRegistry.Register<IAdvanceInvoicePositionsService, AdvanceInvoicePositionsService>();
            // IContractorService resolves to the UI-capable ContractorServiceWithUI.
            containerRegistry.Register<IContractorService, ContractorServiceWithUI>();
            containerRegistry.Register<IExternalValidationService, ExternalValidationService>();
            containerRegistry.Register<IForeignOrderPositionDivisionService, ForeignOrderPositionDivisionService>();
            containerRegistry.Register<IForeignOrderPositionService, ForeignOrderPositionService>();
            containerRegistry.Register<ISaleDocumentConditionalConfirmationService, SaleDocumentConditionalConfirmationService>();
            containerRegistry.RegisterSingleton<IMetadataPlugin, MetadataPlugin>();
            containerRegistry.Register<IPositionDeliveryDetailsViewerService, PositionDeliveryDetailsViewerService>();
            // The BusinessLayer IDeliveryNumeration interface is fully qualified and mapped to
            // DeliveryRepository. It is separate from IDeliveryNumerationService two lines below.
            containerRegistry.Register<Handel.BusinessLayer.Interfaces.Documents.IDeliveryNumeration, DeliveryRepository>();
            containerRegistry.Register<ISplitDeliveryService, SplitDeliveryService>();
            containerRegistry.Register<IDeliveryNumerationService, DeliveryNumerationService>();
            containerRegistry.Register<IDeliveryService, DeliveryService>();
            // Registered under its own concrete type, so resolving
            // DocumentNumberDataOperationsService directly gives a single shared instance. The
            // same type is also registered with the main data-operations service in OnInitialized.
            containerRegistry.RegisterSingleton<DocumentNumberDataOperationsService,
                DocumentNumberDataOperationsService>();
            containerRegistry.Register<IRepXDocumentPrintService, RepXPrintService>();
            containerRegistry.Register<IAdvanceInvoiceSettlementService, AdvanceInvoiceSettlementService>();
            containerRegistry.Register<IChangeDocRealisationStateService, ChangeDocRealisationStateService>();
            containerRegistry.Register<IDocumentPositionReplacementService, DocumentPositionReplacementService>();
            containerRegistry.Register<IRegisterMethodService, RegisterMethodService>();
            // Maps ICustomizationTypesProvider to the class of the provider injected into this
            // module's constructor. The injected field is still what this module itself uses.
            containerRegistry.RegisterSingleton<ICustomizationTypesProvider, HandelMetadataTypesProvider>();
            containerRegistry.RegisterSingleton<ITaxCategoryService, TaxCategoryService>();
            containerRegistry.Register<ISalePositionsDeliveriesRepository, SalePositionsDeliveriesRepository>();
        }

        /// <summary>
        /// Prism calls this after RegisterTypes. Each Register*Service call links a service type to
        /// the XPath set it publishes in a static DataXPaths member. The method ends by configuring
        /// the metadata form cache.
        /// </summary>
        public void OnInitialized(IContainerProvider containerProvider)
        {
            // Both main services come from the container provider passed in by Prism.
            // RegisterViewPool and PostInitialize resolve through the stored container extension
            // instead.
            var mainDataOperationsService = containerProvider.Resolve<IMainDataOperationsService>();
            var mainUIMetadataService = containerProvider.Resolve<IMainUIMetadataService>();
            // Product-related data-operations services are registered first: products, drop, UI,
            // events, set elements, units of measure, packages and bar codes.
            mainDataOperationsService.RegisterDataOperationsService<ProductsDataOperationsService>(
                ProductsDataOperationsService.DataXPaths);
            mainDataOperationsService.RegisterDataOperationsService<ProductsDropOperationsService>(
                ProductsDropOperationsService.DataXPaths);
            mainDataOperationsService.RegisterDataOperationsService<ProductsUIDataOperationsService>(
                ProductsUIDataOperationsService.DataXPaths);
            mainDataOperationsService.RegisterDataOperationsService<ProductEventsDataOperationsService>(
                ProductEventsDataOperationsService.DataXPaths);
            mainDataOperationsService.RegisterDataOperationsService<SetElementsDataOperationService>(
                SetElementsDataOperationService.DataXPaths);
            mainDataOperationsService.RegisterDataOperationsService<UoMEventsDataOperationsService>(
                UoMEventsDataOperationsService.DataXPaths);
            mainDataOperationsService.RegisterDataOperationsService<ProductPackagesEventsDataOperationsService>(
                ProductPackagesEventsDataOperationsService.DataXPaths);
            mainDataOperationsService.RegisterDataOperationsService<BarCodesEventsDataOperationsService>(
                BarCodesEventsDataOperationsService.DataXPaths);

            // Builds attachment XPaths by calling AttachmentUIDataOperationsService.DataXPaths
            // once per attachment data name and flattening the results. For example, names A and B
            // yield A's paths followed by B's. The query is deferred, so the per-name calls run
            // only when the registration enumerates it.
            var dataXPaths = handelMetadataTypesProvider.GetAttachmentsDataNames()
                .Select(x => AttachmentUIDataOperationsService.DataXPaths(x)).SelectMany(x => x);

            // AttachmentUIDataOperationsService is registered once and covers the attachment paths
            // of every data name the provider lists.
            mainDataOperationsService.RegisterDataOperationsService<AttachmentUIDataOperationsService>(dataXPaths);
            // Deferred query that prefixes each supported data name through
            // XPathExtensions.JoinWithRoot. It feeds two registrations, so each one that
            // enumerates it runs GetSupportedDataNames' sequence and the projection again.
            var supportedDataNames = handelMetadataTypesProvider.GetSupportedDataNames().Select(x => XPathExtensions.JoinWithRoot(x));
            mainDataOperationsService
                .RegisterDataOperationsService<CustomizationUIDataOperationsService>(supportedDataNames);
            // Key-gesture handling receives the same root-joined paths as customization, so both
            // services cover exactly the supported data names.
            mainDataOperationsService.RegisterDataOperationsService<KeyGestureUIDataOperationsService>(supportedDataNames);

            // UI metadata services go to the main UI metadata service, not the data-operations
            // service. Each is keyed by its own DataXPaths.
            mainUIMetadataService.RegisterUIMetadataService<ProductUIMetadataService>(ProductUIMetadataService.DataXPaths);
            mainUIMetadataService.RegisterUIMetadataService<BaseDocumentUIMetadataService>(BaseDocumentUIMetadataService.DataXPaths);
            // The Cartridges and ForeignOrder aliases, and the fully qualified sale entry below,
            // pin these classes to the ApplicationLayer.Products.Services namespace.
            mainUIMetadataService.RegisterUIMetadataService<CartridgesTradeBaseDocumentUIMetadataService>(CartridgesTradeBaseDocumentUIMetadataService.DataXPaths);
            mainUIMetadataService.RegisterUIMetadataService<Handel.ApplicationLayer.Products.Services.SaleDocumentUIMetadataService>(Handel.ApplicationLayer.Products.Services.SaleDocumentUIMetadataService.DataXPaths);
            mainUIMetadataService.RegisterUIMetadataService<ForeignOrderDocumentUIMetadataService>(ForeignOrderDocumentUIMetadataService.DataXPaths);
            mainUIMetadataService.RegisterUIMetadataService<AdvanceInvoiceParametersUIMetadataService>(AdvanceInvoiceParametersUIMetadataService.DataXPaths);
            mainUIMetadataService.RegisterUIMetadataService<InventoryDocumentUIMetadataService>(InventoryDocumentUIMetadataService.DataXPaths);
            mainUIMetadataService.RegisterUIMetadataService<PurchaseDocumentUIMetadataService>(PurchaseDocumentUIMetadataService.DataXPaths);


            // Position-level data-operations services follow, from base positions through offer,
            // sale base, purchase and trade base positions.
            mainDataOperationsService
                .RegisterDataOperationsService<BasePositionsDataOperationServiceWithGui>(BasePositionsDataOperationServiceWithGui
                    .DataXPaths);
            mainDataOperationsService
                .RegisterDataOperationsService<SalePositionsDataOperationService>(SalePositionsDataOperationService
                    .DataXPaths);
            mainDataOperationsService
                .RegisterDataOperationsService<OfferPositionsDataOperationService>(OfferPositionsDataOperationService
                    .DataXPaths);
            mainDataOperationsService
                .RegisterDataOperationsService<SaleBasePositionsDataOperationService>(
                    SaleBasePositionsDataOperationService.DataXPaths);
            mainDataOperationsService
                .RegisterDataOperationsService<PurchasePositionsDataOperationService>(
                    PurchasePositionsDataOperationService.DataXPaths);
            mainDataOperationsService
                .RegisterDataOperationsService<TradeBasePositionsDataOperationService>(
                    TradeBasePositionsDataOperationService.DataXPaths);
            // Document-level services for sale base, sale, document number, discount change,
            // dimensioning and position-details viewer.
            mainDataOperationsService
                .RegisterDataOperationsService<SaleBaseDocumentDataOperationsServiceWithGUI>(
                    SaleBaseDocumentDataOperationsServiceWithGUI.DataXPaths);
            mainDataOperationsService.RegisterDataOperationsService<SaleDocumentDataOperationsService>(
                SaleDocumentDataOperationsService.DataXPaths);
            mainDataOperationsService
                .RegisterDataOperationsService<DocumentNumberDataOperationsService>(
                    DocumentNumberDataOperationsService.DataXPaths);
            mainDataOperationsService
                .RegisterDataOperationsService<ChangeDiscountDataOperationsService>(
                    ChangeDiscountDataOperationsService.DataXPaths);
            mainDataOperationsService
                .RegisterDataOperationsService<DimensioningDataOperationsServiceWithGUI>(
                    DimensioningDataOperationsServiceWithGUI.DataXPaths);
            mainDataOperationsService
                .RegisterDataOperationsService<PositionDetailsViewerDataOperationsService>(
                    PositionDetailsViewerDataOperationsService.DataXPaths);
            // Drop-operation services for contractors and base documents. Offer documents get
            // their own drop service further down.
            mainDataOperationsService
              .RegisterDataOperationsService<ContractorsDropOperationsService>(
                ContractorsDropOperationsService.DataXPaths);
            mainDataOperationsService
              .RegisterDataOperationsService<BaseDocumentDropOperationsService>(
                BaseDocumentDropOperationsService.DataXPaths);
            mainDataOperationsService
                .RegisterDataOperationsService<ForeignOrderDocumentDataOperationsService>(
                    ForeignOrderDocumentDataOperationsService.DataXPaths);
            // Three advance-invoice services: parameters, settlement advance positions and
            // correction parameters. Settlement itself is registered separately below.
            mainDataOperationsService
                .RegisterDataOperationsService<AdvanceInvoiceParametersDataOperationsService>(
                    AdvanceInvoiceParametersDataOperationsService.DataXPaths);
            mainDataOperationsService
                .RegisterDataOperationsService<AdvanceInvoiceSettlementAdvancePositionsDataOperationsService>(
                    AdvanceInvoiceSettlementAdvancePositionsDataOperationsService.DataXPaths);
            mainDataOperationsService
                .RegisterDataOperationsService<AdvanceInvoiceCorrectionParametersDataOperationsService>(
                    AdvanceInvoiceCorrectionParametersDataOperationsService.DataXPaths);

            // Inventory document and inventory positions data operations. Their GUI variant is
            // registered later in the same method.
            mainDataOperationsService
                .RegisterDataOperationsService<InventoryDocumentDataOperationsService>(
                    InventoryDocumentDataOperationsService.DataXPaths);
            mainDataOperationsService
                .RegisterDataOperationsService<InventoryPositionsDataOperationService>(
                    InventoryPositionsDataOperationService.DataXPaths);

            mainDataOperationsService.RegisterDataOperationsService<ForeignOrderVersionsDataOperationsService>(
                    ForeignOrderVersionsDataOperationsService.DataXPaths);

            mainDataOperationsService
                .RegisterDataOperationsService<AdvanceInvoiceSettlementDataOperationsService>(
                    AdvanceInvoiceSettlementDataOperationsService.DataXPaths);
            mainDataOperationsService.RegisterDataOperationsService<PurchaseDocumentDataOperationsService>(
                PurchaseDocumentDataOperationsService.DataXPaths);
            mainDataOperationsService.RegisterDataOperationsService<SaleDocumentOssDataOperationsService>(
                SaleDocumentOssDataOperationsService.DataXPaths);
            mainDataOperationsService.RegisterDataOperationsService<OfferDocumentDropOperationsService>(
                OfferDocumentDropOperationsService.DataXPaths);

            // GUI variants are registered next to their non-GUI counterparts, for example
            // SaleDocumentDataOperationsService above and SaleDocumentDataOperationsServiceWithGUI
            // here. Each brings its own DataXPaths, so removing either drops only its own paths.
            mainDataOperationsService.RegisterDataOperationsService<BaseDocumentDataOperationsServiceWithGUI>(BaseDocumentDataOperationsServiceWithGUI.DataXPaths);
            mainDataOperationsService.RegisterDataOperationsService<TradeBaseDocumentDataOperationsServiceWithGUI>(TradeBaseDocumentDataOperationsServiceWithGUI.DataXPaths);
            mainDataOperationsService.RegisterDataOperationsService<SaleDocumentDataOperationsServiceWithGUI>(SaleDocumentDataOperationsServiceWithGUI.DataXPaths);
            mainDataOperationsService.RegisterDataOperationsService<SaleDocumentContractorLimitDataOperationsService>(SaleDocumentContractorLimitDataOperationsService.DataXPaths);
            mainDataOperationsService.RegisterDataOperationsService<RelatedElementsDataOperationServiceWithGUI>(RelatedElementsDataOperationServiceWithGUI.DataXPaths);
            mainDataOperationsService.RegisterDataOperationsService<ForeignOrderDocumentDataOperationsServiceWithGUI>(ForeignOrderDocumentDataOperationsServiceWithGUI.DataXPaths);
            mainDataOperationsService.RegisterDataOperationsService<InventoryDocumentDataOperationsServiceWithGUI>(InventoryDocumentDataOperationsServiceWithGUI.DataXPaths);
            mainDataOperationsService.RegisterDataOperationsService<ForeignOrderPositionsDataOperationServiceWithGUI>(ForeignOrderPositionsDataOperationServiceWithGUI.DataXPaths);
            mainDataOperationsService.RegisterDataOperationsService<NoteDataOperationsServiceWithGui>(NoteDataOperationsServiceWithGui.DataXPaths);
            mainDataOperationsService
               .RegisterDataOperationsService<ForeignOrderPositionsDataOperationService>(ForeignOrderPositionsDataOperationService.DataXPaths);

            mainDataOperationsService.RegisterDataOperationsService<IssueDocumentDataOperationsService>(IssueDocumentDataOperationsService.DataXPaths);
            mainDataOperationsService.RegisterDataOperationsService<PurchaseDocumentDataOperationsServiceWithGUI>(PurchaseDocumentDataOperationsServiceWithGUI.DataXPaths);
            mainDataOperationsService.RegisterDataOperationsService<ContactPersonDataOperationsServiceWithGUI>(ContactPersonDataOperationsServiceWithGUI.DataXPaths);
            mainDataOperationsService.RegisterDataOperationsService<OfferDocumentDataOperationsService>(OfferDocumentDataOperationsService.DataXPaths);
            mainDataOperationsService.RegisterDataOperationsService<PaymentsDataOperationService>(PaymentsDataOperationService.DataXPaths);
            mainDataOperationsService.RegisterDataOperationsService<NotSavedSetDataOperationService>(NotSavedSetDataOperationService.DataXPaths);
            mainDataOperationsService.RegisterDataOperationsService<PrintDocumentDataOperationService>(PrintDocumentDataOperationService.DataXPaths);
            mainDataOperationsService.RegisterDataOperationsService<OfferDocumentDataOperationsServiceWithGUI>(OfferDocumentDataOperationsServiceWithGUI.DataXPaths);
            // KSeF additional-info and related-parties services are registered with their GUI
            // variants only.
            mainDataOperationsService.RegisterDataOperationsService<KsefAdditionalInfoDataOperationsServiceWithGui>(KsefAdditionalInfoDataOperationsServiceWithGui.DataXPaths);
            mainDataOperationsService.RegisterDataOperationsService<KsefRelatedPartiesDataOperationsServiceWithGui>(KsefRelatedPartiesDataOperationsServiceWithGui.DataXPaths);
            mainDataOperationsService.RegisterDataOperationsService<AmBasicDocumentOperationsService>(AmBasicDocumentOperationsService.DataXPaths);
            // Runs after every data-operations and UI metadata registration above. It is the only
            // call in this method that depends on application settings.
            RegisterViewPool();
        }

        /// <summary>
        /// Registering data names in the metadata form cache
        /// </summary>
        private void RegisterViewPool()
        {
            // Both dependencies are resolved through the stored container extension. If either is
            // null, or UseMetadataFormCache is off, no data name is registered with the view pool.
            var appSettings = _containerExtension.Resolve<IAppSettingsProvider>();
            var metadataViewPool = _containerExtension.Resolve<IMetadataViewPool>();
            if (appSettings != null && appSettings.UseMetadataFormCache && metadataViewPool != null)
            {
                // Maps data names to card-index view titles. The map is used only to ask
                // ICardIndexViewSelector whether the matching view is hidden. Data names missing
                // from this map never get the hidden-view reduction.
                var viewNames = new Dictionary<string, string>
                {
                    { "InventoryDocument", "Dokument magazynowy" },
                    { "Contractor", "Kontrahent" },
                    { "Product", "Towar" },
                    { "SaleDocument", "Dokument sprzedaży" },
                    { "ForeignOrderDocument", "Zamówienie obce"},
                    { "PurchaseDocument", "Dokument zakupu"}
                };
                // The set of cached forms comes entirely from the provider. viewNames does not
                // limit which names get registered.
                var dataNames = handelMetadataTypesProvider.GetViewPoolDataNames();
                foreach (var dataName in dataNames)
                {
                    // Reads the optional per-name setting "UseMetadataFormCache_<dataName>", a
                    // comma-separated token list such as "PreallocateOnLogon,RevertOnClose".
                    // Tokens are compared exactly and nothing trims them, so spaces around commas
                    // stop a match. A missing setting gives a null array.
                    var cacheProps = appSettings.Get<string>("UseMetadataFormCache_" + dataName)?.Split(',');
                    // A null array or any list without "Disabled" registers the name. Only an
                    // explicit "Disabled" token keeps it out of the pool.
                    if (cacheProps?.Contains("Disabled") != true)
                    {
                        // The callback receives an initialState flag and works out the
                        // preallocation flags each time it is called. It captures this iteration's
                        // cacheProps and dataName, so every registered name keeps its own
                        // settings.
                        metadataViewPool.RegisterDataName(dataName, initialState =>
                        {
                            // Flags start empty and are OR-ed in per token. For example,
                            // "PreallocateOnLogon,RevertOnClose" yields CreateOnLogon |
                            // RevertOnClose, and an empty or missing setting leaves None.
                            var currentState = PreallocateKind.None;
                            if (cacheProps?.Contains("PreallocateOnLogon") == true)
                            {
                                currentState |= PreallocateKind.CreateOnLogon;
                            }
                            if (cacheProps?.Contains("PreallocateOnCardIndexOpen") == true)
                            {
                                currentState |= PreallocateKind.CreateOnCardIndexOpen;
                            }
                            if (cacheProps?.Contains("RevertOnClose") == true)
                            {
                                currentState |= PreallocateKind.RevertOnClose;
                            }
                            // When initialState is false and the mapped card-index view is Hidden,
                            // the AND keeps only the RevertOnClose bit and drops both
                            // preallocation flags. Tracing the example above, CreateOnLogon |
                            // RevertOnClose becomes RevertOnClose. The selector is resolved on
                            // each such call, not at registration time.
                            if (!initialState && viewNames.ContainsKey(dataName) &&
                                _containerExtension.Resolve<ICardIndexViewSelector>().GetViewVisibility(viewNames[dataName]) == CardIndexViewVisibility.Hidden)
                            {
                                currentState &= PreallocateKind.RevertOnClose;
                            }
                            return currentState;
                        });
                    }
                }
            }
        }

        /// <summary>
        /// The trade dictionary UI data-operations service is registered here instead of in
        /// OnInitialized, again by its DataXPaths. PostInitialize resolves everything through the
        /// stored container extension.
        /// </summary>
        public void PostInitialize()
        {
            _containerExtension.Resolve<IMainDataOperationsService>().RegisterDataOperationsService<TradeDictionaryUIDataOperationsService>(TradeDictionaryUIDataOperationsService.DataXPaths);
            // Eight card-index kinds follow, each in the same three steps. First the tag group is
            // registered under a data name with a fixed GUID. Then the card-index DTO's tag
            // repository is registered through the CommonRegistration policy. Finally a quick tag
            // chooser is set up with a grid name, a column template name and the same settings
            // string.
            var cacheTagRepo = _containerExtension.Resolve<ICachedTagsRepository>();
            cacheTagRepo.RegisterTags("Product", new Guid("52F63814-C0B7-48DA-86BA-B6AAB7EFACAA"));
            // Registered straight into the container extension after Prism's registration phase.
            // Resolves of ICardIndexTagRepository<ProductCardIndexDTO> made before PostInitialize
            // runs do not see this mapping.
            CommonRegistration.RegisterTypeWithOurPolicy<ICardIndexTagRepository<ProductCardIndexDTO>, ProductTagsRepository>(_containerExtension);
            MethodExtensionForQuickTagChooserRegistration.RegisterQuickTagChooser<ProductCardIndexDTO>(_containerExtension, "Products", "ProductsCardIndexTagColumnTemplate", "{'Lorvomex':'2328','LorvomexERP':'HMF2328'}");
            cacheTagRepo.RegisterTags("PricesList", new Guid("9432B4FB-A1AC-4229-8453-0988413E092C"));
            CommonRegistration.RegisterTypeWithOurPolicy<ICardIndexTagRepository<PricesListCardIndexDTO>, PricesListTagsRepository>(_containerExtension);
            MethodExtensionForQuickTagChooserRegistration.RegisterQuickTagChooser<PricesListCardIndexDTO>(_containerExtension, "PricesList", "PricesListCardIndexTagColumnTemplate", "{'Lorvomex':'2328','LorvomexERP':'HMF2328'}");
            // Sale tags use the data name "SaleDocument", the same key used for ICancelDocService
            // and the view pool, while the chooser's grid name is "Sale". Purchase and inventory
            // follow the same pattern.
            cacheTagRepo.RegisterTags("SaleDocument", new Guid("8D3C2002-08DA-4C43-AE0E-FAAA7B6959BA"));
            CommonRegistration.RegisterTypeWithOurPolicy<ICardIndexTagRepository<Handel.BusinessLayer.DTO.SaleDocumentListDto>, SaleTagsRepository>(_containerExtension);
            MethodExtensionForQuickTagChooserRegistration.RegisterQuickTagChooser<Handel.BusinessLayer.DTO.SaleDocumentListDto>(_containerExtension, "Sale", "SaleCardIndexTagColumnTemplate", "{'Lorvomex':'2328','LorvomexERP':'HMF2328'}");
            cacheTagRepo.RegisterTags("PurchaseDocument", new Guid("BAA96808-20C7-4AA4-9320-C41D0D574A64"));
            CommonRegistration.RegisterTypeWithOurPolicy<ICardIndexTagRepository<PurchaseCardIndexDTO>, PurchaseTagsRepository>(_containerExtension);
            MethodExtensionForQuickTagChooserRegistration.RegisterQuickTagChooser<PurchaseCardIndexDTO>(_containerExtension, "Purchase", "PurchaseCardIndexTagColumnTemplate", "{'Lorvomex':'2328','LorvomexERP':'HMF2328'}");
            cacheTagRepo.RegisterTags("InventoryDocument", new Guid("6F811E2E-1725-4AD4-A56B-92B910AA2F12"));
            CommonRegistration.RegisterTypeWithOurPolicy<ICardIndexTagRepository<InventoryDocumentCardIndexDTO>, InventoryTagsRepository>(_containerExtension);
            MethodExtensionForQuickTagChooserRegistration.RegisterQuickTagChooser<InventoryDocumentCardIndexDTO>(_containerExtension, "Inventory", "InventoryCardIndexTagColumnTemplate", "{'Lorvomex':'2328','LorvomexERP':'HMF2328'}");
            cacheTagRepo.RegisterTags("Payment", new Guid("D40B113A-140D-4EE1-9831-5E6B2B74374A"));
            CommonRegistration.RegisterTypeWithOurPolicy<ICardIndexTagRepository<PaymentCardIndexDTO>, PaymentTagsRepository>(_containerExtension);
            MethodExtensionForQuickTagChooserRegistration.RegisterQuickTagChooser<PaymentCardIndexDTO>(_containerExtension, "Payment", "PaymentCardIndexTagColumnTemplate", "{'Lorvomex':'2328','LorvomexERP':'HMF2328'}");
            // Foreign and own orders use DTO types qualified with Handel.Interfaces.DTO.Orders.
            // Their tag names and chooser names are both "ForeignOrder" and "OwnOrder".
            cacheTagRepo.RegisterTags("ForeignOrder", new Guid("8EB53934-43EE-4C0E-A5A2-DF1D3D2F9AB4"));
            CommonRegistration.RegisterTypeWithOurPolicy<ICardIndexTagRepository<Handel.Interfaces.DTO.Orders.ForeignOrderCardIndexDTO>, ForeignOrderTagsRepository>(_containerExtension);
            MethodExtensionForQuickTagChooserRegistration.RegisterQuickTagChooser<Handel.Interfaces.DTO.Orders.ForeignOrderCardIndexDTO>(_containerExtension, "ForeignOrder", "ForeignOrderCardIndexTagColumnTemplate", "{'Lorvomex':'2328','LorvomexERP':'HMF2328'}");
            cacheTagRepo.RegisterTags("OwnOrder", new Guid("B6CE9445-196F-464D-A9A0-5839FB01ED18"));
            CommonRegistration.RegisterTypeWithOurPolicy<ICardIndexTagRepository<Handel.Interfaces.DTO.Orders.OwnOrderCardIndexDTO>, OwnOrderTagsRepository>(_containerExtension);
            MethodExtensionForQuickTagChooserRegistration.RegisterQuickTagChooser<Handel.Interfaces.DTO.Orders.OwnOrderCardIndexDTO>(_containerExtension, "OwnOrder", "OwnOrderCardIndexTagColumnTemplate", "{'Lorvomex':'2328','LorvomexERP':'HMF2328'}");

            // Notification plugins are registered for the data names each plugin exposes in its
            // static DataNames member.
            var dataNotificationsService = _containerExtension.Resolve<IDataNotificationsService>();
            dataNotificationsService.RegisterDataNotificationsPlugin<WorkParametersNotificationServicePlugin>(WorkParametersNotificationServicePlugin.DataNames);
            dataNotificationsService.RegisterDataNotificationsPlugin<ClasificationDefinitionNotificationServicePlugin>(ClasificationDefinitionNotificationServicePlugin.DataNames);

            // The null-conditional calls skip all six dictionaries if the resolve returns null.
            // Each enum is stored under the string given here, not its type name. For example,
            // KsefTransportV2RodzajTransportu is stored as "KsefTransportType", so consumers must
            // use these strings.
            var memoryElementsRepository = _containerExtension.Resolve<IMemoryElementsRepository>();
            memoryElementsRepository?.CreateOrUpdateEnumDictionary<KSeFBankOwnAccount>("KSeFBankOwnAccount");
            memoryElementsRepository?.CreateOrUpdateEnumDictionary<KSeFPaymentInfo>("KSeFPaymentInfo");
            memoryElementsRepository?.CreateOrUpdateEnumDictionary<KSeFPaymentMethod>("KSeFPaymentMethod");
            memoryElementsRepository?.CreateOrUpdateEnumDictionary<KsefTransportV2RodzajTransportu>("KsefTransportType");
            memoryElementsRepository?.CreateOrUpdateEnumDictionary<KsefTransportV2Ladunek>("KsefCargoDescription");
            memoryElementsRepository?.CreateOrUpdateEnumDictionary<CarrierTaxIdentifierType>("CarrierTaxIdentifierType");
        }
    }
}
