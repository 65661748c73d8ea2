/*
 * Keeps a pool of ZENTEDEX OLE application instances that callers of this static API share. A lazy
 * Initialize starts a background loop through delegate BeginInvoke. Every 200 ms, under the
 * ManagingInstances lock, the loop probes and recreates dead instances, grows the pool to the
 * minimum or by one on request, and shrinks it above the maximum. It then opens or closes the firm
 * in each instance to match the session's connection settings. OpenFirm and CloseFirm stop the
 * loop, change those settings under the list lock and restart it. GetInstance serves callers in
 * arrival order and reserves an instance with the firm open; ReleaseInstance returns it.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Collections;

using mxKD;
using Cyvetro.Kadry.Defs;
using Lorvomex.Common.Defs;
using Lorvomex.Common.Users;
using System.Runtime.InteropServices;
using System.Diagnostics;
using System.Threading;

namespace Cyvetro.Kadry.ZENTEDEXAppCOMServer
{
    public static class FKDFAppCOMServer
    {
        /// <summary>
        /// All mutable server state lives in this one object. Every static member reads and writes
        /// through it, so there is a single pool, queue and firm session per process.
        /// </summary>
        static SessionData m_SessionData = new SessionData();

        private class SessionData
        {
            public bool m_Initializing = false;
            /// <summary>
            /// Serves as both the initialized flag and the object Initialize and Deinitialize lock
            /// on, so those two calls never overlap.
            /// </summary>
            public BoolLock m_Initialized = new BoolLock(false);

            /// <summary>
            /// The pool itself, and also the lock object for every scan or change of the pool.
            /// Holders are reserved individually through Use/UnUse, so slow COM calls can run
            /// outside this lock.
            /// </summary>
            public KDFOLEInstanceList KDFOLEInstanceHolderList = new KDFOLEInstanceList();
            /// <summary>
            /// Waiting GetInstance callers in arrival order, one Guid per call. Only the caller
            /// whose Guid is at index 0 may try to take an instance.
            /// </summary>
            public List<Guid> RequestInstanceQueue = new List<Guid>();

            /// <summary>
            /// Null means no firm is open. When non-null, it is the state the background loop
            /// drives every instance towards, together with the credentials below.
            /// </summary>
            public string ConnectString = null;
            public string User;
            public string Pwd;
            public bool Integrated;

            /// <summary>
            /// Pool size limits and the licence cap applied to MaxInstancesCount. A UseLimit of 0
            /// lifts the cap.
            /// </summary>
            public int MinInstancesCount = 0;
            public int MaxInstancesCount = 1;
            public int UseLimit = 1;
            /// <summary>
            /// Set by _GetInstance when no free instance with an open firm exists. ManageInstances
            /// then adds at most one instance beyond the minimum and clears the flag.
            /// </summary>
            public bool AddNewInstanceRequest = false;
            /// <summary>
            /// Polled by ManageInstancesLoop between passes. It is raised by
            /// StopManageInstancesThread and cleared again when the loop finishes or restarts.
            /// </summary>
            public bool StopManagingInstancesRequest = false;
            /// <summary>
            /// Locked around each ManageInstances pass and around starting the loop. Its State is
            /// true only while an instance is being added or removed, which is what
            /// IsManagingInstances reports.
            /// </summary>
            public BoolLock ManagingInstances = new BoolLock(false);
            /// <summary>
            /// Non-null while ManageInstancesLoop runs. FinishManageInstancesThread nulls it, and
            /// StopManageInstancesThread polls for that.
            /// </summary>
            public IAsyncResult ManageInstancesAsyncResult = null;
            /// <summary>
            /// Error results from background passes, capped at 10 by
            /// CheckManageInstancesThreadResult. GetManageInstancesThreadResult drains them.
            /// </summary>
            public Stack<IResult> ManageInstancesThreadResults = new Stack<IResult>();
            /// <summary>
            /// The password policy that was current when OpenFirm ran. OpenCloseFirmInAllInstances
            /// applies it again around every later firm open.
            /// </summary>
            public IPasswordPolicy pasPolicy = null;
            /// <summary>
            /// Session user types joined by OpenFirm, with each entry prefixed by "%%%", and passed
            /// to every OpenFirm on a holder.
            /// </summary>
            public string userTypes = "";

            public void Initialize()
            {
            }

            /// <summary>
            /// Clears only the flag. Limits, connection settings and credentials survive, so a
            /// later Initialize resumes with the same firm session and pool sizes.
            /// </summary>
            public void Deinitialize()
            {
                m_Initialized.State = false;
            }
        }

        /// <summary>
        /// Created once by CreateEventLog during Initialize. Until then every WriteLog call fails
        /// inside its try and returns false.
        /// </summary>
        static EventLog m_EventLog = null;

        const string _Application = "Application";
        /// <summary>
        /// Display names under which RegisterPerformanceCounters creates the four counters and
        /// WritePerformanceCountersSamples writes them.
        /// </summary>
        const string _CounterName_InstancesCount = "KDFCOM-Liczba instancji";
        const string _CounterName_UsedInstancesCount = "KDFCOM-Liczba używanych instancji";
        const string _CounterName_FirmOpened = "KDFCOM-Liczba instancji z otwartą firmą";
        const string _CounterName_QueueLength = "KDFCOM-Długość kolejki serwera";

        /// <summary>
        /// Every public entry point calls this first, so initialization is lazy and repeatable. A
        /// call made while already initialized, or while another Initialize or Deinitialize is
        /// running, returns success without doing anything.
        /// </summary>
        public static IResult Initialize()
        {
            CResult res = CResult.New(System.Reflection.MethodBase.GetCurrentMethod().Name);
            try
            {
                lock (m_Initialized)
                {
                    // The m_Initializing test also covers re-entry on the same thread, because C#
                    // locks are reentrant.
                    if (m_Initializing || m_Initialized)
                    {
                        return res;
                    }
                    try
                    {
                        // Setting this before starting the loop lets StartManageInstancesThread
                        // proceed, since it refuses to start unless the server is initialized or
                        // initializing.
                        m_Initializing = true;

                        // The event log must exist before the first WriteLog, or every log entry
                        // from the steps below would be lost.
                        CreateEventLog();

                        FPerformanceCounters.RegisterCountersEvent += RegisterPerformanceCounters;

                        // If the COM type is not registered, initialization stops here with
                        // m_Initialized still false, so the next entry point call retries
                        // everything.
                        if (!res.Check(CheckKDFOLERegistration()))
                        {
                            return res;
                        }
                        if (!res.Check(StartManageInstancesThread()))
                        {
                            return res;
                        }
                        // The flag is set only after the loop has started successfully. Any early
                        // return above leaves the server uninitialized.
                        m_SessionData.Initialize();
                        m_Initialized.State = true;
                        WriteLog("Serwis został zainicjalizowany", EventLogEntryType.Information);
                    }
                    finally
                    {
                        // Runs on every exit path, including the early returns, so a failed
                        // attempt never blocks later ones.
                        m_Initializing = false;
                    }
                }
            }
            catch (Exception e)
            {
                res.Add(e);
            }
            return res;
        }

        /// <summary>
        /// Stops the background loop and then frees every instance. If any instance is still
        /// reserved or being managed, _RemoveInstances fails and the server stays initialized with
        /// the loop stopped.
        /// </summary>
        public static IResult Deinitialize()
        {
            CResult res = new CResult(System.Reflection.MethodBase.GetCurrentMethod().Name);
            try
            {
                lock (m_Initialized)
                {
                    if (m_Initializing || !m_Initialized)
                    {
                        return res;
                    }
                    try
                    {
                        m_Initializing = true;

                        // The loop must be stopped first. Otherwise it could add instances while
                        // they are being removed, or recreate them afterwards.
                        if (!res.Check(StopManageInstancesThread()))
                        {
                            return res;
                        }
                        if (!res.Check(_RemoveInstances()))
                        {
                            return res;
                        }
                        m_SessionData.Deinitialize();
                        WriteLog("Serwis został zdeinicjalizowany", EventLogEntryType.Information);
                    }
                    finally
                    {
                        m_Initializing = false;
                    }
                }
            }
            catch (Exception e)
            {
                res.Add(e);
            }
            return res;
        }

        /// <summary>
        /// Forwards to the session data so the static methods can use the flags as if they were
        /// fields. The BoolLock is read as a bool in the tests above.
        /// </summary>
        static BoolLock m_Initialized
        {
            get { return m_SessionData.m_Initialized; }
            set { m_SessionData.m_Initialized = value; }
        }

        static bool m_Initializing
        {
            get { return m_SessionData.m_Initializing; }
            set { m_SessionData.m_Initializing = value; }
        }
        
        /// <summary>
        /// A value above the current maximum is silently ignored. An accepted value restarts the
        /// loop, which is a no-op before Initialize or while the loop is already running.
        /// </summary>
        public static int MinInstancesCount
        {
            get { return m_SessionData.MinInstancesCount; }
            set
            {
                if (value <= m_SessionData.MaxInstancesCount)
                {
                    m_SessionData.MinInstancesCount = value;
                    StartManageInstancesThread();
                }
            }
        }
        /// <summary>
        /// A value below the current minimum is ignored. An accepted value is capped at UseLimit
        /// unless UseLimit is 0. For example, with UseLimit 3, setting 5 stores 3; with UseLimit 0,
        /// setting 5 stores 5.
        /// </summary>
        public static int MaxInstancesCount
        {
            get { return m_SessionData.MaxInstancesCount; }
            set
            {
                if (value >= m_SessionData.MinInstancesCount)
                {
                    if (value <= UseLimit || UseLimit == 0)
                    {
                        m_SessionData.MaxInstancesCount = value;
                    }
                    else
                    {
                        m_SessionData.MaxInstancesCount = UseLimit;
                    }
                    StartManageInstancesThread();
                }
            }
        }
        /// <summary>
        /// Changing this does not re-clamp an already stored MaxInstancesCount. The cap applies
        /// only the next time the maximum is set.
        /// </summary>
        public static int UseLimit
        {
            get { return m_SessionData.UseLimit; }
            set { m_SessionData.UseLimit = value; }
        }

        /// <summary>
        /// True only for the duration of a single add or remove inside ManageInstances, not for the
        /// whole time the loop is running.
        /// </summary>
        public static bool IsManagingInstances()
        {
            return m_SessionData.ManagingInstances;
        }

        /// <summary>
        /// True while any holder is reserved through Use, whether by a GetInstance caller or
        /// briefly by the background checks.
        /// </summary>
        public static bool IsCOMObjectUsed()
        {
            return m_SessionData.KDFOLEInstanceHolderList.UsedCount > 0;
        }

        /// <summary>
        /// The type name, used both as the event log source and as the prefix for result names.
        /// </summary>
        static string ServiceName
        {
            get { return typeof(FKDFAppCOMServer).Name; }
        }

        /// <summary>
        /// Builds result names in the form "FKDFAppCOMServer.GetInstance".
        /// </summary>
        static string ResultName(string name)
        {
            return ServiceName + "." + name;
        }

        static void CreateEventLog()
        {
            if (m_EventLog == null)
            {
                // Writes to the Application log on the local machine, with ServiceName as the
                // source.
                m_EventLog = new EventLog(_Application, Environment.MachineName, ServiceName);
            }
        }

        /// <summary>
        /// Logging failures are swallowed and reported only through the return value, so a broken
        /// event log never fails the operation being logged.
        /// </summary>
        static bool WriteLog(string msg, EventLogEntryType type)
        {
            try
            {
                m_EventLog.WriteEntry(msg, type);
            }
            catch
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// Only results that carry an error are written. A successful result returns true without
        /// creating an entry.
        /// </summary>
        static bool WriteLog(IResult ires)
        {
            if (ires.Error)
            {
                return WriteLog(ires.ToString(), EventLogEntryType.Error);
            }
            return true;
        }

        /// <summary>
        /// Subscribed to FPerformanceCounters.RegisterCountersEvent in Initialize. Every
        /// registration is attempted even when an earlier one fails, because the Check results are
        /// not used to stop.
        /// </summary>
        private static IResult RegisterPerformanceCounters()
        {
            CResult res = CResult.New(ResultName(System.Reflection.MethodBase.GetCurrentMethod().Name));
            try
            {
                res.Check(FPerformanceCounters.RegisterCounter(_CounterName_InstancesCount, PerformanceCounterType.NumberOfItems32));
                res.Check(FPerformanceCounters.RegisterCounter(_CounterName_UsedInstancesCount, PerformanceCounterType.NumberOfItems32));
                res.Check(FPerformanceCounters.RegisterCounter(_CounterName_FirmOpened, PerformanceCounterType.NumberOfItems32));
                res.Check(FPerformanceCounters.RegisterCounter(_CounterName_QueueLength, PerformanceCounterType.NumberOfItems32));
            }
            catch (Exception e)
            {
                res.Add(e);
            }
            return res;
        }

        /// <summary>
        /// Samples all four values into the counters. Pool counts are read without the list lock,
        /// so each value is a snapshot that may already be stale.
        /// </summary>
        internal static IResult WritePerformanceCountersSamples()
        {
            CResult res = CResult.New(ResultName(System.Reflection.MethodBase.GetCurrentMethod().Name));
            try
            {
                // Until the counters exist there is nothing to write, and this returns success.
                if (!FPerformanceCounters.AreCountersCreated)
                {
                    return res;
                }
                int count;
                // Each count read is checked before its value is written. The first failing read
                // stops the remaining samples, whereas a failing write does not.
                if (!res.Check(GetInstancesCount(out count)))
                {
                    return res;
                }
                res.Check(FPerformanceCounters.SetRowValue(_CounterName_InstancesCount, count));

                if (!res.Check(GetUsedInstancesCount(out count)))
                {
                    return res;
                }
                res.Check(FPerformanceCounters.SetRowValue(_CounterName_UsedInstancesCount, count));

                if (!res.Check(GetOpenedFirmCount(out count)))
                {
                    return res;
                }
                res.Check(FPerformanceCounters.SetRowValue(_CounterName_FirmOpened, count));

                if (!res.Check(GetRequestQueueLength(out count)))
                {
                    return res;
                }
                res.Check(FPerformanceCounters.SetRowValue(_CounterName_QueueLength, count));
            }
            catch (Exception e)
            {
                res.Add(e);
            }
            return res;
        }

        /// <summary>
        /// Resolving the COM type is enough to test the registration. Nothing is created here.
        /// </summary>
        public static IResult CheckKDFOLERegistration()
        {
            CResult res = new CResult(Resources.CheckingKDFOLERegistration);
            try
            {
                KDFOLEInstanceHolder.GetKDFCOMOLEType();
            }
            catch (COMException e)
            {
                // A COMException is reported as a missing registration. The info text, a domain
                // exception and the original exception are all kept in the result.
                res.AddInfo(Resources.MissingKDFOLERegistration);
                res.Add(new KadryCOMServerException(Resources.MissingKDFOLERegistration));
                res.Add(e);
            }
            catch (Exception e)
            {
                res.Add(e);
            }
            return res;
        }

        /// <summary>
        /// Both conditions are tested independently, so one result can carry both errors.
        /// </summary>
        public static IResult CheckNotUsedOrManagingInstances()
        {
            CResult res = EVRIVIKParamsValidator.Validate(ResultName(System.Reflection.MethodBase.GetCurrentMethod().Name));
            try
            {
                if (IsManagingInstances())
                {
                    res.Add(new KadryCOMServerException(Resources.ServiceIsManagingOLEInstances));
                    res.AddInfo(Resources.ServiceIsManagingOLEInstances);
                }
                if (IsCOMObjectUsed())
                {
                    res.Add(new KadryCOMServerException(Resources.KDFCOMObjectIsUsed));
                    res.AddInfo(Resources.KDFCOMObjectIsUsed);
                }
            }
            catch (Exception e)
            {
                res.Add(e);
            }
            return res;
        }

        public static IResult CheckNoFirmOpened()
        {
            CResult res = EVRIVIKParamsValidator.Validate(ResultName(System.Reflection.MethodBase.GetCurrentMethod().Name));
            // The firm counts as open if the session has a connection string or any instance still
            // has the firm open. The second case covers instances left open after a failed close.
            if (m_SessionData.ConnectString != null || m_SessionData.KDFOLEInstanceHolderList.OpenedCount > 0)
            {
                res.Add(new KadryCOMServerException(Resources.FirmIsOpened));
                res.AddInfo(Resources.FirmIsOpened);
            }
            return res;
        }

        /// <summary>
        /// Tests only the session's desired state. Individual instances may still be opening or
        /// closing.
        /// </summary>
        public static IResult CheckFirmOpened()
        {
            CResult res = EVRIVIKParamsValidator.Validate(ResultName(System.Reflection.MethodBase.GetCurrentMethod().Name));
            if (m_SessionData.ConnectString == null)
            {
                res.Add(new KadryCOMServerException(Resources.NoFirmOpened));
                res.AddInfo(Resources.NoFirmOpened);
            }
            return res;
        }

        /// <summary>
        /// Reports the desired state from the connection string, not whether any instance actually
        /// has the firm open.
        /// </summary>
        public static IResult IsFirmOpened(out bool opened)
        {
            CResult res = EVRIVIKParamsValidator.Validate(ResultName(System.Reflection.MethodBase.GetCurrentMethod().Name));
            opened = (m_SessionData.ConnectString != null);
            return res;
        }

        public static IResult GetUsedInstancesCount(out int usedCount)
        {
            CResult res = EVRIVIKParamsValidator.Validate(ResultName(System.Reflection.MethodBase.GetCurrentMethod().Name));
            usedCount = m_SessionData.KDFOLEInstanceHolderList.UsedCount;
            return res;
        }

        public static IResult GetInstancesCount(out int count)
        {
            CResult res = EVRIVIKParamsValidator.Validate(ResultName(System.Reflection.MethodBase.GetCurrentMethod().Name));
            count = m_SessionData.KDFOLEInstanceHolderList.CreatedCount;
            return res;
        }

        public static IResult GetOpenedFirmCount(out int count)
        {
            CResult res = EVRIVIKParamsValidator.Validate(ResultName(System.Reflection.MethodBase.GetCurrentMethod().Name));
            count = m_SessionData.KDFOLEInstanceHolderList.OpenedCount;
            return res;
        }

        public static IResult GetRequestQueueLength(out int count)
        {
            CResult res = EVRIVIKParamsValidator.Validate(ResultName(System.Reflection.MethodBase.GetCurrentMethod().Name));
            count = m_SessionData.RequestInstanceQueue.Count;
            return res;
        }
        
        /// <summary>
        /// Builds the holder outside the list lock and holds the lock only for the insertion.
        /// Failures are logged and returned, and the pool is left unchanged.
        /// </summary>
        static IResult _AddInstance()
        {
            CResult res = CResult.New(ResultName(System.Reflection.MethodBase.GetCurrentMethod().Name));
            try
            {
                KDFOLEInstanceHolder zentedexOLEInstanceHolder = new KDFOLEInstanceHolder(true);
                lock (m_SessionData.KDFOLEInstanceHolderList)
                {
                    m_SessionData.KDFOLEInstanceHolderList.Add(zentedexOLEInstanceHolder);
                }
                WritePerformanceCountersSamples();
                WriteLog("Utworzono nową instancję ZENTEDEX OLE", EventLogEntryType.Information);
            }
            catch (Exception e)
            {
                res.AddInfo("Create ZENTEDEX OLE instance failed.");
                res.Add(e);
            }
            WriteLog(res);
            return res;
        }

        /// <summary>
        /// Picks the first unreserved holder and takes it out of the list under the lock. It then
        /// closes and frees the holder outside the lock, so other callers are not blocked by the
        /// COM teardown. If every holder is reserved, nothing is removed and the result is success.
        /// </summary>
        static IResult _RemoveInstance()
        {
            CResult res = CResult.New(ResultName(System.Reflection.MethodBase.GetCurrentMethod().Name));
            try
            {
                KDFOLEInstanceHolder removeHolder = null;
                lock (m_SessionData.KDFOLEInstanceHolderList)
                {
                    foreach (KDFOLEInstanceHolder h in m_SessionData.KDFOLEInstanceHolderList)
                    {
                        if (!h.Used)
                        {
                            removeHolder = h;
                            // The loop breaks immediately after this Remove, so the enumeration
                            // never continues over the modified list.
                            m_SessionData.KDFOLEInstanceHolderList.Remove(removeHolder);
                            break;
                        }
                    }
                }
                if (removeHolder != null)
                {
                    if (removeHolder.FirmOpened)
                    {
                        res.Check(removeHolder.CloseFirm());
                    }
                    removeHolder.FreeInstance();
                    // Forces a collection right after FreeInstance so that COM wrappers released
                    // by it are collected now.
                    System.GC.Collect();
                    WritePerformanceCountersSamples();
                    WriteLog("Zwolniono instancję ZENTEDEX OLE", EventLogEntryType.Information);
                }
            }
            catch (Exception e)
            {
                res.AddInfo("Remove ZENTEDEX OLE instance failed.");
                res.Add(e);
            }
            WriteLog(res);
            return res;
        }

        /// <summary>
        /// The preceding check guarantees that no holder is reserved when the loop starts, so each
        /// _RemoveInstance call finds an unreserved holder and the count falls by one per pass.
        /// </summary>
        static IResult _RemoveInstances()
        {
            CResult res = CResult.New(ResultName(System.Reflection.MethodBase.GetCurrentMethod().Name));
            try
            {
                if (!res.Check(CheckNotUsedOrManagingInstances()))
                {
                    return res;
                }
                while (m_SessionData.KDFOLEInstanceHolderList.Count > 0)
                {
                    if (!res.Check(_RemoveInstance()))
                    {
                        return res;
                    }
                }
            }
            catch (Exception e)
            {
                res.Add(e);
            }
            return res;
        }

        /// <summary>
        /// Completion callback for the loop's BeginInvoke. Clearing the async result is the signal
        /// StopManageInstancesThread waits for. The lock keeps this from interleaving with a new
        /// launch in StartManageInstancesThread.
        /// </summary>
        static void FinishManageInstancesThread(IAsyncResult ar)
        {
            lock (m_SessionData.ManagingInstances)
            {
                m_SessionData.ManageInstancesAsyncResult = null;
                m_SessionData.StopManagingInstancesRequest = false;
            }
        }

        delegate void SimpleMethodDelegate();

        /// <summary>
        /// Returns at once if no loop is running. Otherwise it blocks until the current pass ends,
        /// which can take as long as a full pass including instance recreation.
        /// </summary>
        static IResult StopManageInstancesThread()
        {
            CResult res = EVRIVIKParamsValidator.Validate(ResultName(System.Reflection.MethodBase.GetCurrentMethod().Name));
            try
            {
                if (m_SessionData.ManageInstancesAsyncResult != null)
                {
                    m_SessionData.StopManagingInstancesRequest = true;
                    // Waits for the delegate to finish, then polls every 100 ms until the callback
                    // has cleared the async result. After that, a following
                    // StartManageInstancesThread sees no running loop.
                    m_SessionData.ManageInstancesAsyncResult.AsyncWaitHandle.WaitOne();
                    while (m_SessionData.ManageInstancesAsyncResult != null)
                    {
                        System.Threading.Thread.Sleep(100);
                    }
                    m_SessionData.StopManagingInstancesRequest = false;
                }
            }
            catch (Exception e)
            {
                res.Add(e);
            }
            return res;
        }

        /// <summary>
        /// Before Initialize, this does nothing, so the property setters only store their values
        /// until then.
        /// </summary>
        static IResult StartManageInstancesThread()
        {
            CResult res = EVRIVIKParamsValidator.Validate(ResultName(System.Reflection.MethodBase.GetCurrentMethod().Name));
            if (!m_Initialized && !m_Initializing)
            {
                return res;
            }
            try
            {
                // At most one loop runs at a time. A non-null async result means it is still
                // running and will pick up the new settings on its next pass; a pending stop is
                // left for it to see, and the stop flag is cleared only for a new loop.
                if (m_SessionData.ManageInstancesAsyncResult != null)
                {
                    return res; //ManageInstancesThread is working
                }
                // The stop flag is reset before launching, so a stop left over from an earlier
                // loop does not end the new one at once. ManageInstancesLoop runs on a thread-pool
                // thread, and FinishManageInstancesThread is called when it returns.
                lock (m_SessionData.ManagingInstances)
                {
                    m_SessionData.StopManagingInstancesRequest = false;
                    SimpleMethodDelegate d = new SimpleMethodDelegate(ManageInstancesLoop);
                    m_SessionData.ManageInstancesAsyncResult = d.BeginInvoke(FinishManageInstancesThread, null);
                }
            }
            catch (Exception e)
            {
                res.Add(e);
            }
            return res;
        }

        /// <summary>
        /// Keeps at most 10 error results; later ones are only logged. The return value reports
        /// only whether the log write succeeded.
        /// </summary>
        static bool CheckManageInstancesThreadResult(IResult res)
        {
            if (res.Error)
            {
                lock (m_SessionData.ManageInstancesThreadResults)
                {
                    if (m_SessionData.ManageInstancesThreadResults.Count < 10)
                    {
                        m_SessionData.ManageInstancesThreadResults.Push(res);
                    }
                }
            }
            return WriteLog(res);
        }

        /// <summary>
        /// Drains the stored background errors into one result, newest first because of the stack
        /// order. Each error is therefore reported to just one caller.
        /// </summary>
        public static IResult GetManageInstancesThreadResult()
        {
            CResult res = CResult.New(ResultName(System.Reflection.MethodBase.GetCurrentMethod().Name));
            try
            {
                lock (m_SessionData.ManageInstancesThreadResults)
                {
                    while (m_SessionData.ManageInstancesThreadResults.Count > 0)
                    {
                        res.Add(m_SessionData.ManageInstancesThreadResults.Pop());
                    }
                }
            }
            catch (Exception e)
            {
                res.Add(e);
            }
            return res;
        }

        /// <summary>
        /// A failing pass does not end the loop. Its result is stored and logged, and the next pass
        /// runs 200 ms later until a stop is requested.
        /// </summary>
        static void ManageInstancesLoop()
        {
            while (!m_SessionData.StopManagingInstancesRequest)
            {
                CheckManageInstancesThreadResult(ManageInstances());
                System.Threading.Thread.Sleep(200);
            }
        }


        /// <summary>
        /// One pass, in a fixed order: repair dead instances, grow, shrink, then bring every
        /// instance to the session's firm state. Later steps rely on earlier ones, for example
        /// newly added instances get the firm opened in the last step of the same pass.
        /// </summary>
        static IResult ManageInstances()
        {
            CResult res = CResult.New(ResultName(System.Reflection.MethodBase.GetCurrentMethod().Name));
            try
            {
                // Holding this lock for the whole pass means StartManageInstancesThread cannot
                // launch a second loop in the middle of a pass.
                lock (m_SessionData.ManagingInstances)
                {
                    if (!res.Check(VerifyInstancesWorking()))
                    {
                        return res;
                    }
                    // Adds while a request is pending or the pool is below the minimum, and always
                    // stays below the maximum. For example, with min 1, max 3, a count of 2 and a
                    // pending request, one instance is added, the flag clears and the loop stops
                    // at 3.
                    while ((m_SessionData.AddNewInstanceRequest || m_SessionData.KDFOLEInstanceHolderList.Count < m_SessionData.MinInstancesCount) && m_SessionData.KDFOLEInstanceHolderList.Count < m_SessionData.MaxInstancesCount)
                    {
                        try
                        {
                            // State is raised only around each single add, so IsManagingInstances
                            // and CheckNotUsedOrManagingInstances see activity exactly while the
                            // pool is changing.
                            m_SessionData.ManagingInstances.State = true;
                            if (!res.Check(_AddInstance()))
                            {
                                return res;
                            }
                        }
                        finally
                        {
                            m_SessionData.ManagingInstances.State = false;
                        }
                        m_SessionData.AddNewInstanceRequest = false;
                    }
                    // Clears a request that could not be met because the pool was already at the
                    // maximum, so it does not linger into later passes.
                    m_SessionData.AddNewInstanceRequest = false;
                    // Trims the pool down to the maximum, for example after MaxInstancesCount was
                    // lowered. Only unreserved holders are removed.
                    while (m_SessionData.KDFOLEInstanceHolderList.Count > m_SessionData.MaxInstancesCount)
                    {
                        try
                        {
                            m_SessionData.ManagingInstances.State = true;
                            if (!res.Check(_RemoveInstance()))
                            {
                                return res;
                            }
                        }
                        finally
                        {
                            m_SessionData.ManagingInstances.State = false;
                        }
                    }
                    bool firmOpened;
                    if (!res.Check(IsFirmOpened(out firmOpened)))
                    {
                        return res;
                    }
                    // Opens the firm in instances that lack it, or closes it everywhere once the
                    // connection string has been cleared.
                    if (!res.Check(OpenCloseFirmInAllInstances(firmOpened)))
                    {
                        return res;
                    }
                }
            }
            catch (Exception e)
            {
                res.Add(e);
            }
            return res;
        }

        /// <summary>
        /// Repeats a pick-then-act cycle. Under the list lock it reserves one holder whose firm
        /// state differs from openFirm, then opens or closes the firm in it outside the lock. It
        /// stops when no such reservable holder remains or when an error has been recorded, because
        /// a failing holder would otherwise be picked again forever. Holders reserved elsewhere are
        /// skipped and left for a later pass.
        /// </summary>
        static IResult OpenCloseFirmInAllInstances(bool openFirm)
        {
            CResult res = CResult.New(ResultName(System.Reflection.MethodBase.GetCurrentMethod().Name));
            try
            {
                while (res == true)
                {
                    KDFOLEInstanceHolder h = null;
                    try
                    {
                        lock (m_SessionData.KDFOLEInstanceHolderList)
                        {
                            foreach (KDFOLEInstanceHolder n in m_SessionData.KDFOLEInstanceHolderList)
                            {
                                if (n.FirmOpened != openFirm && n.Use())
                                {
                                    h = n;
                                    break;
                                }
                            }
                        }
                        if (h == null)
                        {
                            break;
                        }
                        if (h.FirmOpened)
                        {
                            res.Check(h.CloseFirm());
                        }
                        else
                        {

                            // Saves the current global password policy and applies the one
                            // captured at OpenFirm for the duration of this open. Afterwards it
                            // puts the saved policy back, so every instance opens under the same
                            // policy.
                            IPasswordPolicy p;
                            res.Add(FUsers.GetPasswordPolicy(out p));
                            if (m_SessionData.pasPolicy != null)
                            {
                                res.Add(FUsers.SetPasswordPolicy(m_SessionData.pasPolicy));
                            }
                            res.Check(h.OpenFirm(m_SessionData.ConnectString, m_SessionData.User, m_SessionData.Pwd, m_SessionData.Integrated, m_SessionData.userTypes));
                            if (p != null)
                            {
                                res.Add(FUsers.SetPasswordPolicy(p));
                            }
                        }
                    }
                    finally
                    {
                        // Releases the reservation taken by Use on every path, including after an
                        // exception in the open or close.
                        if (h != null)
                        {
                            h.UnUse();
                        }
                    }
                }
            }
            catch (Exception e)
            {
                res.Add(e);
            }
            return res;
        }

        /// <summary>
        /// Visits each holder at most once per call, and only those it can reserve. A holder that
        /// fails to answer, or reports a negative IsOpen, is freed, recreated after a 2-second
        /// pause, and logged. Holders in use are skipped because Use fails for them.
        /// </summary>
        static IResult VerifyInstancesWorking()
        {
            CResult res = CResult.New(ResultName(System.Reflection.MethodBase.GetCurrentMethod().Name));
            try
            {
                // Tracks holders already checked in this call, since each scan restarts from the
                // start of the list.
                KDFOLEInstanceList allReadyCheckedInstanceList = new KDFOLEInstanceList();
                while (res)
                {
                    KDFOLEInstanceHolder h = null;
                    try
                    {
                        lock (m_SessionData.KDFOLEInstanceHolderList)
                        {
                            foreach (KDFOLEInstanceHolder n in m_SessionData.KDFOLEInstanceHolderList)
                            {
                                if (!allReadyCheckedInstanceList.Contains(n) && n.Use())
                                {
                                    allReadyCheckedInstanceList.Add(n);
                                    h = n;
                                    break;
                                }
                            }
                        }
                        if (h == null)
                        {
                            break;
                        }
                        int isOpen;
                        // The probe fails if getting the application fails, if the IsOpen call
                        // fails, or if it returns a negative value. Any of the three leads to
                        // recreation.
                        if (!res.Check(h.GetApplication()) || !res.Check(h.Execute("Session", "IsOpen", string.Empty, out isOpen)) || isOpen < 0)
                        {
                            WriteLog(res);
                            WriteLog("Instancja ZENTEDEX OLE przestała działać i została odłączona", EventLogEntryType.Error);
                            h.FreeInstance();
                            System.GC.Collect();
                            Thread.Sleep(2000);
                            // Errors from the failed probe are removed so that a successful
                            // recreation does not fail the whole pass. Only a failure of the new
                            // GetApplication ends it.
                            res.RemoveError(res.GetErrors(true));
                            res.Check(h.GetApplication());
                            if (!res)
                            {
                                return res;
                            }
                            WriteLog("Utworzono nową instancję ZENTEDEX OLE", EventLogEntryType.Information);
                        }
                    }
                    finally
                    {
                        if (h != null)
                        {
                            h.UnUse();
                        }
                    }
                }
            }
            catch (Exception e)
            {
                res.Add(e);
            }
            return res;
        }

        /// <summary>
        /// Under the list lock it reserves the first holder with the firm open, starts its process
        /// and hands out its application. With no free holder it returns success and a null
        /// application. Pending background errors are returned instead, and only when there are
        /// none is one more instance requested.
        /// </summary>
        static IResult _GetInstance(out Application application)
        {
            CResult res = EVRIVIKParamsValidator.Validate(ResultName(System.Reflection.MethodBase.GetCurrentMethod().Name));
            application = null;
            try
            {
                lock (m_SessionData.KDFOLEInstanceHolderList)
                {
                    foreach (KDFOLEInstanceHolder h in m_SessionData.KDFOLEInstanceHolderList)
                    {
                        if (h.FirmOpened && h.Use())
                        {
                            h.StartProcess();
                            application = h.MxKDApplication;
                            return res;
                        }
                    }
                    res.Check(GetManageInstancesThreadResult());
                    if (res)
                    {
                        // The request is only a flag, so repeated calls from the polling caller
                        // never queue more than one extra instance per pass.
                        if (!m_SessionData.AddNewInstanceRequest)
                        {
                            m_SessionData.AddNewInstanceRequest = true;
                        }
                    }
                    // Restarts the loop in case it is not running. This is a no-op while it runs,
                    // and the next pass sees the request.
                    res.Check(StartManageInstancesThread());
                }
            }
            catch (Exception e)
            {
                res.Add(e);
            }
            return res;
        }

        /// <summary>
        /// Success with a null application means the wait ran out. The caller must check for null,
        /// and must pass a non-null application back to ReleaseInstance.
        /// </summary>
        public static IResult GetInstance(out Application application, TimeSpan wait)
        {
            CResult res = EVRIVIKParamsValidator.Validate(ResultName(System.Reflection.MethodBase.GetCurrentMethod().Name));
            application = null;
            if (!res || !res.Check(Initialize()))
            {
                return res;
            }
            if (!res.Check(CheckFirmOpened()))
            {
                return res;
            }
            try
            {
                // Each call queues its own Guid. Callers then wait their turn in arrival order
                // instead of competing for the first free instance.
                Guid guid = Guid.NewGuid();
                DateTime end;
                try
                {
                    // Both waiting phases share this one deadline. For example, with a 5-second
                    // wait, 3 seconds spent queued leave 2 seconds to obtain an instance.
                    end = DateTime.Now + wait;
                    lock (m_SessionData.RequestInstanceQueue)
                    {
                        m_SessionData.RequestInstanceQueue.Add(guid);
                    }
                    WritePerformanceCountersSamples();
                    while (DateTime.Now < end)
                    {
                        lock (m_SessionData.RequestInstanceQueue)
                        {
                            // Index 0 is always valid here, because this call's own Guid stays in
                            // the list until the finally block.
                            if (guid == m_SessionData.RequestInstanceQueue[0])
                            {
                                break;
                            }
                        }
                        Thread.Sleep(100);
                    }
                    // Polls every 100 ms, since instances are created or freed by other threads
                    // and the background loop.
                    while (DateTime.Now < end)
                    {
                        if (!res.Check(_GetInstance(out application)))
                        {
                            return res;
                        }
                        if (application != null)
                        {
                            break;
                        }
                        Thread.Sleep(100);
                    }
                }
                finally
                {
                    // Leaving the queue on every path, including timeout and error, lets the next
                    // caller advance.
                    lock (m_SessionData.RequestInstanceQueue)
                    {
                        m_SessionData.RequestInstanceQueue.Remove(guid);
                    }
                    WritePerformanceCountersSamples();
                }
            }
            catch (Exception e)
            {
                res.Add(e);
            }
            return res;
        }

        /// <summary>
        /// The holder is found by reference equality of its application object. It is released and
        /// its process result is returned. An application that matches no holder returns success
        /// without any effect.
        /// </summary>
        public static IResult ReleaseInstance(Application application)
        {
            CResult res = EVRIVIKParamsValidator.Validate(ResultName(System.Reflection.MethodBase.GetCurrentMethod().Name), new CParamValidator("application", application));
            if (!res || !res.Check(Initialize()))
            {
                return res;
            }
            if (!res.Check(CheckFirmOpened()))
            {
                return res;
            }
            try
            {
                lock (m_SessionData.KDFOLEInstanceHolderList)
                {
                    foreach (KDFOLEInstanceHolder h in m_SessionData.KDFOLEInstanceHolderList)
                    {
                        if (h.MxKDApplication == application)
                        {
                            h.UnUse();
                            return res.Check(h.GetProcessResult());
                        }
                    }
                }
            }
            catch (Exception e)
            {
                res.Add(e);
            }
            return res;
        }

        /// <summary>
        /// Same lookup as ReleaseInstance, but the reservation is kept and no open firm is
        /// required.
        /// </summary>
        public static IResult GetProcessResult(Application application)
        {
            CResult res = EVRIVIKParamsValidator.Validate(ResultName(System.Reflection.MethodBase.GetCurrentMethod().Name), new CParamValidator("application", application));
            if (!res || !res.Check(Initialize()))
            {
                return res;
            }
            try
            {
                lock (m_SessionData.KDFOLEInstanceHolderList)
                {
                    foreach (KDFOLEInstanceHolder h in m_SessionData.KDFOLEInstanceHolderList)
                    {
                        if (h.MxKDApplication == application)
                        {
                            return res.Check(h.GetProcessResult());
                        }
                    }
                }
            }
            catch (Exception e)
            {
                res.Add(e);
            }
            return res;
        }

        /// <summary>
        /// Stops the loop first, so it cannot add or remove instances while the firm is opened. It
        /// then refuses if a firm is open or any instance is reserved or being managed. Afterwards
        /// the settings are stored and the firm is opened in every existing instance.
        /// </summary>
        public static IResult OpenFirm(string server, string database, bool integrated, string user, string pwd)
        {
            CResult res = EVRIVIKParamsValidator.Validate(ResultName(System.Reflection.MethodBase.GetCurrentMethod().Name), new CParamValidator("server", server), new CParamValidator("database", database), new CParamValidator("user", user), new CParamValidator("pwd", pwd));
            if (!res || !res.Check(Initialize()))
            {
                return res;
            }
            try
            {
                if (!res.Check(StopManageInstancesThread()))
                {
                    return res;
                }
                lock (m_SessionData.KDFOLEInstanceHolderList)
                {
                    if (!res.Check(CheckNoFirmOpened()) || !res.Check(CheckNotUsedOrManagingInstances()))
                    {
                        return res;
                    }
                    // Builds the connection string from the Resources.ConnectString format with
                    // server and database as its arguments.
                    string connectString = EVRIVIKUtility.FormatString(Resources.ConnectString, new object[] { server, database });
                    m_SessionData.ConnectString = connectString;
                    m_SessionData.Integrated = integrated;
                    m_SessionData.User = user;
                    m_SessionData.Pwd = pwd;
                    IPasswordPolicy pas;
                    res.Add(FUsers.GetPasswordPolicy(out pas));
                    m_SessionData.pasPolicy = pas;
                    // Each user type is prefixed with "%%%", so ["A","B"] becomes "%%%A%%%B", and
                    // an empty scope leaves "".
                    string userTypes = "";
                    foreach (string u in UserTypeScope.SessionUserTypes)
                    {
                        userTypes = userTypes + "%%%" + u;
                    }
                    m_SessionData.userTypes = userTypes;
                    // If opening fails anywhere, the credentials are cleared and the firm is
                    // closed again in every instance. The result of that close is returned. With
                    // an empty pool nothing is opened here, and the loop opens the firm as
                    // instances are added.
                    if (!res.Check(OpenCloseFirmInAllInstances(true)))
                    {
                        m_SessionData.ConnectString = null;
                        m_SessionData.User = null;
                        m_SessionData.Pwd = null;
                        return res.Check(OpenCloseFirmInAllInstances(false));
                    }
                    WriteLog("Firma została otwarta:" + connectString, EventLogEntryType.Information);
                }
            }
            catch (Exception e)
            {
                res.Add(e);
            }
            finally
            {
                // Restarted on every exit path, including refusals and failures. The loop then
                // resumes and drives instances towards whichever state the settings now hold.
                res.Check(StartManageInstancesThread());
                WriteLog(res);
            }
            return res;
        }

        public static IResult CloseFirm()
        {
            CResult res = EVRIVIKParamsValidator.Validate(ResultName(System.Reflection.MethodBase.GetCurrentMethod().Name));
            if (!res || !res.Check(Initialize()))
            {
                return res;
            }
            try
            {
                if (!res.Check(StopManageInstancesThread()))
                {
                    return res;
                }
                // The connection string is copied before it is cleared so the log entry can show
                // what was closed.
                string cs = m_SessionData.ConnectString;
                lock (m_SessionData.KDFOLEInstanceHolderList)
                {
                    if (!res.Check(CheckFirmOpened()) || !res.Check(CheckNotUsedOrManagingInstances()))
                    {
                        return res;
                    }
                    // The settings are cleared before closing. If some closes fail, the restarted
                    // loop keeps closing the remaining instances on later passes, and
                    // CheckNoFirmOpened keeps reporting the firm as open until they are done.
                    m_SessionData.ConnectString = null;
                    m_SessionData.User = null;
                    m_SessionData.Pwd = null;
                    if (!res.Check(OpenCloseFirmInAllInstances(false)))
                    {
                        return res;
                    }
                }
                WriteLog("Firma została zamknięta:" + cs, EventLogEntryType.Information);
            }
            catch (Exception e)
            {
                res.Add(e);
            }
            finally
            {
                res.Check(StartManageInstancesThread());
                WriteLog(res);
            }
            return res;
        }

        /// <summary>
        /// Unlike OpenFirm and CloseFirm, this does not stop the loop. It takes the list lock and
        /// refuses while any instance is reserved or being managed.
        /// </summary>
        public static IResult GetZENTEDEXSessionId(out String sessionId)
        {
            CResult res = CResult.New(System.Reflection.MethodBase.GetCurrentMethod().Name);
            sessionId = null;
            if (!res || !res.Check(Initialize()))
            {
                return res;
            }
            try
            {
                lock (m_SessionData.KDFOLEInstanceHolderList)
                {
                    if (!res.Check(CheckFirmOpened()) || !res.Check(CheckNotUsedOrManagingInstances()))
                    {
                        return res;
                    }
                    // With an empty pool, this index throws, and the catch below puts the
                    // exception into the result.
                    KDFOLEInstanceHolder zentedexOLEInstanceHolder = m_SessionData.KDFOLEInstanceHolderList[0];
                    res.Check(zentedexOLEInstanceHolder.GetSessionId(out sessionId));
                }
            }
            catch (Exception e)
            {
                res.Add(e);
            }
            return res;
        }
    }

}
