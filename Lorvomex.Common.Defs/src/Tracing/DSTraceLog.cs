/*
 * Defines a typed DataSet with one table, TraceLog, whose rows carry trace events: an
 * auto-numbered Id, a timestamp, event type and id, machine, user and source names, a message,
 * process and thread ids, an XML extra-info text and a Guid. DSTraceLog owns the table,
 * TraceLogDataTable defines the columns and their limits, and TraceLogRow exposes each column as a
 * typed property through the column fields the table caches. Those cached fields must be
 * re-pointed whenever the table is rebuilt outside its own constructor, after deserialization and
 * after Clone, which is why InitVars exists.
 */
using System;
using System.Data;
using System.Runtime.Serialization;

namespace Lorvomex.Common.Defs
{
    /// <summary>
    /// Zbiór danych dziennika zdarzeń (tabela TraceLog) zapisywanego w bazie przez DALTraceListener.
    /// </summary>
    /// <remarks>
    /// Typowany DataSet odtworzony w C# (plik .xsd nie zachował się) z tego, co czyta i zapisuje kod:
    /// kolumny Id, DateTimeStamp, EventType, EventId, MachineName, UserName, EventSource, Message,
    /// ProcessId, ThreadId, XMLExtraInfo, Guid.
    /// </remarks>
    [Serializable]
    public class DSTraceLog : DataSet
    {
        /// <summary>
        /// Cached reference to the table in Tables, so the TraceLog property does not look it up by
        /// name on every access.
        /// </summary>
        private TraceLogDataTable tableTraceLog;

        /// <summary>
        /// The table is created and added here, so a new set always holds exactly one TraceLog
        /// table.
        /// </summary>
        public DSTraceLog()
        {
            this.DataSetName = "DSTraceLog";
            this.tableTraceLog = new TraceLogDataTable();
            this.Tables.Add(this.tableTraceLog);
        }

        protected DSTraceLog(SerializationInfo info, StreamingContext context) : base(info, context)
        {
            // The base constructor has already rebuilt Tables from the serialized data; the `as`
            // cast leaves this field null if the table named TraceLog is not a TraceLogDataTable.
            this.tableTraceLog = this.Tables["TraceLog"] as TraceLogDataTable;
        }

        /// <summary>
        /// Tabela TraceLog
        /// </summary>
        public TraceLogDataTable TraceLog
        {
            get { return this.tableTraceLog; }
        }

        /// <summary>
        /// Tabela wpisów dziennika
        /// </summary>
        [Serializable]
        [DALExtendedProp(DalManaged = true, Persistent = true, ProvideHistory = HistoryType.None, Owner = true, Version = 1, LongTextColumns = new string[] { "XMLExtraInfo" })]
        public class TraceLogDataTable : DataTable
        {
            // Column references cached so row accessors index by DataColumn rather than by name.
            private DataColumn columnId;
            private DataColumn columnDateTimeStamp;
            private DataColumn columnEventType;
            private DataColumn columnEventId;
            private DataColumn columnMachineName;
            private DataColumn columnUserName;
            private DataColumn columnEventSource;
            private DataColumn columnMessage;
            private DataColumn columnProcessId;
            private DataColumn columnThreadId;
            private DataColumn columnXMLExtraInfo;
            private DataColumn columnGuid;

            public TraceLogDataTable() : base("TraceLog")
            {
                this.columnId = new DataColumn("Id", typeof(int));
                // With the DataColumn defaults (seed 0, step 1), rows added to an empty table get
                // Id 0, 1, 2 and so on.
                this.columnId.AutoIncrement = true;
                this.columnId.AllowDBNull = false;
                this.columnId.Unique = true;
                this.columnDateTimeStamp = new DataColumn("DateTimeStamp", typeof(DateTime));
                this.columnEventType = new DataColumn("EventType", typeof(string));
                // A string longer than MaxLength is rejected when assigned, so EventType and
                // EventSource hold at most 50 characters, Message 1000, and the other names 255.
                this.columnEventType.MaxLength = 50;
                this.columnEventId = new DataColumn("EventId", typeof(string));
                this.columnEventId.MaxLength = 255;
                this.columnMachineName = new DataColumn("MachineName", typeof(string));
                this.columnMachineName.MaxLength = 255;
                this.columnUserName = new DataColumn("UserName", typeof(string));
                this.columnUserName.MaxLength = 255;
                this.columnEventSource = new DataColumn("EventSource", typeof(string));
                this.columnEventSource.MaxLength = 50;
                this.columnMessage = new DataColumn("Message", typeof(string));
                this.columnMessage.MaxLength = 1000;
                this.columnProcessId = new DataColumn("ProcessId", typeof(int));
                this.columnThreadId = new DataColumn("ThreadId", typeof(int));
                // No MaxLength here; the table's DALExtendedProp attribute lists this column in
                // LongTextColumns.
                this.columnXMLExtraInfo = new DataColumn("XMLExtraInfo", typeof(string));
                this.columnGuid = new DataColumn("Guid", typeof(Guid));
                // Guid is non-nullable; AddTraceLogRow always supplies a value because it takes a
                // Guid struct.
                this.columnGuid.AllowDBNull = false;

                // The order of this array fixes the column order that AddTraceLogRow relies on
                // when it fills ItemArray by position.
                this.Columns.AddRange(new DataColumn[] {
                    this.columnId, this.columnDateTimeStamp, this.columnEventType, this.columnEventId,
                    this.columnMachineName, this.columnUserName, this.columnEventSource, this.columnMessage,
                    this.columnProcessId, this.columnThreadId, this.columnXMLExtraInfo, this.columnGuid });
                // Id is both unique and the primary key, so Rows.Find can locate an entry by its
                // Id.
                this.PrimaryKey = new DataColumn[] { this.columnId };
            }

            protected TraceLogDataTable(SerializationInfo info, StreamingContext context) : base(info, context)
            {
                // Columns come back from serialization by name only, so the cached fields are
                // re-bound here.
                InitVars();
            }

            internal void InitVars()
            {
                // A column missing from the table leaves its field null, and the matching row
                // property then fails.
                this.columnId = this.Columns["Id"];
                this.columnDateTimeStamp = this.Columns["DateTimeStamp"];
                this.columnEventType = this.Columns["EventType"];
                this.columnEventId = this.Columns["EventId"];
                this.columnMachineName = this.Columns["MachineName"];
                this.columnUserName = this.Columns["UserName"];
                this.columnEventSource = this.Columns["EventSource"];
                this.columnMessage = this.Columns["Message"];
                this.columnProcessId = this.Columns["ProcessId"];
                this.columnThreadId = this.Columns["ThreadId"];
                this.columnXMLExtraInfo = this.Columns["XMLExtraInfo"];
                this.columnGuid = this.Columns["Guid"];
            }

            public DataColumn IdColumn { get { return this.columnId; } }
            public DataColumn DateTimeStampColumn { get { return this.columnDateTimeStamp; } }
            public DataColumn EventTypeColumn { get { return this.columnEventType; } }
            public DataColumn EventIdColumn { get { return this.columnEventId; } }
            public DataColumn MachineNameColumn { get { return this.columnMachineName; } }
            public DataColumn UserNameColumn { get { return this.columnUserName; } }
            public DataColumn EventSourceColumn { get { return this.columnEventSource; } }
            public DataColumn MessageColumn { get { return this.columnMessage; } }
            public DataColumn ProcessIdColumn { get { return this.columnProcessId; } }
            public DataColumn ThreadIdColumn { get { return this.columnThreadId; } }
            public DataColumn XMLExtraInfoColumn { get { return this.columnXMLExtraInfo; } }
            public DataColumn GuidColumn { get { return this.columnGuid; } }

            // The cast holds because NewRowFromBuilder makes every row a TraceLogRow.
            public TraceLogRow this[int index]
            {
                get { return (TraceLogRow)this.Rows[index]; }
            }

            /// <summary>
            /// Dodaje wiersz dziennika (Id nadawane automatycznie)
            /// </summary>
            public TraceLogRow AddTraceLogRow(DateTime DateTimeStamp, string EventType, string EventId, string MachineName,
                string UserName, string EventSource, string Message, int ProcessId, int ThreadId, string XMLExtraInfo, Guid Guid)
            {
                TraceLogRow row = (TraceLogRow)this.NewRow();
                // Values are positional and follow the AddRange order; null in the Id slot lets
                // the auto-increment column assign the next number.
                row.ItemArray = new object[] { null, DateTimeStamp, EventType, EventId, MachineName, UserName, EventSource, Message,
                    ProcessId, ThreadId, XMLExtraInfo, Guid };
                this.Rows.Add(row);
                return row;
            }

            // Together with NewRowFromBuilder, this makes NewRow and row loading create
            // TraceLogRow instances, which the casts in the indexer and AddTraceLogRow depend on.
            protected override Type GetRowType()
            {
                return typeof(TraceLogRow);
            }

            protected override DataRow NewRowFromBuilder(DataRowBuilder builder)
            {
                return new TraceLogRow(builder);
            }

            protected override DataTable CreateInstance()
            {
                // Used by the base class when it needs a new table of the same type, as in Clone,
                // so copies stay typed.
                return new TraceLogDataTable();
            }

            public override DataTable Clone()
            {
                TraceLogDataTable clone = (TraceLogDataTable)base.Clone();
                // The clone's columns are new objects, so the fields are re-pointed at them;
                // otherwise its accessors would read the source table's columns.
                clone.InitVars();
                return clone;
            }
        }

        /// <summary>
        /// Wiersz dziennika
        /// </summary>
        public class TraceLogRow : DataRow
        {
            private readonly TraceLogDataTable tableTraceLog;

            internal TraceLogRow(DataRowBuilder rb) : base(rb)
            {
                // The owning table is cast once and kept, so each property reaches the cached
                // columns directly.
                this.tableTraceLog = (TraceLogDataTable)this.Table;
            }

            public int Id
            {
                // No DBNull check: a null Id would make this cast throw InvalidCastException.
                get { return (int)this[this.tableTraceLog.IdColumn]; }
                set { this[this.tableTraceLog.IdColumn] = value; }
            }

            public DateTime DateTimeStamp
            {
                // DateTimeStamp allows DBNull, and here a null value makes the cast throw instead
                // of returning a default.
                get { return (DateTime)this[this.tableTraceLog.DateTimeStampColumn]; }
                set { this[this.tableTraceLog.DateTimeStampColumn] = value; }
            }

            public string EventType
            {
                get { return _GetString(this.tableTraceLog.EventTypeColumn); }
                set { this[this.tableTraceLog.EventTypeColumn] = value; }
            }

            public string EventId
            {
                get { return _GetString(this.tableTraceLog.EventIdColumn); }
                set { this[this.tableTraceLog.EventIdColumn] = value; }
            }

            public string MachineName
            {
                get { return _GetString(this.tableTraceLog.MachineNameColumn); }
                set { this[this.tableTraceLog.MachineNameColumn] = value; }
            }

            public string UserName
            {
                get { return _GetString(this.tableTraceLog.UserNameColumn); }
                set { this[this.tableTraceLog.UserNameColumn] = value; }
            }

            public string EventSource
            {
                get { return _GetString(this.tableTraceLog.EventSourceColumn); }
                set { this[this.tableTraceLog.EventSourceColumn] = value; }
            }

            public string Message
            {
                get { return _GetString(this.tableTraceLog.MessageColumn); }
                set { this[this.tableTraceLog.MessageColumn] = value; }
            }

            public int ProcessId
            {
                // DBNull is mapped to 0, so a missing process id reads the same as 0.
                get { return this.IsNull(this.tableTraceLog.ProcessIdColumn) ? 0 : (int)this[this.tableTraceLog.ProcessIdColumn]; }
                set { this[this.tableTraceLog.ProcessIdColumn] = value; }
            }

            public int ThreadId
            {
                get { return this.IsNull(this.tableTraceLog.ThreadIdColumn) ? 0 : (int)this[this.tableTraceLog.ThreadIdColumn]; }
                set { this[this.tableTraceLog.ThreadIdColumn] = value; }
            }

            public string XMLExtraInfo
            {
                get { return _GetString(this.tableTraceLog.XMLExtraInfoColumn); }
                set { this[this.tableTraceLog.XMLExtraInfoColumn] = value; }
            }

            public Guid Guid
            {
                // Guid cannot hold DBNull once the row is in the table, so the direct cast
                // succeeds for rows that have been added.
                get { return (Guid)this[this.tableTraceLog.GuidColumn]; }
                set { this[this.tableTraceLog.GuidColumn] = value; }
            }

            /// <summary>
            /// DBNull jako null
            /// </summary>
            private string _GetString(DataColumn column)
            {
                // Lets every string column report a missing value as null instead of throwing on
                // the cast from DBNull.
                return this.IsNull(column) ? null : (string)this[column];
            }
        }
    }
}
