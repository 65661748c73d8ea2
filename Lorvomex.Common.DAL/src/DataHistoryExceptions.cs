/*
 * Defines the exceptions and warnings for data-history work, built on DALException and DALWarning.
 * Internal constructors pass a DALResource message and its format arguments to the base. Some
 * types also keep a DataTable, DataRow or Delegate for callers to inspect. Each type has a public
 * serialization constructor; where a type adds GetObjectData, the two use the same key names so
 * the extra state survives serialization. Rows and delegates are not carried across: Row and
 * InvokeTarget return null after deserialization.
 */
using System;
using System.Data;
using System.Runtime.Serialization;
using Lorvomex.Common.Defs;


namespace Lorvomex.Common.DAL
{
    /// <summary>
    /// Wyjątek DataHistory
    /// </summary>
    [Serializable]
    public class DataHistoryException
        : DALException
    {
        /// <summary>
        /// Protected, so this base is only ever created through a subclass.
        /// </summary>
        protected DataHistoryException()
        {
        }

        /// <summary>
        /// Passes the message and its arguments unchanged to DALException.
        /// </summary>
        protected DataHistoryException(string message, params object[] p)
            : base(message, p)
        {
        }

        /// <summary>
        /// Serialization constructor; it restores only what DALException stored.
        /// </summary>
        public DataHistoryException(SerializationInfo information, StreamingContext context)
            : base(information, context)
        {
        }
    }

    /// <summary>
    /// Ostrzeżenie DataHistory
    /// </summary>
    [Serializable]
    public class DataHistoryWarning 
        : DALWarning
    {
        /// <summary>
        /// Protected, so warnings are only created through subclasses such as
        /// DataHistoryNoDataWarning.
        /// </summary>
        protected DataHistoryWarning()
        {
        }

        protected DataHistoryWarning(string message, params object[] p)
            : base(message, p)
        {
        }

        public DataHistoryWarning(SerializationInfo information, StreamingContext context)
            : base(information, context)
        {
        }
    }


    /// <summary>
    /// Ostrzeżenie o braku danych do przeliczenia
    /// </summary>
    [Serializable]
    public class DataHistoryNoDataWarning : DataHistoryWarning
    {
        /// <summary>
        /// Internal and takes no arguments: the message is always EX_HISTORY_NO_DATA with no format
        /// values.
        /// </summary>
        internal DataHistoryNoDataWarning()
            : base(DALResource.EX_HISTORY_NO_DATA)
        {
        }
        public DataHistoryNoDataWarning(SerializationInfo information, StreamingContext context)
            : base(information, context)
        {
        }
    }

    /// <summary>
    /// Wszystkie tabele musza posiadac historie.
    /// </summary>
    [Serializable]
    public class DataHistoryNotDefinedForTableException
        : DataHistoryException
    {
        /// <summary>
        /// Private, so outside code cannot create this exception without a table.
        /// </summary>
        private DataHistoryNotDefinedForTableException()
        {
        }
        /// <summary>
        /// Kept for SourceTable and written under the "dt" key.
        /// </summary>
        private DataTable dt;

        /// <summary>
        /// The table name becomes the message argument. A null table throws NullReferenceException
        /// while the arguments are evaluated, before the base constructor runs.
        /// </summary>
        internal DataHistoryNotDefinedForTableException(DataTable dt)
            : base(DALResource.EX_HISTORY_NOT_DEFINED_FOR_TABLE, dt.TableName)
        {
            this.dt = dt;
        }

        public DataHistoryNotDefinedForTableException(SerializationInfo information, StreamingContext context)
            : base(information, context)
        {
            // Reads back the "dt" entry written by GetObjectData; the key names must match.
            dt = (DataTable)information.GetValue("dt", typeof(DataTable));
        }

        public override void GetObjectData(SerializationInfo information, StreamingContext context)
        {
            base.GetObjectData(information, context);
            information.AddValue("dt", dt);
        }

        public DataTable SourceTable
        {
            get
            {
                return dt;
            }
        }

    }

    /// <summary>
    /// Tabela źródłowa nie może posiadać referencji do czasu rzeczywistego.
    /// </summary>
    [Serializable]
    public class DataHistoryInvalidSourceTableException
        : DataHistoryException
    {
        /// <summary>
        /// Private, so this exception always carries the source table.
        /// </summary>
        private DataHistoryInvalidSourceTableException()
        {
        }

        private DataTable dt;

        /// <summary>
        /// Same shape as the missing-history case, but with EX_HISTORY_INVALID_SOURCE_TABLE as the
        /// message.
        /// </summary>
        internal DataHistoryInvalidSourceTableException(DataTable dt)
            : base(DALResource.EX_HISTORY_INVALID_SOURCE_TABLE, dt.TableName)
        {
            this.dt = dt;
        }

        public DataHistoryInvalidSourceTableException(SerializationInfo information, StreamingContext context)
            : base(information, context)
        {
            // Restores the table from the "dt" key that GetObjectData writes.
            dt = (DataTable)information.GetValue("dt", typeof(DataTable));
        }

        public override void GetObjectData(SerializationInfo information, StreamingContext context)
        {
            base.GetObjectData(information, context);
            information.AddValue("dt", dt);
        }

        public DataTable SourceTable
        {
            get
            {
                return dt;
            }
        }
    }


    /// <summary>
    /// Niepoprawne użycie komendy bulk.
    /// </summary>
    [Serializable]
    public class DataHistoryInvalidBulkCommandUsageException
        : DataHistoryException
    {
        private DataHistoryInvalidBulkCommandUsageException()
        {
        }

        /// <summary>
        /// The command text is used only as a message argument and is not stored, so there is no
        /// extra state to serialize.
        /// </summary>
        internal DataHistoryInvalidBulkCommandUsageException(string command)
            : base(DALResource.EX_HISTORY_INVALID_BULK_CMD_USAGE, command)
        {
        }

        public DataHistoryInvalidBulkCommandUsageException(SerializationInfo information, StreamingContext context)
            : base(information, context)
        {
        }
    }

    /// <summary>
    /// Wewnętrzny błąd programu
    /// </summary>
    [Serializable]
    public class DataHistoryInternalErrorException
        : DataHistoryException
    {
        /// <summary>
        /// Internal constructor with the fixed EX_HISTORY_INTERNAL_ERROR message.
        /// </summary>
        internal DataHistoryInternalErrorException()
            : base(DALResource.EX_HISTORY_INTERNAL_ERROR)
        {
        }

        /// <summary>
        /// Lets a subclass supply its own message; DataHistoryInternalMessageException relies on
        /// this.
        /// </summary>
        protected DataHistoryInternalErrorException(string msg, params object[] p)
            : base(msg, p)
        {
        }

        public DataHistoryInternalErrorException(SerializationInfo information, StreamingContext context)
            : base(information, context)
        {
        }
    }

    /// <summary>
    /// Carries the rejected table, serialized under the key "table" rather than "dt".
    /// </summary>
    [Serializable]
    public class DataHistoryTableNotValidException
        : DataHistoryException
    {
        private DataHistoryTableNotValidException()
        {
        }

        private DataTable table;

        /// <summary>
        /// The table name is the only message argument; the table itself is exposed through Table.
        /// </summary>
        internal DataHistoryTableNotValidException(DataTable table)
            : base(DALResource.EX_HISTORY_TABLE_NOT_VALID, table.TableName)
        {
            this.table = table;
        }

        public DataHistoryTableNotValidException(SerializationInfo information, StreamingContext context)
            : base(information, context)
        {
            table = (DataTable)information.GetValue("table", typeof(DataTable));
        }

        public override void GetObjectData(SerializationInfo information, StreamingContext context)
        {
            base.GetObjectData(information, context);
            information.AddValue("table", table);
        }

        public DataTable Table
        {
            get
            {
                return table;
            }
        }
    }

    /// <summary>
    /// Carries the rejected row for callers that catch this exception in the same process.
    /// </summary>
    [Serializable]
    public class DataHistoryRowNotValidException
        : DataHistoryException
    {
        private DataHistoryRowNotValidException()
        {
        }

        private DataRow row;

        /// <summary>
        /// The row is not used in the message, only stored; DataRow cannot be serialized, so the
        /// "row" entry is written as null.
        /// </summary>
        internal DataHistoryRowNotValidException(DataRow row)
            : base(DALResource.EX_HISTORY_ROW_NOT_VALID)
        {
            this.row = row;
        }

        public DataHistoryRowNotValidException(SerializationInfo information, StreamingContext context)
            : base(information, context)
        {
            // GetObjectData writes null for "row", so Row is null after deserialization.
            row = (DataRow)information.GetValue("row", typeof(DataRow));
        }

        public override void GetObjectData(SerializationInfo information, StreamingContext context)
        {
            base.GetObjectData(information, context);
            information.AddValue("row", null);
        }

        public DataRow Row
        {
            get
            {
                return row;
            }
        }
    }

    /// <summary>
    /// Reports a delegate that failed when invoked. The message names the target's type and method
    /// and includes the reason; the call stack is kept separately.
    /// </summary>
    [Serializable]
    public class DataHistoryDelegateInvokeFailedException
        : DataHistoryException
    {
        private string reason;
        private Delegate d;
        private string callstack;

        private DataHistoryDelegateInvokeFailedException()
        { }

        /// <summary>
        /// Takes the failure's Message as the reason and its StackTrace as the call stack.
        /// </summary>
        internal DataHistoryDelegateInvokeFailedException(Delegate d, Exception reason)
            :this(d, reason.Message, reason.StackTrace)
        { }

        /// <summary>
        /// Used when only a text reason is available; the call stack is set to an empty string.
        /// </summary>
        internal DataHistoryDelegateInvokeFailedException(Delegate d, string reason)
            : this(d, reason, string.Empty)
        { }

        /// <summary>
        /// The target is formatted as "TypeFullName.MethodName", for example "Ns.Worker.Run" for an
        /// instance method Run on Ns.Worker. A null delegate gives "&lt;nieznane&gt;" for both
        /// parts, and a delegate to a static method (null Target) gives "&lt;nieznane&gt;" for the
        /// type part.
        /// </summary>
        private DataHistoryDelegateInvokeFailedException(Delegate d, string reason, string callstack)
            : base(DALResource.EX_HISTORY_DELEGATE_INVOKE_FAILED,
            EVRIVIKUtility.FormatString("{0}.{1}", (d != null && d.Target != null ? d.Target.GetType().FullName : "<nieznane>"), (d != null && d.Method != null ? d.Method.Name : "<nieznane>")),
            reason)
        {
            this.callstack = callstack;
            this.reason = reason;
            this.d = d;
        }

        /// <summary>
        /// Reason and call stack are restored, but the delegate is not serialized, so InvokeTarget
        /// is null on the receiving side.
        /// </summary>
        public  DataHistoryDelegateInvokeFailedException(SerializationInfo information, StreamingContext context)
            : base(information, context)
        {
            reason = information.GetString("reason");
            callstack = information.GetString("callstack");
            d = null;
        }

        public override void GetObjectData(SerializationInfo information, StreamingContext context)
        {
            base.GetObjectData(information, context);
            information.AddValue("reason", reason);
            information.AddValue("callstack", callstack);
        }


        public Delegate InvokeTarget
        {
            get
            {
                return d;
            }
        }
        public string Reason
        {
            get
            {
                return reason;
            }
        }

        public string CallStack
        {
            get
            {
                return callstack;
            }
        }
    }

    /// <summary>
    /// Carries a caller-supplied message together with the row that was being handled.
    /// </summary>
    [Serializable]
    public class DataHistoryHandleException
        : DataHistoryException
    {
        private DataHistoryHandleException()
        {
        }

        /// <summary>
        /// The row is stored separately from the formatted message; DataRow cannot be serialized,
        /// so the "row" entry is written as null.
        /// </summary>
        internal DataHistoryHandleException(DataRow row, string msg, params object[] p)
            : base(msg, p)
        {
            this.row = row;
        }

        public DataRow Row
        {
            get
            {
                return row;
            }
        }

        DataRow row;

        public DataHistoryHandleException(SerializationInfo information, StreamingContext context)
            : base(information, context)
        {
            // Row is null here because GetObjectData stores null under "row".
            row = (DataRow)information.GetValue("row", typeof(DataRow));
        }

        public override void GetObjectData(SerializationInfo information, StreamingContext context)
        {
            base.GetObjectData(information, context);
            information.AddValue("row", null);
        }

    }


    /// <summary>
    /// Lets internal code raise an internal error with its own message through the protected
    /// constructor of DataHistoryInternalErrorException.
    /// </summary>
    [Serializable]
    public class DataHistoryInternalMessageException
        : DataHistoryInternalErrorException
    {
        private DataHistoryInternalMessageException()
        {
        }

        /// <summary>
        /// The message and arguments go straight through to the base; no other state is kept.
        /// </summary>
        internal DataHistoryInternalMessageException(string msg, params object[] p)
            : base(msg, p)
        {
        }

        public DataHistoryInternalMessageException(SerializationInfo information, StreamingContext context)
            : base(information, context)
        {
        }
    }
}
