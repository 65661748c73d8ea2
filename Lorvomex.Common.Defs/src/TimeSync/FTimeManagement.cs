using System;
using System.Collections.Generic;
using System.Threading;
using Lorvomex.Common.Defs.Server;
using Lorvomex.Common.Defs.Tracing;

namespace Lorvomex.Common.Defs.TimeSync
{
    /// <summary>
    /// Zarządzanie czasem aplikacji: czas "wspólny" to czas lokalny skorygowany o różnicę względem
    /// źródła zaufanego, ustaloną podczas synchronizacji.
    /// </summary>
    /// <remarks>
    /// Strategia synchronizacji to lista źródeł sprawdzanych po kolei: zewnętrzny dostawca czasu
    /// (<see cref="ExternalDateTimeProvider"/>, np. serwer SQL), serwer konfiguracji (polecenie GetTimeUtc),
    /// zegar lokalny. Pierwsze źródło, które odpowie, wyznacza przesunięcie zegara. Bez synchronizacji
    /// <see cref="GetTime"/> zwraca czas lokalny.
    /// </remarks>
    public static class FTimeManagement
    {
        /// <summary>
        /// Co ile synchronizacja w tle odświeża przesunięcie zegara
        /// </summary>
        private static readonly TimeSpan backgroundSynchronizationPeriod = TimeSpan.FromMinutes(15);

        private static readonly object syncRoot = new object();
        private static List<TimeFetchSource> strategy = new List<TimeFetchSource>();
        private static TimeSpan offset = TimeSpan.Zero;
        private static bool isSynchronized;
        private static TimeFetchSource lastSyncSource = TimeFetchSource.LocalMachine;
        private static IResult lastSynchronizationResult;
        private static Timer backgroundTimer;

        /// <summary>
        /// Zewnętrzni dostawcy czasu; handler ustawia Item argumentu na czas źródła (czas lokalny źródła).
        /// </summary>
        public static event EventHandler<ItemEventArgs<DateTime>> ExternalDateTimeProvider;

        /// <summary>
        /// Czy czas został zsynchronizowany ze źródłem zaufanym
        /// </summary>
        public static bool IsSynchronized
        {
            get { lock (syncRoot) return isSynchronized; }
        }

        /// <summary>
        /// Źródło, z którym ostatnio zsynchronizowano czas
        /// </summary>
        public static TimeFetchSource LastSynchronizationSource
        {
            get { lock (syncRoot) return lastSyncSource; }
        }

        /// <summary>
        /// Rezultat ostatniej synchronizacji (null, gdy jeszcze jej nie było)
        /// </summary>
        public static IResult LastSynchronizationResult
        {
            get { lock (syncRoot) return lastSynchronizationResult; }
        }

        /// <summary>
        /// Bieżąca strategia (kopia listy źródeł)
        /// </summary>
        public static TimeFetchSource[] Strategy
        {
            get { lock (syncRoot) return strategy.ToArray(); }
            set { lock (syncRoot) strategy = new List<TimeFetchSource>(value ?? new TimeFetchSource[0]); }
        }

        /// <summary>
        /// Czy źródło czasu jest zaufane (każde poza zegarem lokalnym)
        /// </summary>
        public static bool IsTimeSourceTrusted(TimeFetchSource source)
        {
            return source != TimeFetchSource.LocalMachine;
        }

        /// <summary>
        /// Ustawia strategię domyślną (dostawca zewnętrzny, serwer konfiguracji, zegar lokalny), jeśli żadnej nie ustawiono
        /// </summary>
        public static IResult UseDefaultStrategyIfEmpty()
        {
            CResult result = new CResult("FTimeManagement.UseDefaultStrategyIfEmpty");
            lock (syncRoot)
            {
                if (strategy.Count == 0)
                    strategy.AddRange(new TimeFetchSource[] { TimeFetchSource.ExternalSource, TimeFetchSource.GlobalConfigServer, TimeFetchSource.LocalMachine });
            }
            return result;
        }

        /// <summary>
        /// Czas wspólny aplikacji (czas lokalny skorygowany o przesunięcie wyznaczone przy synchronizacji)
        /// </summary>
        public static IResult GetTime(out DateTime time)
        {
            CResult result = new CResult("FTimeManagement.GetTime");
            lock (syncRoot)
                time = DateTime.Now + offset;
            return result;
        }

        /// <summary>
        /// Synchronizuje czas według strategii
        /// </summary>
        public static IResult Synchronize()
        {
            CResult result = new CResult("FTimeManagement.Synchronize");
            try
            {
                TimeFetchSource[] sources = Strategy;
                if (sources.Length == 0)
                    sources = new TimeFetchSource[] { TimeFetchSource.LocalMachine };

                bool done = false;
                foreach (TimeFetchSource source in sources)
                {
                    DateTime sourceNow;
                    TimeSpan newOffset;
                    try
                    {
                        DateTime before = DateTime.Now;
                        if (!_TryFetch(source, out sourceNow))
                            continue;
                        DateTime after = DateTime.Now;
                        // The fetch time is split evenly, as the source read happened somewhere between.
                        newOffset = sourceNow - (before + TimeSpan.FromTicks((after - before).Ticks / 2));
                    }
                    catch (Exception e)
                    {
                        // A failing source is skipped; the next one in the strategy is tried.
                        FTrace.TraceEvent(EVRIVIKTraceEventType.Warning, "FTimeManagement.Synchronize",
                            EVRIVIKUtility.FormatString("Nie udało się pobrać czasu ze źródła {0}: {1}", source, e.Message), e);
                        continue;
                    }

                    lock (syncRoot)
                    {
                        offset = newOffset;
                        lastSyncSource = source;
                        isSynchronized = IsTimeSourceTrusted(source);
                    }
                    done = true;
                    break;
                }

                if (!done)
                {
                    lock (syncRoot)
                    {
                        offset = TimeSpan.Zero;
                        lastSyncSource = TimeFetchSource.LocalMachine;
                        isSynchronized = false;
                    }
                }
            }
            catch (Exception e)
            {
                result.Add(e);
            }
            lock (syncRoot)
                lastSynchronizationResult = result;
            return result;
        }

        /// <summary>
        /// Synchronizuje czas, czekając na wynik najwyżej timeout; zwraca true, gdy synchronizacja zakończyła się w tym czasie sukcesem.
        /// </summary>
        public static bool TrySynchronize(TimeSpan timeout)
        {
            IResult syncResult = null;
            ThreadStart work = delegate { syncResult = Synchronize(); };
            Thread worker;
            // The worker runs in the caller's session when there is one, so session-bound time
            // providers (e.g. the SQL server) can answer.
            if (FCommonServer.CurrentSessionOpened)
                worker = FCommonServer.StartThreadWithSession(work, "FTimeManagement.TrySynchronize", ThreadPriority.Normal, true);
            else
            {
                worker = new Thread(work) { IsBackground = true, Name = "FTimeManagement.TrySynchronize" };
                worker.Start();
            }
            if (worker != null && !worker.Join(timeout))
                return false;
            return syncResult != null && syncResult.Success && IsSynchronized;
        }

        /// <summary>
        /// Włącza okresową synchronizację czasu w tle
        /// </summary>
        public static IResult EnableBackgroundSynchronization()
        {
            CResult result = new CResult("FTimeManagement.EnableBackgroundSynchronization");
            try
            {
                lock (syncRoot)
                {
                    if (backgroundTimer == null)
                        backgroundTimer = new Timer(delegate { Synchronize(); }, null, backgroundSynchronizationPeriod, backgroundSynchronizationPeriod);
                }
            }
            catch (Exception e)
            {
                result.Add(e);
            }
            return result;
        }

        /// <summary>
        /// Wyłącza okresową synchronizację czasu w tle
        /// </summary>
        public static IResult DisableBackgroundSynchronization()
        {
            CResult result = new CResult("FTimeManagement.DisableBackgroundSynchronization");
            try
            {
                lock (syncRoot)
                {
                    if (backgroundTimer != null)
                    {
                        backgroundTimer.Dispose();
                        backgroundTimer = null;
                    }
                }
            }
            catch (Exception e)
            {
                result.Add(e);
            }
            return result;
        }

        private static bool _TryFetch(TimeFetchSource source, out DateTime sourceNow)
        {
            sourceNow = DateTime.MinValue;
            switch (source)
            {
                case TimeFetchSource.ExternalSource:
                {
                    EventHandler<ItemEventArgs<DateTime>> handlers = ExternalDateTimeProvider;
                    if (handlers == null)
                        return false;
                    foreach (EventHandler<ItemEventArgs<DateTime>> handler in handlers.GetInvocationList())
                    {
                        ItemEventArgs<DateTime> args = new ItemEventArgs<DateTime>(DateTime.MinValue);
                        try
                        {
                            handler(null, args);
                        }
                        catch (Exception e)
                        {
                            FTrace.TraceEvent(EVRIVIKTraceEventType.Warning, "FTimeManagement.ExternalDateTimeProvider", e.Message, e);
                            continue;
                        }
                        if (args.Item != DateTime.MinValue)
                        {
                            sourceNow = args.Item;
                            return true;
                        }
                    }
                    return false;
                }
                case TimeFetchSource.GlobalConfigServer:
                {
                    RemoteParameter returnValue;
                    RemoteCallsClient client = new RemoteCallsClient(FConfig.Host, FConfig.Port);
                    IResult callResult = client.TransmitCall(GlobalConfigMenager.Commands.GetTimeUtc, out returnValue);
                    if (!callResult.Success || returnValue == null)
                        return false;
                    IResult serverResult = returnValue.Value as IResult;
                    object utc;
                    if (serverResult == null || !serverResult.ResultData.TryGetValue(GlobalConfigMenager.RESDATA_UTCTIMECONFIG_KEY, out utc) || !(utc is DateTime))
                        return false;
                    sourceNow = ((DateTime)utc).ToLocalTime();
                    return true;
                }
                case TimeFetchSource.LocalMachine:
                    sourceNow = DateTime.Now;
                    return true;
                default:
                    return false;
            }
        }
    }
}
