/*
 * Keeps a registry of sessions keyed by id and records each thread's current session in a
 * ThreadStatic field; when a thread has none, the registered default session is used instead.
 * Sessions are opened and closed here, and the SessionOpened, SessionClosing and SessionClosed
 * events are raised around those steps. Threads and asynchronous delegates started through this
 * class take the caller's SessionState with them, install it on the worker thread and restore the
 * worker's previous state in a finally block. RunWithCommonData runs a delegate first in a linked
 * common-data session and then in the current (mirror) session, both inside one transaction scope.
 * The nested CommonData class stores base type, server and base names and the global list of
 * common and application bases as FConfig entities, and opens or closes the linked common-data
 * session. A session must be open on the calling thread before CurrentSession, RunWithCommonData
 * or CommonData.OpenSession are used.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Collections;
using System.Security.Cryptography;
using System.Transactions;
using System.Runtime.InteropServices;

using Lorvomex.Common.Defs.Tracing;
using Lorvomex.Common.Resources;

namespace Lorvomex.Common.Defs
{
    /// <summary>
    /// Sesja wątków
    /// Zarządca sesji
    /// </summary>
    public static class FCommonServer
    {
        //przechowujemy sesję w zmiennej statycznej wątkowej
        [ThreadStatic]
        static SessionState currentThreadState = null;

        //Mamy teraz w naszym module [ThreadStatic] składowe wątkowe

        #region CommonData
        enum RunWithCommonDataRecurrencyMode
        {
            RunningInCommon = 0,
            RunningInMirror = 1,
            RecurrencyLock = 0
        }

        /// <summary>
        /// Disposable scope that sets the calling thread's recurrency mode and puts the previous
        /// mode back on Dispose. Nested scopes have to be disposed in reverse order, which the
        /// using blocks below guarantee.
        /// </summary>
        class RunWithCommonDataThreadScope : IDisposable
        {
            /// <summary>
            /// The mode seen when this scope was created; Dispose writes it back so the outer
            /// scope's mode returns.
            /// </summary>
            RunWithCommonDataRecurrencyMode oldScope;

            /// <summary>
            /// Each thread has its own copy of this field. The initializer runs only once, but
            /// every thread's default value is 0, which equals RunningInCommon, so every thread
            /// starts in common mode.
            /// </summary>
            [ThreadStatic]
            static RunWithCommonDataRecurrencyMode rm = RunWithCommonDataRecurrencyMode.RunningInCommon;

            /// <summary>
            /// Stops a second Dispose from overwriting a mode that a later scope has set in the
            /// meantime.
            /// </summary>
            bool disposed = false;

            /// <summary>
            /// Entering the scope changes the thread's mode right away, so isMirror reflects it
            /// until this object is disposed.
            /// </summary>
            public RunWithCommonDataThreadScope(RunWithCommonDataRecurrencyMode newScope)
            {
                oldScope = RunWithCommonDataThreadState;
                RunWithCommonDataThreadState = newScope;
            }

            /// <summary>
            /// True only inside a RunningInMirror scope. _RunWithCommonData uses it so that a
            /// nested call made from the mirror pass does not start another common-data pass.
            /// </summary>
            public static bool isMirror()
            {
                return RunWithCommonDataThreadState == RunWithCommonDataRecurrencyMode.RunningInMirror;
            }

            static RunWithCommonDataRecurrencyMode RunWithCommonDataThreadState
            {
                get { return rm; }
                set { rm = value; }
            }

            /// <summary>
            /// Restores only once. Disposing out of order would leave the thread in whatever mode
            /// the last disposed scope saved.
            /// </summary>
            public void Dispose()
            {
                if (!disposed)
                {
                    RunWithCommonDataThreadState = oldScope;
                    disposed = true;
                }
            }
        }

        #endregion

        #region RunWithCommonData
        /// <summary>
        /// Public entry point: it checks that methodToRun is not null, requires an open current
        /// session and turns any exception, including failures of the delegate, into errors on the
        /// returned result instead of throwing.
        /// </summary>
        public static IResult RunWithCommonData(Delegate methodToRun, params object[] parametersForMethod)
        {
            CResult result = EVRIVIKParamsValidator.Validate(FConfigResources.RunWithCommonData, new CParamValidator("methodToRun", methodToRun, null));
            if (result.Error)
                return result;

            try
            {
                // Without an open session, CurrentSession would throw deep inside the scopes;
                // checking here reports it as a plain error on the result.
                if (!CurrentSessionOpened)
                    throw new EVRIVIKSessionClosedException();

                return _RunWithCommonData(methodToRun, parametersForMethod);
            }
            catch (Exception e)
            {
                result.Add(e);
            }
            return result;
        }

        /// <summary>
        /// Runs the delegate up to two times in one TransScope. The first run happens in the
        /// common-data session when one is linked, the call is not skipped and it is not nested in
        /// a mirror pass. The second run happens in the caller's session in mirror mode. If the
        /// common pass returns Error, the method returns before the mirror pass and without
        /// Complete, so the transaction is not committed. The scope is completed only when the
        /// mirror pass succeeds. Example: common pass Success and mirror pass Error leaves the
        /// scope uncompleted.
        /// </summary>
        private static IResult _RunWithCommonData(Delegate methodToRun, params object[] parametersForMethod)
        {
            IResult result = null;
            // With a linked common-data session the transaction uses native DTC mode, because work
            // spans two sessions; otherwise it uses simulated mode.
            using (TransScope scope = new TransScope(CurrentSession.CommonDataInitialized ? DTCMode.Native : DTCMode.Simulated, TransactionScopeOption.Required))
            {
                // Three conditions must all hold for the common pass: common data initialized,
                // SkipSessionCommonDataScope not active, and not already running inside a mirror
                // pass.
                if (CurrentSession.CommonDataInitialized && !SkipSessionCommonDataScope.Active && !RunWithCommonDataThreadScope.isMirror())
                {
                    // Read before any scope is entered, while the caller's context is still in
                    // effect.
                    string fakedClientId = FEnvironment.Commons.FakedClientId;
                    using (new RunWithCommonDataThreadScope(RunWithCommonDataRecurrencyMode.RunningInCommon))
                    {
                        using (new SessionScope())
                        {
                            // The caller's identity is captured before CommonDataSessionScope is
                            // entered, so it can be compared with the login data seen inside that
                            // scope.
                            IIdentifier userId = CurrentLoginData.UserId;
                            string userName = CurrentLoginData.UserName;
                            bool integrated = CurrentLoginData.Integrated;
                            using (new CommonDataSessionScope())
                            {
                                LoginData prevLoginData = null;
                                // When the login data inside the common scope belongs to a
                                // different user, it is overwritten with the caller's identity;
                                // prevLoginData keeps a copy so the finally block can put it back.
                                if (userId.CompareTo(CurrentLoginData.UserId) != 0)
                                {
                                    _CurrentLoginDataHack(userId, userName, integrated, out prevLoginData);
                                }
                                try
                                {
                                    // A client id is substituted only when the faked id is set and
                                    // differs from the real one. Otherwise the delegate runs under
                                    // the unchanged client id.
                                    if (string.IsNullOrEmpty(fakedClientId) || fakedClientId == FEnvironment.Commons.ClientId)
                                    {
                                        result = _RunDelegate(methodToRun, parametersForMethod);
                                    }
                                    else
                                    {
                                        using (new ClientIdScope(fakedClientId))
                                        {
                                            result = _RunDelegate(methodToRun, parametersForMethod);
                                        }
                                    }
                                }
                                finally
                                {
                                    // prevLoginData is non-null only when the login data was
                                    // replaced above, so the restore runs only in that case.
                                    if (prevLoginData != null)
                                    {
                                        _CurrentLoginDataHack(prevLoginData.UserId, prevLoginData.UserName, prevLoginData.Integrated, out prevLoginData);
                                    }
                                }
                                // This return leaves all using blocks, so every scope is disposed
                                // and the TransScope is left without Complete.
                                if (result.Error)
                                    return result;
                            }
                        }
                    }
                }

                // This pass always runs when no early return happened. It is the only pass when
                // common data is not initialized or the call is nested in another mirror pass.
                using (new RunWithCommonDataThreadScope(RunWithCommonDataRecurrencyMode.RunningInMirror))
                {
                    result = _RunDelegate(methodToRun, parametersForMethod);
                }
                // Complete decides the outcome of the whole transaction, so a failed mirror pass
                // also discards what the common pass did.
                if (result.Success)
                    scope.Complete();
            }
            return result;
        }

        /// <summary>
        /// Two-delegate variant: methodToRun1 runs in the common pass, and the common result's
        /// warnings decide which delegate runs in the mirror pass. It has the same validation,
        /// session check and error handling as the single-delegate overload.
        /// </summary>
        public static IResult RunWithCommonData(Type[] warningsToRun2, Delegate methodToRun1, Delegate methodToRun2, params object[] parametersForMethod)
        {
            CResult result = EVRIVIKParamsValidator.Validate(FConfigResources.RunWithCommonData,
                new CParamValidator("warningsToRun2", warningsToRun2, null),
                new CParamValidator("methodToRun", methodToRun1, null),
                new CParamValidator("methodToRun", methodToRun2, null));
            if (result.Error)
                return result;

            try
            {
                if (!CurrentSessionOpened)
                    throw new EVRIVIKSessionClosedException();

                return _RunWithCommonData(warningsToRun2, methodToRun1, methodToRun2, parametersForMethod);
            }
            catch (Exception e)
            {
                result.Add(e);
            }
            return result;
        }

        /// <summary>
        /// Same structure as the single-delegate version, except that SkipSessionCommonDataScope
        /// and the faked client id are not consulted. Example: if the common run of methodToRun1
        /// returns one of the warning types listed in warningsToRun2, the mirror pass runs
        /// methodToRun2; otherwise it runs methodToRun1 again.
        /// </summary>
        private static IResult _RunWithCommonData(Type[] warningsToRun2, Delegate methodToRun1, Delegate methodToRun2, params object[] parametersForMethod)
        {
            IResult result = null;
            using (TransScope scope = new TransScope(CurrentSession.CommonDataInitialized ? DTCMode.Native : DTCMode.Simulated, TransactionScopeOption.Required))
            {
                // Only common-data initialization and the mirror check are tested here; an active
                // SkipSessionCommonDataScope does not suppress this pass.
                if (CurrentSession.CommonDataInitialized && !RunWithCommonDataThreadScope.isMirror())
                {
                    using (new RunWithCommonDataThreadScope(RunWithCommonDataRecurrencyMode.RunningInCommon))
                    {
                        using (new SessionScope())
                        {
                            IIdentifier userId = CurrentLoginData.UserId;
                            string userName = CurrentLoginData.UserName;
                            bool integrated = CurrentLoginData.Integrated;
                            using (new CommonDataSessionScope())
                            {
                                LoginData prevLoginData = null;
                                if (userId.CompareTo(CurrentLoginData.UserId) != 0)
                                {
                                    _CurrentLoginDataHack(userId, userName, integrated, out prevLoginData);
                                }
                                try
                                {
                                    result = _RunDelegate(methodToRun1, parametersForMethod);
                                }
                                finally
                                {
                                    if (prevLoginData != null)
                                    {
                                        _CurrentLoginDataHack(prevLoginData.UserId, prevLoginData.UserName, prevLoginData.Integrated, out prevLoginData);
                                    }
                                }
                                if (result.Error)
                                    return result;
                            }
                        }
                    }
                }

                using (new RunWithCommonDataThreadScope(RunWithCommonDataRecurrencyMode.RunningInMirror))
                {
                    // result is still null when the common pass was skipped, so methodToRun1 runs.
                    // HasWarnings is called with true and the listed warning types.
                    if (result != null && result.HasWarnings(true, warningsToRun2))
                        result = _RunDelegate(methodToRun2, parametersForMethod);
                    else
                        result = _RunDelegate(methodToRun1, parametersForMethod);
                }
                if (result.Success)
                    scope.Complete();
            }
            return result;
        }

        /// <summary>
        /// Reads the LoginData stored in the current session, saves a copy into prevLoginData, and
        /// writes the new user fields into the stored object in place through Copy instead of
        /// storing a new object. prevLoginData is set on every call, even when the GuidIds already
        /// match and nothing is changed.
        /// </summary>
        private static void _CurrentLoginDataHack(IIdentifier userId, string login, bool integrated, out LoginData prevLoginData)
        {
            // The object is fetched from whatever session is current, which inside the callers is
            // the one set up by CommonDataSessionScope.
            LoginData current = CurrentSession.GetData<LoginData>(CurrentLoginData.DataName);
            prevLoginData = new LoginData();
            prevLoginData.Copy(current);
            // GuidIds are compared here, while the callers compare through CompareTo. Equal
            // GuidIds leave the stored data as it is.
            if (current.UserId.GuidId != userId.GuidId)
            {
                LoginData changed = new LoginData();
                changed.Copy(current);
                changed.UserId = userId;
                changed.UserName = login;
                changed.Integrated = integrated;
                // Changing the stored instance itself makes the change visible to anything in the
                // session that already holds a reference to it.
                current.Copy(changed);
            }
        }

        /// <summary>
        /// Invokes the delegate and requires it to return an IResult. A void delegate or one
        /// returning another type causes DelegateDeclarationNotValidException.
        /// </summary>
        private static IResult _RunDelegate(Delegate methodToRun, params object[] parametersForMethod)
        {
            IResult result = null;
            try
            {
                // DynamicInvoke also fails for a wrong argument count or wrong argument types; all
                // such failures end up wrapped below.
                result = methodToRun.DynamicInvoke(parametersForMethod) as IResult;
            }
            catch (Exception e)
            {
                throw new DelegateRunFailedException(methodToRun, e);
            }
            // A null from the `as` cast covers both a null return value and a return value of a
            // type other than IResult.
            if (result == null)
                throw new DelegateDeclarationNotValidException(methodToRun);

            return result;
        }
        #endregion

        /// <summary>
        /// Pairs a registered session with its restricted data. The restricted data is reachable
        /// only through this holder, which is how CommonData changes common-data fields on
        /// sessions.
        /// </summary>
        class SessionStateHolder
        {
            SessionState state;
            SessionState.SessionRestrictedData restricted;

            public SessionStateHolder(SessionState sessionState, SessionState.SessionRestrictedData restrictedData)
            {
                state = sessionState;
                restricted = restrictedData;
            }

            public SessionState Session
            {
                get { return state; }
            }

            public SessionState.SessionRestrictedData RestrictedData
            {
                get { return restricted; }
            }
        }
        /// <summary>
        /// Registry of open sessions by id. Depending on the member, code locks either this
        /// dictionary itself or the SyncRoot of its Keys collection. _CloseSession removes entries
        /// when sessions close.
        /// </summary>
        static Dictionary<string, SessionStateHolder> managedSessions = new Dictionary<string, SessionStateHolder>();
        /// <summary>
        /// Subscribers of SessionOpened. The add accessor stores each handler at most once.
        /// </summary>
        static List<EventHandler<SessionArgs>> sessionOpenedEventHandlers = new List<EventHandler<SessionArgs>>();
        /// <summary>
        /// An empty string means no default. _OpenSession sets it to the first session opened when
        /// it is still empty.
        /// </summary>
        static string defaultSessionName = string.Empty;

        /// <summary>
        /// Carries the delegate, session and optional argument from _StartThreadWithSession to
        /// ThreadStarterMethod on the new thread. The session may be null when the starting thread
        /// had none.
        /// </summary>
        private class ThreadRunConfig
        {
            object startParameter;
            Delegate threadStartDelegate;
            SessionState session;

            public ThreadRunConfig(Delegate threadStartDelegate, SessionState session)
                :
                    this(threadStartDelegate, session, null)
            { }

            public ThreadRunConfig(Delegate threadStartDelegate, SessionState session, object startParameter)
            {
                // Only ThreadStart or ParameterizedThreadStart are accepted, because
                // ThreadStarterMethod picks the call shape from the delegate type.
                if (!(threadStartDelegate is ThreadStart) && !(threadStartDelegate is ParameterizedThreadStart))
                {
                    throw new ArgumentException("<T> threadStartDelegate musi być typu Delegate lub potomnych");
                }

                this.threadStartDelegate = threadStartDelegate;
                this.session = session;
                this.startParameter = startParameter;
            }

            public object StartParameter
            {
                get { return startParameter; }
            }

            public Delegate ThreadStart
            {
                get { return threadStartDelegate; }
            }

            public SessionState SessionState
            {
                get
                {
                    return session;
                }
            }
        }


        //do wykonania asynchronicznego przez wyw. metody przekazywana jest paczka parametrów
        static void ThreadStarterMethod(object ss)
        {
            // Saves the new thread's own session, which is normally null, installs the carried
            // session and invokes the delegate. It then restores the saved session. Errors other
            // than ThreadAbortException are traced as Critical and swallowed, so the thread ends
            // without an unhandled exception.
            SessionState entrySessionState = _SessionStateForThread;
            try
            {
                ThreadRunConfig runconfig = ss as ThreadRunConfig;

                // A null config or delegate ends in the ArgumentException below, which the catch
                // block only traces.
                if (runconfig != null && runconfig.ThreadStart != null)
                {
                    //inicjalizacja wewnętrznej zmiennej sesji wątkowej
                    _SessionStateForThread = runconfig.SessionState;

                    // A parameterized delegate receives StartParameter, which may be null; a plain
                    // ThreadStart is called with no arguments.
                    if (runconfig.ThreadStart is ParameterizedThreadStart)
                    {
                        runconfig.ThreadStart.DynamicInvoke(new object[] { runconfig.StartParameter });
                    }
                    else
                    {
                        runconfig.ThreadStart.DynamicInvoke(new object[] { });
                    }
                }
                else
                {
                    throw new ArgumentException("Cannot start because of invalid parameters passed");
                }
            }
            catch (Exception exc)
            {
                // An abort is a normal way for a thread to stop, so it is not traced.
                if (!(exc is ThreadAbortException))
                {
                    FTrace.TraceEvent(EVRIVIKTraceEventType.Critical, "CommonServer.ThreadStarter", EVRIVIKUtility.FormatString("ThreadStarter exited with error: '{0}'", exc.Message), exc);
                }
            }
            finally
            {
                // Restoring here leaves the thread as it was before, including when the delegate
                // threw.
                _SessionStateForThread = entrySessionState;
            }
        }

        //kompatybilność wsteczna
        [Obsolete("Proszę używać statycznych zmiennych wątkowych: [ThreadStatic] static T mojaZmienna")]
        [ObsoleteFrom("10.2.6.0")]
        [ThreadStatic]
        static ThreadData currentThreadData = null;


        #region AsyncClasses

        /// <summary>
        /// Bundle handed to _BeginInvoker on the worker thread: sender and arguments for the
        /// target, the original callback, and the session captured on the calling thread.
        /// </summary>
        class BeginInv<EVH, EVA> where EVH : class
        {
            public object sender;
            public EVH target2invoke;
            public EVA params2pass;
            public AsyncCallback callbackhandler;
            public SessionState session;

            public BeginInv(object sender, EVH d, EVA a, AsyncCallback ac, SessionState st)
            {
                this.sender = sender;
                this.target2invoke = d;
                this.params2pass = a;
                this.callbackhandler = ac;
                this.session = st;
            }
        }

        /// <summary>
        /// Wraps an argument array so that _BeginInvoker passes its elements as the delegate's own
        /// parameters, instead of calling it with (sender, args).
        /// </summary>
        public class ParamsForMetodExecution
        {
            internal object[] parameters;

            public ParamsForMetodExecution(object[] parameters)
            {
                this.parameters = parameters;
            }
        }

        /// <summary>
        /// BeginInvoke on an instance of this delegate type runs _BeginInvoker asynchronously with
        /// a BeginInv bundle.
        /// </summary>
        delegate void BeginInvokeDelegate<T, V>(BeginInv<T, V> bi) where T : class;

        //ta metoda wykonuje asynchronicznie metody. W sesji przekazywanej przez BeginInv
        static void _BeginInvoker<EVH, EVA>(BeginInv<EVH, EVA> b) where EVH : class
        {
            // Same save, install and restore pattern as ThreadStarterMethod, so a reused worker
            // thread does not keep the caller's session.
            SessionState entrySessionState = _SessionStateForThread;
            try
            {
                _SessionStateForThread = b.session;

                // A thread name can be set only once, so only an unnamed thread is named. A thread
                // reused for later items keeps the first name set here.
                if (System.Threading.Thread.CurrentThread.Name == null)
                {
                    //możemy ustalić nazwę wątku
                    string bName = "BeginInvoke";
                    try
                    {
                        // If the target is not a Delegate, the cast yields null, the property
                        // access throws, and the empty catch leaves the name as "BeginInvoke".
                        bName += ("->" + (b.target2invoke as Delegate).Method.Name);
                    }
                    catch (Exception /*wszystkie handling*/)
                    {
                    }
                    System.Threading.Thread.CurrentThread.Name = bName;
                }
                // Dispatch order: a delegate with no parameters is called with no arguments;
                // otherwise a params2pass that is not ParamsForMetodExecution is passed as
                // (sender, params2pass); otherwise the wrapped array is spread over the
                // parameters. A target that is not a Delegate is silently not run.
                Delegate target2inv = b.target2invoke as Delegate;
                if (target2inv != null)
                {
                    //chcemy wywołać asynchronicznie PARAMETERLESS DELEGATE !
                    //przekazujemy parametry tak jak zwykłe eventhandlery [sender, params]

                    //Gold-95400 BeginInvoke metody bez parametrow w obrębie sesji serwera
                    if (target2inv.Method.GetParameters() != null && target2inv.Method.GetParameters().Length == 0)
                    {
                        //invoke paramterless delegate
                        target2inv.DynamicInvoke(new object[] { });
                    }
                    else if (!(b.params2pass is ParamsForMetodExecution))//inny typ niż ParamsForMetodExecution
                    {
                        // więc przekazujemy sender i params jako 2 argumenty metody wywoływanej asynchronicznie
                        target2inv.DynamicInvoke(new object[] { b.sender, b.params2pass });
                    }
                    else
                    {// jest typ ParamsForMetodExecution więc pakujemy wszystko do Parameters[] metody wyw. asynchronicznie
                        // Each array element becomes one argument, so the array length and types
                        // must match the method signature, or DynamicInvoke throws into the catch
                        // below.
                        target2inv.DynamicInvoke((b.params2pass as ParamsForMetodExecution).parameters);
                    }
                }
            }
            catch (Exception e/*FAtal Exc thread error*/)
            {
                // Errors are only traced and not rethrown, so a completion callback cannot tell
                // that the delegate failed.
                FTrace.TraceEvent(EVRIVIKTraceEventType.Error, "SessionServer.AsynchronousExecution", "Error executing asynchronous delegate", e);
            }
            finally
            {
                _SessionStateForThread = entrySessionState;
            }
        }

        //wewnętrzne callback-i exec metody nie w sesji ktora wyw. asynchronicznie
        static void _InvokeCallbackInSession(AsyncCallback callback, IAsyncResult ar, SessionState session)
        {
            // Runs the caller's completion callback with the session captured when the call was
            // started, then restores whatever session the callback thread had.
            SessionState entrySessionState = _SessionStateForThread;
            try
            {
                _SessionStateForThread = session;
                callback.Invoke(ar);
            }
            finally
            {
                _SessionStateForThread = entrySessionState;
            }
        }

        #endregion

        #region Obsolete
        /// <summary>
        /// Klasa przechowująca dane wątku
        /// </summary>
        [ComVisible(false), Serializable]
        [Obsolete("Proszę używać statycznych zmiennych wątkowych: [ThreadStatic] static T mojaZmienna")]
        [ObsoleteFrom("10.2.6.0")]
        public class ThreadData : Dictionary<string, object>
        {
            /// <summary>
            /// Clear, Add and GetData hide the Dictionary members with `new`, so the lock applies
            /// only when they are called through a ThreadData reference; calls through a Dictionary
            /// or interface reference reach the base members directly.
            /// </summary>
            public new void Clear()
            {
                if (!EntryCheck())
                    return;

                // Each instance belongs to one thread through the ThreadStatic field, but the lock
                // still serializes access when a reference is shared.
                lock (((ICollection)Keys).SyncRoot)
                    base.Clear();
            }

            /// <summary>
            /// base.Add throws ArgumentException for a key that already exists; use GetData to read
            /// a value or create it on first use.
            /// </summary>
            public new void Add(string s, object o)
            {
                if (!EntryCheck())
                    return;

                lock (((ICollection)Keys).SyncRoot)
                    base.Add(s, o);
            }

            /// <summary>
            /// Returns false for a missing key instead of throwing.
            /// </summary>
            public new bool Remove(string s)
            {
                lock (((ICollection)Keys).SyncRoot)
                {
                    if (ContainsKey(s))
                        return base.Remove(s);
                    return false;
                }
            }

            /// <summary>
            /// Returns defval for null and for a value that cannot be cast to T; the failed cast is
            /// swallowed.
            /// </summary>
            T MapData<T>(object o, T defval)
            {
                try
                {
                    if (o != null)
                        return (T)o;
                }
                catch (Exception)
                {
                }

                return defval;
            }

            public T GetData<T>(string s) where T : new()
            {
                return this.GetData<T>(s, default(T));
            }

            /// <summary>
            /// Reading a missing key creates it: the default value, or new T() when that default is
            /// null, is stored and returned. Example: GetData&lt;List&lt;int&gt;&gt;("k") on an
            /// empty map stores a new List&lt;int&gt;, and later calls return that same instance.
            /// For value types default(T) is never null, so 0 or the equivalent is stored.
            /// </summary>
            public T GetData<T>(string s, T defval) where T : new()
            {
                if (!EntryCheck())
                    return this.MapData<T>(null, defval);

                object o = null;
                lock (((ICollection)Keys).SyncRoot)
                {
                    if (ContainsKey(s))
                    {
                        o = base[s];
                    }
                    else
                    {
                        // The new() constraint on T is what allows a fresh instance here when no
                        // default was supplied.
                        if (defval == null)
                            defval = new T();

                        base.Add(s, defval);
                        o = defval;
                    }
                }

                return this.MapData(o, defval);

            }

            /// <summary>
            /// Always returns true, so the early-return guards in Clear, Add and GetData never take
            /// effect.
            /// </summary>
            bool EntryCheck()
            {
                return true;
            }
        }
        #endregion

        #region CommonData Static Class
        /// <summary>
        /// Reads and writes the configuration entities that describe which databases are
        /// application bases and which are common-data bases, and links the current session to a
        /// separate common-data session.
        /// </summary>
        public static class CommonData
        {
            //klucze do konfiguracji CommonData
            static readonly string KEY_CommonDatasAndAppBases = "3A996799-722B-4a07-9EA3-EEDAC224FAD3";
            /// <summary>
            /// Each key names one FConfig entity. This key and the type, base-name and server-name
            /// keys are used with Database scope, while KEY_CommonDatasAndAppBases is used with
            /// Global scope.
            /// </summary>
            static readonly string KEY_CommonData = "F768A3B8-5DE6-432b-8958-4785A2B7FE4C";
            static readonly string KEY_BaseType = "63098270-A5D3-4afb-87C4-25B375D60118";
            static readonly string KEY_BaseName = "7F67959D-C43D-4d5b-BA16-AFEAF3E4ED40";
            static readonly string KEY_ServerName = "D9ABC136-B9C7-4a63-95B0-573E6A6697F5";

            internal const string KEY_LOCKED_MIRRORS = "{4DEF036B-9CF8-4db9-9E6E-438ED7D53B13}";


            public static readonly string SynchroUserLogin = "SynchronisationUser";
            public static readonly string SynchroUserDescr = "Użytkownik synchronizacyjny";

            /// <summary>
            /// Builds two strings from the lowercased server and base names, each placed between
            /// fixed literals in a different order. Each string is encoded as UTF-16 little-endian
            /// bytes and hashed with MD5 into h1 and h2, 16 bytes each. A null name throws at
            /// ToLower.
            /// </summary>
            private static IResult GetHashByteValuesFromSrvNBaseName(string strServer, string strBase, out byte[] h1, out byte[] h2)
            {
                CResult result = new CResult(@"GetHashByteValuesFromSrvNBaseName");

                // Lowercasing first makes the derived values independent of how the names are
                // capitalized.
                strServer = strServer.ToLower();
                strBase = strBase.ToLower();

                string str0 = @"DX" + strServer + @"J5" + strBase + @"9U";
                string str1 = @"H2" + strBase + @"iv" + strServer + @"11";

                // Two bytes per char, low byte first. Example: 'a' (0x0061) becomes bytes 0x61,
                // 0x00.
                byte[] b_str0 = new byte[str0.Length * 2];
                int iNr = 0;

                //codepage 1200 - WCHAR, 16 bitów - 2 bajtowe znaki
                foreach (char c in str0)
                {
                    // The char is widened to 16 bits so the masks and the shift split it into its
                    // two bytes.
                    ushort us = c;
                    byte byte1;
                    byte byte2;

                    byte1 = (byte)(us & 0xff);
                    byte2 = (byte)((us & 0xff00) >> 8);

                    b_str0[iNr] = byte1;
                    iNr++;
                    b_str0[iNr] = byte2;
                    iNr++;
                }
                //na podstawie zakodowania UNICODE i 16 bitowego stringa wylicz md5 hash
                MD5 hpwd = MD5.Create();
                // h1 depends on the first string and h2 on the second, so swapping the name
                // positions gives two different hashes.
                h1 = hpwd.ComputeHash(b_str0);

                b_str0 = new byte[str1.Length * 2];
                iNr = 0;
                foreach (char c in str1)
                {
                    ushort us = c;
                    byte byte1;
                    byte byte2;

                    byte1 = (byte)(us & 0xff);
                    byte2 = (byte)((us & 0xff00) >> 8);

                    b_str0[iNr] = byte1;
                    iNr++;
                    b_str0[iNr] = byte2;
                    iNr++;
                }
                MD5 hsaltpwd = MD5.Create();
                h2 = hsaltpwd.ComputeHash(b_str0);

                return result;
            }

            /// <summary>
            /// Turns h1 into the login and h2 into the password, one character per hash byte, so
            /// both are 16 characters long and always the same for a given server and base pair.
            /// Login and password are both empty when nothing is produced.
            /// </summary>
            internal static IResult GetLoginPwdFromSrvNBaseName(string strServer, string strBase, out string appUserLogin, out string appUserPwd)
            {
                CResult result = new CResult(@"GetLoginPwdFromSrvNBaseName");

                appUserLogin = "";
                appUserPwd = "";

                byte[] h1;
                byte[] h2;

                FCommonServer.CommonData.GetHashByteValuesFromSrvNBaseName(strServer, strBase, out h1, out h2);

                appUserLogin = "";
                foreach (byte b in h1)
                {
                    uint ui = 0;
                    uint ublock = b;

                    // Reduces each byte to 0..61, an alphabet of 62 characters. The three ranges
                    // below do not overlap and cover all of 0..61, so ui is always set. Example:
                    // byte 200 gives 200 % 62 = 14, and 55 + 14 = 69 gives 'E'.
                    ublock %= (10 + 26 + 26);
                    if (ublock < 10)
                    {
                        ui = 48 + ublock;
                    }
                    if ((ublock >= 10) && (ublock < (10 + 26)))
                    {
                        ui = 55 + ublock;
                    }

                    if ((ublock >= (10 + 26)) && (ublock < (10 + 26 + 26)))
                    {
                        ui = 61 + ublock;
                    }
                    // 0..9 map to '0'..'9' (48 + n), 10..35 to 'A'..'Z' (55 + n), and 36..61 to
                    // 'a'..'z' (61 + n). Example: byte 255 gives 7, which maps to '7'.
                    char c = (char)ui;

                    appUserLogin = appUserLogin + c.ToString();
                }

                appUserPwd = "";
                foreach (byte b in h2)
                {
                    uint ui = 0;
                    uint ublock = b;

                    ublock %= (10 + 26 + 26);
                    if (ublock < 10)
                    {
                        ui = 48 + ublock;
                    }
                    if ((ublock >= 10) && (ublock < (10 + 26)))
                    {
                        ui = 55 + ublock;
                    }

                    if ((ublock >= (10 + 26)) && (ublock < (10 + 26 + 26)))
                    {
                        ui = 61 + ublock;
                    }

                    char c = (char)ui;

                    appUserPwd = appUserPwd + c.ToString();
                }
                return result;
            }

            /// <summary>
            /// Gives the same password string as GetLoginPwdFromSrvNBaseName for the same inputs,
            /// because it uses h2 and the same mapping; h1 is computed but not used.
            /// </summary>
            internal static IResult GetPwdFromSrvNBaseName(string strServer, string strBase, out string appUserPwd)
            {
                CResult result = new CResult(@"GetPwdFromSrvNBaseName");

                appUserPwd = "";

                byte[] h1;
                byte[] h2;

                FCommonServer.CommonData.GetHashByteValuesFromSrvNBaseName(strServer, strBase, out h1, out h2);

                appUserPwd = "";
                foreach (byte b in h2)
                {
                    uint ui = 0;
                    uint ublock = b;

                    ublock %= (10 + 26 + 26);
                    if (ublock < 10)
                    {
                        ui = 48 + ublock;
                    }
                    if ((ublock >= 10) && (ublock < (10 + 26)))
                    {
                        ui = 55 + ublock;
                    }

                    if ((ublock >= (10 + 26)) && (ublock < (10 + 26 + 26)))
                    {
                        ui = 61 + ublock;
                    }

                    char c = (char)ui;

                    appUserPwd = appUserPwd + c.ToString();
                }
                return result;
            }

            /// <summary>
            /// Upsert: the database-scope entity is defined when missing and overwritten when
            /// present. An error from the existence check stops before any write.
            /// </summary>
            internal static IResult SetCommonDataBaseRegInfo(IBaseRegInfo reginfo)
            {
                CResult result = new CResult(@"Zapisanie encji CommonData w konfiguracji bazy");

                bool e = false;
                result.Check(FConfig.EntityExists(KEY_CommonData, ConfigEntryScope.Database, out e));
                if (result.Error)
                    return result;

                if (!e)
                {
                    result.Check(FConfig.DefineEntity(KEY_CommonData, reginfo, ConfigEntryScope.Database));
                }
                else
                {
                    result.Check(FConfig.SetEntityValue(KEY_CommonData, reginfo, ConfigEntryScope.Database));
                }
                return result;
            }

            /// <summary>
            /// reginfo stays null when the entity is missing or the existence check fails; callers
            /// treat null as no common data configured.
            /// </summary>
            internal static IResult GetCommonDataBaseRegInfo(out IBaseRegInfo reginfo)
            {
                CResult result = new CResult(@"Odczytanie encji CommonData z konfiguracji bazy");

                reginfo = null;
                bool e = false;
                result.Check(FConfig.EntityExists(KEY_CommonData, ConfigEntryScope.Database, out e));
                if (result.Error || !e)
                    return result;

                result.Check(FConfig.GetEntityValue<IBaseRegInfo>(KEY_CommonData, ConfigEntryScope.Database, out reginfo));

                return result;
            }

            internal static IResult SaveCommonDataInGlobal(IBaseRegInfo ibri)
            {
                return _SaveBaseInGlobal(ibri, true);
            }

            internal static IResult SaveAppBaseInGLobal(IBaseRegInfo ibri)
            {
                return _SaveBaseInGlobal(ibri, false);
            }

            /// <summary>
            /// Adds or updates one base in the global list of common bases (b_common true) or
            /// application bases. An entry matches when both Base and Server are equal ignoring
            /// case. A match gets the new alias and credentials and gives its BaseGuid back to
            /// ibri, so the caller's object ends up with the guid already stored. A base with no
            /// match is appended.
            /// </summary>
            private static IResult _SaveBaseInGlobal(IBaseRegInfo ibri, bool b_common)
            {
                CResult result = null;

                // Example: Server "SRV" and Base "DB" with a blank alias get the alias "SRV.DB".
                // Comparisons and the alias use the names exactly as given, and a null alias
                // throws at Trim.
                if (ibri.BaseAlias.Trim() == "")
                {
                    ibri.BaseAlias = ibri.Server + "." + ibri.Base; //jak nie ma nazwy aliasowej to ustaw domyślną na Serwer.Baza 
                }

                if (b_common)
                {
                    result = new CResult("Dodanie bazy CommonData do listy w encji CommonDatasAndAppBasesEntity w konfiguracji globalnej");
                }
                else
                {
                    result = new CResult("Dodanie bazy aplikacyjnej do listy w encji CommonDatasAndAppBasesEntity w konfiguracji globalnej");
                }

                //pobieramy aktualną wartość globalną encji CommonDatasAndAppBasesEntity

                bool e = false;
                result.Check(FConfig.EntityExists(KEY_CommonDatasAndAppBases, ConfigEntryScope.Global, out e));
                if (result.Error)
                    return result;

                CommonDatasAndAppBases cdaab = null;
                // With no global entity yet, a new one is defined holding only this base, so no
                // duplicate check is needed.
                if (!e)
                {
                    cdaab = new CommonDatasAndAppBases();

                    if (b_common)
                        cdaab.CommonDatas.Add(ibri);
                    else
                        cdaab.AppBases.Add(ibri);

                    result.Check(FConfig.DefineEntity(KEY_CommonDatasAndAppBases, cdaab, ConfigEntryScope.Global));

                }
                else
                {
                    result.Check(FConfig.GetEntityValue<CommonDatasAndAppBases>(KEY_CommonDatasAndAppBases, ConfigEntryScope.Global, out cdaab));
                    if (result.Error)
                        return result;

                    // An existing but null value is treated as an empty list instead of an error.
                    if (cdaab == null)
                        cdaab = new CommonDatasAndAppBases();

                    System.Collections.Generic.IList<IBaseRegInfo> ilist = null;
                    if (b_common)
                    {
                        ilist = cdaab.CommonDatas;
                    }
                    else
                    {
                        ilist = cdaab.AppBases;
                    }

                    // The first match ends the loop. The stored entry keeps its own Base, Server
                    // and BaseGuid, and only the alias and credential fields are overwritten.
                    bool b_notfound = true;
                    foreach (IBaseRegInfo ibr in ilist)
                    {
                        if ((ibr.Base.ToLower() == ibri.Base.ToLower()) && (ibr.Server.ToLower() == ibri.Server.ToLower()))
                        {
                            b_notfound = false;
                            ibr.BaseAlias = ibri.BaseAlias;
                            // This direction is reversed on purpose: the guid flows from the
                            // stored entry into the caller's object, so the base keeps its
                            // existing identity.
                            ibri.BaseGuid = ibr.BaseGuid;

                            ibr.DBAdminIntegrated = ibri.DBAdminIntegrated;
                            ibr.DBAdminLogin = ibri.DBAdminLogin;
                            ibr.DBAdminPwd = ibri.DBAdminPwd;
                            ibr.DBUserIntegrated = ibri.DBUserIntegrated;
                            ibr.DBUserLogin = ibri.DBUserLogin;
                            ibr.DBUserPwd = ibri.DBUserPwd;
                            ibr.AppUserLogin = ibri.AppUserLogin;
                            ibr.AppUserPwd = ibri.AppUserPwd;
                            break;
                        }
                    }

                    if (b_notfound)
                    {
                        ilist.Add(ibri);
                    }

                    // The value written back is a new container built from the updated AppBases,
                    // CommonDatas and InterDBConnections.
                    CommonDatasAndAppBases cdaab2 = new CommonDatasAndAppBases();
                    cdaab2.AppBases = cdaab.AppBases;
                    cdaab2.CommonDatas = cdaab.CommonDatas;
                    cdaab2.InterDBConnections = cdaab.InterDBConnections;

                    result.Check(FConfig.SetEntityValue(KEY_CommonDatasAndAppBases, cdaab2, ConfigEntryScope.Global));

                }

                return result;
            }

            /// <summary>
            /// Links each application base to one common-data base in InterDBConnections. All app
            /// guids must be in AppBases and commonGuid must be in CommonDatas, or nothing is
            /// written. Every missing app guid is reported before returning. A later call for the
            /// same app guid replaces its earlier link, so an app base points to at most one common
            /// base, while a common base can serve many.
            /// </summary>
            internal static IResult AddCommonDataAppBasesRelationInGlobal(IEnumerable<Guid> appGuids, Guid commonGuid)
            {
                CResult result = new CResult("Ustawianie bazy Common dla baz aplikacyjnych");

                //pobieramy aktualną wartość globalną encji CommonDatasAndAppBasesEntity
                bool b_exists = false;
                result.Check(FConfig.EntityExists(KEY_CommonDatasAndAppBases, ConfigEntryScope.Global, out b_exists));
                if (result.Error)
                    return result;
                if (!b_exists)
                {
                    result.Add(new Exception("Brak w konfiguracji globalnej encji CommonDatasAndAppBasesEntity"));
                    return result;
                }

                CommonDatasAndAppBases cdaab = null;
                result.Check(FConfig.GetEntityValue<CommonDatasAndAppBases>(KEY_CommonDatasAndAppBases, ConfigEntryScope.Global, out cdaab));
                if (result.Error)
                    return result;
                if (cdaab == null)
                {
                    result.Add(new Exception("Encja CommonDatasAndAppBasesEntity w konfiguracji globalnej jest null!"));
                    return result;
                }

                // appGuids is enumerated here and again in the update loop, so a sequence that
                // changes between enumerations gives different sets.
                foreach (Guid appguid in appGuids)
                {
                    bool b_appFound = false;
                    foreach (IBaseRegInfo ibri in cdaab.AppBases)
                    {
                        if (ibri.BaseGuid == appguid)
                        {
                            b_appFound = true;
                            break;
                        }
                    }
                    if (!b_appFound)
                    {
                        result.Add(new Exception("Encja CommonDatasAndAppBasesEntity nie zawiera bazy aplikacyjnej o podanym Guidzie: " + appguid.ToString()));
                    }
                }
                if (result.Error)
                    return result;


                // Checked only after all app guids pass, so a missing common guid is reported
                // alone.
                bool b_commonFound = false;
                foreach (IBaseRegInfo ibri in cdaab.CommonDatas)
                {
                    if (ibri.BaseGuid == commonGuid)
                    {
                        b_commonFound = true;
                        break;
                    }
                }
                if (!b_commonFound)
                {
                    result.Add(new Exception("Encja CommonDatasAndAppBasesEntity nie zawiera bazy CommonData o podanym Guidzie: " + commonGuid.ToString()));
                    return result;
                }

                //wszystkie guidy występują w encji
                foreach (Guid Appguid in appGuids)
                {
                    //jeżeli istnieje na liście APIN
                    if (cdaab.InterDBConnections.ContainsKey(Appguid))
                    {
                        // The indexer would also add a missing key; both branches end with the
                        // same mapping.
                        cdaab.InterDBConnections[Appguid] = commonGuid;
                    }
                    else//jak nie istnieje to dodajemy mapowanie              
                    {
                        cdaab.InterDBConnections.Add(Appguid, commonGuid);
                    }
                }

                CommonDatasAndAppBases cdaab2 = new CommonDatasAndAppBases();
                cdaab2.AppBases = cdaab.AppBases;
                cdaab2.CommonDatas = cdaab.CommonDatas;
                cdaab2.InterDBConnections = cdaab.InterDBConnections;
                result.Check(FConfig.SetEntityValue(KEY_CommonDatasAndAppBases, cdaab2, ConfigEntryScope.Global));

                return result;
            }

            /// <summary>
            /// Same define-or-overwrite pattern as SetCommonDataBaseRegInfo, for the BaseType
            /// entity.
            /// </summary>
            internal static IResult SetBaseTypeEntity(BaseType btyp)
            {
                CResult result = new CResult(@"Zapisanie encji BaseType (BaseType.App/BaseType.Common) w konfiguracji bazy");

                bool b_exists = false;
                result.Check(FConfig.EntityExists(KEY_BaseType, ConfigEntryScope.Database, out b_exists));
                if (result.Error)
                    return result;

                if (!b_exists)
                {
                    result.Check(FConfig.DefineEntity(KEY_BaseType, btyp, ConfigEntryScope.Database));
                }
                else
                {
                    result.Check(FConfig.SetEntityValue(KEY_BaseType, btyp, ConfigEntryScope.Database));
                }
                return result;
            }

            /// <summary>
            /// Writes the base type first and then the server and base names. An error from the
            /// type write is already on result, so the method returns after the first existence
            /// check without writing either name.
            /// </summary>
            internal static IResult SetBaseTypeAndSrvBaseNamesEntity(BaseType btyp, string strSrv, string strBase)
            {
                CResult result = new CResult(SetBaseTypeEntity(btyp));

                bool b_exists = false;
                result.Check(FConfig.EntityExists(KEY_ServerName, ConfigEntryScope.Database, out b_exists));
                if (result.Error)
                    return result;

                if (!b_exists)
                {
                    result.Check(FConfig.DefineEntity(KEY_ServerName, strSrv, ConfigEntryScope.Database));
                }
                else
                {
                    result.Check(FConfig.SetEntityValue(KEY_ServerName, strSrv, ConfigEntryScope.Database));
                }

                // The flag is reset so that a stale true from the server-name check cannot carry
                // over if EntityExists does not set it.
                b_exists = false;
                result.Check(FConfig.EntityExists(KEY_BaseName, ConfigEntryScope.Database, out b_exists));
                if (result.Error)
                    return result;

                if (!b_exists)
                {
                    result.Check(FConfig.DefineEntity(KEY_BaseName, strBase, ConfigEntryScope.Database));
                }
                else
                {
                    result.Check(FConfig.SetEntityValue(KEY_BaseName, strBase, ConfigEntryScope.Database));
                }
                return result;
            }

            /// <summary>
            /// Reads base type, base name and server name in that order. Anything missing or null
            /// keeps its default, BaseType.Unknown or "", and the method stops at the first error
            /// found after an existence check.
            /// </summary>
            public static IResult GetBaseTypeAndSrvBaseNamesEntity(out BaseType btyp, out string strSrv, out string strBase)
            {

                btyp = BaseType.Unknown;
                strSrv = strBase = "";

                CResult result = new CResult(@"Odczytanie encji BaseType (BaseType.App/BaseType.Common) oraz nazw serwera i bazy z konfiguracji bazy");
                bool b_exists = false;
                result.Check(FConfig.EntityExists(KEY_BaseType, ConfigEntryScope.Database, out b_exists));
                if (result.Error)
                    return result;

                if (b_exists)
                {
                    object o = null;
                    result.Check(FConfig.GetEntityValue(KEY_BaseType, ConfigEntryScope.Database, out o));
                    if (o != null)
                    {
                        btyp = (BaseType)o;
                    }
                }

                b_exists = false;
                result.Check(FConfig.EntityExists(KEY_BaseName, ConfigEntryScope.Database, out b_exists));
                if (result.Error)
                    return result;

                if (b_exists)
                {
                    object o = null;
                    result.Check(FConfig.GetEntityValue(KEY_BaseName, ConfigEntryScope.Database, out o));
                    if (o != null)
                    {
                        strBase = (string)o;
                    }
                }

                b_exists = false;
                result.Check(FConfig.EntityExists(KEY_ServerName, ConfigEntryScope.Database, out b_exists));
                if (result.Error)
                    return result;

                if (b_exists)
                {
                    object o = null;
                    result.Check(FConfig.GetEntityValue(KEY_ServerName, ConfigEntryScope.Database, out o));
                    if (o != null)
                    {
                        strSrv = (string)o;
                    }
                }
                return result;
            }

            //Servername i basename nie są wykorzystywane jeżeli baza jest bazą CommonData.
            public static IResult GetBaseTypeEntity(out BaseType btyp)
            {
                // Unknown is returned when the entity is missing, its value is null or the
                // existence check fails.
                btyp = BaseType.Unknown;

                CResult result = new CResult(@"Odczytanie encji BaseType (BaseType.App/BaseType.Common) w konfiguracji bazy");

                bool b_exists = false;
                result.Check(FConfig.EntityExists(KEY_BaseType, ConfigEntryScope.Database, out b_exists));
                if (result.Error)
                    return result;

                if (b_exists)
                {
                    object o = null;
                    result.Check(FConfig.GetEntityValue(KEY_BaseType, ConfigEntryScope.Database, out o));
                    if (o != null)
                    {
                        btyp = (BaseType)o;
                    }
                }
                return result;
            }

            /// <summary>
            /// Collects the guids of application bases linked to commondataGuid, then returns the
            /// AppBases entries with those guids in AppBases order. Linked guids with no AppBases
            /// entry are left out. On a read error or a missing entity or map, mirrors is empty and
            /// the read result is returned as it is.
            /// </summary>
            internal static IResult GetAppBases4Commondata(Guid commondataGuid, out List<IBaseRegInfo> mirrors)
            {
                mirrors = new List<IBaseRegInfo>();//lista baz podrzednych

                CommonDatasAndAppBases cdaab = null;
                IResult res = GetCommonDatasAndAppBasesFromGlobal(out cdaab);

                if (res.Error || cdaab == null || cdaab.InterDBConnections == null)
                    return res;

                CResult result = new CResult(res);

                // Collected first so the AppBases walk can test membership against every linked
                // guid.
                List<Guid> ig = new List<Guid>();//podrzędne w stosunku do Base
                try
                {
                    //pobierz wszystkie mirror bazy
                    foreach (KeyValuePair<Guid, Guid> p in cdaab.InterDBConnections)
                    {
                        if (p.Value == commondataGuid) //jeżeli podrzędna do Base
                        {
                            ig.Add(p.Key);
                        }
                    }

                    //for AppBases
                    foreach (IBaseRegInfo bri in cdaab.AppBases)
                    {
                        // Only bases registered in AppBases appear in the output, even when the
                        // link map names more.
                        if (ig.Contains(bri.BaseGuid))//jeżeli Base znajduje się wśród lp
                        {
                            mirrors.Add(bri); //dodaj do listy wynikowej
                        }
                    }
                }
                catch (Exception e)
                {
                    result.Add(e);
                }

                return result;
            }

            /// <summary>
            /// Guid-only variant: returns every key linked to commondataGuid, including guids with
            /// no AppBases entry, in the map's enumeration order.
            /// </summary>
            internal static IResult GetAppBases4Commondata(Guid commondataGuid, out List<Guid> mirrorsGuids)
            {
                mirrorsGuids = new List<Guid>();//lista podrzędna

                CommonDatasAndAppBases cdaab = null;
                IResult res = GetCommonDatasAndAppBasesFromGlobal(out cdaab);

                if (res.Error || cdaab == null || cdaab.InterDBConnections == null)
                    return res;

                CResult result = new CResult(res);
                try
                {
                    //pobierz wszystkie mirror bazy
                    foreach (KeyValuePair<Guid, Guid> p in cdaab.InterDBConnections)
                    {
                        if (p.Value == commondataGuid) //jeżeli podrzędna do Base
                        {
                            mirrorsGuids.Add(p.Key);
                        }
                    }
                }
                catch (Exception e)
                {
                    result.Add(e);
                }

                return result;
            }

            /// <summary>
            /// cdaab is null when the entity is missing or holds null. Otherwise the caller gets a
            /// new instance built from the stored value, not the stored object itself.
            /// </summary>
            internal static IResult GetCommonDatasAndAppBasesFromGlobal(out CommonDatasAndAppBases cdaab)
            {
                CResult result = new CResult("Odczytanie CommonDatasAndAppBases");
                cdaab = null;
                bool e = false;
                result.Check(FConfig.EntityExists(KEY_CommonDatasAndAppBases, ConfigEntryScope.Global, out e));
                if (result.Error)
                    return result;

                if (!e)
                    return result;

                CommonDatasAndAppBases cBaseMirror0 = null;
                result.Check(FConfig.GetEntityValue<CommonDatasAndAppBases>(KEY_CommonDatasAndAppBases, ConfigEntryScope.Global, out cBaseMirror0));
                if (cBaseMirror0 != null)
                {
                    // Callers change the returned object freely; their changes reach configuration
                    // only through a SetEntityValue call of their own.
                    cdaab = new CommonDatasAndAppBases(cBaseMirror0);
                }

                return result;
            }

            /// <summary>
            /// Usuwa z listy w konfiguracji globalnej bazę danego typu (BaseType)
            /// </summary>          
            internal static IResult RemoveDataBaseFromGlobal(Guid baseGuid, BaseType bt)
            {
                // A missing entity, a null value or a base type other than App or Common ends
                // without writing and without an error.
                CResult result = new CResult(@"Usunięcie bazy danego typu z listy w konfiguracji globalnej");

                bool b_exists = false;
                result.Check(FConfig.EntityExists(KEY_CommonDatasAndAppBases, ConfigEntryScope.Global, out b_exists));
                if (result.Error)
                    return result;

                if (!b_exists)
                {
                    return result;
                }

                CommonDatasAndAppBases cdaab = null;
                result.Check(FConfig.GetEntityValue<CommonDatasAndAppBases>(KEY_CommonDatasAndAppBases, ConfigEntryScope.Global, out cdaab));
                if (cdaab == null)
                {
                    return result;
                }



                // Only App and Common select a list; any other BaseType leaves this null.
                List<IBaseRegInfo> ibriList = null;
                if (bt == BaseType.App)
                {
                    ibriList = cdaab.AppBases;
                }

                if (bt == BaseType.Common)
                {
                    ibriList = cdaab.CommonDatas;
                }

                if (ibriList == null)
                {
                    return result;
                }


                // Only the first entry with the guid is removed.
                int index = -1;
                for (int i = 0; i < ibriList.Count; i++)
                {
                    if (ibriList[i].BaseGuid == baseGuid)
                    {
                        index = i;
                        break;
                    }
                }

                //mamy indeks na usunięcie z listy baz...
                if (index >= 0)
                    ibriList.RemoveAt(index);


                //to jest potrzebne gdyby mimo wszystko istnialy wpisy w liscie Interdb, na których baza nas nie interesuje
                if (bt == BaseType.App)
                {
                    // An app base has at most one link, keyed by its own guid.
                    if (cdaab.InterDBConnections.ContainsKey(baseGuid))
                        cdaab.InterDBConnections.Remove(baseGuid); //usuwamy też w interDBConnections (dziedziczenie)
                }

                //usuwanie interDB bazy common u jej podrzędnych
                if (bt == BaseType.Common)
                {
                    // Keys are collected first because removing entries from a Dictionary while
                    // enumerating it throws InvalidOperationException.
                    List<Guid> l = new List<Guid>();
                    foreach (KeyValuePair<Guid, Guid> p in cdaab.InterDBConnections)
                    {
                        if (p.Value == baseGuid)
                        {
                            l.Add(p.Key);
                        }
                    }

                    // Every application base that was linked to the removed common base loses its
                    // link.
                    foreach (Guid g in l)
                    {
                        cdaab.InterDBConnections.Remove(g); //usuwamy też w interDBConnections (dziedziczenie)
                    }
                }

                CommonDatasAndAppBases cdaab2 = new CommonDatasAndAppBases();
                cdaab2.AppBases = cdaab.AppBases;
                cdaab2.CommonDatas = cdaab.CommonDatas;
                cdaab2.InterDBConnections = cdaab.InterDBConnections;

                result.Check(FConfig.SetEntityValue(KEY_CommonDatasAndAppBases, cdaab2, ConfigEntryScope.Global));

                return result;
            }

            /// <summary>
            /// Opens a common-data session linked to the caller's current session, using an id of
            /// the common-data prefix plus a new GUID. Under the registry lock it rejects a current
            /// session that is already linked or is itself a common-data session. The new session
            /// is marked CommonData, both sessions share its owner tag, and the current one records
            /// the id and becomes WithCommonData. openTag must later be given to CloseSession,
            /// which also passes it to _CloseSession as the owner tag.
            /// </summary>
            public static IResult OpenSession(out string openTag)
            {
                openTag = null; // to output

                CResult result = EVRIVIKParamsValidator.Validate(CommonDataResources.OpenCommonDataSession);

                // The id is created outside the lock; the new GUID keeps it apart from other
                // sessions opened with the same prefix.
                string sessionID = CommonDataResources.CommonDataPrefix + Guid.NewGuid();

                try
                {
                    lock (FCommonServer.managedSessions)
                    {
                        // CurrentSession throws when the thread has no session. A current session
                        // missing from the registry would throw KeyNotFoundException here; either
                        // case is added to the result.
                        SessionStateHolder current = FCommonServer.managedSessions[FCommonServer.CurrentSession.SessionId];

                        // A session can be linked to only one common-data session at a time.
                        if (current.RestrictedData.CommonDataInitialized == true)
                        {
                            throw new CommonDataSessionAlreadyOpenedException();
                        }


                        // A common-data session may not open its own nested common-data session.
                        if (current.RestrictedData.CommonDataState == CommonDataState.CommonData)
                        {
                            throw new CommonDataInvalidSessionStateException();
                        }

                        string otag = null;
                        using (new SessionScope()) //brak logowania
                        {
                            //otwórz sesję common            
                            result.AddAndVerify(FCommonServer._OpenSession(sessionID, true, false, EConfigurationProductLine.Cyvetro, out otag));
                        }

                        // _OpenSession registered the new session under sessionID, so this lookup
                        // finds it unless opening failed, and in that case the exception lands in
                        // the catch block.
                        SessionStateHolder ssinner = FCommonServer.managedSessions[sessionID];

                        //ustaw common data state new
                        ssinner.RestrictedData.CommonDataState = CommonDataState.CommonData;


                        //zacznij nowy scope widoczny tylko w sesji pracującej w trybie common
                        current.RestrictedData.CommonDataOwnerTag = ssinner.RestrictedData.CommonDataOwnerTag = otag;
                        // The id is stored so CloseSession can find the linked session without the
                        // caller passing it.
                        current.RestrictedData.CommonDataSessionId = sessionID;
                        current.RestrictedData.CommonDataState = CommonDataState.WithCommonData;
                        current.RestrictedData.CommonDataInitialized = true;

                        openTag = otag;
                    }
                }
                catch (Exception e)
                {
                    result.Add(e);
                }
                return result;
            }

            /// <summary>
            /// Closes the common-data session linked to the current session. The current session
            /// must be linked, and openTag must match the stored owner tag or
            /// CommonDataAccessDeniedException is raised. Afterwards the link fields are cleared
            /// and the current session returns to OnlyMirror.
            /// </summary>
            public static IResult CloseSession(string openTag)
            {
                CResult result = EVRIVIKParamsValidator.Validate(CommonDataResources.CloseCommonDataSession);

                try
                {
                    lock (FCommonServer.managedSessions)
                    {
                        SessionStateHolder current = FCommonServer.managedSessions[FCommonServer.CurrentSession.SessionId];

                        if (current.RestrictedData.CommonDataInitialized == false)
                        {
                            throw new CommonDataSessionScopeCommonDataNotExistException();
                        }

                        // Read before the tag check, but used only after the check has passed.
                        string sessionID = current.RestrictedData.CommonDataSessionId;

                        // Comparing here makes a wrong tag an error; _CloseSession on its own
                        // would just skip closing.
                        if (openTag != current.RestrictedData.CommonDataOwnerTag)
                        {
                            throw new CommonDataAccessDeniedException();
                        }

                        //zamknij sesję common...
                        using (new SessionScope()) //brak logowania
                        {
                            //zamknij sesję common            
                            FCommonServer._CloseSession(sessionID, openTag);
                        }
                        //ustaw common data state...
                        //uwolnij nowy commonData dostep
                        current.RestrictedData.CommonDataOwnerTag =
                            current.RestrictedData.CommonDataSessionId = string.Empty;

                        current.RestrictedData.CommonDataInitialized = false;
                        // After closing, the session is in the same state _OpenSession gives a new
                        // session.
                        current.RestrictedData.CommonDataState = CommonDataState.OnlyMirror;
                    }

                }
                catch (Exception e)
                {
                    result.Add(e);
                }
                return result;
            }

            /// <summary>
            /// Works out which common-data mode the current database needs. When a CommonData
            /// registration entity exists, an App base gives WithCommonData, a Common base gives
            /// CommonData and anything else gives OnlyMirror. Without that entity the result is
            /// OnlyMirror unless the session is already in CommonData state. A failed read is added
            /// to the result, and the out value keeps what was set before the failure.
            /// </summary>
            public static IResult GetCommonDataSessionStateRequirement(out CommonDataState currentCommonDataRequirement)
            {
                currentCommonDataRequirement = FCommonServer.CurrentSession.CommonDataSessionState;

                CResult result = new CResult("Ustalenie podłączenia do środowiska CommonData");
                try
                {
                    IBaseRegInfo ib;
                    CResult.Verify(FCommonServer.CommonData.GetCommonDataBaseRegInfo(out ib));

                    // CResult.Verify throws on an error result, so a failed read jumps to the
                    // catch with the session's own state still in the out value.
                    if (ib != null)
                    {
                        BaseType bt;
                        CResult.Verify(FCommonServer.CommonData.GetBaseTypeEntity(out bt));
                        switch (bt)
                        {
                            case BaseType.App:
                                currentCommonDataRequirement = CommonDataState.WithCommonData;
                                break;
                            case BaseType.Common:
                                currentCommonDataRequirement = CommonDataState.CommonData;
                                break;
                            default:
                                currentCommonDataRequirement = CommonDataState.OnlyMirror;
                                break;
                        }
                    }
                    else
                    {
                        // A session already in CommonData state keeps that value instead of being
                        // lowered to OnlyMirror.
                        if (FCommonServer.CurrentSession.CommonDataSessionState != CommonDataState.CommonData) //nie wymusi budowania common data
                            currentCommonDataRequirement = CommonDataState.OnlyMirror;
                    }
                }
                catch (Exception ex)
                {
                    result.Add(ex);
                }

                return result;
            }
        }
        #endregion

        /// <summary>
        /// Sesja nie jest aktywna wtedy i tylko wtedy gdy nie istnieje w managedSessions lub jest w stanie CLOSED.
        /// </summary>
        public static bool CurrentSessionOpened
        {
            // True only when a session resolves (the thread's own or the default) and its State is
            // Open. Unlike CurrentSession it never throws.
            get
            {
                SessionState ss = _CurrentSession;
                if (ss == null)
                {
                    return false;
                }
                else
                {
                    return ss.State == ESessionState.Open;
                }
            }
        }


#pragma warning disable 0618
        [Obsolete("Proszę używać statycznych zmiennych wątkowych: [ThreadStatic] static T mojaZmienna")]
        [ObsoleteFrom("10.2.6.0")]
        public static FCommonServer.ThreadData CurrentThreadData
        {
            // Created on first use per thread; since the backing field is ThreadStatic, each
            // thread gets its own instance without locking.
            get
            {
                if (currentThreadData == null)
                {
                    currentThreadData = new FCommonServer.ThreadData();
                }

                return currentThreadData;
            }
        }
        [Obsolete("Proszę nie używać tego identyikatora, należy podawać łańcuch znaków w postaci NazwaObiektu.NazwaAkcji")]
        [ObsoleteFrom("15.0.508.0")]
        public const string TRACE_ID = "fcommonserver";
#pragma warning restore 0618

        /// <summary>
        /// Single access point for the thread's session field; every temporary switch in this class
        /// saves, sets and restores the state through it.
        /// </summary>
        static SessionState _SessionStateForThread
        {
            get { return FCommonServer.currentThreadState; }
            set { FCommonServer.currentThreadState = value; }
        }

        /// <summary>
        /// Raw get and set of the thread's session with no state checks and no fallback to the
        /// default session.
        /// </summary>
        internal static SessionState ThreadSessionState
        {
            get
            {
                return _SessionStateForThread;
            }
            set
            {
                _SessionStateForThread=value;
            }
        }

        /// <summary>
        /// Returns the thread's own session when set, even a closed one. Otherwise it returns the
        /// default session when one is named and registered, and null when neither applies.
        /// </summary>
        static SessionState _CurrentSession
        {
            get
            {
                SessionState ss = _SessionStateForThread;

                // The fallback happens only when the thread has no session at all, so a thread
                // holding a closed session does not fall back to the default.
                if (ss == null && !string.IsNullOrEmpty(DefaultSessionName))
                {
                    lock (((ICollection)managedSessions.Keys).SyncRoot)
                    {
                        if (managedSessions.ContainsKey(DefaultSessionName))
                            ss = managedSessions[DefaultSessionName].Session;
                    }
                }
                return ss; //i tak zwróci null, jak nie środka
            }
        }

        /// <summary>
        /// Throws SessionScopeNoOpenedSessionException, after tracing the caller's call stack as
        /// Critical, when no session resolves. State is not checked, so a closed session can still
        /// be returned; use CurrentSessionOpened to test for Open.
        /// </summary>
        public static SessionState CurrentSession
        {
            get
            {
                SessionState state = null;
                try
                {
                    state = _CurrentSession;
                }
                finally
                {
                    // Because this runs in finally, an exception from _CurrentSession is replaced
                    // by the no-session exception.
                    if (state == null)
                    {
                        CallerInfo ci = new CallerInfo(1);
                        string sx = EVRIVIKUtility.FormatString(
                                        "Brak OTWARTEJ BIEŻĄCEJ sesji. Poniższe informacje mogą pomóc w odnalezieniu miejsca wystąpienia błędu. \nCall stack:\n\n{0}",
                                        string.Join("\n- ", ci.Callstack())
                                    );
                        FTrace.TraceEvent(EVRIVIKTraceEventType.Critical, "SessionServer.CurrentSession", sx, ci);
                        throw new SessionScopeNoOpenedSessionException(sx);
                    }
                }
                return state;
            }
        }

        /// <summary>
        /// Przełącza bieżącą sesję wątku na podaną i zwraca identyfikator poprzedniej sesji
        /// </summary>
        public static string SwitchSession(string sessionid)
        {
            // Returns the previous id ("" when the thread had none) and switches to sessionid. It
            // returns null and leaves the thread unchanged when sessionid is not registered or
            // anything throws. Example: a thread on "A" switching to registered "B" is moved to B
            // and gets "A" back. _CloseSession uses the return value to switch back afterwards.
            try
            {
                string previousSessionId = null;
                SessionState ss = _SessionStateForThread;
                if (ss == null)
                    previousSessionId = string.Empty;
                else
                    previousSessionId = ss.SessionId;

                // Switching to the session already in use does nothing. It returns the id while
                // that session is not Closed, and "" when it is.
                if (previousSessionId.Equals(sessionid))
                {
                    if (ss != null && ss.State != ESessionState.Closed)
                        return previousSessionId;

                    return string.Empty;
                }

                // Checked without taking the registry lock. A null id makes ContainsKey throw, and
                // the catch turns that into null.
                if (managedSessions.ContainsKey(sessionid))
                    _SessionStateForThread = managedSessions[sessionid].Session;
                else
                    return null;

                return previousSessionId;
            }
            catch (Exception)
            {
                return null;
            }
        }

        /// <summary>
        /// Zwraca ilość aktywnych sesji
        /// </summary>
        internal static int SessionsActive
        {
            // Counts registry entries. Closed sessions are removed by _CloseSession, so they are
            // not counted.
            get
            {
                return managedSessions.Count;
            }
        }

        /// <summary>
        /// Zwraca informację czy zarządca sesji zawiera sesje zawierającą w nazwie podany prefix
        /// </summary>
        internal static bool SessionIdStartsWithExists(string sessionIdPrefix)
        {
            //nie zawiera domyslnej konsol.exe np. w przypadku migracji, stanowiskach konfigajacych stownik
            if (sessionIdPrefix == string.Empty)
                return true;


            // An empty prefix returns true before this point, even when no session is registered.
            lock (managedSessions)
                foreach (string o in managedSessions.Keys)
                {
                    if (o.StartsWith(sessionIdPrefix))
                        return true;
                }

            return false;
        }

        /// <summary>
        /// Reads are not locked. Writes are checked against the registry under its lock.
        /// </summary>
        public static string DefaultSessionName
        {
            get { return defaultSessionName; }
            // A non-empty name must belong to a registered session that is not Closed, otherwise
            // SessionScopeNoOpenedSessionException is thrown. Null or empty clears the default to
            // "".
            set
            {
                lock (managedSessions)
                {
                    if (!string.IsNullOrEmpty(value))
                    {
                        if (managedSessions.ContainsKey(value))
                        {
                            if (managedSessions[value].Session.State == ESessionState.Closed)
                                throw new SessionScopeNoOpenedSessionException();

                            defaultSessionName = value;
                        }
                        else
                            throw new SessionScopeNoOpenedSessionException();
                    }
                    else
                        defaultSessionName = string.Empty;
                }
            }
        }

        internal delegate bool RunInSessionDelegate<T>(T parameter);
        /// <summary>
        /// Runs the delegate once per registered session, each inside a SessionScope for that id,
        /// and stops at the first false. The registry lock is held throughout, and the delegate
        /// must not open or close sessions: changing managedSessions during the foreach throws
        /// InvalidOperationException.
        /// </summary>
        internal static void RunDelegateInAllSessions<T>(RunInSessionDelegate<T> delegateToRun, T parameter)
        {
            lock (managedSessions)
            {
                foreach (string kv in managedSessions.Keys)
                {
                    using (new SessionScope(kv))
                    {
                        if (delegateToRun.Invoke(parameter) == false)
                            break;
                    }
                }
            }
        }

        #region Open Close Session

        /// <summary>
        /// Jest wywolywane kiedy nowa sesja sie otworzy. Użytkownik może rejestrować m.in. FTrace
        /// </summary>
        public static event EventHandler<SessionArgs> SessionOpened
        {
            // Subscribing also invokes the new handler right away for every session that is
            // already open, switching the thread to each one in turn; errors from these catch-up
            // calls are swallowed. Null and duplicate handlers are ignored.
            add
            {
                // Contains is checked before either lock is taken.
                if (value != null && !sessionOpenedEventHandlers.Contains(value))
                {
                    lock (((ICollection)managedSessions.Keys).SyncRoot)
                    {
                        lock (sessionOpenedEventHandlers)
                        {
                            // The entry session is remembered only when it is open, and the
                            // finally block switches back to it.
                            string entrySessionId = CurrentSessionOpened ? CurrentSession.SessionId : null;
                            try
                            {
                                foreach (KeyValuePair<string, SessionStateHolder> kp in managedSessions)
                                {
                                    try
                                    {
                                        if (kp.Value.Session.State == ESessionState.Open)
                                        {
                                            SwitchSession(kp.Value.Session.SessionId);
                                            value.Invoke(null, new SessionArgs(kp.Value.Session.SessionId));
                                        }
                                    }
                                    catch
                                    {
                                    }
                                }
                            }
                            finally
                            {
                                if (entrySessionId != null)
                                {
                                    SwitchSession(entrySessionId);
                                }
                            }
                            // Added after the catch-up calls, so a session opened while this runs
                            // does not reach the handler twice through this path.
                            sessionOpenedEventHandlers.Add(value);
                        }
                    }
                }
             }

            // Removal does not take a lock.
            remove
            {
                if (sessionOpenedEventHandlers.Contains(value))
                    sessionOpenedEventHandlers.Remove(value);
            }
        }

        /// <summary>
        /// Calls every SessionOpened handler in turn, timing each one. A failing handler adds its
        /// exception to the result and does not stop the rest.
        /// </summary>
        static IResult InvokeSessionOpened(object sender, SessionArgs args)
        {
            CResult res = new CResult("InvokeSessionOpened");
            using (new PrilaDex.Tools.PerformanceMeterScope("event FCommonServer.SessionOpened",string.Format("HandlersCount={0}", FCommonServer.sessionOpenedEventHandlers.Count)))
            {
                try
                {
                    // Iterating over a copy lets handlers subscribe or unsubscribe while the loop
                    // runs.
                    List<EventHandler<SessionArgs>> klist = new List<EventHandler<SessionArgs>>(sessionOpenedEventHandlers);
                    foreach (EventHandler<SessionArgs> ev in klist)
                    {
                        try
                        {
                            // The timing label is the declaring type's full name plus the method
                            // name, or just the method name when there is no declaring type.
                            string mname = ev.Method.DeclaringType != null
                                ? string.Join(".", ev.Method.DeclaringType.FullName, ev.Method.Name)
                                : ev.Method.Name;
                            using (new PrilaDex.Tools.PerformanceMeterScope(mname))
                                ev.Invoke(sender, args);
                        }
                        catch (Exception wew)
                        {
                            res.Add(wew);
                        }
                    }
                }
                catch (Exception e)
                {
                    res.Add(e);
                }
            }

            return res;
        }

        /// <summary>
        /// Wywolywane podczas zamykania sesji. UWAGA! występuje tu sprzężenie zwrotne do konsoli, co stanowi mankiet. Osobny temat na jego rozwiązanie
        /// Użytkownik może rejestować m.in. FTrace. np. utrwalanie F, FlushTrace
        /// </summary>
        public static event EventHandler<SessionArgs> SessionClosing;

        /// <summary>
        /// Wywolywana po zakończeniu sesji.
        /// </summary>
        public static event EventHandler<SessionArgs> SessionClosed;

        /// <summary>
        /// Convenience form that always opens a session that is not a common-data session (CD
        /// false).
        /// </summary>
        private static IResult _OpenSession(string sessionId, bool UI, bool allowExternalModules, EConfigurationProductLine productLine, out string ownertag)
        {
            return _OpenSession(sessionId, UI, allowExternalModules, false, productLine, out ownertag);
        }

        /// <summary>
        /// Registers a new session, makes it the calling thread's current session and initializes
        /// FContext. The first session becomes the default when none is set, and SessionOpened
        /// handlers are raised last. A duplicate id makes Dictionary.Add throw; the catch clears
        /// ownertag and reports the error.
        /// </summary>
        private static IResult _OpenSession(string sessionId, bool UI, bool allowExternalModules, bool CD, EConfigurationProductLine productLine, out string ownertag)
        {
            // Only a null sessionId fails validation here; an empty id is accepted.
            CResult result = EVRIVIKParamsValidator.Validate("", new CParamValidator("sessionId", sessionId != null));

            FPerfMon.Log("Start Session", sessionId, false);
            using (new PrilaDex.Tools.PerformanceMeterScope("FCommonServer.OpenSession()"))
            {
                // Cleared before the early return so that a failed call never hands out a tag.
                ownertag = string.Empty;
                if (!result)
                    return result;

                try
                {
                    string transactionId = sessionId;
                    string parentId = string.Empty;
                    string parentSessionId = string.Empty;

                    // The parent is taken from whatever session resolves before the switch below,
                    // so a session opened from within another one records that session as its
                    // parent.
                    if (managedSessions.Count > 0 && _CurrentSession != null)
                        parentSessionId = _CurrentSession.SessionId;

                    lock (((ICollection)managedSessions.Keys).SyncRoot)
                    {
                        // The owner tag is a fresh GUID string, and _CloseSession later requires
                        // it to close this session.
                        ownertag = Guid.NewGuid().ToString();
                        SessionState.SessionRestrictedData restrictedData;
                        SessionState ss = SessionState.CreateSession(sessionId, UI, ownertag, transactionId, parentId, parentSessionId, allowExternalModules, CD, out restrictedData);

                        SessionStateHolder holder = new SessionStateHolder(ss, restrictedData);
                        holder.RestrictedData.CommonDataState = CommonDataState.OnlyMirror;
                        managedSessions.Add(sessionId, holder);

                        // The opening thread moves to the new session. Callers that must stay in
                        // their own session wrap the call in a scope, as CommonData.OpenSession
                        // does.
                        FCommonServer._SessionStateForThread = ss;

                        // The product line is a single configuration value, so each newly opened
                        // session overwrites the value set by the previous one.
                        FConfig.ConfigurationProductLine = productLine;

                        result.Check(FContext.Initialize());
                    }

                    // Example: with no default set, opening "Main" as the only session makes
                    // "Main" the default. Sessions opened later do not change it.
                    if (string.IsNullOrEmpty(defaultSessionName) && managedSessions.Count == 1)
                    {
                        defaultSessionName = _CurrentSession.SessionId;
                    }

                    // Installs the session-aware data storage once; later opens find it already
                    // set.
                    if (!(Lorvomex.Common.Resources.FResources.SessionDataStorage is CSessionDataStorage))
                        Lorvomex.Common.Resources.FResources.SessionDataStorage = new CSessionDataStorage();

                    // Handlers run after the lock is released and with the new session current,
                    // and their errors become errors on the result.
                    if (FCommonServer.sessionOpenedEventHandlers.Count > 0)
                        result.Check(InvokeSessionOpened(null, new SessionArgs(sessionId)));
                }
                catch (Exception e)
                {
                    // Any failure, including a duplicate id, leaves the caller without an owner
                    // tag.
                    ownertag = string.Empty;
                    result.Add(e);
                }
            }
            FPerfMon.Log("SessionOpen Finished.", sessionId, false);
            return result;
        }


       

        /// <summary>
        /// Public overloads fill in defaults: commonData false, product line Cyvetro when none is
        /// given, and allowExternalModules true when omitted.
        /// </summary>
        public static IResult OpenSession(string sessionId, bool UI, bool allowExternalModules, out string ownertag)
        {
            return OpenSession(sessionId, UI, allowExternalModules, false, EConfigurationProductLine.Cyvetro, out ownertag);
        }

       
        public static IResult OpenSession(string sessionId, bool UI, bool allowExternalModules, EConfigurationProductLine productLine, out string ownertag)
        {
            return OpenSession(sessionId, UI, allowExternalModules, false, productLine, out ownertag);
        }

        internal static IResult OpenSession(string sessionId, bool UI, bool allowExternalModules, bool commonData, EConfigurationProductLine productLine, out string ownertag)
        {
            return _OpenSession(sessionId, UI, allowExternalModules, commonData, productLine, out ownertag);
        }

        public static IResult OpenSession(string sessionId, bool UI, out string ownertag)
        {
            return OpenSession(sessionId, UI, true, EConfigurationProductLine.Cyvetro, out ownertag);
        }

        public static IResult OpenSession(string sessionId, bool UI, EConfigurationProductLine productLine, out string ownertag)
        {
            return OpenSession(sessionId, UI, true, productLine, out ownertag);
        }

        /// <summary>
        /// Only a null ownertag fails validation. A non-matching tag closes nothing and reports no
        /// error, while an unknown sessionId ends as an error on the result.
        /// </summary>
        public static IResult CloseSession(string sessionId, string ownertag)
        {
            CResult result = EVRIVIKParamsValidator.Validate("", new CParamValidator("ownertag", ownertag != null));

            if (!result)
                return result;

            try
            {
                _CloseSession(sessionId, ownertag);
            }
            catch (Exception e)
            {
                result.Add(e);
            }
            return result;
        }

        /// <summary>
        /// Raises SessionClosing, then under the registry lock switches the thread to the session
        /// being closed so FContext.Shutdown runs in it. The session is closed and removed only
        /// when the owner tag and id match. If Verify throws on a failed shutdown, the session
        /// stays registered. SessionClosed is raised after the lock, and only when the session was
        /// removed.
        /// </summary>
        private static void _CloseSession(string sessionId, string ownertag)
        {
            // Raised before the owner tag is checked, so it also fires for a call that ends up
            // closing nothing.
            if (FCommonServer.SessionClosing != null)
            {
                FCommonServer.SessionClosing(null, new SessionArgs(sessionId));
            }

            // Records whether removal happened, so SessionClosed is raised outside the lock and
            // only in that case.
            bool notifyClosed = false;

            // Closing holds the same Keys lock as _OpenSession, so opening and closing cannot
            // overlap.
            lock (((ICollection)managedSessions.Keys).SyncRoot)
            {
                //do zamykania użyj SESSION CURRENT
                string sessionReverter = SwitchSession(sessionId);

                try
                {
                    // Both the owner tag and the stored session id must match; a mismatch skips
                    // closing without an exception.
                    if (managedSessions[sessionId].RestrictedData.OwnerTag.Equals(ownertag)
                        && managedSessions[sessionId].Session.SessionId.Equals(sessionId))
                    {
                        //zakoncz dzałanie komponentow FContext
                        CResult.Verify(FContext.Shutdown());

                        // The session state is closed before the holder is removed from the
                        // registry.
                        managedSessions[sessionId].Session.CloseSession();

                        managedSessions.Remove(sessionId);

                        notifyClosed = true;
                    }
                }
                finally
                {
                    // Example: a thread on A closing B returns to A. A thread on B closing B, or
                    // one whose previous session is gone, ends with no session.
                    if (!string.IsNullOrEmpty(sessionReverter) && !sessionReverter.Equals(sessionId))
                    {
                        if (managedSessions.ContainsKey(sessionReverter))
                            _SessionStateForThread = managedSessions[sessionReverter].Session;
                        else
                        {
                            FCommonServer._SessionStateForThread = null;
                        }
                    }
                    else
                        FCommonServer._SessionStateForThread = null;
                }
            }

            // The event is null when it has no subscribers.
            if (notifyClosed == true && FCommonServer.SessionClosed != null)
            {
                FCommonServer.SessionClosed(null, new SessionArgs(sessionId));
            }

        }

        /// <summary>
        /// Throws EVRIVIKSessionClosedException unless the resolved session is Open; it does not
        /// fall back to any other session.
        /// </summary>
        public static void EnsureSessionOpened()
        {
            if (!CurrentSessionOpened)
                throw new EVRIVIKSessionClosedException();
        }
        #endregion

        #region Thread Support
        /// <summary>
        /// Passes the caller thread's own session, not the default fallback, to the new thread. A
        /// caller relying on the default passes null, and the new thread then resolves the default
        /// the same way.
        /// </summary>
        public static Thread StartThreadWithSession(ThreadStart st, string name, ThreadPriority priority, bool isBackgroundThread, int maxStackSize)
        { 
             return _StartThreadWithSession(st, _SessionStateForThread, name, priority, isBackgroundThread, maxStackSize);
        }

        /// <summary>
        /// The thread runs ThreadStarterMethod, which installs the session and calls st. A
        /// maxStackSize of 0 uses the default stack size. The new thread's culture comes from
        /// EVRIVIKCultureInfo.Current, and unlike the parameterized variant its apartment state is
        /// left unset.
        /// </summary>
        private static Thread _StartThreadWithSession(ThreadStart st, SessionState ss, string name, ThreadPriority priority, bool isBackgroundThread, int maxStackSize)
        {
            //uruchamia sie metoda ThreadStarterMethod ....[*]
            Thread t = new Thread(ThreadStarterMethod, maxStackSize);
            // Name, priority and background flag are set before Start, so they apply from the
            // thread's first instruction.
            t.Name = name;
            t.Priority = priority;
            t.IsBackground = isBackgroundThread;

            //[*] ....która uruchamia delegata st
            t.CurrentCulture = EVRIVIKCultureInfo.Current;
            // The config bundle becomes ThreadStarterMethod's argument; the ThreadStart
            // constructor overload gives no start parameter.
            t.Start(new ThreadRunConfig(st, ss));

            return t;
        }

        /// <summary>
        /// Like the ThreadStart form, but startParameter is handed to st on the new thread.
        /// </summary>
        public static Thread StartThreadWithSession(ParameterizedThreadStart st, string name, ThreadPriority priority, bool isBackgroundThread, object startParameter, int maxStackSize)
        {
            return _StartThreadWithSession(st, _SessionStateForThread, name, priority, isBackgroundThread, startParameter, maxStackSize);

        }        

        /// <summary>
        /// Same setup as the ThreadStart version, except that the thread is set to STA.
        /// </summary>
        private static Thread _StartThreadWithSession(ParameterizedThreadStart st, SessionState ss, string name, ThreadPriority priority, bool isBackgroundThread, object startParameter, int maxStackSize)
        {
            //uruchamia sie metoda ThreadStarterMethod ....[*]
            Thread t = new Thread(ThreadStarterMethod, maxStackSize); 
            t.Name = name;
            t.Priority = priority;
            t.IsBackground = isBackgroundThread;
            // The apartment state can be set only before Start, so it must come before the call
            // below.
            t.SetApartmentState(ApartmentState.STA);
            //[*] ....która uruchamia delegata st
            t.CurrentCulture = EVRIVIKCultureInfo.Current;
            t.Start(new ThreadRunConfig(st,ss, startParameter));

            return t;
        }

        #endregion

        #region BeginInvoke dla sesji
        /// <summary>
        /// metoda wykonuje asynchronicznie w nowej sesji dowolną metodę
        /// ta metoda będzie wykonana w tranzakcyjnej sesji
        /// </summary>
        /// <typeparam name="EVH">eventhandler zazwyczaj</typeparam>
        /// <typeparam name="EVA">eventargs lub ParamsForMetodExecution</typeparam>
        /// <param name="sender">sender lub null - wykonywanej metody</param>
        /// <param name="d">eventhandler, zwykle z sender, eventargs, lub parameterless delegate</param>
        /// <param name="a">Eventargs lub ParamsForMetodExecution</param>
        /// <param name="ac">opcjonalne callback</param>
        /// <param name="object">opcjonalny obiekt</param>
        /// <returns>w przypadku parameterless delegate zwraca OK</returns>
        public static System.IAsyncResult BeginInvoke<EVH, EVA>(object sender, EVH d, EVA a, AsyncCallback ac, object @object) where EVH : class where EVA : EventArgs
        {
            // Defaults to the transactional variant, so inside an active transaction the call is
            // deferred until completion and null is returned.
            return BeginInvoke<EVH, EVA>(sender, d, a, ac, @object, true);
        }

        /// <summary>
        /// metoda wykonuje asynchronicznie w nowej sesji dowolną metodę
        /// </summary>
        /// <typeparam name="EVH">eventhandler zazwyczaj</typeparam>
        /// <typeparam name="EVA">eventargs lub ParamsForMetodExecution</typeparam>
        /// <param name="sender">sender lub null - wykonywanej metody</param>
        /// <param name="d">eventhandler, zwykle z sender, eventargs, lub parameterless delegate</param>
        /// <param name="a">Eventargs lub ParamsForMetodExecution</param>
        /// <param name="ac">opcjonalne callback</param>
        /// <param name="object">opcjonalny obiekt</param>
        /// <param name="withTran">czy ma być w transakcji</param>
        /// <returns>w przypadku parameterless delegate zwraca OK</returns>
        public static System.IAsyncResult BeginInvoke<EVH, EVA>(object sender, EVH d, EVA a, AsyncCallback ac, object @object, bool withTran) where EVH : class where EVA : EventArgs
        {
            // withTran false always starts the work at once, even inside a transaction.
            return _BeginInvoke(sender, d, a, ac, @object, withTran);
        }

        /// <summary>
        /// Tą metodę należy wywołać za każdym razem gdy trzeba wywołać metodę asynchronicznie jako parameterless Delegate
        /// </summary>
        public static System.IAsyncResult BeginInvoke(System.Delegate delegateToInvoke, AsyncCallback callbackComplete, params object[] arguments)
        {
            // One ParamsForMetodExecution argument is passed as it is, and any other single
            // argument is wrapped. Zero or several arguments stay a raw object array. Example:
            // BeginInvoke(d, cb, 5) calls d(5), while BeginInvoke(d, cb, 1, 2) calls d(null, {1,
            // 2}), because the raw array is not ParamsForMetodExecution.
            object args=arguments;
            // Only the single-argument case is wrapped, so a lone ParamsForMetodExecution is not
            // wrapped a second time.
            if (arguments.Length == 1)
            {
                if (arguments[0] is ParamsForMetodExecution)
                {
                    args = arguments[0];
                }
                else
                {
                    args = new ParamsForMetodExecution(arguments);
                }
            }

            return _BeginInvoke(null, delegateToInvoke, args, callbackComplete, null, true);
        }

        /// <summary>
        /// Inside an active, non-suppressed TransScope with withTran set, the call is registered to
        /// run at completion and null is returned, so callers must accept a null IAsyncResult.
        /// Otherwise the caller's session is captured and _BeginInvoker is started asynchronously,
        /// with the callback wrapped to run in that session.
        /// </summary>
        private static System.IAsyncResult _BeginInvoke<EVH, EVA>(object sender, EVH d, EVA a, AsyncCallback ac, object @object, bool withTran) where EVH : class
        {
            // A suppressed transaction does not defer the call, because the work would not belong
            // to that transaction anyway.
            if (withTran && TransScope.Current != null && !TransScope.Current.Handler.Suppressed)
            {
                TransScope.Current.RunAtComplete(new BeginInvAtCommit(sender, d as Delegate, a, ac, @object));
                return null;
            }
            // Calling BeginInvoke on this delegate runs _BeginInvoker on another thread with the
            // bundle built below.
            BeginInvokeDelegate<EVH, EVA> deleg = new BeginInvokeDelegate<EVH, EVA>(_BeginInvoker);
            // The thread's own session is captured, not the default fallback, and both the worker
            // and the callback use it.
            SessionState session = _SessionStateForThread;
            //callback chcemy zawsze wywołać z sesją
            AsyncCallback cback = ac == null ? null :            
                                delegate(IAsyncResult ar)
                                {
                                    _InvokeCallbackInSession(ac, ar, session);
                                };
            // The bundle carries the session to the worker; the wrapped cback is the one that runs
            // when the work completes.
            return deleg.BeginInvoke(new BeginInv<EVH, EVA>(sender, d, a, ac, session), cback, null);
        }
        #endregion


        #region Start thread
        /// <summary>
        /// Convenience overloads: background thread by default, a name from
        /// EVRIVIKUtility.UniqueStringId when none is given, Normal priority and stack size 0.
        /// </summary>
        public static Thread StartThreadWithSession(ThreadStart st)
        {
            return StartThreadWithSession(st, true);
        }
        public static Thread StartThreadWithSession(ThreadStart st, string name, ThreadPriority priority)
        {
            return StartThreadWithSession(st, name, priority, true);
        }

        public static Thread StartThreadWithSession(ThreadStart st, string name)
        {
            return StartThreadWithSession(st, name, ThreadPriority.Normal, true);
        }

        public static Thread StartThreadWithSession(ThreadStart st, bool isBackgroundThread)
        {
            return StartThreadWithSession(st, EVRIVIKUtility.UniqueStringId, ThreadPriority.Normal, isBackgroundThread);
        }

        public static Thread StartThreadWithSession(ThreadStart st, string name, ThreadPriority priority, bool isBackgroundThread)
        {
            return StartThreadWithSession(st, name, priority, isBackgroundThread, 0);
        }

        /// <summary>
        /// Parameterized form with the default stack size; it ends in the STA variant above.
        /// </summary>
        public static Thread StartThreadWithSession(ParameterizedThreadStart st, string name, ThreadPriority priority, bool isBackgroundThread, object startParameter)
        {
            return StartThreadWithSession(st, name, priority, isBackgroundThread, startParameter, 0);

        }

        #endregion
    }
}
