/*
 * Keeps the process-wide registry of tracer types, the tracer instances made from them, the list
 * of locked tracing areas and the minimum event level that decides which events get traced.
 * InitializeTracing must run first: it builds the per-run log folder, creates the dictionaries,
 * registers the general tracer and hooks session events. Most public methods return early without
 * touching the dictionaries while initialization has not succeeded. The minimum level comes from
 * the TracingDetailLevel config entity, which can exist in five scopes. The change handler lets a
 * more specific scope override a broader one, and ShouldTrace compares each event against the
 * level that handler stores.
 */
using System;
using System.Collections.Generic;
using System.Configuration;
using System.Diagnostics;
using System.IO;
using Lorvomex.Common.Resources;

namespace Lorvomex.Common.Defs.Tracing
{
    public static class FTracingManager
    {
        /// <summary>
        /// Maps a tracer type name to its RegisteredTracer. It is null before InitializeTracing and
        /// after DeinitializeTracing, and members lock on the dictionary itself.
        /// </summary>
        private static Dictionary<string, RegisteredTracer> registeredTracerTypes;
        /// <summary>
        /// Holds the live tracer instances keyed by tracer name. Entries are added by GetTracer and
        /// removed when a tracer raises Disposing. Where both dictionaries are locked,
        /// registeredTracerTypes is always taken first.
        /// </summary>
        private static Dictionary<string, ActivatedTracer> activeTracers;

        /// <summary>
        /// Lista obecnych blokad trasowanego obszaru (Frame)
        /// </summary>
        private static List<string> lockedTracingAreas;
        /// <summary>
        /// Besides holding the initialized flag, this object is the lock used by initialization,
        /// deinitialization and every change of the tracing level. It therefore serializes the
        /// config change handler against InitializeTracing and DeinitializeTracing.
        /// </summary>
        private static BoolLock initialized = new BoolLock(false);

        /// <summary>
        /// Stays empty until InitializeTracing builds the per-run folder path, so the getter below
        /// makes no directory before then.
        /// </summary>
        private static string logFilesPath = string.Empty;
        /// <summary>
        /// The getter recreates the run's log folder if it was deleted while the process runs. A
        /// failure to create it is swallowed, and the path is returned anyway, so callers must cope
        /// with a folder that may not exist.
        /// </summary>
        internal static string LogFilesPath
        {
            get
            {
                // 03.03.2005 - Jeżeli ścieżka nie istnieje lub jest skasowana, należy ją stworzyć
                if (!string.IsNullOrEmpty(logFilesPath) && !Directory.Exists(logFilesPath))
                {
                    try
                    {
                        Directory.CreateDirectory(logFilesPath);
                    }
                    catch { }
                }
                return logFilesPath;
            }
        }

        /// <summary>
        /// Cap on the length of the log folder path that InitializeTracing builds.
        /// </summary>
        internal const int MAX_PATH_LENGTH = 260;

        /// <summary>
        /// Reads the flag without taking the lock. Callers get a snapshot that another thread may
        /// change right after.
        /// </summary>
        internal static bool Initialized
        {
            get
            {
                return initialized.State;
            }
        }

        /// <summary>
        /// Returns at once if an earlier call already succeeded. If registering the general tracer
        /// fails, the flag stays false, so a later call runs the whole setup again.
        /// </summary>
        public static IResult InitializeTracing()
        {
            CResult res = new CResult(TraceResources.InitializeTracing);
            if (initialized.State)
            {
                return res;
            }
            try
            {
                lock (initialized)
                {
                    lockedTracingAreas = new List<string>();
                    // This is the preferred base for logs, under the common application data area.
                    // If its folder cannot be created, the executable's path is used instead.
                    string str = FEnvironment.Paths.AllUsersAppDataPathWithCommons;
                    // 06.01.2006 - Jeżeli katalog nie istnieje, należy go utworzyć...
                    if (Directory.Exists(Path.GetDirectoryName(str)) == false)
                    {
                        try
                        {
                            Directory.CreateDirectory(str);
                        }
                        catch
                        {
                            // 08.03.2005 - Jeżeli nie udało się zainicjować logów w katalog CommonApplicationData, należy ich tworzyć w miejscu podstawianego exe'ka
                            str = FEnvironment.Proces.ExePath;
                        }
                    }
                    // 15.10.2004 - zmiana nazw podkatalogu logów
                    // 13.07.2005 - dodano milislekundy, gdyby pojawiły się sytuacje podwójnego startu w tej samej sekundzie
                    string sessionLogFolder = EVRIVIKDateTime.Now.ToString("HH_mm_ss_ffff");
                    // The folder name is the start time down to ten-thousandths of a second, for
                    // example 14_05_09_1234. The result looks like <base dir>\logs\14_05_09_1234\,
                    // which keeps two runs started in the same second apart.
                    logFilesPath = Path.GetDirectoryName(str) + @"\logs\" + sessionLogFolder + @"\";
                    // When the path is too long, the method throws only if the part without the
                    // session folder name is already past the limit. Otherwise the path is
                    // shortened to MAX_PATH_LENGTH characters.
                    if (logFilesPath.Length > MAX_PATH_LENGTH)
                    {
                        if (logFilesPath.Length - sessionLogFolder.Length > MAX_PATH_LENGTH)
                        {
                            throw new EVRIVIKInternalCommonDefsException(TraceResources.EX_TRACE_PATH_TOO_LONG);
                        }
                        logFilesPath = logFilesPath.Substring(1, MAX_PATH_LENGTH);
                    }
                    // The dictionaries must exist before the RegisterTracerType call below,
                    // because that method returns early while registeredTracerTypes is null. That
                    // call happens before initialized.State is set.
                    registeredTracerTypes = new Dictionary<string, RegisteredTracer>();
                    activeTracers = new Dictionary<string, ActivatedTracer>();

                    lockedTracingAreas = new List<string>();

                    // 15.10.2004 - Jeżeli nie udało się otworzyć pliku general.log (mogło nastąpić wcześniej w innym procesie) nie należy wyrzucać wyjątku
                    res.Add(RegisterTracerType(PredefinedTracers.GeneralTracer, typeof(EVRIVIKLogTracer)));

                    //usuwamy najstarsze katalogi logów poprzednich uruchomień
                    if (res.Success)
                    {
                        try
                        {
                            string appDataFolder = Path.GetDirectoryName(str);
                            // Pruning only runs when the general tracer registered. The folders
                            // are ordered by creation time.
                            List<string> logsFolders = new List<string>(Directory.GetDirectories(appDataFolder + @"\logs"));
                            SortedList<DateTime, string> foldersList = new SortedList<DateTime, string>();
                            foreach (string folder in logsFolders)
                            {
                                DateTime creationTime = Directory.GetCreationTime(folder);
                                // Two folders with the same creation time make Add throw. The
                                // outer catch then ends pruning for this start without failing
                                // initialization.
                                foldersList.Add(creationTime, folder);
                            }

                            // SortedList keeps ascending keys, so index 0 is always the oldest
                            // folder. With 23 folders, the three oldest are deleted and 20 remain.
                            while (foldersList.Count > 20)
                            {
                                try
                                {
                                    Directory.Delete(foldersList.Values[0], true);
                                }
                                catch (Exception) { } //nie możemy usunąć - nie szkodzi
                                // The entry leaves the list even when the delete fails, so the
                                // loop always ends.
                                foldersList.Remove(foldersList.Keys[0]); //ale usuwamy i tak z listy
                            }
                        }
                        catch (Exception) { } //a wystąpienie wyjątku w trakcie płukania starych logów nie powinno przeszkadzać w starcie
                    }

                    // These are hooked whether or not initialization succeeded. From now on each
                    // session open and close turns config monitoring on and off.
                    FCommonServer.SessionOpened += FCommonServer_SessionOpened;
                    FCommonServer.SessionClosing += FCommonServer_SessionClosing;
                    if (res.Success)
                    {
                        initialized.State = true;
                    }

                    // Makes System.Diagnostics.Trace take its global lock around listener calls.
                    // This is set even when registration failed.
                    Trace.UseGlobalLock = true;
                }
            }
            catch (Exception exc)
            {
                res.Add(exc, false);
            }
            return res;
        }

        /// <summary>
        /// Runs the unsubscription inside a SessionScope for the closing session's id. The config
        /// calls then act for the session that is going away.
        /// </summary>
        private static void FCommonServer_SessionClosing(object sender, SessionArgs e)
        {
            using (new SessionScope(e.SessionId))
            {
                _DeinitTraceDetailChangeMonitoring();
            }
        }

        /// <summary>
        /// Each newly opened session reads the current tracing level and subscribes to its changes
        /// in every scope.
        /// </summary>
        private static void FCommonServer_SessionOpened(object sender, SessionArgs e)
        {
            _InitTraceDetailChangeMonitoring();
        }

        /// <summary>
        /// Drops and then re-creates the subscriptions. Any exception from either step is added to
        /// the result instead of being thrown.
        /// </summary>
        internal static IResult ReInitializeTraceDetailChangeMonitoring()
        {
            CResult res = EVRIVIKParamsValidator.Validate("Reinicjalizacja monitorowania pracy systemu");
            try
            {
                _DeinitTraceDetailChangeMonitoring();
                _InitTraceDetailChangeMonitoring();
            }
            catch (Exception exc)
            {
                res.Add(exc);
            }
            return res;
        }

        /// <summary>
        /// Does nothing until FConfig is initialized. The stored scope and level are reset before
        /// the five scopes are read, so the first scope that holds a real value is always accepted
        /// by the change handler.
        /// </summary>
        private static void _InitTraceDetailChangeMonitoring()
        {
            if (FConfig.Initialized == false)
            {
                return;
            }

            levelFromScope = ConfigEntryScope.Session;
            minimumEventLevel = EVRIVIKTraceEventType.NotSpecified; //10.10.2012 Ujednoznacznienie znaczenia

            // 09.10.2012 Uproszczony kod ustawiania poziomu trasowania.
            _CheckEntitySubscribeAndSet(ENTITY_TRACING_LEVEL, ConfigEntryScope.Session, EVRIVIKTraceEventType.NotSpecified, _ApplyTracingDetailLevelFromConfig);
            // The scopes are read from most specific to least specific. Once a scope supplies a
            // value, each later, broader scope ranks lower and is refused by the handler. For
            // example, with a value in Workstation, a Global value only logs a warning.
            _CheckEntitySubscribeAndSet(ENTITY_TRACING_LEVEL, ConfigEntryScope.WorkstationCommon, EVRIVIKTraceEventType.NotSpecified, _ApplyTracingDetailLevelFromConfig);
            _CheckEntitySubscribeAndSet(ENTITY_TRACING_LEVEL, ConfigEntryScope.Workstation, EVRIVIKTraceEventType.NotSpecified, _ApplyTracingDetailLevelFromConfig);
            _CheckEntitySubscribeAndSet(ENTITY_TRACING_LEVEL, ConfigEntryScope.Global, EVRIVIKTraceEventType.NotSpecified, _ApplyTracingDetailLevelFromConfig);
            _CheckEntitySubscribeAndSet(ENTITY_TRACING_LEVEL, ConfigEntryScope.GlobalClientDependent, EVRIVIKTraceEventType.NotSpecified, _ApplyTracingDetailLevelFromConfig);
        }

        /// <summary>
        /// The eventType argument decides what happens. NotSpecified means to read the stored
        /// value, or to define the entity with NotSpecified if it is missing. Any other value is
        /// written to the config. The resulting level is then applied at once, and the handler is
        /// subscribed for later changes.
        /// </summary>
        private static void _CheckEntitySubscribeAndSet(
            string entity, 
            ConfigEntryScope scope,
            EVRIVIKTraceEventType eventType, 
            ContextChangedEvHandler handler)
        {
            bool entityExist;
            EVRIVIKUtility.Verify(FConfig.EntityExists(entity, scope, out entityExist));

            // Starts as the requested level. It is replaced by the stored value only when the
            // entity exists and NotSpecified was requested.
            EVRIVIKTraceEventType currentLevel = eventType; //przyda się potem, gdy odczytamy z konfigu istniejąca wartość
            if (entityExist == false)
            {
                EVRIVIKUtility.Verify(FConfig.DefineEntity(entity, eventType, scope));
            }
            else
            {
                if (eventType != EVRIVIKTraceEventType.NotSpecified)
                {
                    EVRIVIKUtility.Verify(FConfig.SetEntityValue(entity, eventType, scope));
                }
                else
                {
                    //odczytaj wartość poziomu
                    CResult.Verify(FConfig.GetEntityValue<EVRIVIKTraceEventType>(entity, scope, out currentLevel));
                }
			}
			
            // NotSpecified marks a scope with no level of its own, so it is not passed to the
            // handler. The scope name goes in first, and the handler parses it back with
            // Enum.Parse.
            if (currentLevel != EVRIVIKTraceEventType.NotSpecified)
            {
                handler(null, new ContextEventArgs(scope.ToString(), entity, minimumEventLevel, currentLevel));
            }

            // Subscription happens after the immediate apply, so later edits of this scope's
            // entity reach the same handler.
            EVRIVIKUtility.Verify(FConfig.SubscribeForEntityValueChanges(entity, scope, handler, 0, SubscriberPriority.Normal,
                                                                     SubscribersFloodControl.SingleEvent));
        }

        /// <summary>
        /// Unsubscribes only where the entity exists in that scope, mirroring the five scopes used
        /// when subscribing.
        /// </summary>
        private static void _CheckEntityUnsubscribe(string entity, ConfigEntryScope scope, ContextChangedEvHandler handler)
        {
            bool entityExist;
            EVRIVIKUtility.Verify(FConfig.EntityExists(entity, scope, out entityExist));

            if (entityExist == true)
            {
                EVRIVIKUtility.Verify(FConfig.UnSubscribeFromEntityValueChanges(entity, handler, scope));
            }
        }

        /// <summary>
        /// Returns without doing anything when no session is open or FConfig is not initialized, so
        /// calling it during shutdown does nothing.
        /// </summary>
        private static void _DeinitTraceDetailChangeMonitoring()
        {
            if (FCommonServer.CurrentSessionOpened == false ||
                FConfig.Initialized == false)
            {
                return;
            }

            _CheckEntityUnsubscribe(ENTITY_TRACING_LEVEL, ConfigEntryScope.Session, _ApplyTracingDetailLevelFromConfig);
            _CheckEntityUnsubscribe(ENTITY_TRACING_LEVEL, ConfigEntryScope.WorkstationCommon, _ApplyTracingDetailLevelFromConfig);
            _CheckEntityUnsubscribe(ENTITY_TRACING_LEVEL, ConfigEntryScope.Workstation, _ApplyTracingDetailLevelFromConfig);
            _CheckEntityUnsubscribe(ENTITY_TRACING_LEVEL, ConfigEntryScope.Global, _ApplyTracingDetailLevelFromConfig);
            _CheckEntityUnsubscribe(ENTITY_TRACING_LEVEL, ConfigEntryScope.GlobalClientDependent, _ApplyTracingDetailLevelFromConfig);
        }

        /// <summary>
        /// Ranks scopes from broadest (1) to most specific (5). The change handler refuses a value
        /// from a scope ranked below the one that set the current level. Session and any unlisted
        /// scope rank highest.
        /// </summary>
        private static int _ConfigScopeToPriority(ConfigEntryScope scope)
        {
            switch(scope)
            {
                case ConfigEntryScope.GlobalClientDependent: return 1;
                case ConfigEntryScope.Global: return 2;
                case ConfigEntryScope.Workstation: return 3;
                case ConfigEntryScope.WorkstationCommon: return 4;
                
                case ConfigEntryScope.Session:
                default:
                    return 5;
            }
        }

        /// <summary>
        /// A lower number means more important. An event is traced when its rank is at most the
        /// rank of the minimum level. Critical and ImportantInformation share rank 1, so they pass
        /// every setting. Performance, NotSpecified and any unlisted value get int.MaxValue.
        /// </summary>
        private static int _EVRIVIKTraceEventTypeToPriority(EVRIVIKTraceEventType eventType)
        {
            switch(eventType)
            {
                case EVRIVIKTraceEventType.Critical: return 1;
                case EVRIVIKTraceEventType.ImportantInformation: return 1;
                case EVRIVIKTraceEventType.Error: return 2;
                case EVRIVIKTraceEventType.Warning: return 3;
                
                case EVRIVIKTraceEventType.Start: return 4;
                case EVRIVIKTraceEventType.Stop: return 4;
                case EVRIVIKTraceEventType.Suspend: return 4;
                case EVRIVIKTraceEventType.Resume: return 4;
                
                case EVRIVIKTraceEventType.Data: return 5;
                case EVRIVIKTraceEventType.Access: return 5;

                case EVRIVIKTraceEventType.Information: return 6;
                case EVRIVIKTraceEventType.Verbose: return 7;

                case EVRIVIKTraceEventType.Performance:
                default:
                    return int.MaxValue;
            }
        }

        /// <summary>
        /// This is the scope that last set minimumEventLevel. The handler compares each incoming
        /// scope against it.
        /// </summary>
        private static ConfigEntryScope levelFromScope = ConfigEntryScope.Session;
        /// <summary>
        /// NotSpecified ranks int.MaxValue, so while it is stored ShouldTrace lets every event
        /// through. It also tells the handler that no level has been chosen yet.
        /// </summary>
        private static EVRIVIKTraceEventType minimumEventLevel  = EVRIVIKTraceEventType.NotSpecified;

        /// <summary>
        /// This is the name of the config entity that holds the level. It is the same in all five
        /// scopes.
        /// </summary>
        internal const string ENTITY_TRACING_LEVEL = "TracingDetailLevel";
        [Obsolete("Proszę nie używać tego identyikatora, należy podawać łańcuch znaków w postaci NazwaObiektu.NazwaAkcji")]
        [ObsoleteFrom("15.0.508.0")]
        private const string TRACE_ID = "EVRIVIKDetailLevelsFilter";
        /// <summary>
        /// Takes the initialized lock. When called from _SetTracingDetailLevel on the same thread,
        /// that lock is already held, and Monitor locks are re-entrant. A null value is ignored.
        /// </summary>
        private static void _ApplyTracingDetailLevelFromConfig(object sender, ContextEventArgs args)
        {
            lock (initialized)
            {
                if (args.Value == null)
                {
                    return;
                }
                ConfigEntryScope scope = (ConfigEntryScope)Enum.Parse(typeof(ConfigEntryScope), args.Context);

                // Refuses a value from a broader scope once a level is set. For example, after
                // Session (5) has set Warning, a Global (2) change only logs a warning, because 2
                // is less than 5.
                if (_ConfigScopeToPriority(scope) < _ConfigScopeToPriority(levelFromScope) &&
                   minimumEventLevel != EVRIVIKTraceEventType.NotSpecified) //domyślny stan - ten znacznik oznacza, że nie ma ustawionej konkretnej wartosci w konfigu
                {
                    FTrace.TraceEvent(EVRIVIKTraceEventType.Warning,
                        "TracingManager.DetailLevelNotChanged",
                        EVRIVIKUtility.FormatString("Tracing Detail Level not changed: Not enough ConfigEntryScope level ({0}, needed at least {1}).", scope, levelFromScope));
                }
                else if (args.Value is EVRIVIKTraceEventType)
                {
                                // Applying the same scope and level again changes nothing and logs
                                // nothing. A real change is traced first and then stored, so the
                                // trace shows the old and the new level.
                                if (levelFromScope != scope ||
                                    minimumEventLevel != (EVRIVIKTraceEventType)args.Value)
                                {
                                    FTrace.TraceEvent(EVRIVIKTraceEventType.ImportantInformation,
                                                      "TracingManager.DetailLevelChanged",
                                                      EVRIVIKUtility.FormatString("Tracing Detail Level changed from '{0}' to '{1}' from scope '{2}'.", minimumEventLevel, args.Value, scope),
                                                      minimumEventLevel.ToString(), args.Value.ToString(), scope);
            
                                    levelFromScope = scope;
                                    minimumEventLevel = (EVRIVIKTraceEventType)args.Value;
                                }
                }
                else
                {
                    // Parametr nam przyszedł, ale w niepoprawnym formacie.
                    FTrace.TraceEvent(EVRIVIKTraceEventType.Warning,
                        "TracingManager.DetailLevelNotChanged",
                        "Tracing Detail Level not changed: Unsupported value type: '{0}'.", args.Value.GetType());
                }
            }
        }

        /// <summary>
        /// Example: with the minimum at Warning (rank 3), Error (2) is traced and Information (6)
        /// is not. With the minimum at NotSpecified (int.MaxValue), every event type is traced,
        /// Performance included.
        /// </summary>
        internal static bool ShouldTrace(EVRIVIKTraceInfoCache cache)
        {
            return _EVRIVIKTraceEventTypeToPriority(cache.EventType) <= 
                _EVRIVIKTraceEventTypeToPriority(minimumEventLevel);
        }

        /// <summary>
        /// True when the first type is at least as important as the second by the ranks in
        /// _EVRIVIKTraceEventTypeToPriority.
        /// </summary>
        public static bool IsLessOrEqual(EVRIVIKTraceEventType firstEvent, EVRIVIKTraceEventType secondEvent)
        {
            // Example: Error against Warning gives 2 <= 3, which is true. Performance against
            // Verbose gives int.MaxValue <= 7, which is false.
            return _EVRIVIKTraceEventTypeToPriority(firstEvent) <= 
                _EVRIVIKTraceEventTypeToPriority(secondEvent);
        }



        /// <summary>
        /// Ustawia parametr globalnego trasowania.
        /// Zadziała tylko wywołana w odpowiednim scope'ie
        /// </summary>
        /// <returns>Rezultat metody, ew. z komunikatem o błędzie.</returns>
        public static IResult SetTracingDetailLevel(
            ConfigEntryScope configEntryScope, 
            EVRIVIKTraceEventType minimumLevel)
        {
            // The Database and User scopes are given to the validator the way other methods list
            // null and empty strings for string parameters.
            CResult res = EVRIVIKParamsValidator.Validate(FConfigResources.SetTracingDetailLevel, 
                new CParamValidator(
                    "configEntryScope",
                    configEntryScope, 
                    ConfigEntryScope.Database,
                    ConfigEntryScope.User));

            if (res.Error)
            {
                return res;
            }
            try
            {
                // Writes the level into the chosen scope and applies it at once through the change
                // handler. The scope-ranking rule still applies, so a broad scope cannot override
                // a level set from a more specific one.
                _SetTracingDetailLevel(configEntryScope, minimumLevel);
            }
            catch (Exception exc)
            {
                res.Add(exc);
            }
            return res;
        }
        /// <summary>
        /// Odczytuje wartość stanu trasowania
        /// </summary>
        public static IResult GetTracingDetailLevel(
            ConfigEntryScope configEntryScope, 
            out EVRIVIKTraceEventType level)
        {
            // Reads the stored value directly from FConfig, without checking whether tracing is
            // initialized or whether the handler accepted that scope.
            CResult res = new CResult("GetTracingDetailLevel");
            // Stays NotSpecified when the stored value is missing or is not an EVRIVIKTraceEventType.
            level = EVRIVIKTraceEventType.NotSpecified;
            try
            {
                object o;
                // Any exception raised while reading is added to res, and level keeps
                // NotSpecified.
                EVRIVIKUtility.Verify(
                    FConfig.GetEntityValue(ENTITY_TRACING_LEVEL, configEntryScope, out o));

                if(o != null && o is EVRIVIKTraceEventType)
                {
                    level = (EVRIVIKTraceEventType)o;
                }
            }
            catch(Exception exc)
            {
                res.Add(exc);
            }
            return res;
        }

        /// <summary>
        /// Holding the initialized lock keeps this write and its immediate apply from interleaving
        /// with initialization or deinitialization.
        /// </summary>
        private static void _SetTracingDetailLevel(ConfigEntryScope configEntryScope, EVRIVIKTraceEventType minimumLevel)
        {            
            lock (initialized)
            {
                // This subscribes the handler again for this scope each time it is called.
                _CheckEntitySubscribeAndSet(ENTITY_TRACING_LEVEL, configEntryScope, minimumLevel, _ApplyTracingDetailLevelFromConfig);
            }
        }

        /// <summary>
        /// Does nothing unless a previous initialization succeeded. After it runs, the dictionaries
        /// are null, and every guarded method returns early until InitializeTracing is called
        /// again.
        /// </summary>
        public static IResult DeinitializeTracing()
        {
            CResult res = EVRIVIKParamsValidator.Validate(TraceResources.DeinitializeTracing);
            if (initialized.State == false || res.Error)
            {
                return res;
            }
            try
            {
                lock (initialized)
                {
                    FCommonServer.SessionClosing -= FCommonServer_SessionClosing;
                    FCommonServer.SessionOpened -= FCommonServer_SessionOpened;
                    registeredTracerTypes.Clear();
                    registeredTracerTypes = null;
                    foreach (ActivatedTracer at in activeTracers.Values)
                    {
                        // Detaches the Disposing handler from each live tracer before the
                        // dictionary is cleared and set to null. Without this, a tracer disposed
                        // later would call tracer_Disposing, which locks activeTracers. The
                        // tracers themselves are not disposed here.
                        at.Tracer.Disposing -= tracer_Disposing;
                    }
                    activeTracers.Clear();
                    activeTracers = null;
                    lockedTracingAreas.Clear();
                    lockedTracingAreas = null;
                    initialized.State = false;
                }

            }
            catch (Exception exc)
            {
                res.Add(exc, false);
            }
            return res;
        }

        /// <summary>
        /// Standardowa metoda statyczna. Ma za zadanie zapewnic poprawna kolejnosc inicjalizacji pol statycznych.
        /// </summary>
        public static void StaticConstruct()
        {
        }

        // 07.02.2008 - NOSONAR
        public static IResult RegisterExternalTraceListenerSupplierForTraceType(
            string traceType,
            ExternalTraceListenerSupplier extSupplier)
        {
            // Both parameters go through the validator, and the method does nothing before
            // initialization.
            CResult res = EVRIVIKParamsValidator.Validate(TraceResources.RegisterExternalTraceListenerSupplierForTraceType,
                new CParamValidator("traceType", traceType, null, string.Empty),
                new CParamValidator("extSupplier", extSupplier, null));
            if (res.Success == false || initialized.State == false)
            {
                return res;
            }
            try
            {
                lock (registeredTracerTypes)
                {
                    if (registeredTracerTypes.ContainsKey(traceType))
                    {
                        RegisteredTracer rt = registeredTracerTypes[traceType];
                        // Storing the supplier on the registered type lets instances made later
                        // get its listener.
                        rt.AddExternalTraceListenerSupplier(extSupplier);
                    }
                    else
                    {
                        res.Add(new EVRIVIKTraceTypeNameNotFoundException(traceType));
                    }
                }
                // Tracers of this type that are already running each get a new listener. The
                // supplier is called once per matching tracer, under that tracer's own lock.
                lock (activeTracers)
                {
                    foreach (ActivatedTracer at in activeTracers.Values)
                    {
                        if (at.TracerType == traceType)
                        {
                            lock (at.Tracer)
                            {
                                res.Check(at.Tracer.AttachTraceListener(extSupplier()));
                            }
                        }
                    }
                }
            }
            catch (Exception exc)
            {
                res.Add(exc, false);
            }
            return res;
        }

        /// <summary>
        /// Odłącza wskazanego dostawcę ExternalTraceListener od podanego
        /// typu trasera.
        /// </summary>
        // 07.02.2008 - NOSONAR
        public static IResult UnregisterExternalTraceListenerSupplierForTraceType(string traceType, ExternalTraceListenerSupplier extSupplier)
        {
            // Only the registration is changed. Listeners already attached to running tracers keep
            // working.
            CResult res = EVRIVIKParamsValidator.Validate(TraceResources.UnregisterExternalTraceListenerSupplierForTraceType, 
                new CParamValidator("traceType", traceType, null, string.Empty), 
                new CParamValidator("extSupplier", extSupplier, null));
            if (res.Success == false || initialized.State == false)
            {
                return res;
            }
            // Checks the flag again under the lock, in case deinitialization finished after the
            // first, unlocked check.
            lock (initialized)
            {
                if (initialized.State == false)
                {
                    return res;
                }
            }
            try
            {
                if (registeredTracerTypes.ContainsKey(traceType))
                {
                    RegisteredTracer rt = registeredTracerTypes[traceType];
                    rt.RemoveExternalTraceListenerSupplier(extSupplier);
                }
                else
                {
                    res.Add(new EVRIVIKTraceTypeNameNotFoundException(traceType));
                }
                //  Nie odłączamy już dołączonych!
            }
            catch (Exception exc)
            {
                res.Add(exc, false);
            }
            return res;
        }

        /// <summary>
        /// Adds each frame name once, so repeated locks of the same area do not stack. A null array
        /// throws inside the try and is reported through the result.
        /// </summary>
        public static IResult LockTracingFromArea(params string[] frameNames)
        {
            CResult res = new CResult(TraceResources.LockTracingArea);
            if (initialized.State == false || res.Error)
            {
                return res;
            }
            try
            {
                // Locks activeTracers and then lockedTracingAreas, the same order
                // UnlockTracingFromArea uses.
                lock (activeTracers)
                {
                    lock (lockedTracingAreas)
                    {
                        foreach (string an in frameNames)
                        {
                            if (lockedTracingAreas.Contains(an) == false)
                            {
                                lockedTracingAreas.Add(an);
                            }
                        }
                    }
                }
            }
            catch (Exception exc)
            {
                res.Add(exc, false);
            }
            return res;
        }

        /// <summary>
        /// Returns the list itself, not a copy, so callers see later changes to it. The value is
        /// null when tracing is not initialized.
        /// </summary>
        internal static List<string> LockedTracingAreas
        {
            get
            {
                return lockedTracingAreas;
            }
        }

        /// <summary>
        /// Removes each listed name that is present. Names that were never locked are skipped
        /// without an error.
        /// </summary>
        public static IResult UnlockTracingFromArea(params string[] frameNames)
        {
            CResult res = new CResult(TraceResources.UnlockTracingArea);
            if (initialized.State == false || res.Error)
            {
                return res;
            }
            try
            {
                lock (activeTracers)
                {
                    lock (lockedTracingAreas)
                    {
                        foreach (string an in frameNames)
                        {
                            if (lockedTracingAreas.Contains(an) == true)
                            {
                                lockedTracingAreas.Remove(an);
                            }
                        }
                    }
                }
            }
            catch (Exception exc)
            {
                res.Add(exc, false);
            }
            return res;
        }

        /// <summary>
        /// Ustawia filtry do wszystkich obecnie działających, aktywnych traserów. Te filtry SĄ MONITOROWANE
        /// po podłączaniu się nowych traserów ale W ŻADEN INNY SPOSÓB nie są aktualizowane.
        /// </summary>
        /// <param name="tracerName"></param>
        /// <param name="traceFilters"></param>
        public static void ApplyTraceFilters(string tracerName, params EVRIVIKTraceFilter[] traceFilters)
        {
            // Works on a copy, so a tracer that disposes or activates another tracer while its
            // filters are applied cannot change the collection being looped over.
            List<EVRIVIKTracer> tracers = ActiveTracers; //22.11.2006, bo pętla się zapętlała :/
            foreach (EVRIVIKTracer tracer in tracers)
            {
                // A null or empty tracerName applies the filters to every active tracer.
                if (string.IsNullOrEmpty(tracerName) || string.Equals(tracer.Name, tracerName))
                {
                    tracer.ApplyTraceFilters(traceFilters);
                }
            }
        }

        /// <summary>
        /// Returns the names of active tracers whose ActivatedTracer.State matches, in the
        /// dictionary's enumeration order.
        /// </summary>
        internal static string[] GetTracersNamesWithState(EVRIVIKTracerState state)
        {
            List<string> res = new List<string>(16);
            lock (activeTracers)
            {
                foreach (ActivatedTracer t in activeTracers.Values)
                {
                    if (t.State == state)
                    {
                        res.Add(t.Tracer.Name);
                    }
                }
            }
            return res.ToArray();
        }

        /// <summary>
        /// Zwraca listę aktualnie włączonych śledzących.
        /// </summary>
        internal static List<EVRIVIKTracer> ActiveTracers
        {
            get
            {
                // Builds a new list under the lock, so callers can loop over it while tracers are
                // added or removed.
                List<EVRIVIKTracer> res = new List<EVRIVIKTracer>();
                lock (activeTracers)
                {
                    foreach (ActivatedTracer at in activeTracers.Values)
                    {
                        res.Add(at.Tracer);
                    }
                }
                return res;
            }
        }

        /// <summary>
        /// A tracer already active under traceName is returned whatever tracerTypeName says.
        /// Otherwise a new instance is made from the registered type and recorded.
        /// </summary>
        public static IResult GetTracer(string traceName, string tracerTypeName, out EVRIVIKTracer tracer)
        {
            tracer = null;
            CResult res = EVRIVIKParamsValidator.Validate(TraceResources.GetTracer, 
                new CParamValidator("traceName", traceName, null, string.Empty), 
                new CParamValidator("tracerTypeName", tracerTypeName, null, string.Empty));
            if (res.Success == false || initialized.State == false)
            {
                return res;
            }
            try
            {
                // Locks registeredTracerTypes and then activeTracers, the same order as elsewhere.
                lock (registeredTracerTypes)
                {
                    lock (activeTracers)
                    {
                        if (activeTracers.ContainsKey(traceName))
                        {
                            tracer = activeTracers[traceName].Tracer;
                            return res;
                        }
                        if (registeredTracerTypes.ContainsKey(tracerTypeName) == false)
                        {
                            throw (new EVRIVIKTraceTypeNameNotFoundException(tracerTypeName));
                        }
                        tracer = registeredTracerTypes[tracerTypeName].GetInstance(traceName);
                        tracer.Disposing += tracer_Disposing;
                        // The entry is keyed by the name the new instance reports. It is watched
                        // through Disposing so that disposal removes it again.
                        activeTracers.Add(tracer.Name, new ActivatedTracer(tracer, tracerTypeName));
                        if (TracerActivated != null)
                        {
                            // TracerActivated subscribers run while both dictionary locks are
                            // still held.
                            TracerActivated(tracer.Name);
                        }
                    }
                }
            }
            catch (Exception exc)
            {
                res.Add(exc, false);
            }
            return res;
        }

        public static event Action<string> TracerActivated;

        /// <summary>
        /// Runs when an active tracer is disposed. It unhooks itself and drops the tracer by name,
        /// so a later GetTracer with that name makes a new instance.
        /// </summary>
        private static void tracer_Disposing(object sender, EventArgs e)
        {
            if (sender is EVRIVIKTracer)
            {
                lock (activeTracers)
                {
                    if (activeTracers.ContainsKey((sender as EVRIVIKTracer).Name))
                    {
                        (sender as EVRIVIKTracer).Disposing -= tracer_Disposing;
                        activeTracers.Remove((sender as EVRIVIKTracer).Name);
                    }
                }
            }
        }

        /// <summary>
        /// Before initialization the dictionary is null. lock on null throws ArgumentNullException,
        /// which the catch turns into an empty array.
        /// </summary>
        public static string[] RegisteredTracerTypes
        {
            get
            {
                try
                {
                    lock (registeredTracerTypes)
                    {
                        List<string> res = new List<string>(registeredTracerTypes.Values.Count);
                        foreach (RegisteredTracer rt in registeredTracerTypes.Values)
                        {
                            res.Add(rt.TypeName);
                        }
                        return res.ToArray();
                    }
                }
                catch
                {
                    return new string[0];
                }
            }
        }

        /// <summary>
        /// Same pattern as RegisteredTracerTypes: a copy taken under the lock, or an empty array
        /// when the dictionary is null.
        /// </summary>
        public static string[] ActiveTracersNames
        {
            get
            {
                try
                {
                    lock (activeTracers)
                    {
                        List<string> res = new List<string>(activeTracers.Values.Count);
                        foreach (ActivatedTracer at in activeTracers.Values)
                        {
                            res.Add(at.Tracer.Name);
                        }
                        return res.ToArray();
                    }
                }
                catch
                {
                    return new string[0];
                }
            }
        }

        /// <summary>
        /// Returns success with a null tracer when no tracer of that name is active, so callers
        /// must test the out value, not only the result.
        /// </summary>
        public static IResult IsTracerActivated(string tracerName, out EVRIVIKTracer activatedTracer)
        {
            activatedTracer = null;
            CResult res = EVRIVIKParamsValidator.Validate(TraceResources.IsTracerActivated, 
                new CParamValidator("tracerName", tracerName, null, string.Empty));
            if (res.Success == false || initialized.State == false)
            {
                return res;
            }
            try
            {
                lock (activeTracers)
                {
                    if (activeTracers.ContainsKey(tracerName))
                    {
                        activatedTracer = activeTracers[tracerName].Tracer;
                    }
                }
            }
            catch (Exception exc)
            {
                res.Add(exc, false);
            }
            return res;
        }

        /// <summary>
        /// This is the only guarded method that checks the dictionary instead of initialized.State.
        /// That is why InitializeTracing can register the general tracer before setting the flag.
        /// </summary>
        public static IResult RegisterTracerType(string tracerTypeName, Type traceObjectType)
        {
            CResult res = EVRIVIKParamsValidator.Validate(TraceResources.RegisterTracerType, 
                new CParamValidator("tracerTypeName", tracerTypeName, null, string.Empty), 
                new CParamValidator("traceObjectType", traceObjectType, traceObjectType != null && traceObjectType.IsSubclassOf(typeof(EVRIVIKTracer))));
            if (res.Success == false || registeredTracerTypes == null)
            {
                return res;
            }
            try
            {
                lock (registeredTracerTypes)
                {
                    // A duplicate name is reported through the result, and the first registration
                    // stays in place.
                    if (registeredTracerTypes.ContainsKey(tracerTypeName))
                    {
                        throw new EVRIVIKTraceTypeNameAlreadyRegisteredException(tracerTypeName);
                    }
                    registeredTracerTypes.Add(tracerTypeName, new RegisteredTracer(tracerTypeName, traceObjectType));
                }
            }
            catch (Exception exc)
            {
                res.Add(exc, false);
            }
            return res;
        }

        /// <summary>
        /// Before initialization, the flag is left false and the result carries no error.
        /// </summary>
        public static IResult IsTracerTypeRegistered(string tracerTypeName, out bool registeredFlag)
        {
            registeredFlag = false;
            CResult res = EVRIVIKParamsValidator.Validate(TraceResources.IsTracerTypeRegistered, 
                new CParamValidator("tracerTypeName", tracerTypeName, null, string.Empty));
            if (res.Success == false || initialized.State == false)
            {
                return res;
            }
            try
            {
                lock (registeredTracerTypes)
                {
                    registeredFlag = registeredTracerTypes.ContainsKey(tracerTypeName);
                }
            }
            catch (Exception exc)
            {
                res.Add(exc, false);
            }
            return res;
        }

        /// <summary>
        /// Removes only the registration. Tracers already made from this type stay in activeTracers
        /// and keep working.
        /// </summary>
        public static IResult UnRegisterTraceType(string tracerTypeName)
        {
            CResult res = EVRIVIKParamsValidator.Validate(TraceResources.UnRegisterTracerType,
                                                      new CParamValidator("tracerTypeName", tracerTypeName, null, string.Empty));
            if (res.Success == false)
            {
                return res;
            }
            lock (initialized)
            {
                if (initialized.State == false)
                {
                    return res;
                }
            }
            try
            {
                lock (registeredTracerTypes)
                {
                    if (registeredTracerTypes.ContainsKey(tracerTypeName) == false)
                    {
                        throw new EVRIVIKTraceTypeNameNotFoundException(tracerTypeName);
                    }
                    else
                    {
                        registeredTracerTypes.Remove(tracerTypeName);
                    }
                }
            }
            catch (Exception exc)
            {
                res.Add(exc, false);
            }
            return res;
        }

        /// <summary>
        /// Looks for a switch named traceSwitch in the system.diagnostics section of the
        /// executable's own config file. If the file, the section or the switch is missing, Error
        /// is returned.
        /// </summary>
        public static EVRIVIKTraceEventType GetTraceEventTypeFromConfigFile()
        {
            EVRIVIKTraceEventType est = EVRIVIKTraceEventType.Error;

            ConfigurationElementCollection cec;
            try
            {
                cec = ConfigurationManager.OpenExeConfiguration(ConfigurationUserLevel.None).GetSection("system.diagnostics").ElementInformation.Properties["switches"].Value as ConfigurationElementCollection;
            }
            catch
            {
                return est;
            }
            if (cec != null && cec.Count > 0)
            {
                foreach (ConfigurationElement ce in cec)
                {
                    // Only the first switch named traceSwitch is used. The comparison is
                    // case-sensitive.
                    if (ce.ElementInformation.Properties["name"].Value.ToString() == "traceSwitch")
                    {
                        est = MapString2EVRIVIKTraceEventType(ce.ElementInformation.Properties["value"].Value.ToString());
                        break;
                    }
                }
            }

            return est;
        }

        /// <summary>
        /// Case-sensitive. For example, "Warning" maps to Warning, while "warning", "Off" or any
        /// unknown text maps to Error. "NotSpecified" maps to Verbose.
        /// </summary>
        private static EVRIVIKTraceEventType MapString2EVRIVIKTraceEventType(string tet)
        {
            switch (tet)
            {
                case "Performance":
                    return EVRIVIKTraceEventType.Performance;

                case "Verbose":
                case "NotSpecified":
                    return EVRIVIKTraceEventType.Verbose;

                case "Information":
                    return EVRIVIKTraceEventType.Information;

                case "Warning":
                    return EVRIVIKTraceEventType.Warning;

                case "Critical":
                    return EVRIVIKTraceEventType.Critical;

                case "Error":
                case "Off":
                default:
                    return EVRIVIKTraceEventType.Error;
            }
        }

        /// <summary>
        /// Identyfikatory dostępnych domyślnie trasujących
        /// </summary>
        public static class PredefinedTracers
        {
            /// <summary>
            /// Identyfikator trasera ogólnego
            /// </summary>
            public const string GeneralTracer = "GeneralTracer";
        }
    }
}
