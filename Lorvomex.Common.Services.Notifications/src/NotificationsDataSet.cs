// Typed DataSet of the notification values (table Notifications), written from what the code reads of it; its .xsd is lost.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Runtime.Serialization;
using Lorvomex.Common.Defs;

namespace Lorvomex.Common.Services.Notifications
{
    [Serializable]
    [DesignerCategory("code")]
    public partial class NotificationsDataSet : DataSet
    {
        /// <summary>
        /// Typed handle to the one table; InitVars re-reads it by name after cloning.
        /// </summary>
        private NotificationsDataTable tableNotifications;

        /// <summary>
        /// A new set starts with exactly one table, Notifications, whose columns and key come from
        /// NotificationsDataTable.InitClass.
        /// </summary>
        public NotificationsDataSet()
        {
            this.DataSetName = "NotificationsDataSet";
            this.tableNotifications = new NotificationsDataTable();
            this.Tables.Add(this.tableNotifications);
        }

        public NotificationsDataTable Notifications
        {
            get { return this.tableNotifications; }
        }

        /// <summary>
        /// InitVars re-reads the table by name, so the clone's typed Notifications property points
        /// at the table the clone actually holds.
        /// </summary>
        public override DataSet Clone()
        {
            NotificationsDataSet cln = (NotificationsDataSet)base.Clone();
            cln.InitVars();
            return cln;
        }

        /// <summary>
        /// The name lookup returns null when no table is called "Notifications", and the
        /// Notifications property then returns null.
        /// </summary>
        internal void InitVars()
        {
            this.tableNotifications = (NotificationsDataTable)this.Tables["Notifications"];
        }

        [DALExtendedProp(DalManaged = true, Persistent = true, Owner = true, Synchronizable = false, Version = 1, AllowDBNullColumns = new string[] { "Value" })]
        [Serializable]
        public partial class NotificationsDataTable : DataTable, IEnumerable<NotificationsRow>
        {
            // Cached column objects used by the typed row accessors; InitClass creates them for a
            // new table, InitVars finds them by name in an existing one.
            private DataColumn columnId;
            private DataColumn columnGuid;
            private DataColumn columnContext;
            private DataColumn columnKeyName;
            private DataColumn columnValue;
            private DataColumn columnSessionGuid;
            private DataColumn columnLastModified;
            private DataColumn columnModifiedBy;
            private DataColumn columnHost;
            private DataColumn columnClient;

            // InitClass runs between BeginInit and EndInit, so the columns and the key constraint
            // are set up as one initialisation.
            public NotificationsDataTable()
            {
                this.TableName = "Notifications";
                this.BeginInit();
                this.InitClass();
                this.EndInit();
            }

            // The base constructor restores the serialized columns; InitVars then binds the cached
            // fields to those columns by name.
            protected NotificationsDataTable(SerializationInfo info, StreamingContext context)
                : base(info, context)
            {
                this.InitVars();
            }

            public DataColumn IdColumn
            {
                get { return this.columnId; }
            }

            public DataColumn GuidColumn
            {
                get { return this.columnGuid; }
            }

            public DataColumn ContextColumn
            {
                get { return this.columnContext; }
            }

            public DataColumn KeyNameColumn
            {
                get { return this.columnKeyName; }
            }

            public DataColumn ValueColumn
            {
                get { return this.columnValue; }
            }

            public DataColumn SessionGuidColumn
            {
                get { return this.columnSessionGuid; }
            }

            public DataColumn LastModifiedColumn
            {
                get { return this.columnLastModified; }
            }

            public DataColumn ModifiedByColumn
            {
                get { return this.columnModifiedBy; }
            }

            public DataColumn HostColumn
            {
                get { return this.columnHost; }
            }

            public DataColumn ClientColumn
            {
                get { return this.columnClient; }
            }

            [Browsable(false)]
            public int Count
            {
                get { return this.Rows.Count; }
            }

            // Casts the underlying row; an index outside 0 to Count - 1 throws from Rows.
            public NotificationsRow this[int index]
            {
                get { return (NotificationsRow)this.Rows[index]; }
            }

            // Adding checks the table rules: a Guid already present raises a ConstraintException,
            // and any non-nullable column still holding DBNull is refused. Id needs no value,
            // because it is auto-incremented.
            public void AddNotificationsRow(NotificationsRow row)
            {
                this.Rows.Add(row);
            }

            // NewRow goes through NewRowFromBuilder, so the result is a NotificationsRow; it stays
            // detached until AddNotificationsRow.
            public NotificationsRow NewNotificationsRow()
            {
                return (NotificationsRow)this.NewRow();
            }

            // Rows.Remove takes the row out of the table entirely instead of marking it Deleted,
            // so GetChanges will not show the removal.
            public void RemoveNotificationsRow(NotificationsRow row)
            {
                this.Rows.Remove(row);
            }

            // After the base clone, InitVars points the cached column fields at the clone's own
            // columns.
            public override DataTable Clone()
            {
                NotificationsDataTable cln = (NotificationsDataTable)base.Clone();
                cln.InitVars();
                return cln;
            }

            // Lets the base Clone and Copy create this typed table instead of a plain DataTable.
            protected override DataTable CreateInstance()
            {
                return new NotificationsDataTable();
            }

            // A column missing under its name leaves its field null, and the row accessor for that
            // column then fails.
            internal void InitVars()
            {
                this.columnId = this.Columns["Id"];
                this.columnGuid = this.Columns["Guid"];
                this.columnContext = this.Columns["Context"];
                this.columnKeyName = this.Columns["KeyName"];
                this.columnValue = this.Columns["Value"];
                this.columnSessionGuid = this.Columns["SessionGuid"];
                this.columnLastModified = this.Columns["LastModified"];
                this.columnModifiedBy = this.Columns["ModifiedBy"];
                this.columnHost = this.Columns["Host"];
                this.columnClient = this.Columns["Client"];
            }

            private void InitClass()
            {
                // Value (byte[]) is the only column left nullable; every other column is set to
                // refuse DBNull below.
                this.columnId = new DataColumn("Id", typeof(int), null, MappingType.Element);
                this.Columns.Add(this.columnId);
                this.columnGuid = new DataColumn("Guid", typeof(Guid), null, MappingType.Element);
                this.Columns.Add(this.columnGuid);
                this.columnContext = new DataColumn("Context", typeof(string), null, MappingType.Element);
                this.Columns.Add(this.columnContext);
                this.columnKeyName = new DataColumn("KeyName", typeof(string), null, MappingType.Element);
                this.Columns.Add(this.columnKeyName);
                this.columnValue = new DataColumn("Value", typeof(byte[]), null, MappingType.Element);
                this.Columns.Add(this.columnValue);
                this.columnSessionGuid = new DataColumn("SessionGuid", typeof(Guid), null, MappingType.Element);
                this.Columns.Add(this.columnSessionGuid);
                this.columnLastModified = new DataColumn("LastModified", typeof(DateTime), null, MappingType.Element);
                this.Columns.Add(this.columnLastModified);
                this.columnModifiedBy = new DataColumn("ModifiedBy", typeof(Guid), null, MappingType.Element);
                this.Columns.Add(this.columnModifiedBy);
                this.columnHost = new DataColumn("Host", typeof(string), null, MappingType.Element);
                this.Columns.Add(this.columnHost);
                this.columnClient = new DataColumn("Client", typeof(string), null, MappingType.Element);
                this.Columns.Add(this.columnClient);
                // New ids count down from -1: the first three rows added get -1, -2 and -3, so
                // they never overlap ids that are zero or positive.
                this.columnId.AutoIncrement = true;
                this.columnId.AutoIncrementSeed = -1;
                this.columnId.AutoIncrementStep = -1;
                this.columnId.AllowDBNull = false;
                this.columnGuid.AllowDBNull = false;
                this.columnContext.AllowDBNull = false;
                this.columnKeyName.AllowDBNull = false;
                this.columnSessionGuid.AllowDBNull = false;
                this.columnLastModified.AllowDBNull = false;
                this.columnModifiedBy.AllowDBNull = false;
                this.columnHost.AllowDBNull = false;
                this.columnClient.AllowDBNull = false;
                // The final true makes Guid the table's primary key. Rows.Find can then look a row
                // up by its Guid, and duplicate Guids are refused; Id is not part of the key.
                this.Constraints.Add(new UniqueConstraint("PK_Notifications", new DataColumn[] { this.columnGuid }, true));
            }

            // Together with GetRowType, this makes every row the table creates a NotificationsRow,
            // which the casts in the indexer and enumerator rely on.
            protected override DataRow NewRowFromBuilder(DataRowBuilder builder)
            {
                return new NotificationsRow(builder);
            }

            protected override Type GetRowType()
            {
                return typeof(NotificationsRow);
            }

            // Casts each row lazily while walking Rows, so foreach over the table yields typed
            // rows directly.
            public IEnumerator<NotificationsRow> GetEnumerator()
            {
                foreach (DataRow row in this.Rows)
                    yield return (NotificationsRow)row;
            }

            System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
            {
                return this.GetEnumerator();
            }
        }

        public partial class NotificationsRow : DataRow
        {
            /// <summary>
            /// The owning table is cached at construction and used to reach the column objects in
            /// every accessor.
            /// </summary>
            private NotificationsDataTable tableNotifications;

            internal NotificationsRow(DataRowBuilder rb)
                : base(rb)
            {
                this.tableNotifications = (NotificationsDataTable)this.Table;
            }

            /// <summary>
            /// A plain cast, so reading Id while it holds DBNull throws InvalidCastException; check
            /// IsIdNull first.
            /// </summary>
            public int Id
            {
                get { return (int)this[this.tableNotifications.IdColumn]; }
                set { this[this.tableNotifications.IdColumn] = value; }
            }

            public bool IsIdNull()
            {
                return this.IsNull(this.tableNotifications.IdColumn);
            }

            /// <summary>
            /// Id is declared non-nullable, so a DBNull written here conflicts with the table's
            /// rule.
            /// </summary>
            public void SetIdNull()
            {
                this[this.tableNotifications.IdColumn] = Convert.DBNull;
            }

            public Guid Guid
            {
                get { return (Guid)this[this.tableNotifications.GuidColumn]; }
                set { this[this.tableNotifications.GuidColumn] = value; }
            }

            public bool IsGuidNull()
            {
                return this.IsNull(this.tableNotifications.GuidColumn);
            }

            public void SetGuidNull()
            {
                this[this.tableNotifications.GuidColumn] = Convert.DBNull;
            }

            public string Context
            {
                get { return (string)this[this.tableNotifications.ContextColumn]; }
                set { this[this.tableNotifications.ContextColumn] = value; }
            }

            public bool IsContextNull()
            {
                return this.IsNull(this.tableNotifications.ContextColumn);
            }

            public void SetContextNull()
            {
                this[this.tableNotifications.ContextColumn] = Convert.DBNull;
            }

            public string KeyName
            {
                get { return (string)this[this.tableNotifications.KeyNameColumn]; }
                set { this[this.tableNotifications.KeyNameColumn] = value; }
            }

            public bool IsKeyNameNull()
            {
                return this.IsNull(this.tableNotifications.KeyNameColumn);
            }

            public void SetKeyNameNull()
            {
                this[this.tableNotifications.KeyNameColumn] = Convert.DBNull;
            }

            /// <summary>
            /// Value is the only column that may legitimately be DBNull, and the getter's cast
            /// throws on it; call IsValueNull before reading.
            /// </summary>
            public byte[] Value
            {
                get { return (byte[])this[this.tableNotifications.ValueColumn]; }
                set { this[this.tableNotifications.ValueColumn] = value; }
            }

            /// <summary>
            /// The usual check before reading Value, because a missing value is allowed for this
            /// column.
            /// </summary>
            public bool IsValueNull()
            {
                return this.IsNull(this.tableNotifications.ValueColumn);
            }

            public void SetValueNull()
            {
                this[this.tableNotifications.ValueColumn] = Convert.DBNull;
            }

            public Guid SessionGuid
            {
                get { return (Guid)this[this.tableNotifications.SessionGuidColumn]; }
                set { this[this.tableNotifications.SessionGuidColumn] = value; }
            }

            public bool IsSessionGuidNull()
            {
                return this.IsNull(this.tableNotifications.SessionGuidColumn);
            }

            public void SetSessionGuidNull()
            {
                this[this.tableNotifications.SessionGuidColumn] = Convert.DBNull;
            }

            /// <summary>
            /// Like the other typed getters, this throws InvalidCastException when the cell holds
            /// DBNull.
            /// </summary>
            public DateTime LastModified
            {
                get { return (DateTime)this[this.tableNotifications.LastModifiedColumn]; }
                set { this[this.tableNotifications.LastModifiedColumn] = value; }
            }

            public bool IsLastModifiedNull()
            {
                return this.IsNull(this.tableNotifications.LastModifiedColumn);
            }

            public void SetLastModifiedNull()
            {
                this[this.tableNotifications.LastModifiedColumn] = Convert.DBNull;
            }

            public Guid ModifiedBy
            {
                get { return (Guid)this[this.tableNotifications.ModifiedByColumn]; }
                set { this[this.tableNotifications.ModifiedByColumn] = value; }
            }

            public bool IsModifiedByNull()
            {
                return this.IsNull(this.tableNotifications.ModifiedByColumn);
            }

            public void SetModifiedByNull()
            {
                this[this.tableNotifications.ModifiedByColumn] = Convert.DBNull;
            }

            /// <summary>
            /// Host is non-nullable, so a new row needs a value here before it can be added.
            /// </summary>
            public string Host
            {
                get { return (string)this[this.tableNotifications.HostColumn]; }
                set { this[this.tableNotifications.HostColumn] = value; }
            }

            public bool IsHostNull()
            {
                return this.IsNull(this.tableNotifications.HostColumn);
            }

            public void SetHostNull()
            {
                this[this.tableNotifications.HostColumn] = Convert.DBNull;
            }

            /// <summary>
            /// Client is non-nullable as well and must be set before AddNotificationsRow.
            /// </summary>
            public string Client
            {
                get { return (string)this[this.tableNotifications.ClientColumn]; }
                set { this[this.tableNotifications.ClientColumn] = value; }
            }

            public bool IsClientNull()
            {
                return this.IsNull(this.tableNotifications.ClientColumn);
            }

            /// <summary>
            /// Client refuses DBNull, so the null written here breaks the column's rule.
            /// </summary>
            public void SetClientNull()
            {
                this[this.tableNotifications.ClientColumn] = Convert.DBNull;
            }
        }
    }
}
