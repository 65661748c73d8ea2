/*
 * Runs a background task that resets cached dictionary values of classifications after elements
 * are modified locally, and defines the dimension exceptions and warnings. A local Modify change
 * on an element starts the task, unless FDatabase.Processing is set. The task holds a shared
 * resource lock and runs Phase1 then Phase2 in a loop until Phase2 finds no rows. Phase1 turns
 * each queued element record that has no classification id into one queue row per matching
 * classification. Phase2 processes those rows one per transaction, nulls the dimension value
 * columns for the element, raises ClasificationDictValuesRefreshed, and then purges old handled
 * rows. Logging off cancels the task and waits for it. The exception and warning types store their
 * identifiers under fixed serialization keys.
 */
using System;
using System.Data;
using System.Data.Common;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Runtime.Serialization;
using System.Threading;
using System.Threading.Tasks;

using Lorvomex.Common.DAL;
using Lorvomex.Common.Defs;
using Lorvomex.Common.Defs.Tracing;
using System.Linq;
using System.Collections.Concurrent;
using Lorvomex.Common.Users;

namespace Lorvomex.Common.StructTree.Struct
{
    #region Refresher class
    /// <summary>
    /// Keeps at most one refresh task at a time. currentTask and cancellationTokenSource are
    /// replaced under lockObj in StartTask and cleared again by OnTaskCompleted.
    /// </summary>
    public class ClasificationsDictValuesRefresher
    {
        /// <summary>
        /// Values written to and compared with the State column of queue rows, as ints: New is 0
        /// and Handled is 1. Reordering the members changes the stored values.
        /// </summary>
        private enum RecordStatus
        {
            New,
            Handled,
        }

        /// <summary>
        /// Serializes StartTask's creation of a task against StopTask's cancellation.
        /// </summary>
        private object lockObj = new object();

        /// <summary>
        /// Captured once at construction and re-entered through SessionScope on the worker thread
        /// and in the continuation, because both run on other threads.
        /// </summary>
        private string sessionId;
        private Task currentTask;
        private CancellationTokenSource cancellationTokenSource;
        /// <summary>
        /// Set on log off and cleared on log on. While it is set, faults and wait errors are not
        /// traced.
        /// </summary>
        private bool userIsLoggingOff;

        /// <summary>
        /// The three subscriptions are made here, so the instance reacts to element changes as soon
        /// as it exists. The session id is read only at this point.
        /// </summary>
        public ClasificationsDictValuesRefresher()
        {
            FElements.ElementChanged += new ResultEventHandler<ElementChangedEventArgs>(
             FElements_ElementChanged);

            FLoginService.UserLoggedOn += new ResultEventHandler<EventArgs>(
               FLoginService_UserLoggedOn);

            FLoginService.UserLoggingOff += new ResultEventHandler<EventArgs>(
               FLoginService_UserLoggingOff);

            sessionId = FCommonServer.CurrentSession.SessionId;
        }

        /// <summary>
        /// While FDatabase.Processing is true the flag keeps its previous value; otherwise the flag
        /// is reset so later faults are traced again.
        /// </summary>
        private IResult FLoginService_UserLoggedOn(object sender, EventArgs args)
        {
            CResult res = new CResult("ClasificationsDictValuesRefresher.FLoginService_UserLoggedOn");

            if (FDatabase.Processing)
            {
                return res;
            }

            userIsLoggingOff = false;

            return res;
        }

        /// <summary>
        /// The flag is set before StopTask, so the AggregateException from waiting on the cancelled
        /// task goes untraced.
        /// </summary>
        private IResult FLoginService_UserLoggingOff(object sender, EventArgs args)
        {
            CResult res = new CResult("ClasificationsDictValuesRefresher.FLoginService_UserLoggingOff");

            userIsLoggingOff = true;

            StopTask();

            return res;
        }

        /// <summary>
        /// Only locally originated Modify changes outside FDatabase.Processing start a run. Since
        /// StartTask returns while a task is active, a burst of changes leads to a single run.
        /// </summary>
        private IResult FElements_ElementChanged(object sender, ElementChangedEventArgs args)
        {
            CResult res = new CResult("ClasificationsDictValuesRefresher.FElements_ElementChanged");
            if (args.RemoteNotification != null)
            {
                return res;
            }
            if (FDatabase.Processing)
            {
                return res;
            }
            if (args.ChangeType != DataChangeType.Modify)
            {
                return res;
            }

            StartTask();

            return res;
        }

        /// <summary>
        /// Canceled and faulted tasks count as completed, so a finished task allows a new start
        /// even before OnTaskCompleted has cleared currentTask.
        /// </summary>
        public bool IsTaskActive
        {
            get { return currentTask != null && !currentTask.IsCompleted; }
        }

        public void StartTask()
        {
            // The check outside the lock skips locking on the common path. The repeat inside the
            // lock covers another thread that started a task in between.
            if (IsTaskActive)
            {
                return;
            }
            lock (lockObj)
            {
                if (IsTaskActive)
                {
                    return;
                }

                // Releases the token source left by a previous task whose continuation has not yet
                // cleared it.
                currentTask = null;
                if (cancellationTokenSource != null)
                {
                    cancellationTokenSource.Dispose();
                    cancellationTokenSource = null;
                }

                cancellationTokenSource = new CancellationTokenSource();
                var token = cancellationTokenSource.Token;
                // The task is created with the token, so a cancellation before it starts moves it
                // to Canceled without running the body.
                currentTask = new Task(() =>
                {
                    using (new SessionScope(sessionId))
                    {
                        // Pauses one second before working. Wait(token) ends the pause early with
                        // OperationCanceledException when the token is cancelled.
                        Task.Delay(TimeSpan.FromSeconds(1.0f)).Wait(token);
                        Lorvomex.Common.Defs.Tracing.FTrace.TraceInfo(@"Uruchomiono odświeżanie wartości słownikowych klasyfikacji",
                            "Classifications.RefreshDictValues");
                        token.ThrowIfCancellationRequested();

                        // The shared lock is taken on this name, and the finally block releases
                        // the same literal name. The finally block also runs when locking or a
                        // phase throws.
                        const string lockObjName = "ClasificationsDictValuesRefresher";
                        try
                        {
                            CResult.Verify(
                                FDALResourceLocks.LockResource(lockObjName, DALFLockTypeEnum.Shared
                            ));
                            // Phase1's result is ignored. The loop ends only when Phase2 processed
                            // no row, or when an exception, including cancellation, leaves it.
                            while (true)
                            {
                                this.Phase1(token);
                                if (!this.Phase2(token))
                                {
                                    break;
                                }
                            }
                        }
                        finally
                        {
                            CResult.Verify(
                                FDALResourceLocks.UnLockResource("ClasificationsDictValuesRefresher", DALFLockTypeEnum.Shared
                            ));
                        }
                    }
                }, token);
                // The continuation is attached before Start, so it runs for every outcome:
                // completed, faulted or canceled.
                currentTask.ContinueWith(OnTaskCompleted);

                currentTask.Start();
            }
        }

        /// <summary>
        /// Completions of a task that is no longer current are ignored. For the current one, a
        /// fault is traced unless a log off is under way, and the task fields are cleared without
        /// taking lockObj.
        /// </summary>
        private void OnTaskCompleted(Task completedtask)
        {
            if (completedtask == currentTask)
            {
                using (new SessionScope(sessionId))
                {
                    Lorvomex.Common.Defs.Tracing.FTrace.TraceInfo(@"Zakończono odświeżanie wartości słownikowych klasyfikacji",
                        "Classifications.RefreshDictValues");
                    if (!userIsLoggingOff)
                    {
                        // A cancellation raised with the task's own token ends the task as
                        // Canceled rather than Faulted, so it is not reported here.
                        if (completedtask.IsFaulted && completedtask.Exception != null)
                        {
                            FireErrorEventAsync(completedtask.Exception);
                        }
                    }
                    currentTask = null;
                    if (cancellationTokenSource != null)
                    {
                        cancellationTokenSource.Dispose();
                        cancellationTokenSource = null;
                    }
                }
            }
        }

        /// <summary>
        /// Cancels under the lock but waits outside it, so StartTask is not blocked while the task
        /// winds down. Returns at once when no task is active.
        /// </summary>
        private void StopTask()
        {
            try
            {
                Task theTask = currentTask;
                lock (lockObj)
                {
                    CancellationTokenSource ctSource = cancellationTokenSource;
                    if (!this.IsTaskActive)
                    {
                        return;
                    }

                    ctSource.Cancel();
                }
                // Blocks the log-off handler until the task ends. A canceled or faulted task makes
                // Wait throw AggregateException, which is caught below.
                theTask.Wait();
            }
            catch (AggregateException ex)
            {
                if (!userIsLoggingOff)
                {
                    FireErrorEventAsync(ex);
                }
            }
        }

        /// <summary>
        /// Traces only the exception message. The returned value is null and both callers discard
        /// it.
        /// </summary>
        private Task FireErrorEventAsync(Exception exception)
        {
            Lorvomex.Common.Defs.Tracing.FTrace.TraceError(
             @"Błąd odświeżania wartości słownikowych klasyfikacji: {0}",
             "Classifications.RefreshDictValues", exception.Message);
            return null;
        }

        /// <summary>
        /// Expands seed rows into per-classification rows inside one transaction. Returns false
        /// when no seed row exists, otherwise true.
        /// </summary>
        private bool Phase1(CancellationToken cancellationToken)
        {
            cancellationToken.ThrowIfCancellationRequested();

            using (TransScope workScope = new TransScope())
            {
                DataSetClasifications.ClasificationsToRefreshDataTable dtRefresh = new DataSetClasifications.ClasificationsToRefreshDataTable();
                // Seed rows are those with a null ClasificationId and State New.
                CResult.Verify(DALFExec.ExecuteCmd(
                    new CDALRequest(dtRefresh,
                        new CCondition(dtRefresh.ClasificationIdColumn, SSOperationType.IsNull),
                        new CCondition(dtRefresh.StateColumn, (int)RecordStatus.New))));
                if (dtRefresh.Count == 0)
                {
                    return false;
                }

                // New rows are gathered here and added only after the enumeration of dtRefresh,
                // because adding rows while enumerating the table would break the foreach.
                var newClasefications = new List<DataSetClasifications.ClasificationsToRefreshRow>();
                foreach (DataSetClasifications.ClasificationsToRefreshRow dr in dtRefresh)
                {
                    cancellationToken.ThrowIfCancellationRequested();

                    // Earlier iterations may already have marked this row Handled through the
                    // inner loop below. For example, with three seed rows for element 7, only the
                    // first queries classifications and the other two are skipped.
                    if (dr.State != (int)RecordStatus.Handled)
                    {
                        IElement elem;
                        // If no element is found, no classification rows are produced, but the
                        // seed row is still marked Handled.
                        CResult.Verify(FElements.GetElement(
                            new CIdentifier(dr.ElementId, Guid.Empty), out elem));
                        if (elem != null)
                        {
                            DataSetClasifications ds = new DataSetClasifications();
                            // Reads, through a data reader, the ids of classifications whose
                            // definition has a dimension of the element's kind and whose
                            // SaveDictValues is true. Each id read becomes a new row, so an id
                            // returned twice yields two rows.
                            IDALResult result =
                                 DALFExec.ExecuteCmd(new CDALRequest(
                                    CDALRequest.GetResCols(ds.Clasifications.IdColumn),
                                       new IJoinCriteria[] 
                                        {
                                         new CJoinCriteria(ds.Dimensions.IdColumn, 
                                            ds.ClasificationDims.DimensionsIdColumn,
                                            SSJoinType.LeftInner,
                                            new ICondition[] 
                                                { 
                                                    new CCondition(ds.Dimensions.ElementKindGuidColumn,
                                                        elem.ElementKind.GuidId)
                                                }),
                                         new CJoinCriteria(ds.ClasificationDims.ClasificationsDefIdColumn,
                                             ds.ClasificationsDef.IdColumn),
                                         new CJoinCriteria(ds.ClasificationsDef.IdColumn,
                                             ds.Clasifications.ClasificationsDefIdColumn,
                                             SSJoinType.LeftInner,
                                             new ICondition[] 
                                                { 
                                                    new CCondition(ds.Clasifications.SaveDictValuesColumn, true)
                                                })
                                        },
                                    null,
                                    null,
                                    ResultSetModifiers.DataReader));
                            using (result.DataReader)
                            {
                                while (result.DataReader.Read())
                                {
                                    cancellationToken.ThrowIfCancellationRequested();

                                    int clsId = result.DataReader.GetInt32(ds.Clasifications.IdColumn.ColumnName);

                                    // The row gets the table's schema but is not in the table
                                    // until it is added after the loop.
                                    DataSetClasifications.ClasificationsToRefreshRow dr2 = dtRefresh.NewClasificationsToRefreshRow();
                                    dr2.ElementId = dr.ElementId;
                                    dr2.ClasificationId = clsId;
                                    dr2.State = (int)RecordStatus.New;
                                    newClasefications.Add(dr2);
                                }
                            }
                        }
                        dr.State = (int)RecordStatus.Handled;

                        // Set Handled state in all related rows coming from the same source record (tt_id)
                        foreach (DataSetClasifications.ClasificationsToRefreshRow dr2 in dtRefresh)
                        {
                            if (dr2.IsClasificationIdNull())
                            {
                                if (dr2.ElementId == dr.ElementId && dr2.State == (int)RecordStatus.New)
                                {
                                    dr2.State = (int)RecordStatus.Handled;
                                }
                            }
                        }
                    }
                }
                if (newClasefications.Count > 0)
                {
                    newClasefications.ForEach((r) =>
                    {
                        dtRefresh.AddClasificationsToRefreshRow(r);
                    });
                }

                // GetChanges is null when nothing was modified or added, and then the save command
                // is skipped.
                if (dtRefresh.GetChanges() != null)
                {
                    CResult.Verify(DALFExec.ExecuteCmd(new CDALRequest("EVRIVIKReservedCommandSave", dtRefresh)));
                }
                // Commits the state changes and the new rows together. An exception before this
                // line leaves the scope without Complete.
                workScope.Complete();
                return true;
            }
        }

        /// <summary>
        /// Handles one queue row per transaction until none with State New and a classification id
        /// remains, then purges. Returns whether at least one row was handled.
        /// </summary>
        private bool Phase2(CancellationToken cancellationToken)
        {
            int cnt = 0;
            do
            {
                // Declared inside the loop, so every query compares Id with 0 and takes the
                // lowest-Id row still New. Progress comes from saving that row as Handled.
                int recordId = 0;
                IIdentifier changedClasificationId = null;
                using (TransScope workScope = new TransScope())
                {
                    DataSetClasifications.ClasificationsToRefreshDataTable dt = new DataSetClasifications.ClasificationsToRefreshDataTable();
                    // RowsToRetrieve of 1 together with the ordering on Id fetches just the first
                    // matching row.
                    CResult.Verify(
                     DALFExec.ExecuteCmd(new CDALRequest(dt,
                         new ICondition[] {
                          new CCondition(dt.ClasificationIdColumn, SSOperationType.IsNotNull),    
                          new CCondition(dt.StateColumn, (int)RecordStatus.New),
                          new CCondition(dt.IdColumn, SSOperationType.Greater, recordId)
                         },
                         new IOrderedCol[] { new COrderedCol(dt.IdColumn) },
                         null,
                         null,
                         ResultSetModifiers.None) { RowsToRetrieve = 1 })
                    );
                    // Leaves the do loop and goes on to the purge.
                    if (dt.Count == 0)
                    {
                        break;
                    }
                    cnt++;
                    // From the eleventh row on, each row waits one second first. For example, 15
                    // rows give 5 pauses, about 5 seconds. The wait is cancellable.
                    if (cnt > 10)
                    {
                        Task.Delay(TimeSpan.FromSeconds(1)).Wait(cancellationToken);
                    }

                    foreach (DataSetClasifications.ClasificationsToRefreshRow drRefresh in dt)
                    {
                        cancellationToken.ThrowIfCancellationRequested();

                        recordId = drRefresh.Id;
                        CIdentifier clsId = new CIdentifier(drRefresh.ClasificationId, Guid.Empty);
                        IClasification cls = null;
                        CResult.Verify(FClasifications.GetClasification(clsId, out cls));
                        // An unknown classification faults the task before Complete, so the row
                        // stays New.
                        if (cls == null)
                        {
                            throw new ClasificationNotFoundException(clsId);
                        }
                        changedClasificationId = cls.Id;

                        IElement elem;
                        CResult.Verify(FElements.GetElement(
                            new CIdentifier(drRefresh.ElementId, Guid.Empty), out elem));

                        if (elem != null)
                        {
                            // Where never yields null, so only the count check can take effect. An
                            // element whose kind matches no dimension is marked Handled without
                            // updates.
                            var dims = cls.ClasificationDef.ClasificationDimensions.Where(d => object.Equals(d.ElementKind, elem.ElementKind));
                            if (dims == null || dims.Count() == 0)
                            {
                                drRefresh.State = (int)RecordStatus.Handled;
                                continue;
                            }

                            foreach (IClasificationDimension clsDim in dims)
                            {
                                if (clsDim != null)
                                {
                                    string dimColName = FClasifications.DimColumnName(clsDim.Symbol);
                                    string dimValColName = FClasifications.GetDimColumnValueName(clsDim.Symbol);
                                    // Column names are derived from the dimension symbol. If
                                    // either column is missing from the classification table, that
                                    // dimension is skipped.
                                    DataTable clsTable = FClasifications.GetClasificationTable(cls.Id);
                                    DataColumn dimCol = clsTable.Columns[dimColName];
                                    DataColumn dimValCol = clsTable.Columns[dimValColName];
                                    if (dimCol != null && dimValCol != null)
                                    {
                                        cancellationToken.ThrowIfCancellationRequested();

                                        // Sets the value column to null in every row whose
                                        // dimension column holds the element's id: the int id when
                                        // UseIntFK is set, otherwise the Guid. For example, with
                                        // UseIntFK and IntId 42, the rows with 42 are cleared.
                                        CResult.Verify(DALFExec.ExecuteCmd(new CDALUpdateRequest(clsTable,
                                           new IUpdateItem[] { new CUpdateColumn(dimValCol, null) },
                                           new ICondition[] { 
                                                    new CCondition(dimCol, 
                                                        cls.UseIntFK 
                                                            ? elem.Id.IntId
                                                            : elem.Id.GuidId
                                                    ) 
                                           }
                                        )));
                                    }
                                }
                            }
                        }
                        // Also reached when the element no longer exists, so such rows are closed
                        // without updates.
                        drRefresh.State = (int)RecordStatus.Handled;
                    }
                    // Saves the row's Handled state in the same transaction as the column updates.
                    CResult.Verify(DALFExec.ExecuteCmd(new CDALRequest("EVRIVIKReservedCommandSave", dt)));
                    workScope.Complete();
                }
                // Raised after the transaction is committed, once per handled row, with that row's
                // classification id.
                this.FireClasificationDictValuesRefreshedEvent(changedClasificationId);
            } while (true);

            // Deletes Handled rows whose last-modified value is at least one day old. It runs
            // after every Phase2 call, even when no row was handled.
            using (TransScope workScope = new TransScope())
            {
                DataSetClasifications.ClasificationsToRefreshDataTable dt = new DataSetClasifications.ClasificationsToRefreshDataTable();
                // Adds the last-modified column to the table, which the condition below then looks
                // up by name.
                CResult.Verify(FDataHistory.InjectLastModifiedColumn(dt));
                DataColumn lastModifiedCol = dt.Columns["st_last_modified"];
                CResult.Verify(DALFExec.ExecuteCmd(new CDALDeleteRequest(dt,
                     new ICondition[] {
                                new CCondition(lastModifiedCol, SSOperationType.LessOrEqual, EVRIVIKDateTime.Now.AddDays(-1)),
                                new CCondition(dt.StateColumn, (int)RecordStatus.Handled)
                     }
                 )));
                workScope.Complete();
            }
            // true makes the task loop run Phase1 and Phase2 again.
            return cnt > 0;
        }

        #region RefreshValuesDoneEvent

        /// <summary>
        /// Raised on the worker thread, not on the thread that changed the element.
        /// </summary>
        public event EventHandler<DataChangedEventArgs> ClasificationDictValuesRefreshed;

        /// <summary>
        /// Exceptions thrown by subscribers are swallowed, so a failing handler cannot fault the
        /// refresh task.
        /// </summary>
        private void FireClasificationDictValuesRefreshedEvent(IIdentifier clasificationId)
        {
            try
            {
                if (ClasificationDictValuesRefreshed != null)
                {
                    ClasificationDictValuesRefreshed(this, new DataChangedEventArgs(clasificationId, DataChangeType.Modify));
                }
            }
            catch
            {
            }
        }
        #endregion

    }
    #endregion

    #region Exceptions and warnings
    /// <summary>
    /// Base class for all exceptions connected with dimensions
    /// </summary>
    [SerializableAttribute]
    [SuppressMessage("Microsoft.Usage", "CA2240:ImplementISerializableCorrectly")]
    public class DimensionException : ClasificationBaseException
    {
        /// <summary>
        /// Written and read under the key DimensionId, so GetObjectData and the serialization
        /// constructor must keep the same key.
        /// </summary>
        private IIdentifier id;

        protected DimensionException()
        { }

        /// <summary>
        /// Stores a new CIdentifier built from the given id rather than the caller's object.
        /// </summary>
        internal DimensionException(IIdentifier id, string msg)
            : base(msg)
        {
            this.id = new CIdentifier(id);
        }

        /// <summary>
        /// Restores the id that GetObjectData stored under DimensionId.
        /// </summary>
        protected DimensionException(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
            this.id = (IIdentifier)info.GetValue("DimensionId", typeof(IIdentifier));
        }

        public override void GetObjectData(SerializationInfo info, StreamingContext ctxt)
        {
            base.GetObjectData(info, ctxt);
            info.AddValue("DimensionId", DimensionId);
        }

        public IIdentifier DimensionId
        {
            get { return id; }
        }

    }

    /// <summary>
    /// Exception indicating that saving a dimension was canceled by external code
    /// </summary>
    [SerializableAttribute]
    [SuppressMessage("Microsoft.Usage", "CA2240:ImplementISerializableCorrectly")]
    public class DimensionChangeCancelledException : DimensionException
    {
        private DataChangeType typeOfChange;

        private DimensionChangeCancelledException()
        {
        }

        internal DimensionChangeCancelledException(IIdentifier id, DataChangeType typeofChange)
            : this(ClasificationsResources.DimensionChangeCancelledException, id, typeofChange)
        {

        }

        /// <summary>
        /// A null or empty message falls back to the resource text, which is the same text the
        /// shorter constructor passes.
        /// </summary>
        internal DimensionChangeCancelledException(string msg, IIdentifier id, DataChangeType typeOfChange)
            : base(id, string.IsNullOrEmpty(msg) ? ClasificationsResources.DimensionChangeCancelledException : msg)
        {
            this.typeOfChange = typeOfChange;
        }

        protected DimensionChangeCancelledException(SerializationInfo info, StreamingContext context)
            : base(info, context)
        { }

        public override void GetObjectData(SerializationInfo info, StreamingContext ctxt)
        {
            base.GetObjectData(info, ctxt);
        }

        public DataChangeType TypeOfChange { get { return this.typeOfChange; } }
    }



    /// <summary>
    /// Base class for all warnings connected with dimensions
    /// </summary>
    [SerializableAttribute]
    [SuppressMessage("Microsoft.Usage", "CA2240:ImplementISerializableCorrectly")]
    public abstract class DimensionWarning : EVRIVIKWarning
    {
        /// <summary>
        /// Stays null when the symbol constructor is used, so DimensionId is null and is serialized
        /// as null.
        /// </summary>
        private IIdentifier m_id;

        protected DimensionWarning()
        { }

        public DimensionWarning(IIdentifier id, string msg)
            : base(msg, id)
        {
            this.m_id = id;
        }

        /// <summary>
        /// Passes the symbol to the base warning and leaves m_id unset.
        /// </summary>
        public DimensionWarning(string symbol, string msg)
            : base(msg, symbol)
        {
        }

        protected DimensionWarning(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
            this.m_id = (IIdentifier)info.GetValue("DimensionId", typeof(IIdentifier));
        }

        public override void GetObjectData(SerializationInfo info, StreamingContext ctxt)
        {
            base.GetObjectData(info, ctxt);
            info.AddValue("DimensionId", DimensionId);
        }

        public IIdentifier DimensionId
        {
            get { return this.m_id; }
        }
    }

    ///<summary>
    ///Warning indicating that a dimension with a given identifier was not found.
    ///</summary>
    [SerializableAttribute]
    [SuppressMessage("Microsoft.Usage", "CA2240:ImplementISerializableCorrectly")]
    public class DimensionNotFoundWarning : DimensionWarning
    {
        private DimensionNotFoundWarning()
        { }

        /// <summary>
        /// The message is formatted from the dimension-not-found resource with the id.
        /// </summary>
        internal DimensionNotFoundWarning(IIdentifier id)
            : base(id, EVRIVIKUtility.FormatString(ClasificationsResources.DimensionNotFound, id))
        { }

        /// <summary>
        /// Used when a dimension is searched by symbol, with a message formatted from the symbol.
        /// </summary>
        internal DimensionNotFoundWarning(string symbol)
            : base(symbol, EVRIVIKUtility.FormatString(ClasificationsResources.DimensionBySymbolNotFound, symbol))
        { }

        protected DimensionNotFoundWarning(SerializationInfo info, StreamingContext context)
            : base(info, context)
        { }

        public override void GetObjectData(SerializationInfo info, StreamingContext ctxt)
        {
            base.GetObjectData(info, ctxt);
        }
    }

    ///<summary>
    ///Exception indicating that a dimension attribute 
    ///was not found. Used by public methods because user can change
    ///a dimension attribute's id between obtaining it and retrieving
    ///the values
    ///</summary>
    [SerializableAttribute]
    [SuppressMessage("Microsoft.Usage", "CA2240:ImplementISerializableCorrectly")]
    public class DimAttributeNotFoundException : ObjectNotFoundException
    {
        /// <summary>
        /// Serialized under the key id, which the serialization constructor reads back.
        /// </summary>
        IIdentifier id;

        private DimAttributeNotFoundException() { }

        internal DimAttributeNotFoundException(IIdentifier id)
            : base(ClasificationsResources.DimAttributeNotFound, id)
        {
            this.id = id;
        }

        protected DimAttributeNotFoundException(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
            this.id = (IIdentifier)info.GetValue("id", typeof(IIdentifier));
        }

        public override void GetObjectData(SerializationInfo info, StreamingContext ctxt)
        {
            base.GetObjectData(info, ctxt);
            info.AddValue("id", id);
        }
    }

    ///<summary>
    ///Warning indicating that a dimension attribute 
    ///was not found. Used by private methods that are locating
    ///dimension attributes by identifier.
    ///</summary>
    [SerializableAttribute]
    [SuppressMessage("Microsoft.Usage", "CA2240:ImplementISerializableCorrectly")]
    public class DimAttributeNotFoundWarning : ObjectNotFoundWarning
    {
        /// <summary>
        /// Serialized under the key id, the same key as in DimAttributeNotFoundException.
        /// </summary>
        IIdentifier id;

        private DimAttributeNotFoundWarning() { }

        internal DimAttributeNotFoundWarning(IIdentifier id)
            : base(ClasificationsResources.DimAttributeNotFound, id)
        {
            this.id = id;
        }

        protected DimAttributeNotFoundWarning(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
            this.id = (IIdentifier)info.GetValue("id", typeof(IIdentifier));
        }

        public override void GetObjectData(SerializationInfo info, StreamingContext ctxt)
        {
            base.GetObjectData(info, ctxt);
            info.AddValue("id", id);
        }
    }

    ///<summary>
    ///Warning indicating that a dimension attribute 
    ///was not found. Used by public methods because user can change
    ///a dimension attribute's id between obtaining it and retrieving
    ///the values
    ///</summary>
    [SerializableAttribute]
    [SuppressMessage("Microsoft.Usage", "CA2240:ImplementISerializableCorrectly")]
    public class DimAttributeByValueNotFoundWarning : ObjectNotFoundWarning
    {
        IIdentifier dimId;
        /// <summary>
        /// The dimension id and the Guid value are serialized under the keys dimId and value, and
        /// both also go into the formatted message.
        /// </summary>
        Guid value;

        private DimAttributeByValueNotFoundWarning() { }

        internal DimAttributeByValueNotFoundWarning(IIdentifier dimId, Guid value)
            : base(ClasificationsResources.DimAttributeByValueNotFound, dimId, value)
        {
            this.dimId = dimId;
            this.value = value;
        }

        protected DimAttributeByValueNotFoundWarning(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
            this.dimId = (IIdentifier)info.GetValue("dimId", typeof(IIdentifier));
            this.value = (Guid)info.GetValue("value", typeof(Guid));
        }

        public override void GetObjectData(SerializationInfo info, StreamingContext ctxt)
        {
            base.GetObjectData(info, ctxt);
            info.AddValue("dimId", dimId);
            info.AddValue("value", value);
        }
    }


    #endregion
}
