/*
 * Runs background worker servers on their own threads and manages groups of them. EVRIVIKServer
 * starts a session-aware thread through FCommonServer.StartThreadWithSession and runs the
 * subclass's _Run on it. Under synchroLock it tracks whether _Run is executing, why the thread
 * ended, any error, and a per-run result, and it raises Done when the thread ends. Stop, Kill,
 * Run, RunAndWait and Result refuse calls made from the server's own thread. ServerGroup is a List
 * that does membership changes under the collection's SyncRoot, raises adding and removing events,
 * starts and stops its members, and polls until members report running, turning failures into
 * ServerNotRunningException. A counter kept in the current session records how many started
 * servers have not yet been released.
 */
using System;
using System.Threading;
using Lorvomex.Common.Resources;
using Lorvomex.Common.Defs.Tracing;

namespace Lorvomex.Common.Defs.Server
{
   /// <summary>
   /// Event payload carrying one item, used by ServerGroup's membership events; the setter lets a
   /// handler replace the item in the args object.
   /// </summary>
   [global::System.Runtime.InteropServices.ComVisible(false)]
   public class ItemEventArgs<T>:EventArgs
   {
      private T item; public ItemEventArgs(T item) { this.item = item; }
      public T Item { get { return item; } set { item = value; } }
   }

   [global::System.Runtime.InteropServices.ComVisible(false)]
   public class ServerGroup : System.Collections.Generic.List<EVRIVIKServer>
   {
      public ServerGroup()
         : base()
      { }

      /// <summary>
      /// Null throws ArgumentException. A server not yet in the group is added through the hiding
      /// Add, so the add events fire. A server that is already running is left alone.
      /// </summary>
      public void Run(EVRIVIKServer srv)
      {
         if (srv == null)
            throw new ArgumentException();
         if (!Contains(srv))
            Add(srv);
         if (!srv.Running)
            srv.Run();
      }

      public void RunAll()
      {
         // Monitor locks are reentrant, so the nested locks taken by Run and Add on the same
         // thread do not block here.
         lock (((System.Collections.ICollection)this).SyncRoot)
         {
            foreach (EVRIVIKServer o in this)
               Run(o);
         }
      }

      /// <summary>
      /// Only members can be stopped. TimeSpan.MaxValue makes the server join its thread without a
      /// time limit and without killing it, so this call blocks until the thread ends.
      /// </summary>
      public void Stop(EVRIVIKServer srv)
      {
         if (!Contains(srv))
            throw new ArgumentException();
         if (srv.Running)
            srv.Stop(TimeSpan.MaxValue, false);
      }

      public void StopAll()
      {
         StopAll(true);
      }

      public void StopAll(bool stopInReverseOrder)
      {
         lock (((System.Collections.ICollection)this).SyncRoot)
         {
            // The list is reversed in place so that members stop from last to first; for example
            // [A,B,C] stops C, then B, then A.
            if (stopInReverseOrder)
               Reverse();
            try
            {
               foreach (EVRIVIKServer o in this)
               {
                  Stop(o);
               }
            }
            finally
            {
               // Restores the original order even when a Stop throws, so [A,B,C] is back in that
               // order afterwards.
               if (stopInReverseOrder)
                  Reverse();
            }
         }
      }

      /// <summary>
      /// Membership events are raised only by the hiding Add, Remove, RemoveAt and the methods
      /// built on them; calls made through a List&lt;T&gt; or interface reference reach the base
      /// methods and raise nothing.
      /// </summary>
      internal event EventHandler<ItemEventArgs<EVRIVIKServer>> ServerAdded;
      internal event EventHandler<ItemEventArgs<EVRIVIKServer>> ServerAdding;
      internal event EventHandler<ItemEventArgs<EVRIVIKServer>> ServerRemoved;
      internal event EventHandler<ItemEventArgs<EVRIVIKServer>> ServerRemoving;

      private void OnServerAdding(EVRIVIKServer server)
      {
         if (ServerAdding != null)
            ServerAdding(this, new ItemEventArgs<EVRIVIKServer>(server));
      }

      private void OnServerAdded(EVRIVIKServer server)
      {
         if (ServerAdded != null)
            ServerAdded(this, new ItemEventArgs<EVRIVIKServer>(server));
      }

      private void OnServerRemoved(EVRIVIKServer server)
      {
         if (ServerRemoved != null)
            ServerRemoved(this, new ItemEventArgs<EVRIVIKServer>(server));
      }

      private void OnServerRemoving(EVRIVIKServer server)
      {
         if (ServerRemoving != null)
            ServerRemoving(this, new ItemEventArgs<EVRIVIKServer>(server));
      }

      /// <summary>
      /// Adding fires before insertion and Added after it, so a handler that throws in ServerAdding
      /// prevents the insert. Duplicates are not rejected here.
      /// </summary>
      public new void Add(EVRIVIKServer server)
      {
         lock (((System.Collections.ICollection)this).SyncRoot)
         {
            OnServerAdding(server);
            base.Add(server);
            OnServerAdded(server);
         }
      }

      /// <summary>
      /// Each item goes through Add, so every server raises its own pair of events.
      /// </summary>
      public new void AddRange(System.Collections.Generic.IEnumerable<EVRIVIKServer> servers)
      {
         lock (((System.Collections.ICollection)this).SyncRoot)
         {
            foreach (EVRIVIKServer server in servers)
               Add(server);
         }
      }

      /// <summary>
      /// ServerRemoving fires even for a server that is not in the list. ServerRemoved fires only
      /// when base.Remove actually removed an item.
      /// </summary>
      public new bool Remove(EVRIVIKServer server)
      {
         lock (((System.Collections.ICollection)this).SyncRoot)
         {
            OnServerRemoving(server);
            bool result = base.Remove(server);
            if (result)
               OnServerRemoved(server);
            return result;
         }
      }

      /// <summary>
      /// Raises only ServerRemoved. An out-of-range index throws from the indexer before anything
      /// is removed.
      /// </summary>
      public new void RemoveAt(Int32 index)
      {
         lock (((System.Collections.ICollection)this).SyncRoot)
         {
            EVRIVIKServer item = this[index];
            base.RemoveAt(index);
            OnServerRemoved(item);
         }
      }

      public new Int32 RemoveAll(Predicate<EVRIVIKServer> predicate)
      {
         Int32 result = 0;
         lock (((System.Collections.ICollection)this).SyncRoot)
         {
            // The index advances only when an item is kept, because each removal shifts later
            // items down. For [A,B,C] with A and B matching: A is removed at 0, B is removed at 0,
            // C is kept and i becomes 1, and the result is 2.
            for (int i = 0; i < this.Count; )
               if (predicate(this[i]))
               {
                  this.RemoveAt(i);
                  result++;
               }
               else
                  i++;
         }
         return result;
      }

      public new void RemoveRange(Int32 index, Int32 count)
      {
         lock (((System.Collections.ICollection)this).SyncRoot)
         {
            // The same index is removed count times because the list shifts left after each
            // removal; for [A,B,C,D] with index 1 and count 2, B and then C are removed.
            for (int i = 0; i < count; i++)
               RemoveAt(index);
         }
      }

      private Boolean _RemoveAllPredicate(EVRIVIKServer srv) { return true; }
      
      /// <summary>
      /// Clearing goes through RemoveAll with an always-true predicate, so ServerRemoved is raised
      /// for every server, one at a time.
      /// </summary>
      public new void Clear()
      {
         RemoveAll(this._RemoveAllPredicate);
      }

      /// <summary>
      /// Returns the first member whose Name equals serverName using ordinal string equality, or
      /// null when there is none.
      /// </summary>
      public EVRIVIKServer this[String serverName]
      {
         get
         {
            lock (((System.Collections.ICollection)this).SyncRoot)
            {
               foreach (EVRIVIKServer srv in this)
                  if (srv.Name == serverName)
                     return srv;
               return null;
            }
         }
      }

      public void EnsureRunning(String serverName)
      {
         EnsureRunning(this[serverName]);
      }

      /// <summary>
      /// The default wait is 30 seconds.
      /// </summary>
      public void EnsureRunning(EVRIVIKServer server)
      {
         EnsureRunning(server, new TimeSpan(0, 0, 30));
      }

      /// <summary>
      /// Returns at once if the server is already running. Otherwise it polls once per second while
      /// the worker thread is alive but _Run has not yet set Running, and throws with a
      /// TimeoutException inside once more than the timeout has elapsed. If the thread dies first,
      /// the server's own result decides which exception is thrown.
      /// </summary>
      public void EnsureRunning(EVRIVIKServer server, TimeSpan timeout)
      {
         if (!server.Running)
         {
            DateTime start = EVRIVIKDateTime.Now;
            while (!server.Running && server.ThreadAlive)
            {
               if (EVRIVIKDateTime.Now.Subtract(start) > timeout)
                  throw new ServerNotRunningException(server, new CResult(EVRIVIKUtility.FormatString(FConfigResources.ServerTimedOutWhileCommunicating, server.Name), new TimeoutException()));
               Thread.Sleep(1000);
            }
            // The thread ended with an error result, so that result becomes the exception's
            // reason.
            if (!server.Running && (server.Result != null) && server.Result.Error)
               throw new ServerNotRunningException(server, server.Result);
            // The thread ended with no result or with a successful one, so a generic message is
            // built, and any existing result is attached to it for context.
            if (!server.Running && ((server.Result == null) || server.Result.Success))
            {
               String message = EVRIVIKUtility.FormatString(FConfigResources.ServerNotRunningButNoInfoWhy, server.Name);
               CResult cr = new CResult(message, new ServerNotRunningException(server, null));
               if (server.Result != null)
                  cr.Add(server.Result);
               throw new ServerNotRunningException(server, cr);
            }
         }
      }

      /// <summary>
      /// Waits on each member in turn, up to 30 seconds for each server that is not running, while
      /// holding the lock. The failures are collected instead of thrown, and an empty array means
      /// every member is running.
      /// </summary>
      public Server.ServerNotRunningException[] EnsureAllRunning()
      {
         System.Collections.Generic.List<ServerNotRunningException> res = new System.Collections.Generic.List<ServerNotRunningException>();
         lock (((System.Collections.ICollection)this).SyncRoot)
         {
            foreach (EVRIVIKServer srv in this)
            {
               try
               {
                  EnsureRunning(srv);
               }
               catch (ServerNotRunningException ex)
               {
                  res.Add(ex);
               }
            }
         }
         return res.ToArray();
      }
   }


   /// <summary>
   /// Only the reason is written during serialization. The server field is not stored, so Server is
   /// null on a deserialized instance.
   /// </summary>
   [global::System.Serializable]
   public class ServerNotRunningException : EVRIVIKException        
   {
      private EVRIVIKServer server;
      private IResult reason;

      private ServerNotRunningException() { }

      protected ServerNotRunningException(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context) :
         base(info, context)
      {
         reason = (CResult)info.GetValue("reason", typeof(CResult));
      }

      public override void GetObjectData(System.Runtime.Serialization.SerializationInfo information, System.Runtime.Serialization.StreamingContext context)
      {
         base.GetObjectData(information, context);
         // Stores a new CResult built from the reason, which matches the cast to CResult in the
         // deserializing constructor.
         information.AddValue("reason", new CResult(this.reason));
      }

      /// <summary>
      /// The exception message is built from the server's name, and the reason is wrapped in a new
      /// CResult.
      /// </summary>
      internal ServerNotRunningException(EVRIVIKServer server, IResult reason)
         : base(FConfigResources.EX_SERVER_NOT_RUNNING, server.Name)
      { this.server = server; this.reason = new CResult(reason); }
      
      public EVRIVIKServer Server { get { return server; } }
      public IResult Reason { get { return reason; } }
   }
   
   /// <summary>
   /// Subclasses implement _Run, which runs on the worker thread. It can read ExitRequested to
   /// notice a stop request, and _Stop can be overridden to wake it.
   /// </summary>
   public abstract class EVRIVIKServer : IDisposable
   {
      protected abstract void _Run();

      /// <summary>
      /// Gives each unnamed server a unique name built from a new GUID.
      /// </summary>
      public EVRIVIKServer()
         : this(EVRIVIKUtility.FormatString("EVRIVIKServer_{0}", Guid.NewGuid()))
      { }

      /// <summary>
      /// Per-session counter of started servers. Its SyncRoot is static, so lazy creation is
      /// serialized across all sessions.
      /// </summary>
      private class CSessionData
      {
         public static readonly Object SyncRoot = new object();
         private int _ServerSessionCount;
         public int ServerSessionCount { get { return _ServerSessionCount; } }
         public void IncServerSessionCount() { _ServerSessionCount++; }
         public void DecServerSessionCount() { _ServerSessionCount--; }
      }
      /// <summary>
      /// Creates the counter lazily, stores it in the current session under the type's name, and
      /// returns the same instance on later calls. The lock stops two threads from creating two
      /// counters.
      /// </summary>
      private static CSessionData SessionData
      {
         get
         {
            lock (CSessionData.SyncRoot)
            {
               String key = typeof(EVRIVIKServer).Name;
               CSessionData result = FCommonServer.CurrentSession.GetData<CSessionData>(key);
               if (result == null)
               {
                  result = new CSessionData();
                  FCommonServer.CurrentSession[key] = result;
               }
               return result;
            }
         }
      }

      /// <summary>
      /// Before a thread exists the stored value is returned, and it is applied when the thread
      /// starts. While a thread reference is held, reads and writes go to the live thread.
      /// </summary>
      public ThreadPriority Priority
      {
         get
         {
            if (workingThread == null)
               return requestedThreadPriority;
            else
               return workingThread.Priority;
         }
         set
         {
            requestedThreadPriority = value;
            if (workingThread != null)
               workingThread.Priority = value;
         }
      }

      protected void Log(EVRIVIKTraceEventType type, String message, params Object[] msgparams)
      {
         Log(type, message, msgparams, new Object[] { });
      }

      /// <summary>
      /// Formats the message with msgparams and traces it under the server's Name, with dataToLog
      /// attached as extra data.
      /// </summary>
      protected virtual void Log(EVRIVIKTraceEventType type, String message, Object[] msgparams, params Object[] dataToLog)
      {
         FTrace.TraceEvent(type, Name, EVRIVIKUtility.FormatString(message, msgparams), dataToLog);
      }

      internal event EventHandler Done;

      private String name;
      private Thread workingThread;
      private ThreadPriority requestedThreadPriority;
      private Object synchroLock = new object();
      private Exception error;
      /// <summary>
      /// Volatile, so the worker loop sees a stop request written by another thread without taking
      /// a lock.
      /// </summary>
      private volatile Boolean exitRequested;
      private CResult threadRunResult;
      private ServerStopReason stopReason = ServerStopReason.Unexpected;
      private Boolean m_Running;
      /// <summary>
      /// Makes the session counter fall at most once for each increment, however many times Stop,
      /// Dispose or Run release it.
      /// </summary>
      private Boolean sessionCounted;

      public EVRIVIKServer(String name)
      {
         this.name = name;
         workingThread = null;
         requestedThreadPriority = ThreadPriority.Normal;
      }

      /// <summary>
      /// True while at least one server started in the current session has not been released by
      /// Stop, Dispose or a restart.
      /// </summary>
      public static Boolean ServerSession()
      {
         return SessionData.ServerSessionCount > 0;
      }

      private static void _IncServerSessionCount()
      {
         if (FCommonServer.CurrentSessionOpened)
            lock (FCommonServer.CurrentSession)
               SessionData.IncServerSessionCount();
      }
      
      private static void _DecServerSessionCount()
      {
         if (FCommonServer.CurrentSessionOpened)
            lock (FCommonServer.CurrentSession)
               SessionData.DecServerSessionCount();
      }

      private void _ReleaseSessionCount()
      {
         if (!sessionCounted)
            return;
         sessionCounted = false;
         _DecServerSessionCount();
      }
      
      /// <summary>
      /// Stop and RunAndWait call Join on the worker thread, and a thread cannot finish joining
      /// itself, so calls from the worker are rejected.
      /// </summary>
      private void _EnsureNoCrossServerThreadCall(String errorMessage)
      {
         if (ThreadAlive && (Thread.CurrentThread.ManagedThreadId == workingThread.ManagedThreadId))
            throw new InvalidOperationException(errorMessage);
      }

      public Boolean ThreadAlive
      { get { return (workingThread != null) && workingThread.IsAlive; } }

      public Boolean Running
      { get { lock (synchroLock) return m_Running; } }

      /// <summary>
      /// Stop reasons are only reported once the server is not running.
      /// </summary>
      public ServerStopReason StopReason
      {
         get
         {
            if (Running)
               throw new InvalidOperationException();
            lock (synchroLock) return stopReason;
         }
      }

      public String Name { get { return name; } }

      protected Exception _Error
      {
         get { lock (synchroLock)return error; }
         private set { lock (synchroLock)error = value; }
      }

      /// <summary>
      /// Requests exit and waits zero time, so it returns while the thread may still be finishing.
      /// </summary>
      public void Stop()
      {
         _EnsureNoCrossServerThreadCall(EVRIVIKUtility.FormatString(FConfigResources.EX_SRV_INSIDE_THREAD_ACCESS_VIOLATION, "Stop"));
         __Stop(TimeSpan.Zero, false);
      }
      public void Stop(TimeSpan timeToWaitForFinish, bool killIfNotFinished)
      {
         _EnsureNoCrossServerThreadCall(EVRIVIKUtility.FormatString(FConfigResources.EX_SRV_INSIDE_THREAD_ACCESS_VIOLATION, "Stop"));
         __Stop(timeToWaitForFinish, killIfNotFinished);
      }
      public void Kill()
      {
         _EnsureNoCrossServerThreadCall(EVRIVIKUtility.FormatString(FConfigResources.EX_SRV_INSIDE_THREAD_ACCESS_VIOLATION, "Kill"));
         __Stop(TimeSpan.Zero, true);
      }
      /// <summary>
      /// With no live thread, only the session count is released. Otherwise it sets the exit flag,
      /// calls the _Stop hook, releases the count, and joins the thread. TimeSpan.MaxValue becomes
      /// an infinite join because Join(TimeSpan) rejects values above Int32.MaxValue milliseconds.
      /// On timeout, and only when killing was asked for, the thread is interrupted and aborted.
      /// </summary>
      private void __Stop(TimeSpan timeToWaitForFinish, bool killIfNotFinished)
      {
         if (!ThreadAlive)
         {
            _ReleaseSessionCount();
            return;
         }
         ExitRequested = true;
         _Stop();
         try
         {
            _ReleaseSessionCount();
            Boolean joinResult = timeToWaitForFinish == TimeSpan.MaxValue ?
               workingThread.Join(Timeout.Infinite) :
               workingThread.Join(timeToWaitForFinish);
            if (!joinResult)
            {
               if (killIfNotFinished)
               {
                  workingThread.Interrupt();
                  workingThread.Abort();
               }
            }
            // Set even when the join timed out and the thread was left running.
            stopReason = ServerStopReason.OnDemand;
         }
         finally
         {
            // The reference is dropped only when the thread is dead, so a thread that is still
            // alive stays reachable for a later Stop or Kill.
            if (!ThreadAlive)
               workingThread = null;
         }
      }

      protected Boolean ExitRequested
      {
         get { return exitRequested; }
         set { exitRequested = value; }
      }

      /// <summary>
      /// Starts the thread and returns without waiting, so Running may still be false right
      /// afterwards; EnsureRunning polls for this reason.
      /// </summary>
      public void Run()
      {
         _EnsureNoCrossServerThreadCall(EVRIVIKUtility.FormatString(FConfigResources.EX_SRV_INSIDE_THREAD_ACCESS_VIOLATION, "Run"));
         __Run();
      }

      /// <summary>
      /// Starts the server if it is not running, then waits for the thread to end or for the
      /// timeout, and merges the thread's result when its state is worse than success. Every
      /// exception, including the cross-thread check, is added to the returned result rather than
      /// thrown.
      /// </summary>
      public IResult RunAndWait(TimeSpan timeout)
      {
         CResult result = new CResult(EVRIVIKUtility.FormatString(FConfigResources.SrvStarting, Name));
         try
         {
            _EnsureNoCrossServerThreadCall(EVRIVIKUtility.FormatString(FConfigResources.EX_SRV_INSIDE_THREAD_ACCESS_VIOLATION, "RunAndWait"));
            if (!Running)
               __Run();
            if (workingThread != null)
            {
               if (timeout == TimeSpan.MaxValue)
                  workingThread.Join(Timeout.Infinite);
               else
                  workingThread.Join(timeout);
            }
            IResult threadResult = Result;
            if (threadResult.State > EResultStatus.success)
               result.Add(threadResult);
         }
         catch (Exception ex)
         {
            result.Add(ex);
         }

         return result;
      }

      public IResult RunAndWait()
      {
         return RunAndWait(TimeSpan.MaxValue);
      }

      protected virtual void _Stop()
      {
      }

      /// <summary>
      /// Throws if a thread is still alive. Any earlier count is released before a new one is
      /// taken, so a restarted server is counted once.
      /// </summary>
      private void __Run()
      {
         if (ThreadAlive)
            throw new InvalidOperationException();
         stopReason = ServerStopReason.Unexpected;
         _ReleaseSessionCount();
         _IncServerSessionCount();
         sessionCounted = true;
         workingThread = FCommonServer.StartThreadWithSession(_RunThreadMethod,
            name, requestedThreadPriority, RunInBackground);
      }

      /// <summary>
      /// Passed to FCommonServer.StartThreadWithSession when the thread starts; subclasses may
      /// override it.
      /// </summary>
      protected virtual bool RunInBackground { get { return true; } }

      /// <summary>
      /// Each run starts with the error cleared, the exit flag reset and a fresh result. Running is
      /// true only while _Run executes, and the inner finally clears it on any exit path. A normal
      /// return records FinishedWork, an abort records OnDemand, and any other exception records
      /// Unexpected together with the error.
      /// </summary>
      private void _RunThreadMethod()
      {
         try
         {
            _Error = null;
            ExitRequested = false;
            lock (synchroLock)
               threadRunResult = new CResult(EVRIVIKUtility.FormatString(FConfigResources.SrvRunThreadMethod, Name));
            try
            {
               try
               {
                  lock (synchroLock)
                     m_Running = true;
                  _Run();
                  lock (synchroLock)
                     stopReason = ServerStopReason.FinishedWork;
               }
               finally
               {
                  lock (synchroLock)
                     m_Running = false;
               }
            }
            catch (ThreadAbortException)
            {
               lock (synchroLock)
                  stopReason = ServerStopReason.OnDemand;
               Log(EVRIVIKTraceEventType.Warning, FConfigResources.EX_SRV_ABORTED, Name);
            }
         }
         catch (Exception ex)
         {
            lock (synchroLock)
               stopReason = ServerStopReason.Unexpected;
            _Error = ex;
            Log(EVRIVIKTraceEventType.Error, FConfigResources.EX_SRV_UNEXPECTEDLY_ENDED, new Object[] { Name, ex.Message }, new Object[] { ex });
         }
         finally
         {
            // Runs on every exit path, so Done is raised however the thread ended.
            _OnDone();
         }
      }

      /// <summary>
      /// Done is handed to FCommonServer.BeginInvoke rather than invoked directly.
      /// </summary>
      protected virtual void OnDone()
      {
         if (Done != null)
            FCommonServer.BeginInvoke(this, Done, EventArgs.Empty, null, null);
      }

      /// <summary>
      /// Swallows any exception from OnDone so that the thread's final step cannot throw.
      /// </summary>
      private void _OnDone()
      {
         try
         {
            OnDone();
         }
         catch { }
      }

      /// <summary>
      /// Usable only from the live worker thread, where _Run reads the result it is building.
      /// </summary>
      protected CResult ThreadRunResult
      {
         get
         {
            if (!ThreadAlive || (Thread.CurrentThread.ManagedThreadId != workingThread.ManagedThreadId))
               throw new InvalidOperationException(FConfigResources.EX_SRV_OUTSIDE_THREAD_ACCESS_VIOLATION);
            lock (synchroLock)
               return threadRunResult;
         }
         private set 
         {
            if (!ThreadAlive || (Thread.CurrentThread.ManagedThreadId != workingThread.ManagedThreadId))
               throw new InvalidOperationException(FConfigResources.EX_SRV_OUTSIDE_THREAD_ACCESS_VIOLATION);
            lock (synchroLock)
                threadRunResult = value;
         }
      }

      /// <summary>
      /// Builds a new CResult holding a copy of the thread's result, followed by any error; for
      /// example, after a crash it holds the progress copy and the exception. It may be called from
      /// any thread except the worker.
      /// </summary>
      public IResult Result
      {
         get
         {
            _EnsureNoCrossServerThreadCall(EVRIVIKUtility.FormatString(FConfigResources.EX_SRV_INSIDE_THREAD_ACCESS_VIOLATION, "Result"));
            CResult result = new CResult(EVRIVIKUtility.FormatString(FConfigResources.SrvWorkProgress, Name));
            lock (synchroLock)
               if (threadRunResult != null)
                  result.Add(new CResult(threadRunResult));
            if (_Error != null)
               result.Add(_Error);
            return result;
         }
      }

      private bool disposed;
      /// <summary>
      /// Gives the thread 100 seconds to stop on request, then logs an error and kills it if it is
      /// still alive. The session count is released in every case, and later calls do nothing.
      /// </summary>
      public void Dispose()
      {
         if (disposed) return;
         if (ThreadAlive)
         {
            __Stop(new TimeSpan(0, 0, 100), false);
            if (ThreadAlive)
            {
               Log(EVRIVIKTraceEventType.Error, FConfigResources.EX_SRV_THREAD_NOT_STOPPED_ON_TIME, Name);
               Kill();
            }
         }
         _ReleaseSessionCount();
         disposed = true;
      }
   }
}
