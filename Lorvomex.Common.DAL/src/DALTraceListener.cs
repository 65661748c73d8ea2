/*
 * Writes system trace events into the DSTraceLog table and keeps that table bounded. Initialize
 * registers a factory for the "GeneralTracer" trace type, and each listener's TraceEvent turns an
 * event into one TraceLog row saved outside the caller's transaction. Per-session state holds a
 * map that drops repeats of the same event within 21 seconds, plus a timestamp that limits pruning
 * to once every 10 minutes. The DAL tracing areas are locked around every database call here and
 * unlocked in finally. The row cap is kept under the "TraceMaxCount" configuration entry, and the
 * Set/Get methods read and write it.
 */
#region Using directives

using System;
using System.Data;

using Lorvomex.Common.Application;
using Lorvomex.Common.Defs;
using Lorvomex.Common.Defs.Tracing;
using System.Transactions;
using Lorvomex.Common.Resources;
using System.Collections.Generic;

#endregion

namespace Lorvomex.Common.DAL
{
    /// <summary>
    /// Nasłuchiwacz DAL do odbierania wszystkich zdarzeń trace w systemie.
    /// </summary>
    public class DALTraceListener : EVRIVIKTraceListener
    {
        /// <summary>
        /// Defaults to false, so TraceEvent writes nothing until a caller sets this, even after
        /// Initialize has registered the listener.
        /// </summary>
        public static bool EnableTracingEvents { get; set; } = false;

        /// <summary>
        /// Holds state for one session: whether Initialize has succeeded, the last save time for
        /// each deduplication key, and when pruning last ran.
        /// </summary>
        private class CSessionData
        {
            public BoolLock Initialized = new BoolLock(false);
            //-
            public Dictionary<string, DateTime> LastLoggedRows = new Dictionary<string, DateTime>();
            //-
            public DateTime LastRowCountCheck = DateTime.Now;
        }

        private const string DEF_DAL_LISTENER_NAME = "DALTraceListener";

        /// <summary>
        /// Looks up the per-session data under the class name and creates and stores it on first
        /// access. Each session therefore keeps its own dedup map and pruning timer, and a current
        /// session must exist.
        /// </summary>
        private static CSessionData SessionData
        {
            get
            {
                string sessKeyName = typeof(DALTraceListener).Name;
                CSessionData tlsd = FCommonServer.CurrentSession.GetData<CSessionData>(sessKeyName);
                if (tlsd == null)
                {
                    tlsd = new CSessionData();
                    FCommonServer.CurrentSession[sessKeyName] = tlsd;
                }
                return tlsd;
            }
        }

        /// <summary>
        /// Subscribes to session opening as soon as the type is first used. StaticConstruct exists
        /// so callers can force this to run.
        /// </summary>
        static DALTraceListener()
        {
            FCommonServer.SessionOpened += new EventHandler<SessionArgs>(FCommonServer_SessionOpened);
        }

        private static void FCommonServer_SessionOpened(object sender, SessionArgs e)
        {
            // Runs each time a session opens. The handler it attaches registers the DSTraceLog
            // entities through RegisterEntitiesDefault.
            DALFRegistration.RegisterEntitiesEvent += new DALFRegistration.RegisterEntitiesEventHandler(DALFRegistration_RegisterEntitiesEvent);
        }

        /// <summary>
        /// Inicjuje nasłuchowanie wszystkich śladów kierowanych do typu traca: "GeneralTracer"
        /// </summary>
        public static IResult Initialize()
        {
            CResult result = new CResult(DALResource.DALTraceListenerInitialize);

            // Initialize does nothing again once it has succeeded in this session. The flag is set
            // only after a successful registration, so a failed attempt can be retried.
            if (SessionData.Initialized)
                return result;
            try
            {
                // The tracing manager receives the factory method rather than an instance and
                // calls it to create listeners for "GeneralTracer".
                result.Check(FTracingManager.RegisterExternalTraceListenerSupplierForTraceType("GeneralTracer", GetDALTraceListenerInstance));
                if (result.Success)
                    SessionData.Initialized.State = true;
            }
            catch (Exception ex)
            {
                result.Add(ex);
            }
            return result;
        }

        #region Registration

        static IResult DALFRegistration_RegisterEntitiesEvent(DALFRegistration.RegisterEntitiesEventArgs e)
        {
            return DALFRegistration.RegisterEntitiesDefault(new DSTraceLog());
        }

        /// <summary>
        /// Metoda tworzy i zwraca i nowy obiekt typu DALTraceListener, używany do tworzenia nowych obiektów
        /// nasłuchujących względem śladów systemu
        /// </summary>
        /// <returns>Nowy DALTraceListener</returns>
        public static DALTraceListener GetDALTraceListenerInstance()
        {
            return new DALTraceListener(DEF_DAL_LISTENER_NAME);
        }

        /// <summary>
        /// Konstruktor
        /// </summary>
        /// <param name="listenerName">Nazwa nasłuchiwacza</param>
        public DALTraceListener(string listenerName)
            : base(listenerName)
        { }
        #endregion Registration

        /// <summary>
        /// Creates the TraceLog table with the reserved install command. DAL tracing areas are
        /// locked first so the DAL calls made here are not traced back into this listener. The
        /// unlock sits in finally so the lock is released even when the command throws.
        /// </summary>
        private static IResult MakeTraceLogTable()
        {
            CResult result = new CResult(DALResource.DALTraceListenerCreateTable);

            //- wyłączenie trace'owania zdarzeń innych lub od tego samego typu ...
            result.Check(FTracingManager.LockTracingFromArea("Lorvomex.Common.DAL", "Lorvomex.Modules.DAL", "Lorvomex.Modules.DALPlugin"));

            try
            {
                DSTraceLog ds = new DSTraceLog();
                IDALRequest req = DALMaker.MakeRequest("EVRIVIKReservedCommandInstallTable", ds.TraceLog);
                result.Check(DALFExec.ExecuteCmd(req));
            }
            catch (Exception e)
            {
                result.Add(e);
            }
            finally
            {
                result.Check(FTracingManager.UnlockTracingFromArea("Lorvomex.Common.DAL", "Lorvomex.Modules.DAL", "Lorvomex.Modules.DALPlugin"));
            }
            return result;
        }

        /// <summary>
        /// Encrypts the formatted extra data in place through the ref argument. If encryption
        /// reports an error, an error text with the result description is returned and stored in
        /// place of ciphertext.
        /// </summary>
        private string EcryptString(string decryptedString)
        {
            string result = decryptedString;
            IResult ires = FCrypt.Symmetric.EncryptString(ref result);
            if (ires.Error)
                return "DALTraceListener.TraceEvent INTERNAL ERROR: " + ires.ToString();
            return result;
        }


        /// <summary>
        /// Builds the deduplication key from event type, machine, user, process id and message.
        /// Timestamp, source, event id, thread id and extra data are left out, so events that
        /// differ only in those fields count as repeats.
        /// </summary>
        private string _TraceInfoToString(EVRIVIKTraceInfoCache tic)
        {
            return string.Format("{0}_{1}_{2}_{3}_{4}", tic.EventType, tic.Machine, tic.User, tic.ProcessId, tic.Message);
        }

        /// <summary>
        /// Throttled path used by TraceEvent. It runs only when the application state is exactly
        /// Loaded and 10 or more minutes have passed since the last check. The limit defaults to
        /// 10000 unless the config entry exists. The timestamp is updated before the work, so a
        /// failed attempt also waits another 10 minutes, and any exception is swallowed.
        /// </summary>
        private static void UpdateLogRecordsCount()
        {
            if (FApplication.State == ApplicationState.Loaded)
            {
                if (new TimeSpan(DateTime.Now.Ticks - SessionData.LastRowCountCheck.Ticks).TotalMinutes >= 10)
                {
                    try
                    {
                        SessionData.LastRowCountCheck = DateTime.Now;
                        int maxCount = 10000;
                        bool entityExists = false;
                        FConfig.EntityExists(maxCountKey, ConfigEntryScope.WorkstationCommon, out entityExists);
                        if (entityExists)
                            FConfig.GetEntityValue(maxCountKey, ConfigEntryScope.WorkstationCommon, out maxCount);
                        UpdateLogRecordsCount(maxCount);
                    }
                    catch { }
                }
            }
        }

        /// <summary>
        /// Keeps only the newest ids. It clamps the limit to at least 1000, reads MAX(Id), then
        /// deletes rows with Id below maxId - maxCount + 1. For example, with maxId 25000 and
        /// maxCount 10000 it deletes Id &lt; 15001 and keeps ids 15001 to 25000. If ids have gaps,
        /// fewer rows remain. Any exception is swallowed.
        /// </summary>
        private static void UpdateLogRecordsCount(int maxCount)
        {
            if (FApplication.State == ApplicationState.Loaded)
            {
                try
                {
                    if (maxCount < 1000)
                        maxCount = 1000;

                    SessionData.LastRowCountCheck = DateTime.Now;
                    var tb = new DSTraceLog.TraceLogDataTable();
                    var idCol = tb.IdColumn;
                    CDALRequest naReq = new CDALRequest(resultColumns: new IResultColumn[] { new CResultColumn(idCol) }, aggregates: new CAggregate[] { new CAggregate(idCol, AggregateType.max) }, resultSetModifier: ResultSetModifiers.DataReader);
                    // Suppress keeps the query and the delete out of any ambient transaction, so a
                    // rollback by the caller does not undo the pruning.
                    using (new TransScope(TransactionScopeOption.Suppress))
                    {
                        IDALResult executed = DALFExec.ExecuteCmd(naReq);
                        if (executed.Success)
                        {
                            var maxId = 0;
                            using (var dr = executed.DataReader)
                                if (dr.Read())
                                    maxId = dr.GetInt32(0);
                            // maxId stays 0 when the reader returns no row, and then nothing is
                            // deleted.
                            if (maxId > 0)
                            {
                                var dlReq = new CDALDeleteRequest(tb, conds: new ICondition[] { new CCondition(tb.IdColumn, SSOperationType.Less, maxId - maxCount + 1) });
                                var wynik = DALFExec.ExecuteCmd(dlReq);
                            }
                        }
                    }
                }
                catch
                { }
            }
        }

        /// <summary>
        /// Config key for the row cap in WorkstationCommon scope. The throttled pruning and both
        /// Set/Get methods use it.
        /// </summary>
        private const string maxCountKey = "TraceMaxCount";
        /// <summary>
        /// Defines the entry if absent, otherwise overwrites it, then saves the database config and
        /// prunes at once with the new value. The stored value is not clamped, but pruning still
        /// keeps at least 1000 rows. Any exception is added to the result.
        /// </summary>
        public static IResult SetMaxLogRecordsCount(int maxNum)
        {
            var result = new CResult("SetMaxLogsNumber");
            try
            {
                bool exists;
                EVRIVIKUtility.Verify(FConfig.EntityExists(maxCountKey, ConfigEntryScope.WorkstationCommon, out exists));
                if (!exists)
                    EVRIVIKUtility.Verify(FConfig.DefineEntity(maxCountKey, maxNum, ConfigEntryScope.WorkstationCommon));
                else
                    EVRIVIKUtility.Verify(FConfig.SetEntityValue(maxCountKey, maxNum, ConfigEntryScope.WorkstationCommon));
                EVRIVIKUtility.Verify(DALFInitialization.SaveDatabaseConfig());
                UpdateLogRecordsCount(maxNum);
            }
            catch (Exception e)
            {
                result.Add(e);
            }
            return result;
        }

        /// <summary>
        /// maxNum stays null when the entry is not defined; the throttled pruning then uses its
        /// default of 10000.
        /// </summary>
        public static IResult GetMaxLogRecordsCount(out int? maxNum)
        {
            var result = new CResult("GetMaxLogsNumber");
            maxNum = null;
            try
            {
                bool exists;
                EVRIVIKUtility.Verify(FConfig.EntityExists(maxCountKey, ConfigEntryScope.WorkstationCommon, out exists));
                if (exists)
                {
                    int maxCount;
                    EVRIVIKUtility.Verify(FConfig.GetEntityValue(maxCountKey, ConfigEntryScope.WorkstationCommon, out maxCount));
                    maxNum = maxCount;
                }
            }
            catch (Exception e)
            {
                result.Add(e);
            }
            return result;
        }



        /// <summary>
        /// Implementacja delegacji EVRIVIKTraceInfoCache.TraceBody
        /// </summary>
        /// <param name="tic">Info z zapisuwanego trace</param>
        public override void TraceEvent(EVRIVIKTraceInfoCache tic)
        {
            // Cheapest check first: nothing is touched while EnableTracingEvents is false.
            if (!EnableTracingEvents)
                return;

            // Logs at state Loaded or later. Pruning inside runs only at exactly Loaded, so in
            // later states rows are still saved but not pruned.
            if (FCommonServer.CurrentSessionOpened && (FApplication.State >= ApplicationState.Loaded))
            {
                // Wyłączenie trace'owania zdarzeń innych lub od tego samego typu ...
                EVRIVIKUtility.Verify(FTracingManager.LockTracingFromArea("Lorvomex.Common.DAL", "Lorvomex.Modules.DAL", "Lorvomex.Modules.DALPlugin"));

                try
                {
                    DSTraceLog.TraceLogDataTable tl;
                    DSTraceLog.TraceLogRow trl;

                    // Locking on the type serializes access to the dedup map and the pruning check
                    // across all listener instances in the process.
                    lock (typeof(DALTraceListener))
                    {
                        UpdateLogRecordsCount();

                        string s = _TraceInfoToString(tic);
                        if (SessionData.LastLoggedRows.ContainsKey(s))
                        {
                            // A repeat of the same key within 21 seconds is dropped. The return
                            // still passes through finally, so the tracing areas are unlocked.
                            if (new TimeSpan(DateTime.Now.Ticks - SessionData.LastLoggedRows[s].Ticks).TotalSeconds < 21)
                                return;
                            SessionData.LastLoggedRows[s] = DateTime.Now;
                        }
                        else
                            SessionData.LastLoggedRows.Add(s, DateTime.Now);
                        // Once the map passes 200 keys, entries 21 seconds or older are removed.
                        // They are collected first because a Dictionary cannot be changed while
                        // its keys are enumerated. Newer entries stay, so the count can remain
                        // above 200.
                        if (SessionData.LastLoggedRows.Count > 200)
                        {
                            List<string> updatesToRemove = new List<string>();
                            foreach (string item in SessionData.LastLoggedRows.Keys)
                                if (new TimeSpan(DateTime.Now.Ticks - SessionData.LastLoggedRows[item].Ticks).TotalSeconds >= 21)
                                    updatesToRemove.Add(item);

                            foreach (var item in updatesToRemove)
                                SessionData.LastLoggedRows.Remove(item);
                        }
                    }

                    // tworzenie rekordu trace
                    tl = new DSTraceLog.TraceLogDataTable();
                    // Source is cut to 50 characters and Message to 1000. Extra data is formatted
                    // as XML and then encrypted, and each row gets a new Guid.
                    trl = tl.AddTraceLogRow(
                        tic.Timestamp,
                        tic.EventType.ToString(),
                        tic.EventId,
                        tic.Machine,
                        tic.User,
                        tic.Source.Length > 50 ? tic.Source.Substring(0, 50) : tic.Source,
                        tic.Message.Length > 1000 ? tic.Message.Substring(0, 1000) : tic.Message,
                        tic.ProcessId,
                        tic.ThreadId,
                        EcryptString(FormatXMLExtraInfo(tic.ExtraData)),
                        Guid.NewGuid());
                    // Zapisywanie
                    using (new TransScope(TransactionScopeOption.Suppress))
                    {
                        // Saved with the ambient transaction suppressed, so the trace row is kept
                        // whatever the caller's transaction does. The command result is not
                        // inspected, and exceptions are swallowed by the catch below.
                        var er = DALFExec.ExecuteCmd(DALMaker.MakeRequest("EVRIVIKReservedCommandSave", tl));
                    }
                }
                catch (Exception)
                {
                }
                finally
                {
                    // Włączenie z powrotem ...
                    EVRIVIKUtility.Verify(FTracingManager.UnlockTracingFromArea("Lorvomex.Common.DAL", "Lorvomex.Modules.DAL", "Lorvomex.Modules.DALPlugin"));
                }
            }
        }

        /// <summary>
        /// Deletes TraceLog rows through a delete request with no conditions, with tracing areas
        /// locked as in TraceEvent. When the state is not exactly Loaded, the result is returned
        /// without doing anything.
        /// </summary>
        public static IResult ClearLog()
        {
            CResult result = new CResult("Czyszczenie loga");
            if (FApplication.State == ApplicationState.Loaded)
            {
                EVRIVIKUtility.Verify(FTracingManager.LockTracingFromArea("Lorvomex.Common.DAL", "Lorvomex.Modules.DAL", "Lorvomex.Modules.DALPlugin"));
                try
                {
                    DSTraceLog.TraceLogDataTable tl = new DSTraceLog.TraceLogDataTable();
                    CDALDeleteRequest req = new CDALDeleteRequest(tl, null);
                    DALFExec.ExecuteCmd(req);
                }
                catch (Exception e)
                {
                    result.Add(e);
                }
                finally
                {
                    EVRIVIKUtility.Verify(FTracingManager.UnlockTracingFromArea("Lorvomex.Common.DAL", "Lorvomex.Modules.DAL", "Lorvomex.Modules.DALPlugin"));
                }
            }
            return result;
        }

        /// <summary>
        /// Has an empty body. Calling it makes the runtime run the static constructor, which
        /// attaches the SessionOpened handler.
        /// </summary>
        public static void StaticConstruct()
        { }
    }
}
