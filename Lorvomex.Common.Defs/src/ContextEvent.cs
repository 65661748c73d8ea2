/*
 * Delivers context-change events to subscribers on background threads. DispatchThreadsPool owns an
 * immediate and a delayed DispatchElementQueue, each drained by a DispatchThreadsSet of
 * DispatchThread workers, and Dispatch routes each DispatchElement by its subscriber's IsDelayed
 * flag. A worker peeks and takes the head element under the queue lock, records when it entered
 * client code and invokes the handler. A watchdog thread in the pool replaces workers stuck in
 * client code, tops each set up to its initial size and grows or shrinks it toward one thread per
 * queued task. With a session open, one pool is shared per session and reference-counted.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using Lorvomex.Common.Defs;

namespace Lorvomex.Common.Defs
{
    #region Dispatch Thread Class
    /// <summary>
    /// Note: Thread CANNOT be restarted.
    /// </summary>
    class DispatchThread : IDisposable
    {
        /// <summary>
        /// Milliseconds a worker may stay inside a client handler before IsHijacked reports true
        /// and the watchdog replaces it.
        /// </summary>
        const int MAX_CLIENT_INTERVAL_TO_HIJACK = 2000;
        const int DISPATCH_SLEEP_INTERVAL = 5;
        Thread dispatchThread;
        ManualResetEventEx synchro = new ManualResetEventEx();
        /// <summary>
        /// Element seen at the queue head on the last pass, or the one being delivered; it is set
        /// even when the element is not yet taken, and cleared in the finally after delivery.
        /// </summary>
        DispatchElement nowDispatching = null;
        /// <summary>
        /// True only between taking an element and finishing its handler; CancelDispatching refuses
        /// to abort while it is set.
        /// </summary>
        bool inClientCode = false;
        DateTime stampOfClientEntry;
        ManualResetEventEx exitRequested = null;
        string name = null;
        DispatchElementQueue queue = null;
        /// <summary>
        /// Guards nowDispatching, inClientCode and the entry stamp against CancelDispatching and
        /// the delivery finally block.
        /// </summary>
        readonly object stateLock = new object();

        public DispatchThread(string name, DispatchElementQueue queue)
        {
            this.name = name;
            this.queue = queue;
            this.nowDispatching = null;
            this.exitRequested = new ManualResetEventEx();
            this.inClientCode = false;
            // The worker starts at once, so the queue must be assigned before this call.
            this.dispatchThread = FCommonServer.StartThreadWithSession(
                new ThreadStart(DispatchThreadMethod),
                this.name);
        }

        public bool DispatchingToClient(ContextChangedEvHandler clientHandler)
        {
            // Taking the queue lock means the answer cannot change while the loop moves an element
            // from the queue into nowDispatching, which also holds this lock.
            lock (queue)
            {
                if (this.nowDispatching != null && this.nowDispatching.Client.ClientHandler == clientHandler)
                {
                    return true;
                }
            }
            return false;
        }

        public bool CancelDispatching(object forClient)
        {
            lock (stateLock)
            {
                DispatchElement current = nowDispatching;
                // Matches on the handler's target object, so any delegate of the same target
                // object qualifies, not just the same handler.
                if (current != null && current.Client.ClientHandler.Target == forClient)
                {
                    if (inClientCode) // can not cancel
                        return false;
                    lock (this.dispatchThread)
                    {
                        // The aborted worker is replaced under the same name and queue, so the set
                        // that holds this object keeps a live thread; an element only peeked, not
                        // taken, stays in the queue for the new worker.
                        this.dispatchThread.Abort();
                        dispatchThread = FCommonServer.StartThreadWithSession(new ThreadStart(DispatchThreadMethod), this.name, ThreadPriority.Normal, true);
                        return true;
                    }
                }
            }
            return false;
        }

        public void ExitImmediatelyWhenReady()
        {
            // The exit flag is raised before waking the thread so the loop sees it on its next
            // check and leaves instead of taking another element.
            this.exitRequested.Set();
            if (this.synchro.Set())
            {
                // Gives the worker half a second to finish its current pass before it is aborted.
                if (!dispatchThread.Join(500))
                    dispatchThread.Abort();
            }
            else
            {
                dispatchThread.Abort();
            }
        }
        
        public bool Dispatching { get { return (this.nowDispatching != null); } }

        public bool IsHijacked
        {
            get
            {
                // Example: a handler entered 2500 ms ago gives 2500 > 2000, so the thread counts
                // as hijacked; one outside client code never does.
                if (this.inClientCode)
                    return (CtxTimeProvider.GetDate().Subtract(this.stampOfClientEntry).TotalMilliseconds > MAX_CLIENT_INTERVAL_TO_HIJACK);
                return false;
            }
        }

        public string Name { get { return name; } set { this.name = value; } }

        /// <summary>
        /// Entry point of dispatching thread.
        /// </summary>
        void DispatchThreadMethod()
        {
            while (!this.exitRequested.IsSet)
            {
                DispatchElement element = null;
                bool break1DirFlag = false;
                // Queue lock first, then stateLock; keeping both for the peek and the take means
                // no other worker can take the head between them, which the Peek/Get comparison
                // below checks.
                lock (queue)
                lock (stateLock)
                {
                    this.nowDispatching = queue.Peek();
                    if (nowDispatching != null)
                    {
                        int ttd = this.nowDispatching.Client.TimeToDeliver;
                        // Only an element whose client's TimeToDeliver is 2 or less is taken;
                        // otherwise it stays at the head and this pass goes on to the wait below.
                        if (ttd <= 2)
                        {
                            element = queue.Get();
                            if (element != this.nowDispatching)
                                throw new ContextException("Internal Error: .Peek() != .Get()");
                            this.stampOfClientEntry = CtxTimeProvider.GetDate();
                            this.inClientCode = true;
                        }
                    }
                    else
                        break1DirFlag = true;

                }
                if (break1DirFlag/*there is nothing to dispatch*/ || element == null)
                {
                    // Blocks until the queue signals it has items or exit is requested, so an idle
                    // worker does not spin.
                    WaitHandle.WaitAny(new WaitHandle[] {
                        queue.QueueNotEmptyEvent,
                        this.exitRequested
                    });
                    if (exitRequested.IsSet)
                        break;
                    Thread.SpinWait(2);
                }
                else
                {
                    // Handler exceptions are swallowed so one failing subscriber does not end the
                    // worker loop.
                    try
                    {
                        nowDispatching.DoDelivery();
                    }
                    catch (Exception)
                    {
                    }
                    finally
                    {
                        // Clearing both fields under stateLock stops CancelDispatching from
                        // aborting the thread after delivery has finished.
                        lock (stateLock)
                        {
                            this.inClientCode = false;
                            nowDispatching = null;
                        }
                    }
                }
            }
       }

        #region IDisposable Members

        public void Dispose()
        {
            // Same order as ExitImmediatelyWhenReady: set the exit flag, wake the thread, then
            // give it 100 ms to end before aborting it.
            this.exitRequested.Set();
            bool r = this.synchro.Set();
            if (!r || dispatchThread != null && ((dispatchThread.ThreadState | ThreadState.Running) != 0 || (dispatchThread.ThreadState | ThreadState.WaitSleepJoin) != 0 || (dispatchThread.ThreadState | ThreadState.Suspended) != 0))
            {
               
                if (!this.dispatchThread.Join(100))
                    if (dispatchThread != null)
                        this.dispatchThread.Abort();
            }
        }

        #endregion
    }
    #endregion

    #region Dispatch Threads Set Class
    /// <summary>
    /// Sorted set of workers keyed by thread name; the pool also locks this object directly while
    /// it enumerates or resizes the set, and Monitor locks are reentrant, so these methods can run
    /// inside those locks.
    /// </summary>
    class DispatchThreadsSet : SortedDictionary<string, DispatchThread>
    {
        private string name;
        public DispatchThreadsSet(string name)
            :base()
        {
            this.name = name;
        }
        /// <summary>
        /// The new methods hide the dictionary's own members, so the lock applies only to calls
        /// made through a DispatchThreadsSet reference.
        /// </summary>
        new public void Add(string key, DispatchThread thread)
        {
            lock (this)
                base.Add(key, thread);
        }

        new public void Remove(string key)
        {
            lock (this)
                base.Remove(key);
        }

        new public void Clear()
        {
            lock (this)
                base.Clear();
        }

        public string Name { get { return this.name; } }

        /// <summary>
        /// Asks every worker to abort if it is on the element's handler target; workers already
        /// inside client code refuse and keep running.
        /// </summary>
        public void CancelPending(DispatchElement element)
        {
            lock (this)
            {
                foreach (KeyValuePair<string, DispatchThread> p in this)
                {
                    p.Value.CancelDispatching(element.Client.ClientHandler.Target);
                }
            }
        }
    }
    #endregion

    #region Dispatch Threads Pool Class

    class DispatchThreadsPool : IDisposable
    {
        #region RefCounter utility class
        /// <summary>
        /// Counts users of the session's shared pool; it has no locking of its own and is only
        /// changed under the lock on the session data.
        /// </summary>
        class RefCounter
        {
            int count = 0;
            public int Count { get { return this.count; } }
            public bool Unused
            {
                get
                {
                    return this.Count == 0;
                }
            }
            public void Use()
            {
                this.count++;
            }

            public void Release()
            {
                // Clamps at zero so an extra release cannot leave a negative count that a later
                // Use would fail to bring back to one.
                this.count--;
                if(this.count < 0)
                    this.count = 0;
            }
        }

        #endregion

        class SessionData
        {
            public DispatchThreadsPool sharedThreadPool = null;
            public RefCounter sharedThreadPoolRefCounter = new RefCounter();
        }

        /// <summary>
        /// Creates the data on first access and stores it in the current session, so later reads,
        /// and locks on the result, use the same instance for that session.
        /// </summary>
        static SessionData _SessionData
        {
            get
            {
                SessionData sd = FCommonServer.CurrentSession.GetData<SessionData>("{FF989432-8CE3-4c65-B90E-B210ACA55F12}");
                if (sd == null)
                {
                    sd = new SessionData();
                    FCommonServer.CurrentSession["{FF989432-8CE3-4c65-B90E-B210ACA55F12}"] = sd;
                }
                return sd;
            }
        }

        const int WATCHDOG_SLEEP_INTERVAL = 200;
        const int MAX_NUM_OF_IMMEDIATE_DISPATCH_THREADS = 12;
        const int MAX_NUM_OF_DELAYED_DISPATCH_THREADS = 12;
        /// <summary>
        /// Target of one queued task per thread; the optimize phase leaves the set alone when the
        /// real ratio is above this by less than 20 percent.
        /// </summary>
        static readonly Decimal OPTIMAL_TASKS_TO_THREADS_RATIO = 1.0M;
        DispatchThreadsSet delayedDispatchThreads = null;
        DispatchThreadsSet immediateDispatchThreads = null;
        Thread watchdog;
        ManualResetEventEx exitRequired = new ManualResetEventEx();
        string threadPoolName = null;
        bool isShared = false;
        int initialImmediateThreads = 0;
        int initialDelayedThreads = 0;
        DispatchElementQueue immediateQueue;
        DispatchElementQueue delayedQueue;

        private DispatchThreadsPool(string threadPoolName, int immediateThreads, int delayedThreads, bool isShared)
        {
            this.threadPoolName = threadPoolName;
            this.isShared = isShared;
            this.immediateQueue = new DispatchElementQueue(DispatchQueueWorkMode.WorkAsImmediateQueue);
            this.delayedQueue = new DispatchElementQueue(DispatchQueueWorkMode.WorkAsDelayedQueue);
            // The watchdog starts before the thread sets are built, which is why its loop tests
            // them for null.
            this.watchdog = FCommonServer.StartThreadWithSession(new ThreadStart(WatchdogThreadMethod),
                string.Format("{0}__WATCHDOG", this.threadPoolName), ThreadPriority.AboveNormal);
            // Requested counts are capped at 12 per set; these capped values become the floor the
            // revival and optimize phases keep.
            this.initialImmediateThreads = immediateThreads < MAX_NUM_OF_IMMEDIATE_DISPATCH_THREADS ? immediateThreads : MAX_NUM_OF_IMMEDIATE_DISPATCH_THREADS;
            immediateDispatchThreads = new DispatchThreadsSet("IMMEDIATE");
            _PerformRevitalPhase(immediateDispatchThreads, initialImmediateThreads, immediateQueue);
            initialDelayedThreads = delayedThreads < MAX_NUM_OF_DELAYED_DISPATCH_THREADS ? delayedThreads : MAX_NUM_OF_DELAYED_DISPATCH_THREADS;
            delayedDispatchThreads = new DispatchThreadsSet("DELAYED");
            _PerformRevitalPhase(delayedDispatchThreads, initialDelayedThreads, delayedQueue);
        }

        /// <summary>
        /// Every 200 ms, or sooner when exit is signalled, runs recycle, then revival to refill,
        /// and at most every 750 ms the optimize phase, first for the immediate set and then for
        /// the delayed one. Any exception ends the watchdog silently.
        /// </summary>
        private void WatchdogThreadMethod()
        {
            try
            {

                DateTime lastOptimized = DateTime.MinValue;
                TimeSpan optimizePeriod = TimeSpan.FromMilliseconds(750);
                while (!this.exitRequired.IsSet)
                {
                    bool doOptimize = DateTime.Now.Subtract(lastOptimized) > optimizePeriod;
                    if (this.immediateDispatchThreads != null)
                    {
                        _PerformRecyclePhase(this.immediateDispatchThreads, immediateQueue);
                        _PerformRevitalPhase(this.immediateDispatchThreads, this.initialImmediateThreads, this.immediateQueue);
                        if (doOptimize)
                            _PerformOptimizePhase(this.immediateDispatchThreads, this.immediateQueue,
                                OPTIMAL_TASKS_TO_THREADS_RATIO, this.initialImmediateThreads, MAX_NUM_OF_IMMEDIATE_DISPATCH_THREADS);
                    }
                    if (this.exitRequired.IsSet)
                        break;

                    if (this.delayedDispatchThreads != null)
                    {
                        _PerformRecyclePhase(this.delayedDispatchThreads, delayedQueue);
                        _PerformRevitalPhase(this.delayedDispatchThreads, this.initialDelayedThreads, this.delayedQueue);
                        if (doOptimize)
                            _PerformOptimizePhase(this.delayedDispatchThreads, this.delayedQueue, OPTIMAL_TASKS_TO_THREADS_RATIO, this.initialDelayedThreads, MAX_NUM_OF_DELAYED_DISPATCH_THREADS);
                    }
                    if (doOptimize)
                        lastOptimized = DateTime.Now;

                    this.exitRequired.Wait(WATCHDOG_SLEEP_INTERVAL);
                }
            }
            catch (Exception)
            {
            }
        }

        private void _PerformOptimizePhase(DispatchThreadsSet threadsSet, DispatchElementQueue queue, decimal desiredT2TRatio, int minimalAcceptable, int maximalAcceptable)
        {
            lock (threadsSet)
            {
                int numTasks = queue.Count;
                // Example: 10 queued tasks on 4 threads gives 2.5, an overhead of 1.5 over the 1.0
                // target, so the set is resized.
                Decimal realT2TRatio = numTasks / (Decimal)threadsSet.Count;

                Decimal overhead = realT2TRatio - desiredT2TRatio;
                if (overhead > 0.0M && overhead < (0.2M * desiredT2TRatio))
                {
                    // meet acceptable ratio
                    return;
                }

                int overTasks = numTasks - threadsSet.Count;
                // Five percent of the surplus, rounded, with at least one thread either way.
                // Example: 10 tasks on 4 threads gives 6 × 0.05 = 0.3, rounded to 0, so one thread
                // is added; 0 tasks on 12 threads gives −0.6, rounded to −1, so one is removed.
                int threadNumberCorrection = (int)Math.Round(overTasks * 0.05M);
                if (threadNumberCorrection == 0)
                    threadNumberCorrection = overTasks < 0 ? -1 : 1;
                if (threadNumberCorrection > 0)
                {
                    for (int i = 0; i < threadNumberCorrection; i++)
                    {
                        // Growth stops at the maximum even if the correction asked for more.
                        if (threadsSet.Count >= maximalAcceptable)
                            return;
                        string threadName = string.Format("{0}__{2}_DISPATCH_THREAD_{1}", this.threadPoolName, Guid.NewGuid().ToString("N"), threadsSet.Name);
                        threadsSet.Add(threadName, new DispatchThread(threadName, queue));
                    }
                }
                else
                {
                    threadNumberCorrection = Math.Abs(threadNumberCorrection);
                    List<DispatchThread> oversetThreads = new List<DispatchThread>(threadNumberCorrection);
                    // Only idle threads, those with nothing at their queue head, are chosen for
                    // removal, up to the correction count.
                    foreach (KeyValuePair<string, DispatchThread> pair in threadsSet)
                    {
                        if (!pair.Value.Dispatching)
                        {
                            oversetThreads.Add(pair.Value);
                            if ((--threadNumberCorrection) == 0)
                                break;
                        }
                    }

                    foreach (DispatchThread dThread in oversetThreads)
                    {
                        // Shrinking never goes below the initial thread count.
                        if (threadsSet.Count <= minimalAcceptable)
                            return;
                        threadsSet.Remove(dThread.Name);
                        dThread.Dispose();
                    }
                }
            }
        }

        private void _PerformRevitalPhase(DispatchThreadsSet threadsSet, int desiredThreads, DispatchElementQueue queue)
        {
            lock (threadsSet)
            {
                // Adds threads until the set holds desiredThreads; a set already at or above that
                // size is left alone. Names carry a fresh GUID so keys do not collide.
                for (int i = threadsSet.Count; i < desiredThreads; i++)
                {
                    string threadName = string.Format("{0}__{2}_DISPATCH_THREAD_{1}", this.threadPoolName, Guid.NewGuid().ToString("N"), threadsSet.Name);
                    threadsSet.Add(threadName, new DispatchThread(threadName, queue));
                }
            }
        }

        private void _PerformRecyclePhase(DispatchThreadsSet targetThreadSet, DispatchElementQueue queue)
        {

            // Keys are gathered first and the set changed afterwards, because a SortedDictionary
            // cannot be modified while it is being enumerated.
            List<string> foundHijackedThreadKeys = new List<string>(4);
            lock (targetThreadSet)
            {
                foreach (KeyValuePair<string, DispatchThread> pairDThread in targetThreadSet)
                {
                    DispatchThread dThread = pairDThread.Value;
                    if (dThread != null && dThread.IsHijacked)
                    {
                        foundHijackedThreadKeys.Add(pairDThread.Key);
                    }
                }

                foreach (string hKey in foundHijackedThreadKeys)
                {
                    DispatchThread hThread = targetThreadSet[hKey];
                    // The stuck thread is told to exit and renamed, then a fresh worker takes its
                    // key on the same queue, so the set keeps its size.
                    hThread.ExitImmediatelyWhenReady();
                    hThread.Name = string.Format("USER_HIJACKED_{0}", hThread.Name);
                    targetThreadSet.Remove(hKey);
                    targetThreadSet.Add(hKey, new DispatchThread(hKey, queue));
                }
            }
        }

        internal bool PendingClient(ContextChangedEvHandler clientHandler)
        {
            // Checks queued elements and active workers under the queue lock, so an element being
            // moved from the queue into a worker cannot slip past both checks.
            lock (this.immediateQueue)
            {
                foreach (DispatchElement element in this.immediateQueue)
                {
                    if (element.Client.ClientHandler == clientHandler)
                        return true;
                }
                lock (this.immediateDispatchThreads)
                {
                    foreach (DispatchThread thread in this.immediateDispatchThreads.Values)
                    {
                        if (thread.DispatchingToClient(clientHandler))
                            return true;
                    }
                }
            }
            lock (this.delayedQueue)
            {
                foreach (DispatchElement element in this.delayedQueue)
                {
                    if (element.Client.ClientHandler == clientHandler)
                        return true;
                }
                lock (this.delayedDispatchThreads)
                {
                    foreach (DispatchThread thread in this.delayedDispatchThreads.Values)
                    {
                        if (thread.DispatchingToClient(clientHandler))
                            return true;
                    }
                }
            }
            return false;
        }

        public void Dispatch(DispatchElement element)
        {
            // SingleEvent first drops any undelivered element for the same client and cancels a
            // worker on it, then falls through to queue the new one like MultipleEvents; an
            // unknown mode throws ContextException.
            switch (element.Client.FloodControl)
            {
                default:
                    throw new ContextException(string.Format("Unimplemented FloodControl mode: {0}.", element.Client.FloodControl));
                case SubscribersFloodControl.SingleEvent:
                    _CancelDispatching(element);
                    goto case SubscribersFloodControl.MultipleEvents;
                case SubscribersFloodControl.MultipleEvents:
                    if (element.Client.IsDelayed)
                        this.delayedQueue.Put(element);
                    else
                        this.immediateQueue.Put(element);
                    break;
            }
        }

        private void _CancelDispatching(DispatchElement element)
        {
            _CancelDispatching(element, immediateDispatchThreads, immediateQueue);
            _CancelDispatching(element, delayedDispatchThreads, delayedQueue);

        }

        private void _CancelDispatching(DispatchElement element, DispatchThreadsSet dispatchThreadsSet, DispatchElementQueue queue)
        {
            // Both steps run for each queue regardless of which one the new element will go to.
            queue.DeleteElementIfContainsClient(element);
            dispatchThreadsSet.CancelPending(element);
        }

        public bool IsShared { get { return isShared; } }
        #region IDisposable Members

        bool disposed = false;
        public void Dispose()
        {
            if (!disposed)
            {
                _StopThreads();
                disposed = true;
            }
        }

        private void _StopThreads()
        {
            this.exitRequired.Set();
            // Waiting for the watchdog first stops it from recycling or refilling the sets while
            // their threads are being shut down.
            this.watchdog.Join();
            // terminating dispatching threads IMMEDIATELY
            // there are no interest in WHAT are only could be delivered,
            // exit IMMEDIATELY
            foreach (string key in this.immediateDispatchThreads.Keys)
            {
                this.immediateDispatchThreads[key].ExitImmediatelyWhenReady();
            }
            foreach (string key in this.delayedDispatchThreads.Keys)
            {               
                this.delayedDispatchThreads[key].ExitImmediatelyWhenReady();
            }
            // destroy threads
            foreach (string key in this.immediateDispatchThreads.Keys)
            {
                this.immediateDispatchThreads[key].Dispose();
            }
            foreach (string key in this.delayedDispatchThreads.Keys)
            {
                this.delayedDispatchThreads[key].Dispose();
            }
            this.immediateDispatchThreads.Clear();
            this.delayedDispatchThreads.Clear();
        }
        #endregion

        #region Wait Handle functionality

        /// <summary>
        /// Gathers the wait handles both queues report for this context element, locking each queue
        /// in turn.
        /// </summary>
        internal List<WaitHandle> ReturnWaitHandles(IContextElement contextElement)
        {
            List<WaitHandle> toReturn = new List<WaitHandle>();
            lock (this.immediateQueue)
            {
                toReturn.AddRange(this.immediateQueue.ReturnWaitHandles(contextElement));
            }
            lock (this.delayedQueue)
            {
                toReturn.AddRange(this.delayedQueue.ReturnWaitHandles(contextElement));
            }
            return toReturn;
        }

        /// <summary>
        /// Same as the overload above, but for a whole context.
        /// </summary>
        internal List<WaitHandle> ReturnWaitHandles(IContext context)
        {
            List<WaitHandle> toReturn = new List<WaitHandle>();
            lock (this.immediateQueue)
            {
                toReturn.AddRange(this.immediateQueue.ReturnWaitHandles(context));
            }
            lock (this.delayedQueue)
            {
                toReturn.AddRange(this.delayedQueue.ReturnWaitHandles(context));
            }
            return toReturn;
        }

        #endregion

        internal static DispatchThreadsPool CreateThreadPool(string threadPoolName, int immediateThreadsCount, int delayedThreadCount)
        {
            // With a session open, every caller gets the one shared pool, named SHARED_THREAD_POOL
            // and created on first request, and each call adds a reference; without a session a
            // new private pool is built, named uniquely when no name is given.
            if (FCommonServer.CurrentSessionOpened)
            {
                lock (_SessionData)
                {
                    if (_SessionData.sharedThreadPool == null)
                    {
                        _SessionData.sharedThreadPool = new DispatchThreadsPool(
                            "SHARED_THREAD_POOL",
                            immediateThreadsCount,
                            immediateThreadsCount,
                            true);
                    }
                    _SessionData.sharedThreadPoolRefCounter.Use();
                    return _SessionData.sharedThreadPool;
                }
            }
            return new DispatchThreadsPool(string.IsNullOrEmpty(threadPoolName) ? EVRIVIKUtility.UniqueStringId : threadPoolName, immediateThreadsCount, immediateThreadsCount, false);
        }

        /// <summary>
        /// A shared pool is stopped only when its last reference is released; any other pool, or
        /// any pool when no session is open, is stopped at once.
        /// </summary>
        internal static void DismissThreadPool(DispatchThreadsPool threadPool)
        {
            bool pleaseKill = false;
            if (FCommonServer.CurrentSessionOpened)
            {
                lock (_SessionData)
                {
                    if (object.ReferenceEquals(_SessionData.sharedThreadPool, threadPool))
                    {
                        _SessionData.sharedThreadPoolRefCounter.Release();
                        if (_SessionData.sharedThreadPoolRefCounter.Unused)
                            pleaseKill = true;
                    }
                    else
                        pleaseKill = true;
                }
            }
            else
            {
                pleaseKill = true;
            }
            if (pleaseKill)
            {
                threadPool._StopThreads();
                threadPool.Dispose();
            }
        }
    }
    #endregion

    #region Event Queue Element Class
    /// <summary>
    /// Pairs event arguments with one subscriber and a wait handle that stays unsignalled until
    /// delivery completes.
    /// </summary>
    class DispatchElement : IDisposable
    {
        ContextEventArgs args;
        Subscriber client;
        ManualResetEvent waitHandle = null;

        public DispatchElement(ContextEventArgs args, Subscriber client)
        {
            this.waitHandle = new ManualResetEvent(false);
            this.args = args;
            this.client = client;
        }

        public ContextEventArgs Arguments { get { return args; } }
        public Subscriber Client { get { return client; } }
        public WaitHandle WaitHandle { get { return waitHandle; } }

        public void DoDelivery()
        {
            // The handler is called with a null sender; the handle is set only when it returns
            // normally, so if it throws, anyone waiting on the handle is not released by this
            // call.
            Client.ClientHandler.DynamicInvoke(null, Arguments);
            waitHandle.Set();
        }

        #region IDisposable members
        bool disposed = false;
        public void Dispose()
        {
            if (!disposed)
            {
                // Closing the handle and nulling it make WaitHandle return null afterwards; the
                // flag keeps a second call from failing.
                this.waitHandle.Close();
                this.waitHandle = null;
                disposed = true;
            }
        }
        #endregion
    }
    #endregion
}
