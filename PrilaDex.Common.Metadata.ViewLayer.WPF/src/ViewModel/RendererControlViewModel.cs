/*
 * Backs a metadata-driven WPF form by holding its loaded XML record and sending form operations to
 * a data operations service. The record lives in several XData containers. loadedData_ holds the
 * live document, and deep copies kept as baselines let GetData send the full document, only the
 * changed parts, or a copy marked with change status. The constructor wires the services, creates
 * three calculating-condition managers, binds them to this instance and registers them. The
 * manager properties then resolve through that registry. Operations for this form's root element
 * run one at a time under a lock, with an optional busy indicator, and their values go back
 * through StoreValues.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Data;
using System.Windows.Input;
using System.Windows.Threading;
using System.Xml.Linq;
using Microsoft.Extensions.Logging;
using Prism.Events;
using PrilaDex.App.Interfaces;
using PrilaDex.App.Interfaces.DTO;
using PrilaDex.App.Interfaces.Enums;
using PrilaDex.App.Interfaces.Events;
using PrilaDex.App.Interfaces.Lists;
using PrilaDex.App.Interfaces.Links;
using PrilaDex.App.Interfaces.Services;
using PrilaDex.Common.Application;
using PrilaDex.Common.Interfaces;
using PrilaDex.Common.Interfaces.CardIndex;
using PrilaDex.Common.Metadata.API;
using PrilaDex.Common.Metadata.API.DTO;
using PrilaDex.Common.Metadata.API.Enums;
using PrilaDex.Common.Metadata.API.Events;
using PrilaDex.Common.Metadata.API.Extensions;
using PrilaDex.Common.Metadata.API.Interfaces;
using PrilaDex.Common.Metadata.API.Metadata;
using PrilaDex.Common.Metadata.API.Repositories;
using PrilaDex.Common.Metadata.API.Services;
using PrilaDex.Common.Metadata.ApplicationLayer.Server.Tools;
using PrilaDex.Common.Metadata.ViewLayer.WPF.Renderer.DTO;
using PrilaDex.Common.Metadata.ViewLayer.WPF.Renderer.Events;
using PrilaDex.Common.Metadata.ViewLayer.WPF.Renderer.Helpers;
using PrilaDex.Common.Metadata.ViewLayer.WPF.Renderer.Interfaces;
using PrilaDex.Common.Metadata.ViewLayer.WPF.Renderer.Providers;
using PrilaDex.Common.Wpf.ViewModel;
using static System.Windows.Media.Colors;
using static PrilaDex.Common.Metadata.ViewLayer.WPF.Renderer.Helpers.TaskSchedulerHelper;

namespace PrilaDex.Common.Metadata.ViewLayer.WPF.Renderer.ViewModel
{
	public partial class RendererControlViewModel : ViewModelBase, IMetadataViewModel, IFormDataProvider, ICommandExecutor,
		IAttributeModificationSubscriber, IBusyIndicatorProvider, IListNavigationClient, ILinkServer, ILinkClient,
		ILinkIdProvider, IClosingFrame
	{
		#region Protected Fields and Properties
		
		protected readonly IDataMetadataObjectCreator dataMetadataObjectCreator;
		
		protected readonly IXmlCreationService xmlCreationService;
		/// <summary>
		/// The CommandsManager, AttributeModificationManager and ExpressionsManager properties call
		/// Get&lt;T&gt; on this registry, so they only resolve after the constructor has called
		/// Initialize on it.
		/// </summary>
		protected readonly CalculatingConditionsManagers calculatingConditionsManagers;
		protected readonly IMainUIMetadataService uiMetadataService;
		protected readonly IMainDataOperationsService dataOperationsService;
		protected readonly IDataNotificationsService dataNotificationsService;
		protected readonly IDataToValuesService dataToValuesService;
		protected readonly IMergeMetadataService mergeMetadataService;
		protected readonly ICustomFieldsService customFieldsService;
		protected readonly IDataMetadataService dataMetadataService;
		private readonly IOperationsPermissionsService permissionsService;
		private readonly IWorkParametersService workParametersService;
		private readonly ICustomizeIntellisenseService customizeIntellisenseService;
		private readonly IEnumValueProvider enumValueProvider;
		protected readonly IApplicationInfo applicationInfo;
		protected readonly IServiceFactory serviceFactory;
		private readonly ILogger _logger;

		private readonly ISearchColumnFilter searchColumnFilterService;
		private readonly FormStateDictionaryManager _formStateDictionaryManager;
		private readonly IFormCache _formCache;

		/// <summary>
		/// Defaults to false; a derived view model overrides it to turn local validation on.
		/// </summary>
		protected virtual bool UseLocalValidation => false;

		public CommandsManager CommandsManager => calculatingConditionsManagers.Get<CommandsManager>();

		public AttributeModificationManager AttributeModificationManager =>
			calculatingConditionsManagers.Get<AttributeModificationManager>();

		public ExpressionsManager ExpressionsManager => calculatingConditionsManagers.Get<ExpressionsManager>();

		public IFormCache Cache => _formCache;

		public IEnumValueProvider EnumValueProvider => enumValueProvider;

		/// <summary>
		/// Set at construction, and replaced by RefreshFormSession only when the current session id
		/// is non-empty; RunInFormSession runs background work under this id.
		/// </summary>
		protected string formSessionId;

		protected TaskScheduler uiTaskScheduler;
		public virtual SmartObservableCollection<UIItem> UIItems { get; } = new SmartObservableCollection<UIItem>();
		/// <summary>
		/// The live record; the loadedData property reads and writes its Doc.
		/// </summary>
		protected readonly XData loadedData_ = new XData();
		/// <summary>
		/// Baseline copy replaced only by loads that are up to date and not auto-updates, so an
		/// auto-update keeps the first loaded state.
		/// </summary>
		protected readonly XData originalLoadedData_ = new XData();
		/// <summary>
		/// Baseline that GetData compares loadedData_ against; when it is empty, GetData always
		/// sends the full document.
		/// </summary>
		protected readonly XData storedData_ = new XData();
		protected readonly XData uiMetadata_ = new XData();

		protected WorkingContext workingContext;
		
		private const int dedlockSqlExceptionNumber = 1205;
		
		private bool loadingData = true;

		protected OperationResult lastOperationResult;

		/// <summary>
		/// Shared with WPF through EnableCollectionSynchronization, so any code that changes
		/// UIItems off the UI thread must hold this same lock.
		/// </summary>
		private readonly object lockObj = new object();
		/// <summary>
		/// Makes this form's operations run one at a time and guards lastOperationResult.
		/// </summary>
		private readonly object lockOperation = new object();

		private AnonymousLink _anonymousLink;

		protected string loadedDataXPath;
		public object LoadedData => loadedData;
		protected int? loadedDataId;
		protected bool isRecordUpToDate;
		protected DataMetadata loadedDataMetadata;

		protected HashSet<string> LockedResources { get; } = new HashSet<string>();
		private            CancellationTokenSource dataChangeNotificationTokenSource;

		private string NotificationDataName { get; set; }

		private Dictionary<string, string> RelatedNotifications { get; set; }

		private int LockOwner { get; set; }

		private int LockType { get; set; }
		private bool QueryLock { get; set; }
		private int callsCounterOf_UpdateUIMetadata = 0;
		private readonly object dataChangeNotificationLockObject = new object();
		private Dictionary<string, IList<DataOperation>> cachedOperations = new Dictionary<string, IList<DataOperation>>();
		private readonly object cachedOperationsLock = new object();

		private int stickyFocus_;

		private bool isControlInCache = false;

		private bool forceFullReload = false;
		
		private List<PermissionData> permisionsData;

		private List<CardIndexMenuOperation> contextMenuItems;

		private List<CardIndexMenuOperation> contextMenuItemsAll = new List<CardIndexMenuOperation>();

		public List<CardIndexMenuOperation> KeyboardShortsuts { get; set; } = new List<CardIndexMenuOperation>();

		private const string _OperationNameSeparators = " ,";

		private Dictionary<string, IServerModeQueryableSource> serverModeQueryableSource =
			new Dictionary<string, IServerModeQueryableSource>();

		private Dictionary<string, ServerModePreloadedSource> serverModePreloadedSources =
			new Dictionary<string, ServerModePreloadedSource>();

		private int refreshingValue_;

		private object mainPropertyChangedEventArgs;

		private bool executingValueChangedOperation;

		private IListNavigationServer listNavigationServer;

		private int closingFrameLock_ = 0;
		private int clientLinkOperationLock_ = 0;

		private ILinkServerProxy control_;

		public FrameClosingMode Server_ClosingMode { get; set; } =
			FrameClosingMode.Sensitive;

		private int serverLinkUseLock_ = 0;
		private int serverLinkCloseLock_ = 0;

		private Guid _controlId = Guid.NewGuid();

		private DispatcherTimer dispatcherUpdateTimer;

		private readonly object dispatcherUpdateLock = new object();
		private Action<bool> dispatcherUpdateAction;
		#endregion

		#region Constructors
		/// <summary>
		/// Steps run in order: fields are assigned, the signal manager is created, collection sync
		/// and the UI scheduler are set up, and then the managers are resolved, bound to this
		/// instance and registered. Registration must come after each Initialize call, because the
		/// manager properties resolve through calculatingConditionsManagers.
		/// </summary>
		public RendererControlViewModel(
			IDataMetadataObjectCreator dataMetadataObjectCreator,
			IXmlCreationService xmlCreationService,
			CalculatingConditionsManagers calculatingConditionsManagers,
			IMainUIMetadataService uiMetadataService,
			IMainDataOperationsService dataOperationsService,
			IDataNotificationsService dataNotificationsService,
			IDataToValuesService dataToValuesService,
			IMergeMetadataService mergeMetadataService,
			ICustomFieldsService customFieldsService,
			IDataMetadataService dataMetadataService,
			IOperationsPermissionsService permissionsService,
			IWorkParametersService workParametersService,
			ICustomizeIntellisenseService customizeIntellisenseService,
			IEventAggregator eventAggregator,
			IApplicationInfo applicationInfo,
			IServiceFactory serviceFactory,
			IEnumValueProvider enumValueProvider,
			ILogger logger,
			ISearchColumnFilter searchColumnFilterService,
			IFormCache formCache)
		{
			this.dataOperationsService = dataOperationsService;
			this.dataMetadataObjectCreator = dataMetadataObjectCreator;
			this.calculatingConditionsManagers = calculatingConditionsManagers;
			this.xmlCreationService = xmlCreationService;
			this.uiMetadataService = uiMetadataService;
			this.dataToValuesService = dataToValuesService;
			this.dataNotificationsService = dataNotificationsService;
			this.mergeMetadataService = mergeMetadataService;
			this.customFieldsService = customFieldsService;
			this.dataMetadataService = dataMetadataService;
			this.applicationInfo = applicationInfo;
			this.serviceFactory = serviceFactory;
			this.enumValueProvider = enumValueProvider;
			this._logger = logger;
			this.searchColumnFilterService = searchColumnFilterService;
			this._formStateDictionaryManager = new FormStateDictionaryManager(calculatingConditionsManagers);
			this._formCache = formCache;
			this.formSessionId = CommonSessionHelper.GetCurrentSessionId();

			CreateMasterSignalManager(eventAggregator);
			this.permissionsService = permissionsService;
			this.workParametersService = workParametersService;
			this.customizeIntellisenseService = customizeIntellisenseService;

			// After this call, WPF takes lockObj whenever it reads UIItems for binding, so updates
			// from worker threads do not break the bound view.
			BindingOperations.EnableCollectionSynchronization(UIItems, lockObj);
			// UITaskScheduler comes from the static TaskSchedulerHelper import.
			uiTaskScheduler = UITaskScheduler;

			_anonymousLink = new AnonymousLink(this);

			workingContext = new WorkingContext();

			dataOperationsService.GetOperation(XPathExtensions.JoinWithRoot("Dictionary"), "");

			var commandsManager = this.serviceFactory.Resolve<CommandsManager>();
			// Command execution and can-execute checks go through the Safe wrappers instead of
			// calling the operation code directly.
			commandsManager.Initialize(this,
				(it, op, ob) =>
				{
					SafeOperationCommandExecuted(it, op, ob);
				},
				(it, op) => SafeCanExecuteOperationCommand(it, op));

			var attributeModificationManager = this.serviceFactory.Resolve<AttributeModificationManager>();
			attributeModificationManager.Initialize(this);

			var expressionsManager = this.serviceFactory.Resolve<ExpressionsManager>();
			expressionsManager.Initialize(this);

			// Registers the three managers just initialized; the Get<T> lookups behind the manager
			// properties resolve from this set.
			calculatingConditionsManagers.Initialize(new ICalculatingConditionsManager[] { commandsManager,
				attributeModificationManager,
				expressionsManager
			});

			// The ten key combinations listed here, including Ctrl+Enter, Shift+Enter and
			// Ctrl+Shift+Enter, are kept apart from the ordinary input bindings.
			SpecialKeyGestures = new List<KeyGesture>
			{
				new KeyGesture(Key.F1, ModifierKeys.Control),
				new KeyGesture(Key.Enter, ModifierKeys.Control),
				new KeyGesture(Key.Enter, ModifierKeys.Shift),
				new KeyGesture(Key.Left, ModifierKeys.Control),
				new KeyGesture(Key.Right, ModifierKeys.Control),
				new KeyGesture(Key.PageUp, ModifierKeys.Control),
				new KeyGesture(Key.PageDown, ModifierKeys.Control),
				new KeyGesture(Key.Z, ModifierKeys.Control | ModifierKeys.Shift),
				new KeyGesture(Key.O, ModifierKeys.Control | ModifierKeys.Shift),
				new KeyGesture(Key.Enter, ModifierKeys.Control | ModifierKeys.Shift)
			};

			PerformanceMeterMA.Exclude("ExecuteOperation", "Read,/DictionaryElement");
			PerformanceMeterMA.Exclude("ExecuteOperation", "Read,/TradeDictionaryElement");
		}

		public event EventHandler<MessageEventArgs> UserMessage;
		public event EventHandler<MessageEventArgs> ErrorOccured;
		public event EventHandler<ValidationInfoEventArgs> ProcessValidationResults;
		public event Action Activate;
		public event Action Bury;
		public event Action Minimize;
		public event Action<FormStateChange> Close;
		public event Action EndEdit;

		public event Action AddMenuOperationsInputBindings;
		public event Action RefreshFocused;
		public event Action<bool> FinalizeOperation;
		public event Action<bool, XPath> FinalizeLoadingContent;

		public event Func<object, bool> IsMouseOverUIItem;

		/// <summary>
		/// Calls the base first so its subscriptions stay in place. Link ping and push events are
		/// scoped to the client tab, while sticky-focus locks are heard across the whole process.
		/// </summary>
		protected override void SubscribeSignals()
		{
			base.SubscribeSignals();

			SignalManager.Subscribe<PingLinkDataEvent>(OnPingLinkData, EventPubSubScope.ClientTab);
			SignalManager.Subscribe<PushLinkDataEvent>(OnPushLinkData, EventPubSubScope.ClientTab);
			SignalManager.Subscribe<LockStickyFocus>(OnStickyFocusLock, EventPubSubScope.Process);
		}
		#endregion

		#region Abstract Methods
		/// <summary>
		/// Override hook: the base ignores dataXPath and returns the injected service, and a
		/// derived form can pick a service per path.
		/// </summary>
		protected virtual IUIMetadataService GetUIMetadataService(string dataXPath)
		{
			return uiMetadataService;
		}

		protected virtual IDataOperationsService GetDataOperationsService(string dataXPath)
		{
			return dataOperationsService;
		}
		
		/// <summary>
		/// Returns null when the chosen service is null instead of throwing.
		/// </summary>
		protected virtual IList<DataOperation> GetOperations(string dataXPath)
		{
			var service = GetDataOperationsService(dataXPath);
			return service?.GetOperations(dataXPath);
		}
		#endregion

		#region Common Methods
		public void RefreshFormSession()
		{
			var sessionId = CommonSessionHelper.GetCurrentSessionId();
			if (string.IsNullOrEmpty(sessionId) == false)
			{
				formSessionId = sessionId;
			}
		}

		/// <summary>
		/// Runs on the thread pool; the using block ends the session scope after the action, even
		/// if the action throws.
		/// </summary>
		protected Task RunInFormSession(Action action)
		{
			return Task.Run(() =>
			{
				using (CommonSessionHelper.UseSession(formSessionId))
				{
					action();
				}
			});
		}

		// phase 1
		private OperationResult ExecuteOperationImplementation(ExecuteOperationArgs args)
		{
			// A null service gives a null result, and StoreValues is still called, with null
			// values.
			OperationResult result = GetDataOperationsService(args.DataXPath)?.ExecuteOperation(args);
			StoreValues(result?.ResultValues);
			return result;
		}

		/// <summary>
		/// The NeedsBusyIndicator parameter defaults to false. The LongOperationAction callback
		/// lets the service show the indicator partway through, and it sets the captured flag.
		/// Because of that flag, the finally block hides the indicator only if it was shown,
		/// whether it was requested up front or started by the callback.
		/// </summary>
		protected OperationResult ExecuteOperationWithBusyIndicator(ExecuteOperationArgs args)
		{ 
			bool isBusyIndicator = args.GetParam("NeedsBusyIndicator", false);
			try
			{
				if(isBusyIndicator)
				{
					ShowBusyIndicator();
				}
				args.AddParam("LongOperationAction", new Action(() =>
					{
						// if user did not ask for busy indicator but it launches, shows it
						if (!isBusyIndicator)
						{
							ShowBusyIndicator();
							isBusyIndicator = true;
						}
					}
				));
				return ExecuteOperationImplementation(args);
			}
			finally
			{
				if (isBusyIndicator)
				{
					HideBusyIndicator();
				}
			}
		}


		// phase 0
		protected virtual OperationResult ExecuteOperation(ExecuteOperationArgs args)
		{
			// A closed form returns Result.False(args) and does not contact the service.
			if (IsDisposed)
			{
				// Do not execute operation if form is closed
				return Result.False(args);
			}

			// only if operation from this form
			var opFromThisForm = string.Equals(XPathExtensions.GetFirstElement(args.DataXPath),
				XPathExtensions.GetFirstElement(loadedDataXPath));
			// Only an operation whose XPath shares its first element with the loaded XPath is run
			// under lockOperation, with busy indicator handling and its result stored in
			// lastOperationResult.
			if (opFromThisForm)
			{
				// Check if reference to data is the same in operation as here			
				// When RefreshContent is being called, note that XPath stays same but the reference (to XDocument) is new
				var isSameDataReference = args.Data != null && args.Data == loadedData;
				lock (lockOperation)
				{
					// The IsRecordUpToDate hint is added only when the operation carries this
					// form's current document, as opposed to a document from a refresh or from
					// elsewhere.
					if (isSameDataReference)
					{
						// only change reference is the same
						if (args.Data != loadedData)
						{
							args.Data = loadedData;
							if (args.OperationParams.ContainsKey("DataForValidate"))
							{
								// Make sure loaded record is used for backend operation validating
								args.OperationParams["DataForValidate"] = loadedData;
							}
						}

						// Let know our merger that in case of primal data provided, the latest data has been used
						args.AddParam("IsRecordUpToDate", IsRecordUpToDate);
					}

					// Storing the result inside the lock means lastOperationResult always belongs
					// to the last finished operation of this form.
					lastOperationResult = ExecuteOperationWithBusyIndicator(args);
					return lastOperationResult;
				}
			}

			// An operation for another root element runs without the lock, without a busy
			// indicator and without updating lastOperationResult.
			return ExecuteOperationImplementation(args);
		}
		
		protected virtual void OnUserMessage(MessageEventArgs args) => UserMessage?.Invoke(this, args);

		protected virtual void OnErrorOccured(MessageEventArgs args) => ErrorOccured?.Invoke(this, args);

		protected void DoActivate() => Activate?.Invoke();

		protected void DoBury() => Bury?.Invoke();

		protected void DoMinimize() => Minimize?.Invoke();

		protected void DoClose(FormStateChange state = FormStateChange.None) => Close?.Invoke(state);
		protected void DoEndEdit() => EndEdit?.Invoke();

		/// <summary>
		/// Flips the stored bool state of a stateful UI operation. A missing or non-bool value
		/// counts as false, so the first toggle stores true.
		/// </summary>
		private void DoToggleState(DataOperation operation)
		{
			if (operation is UIDataOperation uiOperation && uiOperation.HasState &&
			    string.IsNullOrEmpty(uiOperation.StateParameterName) == false)
			{
				var executed = GetDictValue(uiOperation.StateParameterName) as bool? ?? false;
				StoreValues(new Dictionary<string, object> { { uiOperation.StateParameterName, !executed } });
			}
		}
		/// <summary>
		/// Raises the event first, then reports the form as active through the IsActiveChanged
		/// operation.
		/// </summary>
		protected void DoFinalizeLoadingContent(bool load, XPath focusedUIItemXPath = null)
		{
			FinalizeLoadingContent?.Invoke(load, focusedUIItemXPath);
			IsActiveChanged(true);
		}

		/// <summary>
		/// Reads Id from the loaded record, and uses loadedDataId when Id is missing, not an int,
		/// or 0. For example, Id 0 with loadedDataId 42 gives 42, and with both absent the result
		/// is 0.
		/// </summary>
		public int GetRecordId()
		{
			int? recordId = default;
			var idPath = XPathExtensions.Join(loadedDataXPath, "Id");
			if (loadedData != null && dataToValuesService.HasValueByXPath(loadedData, idPath))
			{
				var v = dataToValuesService.GetValueByXPath(loadedData, idPath, typeof(int));
				if (v is int value)
				{
					recordId = value;
				}
			}

			if (recordId.GetValueOrDefault() == 0)
			{
				return loadedDataId.GetValueOrDefault();
			}
			return recordId.Value;
		}

		public bool HasRecordId()
		{
			return loadedData != null &&
				dataToValuesService.HasValueByXPath(loadedData, XPathExtensions.Join(loadedDataXPath, "Id"));
		}
		
		/// <summary>
		/// True only when the record has an Id and GetRecordId returns 0. Because of the fallback,
		/// Id 0 with a non-zero loadedDataId does not count as new.
		/// </summary>
		public bool IsNewData()
		{
			return HasRecordId() && GetRecordId() == 0;
		}

		/// <summary>
		/// Null when there are no items or when the first item is not a ComplexUIItem.
		/// </summary>
		public ComplexUIItem RootItem => UIItems.Count == 0 ? null : UIItems[0] as ComplexUIItem;

		public string HelpTopic
		{
			get
			{
				if (UIItems.Count == 0 || (loadedData == null))
				{
					return "";
				}

				return RootItem.HelpTopic;
			}
		}

		/// <summary>
		/// Transparent comes from the static import of System.Windows.Media.Colors.
		/// </summary>
		public object BackgroundColor
		{
			get
			{
				if (UIItems.Count > 0)
				{
					return RootItem.BackgroundColor;
				}

				return Transparent;
			}
		}

		/// <summary>
		/// Builds args on the current data and parameters for the operation, sets the given key,
		/// and marks the operation Optional.
		/// </summary>
		private ExecuteOperationArgs GetNotificationArgs(string operationName, string key, object value)
		{
			var notifiedData = GetData4Operation(operationName);
			var operationParams = GetOperationParams(operationName);
			operationParams[key] = value;
			operationParams["Optional"] = true;
			
			return new ExecuteOperationArgs(loadedDataXPath, operationName, notifiedData, operationParams);
		}

		/// <summary>
		/// Goes through ExecuteOperation, so it is skipped once the form is disposed and is
		/// serialised with this form's other operations.
		/// </summary>
		public void IsActiveChanged(bool isActive)
		{
			var args = GetNotificationArgs("IsActiveChanged", "IsActive", isActive);
			ExecuteOperation(args);
		}
		#endregion

		#region Control Methods
		#region Form
		/// <summary>
		/// Empty while the control is held in the cache. Otherwise it shows the title, with " *"
		/// added in edit mode, for example "Klient *".
		/// </summary>
		public string HeaderInfo
		{
			get
			{
				var headerInfo = string.Empty;
				if (!isControlInCache)
				{
					headerInfo = GetTitle();
					if (IsEditMode)
					{
						headerInfo += " *";
					}
				}
				return headerInfo;
			}
		}
		
		/// <summary>
		/// For example, "Klient" becomes "klient"; null and "" are returned unchanged.
		/// </summary>
		private static string LowercaseFirstLetter(string input)
		{
			if (string.IsNullOrEmpty(input))
			{
				return input;
			}

			return char.ToLower(input[0]) + input.Substring(1);
		}

		/// <summary>
		/// A record whose Id resolves to 0 gets the "Nowy " prefix, so a root named "Klient" shows
		/// as "Nowy klient". Records without an Id show the plain root name, or "" if it is null.
		/// </summary>
		private string GetTitle()
		{
			if (UIItems.Count == 0 || (loadedData == null))
			{
				return "";
			}

			if (HasRecordId())
			{
				var recordId = GetRecordId();
				if (recordId == 0)
				{
					return "Nowy " + LowercaseFirstLetter(RootItem.VisibleName);
				}
			}
			return RootItem.VisibleName ?? "";
		}
		
		#endregion

		#region Data related
		/// <summary>
		/// True only when the form state holds a CacheMode entry whose value is true; a missing
		/// entry means false.
		/// </summary>
		public bool CreatedForCache
		{
			get
			{
				return _formStateDictionaryManager.TryGetValue("CacheMode", out var value) && (bool)value;
			}
		}

		public string LoadedDataXPath
		{
			get => loadedDataXPath;
		}
		
		protected string LoadedDataName
		{
			get => loadedDataXPath.Name();
		}

		/// <summary>
		/// The setter goes through SetLoadedData with its defaults, so both baselines are replaced
		/// and the record is marked up to date.
		/// </summary>
		protected object loadedData
		{
			get => loadedData_.Doc;
			set => SetLoadedData(value);
		}
		
		/// <summary>
		/// Reads false for new data whatever the stored flag says, so a record that has not been
		/// saved is never sent as up to date.
		/// </summary>
		protected bool IsRecordUpToDate
		{
			get => isRecordUpToDate && !IsNewData();
			set => isRecordUpToDate = value;
		}

		/// <summary>
		/// Uses the raw field, so the new-data rule in IsRecordUpToDate does not apply here.
		/// </summary>
		public virtual bool NeedsRecordUpdate
		{
			get => IsRecordUpdatePlanned || !isRecordUpToDate;
		}

		/// <summary>
		/// Always replaces the live data. With replaceOrginalData and isUpToDate, storedData_ gets
		/// a copy, and originalLoadedData_ gets one too unless isAutoUpdate is set. An XDocument is
		/// deep-copied, so later edits to the live document leave the baselines unchanged. With
		/// isUpToDate false, storedData_ is cleared, which makes the next GetData send the full
		/// document.
		/// </summary>
		private void SetLoadedData(object data, bool replaceOrginalData = true, bool isUpToDate = true,
			bool isAutoUpdate = false)
		{
			loadedData_.Assign(data);
			if (replaceOrginalData)
			{
				if (isUpToDate)
				{
					storedData_.Assign(data is XDocument ? new XDocument((XDocument)data) : data);
				}
				else
				{
					storedData_.Clear();
				}
				
				if (!isAutoUpdate && isUpToDate)
				{
					originalLoadedData_.Assign(data is XDocument ? new XDocument((XDocument)data) : data);
				}
			}
			IsRecordUpToDate = isUpToDate;
		}

		/// <summary>
		/// Every write through this path marks the record as no longer up to date.
		/// </summary>
		private void SetValueByXPath(object xmlData, string xPath, object value)
		{
			dataToValuesService.SetValueByXPath(xmlData, xPath, value);
			IsRecordUpToDate = false;
		}

		/// <summary>
		/// selectedDataElements is split on commas without trimming, so "Id, Name" yields " Name".
		/// In Changed mode a new root holds only the changed elements plus the selected attributes.
		/// In Tracking mode the whole document is returned with change status marks. Both tag the
		/// root with a DataTransferMode attribute. Any other mode returns null.
		/// </summary>
		private object GetData(DataTransferMode mode, string selectedDataElements)
		{
			if (storedData_.IsEmpty())
			{
				mode = DataTransferMode.Full;
			}
			var selectedDataAttribs = selectedDataElements?.Split(',');
			var comparer = XElementComparerFactory.CreateComparerForUpdate();
			switch (mode)
			{
				case DataTransferMode.Full:
					return loadedData;
				case DataTransferMode.Changed:
				{
					var xelem = comparer.GetXmlWithChangedOnlyAndAttribs(loadedData_.Doc.Root, storedData_.Doc.Root,
						selectedDataAttribs);
					xelem.SetAttributeValue("DataTransferMode", mode);
					return new XDocument(xelem);
				}
				case DataTransferMode.Tracking:
				{
					var newDoc = comparer.CreateXmlWithChangeStatus(loadedData_.Doc, storedData_.Doc, selectedDataAttribs);
					newDoc.Root.SetAttributeValue("DataTransferMode", mode);
					return newDoc;
				}
			}
			return null;
		}
		#endregion
		#endregion
	}
}
