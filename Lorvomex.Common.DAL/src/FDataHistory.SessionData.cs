/*
 * Holds per-session state for the data history code. This includes string-keyed caches for history
 * status, installation and table schemas, the deferred writer's command, state and queue, several
 * locks, and the registered user-data handlers. ProcessOnClientSideScope turns on the client-side
 * processing flag for the span of a using block and puts the previous value back on Dispose. The
 * read and save handler properties can each be assigned only while the handler held by
 * FDataHistory.SessionData is still null, so registration happens once.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Collections.Generic;
using System.Threading;
using Lorvomex.Common.Defs;

namespace Lorvomex.Common.DAL
{
    public static partial class FDataHistory
    {
        #region Event Handlers Support

        /// <summary>
        /// Nested scopes restore correctly only when disposed in reverse order of creation, since
        /// each one puts back the value it saw on entry.
        /// </summary>
        private class ProcessOnClientSideScope : IDisposable
        {
            #region Private

            bool prev;
            bool disposed;

            #endregion

            #region Constructor

            public ProcessOnClientSideScope()
            {
                // The value from before entering, restored on Dispose.
                prev = SessionData.ProcessingOnClientSide;
                disposed = false;
                SessionData.ProcessingOnClientSide = true;
            }

            #endregion

            #region IDisposable Members

            public void Dispose()
            {
                // The disposed flag makes repeated Dispose calls harmless: the old value is
                // written back once, so a second call cannot overwrite a value set later by
                // another scope.
                if (!disposed)
                {
                    SessionData.ProcessingOnClientSide = prev;
                    disposed = true;
                }
            }
            #endregion
        }

        private partial class CSessionData
        {
            FDataHistory.DefferedWriterCommand defferedWriterCommand;
            FDataHistory.DefferedWriterState defferedWriterState;
            bool processingOnClientSide;
            Cache<string, bool> tableProvidesHistory;
            Cache<string, bool> tableInstalled; 
            Cache<string, DataTable> historyTableSchema;
            Cache<string, DataTable> reverseTableSchema;
            Cache<string, DataTable> extensionTableSchema;
            Cache<string, FDataHistory.LeftOuterJoinSettings> leftOuterJoinSettings;
            Cache<string, FillHistoryProcedure> fillHistoryProcedures;
            Cache<string, object> commandArguments;
            AutoResetEvent commandWaitHandle;
            bool defferedWriteActive;
            int defferedThreadId;
            public bool Initializing = false;
            public _GetConflictsTableSchema GetConflictsTableSchema;
            public _isConflictsTableInstalled IsConflictsTableInstalled;
            ReadUserDataHandler readUserDataHandler;
            SaveUserDataHandler saveUserDataHandler;
            public IResult RemoveHistoricalDataResult;
            public Action HistoricalDataRemoved;

            /// <summary>
            /// With each package weighing 1, FillFactor reaches 1.0 at 160000 queued packages.
            /// </summary>
            public readonly DefferedWriteQueue TheDefferedWriteQueue = new DefferedWriteQueue(160000);
            public BoolLock Initialized = new BoolLock(false);
            public Dictionary<string, bool> UpgadingTables = new Dictionary<string, bool>();
            public BoolLock SaveUserDataHandlerLock = new BoolLock();
            public BoolLock ReadUserDataHandlerLock = new BoolLock();
            public BoolLock IsRemovingHistoricalData = new BoolLock();


            #region Constructors

            internal CSessionData()
            {
                tableProvidesHistory = new Cache<string, bool>();
                tableInstalled = new Cache<string, bool>();
                historyTableSchema = new Cache<string, DataTable>();
                reverseTableSchema = new Cache<string, DataTable>();
                extensionTableSchema = new Cache<string, DataTable>();
                leftOuterJoinSettings = new Cache<string, LeftOuterJoinSettings>();
                fillHistoryProcedures = new Cache<string, FillHistoryProcedure>();
                // The writer starts idle, with no pending command and state Sleeping.
                defferedWriterCommand = FDataHistory.DefferedWriterCommand.NoCommand;
                commandArguments = new Cache<string, object>();

                defferedWriterState = FDataHistory.DefferedWriterState.Sleeping;

                // Processing counts as client side from the start, before any
                // ProcessOnClientSideScope changes it.
                processingOnClientSide = true;

                this.saveUserDataHandler = null;
                this.readUserDataHandler = null;
            }

            #endregion

            #region Properties

            public FDataHistory.ReadUserDataHandler ReadUserDataHandler
            {
                get { return readUserDataHandler; }
                set
                {
                    // The check reads the handler of FDataHistory.SessionData, not necessarily
                    // this instance, and runs before the lock is taken. Once a handler is set, any
                    // further assignment, including null, throws.
                    if (FDataHistory.SessionData.readUserDataHandler != null) throw new InvalidOperationException("Metoda obsługi odczytu danych użytkownika jest już zarejestrowana");
                   
                    // The lock orders this write with other code that locks
                    // ReadUserDataHandlerLock.
                    lock(FDataHistory.SessionData.ReadUserDataHandlerLock)
                    {
                        readUserDataHandler = value;
                    }
                    
                }
            }

            public FDataHistory.SaveUserDataHandler SaveUserDataHandler
            {
                get { return saveUserDataHandler; }
                set
                {
                    // Same one-time rule as the read handler, checked against
                    // FDataHistory.SessionData before SaveUserDataHandlerLock is taken.
                    if (FDataHistory.SessionData.saveUserDataHandler != null) throw new InvalidOperationException("Metoda obsługi zapisu danych użytkownika jest już zarejestrowana");

                    lock (FDataHistory.SessionData.SaveUserDataHandlerLock)
                    {
                        saveUserDataHandler = value;
                    }
                }
            }
            
                /// <summary>
                /// The setters on these cache properties let a caller replace a whole cache, so
                /// references obtained earlier keep pointing to the old cache.
                /// </summary>
                public Cache<string, bool> TableProvidesHistoryCache
            {
                get { return tableProvidesHistory; }
                set { tableProvidesHistory = value; }
            }

            public Cache<string, DataTable> ExtensionTableSchemaCache
            {
                get { return extensionTableSchema; }
                set { extensionTableSchema = value; }
            }

            public Cache<string, LeftOuterJoinSettings> LeftOuterJoinSettingsCache
            {
                get { return leftOuterJoinSettings; }
                set { leftOuterJoinSettings = value; }
            }

            #endregion
        }

        #endregion
    }
}
