/*
 * Stores and reads notification values as binary-serialized blobs through three stored procedures.
 * It also runs a per-session background thread that polls the history procedure and hands new rows
 * to a registered callback. All mutable state lives in a per-session object reached through
 * SessionData, so each server session has its own flags, thread and events. Work follows a module
 * controller: entering Working installs the table if needed, registers NH with FContext and starts
 * the polling thread, while WorkingStopping stops the thread and unregisters the handler. The
 * public read and save methods call Initialize first and return without touching the database when
 * the table keeps no history.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Runtime.Serialization;
using System.Threading;

using Lorvomex.Common.Application;
using Lorvomex.Common.Defs;
using Lorvomex.Common.DAL;
using Lorvomex.Common.Defs.Tracing;

namespace Lorvomex.Common.Services.Notifications
{
  /// <summary>
  /// Static service class for notifications.
  /// </summary>
  static public class FNotifications
  {
    /// <summary>
    /// Per-session state for the service; SessionData creates one instance lazily and stores it in
    /// the current session, so these fields are not shared between sessions.
    /// </summary>
    private class FNotifications_SessionData
    {
      /// <summary>
      /// True while Initialize or Deinitialize is doing its work, so a nested call on the same
      /// thread (which the lock does not block) returns at once instead of repeating the steps.
      /// </summary>
      public bool Initializing = false;

      /// <summary>
      /// Set by Initialize when the table's extended attribute reports HistoryType.None; SaveValue,
      /// ReadValues and ReadValuesHistory then return early with no database call.
      /// </summary>
      public bool NotificationsServiceTurnedOff = false;
      public bool HandlerAttached = false;

      /// <summary>
      /// Serves both as the initialized flag and as the lock object for Initialize and
      /// Deinitialize.
      /// </summary>
      public BoolLock Initialized = new BoolLock(false);
      /// <summary>
      /// Polling watermarks: each poll asks for rows from this time and above this id, then
      /// advances both from the rows it got.
      /// </summary>
      public DateTime LastReadValueTime = EVRIVIKDateTime.Now;
      public int LastReadValueId = 0;
      /// <summary>
      /// Minimum gap between polls, and also how long StopThread waits for the thread to exit
      /// before aborting it.
      /// </summary>
      public TimeSpan SynchroPeriod = TimeSpan.FromSeconds(30);
      public bool ThreadStopRequest = false;
      public Thread Thread = null;
      /// <summary>
      /// Pulsed after each successful poll; NH.CurrentWaitHandles hands it out so waiters can wake
      /// when new values may have arrived.
      /// </summary>
      public AutoResetEvent doneSynchronization = new AutoResetEvent(false);
      public bool NotificationsNeeded = false;
      /// <summary>
      /// Created by StartThread together with eventNoSubscribers and closed by StopThread; while it
      /// is reset the polling loop blocks in WaitOne.
      /// </summary>
      public ManualResetEvent eventSubscribersAvailable = null;
      /// <summary>
      /// The inverse of eventSubscribersAvailable: _WorkRequirementChange sets this one when
      /// notifications are not needed and resets it when they are.
      /// </summary>
      public ManualResetEvent eventNoSubscribers = null;
      /// <summary>
      /// Guards the check-and-replace of doneSynchronization followed by its Set and Reset in the
      /// polling thread.
      /// </summary>
      public object safeEventChange = new object();
      public NotificationChangesCallbackDelegate NotifChangesCallback = null;

      /// <summary>
      /// Resets the watermarks to the current time and id zero, so polling starts from the moment
      /// of initialization, then marks the service initialized.
      /// </summary>
      public void Initialize()
      {
        LastReadValueTime = EVRIVIKDateTime.Now;
        LastReadValueId = 0;
        Initialized.State = true;
      }

      public void Deinitialize()
      {
        Initialized.State = false;
      }
    }

    #region NH - notification handler
    /// <summary>
    /// Handler registered with FContext: it forwards reads and saves to the static methods and lets
    /// the context set the change callback and switch polling on or off.
    /// </summary>
    class NH : INotificationHandler
    {
      #region INotificationHandler Members

      public IResult ReadValues( string context, string key, DateTime fromTime, out List<NotificationValue> values )
      {
        return FNotifications.ReadValues( context, key, fromTime, out values );
      }

      public IResult ReadValuesHistory( string context, string key, DateTime fromTime, int fromId, out int lastId, out List<NotificationValue> values )
      {
        return FNotifications.ReadValuesHistory( context, key, fromTime, fromId, out lastId, out values );
      }

      public IResult SaveValue( string context, string key, object value )
      {
        return FNotifications.SaveValue( context, key, value );
      }

      public IResult UseNotificationChangesCallback( NotificationChangesCallbackDelegate notificationChangesCallback )
      {
        CResult res = new CResult( "NotificationHandler.UseNotificationChangesCallback" );
        try
        {
          // The callback is invoked from the polling thread in SynchronizeToNewValues, not on the
          // caller's thread.
          SessionData.NotifChangesCallback = notificationChangesCallback;
        }
        catch ( Exception e )
        {
          res.Add( e );
        }
        return res;
      }

      public IResult NotificationRequirementChanged( bool NotificationsNeeded )
      {
        CResult res = new CResult( "NotificationHandler.NotificationRequirementChanged" );
        try
        {
          // The stored flag is what _WorkRequirementChange reads, so it must be written before
          // that call.
          SessionData.NotificationsNeeded = NotificationsNeeded;
          _WorkRequirementChange( SessionData.NotificationsNeeded );
        }
        catch ( Exception e )
        {
          res.Add( e );
        }
        return res;
      }

      public WaitHandle[] CurrentWaitHandles()
      {
        // Both handles come from the current session; eventNoSubscribers exists only between
        // StartThread and StopThread.
        return new WaitHandle[] { SessionData.doneSynchronization, SessionData.eventNoSubscribers };
      }
      #endregion
    }
    #endregion

    #region obsolete id
    [Obsolete( "Proszę nie używać tego identyikatora, należy podawać łańcuch znaków w postaci NazwaObiektu.NazwaAkcji", false )]
    [ObsoleteFrom( "15.0.508.0" )]
    public const string TRACE_ID = "fnotifications";
    #endregion

    #region Static fields
    /// <summary>
    /// Procedure names are registered as commands on the notifications table in
    /// DALFRegistration_RegisterEntitiesEvent and passed to DALFExec by the save and read methods.
    /// </summary>
    private static readonly string sp_SaveNotifications = "sp_SaveNotifications";
    private static readonly string sp_ReadNotifications = "sp_ReadNotifications";
    private static readonly string sp_ReadNotificationsHistory = "sp_ReadNotificationsHistory";
    /// <summary>
    /// Static, so one table schema is shared by all sessions; it is the command target, the install
    /// check subject and the source of the history setting.
    /// </summary>
    internal static readonly NotificationsDataSet.NotificationsDataTable notificationsDataTable = new NotificationsDataSet.NotificationsDataTable();
    /// <summary>
    /// Serialized in place of a null value by SaveValue; both read methods turn a deserialized
    /// string equal to it back into null.
    /// </summary>
    const string NULL_VALUE = "{A8B2E68A-CCAA-423e-B0C9-2CDB5E6B770D}";
    #endregion

    #region Static initialization

    /// <summary>
    /// Hooks session opening once per process, when the type is first used.
    /// </summary>
    static FNotifications()
    {
      FCommonServer.SessionOpened += new EventHandler<SessionArgs>( FCommonServer_SessionOpened );
    }

    /// <summary>
    /// Calling it forces the static constructor to run, which hooks SessionOpened.
    /// </summary>
    public static void StaticConstruct()
    {
    }
    #endregion

    #region Session initialization/uninitialization
    static void FCommonServer_SessionOpened( object sender, SessionArgs e )
    {
      // Runs for every opened session, adding the entity registration handler each time.
      DALFRegistration.RegisterEntitiesEvent += new DALFRegistration.RegisterEntitiesEventHandler( DALFRegistration_RegisterEntitiesEvent );
    }

    /// <summary>
    /// Looks up this service's state in the current session under the class name "FNotifications",
    /// creating and storing it on first access; every member reads state through here.
    /// </summary>
    private static FNotifications_SessionData SessionData
    {
      get
      {
        string key = typeof( FNotifications ).Name;
        FNotifications_SessionData data = FCommonServer.CurrentSession.GetData<FNotifications_SessionData>( key );
        if ( data == null )
        {
          data = new FNotifications_SessionData();
          FCommonServer.CurrentSession[key] = data;
        }
        return data;
      }
    }

    /// <summary>
    /// Initializes service.
    /// </summary>
    public static IResult Initialize()
    {
      CResult res = CResult.New( "Initialize" );
      try
      {
        // The lock is held through the whole start-up, so a concurrent Initialize or Deinitialize
        // on another thread waits until it finishes.
        lock ( SessionData.Initialized )
        {
          // Returns the empty result when already initialized or when a start-up or shutdown is in
          // progress on this thread.
          if ( SessionData.Initializing || SessionData.Initialized )
            return res;

          try
          {
            // Moves the table's attributes into ExtendedProperties so the ExtendedAttribute lookup
            // on the next line can find them.
            DALMaker.MoveAttrs2ExtendedProp( notificationsDataTable );
            DALExtendedPropAttribute i_ext = notificationsDataTable.ExtendedProperties["ExtendedAttribute"] as DALExtendedPropAttribute;
            // The service is only marked off here; start-up continues, so the thread and handler
            // still start.
            if ( i_ext != null && i_ext.ProvideHistory == HistoryType.None )
              SessionData.NotificationsServiceTurnedOff = true;

            SessionData.Initializing = true;
            // Listen to controller change requests.

            IModule module;
            // CResult.Verify turns a failed lookup into an exception, which the catch below adds
            // to the result.
            CResult.Verify( FModules.GetModule( new Guid( "{FAC69B63-B58D-41DD-B19E-C9C5F0782C8E}" ), out module ) );
            module.Controller.ModuleStateChanged += new ModuleStateChangedEventHandler( Controller_ModuleStateChanged );

            // If the module is already working, no Working state change will arrive, so work has
            // to start now.
            if ( module.Controller.State == ModuleState.Working )
              _InitWorking();

            SessionData.Initialize();
          }
          catch ( Exception e )
          {
            res.Add( e );
          }
          finally
          {
            // Cleared in finally so a failure does not leave later calls returning early forever.
            SessionData.Initializing = false;
          }
        }
      }
      catch ( Exception e )
      {
        res.Add( e );
      }
      return res;
    }

    /// <summary>
    /// Deinitializes service.
    /// </summary>
    internal static IResult Deinitialize()
    {
      CResult res = new CResult( "Deinitialize" );
      try
      {
        lock ( SessionData.Initialized )
        {
          // Shutdown only runs when initialized and nothing else is in progress on this thread.
          if ( SessionData.Initializing || !SessionData.Initialized )
            return res;

          try
          {
            SessionData.Initializing = true;
            _DoneWorking();
            SessionData.Deinitialize();
          }
          finally
          {
            SessionData.Initializing = false;
          }
        }
      }
      catch ( Exception e )
      {
        res.Add( e );
      }
      return res;
    }
    #endregion

    #region Controller integration
    static void Controller_ModuleStateChanged( object sender, ModuleStateChangedEventArgs args )
    {
      // On Working, _InitWorking may already have run inside Initialize; repeating it is harmless
      // because installation happens only when the table is missing, the handler is registered
      // once and StartThread returns while the thread is alive. Other states are ignored.
      switch ( args.CurrentState )
      {
        case ModuleState.Working:
          {
            CResult.Verify( Initialize() );
            _InitWorking();
          }
          break;

        case ModuleState.WorkingStopping:
          {
            CResult.Verify( Deinitialize() );
          }
          break;
      }
    }
    #endregion

    #region Working methods
    static void _InitWorking()
    {
      bool isInstalled;
      // Creates the notifications table on first use if the installer reports it missing.
      CResult.Verify( FDALInstaller.IsTableInstalled( notificationsDataTable, null, out isInstalled ) );
      if ( !isInstalled )
        CResult.Verify( FDALInstaller.InstallTable( notificationsDataTable ) );

      if ( !SessionData.HandlerAttached )
      {
        CResult.Verify( FContext.RegisterNotificationHandler( new NH() ) );
        SessionData.HandlerAttached = true;
      }
      // The thread starts blocked; the requirement change right after opens its gate if
      // notifications are already needed.
      StartThread();
      _WorkRequirementChange( SessionData.NotificationsNeeded );
    }

    static void _DoneWorking()
    {
      // The thread is stopped before the handler is reset so no poll runs against a detached
      // handler.
      StopThread();
      if ( SessionData.HandlerAttached )
      {
        CResult.Verify( FContext.ResetNotificationHandler() );
        SessionData.HandlerAttached = false;
      }
    }

    /// <summary>
    /// Acts on the stored NotificationsNeeded flag; the events are touched only while a thread
    /// exists, because StartThread creates them and StopThread closes them.
    /// </summary>
    static internal void _WorkRequirementChange( bool p )
    {
      if ( SessionData.NotificationsNeeded )
      {
        if ( SessionData.Thread != null )
        {
          SessionData.eventNoSubscribers.Reset();
          SessionData.eventSubscribersAvailable.Set();
        }
      }
      else
      {
        if ( SessionData.Thread != null )
        {
          SessionData.eventSubscribersAvailable.Reset();
          SessionData.eventNoSubscribers.Set();
        }
      }
    }

    static void StartThread()
    {
      // The stop flag is cleared even when the thread is still alive, so a pending stop request is
      // cancelled.
      SessionData.ThreadStopRequest = false;
      if ( SessionData.Thread != null && SessionData.Thread.IsAlive )
        return;
      // Fresh events start with no subscribers: the gate closed and eventNoSubscribers set.
      SessionData.eventSubscribersAvailable = new ManualResetEvent( false );
      SessionData.eventNoSubscribers = new ManualResetEvent( true );

      SessionData.doneSynchronization.Reset();
      SessionData.Thread = FCommonServer.StartThreadWithSession( new ThreadStart( SynchroProcThread ), 
                                                             String.Format("{0}_SynchroThread", typeof(FNotifications).Name), ThreadPriority.Normal, true );
    }

    static void StopThread()
    {
      if ( SessionData.Thread != null )
      {
        // Setting the gate after the stop flag wakes a thread blocked in WaitOne so it can see the
        // flag and leave the loop.
        SessionData.ThreadStopRequest = true;
        SessionData.eventSubscribersAvailable.Set();
        // Waits up to SynchroPeriod, 30 seconds by default, then aborts; the thread procedure
        // swallows the resulting ThreadAbortException.
        if ( !SessionData.Thread.Join( SessionData.SynchroPeriod ) )
          SessionData.Thread.Abort();
        SessionData.Thread = null;
      }
      SessionData.doneSynchronization.Reset();
      if ( SessionData.eventSubscribersAvailable != null )
      {
        SessionData.eventSubscribersAvailable.Close();
        SessionData.eventSubscribersAvailable = null;
      }
      if ( SessionData.eventNoSubscribers != null )
      {
        SessionData.eventNoSubscribers.Close();
        SessionData.eventNoSubscribers = null;
      }
    }

    /// <summary>
    /// Loop of the polling thread: block on the gate, poll when at least SynchroPeriod has passed
    /// since the last attempt, then sleep 100 ms; the first poll happens as soon as the gate opens
    /// because nextSynchro starts at the thread's start time.
    /// </summary>
    static void SynchroProcThread()
    {
      try
      {
        DateTime nextSynchro = DateTime.Now;

        int i_errCount = 0;
        bool i_errAborted = false;

        while ( !SessionData.ThreadStopRequest )
        {
          SessionData.eventSubscribersAvailable.WaitOne();

          // Checked again after waking, since StopThread sets the gate only to release the thread.
          if ( SessionData.ThreadStopRequest )
            break;

          if ( nextSynchro < DateTime.Now )
          {
            try
            {
              SynchronizeToNewValues();
              lock ( SessionData.safeEventChange )
              {
                // Recreates the event if its handle has been closed or is invalid so Set can still
                // be called.
                if ( SessionData.doneSynchronization.SafeWaitHandle.IsClosed || SessionData.doneSynchronization.SafeWaitHandle.IsInvalid )
                  SessionData.doneSynchronization = new AutoResetEvent( false );

                // Set releases one thread waiting on the auto-reset event; the immediate Reset
                // clears the signal if nobody was waiting, so a later waiter does not see a stale
                // one.
                SessionData.doneSynchronization.Set();
                SessionData.doneSynchronization.Reset();
              }
            }
            catch ( Exception e )
            {
              // Errors 1 through 19 are traced; the 20th writes one verbose note that tracing
              // stops, and later errors are counted silently.
              ++i_errCount;
              if ( i_errCount < 20 && !i_errAborted )
                FTrace.TraceEvent( EVRIVIKTraceEventType.Error, "Notifications.Failed", "Error synchronizying notifications", e );
              else
              {
                if ( !i_errAborted )
                {
                  i_errAborted = true;
                  FTrace.TraceEvent( EVRIVIKTraceEventType.Verbose, "Notifications.Abort", "Aborting further tracing info: too many errors" );
                }
              }
            }
            // Set after failures too, so a failed poll is retried only after a full period.
            nextSynchro = DateTime.Now + SessionData.SynchroPeriod;
          }

          // Keeps the loop from spinning while the gate stays open between polls.
          Thread.Sleep( 100 );
        }

      }
      catch ( ThreadAbortException )
      {
      }
      catch ( Exception e )
      {
        FTrace.TraceEvent( EVRIVIKTraceEventType.Error, "Notifications.Failed", "FNotifications thread-proc error. Details further", e );
      }
    }

    static void SynchronizeToNewValues()
    {
      List<NotificationValue> values;
      // Example: with LastReadValueId 41 the read asks for ids from 42; if the last row returned
      // has id 45, the watermark moves to 45.
      int minId = SessionData.LastReadValueId + 1;
      int afterId;
      EVRIVIKUtility.Verify( ReadValuesHistory( null, null, SessionData.LastReadValueTime, minId, out afterId, out values ) );
      // With no rows afterId stays -1, so the watermark keeps its value.
      if ( afterId > SessionData.LastReadValueId )
        SessionData.LastReadValueId = afterId;
      foreach ( NotificationValue v in values )
      {
        // The time watermark moves to the newest LastModified among the rows read, never
        // backwards.
        if ( v.LastModified > SessionData.LastReadValueTime )
          SessionData.LastReadValueTime = v.LastModified;
      }
      // The callback fires only when rows arrived and a callback is set; the watermarks have
      // already advanced, so those rows are not read again.
      if ( values.Count > 0 && SessionData.NotifChangesCallback != null )
        SessionData.NotifChangesCallback( values );
    }
    #endregion

    #region RegisterEntitiesEvent delegate method
    static IResult DALFRegistration_RegisterEntitiesEvent( DALFRegistration.RegisterEntitiesEventArgs e )
    {
      CResult res = CResult.New( "DALFRegistration_RegisterEntitiesEvent" );
      try
      {
        // Registers the dataset's entities first, then each procedure as a command on the
        // notifications table; the first failure ends the method with its result in res.
        if ( !res.Check( DALFRegistration.RegisterEntitiesDefault( new NotificationsDataSet() ) ) )
          return res;

        if ( !res.Check( DALFRegistration.AddCommand( notificationsDataTable.TableName, sp_ReadNotifications ) ) )
          return res;

        if ( !res.Check( DALFRegistration.AddCommand( notificationsDataTable.TableName, sp_SaveNotifications ) ) )
          return res;

        if ( !res.Check( DALFRegistration.AddCommand( notificationsDataTable.TableName, sp_ReadNotificationsHistory ) ) )
          return res;
      }
      catch ( Exception exc )
      {
        res.Add( exc );
      }
      return res;
    }
    #endregion

    #region Public methods
    /// <summary>
    /// Gets name of the service.
    /// </summary>
    static public string ServiceName
    {
      get
      {
        return typeof( FNotifications ).Name;
      }
    }

    /// <summary>
    /// For example, ResultName("SaveValue") gives "FNotifications.SaveValue".
    /// </summary>
    static private string ResultName( string name )
    {
      return String.Format( "{0}.{1}", ServiceName, name );
    }

    static public IResult SaveValue( string context, string key, object value )
    {
      // Only context and key are validated; value may be null.
      CResult res = EVRIVIKParamsValidator.Validate( ResultName( "SaveValue" ),
                                                 new CParamValidator( "context", context ),
                                                 new CParamValidator( "key", key ) );
      if ( !res )
        return res;
      if ( !res.Check( Initialize() ) )
        return res;

      // When the service is off the call ends with the validation and initialization result and
      // nothing is stored.
      if ( SessionData.NotificationsServiceTurnedOff )
        return res;

      try
      {
        IFormatter formatter = null;
        if ( !res.Check( FFormatter.GetBinaryFormatter( out formatter ) ) )
          return res;
        if ( value == null )
          value = NULL_VALUE;
        byte[] bytes;
        using ( MemoryStream s = new MemoryStream() )
        {
          formatter.Serialize( s, value );
          // The serialized bytes are taken after the stream closes its using block, from the array
          // copy made by ToArray.
          bytes = s.ToArray();
        }

        // Writes under the current session's RuntimeUID; the Update output parameter is supplied
        // but its value is not read here.
        IDALResult r = DALFExec.ExecuteCmd( new CDALRequest( sp_SaveNotifications,
                                      notificationsDataTable,
                                      null,
                                      null,
                        null, new DALParameter[]{ new DALParameter( "Context", DbType.String, context, ParameterDirection.Input ),
                                                  new DALParameter( "Key", DbType.String, key, ParameterDirection.Input ),
                                                  new DALParameter( "Value", DbType.Binary, bytes, ParameterDirection.Input ),
                                                  new DALParameter( "Update", DbType.Boolean, false, ParameterDirection.Output ),
                                                  new DALParameter( "SessionGuid", DbType.Guid, FCommonServer.CurrentSession.RuntimeUID, ParameterDirection.Input ) },
                                        ResultSetModifiers.None ) { CreateParametersForColumns = false } );
        if ( !res.Check( r ) )
          return res;
      }
      catch ( Exception e )
      {
        res.Add( e );
      }
      return res;
    }

    static public IResult ReadValues( string context, string key, DateTime fromTime, out List<NotificationValue> values )
    {
      CResult res = EVRIVIKParamsValidator.Validate( ResultName( "ReadValues" ) );
      // Assigned before any early return so callers always receive a non-null list, empty when
      // validation, initialization or the query yields nothing.
      values = new List<NotificationValue>();
      if ( !res )
        return res;
      if ( !res.Check( Initialize() ) )
        return res;

      if ( SessionData.NotificationsServiceTurnedOff )
        return res;

      try
      {
        IDALResult r = DALFExec.ExecuteCmd( new CDALRequest( sp_ReadNotifications, 
                                                              notificationsDataTable, null, null, null,
                                                              new DALParameter[]{ new DALParameter( "Context", DbType.String, (context != null) ? context : DBNull.Value, ParameterDirection.Input ),
                                                              new DALParameter( "Key", DbType.String, (key != null)? key : DBNull.Value, ParameterDirection.Input ),
                                                              new DALParameter( "FromTime", DbType.DateTime, fromTime, ParameterDirection.Input ) },
                                                              ResultSetModifiers.DataReader )
                                                            { CreateParametersForColumns = false } );
        if ( !res.Check( r ) )
          return res;
        // No reader leaves the list empty with a successful result.
        if ( r.DataReader == null )
          return res;
        using ( DALDataReader dr = r.DataReader )
        {
          values = new List<NotificationValue>();
          while ( dr.Read() )
          {
            NotificationValue nv = new NotificationValue();
            // Columns are read by position 0 to 7, so the procedure's result set must keep this
            // order.
            nv.Context = dr.GetString( 0 );
            nv.Key = dr.GetString( 1 );
            var val = dr.GetValue( 2 );
            byte[] bytes = val as byte[];
            nv.SessionUID = dr.GetGuid( 3 );
            nv.LastModified = dr.GetDateTime( 4 );
            nv.ModifiedBy = dr.GetGuid( 5 );
            nv.Host = dr.GetString( 6 );
            nv.Client = dr.GetString( 7 );
            using ( var s = new MemoryStream( bytes ) )
            {
              s.Seek( 0, SeekOrigin.Begin );
              IFormatter formatter = null;
              // A formatter failure ends the call with the rows read so far left in the list.
              if ( !res.Check( FFormatter.GetBinaryFormatter( out formatter ) ) )
                return res;
              nv.Value = formatter.Deserialize( s );
            }
            if ( nv.Value is string && (string)nv.Value == NULL_VALUE )
              nv.Value = null;
            values.Add( nv );
          }
        }
      }
      catch ( Exception e )
      {
        res.Add( e );
      }
      return res;
    }

    static public IResult ReadValuesHistory( string context, string key, DateTime fromTime, int fromId, out int lastId, out List<NotificationValue> values )
    {
      CResult res = EVRIVIKParamsValidator.Validate( ResultName( "ReadValuesHistory" ) );
      values = new List<NotificationValue>();
      // Stays -1 unless at least one row is read; then it ends as the id in column 8 of the final
      // row, which SynchronizeToNewValues uses as its next watermark.
      lastId = -1;
      if ( !res )
        return res;
      if ( !res.Check( Initialize() ) )
        return res;

      if ( SessionData.NotificationsServiceTurnedOff )
        return res;

      try
      {
        IDALResult r = DALFExec.ExecuteCmd( new CDALRequest( sp_ReadNotificationsHistory,
                                                              notificationsDataTable, null, null, null,
                                                              new DALParameter[]{ new DALParameter( "Context", DbType.String, (context != null) ? context : DBNull.Value, ParameterDirection.Input ),
                                                              new DALParameter( "Key", DbType.String, (key != null) ? key : DBNull.Value, ParameterDirection.Input ),
                                                              new DALParameter( "FromTime", DbType.DateTime, fromTime, ParameterDirection.Input ),
                                                              new DALParameter( "FromId", DbType.Int32, fromId, ParameterDirection.Input ) },
                                                              ResultSetModifiers.DataReader )
                                                            { CreateParametersForColumns = false } );
        if ( !res.Check( r ) )
          return res;
        if ( r.DataReader == null )
          return res;
        using ( DALDataReader dr = r.DataReader )
        {
          values = new List<NotificationValue>();
          while ( dr.Read() )
          {
            NotificationValue nv = new NotificationValue();
            nv.Context = dr.GetString( 0 );
            nv.Key = dr.GetString( 1 );
            var val = dr.GetValue( 2 );
            byte[] bytes = val as byte[];
            nv.SessionUID = dr.GetGuid( 3 );
            nv.LastModified = dr.GetDateTime( 4 );
            nv.ModifiedBy = dr.GetGuid( 5 );
            nv.Host = dr.GetString( 6 );
            nv.Client = dr.GetString( 7 );
            lastId = dr.GetInt32( 8 );
            using ( var s = new MemoryStream( bytes ) )
            {
              s.Seek( 0, SeekOrigin.Begin );
              IFormatter formatter = null;
              // Unlike ReadValues, this asks the formatter factory with two extra false arguments.
              if ( !res.Check( FFormatter.GetBinaryFormatter( out formatter, false, false ) ) )
                return res;
              nv.Value = formatter.Deserialize( s );
            }
            if ( nv.Value is string && (string)nv.Value == NULL_VALUE )
              nv.Value = null;
            values.Add( nv );
          }
        }
      }
      catch ( Exception e )
      {
        res.Add( e );
      }
      return res;
    }

    #endregion
  }
}
