/*
 * Manages a Windows performance counter category whose counters time named operations, with all
 * state kept per session in FCommonServer.CurrentSession. Callers register operation names and
 * custom counters, directly or from RegisterCountersEvent handlers. SetupCategory then deletes and
 * recreates the category from those registrations, and Initialize opens writable counters in it.
 * SampleOperation, IncrementCounter and SetRowValue update those counters, and they return without
 * effect until counters have been created. Every public method catches exceptions into the IResult
 * it returns rather than throwing.
 */
using Lorvomex.Common.Defs;
using System;
using System.Collections.Generic;
using System.Diagnostics;

namespace Cyvetro.Kadry.Defs
{
    /// <summary>
    /// Handlers return an IResult; because the event is a multicast delegate, invoking it yields
    /// only the last handler's result.
    /// </summary>
    public delegate IResult RegisterCountersEventHandler();

    public static class FPerformanceCounters
    {
        private const string _Base = "B";
        private const string _CategoryName = "Sage HR Framework";
        private const string _CategoryNameOld = "Sage HR Framework - ZENTEDEX COM Server";
        private const string _TotalNumber = "Liczba";
        private const string _Frequency = "Częstotliwość";
        private const string _MeanTime = "Sredni czas";
        private const string _LastTime = "Ostatni czas";
        private const string _SumTime = "Suma czasu";
        private const string _Sep = "-";

        /// <summary>
        /// Per-session state; one instance is stored in the session under the class name, so
        /// counters, registrations and subscriptions are not shared between sessions.
        /// </summary>
        private class CSessionData
        {
            /// <summary>
            /// Serves both as the lock object for Initialize and Deinitialize and as the
            /// initialized flag, read through its bool conversion and set through State.
            /// </summary>
            public BoolLock m_Initialized = new BoolLock(false);
            public bool m_Initializing;
            /// <summary>
            /// Set once the registration event has run, so handlers run at most once per session;
            /// Deinitialize does not clear it.
            /// </summary>
            public bool m_RegisterCountersEventFired;
            /// <summary>
            /// Operation names; GetCounterCreationDataCollection expands each one into eight
            /// counters.
            /// </summary>
            public List<string> m_Operations = new List<string>();
            /// <summary>
            /// Extra counters by name with their type; they are added to the creation list after
            /// the operation counters.
            /// </summary>
            public Dictionary<string, PerformanceCounterType> m_Counters
                = new Dictionary<string, PerformanceCounterType>();
            public RegisterCountersEventHandler RegisterCountersEvent;
            /// <summary>
            /// Open counters keyed by counter name; null until CreateCounters runs, and null again
            /// after Deinitialize.
            /// </summary>
            public Dictionary<string, PerformanceCounter> m_PCS;
            public bool m_AreCountersCreated;
        }
        /// <summary>
        /// Looks the data up under the class name and, on first access in a session, creates and
        /// stores it, so callers never get null.
        /// </summary>
        private static CSessionData SessionData
        {
            get
            {
                var key = typeof(FPerformanceCounters).Name;
                var value = Lorvomex.Common.Defs.FCommonServer.CurrentSession.GetData<CSessionData>(key);
                if (value == null)
                {
                    value = new CSessionData();
                    Lorvomex.Common.Defs.FCommonServer.CurrentSession[key] = value;
                }
                return value;
            }
        }
        private static BoolLock m_Initialized
        {
            get { return SessionData.m_Initialized; }
            set { SessionData.m_Initializing = value; }
        }
        private static bool m_Initializing
        {
            get { return SessionData.m_Initializing; }
            set { SessionData.m_Initializing = value; }
        }
        private static bool m_RegisterCountersEventFired
        {
            get { return SessionData.m_RegisterCountersEventFired; }
            set { SessionData.m_RegisterCountersEventFired = value; }
        }

        /// <summary>
        /// Subscriptions go into the current session's data, so a handler added in one session is
        /// not fired in another.
        /// </summary>
        public static event RegisterCountersEventHandler RegisterCountersEvent
        {
            add { SessionData.RegisterCountersEvent += value; }
            remove { SessionData.RegisterCountersEvent -= value; }
        }
        private static List<string> m_Operations
        {
            get { return SessionData.m_Operations; }
            set { SessionData.m_Operations = value; }
        }
        private static Dictionary<string, PerformanceCounterType> m_Counters
        {
            get { return SessionData.m_Counters; }
            set { SessionData.m_Counters = value; }
        }
        private static Dictionary<string, PerformanceCounter> m_PCS
        {
            get { return SessionData.m_PCS; }
            set { SessionData.m_PCS = value; }
        }
        private static bool m_AreCountersCreated
        {
            get { return SessionData.m_AreCountersCreated; }
            set { SessionData.m_AreCountersCreated = value; }
        }

        /// <summary>
        /// Creates the counters once per session, and the Initializing flag guards against reentry
        /// while the lock is held. If the category does not exist, CreateCounters succeeds without
        /// creating counters. The session is still marked initialized, so the update methods stay
        /// no-ops until Deinitialize and a later Initialize.
        /// </summary>
        public static IResult Initialize()
        {
            CResult retVal = CResult.New(ResultName("Initialize"));
            try
            {
                lock (m_Initialized)
                    if (!m_Initializing && !m_Initialized)
                        try
                        {
                            m_Initializing = true;
                            if (!(bool)retVal.Check(CreateCounters()))
                                return retVal;
                            m_Initialized.State = true;
                        }
                        finally
                        {
                            m_Initializing = false;
                        }
            }
            catch (Exception ex)
            {
                retVal.Add(ex);
            }
            return retVal;
        }

        /// <summary>
        /// Drops the open counters and clears the created and initialized flags. Registered
        /// operations, registered counters and the fired flag are kept, so a later Initialize
        /// rebuilds the same set without rerunning handlers.
        /// </summary>
        public static IResult Deinitialize()
        {
            CResult retVal = CResult.New(ResultName("Deinitialize"));
            try
            {
                lock (m_Initialized)
                    if (!m_Initializing && m_Initialized)
                        try
                        {
                            m_Initializing = true;
                            m_PCS = null;
                            m_AreCountersCreated = false;
                            m_Initialized.State = false;
                        }
                        finally
                        {
                            m_Initializing = false;
                        }
            }
            catch (Exception ex)
            {
                retVal.Add(ex);
            }
            return retVal;
        }

        private static string ServiceName
        {
            get { return typeof(FPerformanceCounters).Name; }
        }
        private static string ResultName(string name)
        {
            return ServiceName + "." + name;
        }

        /// <summary>
        /// Invokes the subscribers once per session. The fired flag is set even when the returned
        /// result reports failure, but not when a handler throws, because the exception skips that
        /// line.
        /// </summary>
        private static IResult FireRegisterCountersEvent()
        {
            CResult retVal = CResult.New(ResultName("FireRegisterCountersEvent"));
            try
            {
                if (!m_RegisterCountersEventFired && SessionData.RegisterCountersEvent != null)
                {
                    retVal.Check(SessionData.RegisterCountersEvent());
                    m_RegisterCountersEventFired = true;
                }
            }
            catch (Exception ex)
            {
                retVal.Add(ex);
            }
            return retVal;
        }

        /// <summary>
        /// Duplicate names are ignored. A name registered after counters exist has no open counter
        /// until SetupCategory rebuilds the category and Deinitialize and Initialize reopen the
        /// counters.
        /// </summary>
        public static IResult RegisterOperation(string operationName)
        {
            CResult retVal = CResult.New(ResultName("RegisterOperation"));
            try
            {
                if (!m_Operations.Contains(operationName))
                    m_Operations.Add(operationName);
            }
            catch (Exception ex)
            {
                retVal.Add(ex);
            }
            return retVal;
        }

        /// <summary>
        /// The first type registered for a name wins; later calls with the same name are ignored.
        /// </summary>
        public static IResult RegisterCounter(string counterName, PerformanceCounterType counterType)
        {
            CResult retVal = CResult.New(ResultName("RegisterCounter"));
            try
            {
                if (!m_Counters.ContainsKey(counterName))
                    m_Counters.Add(counterName, counterType);
            }
            catch (Exception ex)
            {
                retVal.Add(ex);
            }
            return retVal;
        }

        /// <summary>
        /// Builds the creation list from the registrations, firing the registration event first so
        /// handlers can add to them; ccdc stays null if that step fails.
        /// </summary>
        private static IResult GetCounterCreationDataCollection(out CounterCreationDataCollection ccdc)
        {
            CResult retVal = CResult.New(ResultName("GetCounterCreationDataCollection"));
            ccdc = null;
            try
            {
                if (!(bool)retVal.Check(FireRegisterCountersEvent()))
                    return retVal;
                ccdc = new CounterCreationDataCollection();
                foreach (var operation in m_Operations)
                {
                    ccdc.Add(new CounterCreationData(operation + _Sep + _MeanTime, string.Empty, PerformanceCounterType.AverageTimer32));
                    ccdc.Add(new CounterCreationData(operation + _Sep + _MeanTime + _Base, string.Empty, PerformanceCounterType.AverageBase));
                    ccdc.Add(new CounterCreationData(operation + _Sep + _LastTime, string.Empty, PerformanceCounterType.RawFraction));
                    ccdc.Add(new CounterCreationData(operation + _Sep + _LastTime + _Base, string.Empty, PerformanceCounterType.RawBase));
                    ccdc.Add(new CounterCreationData(operation + _Sep + _TotalNumber, string.Empty, PerformanceCounterType.NumberOfItems32));
                    ccdc.Add(new CounterCreationData(operation + _Sep + _Frequency, string.Empty, PerformanceCounterType.RateOfCountsPerSecond32));
                    ccdc.Add(new CounterCreationData(operation + _Sep + _SumTime, string.Empty, PerformanceCounterType.RawFraction));
                    ccdc.Add(new CounterCreationData(operation + _Sep + _SumTime + _Base, string.Empty, PerformanceCounterType.RawBase));
                }
                foreach (var counterName in m_Counters.Keys)
                    ccdc.Add(
                        new CounterCreationData(
                            counterName,
                            string.Empty,
                            m_Counters[counterName]));
            }
            catch (Exception ex)
            {
                retVal.Add(ex);
            }
            return retVal;
        }

        /// <summary>
        /// Reports false both when the category is missing and when the check throws; in the second
        /// case the exception is in the result.
        /// </summary>
        public static IResult CategoryExists(out bool categoryExists)
        {
            CResult retVal = CResult.New(ResultName("CategoryExists"));
            categoryExists = false;
            try
            {
                categoryExists = PerformanceCounterCategory.Exists(_CategoryName);
            }
            catch (Exception ex)
            {
                retVal.Add(ex);
            }
            return retVal;
        }

        /// <summary>
        /// Deletes the category under both its current and its older name, then recreates it from
        /// the registrations. If building the list fails, it returns after the deletion and leaves
        /// no category.
        /// </summary>
        public static IResult SetupCategory()
        {
            CResult retVal = CResult.New(ResultName("SetupCategory"));
            try
            {
                if (PerformanceCounterCategory.Exists(_CategoryName))
                    PerformanceCounterCategory.Delete(_CategoryName);
                if (PerformanceCounterCategory.Exists(_CategoryNameOld))
                    PerformanceCounterCategory.Delete(_CategoryNameOld);

                if (!(bool)retVal.Check(
                    GetCounterCreationDataCollection(out CounterCreationDataCollection ccdc))
                    )
                    return retVal;

                if (!PerformanceCounterCategory.Exists(_CategoryName))
                    PerformanceCounterCategory.Create(
                        _CategoryName,
                        string.Empty,
                        PerformanceCounterCategoryType.SingleInstance,
                        ccdc);
            }
            catch (Exception ex)
            {
                retVal.Add(ex);
            }
            return retVal;
        }

        public static bool AreCountersCreated
        {
            get { return m_AreCountersCreated; }
        }

        /// <summary>
        /// Returns success without doing anything when counters already exist or the category is
        /// missing. Otherwise it opens a writable counter for each entry of the creation list and
        /// resets it to zero.
        /// </summary>
        private static IResult CreateCounters()
        {
            CResult retVal = CResult.New(ResultName("CreateCounters"));
            try
            {
                if (m_AreCountersCreated)
                    return retVal;

                if (!(bool)retVal.Check(
                    CategoryExists(out bool categoryExists)) || !categoryExists)
                    return retVal;

                if (!(bool)retVal.Check(
                    GetCounterCreationDataCollection(out CounterCreationDataCollection ccdc)))
                    return retVal;

                // Names come from the same kind of list used to create the category. If
                // registrations changed since SetupCategory and a name is missing from the
                // category, opening it throws, the exception goes into the result, and
                // AreCountersCreated stays false.
                m_PCS = new Dictionary<string, PerformanceCounter>();
                foreach (CounterCreationData ccd in ccdc)
                {
                    PerformanceCounter pc = new PerformanceCounter(_CategoryName, ccd.CounterName, readOnly: false);
                    pc.RawValue = 0;
                    m_PCS.Add(ccd.CounterName, pc);
                }
                m_AreCountersCreated = true;
            }
            catch (Exception ex)
            {
                retVal.Add(ex);
            }
            return retVal;
        }

        /// <summary>
        /// Adds the time elapsed since time, in Stopwatch ticks, to an average-timer counter and
        /// increments its base by one if one exists, so the displayed average is total ticks over
        /// samples. time must come from DateTime.Now, because the span is measured against local
        /// time. For example, with a frequency of 10,000,000 and 0.25 seconds elapsed, the counter
        /// grows by 2,500,000 and its base by 1.
        /// </summary>
        public static IResult IncrementCounter(string counterName, DateTime time)
        {
            CResult retVal = CResult.New(ResultName("IncrementCounter"));
            if (!AreCountersCreated)
                return retVal;
            try
            {
                var timeSpan = DateTime.Now - time;

                if (Stopwatch.Frequency == 0)
                    Stopwatch.StartNew();

                var value = (long)(Stopwatch.Frequency * timeSpan.TotalSeconds);

                // An unknown name raises KeyNotFoundException, which ends up in the result.
                m_PCS[counterName].IncrementBy(value);
                if (m_PCS.TryGetValue(counterName + _Base, out PerformanceCounter pc) && pc != null)
                    pc.Increment();
            }
            catch (Exception ex)
            {
                retVal.Add(ex);
            }
            return retVal;
        }

        /// <summary>
        /// Adds one; SampleOperation uses it for the total-count and per-second rate counters.
        /// </summary>
        public static IResult IncrementCounter(string counterName)
        {
            CResult retVal = CResult.New(ResultName("IncrementCounter"));
            if (!AreCountersCreated)
                return retVal;
            try
            {
                m_PCS[counterName].Increment();
            }
            catch (Exception ex)
            {
                retVal.Add(ex);
            }
            return retVal;
        }

        public static IResult IncrementCounter(string counterName, long value)
        {
            CResult retVal = CResult.New(ResultName("IncrementCounter"));
            if (!AreCountersCreated)
                return retVal;
            try
            {
                m_PCS[counterName].IncrementBy(value);
            }
            catch (Exception ex)
            {
                retVal.Add(ex);
            }
            return retVal;
        }

        /// <summary>
        /// Overwrites the counter's raw value instead of adding to it.
        /// </summary>
        public static IResult SetRowValue(string counterName, long value)
        {
            CResult retVal = CResult.New(ResultName("SetRowValue"));
            if (!AreCountersCreated)
                return retVal;
            try
            {
                m_PCS[counterName].RawValue = value;
            }
            catch (Exception ex)
            {
                retVal.Add(ex);
            }
            return retVal;
        }

        /// <summary>
        /// Records one finished operation that started at timeStart. It bumps the count,
        /// average-time and rate counters, then the last-time and total-time fractions. Every call
        /// is made whatever the earlier ones returned, and all results are collected into the
        /// returned result.
        /// </summary>
        public static IResult SampleOperation(
            string operation,
            DateTime timeStart)
        {
            CResult retVal = CResult.New(ResultName("SampleZENTEDEXEventInserted"));
            if (!AreCountersCreated)
                return retVal;
            retVal
                .Check(IncrementCounter(operation + _Sep + _TotalNumber))
                .Check(IncrementCounter(operation + _Sep + _MeanTime, timeStart))
                .Check(IncrementCounter(operation + _Sep + _Frequency))
                ;
            // Milliseconds, measured separately from the span given to the average counter, so the
            // two can differ slightly.
            var duration = (DateTime.Now - timeStart).TotalMilliseconds;
            // The last-time counter is a raw fraction shown as value over base times 100. With the
            // base fixed at 100000, a 250 ms run shows as 250 / 100000 × 100 = 0.25, the duration
            // in seconds.
            retVal
                .Check(SetRowValue(operation + _Sep + _LastTime, (long)duration))
                .Check(SetRowValue(operation + _Sep + _LastTime + _Base, 100000))
                ;
            // The total-time counter accumulates milliseconds over the same fixed base, so after
            // runs of 250 ms and 750 ms it reads 1000 / 100000 × 100 = 1, the total in seconds.
            retVal
                .Check(IncrementCounter(operation + _Sep + _SumTime, (long)duration))
                .Check(SetRowValue(operation + _Sep + _SumTime + _Base, 100000))
                ;
            return retVal;
        }
   }
}
