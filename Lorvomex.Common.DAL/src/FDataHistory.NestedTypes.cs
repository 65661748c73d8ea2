namespace Lorvomex.Common.DAL
{
    using System;
    using System.Runtime.InteropServices;
    using System.Xml.Linq;
    using System.Collections.Generic;
    using System.Data;
    using System.Linq;
    using System.Linq.Expressions;
    using System.Data.SqlClient;
    using System.Threading;
    using Lorvomex.Common.Defs;
    using Lorvomex.Common.DAL;

    /// <summary>
    /// Klasa zarzadzajaca modyfikacjami przechowywanymi w tabelach inherited[TableName]
    /// </summary>
    public static partial class FDataHistory
    {
        #region Session Data Class
        private partial class CSessionData
        {
            #region Public Properties

            public Cache<string, FillHistoryProcedure> FillHistoryProceduresCache
            {
                get { return this.fillHistoryProcedures; }
                set { this.fillHistoryProcedures = value; }
            }

            public Cache<string, DataTable> ReverseTableSchemaCache
            {
                get { return this.reverseTableSchema; }
                set { this.reverseTableSchema = value; }
            }

            public Cache<string, DataTable> HistoryTableSchemaCache
            {
                get { return this.historyTableSchema; }
                set { this.historyTableSchema = value; }
            }

            public Cache<string, bool> TableInstalledCache
            {
                get { return this.tableInstalled; }
                set { this.tableInstalled = value; }
            }


            public DefferedWriterCommand DefferedWriterCommand
            {
                get { return defferedWriterCommand; }
                set
                {
                    // Setting a new command stores it, then signals any thread waiting on CommandWaitHandle
                    // and clears the handle, so a waiting writer thread wakes and reads the new
                    // value. A waiter registers again by assigning a fresh handle; the handle is
                    // used for one wake-up only.
                    this.defferedWriterCommand = value;
                    if (this.commandWaitHandle != null)
                    {
                        // Set is called after the field changes, so a woken thread reads the
                        // new command.
                        this.commandWaitHandle.Set();
                        this.commandWaitHandle = null;
                    }
                }
            }

            public DefferedWriterState DefferedWriterState
            {
                get { return this.defferedWriterState; }
                set { this.defferedWriterState = value; }
            }

            public bool DefferedWriteActive
            {
                get { return this.defferedWriteActive; }
                set { this.defferedWriteActive = value; }
            }

            public Cache<string, object> CommandArguments { get { return this.commandArguments; } }

            public AutoResetEvent CommandWaitHandle
            {
                get { return this.commandWaitHandle; }
                set { this.commandWaitHandle = value; }
            }

            public int DefferedThreadId
            {
                get { return this.defferedThreadId; }
                set { this.defferedThreadId = value; }
            }

            public bool ProcessingOnClientSide
            {
                get { return processingOnClientSide; }
                set { this.processingOnClientSide = value; }
            }

            #endregion
        }
        #endregion

        #region Public Upgrading Table Scope (To use only for Upgrade and UpgradeHistoryTable methods)
        public class UpgradingTableScope : IDisposable
        {
            private DataTable table;
            private bool skipUpgradeHistoryTable = false;
            private bool disposed = false;

            internal UpgradingTableScope() { }

            internal UpgradingTableScope(DataTable table, bool skipUpgradeHistoryTable)
            {
                this.table = table;
                this.skipUpgradeHistoryTable = skipUpgradeHistoryTable;
                if (table != null)
                {
                    // The lock on the type object guards the shared UpgadingTables dictionary
                    // across all scope instances. Checking and adding happen under the same lock,
                    // so two threads cannot both register the same table name.
                    lock (typeof(UpgradingTableScope))
                    {
                        // A table name can be registered only once at a time; a second scope for a
                        // table already being restructured throws rather than sharing it. With a
                        // null table nothing is registered and Dispose does nothing.
                        if (FDataHistory.SessionData.UpgadingTables.ContainsKey(table.TableName))
                        {
                            GC.SuppressFinalize(this);
                            throw new EVRIVIKCriticalException(String.Format("Tabela {0} jest już w trakcie modyfikacji struktury", table.TableName));
                        }
                        FDataHistory.SessionData.UpgadingTables.Add(table.TableName, true);
                    }
                }
            }

            // class destructor
            ~UpgradingTableScope()
            {
                // The finalizer runs the same steps as an explicit Dispose, so a scope that is
                // never disposed still unregisters its table when collected, but only at an
                // unpredictable time.
                this.Dispose(false);
            }

            /// <summary>
            /// Reports whether a scope is currently open for the given table name; it takes the
            /// same lock as registration and removal so it never reads the dictionary mid-change.
            /// </summary>
            public static bool Upgrading(string tableName)
            {
                lock (typeof(UpgradingTableScope))
                {
                    return FDataHistory.SessionData.UpgadingTables.ContainsKey(tableName);
                }
            }

            public void Dispose()
            {
                this.Dispose(true);
                // After an explicit Dispose the finalizer is suppressed, so the upgrade completion
                // steps run only once.
                GC.SuppressFinalize(this);
            }

            #region Member Dispose(Boolean disposing)
            /// <summary>
            /// Release managed and unmanaged resources used by the instance.
            /// </summary>
            /// <param name="disposing">
            /// Indicates whether the method is invoked by the .NET runtime or by the user code.
            /// </param>
            private void Dispose(Boolean disposing)
            {
                // The disposed flag is set in finally, so even if one of the steps below throws, a
                // second Dispose call or the finalizer does not repeat them.
                if (!disposed)
                {
                    try
                    {
                        // A scope built without a table registered nothing, so there is nothing to
                        // remove or finish; the early return still marks the scope disposed.
                        if (this.table == null)
                            return;

                        // remove upgraded table from upgrade list
                        lock (typeof(UpgradingTableScope))
                        {
                            // The name is removed before the history work below, so Upgrading
                            // reports false while the shadow column and history schema are being
                            // brought up to date.
                            if (FDataHistory.SessionData.UpgadingTables.ContainsKey(this.table.TableName))
                            {
                                FDataHistory.SessionData.UpgadingTables.Remove(this.table.TableName);
                            }
                        }

                        // add the necessary history-related stuff to 
                        // "normal" table to support any kind of change
                        // tracking
                        EVRIVIKUtility.Verify(FDataShadow.InjectShadowColumn(this.table));

                        // check if history table is installed
                        DataTable dtHistory;
                        // The schema is requested for its checks; the returned history table is
                        // not used in this method.
                        EVRIVIKUtility.Verify(FDataHistory.GetHistoryTableSchema(this.table, out dtHistory));

                        // When the history table upgrade is skipped, the table is only dropped
                        // from the caches so later calls rebuild its cached data; otherwise the
                        // full post-upgrade handling runs instead.
                        if (this.skipUpgradeHistoryTable)
                        {
                            // remove table (that was probably upgraded) from cache
                            EVRIVIKUtility.Verify(FDataHistory.RemoveTableFromCache(table));
                            return;
                        }
                        // on upgrade complete
                        EVRIVIKUtility.Verify(FDataHistory.OnUpgradedClientTable(this.table));
                    }
                    finally
                    {
                        this.disposed = true;
                    }
                }
            }
            #endregion
        }
        #endregion

        #region Public TableDataType enum
        /// <summary>
        /// Distinguishes ordinary data tables from tables that hold history rows; Unknown is the
        /// default value.
        /// </summary>
        private enum DataTableType
        {
            Unknown, ServiceDataTable, HistoryContainerTable
        }
        #endregion

        #region Public Callback Delegates
        /// <summary>
        /// Delegacja dla pobierania nowego wiersza, który ma być użyty do replikacji
        /// </summary>
        /// <returns>
        /// Nowy wiersz powiązany z taką samą tabelą, która odpowiada określonemu wierszowi w historii
        /// </returns>
        public delegate DataRow NewRowForReplication();

        public delegate IResult PrepareHistoryDataGraphDelegate(ProgressInfo progressInfo, DataTable graphEntry,
            ReplicationDirection direction, DateTime dataOd, out DataTable graphEntryHistory);
        #endregion

        #region Public Callback delegates

        public delegate IResult LeftOuterJoinSettings(out List<CJoinCriteria> LeftOuterJoinCriterias,
            out List<CCondition> LeftOuterJoinCriteriaConditions);

        /// <summary>
        /// Delegacja wykorzystywana do odczytu danych użytkownika (wypełnienie klasy UserData)
        /// </summary>
        /// <param name="userId">Identyfikator użytkownika</param>
        /// <param name="userData">Argument wyjściowy, klasa UserData z danymi użytkownika</param>
        public delegate void ReadUserDataHandler(IIdentifier userId, out FDataHistory.UserData userData);


        /// <summary>
        /// Delegacja wykorzystywana do zapisu danych użytkownika
        /// </summary>
        /// <param name="userData">Klasa UserData z danymi użytkownika</param>
        public delegate void SaveUserDataHandler(FDataHistory.UserData userData);

        /// <summary>
        /// Commands for the background history writer. Assigning one through the session data
        /// property wakes a writer waiting on the command handle.
        /// </summary>
        public enum DefferedWriterCommand
        {
            /// <summary>
            /// Brak polecenia.
            /// </summary>
            NoCommand = 0,
            /// <summary>
            /// Uspij wszystkie watki wykonujace FlushHistory.
            /// </summary>
            Sleep = 1,
            /// <summary>
            /// Uspij wątek po opróżnieniu bufora historii i zwolnieniu blokady.
            /// </summary>
            FlushOnIdle = 2,
            /// <summary>
            /// Wykonaj jedna XMLowa paczke.
            /// </summary>
            FlushSinglePackageAtTime = 3,
            /// <summary>
            /// Wykonuj poliecenie flush w sposob ciagly.
            /// </summary>
            Flush = 4,
            /// <summary>
            /// Pozwol wszystkim watkom zakonczyc prace po wyczerpaniu bufora.
            /// </summary>
            FlushAndExit = 5
        }

        public enum DefferedWriterState
        {
            /// <summary>
            /// Watek jest uspiony.
            /// </summary>
            Sleeping,
            /// <summary>
            /// Watek wykonuje flush historii.
            /// </summary>
            Flushing
        }

        enum ShreddValueType
        {
            DefaultForType,
            Random
        }
        #endregion

        #region Public Replication Support
        /// <summary>
        /// Values are distinct single bits, so they can be tested separately when combined as
        /// flags.
        /// </summary>
        public enum ReplicationData
        {
            Include = 0x0001,
            IncludeFromActiveReplication = 0x0002,
            Exclude = 0x0004,
            ExcludeActive = 0x0008,
            ExcludeThisPair = 0x0010
        }
        #endregion

        #region Private Types

        /// <summary>
        /// Only the processing flag is kept; it can be changed only from inside this assembly.
        /// </summary>
        private class LazySaveConfData
        {
            private bool processingHistory = false;

            internal LazySaveConfData(bool processingHistory)
            {
                this.processingHistory = processingHistory;
            }

            public bool ProcessingHistory
            {
                get { return this.processingHistory; }
                internal set { this.processingHistory = value; }
            }
        }

        private class DataForLazySave
        {
            private DateTime modificationStamp;
            private DateTime originalModificationStamp;
            private DataRowState state;
            private Guid handle;

            /// <summary>
            /// Holds what is needed to write one row to history later: its handle, its row state,
            /// which is fixed after construction, and its modification stamp.
            /// </summary>
            public DataForLazySave(Guid handle, DataRowState state, DateTime stamp)
            {
                // The original stamp starts at EVRIVIKDateTime.MinValue, meaning no original stamp has
                // been assigned yet; callers set it afterwards through the internal setter.
                this.originalModificationStamp = EVRIVIKDateTime.MinValue;
                this.handle = handle;
                this.modificationStamp = stamp;
                this.state = state;
            }

            public DateTime OriginalModificationStamp
            {
                get { return this.originalModificationStamp; }
                internal set { this.originalModificationStamp = value; }
            }

            public DataRowState State { get { return this.state; } }

            public DateTime ModificationStamp
            {
                get { return this.modificationStamp; }
                internal set { this.modificationStamp = value; }
            }

            public Guid Handle
            {
                get { return this.handle; }
                internal set { this.handle = value; }
            }
        }

        private class PutRowToHistoryDetails
        {
            private ModificationType modificationType;
            IIdentifier modifiedBy;
            string client;
            string host;
            string server;
            bool inReplicationProcess = false;
            /// <summary>
            /// Guid.Empty is the default when the change does not belong to a replication run.
            /// </summary>
            Guid replicationId = Guid.Empty;

            /// <summary>
            /// Captures who changed the row, where from, and whether the change came from
            /// replication. Only the modification type can be changed afterwards; the other values
            /// are fixed at construction.
            /// </summary>
            internal PutRowToHistoryDetails(ModificationType modificationType, IIdentifier modifiedBy, string client, string host, string server, bool inReplicationProcess, Guid replicationId)
            {
                this.modificationType = modificationType;
                this.modifiedBy = modifiedBy;
                this.client = client;
                this.host = host;
                this.server = server;
                this.inReplicationProcess = inReplicationProcess;
                this.replicationId = replicationId;
            }

            public ModificationType ModificationType
            {
                get { return this.modificationType; }
                internal set { this.modificationType = value; }
            }

            public IIdentifier ModifiedBy { get { return this.modifiedBy; } }

            public string Client { get { return this.client; } }

            public string Host { get { return this.host; } }

            public string Server { get { return this.server; } }

            public bool InReplicationProcess { get { return this.inReplicationProcess; } }

            public Guid ReplicationId { get { return this.replicationId; } }
        }

        /// <summary>
        /// Przekazywana jako argument delegacji WritedUserDataProc struktura, ktora umozliwia przypisanie wartosci 
        /// wlasnosci aktualnie pracujacego z tabela uzytkownika.
        /// </summary>
        /// <changeLog date="2008-12-01">
        /// Utworzono.
        /// </changeLog>
        public class UserData
        {
            private Guid guid;
            private String loginName;
            private String machine;
            private String database;

            #region Public Properties
            /// <summary>
            /// Guid, ktory ma byc przypisany do kolumny USR.
            /// </summary>
            /// <changeLog date="2008-12-01">
            /// Utworzono.
            /// </changeLog>
            public Guid Id { get { return this.guid; } set { this.guid = value; } }

            /// <summary>
            /// Nazwa uzytkownika
            /// </summary>
            /// <changeLog date="2008-12-01">
            /// Utworzono.
            /// </changeLog>
            public String LoginName { get { return this.loginName; } set { this.loginName = value; } }
            #endregion

            #region Public Constructor

            /// <summary>
            /// The machine and database names are stored but not exposed through any property of
            /// this class.
            /// </summary>
            public UserData(Guid guid, String loginName, String machine, String database)
            {
                this.guid = guid;
                this.loginName = loginName;
                this.machine = machine;
                this.database = database;
            }

            #endregion
        }

        #endregion

        #region Enumerations used in internal magazine mechanism

        /// <summary>
        /// Wiecej info o ModificationType w: [[Response object, history table]].
        /// </summary>
        internal enum ModificationType
        {
            /// <summary>
            /// Magazyn usuniec.
            /// </summary>
            Deleted = 1,
            /// <summary>
            /// Magazyn dodanych wierszy.
            /// </summary>
            Inserted = 2,
            /// <summary>
            /// Magazyn zmodyfikowanych wierszy.
            /// </summary>
            Updated = 3,
            /// <summary>
            /// Magazyn odnawianych wierszy.
            /// </summary>
            Restored = 4
        }

        internal delegate IResult _isConflictsTableInstalled(DataTable dtConflicts, out bool isInstalled);
        internal delegate IResult _GetConflictsTableSchema(DataTable dt, out DataTable dtConflicts);

        #endregion
    }
}
