// Typed DataSet of the registered data modules and their database versions (table ModulesVersions), written from what the code reads of it; its .xsd is lost.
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
    public partial class DSModulesVersions : DataSet
    {
        /// <summary>
        /// Typed handle on the set's one table. The constructor assigns it for a new set and
        /// InitVars reassigns it for a copy, and the ModulesVersions property hands it out
        /// unchanged.
        /// </summary>
        private ModulesVersionsDataTable tableModulesVersions;

        /// <summary>
        /// Builds the set with one empty ModulesVersions table. Its columns, nullability,
        /// auto-numbering and primary key all come from that table's own constructor. No rows are
        /// read here, so a fresh set starts with Count 0.
        /// </summary>
        public DSModulesVersions()
        {
            this.DataSetName = "DSModulesVersions";
            this.tableModulesVersions = new ModulesVersionsDataTable();
            this.Tables.Add(this.tableModulesVersions);
        }

        public ModulesVersionsDataTable ModulesVersions
        {
            get { return this.tableModulesVersions; }
        }

        /// <summary>
        /// base.Clone builds the copy's tables itself, schema only and without rows. The copy's
        /// typed field therefore has to be rebound by name through InitVars; skip that step and
        /// cln.ModulesVersions would not return the table that cln actually holds.
        /// </summary>
        public override DataSet Clone()
        {
            DSModulesVersions cln = (DSModulesVersions)base.Clone();
            cln.InitVars();
            return cln;
        }

        /// <summary>
        /// Rebinds the field by table name. If the set has no table named ModulesVersions, the cast
        /// of null yields null and the ModulesVersions property then returns null. If a table of
        /// that name exists but is a plain DataTable, the cast throws InvalidCastException.
        /// </summary>
        internal void InitVars()
        {
            this.tableModulesVersions = (ModulesVersionsDataTable)this.Tables["ModulesVersions"];
        }

        [DALExtendedProp(DalManaged = true, Persistent = true, Owner = true, ProvideHistory = HistoryType.None, Synchronizable = false, Version = 1, AllowDBNullColumns = new string[] { "PreviousVersion", "VersionInfo" })]
        [Serializable]
        public partial class ModulesVersionsDataTable : DataTable, IEnumerable<ModulesVersionsRow>
        {
            // The eleven column fields are filled in one of two ways. InitClass creates them for a
            // table built here, and InitVars looks them up by name for a table that was
            // deserialized or cloned. The Column properties and every typed accessor of
            // ModulesVersionsRow read them.
            private DataColumn columnId;
            private DataColumn columnGuid;
            private DataColumn columnCode;
            private DataColumn columnName;
            private DataColumn columnVersion;
            private DataColumn columnSystemVersion;
            private DataColumn columnPreviousVersion;
            private DataColumn columnInstallDate;
            private DataColumn columnVersionState;
            private DataColumn columnVersionInfo;
            private DataColumn columnEnabled;

            // InitClass runs inside the DataTable's BeginInit/EndInit pair, so the columns, flags
            // and primary key are set up as one initialization before the table is used.
            public ModulesVersionsDataTable()
            {
                this.TableName = "ModulesVersions";
                this.BeginInit();
                this.InitClass();
                this.EndInit();
            }

            // Deserialization path: the base constructor restores the columns, constraints and
            // rows from the stream, then InitVars binds the fields to those columns. Without
            // InitVars the fields would stay null and every typed row property would fail.
            protected ModulesVersionsDataTable(SerializationInfo info, StreamingContext context)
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

            public DataColumn CodeColumn
            {
                get { return this.columnCode; }
            }

            public DataColumn NameColumn
            {
                get { return this.columnName; }
            }

            public DataColumn VersionColumn
            {
                get { return this.columnVersion; }
            }

            public DataColumn SystemVersionColumn
            {
                get { return this.columnSystemVersion; }
            }

            public DataColumn PreviousVersionColumn
            {
                get { return this.columnPreviousVersion; }
            }

            public DataColumn InstallDateColumn
            {
                get { return this.columnInstallDate; }
            }

            public DataColumn VersionStateColumn
            {
                get { return this.columnVersionState; }
            }

            public DataColumn VersionInfoColumn
            {
                get { return this.columnVersionInfo; }
            }

            public DataColumn EnabledColumn
            {
                get { return this.columnEnabled; }
            }

            // Counts every entry of Rows, including rows marked Deleted whose deletion has not yet
            // been accepted. Browsable(false) keeps the property out of designer property grids.
            [Browsable(false)]
            public int Count
            {
                get { return this.Rows.Count; }
            }

            // Indexes Rows directly, so an index outside 0..Count-1 throws
            // IndexOutOfRangeException. The cast holds because NewRowFromBuilder makes each row of
            // this table a ModulesVersionsRow.
            public ModulesVersionsRow this[int index]
            {
                get { return (ModulesVersionsRow)this.Rows[index]; }
            }

            // Rows.Add applies the table's rules at this point. A row still holding DBNull in a
            // non-nullable column, for example Guid left unset, throws NoNullAllowedException. A
            // Guid already present in the table throws ConstraintException from
            // PK_ModulesVersions.
            public void AddModulesVersionsRow(ModulesVersionsRow row)
            {
                this.Rows.Add(row);
            }

            // Returns a detached row that has not yet been added. Id takes its value from the
            // auto-increment counter and the other columns start as DBNull, so the caller must set
            // the eight other non-nullable columns before AddModulesVersionsRow.
            public ModulesVersionsRow NewModulesVersionsRow()
            {
                return (ModulesVersionsRow)this.NewRow();
            }

            // Rows.Remove takes the row out of the table at once and leaves no Deleted row behind.
            // DataRow.Delete is the form that keeps a row as a pending deletion in the change
            // tracking.
            public void RemoveModulesVersionsRow(ModulesVersionsRow row)
            {
                this.Rows.Remove(row);
            }

            // Same rebinding as DSModulesVersions.Clone: the base class builds the copy's columns,
            // so InitVars points the copy's fields at them.
            public override DataTable Clone()
            {
                ModulesVersionsDataTable cln = (ModulesVersionsDataTable)base.Clone();
                cln.InitVars();
                return cln;
            }

            // The base class creates copies of this table through this override, so they are
            // ModulesVersionsDataTable instances and the cast in Clone holds.
            protected override DataTable CreateInstance()
            {
                return new ModulesVersionsDataTable();
            }

            // Looks up each column by its name. A name missing from Columns leaves that field
            // null, and the matching row property then fails when it is used.
            internal void InitVars()
            {
                this.columnId = this.Columns["Id"];
                this.columnGuid = this.Columns["Guid"];
                this.columnCode = this.Columns["Code"];
                this.columnName = this.Columns["Name"];
                this.columnVersion = this.Columns["Version"];
                this.columnSystemVersion = this.Columns["SystemVersion"];
                this.columnPreviousVersion = this.Columns["PreviousVersion"];
                this.columnInstallDate = this.Columns["InstallDate"];
                this.columnVersionState = this.Columns["VersionState"];
                this.columnVersionInfo = this.Columns["VersionInfo"];
                this.columnEnabled = this.Columns["Enabled"];
            }

            // Creates the eleven columns in a fixed order with their .NET types: int for Id and
            // VersionState, Guid, DateTime for InstallDate, bool for Enabled and string for the
            // rest. Each typed row property unboxes to exactly these types.
            private void InitClass()
            {
                this.columnId = new DataColumn("Id", typeof(int), null, MappingType.Element);
                this.Columns.Add(this.columnId);
                this.columnGuid = new DataColumn("Guid", typeof(Guid), null, MappingType.Element);
                this.Columns.Add(this.columnGuid);
                this.columnCode = new DataColumn("Code", typeof(string), null, MappingType.Element);
                this.Columns.Add(this.columnCode);
                this.columnName = new DataColumn("Name", typeof(string), null, MappingType.Element);
                this.Columns.Add(this.columnName);
                this.columnVersion = new DataColumn("Version", typeof(string), null, MappingType.Element);
                this.Columns.Add(this.columnVersion);
                this.columnSystemVersion = new DataColumn("SystemVersion", typeof(string), null, MappingType.Element);
                this.Columns.Add(this.columnSystemVersion);
                this.columnPreviousVersion = new DataColumn("PreviousVersion", typeof(string), null, MappingType.Element);
                this.Columns.Add(this.columnPreviousVersion);
                this.columnInstallDate = new DataColumn("InstallDate", typeof(DateTime), null, MappingType.Element);
                this.Columns.Add(this.columnInstallDate);
                this.columnVersionState = new DataColumn("VersionState", typeof(int), null, MappingType.Element);
                this.Columns.Add(this.columnVersionState);
                this.columnVersionInfo = new DataColumn("VersionInfo", typeof(string), null, MappingType.Element);
                this.Columns.Add(this.columnVersionInfo);
                this.columnEnabled = new DataColumn("Enabled", typeof(bool), null, MappingType.Element);
                this.Columns.Add(this.columnEnabled);
                // Seed -1 and step -1 make the counter run downwards. Three rows created in turn
                // receive Id -1, -2 and -3.
                this.columnId.AutoIncrement = true;
                this.columnId.AutoIncrementSeed = -1;
                this.columnId.AutoIncrementStep = -1;
                // Nine columns refuse DBNull from here on. Only PreviousVersion and VersionInfo
                // stay nullable, and these are exactly the columns named in AllowDBNullColumns on
                // the class attribute, so a change to one list must be matched in the other.
                this.columnId.AllowDBNull = false;
                this.columnGuid.AllowDBNull = false;
                this.columnCode.AllowDBNull = false;
                this.columnName.AllowDBNull = false;
                this.columnVersion.AllowDBNull = false;
                this.columnSystemVersion.AllowDBNull = false;
                this.columnInstallDate.AllowDBNull = false;
                this.columnVersionState.AllowDBNull = false;
                this.columnEnabled.AllowDBNull = false;
                // The true flag makes this constraint the table's PrimaryKey. Rows.Find therefore
                // takes a Guid, not an Id, and two rows with the same Guid cannot both be in the
                // table.
                this.Constraints.Add(new UniqueConstraint("PK_ModulesVersions", new DataColumn[] { this.columnGuid }, true));
            }

            // NewRow and row loading call this hook. It makes each row a ModulesVersionsRow, which
            // the casts in the indexer, NewModulesVersionsRow and the enumerator depend on.
            protected override DataRow NewRowFromBuilder(DataRowBuilder builder)
            {
                return new ModulesVersionsRow(builder);
            }

            // DataTable uses this type when it builds row arrays, such as the result of Select, so
            // those arrays hold ModulesVersionsRow elements.
            protected override Type GetRowType()
            {
                return typeof(ModulesVersionsRow);
            }

            // Yields the rows of Rows in their stored order, Deleted ones included; reading a
            // column of a Deleted row throws DeletedRowInaccessibleException. DataTable has no
            // enumerator of its own, so this method is what lets foreach and LINQ run over the
            // table directly.
            public IEnumerator<ModulesVersionsRow> GetEnumerator()
            {
                foreach (DataRow row in this.Rows)
                    yield return (ModulesVersionsRow)row;
            }

            // The non-generic form forwards to the typed enumerator, so both forms yield the same
            // sequence.
            System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
            {
                return this.GetEnumerator();
            }
        }

        public partial class ModulesVersionsRow : DataRow
        {
            /// <summary>
            /// The owning table, cached at construction, through which each property reaches its
            /// column object.
            /// </summary>
            private ModulesVersionsDataTable tableModulesVersions;

            /// <summary>
            /// Internal, so rows come only from NewRowFromBuilder. The builder has already tied the
            /// row to its table, which lets this.Table be cast right away.
            /// </summary>
            internal ModulesVersionsRow(DataRowBuilder rb)
                : base(rb)
            {
                this.tableModulesVersions = (ModulesVersionsDataTable)this.Table;
            }

            /// <summary>
            /// The getter unboxes the stored value, so DBNull makes it throw InvalidCastException.
            /// When a column may be unset, call the matching IsXNull method first; the same holds
            /// for each property below.
            /// </summary>
            public int Id
            {
                get { return (int)this[this.tableModulesVersions.IdColumn]; }
                set { this[this.tableModulesVersions.IdColumn] = value; }
            }

            public bool IsIdNull()
            {
                return this.IsNull(this.tableModulesVersions.IdColumn);
            }

            /// <summary>
            /// Id refuses DBNull, so this null is rejected with NoNullAllowedException once the row
            /// is in the table, and Rows.Add also rejects a detached row that still holds it.
            /// </summary>
            public void SetIdNull()
            {
                this[this.tableModulesVersions.IdColumn] = Convert.DBNull;
            }

            /// <summary>
            /// Primary-key value of the row. Changing it to a Guid that another row already has
            /// throws ConstraintException.
            /// </summary>
            public Guid Guid
            {
                get { return (Guid)this[this.tableModulesVersions.GuidColumn]; }
                set { this[this.tableModulesVersions.GuidColumn] = value; }
            }

            public bool IsGuidNull()
            {
                return this.IsNull(this.tableModulesVersions.GuidColumn);
            }

            public void SetGuidNull()
            {
                this[this.tableModulesVersions.GuidColumn] = Convert.DBNull;
            }

            public string Code
            {
                get { return (string)this[this.tableModulesVersions.CodeColumn]; }
                set { this[this.tableModulesVersions.CodeColumn] = value; }
            }

            public bool IsCodeNull()
            {
                return this.IsNull(this.tableModulesVersions.CodeColumn);
            }

            public void SetCodeNull()
            {
                this[this.tableModulesVersions.CodeColumn] = Convert.DBNull;
            }

            public string Name
            {
                get { return (string)this[this.tableModulesVersions.NameColumn]; }
                set { this[this.tableModulesVersions.NameColumn] = value; }
            }

            public bool IsNameNull()
            {
                return this.IsNull(this.tableModulesVersions.NameColumn);
            }

            public void SetNameNull()
            {
                this[this.tableModulesVersions.NameColumn] = Convert.DBNull;
            }

            public string Version
            {
                get { return (string)this[this.tableModulesVersions.VersionColumn]; }
                set { this[this.tableModulesVersions.VersionColumn] = value; }
            }

            public bool IsVersionNull()
            {
                return this.IsNull(this.tableModulesVersions.VersionColumn);
            }

            public void SetVersionNull()
            {
                this[this.tableModulesVersions.VersionColumn] = Convert.DBNull;
            }

            public string SystemVersion
            {
                get { return (string)this[this.tableModulesVersions.SystemVersionColumn]; }
                set { this[this.tableModulesVersions.SystemVersionColumn] = value; }
            }

            public bool IsSystemVersionNull()
            {
                return this.IsNull(this.tableModulesVersions.SystemVersionColumn);
            }

            public void SetSystemVersionNull()
            {
                this[this.tableModulesVersions.SystemVersionColumn] = Convert.DBNull;
            }

            /// <summary>
            /// One of the two columns that may hold DBNull. The getter throws InvalidCastException
            /// in that case, so test IsPreviousVersionNull before reading it.
            /// </summary>
            public string PreviousVersion
            {
                get { return (string)this[this.tableModulesVersions.PreviousVersionColumn]; }
                set { this[this.tableModulesVersions.PreviousVersionColumn] = value; }
            }

            public bool IsPreviousVersionNull()
            {
                return this.IsNull(this.tableModulesVersions.PreviousVersionColumn);
            }

            public void SetPreviousVersionNull()
            {
                this[this.tableModulesVersions.PreviousVersionColumn] = Convert.DBNull;
            }

            /// <summary>
            /// A DateTime value that must be set before the row is added, since InstallDate refuses
            /// DBNull.
            /// </summary>
            public DateTime InstallDate
            {
                get { return (DateTime)this[this.tableModulesVersions.InstallDateColumn]; }
                set { this[this.tableModulesVersions.InstallDateColumn] = value; }
            }

            public bool IsInstallDateNull()
            {
                return this.IsNull(this.tableModulesVersions.InstallDateColumn);
            }

            public void SetInstallDateNull()
            {
                this[this.tableModulesVersions.InstallDateColumn] = Convert.DBNull;
            }

            /// <summary>
            /// Stored as int, and the table sets no range on it, so any int is accepted.
            /// </summary>
            public int VersionState
            {
                get { return (int)this[this.tableModulesVersions.VersionStateColumn]; }
                set { this[this.tableModulesVersions.VersionStateColumn] = value; }
            }

            public bool IsVersionStateNull()
            {
                return this.IsNull(this.tableModulesVersions.VersionStateColumn);
            }

            public void SetVersionStateNull()
            {
                this[this.tableModulesVersions.VersionStateColumn] = Convert.DBNull;
            }

            /// <summary>
            /// The second nullable column. As with PreviousVersion, read it only after
            /// IsVersionInfoNull returns false.
            /// </summary>
            public string VersionInfo
            {
                get { return (string)this[this.tableModulesVersions.VersionInfoColumn]; }
                set { this[this.tableModulesVersions.VersionInfoColumn] = value; }
            }

            public bool IsVersionInfoNull()
            {
                return this.IsNull(this.tableModulesVersions.VersionInfoColumn);
            }

            public void SetVersionInfoNull()
            {
                this[this.tableModulesVersions.VersionInfoColumn] = Convert.DBNull;
            }

            /// <summary>
            /// Non-nullable bool. A freshly created row holds DBNull here until it is set, and
            /// reading it then throws InvalidCastException.
            /// </summary>
            public bool Enabled
            {
                get { return (bool)this[this.tableModulesVersions.EnabledColumn]; }
                set { this[this.tableModulesVersions.EnabledColumn] = value; }
            }

            public bool IsEnabledNull()
            {
                return this.IsNull(this.tableModulesVersions.EnabledColumn);
            }

            public void SetEnabledNull()
            {
                this[this.tableModulesVersions.EnabledColumn] = Convert.DBNull;
            }
        }
    }
}
