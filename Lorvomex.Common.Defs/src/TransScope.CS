using System;
using System.Data;
using System.Data.Common;
using System.Transactions;
using System.Threading;
using System.Collections.Generic;
using System.Runtime.Serialization;
using Lorvomex.Common;
using Lorvomex.Common.Defs.Tracing;
using Lorvomex.Common.Resources;

namespace Lorvomex.Common.Defs
{
    public sealed class TransScope : IDisposable
    {
        #region private consts
        /// <summary>
        /// Identyfikator dla operacji w obszarze transakcyjnym (tj. w klasie TransScope)
        ///  
        /// Tradycyjnie ten identyfikator to Obiekt.Metoda
        /// </summary>
        [Obsolete("Proszę nie używać tego identyikatora, należy podawać łańcuch znaków w postaci NazwaObiektu.NazwaAkcji")]
        [ObsoleteFrom("15.0.508.0")]
        public const string TRACE_ID = "TransScope";

        private const string ConfigKey_SimulatedDTCMode = "SimulatedDTCMode";
        #endregion

        #region private statics
        private static readonly TransactionPool pool = new TransactionPool();
        private static ITransactionHelper helper = null;

        private static DTCMode mode = DTCMode.Simulated; // traktuj ("na wypadek braku informacji") jako tryb niezaawansowany
        private static List<DbConnection> closing = new List<DbConnection>(); // globalna lista zamykanych połączeń
        private static List<DbConnection> used = new List<DbConnection>(); // globalna lista otwartych połączeń
        #endregion

        #region protected (private) members related to the session data

        private class CSessionData
        {
            /// <summary>
            /// Slownik obsiadanych transakcji
            /// </summary>
            public Dictionary<string, TransScope> OpenedTransactions = new Dictionary<string, TransScope>();
        }

        /// <summary>
        /// Instantly retrieves the reference to the session data object
        /// </summary>
        private static CSessionData SessionData
        {
            get
            {
                string key = typeof(TransScope).Name;
                CSessionData retval = FCommonServer.CurrentSession.GetData<CSessionData>(key);
                if (retval == null)
                {
                    retval = new CSessionData();
                    FCommonServer.CurrentSession[key] = retval;
                }
                return retval;
            }
        }

        #endregion

        public TransScope() : this(TransactionScopeOption.Required) { }
        public TransScope(DTCMode requiredModeToComplete) : this(requiredModeToComplete, TransactionScopeOption.Required) { } 

        public TransScope(TransactionScopeOption scopeOption) : this(scopeOption, TransactionManager.MaximumTimeout) { }
        public TransScope(DTCMode requiredModeToComplete, TransactionScopeOption scopeOption) : this(requiredModeToComplete, scopeOption, TransactionManager.MaximumTimeout) { }


        public TransScope(DependentTransaction transactionToUse) : this(transactionToUse == null ? DTCMode.Simulated : DTCMode.Native, transactionToUse, TransactionScopeOption.Required, TransactionManager.MaximumTimeout) { }
        public TransScope(DependentTransaction transactionToUse, TimeSpan timeout) : this(transactionToUse == null ? DTCMode.Simulated : DTCMode.Native, transactionToUse, TransactionScopeOption.Required, timeout) { }

        public TransScope(TransactionScopeOption scopeOption, TimeSpan timeout) : this(null, scopeOption, timeout) { }
        public TransScope(DTCMode requiredModeToComplete, TransactionScopeOption scopeOption, TimeSpan timeout) : this(requiredModeToComplete, null, scopeOption, timeout) { }

        private TransScope(DependentTransaction transactionToUse, TransactionScopeOption scopeOption, TimeSpan timeout) : this(transactionToUse == null ? DTCMode.Simulated : DTCMode.Native, transactionToUse, scopeOption, timeout) { }

        List<BeginInvAtCommit> m_BeginInvokeAtCommitHandlers = new List<BeginInvAtCommit>();
        private bool m_FireEvents = true;

        private TransScope(DTCMode requiredModeToComplete, DependentTransaction transactionToUse, TransactionScopeOption scopeOption, TimeSpan timeout)
        {
            if (helper == null)
                throw new TransScopeHelperNotSetException();

            if (Mode < requiredModeToComplete)
                throw new TransScopeInsufficientModeException(Mode, requiredModeToComplete);

            this.time = EVRIVIKDateTime.Now;
            this.guid = Guid.NewGuid();
            this.threadId = Thread.CurrentThread.ManagedThreadId;
            this.sessionId = FCommonServer.CurrentSessionOpened ? FCommonServer.CurrentSession.SessionId : string.Empty;

            switch (Mode)
            {
                case DTCMode.Simulated:
                    TransScope current = Current;
                    if (current != null && current.SessionId != this.SessionId)
                        throw new TransScopeInvalidOperationException(TransactionScopeResources.EX_INVALID_OPERATION_CROSS_SESSION);
                    break;
            }

            handler = _GetTransactionHandler(transactionToUse, scopeOption, timeout);

            _Push(this);
        }

        /// <summary>
        /// Asynchronous results from "the other thread activities" registered with RunAtComplete()
        /// </summary>
        public TransScopeAsyncResults AsyncResults
        {
            get
            {
                if (m_AsyncResults == null)
                    m_AsyncResults = new TransScopeAsyncResults();

                return m_AsyncResults;
            }
        }
        TransScopeAsyncResults m_AsyncResults;

        /// <summary>
        /// Transaction helper instance
        ///
        /// Can be assigned once with this property
        /// </summary>
        internal static ITransactionHelper Helper { get { return helper; } set { if (helper == null) helper = value; } }

        private static ITransactionHandler _GetTransactionHandler(DependentTransaction transactionToUse, TransactionScopeOption scopeOption, TimeSpan timeout)
        {
            switch (Mode)
            {
                case DTCMode.Simulated:
                    return new SimulatedDTCTransactionHandler(transactionToUse, scopeOption, timeout);

                case DTCMode.Native:
                    return new NativeDTCTransactionHandler(transactionToUse, scopeOption, timeout);

                default:
                    throw new EVRIVIKNotImplementedException();
            }
        }

        /// <summary>
        /// Reevaluates the DTC mode - not thread safe code, use with caution
        /// </summary>
        public static void ReevaluateDTCMode()
        {
            DTCMode oldMode = mode;

            try
            {
                if (!FCommonServer.CurrentSessionOpened)
                    return; // nadal poki co niechaj pozostaje w domyslnym trybie SymultatedDTC

                if (FConfig.ConfigurationProductLine != EConfigurationProductLine.Cyvetro)
                {
                    mode = DTCMode.Simulated;
                    return;
                }

                bool got = false;

                // collect...
                ConfigEntryScope[] scopes = new[] { ConfigEntryScope.GlobalClientDependent, ConfigEntryScope.Global, ConfigEntryScope.WorkstationCommon };
                ConfigEntryScope selectedScope = ConfigEntryScope.Session; 

                foreach (var scope in scopes)
                {
                    EVRIVIKUtility.Verify(FConfig.EntityExists(ConfigKey_SimulatedDTCMode, scope, out got));
                    if (got)
                    {
                        selectedScope = scope;
                        break;
                    }
                }

                // evaluate...                
                if (got)
                {
                    bool useSimulated;
                    EVRIVIKUtility.Verify(FConfig.GetEntityValue<bool>(ConfigKey_SimulatedDTCMode, selectedScope, out useSimulated));
                    mode = useSimulated ? DTCMode.Simulated : DTCMode.Native;
                    return;
                }
                else if (FCommonServer.CurrentSession.CommonDataInitialized || ReplicationScopeState.Active)
                {
                    if (mode != DTCMode.Native)
                        mode = DTCMode.Native;

                    return;
                }
                else
                {
                    return;
                }
            }
            catch
            {
            }
            finally
            {
                if (oldMode != mode)
                {
                    FTrace.TraceEvent(EVRIVIKTraceEventType.ImportantInformation, "ReevaluateDTCMode", EVRIVIKUtility.FormatString(Resources.DTCModeChanged, mode.ToString()));
                }
            }
        }

        /// <summary>
        /// Determines the DTC mode to use when beginning a new transaction.
        /// </summary>
        /// <remarks>
        /// Config key: SimulatedDTCMode
        /// Type: bool
        /// Default: true (to use DTC simulation mode)
        /// </remarks>
        public static DTCMode Mode
        {
            get
            {
                if (FCommonServer.CurrentSessionOpened)
                {
                    if (mode == DTCMode.Native)
                    {
                        if (FConfig.Initialized && FConfig.ConfigurationProductLine != EConfigurationProductLine.Cyvetro)
                        {
                            ReevaluateDTCMode();
                        }
                    }
                    else if (FCommonServer.CurrentSession.CommonDataInitialized || ReplicationScopeState.Active)
                    {
                        ReevaluateDTCMode();
                    }
                }

                return mode;
            }
        }

        /// <summary>
        /// Retrieve the current transaction
        /// </summary>
        public static TransScope Current { get { lock (pool) { return pool.Count > 0 ? pool.Peek() : null; } } }

        internal void RunAtComplete(BeginInvAtCommit b)
        {
            m_BeginInvokeAtCommitHandlers.Add(b);
        }

        internal void RunAtComplete(BeginInvAtCommit[] b)
        {
            m_BeginInvokeAtCommitHandlers.AddRange(b);
        }

        #region pool oprerations

        private void _Push(TransScope transaction)
        {
            lock (pool) 
            { 
                pool.Push(transaction); 
            }
        }

        private TransScope _Pop()
        {
            lock (pool) 
            { 
                return pool.Pop(); 
            }
        }

        private TransScope _Peek()
        {
            lock (pool) 
            {
                return pool.Peek(); 
            }
        }
        #endregion

        private void FireEvents()
        {
            if (completed && m_FireEvents)
            {
                foreach (var callhandler in m_BeginInvokeAtCommitHandlers)
                {
                    if (callhandler != null)
                    {
                        try
                        {
                            IAsyncResult iar;

                            if (callhandler.params2pass is EventArgs)
                            {
                                iar = FCommonServer.BeginInvoke<System.Delegate, System.EventArgs>(callhandler.sender, callhandler.target2invoke, callhandler.params2pass as System.EventArgs, callhandler.callbackhandler, callhandler.strangeObject);
                            }
                            else
                            {
                                iar = FCommonServer.BeginInvoke(callhandler.target2invoke, callhandler.callbackhandler, new object[] { callhandler.params2pass });
                            }

                            object key = callhandler.sender != null ? callhandler.sender : "Unknown" + this.AsyncResults.Count.ToString();

                            if (iar != null)
                            {
                                lock (this.AsyncResults)
                                {
                                    if (this.AsyncResults.ContainsKey(key))
                                    {
                                        this.AsyncResults[key] = iar;
                                    }
                                    else
                                    {
                                        this.AsyncResults.Add(key, iar);
                                    }
                                } 
                            }
                        }
                        catch (Exception e)
                        {
                            FTrace.TraceEvent(
                                EVRIVIKTraceEventType.Error,
                                "TransScope.FireEvents",
                                "Error executing delayed asynchronous delegates on transaction completion",
                                e);
                        }
                    }
                }

            }
            m_BeginInvokeAtCommitHandlers.Clear();
        }

        #region private members

        /// <summary>
        /// Globally unique identifier for the transaction object, to ensure less error prone and most descriptive identification of the transaction especially in debugging/tracing tasks.
        /// </summary>
        private Guid guid;
        /// <summary>
        /// Time when the transaction was made
        /// </summary>
        private DateTime time;
        /// <summary>
        /// Thread that initialized the transaction
        /// </summary>
        private int threadId;
        /// <summary>
        /// SessionId field initialized with an identifier of the session that the transaction has been made within
        /// </summary>
        private string sessionId;

        /// <summary>
        /// Transaction handler
        /// </summary>
        private ITransactionHandler handler;
        internal ITransactionHandler Handler { get { return handler; } }

        /// <summary>
        /// Mark if the disposal already took place
        /// </summary>
        private bool disposed = false;
        private bool completed = false; // jest ustawiane po zakonczeniu bloku using ( new TransScope() )
        #endregion

        /// <summary>
        /// Identifier of the thread that initialized the scope.
        /// </summary>
        public int ThreadId { get { return threadId; } }

        /// <summary>
        /// Identifier of the DCOM session the transaction has been created in scope of.
        /// </summary>
        public string SessionId { get { return sessionId; } }

        public void Complete(bool fireEvents)
        {
            m_FireEvents = fireEvents;
            Complete();
        }

        /// <summary>
        /// Marks the transaction as completed successfully.
        /// </summary>
        /// <remarks>
        /// Complete() method must be invoked at the end of the successful transaction block right
        /// before exiting the using block. Otherwise it will rollback at disposition time. 
        /// </remarks>
        public void Complete()
        {
            if (handler !=  null)
            {
                handler.Complete();
                completed = true; // w przeciwnym wypadku dispose nie uruchomi zdarzen
            }
        }

        /// <summary>
        /// Explicit disposition of the Transaction object.
        /// </summary>
        public void Dispose()
        {
            if (!this.disposed)
            {
                if (this.handler != null)
                {
                    this.handler.Dispose();
                    this.handler = null;
                }
                
                _Pop();

                FireEvents(); // jesli completed = true

                this.disposed = true;
            }
            else
                throw new ObjectDisposedException(this.GetType().FullName);
        }

        #region Ogólny kod obsługi transakcji
        private static Dictionary<string, TransScope> OpenedTransactions
        {
            get
            {
                if (!FCommonServer.CurrentSessionOpened)
                    throw new EVRIVIKSessionClosedException();

                return SessionData.OpenedTransactions;
            }

            set
            {
                if (!FCommonServer.CurrentSessionOpened)
                    throw new EVRIVIKSessionClosedException();

                SessionData.OpenedTransactions = value;
            }
        }

        public static void BeginTrans(string transactionKey)
        {
            BeginTrans(transactionKey, TransactionScopeOption.Required);
        }

        internal static void BeginTrans(string transactionKey, TransactionScopeOption tso)
        {
            if (OpenedTransactions.ContainsKey(transactionKey))
                throw new Exception(EVRIVIKUtility.FormatString(Resources.Trans_PendingTransaction, transactionKey));

            try
            {
                TransScope transScope = new TransScope(tso);
                OpenedTransactions.Add(transactionKey, transScope);
            }
            catch (Exception e)
            {
                throw new Exception(EVRIVIKUtility.FormatString(Resources.Trans_BeginFailed, tso), e);
            }
        }

        public static void AbortTrans(string transactionKey)
        {
            if (OpenedTransactions.ContainsKey(transactionKey))
            {
                // don't call Complete => Rollback
                _EndTrans(transactionKey);
            }
            else
                throw new Exception(EVRIVIKUtility.FormatString(Resources.Trans_NotFound, transactionKey));
        }

        /// <summary>
        /// Master made: trans disposal
        /// </summary>
        /// <param name="transactionKey"></param>
        private static void _EndTrans(string transactionKey)
        {
            OpenedTransactions[transactionKey].Dispose();
            OpenedTransactions.Remove(transactionKey);
        }

        public static void EndTrans(string transactionKey)
        {
            if (OpenedTransactions.ContainsKey(transactionKey))
            {
                OpenedTransactions[transactionKey].Complete();
                _EndTrans(transactionKey);
            }
            else
                throw new Exception(EVRIVIKUtility.FormatString(Resources.Trans_NotFound, transactionKey));
        }

        #endregion

        internal static void CloseConnectionIndirect(DbConnection connection, bool inLocalPool)
        {
            if (inLocalPool)
            {
                lock (TransScope.used)
                {
                    lock (TransScope.closing)
                    {
                        TransScope.closing.Add(connection);
                        try
                        {
                            connection.Close();
                        }
                        finally
                        {
                            TransScope.closing.Remove(connection);
                        }

                        TransScope.used.Remove(connection);
                    }
                }
            }
            else
            {
                connection.Close();
            }
        }

        /// <summary>
        /// Closes connection
        /// </summary>
        /// <param name="connection"></param>
        public static void CloseConnection(DbConnection connection)
        {
            switch (Mode)
            {
                case DTCMode.Native:
                    connection.Close();
                    break;

                case DTCMode.Simulated:
                    bool found = false;
                    lock (TransScope.pool)
                    {
                        lock (TransScope.used)
                        {
                            bool contains = TransScope.used.Contains(connection);
                            if (contains)
                            {
                                foreach (var item in TransScope.pool)
                                {
                                    var handler = item.Handler;
                                    if (handler != null && !handler.IsNested)
                                    {
                                        var regularConnection = handler.GetConnection(false);
                                        if (regularConnection != null && regularConnection.Equals(connection))
                                        {
                                            found = true;
                                            break;
                                        }
                                        else
                                        {
                                            var theSAConnection = handler.GetConnection(true);
                                            if (theSAConnection != null && theSAConnection.Equals(connection))
                                            {
                                                found = true;
                                                break;
                                            }
                                        }
                                    }
                                }

                                if (!found)
                                {
                                    CloseConnectionIndirect(connection, true);
                                }
                            }
                            else
                            {
                                CloseConnectionIndirect(connection, false);
                            }
                        }

                    }

                    break;
            }
        }

        /// <summary>
        /// Tedy połączenie wyciągane przez askingObject (jak baza źródłowa dostanie połączenie to serwir nie będzie mógł zczytać informacji i vice versa)
        /// </summary>
        /// <param name="askingObject"></param>
        /// <returns></returns>
        public DbConnection GetConnection(object askingObject)
        {
            return GetConnection(askingObject, true);
        }

        /// <summary>
        /// Nie używać w kodzie zamcyh połączeń jest to wewnętrzna implementacja helpera połączeń dostępna w codzie aplikacyjnym
        /// (tryb pasożytniczy)
        /// </summary>
        /// <param name="askingObject"></param>
        /// <param name="higherPrivileges"></param>
        /// <returns></returns>
        public DbConnection GetConnection(object askingObject, bool higherPrivileges)
        {
            if (TransScope.Mode != DTCMode.Simulated)
            {
                throw new InvalidOperationException();
            }

            DbConnection connection = this.handler.GetConnection(higherPrivileges);
            if (connection != null && helper.ObjectCouldObtainConnection(askingObject))
            {
                return connection;
            }
            return null;
        }

        /// <summary>
        /// Przyłącza połączenie do obszaru transakcyjnego (o ile dowolnie w ogole istnieje, a jeśli nie, o tyle ono samo wykreuje
        /// lub w ogóle ignorowane jeżeli tso == TransactionScopeOption.Suppress)
        /// </summary>
        /// <param name="connection"></param>
        /// <returns></returns>
        public DbConnection EnlistConnection(DbConnection connection)
        {
            return EnlistConnection(connection, false);
        }

        /// <summary>
        /// Nie używać w kodzie zamcyh połączeń jest to wewnętrzna implementacja helpera połączeń dostępna w codzie aplikacyjnym
        /// (tryb pasożytniczy)
        /// 
        /// Przyłącza połączenie do obszaru transakcyjnego (o ile dowolnie w ogole istnieje, a jeśli nie, o tyle ono samo wykreuje
        /// lub w ogóle ignorowane jeżeli tso == TransactionScopeOption.Suppress)
        /// </summary>
        /// <param name="connection"></param>
        /// <param name="saConnection"></param>
        /// <returns></returns>
        public DbConnection EnlistConnection(DbConnection connection, bool saConnection)
        {
            if (TransScope.Mode != DTCMode.Simulated)
            {
                throw new InvalidOperationException();
            }

            this.handler.SetConnection(connection, saConnection);

            DbConnection db = this.handler.GetConnection(saConnection);
            lock (used)
            {
                if (!TransScope.used.Contains(db))
                {
                    TransScope.used.Add(db);
                    db.StateChange += new StateChangeEventHandler(this.conn_StateChange);
                }
            }
           
            return db;
        }

        private void conn_StateChange(object sender, StateChangeEventArgs e)
        {
            if (sender is DbConnection && TransScope.Mode == DTCMode.Simulated)
            {
                if (e.CurrentState == ConnectionState.Closed)
                {
                    lock (TransScope.used)
                    {
                        lock (TransScope.closing)
                        {
                            if (TransScope.used.Contains((DbConnection)sender) && !TransScope.closing.Contains((DbConnection)sender))
                            {
                                // connection shold not be closed, it is used somewhere
                                throw new TransScopeInvalidOperationException(TransactionScopeResources.EX_ATTEMPT_TO_CLOSE_CONNECTION);
                            }
                            return; // within TransScope connection is being closed under our control
                        }
                    }
                }
            }
        } 
    }

    public class ReplicationScopeState
    {
        static readonly BoolLock active;

        static ReplicationScopeState()
        {
            active = new BoolLock(false);
        }

        public static void StaticConstruct()
        {
        }

        public static bool Active
        {
            get => active;
            set => active.State = value;
        }
    }

    internal class NativeDTCTransactionHandler : ITransactionHandler
    {
        private bool suppressed;
        private System.Transactions.TransactionScope theScope;

        public NativeDTCTransactionHandler(DependentTransaction transactionToUse, TransactionScopeOption scopeOption, TimeSpan timeout)
        {
            if (transactionToUse != null)
            {
                this.theScope = new System.Transactions.TransactionScope(transactionToUse, timeout);
            }
            else
            {
                TransactionOptions to = new TransactionOptions();
                to.IsolationLevel = System.Transactions.IsolationLevel.ReadCommitted;
                to.Timeout = timeout;
                this.theScope = new System.Transactions.TransactionScope(scopeOption, to);

                this.suppressed = scopeOption == TransactionScopeOption.Suppress;
            }
        }

        public void Complete()
        {
            if (this.theScope != null)
            {
                this.theScope.Complete();
            }
        }

        public bool Suppressed
        {
            get { return suppressed; }
        }

        public bool IsNested
        {
            get { throw new NotSupportedException(); }
        }


        public void EnlistInTransaction(DbCommand cmd)
        {
            throw new NotSupportedException();           
        }

        public DbConnection GetConnection(bool saConnectionRequired)
        {
            throw new NotSupportedException();
        }

        public void Dispose()
        {
            if (this.theScope != null)
            {
                this.theScope.Dispose();
                this.theScope = null;
            }
        }

        public void SetConnection(DbConnection connection, bool treatAsSaConnection)
        {
            throw new NotSupportedException();
        }
    }

    internal class SimulatedDTCTransactionHandler : ITransactionHandler
    {
        private bool disposed;
        private bool suppressed;
        private EnlistedConnection mainConnection;
        private SimulatedDTCTransactionHandler ambientTransaction;
        private bool completed;
        private bool rollbackSignalled;

        public SimulatedDTCTransactionHandler(DependentTransaction transactionToUse, TransactionScopeOption scopeOption, TimeSpan timeout)
        {
            if (transactionToUse != null)
            {
                throw new TransScopeDependentTransactionsNotSupportedException();
            }

            switch (scopeOption)
            {
                case TransactionScopeOption.Required:
                    if (TransScope.Current != null && TransScope.Current.Handler.GetType() == typeof(SimulatedDTCTransactionHandler))
                    {
                        this.ambientTransaction = (SimulatedDTCTransactionHandler)TransScope.Current.Handler;
                        if (this.ambientTransaction.RollbackSignalled)
                        {
                            // AmbientTransaction rollback was signalled. Throw an TransactionAbortedException.
                            throw new System.Transactions.TransactionAbortedException();
                        }
                    }
                    else
                    {
                        if (TransScope.Current != null)    
                            throw new TransScopeInvalidOperationException(TransactionScopeResources.EX_INVALID_DEPENDENT_TRANSACTION);
                       
                        // AmbientTransaction is null => Create new non-nested transaction.
                    }                       
                    break;

                case TransactionScopeOption.RequiresNew:
                    break;

                case TransactionScopeOption.Suppress:
                    this.suppressed = true;
                    break;

                default:
                    throw new EVRIVIKNotImplementedException();
            }
        }

        internal enum ConnectionType
        {
            Normal,
            Admin
        }

        internal class EnlistedConnection : IDisposable
        {
            private ConnectionType type;
            private DbConnection connection;
            private DbTransaction transaction = null;

            internal EnlistedConnection(DbConnection connection) : this(connection, ConnectionType.Normal) { }
            internal EnlistedConnection(DbConnection connection, ConnectionType type) { this.connection = connection; this.type = type; }

            internal DbConnection Connection { get { return connection; } }
            internal ConnectionType Type { get { return type; } }

            internal void EnlistInTransaction(DbCommand command)
            {
                if (command.Transaction != null && command.Transaction.Equals(transaction))
                    throw new TransScopeInvalidOperationException(TransactionScopeResources.EX_COMMAND_ALREADY_WITH_TXN);

                command.Transaction = transaction;
            }

            internal void BeginTransaction(System.Data.IsolationLevel isolationLevel)
            {
                
                if (connection == null)
                    return;

                if (transaction != null)
                    throw new TransScopeInvalidOperationException(TransactionScopeResources.EX_CONNECTION_ALREADY_WITH_TXN);

                this.transaction = connection.BeginTransaction(isolationLevel);
            }

            internal void CommitTransaction()
            {
                if (transaction != null)
                {
                    transaction.Commit();
                }
            }

            internal void RollbackTransaction()
            {
                if (transaction != null)
                {
                    transaction.Rollback();
                }
            }

            public void Dispose()
            {
                if (transaction != null)
                {
                   transaction.Dispose();
                   transaction = null;
                }
                TransScope.CloseConnectionIndirect(connection, true);
            }
        }

        private EnlistedConnection _GetEnlistedConnection(bool saConnectionRequired)
        {
            if (mainConnection != null)
            {
                return mainConnection;
            }

            if (IsNested)
            {
                return ambientTransaction._GetEnlistedConnection(saConnectionRequired);
            }
            
            return null;
        }

        public DbConnection GetConnection(bool saConnectionRequired)
        {
            EnlistedConnection ec = _GetEnlistedConnection(saConnectionRequired);
            DbConnection dbc = ec != null ? ec.Connection : null;

            #region zapobieganie używaniu zamkniętego połączenia

            if (dbc != null && dbc.State == ConnectionState.Closed)
            {
                // to połączenie zostało zamknięte i dalsza współpraca z nim nie jest możliwa.           
                if (this.mainConnection != null)
                    /* 
                     * główny komplet połączeń wygeneruje wyjątek przy następnym jego użyciu
                     * poza tym nie mogę zostawić u siebie mapowania na zamkniety wskaźnik
                     */
                    mainConnection.Dispose();

                // należy zwrócić NULL aby wymusić kreację nowego połączenia na zewnętrzu (poza moim kodem)
                dbc = null;
            }

            #endregion

            return dbc;
        }

        public void SetConnection(DbConnection value, bool saConnection)
        {
            if (value == null)
                throw new ArgumentException(TransactionScopeResources.EX_INVALID_NULL_VALUE);

            if (IsNested)
                ambientTransaction.SetConnection(value, saConnection);
            else
            {
                if (mainConnection != null)
                {
                    if (mainConnection.Connection.Equals(value))
                        return;
                    else
                        throw new TransScopeAnotherConnectionEnlistedException();
                }

                if (value.State != ConnectionState.Open)
                    throw new TransScopeInvalidConnectionException(TransactionScopeResources.EX_INVALID_CONNECTION__NOT_OPENED);

                this.mainConnection = new EnlistedConnection(value, saConnection ? ConnectionType.Admin : ConnectionType.Normal);

                if (!suppressed)
                {
                    mainConnection.BeginTransaction(System.Data.IsolationLevel.ReadCommitted);
                }
            }
        }

        public bool IsNested
        {
            get
            {
                return ambientTransaction != null;
            }
        }
     
        public bool Suppressed
        {
            get { return suppressed; }
            private set { suppressed = true; }
        }

        public DbConnection Connection
        {
            get
            {
                return this.GetConnection(false);
            }

            set
            {
                SetConnection(value, false);
            }
        }

        private bool Completed
        {
            get { return completed; }
            set { completed = true; }
        }

        private bool RollbackSignalled
        {
            get { return rollbackSignalled; }
            set 
            {
                if (rollbackSignalled)
                    return;

                if (IsNested)
                    ambientTransaction.RollbackSignalled = true;

                rollbackSignalled = true;
            }
        }

        public void Complete()
        {
            Completed = true;
        }

        public void Dispose()
        {
            if (!disposed)
            {
                if (!IsNested)
                {
                    if (!Suppressed)
                    {
                        EnlistedConnection ec = _GetEnlistedConnection(false);
                        if (ec != null)
                        {
                            if (Completed && !RollbackSignalled)
                                ec.CommitTransaction();
                            else
                                ec.RollbackTransaction();

                        }
                    }

                    if (mainConnection != null)
                    {
                        mainConnection.Dispose();
                        mainConnection = null;
                    }
                }
                else                
                {
                    if (Suppressed)
                        throw new TransScopeInternalException(TransactionScopeResources.EX_INTERNAL__AMBIENT_N_SUPPRESSED);
                    
                    if (!Completed)
                        RollbackSignalled = true;                                       
                }

                disposed = true;         
            } else
                throw new ObjectDisposedException(this.GetType().FullName);
        } 

        public void EnlistInTransaction(DbCommand command)
        {
            EnlistedConnection ec = _GetEnlistedConnection(false);
            if (ec != null)
            {
                ec.EnlistInTransaction(command);
            }           
        }
    }

    [Serializable]
    public class TransScopeInsufficientModeException : TransScopeException
    {
        private DTCMode current, requested;

        private TransScopeInsufficientModeException() { }

        internal TransScopeInsufficientModeException(DTCMode currentMode, DTCMode requestedMode)
            : base(TransactionScopeResources.EX_INSUFFICIENT_DTC_MODE, requestedMode, currentMode)
        {
            this.current = currentMode;
            this.requested = requestedMode;
        }

        protected TransScopeInsufficientModeException(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
            this.current = (DTCMode)info.GetInt32("CurrentMode");
            this.requested = (DTCMode)info.GetInt32("RequestedMode");
        }

        public override void GetObjectData(SerializationInfo information, StreamingContext context)
        {
            base.GetObjectData(information, context);

            information.AddValue("CurrentMode", (int)this.current);
            information.AddValue("RequestedMode", (int)this.requested);
        }

        public DTCMode CurrentMode
        {
            get { return this.current; }
        }

        public DTCMode RequestedMode
        {
            get { return this.requested; }
        }
    }
}
