using System;
using System.Collections.Generic;
using System.Text;
using System.Threading;
using System.Reflection;
using System.Resources;
using System.Diagnostics;
using System.Diagnostics.CodeAnalysis;
using System.Security.Principal;
using Lorvomex.Common.Defs;
using Lorvomex.Common.Resources;
using Lorvomex.Common.Defs.Tracing;
using Lorvomex.Common.Defs.TimeSync;
using Lorvomex.Common.Versions;
using Lorvomex.Common.Application;
using System.Configuration;
using System.IO;
using System.ServiceProcess;
using System.Net.NetworkInformation;
using System.Management;
using PrilaDex.Tools;

namespace Lorvomex.Common.Application
{
	public static partial class FApplication
	{
        private static string instancesFileName = string.Empty;
        private static string mutexName = string.Empty;
        private static MemoryMappedRepositoryOnMutex<RunningInstances> lorvomexCommonInstaces = null;
        private static MemoryMappedInstancesCounter counter = null;

		[Obsolete("Proszę nie używać tego identyikatora, należy podawać łańcuch znaków w postaci NazwaObiektu.NazwaAkcji"), ObsoleteFrom("15.0.508.0")]
		public const string TRACE_ID = "FApplication";

		private static BoolLock _snapshotInfoGenerated = new BoolLock(false);
		private static BoolLock _additionalSnapshotInfoGenerated = new BoolLock(false);

		#region Session data

		/// <summary>
		/// This holds the per-session application state, the handler lists and the lock object. It
		/// is reached only through the SessionData property.
		/// </summary>
		private class CSessionData
		{
			public BoolLock initialized = new BoolLock(false);
			public bool initializing = false;
			public ApplicationState AppState = ApplicationState.Unloaded;
			/// <remarks>
			/// This place has been chosen in order to avoid a deadlock:
			/// 1) the platform acquires a specific lock.
			/// 2) FApplication.AcquireStateLock/FApplication.ReleaseStateLock... - available always.
			/// Is it possible that somewhere in the plugin the lock obtained by FApplication.AcquireStateLock/FApplication.ReleaseStateLock
			/// is waiting to get the lock above - this will cause a deadlock situation:
			/// Plugin holds FApplication.AcquireStateLock {... waits ... } and waits for OurLock
			/// Platform holds OurLock and waits for the Plugins lock
			/// In order to prevent this (serious threading) problem we decided to delegate protection
			/// of some AppState manipulation methods to FApplication.AcquireStateLock/FApplication.ReleaseStateLock in
			/// such a way that this lock is given to the platform in a very early stage,
			/// thus preventing some deadlocks, similiar to the one explained.
			/// </remarks>
			private ReaderWriterLock stateLock = new ReaderWriterLock();

			public ReaderWriterLock StateLock
			{
				get { return this.stateLock; }
			}

			/// <summary>
			/// Asynchroniczny rezultat operacji SCInformationSnapshot
			/// </summary>
			public IAsyncResult SnapshotAsyncResult = null;
			public IAsyncResult AdditionalSnapshotAsyncResult = null;

			public int MainThreadManagedId = -1;
	
			#region Additional identifiers for plugin checking (affected or not by this operation)

			/// <summary>
			/// A identifier which can be used to check with contains identifiers of modules this plugins wants to allow to load and operate
			/// </summary>
			/// <remarks>This field is not been used inside the platform - so plugin must use it before FirmLogOn operation</remarks>
			public IIdentifier moduleRightLoggedOn = CIdentifier.Empty;

			/// <summary>
			/// A identifier which can be used to check with contains identifiers of conversions this plugins wants to allow to run
			/// </summary>
			/// <remarks>This field is not been used inside the platform - so plugin must use it before FirmLogOn operation</remarks>
			public IIdentifier conversionRight = CIdentifier.Empty;


			public string BusinessLine = "Lorvomex ERP";
			public bool CriteriaInDB = true;

			#endregion

			#region Event related structures

			public List<InformationSnapshotHandler> MakeInformationSnapshotHandler = new List<InformationSnapshotHandler>();

			public List<ResultEventHandler<EventArgs>> EnteringInstanceHandler = new List<ResultEventHandler<EventArgs>>();
			public List<ResultEventHandler<EventArgs>> EnteredInstanceHandler = new List<ResultEventHandler<EventArgs>>();
			public List<ResultEventHandler<EventArgs>> ExitingInstanceHandler = new List<ResultEventHandler<EventArgs>>();
			public List<ResultEventHandler<EventArgs>> ExitedInstanceHandler= new List<ResultEventHandler<EventArgs>>();

			public List<ResultEventHandler<EventArgs>> FirmLoggingOnHandler = new List<ResultEventHandler<EventArgs>>();
			public bool FirmLoggedOnFiring = false;
			public List<ResultEventHandler<EventArgs>> FirmLoggedOnHandler = new List<ResultEventHandler<EventArgs>>();
			public List<ResultEventHandler<EventArgs>> FirmLoggingOffHandler = new List<ResultEventHandler<EventArgs>>();
			public List<ResultEventHandler<EventArgs>> FirmLoggedOffHandler = new List<ResultEventHandler<EventArgs>>();

			[ObsoleteFrom("11.0.2.0")]
			public List<ResultEventHandler<EventArgs>> FirmCreatedHandler = new List<ResultEventHandler<EventArgs>>();
			[ObsoleteFrom("11.0.2.0")]
			public List<ResultEventHandler<EventArgs>> AfterFirmCreatedHandler = new List<ResultEventHandler<EventArgs>>();
			[ObsoleteFrom("11.0.2.0")]
			public List<ResultEventHandler<EventArgs>> BeforeFirmCreatedHandler = new List<ResultEventHandler<EventArgs>>();
			public List<ResultEventHandler<EventArgs>> FirmAttachedHandler = new List<ResultEventHandler<EventArgs>>();

			public SCInDebugHandler ShowSCInDebugHandler = null;
			public SCInDebugHandler CloseSCInDebugHandler = null;
			#endregion

			#region Functionality (methods)

			[Obsolete("Wsparcie infrastruktury CommonData (inicjalizacja, uruchomienie) stricte przez moduł CommonData - WI#21553"), ObsoleteFrom("10.2.6.0")]
      public InitializeCommonDataHandler InitCommonData = null;
      [Obsolete("Wsparcie infrastruktury CommonData (inicjalizacja, uruchomienie) stricte przez moduł CommonData - WI#21553"), ObsoleteFrom("10.2.6.0")]
      public DeinitializeCommonDataHandler DeinitCommonData = null;

			public string DefaultAccountNoKey = string.Empty;

			#endregion
		}

		private static CSessionData SessionData
		{
			get
			{
				string key = typeof(FApplication).Name;
				// Data is stored per session under the class name and created lazily on first
				// access. Each session therefore has its own state, handlers and lock.
				CSessionData data = FCommonServer.CurrentSession.GetData<CSessionData>(key);
				if (data == null)
				{
					data = new CSessionData();
					FCommonServer.CurrentSession[key] = data;
				}

				return data;
			}
		}

		#endregion

		#region Public properties
		/// <summary>
		/// Get an identifier of this instance of Lorvomex Common. 
		/// </summary>
		/// <remarks>
		/// This identifier must be unique per one new application instance running on the host where application is running.
		/// </remarks>
		public static string InstanceId
		{
			get	{ return FEnvironment.Commons.ClientId; }
		}

		/// <summary>
		/// Provide general and read-only info about the Lorvomex Common application instance.
		/// </summary>
		public static ApplicationInfo Info
		{
			get	{ return ApplicationInfo.Info; }
		}

		/// <summary>
		/// Which Lorvomex's product line is using the powered by Common's factory
		/// </summary>
    public static string ProductBusinessLine
		{
			get { return SessionData.BusinessLine; }
		}

		/// <summary>
		/// Get current firm configuration line
		/// </summary>
    public static string ConfigBusinessLine
		{
			get { return GetConfigBusinessLine(ProductBusinessLine); }
		}

		/// <summary>
		/// Pobierz nazwę linii konfiguracyjnej, dla podanej nazwy linii biznesowej
		/// </summary>
		/// <param name="businessLine">Nazwa linii biznesowej</param>
		/// <returns></returns>
		public static string GetConfigBusinessLine(string businessLine)
		{
			// Any business line not listed, including null, maps to "Lorvomex ERP". Only "Lorvomex
			// Kadry i Płace" maps to a different name, "KIP".
			switch (businessLine)
			{
				case "Lorvomex Start":
					return "Lorvomex Start";
				case "Lorvomex":
					return "Lorvomex";
          case "Lorvomex Kadry i Płace":
						return "KIP";
          case "Lorvomex ERP":
						return "Lorvomex ERP";
				default:
          return "Lorvomex ERP";
			}
		}

		/// <summary>
		/// Sets the required parameters inside the FResources using properties of the Info
		/// </summary>
		public static void SetResourcesParametersFromApplicationInfo()
		{
			FResources.ModuleName = Info.ApplicationShortName;
			FResources.ModuleVersion = Info.ApplicationReadableVersion;
			FResources.Copyright = Info.ApplicationCopyright;
			FResources.ModuleDescription = Info.ApplicationDescription;
		}

		/// <summary>
		/// Get current internal Lorvomex Common framework state.
		/// </summary>
		private static ApplicationState state
		{
			get
			{ //no state lock aquision is needed
				return SessionData.AppState;
			}
			set // not public, called INSIDE the framework
			{ //no state lock aquision is needed
				// The writer lock is taken only when the value actually changes, so assigning the
				// current state again costs nothing. Readers of `state` take no lock at all.
				if (state != value)//only in such a case some locking is necessary
				{
					using (new ExclusiveLock(SessionData.StateLock))
					{
						SessionData.AppState = value;
					}
				}
			}
		}
		public static ApplicationState State
		{ 
			get { return state; } 
		}

		
		
		public static bool FirmLoggedOnFiring
		{
			get { return SessionData.FirmLoggedOnFiring; }
		}


		#region Locking related functionality
		private static void processExit(object sender, EventArgs e)
		{
			// Decrements the shared counter at process exit. Nothing happens if the counter was
			// never created.
			if (counter != null)
				counter.DecrementMyInstance();
		}

        public static IEnumerable<LorvomexAppInstance> GetAllOtherLorvomexCommonInstances()
        {
            // When the counter could not be created, this returns an empty sequence instead of
            // failing.
            if (counter != null)
            {
                // Stale entries are removed before reading, so only instances still registered are
                // returned.
                counter.RemoveObsoletes();
                return counter.GetOtherInstances().GetRunningInstances();
            }
            else
            {
                return new LorvomexAppInstance[0];
            }
        }

		/// <summary>
		/// Lock obtained from this property prevent the global internal state from changing.
		/// </summary>
		/// <remarks>
		/// You should use acquire this lock when use some singleton (static) members of many frameowk classes and forms.
		/// </remarks>
		public static SharedLock StateLock
		{
			// Each access creates a new SharedLock over the session's lock. The caller must
			// dispose it to release the lock.
			get { return new SharedLock(SessionData.StateLock); }
		}
		#endregion

		public static int MainThreadManagedId
		{
			get { return SessionData.MainThreadManagedId; }
		}

		internal static bool CriteriainDB
		{
			get { return SessionData.CriteriaInDB; }
			set { SessionData.CriteriaInDB = value; }
		}

		public static string DefaultAccountNo()
		{
			// The key is never null after EnterInstance. Before EnterInstance it is an empty
			// string.
			object accountNoKey = SessionData.DefaultAccountNoKey;
			if (accountNoKey != null)
				return accountNoKey.ToString();
			return string.Empty;
		}

		#endregion

		#region Static .ctor, ties etc...


		/// <summary>
		/// Element klasy statycznej
		/// </summary>
		static FApplication()
		{
			// The mapping name and the mutex name include the assembly version, so only instances
			// of the same version share one counter. Any failure is swallowed and leaves `counter`
			// null.
			try
			{
				Version v = Assembly.GetExecutingAssembly().GetName().Version;
				if (v != null)
				{
					instancesFileName = string.Format("instancesFileName{0}", v);
					mutexName = string.Format("Lorvomex.Common{0}", v);

					try
					{
						lorvomexCommonInstaces = new MemoryMappedRepositoryOnMutex<RunningInstances>(instancesFileName, mutexName);
						counter = new MemoryMappedInstancesCounter(lorvomexCommonInstaces);
						counter.IncrementByMyInstance();
						AppDomain.CurrentDomain.ProcessExit += new EventHandler(processExit);
					}
					catch
					{
					}
				}
			}
			catch
			{
			}
		}

		#endregion


		#region Event handling mechanisms

		/// <summary>
		/// Event triggered when the new instance is entering
		/// </summary>
		public static event ResultEventHandler<EventArgs> EnteringInstance
		{
			add
			{
				// Adding a handler that is already subscribed is ignored, so each handler is
				// invoked at most once per event.
				lock (SessionData.EnteringInstanceHandler)
				{
					if (!SessionData.EnteringInstanceHandler.Contains(value))
						SessionData.EnteringInstanceHandler.Add(value);
				}
			}
			remove
			{
				lock (SessionData.EnteringInstanceHandler)
				{
					if (SessionData.EnteringInstanceHandler.Contains(value))
						SessionData.EnteringInstanceHandler.Remove(value);
				}
			}
		}

		/// <summary>
		/// Event triggered when the new instance has entered
		/// </summary>
		public static event ResultEventHandler<EventArgs> EnteredInstance
		{
			add
			{
				lock (SessionData.EnteredInstanceHandler)
				{
					if (!SessionData.EnteredInstanceHandler.Contains(value))
						SessionData.EnteredInstanceHandler.Add(value);
				}
			}
			remove
			{
				lock (SessionData.EnteredInstanceHandler)
				{
					if (SessionData.EnteredInstanceHandler.Contains(value))
						SessionData.EnteredInstanceHandler.Remove(value);
				}
			}
		}

		/// <summary>
		/// Event triggered when the current instance of the application us exiting
		/// </summary>
		public static event ResultEventHandler<EventArgs> ExitingInstance
		{
			add
			{
				lock (SessionData.ExitingInstanceHandler)
				{
					if (!SessionData.ExitingInstanceHandler.Contains(value))
						SessionData.ExitingInstanceHandler.Add(value);
				}
			}
			remove
			{
				lock (SessionData.ExitingInstanceHandler)
				{
					if (SessionData.ExitingInstanceHandler.Contains(value))
						SessionData.ExitingInstanceHandler.Remove(value);
				}
			}
		}

		/// <summary>
		/// Event triggered when the current instance of the application us exited
		/// </summary>
		public static event ResultEventHandler<EventArgs> ExitedInstance
		{
			add
			{
				lock (SessionData.ExitedInstanceHandler)
				{
					if (!SessionData.ExitedInstanceHandler.Contains(value))
						SessionData.ExitedInstanceHandler.Add(value);
				}
			}
			remove
			{
				lock (SessionData.ExitedInstanceHandler)
				{
					if (SessionData.ExitedInstanceHandler.Contains(value))
						SessionData.ExitedInstanceHandler.Remove(value);
				}
			}
		}

		/// <summary>
		/// Event triggered when the user really wants to log on with the new one firm
		/// </summary>
		public static event ResultEventHandler<EventArgs> FirmLoggingOn
		{
			add
			{
				lock (SessionData.FirmLoggingOnHandler)
				{
					if (!SessionData.FirmLoggingOnHandler.Contains(value))
						SessionData.FirmLoggingOnHandler.Add(value);
				}
			}
			remove
			{
				lock (SessionData.FirmLoggingOnHandler)
				{
					if (SessionData.FirmLoggingOnHandler.Contains(value))
						SessionData.FirmLoggingOnHandler.Remove(value);
				}
			}
		}

		/// <summary>
		/// Event triggered when the user successfully logs on, when everything is ready to use
		/// </summary>
		public static event ResultEventHandler<EventArgs> FirmLoggedOn
		{
			add
			{
				lock (SessionData.FirmLoggedOnHandler)
				{
					if (!SessionData.FirmLoggedOnHandler.Contains(value))
						SessionData.FirmLoggedOnHandler.Add(value);
				}
			}
			remove
			{
				lock (SessionData.FirmLoggedOnHandler)
				{
					if (SessionData.FirmLoggedOnHandler.Contains(value))
						SessionData.FirmLoggedOnHandler.Remove(value);
				}
			}
		}

		/// <summary>
		/// Event triggered when the user really wants to log off with the current one firm
		/// </summary>
		public static event ResultEventHandler<EventArgs> FirmLoggingOff
		{
			add
			{
				lock (SessionData.FirmLoggingOffHandler)
				{
					if (!SessionData.FirmLoggingOffHandler.Contains(value))
						SessionData.FirmLoggingOffHandler.Add(value);
				}
			}
			remove
			{
				lock (SessionData.FirmLoggingOffHandler)
				{
					if (SessionData.FirmLoggingOffHandler.Contains(value))
						SessionData.FirmLoggingOffHandler.Remove(value);
				}
			}
		}

		/// <summary>
		/// Event triggered when the user successfully logs off, when everything is cleaned up
		/// </summary>
		public static event ResultEventHandler<EventArgs> FirmLoggedOff
		{
			add
			{
				lock (SessionData.FirmLoggedOffHandler)
				{
					if (!SessionData.FirmLoggedOffHandler.Contains(value))
						SessionData.FirmLoggedOffHandler.Add(value);
				}
			}
			remove
			{
				lock (SessionData.FirmLoggedOffHandler)
				{
					if (SessionData.FirmLoggedOffHandler.Contains(value))
						SessionData.FirmLoggedOffHandler.Remove(value);
				}
			}
		}

		public static bool IsShowSCInDebugHandlerSet
		{
			get
			{
				if (SessionData.ShowSCInDebugHandler == null)
					return false;
				return true;
			}
		}

		public static event SCInDebugHandler ShowSCInDebugHandler
		{
			// This is a single slot, not a list. Adding replaces the previous handler, and
			// removing clears it whichever handler is passed.
			add { SessionData.ShowSCInDebugHandler = value; }
			remove { SessionData.ShowSCInDebugHandler = null; }
		}

		public static bool IsCloseSCInDebugHandlerSet
		{
			get
			{
				if (SessionData.CloseSCInDebugHandler == null)
					return false;
				return true;
			}
		}

		public static event SCInDebugHandler CloseSCInDebugHandler
		{
			add { SessionData.CloseSCInDebugHandler = value; }
			remove { SessionData.CloseSCInDebugHandler = null; }
		}

		/// <summary>
		/// Event triggered when the information snapshot is being made
		/// </summary>
		public static event InformationSnapshotHandler MakeInformationSnapshot
		{
			add
			{
				lock (SessionData.MakeInformationSnapshotHandler)
				{
					if (!SessionData.MakeInformationSnapshotHandler.Contains(value))
						SessionData.MakeInformationSnapshotHandler.Add(value);
				}
			}
			remove
			{
				lock (SessionData.MakeInformationSnapshotHandler)
				{
					if (SessionData.MakeInformationSnapshotHandler.Contains(value))
						SessionData.MakeInformationSnapshotHandler.Remove(value);
				}
			}
		}
		#endregion

		#region Instance entering / exiting operations

		/// <summary>
		/// Enters the Lorvomex 3.0 instance with the configuration identifier as the client identifier.
		/// </summary>
		/// <param name="configurationIdentifier">configuration file identifier associated with the new instance</param>
    /// <returns>An IResult object holding information about the state of the slected operation.</returns>
		public static IResult EnterInstance(string configurationIdentifier)
		{
      return EnterInstance(configurationIdentifier, configurationIdentifier);
		}

		/// <summary>
		/// Enters the Lorvomex 3.0 instance with specified identifiers as the respective client identifier and configuration identifier.
		/// </summary>
		/// <param name="clientId">new instance client identifier</param>
		/// <param name="configurationIdentifier">configuration file identifier associated with the new instance</param>
    /// <returns>An IResult object holding information about the state of the slected operation.</returns>
		public static IResult EnterInstance(string clientId, string configurationIdentifier)
		{
			return EnterInstance(clientId, configurationIdentifier, string.Empty);
		}

		/// <summary>
		/// Entering to Lorvomex Common instance and initialize and start Lorvomex Common instance object model.
		/// </summary>
		/// <param name="clientId">new instance client identifier</param>
		/// <param name="configurationIdentifier">configuration file identifier associated with the new instance</param>
		/// <param name="defaultAccountNo">Domyślny numer konta użytkownika.</param>
		/// <returns>An IResult object holding information about the state of the slected operation.</returns>
		/// <remarks>
		/// You should acquire state4write lock obtained from StateLockRW property before using this method.
		/// </remarks>
		[SuppressMessage("Microsoft.Design", "CA1062:Validate arguments of public methods", MessageId = "0", Justification = "Walidacja parametrów jest wykonana w if-ie poniżej")]
		public static IResult EnterInstance(string clientId, string configurationIdentifier, string defaultAccountNo)
		{
			return EnterInstance(clientId, configurationIdentifier, defaultAccountNo, "Lorvomex ERP", null);
		}

		/// <summary>
		/// Entering to Lorvomex Common instance and initialize and start Lorvomex Common instance object model.
		/// </summary>
		/// <param name="clientId">new instance client identifier</param>
		/// <param name="configurationIdentifier">configuration file identifier associated with the new instance</param>
		/// <param name="defaultAccountNo">Domyślny numer konta użytkownika.</param>
		/// <param name="configIdsToConvertFrom">: list of legacy configuration identifiers to be migrated</param>
		/// <returns>An IResult object holding information about the state of the slected operation.</returns>
		/// <remarks>
		/// You should acquire state4write lock obtained from StateLockRW property before using this method.
		/// </remarks>
		[SuppressMessage("Microsoft.Design", "CA1062:Validate arguments of public methods", MessageId = "0", Justification = "Walidacja parametrów jest wykonana w if-ie poniżej")]
		public static IResult EnterInstance(string clientId, string configurationIdentifier, string defaultAccountNo, string productBusinessLine = "Lorvomex ERP", params string[] configIdsToConvertFrom)
		{
			// clientId must be non-empty and at most 36 characters. defaultAccountNo must be
			// non-null and at most 38 characters; an empty string is accepted. productBusinessLine
			// must be non-empty.
			CResult result = EVRIVIKParamsValidator.Validate(Resource.EnterInstance,
				new CParamValidator("clientId", clientId, clientId != null && !String.Empty.Equals(clientId)),
				new CParamValidator("clientId.Length", clientId, clientId == null || clientId.Length <= 36),
				new CParamValidator("configurationIdentifier", configurationIdentifier, configurationIdentifier != null && !String.Empty.Equals(configurationIdentifier)),
				new CParamValidator("defaultAccountNo", defaultAccountNo, null),
				new CParamValidator("defaultAccountNo.Length", defaultAccountNo, 
						defaultAccountNo != null && defaultAccountNo.Length <= 38),
				new CParamValidator("productBusinessLine", productBusinessLine, productBusinessLine != null && !String.Empty.Equals(productBusinessLine))
			);

			using (new PerformanceMeterScope("FApplication.EnterInstance",
				String.Format("ClientId={0}, ConfigurationId={1}", clientId, configurationIdentifier)))
			{
				if (!FCommonServer.CurrentSessionOpened)
					result.Add(new EVRIVIKSessionClosedException());

				if (result.Error)
					return result;

				// This is a Monitor lock on the ReaderWriterLock object, not a reader or writer
				// acquisition. It serializes EnterInstance, ExitInstance, FirmLogOn and FirmLogOff
				// against each other. The `state` setter still takes the writer lock on the same
				// object from inside this block.
				lock (SessionData.StateLock)
				{
					FPerfMon.Log("EnterInstance", SessionData.AppState, false);
					try
					{
						if (state != ApplicationState.Unloaded)
						{
							result.Add(new FApplicationWrongAccessOrderException(state, ApplicationState.Unloaded));
							return result;
						}

                        SessionData.MainThreadManagedId = Thread.CurrentThread.ManagedThreadId;
                        SessionData.BusinessLine = productBusinessLine;
						AppDomain.CurrentDomain.UnhandledException += new UnhandledExceptionEventHandler(CurrentDomain_UnhandledException);

						FEnvironment.Commons.ClientId = clientId;

						SetResourcesParametersFromApplicationInfo();

						// Konto - na podstawie XML-a
						if (!String.Empty.Equals(defaultAccountNo))
							SessionData.DefaultAccountNoKey = "#" + defaultAccountNo + "#";
						else
							SessionData.DefaultAccountNoKey = String.Empty;

						Thread.CurrentThread.CurrentUICulture = EVRIVIKCultureInfo.Current;
						Thread.CurrentThread.CurrentCulture = EVRIVIKCultureInfo.Current;

						Int32 min, max;
						ThreadPool.GetMinThreads(out min, out max);
						// The thread-pool minimum is forced to 8 worker threads on every machine,
						// and the I/O completion minimum is kept.
						ThreadPool.SetMinThreads(8, max); //niezależnie jaką maszyna, najmniej 8
						// GetMaxThreads reuses `min` for the current worker maximum. SetMaxThreads
						// then doubles it and keeps the I/O maximum. For example, 1000 becomes
						// 2000, and every successful pass through here doubles the value again.
						ThreadPool.GetMaxThreads(out min, out max);
						ThreadPool.SetMaxThreads(min * 2, max);
						// Inicjalizacja modułów Common i ich konfiguracji.
						result.CheckAndVerify(FCore.Initialize());
						// The nested try/finally blocks undo initialization in reverse order when
						// `result` holds an error. FContext is shut down first, then FCore is
						// deinitialized.
						try
						{
							result.CheckAndVerify(FContext.Initialize());
							try
							{
								result.CheckAndVerify(FReferenceResolver.Initialize());

								// Aby wymusić inicjalizację statycznego konstruktora klasy
								ModuleVersionsSupplier.StaticConstruct();

                                _CheckUserLevelConfig();

                                using (new ConfigInitializeScope())
                                {
                                    result.CheckAndVerify(FConfig.Initialize(configurationIdentifier, ConfigBusinessLine, true, configIdsToConvertFrom));
                                    result.CheckAndVerify(FTracingManager.InitializeTracing());

                                    EVRIVIKTraceEventType traceEventType = FTracingManager.GetTraceEventTypeFromConfigFile();
                                    // Poni¿sza metoda nie mo¿e generowaæ strony œci¹gowej!!!
                                    result.CheckAndVerify(FTracingManager.SetTracingDetailLevel(ConfigEntryScope.WindowsUser, traceEventType));

                                    if (!FTrace.Disabled)
                                    {
                                        // _snapshotInfoGenerated is static while SessionData is
                                        // per session. The startup snapshot therefore starts at
                                        // most once per process, even if several sessions enter an
                                        // instance.
                                        lock (_snapshotInfoGenerated)
                                        {
                                            if (!_snapshotInfoGenerated)
                                            {
                                                _snapshotInfoGenerated.State = true;
                                                SessionData.SnapshotAsyncResult = FCommonServer.BeginInvoke(null, new AsyncInfoSnapshot(_MakeInformationSnapshot), new InfoSnapshotEventArgs(true), null, null);
                                            }
                                        }
                                    }

                                    AppDomain.CurrentDomain.AssemblyLoad += new AssemblyLoadEventHandler(CurrentDomain_AssemblyLoad);
                                    
                                    result.CheckAndVerify(FAmBasic.Initialize());

                                    using (new PerformanceMeterScope("event FApplication.EnteringInstance",
                                      String.Format("HandlersCount={0}", SessionData.EnteringInstanceHandler.Count)))
                                    {
                                      result.CheckAndVerify(HandlersInvoker.Invoke(SessionData.EnteringInstanceHandler, null, EventArgs.Empty));
                                    }

                                    // Call first-time invocations related to time fixing.
                                    result.CheckAndVerify(FTimeManagement.UseDefaultStrategyIfEmpty());
                                    result.CheckAndVerify(FTimeManagement.EnableBackgroundSynchronization());
                                    // Waits at most 5 seconds for the first time synchronization.
                                    FTimeManagement.TrySynchronize(TimeSpan.FromSeconds(5));  // slight max delay for initial sync.

                                    TransScope.ReevaluateDTCMode();

                                    IModuleToLoad[] configModules = new IModuleToLoad[0];

                                    // Załaduj listę modułów z konfiguracji (tj. istotów IModuleToLoad)
                                    if (Enum.IsDefined(typeof(EConfigurationProductLine), FConfig.ConfigurationProductLine))
                                        result.AddAndVerify(_MakeExternalModulesList(out configModules));

                                    result.CheckAndVerify(FModules.PrepareModulesToLoad(configModules));
                                    
                                    // Appending the core version to the assembly names makes the
                                    // built-in modules resolve at the same version as the core.
                                    string versionInfo = ", Version = " + EVRIVIKUtility.GetCoreVersion() + ", Culture = neutral, PublicKeytoken = 94f0c0fc2739de1f";
                                    result.CheckAndVerify(FModules.AddModuleToLoadOnList(new CModuleToLoad(new AssemblyName("Lorvomex.Modules.ModulesManager" + versionInfo), true)));

                                    // The CommonData module is added only when CommonData is not
                                    // disabled for the session, loading has not been suppressed,
                                    // and the module is not already on the list. This avoids a
                                    // duplicate entry.
                                    if (FCommonServer.CurrentSession.CommonDataSessionState != CommonDataState.OnlyMirror)
                                    {
                                      // Nie dodawaj modułu CommonData jeśli użytkownik wymusił wyłączenie
                                      Boolean loadingCommonDataModuleSuppressed;
                                      CResult.Verify(FModules.IsModuleToLoadOnList(CModuleToLoad.SuppressLoadingCommonDataModule, out loadingCommonDataModuleSuppressed));
                                      if (!loadingCommonDataModuleSuppressed)
                                      {
                                        AssemblyName commonDataModuleToLoadName = new AssemblyName(
                                          "Lorvomex.Modules.CommonData" + versionInfo);

                                        Boolean commonDataModuleOnTheList;
                                        CResult.Verify(FModules.IsModuleToLoadOnList(
                                          commonDataModuleToLoadName,
                                          out commonDataModuleOnTheList));

                                        if (!commonDataModuleOnTheList)
                                        {
                                          CResult.Verify(FModules.AddModuleToLoadOnList(
                                            new CModuleToLoad(
                                              commonDataModuleToLoadName, true)));
                                        }
                                      }
                                    }

                                    result.CheckAndVerify(FModules.Load());
                                } // using (new ConfigInitializeScope()) {
							}
							finally
							{
								if (result.Error)
								{
									result.Check(FContext.Shutdown());
								}
							}
						}
						finally
						{
							if (result.Error)
							{
								result.Check(FCore.Deinitialize());
							}
						}
					}
					catch (Exception e)
					{
						result.Add(e);
					}
					finally
					{
						// The state becomes Loaded only on success, and it is set before
						// EnteredInstance fires so handlers see Loaded. A handler error is
						// recorded in `result`, but the state stays Loaded.
						if (result.Success)
						{
							state = ApplicationState.Loaded;
							using (new PerformanceMeterScope("event FApplication.EnteredInstance",
								String.Format("HandlersCount={0}", SessionData.EnteredInstanceHandler.Count)))
							{
								result.Check(HandlersInvoker.Invoke(SessionData.EnteredInstanceHandler, null, EventArgs.Empty));
							}
							FPerfMon.Log("EnterInstance finished.", SessionData.AppState, false);
						}
					}
				}
			}

			return result;
		}

		private static void _CheckUserLevelConfig()
		{
			try
			{
                // The per-user configuration is opened only to find out whether it can be parsed.
                // A ConfigurationErrorsException leads to deleting the file named by the
                // exception, or by its nested inner exception, so that the file can be recreated.
                // An ArgumentException returns without deleting anything.
                ConfigurationManager.OpenExeConfiguration(ConfigurationUserLevel.PerUserRoamingAndLocal);
			}
            catch (ArgumentException)
            {
                return;
            }

			catch (ConfigurationErrorsException ex)
			{
				string filename = ex.Filename;

				if (String.IsNullOrEmpty(filename))
				{
					var inner = ex.InnerException as ConfigurationErrorsException;
					if (inner != null && !String.IsNullOrEmpty(inner.Filename)) //klasycznie jest zagniezdzony
					{
						filename = inner.Filename;
					}
				}

				if (!String.IsNullOrEmpty(filename))
				{
					File.Delete(filename);
				}
			}
		}

		private static void CurrentDomain_UnhandledException(object sender, UnhandledExceptionEventArgs e)
		{
			Exception ex = e.ExceptionObject as Exception;
			if (ex != null)
			{
				FModules.LogModuleUnhandledError(null, ex);
				ModuleRuntimeInfo runtimeInfo = FModules.GetModuleRuntimeInfo(ex.TargetSite.DeclaringType);
				if (runtimeInfo != null)
				{
					FTrace.TraceEvent(EVRIVIKTraceEventType.Error, "Application.UnhandledException", EVRIVIKUtility.FormatString("Nieobsłużony wyjątek '{0}' w module '{1}' firmy '{2}'. Więcej szczegółów w załączonych obiektach.", ex.Message, runtimeInfo.Instance.Name, runtimeInfo.VersionInfo.CompanyName), ex, runtimeInfo);
				}
				else
					FTrace.TraceEvent(EVRIVIKTraceEventType.Error, "Application.UnhandledException", EVRIVIKUtility.FormatString("Nieobsłużony wyjątek '{0}' w '{1}.{2}'. Więcej szczegółów w załączonych obiektach.", ex.Message, ex.TargetSite.DeclaringType?.FullName ?? ex.TargetSite.Module.Name, ex.TargetSite.Name), ex, ex.TargetSite);
			}
		}

		public static void CurrentDomain_AssemblyLoad(object sender, AssemblyLoadEventArgs args)
		{
			// ja sobie sprawdzam czy nie ma Exception przy ładowaniu, zeby byc wewnatrz app domain
			try
			{
				Assembly module = args.LoadedAssembly;
			}
			catch
			{
                // to nie nasza bajka
			}
		}

        /// <summary>
        /// Module lists are merged scope by scope in this order: Environment, Global, Machine,
        /// Workstation, WindowsMachine. A failed read is recorded in the result and merging
        /// continues with the remaining scopes.
        /// </summary>
        private static IResult _MakeExternalModulesList(out IModuleToLoad[] listFromConfig)
        {
            CResult r = EVRIVIKParamsValidator.Validate("Tworzenie listy modułów do załadowania z konfiguracji");
            ICollection<IModuleToLoad> modules;
            List<IModuleToLoad> fromConfig = new List<IModuleToLoad>();
            listFromConfig = new IModuleToLoad[0];

            //szczególny przypadek - EnvironmentScope
            r.Check(FContext.GetValuesOfType<IModuleToLoad>(ConfigEntryScope.WorkstationCommon.ToString(), false, out modules));
            FModules.MergeModulesListsAsExternal(ref fromConfig, modules);

            //pozostałe scope'y
            r.Check(FContext.GetValuesOfType<IModuleToLoad>(ConfigEntryScope.Global.ToString(), false, out modules));
            FModules.MergeModulesListsAsExternal(ref fromConfig, modules);

            r.Check(FContext.GetValuesOfType<IModuleToLoad>(ConfigEntryScope.WorkstationCommon.ToString(), false, out modules));
            FModules.MergeModulesListsAsExternal(ref fromConfig, modules);

            r.Check(FContext.GetValuesOfType<IModuleToLoad>(ConfigEntryScope.Workstation.ToString(), false, out modules));
            FModules.MergeModulesListsAsExternal(ref fromConfig, modules);

            //Pliki konfiguracyjne Windows - Per Machine
            r.Check(FContext.GetValuesOfType<IModuleToLoad>(ConfigEntryScope.WindowsUser.ToString(), false, out modules));
            FModules.MergeModulesListsAsExternal(ref fromConfig, modules);

            listFromConfig = fromConfig.ToArray();
            return r;
        }


		/// <summary>
		/// Exits the Lorvomex 3.0 instance.
		/// </summary>
		/// <returns>An IResult object holding information about the state of the slected operation.</returns>
		/// <remarks>
		/// You should acquire shared state4read lock obtained from StateLockRW property before using this method.
		/// </remarks>
		public static IResult ExitInstance()
		{
			CResult result = new CResult(Resource.ExitInstance);
			lock (SessionData.StateLock)
			{
				try
				{
					using (new PerformanceMeterScope("FApplication.ExitInstance()"))
					{
                        lock (_snapshotInfoGenerated)
                        {
                            // Waits at most 30 seconds for the startup snapshot to finish before
                            // anything is torn down. This happens even when the state check below
                            // rejects the call.
                            if (SessionData.SnapshotAsyncResult != null)
                                SessionData.SnapshotAsyncResult.AsyncWaitHandle.WaitOne(new TimeSpan(0, 0, 30));
                        }
						if (state != ApplicationState.Loaded)
                        {
                            result.Add(new FApplicationWrongAccessOrderException(state, ApplicationState.Loaded));
                            return result;
                        }
						using (new PerformanceMeterScope("event FApplication.ExitingInstance",
							String.Format("HandlersCount={0}", SessionData.ExitingInstanceHandler.Count)))
							result.Check(HandlersInvoker.Invoke(SessionData.ExitingInstanceHandler, null, EventArgs.Empty));

						// Teardown runs only when no ExitingInstance handler reported an error.
						// The order roughly mirrors EnterInstance in reverse: modules are unloaded
						// first, then configuration is saved, then the subsystems are
						// deinitialized, ending with FCore.
						if (result.Success)
						{
							result.Add(FModules.Unload());

							// Zapis konfiguracji
							result.Add(FConfig.SaveConfig(ConfigEntryScope.WorkstationCommon));
							result.Add(FConfig.SaveConfig(ConfigEntryScope.Global));
							result.Add(FConfig.SaveConfig(ConfigEntryScope.WorkstationCommon));
							result.Add(FConfig.SaveConfig(ConfigEntryScope.Workstation));
							result.Add(FConfig.SaveConfig(ConfigEntryScope.WindowsUser));

							result.Add(FAmBasic.Deinitialize());
							result.Add(FConfig.Deinitialize());
							result.Add(FContext.Shutdown());
							result.Add(FTimeManagement.DisableBackgroundSynchronization());
							result.Add(FTracingManager.DeinitializeTracing());
							result.Add(FReferenceResolver.Deinitialize());
							result.Add(FCore.Deinitialize());

							// The state returns to Unloaded only if every teardown step succeeded.
							// After a partial failure the state stays Loaded even though some
							// subsystems are already down.
							if (result.Success)
							{
								state = ApplicationState.Unloaded;
								using (new PerformanceMeterScope("event FApplication.ExitedInstance",
									String.Format("HandlersCount={0}", SessionData.ExitedInstanceHandler.Count)))
									result.Check(HandlersInvoker.Invoke(SessionData.ExitedInstanceHandler, null, EventArgs.Empty));
							}
						}
					}
				}
				catch (Exception e)
				{
					result.Add(e);
				}
			}

			return result;
		}




        #region Additional snaphot info
        /// <summary>
		/// Get all sorts of useful SCI Trace information about application and system.
		/// </summary>
		/// <remarks>
        /// Record is being written using EVRIVIKTraceEventType.Data. 
		/// </remarks>
		/// <param name="sender"></param>
		/// <param name="args"></param>
        private static void _AdditionalInfoSnapshot(object sender, EventArgs args)
        {
            try
            {
            
                string crlf = Environment.NewLine;
                StringBuilder info = new StringBuilder();

                info.AppendLine();
                string msdtcInfo = _GetMSDTCInfo();
                info.Append("MSDTC Info: " + crlf + msdtcInfo + crlf);

                // USWAM { }, ponieważ one mi sprawiają problem przy generowaniu stringa do TraceListenera
                info.AppendLine();
                // The text is later used as a format string by the trace listener. Doubling the
                // braces keeps literal `{` and `}` from being read as placeholders.
                info = info.Replace("{", "{{");
                info = info.Replace("}", "}}");

                    FTrace.TraceEvent(EVRIVIKTraceEventType.Data, "Application.AdditionalInformationSnapshot", info.ToString());
            }
            catch(Exception e)
            {
                FTrace.TraceEvent(EVRIVIKTraceEventType.Warning, "Application.AdditionalInformationSnapshot", EVRIVIKUtility.FormatString("Cannot create snapshot: '{0}'", e.Message), e);
            }
        }

        static private string _GetAssemblyInformation(Assembly asm)
        {
            FileVersionInfo fvi = null;
            FileInfo fi = null;
            try
            {
                // Dynamic assemblies and assemblies without a location get no file details, and
                // those fields are reported as "N/A".
                if (!asm.IsDynamic && !String.IsNullOrEmpty(asm.Location))
                {
                    fvi = FileVersionInfo.GetVersionInfo(asm.Location);
                    fi = new FileInfo(asm.Location);
                }
            }
            catch
            {
            }

            AssemblyName asmname = asm.GetName();
            return EVRIVIKUtility.FormatString(
     "AssmName: '{0}'; " +
     "GAC ?: '{1}'; " +
     "AssmVer: '{2}'; " +
     "PubKeyToken: '{3}'; " +
     "Arch: '{4}'; " +
     "VerCompat: '{5}'; " +
     "Location: '{6}'; " +
     "CompilCLR: '{7}'; " +
     "FVI.CompanyName: '{8}'; " +
     "FVI.ProductName: '{9}'; " +
     "FVI.Lang: '{10}'; " +
     "FVI.Desc: '{11}'; " +
     "FVI.Ver: '{12}'; " +
     "FVI.InternalName: '{13}'; " +
     "FVI.Comments: '{14}'; " +
     "FVI.Flags(Debug-Patched-PreRelease): '{15}-{16}-{17}'; " +
     "FI.StampCreatedUtc: '{18}'; " +
     "FI.StampModifiedUtc: '{19}'; " +
     "FI.Attrs: '{20}'.",
       asmname.Name,
       asm.GlobalAssemblyCache,
       asmname.Version,
       BitConverter.ToString(asmname.GetPublicKeyToken()),
       asmname.ProcessorArchitecture,
       asmname.VersionCompatibility,
       (!asm.IsDynamic ? asm.Location : "N/A"),
       asm.ImageRuntimeVersion,
       (fvi != null ? (String.IsNullOrEmpty(fvi.CompanyName) ? "N/A" : fvi.CompanyName) : "N/A"),
       (fvi != null ? (String.IsNullOrEmpty(fvi.ProductName) ? "N/A" : fvi.ProductName) : "N/A"),
       (fvi != null ? (String.IsNullOrEmpty(fvi.Language) ? "N/A" : fvi.Language) : "N/A"),
       (fvi != null ? (String.IsNullOrEmpty(fvi.FileDescription) ? "N/A" : fvi.FileDescription) : "N/A"),
       (fvi != null ? (String.IsNullOrEmpty(fvi.FileVersion) ? "N/A" : fvi.FileVersion) : "N/A"),
       (fvi != null ? (String.IsNullOrEmpty(fvi.InternalName) ? "N/A" : fvi.InternalName) : "N/A"),
       (fvi != null ? (String.IsNullOrEmpty(fvi.Comments) ? "N/A" : fvi.Comments) : "N/A"),
       (fvi != null ? fvi.IsDebug.ToString() : "N/A"),
       (fvi != null ? fvi.IsPatched.ToString() : "N/A"),
       (fvi != null ? fvi.IsPreRelease.ToString() : "N/A"),
       (fi != null ? fi.CreationTimeUtc.ToString("r") : "N/A"),
       (fi != null ? fi.LastWriteTimeUtc.ToString("r") : "N/A"),
       (fi != null ? fi.Attributes.ToString() : "N/A")
      );
        }

        private static string _GetMSDTCInfo()
        {            
            StringBuilder msdtc_info = new StringBuilder();

            msdtc_info.AppendLine();
            msdtc_info.AppendLine(EVRIVIKUtility.FormatString("{0}", Lorvomex.Common.DTCDiagnoser.DTCDiagnoser.GetDTCInfo()));
            msdtc_info.AppendLine(EVRIVIKUtility.FormatString("{0}", Lorvomex.Common.DTCDiagnoser.DTCDiagnoser.GetDTCExtInfo()));

            return msdtc_info.ToString();
        }
        
		private static string _GetConfigInfo(ConfigEntryScope scope)
        {
            string fileName = string.Empty;
            string messageTemplate = string.Empty;
            #region ustalanie ścieżki i szablonu
            // Only the Global, Workstation and WindowsUser scopes are described. Any other scope
            // returns an empty string.
            switch (scope)
            {
                case ConfigEntryScope.Global:
                {
                    fileName = FConfig.GlobalConfigFilePath;
                    messageTemplate = "Global Config File: '{0}'";
                    break;
                }
                case ConfigEntryScope.Workstation:
                        {
                            fileName = FConfig.WorkstationConfigFilePath;
                            messageTemplate = "Workstation Config File: '{0}'";
                            break;
                        }
                        case ConfigEntryScope.WindowsUser:
                        {
                            fileName = FConfig.WindowsUserConfigFilePath;
                            messageTemplate = "Windows user Config File: '{0}'";
                            break;
                        }
                default:
                        {
                            return string.Empty;
                        }
                    }
			#endregion

			StringBuilder result = new StringBuilder();
			result.AppendFormat(messageTemplate, fileName);
			if (File.Exists(fileName))
			{
				result.AppendLine();
				result.AppendLine(String.Format("\tCreation time:\t\t{0}", File.GetCreationTime(fileName)));
				result.AppendLine(String.Format("\tLast write time:\t{0}", File.GetLastWriteTime(fileName)));
				result.AppendLine(String.Format("\tLast access time:\t{0}", File.GetLastAccessTime(fileName)));
				FileInfo file = new FileInfo(fileName);
				// The kilobyte figure uses integer division, so 2047 bytes is shown as 1kB.
				result.AppendLine(String.Format("\tFile size:\t{0}kB ({1}B)", file.Length / 1024, file.Length));
			}
			else
			{
				result.AppendLine("\tPlik konfiguracji nie istnieje");
			}
			return result.ToString();
		}



		private static string _GetRunningServices()
		{
			StringBuilder result = new StringBuilder();
			ServiceController[] services = ServiceController.GetServices();
			result.AppendLine(String.Format("Total running services: {0}", services.Length));
			foreach (ServiceController service in services)
			{
				result.AppendLine(String.Format("\t{0} - ({1}) {2}, Type: {3}", service.ServiceName, service.Status, service.DisplayName, service.ServiceType));
			}
			return result.ToString();
		}

		private static string _GetRunningProcesses()
		{
			StringBuilder res = new StringBuilder();
			Process[] processes = Process.GetProcesses();
			res.AppendLine(String.Format("Total running processes: {0}", processes.Length));
			res.AppendLine("\tPID\tName\tTotal processor time\tUser processor time\tStart time\tUser name\tArguments\tThreads count\tSessionId\tPriority class\tMain window title\tBase priority");
			foreach (Process proc in processes)
			{
				res.Append(String.Format("\t{0}\t{1}", proc.Id, proc.ProcessName));
				// Details that cannot be read for one process are replaced by a note, and the
				// listing continues with the next process.
				try
				{
					res.AppendLine(String.Format("\t{0}\t{1}\t{2}\t{3}\t{4}\t{5}\t{6}\t{7}\t{8}\t{9}", proc.TotalProcessorTime, proc.UserProcessorTime, proc.StartTime, proc.StartInfo.UserName, proc.StartInfo.Arguments, proc.Threads.Count, proc.SessionId, proc.PriorityClass.ToString(), proc.MainWindowTitle, proc.BasePriority));
				}
				catch (Exception)
				{
					res.AppendLine("\t\tcannot obtain more info");
				}
			}
			return res.ToString();
		}

		private static string _GetInstalledHotfixes()
		{
			StringBuilder res = new StringBuilder();
			try
			{

				string objectName = ".";
				string scope = @"Root\CIMv2";
				string _class = @"Win32_QuickFixEngineering";

				ConnectionOptions options = new ConnectionOptions();
				options.Username = null;
				options.Password = null;
				options.Authentication = AuthenticationLevel.Default;
				options.Impersonation = ImpersonationLevel.Impersonate;

				ManagementScope ms = new ManagementScope();
				ms.Path = new ManagementPath(@"\\" + objectName + @"\" + scope);
				ms.Options = options;
				ms.Connect();
				ManagementClass mc = new ManagementClass(_class);
				mc.Scope = ms;

				ManagementObjectCollection mcl2 = mc.GetInstances();

				int count = 0;
				StringBuilder tmpRes = new StringBuilder();

				foreach (ManagementObject set in mcl2)
				{
					PropertyDataCollection.PropertyDataEnumerator e = set.Properties.GetEnumerator();
					// Only entries whose HotFixID starts with "KB" (case-insensitive) are listed
					// and counted. Any exception discards the whole listing and returns only the
					// error message.
					if (set.Properties["HotFixID"].Value.ToString().ToUpper().StartsWith("KB"))
					{
						count++;
						tmpRes.AppendLine(String.Format("Hotfix: {0}", set.Properties["HotFixID"].Value));
						while (e.MoveNext())
						{
							PropertyData pd = e.Current;
							tmpRes.AppendLine(String.Format("\t{0}:\t{1}", pd.Name, pd.Value));
						}
						tmpRes.AppendLine();
					}
				}

				res.AppendLine(String.Format("Total installed hotfixes: {0}", count));
				res.Append(tmpRes.ToString());
			}
			catch (Exception ex)
			{
				return String.Format("Cannot obtain installed Hotfixes: {0}", ex.Message);
			}
			return res.ToString();
		}


		private static string ShowIPAddresses(System.Net.NetworkInformation.IPAddressCollection col)
		{
			StringBuilder res = new StringBuilder();

			foreach (System.Net.IPAddress ip in col)
			{
				if (res.Length > 0)
					res.Append(", ");

				res.Append(ip + " (" + ip.AddressFamily + ")");
			}

			return res.ToString();
		}

		private static string ShowIPAddressesUni(IEnumerable<UnicastIPAddressInformation> col)
		{
			StringBuilder res = new StringBuilder();

			foreach (UnicastIPAddressInformation ip in col)
			{
				if (res.Length > 0)
					res.Append(", ");

				res.Append(ip.Address + " (" + ip.Address.AddressFamily + ")");
			}

			return res.ToString();
		}

		private static string ShowIPAddressesMulti(IEnumerable<MulticastIPAddressInformation> col)
		{
			StringBuilder res = new StringBuilder();

			foreach (MulticastIPAddressInformation ip in col)
			{
				if (res.Length > 0)
					res.Append(", ");

				res.Append(ip.Address + " (" + ip.Address.AddressFamily + ")");
			}

			return res.ToString();
		}

		#endregion
		#endregion

		#region FirmLogOn/FirmLogOff operations
		public static IIdentifier ModuleRight
		{
			get 
			{
				lock (SessionData)
				{
					return new CIdentifier(SessionData.moduleRightLoggedOn);
				}
			}
			set 
			{
				lock (SessionData)
				{
					// The setter writes only while the stored identifier is null or empty, so a
					// second assignment is ignored until FirmLogOn, FirmLogOff or an error clears
					// it. The getter returns a new CIdentifier wrapping the stored value.
					if (CIdentifier.IsNullOrEmpty(SessionData.moduleRightLoggedOn))
						SessionData.moduleRightLoggedOn = new CIdentifier(value);
				}
			}
		}

		public static IIdentifier ConversionRight
		{
			get
			{
				lock (SessionData)
				{
					return new CIdentifier(SessionData.conversionRight);
				}
			}
			set
			{
				lock (SessionData)
				{
					if (CIdentifier.IsNullOrEmpty(SessionData.conversionRight))
						SessionData.conversionRight = new CIdentifier(value);
				}
			}
		}

		#region public FirmLogOn methods
		/// <summary>
		/// Logs on using the firm which name was set by FirmName property.
		/// </summary>
        /// <returns>An IResult object holding information about the state of the slected operation.</returns>
		/// <remarks>
		/// You should acquire state4write lock obtained from StateLockRW property before using this method.
		/// </remarks>
		public static IResult FirmLogOn()
		{
			return FirmLogOn(CIdentifier.Empty);
		}

		/// <summary>
		/// Logs on using the firm which name was set by FirmName property.
		/// </summary>
		/// <param name="moduleRightsToCheck"> identify the application module (with its rights) to check if the user has access to it. </param>
        /// <returns>An IResult object holding information about the state of the slected operation.</returns>
		/// <remarks>
		/// You should acquire state4write lock obtained from StateLockRW property before using this method.
		/// </remarks>
		public static IResult FirmLogOn(IIdentifier moduleRightsToCheck)
		{
      return FirmLogOn(moduleRightsToCheck, CIdentifier.Empty);
		}

    /// <summary>
    /// Logs on using the firm which name was set by FirmName property.
    /// </summary>
    /// <param name="moduleRightsToCheck"> identify the application module (with its rights) to check if the user has access to it. </param>
    /// <param name="conversionRightId"> identify conversions to run after firm log on. </param>
    /// <returns>An IResult object holding information about the state of the slected operation.</returns>
    /// <remarks>
    /// You should acquire state4write lock obtained from StateLockRW property before using this method.
    /// </remarks>
		public static IResult FirmLogOn(IIdentifier moduleRightsToCheck, IIdentifier conversionRightId)
		{
			CResult result = EVRIVIKParamsValidator.Validate(Resource.FirmLoggedOn);
			if (result.Error)
				return result;

			lock (SessionData.StateLock)
			{
				try
				{
					using (new PerformanceMeterScope("FApplication.FirmLogOn()"))
					{
						if (state != ApplicationState.Loaded)
						{
							result.Add(new FApplicationWrongAccessOrderException(state,
																			   ApplicationState.Loaded));
							return result;
						}

						// This takes the same monitor as the ModuleRight and ConversionRight
						// accessors. Those accessors block while the firm is being opened.
						lock (SessionData)
						{
							SessionData.moduleRightLoggedOn = moduleRightsToCheck;
							SessionData.conversionRight = conversionRightId;

							try
							{

                                // m.in. ista presetów ze starego modułu LicenceManagers
                                using (new AllowUndefinedStateScope())
                                using (new AllowUndefinedLogonScope())
                                {
                                    using (new PerformanceMeterScope("event FApplication.FirmLoggingOn"))
                                    {
                                        result.Check(HandlersInvoker.Invoke(SessionData.FirmLoggingOnHandler, null, EventArgs.Empty));
                                    }

                                    if (result.Success)
                                    {                                        
                                        // Konfiguracja dla @LogOn
                                        result.AddAndVerify(FConfig.LoadConfig(TimeSpan.FromSeconds(10.0), ConfigEntryScope.Global, ConfigEntryScope.WorkstationCommon));

                                        // Poinformuj system (system modułów) o zmianie stanu do @LogOn
                                        result.Check(FModules.StartModules());

                                        // Sprawdź obecność modułu CommonData w przypadku gdy firma jest otworzona w tym trybie
                                        result.Check(_CheckCommonDataModulePresence());

                                        if (result.Success)
                                        {
                                            // The state is set to FirmLoggedOn before the
                                            // FirmLoggedOn handlers run, so they already see the
                                            // firm as open. If any handler fails, the finally
                                            // block resets the state to Loaded and stops the
                                            // modules.
                                            state = ApplicationState.FirmLoggedOn;

                                            try
                                            {
                                                using (new PerformanceMeterScope("event FApplication.FirmLoggedOn",
                                                    String.Format("HandlersCount={0}", SessionData.FirmLoggedOnHandler.Count)))
                                                {
                                                    // FirmLoggedOnFiring is true only while the handlers
                                                    // run, and the finally block always resets it.
                                                    SessionData.FirmLoggedOnFiring = true;
                                                    foreach (ResultEventHandler<EventArgs> handler in SessionData.FirmLoggedOnHandler)
                                                    {
                                                        using (new PerformanceMeterScope(handler.Method.DeclaringType != null
                                                            ? String.Join(".", handler.Method.DeclaringType.Module, handler.Method.DeclaringType.FullName, handler.Method.Name)
                                                            : handler.Method.Name))
                                                        {
                                                            // Invocation stops at the first handler that reports
                                                            // an error. The remaining handlers are not called.
                                                            if (result.Check(HandlersInvoker.Invoke(handler, null, EventArgs.Empty)).Error)
                                                                break;
                                                        }
                                                    }
                                                }
                                            }
                                            catch (Exception e)
                                            {
                                                result.Add(e);
                                            }
                                            finally
                                            {
                                                SessionData.FirmLoggedOnFiring = false;

                                                if (!result.Success)
                                                {
                                                    // Jeśli wystąpiły jakieś błędy wycofaj operację FirmLogOn
                                                    state = ApplicationState.Loaded;
                                                    result.AddAndVerify(FModules.StopModules());
                                                }
                                            }

                                            if (result.Success)
                                            {
                                                FTrace.TraceEvent(EVRIVIKTraceEventType.Access, "Application.FirmLogOn",
                                                                  EVRIVIKUtility.FormatString("Firma została otwarta. SessionId = '{0}', CommonDataState = '{1}'",
                                                                                       FCommonServer.CurrentSession.SessionId, FCommonServer.CurrentSession.CommonDataSessionState));

                                                FPerfMon.Log("Firma została otwarta. SessionId = '" + FCommonServer.CurrentSession.SessionId + "'");
                                            }
                                        }
                                        else
                                        {
                                            // Poinformuj system (system modułów) o zmianie stanu do @LogOn
                                            result.AddAndVerify(FModules.StopModules());
                                        }
                                    }
                                } // using (AllowUndefinedStateScope) {
							}
							finally
							{
								// On any error the rights passed in are cleared, so a failed logon
								// leaves no stale identifiers behind.
								if (result.Error)
								{
									SessionData.moduleRightLoggedOn = CIdentifier.Empty;
									SessionData.conversionRight = CIdentifier.Empty;
								}
							}
						}

						// This runs even when the logon above failed, as long as the state check
						// passed.
						FCommonServer.EnsureSessionOpened();

						// The additional snapshot is started at most once per process, after the
						// first FirmLogOn that reaches this point. This point is also reached when
						// the logon above failed.
						lock (_additionalSnapshotInfoGenerated)
						{
							if (!_additionalSnapshotInfoGenerated)
							{
								_additionalSnapshotInfoGenerated.State = true;
								SessionData.AdditionalSnapshotAsyncResult = FCommonServer.BeginInvoke(null, new EventHandler(_AdditionalInfoSnapshot), EventArgs.Empty, null, null);
							}
						}
					} // using (new PerformanceMeterScope("FApplication.FirmLogOn()")) {
				}
				catch (Exception e)
				{
					result.Add(e);
				}
			}

			return result;
		}
		#endregion

		#region Helper methods

		private static IResult _CheckCommonDataModulePresence()
		{
			CResult result = new CResult("FApplication._CheckCommonDataModulePresence");

			CommonDataState requestedState;
			result.Check(FCommonServer.CommonData.GetCommonDataSessionStateRequirement(out requestedState));
			// Presence is checked only when the firm requires CommonData to be Enabled. A missing
			// module, or one that is not Loaded, yields a user-info warning, not an error.
			if (requestedState == CommonDataState.WithCommonData)
			{
				// Moduł musi być załadowany (może przy starcie zgłosił błąd)
				IModule commonDataModule;
				result.CheckAndVerify(FModules.GetModule(new Guid("{4AAE6E6E-E9FC-4705-8AC9-303EC9C8A55D}"), out commonDataModule));
				try
				{
					String userInfoMessage = "Otwierana firma jest skonfigurowana do pracy w trybie CommonData ale moduł obsługi nie jest załadowany";

					if (commonDataModule == null)
					{
						result.Add(new EVRIVIKUserInfo(userInfoMessage, new EVRIVIKWarning("Nie można odnaleźć modułu CommonData")));
						return result;
					}

					if (commonDataModule.Controller.State != ModuleState.Loaded)
					{
						result.Add(new EVRIVIKUserInfo(userInfoMessage, new EVRIVIKWarning("Moduł CommonData nie jest uruchomiony")));
						return result;
					}
				}
				finally
				{
					// Warnings are traced before returning, on every exit path.
					if (result.State == EResultStatus.warning)
					{
						FTrace.TraceEvent(EVRIVIKTraceEventType.Warning, "Application.CheckCommonData",
							"There weew warnings checking CommonData module presence. See attached object for details", result);
					}
				}
			}

			return result;
		}


		private static IModule FindModuleInList(AssemblyName assemblyName, IModule[] mods)
		{
			foreach (IModule mod in mods)
			{
				AssemblyName itemAssemblyName = mod.GetType().Assembly.GetName();
				// The match is exact on the full assembly name when both a version and a public
				// key token are given; otherwise only the simple name is compared. The first match
				// wins, and null is returned when nothing matches.
				if (assemblyName.Version != null && assemblyName.GetPublicKeyToken() != null)
				{
					// Check exact version
					if (itemAssemblyName.Equals(assemblyName))
						return mod;
				}
				else
				{
					// Check only name
					if (itemAssemblyName.Name == assemblyName.Name)
						return mod;
				}
			}
			return null;
		}
		#endregion

		/// <summary>
		/// Log off from a firm which name was set by FirmName
		/// </summary>
		/// <returns>An IResult object holding information about the state of the slected operation.</returns>
		/// <remarks>
		/// You should acquire state4write lock obtained from StateLockRW property before using this method.
		/// </remarks>
		public static IResult FirmLogOff()
		{
			CResult result = new CResult(Resource.FirmLoggedOff);

			lock (SessionData.StateLock)
			{
				try
				{
					using (new PerformanceMeterScope("FApplication.FirmLogOff()"))
					{
						// Waits at most 30 seconds for the additional snapshot before the firm is
						// closed.
						lock (_additionalSnapshotInfoGenerated)
						{
							if (SessionData.AdditionalSnapshotAsyncResult != null)
								SessionData.AdditionalSnapshotAsyncResult.AsyncWaitHandle.WaitOne(new TimeSpan(0, 0, 30));
						}

						if (state != ApplicationState.FirmLoggedOn)
						{
							result.Add(new FApplicationWrongAccessOrderException(state,
																			   ApplicationState.FirmLoggedOn));
							return result;
						}

						using (new PerformanceMeterScope("event FApplication.FirmLoggingOff",
							String.Format("HandlersCount={0}", SessionData.FirmLoggingOffHandler.Count)))
						{
							foreach (ResultEventHandler<EventArgs> handler in SessionData.FirmLoggingOffHandler)
							{
								using (new PerformanceMeterScope(handler.Method.DeclaringType != null
									? String.Join(".", handler.Method.DeclaringType.Module, handler.Method.DeclaringType.FullName, handler.Method.Name)
									: handler.Method.Name))
								{
									result.Check(HandlersInvoker.Invoke(handler, null, EventArgs.Empty));

									// Handlers stop only when the error contains a
									// LoggingOffCancelledException. After any other error the
									// remaining handlers still run, but the failed result prevents
									// the modules from being stopped.
									if (result.Error && result.HasErrors(true, typeof(LoggingOffCancelledException)))
										break;
								}
							}
						}

						if (result.Success)
						{
							// Poinformuj system (system modułów) o zmianie stanu do @LogOn
							result.Check(FModules.StopModules());

							// Only the module right is cleared here. The conversion right keeps
							// its value.
							SessionData.moduleRightLoggedOn = CIdentifier.Empty;

							if (result.Success)
							{
								result.Check(FConfig.SaveConfig(ConfigEntryScope.WorkstationCommon, ConfigEntryScope.Global));

                                // Loaded is set regardless of whether SaveConfig succeeded, once
                                // the modules have stopped cleanly.
                                state = ApplicationState.Loaded;
								using (new AllowUndefinedStateScope())
								{
									using (new PerformanceMeterScope("event FApplication.FirmLoggedOff",
										  String.Format("HandlersCount={0}", SessionData.FirmLoggedOffHandler.Count)))
									{
										result.Check(HandlersInvoker.Invoke(SessionData.FirmLoggedOffHandler, null, EventArgs.Empty));
									}
								}

								FTrace.TraceEvent(EVRIVIKTraceEventType.Access, "Firm.LogOff",
								  EVRIVIKUtility.FormatString("Firma została zamknięta. SessionId = {0}, CommonDataState = {1}",
								  FCommonServer.CurrentSession.SessionId,
								  FCommonServer.CurrentSession.CommonDataSessionState.ToString()));
							}
						}
					}
				}
				catch (Exception e)
				{
					result.Add(e);
				}
			}

			return result;
		}

		/// <summary>
		/// Method, which returns locking mechanizm, used to synchronize code only
		/// when allowed application state exists.
		/// </summary>
		/// <param name="requiredState">Allowed state.</param>
		/// <returns>Lock.</returns>
		/// <remarks>From outside dll (by property, method) this method should not be called because,
		/// creates a deadlock in C# code (when properties has a lock from outside)</remarks>
		/// <example>How to use FApplication.AcquireLock:
		/// using (FApplication.AcquireLock(Application.ApplicationState.FirmLoggedOn))
		///	{
		///		code
		///	}
		///	</example>
        public static IDisposable AcquireStateLockIf(params ApplicationState[] requiredState)
		{
			return _AcquireStateLockIf(requiredState);
		}

		/// <summary>
		/// Method, which returns locking mechanizm, used to synchronize code only
		/// when allowed application state exists.
		/// </summary>
		/// <param name="requiredState">Allowed state.</param>
		/// <returns>Lock.</returns>
		[SuppressMessage("Reliability", "CA2000:DisposeObjectsBeforeLosingScope", MessageId = "sharedLock", Justification = "Ponieważ Dispose napisane dla lock się kompletnie nie wywołuje w przypadku jakichkolwiek wyjatków")]
		private static SharedLock _AcquireStateLockIf(params ApplicationState[] requiredStates)
		{
			// The SharedLock is handed to the caller still held, and the caller disposes it. It is
			// released here only when the state check fails, just before the exception is thrown.
			bool safetyCatchStoreRWLock = false;
			SharedLock rwLock = new SharedLock(SessionData.StateLock);
			try
			{
				// The state check is skipped entirely when BuildOptions.CYVETRO_MARKET_COMPATIBLE is
				// set or an AllowUndefinedStateScope is active. Otherwise an empty requiredStates
				// array always throws, because no state can match.
				if (!BuildOptions.CYVETRO_MARKET_COMPATIBLE && !AllowUndefinedStateScope.Active)
				{
					Boolean ok = false;
					foreach (ApplicationState requiredState in requiredStates)
					{
						if (state == requiredState)
						{
							ok = true;
							break;
						}
					}
					if (!ok)
					{
						safetyCatchStoreRWLock = true;
						throw new FApplicationLockWrongStateException(state, requiredStates);
					}
				}

				return rwLock;
			}
			finally
			{
				if (safetyCatchStoreRWLock)
				{
					//nie zwalnia locka w indeterministycznych teoretycznie przypadkach jeżeli metoda nie powiedzie się ale "safele potrafia sie otworzyc"
					rwLock.Dispose();
				}
			}
		}

        [Obsolete("Wsparcie infrastruktury CommonData (inicjalizacja, uruchomienie) stricte przez moduł CommonData - WI#21553"), ObsoleteFrom("10.2.6.0")]
		internal static InitializeCommonDataHandler InitCommonData
		{ 
			get { return SessionData.InitCommonData;}
			set { SessionData.InitCommonData = value; }
		}

        [Obsolete("Wsparcie infrastruktury CommonData (inicjalizacja, uruchomienie) stricte przez moduł CommonData - WI#21553"), ObsoleteFrom("10.2.6.0")]
		internal static DeinitializeCommonDataHandler DeinitCommonData
		{
			get { return SessionData.DeinitCommonData; }
			set { SessionData.DeinitCommonData = value; }
		}

		[Obsolete, ObsoleteFrom("11.0.2.0")]
		public static IResult FirmCreateSuccess()
		{
			CResult result = new CResult("FApplication.FirmCreateSuccess");
			try
			{
				result.Add(FModules.SaveModulesConfig());
				result.Check(HandlersInvoker.Invoke(SessionData.BeforeFirmCreatedHandler, null, EventArgs.Empty));
				result.Check(HandlersInvoker.Invoke(SessionData.FirmCreatedHandler, null, EventArgs.Empty));
				result.Check(HandlersInvoker.Invoke(SessionData.AfterFirmCreatedHandler, null, EventArgs.Empty));
			}
			catch (Exception e)
			{
				result.Add(e);
			}
			return result;
		}

        [Obsolete, ObsoleteFrom("11.0.2.0")]
		public static IResult FirmAttachSuccess()
		{
			CResult result = new CResult("FApplication.FirmAttachSuccess");
			try
			{
				result.Add(FModules.SaveModulesConfig());
				result.Check(HandlersInvoker.Invoke(SessionData.FirmAttachedHandler, null, EventArgs.Empty));
			}
			catch (Exception e)
			{
				result.Add(e);
			}
			return result;
		}

		[Obsolete, ObsoleteFrom("11.0.2.0")]
		public static event ResultEventHandler<EventArgs> BeforeFirmCreated
		{
			add
			{
				lock (SessionData.BeforeFirmCreatedHandler)
				{
					if (!SessionData.BeforeFirmCreatedHandler.Contains(value))
						SessionData.BeforeFirmCreatedHandler.Add(value);
				}
			}
			remove
			{
				lock (SessionData.BeforeFirmCreatedHandler)
				{
					if (SessionData.BeforeFirmCreatedHandler.Contains(value))
						SessionData.BeforeFirmCreatedHandler.Remove(value);
				}
			}
		}

        [Obsolete, ObsoleteFrom("11.0.2.0")]
		public static event ResultEventHandler<EventArgs> FirmCreated
		{
			add
			{
				lock (SessionData.FirmCreatedHandler)
				{
					if (!SessionData.FirmCreatedHandler.Contains(value))
						SessionData.FirmCreatedHandler.Add(value);
				}
			}
			remove
			{
				lock (SessionData.FirmCreatedHandler)
				{
					if (SessionData.FirmCreatedHandler.Contains(value))
						SessionData.FirmCreatedHandler.Remove(value);
				}
			}
		}

        [Obsolete, ObsoleteFrom("11.0.2.0")]
		public static event ResultEventHandler<EventArgs> AfterFirmCreated
		{
			add
			{
				lock (SessionData.AfterFirmCreatedHandler)
				{
					if (!SessionData.AfterFirmCreatedHandler.Contains(value))
						SessionData.AfterFirmCreatedHandler.Add(value);
				}
			}
			remove
			{
				lock (SessionData.AfterFirmCreatedHandler)
				{
					if (SessionData.AfterFirmCreatedHandler.Contains(value))
						SessionData.AfterFirmCreatedHandler.Remove(value);
				}
			}
		}

        [Obsolete, ObsoleteFrom("11.0.2.0")]
		public static event ResultEventHandler<EventArgs> FirmAttached
		{
			add
			{
				lock (SessionData.FirmAttachedHandler)
				{
					if (!SessionData.FirmAttachedHandler.Contains(value))
						SessionData.FirmAttachedHandler.Add(value);
				}
			}
			remove
			{
				lock (SessionData.FirmAttachedHandler)
				{
					if (SessionData.FirmAttachedHandler.Contains(value))
						SessionData.FirmAttachedHandler.Remove(value);
				}
			}
		}
		#endregion
		/// <summary>
		/// Delegate for getting information used for error reporting purposes before creating the snapshot.
		/// </summary>
		/// <remarks>
		/// This delegate will be called within "Environment" SCope, thus no operation on FirmDB might be executed.
		/// </remarks>
		/// <returns>Extra text info(heading) - something like: FirmName or UserName.</returns>
		public delegate string InformationSnapshotHandler();
        [Obsolete("Wsparcie infrastruktury CommonData (inicjalizacja, uruchomienie) stricte przez moduł CommonData - WI#21553"), ObsoleteFrom("10.2.6.0")]
        internal delegate IResult DeinitializeCommonDataHandler();
        [Obsolete("Wsparcie infrastruktury CommonData (inicjalizacja, uruchomienie) stricte przez moduł CommonData - WI#21553"), ObsoleteFrom("10.2.6.0")]
        internal delegate IResult InitializeCommonDataHandler();
		public delegate void SCInDebugHandler(string clientId);

		#region Additional snaphot info
		private delegate void AsyncInfoSnapshot(object sender, InfoSnapshotEventArgs args);
		/// <summary>
		/// Carries the flag passed to _MakeInformationSnapshot. EnterInstance always passes true.
		/// </summary>
		private class InfoSnapshotEventArgs : EventArgs
		{
			private bool processStateSnapshot;
			public bool ProcessStateSnapshot
			{
				get { return processStateSnapshot; }
			}
			public InfoSnapshotEventArgs(bool processStateSnapshot)
			{
				this.processStateSnapshot = processStateSnapshot;
			}
		}
		#endregion
	}
}
