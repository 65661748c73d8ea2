namespace Lorvomex.Common.Defs
{
    using System;
    using System.Collections.Generic;
    using System.Diagnostics.CodeAnalysis;
    using System.Reflection;
    using System.Runtime.Serialization;

    using Lorvomex.Common.Defs.Tracing;
    using Lorvomex.Common.Resources;

    ///<summary>Obsługa podstawowych funkcjonalności dla Lorvomex.Common
    /// </summary>
    public static class FCore
    {
        /// <summary>
        /// Gets the data container
        /// </summary>
        private static CSessionData SessionData
        {
            // Per-session container; the first access in a session creates and stores an empty
            // instance.
            get
            {
                // Get the name if our data
                String dataContainer = typeof(FCore).Name;

                // get it form session
                CSessionData data = FCommonServer.CurrentSession.GetData<CSessionData>(dataContainer);

                // Check if it was found
                if (data == null)
                {
                    // Create and register it
                    data = new CSessionData();
                    FCommonServer.CurrentSession[dataContainer] = data;
                }

                return data;
            }
        }

        /// <summary>
        /// Subscribes to the session opened notification
        /// </summary>
        static FCore()
        {
            // Suscribe to push version of Session inforamtion
            FCommonServer.SessionOpened += new EventHandler<SessionArgs>(FCommonServer_SessionOpened);
        }

        /// <summary>
        /// THe handler of the session is opened
        /// </summary>
        private static void FCommonServer_SessionOpened(object sender, SessionArgs e)
        {
            // Each newly opened session initializes its own critical-action registry; the
            // subscription is made once, in the static constructor.
            EVRIVIKUtility.Verify(Initialize());
        }

        public static IResult Preload()
        {
            CResult res = new CResult(String.Format("Wstępne ładowanie obiektów {0} Common", FResources.ProductLineName));
            // Preload stops before loading anything when initialization failed.
            res.Check(Initialize());

            if (res.Error)
            {
                return res;
            }

            try
            {
                // Collect all assemblies to load
                Dictionary<String, String> assembliesForPreload = EVRIVIKResourceReader.ReadStringPairs(CoreAssembliesToLoad.ResourceManager);

                // Load (dynamically) all assemblies        
                AssemblyName incRefName = Assembly.GetExecutingAssembly().GetName();
                // The list starts empty and nothing is added, so the loop body never executes and
                // Preload returns only the initialization result.
                List<AssemblyName> assemblyRefs = new List<AssemblyName>();
                foreach (AssemblyName i in assemblyRefs)
                {
                    try
                    {
                        Assembly loaded = Assembly.Load(i);
                        if (loaded == null)
                        {
                            // Dirty hack to bypass problems with loading the propxy
                            if (i.Name != "CoreProxy")
                            {
                                throw new Exception("Loaded but null reference returned ?!");
                            }
                        }
                    }
                    catch (Exception e)
                    {
                        // A failed assembly is recorded and the loop continues with the next one,
                        // so one bad entry does not stop the rest.
                        res.Add(new CorePreloadFailedException(EVRIVIKUtility.FormatString("Problems with loading '{0}'. Details reported: '{1}'", i, e.Message)));
                    }
                }
            }
            catch (Exception e)
            {
                res.Add(e);
            }

            return res;
        }

        ///<summary>Rejestracja akcji do podjęcia w przypadku wystąpienia wyjątku.
        /// Jeżeli rejestrujemy akcję dla typu 'System.Exception', to ta akcja wystąpi w przypadku 
        /// zarejestrowania dowolnego wyjątku.
        ///<param name="exceptionType">typ wyjątku, dla którego należy wykonać daną akcję</param>
        ///<param name="action">akcja wykonywana dla danego wyjątku</param>
        ///</summary>
        public static IResult RegisterActionOnCriticalEvents(Type exceptionType, ActionOnCriticalEventHandler action)
        {
            CResult res = EVRIVIKParamsValidator.Validate("RegisterActionOnCriticalEvents",
                new CParamValidator("exceptionType", exceptionType, ((exceptionType != null) && ((exceptionType.IsSubclassOf(typeof(Exception)) == true) || (exceptionType == typeof(Exception))))));
            // Initialize is re-entrant here: it calls this method while its Initializing flag is
            // set, and that flag makes the nested Initialize return at once.
            res.Check(Initialize());
            if (res.Error == true)
            {
                return (res);
            }

            try
            {
                lock (SessionData.Interpretator)
                {
                    // Registering the same action twice for one type is reported as an error, not
                    // ignored.
                    if (SessionData.Interpretator.ContainsKey(exceptionType) == true)
                    {
                        if (SessionData.Interpretator[exceptionType].Contains(action) == false)
                        {
                            if (SessionData.Interpretator[exceptionType] == null)
                            {
                                SessionData.Interpretator[exceptionType] = new List<ActionOnCriticalEventHandler>();
                            }

                            SessionData.Interpretator[exceptionType].Add(action);
                        }
                        else
                        {
                            res.Add(new EVRIVIKCriticalCoreException(PublicResources.ExceptionNextRegistration));
                        }
                    }
                    else
                    {
                        SessionData.Interpretator.Add(exceptionType,
                            new List<ActionOnCriticalEventHandler>(new ActionOnCriticalEventHandler[] { action }));
                    }
                }
            }
            catch (Exception e)
            {
                res.Add(e);
            }

            return (res);
        }

        ///<summary>Akcja internal - wykonywana po zdarzeniu z własnego VM. Kończy prace aplikacji
        /// </summary>
        private static void InternalError(IResult res, Exception exception)
        {
            // Normally does not return, because RequestApplicationExit ends the process; the
            // message box appears only if exiting failed.
            IResult flagRexit = RequestApplicationExit();
            if (flagRexit.Success == false)
            {
                UserInteraction.ShowMessage(flagRexit.ToString() + "\n\n\nProszę zrestartować program.", @"Błąd krytyczny", PossibleInteractions.OK, InteractionType.Error);
            }
        }

        /// <summary>
        ///  Requests the application to exit
        /// </summary>
        public static IResult RequestApplicationExit()
        {
            CResult res = EVRIVIKParamsValidator.Validate("RequestApplicationExit");
            if (res.Error == true)
            {
                return (res);
            }

            try
            {
                FTrace.TraceDebug("FCore.RequestApplicationExit() called by: '{0}'",
                                "Application.RequestExit",
                                new CallerInfo(1));
                UserInteraction.ShowMessage("Aplikacja zakończy pracę po naciśnięciu 'OK'", @"Informacja", PossibleInteractions.OK, InteractionType.Warning);
                // Exits with code -1 only after the user confirms the message box.
                Environment.Exit(-1);
            }
            catch (Exception e)
            {
                res.Add(e);
            }

            return (res);
        }

        ///<summary>
        /// Inicjalizacja statyczneg oobiektu
        /// </summary>
        public static IResult Initialize()
        {
            CResult res = EVRIVIKParamsValidator.Validate("FCore.Initialize");
            // The Initializing check stops recursion from RegisterActionOnCriticalEvents called
            // below.
            if ((SessionData.Initialized == true) || (SessionData.Initializing == true) || (res.Error == true))
            {
                return (res);
            }

            // Initialize all structures
            try
            {
                lock (SessionData.Initialized)
                {
                    SessionData.Initializing.State = true;

                    if (res.Success == true)
                    {
                        SessionData.Interpretator = new Dictionary<Type, List<ActionOnCriticalEventHandler>>();
                        // The built-in handler for InterpretatorException terminates the
                        // application, so recursive critical failures always end the process.
                        res.Add(RegisterActionOnCriticalEvents(typeof(InterpretatorException), new ActionOnCriticalEventHandler(InternalError)));

                        // Set last, so a failed registration above leaves the session
                        // uninitialized for the next attempt.
                        SessionData.Initialized.State = true;
                    }
                }
            }
            catch (Exception e)
            {
                res.Add(e);
            }
            finally
            {
                // Always cleared, even on failure, so a later Initialize call can retry.
                SessionData.Initializing.State = false;
            }

            return (res);
        }

        ///<summary>
        /// Deinicjalizacja statycznego obiektu
        /// </summary>
        public static IResult Deinitialize()
        {
            CResult res = EVRIVIKParamsValidator.Validate("FCore.Deinitialize");
            if ((SessionData.Initialized == false) || (res.Error == true))
            {
                return (res);
            }

            // Deinitialize all structures
            try
            {
                lock (SessionData.Initialized)
                {
                    SessionData.Interpretator.Clear();
                    SessionData.Interpretator = null;

                    // Mark as 'not initialized'
                    SessionData.Initialized.State = false;
                }
            }
            catch (Exception e)
            {
                res.Add(e);
            }

            return (res);
        }

        ///<summary>Metoda interpretuje wyjątki wystąpienia wyjątków krytycznych
        /// i podejmuje akcję właściwa dla wyjątków krytycznych
        /// </summary>
        ///<param name="e">wyjątek, który wystąpił</param>
        ///<param name="r">więcej informacji na temat błędu</param>
        internal static void HandleFailedResult(Exception e, IResult r)
        {
            // Without both an exception and a result there is nothing to dispatch.
            if ((e == null) || (r == null))
            {
                // Nothing to interpreter
                return;
            }

            // Try to initialize FCore 
            Initialize();

            // Jeżeli nie zainicjowane FCore, to mamy problemy ale nie wpływają one na robocze działanie metody - 
            // - i wyjątek może byc przekazany dalej aby mozna było sprawdzić co tak naprawdę się stało
            if (SessionData.Interpretator == null)
            {
                // Handling is skipped silently rather than throwing from inside an error path.
                return;
            }

            lock (SessionData.Lock)
            {
                try
                {
                    // Find the method for this exception
                    Type eType = e.GetType();
                    Exception eToPass = e;
                    // Re-entry while a handler is running (Lock already true) is turned into an
                    // InterpretatorException, whose handler exits the application, instead of
                    // dispatching the original exception again.
                    if (SessionData.Lock == true)
                    {
                        // Recursive
                        eType = typeof(InterpretatorException);
                        eToPass = new InterpretatorException();
                    }
                    SessionData.Lock.State = true;
                    // Lookup walks the runtime type and its base types, so handlers registered for a
                    // base type, including System.Exception, also run for derived exceptions.
                    for (Type t = eToPass.GetType(); t != null; t = t.BaseType)
                    {
                        if (SessionData.Interpretator.TryGetValue(t, out List<ActionOnCriticalEventHandler> handlers) == true)
                        {
                            // Found the handler(s)
                            foreach (ActionOnCriticalEventHandler j in handlers)
                            {
                                // Invoke them
                                j(r, eToPass);
                            }
                        }
                    }
                    return;
                }
                catch
                {
                    // Nie przejmuj się żadnymi błędami tutaj - po prostu wyjdź, wyjątek i tak zostanie
                    // rzucony z metodą która odpowiednio wytrąci aplikację
                    return;
                }
                finally
                {
                    // Reset even when a handler throws, so the next critical event is dispatched
                    // normally.
                    SessionData.Lock.State = false;
                }
            }
        }

        /// <summary>
        /// Session data container
        /// </summary>
        private class CSessionData
        {
            /// <summary>
            /// Interpretator
            /// </summary>
            public Dictionary<Type, List<ActionOnCriticalEventHandler>> Interpretator;

            /// <summary>
            /// Indicates if the base is initialized
            /// </summary>
            public BoolLock Initialized = new BoolLock(false);

            /// <summary>
            /// Indicates if the base is initializing
            /// </summary>
            public BoolLock Initializing = new BoolLock(false);

            /// <summary>
            /// Hack to bypass deadlock which can not be
            /// </summary>
            public BoolLock Lock = new BoolLock(false);
        }

        /// <summary>
        /// Pomocniczy wyjątek krytyczny dla metody HandleFailedResult()
        /// </summary>
        [SuppressMessage("Microsoft.Design", "CA1032:ImplementStandardExceptionConstructors")]
        [Serializable]
        internal class InterpretatorException : EVRIVIKException
        {
            /// <summary>
            /// Inicjalizacja
            /// </summary>
            public InterpretatorException() : base() { }


            protected InterpretatorException(SerializationInfo info,
                StreamingContext context) : base(info, context) { }

            public override void GetObjectData(SerializationInfo info, StreamingContext ctxt)
            {
                base.GetObjectData(info, ctxt);
            }
        }
    }
}
