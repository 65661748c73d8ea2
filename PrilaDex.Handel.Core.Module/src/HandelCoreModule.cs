/*
 * Configures the trade module in a Prism host backed by Unity. The constructor only stores lazily
 * resolved services and hands the module to modulesContainer. RegisterTypes fills the container
 * and subscribes to log-on and log-off. OnInitialized and PostInitialize then add routed commands,
 * card index plugins, menus, navigation items, sidebars, localizers, AutoMapper maps and enum
 * dictionaries. Each log-on re-adds the settings views, starts background telemetry and attaches a
 * handler that runs SQL when certain classification definitions change; each log-off clears the
 * views and detaches that handler. Many registrations share one UserLogOffCacheReset through
 * ExplicitLifetimeManager instances.
 */
using AutoMapper;
using DevExpress.Utils.Localization;
using DevExpress.Xpf.Editors;
using DevExpress.Xpf.Grid;
using DevExpress.Xpf.Reports.UserDesigner.Localization;
using Microsoft.Practices.Prism.Logging;
using Prism.Commands;
using Prism.Ioc;
using Prism.Modularity;
using PrilaDex.App.Interfaces;
using PrilaDex.App.Interfaces.Commands;
using PrilaDex.App.Interfaces.DTO;
using PrilaDex.App.Interfaces.Enums;
using PrilaDex.Common.Application;
using PrilaDex.Common.Application.LifetimeManagement;
using PrilaDex.Common.Business.Interfaces.Common;
using PrilaDex.Common.Business.Interfaces.ContactPersons;
using PrilaDex.Common.Controls.Commands;
using PrilaDex.Common.Controls.Helpers;
using PrilaDex.Common.Controls.Views;
using PrilaDex.Common.Interfaces;
using PrilaDex.Common.Interfaces.CardIndex;
using PrilaDex.Common.Interfaces.StaticDependenciesWrappers.Windows;
using PrilaDex.Common.Interfaces.UserSettings;
using PrilaDex.Common.Metadata.API.Interfaces;
using PrilaDex.Common.Metadata.API.Repositories;
using PrilaDex.Common.Module.Helpers;
using PrilaDex.Common.SQL.DAL;
using PrilaDex.Common.SQL.DAL.DynamicDataAccess;
using PrilaDex.Common.SQL.DAL.Repositories;
using PrilaDex.Common.Tools.StaticDependenciesWrappers.Windows;
using PrilaDex.Company.ViewLayer.Controls;
using PrilaDex.Contractors.Module;
using PrilaDex.Cyvetro.Handel.Core.Module;
using PrilaDex.Cyvetro.Handel.Core.Module.LifetimeCacheReset;
using PrilaDex.Cyvetro.Handel.Core.Module.Pools;
using PrilaDex.Cyvetro.Handel.Core.Module.Services;
using PrilaDex.Cyvetro.Handel.Sale.Services;
using PrilaDex.Cyvetro.Handel.Sale.ViewModels.ForeignOrders;
using PrilaDex.Cyvetro.Handel.Sale.ViewModels.SaleDocuments.Details;
using PrilaDex.Handel.ApplicationLayer.Interfaces;
using PrilaDex.Handel.ApplicationLayer.Interfaces.EArchive;
using PrilaDex.Handel.ApplicationLayer.Ports;
using PrilaDex.Handel.ApplicationLayer.Profitability.Services;
using PrilaDex.Handel.ApplicationLayer.Providers;
using PrilaDex.Handel.ApplicationLayer.Services;
using PrilaDex.Handel.ApplicationLayer.Services.EArchive;
using PrilaDex.Handel.ApplicationLayer.Services.ExternalPlatform.Validations;
using PrilaDex.Handel.ApplicationLayer.Services.History;
using PrilaDex.Handel.ApplicationLayer.Services.Reports;
using PrilaDex.Handel.ApplicationLayer.ViewModels;
using PrilaDex.Handel.BusinessLayer.DTO.Report;
using PrilaDex.Handel.BusinessLayer.Enums;
using PrilaDex.Handel.BusinessLayer.Interfaces;
using PrilaDex.Handel.Core.Interfaces.DTO.Contractors;
using PrilaDex.Handel.Core.Interfaces.Repositories.Contractors;
using PrilaDex.Handel.Core.Interfaces.Repositories.Orders;
using PrilaDex.Handel.Core.Interfaces.Repositories.Products;
using PrilaDex.Handel.Core.Interfaces.Repositories.VatRegisters;
using PrilaDex.Handel.Core.Interfaces.Services.Orders;
using PrilaDex.Handel.Dal;
using PrilaDex.Handel.Dal.Metadata;
using PrilaDex.Handel.Dal.Repositories;
using PrilaDex.Handel.Dal.Repositories.Dispatch;
using PrilaDex.Handel.Dal.Repositories.Pricing;
using PrilaDex.Handel.Dal.Repositories.Telemetry;
using PrilaDex.Handel.Dal.Repositories.Transactions;
using PrilaDex.Handel.Dal.Services.Cloud;
using PrilaDex.Handel.Interfaces;
using PrilaDex.Handel.Interfaces.Commands;
using PrilaDex.Handel.Interfaces.Commands.Sales;
using PrilaDex.Handel.Interfaces.DBO.Documents;
using PrilaDex.Handel.Interfaces.DTO;
using PrilaDex.Handel.Interfaces.DTO.Departments;
using PrilaDex.Handel.Interfaces.Navigation.Contractors;
using PrilaDex.Handel.Interfaces.Repositories;
using PrilaDex.Handel.Interfaces.Repositories.Contractors;
using PrilaDex.Handel.Interfaces.Repositories.Departments;
using PrilaDex.Handel.Interfaces.Repositories.Inventories;
using PrilaDex.Handel.Interfaces.Repositories.Orders;
using PrilaDex.Handel.Interfaces.Repositories.Pricing;
using PrilaDex.Handel.Interfaces.Repositories.Purchases;
using PrilaDex.Handel.Interfaces.Repositories.Sales;
using PrilaDex.Handel.Interfaces.Repositories.Telemetry;
using PrilaDex.Handel.Interfaces.Services;
using PrilaDex.Handel.Interfaces.Services.Contractors;
using PrilaDex.Handel.Interfaces.Services.Documents;
using PrilaDex.Handel.Interfaces.Services.ExternalPlatform;
using PrilaDex.Handel.Interfaces.Services.History;
using PrilaDex.Handel.Interfaces.Services.Products;
using PrilaDex.Handel.Interfaces.ViewModels.Documents;
using PrilaDex.Handel.Interfaces.Views;
using PrilaDex.Handel.KSeFSettings.Interfaces;
using PrilaDex.Handel.KSeFSettings.Services;
using PrilaDex.Handel.ViewLayer.Commands;
using PrilaDex.Handel.ViewLayer.Interfaces.Reports;
using PrilaDex.Handel.ViewLayer.Services;
using PrilaDex.Handel.ViewLayer.Views;
using PrilaDex.HandelBusinessLayer.Entities;
using PrilaDex.HandelBusinessLayer.Enums;
using PrilaDex.HandelBusinessLayer.Fabrics;
using PrilaDex.Navigation.Interfaces;
using PrilaDex.OnlineLicencing.Interfaces;
using PrilaDex.Orders.ApplicationLayer.Services;
using PrilaDex.Products.ApplicationLayer.Services;
using PrilaDex.SaleDocuments.ApplicationLayer.Services;
using PrilaDex.SaleDocuments.Module;
using PrilaDex.Subjects.Interfaces.Contractors.DTO;
using PrilaDex.Subjects.ViewLayer.Contractors;
using PrilaDex.Users.Interfaces.Services;
using Lorvomex.Business.Cloud.Interfaces.Providers;
using Lorvomex.Business.Cloud.Interfaces.Services;
using Lorvomex.Common.Defs;
using Lorvomex.Common.StructTree.Struct;
using Lorvomex.PL.Common.eArchive.API.Interfaces;
using Lorvomex.PL.Common.eArchive.API.Verifications;
using Lorvomex.PL.Vindication.ApplicationLayer.Interfaces;
using System;
using System.Collections.Generic;
using System.Security.AccessControl;
using System.Security.Principal;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Input;
using System.Windows.Threading;
using Unity.Injection;
using Consts = PrilaDex.Handel.Interfaces.Consts;
using DTO = PrilaDex.Handel.Interfaces.DTO;
using HmfInterop = PrilaDex.Handel.Interfaces.HmfInterop;
using IO = System.IO;

namespace PrilaDex.Handel.Core.Module
{
	/// <summary>
	/// Loaded at startup rather than on demand, as the attribute states. Implementing
	/// IPostInitializableModule gives the host a PostInitialize step in addition to Prism's
	/// RegisterTypes and OnInitialized.
	/// </summary>
	[Module(ModuleName = "HandelCoreModule", OnDemand = false)]
	public class HandelCoreModule : IPostInitializableModule
	{
		/// <summary>
		/// Kept unwrapped because it is used directly. RegisterTypes resolves UserLogOffCacheReset
		/// from it, PostInitialize resolves the enum provider and memory repository, and the
		/// related-document and history code resolve services from it at the moment they run.
		/// </summary>
		private readonly IContainerExtension _containerExtension;
		/// <summary>
		/// Every service below is wrapped in Lazy, so the constructor resolves nothing. Several of
		/// them are only registered by this module's own RegisterTypes: the permissions cache, UI
		/// component registrar, telemetry service, entity viewer and entity history service.
		/// Touching Value before that has run would resolve them too early.
		/// </summary>
		private readonly Lazy<IShellNavigator> shellNavigator;
		/// <summary>
		/// Used in RegisterTypes to subscribe to log-on and log-off, and later to check whether a
		/// user is logged on before the checks archive can open.
		/// </summary>
		private readonly Lazy<ILoginService> loginService;
		private readonly Lazy<HmfInterop.IHmfNavigator> hmfNavigator;
		private readonly Lazy<HmfInterop.IHmfViewRegistry> _hmfViewRegistry;
		/// <summary>
		/// Backs every VerifyAccess call in this module, including the sidebar checks and the
		/// change-history permission.
		/// </summary>
		private readonly Lazy<IPermissionsCacheManager> permissionsManager;
		private readonly Lazy<Navigation.Interfaces.IAppNavigator> appNavigator;
		private readonly Lazy<IShowMessage> showMessage;
		private readonly Lazy<IUIComponentRegistrar> uiComponentRegistrar;
		private readonly Lazy<IAppSettingsProvider> appSettingsProvider;
		/// <summary>
		/// Only dereferenced inside the background telemetry task, which starts after a log-on.
		/// </summary>
		private readonly Lazy<IHMFTelemetryService> telemetryService;
		/// <summary>
		/// Receives telemetry failures, so they are logged instead of reaching the user interface.
		/// </summary>
		private readonly Lazy<ILoggerFacade> loggerFacade;
		/// <summary>
		/// Read on every full-screen view opening to decide OpenUsingLastFrameParams for that view.
		/// </summary>
		private readonly Lazy<IUserSettingsService> _userSettingsService;
		private readonly Lazy<IBusinessEntityViewer> _objectViewService;
		private readonly Lazy<IEntityHistoryService> _entityHistoryViewer;
		/// <summary>
		/// Together with the module licence code provider and target info provider, supplies the
		/// serial and target id appended to the support chat address.
		/// </summary>
		private readonly Lazy<ILicencingManager> _licencingManager;
		private readonly Lazy<PrilaDex.Handel.Interfaces.IModuleLicenceCodeProvider> _moduleLicenceCodeProvider;
		private readonly Lazy<ITargetInfoProvider> _targetInfoProvider;
		/// <summary>
		/// Base address used for the support chat only when the ChatAI_BaseUrl application setting
		/// is missing or empty.
		/// </summary>
		private const string ChatBaseUrl = "https://support.example/ipm/Widget-czat-HM.html";

		/// <summary>
		/// Permission descriptor passed unchanged to the permissions cache. It gates the
		/// change-history navigation item, the NavigateToCardIndex menu command, and the history
		/// details, entity history and entity preview commands.
		/// </summary>
		private const string ViewChangeHistoryCardIndexPermission = "{'Lorvomex':'0','LorvomexERP':'HMF2493'}";

		/// <summary>
		/// Maps a classification definition id to the SQL batch run when that definition changes.
		/// Each entry calls one of two HM stored procedures with a document kind name as its
		/// argument. Ids not in the map are ignored by the handler. Keys must be distinct: if two
		/// Consts values were equal, this collection initializer would throw ArgumentException and
		/// module construction would fail.
		/// </summary>
		private readonly Dictionary<Guid, string> _changedClasificationDefSqlActions = new Dictionary<Guid, string>
		{
			{Consts.Clasifications.ProductsAdditonalFieldsClasificationDefinitionGuid, "exec [HM].[CreateCustomFieldsReaderAndWriter] 'Product';"},
			{Consts.Clasifications.SaleDocumentsAdditionalFieldsClasificationDefinitionGuid, "exec [HM].[CreateCustomFieldsReaderAndWriter] 'SaleDocument';"},
			{Consts.Clasifications.SaleDocumentsPositionsAdditionalFieldsClasificationDefinitionGuid, "exec [HM].[CreatePositionCustomFieldsReaderAndWriter] 'SaleDocument';"},
			{Consts.Clasifications.ForeignOrdersAdditionalFieldsClasificationDefinitionGuid, "exec [HM].[CreateCustomFieldsReaderAndWriter] 'ForeignOrderDocument';"},
			{Consts.Clasifications.ForeignOrdersPositionsAdditionalFieldsClasificationDefinitionGuid, "exec [HM].[CreatePositionCustomFieldsReaderAndWriter] 'ForeignOrderDocument';"},
			{Consts.Clasifications.InventoryDocumentsAdditonalFieldsClasificationDefinitionGuid, "exec [HM].[CreateCustomFieldsReaderAndWriter] 'InventoryDocument';"},
			{Consts.Clasifications.InventoryDocumentsPositionsAdditonalFieldsClasificationDefinitionGuid, "exec [HM].[CreatePositionCustomFieldsReaderAndWriter] 'InventoryDocument';"},
			{Consts.Clasifications.WarehouseDeliveryAdditionalFieldsClasificationDefinitionGuid, "exec [HM].[CreatePositionCustomFieldsReaderAndWriter] 'Delivery';"},
			{Consts.Clasifications.PurchaseDocumentsAdditionalFieldsClasificationDefinitionGuid, "exec [HM].[CreateCustomFieldsReaderAndWriter] 'PurchaseDocument';"},
			{Consts.Clasifications.PurchaseDocumentsPositionsAdditionalFieldsClasificationDefinitionGuid, "exec [HM].[CreatePositionCustomFieldsReaderAndWriter] 'PurchaseDocument';"},
			{Consts.Clasifications.OffersAdditionalFieldsClasificationDefinitionGuidHMF, "exec [HM].[CreateCustomFieldsReaderAndWriter] 'OfferDocument';"},
			{Consts.Clasifications.OffersPositionsAdditionalFieldsClasificationDefinitionGuidHMF, "exec [HM].[CreatePositionCustomFieldsReaderAndWriter] 'OfferDocument';"},
		};

		/// <summary>
		/// Only copies the injected dependencies into fields. No Lazy is evaluated here, so the
		/// sole side effect is handing the module to modulesContainer.
		/// </summary>
		public HandelCoreModule(IContainerExtension containerExtension, IModulesContainer modulesContainer, Lazy<IShellNavigator> shellNavigator,
			Lazy<ILoginService> loginService, Lazy<HmfInterop.IHmfNavigator> hmfNavigator,
			Lazy<HmfInterop.IHmfViewRegistry> hmfViewRegistry,
			Lazy<IPermissionsCacheManager> permissionsManager, Lazy<Navigation.Interfaces.IAppNavigator> appNavigator,
			Lazy<IShowMessage> showMessage, Lazy<IUIComponentRegistrar> uiComponentRegistrar,
			Lazy<IAppSettingsProvider> appSettingsProvider, Lazy<IHMFTelemetryService> telemetryService, 
			Lazy<ILoggerFacade> loggerFacade, Lazy<IUserSettingsService> userSettingsService,
			Lazy<IBusinessEntityViewer> objectViewService, Lazy<IEntityHistoryService> entityHistoryViewer,
			Lazy<ILicencingManager> licencingManager, Lazy<PrilaDex.Handel.Interfaces.IModuleLicenceCodeProvider> moduleLicenceCodeProvider,
			Lazy<ITargetInfoProvider> targetInfoProvider)
		{
			this._containerExtension = containerExtension;
			this.shellNavigator = shellNavigator;
			this.loginService = loginService;
			this.hmfNavigator = hmfNavigator;
			this._hmfViewRegistry = hmfViewRegistry;
			this.permissionsManager = permissionsManager;
			this.appNavigator = appNavigator;
			this.showMessage = showMessage;
			this.uiComponentRegistrar = uiComponentRegistrar;
			this.appSettingsProvider = appSettingsProvider;
			this.telemetryService = telemetryService;
			this.loggerFacade = loggerFacade;
			this._userSettingsService = userSettingsService;
			this._objectViewService = objectViewService;
			this._entityHistoryViewer = entityHistoryViewer;
			_licencingManager = licencingManager;
			_moduleLicenceCodeProvider = moduleLicenceCodeProvider;
			_targetInfoProvider = targetInfoProvider;
			// Called last, so the module handed over already has every field assigned.
			modulesContainer.Register(this);
		}

		/// <summary>
		/// Runs on each log-on. The settings views are added again because log-off clears the
		/// registry. Telemetry is started without waiting for it. The classification handler is
		/// attached only for the duration of a session.
		/// </summary>
		private void LoginService_UserLoggedOn(object sender, EventArgs e)
		{
			RegisterEmbeddedControls();
			CollectAndSendTelemetry();
			// Paired with the removal on log-off, so classification changes run SQL only while a
			// user is logged on.
			FClasifications.ChangedClasificationDef += FClasifications_ChangedClasificationDef;
		}

		private void LoginService_UserLoggedOff(object sender, EventArgs e)
		{
			// Empties the settings view registry, so the next log-on starts from nothing before
			// RegisterEmbeddedControls adds the views back.
			_hmfViewRegistry.Value.ClearRegistry();
			FClasifications.ChangedClasificationDef -= FClasifications_ChangedClasificationDef;
		}

		/// <summary>
		/// Looks up the changed definition's Guid in the action map. For example, a change to the
		/// sale document positions definition runs CreatePositionCustomFieldsReaderAndWriter with
		/// 'SaleDocument'. A definition absent from the map runs nothing.
		/// </summary>
		private void FClasifications_ChangedClasificationDef(object sender, Lorvomex.Common.StructTree.Struct.FClasifications.ChangedClasificationDefEventArgs e)
		{

			if (_changedClasificationDefSqlActions.TryGetValue(e.ClasificationDef.Id.GuidId, out string dbActionSql))
			{
				// Uses a context created with isDbAdmin set and disposes it right after the single
				// command. Any SQL error propagates to whoever raised the classification event.
				using (var ctx = new UserDbContext(isDbAdmin:true))
				{
					ctx.Database.ExecuteSqlCommand(dbActionSql);
				}
			}
		}
		/// <summary>
		/// Adds each settings control type under a leaf caption and a parent group node. The KSeF
		/// controls share the 'Ustawienia KSeF' parent. The sharing settings control sits under
		/// 'Ustawienia udostępniania', and the KSeF sending control and the sharing control both
		/// use the 'Ustawienia wysyłki' leaf. The registry is cleared on log-off, so this runs on
		/// every log-on.
		/// </summary>
		private void RegisterEmbeddedControls()
		{
			_hmfViewRegistry.Value.AddSettingsView(typeof(PrilaDex.Handel.KSeFSettings.Views.KsefSettingsControl), new HmfInterop.TreeNode("Ustawienia wysyłki"), new HmfInterop.TreeNode("Ustawienia KSeF"));
			_hmfViewRegistry.Value.AddSettingsView(typeof(PrilaDex.Handel.KSeFSettings.Views.KsefCustomFieldsListView), new HmfInterop.TreeNode("Mapowanie pól własnych sprzedaży"), new HmfInterop.TreeNode("Ustawienia KSeF"));
			_hmfViewRegistry.Value.AddSettingsView(typeof(PrilaDex.Handel.ViewLayer.Views.FileHubSettingsControl), new HmfInterop.TreeNode("Ustawienia wysyłki"), new HmfInterop.TreeNode("Ustawienia udostępniania"));


			// The additional KSeF setting controls each get their own leaf caption under the same
			// 'Ustawienia KSeF' parent. A further control needs only one more AddSettingsView call
			// of this shape.
			_hmfViewRegistry.Value.AddSettingsView(typeof(KsefAdditionalSettingsFA3StartDateControl), new HmfInterop.TreeNode("Data rozpoczęcia"), new HmfInterop.TreeNode("Ustawienia KSeF"));
			_hmfViewRegistry.Value.AddSettingsView(typeof(KsefAdditionalSettingsPercentDiscountControl), new HmfInterop.TreeNode("Rabat procentowy"), new HmfInterop.TreeNode("Ustawienia KSeF"));
			_hmfViewRegistry.Value.AddSettingsView(typeof(KsefAdditionalSettingsDocumentDescriptionControl), new HmfInterop.TreeNode("Opis dokumentu"), new HmfInterop.TreeNode("Ustawienia KSeF"));
			_hmfViewRegistry.Value.AddSettingsView(typeof(KsefAdditionalSettingsTaxpayerStatusControl), new HmfInterop.TreeNode("Status podatnika"), new HmfInterop.TreeNode("Ustawienia KSeF"));
			_hmfViewRegistry.Value.AddSettingsView(typeof(KsefAdditionalSettingsBankAccountControl), new HmfInterop.TreeNode("Rachunek bankowy"), new HmfInterop.TreeNode("Ustawienia KSeF"));
			_hmfViewRegistry.Value.AddSettingsView(typeof(KsefAdditionalSettingsRelatedDocumentsControl), new HmfInterop.TreeNode("Dokumenty powiązane"), new HmfInterop.TreeNode("Ustawienia KSeF"));
			_hmfViewRegistry.Value.AddSettingsView(typeof(KsefAdditionalSettingAdditionalFieldsOfItemsControl), new HmfInterop.TreeNode("Pola dodatkowe pozycji"), new HmfInterop.TreeNode("Ustawienia KSeF"));
			_hmfViewRegistry.Value.AddSettingsView(typeof(KsefAdditionalSettingsUniquePositionIdentifierControl), new HmfInterop.TreeNode("Unikalny identyfikator pozycji"), new HmfInterop.TreeNode("Ustawienia KSeF"));
			_hmfViewRegistry.Value.AddSettingsView(typeof(KsefAdditionalSettingSellerBuyerGlnEoriControl), new HmfInterop.TreeNode("GLN i EORI"), new HmfInterop.TreeNode("Ustawienia KSeF"));
			_hmfViewRegistry.Value.AddSettingsView(typeof(KsefAdditionalSettingsDeliveryAddressControl), new HmfInterop.TreeNode("Adres dostawy"), new HmfInterop.TreeNode("Ustawienia KSeF"));
			_hmfViewRegistry.Value.AddSettingsView(typeof(KsefAdditionalSettingsDeliveryNamesControl), new HmfInterop.TreeNode("Nazwy dostaw"), new HmfInterop.TreeNode("Ustawienia KSeF"));
			_hmfViewRegistry.Value.AddSettingsView(typeof(KsefAdditionalSettingsReceiverControl), new HmfInterop.TreeNode("Odbiorca"), new HmfInterop.TreeNode("Ustawienia KSeF"));
			_hmfViewRegistry.Value.AddSettingsView(typeof(KsefAdditionalSettingsClientNumberControl), new HmfInterop.TreeNode("Numer klienta"), new HmfInterop.TreeNode("Ustawienia KSeF"));
			_hmfViewRegistry.Value.AddSettingsView(typeof(KsefAdditionalSettingsContractorDepartmentNameForThirdPartyControl), new HmfInterop.TreeNode("Nazwa oddziału"), new HmfInterop.TreeNode("Ustawienia KSeF"));
			_hmfViewRegistry.Value.AddSettingsView(typeof(KsefAdditionalSettingsDocumentFooterControl), new HmfInterop.TreeNode("Stopka - sprzedaż"), new HmfInterop.TreeNode("Ustawienia KSeF"));
			_hmfViewRegistry.Value.AddSettingsView(typeof(KsefAdditionalSettingsDocumentOwnInvoicingFooterControl), new HmfInterop.TreeNode("Stopka - samofakturowanie"), new HmfInterop.TreeNode("Ustawienia KSeF"));
			_hmfViewRegistry.Value.AddSettingsView(typeof(KsefAdditionalSettingsAdditionalInformationControl), new HmfInterop.TreeNode("Informacje dodatkowe"), new HmfInterop.TreeNode("Ustawienia KSeF"));
			_hmfViewRegistry.Value.AddSettingsView(typeof(KsefAdditionalSettingsDocumentSupplierTypeControl), new HmfInterop.TreeNode("Widoczność faktur na liście"), new HmfInterop.TreeNode("Ustawienia KSeF"));
		}

		/// <summary>
		/// Wysyłanie statystyk użyciowych programu
		/// </summary>
		private void CollectAndSendTelemetry()
		{
			//Wykonuję zupełnie w backgroundzie żeby nie muśnąć UI'a.
			Task.Run(async () =>
			{
				// The try covers both the setting read and the telemetry call. A failure in either
				// is written to the Prism logger as an Exception entry with Medium priority rather
				// than escaping the fire-and-forget task.
				try
				{
					// A missing setting comes back as null, which the null-coalescing turns into
					// false. Telemetry therefore runs only when SaveTelemetryData is explicitly
					// true.
					if (appSettingsProvider.Value.Get<bool?>("SaveTelemetryData") ?? false)
					{
						// Awaited so that an exception from the telemetry service lands in the
						// catch below.
						await Task.Run(() => telemetryService.Value.CollectAndSendTelemetry());
						
					}
				}
				catch (Exception e)
				{
					// The log text carries the full exception after a new line, so the stack trace
					// is kept.
					loggerFacade.Value.Log($"Błąd wykonania telemetrii.{Environment.NewLine}{e}", Microsoft.Practices.Prism.Logging.Category.Exception, Priority.Medium);
				}
			});
		}

		/// <summary>
		/// Besides filling the container, this subscribes to log-on and log-off. It must therefore
		/// run before the first user logs on, or the settings views, telemetry and classification
		/// hook are never set up. In Prism, plain Register creates a new instance per resolve and
		/// RegisterSingleton shares one. The helpers taking an ExplicitLifetimeManager tie their
		/// instances to the cache reset object.
		/// </summary>
		public void RegisterTypes(IContainerRegistry containerRegistry)
		{
			// Resolved once and passed into every ExplicitLifetimeManager below, so all those
			// registrations depend on this single object. Each registration still gets its own
			// manager instance.
			var userLogOffCacheReset = _containerExtension.Resolve<UserLogOffCacheReset>();
			// Reading loginService.Value here resolves the login service during registration, so
			// it must already be in the container.
			loginService.Value.UserLoggedOn += LoginService_UserLoggedOn;
			loginService.Value.UserLoggedOff += LoginService_UserLoggedOff;

			// User settings
			containerRegistry.Register<IApplicationRootUserSettings, PrilaDex.Handel.ApplicationLayer.UserSettings.HmUserSettings>();
			containerRegistry.Register<PrilaDex.Handel.Interfaces.Services.IUserSettingsViewer, PrilaDex.Handel.ViewLayer.Services.UserSettingsViewer>();
			containerRegistry.Register<ILicenceFunctionalitiesHelper, PrilaDex.Handel.ApplicationLayer.Services.LicenceFunctionalitiesHelper>();

			// One permissions cache for the whole process; this module's own Lazy
			// permissionsManager ends up resolving this registration.
			containerRegistry.RegisterSingleton<IPermissionsCacheManager, PrilaDex.Handel.ApplicationLayer.Services.PermissionsCacheManager>();
			// Single registrar whose RegisterStyles is queued on the dispatcher in PostInitialize.
			containerRegistry.RegisterSingleton<IUIComponentRegistrar, PrilaDex.Handel.ViewLayer.Services.UIComponentRegistrar>();

			// Telemetria
			containerRegistry.RegisterTypeWithOurPolicy<IHMFTelemetryService, PrilaDex.Handel.ApplicationLayer.Services.HMFTelemetryService>(new ExplicitLifetimeManager(userLogOffCacheReset));
			containerRegistry.Register<ITelemetryTasksRepository, PrilaDex.Handel.Dal.Repositories.Telemetry.TelemetryTasksRepository>();
			containerRegistry.Register<ITelemetryDataRepository, PrilaDex.Handel.Dal.Repositories.Telemetry.TelemetryDataRepository>();
			containerRegistry.Register<ITransactionRepository, PrilaDex.Handel.Dal.Repositories.Transactions.TransactionRepository>();

			//BusUpdate
			containerRegistry.Register<App.Interfaces.BasUpdate.IBasUpdateHelper, App.Interfaces.BasUpdate.BasUpdateHelper>();

			//Pools
			containerRegistry.RegisterSingleton(typeof(IObjectPool<>), typeof(StandardViewPool<>));

			// Singleton, so one views refresher serves the whole process.
			containerRegistry.RegisterSingleton<IClassificationsDependentSqlViewsRefresher, ClassificationsDependentSqlViewsRefresher>();
			
			// CardIndexIdentifiersRepository:
			containerRegistry.RegisterTypeWithOurPolicy<ICardIndexIdentifiersRepository, CardIndexIdentifiersRepository>();

			//Jakies wrappery do "statycznych"
			containerRegistry.Register<IProcessWrapper, ProcessWrapper>();
			// Thin wrappers over static file, path and date APIs, created anew on each resolve.
			containerRegistry.Register<IFileWrapper, FileWrapper>();
			containerRegistry.Register<IPathWrapper, PathWrapper>();
			containerRegistry.Register<IDateTimeWrapper, PrilaDex.Common.Tools.StaticDependenciesWrappers.Windows.DateTimeWrapper>();
			

			//Wrapper na bazę transakcyjną
			containerRegistry.RegisterTypeWithOurPolicy<App.Interfaces.Transactions.IDbTransactionFactory, PrilaDex.Handel.Dal.Transactions.AdoDbContextWrapper>();
			// The dispatcher wrapper and bus update dispatcher use the module's default policy
			// helper with no explicit lifetime manager.
			containerRegistry.RegisterTypeWithOurPolicy<IDispatcherWrapper, DispatcherWrapper>();
			containerRegistry.RegisterTypeWithOurPolicy<IBasUpdateDispatcher, BasUpdateReloadDispatcher>();
			// The trade database context and its factory are both registered, so consumers can
			// take either the context itself or a factory.
			containerRegistry.RegisterTypeWithOurPolicy<ITradeDbContextFactory, TradeDbContextFactory>();
			containerRegistry.RegisterTypeWithOurPolicy<ITradeDbContext, TradeDbContext>();
			containerRegistry.RegisterTypeWithOurPolicy<IPricingDbContextFactory, PricingDbContextFactory>();
			containerRegistry.RegisterTypeWithOurPolicy<IProfileRepository, ProfileRepository>();
			// ProductRepository is registered twice, once per interface, and each registration has
			// its own lifetime manager. The product repository and products navigator therefore
			// come from separate registrations.
			containerRegistry.RegisterTypeWithOurPolicy<PrilaDex.Handel.Core.Interfaces.Repositories.Products.IProductRepository, PrilaDex.Handel.Dal.Repositories.ProductRepository>(new ExplicitLifetimeManager(userLogOffCacheReset));
			containerRegistry.RegisterTypeWithOurPolicy<PrilaDex.HandelBusinessLayer.Interfaces.Navigators.IProductsNavigator, PrilaDex.Handel.Dal.Repositories.ProductRepository>(new ExplicitLifetimeManager(userLogOffCacheReset));
			containerRegistry.RegisterTypeWithExplicitLifetimeManager<IVatRegistersRepository, SaleVatRegistersRepository>(new ExplicitLifetimeManager(userLogOffCacheReset));
			containerRegistry.RegisterTypeWithOurPolicy<IMetadataTradeDbContextFactory, MetadataTradeDbContextFactory>();
			containerRegistry.RegisterTypeWithOurPolicy<IMetadataTradeDbContext, MetadataTradeDbContext>();
			// Metadata repositories here reuse short names such as IProductRepository and
			// IInventoryStateRepository from other namespaces. They are distinct interfaces mapped
			// to distinct classes, which is why they are fully qualified.
			containerRegistry.RegisterTypeWithOurPolicy<PrilaDex.Handel.Interfaces.Metadata.Repositories.IProductRepository, PrilaDex.Handel.Dal.Metadata.Repositories.Products.ProductRepository>(new ExplicitLifetimeManager(userLogOffCacheReset));
			containerRegistry.RegisterTypeWithOurPolicy<PrilaDex.Handel.Interfaces.Metadata.Repositories.IRelatedElementsRepository, PrilaDex.Handel.Dal.Metadata.Repositories.BaseDocuments.RelatedElementsRepository>(new ExplicitLifetimeManager(userLogOffCacheReset));
			containerRegistry.RegisterTypeWithOurPolicy<PrilaDex.Handel.Interfaces.Metadata.Repositories.IRelatedAdvanceInvoiceRepository, PrilaDex.Handel.Dal.Metadata.Repositories.BaseDocuments.RelatedAdvanceInvoiceRepository>(new ExplicitLifetimeManager(userLogOffCacheReset));
			containerRegistry.RegisterTypeWithOurPolicy<PrilaDex.Handel.Interfaces.Metadata.Repositories.IRelatedForeignOrderRepository, PrilaDex.Handel.Dal.Metadata.Repositories.BaseDocuments.RelatedForeignOrderRepository>(new ExplicitLifetimeManager(userLogOffCacheReset));
			containerRegistry.RegisterTypeWithOurPolicy<PrilaDex.Handel.Interfaces.Metadata.Repositories.IParametersAdvanceInvoiceRepository, PrilaDex.Handel.Dal.Metadata.Repositories.BaseDocuments.ParametersAdvanceInvoiceRepository>(new ExplicitLifetimeManager(userLogOffCacheReset));
			containerRegistry.RegisterTypeWithOurPolicy<PrilaDex.Handel.Interfaces.Metadata.Repositories.IAdvanceInvoiceSettlementForeignOrderRepository, PrilaDex.Handel.Dal.Metadata.Repositories.BaseDocuments.AdvanceInvoiceSettlementForeignOrderRepository>(new ExplicitLifetimeManager(userLogOffCacheReset));
			containerRegistry.RegisterTypeWithOurPolicy<PrilaDex.Handel.Interfaces.Metadata.Repositories.IAdvanceInvoiceSettlementPositionsRepository, PrilaDex.Handel.Dal.Metadata.Repositories.BaseDocuments.AdvanceInvoiceSettlementPositionsRepository>(new ExplicitLifetimeManager(userLogOffCacheReset));
			containerRegistry.RegisterTypeWithOurPolicy<PrilaDex.Handel.Interfaces.Metadata.Repositories.IInventoryStateRepository, PrilaDex.Handel.Dal.Metadata.Repositories.Inventory.InventoryStateRepository>(new ExplicitLifetimeManager(userLogOffCacheReset));
			containerRegistry.RegisterTypeWithOurPolicy<PrilaDex.Handel.Interfaces.Metadata.Repositories.IReservationRepository, PrilaDex.Handel.Dal.Metadata.Repositories.Reservations.ReservationRepository>(new ExplicitLifetimeManager(userLogOffCacheReset));
			containerRegistry.RegisterTypeWithOurPolicy<PrilaDex.Handel.Interfaces.Metadata.Repositories.IReleaseRepository, PrilaDex.Handel.Dal.Metadata.Repositories.Release.ReleaseRepository>(new ExplicitLifetimeManager(userLogOffCacheReset));
			containerRegistry.RegisterTypeWithOurPolicy<PrilaDex.Handel.Interfaces.Metadata.Repositories.IInventoryStateElementRepository, PrilaDex.Handel.Dal.Metadata.Repositories.Inventory.InventoryStateElementRepository>(new ExplicitLifetimeManager(userLogOffCacheReset));
			// Plain Register, unlike its neighbours, so barcode repository instances are created
			// per resolve and are not tied to the cache reset object.
			containerRegistry.Register<PrilaDex.Handel.Interfaces.Metadata.Repositories.IProductBarCodeRepository, PrilaDex.Handel.Dal.Metadata.Repositories.Products.ProductBarCodeRepository>();

			containerRegistry.RegisterTypeWithOurPolicy<PrilaDex.Handel.Interfaces.Metadata.Repositories.IDocumentPackagesRepository, PrilaDex.Handel.Dal.Metadata.Repositories.BaseDocuments.DocumentPackagesRepository>(new ExplicitLifetimeManager(userLogOffCacheReset));
			containerRegistry.RegisterTypeWithExplicitLifetimeManager<IDynamicProductRepository, DynamicProductRepository>(new ExplicitLifetimeManager(userLogOffCacheReset));
			containerRegistry.RegisterTypeWithExplicitLifetimeManager<IUoMRepository, UnitOfMeasurementRepository>(new ExplicitLifetimeManager(userLogOffCacheReset));
			// Registered as a singleton rather than with the cache reset lifetime, so VAT rates
			// repository state lasts for the whole process.
			containerRegistry.RegisterSingleton<IVatRatesRepository, VatRatesRepository>();
			containerRegistry.RegisterTypeWithExplicitLifetimeManager<IPKWiUCodesRepository, PKWiUCodesRepository>(new ExplicitLifetimeManager(userLogOffCacheReset));
			containerRegistry.RegisterTypeWithExplicitLifetimeManager<ICnCodesRepository, CnCodesRepository>(new ExplicitLifetimeManager(userLogOffCacheReset));
			containerRegistry.RegisterTypeWithExplicitLifetimeManager<IPriceRecalculationOptionsRepository, PrilaDex.Handel.DALCommon.Repositories.PriceRecalculationOptionsRepository>(new ExplicitLifetimeManager(userLogOffCacheReset));
			containerRegistry.RegisterTypeWithExplicitLifetimeManager<IPriceRoundingOptionsRepository, PrilaDex.Handel.DALCommon.Repositories.PriceRoundingOptionsRepository>(new ExplicitLifetimeManager(userLogOffCacheReset));
			containerRegistry.RegisterTypeWithExplicitLifetimeManager<IProductKindsRepository, ProductKindsRepository>(new ExplicitLifetimeManager(userLogOffCacheReset));
			// ProductKindsRepository also serves as the product kinds navigator through a second
			// registration with its own lifetime manager.
			containerRegistry.RegisterTypeWithExplicitLifetimeManager<PrilaDex.HandelBusinessLayer.Interfaces.Navigators.IProductKindsNavigator, ProductKindsRepository>(new ExplicitLifetimeManager(userLogOffCacheReset));
			containerRegistry.RegisterTypeWithExplicitLifetimeManager<IAgriculturePromotionFundRepository, AgriculturePromotionFundRepository>(new ExplicitLifetimeManager(userLogOffCacheReset));
			containerRegistry.RegisterTypeWithExplicitLifetimeManager<ICurrenciesRepository, CurrenciesRepository>(new ExplicitLifetimeManager(userLogOffCacheReset));
			containerRegistry.RegisterTypeWithExplicitLifetimeManager<IProductImagesRepository, ProductImagesRepository>(new ExplicitLifetimeManager(userLogOffCacheReset));
			// The images navigator maps to the same class with plain Register, so it is a new
			// instance per resolve rather than the instance behind IProductImagesRepository.
			containerRegistry.Register<IProductImagesNavigator, ProductImagesRepository>();

			// The Core selling price types repository and its navigator interface both map to the
			// same Dal class, each with its own lifetime manager.
			containerRegistry.RegisterTypeWithExplicitLifetimeManager<PrilaDex.Handel.Core.Interfaces.Repositories.Products.ISellingPriceTypesRepository, PrilaDex.Handel.Dal.Repositories.SellingPriceTypesRepository>(new ExplicitLifetimeManager(userLogOffCacheReset));
			containerRegistry.RegisterTypeWithExplicitLifetimeManager<PrilaDex.HandelBusinessLayer.Interfaces.Navigators.ISellingPriceTypesNavigator, PrilaDex.Handel.Dal.Repositories.SellingPriceTypesRepository>(new ExplicitLifetimeManager(userLogOffCacheReset));
			containerRegistry.RegisterTypeWithExplicitLifetimeManager<ICurrencyRateRepository, CurrencyRateRepository>(new ExplicitLifetimeManager(userLogOffCacheReset));
			containerRegistry.RegisterTypeWithExplicitLifetimeManager<IProductFabric, PrilaDex.HandelBusinessLayer.Fabrics.ProductFabric>(new ExplicitLifetimeManager(userLogOffCacheReset));
			containerRegistry.RegisterTypeWithExplicitLifetimeManager<IProductPermissionsManager, ProductPermissionsManager>(new ExplicitLifetimeManager(userLogOffCacheReset));
			containerRegistry.RegisterTypeWithExplicitLifetimeManager<PrilaDex.Handel.Interfaces.Repositories.IHmfSettingsRepository, PrilaDex.Handel.Dal.Repositories.HmfSettingsRepository>(new ExplicitLifetimeManager(userLogOffCacheReset));
			containerRegistry.RegisterTypeWithExplicitLifetimeManager<IPriceRepository, PriceRepository>(new ExplicitLifetimeManager(userLogOffCacheReset));
			containerRegistry.RegisterTypeWithExplicitLifetimeManager<IPriceHistoryRepository, PriceHistoryRepository>(new ExplicitLifetimeManager(userLogOffCacheReset));

			//Provider dla uprawnień dla wszystkiech pozycyzji na wszystkich rodzajach dokumentów
			containerRegistry.Register<PrilaDex.Handel.Interfaces.Providers.IDocumentPositionPermissionsProvider, PrilaDex.Handel.ApplicationLayer.Providers.DocumentPositionPermissionsProvider>();

			//Providery cachujące
			containerRegistry.Register<PrilaDex.Handel.Interfaces.Repositories.IFieldLookupRepository, PrilaDex.Handel.Dal.Repositories.FieldLookupRepository>();
			containerRegistry.Register<PrilaDex.Handel.Interfaces.Repositories.ICatalogLookupRepository, PrilaDex.Handel.Dal.Repositories.CatalogLookupRepository>();
			// Document types follow the cache reset lifetime, while document type descriptions use
			// only the default policy.
			containerRegistry.RegisterTypeWithOurPolicy<IDocumentTypeRepository, DocumentTypeRepository>(new ExplicitLifetimeManager(userLogOffCacheReset));
			containerRegistry.RegisterTypeWithOurPolicy<IDocumentsTypesDescriptionsRepository, DocumentsTypesDescriptionsRepository>();
			containerRegistry.RegisterTypeWithOurPolicy<PrilaDex.Handel.Core.Interfaces.Repositories.Orders.IContractorPostOfficeAddressesRepository, PrilaDex.Handel.Dal.Repositories.ContractorPostOfficeAddressesRepository>();
			containerRegistry.RegisterTypeWithOurPolicy<IOrderRepository, OrderRepository>();
			containerRegistry.RegisterTypeWithOurPolicy<PrilaDex.Handel.Interfaces.Repositories.Orders.IForeignOrderRepository, ForeignOrderRepository>();
			containerRegistry.RegisterTypeWithOurPolicy<IOrderService, OrderService>();
			containerRegistry.RegisterTypeWithOurPolicy<PrilaDex.Handel.Interfaces.Repositories.Orders.IOwnOrderRepository, OwnOrderRepository>();
			// Open generic registration: any IPositionRecalculationChooser<T> closes to
			// PositionRecalculationChooser<T>, created per resolve.
			containerRegistry.Register(typeof(IPositionRecalculationChooser<>), typeof(PositionRecalculationChooser<>));
			containerRegistry.RegisterTypeWithOurPolicy<ISaleDocumentRepository, SaleDocumentRepository>();
			containerRegistry.RegisterTypeWithOurPolicy<ISalePositionRepository, SalePositionRepository>();
			containerRegistry.RegisterTypeWithOurPolicy<IWaybillsRepository, WaybillsRepository>();
			containerRegistry.RegisterTypeWithOurPolicy<PrilaDex.Handel.Core.Interfaces.Repositories.Inventories.IInventoryStateRepository, PrilaDex.Handel.Dal.Repositories.InventoryStateRepository>(new ExplicitLifetimeManager(userLogOffCacheReset));
			containerRegistry.RegisterTypeWithOurPolicy<Interfaces.Repositories.Inventories.IInventoryRepository, PrilaDex.Handel.Dal.Repositories.InventoryRepository>(new ExplicitLifetimeManager(userLogOffCacheReset));
			containerRegistry.RegisterTypeWithOurPolicy<Interfaces.Repositories.Inventories.IReservationsRepository, PrilaDex.Handel.Dal.Repositories.ReservationsRepository>(new ExplicitLifetimeManager(userLogOffCacheReset));
			containerRegistry.RegisterTypeWithOurPolicy<IInventorySettlementsRepository, InventorySettlementsRepository>(new ExplicitLifetimeManager(userLogOffCacheReset));
			containerRegistry.RegisterTypeWithOurPolicy<IDepartmentRepository, DepartmentRepository>(new ExplicitLifetimeManager(userLogOffCacheReset));
			containerRegistry.RegisterTypeWithOurPolicy<IInventoryDocumentsRepository, InventoryDocumentsRepository>();
			containerRegistry.RegisterTypeWithOurPolicy<IDynamicContractorsRepository, DynamicContractorsRepository>();

			// This contractors navigator interface is distinct from the business-layer one mapped
			// to ContractorRepository further down.
			containerRegistry.Register<IContractorsNavigator, ContractorsNavigator>();
			
			#region Kontrahenci
			// Provinces follow the cache reset lifetime; cities and the user name lookups below
			// are plain per-resolve registrations.
			containerRegistry.RegisterTypeWithExplicitLifetimeManager<IProvinceRepository, PrilaDex.Handel.Dal.Repositories.ProvinceRepository>(new ExplicitLifetimeManager(userLogOffCacheReset));
			containerRegistry.Register<ICityRepository, PrilaDex.Handel.Dal.Repositories.CityRepository>();
			containerRegistry.Register<IUserLoginWithNamesRepository, UserLoginWithNamesRepository>();
			containerRegistry.Register<IUserTeleContactWithNamesRepository, UserTeleContactWithNamesRepository>();
			
			containerRegistry.RegisterTypeWithOurPolicy<IContractorRepository, PrilaDex.Handel.Dal.Repositories.ContractorRepository>();
			// The business-layer contractors navigator is served directly by the contractor
			// repository class.
			containerRegistry.Register<PrilaDex.HandelBusinessLayer.Interfaces.Navigators.IContractorsNavigator, PrilaDex.Handel.Dal.Repositories.ContractorRepository>();
			// One contractor cache for the process, independent of the cache reset object.
			containerRegistry.RegisterSingleton<IContractorCacheService, PrilaDex.Handel.Dal.Services.ContractorCacheService>();
			// ContractorRepository is also exposed as the catalog-aware repository for the
			// contractors card index. Catalog rows come from ContractorCatalogsRepository through
			// a separate registration.
			containerRegistry.RegisterTypeWithOurPolicy<Common.Interfaces.IRepositoryWithCatalogs<ContractorsCardIndexDTO>, ContractorRepository>(new ExplicitLifetimeManager(userLogOffCacheReset));
			containerRegistry.RegisterTypeWithExplicitLifetimeManager<Common.Interfaces.ICardIndexCatalogRepository<ContractorsCardIndexDTO>, ContractorCatalogsRepository>(new ExplicitLifetimeManager(userLogOffCacheReset));
			containerRegistry.Register<IContractorBankAccountRepository, ContractorBankAccountRepository>();
			// Price negotiation availability follows the cache reset lifetime, while the pricing
			// repositories after it are per-resolve.
			containerRegistry.RegisterTypeWithExplicitLifetimeManager<IPriceNegotiationAvailabilityProvider, PrilaDex.Handel.BusinessLayer.Services.PriceNegotiationAvailabilityProvider>(new ExplicitLifetimeManager(userLogOffCacheReset));
			containerRegistry.Register<IBankAccountsRepository, BankAccountsRepository>();
			containerRegistry.Register<IPriceListRepository, PriceListRepository>();
			containerRegistry.Register<IProductPricingRepository, ProductPricingInfoRepository>();
			// This ISellingPriceTypesRepository comes from the Pricing namespace and maps to a
			// different SellingPriceTypesRepository class than the Core one registered earlier.
			// The two are separate interfaces despite the shared short name.
			containerRegistry.RegisterTypeWithExplicitLifetimeManager<PrilaDex.Handel.Interfaces.Repositories.Pricing.ISellingPriceTypesRepository, PrilaDex.Handel.Dal.Repositories.Pricing.SellingPriceTypesRepository>(new ExplicitLifetimeManager(userLogOffCacheReset));

			// Sale, inventory and order kinds and accounting schemes all share the cache reset
			// lifetime.
			containerRegistry.RegisterTypeWithExplicitLifetimeManager<IKindSaleRepository, KindSaleRepository>(new ExplicitLifetimeManager(userLogOffCacheReset));
			containerRegistry.RegisterTypeWithExplicitLifetimeManager<IKindInventoryRepository, KindInventoryRepository>(new ExplicitLifetimeManager(userLogOffCacheReset));
			containerRegistry.RegisterTypeWithExplicitLifetimeManager<IKindOrderRepository, KindOrderRepository>(new ExplicitLifetimeManager(userLogOffCacheReset));
			containerRegistry.RegisterTypeWithExplicitLifetimeManager<IAccountingSchemeRepository, AccountingSchemeRepository>(new ExplicitLifetimeManager(userLogOffCacheReset));

			// KSeF other-party and JST seller repositories are tied to the cache reset object,
			// whereas the matching services registered in the KSeF group are singletons.
			containerRegistry.RegisterTypeWithExplicitLifetimeManager<IKsefOtherPartyRepository, KsefOtherPartyRepository>(new ExplicitLifetimeManager(userLogOffCacheReset));
			containerRegistry.RegisterTypeWithExplicitLifetimeManager<IContractorJstSellerRepository, ContractorJstSellerRepository>(new ExplicitLifetimeManager(userLogOffCacheReset));

			//Rodzaje (pojedyncza tabela) jest to prosty dodatki rozszerzajacy kontrahenta wyświetlany w jaym polu edycyjnym
			containerRegistry.RegisterTypeWithExplicitLifetimeManager<ICardIndexKindRepository<ContractorKind>, ContractorTypeRepository>(new ExplicitLifetimeManager(userLogOffCacheReset));
			// wsparcie dla zewntrznego query generatora
			containerRegistry.RegisterTypeWithOurPolicy<IDynamicQueryGenerator, DynamicQueryGenerator>();
			// wsparcie dla dynamicznych typw w Entity Frameworku
			containerRegistry.Register<IDynamicTypeBuilder, DynamicTypeBuilder>();

			#endregion

			#region załączniki dokumentów
			// The attachment repository uses the default policy. The service and file service are
			// per-resolve, and the toolbar plugins are added by the helper call below.
			containerRegistry.RegisterTypeWithOurPolicy<IDocumentAttachmentsRepository, DocumentAttachmentsRepository>();
			containerRegistry.Register<PrilaDex.Handel.Core.Interfaces.Services.Documents.IDocumentAttachmentsService, PrilaDex.Handel.ApplicationLayer.Services.DocumentAttachmentsService>();
			containerRegistry.Register<PrilaDex.Handel.ApplicationLayer.Interfaces.IDocumentAttachmentFileService, PrilaDex.Handel.ApplicationLayer.Services.DocumentAttachmentFileService>();
			// Adds the four named toolbar command plugins for attachment lists.
			RegisterDocumentAttachmentsCommandPlugins(containerRegistry);
			#endregion

			#region Rentowność
			// Concrete type registered without an interface, so consumers request
			// ProfitabilityDataOperationsService directly.
			containerRegistry.Register<ProfitabilityDataOperationsService>();
			#endregion

			#region KSeF
			// Everything in the KSeF group is a process-wide singleton, so none of these instances
			// follow the cache reset object.
			containerRegistry.RegisterSingleton<PrilaDex.Handel.Interfaces.Repositories.Sales.IKsefSaleDocumentRepository, PrilaDex.Handel.Dal.Repositories.SaleDocumentKsefElementsRepository>();
			containerRegistry.RegisterSingleton<Lorvomex.PL.Common.eArchive.API.Interfaces.IInvoiceDataService, SaleDocumentToEArchiveInvoiceService>();
			containerRegistry.RegisterSingleton<Lorvomex.PL.Common.eArchive.API.Interfaces.IInvoiceStatusService, InvoiceStatusService>();
			containerRegistry.RegisterSingleton<Lorvomex.PL.Common.eArchive.API.Interfaces.IKsefSendingHistoryService, KsefSendingHistoryService>();
			containerRegistry.RegisterSingleton<Lorvomex.PL.Common.eArchive.API.Interfaces.IKsefStatusVerification, HmKsefStatusVerification>();
			containerRegistry.RegisterSingleton<PrilaDex.Handel.Core.Interfaces.Repositories.Contractors.IOrderOfIssuedDocumentsRepository, Dal.Repositories.OrderOfIssuedDocumentsRepository>();
			// The factory is a singleton alongside the three named invoice service versions
			// registered below.
			containerRegistry.RegisterSingleton<IEArchiveInvoiceServiceFactory, EArchiveInvoiceServiceFactory>();
			containerRegistry.RegisterSingleton<PrilaDex.Handel.Interfaces.Repositories.IKsefAdditionalSettingsRepository, Dal.Repositories.KsefAdditionalSettingsRepository>();
			containerRegistry.RegisterSingleton<ILorvomexCloudKSefSettingsService, LorvomexCloudKSefSettingsService>();
			containerRegistry.RegisterSingleton<IKsefAdditionalFieldsOfItemsService, KsefAdditionalFieldsOfItemsService>();
			containerRegistry.RegisterSingleton<PrilaDex.Handel.Interfaces.Services.Contractors.IContractorGlnEoriService, Dal.Services.ContractorGlnEoriService>();
			containerRegistry.RegisterSingleton<PrilaDex.Handel.Interfaces.Services.Contractors.IContractorJstSellerService, Dal.Services.ContractorJstSellerService>();
			// The three e-archive invoice versions share one interface and differ only by
			// registration name. A consumer must therefore ask for a specific name to get one of
			// them.
			containerRegistry.RegisterSingleton<IEArchiveInvoiceService, EArchiveInvoiceV1Service>("EArchiveInvoiceV1Service");
			containerRegistry.RegisterSingleton<IEArchiveInvoiceService, EArchiveInvoiceV2Service>("EArchiveInvoiceV2Service");
			containerRegistry.RegisterSingleton<IEArchiveInvoiceService, EArchiveInvoiceV3Service>("EArchiveInvoiceV3Service");
			containerRegistry.RegisterSingleton<PrilaDex.Handel.Interfaces.Services.IKsefFileService, PrilaDex.Handel.ViewLayer.Services.KsefFileService>();
			containerRegistry.RegisterSingleton<PrilaDex.Handel.Interfaces.Services.IKsefInvoiceExportValidationService, KsefInvoiceExportValidationService>();
			containerRegistry.RegisterSingleton<PrilaDex.Handel.Interfaces.Repositories.IKsefDocumentXmlRepository, Dal.Repositories.KsefDocumentXmlRepository>();
			containerRegistry.RegisterSingleton<PrilaDex.Handel.Interfaces.Services.IKsefInvoiceImportEksportService, KsefInvoiceImportEksportService>();
			containerRegistry.RegisterSingleton<PrilaDex.Handel.Interfaces.Services.IKsefOperationValidationService, PrilaDex.Handel.ApplicationLayer.Services.EArchive.KsefOperationValidationService>();
			// The cloud product and invoice send services are singletons like the rest of the KSeF
			// group.
			containerRegistry.RegisterSingleton<PrilaDex.Handel.Interfaces.Services.SodCloud.ISodCloudProductSendService, SodCloudProductSendService>();
			containerRegistry.RegisterSingleton<PrilaDex.Handel.Interfaces.Services.SodCloud.ISodCloudInvoiceSendService, SodCloudInvoiceSendService>();
			containerRegistry.RegisterSingleton<PrilaDex.Handel.Interfaces.Services.Documents.ILorvomexEDocumentsShowService, LorvomexEDocumentsShowService>();

			containerRegistry.RegisterSingleton<IKSeFDefaultLoadParameters, KSeFDefaultLoadParameters>();
			containerRegistry.RegisterSingleton<PrilaDex.Handel.Interfaces.Services.KSeF.IKsefPrintService, KsefPrintService>();
			containerRegistry.RegisterSingleton<PrilaDex.Handel.Interfaces.Services.KSeF.IRefreshKsefStatusService, RefreshKsefStatusService>();
			containerRegistry.RegisterSingleton<PrilaDex.Handel.Interfaces.Repositories.Sales.IKsefDocumentRepository, PrilaDex.Handel.Dal.Repositories.KsefDocumentRepository>();
			#endregion

			#region Walidacja duplikatow dokumentów

			// Singleton validation service for operations sent to external platforms.
			containerRegistry.RegisterSingleton<IExternalPlatformOperationValidationService, ExternalPlatformOperationValidationService>();

			#endregion

			#region Wykup
			// Vindication repository, services and the three validators are all singletons, with
			// the validators taken from the vindication application layer.
			containerRegistry.RegisterSingleton<PrilaDex.Handel.Interfaces.Repositories.Sales.IVindicationSaleDocumentRepository, VindicationSaleDocumentRepository>();
			containerRegistry.RegisterSingleton<IVindicationDocumentService, VindicationDocumentService>();
			containerRegistry.RegisterSingleton<IVindicationService, Lorvomex.PL.Vindication.ApplicationLayer.Services.VindicationService>();
			containerRegistry.RegisterSingleton<IVindicationValidation, Lorvomex.PL.Vindication.ApplicationLayer.Validation.VindicationValidation>();
			containerRegistry.RegisterSingleton<IVindicationDocumentValidation, Lorvomex.PL.Vindication.ApplicationLayer.Validation.VindicationDocumentValidation>();
			containerRegistry.RegisterSingleton<IVindicationContractorValidation, Lorvomex.PL.Vindication.ApplicationLayer.Validation.VindicationContractorValidation>();
			#endregion
			// The sequential VAT calculator is per-resolve, while the VAT rates view model and
			// additional fields repository follow the cache reset lifetime.
			containerRegistry.Register<IVatRatesSequentialCalculator, VatRatesSequentialCalculator>();
			containerRegistry.RegisterTypeWithExplicitLifetimeManager<IVatRatesViewModel, VatRatesViewModel>(new ExplicitLifetimeManager(userLogOffCacheReset));
			containerRegistry.RegisterTypeWithExplicitLifetimeManager<IAdditionalFieldsRepository, AdditionalFieldsRepository>(new ExplicitLifetimeManager(userLogOffCacheReset));

			// KSeF additional information repositories, one per kind of additional data, all
			// registered as singletons.
			containerRegistry.RegisterSingleton<IKsefAdditionalInfoRepository, KsefAdditionalInfoRepository>();
			containerRegistry.RegisterSingleton<IKsefAdditionalInfoChargeRepository, KsefAdditionalInfoChargeRepository>();
			containerRegistry.RegisterSingleton<IKsefAdditionalInfoDeductionRepository, KsefAdditionalInfoDeductionRepository>();
			containerRegistry.RegisterSingleton<IKsefAdditionalInfoBatchRepository, KsefAdditionalInfoBatchRepository>();
			containerRegistry.RegisterSingleton<IKsefAdditionalInfoBankAccountRepository, KsefAdditionalInfoBankAccountRepository>();
			containerRegistry.RegisterSingleton<IKsefAdditionalInfoContractAndOrderRepository, KsefAdditionalInfoContractAndOrderRepository>();
			containerRegistry.RegisterSingleton<IKsefAdditionalInfoTransportOrdersRepository, KsefAdditionalInfoTransportOrdersRepository>();
			containerRegistry.RegisterSingleton<IKsefAdditionalInfPaymentDueRepository, KsefAdditionalInfPaymentDueRepository>();

			// The RTF notices repository uses the default policy; its service is per-resolve.
			containerRegistry.RegisterTypeWithOurPolicy<IRtfNoticesRepository, RtfNoticesRepository>();
			containerRegistry.Register<Interfaces.Services.Documents.IRtfNoticesService, PrilaDex.Handel.ApplicationLayer.Services.RtfNoticesService>();

			// Report template service, repository and designer facade are per-resolve; the five
			// template toolbar plugins follow.
			containerRegistry.Register<PrilaDex.Handel.Interfaces.Services.Reports.IReportTemplateService, ReportTemplateService>();
			containerRegistry.Register<PrilaDex.Handel.Interfaces.Repositories.Reports.IReportTemplateRepository, ReportTemplateRepository>();
			containerRegistry.Register<IReportDesignerFacade, PrilaDex.Handel.ViewLayer.Services.Reports.ReportDesignerFacade>();
			RegisterReportTemplateCommandsPlugins(containerRegistry);

			// HMFCardIndexFeaturesSwitch answers both the common and the module-specific features
			// switch interfaces, through two registrations with separate lifetime managers.
			containerRegistry.RegisterTypeWithExplicitLifetimeManager<Common.Interfaces.CardIndex.ICardIndexFeaturesSwitch, PrilaDex.Handel.ApplicationLayer.Providers.HMFCardIndexFeaturesSwitch>(new ExplicitLifetimeManager(userLogOffCacheReset));
			containerRegistry.RegisterTypeWithExplicitLifetimeManager<PrilaDex.Handel.Interfaces.Providers.IHMFCardIndexFeaturesSwitch, PrilaDex.Handel.ApplicationLayer.Providers.HMFCardIndexFeaturesSwitch>(new ExplicitLifetimeManager(userLogOffCacheReset));
			containerRegistry.RegisterTypeWithExplicitLifetimeManager<PrilaDex.Handel.Interfaces.Services.Documents.IDocumentRelatedDataInfoService, PrilaDex.Handel.ApplicationLayer.Services.DocumentRelatedDataInfoService>(new ExplicitLifetimeManager(userLogOffCacheReset));
			// Open generic: each IDocumentContractorAndDeliveryDataViewModel<T> resolves to a new
			// DocumentContractorAndDeliveryDataViewModel<T>.
			containerRegistry.Register(typeof(IDocumentContractorAndDeliveryDataViewModel<>), typeof(DocumentContractorAndDeliveryDataViewModel<>));

			containerRegistry.RegisterTypeWithExplicitLifetimeManager<PrilaDex.Handel.ApplicationLayer.Interfaces.IProductSetCountViewNavigator, PrilaDex.Handel.ViewLayer.Services.ProductSetCountViewNavigator>(new ExplicitLifetimeManager(userLogOffCacheReset));

			// Dialog navigators and the settings repository are per-resolve.
			containerRegistry.Register<ISaleDocumentPositionPropertiesDialogNavigator, SaleDocumentPositionPropertiesDialogNavigator>();
			containerRegistry.Register<IIncidentalContractorNavigator, PrilaDex.Handel.ViewLayer.Adapters.IncidentalContractorNavigator>();
			containerRegistry.Register<Common.Interfaces.ISettingsRepository, UserSettingsRepository>();

			// Singleton fallback opener used by OpenNewRelatedDocument for document types without
			// a dedicated navigator call.
			containerRegistry.RegisterSingleton<PrilaDex.Handel.Interfaces.Services.Documents.ICustomRelatedDocumentsOpener, PrilaDex.Handel.ApplicationLayer.Services.CustomRelatedDocumentsOpener>();
			containerRegistry.Register<PrilaDex.Handel.Interfaces.Repositories.IDocumentTypePermissionRepository, Dal.Repositories.DocumentTypePermissionRepository>();
			containerRegistry.Register<PrilaDex.Handel.Interfaces.Repositories.IContractorGroupPermissionRepository, Dal.Repositories.ContractorGroupPermissionRepository>();

			// One progress service shared across the process.
			containerRegistry.RegisterSingleton<IOperationProgressService, OperationProgressService>();
			
			#region imporst ustawien ksef

			// KSeF settings, custom fields UI and settings reader services are singletons.
			containerRegistry.RegisterSingleton<IKsefSettingsService, KsefSettingsService>();
			containerRegistry.RegisterSingleton<IKsefCustomFieldsUIService, KsefCustomFieldsUIService>();
			containerRegistry.RegisterSingleton<IKsefSettingsReaderService, KsefSettingsReaderService>();

			#endregion

			#region Odddziały KSeF

			// KSeF department repositories are per-resolve.
			containerRegistry.Register<IKSefDepartmentsRepository, PrilaDex.Handel.Dal.Repositories.KSefDepartmentsRepository>();
			containerRegistry.Register<IKSefDepartmentsPartyRepository, PrilaDex.Handel.Dal.Repositories.KSefDepartmentsPartyRepository>();
			#endregion

			#region File Hub

			// File hub settings and send services are per-resolve; the send service is the variant
			// with a user interface.
			containerRegistry.Register<IFileHubSettingsService, FileHubSettingsService>();
			containerRegistry.Register<IFileHubGetSettingsService, FileHubGetSettingsService>();
			containerRegistry.Register<PrilaDex.Handel.Interfaces.Services.KSeF.IFileHubSendAttachmentsServiceWithGui, PrilaDex.Handel.ApplicationLayer.Services.EArchive.FileHubSendAttachmentsServiceWithGui>();
			#endregion


			// Purchase documents use the default policy, like the sale and order repositories
			// above.
			containerRegistry.RegisterTypeWithOurPolicy<IPurchaseDocumentRepository, PurchaseDocumentRepository>();
			
			// The card index positions navigator uses the default policy. The RDF dispatcher and
			// contractor status checker below are per-resolve.
			containerRegistry.RegisterTypeWithOurPolicy<PrilaDex.Handel.ApplicationLayer.Interfaces.ICardIndexPositionsNavigator, ApplicationLayer.Services.CardIndexPositionsNavigator>();
			containerRegistry.Register<PrilaDex.Handel.Interfaces.Services.Documents.IDocumentInRdfDispatcher, PrilaDex.Handel.ApplicationLayer.Documents.Services.Commons.DocumentInRdfDispatcher>();
			containerRegistry.Register<PrilaDex.Handel.Interfaces.Services.Documents.IContractorStatusCheckerService, PrilaDex.Handel.ApplicationLayer.Documents.Services.Commons.ContractorStatusCheckerService>();

			#region Raport REPX
			// RepX and basic report repositories are per-resolve.
			containerRegistry.Register<PrilaDex.Handel.Interfaces.Repositories.Reports.IRepXReportsRepository, RepXReportsRepository>();
			containerRegistry.Register<PrilaDex.Handel.Interfaces.Repositories.Reports.IAmBasicReportsRepository, AmBasicReportsRepository>();
			#endregion
			containerRegistry.Register<PrilaDex.Handel.Interfaces.Repositories.IDocumentTransformationTemplatesRepository, Dal.Repositories.DocumentTransformationTemplatesRepository>();

			// The accounting decree service is a singleton, while document number validation below
			// follows the cache reset lifetime.
			containerRegistry.RegisterSingleton<PrilaDex.Handel.Interfaces.Services.AccountingDecree.IAccountingDecreeService, AccountingDecreeService>();

			containerRegistry.RegisterTypeWithExplicitLifetimeManager<ApplicationLayer.Interfaces.IDocumentNumberValidateService, DocumentNumberValidateService>(new ExplicitLifetimeManager(userLogOffCacheReset));

			// Attachments list viewer and copy-document service with user interface are
			// singletons.
			containerRegistry.RegisterSingleton<IAttachmentsListViewer, AttachmentsListViewer>();
			containerRegistry.RegisterSingleton<ICopyDocDataServiceWithGui, PrilaDex.Handel.ApplicationLayer.Documents.Services.Commons.CopyDocDataServiceWithGui>();

			#region Historia zmian

			// The KSeF departments card index gets a queryable source and a singleton generic
			// navigator.
			containerRegistry.RegisterTypeWithOurPolicy<ICardIndexQueryableSource<HmKSeFDepartmentsCardIndexDTO>, PrilaDex.Handel.Dal.QueryableSources.KSeFDepartmentsCardIndexQueryableSource>();
			containerRegistry.RegisterTypeWithOurPolicySingleton<ICardIndexNavigator<KSeFDepartmentsCardIndexView>, CardIndexNavigator<KSeFDepartmentsCardIndexView>>();
			// The same navigator class is also registered as the non-generic ICardIndexNavigator
			// under the name 'Oddziały KSeF', with a container-controlled lifetime. That name
			// therefore yields one shared instance, separate from the generic singleton
			// registration above.
			containerRegistry.RegisterTypeWithOurPolicy<ICardIndexNavigator, CardIndexNavigator<KSeFDepartmentsCardIndexView>>("Oddziały KSeF", new Unity.Lifetime.ContainerControlledLifetimeManager());
			// The change history card index is fed by ChangeHistoryCardIndexQueryableSource, and
			// its navigator is a singleton.
			containerRegistry.RegisterTypeWithOurPolicy<ICardIndexQueryableSource<DTO.History.ChangeHistoryCardIndexDTO>, PrilaDex.Handel.Dal.QueryableSources.ChangeHistoryCardIndexQueryableSource>();
			containerRegistry.RegisterTypeWithOurPolicySingleton<ICardIndexNavigator<ChangeHistoryCardIndexView>, CardIndexNavigator<ChangeHistoryCardIndexView>>();
			// These two registrations back the module's Lazy _objectViewService and
			// _entityHistoryViewer used by the history commands.
			containerRegistry.RegisterSingleton<IBusinessEntityViewer, BusinessEntityViewer>();
			containerRegistry.RegisterTypeWithOurPolicy<IEntityHistoryService, EntityHistoryService>();
			containerRegistry.RegisterTypeWithOurPolicy<PrilaDex.Handel.Interfaces.Repositories.IChangeHistoryRepository, PrilaDex.Handel.Dal.Repositories.ChangeHistoryRepository>();
			containerRegistry.RegisterTypeWithOurPolicy<IEntityHistoryDetailsViewer, EntityHistoryDetailsViewer>();
			// The document history interpreter is registered under a name, so it is resolved by
			// that name rather than as the default IEntityHistoryInterpreter.
			containerRegistry.RegisterTypeWithOurPolicy<IEntityHistoryInterpreter, PrilaDex.Handel.ApplicationLayer.Services.History.DocumentHistoryInterpreter>("DocumentHistoryInterpreter");
			#endregion



			// Contact person options come from a constants class in the module interfaces.
			containerRegistry.Register<IContactPersonsOptions, PrilaDex.Handel.Interfaces.Consts.HMContactPersonsOptions>();

			#region Chmura

			// Container-controlled lifetime gives one shared XML mapping service and one root name
			// provider per container.
			containerRegistry.RegisterTypeWithOurPolicy<ICloudDocumentXmlMappingService, TradeCloudDocumentXmlMappingService>(new Unity.Lifetime.ContainerControlledLifetimeManager());
			containerRegistry.RegisterTypeWithOurPolicy<ICloudDocumentRootNameProvider, HMCloudDocumentRootNameProvider>(new Unity.Lifetime.ContainerControlledLifetimeManager());

			#endregion
		}

		/// <summary>
		/// Runs after RegisterTypes in Prism's module sequence. It binds the related-document,
		/// migrated-document and chat routed commands and hooks the session-opened event. It also
		/// registers the contractor sidebars, configures the static AutoMapper, builds the
		/// change-history user interface, replaces the DevExpress localizers and adds the checks
		/// archive navigation item.
		/// </summary>
		public void OnInitialized(IContainerProvider containerProvider)
		{
			RegisterRelatedDocumentsCommandPlugins(containerProvider);
			RegisterOnlineHelpCommands();

			// FCommonServer is static; each opened session attaches FApplicationEnteredInstance to
			// the application's EnteredInstance event.
			FCommonServer.SessionOpened += FCommonServerSessionOpened;
			InitialiceContractorsSidebars(containerProvider);
			
			InitializeAutoMapper();
			InitializeHistoryCardIndex(containerProvider);
			InitializeCustomLocalizations();
			AddNavigationCommands(containerProvider);
		}

		/// <summary>
		/// Resolves the enum provider and memory repository directly from the container. Each is
		/// used through null-conditional calls, so a null resolution silently skips its
		/// registrations. It then adds the online support navigation item and Help menu entry, and
		/// queues style registration on the dispatcher.
		/// </summary>
		public void PostInitialize()
		{
			var enumValueProvider = _containerExtension.Resolve<IEnumValueProvider>();

			// DocumentTypeEnum is registered twice, once under the explicit key 'DocumentType' and
			// once by type alone, so lookups by either succeed.
			enumValueProvider?.Register("DocumentType", typeof(PrilaDex.HandelBusinessLayer.Enums.DocumentTypeEnum));
			enumValueProvider?.Register(typeof(PrilaDex.HandelBusinessLayer.Enums.DocumentTypeEnum));
			enumValueProvider?.Register(typeof(PrilaDex.HandelBusinessLayer.Enums.PriceKind));
			enumValueProvider?.Register(typeof(PrilaDex.Handel.Interfaces.Repositories.WorkParameters.AdvanceInvoiceProcess));
			enumValueProvider?.Register(typeof(PrilaDex.Handel.Interfaces.Enums.KsefBankAccountSourceType));

			enumValueProvider?.Register(typeof(Lorvomex.PL.Common.eArchive.DTO.KSeFInvoiceState));
			enumValueProvider?.Register(typeof(PrilaDex.Handel.Interfaces.Enums.DocumentStatuses));
			enumValueProvider?.Register(typeof(PrilaDex.Handel.Interfaces.Enums.ManualSettlementStatus));
			enumValueProvider?.Register(typeof(ProductType));
			enumValueProvider?.Register(typeof(PrilaDex.Handel.BusinessLayer.Enums.ReservationType));
			enumValueProvider?.Register(typeof(PartyIdentifierType));
			enumValueProvider?.Register(typeof(KsefOtherPartyRole));

			var memoryRepository = _containerExtension.Resolve<IMemoryElementsRepository>();
			// Builds in-memory dictionaries for the two party enums, keyed by their type names,
			// which are also registered with the enum provider above.
			memoryRepository?.CreateOrUpdateEnumDictionary<PartyIdentifierType>("PartyIdentifierType");
			memoryRepository?.CreateOrUpdateEnumDictionary<KsefOtherPartyRole>("KsefOtherPartyRole");

			// Both predicates always return true, so neither condition ever hides or disables this
			// item; 10005 is its ordering value.
			shellNavigator.Value.AddNavigationItem("WsparcieOnline", "Wsparcie online", OnOnlineChat, () => true, () => true, 10005);
			// The menu item fires ShowOnlineHelpDialog, which OnInitialized bound to
			// ShowOnlineHelpDialogExecuted. Both the menu item and the navigation item therefore
			// end in OnOnlineChat.
			var onlineChatMenuItem = new System.Windows.Controls.MenuItem()
			{
				Header = "Wsparcie online - chat",
				Tag = 4m,
				Command = ChatUICommands.ShowOnlineHelpDialog,
			};
			shellNavigator.Value.AddMenuItem("MenuHelp", onlineChatMenuItem);

			//rejestracja stylw. Report desinger i editory nie maj wtedy jeszcze zainicjalizowanych komponentw.
			System.Windows.Application.Current.Dispatcher.BeginInvoke(new Action(() =>
			{
				// BeginInvoke returns at once, so this runs later on the user interface thread
				// after higher-priority dispatcher work, not before PostInitialize returns.
				uiComponentRegistrar.Value.RegisterStyles();
			}), DispatcherPriority.Background);
		}


		/// <summary>
		/// Each SessionOpened adds FApplicationEnteredInstance to the static EnteredInstance event.
		/// </summary>
		private void FCommonServerSessionOpened(object sender, SessionArgs e)
		{
			Lorvomex.Common.Application.FApplication.EnteredInstance += FApplicationEnteredInstance;
		}

		/// <summary>
		/// Points TradeDbContext's static views cache file at DBViewsCacheHM.xml in the shared
		/// program data folder, but only when the current Windows user can both read and write
		/// there. Otherwise the path is left as it was. The result is returned as created whether
		/// or not the path was set, so callers see no failure either way.
		/// </summary>
		private IResult FApplicationEnteredInstance(object sender, EventArgs e)
		{
			var result = new Lorvomex.Common.Defs.CResult(nameof(HandelCoreModule) + "." + nameof(FApplicationEnteredInstance));
			// The shared program data folder path; it is created by the permission check if it
			// does not exist yet.
			var programDataDirectoryPath = FEnvironment.Paths.AllUsersAppDataPathWithCommons;

			if (CheckWritePermissionForDirectory(programDataDirectoryPath))
			{
				TradeDbContext.ViewsCacheFilePath = IO.Path.Combine(programDataDirectoryPath, "DBViewsCacheHM.xml");
			}

			return result;
		}

		/// <summary>
		/// Replaces static DevExpress localizers, so the custom texts apply from here on to every
		/// report designer, grid control and editor in the process.
		/// </summary>
		private void InitializeCustomLocalizations()
		{
			var reportDeignerLocalizer = new CustomReportDesignerLocalizer();
			var gridControlLocalizer = new CustomGridControlLocalizer();
			XtraLocalizer<ReportDesignerStringId>.Active = reportDeignerLocalizer;
			XtraLocalizer<GridControlStringId>.Active = gridControlLocalizer;
			EditorLocalizer.Active = new CustomEditorLocalizer();
		}

		/// <summary>
		/// Adds kinds and catalogs sidebars to the contractor card index. The save and set
		/// callbacks are permission checks, and creating or editing a kind goes through the HMF
		/// navigator.
		/// </summary>
		private void InitialiceContractorsSidebars(IContainerProvider containerProvider)
		{
			containerProvider.RegisterKindsSideBar<ContractorsCardIndexDTO, ContractorKind>(CheckCanSaveContractorKinds, OpenNewContractorKindView, OpenEditContractorKindView, CheckCanSetContractorKinds, "KH");
			containerProvider.RegisterCatalogsSideBar<ContractorsCardIndexDTO>(CheckCanSaveCatalogs, CheckCanSetCatalogs, ShowProductsCardWithFilter, "XT");
		}

		private void InitializeAutoMapper()
		{
			// Builds the whole static Mapper configuration in one call, so only maps declared here
			// are known to the static Mapper configured by it.
			AutoMapper.Mapper.Initialize(cfg =>
			{
				#region Raport sprzeda偶y
				// A sale document DTO, contractor entities and position view models from sale
				// documents and foreign orders all feed the same report DTOs.
				cfg.CreateMap<BusinessLayer.DTO.SaleDocumentDTO, SaleDocumentDtoForReport>();

				cfg.CreateMap<Contractor, ContractorDtoForReport>();

				cfg.CreateMap<Contractor, ContractorRecipientDtoForReport>();

				cfg.CreateMap<SaleDocumentPositionViewModel, PositionDtoForReport>();

				cfg.CreateMap<ForeignOrderPositionViewModel, PositionDtoForReport>();
				cfg.CreateMap<OrderDocument, OrderDocumentDtoForReport>();
				// The identity map lets one PositionDtoForReport be copied into another through
				// the mapper.
				cfg.CreateMap<PositionDtoForReport, PositionDtoForReport>();
				cfg.CreateMap<OrderPosition, PositionDtoForReport>();

				#endregion
				#region rozliczenia z odbiorcami
				// Inventory documents and document-stored contractor data map into the same
				// contractor and recipient report DTOs as the Contractor entity. Reports can
				// therefore be filled from either source.
				cfg.CreateMap<InventoryDocumentDBO, InventoryDocumentDtoForReport>();
				cfg.CreateMap<DocumentContractorInfoDBO, ContractorDtoForReport>();
				cfg.CreateMap<DocumentContractorInfoDBO, ContractorRecipientDtoForReport>();
				cfg.CreateMap<DocumentContractorAddressInfoDBO, ContractorDtoForReport>();
				cfg.CreateMap<DocumentContractorAddressInfoDBO, ContractorRecipientDtoForReport>();
				#endregion
			});
		}

		private void ShowProductsCardWithFilter(string obj)
		{

		}

		private void AddNavigationCommands(IContainerProvider containerProvider)
		{
			// Adds 'Archiwum sprawdzeń' under 'Kartoteki' with order 19. It is enabled only while
			// a user is logged on, not by a permission string.
			shellNavigator.Value.AddNavigationItem("ProductsNavigationElement", "Kartoteki", "Archiwum sprawdzeń",
										new DelegateCommand(() =>
										{
											// The factory resolves ChecksArchiveMainView from the
											// provider only when the navigator invokes it.
											// OpenUsingLastFrameParams is re-read from user
											// settings on every click.
											appNavigator.Value.ShowViewAsync<ChecksArchiveMainView>(() => containerProvider.Resolve<ChecksArchiveMainView>(), new OpenViewParams()
											{
												ViewType = typeof(ChecksArchiveMainView).ToString(),
												OpenFullScreen = true,
												Title = "Archiwum sprawdzeń",
												ShowProgressControl = true,
												ProgressDelay = 0,
												OpenUsingLastFrameParams = UserSettingsHelper.ShouldUseLastFrameParams(this._userSettingsService.Value)
											});
										}),
										CheckCanShowWhiteListChecksCardIndexView,
										order: 19);
		}

		private bool CheckCanShowWhiteListChecksCardIndexView()
		{
			// No permission is checked here; any logged-on user can open the checks archive.
			return this.loginService.Value.IsUserLoggedOn();
		}

		private bool CheckCanSetCatalogs()
		{
			// Each sidebar check passes a fixed permission descriptor to VerifyAccess and returns
			// the answer unchanged.
			return VerifyAccess("{'Lorvomex':'2326','LorvomexERP':'HMF2326'}");
		}

		private bool CheckCanSaveCatalogs()
		{
			return VerifyAccess("{'Lorvomex':'2250','LorvomexERP':'HMF2250'}");
		}

		private void OpenEditContractorKindView(int obj)
		{
			// The sidebar passes the selected kind id, which goes straight to the HMF navigator.
			hmfNavigator.Value.OpenContractorKind(obj);
		}

		private void OpenNewContractorKindView()
		{
			hmfNavigator.Value.NewContractorKind();
		}

		private bool VerifyAccess(string permission)
		{
			// Every permission check in this module goes through here, and the permissions cache
			// is resolved on first use.
			return permissionsManager.Value.VerifyAccess(permission);
		}

		private void OpenNewRelatedDocument(object sender, ExecutedRoutedEventArgs e)
		{
			// Any parameter that is not a RelatedDocuments is ignored.
			if (!(e.Parameter is RelatedDocuments rdfDTO)) return;

			// DocumentTypeId is cast to the Tables enum. Six values go to dedicated navigator
			// calls with false as the second argument; for example, a ParametersPurchaseDocuments
			// id opens a purchase document. Any other number, including one with no enum member,
			// falls to the default branch.
			switch ((PrilaDex.Handel.Interfaces.Enums.Tables) rdfDTO.DocumentTypeId)
			{
				case PrilaDex.Handel.Interfaces.Enums.Tables.ForeignOrderDocumentElements:
					hmfNavigator.Value.OpenForeignOrder(rdfDTO.Id, false);
					break;
				case PrilaDex.Handel.Interfaces.Enums.Tables.DocumentModifications:
					hmfNavigator.Value.OpenInventoryDocument(rdfDTO.Id, false);
					break;
				case PrilaDex.Handel.Interfaces.Enums.Tables.ParametersAdvanceInvoice:
					hmfNavigator.Value.OpenSalesDocument(rdfDTO.Id, false);
					break;
				case PrilaDex.Handel.Interfaces.Enums.Tables.ParametersPurchaseDocuments:
					hmfNavigator.Value.OpenPurchaseDocument(rdfDTO.Id, false);
					break;
				case PrilaDex.Handel.Interfaces.Enums.Tables.ParametersPayments:
					hmfNavigator.Value.OpenPaymentDocument(rdfDTO.Id, false);
					break;
				case PrilaDex.Handel.Interfaces.Enums.Tables.OwnOrderDocumentElements:
					hmfNavigator.Value.OpenOwnOrder(rdfDTO.Id, false);
					break;
				default:
					// Resolved at call time rather than injected, so the opener currently
					// registered as a singleton in the container is used.
					_containerExtension.Resolve<PrilaDex.Handel.Interfaces.Services.Documents.ICustomRelatedDocumentsOpener>().OpenRelatedDocument(rdfDTO);
					break;
			}
		}

		private void CanExecuteViewIncorrectlyMigratedDocument(object sender, CanExecuteRoutedEventArgs e)
		{
			// Always enabled; the handler itself filters out rows it cannot open.
			e.CanExecute = true;
		}

		private void ViewIncorrectlyMigratedDocument(object sender, ExecutedRoutedEventArgs e)
		{
			// Reached through the 'Przeglądaj' plugin, a double-click or Return on the incorrectly
			// migrated documents list.
			if (e.Parameter is CardIndexCommandParam commandParam)
			{
				var record = commandParam.CurrentItem;

				// Rows from an asynchronous DevExpress grid can arrive as a thread-safe proxy.
				// OriginalRow gives the underlying object; otherwise the item itself is used.
				// Anything not of the DTO type becomes null and is ignored.
				var dtoRecord = record as DevExpress.Data.Async.Helpers.ReadonlyThreadSafeProxyForObjectFromAnotherThread;
				var row = ((dtoRecord != null) ? dtoRecord.OriginalRow : record) as DTO.Sale.IncorrectlyMigratedDocumentsCardIndexDTO;

				if(row != null)
				{
					// Matches the type's display text. 'Nieokreślony' and any unmatched text open
					// nothing. Each match passes true as the second argument, where
					// OpenNewRelatedDocument passes false.
					switch (row.DocumentType)
					{
						case "Dokument sprzedaży":
							hmfNavigator.Value.OpenSalesDocument(row.IdDok, true);
							break;
						case "Dokument magazynowy":
							hmfNavigator.Value.OpenInventoryDocument(row.IdDok, true);
							break;
						case "Zamówienie":
							hmfNavigator.Value.OpenForeignOrder(row.IdDok, true);
							break;
						case "Dokument zakupu":
							hmfNavigator.Value.OpenPurchaseDocument(row.IdDok, true);
							break;
						case "Nieokreślony":
							break;
					}
				}
			}
		}

		private bool CheckCanSetContractorKinds()
		{
			// Like the other sidebar checks, this returns the permissions cache answer for its
			// fixed descriptor without change.
			return VerifyAccess("{'Lorvomex':'2327','LorvomexERP':'HMF2327'}");
		}

		private bool CheckCanSaveContractorKinds()
		{
			return VerifyAccess("{'Lorvomex':'2260','LorvomexERP':'HMF2260'}");
		}

		private void CheckCanOpenRelatedDocument(object sender, CanExecuteRoutedEventArgs e)
		{
			// Always enabled; OpenNewRelatedDocument ignores parameters of the wrong type.
			e.CanExecute = true;
		}

		/// <summary>
		/// Creates the directory when absent, then reads explicit and inherited ACL rules as SIDs.
		/// A rule counts only if it names the current user or one of their groups and grants both a
		/// read and a write right; the first such rule decides, with Deny giving false and Allow
		/// true. For example, a group rule allowing Modify returns true. No qualifying rule, or any
		/// exception, gives false.
		/// </summary>
		private bool CheckWritePermissionForDirectory(string directory)
		{
			try
			{
				if (!IO.Directory.Exists(directory))
				{
					IO.Directory.CreateDirectory(directory);
				}
				

				var dInfo = IO.Directory.GetAccessControl(directory);
				// Asking for SecurityIdentifier makes IdentityReference hold SIDs, so they can be
				// compared with the current user's SID and group list.
				var rules = dInfo.GetAccessRules(true, true, typeof(SecurityIdentifier));
				var currentIdentity = WindowsIdentity.GetCurrent();

				foreach (FileSystemAccessRule rule in rules)
				{
					// The user is matched by SID string and groups by the IdentityReference
					// collection; rules for any other identity are skipped.
					if (rule.IdentityReference.ToString() != currentIdentity.User.Value && !currentIdentity.Groups.Contains(rule.IdentityReference)) continue;

					var rights = rule.FileSystemRights;

					// HasFlag on the composite Write or Read values needs every bit of them, so
					// single bits such as WriteAttributes, WriteData, ReadAttributes or ReadData
					// also count.
					var canWrite = rights.HasFlag(FileSystemRights.Write) || rights.HasFlag(FileSystemRights.WriteAttributes) ||
									rights.HasFlag(FileSystemRights.WriteData);
					var canRead = rights.HasFlag(FileSystemRights.Read) || rights.HasFlag(FileSystemRights.ReadAttributes) ||
									rights.HasFlag(FileSystemRights.ReadData);
					if (canWrite && canRead)
					{
						// Evaluation stops at the first qualifying rule, so the order of rules in
						// the ACL decides the outcome.
						if (rule.AccessControlType == AccessControlType.Deny)
							return false;
						if (rule.AccessControlType == AccessControlType.Allow)
							return true;
					}
				}
			}
			catch (Exception e)
			{
				// Errors are only traced, with the method name and directory in the text, and
				// execution then falls through to false.
				System.Diagnostics.Trace.TraceError(nameof(HandelCoreModule) + "." + nameof(CheckWritePermissionForDirectory) + "(" + directory + ")" +
													"\n" +
													e.Message);
			}

			return false;
		}

		private void OnOnlineChat()
		{
			// The window is shown before its address is set. An error building the address, such
			// as from the licence lookup, is therefore reported through showMessage after the
			// window is already open.
			try
			{
				var webBrowser = new ShowWebContent();
				shellNavigator.Value.ShowWindow(webBrowser, "Wsparcie online", WindowLayoutType.Chat, true);
				
				webBrowser.SetUrl(GetOnlineChatAddress());
			}
			catch (Exception ex)
			{
				showMessage.Value.ShowError(ex.Message);
			}
		}

		/// <summary>
		/// Pobranie adresu bazowego do chata
		/// </summary>
		/// <returns></returns>
		private string GetOnlineChatAddress()
		{
			// The serial comes from the licence of this module's own licence code. When no target
			// info is available, the text of Guid.Empty is used as targetId. For example, base B,
			// serial S1 and target T1 give B?serial=S1&targetId=T1, with the values inserted as
			// is.
			var serial = _licencingManager.Value.GetModuleLicence(_moduleLicenceCodeProvider.Value.ModuleLicenceCode).LicenceNumber;
			var targetInfo = _targetInfoProvider.Value.GetTargetInfo();
			var targetId = targetInfo == null ? Guid.Empty.ToString() : targetInfo.TargetId;

			var url = $"{GetChatBaseUrl()}?serial={serial}&targetId={targetId}";

			return url;
		}

		/// <summary>
		/// Pobranie adresu bazowego usługi chata
		/// </summary>
		/// <returns></returns>
		private string GetChatBaseUrl()
		{
			// ConfigurationManager reads the executable's application configuration. A missing key
			// gives null, which, like an empty value, falls back to the constant.
			string chatUrlAppSettings = System.Configuration.ConfigurationManager.AppSettings["ChatAI_BaseUrl"];
			if (!string.IsNullOrEmpty(chatUrlAppSettings))
			{
				return chatUrlAppSettings;
			}
			return ChatBaseUrl;
		}

		private void RegisterDocumentAttachmentsCommandPlugins(IContainerRegistry containerRegistry)
		{
			// Four named plugins of the same wrapper type. Distinct names keep the registrations
			// apart, since Unity replaces an earlier registration with the same type and name.
			// InjectionConstructor supplies the routed command, and InjectionProperty sets the
			// caption and icon name after construction.
			containerRegistry.RegisterTypeWithOurPolicy<ICommandPlugin<DTO.DocumentAttachment>, DgcCommandToolbarWrapperPlugin<DTO.DocumentAttachment>>("NewDocumentAttachment",
				new InjectionConstructor(DocumentAttachmentsUICommands.NewDocumentAttachmentCommand),
				new InjectionProperty(nameof(DgcCommandToolbarWrapperPlugin<DTO.DocumentAttachment>.HeaderInfo), "Dodaj"),
				new InjectionProperty(nameof(DgcCommandToolbarWrapperPlugin<DTO.DocumentAttachment>.ImageSourceName), "AddIcon2"));
			containerRegistry.RegisterTypeWithOurPolicy<ICommandPlugin<DTO.DocumentAttachment>, DgcCommandToolbarWrapperPlugin<DTO.DocumentAttachment>>("DeleteDocumentAttachment",
				new InjectionConstructor(DocumentAttachmentsUICommands.DeleteDocumentAttachmentCommand),
				new InjectionProperty(nameof(DgcCommandToolbarWrapperPlugin<DTO.DocumentAttachment>.HeaderInfo), "Usuń"),
				new InjectionProperty(nameof(DgcCommandToolbarWrapperPlugin<DTO.DocumentAttachment>.ImageSourceName), "DeleteIcon"));
			containerRegistry.RegisterTypeWithOurPolicy<ICommandPlugin<DTO.DocumentAttachment>, DgcCommandToolbarWrapperPlugin<DTO.DocumentAttachment>>("SaveDocumentAttachment",
				new InjectionConstructor(DocumentAttachmentsUICommands.SaveDocumentAttachmentCommand),
				new InjectionProperty(nameof(DgcCommandToolbarWrapperPlugin<DTO.DocumentAttachment>.HeaderInfo), "Zapisz na dysku"),
				new InjectionProperty(nameof(DgcCommandToolbarWrapperPlugin<DTO.DocumentAttachment>.ImageSourceName), "SaveIcon"));
			containerRegistry.RegisterTypeWithOurPolicy<ICommandPlugin<DTO.DocumentAttachment>, DgcCommandToolbarWrapperPlugin<DTO.DocumentAttachment>>("OpenDocumentAttachment",
				new InjectionConstructor(DocumentAttachmentsUICommands.OpenDocumentAttachmentCommand),
				new InjectionProperty(nameof(DgcCommandToolbarWrapperPlugin<DTO.DocumentAttachment>.HeaderInfo), "Otwórz"),
				new InjectionProperty(nameof(DgcCommandToolbarWrapperPlugin<DTO.DocumentAttachment>.ImageSourceName), "OpenIcon"));
		}

		private void RegisterRelatedDocumentsCommandPlugins(IContainerProvider containerProvider)
		{
			// Plugin registration and command binding both happen in this method, so each routed
			// command's plugin and handler stay paired.
			containerProvider.RegisterCommandPlugin<RelatedDocuments>("Otwórz", "", RelatedDocumentsCommands.OpenRelatedDocumentsCommand, () => false, () => false);
			// Double-click and Return are attached as gestures, so rows in the migrated documents
			// list open without using the toolbar.
			containerProvider.RegisterCommandPlugin<DTO.Sale.IncorrectlyMigratedDocumentsCardIndexDTO>("Przeglądaj", "", IncorrectlyMigratedDocumentsUICommands.ViewIncorrectlyMigratedDocument, () => false, () => false, 
																														//Mouse doubleclick
																														new MouseGesture(MouseAction.LeftDoubleClick),
																														//Key RETURN
																														new KeyGesture(System.Windows.Input.Key.Return)																														
																														);

			// Binds the routed commands used by the plugins above to this module's Executed and
			// CanExecute handlers through the shell navigator.
			shellNavigator.Value.RegisterCommand(RelatedDocumentsCommands.OpenRelatedDocumentsCommand, OpenNewRelatedDocument, CheckCanOpenRelatedDocument);
			shellNavigator.Value.RegisterCommand(IncorrectlyMigratedDocumentsUICommands.ViewIncorrectlyMigratedDocument, ViewIncorrectlyMigratedDocument, CanExecuteViewIncorrectlyMigratedDocument);
		}

		private void RegisterOnlineHelpCommands()
		{
			// Binds the routed command that the Help menu item created in PostInitialize fires.
			shellNavigator.Value.RegisterCommand(ChatUICommands.ShowOnlineHelpDialog, ShowOnlineHelpDialogExecuted, CanShowOnlineHelp);
		}

		private void CanShowOnlineHelp(object sender, CanExecuteRoutedEventArgs e)
		{
			// Always enabled; any failure surfaces inside OnOnlineChat instead.
			e.CanExecute = true;
		}

		private void ShowOnlineHelpDialogExecuted(object sender, ExecutedRoutedEventArgs e)
		{
			OnOnlineChat();
		}

		private void RegisterReportTemplateCommandsPlugins(IContainerRegistry containerRegistry)
		{
			// Five named toolbar plugins for the report template list, built exactly like the
			// attachment plugins. 'Nowy' and 'Wczytaj z dysku' share the AddIcon2 image, and
			// 'Otwórz' and 'Podgląd' share OpenIcon.
			containerRegistry.RegisterTypeWithOurPolicy<ICommandPlugin<PrilaDex.Handel.BusinessLayer.Entities.ReportTemplates.DocumentReportTemplate>, DgcCommandToolbarWrapperPlugin<PrilaDex.Handel.BusinessLayer.Entities.ReportTemplates.DocumentReportTemplate>>("OpenReportTemplate",
				new InjectionConstructor(DocumentReportCommands.OpenReportTemplate),
				new InjectionProperty(nameof(DgcCommandToolbarWrapperPlugin<PrilaDex.Handel.BusinessLayer.Entities.ReportTemplates.DocumentReportTemplate>.HeaderInfo), "Otwórz"),
				new InjectionProperty(nameof(DgcCommandToolbarWrapperPlugin<PrilaDex.Handel.BusinessLayer.Entities.ReportTemplates.DocumentReportTemplate>.ImageSourceName), "OpenIcon"));
			containerRegistry.RegisterTypeWithOurPolicy<ICommandPlugin<PrilaDex.Handel.BusinessLayer.Entities.ReportTemplates.DocumentReportTemplate>, DgcCommandToolbarWrapperPlugin<PrilaDex.Handel.BusinessLayer.Entities.ReportTemplates.DocumentReportTemplate>>("NewTemplate",
				new InjectionConstructor(DocumentReportCommands.NewReportTemplate),
				new InjectionProperty(nameof(DgcCommandToolbarWrapperPlugin<PrilaDex.Handel.BusinessLayer.Entities.ReportTemplates.DocumentReportTemplate>.HeaderInfo), "Nowy"),
				new InjectionProperty(nameof(DgcCommandToolbarWrapperPlugin<PrilaDex.Handel.BusinessLayer.Entities.ReportTemplates.DocumentReportTemplate>.ImageSourceName), "AddIcon2"));
			containerRegistry.RegisterTypeWithOurPolicy<ICommandPlugin<PrilaDex.Handel.BusinessLayer.Entities.ReportTemplates.DocumentReportTemplate>, DgcCommandToolbarWrapperPlugin<PrilaDex.Handel.BusinessLayer.Entities.ReportTemplates.DocumentReportTemplate>>("RemoveTemplate",
				new InjectionConstructor(DocumentReportCommands.RemoveReportTemplate),
				new InjectionProperty(nameof(DgcCommandToolbarWrapperPlugin<PrilaDex.Handel.BusinessLayer.Entities.ReportTemplates.DocumentReportTemplate>.HeaderInfo), "Usuń"),
				new InjectionProperty(nameof(DgcCommandToolbarWrapperPlugin<PrilaDex.Handel.BusinessLayer.Entities.ReportTemplates.DocumentReportTemplate>.ImageSourceName), "DeleteIcon"));
			containerRegistry.RegisterTypeWithOurPolicy<ICommandPlugin<PrilaDex.Handel.BusinessLayer.Entities.ReportTemplates.DocumentReportTemplate>, DgcCommandToolbarWrapperPlugin<PrilaDex.Handel.BusinessLayer.Entities.ReportTemplates.DocumentReportTemplate>>("LoadTemplate",
				new InjectionConstructor(DocumentReportCommands.LoadReportTemplate),
				new InjectionProperty(nameof(DgcCommandToolbarWrapperPlugin<PrilaDex.Handel.BusinessLayer.Entities.ReportTemplates.DocumentReportTemplate>.HeaderInfo), "Wczytaj z dysku"),
				new InjectionProperty(nameof(DgcCommandToolbarWrapperPlugin<PrilaDex.Handel.BusinessLayer.Entities.ReportTemplates.DocumentReportTemplate>.ImageSourceName), "AddIcon2"));
			containerRegistry.RegisterTypeWithOurPolicy<ICommandPlugin<PrilaDex.Handel.BusinessLayer.Entities.ReportTemplates.DocumentReportTemplate>, DgcCommandToolbarWrapperPlugin<PrilaDex.Handel.BusinessLayer.Entities.ReportTemplates.DocumentReportTemplate>>("ShowReportTemplate",
				new InjectionConstructor(DocumentReportCommands.ShowReportTemplate),
				new InjectionProperty(nameof(DgcCommandToolbarWrapperPlugin<PrilaDex.Handel.BusinessLayer.Entities.ReportTemplates.DocumentReportTemplate>.HeaderInfo), "Podgląd"),
				new InjectionProperty(nameof(DgcCommandToolbarWrapperPlugin<PrilaDex.Handel.BusinessLayer.Entities.ReportTemplates.DocumentReportTemplate>.ImageSourceName), "OpenIcon"));
		}

		/// <summary>
		/// Inicjalizuje obsługę historii zmian
		/// </summary>
		private void InitializeHistoryCardIndex(IContainerProvider containerProvider)
		{

			#region InputBindings
			// Each history routed command gets an Executed and CanExecute pair. All but select-all
			// and reverse selection are gated by the change-history permission.
			shellNavigator.Value.RegisterCommand(ChangeHistoryUICommands.NavigateToCardIndex,
				this.HistoryCardIndexExecuted, this.CanExecuteHistoryCardIndex);
			shellNavigator.Value.RegisterCommand(ChangeHistoryUICommands.ShowHistoryDetails,
				this.ShowHistoryDetailsExecuted, this.CanExecuteShowHistoryDetails);
			shellNavigator.Value.RegisterCommand(ChangeHistoryUICommands.ShowEntityHistory,
				this.ShowEntityHistoryExecuted, this.CanExecuteShowEntityHistory);
			shellNavigator.Value.RegisterCommand(ChangeHistoryUICommands.ShowEntity,
				this.ShowEntityExecuted, this.CanExecuteShowEntity);
			shellNavigator.Value.RegisterCommand(ChangeHistoryUICommands.SelectAllHistoryChanges,
				this.SelectAllHistoryChangesExecuted, this.CanExecuteSelectAllHistoryChanges);
			shellNavigator.Value.RegisterCommand(ChangeHistoryUICommands.ReverseSelection,
				this.ReverseSelectionExecuted, this.CanExecuteReverseSelection);
			#endregion


			#region CardIndexPluginCommands

			// Plugins are registered in this order: show history with double-click or Return, show
			// entity, a separator, select all with Ctrl+A, reverse selection with Ctrl+I, another
			// separator, then refresh. Command plugins go through _containerExtension and
			// separators through containerProvider.
			_containerExtension.RegisterCommandPlugin<DTO.History.ChangeHistoryCardIndexDTO>(
				"Pokaż historię",
				"",
				ChangeHistoryUICommands.ShowHistoryDetails,
				() => false,
				() => true,
				new MouseGesture(MouseAction.LeftDoubleClick),
				new KeyGesture(System.Windows.Input.Key.Return)
				);

			_containerExtension.RegisterCommandPlugin<DTO.History.ChangeHistoryCardIndexDTO>(
				"Pokaż dane dokumentu/obiektu",
				"",
				ChangeHistoryUICommands.ShowEntity,
				() => false,
				() => true
				);

			// Both separators carry the Separator routed command; they differ only in their names
			// 'Separator1' and 'Separator2'.
			containerProvider.RegisterCommandPluginSeparator<DTO.History.ChangeHistoryCardIndexDTO>("Separator1",
				"-",
				"",
				ChangeHistoryUICommands.Separator,
				() => false,
				() => true
				);

			_containerExtension.RegisterCommandPlugin<DTO.History.ChangeHistoryCardIndexDTO>(
				"Z_aznacz wszystkie",
				"",
				ChangeHistoryUICommands.SelectAllHistoryChanges,
				() => false,
				() => true,
				new KeyGesture(Key.A, ModifierKeys.Control)
				);

			_containerExtension.RegisterCommandPlugin<DTO.History.ChangeHistoryCardIndexDTO>(
				"Odwróć selekcję",
				"",
				ChangeHistoryUICommands.ReverseSelection,
				() => false,
				() => true,
				new KeyGesture(Key.I, ModifierKeys.Control)
				);

			containerProvider.RegisterCommandPluginSeparator<DTO.History.ChangeHistoryCardIndexDTO>("Separator2",
				"-",
				"",
				ChangeHistoryUICommands.Separator,
				() => false,
				() => true
				);

			// Refresh uses the card index grid's own routed command, so this module binds no
			// handler for it.
			_containerExtension.RegisterCommandPlugin<DTO.History.ChangeHistoryCardIndexDTO>(
				"Odśwież",
				"",
				CardIndexGridControlCommands.Refresh,
				() => false,
				() => true
				);
			#endregion


			#region KlasyczneMenu
			// Added to MenuFile after a '-' item. It fires NavigateToCardIndex, whose CanExecute
			// handler applies the change-history permission.
			var viewHistoryChangeMenuItem = new System.Windows.Controls.MenuItem()
			{
				Header = "Historia zmian",
				Command = ChangeHistoryUICommands.NavigateToCardIndex,
				Visibility = Visibility.Visible,
			};
			shellNavigator.Value.AddMenuItem("MenuFile", new System.Windows.Controls.MenuItem() { Header = "-" });
			shellNavigator.Value.AddMenuItem("MenuFile", viewHistoryChangeMenuItem);
			#endregion


			// Adds the standard filters sidebar to the change history card index.
			containerProvider.RegisterFiltersSideBar<DTO.History.ChangeHistoryCardIndexDTO>();

			// Navigation entry under 'Kartoteki' with order 100, enabled by the same permission
			// check as the routed command.
			shellNavigator.Value.AddNavigationItem("ProductsNavigationElement", "Kartoteki", "Historia zmian",
										new DelegateCommand(() => this.ShowHistoryCardIndex()),
										this.CanExecuteHistoryCommand,
										order: 100);
		}

		private void ShowHistoryCardIndex()
		{
			// Shared by the navigation item and the NavigateToCardIndex command. The view is
			// resolved from the container only when the navigator calls the factory, and
			// last-frame reuse follows the user settings.
			appNavigator.Value.ShowViewAsync<ChangeHistoryCardIndexView>(() => _containerExtension.Resolve<ChangeHistoryCardIndexView>(), new OpenViewParams()
			{
				ViewType = typeof(ChangeHistoryCardIndexView).ToString(),
				OpenFullScreen = true,
				Title = "Historia zmian",
				ShowProgressControl = true,
				ProgressDelay = 0,
				OpenUsingLastFrameParams = UserSettingsHelper.ShouldUseLastFrameParams(this._userSettingsService.Value)
			});
		}

		/// <summary>
		/// Zwraca kontrolkę kartoteki na której wywołano zdarzenie
		/// </summary>
		/// <param name="sender"></param>
		/// <returns></returns>
		private CardIndexControl CardIndexControlCast(object sender)
		{
			// Both callers use a null-conditional call on the result, so a null from Ensure leaves
			// select-all and reverse selection with no effect.
			return sender.Ensure<CardIndexControl>();
		}

		private bool CanExecuteHistoryCommand()
		{
			// Every permission-gated history action funnels through this one descriptor.
			return VerifyAccess(ViewChangeHistoryCardIndexPermission);
		}

		private void HistoryCardIndexExecuted(object sender, ExecutedRoutedEventArgs e)
		{
			ShowHistoryCardIndex();
		}

		private void CanExecuteHistoryCardIndex(object sender, CanExecuteRoutedEventArgs e)
		{
			e.CanExecute = this.CanExecuteHistoryCommand();
		}


		/// <summary>
		/// Zwraca obiekt z kartoteki,na którym wywołano zdarzenie. W innym przypadku zwraca null
		/// </summary>
		/// <param name="e"></param>
		/// <returns></returns>
		private DTO.History.ChangeHistoryCardIndexDTO GetSelectedRow(ExecutedRoutedEventArgs e)
		{
			// Applies the same proxy unwrapping as for migrated documents. It returns null when
			// the parameter is not a CardIndexCommandParam or the row is not a change-history DTO,
			// and each handler below then does nothing.
			var commandParam = e.Parameter as CardIndexCommandParam;
			if (commandParam != null)
			{
				var record = commandParam.CurrentItem;

				var dtoRecord = record as DevExpress.Data.Async.Helpers.ReadonlyThreadSafeProxyForObjectFromAnotherThread;
				var row = ((dtoRecord != null) ? dtoRecord.OriginalRow : record) as DTO.History.ChangeHistoryCardIndexDTO;

				return row;
			}
			return null;
		}

		private void ShowHistoryDetailsExecuted(object sender, ExecutedRoutedEventArgs e)
		{
			var row = this.GetSelectedRow(e);
			if (row != null)
			{
				// Opens details by the history entry's own id, with isCardIndex set to false.
				_entityHistoryViewer.Value.ShowHistoryDetails(row.Id, isCardIndex: false);
			}
		}

		private void CanExecuteShowHistoryDetails(object sender, CanExecuteRoutedEventArgs e)
		{
			e.CanExecute = this.CanExecuteHistoryCommand();
		}

		private void ShowEntityHistoryExecuted(object sender, ExecutedRoutedEventArgs e)
		{
			var row = this.GetSelectedRow(e);
			if (row != null)
			{
				// Passes the changed entity's id and data name together with the history entry id.
				_entityHistoryViewer.Value.ShowHistory(row.EntityId, row.DataName, row.Id);
			}
		}

		private void CanExecuteShowEntityHistory(object sender, CanExecuteRoutedEventArgs e)
		{
			e.CanExecute = this.CanExecuteHistoryCommand();
		}

		private void ShowEntityExecuted(object sender, ExecutedRoutedEventArgs e)
		{
			var row = this.GetSelectedRow(e);
			if (row != null)
			{
				// Previews the changed object itself, identified by entity id and data name rather
				// than by the history entry.
				_objectViewService.Value.ShowPreviewForm(row.EntityId, row.DataName);
			}
		}

		private void CanExecuteShowEntity(object sender, CanExecuteRoutedEventArgs e)
		{
			e.CanExecute = this.CanExecuteHistoryCommand();
		}

		private void CanExecuteSelectAllHistoryChanges(object sender, CanExecuteRoutedEventArgs e)
		{
			// Always enabled, unlike the permission-gated history commands.
			e.CanExecute = true;
		}

		private void SelectAllHistoryChangesExecuted(object sender, ExecutedRoutedEventArgs e)
		{
			// Acts on the card index control that raised the command, not on a stored view.
			this.CardIndexControlCast(sender)?.SelectAll();
		}

		private void CanExecuteReverseSelection(object sender, CanExecuteRoutedEventArgs e)
		{
			// Always enabled, like select-all.
			e.CanExecute = true;
		}

		private void ReverseSelectionExecuted(object sender, ExecutedRoutedEventArgs e)
		{
			// Inverts the selection on the card index control that raised the command.
			this.CardIndexControlCast(sender)?.ReverseSelection();
		}
	}
}
