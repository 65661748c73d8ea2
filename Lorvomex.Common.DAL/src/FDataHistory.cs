/*
 * Keeps per-session state for recording data history and runs a background writer that saves
 * queued history tables. When a session opens, handlers are attached for firm log-on and log-off
 * and for plugin start-up. Each plugin start asks the plugin whether the server writes history
 * itself; if it does not, a writer thread is started for the session. Callers add tables with
 * QueueForDefferedWrite, and flush requests are passed to the writer by overwriting a single
 * shared command under a lock on the session data. The file also keeps per-session schema caches,
 * adds the bookkeeping columns a history table needs, and moves old history settings into the
 * table configuration during upgrade.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;

using Sql = System.Data.SqlClient;

using Lorvomex.Common.Application;
using Lorvomex.Common.Defs;
using Lorvomex.Common.Defs.Tracing;

using System.Threading;


namespace Lorvomex.Common.DAL
{
  #region Data history

  public static partial class FDataHistory
  {
    #region Data history

    /// <summary>
    /// Extended-property key that marks a table as a history extension; TableProvidesHistory
    /// returns false at once for any table that carries it, without touching the cache.
    /// </summary>
    private const string HISTORY_EXTENSION_NAME = "ext_he_{19B3DEEB-C780-45f7-9C0D-F14B193E0D0E}";
    private const string HISTORY_DATA4LAZY_SAVE = "ext_hms_{3B216EC9-0C60-43bf-AAF2-B15A2ABBAE19}";
    private const string HISTORY_LAZY_SAVE_CONF = "ext_hlsc_{15BFE9EC-FA89-4a08-A75B-DCAAAEA8D717}";
    private const string MODIFIED_DATA_READ = "ext_hmdr_{3C5D7C2E-EC8C-45E3-AB65-3DAA07C6F73A}";
    /// <summary>
    /// Database-scope configuration key for the old per-table history settings, which Upgrade
    /// reads, moves into the DAL table configuration and then removes.
    /// </summary>
    public static readonly string HistorySettingsKey = "{804ADB17-8922-4c9b-8BAA-B12C3AAB3F96}";
    /// <summary>
    /// Names of the bookkeeping columns that InjectHistoryColumns adds to a history table; some are
    /// internal or public because other parts of the DAL refer to them.
    /// </summary>
    internal const string SEQUENCE_ID_COLUMN_NAME = "st_seq_id";
    public const string LAST_MODIFIED_COLUMN_NAME = "st_last_modified";
    internal const string MODIFICATION_TYPE_COLUMN_NAME = "st_state";
    private const string MODIFIED_BY_COLUMN_NAME = "st_modified_by";
    private const string HOST_COLUMN_COLUMN_NAME = "st_host";
    private const string CLIENT_COLUMN_NAME = "st_client";
    private const string SERVER_COLUMN_NAME = "st_server";
    internal const string REPLICATION_ID_COLUMN_NAME = "st_replication_id";
    internal const string DB_GUID_COLUMN_NAME = "st_db_guid";
    private const string HISTORY_TABLE_NAME_EXTENSION = "Rep";
    public const string CONFLICT_REP_GUID_COLUMN_NAME = "conflict_rep_guid";

    public static readonly IContextKey CTX_KEY_DEFFERED_HISTORY_WRITE_ACTIVITY = new CContextKey("DefferedHistoryWriteActivity_{9602F9DB-5509-42e7-99D7-FCF0A287B99E}");

    private const string KEY_HISTORICAL_DATA_REMOVED = "HistoricalDataRemoved_{9E3F0348-D811-45F1-9EBF-BDA53AD4B1AB}";

    #region Session specific queue

    /// <summary>
    /// Throws when no session is open, so HasPendingDefferedWritePackages and any other use of the
    /// queue fail instead of reading another session's queue.
    /// </summary>
    private static DefferedWriteQueue TheDefferedWriteQueue 
    {
      get 
      {
        if (FCommonServer.CurrentSessionOpened)
          return SessionData.TheDefferedWriteQueue;
        throw new EVRIVIKSessionClosedException();
      }
    }

    #endregion


    #region Construction and destruction

    /// <summary>
    /// Runs once per AppDomain and hooks session opening, which in turn hooks the firm and plugin
    /// events for history.
    /// </summary>
    static FDataHistory()
    {
      FCommonServer.SessionOpened += FCommonServer_SessionOpened;
    }

    /// <summary>
    /// Has an empty body; calling it only forces the static constructor to run, which subscribes to
    /// SessionOpened.
    /// </summary>
    public static void StaticConstruct()
    {
    }

    private static IResult FApplication_ExitedInstance(object sender, EventArgs args)
    {
      // Drains the queue and tells the writer thread to stop, with no fill-factor threshold and no
      // time limit.
      FlushDefferedWriteQueue(true, 0.0, TimeSpan.MaxValue);
      return new CResult("Czyszczenie buforów opóźnionego zapisu historii");
    }

    private static IResult FApplication_ExitingInstance(object sender, EventArgs args)
    {
      // Drains the queue without stopping the writer; with a threshold of 0.0 this only happens
      // when the queue holds packages.
      FlushDefferedWriteQueue(false, 0.0, TimeSpan.MaxValue);
      return new CResult("Czyszczenie buforów opóźnionego zapisu historii i zakończenie działania wątku");
    }

    /// <summary>
    /// Per-session state is stored in the current session under the name of this class and created
    /// on first access. It is read back after being stored, so the instance returned is the one the
    /// session holds.
    /// </summary>
    private static CSessionData SessionData
    {
      get
      {
        if (!FCommonServer.CurrentSessionOpened)
          throw new EVRIVIKSessionClosedException();

        var typeName = typeof(FDataHistory).Name;

        var sData = FCommonServer.CurrentSession.GetData<CSessionData>(typeName);
        if (sData == null)
        {
          FCommonServer.CurrentSession[typeName] = new CSessionData();
          sData = FCommonServer.CurrentSession.GetData<CSessionData>(typeName);
        }

        if (sData == null)
          throw new DataHistoryInternalErrorException();

        return sData;
      }
    }

    #endregion

    #region Deffered history package write queue stuff


    /// <summary>
    /// Indicates the defferred write is active.
    /// </summary>
    internal static bool DefferedWriteActive
    {
      // Set by the writer thread when it starts and cleared when it exits, whether it exits
      // normally or by exception.
      get { return SessionData.DefferedWriteActive; }
    }

    internal static bool HasPendingDefferedWritePackages
    {
      // True when at least one package is waiting; throws when no session is open.
      get { return TheDefferedWriteQueue.Count > 0; }
    }

    #endregion

    #region Data history / functions


    private static void FCommonServer_SessionOpened(object sender, SessionArgs e)
    {
      FApplication.FirmLoggedOn += FApplication_FirmLoggedOn;
      FApplication.FirmLoggedOff += FApplication_FirmLoggedOff;
      
      DALFInitialization.PluginInitialized += DALFInitialization_PluginInitialized;
    }

    private static void DALFInitialization_PluginInitialized(IDALPluginRegistration plugReg)
    {
      ReacquireHistoryProcessingState(plugReg);
    }

    /// <summary>
    /// Initialize runs first, so the caches and the registration hook exist before the plugin is
    /// asked anything. A null plugin, or one that does not serve the reserved command, returns here
    /// and leaves ProcessingOnClientSide unchanged. If the request fails, history is written on the
    /// client and a writer thread is started on the session. If it succeeds, a running writer is
    /// drained and stopped.
    /// </summary>
    internal static void ReacquireHistoryProcessingState(IDALPluginRegistration plugin)
    {
      EVRIVIKUtility.Verify(Initialize());

      if (
        plugin == null ||
        plugin.Instance == null ||
        !plugin.Instance.ServedCommands.Contains("EVRIVIKReservedCommand.HistorySupportedOnServerSide"))
        return;

      
      IDALInternalRequest req = new CDALIntRequest(new CDALRequest("EVRIVIKReservedCommand.HistorySupportedOnServerSide", (DataSet)null));
      IDALResult reqResult = DALExec.Execute(req, plugin.Instance);

      var sData = SessionData;

      sData.ProcessingOnClientSide = !reqResult.Success;
      if (SessionData.ProcessingOnClientSide)
      {
        FCommonServer.StartThreadWithSession(DefferedHistoryWriteThreadMethod);
      }
      else if (SessionData.DefferedWriteActive)
        FlushDefferedWriteQueue(true, 0.0, TimeSpan.MaxValue);
    }

    /// <summary>
    /// Called when a firm logs on. Any exception ends up in the result instead of being thrown to
    /// the event source.
    /// </summary>
    private static IResult FApplication_FirmLoggedOn(object sender, EventArgs args)
    {
      CResult result = new CResult("Reakcja historii na uruchomienie modułów");

      try
      {
        result.Check(Initialize());

        ClearCache();
      }
      catch (Exception ex)
      {
        result.Add(ex);
      }

      return result;
    }

    /// <summary>
    /// Initialized serves as both the lock object and the flag, read through its State. A second
    /// call after success returns an empty result at once. Initializing stops re-entry when a
    /// handler subscribed here calls back on the same thread, because the lock is reentrant for
    /// that thread. A failure leaves Initialized false, so the next call tries again.
    /// </summary>
    public static IResult Initialize()
    {
      CResult result = CResult.New("Resources.DataHistoryInitialize");

      lock (SessionData.Initialized)
      {
        if (SessionData.Initialized)
          return result;
        if (SessionData.Initializing) // Chroni przed rekurencją
          return result;

        try
        {
          SessionData.Initializing = true;
          DALFRegistration.RegisterEntitiesEvent += DALFRegistration_RegisterEntitiesEvent;
          ClearCache();
          SessionData.Initialized.State = true;
        }
        catch (Exception ex)
        {
          result.Add(ex);
        }
        finally
        {
          SessionData.Initializing = false;
        }
      }

      return result;
    }

    private static IResult FApplication_FirmLoggedOff(object sender, EventArgs args)
    {
      CResult result = new CResult("Reakcja historii danych na zatrzymanie modułów");

      try
      {
        result.Check(Deinitialize());
      }
      catch (Exception ex)
      {
        result.Add(ex);
      }

      return result;
    }

    /// <summary>
    /// Mirrors Initialize. When history is processed on the client, the queue is first drained with
    /// an exit, which stops the writer thread. A second drain without exit then handles any
    /// packages still queued with a fill factor above zero. Only after that are the caches cleared
    /// and the flag reset.
    /// </summary>
    public static IResult Deinitialize()
    {
      CResult result = EVRIVIKParamsValidator.Validate("Resources.DataHistoryDeinitialize");

      lock (SessionData.Initialized)
      {
        if (!SessionData.Initialized)
          return result;
        if (SessionData.Initializing) // Chroni przed rekurencją
          return result;

        try
        {
          SessionData.Initializing = true;
          DALFRegistration.RegisterEntitiesEvent -= DALFRegistration_RegisterEntitiesEvent;

          if (SessionData.ProcessingOnClientSide)
          {
            FlushDefferedWriteQueue(true, 0.0, TimeSpan.MaxValue);
            FlushDefferedWriteQueue(false, 0.0, TimeSpan.MaxValue);
          }

          ClearCache();
          SessionData.Initialized.State = false;
        }
        catch (Exception ex)
        {
          result.Add(ex);
        }
        finally
        {
          SessionData.Initializing = false;
        }
      }

      return result;
    }

    /// <summary>
    /// The handler is attached and detached by Initialize and Deinitialize; it returns an empty
    /// result under its own name.
    /// </summary>
    private static IResult DALFRegistration_RegisterEntitiesEvent(DALFRegistration.RegisterEntitiesEventArgs e)
    {
      return new CResult("FDataHistory.DALFRegistration_RegisterEntitiesEvent");
    }

    #endregion

    /// <summary>
    /// Public flush entry points never stop the writer. They default to a threshold of 0.0, meaning
    /// any non-empty queue, and to no time limit.
    /// </summary>
    public static void FlushPendingDefferedWritePackages(double expectedFillFactor)
    {
      FlushPendingDefferedWritePackages(expectedFillFactor, TimeSpan.MaxValue);
    }
    public static void FlushPendingDefferedWritePackages()
    {
      FlushPendingDefferedWritePackages(0.0, TimeSpan.MaxValue);
    }

    public static void FlushPendingDefferedWritePackages(double expectedFillFactor, TimeSpan maxTimeToWait)
    {
      FlushDefferedWriteQueue(false, expectedFillFactor, maxTimeToWait);
    }

    /// <summary>
    /// Waits for the writer thread to drain the session queue, and does nothing when the queue is
    /// empty or its FillFactor is not above expectedFillFactor, unless flushAndExit is set and the
    /// writer is active, in which case the exit is always posted. With 0.0 it always flushes a
    /// non-empty queue. flushAndExit also makes the thread stop after the drain.
    /// </summary>
    private static void FlushDefferedWriteQueue(bool flushAndExit, double expectedFillFactor, TimeSpan maxTimeToWait)
    {
      if ((flushAndExit && SessionData.DefferedWriteActive) || (HasPendingDefferedWritePackages && 
        expectedFillFactor < SessionData.TheDefferedWriteQueue.FillFactor))
      {
        // The command is posted before the thread check, so a call made on the writer thread
        // itself still leaves the request for its next pass instead of waiting on itself.
        WaitHandle wh = DoCommand(flushAndExit ?
          DefferedWriterCommand.FlushAndExit :
          DefferedWriterCommand.Flush,
          new KeyValuePair<string, object>("desiredFillFactor", expectedFillFactor));

        int curId;
        int notChangedId = 0;
        int numberOfSleepsAfterNotChanged = 0;
        if (Thread.CurrentThread.ManagedThreadId == SessionData.DefferedThreadId)
          return;

        // The caller then polls the queue count every 50 ms. It gives up after 301 polls in a row
        // with the same count, about 15 seconds without progress, or when a finite maxTimeToWait
        // has passed.
        DateTime tStart = EVRIVIKDateTime.Now;

        while ((curId = SessionData.TheDefferedWriteQueue.Count) > 0)
        {
          // The first poll always resets the counter, because notChangedId starts at 0 and the
          // loop only runs while the count is above 0.
          if (curId == notChangedId)
          {
            numberOfSleepsAfterNotChanged++;
            if (numberOfSleepsAfterNotChanged > 300)
              return;
          }
          else
            numberOfSleepsAfterNotChanged = 0;

          Thread.Sleep(50);

          if (maxTimeToWait < TimeSpan.MaxValue && (EVRIVIKDateTime.Now.Subtract(tStart) >= maxTimeToWait))
            break;

          notChangedId = curId;
        }
      }
    }
    /// <summary>
    /// Does nothing for a table with no rows, leaving pack null. When the writer is active the
    /// table is wrapped and enqueued, and pack returns the wrapper. A null queue also leaves pack
    /// null. If no writer is running the call throws.
    /// </summary>
    internal static void QueueForDefferedWrite(DataTable theData, out DefferedWritePackage pack)
    {
      pack = null;

      if (theData.Rows.Count <= 0)
        return;

      CSessionData sData = SessionData;
      if (SessionData.DefferedWriteActive)
      {
        DefferedWriteQueue obj = SessionData.TheDefferedWriteQueue;
        if (obj == null)
          return;

        obj.Enqueue(pack = new DefferedWritePackage(theData));
      }
      else
        throw new DataHistoryInternalErrorException();
    }

    /// <summary>
    /// Overwrites the single pending command, clears the old arguments and creates a new wait
    /// handle under a lock on the session data, because the writer thread reads these same fields.
    /// A later call replaces an earlier one that has not yet been handled.
    /// </summary>
    private static WaitHandle DoCommand(DefferedWriterCommand command, params KeyValuePair<string, object>[] arguments)
    {
      CSessionData sData = SessionData;

      lock (sData)
      {
        sData.DefferedWriterCommand = command;
        sData.CommandArguments.Clear();
        sData.CommandWaitHandle = new AutoResetEvent(false);
        if (arguments != null && arguments.Length > 0)
          foreach (KeyValuePair<string, object> kv in arguments)
            sData.CommandArguments.Add(kv.Key, kv.Value);
      }
      return sData.CommandWaitHandle;
    }

    /// <summary>
    /// Handles only the package at the head of the queue. A package that is not yet ready to save
    /// is moved to the tail, so the count stays the same. A ready package is saved through the
    /// reserved save command and then dequeued whether the save succeeded or not; failures are only
    /// traced at Verbose level. Packages with no data or no rows are simply dequeued.
    /// </summary>
    private static void DoFlushDefferedPackage(DefferedWriteQueue theQueue)
    {
      if (theQueue == null)
        return;
      if (theQueue.Count < 1)
        return;

      DefferedWritePackage actPackage = theQueue.Peek();

      if (actPackage != null && actPackage.Data != null && actPackage.Data.Rows.Count > 0)
      {
        if (!actPackage.Ready2Save) // OnActivity
        {
          theQueue.Enqueue(theQueue.Dequeue()); // To the end
          return;
        }

        IResult result = null;

        result = DALFExec.ExecuteCmd(new CDALRequest("EVRIVIKReservedCommandSave", actPackage.Data));
        if (result != null && result.Success)
          theQueue.Dequeue();
        else
        {
          FTrace.TraceEvent(EVRIVIKTraceEventType.Verbose, "DefferedHistoryWriter",
            EVRIVIKUtility.FormatString("Wielka kupa nie trafiła do sedesu: {0}...", result),
            result);

          theQueue.Dequeue();
        }
      }
      else
      {
        if (theQueue.Count > 0)
          theQueue.Dequeue();
      }
    }

    #region Deffered history package write state handling

    /// <summary>
    /// Any threshold below 1e-9 counts as zero and sends the writer back to Sleep. For example, a
    /// flush posted by the sleep branch carries no arguments, so it uses 0.0 and ends in Sleep. A
    /// flush requested with 0.5 instead leaves Flush pending, and the writer re-enters the drain on
    /// its next pass.
    /// </summary>
    private static DefferedWriterCommand GetCommandDependingOnFillFactor(double fillFactor)
    {
      if (fillFactor < 1.0E-9)
        return DefferedWriterCommand.Sleep;

      return DefferedWriterCommand.Flush;
    }
    /// <summary>
    /// Body of the per-session writer thread. It returns at once if no session is open. It hooks
    /// SessionClosing so that closing the session drains and stops it. It records its thread id so
    /// that FlushDefferedWriteQueue called from this thread does not wait on itself. It then loops
    /// forever, reading the shared command on each pass.
    /// </summary>
    private static void DefferedHistoryWriteThreadMethod()
    {
      if (!FCommonServer.CurrentSessionOpened)
        return;

      CSessionData sData = SessionData;

      try
      {
        FCommonServer.SessionClosing += FCommonServer_SessionClosing;

        sData.DefferedThreadId = Thread.CurrentThread.ManagedThreadId;

        DefferedWriteQueue theQueue = SessionData.TheDefferedWriteQueue;
        sData.DefferedWriteActive = true;
        while (true)
        {
          DefferedWriterCommand command = sData.DefferedWriterCommand;

          if (command != DefferedWriterCommand.Sleep)
          {
            // Flush(AndExit)
            switch (command)
            {
              case DefferedWriterCommand.Flush:
              case DefferedWriterCommand.FlushAndExit:
                // Flush i definitywnie ewentualnie wyjście
                sData.DefferedWriterState = DefferedWriterState.Flushing;
                // The queue stays locked for the whole drain. The threshold comes from the
                // arguments of the posted command and defaults to 0.0 when none was given.
                lock (theQueue)
                {
                  double desirerdFillFactor = 0.0;
                  object dummyFF;
                  if (sData.CommandArguments.TryGetValue("desiredFillFactor", out dummyFF))
                    desirerdFillFactor = (double)dummyFF;

                  int curId;
                  int notChangedId = 0;
                  int numberOfSleepsAfterNotChanged = 0;
                  int tooLongIdleCounter = 0;
                  while ((curId = theQueue.Count) > 0)
                  {
                    // The count stays the same only when packages are being rotated because they
                    // are not ready. Once the count has not changed for as many passes as there
                    // are packages (one full rotation), the thread sleeps 200 ms. For example,
                    // with 3 unready packages the fourth pass sleeps. After 50 such sleeps in one
                    // drain, about 10 seconds, the remaining packages are discarded.
                    if (curId == notChangedId)
                    {
                      numberOfSleepsAfterNotChanged++;
                      if (numberOfSleepsAfterNotChanged >= curId)
                      {
                        tooLongIdleCounter++;

                        Thread.Sleep(200);

                        numberOfSleepsAfterNotChanged = 0;
                        if (tooLongIdleCounter >= 50)
                        {
                          // Black hole
                          theQueue.Clear();
                          break;
                        }
                      }
                    }
                    DoFlushDefferedPackage(theQueue);

                    notChangedId = curId;
                  }

                  // Posts the follow-up command: a fill factor near zero puts the thread back to
                  // Sleep, and anything else keeps it flushing. This replaces the command that was
                  // just handled, unless an exit request was posted in the meantime.
                  lock (sData)
                    if (command == DefferedWriterCommand.FlushAndExit || sData.DefferedWriterCommand != DefferedWriterCommand.FlushAndExit)
                      DoCommand(GetCommandDependingOnFillFactor(desirerdFillFactor));

                  // An exit request clears the active flag before the thread returns, and the
                  // finally block clears it again.
                  if (command == DefferedWriterCommand.FlushAndExit)
                  {
                    sData.DefferedWriteActive = false;
                    return;
                  }
                }

                break;
              default:
                throw new DataHistoryInternalErrorException();
            }
          }
          else
          {
            // While sleeping, the thread checks the queue every 100 ms and posts a flush as soon
            // as anything is waiting, so packages are saved without any caller asking.
            sData.DefferedWriterState = DefferedWriterState.Sleeping;

            Thread.Sleep(100);

            if (theQueue.Count > 0)
            {
              // Flush dla peąności
              DoCommand(DefferedWriterCommand.Flush);
            }
          }
        }
      }
      catch
      {
        throw;
      }
      finally
      {
        sData.DefferedWriteActive = false;
      }
    }

    /// <summary>
    /// Runs for whichever session is closing. The scope makes SessionData resolve to that session
    /// rather than the current one. The drain and stop only happen when history is written on the
    /// client and the writer is running.
    /// </summary>
    private static void FCommonServer_SessionClosing(object sender, SessionArgs e)
    {
      using (new SessionScope(e.SessionId))
      {
        CSessionData sData = SessionData;
        if (!sData.ProcessingOnClientSide)
          return;
        if (!sData.DefferedWriteActive)
          return;

        FlushDefferedWriteQueue(true, 0.0, TimeSpan.MaxValue);
      }
    }

    #endregion

    #region Untestable functions

    /// <summary>
    /// A scope over the table is created only while the application is Loaded or a firm is logged
    /// on. In any other state an empty scope is returned, so callers can always dispose what they
    /// receive.
    /// </summary>
    public static UpgradingTableScope CreateUpgradingTableScope(DataTable table, bool skipUpgradeHistoryTable)
    {
      switch (FApplication.State)
      {
        case ApplicationState.Loaded:
        case ApplicationState.FirmLoggedOn:
          return new UpgradingTableScope(table, skipUpgradeHistoryTable);

        default:
          return new UpgradingTableScope();
      }
    }

    #endregion


    /// <summary>
    /// Czyści pamięć podręczną z tabeli bez jej deinicjalizacji
    /// </summary>
    internal static IResult RemoveTableFromCache(DataTable dataTable)
    {
      // Reading the attribute through GetExtendedPropertyObject may first create it on the table
      // from its attributes. Only tables that are DAL-managed, persistent and not history tables
      // have cache entries to remove.
      var result = EVRIVIKParamsValidator.Validate("FDataHistory.RemoveTableFromCache",
        new CParamValidator("dataTable", dataTable));
      if (!result.Success)
        return result;

      try
      {
        DALExtendedPropAttribute dalAttr = GetExtendedPropertyObject<DALExtendedPropAttribute>(dataTable, "ExtendedAttribute");
        if (dalAttr != null && dalAttr.DalManaged && dalAttr.Persistent && !dalAttr.HistoryTable)
        {
          SessionData.ExtensionTableSchemaCache.Remove(dataTable.TableName);
          SessionData.HistoryTableSchemaCache.Remove(dataTable.TableName);
          SessionData.TableProvidesHistoryCache.Remove(dataTable.TableName);
          SessionData.TableInstalledCache.Remove(dataTable.TableName);

          // The reverse-schema cache is keyed by history table name rather than source table name,
          // so the history name is looked up and removed as well.
          string htn = GetHistoryTableName(dataTable);

          if (!string.IsNullOrEmpty(htn))
          {
            SessionData.ReverseTableSchemaCache.Remove(htn);
            SessionData.TableInstalledCache.Remove(htn);
          }
        }
      }
      catch (Exception ex)
      {
        result.Add(ex);
      }

      return result;
    }

    /// <summary>
    /// Clears every per-session cache, including the join-settings and fill-procedure caches, which
    /// RemoveTableFromCache leaves alone.
    /// </summary>
    public static void ClearCache()
    {
      SessionData.ExtensionTableSchemaCache.Clear();
      SessionData.HistoryTableSchemaCache.Clear();
      SessionData.ReverseTableSchemaCache.Clear();
      SessionData.TableProvidesHistoryCache.Clear();
      SessionData.TableInstalledCache.Clear();
      SessionData.LeftOuterJoinSettingsCache.Clear();
      SessionData.FillHistoryProceduresCache.Clear();
    }

    /// <summary>
    /// Only runs when the module is being upgraded to version 14.0 and the old settings entry
    /// exists. Each stored setting becomes a table-configuration entry keyed by table name. The old
    /// entry is then removed and the database configuration saved. Two settings with the same table
    /// name make Dictionary.Add throw, and that exception is added to the result.
    /// </summary>
    public static IResult Upgrade(IModuleUpgradeParams upgradeParams)
    {
      var result = new CResult("FDataHistory.Upgrade");
      try
      {
        if (upgradeParams.UpgradingModuleToVersion(new Version(14, 0)))
        {
          bool exists = false;
          
          EVRIVIKUtility.Verify(
            FConfig.EntityExists(HistorySettingsKey, ConfigEntryScope.Database, out exists));

          if (exists)
          {
            Dictionary<string, CHistorySettings> hss =
              new Dictionary<string, CHistorySettings>();

            EVRIVIKUtility.Verify(FConfig.GetEntityValue(HistorySettingsKey,
              ConfigEntryScope.Database, out hss));

            Dictionary<string, DALTableConfigValue> tcs =
              new Dictionary<string, DALTableConfigValue>();

            foreach (var hs in hss.Values)
              tcs.Add(hs.TableName, new DALTableConfigValue(hs.TableName, hs.Force));

            result.CheckAndVerify(FDALTablesConfig.SetDALTablesConfig(tcs));
            result.CheckAndVerify(FConfig.UnDefineEntity(ConfigEntryScope.Database, HistorySettingsKey));
            result.CheckAndVerify(DALFInitialization.SaveDatabaseConfig());
          }
        }

        return result;
      }
      catch (Exception ex)
      {
        result.Add(ex);
      }
      return result;
    }

    private static void AddColumnIfNotExists(ref Dictionary<string, DataColumn> cols, string columnName, int maxLength)
    {
      AddColumnIfNotExists(ref cols, columnName, typeof(string), maxLength);
    }
    private static void AddColumnIfNotExists(ref Dictionary<string, DataColumn> cols, string columnName, Type type)
    {
      AddColumnIfNotExists(ref cols, columnName, type, -1);
    }

    /// <summary>
    /// New columns are always non-nullable. The length applies only to string columns; the Type
    /// overload passes -1, which DataColumn treats as no limit. An existing key is left unchanged.
    /// </summary>
    private static void AddColumnIfNotExists(ref Dictionary<string, DataColumn> cols, string columnName, Type type, int maxLength)
    {
      if (!cols.ContainsKey(columnName))
      {
        DataColumn column = new DataColumn(columnName, type);
        column.AllowDBNull = false;
        if (type == typeof(string))
          column.MaxLength = maxLength;

        cols.Add(columnName,
          column);
      }
    }

    /// <summary>
    /// The answer is cached per table name. A table without the DAL attribute gets it created from
    /// its attributes, and if that fails the method throws. History tables never provide history.
    /// </summary>
    internal static bool TableProvidesHistory(DataTable dt)
    {
      if (dt.ExtendedProperties.ContainsKey(HISTORY_EXTENSION_NAME))
        return false;

      lock (SessionData.TableProvidesHistoryCache)
      {
        bool hit = SessionData.TableProvidesHistoryCache.Hit(dt.TableName);

        if (!hit)
        {
          DALExtendedPropAttribute dalAttr = GetExtendedPropertyObject<DALExtendedPropAttribute>(dt,
            "ExtendedAttribute");

          if (dalAttr == null)
          {
            DALMaker.MoveAttrs2ExtendedProp(dt);

            dalAttr = GetExtendedPropertyObject<DALExtendedPropAttribute>(dt,
              "ExtendedAttribute");

            if (dalAttr == null)
              throw new DataHistoryNotDefinedForTableException(dt);
          }

          bool pr = false;

          // ProvideHistory is tested as flags. Outside replication, any non-zero value other than
          // exactly Replicated counts. During replication, the Replicated bit must be set. For
          // example, a table marked only Replicated is false outside replication and true during
          // it. Because the cache key is the table name alone, the replication state at the first
          // lookup holds until the cache is cleared.
          if (!dalAttr.HistoryTable)
          {
            // Akcja bezpośrednio na tabeli
            if (!ReplicationScope.ReplicationInProgress)
              pr = dalAttr.ProvideHistory > 0 && dalAttr.ProvideHistory != HistoryType.Replicated;
            else
              pr = (dalAttr.ProvideHistory & HistoryType.Replicated) == HistoryType.Replicated;

            pr = pr &&
              dalAttr.DalManaged && dalAttr.Persistent;
          }

          SessionData.TableProvidesHistoryCache[dt.TableName] = pr;
          return pr;
        }
        else
          return SessionData.TableProvidesHistoryCache[dt.TableName];
      }
    }

    /// <summary>
    /// Builds the full set of bookkeeping columns first and then adds only those the table does not
    /// already have; existing columns keep their own settings. The sequence column auto-increments
    /// from 1 and is unique. The three text columns are limited to 100 characters.
    /// </summary>
    private static IResult InjectHistoryColumns(DataTable dt)
    {
      CResult result =
        EVRIVIKParamsValidator.Validate(DALResource.InjectHistoryColumns,
        new CParamValidator("dt", dt));
      if (result.Error)
        return result;

      try
      {
        Dictionary<string, DataColumn> toAdd = new Dictionary<string, DataColumn>();
        AddColumnIfNotExists(ref toAdd, SEQUENCE_ID_COLUMN_NAME, typeof(int));
        toAdd[SEQUENCE_ID_COLUMN_NAME].AutoIncrement = true;
        toAdd[SEQUENCE_ID_COLUMN_NAME].AllowDBNull = false;
        toAdd[SEQUENCE_ID_COLUMN_NAME].AutoIncrementSeed = 1;
        toAdd[SEQUENCE_ID_COLUMN_NAME].Unique = true;
        AddColumnIfNotExists(ref toAdd, LAST_MODIFIED_COLUMN_NAME, typeof(DateTime));
        AddColumnIfNotExists(ref toAdd, MODIFICATION_TYPE_COLUMN_NAME, typeof(int));
        AddColumnIfNotExists(ref toAdd, MODIFIED_BY_COLUMN_NAME, typeof(Guid));
        AddColumnIfNotExists(ref toAdd, HOST_COLUMN_COLUMN_NAME, 100);
        AddColumnIfNotExists(ref toAdd, CLIENT_COLUMN_NAME, 100);
        AddColumnIfNotExists(ref toAdd, SERVER_COLUMN_NAME, 100);
        AddColumnIfNotExists(ref toAdd, REPLICATION_ID_COLUMN_NAME, typeof(Guid));
        AddColumnIfNotExists(ref toAdd, DB_GUID_COLUMN_NAME, typeof(Guid));
        // The database-id column is non-nullable like the others, so it gets a default value,
        // letting rows added without it still pass the constraint.
        toAdd[DB_GUID_COLUMN_NAME].DefaultValue = Guid.Empty;

        foreach (var kv in toAdd)
          if (dt.Columns[kv.Key] == null)
            dt.Columns.Add(kv.Value);
      }
      catch (Exception ex)
      {
        result.Add(ex);
      }
      return result;
    }

    /// <summary>
    /// Tables marked NoLastModifiedColumn are left as they are. A newly added column is always
    /// nullable. An existing column is only relaxed to nullable when the table is DAL-managed,
    /// persistent and provides history.
    /// </summary>
    private static void _InjectLastModifiedColumn(DataTable dt)
    {
      bool allowNull = false;

      DALExtendedPropAttribute dalAttr = GetExtendedPropertyObject<DALExtendedPropAttribute>(dt, 
        "ExtendedAttribute");

      if (dalAttr != null)
      {
        if (dalAttr.DalManaged && dalAttr.Persistent && FDataHistory.TableProvidesHistory(dt))
          allowNull = true;

        if (dalAttr.NoLastModifiedColumn)
          return;
      }

      DataColumn dc = dt.Columns[LAST_MODIFIED_COLUMN_NAME];
      if (dc == null)
      {
        dc = new DataColumn(LAST_MODIFIED_COLUMN_NAME, typeof(DateTime));

        dc.AllowDBNull = true;
        dc.AutoIncrementSeed = 1;

        dt.Columns.Add(dc);
      }
      else
        if (allowNull)
        {
          dc.AllowDBNull = true;
          dc.AutoIncrementSeed = 1;
        }
    }

    /// <summary>
    /// Public wrapper: validates that the table is given and turns any exception into an error in
    /// the result.
    /// </summary>
    public static IResult InjectLastModifiedColumn(DataTable dataTable)
    {
      CResult result = EVRIVIKParamsValidator.Validate("InjectLastModifiedColumn",
        new CParamValidator("dataTable", dataTable));
      if (result.Error)
        return result;

      try
      {
        _InjectLastModifiedColumn(dataTable);
      }
      catch (Exception ex)
      {
        result.Add(ex);
      }

      return result;
    }

    public static IResult RemoveLastModifiedColumn(DataTable dataTable)
    {
      CResult result = EVRIVIKParamsValidator.Validate("RemoveLastModifiedColumn",
        new CParamValidator("dataTable", dataTable));
      if (result.Error)
        return result;

      try
      {
        _RemoveLastModifiedColumn(dataTable);
      }
      catch (Exception ex)
      {
        result.Add(ex);
      }

      return result;
    }


    /// <summary>
    /// Removing a column that is not there is skipped, so repeated calls do nothing.
    /// </summary>
    private static void _RemoveLastModifiedColumn(DataTable dt)
    {
      if (dt.Columns.Contains(LAST_MODIFIED_COLUMN_NAME))
        dt.Columns.Remove(LAST_MODIFIED_COLUMN_NAME);
    }

    /// <summary>
    /// Only positive answers are cached, so a table that is not yet installed is checked again on
    /// every call. The table is registered first, and installation is only queried when
    /// registration succeeds.
    /// </summary>
    private static IResult IsTableInstalled(DataTable dt, out bool tableInstalled)
    {
      tableInstalled = false;
      CResult result =
        EVRIVIKParamsValidator.Validate("FDataHistory.IsTableInstalled",
        new CParamValidator("dt", dt));
      if (result.Error)
        return result;

      try
      {
        lock (SessionData.TableInstalledCache)
        {
          bool hit = SessionData.TableInstalledCache.Hit(dt.TableName);

          if (!hit)
          {
            result.Check(RegisterTableInDAL(dt, false));

            if (result.Success)
            {
              if (!result.Check(FDALInstaller.IsTableInstalled(dt, null, out tableInstalled)))
                return result;

              if (tableInstalled)
                SessionData.TableInstalledCache[dt.TableName] = tableInstalled;
            }
          }
          else
            tableInstalled = SessionData.TableInstalledCache[dt.TableName];
        }
      }
      catch (Exception ex)
      {
        result.Add(ex);
      }

      return result;
    }

    #region ekstensja - magazyn dodatkowych informacji o tabelach

    /// <summary>
    /// Replaces an existing value or adds a new one, so calling it twice with the same name never
    /// throws.
    /// </summary>
    private static void CreateExtendedPropertyObject(DataTable table, string extendedPropertyName, object obj)
    {
      if (table.ExtendedProperties.ContainsKey(extendedPropertyName))
        table.ExtendedProperties[extendedPropertyName] = obj;
      else
        table.ExtendedProperties.Add(extendedPropertyName, obj);
    }

    private static void CleanExtendedPropertyObject(DataTable table, string extendedPropertyName)
    {
      if (table.ExtendedProperties.ContainsKey(extendedPropertyName))
      {
        table.ExtendedProperties[extendedPropertyName] = null;
        table.ExtendedProperties.Remove(extendedPropertyName);
      }
    }

    /// <summary>
    /// Any other missing name returns default(T). A stored value of a different type makes the cast
    /// throw InvalidCastException.
    /// </summary>
    internal static T GetExtendedPropertyObject<T>(DataTable table, string extendedPropertyName)
    {
      // W przypadku obiektu atrybutu DAL jest to zarazem metoda jego utworzenia!

      if (table.ExtendedProperties.ContainsKey(extendedPropertyName))
        return (T)table.ExtendedProperties[extendedPropertyName];

      if (extendedPropertyName == "ExtendedAttribute")
      {
        DALMaker.MoveAttrs2ExtendedProp(table);
        return (T)table.ExtendedProperties["ExtendedAttribute"];
      }

      return default(T);
    }

    #endregion


    /// <summary>
    /// A request without a referenced table succeeds with nothing queued and pack null. Otherwise
    /// the table-level ProcessSave does the work, and its messages are appended to this result.
    /// </summary>
    internal static IResult ProcessSave(IDALInternalRequest req, out DefferedWritePackage pack)
    {
      pack = null;

      CResult result =
        EVRIVIKParamsValidator.Validate(DALResource.ProcessWrite,
          new CParamValidator("req", req));

      if (result.Error)
        return result;

      try
      {
        DataTable dt = req.ActReference;
        if (dt != null)
          result.Append(ProcessSave(dt, req, out pack));
      }
      catch (Exception ex)
      {
        result.Add(ex);
      }

      return result;
    }

    #endregion
  }
  #endregion
}
