// Typed DataSet of the installed DAL schema versions (table TablesConfig), written from what the code reads of it; its .xsd is lost.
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
    public partial class DSTablesConfig : DataSet
    {
        /// <summary>
        /// Cached typed reference to the set's only table; the constructor sets it, and Clone and
        /// InitVars set it again.
        /// </summary>
        private TablesConfigDataTable tableTablesConfig;

        /// <summary>
        /// Creating the table runs its InitClass, so the columns and the Guid primary key already
        /// exist when the table joins Tables.
        /// </summary>
        public DSTablesConfig()
        {
            this.DataSetName = "DSTablesConfig";
            this.tableTablesConfig = new TablesConfigDataTable();
            this.Tables.Add(this.tableTablesConfig);
        }

        /// <summary>
        /// Reads the cached field, so on a copy made by Clone it depends on InitVars having run
        /// first.
        /// </summary>
        public TablesConfigDataTable TablesConfig
        {
            get { return this.tableTablesConfig; }
        }

        /// <summary>
        /// base.Clone copies the schema into a new instance; InitVars then takes the table from the
        /// copy's own Tables collection by name, so TablesConfig on the copy refers to the copy's
        /// table.
        /// </summary>
        public override DataSet Clone()
        {
            DSTablesConfig cln = (DSTablesConfig)base.Clone();
            cln.InitVars();
            return cln;
        }

        internal void InitVars()
        {
            // The lookup is by name; if no table named TablesConfig is present, the indexer yields
            // null and TablesConfig returns null.
            this.tableTablesConfig = (TablesConfigDataTable)this.Tables["TablesConfig"];
        }

        [DALExtendedProp(DalManaged = true, Persistent = true, Owner = true, ProvideHistory = HistoryType.None, Synchronizable = false, Version = 1, AllowDBNullColumns = new string[] { "DataSetSchema" })]
        [Serializable]
        public partial class TablesConfigDataTable : DataTable, IEnumerable<TablesConfigRow>
        {
            private DataColumn columnGuid;
            private DataColumn columnCommonVersion;
            private DataColumn columnServiceVersion;
            private DataColumn columnMinCommonVersion;
            private DataColumn columnOrderVersion;
            private DataColumn columnInstallDate;
            private DataColumn columnDataSetSchema;

            // BeginInit and EndInit bracket InitClass, so the columns and the primary-key
            // constraint are added as one initialization step.
            public TablesConfigDataTable()
            {
                this.TableName = "TablesConfig";
                this.BeginInit();
                this.InitClass();
                this.EndInit();
            }

            // Used when a serialized table is restored: the base constructor rebuilds the columns
            // from the stream and InitClass does not run, so InitVars binds the column fields by
            // name.
            protected TablesConfigDataTable(SerializationInfo info, StreamingContext context)
                : base(info, context)
            {
                this.InitVars();
            }

            public DataColumn GuidColumn
            {
                get { return this.columnGuid; }
            }

            public DataColumn CommonVersionColumn
            {
                get { return this.columnCommonVersion; }
            }

            public DataColumn ServiceVersionColumn
            {
                get { return this.columnServiceVersion; }
            }

            public DataColumn MinCommonVersionColumn
            {
                get { return this.columnMinCommonVersion; }
            }

            public DataColumn OrderVersionColumn
            {
                get { return this.columnOrderVersion; }
            }

            public DataColumn InstallDateColumn
            {
                get { return this.columnInstallDate; }
            }

            public DataColumn DataSetSchemaColumn
            {
                get { return this.columnDataSetSchema; }
            }

            // Counts every entry in Rows, including rows marked deleted whose changes are not yet
            // accepted.
            [Browsable(false)]
            public int Count
            {
                get { return this.Rows.Count; }
            }

            // Positional access cast to the typed row; an index outside 0 to Count-1 throws from
            // Rows.
            public TablesConfigRow this[int index]
            {
                get { return (TablesConfigRow)this.Rows[index]; }
            }

            // Adding checks the required columns and the Guid key, so a row with any of the six
            // required fields left unset, or with a Guid already in the table, is rejected with an
            // exception.
            public void AddTablesConfigRow(TablesConfigRow row)
            {
                this.Rows.Add(row);
            }

            // NewRow goes through NewRowFromBuilder, which is why the cast holds; the row stays
            // detached, and outside Count and enumeration, until AddTablesConfigRow.
            public TablesConfigRow NewTablesConfigRow()
            {
                return (TablesConfigRow)this.NewRow();
            }

            // Rows.Remove drops the row from the collection at once, so it is not kept as a
            // deleted row that a later update could see.
            public void RemoveTablesConfigRow(TablesConfigRow row)
            {
                this.Rows.Remove(row);
            }

            // As in the set's Clone, the copy's column fields are bound again by name so its
            // accessors read the copy's own columns.
            public override DataTable Clone()
            {
                TablesConfigDataTable cln = (TablesConfigDataTable)base.Clone();
                cln.InitVars();
                return cln;
            }

            // The DataTable base uses this to create empty instances when it clones or copies,
            // which keeps those copies of the typed class.
            protected override DataTable CreateInstance()
            {
                return new TablesConfigDataTable();
            }

            // A column missing from the schema leaves its field null; the matching row property
            // then fails when first used.
            internal void InitVars()
            {
                this.columnGuid = this.Columns["Guid"];
                this.columnCommonVersion = this.Columns["CommonVersion"];
                this.columnServiceVersion = this.Columns["ServiceVersion"];
                this.columnMinCommonVersion = this.Columns["MinCommonVersion"];
                this.columnOrderVersion = this.Columns["OrderVersion"];
                this.columnInstallDate = this.Columns["InstallDate"];
                this.columnDataSetSchema = this.Columns["DataSetSchema"];
            }

            // The column names, CLR types and order set here define the row layout that every
            // typed accessor below depends on.
            private void InitClass()
            {
                this.columnGuid = new DataColumn("Guid", typeof(Guid), null, MappingType.Element);
                this.Columns.Add(this.columnGuid);
                this.columnCommonVersion = new DataColumn("CommonVersion", typeof(string), null, MappingType.Element);
                this.Columns.Add(this.columnCommonVersion);
                this.columnServiceVersion = new DataColumn("ServiceVersion", typeof(string), null, MappingType.Element);
                this.Columns.Add(this.columnServiceVersion);
                this.columnMinCommonVersion = new DataColumn("MinCommonVersion", typeof(string), null, MappingType.Element);
                this.Columns.Add(this.columnMinCommonVersion);
                this.columnOrderVersion = new DataColumn("OrderVersion", typeof(int), null, MappingType.Element);
                this.Columns.Add(this.columnOrderVersion);
                this.columnInstallDate = new DataColumn("InstallDate", typeof(DateTime), null, MappingType.Element);
                this.Columns.Add(this.columnInstallDate);
                this.columnDataSetSchema = new DataColumn("DataSetSchema", typeof(byte[]), null, MappingType.Element);
                this.Columns.Add(this.columnDataSetSchema);
                // Six columns reject DBNull; only DataSetSchema stays nullable, the same column
                // named in AllowDBNullColumns on the class attribute.
                this.columnGuid.AllowDBNull = false;
                this.columnCommonVersion.AllowDBNull = false;
                this.columnServiceVersion.AllowDBNull = false;
                this.columnMinCommonVersion.AllowDBNull = false;
                this.columnOrderVersion.AllowDBNull = false;
                this.columnInstallDate.AllowDBNull = false;
                // Passing true makes Guid the table's PrimaryKey, so Rows.Find accepts a Guid and
                // a second row with the same Guid throws ConstraintException.
                this.Constraints.Add(new UniqueConstraint("PK_TablesConfig", new DataColumn[] { this.columnGuid }, true));
            }

            protected override DataRow NewRowFromBuilder(DataRowBuilder builder)
            {
                return new TablesConfigRow(builder);
            }

            protected override Type GetRowType()
            {
                return typeof(TablesConfigRow);
            }

            // Casts each entry lazily in Rows order; rows marked deleted are yielded too, and
            // reading their fields throws.
            public IEnumerator<TablesConfigRow> GetEnumerator()
            {
                foreach (DataRow row in this.Rows)
                    yield return (TablesConfigRow)row;
            }

            // The non-generic enumerator returns the typed iterator, so both forms yield the same
            // rows in the same order.
            System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
            {
                return this.GetEnumerator();
            }
        }

        public partial class TablesConfigRow : DataRow
        {
            /// <summary>
            /// Set once in the constructor; every property reaches its column through this
            /// reference rather than looking up the name.
            /// </summary>
            private TablesConfigDataTable tableTablesConfig;

            internal TablesConfigRow(DataRowBuilder rb)
                : base(rb)
            {
                // The builder has already attached the row to its table, so the cast holds for
                // rows made through NewTablesConfigRow.
                this.tableTablesConfig = (TablesConfigDataTable)this.Table;
            }

            /// <summary>
            /// The getter casts the stored value directly, so reading it while it is DBNull, as in
            /// a fresh unfilled row, throws InvalidCastException; test IsGuidNull first when
            /// unsure.
            /// </summary>
            public Guid Guid
            {
                get { return (Guid)this[this.tableTablesConfig.GuidColumn]; }
                set { this[this.tableTablesConfig.GuidColumn] = value; }
            }

            public bool IsGuidNull()
            {
                return this.IsNull(this.tableTablesConfig.GuidColumn);
            }

            public void SetGuidNull()
            {
                this[this.tableTablesConfig.GuidColumn] = Convert.DBNull;
            }

            /// <summary>
            /// Same cast rule as Guid: a DBNull value throws InvalidCastException instead of
            /// returning null.
            /// </summary>
            public string CommonVersion
            {
                get { return (string)this[this.tableTablesConfig.CommonVersionColumn]; }
                set { this[this.tableTablesConfig.CommonVersionColumn] = value; }
            }

            public bool IsCommonVersionNull()
            {
                return this.IsNull(this.tableTablesConfig.CommonVersionColumn);
            }

            public void SetCommonVersionNull()
            {
                this[this.tableTablesConfig.CommonVersionColumn] = Convert.DBNull;
            }

            public string ServiceVersion
            {
                get { return (string)this[this.tableTablesConfig.ServiceVersionColumn]; }
                set { this[this.tableTablesConfig.ServiceVersionColumn] = value; }
            }

            public bool IsServiceVersionNull()
            {
                return this.IsNull(this.tableTablesConfig.ServiceVersionColumn);
            }

            public void SetServiceVersionNull()
            {
                this[this.tableTablesConfig.ServiceVersionColumn] = Convert.DBNull;
            }

            public string MinCommonVersion
            {
                get { return (string)this[this.tableTablesConfig.MinCommonVersionColumn]; }
                set { this[this.tableTablesConfig.MinCommonVersionColumn] = value; }
            }

            public bool IsMinCommonVersionNull()
            {
                return this.IsNull(this.tableTablesConfig.MinCommonVersionColumn);
            }

            public void SetMinCommonVersionNull()
            {
                this[this.tableTablesConfig.MinCommonVersionColumn] = Convert.DBNull;
            }

            /// <summary>
            /// The stored value is a boxed int because of the column type, so the unboxing cast
            /// succeeds once a value has been set.
            /// </summary>
            public int OrderVersion
            {
                get { return (int)this[this.tableTablesConfig.OrderVersionColumn]; }
                set { this[this.tableTablesConfig.OrderVersionColumn] = value; }
            }

            public bool IsOrderVersionNull()
            {
                return this.IsNull(this.tableTablesConfig.OrderVersionColumn);
            }

            public void SetOrderVersionNull()
            {
                this[this.tableTablesConfig.OrderVersionColumn] = Convert.DBNull;
            }

            /// <summary>
            /// The value is stored and returned unchanged, with no conversion of its DateTimeKind.
            /// </summary>
            public DateTime InstallDate
            {
                get { return (DateTime)this[this.tableTablesConfig.InstallDateColumn]; }
                set { this[this.tableTablesConfig.InstallDateColumn] = value; }
            }

            public bool IsInstallDateNull()
            {
                return this.IsNull(this.tableTablesConfig.InstallDateColumn);
            }

            public void SetInstallDateNull()
            {
                this[this.tableTablesConfig.InstallDateColumn] = Convert.DBNull;
            }

            /// <summary>
            /// DataSetSchema is the only column that may still be DBNull in an added row, and this
            /// getter throws InvalidCastException on DBNull, so callers check IsDataSetSchemaNull
            /// before reading.
            /// </summary>
            public byte[] DataSetSchema
            {
                get { return (byte[])this[this.tableTablesConfig.DataSetSchemaColumn]; }
                set { this[this.tableTablesConfig.DataSetSchemaColumn] = value; }
            }

            /// <summary>
            /// Returns true while the value is DBNull, which is the state of a new row until
            /// DataSetSchema is assigned.
            /// </summary>
            public bool IsDataSetSchemaNull()
            {
                return this.IsNull(this.tableTablesConfig.DataSetSchemaColumn);
            }

            public void SetDataSetSchemaNull()
            {
                // Because this column allows nulls, writing DBNull here is how the stored schema
                // blob is cleared.
                this[this.tableTablesConfig.DataSetSchemaColumn] = Convert.DBNull;
            }
        }
    }
}
