// Typed DataSet of the replication log (ReplicationInfo, ReplicationDetails, ReplicationLastIds, ReplicationToDo), written from what the code reads of it; its .xsd is lost.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Runtime.Serialization;
using Lorvomex.Common.Defs;

namespace Lorvomex.Common.DAL
{
    [Serializable]
    [DesignerCategory("code")]
    public partial class DSReplication : DataSet
    {
        /// <summary>
        /// Typed handles on the set's four tables. The constructor assigns them and InitVars resets
        /// them by name on a copy.
        /// </summary>
        private ReplicationInfoDataTable tableReplicationInfo;
        private ReplicationDetailsDataTable tableReplicationDetails;
        private ReplicationLastIdsDataTable tableReplicationLastIds;
        private ReplicationToDoDataTable tableReplicationToDo;

        /// <summary>
        /// Creates the four empty tables in a fixed order. No DataRelation is added between them,
        /// so the set neither checks ReplicationInfoId values in ReplicationDetails or
        /// ReplicationLastIds against ReplicationInfo nor cascades a removal from one table to
        /// another.
        /// </summary>
        public DSReplication()
        {
            this.DataSetName = "DSReplication";
            this.tableReplicationInfo = new ReplicationInfoDataTable();
            this.Tables.Add(this.tableReplicationInfo);
            this.tableReplicationDetails = new ReplicationDetailsDataTable();
            this.Tables.Add(this.tableReplicationDetails);
            this.tableReplicationLastIds = new ReplicationLastIdsDataTable();
            this.Tables.Add(this.tableReplicationLastIds);
            this.tableReplicationToDo = new ReplicationToDoDataTable();
            this.Tables.Add(this.tableReplicationToDo);
        }

        public ReplicationInfoDataTable ReplicationInfo
        {
            get { return this.tableReplicationInfo; }
        }

        public ReplicationDetailsDataTable ReplicationDetails
        {
            get { return this.tableReplicationDetails; }
        }

        public ReplicationLastIdsDataTable ReplicationLastIds
        {
            get { return this.tableReplicationLastIds; }
        }

        public ReplicationToDoDataTable ReplicationToDo
        {
            get { return this.tableReplicationToDo; }
        }

        /// <summary>
        /// base.Clone rebuilds all four tables as schema-only copies. InitVars then repoints the
        /// copy's four fields, and without it the copy's table properties would not return the
        /// tables it holds.
        /// </summary>
        public override DataSet Clone()
        {
            DSReplication cln = (DSReplication)base.Clone();
            cln.InitVars();
            return cln;
        }

        /// <summary>
        /// Each lookup is by name and cast to its typed table. A missing name leaves that field
        /// null, and a plain DataTable under the name throws InvalidCastException.
        /// </summary>
        internal void InitVars()
        {
            this.tableReplicationInfo = (ReplicationInfoDataTable)this.Tables["ReplicationInfo"];
            this.tableReplicationDetails = (ReplicationDetailsDataTable)this.Tables["ReplicationDetails"];
            this.tableReplicationLastIds = (ReplicationLastIdsDataTable)this.Tables["ReplicationLastIds"];
            this.tableReplicationToDo = (ReplicationToDoDataTable)this.Tables["ReplicationToDo"];
        }

        [DALExtendedProp(DalManaged = true, Persistent = true, Owner = true, ProvideHistory = HistoryType.None, Synchronizable = false, Version = 1, AllowDBNullColumns = new string[] { "ExtendedInfo" })]
        [Serializable]
        public partial class ReplicationInfoDataTable : DataTable, IEnumerable<ReplicationInfoRow>
        {
            // Nineteen column fields, created by InitClass for a new table and rebound by InitVars
            // after deserialization or cloning. All typed accessors of ReplicationInfoRow go
            // through them.
            private DataColumn columnId;
            private DataColumn columnGuid;
            private DataColumn columnReplicationProcessId;
            private DataColumn columnStartDate;
            private DataColumn columnEndDate;
            private DataColumn columnUserGuid;
            private DataColumn columnMasterServer;
            private DataColumn columnMasterDatasource;
            private DataColumn columnSlaveServer;
            private DataColumn columnSlaveDatasource;
            private DataColumn columnDataSourceRoleInReplication;
            private DataColumn columnFinishResult;
            private DataColumn columnExtendedInfo;
            private DataColumn columnPolicy;
            private DataColumn columnPolicy4Deleted;
            private DataColumn columnDirection;
            private DataColumn columnReplicatedChanges;
            private DataColumn columnMasterDbGuid;
            private DataColumn columnSlaveDbGuid;

            // Names the table and runs InitClass inside BeginInit/EndInit, so the columns,
            // nullability and primary key are set up as one initialization.
            public ReplicationInfoDataTable()
            {
                this.TableName = "ReplicationInfo";
                this.BeginInit();
                this.InitClass();
                this.EndInit();
            }

            // The base constructor restores the columns, constraints and rows from the stream, and
            // InitVars then binds the nineteen fields to them.
            protected ReplicationInfoDataTable(SerializationInfo info, StreamingContext context)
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

            public DataColumn ReplicationProcessIdColumn
            {
                get { return this.columnReplicationProcessId; }
            }

            public DataColumn StartDateColumn
            {
                get { return this.columnStartDate; }
            }

            public DataColumn EndDateColumn
            {
                get { return this.columnEndDate; }
            }

            public DataColumn UserGuidColumn
            {
                get { return this.columnUserGuid; }
            }

            public DataColumn MasterServerColumn
            {
                get { return this.columnMasterServer; }
            }

            public DataColumn MasterDatasourceColumn
            {
                get { return this.columnMasterDatasource; }
            }

            public DataColumn SlaveServerColumn
            {
                get { return this.columnSlaveServer; }
            }

            public DataColumn SlaveDatasourceColumn
            {
                get { return this.columnSlaveDatasource; }
            }

            public DataColumn DataSourceRoleInReplicationColumn
            {
                get { return this.columnDataSourceRoleInReplication; }
            }

            public DataColumn FinishResultColumn
            {
                get { return this.columnFinishResult; }
            }

            public DataColumn ExtendedInfoColumn
            {
                get { return this.columnExtendedInfo; }
            }

            public DataColumn PolicyColumn
            {
                get { return this.columnPolicy; }
            }

            public DataColumn Policy4DeletedColumn
            {
                get { return this.columnPolicy4Deleted; }
            }

            public DataColumn DirectionColumn
            {
                get { return this.columnDirection; }
            }

            public DataColumn ReplicatedChangesColumn
            {
                get { return this.columnReplicatedChanges; }
            }

            public DataColumn MasterDbGuidColumn
            {
                get { return this.columnMasterDbGuid; }
            }

            public DataColumn SlaveDbGuidColumn
            {
                get { return this.columnSlaveDbGuid; }
            }

            // Counts all rows of Rows, including those marked Deleted and not yet accepted.
            [Browsable(false)]
            public int Count
            {
                get { return this.Rows.Count; }
            }

            // Indexes Rows directly, so an out-of-range index throws IndexOutOfRangeException. The
            // cast relies on NewRowFromBuilder.
            public ReplicationInfoRow this[int index]
            {
                get { return (ReplicationInfoRow)this.Rows[index]; }
            }

            // Eighteen columns refuse DBNull, so a row added with, for example, EndDate still
            // unset throws NoNullAllowedException. A second row with a Guid already in the table
            // throws ConstraintException from PK_ReplicationInfo.
            public void AddReplicationInfoRow(ReplicationInfoRow row)
            {
                this.Rows.Add(row);
            }

            // Returns a detached row with Id taken from the auto-increment counter and every other
            // column DBNull. It joins the table only through AddReplicationInfoRow.
            public ReplicationInfoRow NewReplicationInfoRow()
            {
                return (ReplicationInfoRow)this.NewRow();
            }

            // Removes the row outright instead of marking it Deleted, so no pending deletion is
            // left in the table's changes.
            public void RemoveReplicationInfoRow(ReplicationInfoRow row)
            {
                this.Rows.Remove(row);
            }

            // The base class rebuilds the columns on the copy, so InitVars rebinds the typed
            // fields there.
            public override DataTable Clone()
            {
                ReplicationInfoDataTable cln = (ReplicationInfoDataTable)base.Clone();
                cln.InitVars();
                return cln;
            }

            // The base class creates copies through this override, which keeps the cast in Clone
            // valid.
            protected override DataTable CreateInstance()
            {
                return new ReplicationInfoDataTable();
            }

            // Binds each field by column name. A missing name leaves its field null, and the
            // matching row property then fails when used.
            internal void InitVars()
            {
                this.columnId = this.Columns["Id"];
                this.columnGuid = this.Columns["Guid"];
                this.columnReplicationProcessId = this.Columns["ReplicationProcessId"];
                this.columnStartDate = this.Columns["StartDate"];
                this.columnEndDate = this.Columns["EndDate"];
                this.columnUserGuid = this.Columns["UserGuid"];
                this.columnMasterServer = this.Columns["MasterServer"];
                this.columnMasterDatasource = this.Columns["MasterDatasource"];
                this.columnSlaveServer = this.Columns["SlaveServer"];
                this.columnSlaveDatasource = this.Columns["SlaveDatasource"];
                this.columnDataSourceRoleInReplication = this.Columns["DataSourceRoleInReplication"];
                this.columnFinishResult = this.Columns["FinishResult"];
                this.columnExtendedInfo = this.Columns["ExtendedInfo"];
                this.columnPolicy = this.Columns["Policy"];
                this.columnPolicy4Deleted = this.Columns["Policy4Deleted"];
                this.columnDirection = this.Columns["Direction"];
                this.columnReplicatedChanges = this.Columns["ReplicatedChanges"];
                this.columnMasterDbGuid = this.Columns["MasterDbGuid"];
                this.columnSlaveDbGuid = this.Columns["SlaveDbGuid"];
            }

            // Four columns are Guid (Guid, ReplicationProcessId, UserGuid and the two DbGuid
            // columns are five), so in all: five Guid, two DateTime, six string beyond
            // ExtendedInfo and the two policy strings, one short, one bool and one int besides Id.
            // Each row property unboxes to exactly the type set here.
            private void InitClass()
            {
                this.columnId = new DataColumn("Id", typeof(int), null, MappingType.Element);
                this.Columns.Add(this.columnId);
                this.columnGuid = new DataColumn("Guid", typeof(Guid), null, MappingType.Element);
                this.Columns.Add(this.columnGuid);
                this.columnReplicationProcessId = new DataColumn("ReplicationProcessId", typeof(Guid), null, MappingType.Element);
                this.Columns.Add(this.columnReplicationProcessId);
                this.columnStartDate = new DataColumn("StartDate", typeof(DateTime), null, MappingType.Element);
                this.Columns.Add(this.columnStartDate);
                this.columnEndDate = new DataColumn("EndDate", typeof(DateTime), null, MappingType.Element);
                this.Columns.Add(this.columnEndDate);
                this.columnUserGuid = new DataColumn("UserGuid", typeof(Guid), null, MappingType.Element);
                this.Columns.Add(this.columnUserGuid);
                this.columnMasterServer = new DataColumn("MasterServer", typeof(string), null, MappingType.Element);
                this.Columns.Add(this.columnMasterServer);
                this.columnMasterDatasource = new DataColumn("MasterDatasource", typeof(string), null, MappingType.Element);
                this.Columns.Add(this.columnMasterDatasource);
                this.columnSlaveServer = new DataColumn("SlaveServer", typeof(string), null, MappingType.Element);
                this.Columns.Add(this.columnSlaveServer);
                this.columnSlaveDatasource = new DataColumn("SlaveDatasource", typeof(string), null, MappingType.Element);
                this.Columns.Add(this.columnSlaveDatasource);
                // DataSourceRoleInReplication is typed short, and the row property takes and
                // returns short. Unboxing the stored value to any other type, such as int, would
                // throw InvalidCastException.
                this.columnDataSourceRoleInReplication = new DataColumn("DataSourceRoleInReplication", typeof(short), null, MappingType.Element);
                this.Columns.Add(this.columnDataSourceRoleInReplication);
                this.columnFinishResult = new DataColumn("FinishResult", typeof(bool), null, MappingType.Element);
                this.Columns.Add(this.columnFinishResult);
                this.columnExtendedInfo = new DataColumn("ExtendedInfo", typeof(string), null, MappingType.Element);
                this.Columns.Add(this.columnExtendedInfo);
                this.columnPolicy = new DataColumn("Policy", typeof(string), null, MappingType.Element);
                this.Columns.Add(this.columnPolicy);
                this.columnPolicy4Deleted = new DataColumn("Policy4Deleted", typeof(string), null, MappingType.Element);
                this.Columns.Add(this.columnPolicy4Deleted);
                this.columnDirection = new DataColumn("Direction", typeof(string), null, MappingType.Element);
                this.Columns.Add(this.columnDirection);
                this.columnReplicatedChanges = new DataColumn("ReplicatedChanges", typeof(int), null, MappingType.Element);
                this.Columns.Add(this.columnReplicatedChanges);
                this.columnMasterDbGuid = new DataColumn("MasterDbGuid", typeof(Guid), null, MappingType.Element);
                this.Columns.Add(this.columnMasterDbGuid);
                this.columnSlaveDbGuid = new DataColumn("SlaveDbGuid", typeof(Guid), null, MappingType.Element);
                this.Columns.Add(this.columnSlaveDbGuid);
                // The counter runs downwards from -1, so rows created here get Id -1, -2, -3 in
                // turn. Id is not the key of this table, and no constraint shown makes it unique.
                this.columnId.AutoIncrement = true;
                this.columnId.AutoIncrementSeed = -1;
                this.columnId.AutoIncrementStep = -1;
                // Every column except ExtendedInfo refuses DBNull. That single nullable column
                // matches AllowDBNullColumns on the class attribute, so the two lists must change
                // together.
                this.columnId.AllowDBNull = false;
                this.columnGuid.AllowDBNull = false;
                this.columnReplicationProcessId.AllowDBNull = false;
                this.columnStartDate.AllowDBNull = false;
                this.columnEndDate.AllowDBNull = false;
                this.columnUserGuid.AllowDBNull = false;
                this.columnMasterServer.AllowDBNull = false;
                this.columnMasterDatasource.AllowDBNull = false;
                this.columnSlaveServer.AllowDBNull = false;
                this.columnSlaveDatasource.AllowDBNull = false;
                this.columnDataSourceRoleInReplication.AllowDBNull = false;
                this.columnFinishResult.AllowDBNull = false;
                this.columnPolicy.AllowDBNull = false;
                this.columnPolicy4Deleted.AllowDBNull = false;
                this.columnDirection.AllowDBNull = false;
                this.columnReplicatedChanges.AllowDBNull = false;
                this.columnMasterDbGuid.AllowDBNull = false;
                this.columnSlaveDbGuid.AllowDBNull = false;
                // The true flag makes Guid the table's PrimaryKey, so Rows.Find takes a Guid and
                // duplicate Guids are refused.
                this.Constraints.Add(new UniqueConstraint("PK_ReplicationInfo", new DataColumn[] { this.columnGuid }, true));
            }

            // Makes each row a ReplicationInfoRow, which the indexer, NewReplicationInfoRow and
            // the enumerator cast to.
            protected override DataRow NewRowFromBuilder(DataRowBuilder builder)
            {
                return new ReplicationInfoRow(builder);
            }

            // DataTable builds its row arrays, such as the result of Select, with this type.
            protected override Type GetRowType()
            {
                return typeof(ReplicationInfoRow);
            }

            // Yields the rows of Rows in stored order, including Deleted ones, whose values cannot
            // be read. This method is what makes foreach work on the table itself.
            public IEnumerator<ReplicationInfoRow> GetEnumerator()
            {
                foreach (DataRow row in this.Rows)
                    yield return (ReplicationInfoRow)row;
            }

            // The non-generic enumerator forwards to the typed one, so both forms yield the same
            // sequence.
            System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
            {
                return this.GetEnumerator();
            }
        }

        public partial class ReplicationInfoRow : DataRow
        {
            /// <summary>
            /// The owning table, cached once so each property can reach its column.
            /// </summary>
            private ReplicationInfoDataTable tableReplicationInfo;

            /// <summary>
            /// Only NewRowFromBuilder creates these rows, and the builder has already set
            /// this.Table.
            /// </summary>
            internal ReplicationInfoRow(DataRowBuilder rb)
                : base(rb)
            {
                this.tableReplicationInfo = (ReplicationInfoDataTable)this.Table;
            }

            /// <summary>
            /// Unboxes the stored int; DBNull throws InvalidCastException. The same cast rule
            /// applies to every property of this row.
            /// </summary>
            public int Id
            {
                get { return (int)this[this.tableReplicationInfo.IdColumn]; }
                set { this[this.tableReplicationInfo.IdColumn] = value; }
            }

            public bool IsIdNull()
            {
                return this.IsNull(this.tableReplicationInfo.IdColumn);
            }

            public void SetIdNull()
            {
                this[this.tableReplicationInfo.IdColumn] = Convert.DBNull;
            }

            /// <summary>
            /// Key value of the row. Setting it to a Guid another row already holds throws
            /// ConstraintException.
            /// </summary>
            public Guid Guid
            {
                get { return (Guid)this[this.tableReplicationInfo.GuidColumn]; }
                set { this[this.tableReplicationInfo.GuidColumn] = value; }
            }

            public bool IsGuidNull()
            {
                return this.IsNull(this.tableReplicationInfo.GuidColumn);
            }

            public void SetGuidNull()
            {
                this[this.tableReplicationInfo.GuidColumn] = Convert.DBNull;
            }

            /// <summary>
            /// A Guid separate from the key. No constraint shown makes it unique, so several rows
            /// may carry the same value.
            /// </summary>
            public Guid ReplicationProcessId
            {
                get { return (Guid)this[this.tableReplicationInfo.ReplicationProcessIdColumn]; }
                set { this[this.tableReplicationInfo.ReplicationProcessIdColumn] = value; }
            }

            public bool IsReplicationProcessIdNull()
            {
                return this.IsNull(this.tableReplicationInfo.ReplicationProcessIdColumn);
            }

            public void SetReplicationProcessIdNull()
            {
                this[this.tableReplicationInfo.ReplicationProcessIdColumn] = Convert.DBNull;
            }

            public DateTime StartDate
            {
                get { return (DateTime)this[this.tableReplicationInfo.StartDateColumn]; }
                set { this[this.tableReplicationInfo.StartDateColumn] = value; }
            }

            public bool IsStartDateNull()
            {
                return this.IsNull(this.tableReplicationInfo.StartDateColumn);
            }

            public void SetStartDateNull()
            {
                this[this.tableReplicationInfo.StartDateColumn] = Convert.DBNull;
            }

            /// <summary>
            /// Non-nullable like StartDate, so both dates must be set before the row is added.
            /// Nothing in the table checks their order.
            /// </summary>
            public DateTime EndDate
            {
                get { return (DateTime)this[this.tableReplicationInfo.EndDateColumn]; }
                set { this[this.tableReplicationInfo.EndDateColumn] = value; }
            }

            public bool IsEndDateNull()
            {
                return this.IsNull(this.tableReplicationInfo.EndDateColumn);
            }

            public void SetEndDateNull()
            {
                this[this.tableReplicationInfo.EndDateColumn] = Convert.DBNull;
            }

            public Guid UserGuid
            {
                get { return (Guid)this[this.tableReplicationInfo.UserGuidColumn]; }
                set { this[this.tableReplicationInfo.UserGuidColumn] = value; }
            }

            public bool IsUserGuidNull()
            {
                return this.IsNull(this.tableReplicationInfo.UserGuidColumn);
            }

            public void SetUserGuidNull()
            {
                this[this.tableReplicationInfo.UserGuidColumn] = Convert.DBNull;
            }

            public string MasterServer
            {
                get { return (string)this[this.tableReplicationInfo.MasterServerColumn]; }
                set { this[this.tableReplicationInfo.MasterServerColumn] = value; }
            }

            public bool IsMasterServerNull()
            {
                return this.IsNull(this.tableReplicationInfo.MasterServerColumn);
            }

            public void SetMasterServerNull()
            {
                this[this.tableReplicationInfo.MasterServerColumn] = Convert.DBNull;
            }

            public string MasterDatasource
            {
                get { return (string)this[this.tableReplicationInfo.MasterDatasourceColumn]; }
                set { this[this.tableReplicationInfo.MasterDatasourceColumn] = value; }
            }

            public bool IsMasterDatasourceNull()
            {
                return this.IsNull(this.tableReplicationInfo.MasterDatasourceColumn);
            }

            public void SetMasterDatasourceNull()
            {
                this[this.tableReplicationInfo.MasterDatasourceColumn] = Convert.DBNull;
            }

            public string SlaveServer
            {
                get { return (string)this[this.tableReplicationInfo.SlaveServerColumn]; }
                set { this[this.tableReplicationInfo.SlaveServerColumn] = value; }
            }

            public bool IsSlaveServerNull()
            {
                return this.IsNull(this.tableReplicationInfo.SlaveServerColumn);
            }

            public void SetSlaveServerNull()
            {
                this[this.tableReplicationInfo.SlaveServerColumn] = Convert.DBNull;
            }

            public string SlaveDatasource
            {
                get { return (string)this[this.tableReplicationInfo.SlaveDatasourceColumn]; }
                set { this[this.tableReplicationInfo.SlaveDatasourceColumn] = value; }
            }

            public bool IsSlaveDatasourceNull()
            {
                return this.IsNull(this.tableReplicationInfo.SlaveDatasourceColumn);
            }

            public void SetSlaveDatasourceNull()
            {
                this[this.tableReplicationInfo.SlaveDatasourceColumn] = Convert.DBNull;
            }

            /// <summary>
            /// The property takes and returns short, to match the Int16 type of this column.
            /// </summary>
            public short DataSourceRoleInReplication
            {
                get { return (short)this[this.tableReplicationInfo.DataSourceRoleInReplicationColumn]; }
                set { this[this.tableReplicationInfo.DataSourceRoleInReplicationColumn] = value; }
            }

            public bool IsDataSourceRoleInReplicationNull()
            {
                return this.IsNull(this.tableReplicationInfo.DataSourceRoleInReplicationColumn);
            }

            public void SetDataSourceRoleInReplicationNull()
            {
                this[this.tableReplicationInfo.DataSourceRoleInReplicationColumn] = Convert.DBNull;
            }

            /// <summary>
            /// Non-nullable bool. A new row holds DBNull here until it is set.
            /// </summary>
            public bool FinishResult
            {
                get { return (bool)this[this.tableReplicationInfo.FinishResultColumn]; }
                set { this[this.tableReplicationInfo.FinishResultColumn] = value; }
            }

            public bool IsFinishResultNull()
            {
                return this.IsNull(this.tableReplicationInfo.FinishResultColumn);
            }

            public void SetFinishResultNull()
            {
                this[this.tableReplicationInfo.FinishResultColumn] = Convert.DBNull;
            }

            /// <summary>
            /// The only nullable column of ReplicationInfo. Call IsExtendedInfoNull before reading
            /// it, since DBNull makes the getter throw.
            /// </summary>
            public string ExtendedInfo
            {
                get { return (string)this[this.tableReplicationInfo.ExtendedInfoColumn]; }
                set { this[this.tableReplicationInfo.ExtendedInfoColumn] = value; }
            }

            public bool IsExtendedInfoNull()
            {
                return this.IsNull(this.tableReplicationInfo.ExtendedInfoColumn);
            }

            /// <summary>
            /// Allowed here because ExtendedInfo accepts DBNull. The same call on any other column
            /// of this table is refused once the row is in the table.
            /// </summary>
            public void SetExtendedInfoNull()
            {
                this[this.tableReplicationInfo.ExtendedInfoColumn] = Convert.DBNull;
            }

            public string Policy
            {
                get { return (string)this[this.tableReplicationInfo.PolicyColumn]; }
                set { this[this.tableReplicationInfo.PolicyColumn] = value; }
            }

            public bool IsPolicyNull()
            {
                return this.IsNull(this.tableReplicationInfo.PolicyColumn);
            }

            public void SetPolicyNull()
            {
                this[this.tableReplicationInfo.PolicyColumn] = Convert.DBNull;
            }

            public string Policy4Deleted
            {
                get { return (string)this[this.tableReplicationInfo.Policy4DeletedColumn]; }
                set { this[this.tableReplicationInfo.Policy4DeletedColumn] = value; }
            }

            public bool IsPolicy4DeletedNull()
            {
                return this.IsNull(this.tableReplicationInfo.Policy4DeletedColumn);
            }

            public void SetPolicy4DeletedNull()
            {
                this[this.tableReplicationInfo.Policy4DeletedColumn] = Convert.DBNull;
            }

            public string Direction
            {
                get { return (string)this[this.tableReplicationInfo.DirectionColumn]; }
                set { this[this.tableReplicationInfo.DirectionColumn] = value; }
            }

            public bool IsDirectionNull()
            {
                return this.IsNull(this.tableReplicationInfo.DirectionColumn);
            }

            public void SetDirectionNull()
            {
                this[this.tableReplicationInfo.DirectionColumn] = Convert.DBNull;
            }

            /// <summary>
            /// A plain int with no range set by the table, so negative values are accepted too.
            /// </summary>
            public int ReplicatedChanges
            {
                get { return (int)this[this.tableReplicationInfo.ReplicatedChangesColumn]; }
                set { this[this.tableReplicationInfo.ReplicatedChangesColumn] = value; }
            }

            public bool IsReplicatedChangesNull()
            {
                return this.IsNull(this.tableReplicationInfo.ReplicatedChangesColumn);
            }

            public void SetReplicatedChangesNull()
            {
                this[this.tableReplicationInfo.ReplicatedChangesColumn] = Convert.DBNull;
            }

            /// <summary>
            /// MasterDbGuid and SlaveDbGuid are separate non-nullable Guids. Nothing in the table
            /// compares them with each other or with the Guid key.
            /// </summary>
            public Guid MasterDbGuid
            {
                get { return (Guid)this[this.tableReplicationInfo.MasterDbGuidColumn]; }
                set { this[this.tableReplicationInfo.MasterDbGuidColumn] = value; }
            }

            public bool IsMasterDbGuidNull()
            {
                return this.IsNull(this.tableReplicationInfo.MasterDbGuidColumn);
            }

            public void SetMasterDbGuidNull()
            {
                this[this.tableReplicationInfo.MasterDbGuidColumn] = Convert.DBNull;
            }

            public Guid SlaveDbGuid
            {
                get { return (Guid)this[this.tableReplicationInfo.SlaveDbGuidColumn]; }
                set { this[this.tableReplicationInfo.SlaveDbGuidColumn] = value; }
            }

            public bool IsSlaveDbGuidNull()
            {
                return this.IsNull(this.tableReplicationInfo.SlaveDbGuidColumn);
            }

            public void SetSlaveDbGuidNull()
            {
                this[this.tableReplicationInfo.SlaveDbGuidColumn] = Convert.DBNull;
            }
        }

        [DALExtendedProp(DalManaged = true, Persistent = true, Owner = true, ProvideHistory = HistoryType.None, Synchronizable = false, Version = 1, AllowDBNullColumns = new string[] { "ExtendedInfo" })]
        [Serializable]
        public partial class ReplicationDetailsDataTable : DataTable, IEnumerable<ReplicationDetailsRow>
        {
            // Eleven column fields, filled by InitClass for a new table and by InitVars for a
            // copied or deserialized one.
            private DataColumn columnId;
            private DataColumn columnGuid;
            private DataColumn columnReplicationInfoId;
            private DataColumn columnReplicationTarget;
            private DataColumn columnStartDate;
            private DataColumn columnEndDate;
            private DataColumn columnFinishResult;
            private DataColumn columnExtendedInfo;
            private DataColumn columnPolicy;
            private DataColumn columnPolicy4Deleted;
            private DataColumn columnDirection;

            // Runs InitClass inside BeginInit/EndInit, as the other tables of the set do.
            public ReplicationDetailsDataTable()
            {
                this.TableName = "ReplicationDetails";
                this.BeginInit();
                this.InitClass();
                this.EndInit();
            }

            // The base constructor restores the columns, constraints and rows from the stream, and
            // InitVars rebinds the fields to them.
            protected ReplicationDetailsDataTable(SerializationInfo info, StreamingContext context)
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

            public DataColumn ReplicationInfoIdColumn
            {
                get { return this.columnReplicationInfoId; }
            }

            public DataColumn ReplicationTargetColumn
            {
                get { return this.columnReplicationTarget; }
            }

            public DataColumn StartDateColumn
            {
                get { return this.columnStartDate; }
            }

            public DataColumn EndDateColumn
            {
                get { return this.columnEndDate; }
            }

            public DataColumn FinishResultColumn
            {
                get { return this.columnFinishResult; }
            }

            public DataColumn ExtendedInfoColumn
            {
                get { return this.columnExtendedInfo; }
            }

            public DataColumn PolicyColumn
            {
                get { return this.columnPolicy; }
            }

            public DataColumn Policy4DeletedColumn
            {
                get { return this.columnPolicy4Deleted; }
            }

            public DataColumn DirectionColumn
            {
                get { return this.columnDirection; }
            }

            // Rows.Count, which includes rows marked Deleted that have not yet been accepted.
            [Browsable(false)]
            public int Count
            {
                get { return this.Rows.Count; }
            }

            // A direct Rows index; out of range throws IndexOutOfRangeException.
            public ReplicationDetailsRow this[int index]
            {
                get { return (ReplicationDetailsRow)this.Rows[index]; }
            }

            // Ten columns refuse DBNull, so Rows.Add throws NoNullAllowedException for any of them
            // left unset. A repeated Guid throws ConstraintException from PK_ReplicationDetails.
            // The ReplicationInfoId value is not checked against ReplicationInfo.
            public void AddReplicationDetailsRow(ReplicationDetailsRow row)
            {
                this.Rows.Add(row);
            }

            // Returns a detached row whose Id comes from this table's own auto-increment counter,
            // separate from the counter of ReplicationInfo.
            public ReplicationDetailsRow NewReplicationDetailsRow()
            {
                return (ReplicationDetailsRow)this.NewRow();
            }

            // Removes the row outright, leaving no Deleted entry behind.
            public void RemoveReplicationDetailsRow(ReplicationDetailsRow row)
            {
                this.Rows.Remove(row);
            }

            // Rebinds the copy's fields to the columns the base class built for it.
            public override DataTable Clone()
            {
                ReplicationDetailsDataTable cln = (ReplicationDetailsDataTable)base.Clone();
                cln.InitVars();
                return cln;
            }

            // Copies are created as ReplicationDetailsDataTable, which keeps the cast in Clone
            // valid.
            protected override DataTable CreateInstance()
            {
                return new ReplicationDetailsDataTable();
            }

            // Name lookups; a missing column leaves its field null.
            internal void InitVars()
            {
                this.columnId = this.Columns["Id"];
                this.columnGuid = this.Columns["Guid"];
                this.columnReplicationInfoId = this.Columns["ReplicationInfoId"];
                this.columnReplicationTarget = this.Columns["ReplicationTarget"];
                this.columnStartDate = this.Columns["StartDate"];
                this.columnEndDate = this.Columns["EndDate"];
                this.columnFinishResult = this.Columns["FinishResult"];
                this.columnExtendedInfo = this.Columns["ExtendedInfo"];
                this.columnPolicy = this.Columns["Policy"];
                this.columnPolicy4Deleted = this.Columns["Policy4Deleted"];
                this.columnDirection = this.Columns["Direction"];
            }

            // Builds the eleven columns in a fixed order. The int, Guid, string, DateTime and bool
            // types set here are the exact types the row properties unbox to.
            private void InitClass()
            {
                this.columnId = new DataColumn("Id", typeof(int), null, MappingType.Element);
                this.Columns.Add(this.columnId);
                this.columnGuid = new DataColumn("Guid", typeof(Guid), null, MappingType.Element);
                this.Columns.Add(this.columnGuid);
                // ReplicationInfoId is an int here, the same type as ReplicationInfo.Id. In
                // ReplicationLastIds the column of the same name is a Guid.
                this.columnReplicationInfoId = new DataColumn("ReplicationInfoId", typeof(int), null, MappingType.Element);
                this.Columns.Add(this.columnReplicationInfoId);
                this.columnReplicationTarget = new DataColumn("ReplicationTarget", typeof(string), null, MappingType.Element);
                this.Columns.Add(this.columnReplicationTarget);
                this.columnStartDate = new DataColumn("StartDate", typeof(DateTime), null, MappingType.Element);
                this.Columns.Add(this.columnStartDate);
                this.columnEndDate = new DataColumn("EndDate", typeof(DateTime), null, MappingType.Element);
                this.Columns.Add(this.columnEndDate);
                this.columnFinishResult = new DataColumn("FinishResult", typeof(bool), null, MappingType.Element);
                this.Columns.Add(this.columnFinishResult);
                this.columnExtendedInfo = new DataColumn("ExtendedInfo", typeof(string), null, MappingType.Element);
                this.Columns.Add(this.columnExtendedInfo);
                this.columnPolicy = new DataColumn("Policy", typeof(string), null, MappingType.Element);
                this.Columns.Add(this.columnPolicy);
                this.columnPolicy4Deleted = new DataColumn("Policy4Deleted", typeof(string), null, MappingType.Element);
                this.Columns.Add(this.columnPolicy4Deleted);
                this.columnDirection = new DataColumn("Direction", typeof(string), null, MappingType.Element);
                this.Columns.Add(this.columnDirection);
                // Downward numbering from -1, as in the other tables, so the first three rows
                // created get -1, -2 and -3.
                this.columnId.AutoIncrement = true;
                this.columnId.AutoIncrementSeed = -1;
                this.columnId.AutoIncrementStep = -1;
                // All columns except ExtendedInfo refuse DBNull, matching AllowDBNullColumns on
                // the class attribute.
                this.columnId.AllowDBNull = false;
                this.columnGuid.AllowDBNull = false;
                this.columnReplicationInfoId.AllowDBNull = false;
                this.columnReplicationTarget.AllowDBNull = false;
                this.columnStartDate.AllowDBNull = false;
                this.columnEndDate.AllowDBNull = false;
                this.columnFinishResult.AllowDBNull = false;
                this.columnPolicy.AllowDBNull = false;
                this.columnPolicy4Deleted.AllowDBNull = false;
                this.columnDirection.AllowDBNull = false;
                // Guid is the PrimaryKey, so Rows.Find takes a Guid.
                this.Constraints.Add(new UniqueConstraint("PK_ReplicationDetails", new DataColumn[] { this.columnGuid }, true));
            }

            // Makes each row a ReplicationDetailsRow for the typed casts.
            protected override DataRow NewRowFromBuilder(DataRowBuilder builder)
            {
                return new ReplicationDetailsRow(builder);
            }

            // DataTable builds its row arrays, such as those from Select, with this type.
            protected override Type GetRowType()
            {
                return typeof(ReplicationDetailsRow);
            }

            // Enumerates all rows, Deleted ones included; a Deleted row's values throw when read.
            public IEnumerator<ReplicationDetailsRow> GetEnumerator()
            {
                foreach (DataRow row in this.Rows)
                    yield return (ReplicationDetailsRow)row;
            }

            // The non-generic enumerator forwards to the typed one.
            System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
            {
                return this.GetEnumerator();
            }
        }

        public partial class ReplicationDetailsRow : DataRow
        {
            /// <summary>
            /// The cached owner table, through which each property reaches its column.
            /// </summary>
            private ReplicationDetailsDataTable tableReplicationDetails;

            /// <summary>
            /// Rows are created only through NewRowFromBuilder, which has already set this.Table.
            /// </summary>
            internal ReplicationDetailsRow(DataRowBuilder rb)
                : base(rb)
            {
                this.tableReplicationDetails = (ReplicationDetailsDataTable)this.Table;
            }

            public int Id
            {
                get { return (int)this[this.tableReplicationDetails.IdColumn]; }
                set { this[this.tableReplicationDetails.IdColumn] = value; }
            }

            public bool IsIdNull()
            {
                return this.IsNull(this.tableReplicationDetails.IdColumn);
            }

            public void SetIdNull()
            {
                this[this.tableReplicationDetails.IdColumn] = Convert.DBNull;
            }

            public Guid Guid
            {
                get { return (Guid)this[this.tableReplicationDetails.GuidColumn]; }
                set { this[this.tableReplicationDetails.GuidColumn] = value; }
            }

            public bool IsGuidNull()
            {
                return this.IsNull(this.tableReplicationDetails.GuidColumn);
            }

            public void SetGuidNull()
            {
                this[this.tableReplicationDetails.GuidColumn] = Convert.DBNull;
            }

            /// <summary>
            /// Unboxes an int. No relation in the set ties it to a ReplicationInfo row, so any int
            /// is accepted.
            /// </summary>
            public int ReplicationInfoId
            {
                get { return (int)this[this.tableReplicationDetails.ReplicationInfoIdColumn]; }
                set { this[this.tableReplicationDetails.ReplicationInfoIdColumn] = value; }
            }

            public bool IsReplicationInfoIdNull()
            {
                return this.IsNull(this.tableReplicationDetails.ReplicationInfoIdColumn);
            }

            public void SetReplicationInfoIdNull()
            {
                this[this.tableReplicationDetails.ReplicationInfoIdColumn] = Convert.DBNull;
            }

            /// <summary>
            /// Non-nullable string. The table sets no length limit on it.
            /// </summary>
            public string ReplicationTarget
            {
                get { return (string)this[this.tableReplicationDetails.ReplicationTargetColumn]; }
                set { this[this.tableReplicationDetails.ReplicationTargetColumn] = value; }
            }

            public bool IsReplicationTargetNull()
            {
                return this.IsNull(this.tableReplicationDetails.ReplicationTargetColumn);
            }

            public void SetReplicationTargetNull()
            {
                this[this.tableReplicationDetails.ReplicationTargetColumn] = Convert.DBNull;
            }

            public DateTime StartDate
            {
                get { return (DateTime)this[this.tableReplicationDetails.StartDateColumn]; }
                set { this[this.tableReplicationDetails.StartDateColumn] = value; }
            }

            public bool IsStartDateNull()
            {
                return this.IsNull(this.tableReplicationDetails.StartDateColumn);
            }

            public void SetStartDateNull()
            {
                this[this.tableReplicationDetails.StartDateColumn] = Convert.DBNull;
            }

            public DateTime EndDate
            {
                get { return (DateTime)this[this.tableReplicationDetails.EndDateColumn]; }
                set { this[this.tableReplicationDetails.EndDateColumn] = value; }
            }

            public bool IsEndDateNull()
            {
                return this.IsNull(this.tableReplicationDetails.EndDateColumn);
            }

            public void SetEndDateNull()
            {
                this[this.tableReplicationDetails.EndDateColumn] = Convert.DBNull;
            }

            /// <summary>
            /// Non-nullable bool, DBNull on a new row until it is set.
            /// </summary>
            public bool FinishResult
            {
                get { return (bool)this[this.tableReplicationDetails.FinishResultColumn]; }
                set { this[this.tableReplicationDetails.FinishResultColumn] = value; }
            }

            public bool IsFinishResultNull()
            {
                return this.IsNull(this.tableReplicationDetails.FinishResultColumn);
            }

            public void SetFinishResultNull()
            {
                this[this.tableReplicationDetails.FinishResultColumn] = Convert.DBNull;
            }

            /// <summary>
            /// The one nullable column of ReplicationDetails; test IsExtendedInfoNull before
            /// reading it.
            /// </summary>
            public string ExtendedInfo
            {
                get { return (string)this[this.tableReplicationDetails.ExtendedInfoColumn]; }
                set { this[this.tableReplicationDetails.ExtendedInfoColumn] = value; }
            }

            public bool IsExtendedInfoNull()
            {
                return this.IsNull(this.tableReplicationDetails.ExtendedInfoColumn);
            }

            /// <summary>
            /// Accepted because ExtendedInfo allows DBNull. The same call on any other column of
            /// this table is refused once the row is in the table.
            /// </summary>
            public void SetExtendedInfoNull()
            {
                this[this.tableReplicationDetails.ExtendedInfoColumn] = Convert.DBNull;
            }

            public string Policy
            {
                get { return (string)this[this.tableReplicationDetails.PolicyColumn]; }
                set { this[this.tableReplicationDetails.PolicyColumn] = value; }
            }

            public bool IsPolicyNull()
            {
                return this.IsNull(this.tableReplicationDetails.PolicyColumn);
            }

            public void SetPolicyNull()
            {
                this[this.tableReplicationDetails.PolicyColumn] = Convert.DBNull;
            }

            public string Policy4Deleted
            {
                get { return (string)this[this.tableReplicationDetails.Policy4DeletedColumn]; }
                set { this[this.tableReplicationDetails.Policy4DeletedColumn] = value; }
            }

            public bool IsPolicy4DeletedNull()
            {
                return this.IsNull(this.tableReplicationDetails.Policy4DeletedColumn);
            }

            public void SetPolicy4DeletedNull()
            {
                this[this.tableReplicationDetails.Policy4DeletedColumn] = Convert.DBNull;
            }

            /// <summary>
            /// Non-nullable string like Policy and Policy4Deleted. The table does not restrict
            /// which strings it accepts.
            /// </summary>
            public string Direction
            {
                get { return (string)this[this.tableReplicationDetails.DirectionColumn]; }
                set { this[this.tableReplicationDetails.DirectionColumn] = value; }
            }

            public bool IsDirectionNull()
            {
                return this.IsNull(this.tableReplicationDetails.DirectionColumn);
            }

            public void SetDirectionNull()
            {
                this[this.tableReplicationDetails.DirectionColumn] = Convert.DBNull;
            }
        }

        [DALExtendedProp(DalManaged = true, Persistent = true, Owner = true, ProvideHistory = HistoryType.None, Synchronizable = false, Version = 1)]
        [Serializable]
        public partial class ReplicationLastIdsDataTable : DataTable, IEnumerable<ReplicationLastIdsRow>
        {
            /// <summary>
            /// Four column fields; there is no Guid column in this table.
            /// </summary>
            private DataColumn columnId;
            private DataColumn columnReplicationInfoId;
            private DataColumn columnTabela;
            private DataColumn columnLastSeqId;

            /// <summary>
            /// Same BeginInit/InitClass/EndInit setup as the other tables.
            /// </summary>
            public ReplicationLastIdsDataTable()
            {
                this.TableName = "ReplicationLastIds";
                this.BeginInit();
                this.InitClass();
                this.EndInit();
            }

            /// <summary>
            /// The base constructor restores the columns and rows, then InitVars binds the four
            /// fields.
            /// </summary>
            protected ReplicationLastIdsDataTable(SerializationInfo info, StreamingContext context)
                : base(info, context)
            {
                this.InitVars();
            }

            public DataColumn IdColumn
            {
                get { return this.columnId; }
            }

            public DataColumn ReplicationInfoIdColumn
            {
                get { return this.columnReplicationInfoId; }
            }

            public DataColumn TabelaColumn
            {
                get { return this.columnTabela; }
            }

            public DataColumn LastSeqIdColumn
            {
                get { return this.columnLastSeqId; }
            }

            /// <summary>
            /// Includes rows marked Deleted and not yet accepted.
            /// </summary>
            [Browsable(false)]
            public int Count
            {
                get { return this.Rows.Count; }
            }

            /// <summary>
            /// Direct Rows index; out of range throws IndexOutOfRangeException.
            /// </summary>
            public ReplicationLastIdsRow this[int index]
            {
                get { return (ReplicationLastIdsRow)this.Rows[index]; }
            }

            /// <summary>
            /// All four columns refuse DBNull. Because the key is Id, a row whose Id repeats one
            /// already present throws ConstraintException from PK_ReplicationLastIds.
            /// </summary>
            public void AddReplicationLastIdsRow(ReplicationLastIdsRow row)
            {
                this.Rows.Add(row);
            }

            /// <summary>
            /// Id comes from the auto-increment counter and the other three columns start as
            /// DBNull.
            /// </summary>
            public ReplicationLastIdsRow NewReplicationLastIdsRow()
            {
                return (ReplicationLastIdsRow)this.NewRow();
            }

            /// <summary>
            /// Outright removal, with no Deleted row left for change tracking.
            /// </summary>
            public void RemoveReplicationLastIdsRow(ReplicationLastIdsRow row)
            {
                this.Rows.Remove(row);
            }

            /// <summary>
            /// Rebinds the copy's four fields to the columns the base class built.
            /// </summary>
            public override DataTable Clone()
            {
                ReplicationLastIdsDataTable cln = (ReplicationLastIdsDataTable)base.Clone();
                cln.InitVars();
                return cln;
            }

            /// <summary>
            /// Copies are created as ReplicationLastIdsDataTable, which keeps the cast in Clone
            /// valid.
            /// </summary>
            protected override DataTable CreateInstance()
            {
                return new ReplicationLastIdsDataTable();
            }

            /// <summary>
            /// Name lookups; a missing column leaves its field null.
            /// </summary>
            internal void InitVars()
            {
                this.columnId = this.Columns["Id"];
                this.columnReplicationInfoId = this.Columns["ReplicationInfoId"];
                this.columnTabela = this.Columns["Tabela"];
                this.columnLastSeqId = this.Columns["LastSeqId"];
            }

            /// <summary>
            /// Builds Id, ReplicationInfoId, Tabela and LastSeqId in that order. Their types are
            /// int, Guid, string and int.
            /// </summary>
            private void InitClass()
            {
                this.columnId = new DataColumn("Id", typeof(int), null, MappingType.Element);
                this.Columns.Add(this.columnId);
                // ReplicationInfoId is a Guid here, unlike the int column of the same name in
                // ReplicationDetails. A property read with the other table's type would fail to
                // unbox.
                this.columnReplicationInfoId = new DataColumn("ReplicationInfoId", typeof(Guid), null, MappingType.Element);
                this.Columns.Add(this.columnReplicationInfoId);
                this.columnTabela = new DataColumn("Tabela", typeof(string), null, MappingType.Element);
                this.Columns.Add(this.columnTabela);
                this.columnLastSeqId = new DataColumn("LastSeqId", typeof(int), null, MappingType.Element);
                this.Columns.Add(this.columnLastSeqId);
                // Downward numbering from -1. Because Id is this table's key, these local values
                // also serve as the row's unique key until they are replaced.
                this.columnId.AutoIncrement = true;
                this.columnId.AutoIncrementSeed = -1;
                this.columnId.AutoIncrementStep = -1;
                // Every column refuses DBNull, and the class attribute names no nullable columns.
                this.columnId.AllowDBNull = false;
                this.columnReplicationInfoId.AllowDBNull = false;
                this.columnTabela.AllowDBNull = false;
                this.columnLastSeqId.AllowDBNull = false;
                // Unlike the other three tables, the PrimaryKey here is the auto-numbered Id, so
                // Rows.Find takes an int.
                this.Constraints.Add(new UniqueConstraint("PK_ReplicationLastIds", new DataColumn[] { this.columnId }, true));
            }

            /// <summary>
            /// Makes each row a ReplicationLastIdsRow for the typed casts.
            /// </summary>
            protected override DataRow NewRowFromBuilder(DataRowBuilder builder)
            {
                return new ReplicationLastIdsRow(builder);
            }

            /// <summary>
            /// Row arrays such as Select results are built with this type.
            /// </summary>
            protected override Type GetRowType()
            {
                return typeof(ReplicationLastIdsRow);
            }

            /// <summary>
            /// Enumerates every row, Deleted ones included.
            /// </summary>
            public IEnumerator<ReplicationLastIdsRow> GetEnumerator()
            {
                foreach (DataRow row in this.Rows)
                    yield return (ReplicationLastIdsRow)row;
            }

            /// <summary>
            /// The non-generic enumerator forwards to the typed one.
            /// </summary>
            System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
            {
                return this.GetEnumerator();
            }
        }

        public partial class ReplicationLastIdsRow : DataRow
        {
            /// <summary>
            /// The cached owner table, used by each property to reach its column.
            /// </summary>
            private ReplicationLastIdsDataTable tableReplicationLastIds;

            /// <summary>
            /// Created only through NewRowFromBuilder, which has already set this.Table.
            /// </summary>
            internal ReplicationLastIdsRow(DataRowBuilder rb)
                : base(rb)
            {
                this.tableReplicationLastIds = (ReplicationLastIdsDataTable)this.Table;
            }

            /// <summary>
            /// The key value of this row. Setting it to an Id another row holds throws
            /// ConstraintException.
            /// </summary>
            public int Id
            {
                get { return (int)this[this.tableReplicationLastIds.IdColumn]; }
                set { this[this.tableReplicationLastIds.IdColumn] = value; }
            }

            public bool IsIdNull()
            {
                return this.IsNull(this.tableReplicationLastIds.IdColumn);
            }

            public void SetIdNull()
            {
                this[this.tableReplicationLastIds.IdColumn] = Convert.DBNull;
            }

            /// <summary>
            /// Unboxes a Guid. DBNull, the value on a new row, throws InvalidCastException.
            /// </summary>
            public Guid ReplicationInfoId
            {
                get { return (Guid)this[this.tableReplicationLastIds.ReplicationInfoIdColumn]; }
                set { this[this.tableReplicationLastIds.ReplicationInfoIdColumn] = value; }
            }

            public bool IsReplicationInfoIdNull()
            {
                return this.IsNull(this.tableReplicationLastIds.ReplicationInfoIdColumn);
            }

            public void SetReplicationInfoIdNull()
            {
                this[this.tableReplicationLastIds.ReplicationInfoIdColumn] = Convert.DBNull;
            }

            /// <summary>
            /// Non-nullable string. Nothing in the table makes the pair of Tabela and
            /// ReplicationInfoId unique, so two rows may repeat it.
            /// </summary>
            public string Tabela
            {
                get { return (string)this[this.tableReplicationLastIds.TabelaColumn]; }
                set { this[this.tableReplicationLastIds.TabelaColumn] = value; }
            }

            public bool IsTabelaNull()
            {
                return this.IsNull(this.tableReplicationLastIds.TabelaColumn);
            }

            public void SetTabelaNull()
            {
                this[this.tableReplicationLastIds.TabelaColumn] = Convert.DBNull;
            }

            /// <summary>
            /// Non-nullable int with no range set by the table.
            /// </summary>
            public int LastSeqId
            {
                get { return (int)this[this.tableReplicationLastIds.LastSeqIdColumn]; }
                set { this[this.tableReplicationLastIds.LastSeqIdColumn] = value; }
            }

            public bool IsLastSeqIdNull()
            {
                return this.IsNull(this.tableReplicationLastIds.LastSeqIdColumn);
            }

            public void SetLastSeqIdNull()
            {
                // LastSeqId refuses DBNull, so this null is rejected once the row is in the table.
                this[this.tableReplicationLastIds.LastSeqIdColumn] = Convert.DBNull;
            }
        }

        [DALExtendedProp(DalManaged = true, Persistent = true, Owner = true, ProvideHistory = HistoryType.None, Synchronizable = false, Version = 1)]
        [Serializable]
        public partial class ReplicationToDoDataTable : DataTable, IEnumerable<ReplicationToDoRow>
        {
            /// <summary>
            /// Two column fields, Id and Guid.
            /// </summary>
            private DataColumn columnId;
            private DataColumn columnGuid;

            /// <summary>
            /// The same initialization bracket as the other tables, here around just two columns.
            /// </summary>
            public ReplicationToDoDataTable()
            {
                this.TableName = "ReplicationToDo";
                this.BeginInit();
                this.InitClass();
                this.EndInit();
            }

            /// <summary>
            /// The base constructor restores the columns and rows, and InitVars binds the two
            /// fields.
            /// </summary>
            protected ReplicationToDoDataTable(SerializationInfo info, StreamingContext context)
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

            /// <summary>
            /// Includes rows marked Deleted and not yet accepted.
            /// </summary>
            [Browsable(false)]
            public int Count
            {
                get { return this.Rows.Count; }
            }

            /// <summary>
            /// Direct Rows index; out of range throws IndexOutOfRangeException.
            /// </summary>
            public ReplicationToDoRow this[int index]
            {
                get { return (ReplicationToDoRow)this.Rows[index]; }
            }

            /// <summary>
            /// Both columns refuse DBNull, so a row without a Guid throws NoNullAllowedException. A
            /// repeated Guid throws ConstraintException, so each Guid appears at most once in the
            /// table.
            /// </summary>
            public void AddReplicationToDoRow(ReplicationToDoRow row)
            {
                this.Rows.Add(row);
            }

            /// <summary>
            /// Id comes from the counter and Guid stays DBNull until it is set.
            /// </summary>
            public ReplicationToDoRow NewReplicationToDoRow()
            {
                return (ReplicationToDoRow)this.NewRow();
            }

            /// <summary>
            /// Outright removal, with no pending deletion recorded.
            /// </summary>
            public void RemoveReplicationToDoRow(ReplicationToDoRow row)
            {
                this.Rows.Remove(row);
            }

            /// <summary>
            /// Rebinds the copy's two fields.
            /// </summary>
            public override DataTable Clone()
            {
                ReplicationToDoDataTable cln = (ReplicationToDoDataTable)base.Clone();
                cln.InitVars();
                return cln;
            }

            /// <summary>
            /// Copies are created as ReplicationToDoDataTable, which keeps the cast in Clone valid.
            /// </summary>
            protected override DataTable CreateInstance()
            {
                return new ReplicationToDoDataTable();
            }

            /// <summary>
            /// Name lookups; a missing column leaves its field null.
            /// </summary>
            internal void InitVars()
            {
                this.columnId = this.Columns["Id"];
                this.columnGuid = this.Columns["Guid"];
            }

            /// <summary>
            /// An int Id and a Guid, both required.
            /// </summary>
            private void InitClass()
            {
                this.columnId = new DataColumn("Id", typeof(int), null, MappingType.Element);
                this.Columns.Add(this.columnId);
                this.columnGuid = new DataColumn("Guid", typeof(Guid), null, MappingType.Element);
                this.Columns.Add(this.columnGuid);
                // Downward numbering from -1 for rows created here.
                this.columnId.AutoIncrement = true;
                this.columnId.AutoIncrementSeed = -1;
                this.columnId.AutoIncrementStep = -1;
                this.columnId.AllowDBNull = false;
                this.columnGuid.AllowDBNull = false;
                // Guid is the PrimaryKey, so Rows.Find takes a Guid.
                this.Constraints.Add(new UniqueConstraint("PK_ReplicationToDo", new DataColumn[] { this.columnGuid }, true));
            }

            /// <summary>
            /// Makes each row a ReplicationToDoRow for the typed casts.
            /// </summary>
            protected override DataRow NewRowFromBuilder(DataRowBuilder builder)
            {
                return new ReplicationToDoRow(builder);
            }

            /// <summary>
            /// Row arrays such as Select results are built with this type.
            /// </summary>
            protected override Type GetRowType()
            {
                return typeof(ReplicationToDoRow);
            }

            /// <summary>
            /// Enumerates all rows, including Deleted ones whose Guid cannot be read.
            /// </summary>
            public IEnumerator<ReplicationToDoRow> GetEnumerator()
            {
                foreach (DataRow row in this.Rows)
                    yield return (ReplicationToDoRow)row;
            }

            /// <summary>
            /// The non-generic enumerator forwards to the typed one.
            /// </summary>
            System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
            {
                return this.GetEnumerator();
            }
        }

        public partial class ReplicationToDoRow : DataRow
        {
            /// <summary>
            /// The cached owner table, through which the two properties reach their columns.
            /// </summary>
            private ReplicationToDoDataTable tableReplicationToDo;

            /// <summary>
            /// Created only through NewRowFromBuilder, which has already set this.Table.
            /// </summary>
            internal ReplicationToDoRow(DataRowBuilder rb)
                : base(rb)
            {
                this.tableReplicationToDo = (ReplicationToDoDataTable)this.Table;
            }

            /// <summary>
            /// Unboxes the auto-numbered int. Id is not this table's key, so no constraint shown
            /// makes it unique.
            /// </summary>
            public int Id
            {
                get { return (int)this[this.tableReplicationToDo.IdColumn]; }
                set { this[this.tableReplicationToDo.IdColumn] = value; }
            }

            public bool IsIdNull()
            {
                return this.IsNull(this.tableReplicationToDo.IdColumn);
            }

            public void SetIdNull()
            {
                this[this.tableReplicationToDo.IdColumn] = Convert.DBNull;
            }

            /// <summary>
            /// The key value. Changing it to a Guid another row holds throws ConstraintException.
            /// </summary>
            public Guid Guid
            {
                get { return (Guid)this[this.tableReplicationToDo.GuidColumn]; }
                set { this[this.tableReplicationToDo.GuidColumn] = value; }
            }

            public bool IsGuidNull()
            {
                return this.IsNull(this.tableReplicationToDo.GuidColumn);
            }

            /// <summary>
            /// Guid refuses DBNull, so this null is rejected once the row is in the table.
            /// </summary>
            public void SetGuidNull()
            {
                this[this.tableReplicationToDo.GuidColumn] = Convert.DBNull;
            }
        }
    }
}
