using System;
using System.Data;
using System.Data.Common;
using System.Diagnostics;
using System.Runtime.Serialization;
using System.Text;
using System.ComponentModel;
using System.Collections.Generic;
using System.IO;

using Lorvomex.Common.Resources;
using Lorvomex.Common.Defs;
using Lorvomex.Common.Defs.Tracing;

namespace Lorvomex.Common.DAL
{
	/// <summary>
	/// Klasa pomocnicza zwiazana z Wymuszeniem w Data Access Layer (migracja danych).
	/// </summary>
	public static class FDALUpgrader
	{
		#region [+] private static readonly string sessionkey = null;

		private static readonly string sessionkey = null;

		#endregion [+] private static readonly string sessionkey = null;

		#region [+] public const string TRACE_ID = "data_upgrade";

		/// <summary>
		/// Identyfikator śledzenia dla realizacji procesu mechanizmu konwersji danych.
		/// </summary>
		[System.Obsolete("Proszę nie używać tego identyikatora, należy podawać łańcuch znaków w postaci NazwaObiektu.NazwaAkcji")]
		[ObsoleteFrom("15.0.508.0")]
		public const string TRACE_ID = "data_upgrade";

		#endregion [+] public const string TRACE_ID = "data_upgrade";

		#region [+] public const string INSERT_IDENTITY_KEY = "INSERT_IDENTITY";

		/// <summary>
		/// Klucz wartości kontekstu użytkownika rozszerzającego klasę <c>CAccessConfigData</c>.
		/// </summary>
		public const string INSERT_IDENTITY_KEY = "INSERT_IDENTITY";

		#endregion [+] public const string INSERT_IDENTITY_KEY = "INSERT_IDENTITY";

		#region [+] private const string COL_CFG_DATA = "ConfigData";
		private const string COL_CFG_DATA = "ConfigData";
		#endregion [+] private const string COL_CFG_DATA = "ConfigData";

		#region [+] private const string COL_ID = "Id";
		private const string COL_ID = "Id";
		#endregion [+] private const string COL_ID = "Id";

		#region [+] private const string COL_GUID = "Guid";
		private const string COL_GUID = "Guid";
		#endregion [+] private const string COL_GUID = "Guid";

		#region [+] private const string COL_LOGIN = "LoginName";
		private const string COL_LOGIN = "LoginName";
		#endregion [+] private const string COL_LOGIN = "LoginName";

		static FDALUpgrader()
		{
			// A new Guid per process keeps the key from clashing with other session entries.
			sessionkey = String.Concat(typeof(FDALUpgrader).Name, "_", Guid.NewGuid());

			// Per-session state, including the handler dictionary, is prepared on each session
			// open; this registration runs once, from the static constructor.
			FCommonServer.SessionOpened += new EventHandler<SessionArgs>(FCommonServer_SessionOpened);
		}

		/// <summary>
		/// Calling this only forces the static constructor, and with it the subscription to
		/// session-open events.
		/// </summary>
		public static void StaticConstruct()
		{
		}

		private static void FCommonServer_SessionOpened(object sender, SessionArgs e)
		{
			#region Extended property of SessionData

			// Slownik handler'ow upgradeowania innych tabel.
			SessionData.UpgradeHandlers = new Dictionary<string, TableUpgradeEventHandler>();

			#endregion

			// Przygotowanie obslugi zdarzen.

			DALFRegistration.RegisterEntitiesEvent += new DALFRegistration.RegisterEntitiesEventHandler(DALFRegistration_RegisterEntitiesEvent);

			// A handler is added on every session open, so later sessions add duplicate
			// subscriptions to these static events.
			FDatabase.MigrateDatabase += new ResultEventHandler<MigrateDatabaseEventArgs>(FDatabase_MigrateDatabase);
		}

		private static IResult DALFRegistration_RegisterEntitiesEvent(DALFRegistration.RegisterEntitiesEventArgs e)
		{
			return DALFRegistration.RegisterEntitiesDefault(new DSTablesConfig(), true);
		}

		///<summary>
		///Pierwsza wersja obiektów wspólnych w bazie danych.
		///</summary>
		public static Version FirstCommonDatabaseVersion
		{
			get
			{
				return new Version("11.0.0.0");
			}
		}

		#region [+] SessionData

		private static CSessionData SessionData
		{
			get
			{
				// Data is kept per session under a key unique to this process, so each session has
				// its own flags, handlers and results.
				CSessionData data = FCommonServer.CurrentSession.GetData<CSessionData>(sessionkey);

				if (data == null)
				{
					data = new CSessionData();

					FCommonServer.CurrentSession[sessionkey] = data;
				}

				return data;
			}
		}

		private class CSessionData
		{
			#region Event StartingUpgrade

			/// <summary>
			/// Zdarzenie wystąpi podczas uruchamiania procedury wymuszenia.
			/// Obsługa tego zdarzenia umożliwia rezygnację z dalszej procedury wymuszenia
			/// a tym samym wymagana będzie zmiana sposobu przeprowadzania procedury wymuszenia
			/// (w szczególności procedura wymuszania nie powinna być wtedy wywoływana wyjątkowo przez metodę <see cref="FDALUpgrader.FinalizeUpgrade"/>).
			/// </summary>
			public event StartingUpgradeEventHandler StartingUpgrade;

			#endregion

			#region Event UpgradeCancelled

			private EventHandler UpgradeCancelledHandler;

			/// <summary>
			/// Zdarzenie wystąpi po anulowaniu procedury wymuszenia.
			/// </summary>
			public event EventHandler UpgradeCancelled
			{
				// Only one handler is kept: adding replaces the previous one, and removing clears
				// it no matter which handler is passed.
				add
				{
					UpgradeCancelledHandler = value;
				}
				remove
				{
					UpgradeCancelledHandler = null;
				}
			}

			#endregion

			#region Event RequestExitOnUpgradeCancel

			/// <summary>
			/// Zdarzenie wystąpi po anulowaniu procedury wymuszenia.
			/// Ustawienie <c>Cancel</c> zapobiega zamknięciu aplikacji.
			/// </summary>
			public event CancelEventHandler RequestExitOnUpgradeCancel;

			#endregion

			#region Event UpgradeImpossible

			/// <summary>
			/// Zdarzenie wystąpi w przypadku braku możliwości przeprowadzenia konwersji bazy danych.
			/// </summary>
			public event EventHandler UpgradeImpossible;

			#endregion

			public void Initialize()
			{
			}

			public void Deinitialize()
			{
				Initialized.State = false;
			}

			public void FireStartingUpgrade(StartingUpgradeEventArgs args)
			{
				if (StartingUpgrade != null)
				{
					Delegate[] handlers = StartingUpgrade.GetInvocationList();

					// Handlers run one by one and the loop stops at the first one that sets
					// Cancel, so later handlers never see the event.
					foreach (StartingUpgradeEventHandler uuh in handlers)
					{
						EVRIVIKUtility.Verify(HandlersInvoker.Invoke(uuh, new Object[] { null, args }));

						if (args.Cancel)
						{
							break;
						}
					}
				}
			}

			public void FireUpgradeCancelled()
			{
				if (UpgradeCancelledHandler != null)
				{
					UpgradeCancelledHandler(null, new EventArgs());
				}
			}

			public void FireRequestingExitOnUpgradeCancel(CancelEventArgs args)
			{
				if (RequestExitOnUpgradeCancel != null)
				{
					RequestExitOnUpgradeCancel(null, args);
				}
			}

			public void FireUpgradeImpossible()
			{
				if (UpgradeImpossible != null)
				{
					UpgradeImpossible(null, new EventArgs());
				}
			}

			///<summary>
			///Przechowuje informację czy klasa FDALUpgrader jest w trakcie inicjacji (czy uruchomiona metoda <see cref="M:Lorvomex.Common.DAL.FDALUpgrader.Initialize"/>).
			///</summary>
			public bool Initializing = false;

			///<summary>
			///Przechowuje informację czy dokonano jakiejkolwiek faktycznej konwersji danych.
			///</summary>
			public bool UpgradePerformed = false;

			///<summary>
			///Przechowuje rezultat wykonania procedury wymuszenia (konwersji danych).
			///</summary>
			public CResult LastUpgradeResult = null;

			///<summary>
			///Zlicza czas wykonywania procedury wymuszenia (konwersji danych)
			///</summary>
			public TimeSpan LastUpgradeTimeSpan = TimeSpan.Zero;

			///<summary>
			///Słownik handlerów aktualizujacych poszczególne tabele.
			///</summary>
			public Dictionary<String, TableUpgradeEventHandler> UpgradeHandlers = null;

			/// <summary>
			/// Określa, że w trakcie wykonywania jest konwersja węzła CMN.
			/// </summary>
			public bool UpgradingCommon;

			///<summary>
			///Przechowuje status obsługi modułu wymuszenia. Przed wykonaniem jakiejkolwiek funkcji wymuszenia należy sprawdzić stan tego atrybutu. Jeśli jest <code>False</code>, należy wywołać <see cref="M:Lorvomex.Common.DAL.FDALUpgrader.Initialize"/>.
			///</summary>
			public BoolLock Initialized = new BoolLock(false);
		}

		#endregion [+] SessionData

		#region [+] private static SessionData m_Initialized

		private static BoolLock m_Initialized
		{
			get
			{
				return SessionData.Initialized;
			}
			set
			{
				SessionData.Initialized = value;
			}
		}

		#endregion [+] private static SessionData m_Initialized

		#region [+] private static bool m_Initializing

		private static Boolean m_Initializing
		{
			get
			{
				return SessionData.Initializing;
			}
			set
			{
				SessionData.Initializing = value;
			}
		}

		#endregion [+] private static bool m_Initializing

		#region [+] internal static IResult Initialize()
		/// <summary>
		/// Inicjuje udostępniany moduł wymuszania aplikacji.
		/// Wykonuje wszystkie opercje, które powinny zostać wykonane przed rozpoczęciem
		/// wymuszania danych.
		/// </summary>
		/// <returns></returns>
		internal static IResult Initialize()
		{
			CResult r = CResult.New(DALResource.FDALUpgrader_initialize);

			// 1. Inicjuję moduł DAL.

			if (!r.Check(DALFExec.Initialize()))
			{
				return r;
			}

			// 2. Inicjuję moduł wymuszeń.

			try
			{
				// The lock object is the per-session BoolLock; replacing it through the setter
				// would break this mutual exclusion.
				lock (m_Initialized)
				{
					// The check is made under the lock, so only one caller runs initialization; a
					// re-entrant call during initialization returns success.
					if (m_Initializing || m_Initialized) { return r; }

					try
					{
						m_Initializing = true;

						SessionData.Initialize();

						m_Initialized.State = true;
					}
					finally
					{
						m_Initializing = false;
					}
				}
			}
			catch (Exception err)
			{
				r.Add(err);
			}

			return r;
		}
		#endregion [+] internal static IResult Initialize()

		#region [+] internal static IResult Deinitialize()
		internal static IResult Deinitialize()
		{
			CResult r = CResult.New(DALResource.FDALUpgrader_deinitialize);

			// Deinicjuję moduł wymuszeń.

			try
			{
				lock (m_Initialized)
				{
					if (m_Initializing || !m_Initialized) { return r; }
					try
					{
						m_Initializing = true;
						SessionData.Deinitialize();
					}
					finally
					{
						m_Initializing = false;
					}
				}
			}
			catch (Exception err)
			{
				r.Add(err);
			}

			return r;
		}
		#endregion [+] internal static IResult Deinitialize()

		#region [+] StartingUpgrade Event
		/// <summary>
		/// Zdarzenie wystąpi podczas uruchamiania procedury wymuszenia.
		/// Obsługa tego zdarzenia umożliwia rezygnację z dalszej procedury wymuszenia
		/// a tym samym wymagana będzie zmiana sposobu przeprowadzania procedury wymuszenia
		/// (w szczególności procedura wymuszania nie powinna być wtedy wywoływana wyjątkowo przez metodę <see cref="FinalizeUpgrade"/>).
		/// </summary>
		public static event StartingUpgradeEventHandler StartingUpgrade
		{
			add
			{
				lock (SessionData)
				{
					SessionData.StartingUpgrade += value;
				}
			}
			remove
			{
				lock (SessionData)
				{
					SessionData.StartingUpgrade -= value;
				}
			}
		}

		private static bool CanStartUpgrade(Version oldCommonVersion, Version newCommonVersion)
		{
			StartingUpgradeEventArgs args = new StartingUpgradeEventArgs(oldCommonVersion, newCommonVersion);

			SessionData.FireStartingUpgrade(args);

			if (args.Cancel)
			{
				SessionData.FireUpgradeCancelled();

				CancelEventArgs pargs = new CancelEventArgs(false);

				SessionData.FireRequestingExitOnUpgradeCancel(pargs);

				// The application is asked to exit unless some handler sets Cancel; the args start
				// with Cancel false.
				if (!pargs.Cancel)
				{
					EVRIVIKUtility.Verify(FCore.RequestApplicationExit());
				}
			}

			return !args.Cancel;
		}

		#endregion

		#region [+] UpgradeCancelled Event
		/// <summary>
		/// Zdarzenie wystąpi po anulowaniu procedury wymuszenia przez obsługę zdarzenia <see cref="StartingUpgrade"/>.
		/// </summary>
		public static event EventHandler UpgradeCancelled
		{
			add
			{
				lock (SessionData)
				{
					SessionData.UpgradeCancelled += value;
				}
			}
			remove
			{
				lock (SessionData)
				{
					SessionData.UpgradeCancelled -= value;
				}
			}
		}

		#endregion

		#region [+] RequestExitOnUpgradeCancel Event
		/// <summary>
		/// Zdarzenie wystąpi po anulowaniu procedury wymuszenia przez obsługę zdarzenia <see cref="StartingUpgrade"/>.
		/// Ustawienie <c>Cancel</c> zapobiega zamknięciu aplikacji.
		/// </summary>
		public static event CancelEventHandler RequestExitOnUpgradeCancel
		{
			add
			{
				lock (SessionData)
				{
					SessionData.RequestExitOnUpgradeCancel += value;
				}
			}
			remove
			{
				lock (SessionData)
				{
					SessionData.RequestExitOnUpgradeCancel -= value;
				}
			}
		}

		#endregion

		///<summary>
		///Zdarzenie wystąpi w przypadku braku możliwości przeprowadzenia konwersji bazy danych.
		///</summary>
		public static event EventHandler UpgradeImpossible
		{
			add
			{
				lock (SessionData)
				{
					SessionData.UpgradeImpossible += value;
				}
			}
			remove
			{
				lock (SessionData)
				{
					SessionData.UpgradeImpossible -= value;
				}
			}
		}

		#region [+] FireUpgradeImpossible

		/// <summary>
		/// Umożliwia uruchomienie zdarzenia <see cref="UpgradeImpossible"/>.
		/// </summary>
		/// <returns></returns>
		public static IResult FireUpgradeImpossible()
		{
			CResult r = new CResult("FDALUpgrader.FireUpgradeImpossible");

			try
			{
				SessionData.FireUpgradeImpossible();
			}
			catch (Exception err)
			{
				r.Add(err);
			}

			return r;
		}

		#endregion [+] FireUpgradeImpossible

		///<summary>
		///Informuje, czy w trakcie wykonywania jest konwersja węzła CMN.
		///</summary>
		internal static Boolean UpgradingCommon { get { return SessionData.UpgradingCommon; } private set { SessionData.UpgradingCommon = value; } }

		///<summary>
		///Informuje, czy przy ostatniej operacji wykonywana była faktyczna konwersja danych.
		///</summary>
		public static Boolean UpgradePerformed { get { return SessionData.UpgradePerformed; } private set { SessionData.UpgradePerformed = value; } }

		///<summary>
		///Zwraca rezultat wykonania ostatniej procedury wymuszenia danych (konwersji).
		///Należy pamiętać, że nie wszystkie błędy powodują przerwanie procedury wymuszenia.
		///</summary>
		public static IResult LastUpgradeResult { get { return new CResult(SessionData.LastUpgradeResult); } private set { SessionData.LastUpgradeResult = new CResult(value); } }

		///<summary>
		///Zwraca czas wykonywania procedury wymuszenia danych (konwersji).
		///</summary>
		public static TimeSpan LastUpgradeTimeSpan { get { return SessionData.LastUpgradeTimeSpan; } private set { SessionData.LastUpgradeTimeSpan = value; } }

		#region [+] Obsługa zdarzenia FDatabase.MigratingDatabaseStructure.

		private static IResult FDatabase_MigrateDatabase(object sender, MigrateDatabaseEventArgs args)
		{
			CResult r = new CResult("FDatabase_MigrateDatabase");

			try
			{
				// Only reads the property; any exception it throws is recorded in the result.
				_ = args.MigrationParameters.IsProductLineMigrationNeeded;
			}
			catch (Exception err)
			{
				r.Add(err);
			}

			return r;
		}

		#endregion [+] Obsługa zdarzenia FDatabase.MigratingDatabaseStructure.

		private static Boolean IsTableInstalled(DataTable dt)
		{
			Boolean installed;

			EVRIVIKUtility.Verify(FDALInstaller.IsTableInstalled(dt, null, out installed));

			return installed;
		}

		private static Boolean IsTableActual(DataTable dt)
		{
			Boolean ok;

			EVRIVIKUtility.Verify(FDALInstaller.IsTableActual(dt, out ok));

			return ok;
		}

		///<summary>
		///Zwraca wersję obiektów wspólnych w bazie danych.
		///Jeżeli producent produktów w bazie nie istnieje lub w tabeli konfiguracji nie ma obiektów producenta, to wynik nie jest powodzeniem.
		///Jeżeli producent produktów w bazie istnieje ale w tabeli konfiguracji nie ma obiektów wspólnych (baza starsza niż ver. 10.0.0.0), to wynik jest komunikatem.
		///</summary>
		[System.Obsolete]
		[ObsoleteFrom("19.10.1.0")]
		public static IResult GetDataBaseCommonVersion(out Version dbVer)
		{
			CResult r = CResult.New("GetDataBaseCommonVersion");

			dbVer = null;

			if (r.Check(GetDataBaseCommonVersion(out DataBaseCommonVersionInfo dbvi)) && dbvi != null)
			{
				dbVer = dbvi.CommonVersion;
			}

			return r;
		}

		///<summary>
		///Zwraca informacje o wersji obiektów wspólnych w bazie danych.
		///Jeżeli Lorvomex.Interop nie istnieje lub w tabeli konfiguracji nie ma obiektów producenta, to nie zwraca informacji o wersji.
		///Jeżeli producent produktów w bazie istnieje ale w tabeli konfiguracji nie ma obiektów wspólnych (baza starsza niż ver. 10.0.0.0), to nie zwraca informacji o wersji.
		///</summary>
		[System.Obsolete]
		[ObsoleteFrom("19.10.1.0")]
		public static IResult GetDataBaseCommonVersion(out DataBaseCommonVersionInfo dbvi)
		{
			CResult r = CResult.New("GetDataBaseCommonVersion");

			dbvi = null;

			try
			{
				r.CheckAndVerify(FModulesVersions.GetModuleVersionByCode("CMN", out IModuleDataBaseVersion cv));

				if (cv != null)
				{
					dbvi = new DataBaseCommonVersionInfo();

					dbvi.CommonVersion = cv.Version;
					dbvi.InstallDate = cv.InstallDate;

					dbvi.UpgradeError = cv.VersionState == EVersionState.UpgradeError || cv.VersionState == EVersionState.UpgradeError;
					// A previous version equal to 0.0 counts as never upgraded.
					dbvi.Upgraded = (cv.PreviousVersion != null && cv.PreviousVersion != new Version());
				}
			}
			catch (Exception err)
			{
				r.Add(err);
			}

			return r;
		}

		// ----------

		[System.Obsolete]
		[ObsoleteFrom("19.10.1.0")]
		private static IResult SaveDSInTablesConfig(int order, Version commonObjectsVersion, DataSet ds)
		{
			return SaveDSInTablesConfig(order, commonObjectsVersion, commonObjectsVersion, ds);
		}

		[System.Obsolete]
		[ObsoleteFrom("19.10.1.0")]
		private static IResult SaveDSInTablesConfig(int order, Version commonObjectsVersion, Version minCommonVersion, DataSet ds)
		{
			CResult r = new CResult(DALResource.FDALUpgrader_SaveDSInTablesConfig);

			try
			{
				// Przenieś atrybuty atrybuty DAL do ich przechowalni (ExtendedProperty).
				DALMaker.MoveAttrs2ExtendedProp_NotCached(ds, true);

				// Tabela konfiguracji.

				DSTablesConfig.TablesConfigDataTable tcdt = new DSTablesConfig.TablesConfigDataTable();

				DSTablesConfig.TablesConfigRow tcr = tcdt.NewTablesConfigRow();

				tcr.Guid = Guid.NewGuid();
				tcr.CommonVersion = commonObjectsVersion.ToString();
				tcr.ServiceVersion = commonObjectsVersion.ToString();
				tcr.MinCommonVersion = minCommonVersion.ToString();
				tcr.OrderVersion = order;
				tcr.InstallDate = EVRIVIKDateTime.Now;

				r.Check(FFormatter.GetBinaryFormatter(out IFormatter bf));

				if (r.Success)
				{
					using (MemoryStream ms = new MemoryStream())
					{
						// The DataSet schema is stored as binary-formatter bytes in the
						// configuration row.
						bf.Serialize(ms, ds);

						tcr.DataSetSchema = ms.ToArray();
					}

					tcdt.AddTablesConfigRow(tcr);

					r.Add(DALFExec.ExecuteCmd("EVRIVIKReservedCommandSave", new DataTable[] { tcdt }));
				}
			}
			catch (Exception err)
			{
				r.Add(err);
			}

			return r;
		}

		// INSTALACJA.

		internal static IResult Install(IModuleInstallParams args)
		{
			// Installation records the core version as both common and minimum version, with order
			// 0 and an empty DataSet.
			return SaveDSInTablesConfig(0, EVRIVIKUtility.GetCoreVersion(), new DataSet());
		}

		// --------- MECHANIZMY FUNKCJI WYMUSZENIA ---------

		// -----------------------------------------------------

		/// <summary>
		/// Rozpoczyna wymuszanie modułów zarejestrowanych w środowisku systemu.
		/// </summary>
		/// <returns>Wynik metody.</returns>
		private static IResult BeginDBUpgrade(IModulesUpgradeParams modulesUpgradeParams)
		{
			CResult r = EVRIVIKParamsValidator.Validate("Rozpoczęcie konwersji bazy danych w DAL",
				new CParamValidator("modulesUpgradeParams", modulesUpgradeParams));

			if (!r) { return r; }

			try
			{
				using OperationProgressScope ops = new OperationProgressScope(r.FinishedOperationDescription, 100);

				ops.Begin(100, r.FinishedOperationDescription + " do wersji '{0}'", modulesUpgradeParams.TargetSystemVersion);

				// The reserved command is optional; when it is not registered, only the
				// active-connection check runs.
				r.CheckAndVerify(DALFRegistration.CommandExists("EVRIVIKReservedAnyEntity", "EVRIVIKReservedCommandBeginDBUpgrade", out Boolean exists));

				if (exists)
				{
					CDALRequest dr = new CDALRequest("EVRIVIKReservedCommandBeginDBUpgrade", new DataTable("EVRIVIKReservedAnyEntity"));

					dr.Parameters.Add(new DALParameter("UpgradeParams", DbType.Binary, modulesUpgradeParams));

					dr.ModulesCodes = modulesUpgradeParams.Keys;

					r.CheckAndVerify(DALFExec.ExecuteCmd(dr));
				}

				r.CheckAndVerify(DbConnectionsMonitor.VerifyActiveConnections());

				ops.End(r);
			}
			catch (Exception err)
			{
				r.Add(err);
			}

			return r;
		}

		#region [+] EndDBUpgrade

		private static IResult EndDBUpgrade(IModulesUpgradeParams modulesUpgradeParams)
		{
			CResult r = EVRIVIKParamsValidator.Validate("Zakończenie konwersji bazy danych w DAL",
				new CParamValidator("modulesUpgradeParams", modulesUpgradeParams));

			if (!r) { return r; }

			try
			{
				using OperationProgressScope ops = new OperationProgressScope(r.FinishedOperationDescription, 100);

				ops.Begin(100, r.FinishedOperationDescription + " do wersji '{0}'", modulesUpgradeParams.TargetSystemVersion);

				r.CheckAndVerify(DALFRegistration.CommandExists("EVRIVIKReservedAnyEntity", "EVRIVIKReservedCommandEndDBUpgrade", out Boolean exists));

				if (exists)
				{
					CDALRequest dr = new CDALRequest("EVRIVIKReservedCommandEndDBUpgrade", new DataTable("EVRIVIKReservedAnyEntity"));

					dr.Parameters.Add(new DALParameter("UpgradeParams", DbType.Binary, modulesUpgradeParams));

					dr.ModulesCodes = modulesUpgradeParams.Keys;

					r.CheckAndVerify(DALFExec.ExecuteCmd(dr));
				}

				r.CheckAndVerify(DbConnectionsMonitor.VerifyActiveConnections());

				ops.End(r);
			}
			catch (Exception err)
			{
				r.Add(err);
			}

			return r;
		}

		#endregion [+] EndDBUpgrade

		// Funkcja external - wywoływana poza DAL.
		// Przyjmosuje stan tabeli i pozostawia w niej dane i schemat zgodny z zarejestrowaną encją właściciela.

		///<summary>
		///Funkcja informuje mechanizm wymuszeń o zewnętrznie wykonywanej zmiany struktury tabeli.
		///Ponieważ tabele nie są wymuszane jeden po drugim lecz jest to realizowane za pośrednictwem zdarzeń,
		///mechanizm wymuszeń nie wykrywa zewnętrznych zmian w strukturach tabel.
		///Dlatego niezbędne jest wywoływanie tej metody zawsze kiedy zmianie ulega struktura DataSetu lub indywidualnej tabelii. 
		///</summary>
		public static IResult OnTableSchemaChangedExternal(DataTable table)
		{
			CResult r = EVRIVIKParamsValidator.Validate("OnTableSchemaChangedExternal",
				new CParamValidator("table", table));

			if (!r || !r.Check(Initialize()))
			{
				return r;
			}

			try
			{
				DALMaker.MoveAttrs2ExtendedProp_NotCached(table, true);

				DALExtendedPropAttribute dxp = DALMaker.GetDALExtendedPropAttribute(table);

				// Only tables owned by this entity are passed to data history.
				if (!dxp.Owner)
				{
					return r;
				}

				if (!r.Check(FDataHistory.OnUpgradedClientTable(table)))
				{
					return r;
				}
			}
			catch (Exception err)
			{
				r.Add(err);
			}

			return r;
		}

		/// <summary>
		/// Wykonuje konwersję produktów w środowisku systemu.
		/// </summary>
		/// <returns>Wynik metody.</returns>
		public static IResult Upgrade(IModulesUpgradeParams modulesUpgradeParams)
		{
			CResult r = EVRIVIKParamsValidator.Validate("Konwersja bazy danych w DAL",
				new CParamValidator("modulesUpgradeParams", modulesUpgradeParams));

			if (!r || !r.Check(Initialize()))
			{
				return r;
			}

			try
			{
				using OperationProgressScope ops = new OperationProgressScope(r.FinishedOperationDescription, modulesUpgradeParams.Count * 100 + 200);

				// ----------

				ops.BeginNested(100); // Rozpoczęcie procedury wymuszenia.
				{
					r.CheckAndVerify(BeginDBUpgrade(modulesUpgradeParams));
				}
				ops.EndNested();

				// ----------

				if (modulesUpgradeParams.ContainsKey("CMN"))
				{
					ops.BeginNested(200); // Wymuszenie CMN.
					r.CheckAndVerify(UpgradeCommon(modulesUpgradeParams));
					ops.EndNested();
				}

				// Copying Keys keeps the parameter collection unchanged when CMN is removed from
				// the list.
				List<String> lmodcodes = new List<String>(modulesUpgradeParams.Keys);

				lmodcodes.Remove("CMN");

				// ----------

				ops.BeginNested(modulesUpgradeParams.Count * 100 + 100); // Wymuszenie modułów niebędących CMN.
				{
					r.CheckAndVerify(DALFRegistration.CommandExists("EVRIVIKReservedAnyEntity", "EVRIVIKReservedCommandUpgradeDatabase", out Boolean exists));

					if (exists)
					{
						CDALRequest dr = new CDALRequest("EVRIVIKReservedCommandUpgradeDatabase", new DataTable("EVRIVIKReservedAnyEntity"));

						// Full parameters, including CMN, go as the payload, while ModulesCodes
						// limits which modules are run.
						dr.Parameters.Add(new DALParameter("UpgradeParams", DbType.Binary, modulesUpgradeParams));

						dr.ModulesCodes = lmodcodes;

						r.CheckAndVerify(DALFExec.ExecuteCmd(dr));

						r.CheckAndVerify(DbConnectionsMonitor.VerifyActiveConnections());
					}
				}
				ops.EndNested();

				// ----------

				ops.BeginNested(modulesUpgradeParams.Count * 100 + 200); // Zakończenie procedury wymuszenia.
				{
					r.CheckAndVerify(EndDBUpgrade(modulesUpgradeParams));
				}
				ops.EndNested();
			}
			catch (Exception err)
			{
				r.Add(err);
			}
			
			return r;
		}

		/// <summary>
		/// Finalizuje konwersję modułów w środowisku systemu.
		/// </summary>
		/// <returns>Wynik metody.</returns>
		public static IResult FinalizeUpgrade(IModulesUpgradeParams modulesUpgradeParams)
		{
			CResult r = EVRIVIKParamsValidator.Validate("Finalizacja konwersji modułów w warstwie DAL",
				new CParamValidator("modulesUpgradeParams", modulesUpgradeParams));

			if (!r || !r.Check(Initialize()))
			{
				return r;
			}

			try
			{
				using OperationProgressScope ops = new OperationProgressScope(r.FinishedOperationDescription, 100);

				ops.Begin(100, r.FinishedOperationDescription + " do wersji '{0}'", modulesUpgradeParams.TargetSystemVersion);

				r.CheckAndVerify(DALFRegistration.CommandExists("EVRIVIKReservedAnyEntity", "EVRIVIKReservedCommandFinalizeDBUpgrade", out Boolean exists));

				if (exists)
				{
					CDALRequest dr = new CDALRequest("EVRIVIKReservedCommandFinalizeDBUpgrade", new DataTable("EVRIVIKReservedAnyEntity"));

					dr.Parameters.Add(new DALParameter("UpgradeParams", DbType.Binary, modulesUpgradeParams));

					dr.ModulesCodes = modulesUpgradeParams.Keys;

					r.CheckAndVerify(DALFExec.ExecuteCmd(dr));
				}

				r.CheckAndVerify(DbConnectionsMonitor.VerifyActiveConnections());

				ops.End(r);
			}
			catch (Exception err)
			{
				r.Add(err);
			}

			return r;
		}

		// Funkcja wywołuje polecenia regenerujące tabele standardowe.
		//  - Wyszukuje zmiany w tabelach su zleca ich aktualizacje.

		/// <summary>
		/// Wykonuje konwersję standardową DataSetu produktowego.
		/// Wymuszania będą konwertować dane tak, aby poszczególne tabele DataSetu były takie, jak były ostatnio zarejestrowane.
		///</summary>
		public static IResult UpgradeCommon(IModulesUpgradeParams modulesUpgradeParams)
		{
			CResult r = new CResult("Konwersja modułu 'CMN' w warstwie DAL");

			IModuleUpgradeParams mup = null;

			if (modulesUpgradeParams != null)
			{
				if (!modulesUpgradeParams.TryGetValue("CMN", out mup) || mup == null)
				{
					return r;
				}
			}

			// mup is null only when modulesUpgradeParams itself is null. A present collection
			// without a CMN entry returns success above.
			if (mup == null)
			{
				// 0 COMMON.
				r.Check(FireUpgradeImpossible());
				r.Add(new DBVerException("Dane modułu CMN wymagają konwersji z wersji '{0}' do {1}', która nie jest możliwa w tym wywołaniu.", mup?.CurrentVersion.Version, EVRIVIKUtility.GetCoreVersion()));
				return r;
			}

			// ---------

			if (!r.Check(Initialize()))
			{
				return r;
			}

			// Caches are cleared before conversion so that later reads see schema and data as
			// converted.
			if (!r.Check(DALFInitialization.RaiseClearCachesEvent()))
			{
				return r;
			}

			// ---------

			// Czas rozpoczęcia wykonywania.

			DateTime dtstart = EVRIVIKDateTime.Now;

			#region [+] try ... finally

			try
			{
				// Upgrade state is stored per session, so a session must exist before the flags
				// below are set.
				FCommonServer.EnsureSessionOpened();

				// ----------

				UpgradingCommon = true;

				#region [+] UpgradeStarting

				// Cancelling by handler may already have asked the application to exit; the thrown
				// exception ends up in r through the outer catch.
				if (!CanStartUpgrade(mup.CurrentVersion.Version, mup.TargetVersion.Version))
				{
					throw new DBUpgradeVersionException();
				}

				#endregion [+] UpgradeStarting

				// ----------

				UpgradePerformed = true;

				using (OperationProgressScope ops = new OperationProgressScope(r.FinishedOperationDescription, 100))
				{
					ops.Begin(r.FinishedOperationDescription + " do wersji '{0}'", mup.TargetVersion.Version);

					#region [+] try ... finally

					// COMMON.

					// Wykonaj konwersję produktów.
					dtstart = EVRIVIKDateTime.Now;

					// Określa, czy w bazie był już znacznik trwającej konwersji.
					Boolean upgradeInProgress = false;

					try
					{
						if (FConfig.ConfigurationProductLine == EConfigurationProductLine.Lorvomex)
						{
							// Oznaczenie bazy jako będącej w trakcie konwersji (ochrona przed równoległą konwersją).
							using (System.Data.SqlClient.SqlConnection connection = DALWires.FDALWires._PrepareIndependentConnection())
							{
								// The current session's spid, hostname and dbname go into the
								// marker row so that a later run can tell who owns it.
								DataTable who = DALWires.FDALWires._ExecQuery<DataTable>(connection, "sp_who @@SPID");

								// Without a row the owner string cannot be built, so conversion
								// stops before anything is marked.
								if (who == null || who.Rows.Count < 1)
								{
									FTrace.TraceEvent(EVRIVIKTraceEventType.Critical, "DAL.Upgrade", "Polecenie \"sp_who @@SPID\" zwróciło 0 rekordów", connection.DataSource);

									throw new EVRIVIKCriticalException("Polecenie \"sp_who @@SPID\" zwróciło 0 rekordów");
								}

								DataRow whoRow = who.Rows[0];

								String spid = whoRow["spid"].ToString().Trim();
								String hostName = whoRow["hostname"].ToString().Trim();
								String dbName = whoRow["dbname"].ToString().Trim();

								DataTable marker = DALWires.FDALWires._ExecQuery<DataTable>(connection, "SELECT binarydata FROM [SSCommon].[STConfigData] WHERE name = '{0}'", "UpgradeInProgress");

								Object markerData = (marker != null && marker.Rows.Count > 0) ? marker.Rows[0][0] : null;

								if (markerData == null)
								{
									// Marker insert runs on its own independent connection, so the
									// row is committed apart from the conversion's own work and
									// other processes see it at once. The context-info literal is
									// passed through unchanged; only the version and timestamp are
									// formatted into it.
									String insertSql = "SET DATEFORMAT YMD; declare @binguid as varbinary(128); SET @binguid = convert(varbinary(128),'00000000-0000-0000-0000-000000000000@00000000-0000-0000-0000-000000000000${0}%ALF^0&{1}|0#0*'); SET CONTEXT_INFO @binguid; insert into SSCommon.STConfigData (name, BinaryData ) values ('{2}', convert(varbinary,'{3}') )";

									DateTime idtnow = EVRIVIKDateTime.Now;

									// Owner is "ClientId~spid~hostname~dbname~processId"; the else
									// branch below splits on "~" and reads part 1 as the SPID and
									// parts 0 and 2 for the message, so the field order must not
									// change. For example "App~57~HOST~Db~4120" gives parts[1] =
									// "57".
									String owner = String.Concat(FEnvironment.Commons.ClientId, "~", spid, "~", hostName, "~", dbName, "~", Process.GetCurrentProcess().Id);

									Int32 inserted = DALWires.FDALWires._ExecNonQuery(
										connection,
										insertSql,
										new Object[] {
											FEnvironment.Commons.Version,
											String.Format("{0:yyyy-MM-dd}", idtnow) + " " + idtnow.ToLongTimeString(),
											"UpgradeInProgress",
											owner.Replace("'", "''") });

									// Zero rows affected means the insert failed even though no
									// marker was seen just before; this is treated as critical
									// rather than retried.
									if (inserted == 0)
									{
										FTrace.TraceEvent(EVRIVIKTraceEventType.Critical, "DAL.Upgrade", "Nie powodzi się insert do tabeli ConfigData, mimio że nie stwierdzono klucza", connection.DataSource);

										throw new EVRIVIKCriticalException("Nie powodzi się insert do tabeli ConfigData, mimio że nie stwierdzono klucza");
									}
								}
								else
								{
									// Setting this before any early return keeps the finally block
									// from deleting a marker that belongs to another run, or that
									// was left by a failed one.
									upgradeInProgress = true;

									// RemoveEmptyEntries shifts indexes if a field is empty, so
									// parts[1] is the SPID only when ClientId is non-empty.
									// Int32.Parse throws when parts[1] is not numeric; the outer
									// catch then records that error.
									String[] parts = Encoding.ASCII.GetString((Byte[])markerData).Split(new String[] { "~" }, StringSplitOptions.RemoveEmptyEntries);

									// Asks the server whether the SPID that wrote the marker still
									// has a session.
									DataTable ownerWho = DALWires.FDALWires._ExecQuery<DataTable>(connection, "sp_who {0}", Int32.Parse(parts[1]));

									if (ownerWho == null)
									{
										FTrace.TraceEvent(EVRIVIKTraceEventType.Critical, "DAL.Upgrade", "Polecenie \"sp_who @@SPID\" zwróciło 0 rekordów", connection.DataSource);

										throw new EVRIVIKCriticalException("Polecenie \"sp_who @@SPID\" zwróciło 0 rekordów");
									}

									// Konwersja trwa, jeżeli proces, który ją rozpoczął, nadal jest aktywny i nie jest to bieżące połączenie.
									Boolean otherUpgradeRunning = ownerWho.Rows.Count > 0 && spid != parts[1];

									if (!otherUpgradeRunning)
									{
										r.AddInfo("Poprzedni proces konwersji nie powiódł się. Proszę odtworzyć bazę i ponowić próbę");
										r.Add(new DALException("Poprzedni proces konwersji nie powiódł się. Proszę odtworzyć bazę i ponowić próbę"));
									}
									else
									{
										String msg = EVRIVIKUtility.FormatString("W tej chwili trwa już proces konwersji na tej bazie wykonywany przez aplikację \"{0}\" z komputera \"{1}\"", parts[0], parts[2]);
										r.AddInfo(msg);
										r.Add(new DALException(msg));
									}

									// Returning here still runs the finally blocks, but the marker
									// is kept because upgradeInProgress is true.
									return r;
								}
							}
						}

						// ----------

						if (mup.UpgradingModuleToVersion(FConfig.SystemVersion_FirstAes_2025_2))
						{
							r.CheckAndVerify(DALFInitialization.RecryptDatabaseConfig());
						}

						// ----------

						// Wykonaj standardową konwersję obiektów wspólnych.
						CDALRequest dr = new CDALRequest("EVRIVIKReservedCommandUpgradeDatabase", new DataTable("EVRIVIKReservedAnyEntity"));

						dr.Parameters.Add(new DALParameter("UpgradeParams", DbType.Binary, modulesUpgradeParams));

						dr.ModulesCodes = new String[] { "CMN" };

						r.CheckAndVerify(DALFExec.ExecuteCmd(dr));

						// ----------

						if (mup.UpgradingModuleToLatestVersion)
						{
							if (!r.Check(FDALInstaller.InstallCommonResources()))
							{
								return r;
							}
						}

						// ----------

						if (!r)
						{
							return r;
						}
					}
					finally
					{
						// The marker is removed on every exit path of this run, including
						// exceptions, unless it belonged to a run that was already in progress. A
						// delete that affects zero rows throws from inside finally, which replaces
						// any exception already in flight; the outer catch then records the new
						// one.
						if (!upgradeInProgress && FConfig.ConfigurationProductLine == EConfigurationProductLine.Lorvomex)
						{
							DateTime cdtnow = EVRIVIKDateTime.Now;

							using (System.Data.SqlClient.SqlConnection connection = DALWires.FDALWires._PrepareIndependentConnection())
							{
								String sql = @"SET DATEFORMAT YMD;
declare @binguid as varbinary(128);
SET @binguid = convert(varbinary(128),'00000000-0000-0000-0000-000000000000@00000000-0000-0000-0000-000000000000${0}%ALF^0&{1}|0#0*');
SET CONTEXT_INFO @binguid;
DELETE FROM [SSCommon].[STConfigData] WHERE NAME = '{2}' ";

								Int32 ret = DALWires.FDALWires._ExecNonQuery(
									connection,
									sql,
									new Object[] {
FEnvironment.Commons.Version,
String.Format("{0:yyyy-MM-dd}", cdtnow) + " " + cdtnow.ToLongTimeString(),
"UpgradeInProgress" });

								if (ret == 0)
								{
									FTrace.TraceEvent(EVRIVIKTraceEventType.Critical, "DAL.Upgrade", "Nie powodzi się usunięcie wiersza z tabeli ConfigData", connection.DataSource);

									throw new DALException("Nie powodzi się usunięcie wiersza z tabeli ConfigData");
								}
							}
						}

						// ----------

						r.CheckAndVerify(DbConnectionsMonitor.VerifyActiveConnections());

						// Progress is ended even after an early return or an exception, so the
						// enclosing progress scope stays balanced.
						ops.End(100, r);
					}

					#endregion
				}
			}

			#endregion
			catch (Exception err)
			{
				r.Add(err);
			}
			finally
			{
				// Time and result are stored only after the StartingUpgrade handlers let the run
				// go on. A cancelled run, or one that found no CMN entry, leaves the previous
				// values in place.
				if (UpgradePerformed)
				{
					LastUpgradeTimeSpan = EVRIVIKDateTime.Now - dtstart;
					LastUpgradeResult = r;
				}

				UpgradingCommon = false;

				if (r.Error)
				{
					// Any error adds a generic conversion-failure entry on top of the detailed
					// ones.
					r.Add(new Exception(DALResource.FDALUpgrader_Ex_upgradeFAILURE));
				}
			}

			return r;
		}

		// ---------------------------------------

		/// <summary>
		/// Wykonuje konwersję użytkowników w związku w koniecznością podniesienia zabezpieczeń systemu
		/// po migracji/ekspozycji asmblików do wersji 12.0 w rejestrze XSD.
		/// </summary>
		/// <returns>Wynik operacji.</returns>
		private static IResult _ConvertUserAccounts_12_0()
		{
			CResult r = new CResult("_ConvertUserAccounts_12_0");

			// User accounts are converted only in the configurator process; other processes get an
			// informational entry and nothing is changed.
			if (FEnvironment.Proces.Type != ProcessType.Configurator)
			{
				String msg = "Konwersja kont użytkowników anulowana ze względu na nieobsługiwany typ procesu";

				r.Add(new EVRIVIKUserInfo(msg));

				FTrace.TraceEvent(EVRIVIKTraceEventType.Warning, "DALUpgrader.CancelledUserAccountsConversion", msg, FEnvironment.Proces.Type);

				return r;
			}

			DataTable dt = null;

			r.CheckAndVerify(FDALInstaller.GetTableFromTotalDataSet("Users", out dt));

			if (dt == null)
			{
				r.Add(new EVRIVIKUserInfo(new Exception("Brak tabeli użytkowników w zarejestrowanych encjach")));
				return r;
			}

			// Clone copies only the schema; IndexOf returns -1 for a missing column, and
			// RemoveAt(-1) then throws.
			dt = dt.Clone();

			dt.Columns.RemoveAt(dt.Columns.IndexOf("Hidden"));
			dt.Columns.RemoveAt(dt.Columns.IndexOf("UserType"));

			if (!r.Check(DALFExec.ExecuteCmd("EVRIVIKReservedCommandRead", new DataTable[] { dt })))
			{
				return r;
			}

			#region [+] Analiza schematu tabeli użytkowników

			// Schema is checked after reading, because the registered table may not have the
			// expected columns.
			if (!dt.Columns.Contains(COL_CFG_DATA) || !dt.Columns.Contains(COL_ID) || !dt.Columns.Contains(COL_GUID) || !dt.Columns.Contains(COL_LOGIN))
			{
				r.AddInfo("Zarejestrowana tabela użytkowników jest nieznanego formatu");

				return r;
			}

			#endregion

			// Wykonuje konwersję kodowania danych konfiguracyjnych użytkowników.

			foreach (DataRow dr in dt.Rows)
			{
				try
				{
					// Decode with the old scheme and re-encode with the new one, keyed by id, guid
					// and login. A failing row keeps its old bytes and the rest continue; a DBNull
					// value makes the cast throw, and that is only traced.
					IResult rr = FConfig.UnPrepareConfigurationDataOld(Convert.ToInt32(dr[COL_ID]), (Guid)dr[COL_GUID], Convert.ToString(dr[COL_LOGIN]), (Byte[])dr[COL_CFG_DATA], out Dictionary<String, object> cd);

					if (rr.Success)
					{
						rr = FConfig.PrepareConfigurationData(Convert.ToInt32(dr[COL_ID]), (Guid)dr[COL_GUID], Convert.ToString(dr[COL_LOGIN]), out Byte[] pcfd, cd);

						if (rr.Success)
						{
							// Zamiana danych konfiguracyjnych dostępowych na nowe.
							dr[COL_CFG_DATA] = pcfd;
						}
						else
						{
							String msg = EVRIVIKUtility.FormatString("Konwersja użytkownika '{0}': Zakodowanie nie powiodło się: '{1}'", dr[COL_LOGIN], rr);
							r.AddInfo(msg);
							FTrace.TraceEvent(EVRIVIKTraceEventType.Warning, "DALUpgrader.CodingUserAccountsConversion", msg, rr);
						}
					}
					else
					{
						String msg = EVRIVIKUtility.FormatString("Konwersja użytkownika '{0}': Odkodowanie nie powiodło się: '{1}'", dr[COL_LOGIN], rr);
						r.AddInfo(msg);
						FTrace.TraceEvent(EVRIVIKTraceEventType.Warning, "DALUpgrader.DecodingUserAccountsConversion", msg, rr);
					}
				}
				catch (Exception err)
				{
					FTrace.TraceEvent(EVRIVIKTraceEventType.Warning, "DALUpgrader.UserAccountsConversion", "Błąd wykonywania konwersji użytkownika", err);
				}
			}

			// Zapisanie tabeli użytkowników w bazie danych.
			_ = r.Check(DALFExec.ExecuteCmd("EVRIVIKReservedCommandSave", new DataTable[] { dt }));

			return r;
		}

		#region [+] private static string GetTableNameWithVersion(DataTable dt)

		private static string GetTableNameWithVersion(DataTable dt)
		{
			return GetTableNameWithVersion(dt, false);
		}

		#endregion [+] private static string GetTableNameWithVersion(DataTable dt)

		private static string GetTableNameWithVersion(DataTable dt, Boolean onlyOwner)
		{
			DALExtendedPropAttribute dxp = null;

			dxp = dt.ExtendedProperties["ExtendedAttribute"] as DALExtendedPropAttribute;

			// 2013.02.14. W tabelach definicji dziedziczonych z poprzednich wersji tabela nie zachowuje atrybutów.
			if (dxp == null)
			{
				DALExtendedPropAttribute[] tax = DALMaker.GetDALExtendedPropAttributesFromType(dt.GetType());

				if (tax == null || tax.Length < 1)
				{
					dxp = null;
				}
				else
				{
					dxp = tax[0];
				}
			}

			if (dxp == null)
			{
				throw new DALException(DALResource.FDALUpgrader_Ex_NoDALExtProp, dt.TableName);
			}

			// Tables that are not DAL-managed, or not owned when onlyOwner is set, return an empty
			// name and get no handler registered.
			if (!dxp.DalManaged || onlyOwner && !dxp.Owner)
			{
				return String.Empty;
			}

			// Only the table name is used; the version argument is not used by the "{0}" format.
			return EVRIVIKUtility.FormatString("{0}", dt.TableName, dxp.Version);
		}

		#region Obsługa handlerów

		/// <summary>
		/// Rejestruje moduł wymuszenia dla określonej tabeli.
		/// </summary>
		/// <param name="table"></param>
		/// <param name="upgradeHandler"></param>
		/// <returns></returns>
		internal static IResult RegisterTableUpgradeHandler(DataTable table, TableUpgradeEventHandler upgradeHandler)
		{
			CResult r = new CResult(DALResource.FDALUpgrader_RegisterTableUpgradeHandler);

			if (!r.Check(Initialize()))
			{
				return r;
			}

			try
			{
				String name = GetTableNameWithVersion(table, true);

				if (name != String.Empty)
				{
					// Wprowadzenie do słownika (wraz z ew. nadpisaniem w przypadku ponownego wprowadzenia).
					SessionData.UpgradeHandlers[name] = upgradeHandler;
				}
			}
			catch (Exception err)
			{
				r.Add(err);
			}

			return r;
		}

		internal static IResult UnregisterTableUpgradeHandler(DataTable table, TableUpgradeEventHandler upgradeHandler)
		{
			CResult r = new CResult(DALResource.FDALUpgrader_UnregisterTableUpgradeHandler);

			try
			{
				String name = GetTableNameWithVersion(table, true);

				// The handler argument is not compared; any handler registered under the table's
				// name is removed.
				if (name != String.Empty && SessionData.UpgradeHandlers.ContainsKey(name))
				{
					SessionData.UpgradeHandlers.Remove(name);
				}
			}
			catch (Exception err)
			{
				r.Add(err);
			}

			return r;
		}

		#endregion

		// ---------------------------------------

		// Procesor konwersji dostępny poza modułem wymuszeń.

		///<summary>
		///Procesor konwersji dostępny poza modułem wymuszeń.
		///</summary>
		public static IResult DefaultUpgradeProcessor(DataTable oldTable, ref DataTable newTable, int oldTableVersion, int newTableVersion)
		{
			CResult r = new CResult(DALResource.FDALUpgrader_DefaultUpgradeProcessor);

			if (!r.Check(Initialize()))
			{
				return r;
			}

			try
			{
				// MissingSchemaAction.Ignore drops old columns that the new schema lacks, and
				// preserveChanges false lets old values overwrite new ones.
				newTable.Merge(oldTable, false, MissingSchemaAction.Ignore);

				foreach (DataRow dr in newTable.Rows)
				{
					// Rows are marked Added so that a later save inserts them all as new rows.
					dr.SetAdded();
				}
			}
			catch (Exception err)
			{
				r.Add(err);
			}

			return r;
		}
	}
}
