// Typed DataSet of the classification facades (classification definitions, classifications, dimensions, their attributes and elements, dimensions of a definition, records to refresh, scalar groups; ElementKinds and Elements of the struct facades as tables it does not own, for joins), written from what the code reads of it; its .xsd is lost.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Runtime.Serialization;
using Lorvomex.Common.Defs;

namespace Lorvomex.Common.StructTree.Struct
{
    [Serializable]
    [DesignerCategory("code")]
    public partial class DataSetClasifications : DataSet
    {
        /// <summary>
        /// Cached references to the ten typed tables. The constructor fills them as it creates the
        /// tables, and InitVars re-reads them by name. Each typed property returns its field
        /// directly, so a field out of step with Tables makes a property hand back a table that is
        /// not in this DataSet.
        /// </summary>
        private ClasificationsDefDataTable tableClasificationsDef;
        private ClasificationsDataTable tableClasifications;
        private DimensionsDataTable tableDimensions;
        private ClasificationDimsDataTable tableClasificationDims;
        private DimAttributesDataTable tableDimAttributes;
        private DimensionElementsDataTable tableDimensionElements;
        private ClasificationsToRefreshDataTable tableClasificationsToRefresh;
        private ScalarGroupsDataTable tableScalarGroups;
        private ElementKindsDataTable tableElementKinds;
        private ElementsDataTable tableElements;

        /// <summary>
        /// Builds the whole schema at once: each table's own constructor creates its columns and
        /// primary key, and Tables.Add fixes the index order as listed. No DataRelation or
        /// ForeignKeyConstraint is added. Id columns such as ClasificationsDefId, DimensionsId or
        /// ElementId are therefore plain int values that nothing in the DataSet checks against a
        /// parent table.
        /// </summary>
        public DataSetClasifications()
        {
            // DataSetName is the root element name DataSet uses when it writes or reads XML.
            this.DataSetName = "DataSetClasifications";
            this.tableClasificationsDef = new ClasificationsDefDataTable();
            this.Tables.Add(this.tableClasificationsDef);
            this.tableClasifications = new ClasificationsDataTable();
            this.Tables.Add(this.tableClasifications);
            this.tableDimensions = new DimensionsDataTable();
            this.Tables.Add(this.tableDimensions);
            this.tableClasificationDims = new ClasificationDimsDataTable();
            this.Tables.Add(this.tableClasificationDims);
            this.tableDimAttributes = new DimAttributesDataTable();
            this.Tables.Add(this.tableDimAttributes);
            this.tableDimensionElements = new DimensionElementsDataTable();
            this.Tables.Add(this.tableDimensionElements);
            this.tableClasificationsToRefresh = new ClasificationsToRefreshDataTable();
            this.Tables.Add(this.tableClasificationsToRefresh);
            this.tableScalarGroups = new ScalarGroupsDataTable();
            this.Tables.Add(this.tableScalarGroups);
            this.tableElementKinds = new ElementKindsDataTable();
            this.Tables.Add(this.tableElementKinds);
            this.tableElements = new ElementsDataTable();
            this.Tables.Add(this.tableElements);
        }

        /// <summary>
        /// The table properties return the cached fields instead of looking Tables up by name. They
        /// cost nothing per call, but they are correct only while the fields match Tables, which
        /// Clone restores through InitVars.
        /// </summary>
        public ClasificationsDefDataTable ClasificationsDef
        {
            get { return this.tableClasificationsDef; }
        }

        public ClasificationsDataTable Clasifications
        {
            get { return this.tableClasifications; }
        }

        public DimensionsDataTable Dimensions
        {
            get { return this.tableDimensions; }
        }

        public ClasificationDimsDataTable ClasificationDims
        {
            get { return this.tableClasificationDims; }
        }

        public DimAttributesDataTable DimAttributes
        {
            get { return this.tableDimAttributes; }
        }

        public DimensionElementsDataTable DimensionElements
        {
            get { return this.tableDimensionElements; }
        }

        public ClasificationsToRefreshDataTable ClasificationsToRefresh
        {
            get { return this.tableClasificationsToRefresh; }
        }

        public ScalarGroupsDataTable ScalarGroups
        {
            get { return this.tableScalarGroups; }
        }

        public ElementKindsDataTable ElementKinds
        {
            get { return this.tableElementKinds; }
        }

        public ElementsDataTable Elements
        {
            get { return this.tableElements; }
        }

        /// <summary>
        /// DataSet.Clone copies the schema of every table, constraints included, but no rows, and
        /// creates the copy as this same type, so the cast holds. InitVars then rebinds the copy's
        /// fields from its own Tables. Without it, the copy's typed properties could return tables
        /// that its constructor or base.Clone left in the fields rather than the ones it holds.
        /// </summary>
        public override DataSet Clone()
        {
            DataSetClasifications cln = (DataSetClasifications)base.Clone();
            cln.InitVars();
            return cln;
        }

        /// <summary>
        /// Looks each table up by the TableName its constructor sets. A name missing from Tables
        /// yields null, which the cast lets through, so that property then returns null. A table
        /// with the right name but another class makes the cast throw InvalidCastException.
        /// </summary>
        internal void InitVars()
        {
            this.tableClasificationsDef = (ClasificationsDefDataTable)this.Tables["ClasificationsDef"];
            this.tableClasifications = (ClasificationsDataTable)this.Tables["Clasifications"];
            this.tableDimensions = (DimensionsDataTable)this.Tables["Dimensions"];
            this.tableClasificationDims = (ClasificationDimsDataTable)this.Tables["ClasificationDims"];
            this.tableDimAttributes = (DimAttributesDataTable)this.Tables["DimAttributes"];
            this.tableDimensionElements = (DimensionElementsDataTable)this.Tables["DimensionElements"];
            this.tableClasificationsToRefresh = (ClasificationsToRefreshDataTable)this.Tables["ClasificationsToRefresh"];
            this.tableScalarGroups = (ScalarGroupsDataTable)this.Tables["ScalarGroups"];
            this.tableElementKinds = (ElementKindsDataTable)this.Tables["ElementKinds"];
            this.tableElements = (ElementsDataTable)this.Tables["Elements"];
        }

        [DALExtendedProp(DalManaged = true, Persistent = true, Owner = true, ProvideHistory = HistoryType.None, Synchronizable = false, Version = 1, AllowDBNullColumns = new string[] { "Description", "Application", "UserGuid" })]
        [Serializable]
        public partial class ClasificationsDefDataTable : DataTable, IEnumerable<ClasificationsDefRow>
        {
            // Column fields of the definition table, created in InitClass or rebound in InitVars;
            // the row class reads every value through the Column properties, so these must be set
            // before any typed row property is used. Id is an auto-incremented primary key.
            // Description, Application and UserGuid are the only nullable columns, matching the
            // AllowDBNullColumns list in the attribute above.
            private DataColumn columnId;
            private DataColumn columnGuid;
            private DataColumn columnName;
            private DataColumn columnDescription;
            private DataColumn columnOwner;
            private DataColumn columnApplication;
            private DataColumn columnUserGuid;
            private DataColumn columnBIDimsMaxCount;

            // TableName is set first because InitVars of the DataSet finds this table by
            // "ClasificationsDef". BeginInit and EndInit bracket the column and constraint setup
            // so the schema is applied as one initialisation step.
            public ClasificationsDefDataTable()
            {
                this.TableName = "ClasificationsDef";
                this.BeginInit();
                this.InitClass();
                this.EndInit();
            }

            // Deserialization path: the base constructor restores columns and constraints from the
            // stream and InitClass does not run. InitVars must rebind the column fields by name;
            // left null, every typed accessor of this table's rows would fail on a null column.
            protected ClasificationsDefDataTable(SerializationInfo info, StreamingContext context)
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

            public DataColumn NameColumn
            {
                get { return this.columnName; }
            }

            public DataColumn DescriptionColumn
            {
                get { return this.columnDescription; }
            }

            public DataColumn OwnerColumn
            {
                get { return this.columnOwner; }
            }

            public DataColumn ApplicationColumn
            {
                get { return this.columnApplication; }
            }

            public DataColumn UserGuidColumn
            {
                get { return this.columnUserGuid; }
            }

            public DataColumn BIDimsMaxCountColumn
            {
                get { return this.columnBIDimsMaxCount; }
            }

            // Count is Rows.Count, which still includes rows marked Deleted until changes are
            // accepted. Reading a typed property of such a row throws
            // DeletedRowInaccessibleException.
            [Browsable(false)]
            public int Count
            {
                get { return this.Rows.Count; }
            }

            // Positional access into Rows. An index outside 0 to Count-1 throws
            // IndexOutOfRangeException, and the cast holds because NewRowFromBuilder makes every
            // row a ClasificationsDefRow.
            public ClasificationsDefRow this[int index]
            {
                get { return (ClasificationsDefRow)this.Rows[index]; }
            }

            // Rows.Add enforces the schema. A duplicate Id throws ConstraintException, and Guid,
            // Name, Owner or BIDimsMaxCount left as DBNull throws NoNullAllowedException.
            public void AddClasificationsDefRow(ClasificationsDefRow row)
            {
                this.Rows.Add(row);
            }

            // NewRow returns a detached row with Id already drawn from the auto-increment counter
            // (-1, then -2, and so on) and the other columns at DBNull. The row joins the table
            // only through AddClasificationsDefRow.
            public ClasificationsDefRow NewClasificationsDefRow()
            {
                return (ClasificationsDefRow)this.NewRow();
            }

            // Rows.Remove takes the row out of the table without leaving a Deleted row behind, so
            // any later processing of row states sees no deletion. Calling Delete on the row keeps
            // that state.
            public void RemoveClasificationsDefRow(ClasificationsDefRow row)
            {
                this.Rows.Remove(row);
            }

            // Rows.Find works on the primary key set in InitClass and returns null when no row has
            // that Id. A row created in memory is found by its negative Id.
            public ClasificationsDefRow FindById(int id)
            {
                return (ClasificationsDefRow)this.Rows.Find(new object[] { id });
            }

            // DataTable.Clone copies columns and constraints but no rows, creating the copy
            // through CreateInstance. InitVars then points the copy's column fields at its own
            // columns, so its rows read the copy's columns and not this table's.
            public override DataTable Clone()
            {
                ClasificationsDefDataTable cln = (ClasificationsDefDataTable)base.Clone();
                cln.InitVars();
                return cln;
            }

            // Base Clone and Copy call this to create the new table. It returns the typed class,
            // which keeps the cast in Clone valid and gives the copy typed rows.
            protected override DataTable CreateInstance()
            {
                return new ClasificationsDefDataTable();
            }

            // Rebinds each field by column name. A name absent from Columns leaves its field null,
            // and later typed reads of that column fail.
            internal void InitVars()
            {
                this.columnId = this.Columns["Id"];
                this.columnGuid = this.Columns["Guid"];
                this.columnName = this.Columns["Name"];
                this.columnDescription = this.Columns["Description"];
                this.columnOwner = this.Columns["Owner"];
                this.columnApplication = this.Columns["Application"];
                this.columnUserGuid = this.Columns["UserGuid"];
                this.columnBIDimsMaxCount = this.Columns["BIDimsMaxCount"];
            }

            // Creates the eight columns in this order, which fixes their ordinals 0 to 7. It then
            // sets key, auto-increment and null rules.
            private void InitClass()
            {
                this.columnId = new DataColumn("Id", typeof(int), null, MappingType.Element);
                this.Columns.Add(this.columnId);
                this.columnGuid = new DataColumn("Guid", typeof(Guid), null, MappingType.Element);
                this.Columns.Add(this.columnGuid);
                this.columnName = new DataColumn("Name", typeof(string), null, MappingType.Element);
                this.Columns.Add(this.columnName);
                this.columnDescription = new DataColumn("Description", typeof(string), null, MappingType.Element);
                this.Columns.Add(this.columnDescription);
                this.columnOwner = new DataColumn("Owner", typeof(string), null, MappingType.Element);
                this.Columns.Add(this.columnOwner);
                this.columnApplication = new DataColumn("Application", typeof(string), null, MappingType.Element);
                this.Columns.Add(this.columnApplication);
                this.columnUserGuid = new DataColumn("UserGuid", typeof(Guid), null, MappingType.Element);
                this.Columns.Add(this.columnUserGuid);
                // BIDimsMaxCount is a byte column, so its values range from 0 to 255, and the
                // typed property reads and writes byte.
                this.columnBIDimsMaxCount = new DataColumn("BIDimsMaxCount", typeof(byte), null, MappingType.Element);
                this.Columns.Add(this.columnBIDimsMaxCount);
                // Seed -1 with step -1 numbers new rows -1, -2, -3 and so on. Ids made in memory
                // are thus negative and never equal a non-negative Id loaded into the same column.
                this.columnId.AutoIncrement = true;
                this.columnId.AutoIncrementSeed = -1;
                this.columnId.AutoIncrementStep = -1;
                this.columnId.AllowDBNull = false;
                this.columnGuid.AllowDBNull = false;
                this.columnName.AllowDBNull = false;
                this.columnOwner.AllowDBNull = false;
                this.columnBIDimsMaxCount.AllowDBNull = false;
                // Passing true makes Id the table's PrimaryKey. Rows.Find in FindById needs that
                // key, and it is also what rejects duplicate Ids on Add.
                this.Constraints.Add(new UniqueConstraint("PK_ClasificationsDef", new DataColumn[] { this.columnId }, true));
            }

            // Called whenever the table builds a row, through NewRow or when loading, so every row
            // is a ClasificationsDefRow. The casts in the indexer, FindById and the enumerator
            // rely on this.
            protected override DataRow NewRowFromBuilder(DataRowBuilder builder)
            {
                return new ClasificationsDefRow(builder);
            }

            // Reports the typed row class to DataTable so rows it creates internally, such as
            // during loading or import, are typed as well.
            protected override Type GetRowType()
            {
                return typeof(ClasificationsDefRow);
            }

            // Lazily walks Rows and casts each one, yielding Deleted rows too. Adding or removing
            // rows while enumerating throws InvalidOperationException from the underlying
            // collection.
            public IEnumerator<ClasificationsDefRow> GetEnumerator()
            {
                foreach (DataRow row in this.Rows)
                    yield return (ClasificationsDefRow)row;
            }

            // The non-generic enumerator delegates to the typed one, so both iterate identically.
            System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
            {
                return this.GetEnumerator();
            }
        }

        public partial class ClasificationsDefRow : DataRow
        {
            /// <summary>
            /// The row caches its owning table at construction, and every accessor reads the
            /// table's column fields instead of looking columns up by name.
            /// </summary>
            private ClasificationsDefDataTable tableClasificationsDef;

            internal ClasificationsDefRow(DataRowBuilder rb)
                : base(rb)
            {
                this.tableClasificationsDef = (ClasificationsDefDataTable)this.Table;
            }

            /// <summary>
            /// Auto-incremented key: a new row already holds a negative value, and setting it to
            /// one another row holds fails with ConstraintException.
            /// </summary>
            public int Id
            {
                get { return (int)this[this.tableClasificationsDef.IdColumn]; }
                set { this[this.tableClasificationsDef.IdColumn] = value; }
            }

            public Guid Guid
            {
                get { return (Guid)this[this.tableClasificationsDef.GuidColumn]; }
                set { this[this.tableClasificationsDef.GuidColumn] = value; }
            }

            public string Name
            {
                get { return (string)this[this.tableClasificationsDef.NameColumn]; }
                set { this[this.tableClasificationsDef.NameColumn] = value; }
            }

            /// <summary>
            /// Nullable column: the getter casts the stored value to string, so it throws
            /// InvalidCastException on DBNull. Call IsDescriptionNull first.
            /// </summary>
            public string Description
            {
                get { return (string)this[this.tableClasificationsDef.DescriptionColumn]; }
                set { this[this.tableClasificationsDef.DescriptionColumn] = value; }
            }

            public bool IsDescriptionNull()
            {
                return this.IsNull(this.tableClasificationsDef.DescriptionColumn);
            }

            public void SetDescriptionNull()
            {
                // Convert.DBNull is DBNull.Value. Assigning it is the way to clear a nullable
                // column, since the typed setter cannot pass DBNull.
                this[this.tableClasificationsDef.DescriptionColumn] = Convert.DBNull;
            }

            public string Owner
            {
                get { return (string)this[this.tableClasificationsDef.OwnerColumn]; }
                set { this[this.tableClasificationsDef.OwnerColumn] = value; }
            }

            /// <summary>
            /// Nullable like Description; read it only after IsApplicationNull returns false.
            /// </summary>
            public string Application
            {
                get { return (string)this[this.tableClasificationsDef.ApplicationColumn]; }
                set { this[this.tableClasificationsDef.ApplicationColumn] = value; }
            }

            public bool IsApplicationNull()
            {
                return this.IsNull(this.tableClasificationsDef.ApplicationColumn);
            }

            public void SetApplicationNull()
            {
                this[this.tableClasificationsDef.ApplicationColumn] = Convert.DBNull;
            }

            /// <summary>
            /// Nullable Guid: the unboxing cast throws InvalidCastException when the column holds
            /// DBNull, so check IsUserGuidNull before reading.
            /// </summary>
            public Guid UserGuid
            {
                get { return (Guid)this[this.tableClasificationsDef.UserGuidColumn]; }
                set { this[this.tableClasificationsDef.UserGuidColumn] = value; }
            }

            public bool IsUserGuidNull()
            {
                return this.IsNull(this.tableClasificationsDef.UserGuidColumn);
            }

            public void SetUserGuidNull()
            {
                this[this.tableClasificationsDef.UserGuidColumn] = Convert.DBNull;
            }

            /// <summary>
            /// Stored as byte, so the unboxing cast matches; the setter's byte parameter keeps
            /// values within 0 to 255.
            /// </summary>
            public byte BIDimsMaxCount
            {
                get { return (byte)this[this.tableClasificationsDef.BIDimsMaxCountColumn]; }
                set { this[this.tableClasificationsDef.BIDimsMaxCountColumn] = value; }
            }
        }

        [DALExtendedProp(DalManaged = true, Persistent = true, Owner = true, ProvideHistory = HistoryType.None, Synchronizable = false, Version = 1, AllowDBNullColumns = new string[] { "Description", "TableNamePrefix", "TypeName", "FKColumnName" })]
        [Serializable]
        public partial class ClasificationsDataTable : DataTable, IEnumerable<ClasificationsRow>
        {
            // Thirteen column fields for classifications. ClasificationsDefId holds a definition
            // Id by value only; no relation ties it to ClasificationsDef. Description,
            // TableNamePrefix, TypeName and FKColumnName are the nullable ones, matching the
            // attribute's AllowDBNullColumns.
            private DataColumn columnId;
            private DataColumn columnGuid;
            private DataColumn columnClasificationsDefId;
            private DataColumn columnName;
            private DataColumn columnDescription;
            private DataColumn columnOwner;
            private DataColumn columnTableName;
            private DataColumn columnTableNamePrefix;
            private DataColumn columnTypeTable;
            private DataColumn columnTypeName;
            private DataColumn columnFKColumnName;
            private DataColumn columnUseIntFK;
            private DataColumn columnSaveDictValues;

            // Sets the name "Clasifications" that the DataSet's InitVars looks up, then builds
            // columns and key between BeginInit and EndInit.
            public ClasificationsDataTable()
            {
                this.TableName = "Clasifications";
                this.BeginInit();
                this.InitClass();
                this.EndInit();
            }

            // When the table is deserialized, the columns come from the stream rather than
            // InitClass, and InitVars rebinds the thirteen fields to them.
            protected ClasificationsDataTable(SerializationInfo info, StreamingContext context)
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

            public DataColumn ClasificationsDefIdColumn
            {
                get { return this.columnClasificationsDefId; }
            }

            public DataColumn NameColumn
            {
                get { return this.columnName; }
            }

            public DataColumn DescriptionColumn
            {
                get { return this.columnDescription; }
            }

            public DataColumn OwnerColumn
            {
                get { return this.columnOwner; }
            }

            public DataColumn TableNameColumn
            {
                get { return this.columnTableName; }
            }

            public DataColumn TableNamePrefixColumn
            {
                get { return this.columnTableNamePrefix; }
            }

            public DataColumn TypeTableColumn
            {
                get { return this.columnTypeTable; }
            }

            public DataColumn TypeNameColumn
            {
                get { return this.columnTypeName; }
            }

            public DataColumn FKColumnNameColumn
            {
                get { return this.columnFKColumnName; }
            }

            public DataColumn UseIntFKColumn
            {
                get { return this.columnUseIntFK; }
            }

            public DataColumn SaveDictValuesColumn
            {
                get { return this.columnSaveDictValues; }
            }

            // Row count including rows in the Deleted state, whose typed properties cannot be
            // read.
            [Browsable(false)]
            public int Count
            {
                get { return this.Rows.Count; }
            }

            // The cast to ClasificationsRow holds because NewRowFromBuilder creates only that row
            // class.
            public ClasificationsRow this[int index]
            {
                get { return (ClasificationsRow)this.Rows[index]; }
            }

            // Before adding, the required columns Guid, ClasificationsDefId, Name, Owner,
            // TableName, TypeTable, UseIntFK and SaveDictValues must be set. For example, a new
            // row added with UseIntFK untouched throws NoNullAllowedException, since the bool
            // column has no default.
            public void AddClasificationsRow(ClasificationsRow row)
            {
                this.Rows.Add(row);
            }

            // The returned row is detached, with a negative auto-increment Id and DBNull
            // elsewhere.
            public ClasificationsRow NewClasificationsRow()
            {
                return (ClasificationsRow)this.NewRow();
            }

            // Removal detaches the row without recording a Deleted state.
            public void RemoveClasificationsRow(ClasificationsRow row)
            {
                this.Rows.Remove(row);
            }

            // Primary-key lookup; returns null for an Id no row holds, and a negative Id finds a
            // row created in memory.
            public ClasificationsRow FindById(int id)
            {
                return (ClasificationsRow)this.Rows.Find(new object[] { id });
            }

            // Schema-only copy; InitVars makes the copy's column fields refer to its own columns.
            public override DataTable Clone()
            {
                ClasificationsDataTable cln = (ClasificationsDataTable)base.Clone();
                cln.InitVars();
                return cln;
            }

            // Lets base Clone and Copy produce a ClasificationsDataTable so the copy keeps typed
            // rows.
            protected override DataTable CreateInstance()
            {
                return new ClasificationsDataTable();
            }

            // Rebinding by name; a missing column name leaves its field null.
            internal void InitVars()
            {
                this.columnId = this.Columns["Id"];
                this.columnGuid = this.Columns["Guid"];
                this.columnClasificationsDefId = this.Columns["ClasificationsDefId"];
                this.columnName = this.Columns["Name"];
                this.columnDescription = this.Columns["Description"];
                this.columnOwner = this.Columns["Owner"];
                this.columnTableName = this.Columns["TableName"];
                this.columnTableNamePrefix = this.Columns["TableNamePrefix"];
                this.columnTypeTable = this.Columns["TypeTable"];
                this.columnTypeName = this.Columns["TypeName"];
                this.columnFKColumnName = this.Columns["FKColumnName"];
                this.columnUseIntFK = this.Columns["UseIntFK"];
                this.columnSaveDictValues = this.Columns["SaveDictValues"];
            }

            // Columns are added in declaration order, giving ordinals 0 to 12. Auto-increment,
            // null rules and the primary key follow.
            private void InitClass()
            {
                this.columnId = new DataColumn("Id", typeof(int), null, MappingType.Element);
                this.Columns.Add(this.columnId);
                this.columnGuid = new DataColumn("Guid", typeof(Guid), null, MappingType.Element);
                this.Columns.Add(this.columnGuid);
                this.columnClasificationsDefId = new DataColumn("ClasificationsDefId", typeof(int), null, MappingType.Element);
                this.Columns.Add(this.columnClasificationsDefId);
                this.columnName = new DataColumn("Name", typeof(string), null, MappingType.Element);
                this.Columns.Add(this.columnName);
                this.columnDescription = new DataColumn("Description", typeof(string), null, MappingType.Element);
                this.Columns.Add(this.columnDescription);
                this.columnOwner = new DataColumn("Owner", typeof(string), null, MappingType.Element);
                this.Columns.Add(this.columnOwner);
                this.columnTableName = new DataColumn("TableName", typeof(string), null, MappingType.Element);
                this.Columns.Add(this.columnTableName);
                this.columnTableNamePrefix = new DataColumn("TableNamePrefix", typeof(string), null, MappingType.Element);
                this.Columns.Add(this.columnTableNamePrefix);
                this.columnTypeTable = new DataColumn("TypeTable", typeof(string), null, MappingType.Element);
                this.Columns.Add(this.columnTypeTable);
                this.columnTypeName = new DataColumn("TypeName", typeof(string), null, MappingType.Element);
                this.Columns.Add(this.columnTypeName);
                this.columnFKColumnName = new DataColumn("FKColumnName", typeof(string), null, MappingType.Element);
                this.Columns.Add(this.columnFKColumnName);
                // UseIntFK and SaveDictValues are bool columns with no default value, so both stay
                // DBNull on a new row until set.
                this.columnUseIntFK = new DataColumn("UseIntFK", typeof(bool), null, MappingType.Element);
                this.Columns.Add(this.columnUseIntFK);
                this.columnSaveDictValues = new DataColumn("SaveDictValues", typeof(bool), null, MappingType.Element);
                this.Columns.Add(this.columnSaveDictValues);
                // Negative seed and step give new rows -1, -2, -3 and so on, apart from
                // non-negative Ids loaded into the table.
                this.columnId.AutoIncrement = true;
                this.columnId.AutoIncrementSeed = -1;
                this.columnId.AutoIncrementStep = -1;
                this.columnId.AllowDBNull = false;
                this.columnGuid.AllowDBNull = false;
                this.columnClasificationsDefId.AllowDBNull = false;
                this.columnName.AllowDBNull = false;
                this.columnOwner.AllowDBNull = false;
                this.columnTableName.AllowDBNull = false;
                this.columnTypeTable.AllowDBNull = false;
                this.columnUseIntFK.AllowDBNull = false;
                this.columnSaveDictValues.AllowDBNull = false;
                // Makes Id the PrimaryKey used by FindById and rejects duplicate Ids.
                this.Constraints.Add(new UniqueConstraint("PK_Clasifications", new DataColumn[] { this.columnId }, true));
            }

            // Every row built by the table, new or loaded, is a ClasificationsRow.
            protected override DataRow NewRowFromBuilder(DataRowBuilder builder)
            {
                return new ClasificationsRow(builder);
            }

            protected override Type GetRowType()
            {
                return typeof(ClasificationsRow);
            }

            // Yields every row in Rows, Deleted ones included; modifying Rows during the loop
            // throws InvalidOperationException.
            public IEnumerator<ClasificationsRow> GetEnumerator()
            {
                foreach (DataRow row in this.Rows)
                    yield return (ClasificationsRow)row;
            }

            System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
            {
                return this.GetEnumerator();
            }
        }

        public partial class ClasificationsRow : DataRow
        {
            /// <summary>
            /// Owning table cached at construction; all accessors go through its column properties.
            /// </summary>
            private ClasificationsDataTable tableClasifications;

            internal ClasificationsRow(DataRowBuilder rb)
                : base(rb)
            {
                this.tableClasifications = (ClasificationsDataTable)this.Table;
            }

            public int Id
            {
                get { return (int)this[this.tableClasifications.IdColumn]; }
                set { this[this.tableClasifications.IdColumn] = value; }
            }

            public Guid Guid
            {
                get { return (Guid)this[this.tableClasifications.GuidColumn]; }
                set { this[this.tableClasifications.GuidColumn] = value; }
            }

            /// <summary>
            /// Holds a definition Id as an int, and nothing in this DataSet checks that a
            /// ClasificationsDef row with that Id exists.
            /// </summary>
            public int ClasificationsDefId
            {
                get { return (int)this[this.tableClasifications.ClasificationsDefIdColumn]; }
                set { this[this.tableClasifications.ClasificationsDefIdColumn] = value; }
            }

            public string Name
            {
                get { return (string)this[this.tableClasifications.NameColumn]; }
                set { this[this.tableClasifications.NameColumn] = value; }
            }

            /// <summary>
            /// Nullable: the getter throws InvalidCastException on DBNull, so test
            /// IsDescriptionNull first.
            /// </summary>
            public string Description
            {
                get { return (string)this[this.tableClasifications.DescriptionColumn]; }
                set { this[this.tableClasifications.DescriptionColumn] = value; }
            }

            public bool IsDescriptionNull()
            {
                return this.IsNull(this.tableClasifications.DescriptionColumn);
            }

            public void SetDescriptionNull()
            {
                this[this.tableClasifications.DescriptionColumn] = Convert.DBNull;
            }

            public string Owner
            {
                get { return (string)this[this.tableClasifications.OwnerColumn]; }
                set { this[this.tableClasifications.OwnerColumn] = value; }
            }

            public string TableName
            {
                get { return (string)this[this.tableClasifications.TableNameColumn]; }
                set { this[this.tableClasifications.TableNameColumn] = value; }
            }

            /// <summary>
            /// Nullable prefix; read it only when IsTableNamePrefixNull returns false.
            /// </summary>
            public string TableNamePrefix
            {
                get { return (string)this[this.tableClasifications.TableNamePrefixColumn]; }
                set { this[this.tableClasifications.TableNamePrefixColumn] = value; }
            }

            public bool IsTableNamePrefixNull()
            {
                return this.IsNull(this.tableClasifications.TableNamePrefixColumn);
            }

            public void SetTableNamePrefixNull()
            {
                this[this.tableClasifications.TableNamePrefixColumn] = Convert.DBNull;
            }

            public string TypeTable
            {
                get { return (string)this[this.tableClasifications.TypeTableColumn]; }
                set { this[this.tableClasifications.TypeTableColumn] = value; }
            }

            /// <summary>
            /// Nullable; the string cast fails on DBNull, so IsTypeNameNull guards the read.
            /// </summary>
            public string TypeName
            {
                get { return (string)this[this.tableClasifications.TypeNameColumn]; }
                set { this[this.tableClasifications.TypeNameColumn] = value; }
            }

            public bool IsTypeNameNull()
            {
                return this.IsNull(this.tableClasifications.TypeNameColumn);
            }

            public void SetTypeNameNull()
            {
                this[this.tableClasifications.TypeNameColumn] = Convert.DBNull;
            }

            /// <summary>
            /// Nullable; IsFKColumnNameNull must be false before this getter is used.
            /// </summary>
            public string FKColumnName
            {
                get { return (string)this[this.tableClasifications.FKColumnNameColumn]; }
                set { this[this.tableClasifications.FKColumnNameColumn] = value; }
            }

            public bool IsFKColumnNameNull()
            {
                return this.IsNull(this.tableClasifications.FKColumnNameColumn);
            }

            public void SetFKColumnNameNull()
            {
                this[this.tableClasifications.FKColumnNameColumn] = Convert.DBNull;
            }

            /// <summary>
            /// Required bool: the getter cannot meet DBNull on a row that passed Add, but on a new
            /// detached row it throws until a value is set.
            /// </summary>
            public bool UseIntFK
            {
                get { return (bool)this[this.tableClasifications.UseIntFKColumn]; }
                set { this[this.tableClasifications.UseIntFKColumn] = value; }
            }

            public bool SaveDictValues
            {
                get { return (bool)this[this.tableClasifications.SaveDictValuesColumn]; }
                set { this[this.tableClasifications.SaveDictValuesColumn] = value; }
            }
        }

        [DALExtendedProp(DalManaged = true, Persistent = true, Owner = true, ProvideHistory = HistoryType.None, Synchronizable = false, Version = 1, AllowDBNullColumns = new string[] { "ElementKindGuid" })]
        [Serializable]
        public partial class DimensionsDataTable : DataTable, IEnumerable<DimensionsRow>
        {
            // Column fields of the dimension table. Symbol and DimCLRType are required strings,
            // and ElementKindGuid is the one nullable column, matching AllowDBNullColumns.
            // ElementKindGuid has the same type as ElementKinds.Guid, but no relation links the
            // two tables.
            private DataColumn columnId;
            private DataColumn columnGuid;
            private DataColumn columnName;
            private DataColumn columnSymbol;
            private DataColumn columnDimCLRType;
            private DataColumn columnElementKindGuid;

            // Names the table "Dimensions" for the DataSet's lookup and builds its six columns
            // inside BeginInit and EndInit.
            public DimensionsDataTable()
            {
                this.TableName = "Dimensions";
                this.BeginInit();
                this.InitClass();
                this.EndInit();
            }

            // Deserialization restores the columns from the stream, and InitVars rebinds the six
            // fields, since InitClass is skipped here.
            protected DimensionsDataTable(SerializationInfo info, StreamingContext context)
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

            public DataColumn NameColumn
            {
                get { return this.columnName; }
            }

            public DataColumn SymbolColumn
            {
                get { return this.columnSymbol; }
            }

            public DataColumn DimCLRTypeColumn
            {
                get { return this.columnDimCLRType; }
            }

            public DataColumn ElementKindGuidColumn
            {
                get { return this.columnElementKindGuid; }
            }

            // Counts Deleted rows too, as Rows.Count does.
            [Browsable(false)]
            public int Count
            {
                get { return this.Rows.Count; }
            }

            public DimensionsRow this[int index]
            {
                get { return (DimensionsRow)this.Rows[index]; }
            }

            // Add rejects a duplicate Id with ConstraintException and any of Guid, Name, Symbol or
            // DimCLRType left DBNull with NoNullAllowedException.
            public void AddDimensionsRow(DimensionsRow row)
            {
                this.Rows.Add(row);
            }

            // Detached row with its negative Id already assigned; the remaining columns are DBNull
            // until set.
            public DimensionsRow NewDimensionsRow()
            {
                return (DimensionsRow)this.NewRow();
            }

            // Detaches the row; no Deleted state remains for later change processing.
            public void RemoveDimensionsRow(DimensionsRow row)
            {
                this.Rows.Remove(row);
            }

            // Returns null when no row has this Id.
            public DimensionsRow FindById(int id)
            {
                return (DimensionsRow)this.Rows.Find(new object[] { id });
            }

            // Schema-only copy with its column fields rebound by InitVars.
            public override DataTable Clone()
            {
                DimensionsDataTable cln = (DimensionsDataTable)base.Clone();
                cln.InitVars();
                return cln;
            }

            // Gives base Clone and Copy a DimensionsDataTable to fill.
            protected override DataTable CreateInstance()
            {
                return new DimensionsDataTable();
            }

            // Looks each column up by name; absent names leave null fields.
            internal void InitVars()
            {
                this.columnId = this.Columns["Id"];
                this.columnGuid = this.Columns["Guid"];
                this.columnName = this.Columns["Name"];
                this.columnSymbol = this.Columns["Symbol"];
                this.columnDimCLRType = this.Columns["DimCLRType"];
                this.columnElementKindGuid = this.Columns["ElementKindGuid"];
            }

            // Six columns in order, ordinals 0 to 5, then key and null rules.
            private void InitClass()
            {
                this.columnId = new DataColumn("Id", typeof(int), null, MappingType.Element);
                this.Columns.Add(this.columnId);
                this.columnGuid = new DataColumn("Guid", typeof(Guid), null, MappingType.Element);
                this.Columns.Add(this.columnGuid);
                this.columnName = new DataColumn("Name", typeof(string), null, MappingType.Element);
                this.Columns.Add(this.columnName);
                this.columnSymbol = new DataColumn("Symbol", typeof(string), null, MappingType.Element);
                this.Columns.Add(this.columnSymbol);
                this.columnDimCLRType = new DataColumn("DimCLRType", typeof(string), null, MappingType.Element);
                this.Columns.Add(this.columnDimCLRType);
                this.columnElementKindGuid = new DataColumn("ElementKindGuid", typeof(Guid), null, MappingType.Element);
                this.Columns.Add(this.columnElementKindGuid);
                // New dimensions are numbered -1, -2, -3 and so on, below any non-negative Id
                // already loaded.
                this.columnId.AutoIncrement = true;
                this.columnId.AutoIncrementSeed = -1;
                this.columnId.AutoIncrementStep = -1;
                this.columnId.AllowDBNull = false;
                this.columnGuid.AllowDBNull = false;
                this.columnName.AllowDBNull = false;
                this.columnSymbol.AllowDBNull = false;
                this.columnDimCLRType.AllowDBNull = false;
                // Id becomes the PrimaryKey that FindById searches and that blocks duplicates.
                this.Constraints.Add(new UniqueConstraint("PK_Dimensions", new DataColumn[] { this.columnId }, true));
            }

            // Makes every row of this table a DimensionsRow, which the casts elsewhere in the
            // class assume.
            protected override DataRow NewRowFromBuilder(DataRowBuilder builder)
            {
                return new DimensionsRow(builder);
            }

            protected override Type GetRowType()
            {
                return typeof(DimensionsRow);
            }

            // Lazy typed walk over Rows, including Deleted rows.
            public IEnumerator<DimensionsRow> GetEnumerator()
            {
                foreach (DataRow row in this.Rows)
                    yield return (DimensionsRow)row;
            }

            System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
            {
                return this.GetEnumerator();
            }
        }

        public partial class DimensionsRow : DataRow
        {
            /// <summary>
            /// Owning table kept from construction for column access.
            /// </summary>
            private DimensionsDataTable tableDimensions;

            internal DimensionsRow(DataRowBuilder rb)
                : base(rb)
            {
                this.tableDimensions = (DimensionsDataTable)this.Table;
            }

            public int Id
            {
                get { return (int)this[this.tableDimensions.IdColumn]; }
                set { this[this.tableDimensions.IdColumn] = value; }
            }

            public Guid Guid
            {
                get { return (Guid)this[this.tableDimensions.GuidColumn]; }
                set { this[this.tableDimensions.GuidColumn] = value; }
            }

            public string Name
            {
                get { return (string)this[this.tableDimensions.NameColumn]; }
                set { this[this.tableDimensions.NameColumn] = value; }
            }

            public string Symbol
            {
                get { return (string)this[this.tableDimensions.SymbolColumn]; }
                set { this[this.tableDimensions.SymbolColumn] = value; }
            }

            public string DimCLRType
            {
                get { return (string)this[this.tableDimensions.DimCLRTypeColumn]; }
                set { this[this.tableDimensions.DimCLRTypeColumn] = value; }
            }

            /// <summary>
            /// Nullable Guid: unboxing DBNull throws InvalidCastException, so check
            /// IsElementKindGuidNull before reading.
            /// </summary>
            public Guid ElementKindGuid
            {
                get { return (Guid)this[this.tableDimensions.ElementKindGuidColumn]; }
                set { this[this.tableDimensions.ElementKindGuidColumn] = value; }
            }

            public bool IsElementKindGuidNull()
            {
                return this.IsNull(this.tableDimensions.ElementKindGuidColumn);
            }

            public void SetElementKindGuidNull()
            {
                this[this.tableDimensions.ElementKindGuidColumn] = Convert.DBNull;
            }
        }

        [DALExtendedProp(DalManaged = true, Persistent = true, Owner = true, ProvideHistory = HistoryType.None, Synchronizable = false, Version = 1, AllowDBNullColumns = new string[] { "DefaultValue", "DimOrderBI" })]
        [Serializable]
        public partial class ClasificationDimsDataTable : DataTable, IEnumerable<ClasificationDimsRow>
        {
            // Column fields of the table linking a definition to a dimension. ClasificationsDefId
            // and DimensionsId are plain ints with no relation behind them. Only Id is unique, so
            // the same definition and dimension pair may appear in several rows. DefaultValue and
            // DimOrderBI are the nullable columns, as AllowDBNullColumns states.
            private DataColumn columnId;
            private DataColumn columnGuid;
            private DataColumn columnClasificationsDefId;
            private DataColumn columnDimensionsId;
            private DataColumn columnDimOrder;
            private DataColumn columnDimActive;
            private DataColumn columnDefaultValue;
            private DataColumn columnDimOrderBI;
            private DataColumn columnDimVisible;

            // Table named "ClasificationDims" for the DataSet's lookup; nine columns built inside
            // BeginInit and EndInit.
            public ClasificationDimsDataTable()
            {
                this.TableName = "ClasificationDims";
                this.BeginInit();
                this.InitClass();
                this.EndInit();
            }

            // Deserialized columns are rebound to the nine fields here, because InitClass is not
            // run on this path.
            protected ClasificationDimsDataTable(SerializationInfo info, StreamingContext context)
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

            public DataColumn ClasificationsDefIdColumn
            {
                get { return this.columnClasificationsDefId; }
            }

            public DataColumn DimensionsIdColumn
            {
                get { return this.columnDimensionsId; }
            }

            public DataColumn DimOrderColumn
            {
                get { return this.columnDimOrder; }
            }

            public DataColumn DimActiveColumn
            {
                get { return this.columnDimActive; }
            }

            public DataColumn DefaultValueColumn
            {
                get { return this.columnDefaultValue; }
            }

            public DataColumn DimOrderBIColumn
            {
                get { return this.columnDimOrderBI; }
            }

            public DataColumn DimVisibleColumn
            {
                get { return this.columnDimVisible; }
            }

            // Includes rows in the Deleted state.
            [Browsable(false)]
            public int Count
            {
                get { return this.Rows.Count; }
            }

            public ClasificationDimsRow this[int index]
            {
                get { return (ClasificationDimsRow)this.Rows[index]; }
            }

            // Required before Add: Guid, ClasificationsDefId, DimensionsId, DimOrder, DimActive
            // and DimVisible. A duplicate Id or a missing required value makes Rows.Add throw.
            public void AddClasificationDimsRow(ClasificationDimsRow row)
            {
                this.Rows.Add(row);
            }

            // The new row carries a negative auto-increment Id; DimActive and DimVisible stay
            // DBNull until set, as no default is given.
            public ClasificationDimsRow NewClasificationDimsRow()
            {
                return (ClasificationDimsRow)this.NewRow();
            }

            // Detaches the row from the table without marking it Deleted.
            public void RemoveClasificationDimsRow(ClasificationDimsRow row)
            {
                this.Rows.Remove(row);
            }

            // Primary-key lookup returning null on no match.
            public ClasificationDimsRow FindById(int id)
            {
                return (ClasificationDimsRow)this.Rows.Find(new object[] { id });
            }

            // Copies schema only and rebinds the copy's columns through InitVars.
            public override DataTable Clone()
            {
                ClasificationDimsDataTable cln = (ClasificationDimsDataTable)base.Clone();
                cln.InitVars();
                return cln;
            }

            // Supplies the typed instance that base Clone and Copy fill.
            protected override DataTable CreateInstance()
            {
                return new ClasificationDimsDataTable();
            }

            // Name-based rebinding; a missing name leaves the field null.
            internal void InitVars()
            {
                this.columnId = this.Columns["Id"];
                this.columnGuid = this.Columns["Guid"];
                this.columnClasificationsDefId = this.Columns["ClasificationsDefId"];
                this.columnDimensionsId = this.Columns["DimensionsId"];
                this.columnDimOrder = this.Columns["DimOrder"];
                this.columnDimActive = this.Columns["DimActive"];
                this.columnDefaultValue = this.Columns["DefaultValue"];
                this.columnDimOrderBI = this.Columns["DimOrderBI"];
                this.columnDimVisible = this.Columns["DimVisible"];
            }

            // Nine columns in order, ordinals 0 to 8; DimOrder and DimOrderBI are both int, the
            // second nullable.
            private void InitClass()
            {
                this.columnId = new DataColumn("Id", typeof(int), null, MappingType.Element);
                this.Columns.Add(this.columnId);
                this.columnGuid = new DataColumn("Guid", typeof(Guid), null, MappingType.Element);
                this.Columns.Add(this.columnGuid);
                this.columnClasificationsDefId = new DataColumn("ClasificationsDefId", typeof(int), null, MappingType.Element);
                this.Columns.Add(this.columnClasificationsDefId);
                this.columnDimensionsId = new DataColumn("DimensionsId", typeof(int), null, MappingType.Element);
                this.Columns.Add(this.columnDimensionsId);
                this.columnDimOrder = new DataColumn("DimOrder", typeof(int), null, MappingType.Element);
                this.Columns.Add(this.columnDimOrder);
                this.columnDimActive = new DataColumn("DimActive", typeof(bool), null, MappingType.Element);
                this.Columns.Add(this.columnDimActive);
                this.columnDefaultValue = new DataColumn("DefaultValue", typeof(string), null, MappingType.Element);
                this.Columns.Add(this.columnDefaultValue);
                this.columnDimOrderBI = new DataColumn("DimOrderBI", typeof(int), null, MappingType.Element);
                this.Columns.Add(this.columnDimOrderBI);
                this.columnDimVisible = new DataColumn("DimVisible", typeof(bool), null, MappingType.Element);
                this.Columns.Add(this.columnDimVisible);
                // In-memory rows get -1, -2, -3 and so on as Ids.
                this.columnId.AutoIncrement = true;
                this.columnId.AutoIncrementSeed = -1;
                this.columnId.AutoIncrementStep = -1;
                this.columnId.AllowDBNull = false;
                this.columnGuid.AllowDBNull = false;
                this.columnClasificationsDefId.AllowDBNull = false;
                this.columnDimensionsId.AllowDBNull = false;
                this.columnDimOrder.AllowDBNull = false;
                this.columnDimActive.AllowDBNull = false;
                this.columnDimVisible.AllowDBNull = false;
                // Id is the PrimaryKey; no constraint covers the definition and dimension pair or
                // DimOrder, so two rows of one definition may share a DimOrder value.
                this.Constraints.Add(new UniqueConstraint("PK_ClasificationDims", new DataColumn[] { this.columnId }, true));
            }

            // Row factory that keeps every row a ClasificationDimsRow.
            protected override DataRow NewRowFromBuilder(DataRowBuilder builder)
            {
                return new ClasificationDimsRow(builder);
            }

            protected override Type GetRowType()
            {
                return typeof(ClasificationDimsRow);
            }

            // Typed enumeration over all rows in Rows.
            public IEnumerator<ClasificationDimsRow> GetEnumerator()
            {
                foreach (DataRow row in this.Rows)
                    yield return (ClasificationDimsRow)row;
            }

            System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
            {
                return this.GetEnumerator();
            }
        }

        public partial class ClasificationDimsRow : DataRow
        {
            /// <summary>
            /// Cached owning table for column access.
            /// </summary>
            private ClasificationDimsDataTable tableClasificationDims;

            internal ClasificationDimsRow(DataRowBuilder rb)
                : base(rb)
            {
                this.tableClasificationDims = (ClasificationDimsDataTable)this.Table;
            }

            public int Id
            {
                get { return (int)this[this.tableClasificationDims.IdColumn]; }
                set { this[this.tableClasificationDims.IdColumn] = value; }
            }

            public Guid Guid
            {
                get { return (Guid)this[this.tableClasificationDims.GuidColumn]; }
                set { this[this.tableClasificationDims.GuidColumn] = value; }
            }

            public int ClasificationsDefId
            {
                get { return (int)this[this.tableClasificationDims.ClasificationsDefIdColumn]; }
                set { this[this.tableClasificationDims.ClasificationsDefIdColumn] = value; }
            }

            public int DimensionsId
            {
                get { return (int)this[this.tableClasificationDims.DimensionsIdColumn]; }
                set { this[this.tableClasificationDims.DimensionsIdColumn] = value; }
            }

            /// <summary>
            /// Required int; nothing in the table keeps it unique within a definition.
            /// </summary>
            public int DimOrder
            {
                get { return (int)this[this.tableClasificationDims.DimOrderColumn]; }
                set { this[this.tableClasificationDims.DimOrderColumn] = value; }
            }

            public bool DimActive
            {
                get { return (bool)this[this.tableClasificationDims.DimActiveColumn]; }
                set { this[this.tableClasificationDims.DimActiveColumn] = value; }
            }

            /// <summary>
            /// Nullable string: check IsDefaultValueNull before reading, since the cast throws on
            /// DBNull.
            /// </summary>
            public string DefaultValue
            {
                get { return (string)this[this.tableClasificationDims.DefaultValueColumn]; }
                set { this[this.tableClasificationDims.DefaultValueColumn] = value; }
            }

            public bool IsDefaultValueNull()
            {
                return this.IsNull(this.tableClasificationDims.DefaultValueColumn);
            }

            public void SetDefaultValueNull()
            {
                this[this.tableClasificationDims.DefaultValueColumn] = Convert.DBNull;
            }

            /// <summary>
            /// Nullable int: unboxing DBNull throws InvalidCastException, so IsDimOrderBINull must
            /// be false first.
            /// </summary>
            public int DimOrderBI
            {
                get { return (int)this[this.tableClasificationDims.DimOrderBIColumn]; }
                set { this[this.tableClasificationDims.DimOrderBIColumn] = value; }
            }

            public bool IsDimOrderBINull()
            {
                return this.IsNull(this.tableClasificationDims.DimOrderBIColumn);
            }

            public void SetDimOrderBINull()
            {
                this[this.tableClasificationDims.DimOrderBIColumn] = Convert.DBNull;
            }

            public bool DimVisible
            {
                get { return (bool)this[this.tableClasificationDims.DimVisibleColumn]; }
                set { this[this.tableClasificationDims.DimVisibleColumn] = value; }
            }
        }

        [DALExtendedProp(DalManaged = true, Persistent = true, Owner = true, ProvideHistory = HistoryType.None, Synchronizable = false, Version = 1, AllowDBNullColumns = new string[] { "AttributeValue" })]
        [Serializable]
        public partial class DimAttributesDataTable : DataTable, IEnumerable<DimAttributesRow>
        {
            // Column fields of the dimension attribute table. DimensionId refers to a dimension by
            // value only, and AttributeValue is a nullable Guid, the one nullable column listed in
            // AllowDBNullColumns.
            private DataColumn columnId;
            private DataColumn columnGuid;
            private DataColumn columnDimensionId;
            private DataColumn columnName;
            private DataColumn columnSymbol;
            private DataColumn columnAttributeValue;

            // Names the table "DimAttributes" and builds its six columns inside BeginInit and
            // EndInit.
            public DimAttributesDataTable()
            {
                this.TableName = "DimAttributes";
                this.BeginInit();
                this.InitClass();
                this.EndInit();
            }

            // Rebinds the deserialized columns to the fields, as InitClass does not run on this
            // path.
            protected DimAttributesDataTable(SerializationInfo info, StreamingContext context)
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

            public DataColumn DimensionIdColumn
            {
                get { return this.columnDimensionId; }
            }

            public DataColumn NameColumn
            {
                get { return this.columnName; }
            }

            public DataColumn SymbolColumn
            {
                get { return this.columnSymbol; }
            }

            public DataColumn AttributeValueColumn
            {
                get { return this.columnAttributeValue; }
            }

            // Row count including Deleted rows.
            [Browsable(false)]
            public int Count
            {
                get { return this.Rows.Count; }
            }

            public DimAttributesRow this[int index]
            {
                get { return (DimAttributesRow)this.Rows[index]; }
            }

            // Guid, DimensionId, Name and Symbol must be set before Add; a duplicate Id fails the
            // primary key.
            public void AddDimAttributesRow(DimAttributesRow row)
            {
                this.Rows.Add(row);
            }

            // Returns a detached row with a negative Id and DBNull values elsewhere.
            public DimAttributesRow NewDimAttributesRow()
            {
                return (DimAttributesRow)this.NewRow();
            }

            // Detaches the row, leaving no Deleted state.
            public void RemoveDimAttributesRow(DimAttributesRow row)
            {
                this.Rows.Remove(row);
            }

            // Returns null for an unknown Id.
            public DimAttributesRow FindById(int id)
            {
                return (DimAttributesRow)this.Rows.Find(new object[] { id });
            }

            // Schema-only copy with its fields rebound.
            public override DataTable Clone()
            {
                DimAttributesDataTable cln = (DimAttributesDataTable)base.Clone();
                cln.InitVars();
                return cln;
            }

            // Typed instance for base Clone and Copy.
            protected override DataTable CreateInstance()
            {
                return new DimAttributesDataTable();
            }

            // Rebinds by column name.
            internal void InitVars()
            {
                this.columnId = this.Columns["Id"];
                this.columnGuid = this.Columns["Guid"];
                this.columnDimensionId = this.Columns["DimensionId"];
                this.columnName = this.Columns["Name"];
                this.columnSymbol = this.Columns["Symbol"];
                this.columnAttributeValue = this.Columns["AttributeValue"];
            }

            // Six columns, ordinals 0 to 5. AttributeValue is typed Guid, not string.
            private void InitClass()
            {
                this.columnId = new DataColumn("Id", typeof(int), null, MappingType.Element);
                this.Columns.Add(this.columnId);
                this.columnGuid = new DataColumn("Guid", typeof(Guid), null, MappingType.Element);
                this.Columns.Add(this.columnGuid);
                this.columnDimensionId = new DataColumn("DimensionId", typeof(int), null, MappingType.Element);
                this.Columns.Add(this.columnDimensionId);
                this.columnName = new DataColumn("Name", typeof(string), null, MappingType.Element);
                this.Columns.Add(this.columnName);
                this.columnSymbol = new DataColumn("Symbol", typeof(string), null, MappingType.Element);
                this.Columns.Add(this.columnSymbol);
                this.columnAttributeValue = new DataColumn("AttributeValue", typeof(Guid), null, MappingType.Element);
                this.Columns.Add(this.columnAttributeValue);
                // Negative Ids -1, -2, -3 and so on for attributes created in memory.
                this.columnId.AutoIncrement = true;
                this.columnId.AutoIncrementSeed = -1;
                this.columnId.AutoIncrementStep = -1;
                this.columnId.AllowDBNull = false;
                this.columnGuid.AllowDBNull = false;
                this.columnDimensionId.AllowDBNull = false;
                this.columnName.AllowDBNull = false;
                this.columnSymbol.AllowDBNull = false;
                // Primary key on Id only; Name and Symbol may repeat within one dimension.
                this.Constraints.Add(new UniqueConstraint("PK_DimAttributes", new DataColumn[] { this.columnId }, true));
            }

            // Every row is built as a DimAttributesRow.
            protected override DataRow NewRowFromBuilder(DataRowBuilder builder)
            {
                return new DimAttributesRow(builder);
            }

            protected override Type GetRowType()
            {
                return typeof(DimAttributesRow);
            }

            // Typed walk over Rows, Deleted rows included.
            public IEnumerator<DimAttributesRow> GetEnumerator()
            {
                foreach (DataRow row in this.Rows)
                    yield return (DimAttributesRow)row;
            }

            System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
            {
                return this.GetEnumerator();
            }
        }

        public partial class DimAttributesRow : DataRow
        {
            /// <summary>
            /// Owning table cached for column access.
            /// </summary>
            private DimAttributesDataTable tableDimAttributes;

            internal DimAttributesRow(DataRowBuilder rb)
                : base(rb)
            {
                this.tableDimAttributes = (DimAttributesDataTable)this.Table;
            }

            public int Id
            {
                get { return (int)this[this.tableDimAttributes.IdColumn]; }
                set { this[this.tableDimAttributes.IdColumn] = value; }
            }

            public Guid Guid
            {
                get { return (Guid)this[this.tableDimAttributes.GuidColumn]; }
                set { this[this.tableDimAttributes.GuidColumn] = value; }
            }

            public int DimensionId
            {
                get { return (int)this[this.tableDimAttributes.DimensionIdColumn]; }
                set { this[this.tableDimAttributes.DimensionIdColumn] = value; }
            }

            public string Name
            {
                get { return (string)this[this.tableDimAttributes.NameColumn]; }
                set { this[this.tableDimAttributes.NameColumn] = value; }
            }

            public string Symbol
            {
                get { return (string)this[this.tableDimAttributes.SymbolColumn]; }
                set { this[this.tableDimAttributes.SymbolColumn] = value; }
            }

            /// <summary>
            /// Holds a Guid and may be DBNull; check IsAttributeValueNull first, since the unboxing
            /// cast throws on DBNull.
            /// </summary>
            public Guid AttributeValue
            {
                get { return (Guid)this[this.tableDimAttributes.AttributeValueColumn]; }
                set { this[this.tableDimAttributes.AttributeValueColumn] = value; }
            }

            public bool IsAttributeValueNull()
            {
                return this.IsNull(this.tableDimAttributes.AttributeValueColumn);
            }

            public void SetAttributeValueNull()
            {
                this[this.tableDimAttributes.AttributeValueColumn] = Convert.DBNull;
            }
        }

        [DALExtendedProp(DalManaged = true, Persistent = true, Owner = true, ProvideHistory = HistoryType.None, Synchronizable = false, Version = 1)]
        [Serializable]
        public partial class DimensionElementsDataTable : DataTable, IEnumerable<DimensionElementsRow>
        {
            /// <summary>
            /// Column fields of the table pairing a dimension with an element. All four columns are
            /// required, which is why the attribute has no AllowDBNullColumns list. DimensionId and
            /// ElementId are unchecked ints, and only Id is unique, so a pair can be stored more
            /// than once.
            /// </summary>
            private DataColumn columnId;
            private DataColumn columnGuid;
            private DataColumn columnDimensionId;
            private DataColumn columnElementId;

            public DimensionElementsDataTable()
            {
                // Table named "DimensionElements"; four columns built inside BeginInit and
                // EndInit.
                this.TableName = "DimensionElements";
                this.BeginInit();
                this.InitClass();
                this.EndInit();
            }

            /// <summary>
            /// Deserialized columns are rebound to the four fields.
            /// </summary>
            protected DimensionElementsDataTable(SerializationInfo info, StreamingContext context)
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

            public DataColumn DimensionIdColumn
            {
                get { return this.columnDimensionId; }
            }

            public DataColumn ElementIdColumn
            {
                get { return this.columnElementId; }
            }

            /// <summary>
            /// Includes Deleted rows.
            /// </summary>
            [Browsable(false)]
            public int Count
            {
                get { return this.Rows.Count; }
            }

            public DimensionElementsRow this[int index]
            {
                get { return (DimensionElementsRow)this.Rows[index]; }
            }

            /// <summary>
            /// Add throws NoNullAllowedException if Guid, DimensionId or ElementId is still DBNull,
            /// and ConstraintException on a duplicate Id.
            /// </summary>
            public void AddDimensionElementsRow(DimensionElementsRow row)
            {
                this.Rows.Add(row);
            }

            /// <summary>
            /// Detached row with a negative Id; the other three columns are DBNull.
            /// </summary>
            public DimensionElementsRow NewDimensionElementsRow()
            {
                return (DimensionElementsRow)this.NewRow();
            }

            /// <summary>
            /// Detaches the row without a Deleted state.
            /// </summary>
            public void RemoveDimensionElementsRow(DimensionElementsRow row)
            {
                this.Rows.Remove(row);
            }

            /// <summary>
            /// Returns null when no row has this Id.
            /// </summary>
            public DimensionElementsRow FindById(int id)
            {
                return (DimensionElementsRow)this.Rows.Find(new object[] { id });
            }

            /// <summary>
            /// Schema-only copy; InitVars rebinds its columns.
            /// </summary>
            public override DataTable Clone()
            {
                DimensionElementsDataTable cln = (DimensionElementsDataTable)base.Clone();
                cln.InitVars();
                return cln;
            }

            /// <summary>
            /// Typed instance for base Clone and Copy.
            /// </summary>
            protected override DataTable CreateInstance()
            {
                return new DimensionElementsDataTable();
            }

            /// <summary>
            /// Rebinds the four column fields by name.
            /// </summary>
            internal void InitVars()
            {
                this.columnId = this.Columns["Id"];
                this.columnGuid = this.Columns["Guid"];
                this.columnDimensionId = this.Columns["DimensionId"];
                this.columnElementId = this.Columns["ElementId"];
            }

            /// <summary>
            /// Four columns, ordinals 0 to 3, all made non-nullable below.
            /// </summary>
            private void InitClass()
            {
                this.columnId = new DataColumn("Id", typeof(int), null, MappingType.Element);
                this.Columns.Add(this.columnId);
                this.columnGuid = new DataColumn("Guid", typeof(Guid), null, MappingType.Element);
                this.Columns.Add(this.columnGuid);
                this.columnDimensionId = new DataColumn("DimensionId", typeof(int), null, MappingType.Element);
                this.Columns.Add(this.columnDimensionId);
                this.columnElementId = new DataColumn("ElementId", typeof(int), null, MappingType.Element);
                this.Columns.Add(this.columnElementId);
                // New pairs are numbered -1, -2, -3 and so on in memory.
                this.columnId.AutoIncrement = true;
                this.columnId.AutoIncrementSeed = -1;
                this.columnId.AutoIncrementStep = -1;
                this.columnId.AllowDBNull = false;
                this.columnGuid.AllowDBNull = false;
                this.columnDimensionId.AllowDBNull = false;
                this.columnElementId.AllowDBNull = false;
                // Uniqueness covers Id alone, not the dimension and element pair.
                this.Constraints.Add(new UniqueConstraint("PK_DimensionElements", new DataColumn[] { this.columnId }, true));
            }

            /// <summary>
            /// Keeps every row a DimensionElementsRow.
            /// </summary>
            protected override DataRow NewRowFromBuilder(DataRowBuilder builder)
            {
                return new DimensionElementsRow(builder);
            }

            protected override Type GetRowType()
            {
                return typeof(DimensionElementsRow);
            }

            /// <summary>
            /// Enumerates all rows, Deleted ones included.
            /// </summary>
            public IEnumerator<DimensionElementsRow> GetEnumerator()
            {
                foreach (DataRow row in this.Rows)
                    yield return (DimensionElementsRow)row;
            }

            System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
            {
                return this.GetEnumerator();
            }
        }

        public partial class DimensionElementsRow : DataRow
        {
            /// <summary>
            /// Owning table cached for column access.
            /// </summary>
            private DimensionElementsDataTable tableDimensionElements;

            internal DimensionElementsRow(DataRowBuilder rb)
                : base(rb)
            {
                this.tableDimensionElements = (DimensionElementsDataTable)this.Table;
            }

            public int Id
            {
                get { return (int)this[this.tableDimensionElements.IdColumn]; }
                set { this[this.tableDimensionElements.IdColumn] = value; }
            }

            public Guid Guid
            {
                get { return (Guid)this[this.tableDimensionElements.GuidColumn]; }
                set { this[this.tableDimensionElements.GuidColumn] = value; }
            }

            public int DimensionId
            {
                get { return (int)this[this.tableDimensionElements.DimensionIdColumn]; }
                set { this[this.tableDimensionElements.DimensionIdColumn] = value; }
            }

            /// <summary>
            /// Required int; nothing here checks it against the Elements table.
            /// </summary>
            public int ElementId
            {
                get { return (int)this[this.tableDimensionElements.ElementIdColumn]; }
                set { this[this.tableDimensionElements.ElementIdColumn] = value; }
            }
        }

        [DALExtendedProp(DalManaged = true, Persistent = true, Owner = true, ProvideHistory = HistoryType.None, Synchronizable = false, Version = 1, AllowDBNullColumns = new string[] { "ClasificationId" })]
        [Serializable]
        public partial class ClasificationsToRefreshDataTable : DataTable, IEnumerable<ClasificationsToRefreshRow>
        {
            // Column fields of the refresh table. Unlike the other tables owned by this DataSet,
            // it has no Guid column. ClasificationId is nullable, as AllowDBNullColumns lists,
            // while ElementId and State are required ints.
            private DataColumn columnId;
            private DataColumn columnClasificationId;
            private DataColumn columnElementId;
            private DataColumn columnState;

            public ClasificationsToRefreshDataTable()
            {
                // Table named "ClasificationsToRefresh"; four columns built inside BeginInit and
                // EndInit.
                this.TableName = "ClasificationsToRefresh";
                this.BeginInit();
                this.InitClass();
                this.EndInit();
            }

            // Rebinds deserialized columns to the four fields.
            protected ClasificationsToRefreshDataTable(SerializationInfo info, StreamingContext context)
                : base(info, context)
            {
                this.InitVars();
            }

            public DataColumn IdColumn
            {
                get { return this.columnId; }
            }

            public DataColumn ClasificationIdColumn
            {
                get { return this.columnClasificationId; }
            }

            public DataColumn ElementIdColumn
            {
                get { return this.columnElementId; }
            }

            public DataColumn StateColumn
            {
                get { return this.columnState; }
            }

            // Includes Deleted rows.
            [Browsable(false)]
            public int Count
            {
                get { return this.Rows.Count; }
            }

            public ClasificationsToRefreshRow this[int index]
            {
                get { return (ClasificationsToRefreshRow)this.Rows[index]; }
            }

            // ElementId and State must hold values before Add; ClasificationId may stay DBNull.
            public void AddClasificationsToRefreshRow(ClasificationsToRefreshRow row)
            {
                this.Rows.Add(row);
            }

            // Detached row with a negative Id; ClasificationId, ElementId and State are DBNull
            // until set.
            public ClasificationsToRefreshRow NewClasificationsToRefreshRow()
            {
                return (ClasificationsToRefreshRow)this.NewRow();
            }

            // Detaches without leaving a Deleted row.
            public void RemoveClasificationsToRefreshRow(ClasificationsToRefreshRow row)
            {
                this.Rows.Remove(row);
            }

            // Null when the Id is absent.
            public ClasificationsToRefreshRow FindById(int id)
            {
                return (ClasificationsToRefreshRow)this.Rows.Find(new object[] { id });
            }

            // Copy of the schema with its fields rebound by InitVars.
            public override DataTable Clone()
            {
                ClasificationsToRefreshDataTable cln = (ClasificationsToRefreshDataTable)base.Clone();
                cln.InitVars();
                return cln;
            }

            // Typed instance for base Clone and Copy.
            protected override DataTable CreateInstance()
            {
                return new ClasificationsToRefreshDataTable();
            }

            // Name-based rebinding of the four columns.
            internal void InitVars()
            {
                this.columnId = this.Columns["Id"];
                this.columnClasificationId = this.Columns["ClasificationId"];
                this.columnElementId = this.Columns["ElementId"];
                this.columnState = this.Columns["State"];
            }

            // Four int columns, ordinals 0 to 3.
            private void InitClass()
            {
                this.columnId = new DataColumn("Id", typeof(int), null, MappingType.Element);
                this.Columns.Add(this.columnId);
                this.columnClasificationId = new DataColumn("ClasificationId", typeof(int), null, MappingType.Element);
                this.Columns.Add(this.columnClasificationId);
                this.columnElementId = new DataColumn("ElementId", typeof(int), null, MappingType.Element);
                this.Columns.Add(this.columnElementId);
                this.columnState = new DataColumn("State", typeof(int), null, MappingType.Element);
                this.Columns.Add(this.columnState);
                // In-memory rows receive -1, -2, -3 and so on.
                this.columnId.AutoIncrement = true;
                this.columnId.AutoIncrementSeed = -1;
                this.columnId.AutoIncrementStep = -1;
                this.columnId.AllowDBNull = false;
                this.columnElementId.AllowDBNull = false;
                this.columnState.AllowDBNull = false;
                // Id alone is unique; several rows may name the same element and classification.
                this.Constraints.Add(new UniqueConstraint("PK_ClasificationsToRefresh", new DataColumn[] { this.columnId }, true));
            }

            // Each row is built as a ClasificationsToRefreshRow.
            protected override DataRow NewRowFromBuilder(DataRowBuilder builder)
            {
                return new ClasificationsToRefreshRow(builder);
            }

            protected override Type GetRowType()
            {
                return typeof(ClasificationsToRefreshRow);
            }

            // Typed enumeration over Rows, including Deleted rows.
            public IEnumerator<ClasificationsToRefreshRow> GetEnumerator()
            {
                foreach (DataRow row in this.Rows)
                    yield return (ClasificationsToRefreshRow)row;
            }

            System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
            {
                return this.GetEnumerator();
            }
        }

        public partial class ClasificationsToRefreshRow : DataRow
        {
            /// <summary>
            /// Owning table cached for column access.
            /// </summary>
            private ClasificationsToRefreshDataTable tableClasificationsToRefresh;

            internal ClasificationsToRefreshRow(DataRowBuilder rb)
                : base(rb)
            {
                this.tableClasificationsToRefresh = (ClasificationsToRefreshDataTable)this.Table;
            }

            public int Id
            {
                get { return (int)this[this.tableClasificationsToRefresh.IdColumn]; }
                set { this[this.tableClasificationsToRefresh.IdColumn] = value; }
            }

            /// <summary>
            /// Nullable int: the unboxing cast throws InvalidCastException on DBNull, so test
            /// IsClasificationIdNull first.
            /// </summary>
            public int ClasificationId
            {
                get { return (int)this[this.tableClasificationsToRefresh.ClasificationIdColumn]; }
                set { this[this.tableClasificationsToRefresh.ClasificationIdColumn] = value; }
            }

            public bool IsClasificationIdNull()
            {
                return this.IsNull(this.tableClasificationsToRefresh.ClasificationIdColumn);
            }

            public void SetClasificationIdNull()
            {
                this[this.tableClasificationsToRefresh.ClasificationIdColumn] = Convert.DBNull;
            }

            public int ElementId
            {
                get { return (int)this[this.tableClasificationsToRefresh.ElementIdColumn]; }
                set { this[this.tableClasificationsToRefresh.ElementIdColumn] = value; }
            }

            /// <summary>
            /// Required int; the values it takes are not restricted by this table.
            /// </summary>
            public int State
            {
                get { return (int)this[this.tableClasificationsToRefresh.StateColumn]; }
                set { this[this.tableClasificationsToRefresh.StateColumn] = value; }
            }
        }

        [DALExtendedProp(DalManaged = true, Persistent = true, Owner = true, ProvideHistory = HistoryType.None, Synchronizable = false, Version = 1, AllowDBNullColumns = new string[] { "Description" })]
        [Serializable]
        public partial class ScalarGroupsDataTable : DataTable, IEnumerable<ScalarGroupsRow>
        {
            // Column fields of the scalar group table. ScalarType is a required string, and
            // Description is the one nullable column, as AllowDBNullColumns lists.
            private DataColumn columnId;
            private DataColumn columnGuid;
            private DataColumn columnName;
            private DataColumn columnScalarType;
            private DataColumn columnDescription;

            // Table named "ScalarGroups"; five columns built inside BeginInit and EndInit.
            public ScalarGroupsDataTable()
            {
                this.TableName = "ScalarGroups";
                this.BeginInit();
                this.InitClass();
                this.EndInit();
            }

            // Rebinds the deserialized columns, since InitClass is not run here.
            protected ScalarGroupsDataTable(SerializationInfo info, StreamingContext context)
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

            public DataColumn NameColumn
            {
                get { return this.columnName; }
            }

            public DataColumn ScalarTypeColumn
            {
                get { return this.columnScalarType; }
            }

            public DataColumn DescriptionColumn
            {
                get { return this.columnDescription; }
            }

            // Includes Deleted rows.
            [Browsable(false)]
            public int Count
            {
                get { return this.Rows.Count; }
            }

            public ScalarGroupsRow this[int index]
            {
                get { return (ScalarGroupsRow)this.Rows[index]; }
            }

            // Guid, Name and ScalarType must be set before Add; a duplicate Id is rejected.
            public void AddScalarGroupsRow(ScalarGroupsRow row)
            {
                this.Rows.Add(row);
            }

            // Detached row with a negative Id assigned.
            public ScalarGroupsRow NewScalarGroupsRow()
            {
                return (ScalarGroupsRow)this.NewRow();
            }

            // Detaches without a Deleted state.
            public void RemoveScalarGroupsRow(ScalarGroupsRow row)
            {
                this.Rows.Remove(row);
            }

            // Returns null when no group has this Id.
            public ScalarGroupsRow FindById(int id)
            {
                return (ScalarGroupsRow)this.Rows.Find(new object[] { id });
            }

            // Schema-only copy; InitVars rebinds the copy's columns.
            public override DataTable Clone()
            {
                ScalarGroupsDataTable cln = (ScalarGroupsDataTable)base.Clone();
                cln.InitVars();
                return cln;
            }

            // Typed instance for base Clone and Copy.
            protected override DataTable CreateInstance()
            {
                return new ScalarGroupsDataTable();
            }

            // Rebinds the five fields by name.
            internal void InitVars()
            {
                this.columnId = this.Columns["Id"];
                this.columnGuid = this.Columns["Guid"];
                this.columnName = this.Columns["Name"];
                this.columnScalarType = this.Columns["ScalarType"];
                this.columnDescription = this.Columns["Description"];
            }

            // Five columns, ordinals 0 to 4.
            private void InitClass()
            {
                this.columnId = new DataColumn("Id", typeof(int), null, MappingType.Element);
                this.Columns.Add(this.columnId);
                this.columnGuid = new DataColumn("Guid", typeof(Guid), null, MappingType.Element);
                this.Columns.Add(this.columnGuid);
                this.columnName = new DataColumn("Name", typeof(string), null, MappingType.Element);
                this.Columns.Add(this.columnName);
                this.columnScalarType = new DataColumn("ScalarType", typeof(string), null, MappingType.Element);
                this.Columns.Add(this.columnScalarType);
                this.columnDescription = new DataColumn("Description", typeof(string), null, MappingType.Element);
                this.Columns.Add(this.columnDescription);
                // New groups get -1, -2, -3 and so on.
                this.columnId.AutoIncrement = true;
                this.columnId.AutoIncrementSeed = -1;
                this.columnId.AutoIncrementStep = -1;
                this.columnId.AllowDBNull = false;
                this.columnGuid.AllowDBNull = false;
                this.columnName.AllowDBNull = false;
                this.columnScalarType.AllowDBNull = false;
                // Only Id is unique; group names may repeat.
                this.Constraints.Add(new UniqueConstraint("PK_ScalarGroups", new DataColumn[] { this.columnId }, true));
            }

            // Builds every row as a ScalarGroupsRow.
            protected override DataRow NewRowFromBuilder(DataRowBuilder builder)
            {
                return new ScalarGroupsRow(builder);
            }

            protected override Type GetRowType()
            {
                return typeof(ScalarGroupsRow);
            }

            // Typed walk over Rows, Deleted rows included.
            public IEnumerator<ScalarGroupsRow> GetEnumerator()
            {
                foreach (DataRow row in this.Rows)
                    yield return (ScalarGroupsRow)row;
            }

            System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
            {
                return this.GetEnumerator();
            }
        }

        public partial class ScalarGroupsRow : DataRow
        {
            /// <summary>
            /// Owning table cached for column access.
            /// </summary>
            private ScalarGroupsDataTable tableScalarGroups;

            internal ScalarGroupsRow(DataRowBuilder rb)
                : base(rb)
            {
                this.tableScalarGroups = (ScalarGroupsDataTable)this.Table;
            }

            public int Id
            {
                get { return (int)this[this.tableScalarGroups.IdColumn]; }
                set { this[this.tableScalarGroups.IdColumn] = value; }
            }

            public Guid Guid
            {
                get { return (Guid)this[this.tableScalarGroups.GuidColumn]; }
                set { this[this.tableScalarGroups.GuidColumn] = value; }
            }

            public string Name
            {
                get { return (string)this[this.tableScalarGroups.NameColumn]; }
                set { this[this.tableScalarGroups.NameColumn] = value; }
            }

            public string ScalarType
            {
                get { return (string)this[this.tableScalarGroups.ScalarTypeColumn]; }
                set { this[this.tableScalarGroups.ScalarTypeColumn] = value; }
            }

            /// <summary>
            /// Nullable: read it only after IsDescriptionNull returns false.
            /// </summary>
            public string Description
            {
                get { return (string)this[this.tableScalarGroups.DescriptionColumn]; }
                set { this[this.tableScalarGroups.DescriptionColumn] = value; }
            }

            public bool IsDescriptionNull()
            {
                return this.IsNull(this.tableScalarGroups.DescriptionColumn);
            }

            public void SetDescriptionNull()
            {
                this[this.tableScalarGroups.DescriptionColumn] = Convert.DBNull;
            }
        }

        [DALExtendedProp(DalManaged = true, Persistent = true, Owner = false, ProvideHistory = HistoryType.None, Synchronizable = false, Version = 1)]
        [Serializable]
        public partial class ElementKindsDataTable : DataTable, IEnumerable<ElementKindsRow>
        {
            /// <summary>
            /// Two required columns. ElementKindId is the primary key but, unlike the Id keys of
            /// the other tables, it is not auto-incremented, so each row needs its id set before
            /// Add.
            /// </summary>
            private DataColumn columnElementKindId;
            private DataColumn columnGuid;

            /// <summary>
            /// Table named "ElementKinds"; two columns built inside BeginInit and EndInit.
            /// </summary>
            public ElementKindsDataTable()
            {
                this.TableName = "ElementKinds";
                this.BeginInit();
                this.InitClass();
                this.EndInit();
            }

            /// <summary>
            /// Rebinds the two deserialized columns.
            /// </summary>
            protected ElementKindsDataTable(SerializationInfo info, StreamingContext context)
                : base(info, context)
            {
                this.InitVars();
            }

            public DataColumn ElementKindIdColumn
            {
                get { return this.columnElementKindId; }
            }

            public DataColumn GuidColumn
            {
                get { return this.columnGuid; }
            }

            /// <summary>
            /// Includes Deleted rows.
            /// </summary>
            [Browsable(false)]
            public int Count
            {
                get { return this.Rows.Count; }
            }

            public ElementKindsRow this[int index]
            {
                get { return (ElementKindsRow)this.Rows[index]; }
            }

            /// <summary>
            /// A row whose ElementKindId another row already holds throws ConstraintException, and
            /// an unset ElementKindId or Guid throws NoNullAllowedException.
            /// </summary>
            public void AddElementKindsRow(ElementKindsRow row)
            {
                this.Rows.Add(row);
            }

            /// <summary>
            /// The new row has no id drawn for it: ElementKindId and Guid are DBNull until the
            /// caller sets them.
            /// </summary>
            public ElementKindsRow NewElementKindsRow()
            {
                return (ElementKindsRow)this.NewRow();
            }

            /// <summary>
            /// Detaches without a Deleted state.
            /// </summary>
            public void RemoveElementKindsRow(ElementKindsRow row)
            {
                this.Rows.Remove(row);
            }

            /// <summary>
            /// Searches the ElementKindId key and returns null when no row holds it.
            /// </summary>
            public ElementKindsRow FindByElementKindId(int elementKindId)
            {
                return (ElementKindsRow)this.Rows.Find(new object[] { elementKindId });
            }

            /// <summary>
            /// Schema-only copy; InitVars rebinds its columns.
            /// </summary>
            public override DataTable Clone()
            {
                ElementKindsDataTable cln = (ElementKindsDataTable)base.Clone();
                cln.InitVars();
                return cln;
            }

            /// <summary>
            /// Typed instance for base Clone and Copy.
            /// </summary>
            protected override DataTable CreateInstance()
            {
                return new ElementKindsDataTable();
            }

            /// <summary>
            /// Rebinds both fields by name.
            /// </summary>
            internal void InitVars()
            {
                this.columnElementKindId = this.Columns["ElementKindId"];
                this.columnGuid = this.Columns["Guid"];
            }

            /// <summary>
            /// No AutoIncrement is set, so key values come only from the code that fills the table.
            /// </summary>
            private void InitClass()
            {
                this.columnElementKindId = new DataColumn("ElementKindId", typeof(int), null, MappingType.Element);
                this.Columns.Add(this.columnElementKindId);
                this.columnGuid = new DataColumn("Guid", typeof(Guid), null, MappingType.Element);
                this.Columns.Add(this.columnGuid);
                this.columnElementKindId.AllowDBNull = false;
                this.columnGuid.AllowDBNull = false;
                // ElementKindId becomes the PrimaryKey that FindByElementKindId searches.
                this.Constraints.Add(new UniqueConstraint("PK_ElementKinds", new DataColumn[] { this.columnElementKindId }, true));
            }

            /// <summary>
            /// Every row is an ElementKindsRow.
            /// </summary>
            protected override DataRow NewRowFromBuilder(DataRowBuilder builder)
            {
                return new ElementKindsRow(builder);
            }

            protected override Type GetRowType()
            {
                return typeof(ElementKindsRow);
            }

            /// <summary>
            /// Typed enumeration over all rows.
            /// </summary>
            public IEnumerator<ElementKindsRow> GetEnumerator()
            {
                foreach (DataRow row in this.Rows)
                    yield return (ElementKindsRow)row;
            }

            System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
            {
                return this.GetEnumerator();
            }
        }

        public partial class ElementKindsRow : DataRow
        {
            /// <summary>
            /// Owning table cached for column access.
            /// </summary>
            private ElementKindsDataTable tableElementKinds;

            internal ElementKindsRow(DataRowBuilder rb)
                : base(rb)
            {
                this.tableElementKinds = (ElementKindsDataTable)this.Table;
            }

            public int ElementKindId
            {
                get { return (int)this[this.tableElementKinds.ElementKindIdColumn]; }
                set { this[this.tableElementKinds.ElementKindIdColumn] = value; }
            }

            public Guid Guid
            {
                get { return (Guid)this[this.tableElementKinds.GuidColumn]; }
                set { this[this.tableElementKinds.GuidColumn] = value; }
            }
        }

        [DALExtendedProp(DalManaged = true, Persistent = true, Owner = false, ProvideHistory = HistoryType.None, Synchronizable = false, Version = 1, AllowDBNullColumns = new string[] { "Description" })]
        [Serializable]
        public partial class ElementsDataTable : DataTable, IEnumerable<ElementsRow>
        {
            // Nine column fields for elements. ElementId is a primary key set by the caller rather
            // than auto-incremented. Every column except Description is required, matching the
            // attribute's AllowDBNullColumns.
            private DataColumn columnElementId;
            private DataColumn columnGuid;
            private DataColumn columnElementKindId;
            private DataColumn columnShortcut;
            private DataColumn columnTitle;
            private DataColumn columnDescription;
            private DataColumn columnActive;
            private DataColumn columnAccountNo;
            private DataColumn columnPosition;

            // Table named "Elements"; nine columns built inside BeginInit and EndInit.
            public ElementsDataTable()
            {
                this.TableName = "Elements";
                this.BeginInit();
                this.InitClass();
                this.EndInit();
            }

            // Rebinds the nine fields to the deserialized columns.
            protected ElementsDataTable(SerializationInfo info, StreamingContext context)
                : base(info, context)
            {
                this.InitVars();
            }

            public DataColumn ElementIdColumn
            {
                get { return this.columnElementId; }
            }

            public DataColumn GuidColumn
            {
                get { return this.columnGuid; }
            }

            public DataColumn ElementKindIdColumn
            {
                get { return this.columnElementKindId; }
            }

            public DataColumn ShortcutColumn
            {
                get { return this.columnShortcut; }
            }

            public DataColumn TitleColumn
            {
                get { return this.columnTitle; }
            }

            public DataColumn DescriptionColumn
            {
                get { return this.columnDescription; }
            }

            public DataColumn ActiveColumn
            {
                get { return this.columnActive; }
            }

            public DataColumn AccountNoColumn
            {
                get { return this.columnAccountNo; }
            }

            public DataColumn PositionColumn
            {
                get { return this.columnPosition; }
            }

            // Includes Deleted rows.
            [Browsable(false)]
            public int Count
            {
                get { return this.Rows.Count; }
            }

            public ElementsRow this[int index]
            {
                get { return (ElementsRow)this.Rows[index]; }
            }

            // Eight columns must be set before Add: ElementId, Guid, ElementKindId, Shortcut,
            // Title, Active, AccountNo and Position. A repeated ElementId throws
            // ConstraintException.
            public void AddElementsRow(ElementsRow row)
            {
                this.Rows.Add(row);
            }

            // Detached row with every column at DBNull, the key included.
            public ElementsRow NewElementsRow()
            {
                return (ElementsRow)this.NewRow();
            }

            // Detaches without a Deleted state.
            public void RemoveElementsRow(ElementsRow row)
            {
                this.Rows.Remove(row);
            }

            // Key lookup on ElementId; returns null when no element has it.
            public ElementsRow FindByElementId(int elementId)
            {
                return (ElementsRow)this.Rows.Find(new object[] { elementId });
            }

            // Schema-only copy with its columns rebound.
            public override DataTable Clone()
            {
                ElementsDataTable cln = (ElementsDataTable)base.Clone();
                cln.InitVars();
                return cln;
            }

            // Typed instance for base Clone and Copy.
            protected override DataTable CreateInstance()
            {
                return new ElementsDataTable();
            }

            // Rebinds the nine fields by name.
            internal void InitVars()
            {
                this.columnElementId = this.Columns["ElementId"];
                this.columnGuid = this.Columns["Guid"];
                this.columnElementKindId = this.Columns["ElementKindId"];
                this.columnShortcut = this.Columns["Shortcut"];
                this.columnTitle = this.Columns["Title"];
                this.columnDescription = this.Columns["Description"];
                this.columnActive = this.Columns["Active"];
                this.columnAccountNo = this.Columns["AccountNo"];
                this.columnPosition = this.Columns["Position"];
            }

            // Nine columns, ordinals 0 to 8; ElementKindId is an int with no relation to
            // ElementKinds.
            private void InitClass()
            {
                this.columnElementId = new DataColumn("ElementId", typeof(int), null, MappingType.Element);
                this.Columns.Add(this.columnElementId);
                this.columnGuid = new DataColumn("Guid", typeof(Guid), null, MappingType.Element);
                this.Columns.Add(this.columnGuid);
                this.columnElementKindId = new DataColumn("ElementKindId", typeof(int), null, MappingType.Element);
                this.Columns.Add(this.columnElementKindId);
                this.columnShortcut = new DataColumn("Shortcut", typeof(string), null, MappingType.Element);
                this.Columns.Add(this.columnShortcut);
                this.columnTitle = new DataColumn("Title", typeof(string), null, MappingType.Element);
                this.Columns.Add(this.columnTitle);
                this.columnDescription = new DataColumn("Description", typeof(string), null, MappingType.Element);
                this.Columns.Add(this.columnDescription);
                this.columnActive = new DataColumn("Active", typeof(bool), null, MappingType.Element);
                this.Columns.Add(this.columnActive);
                this.columnAccountNo = new DataColumn("AccountNo", typeof(string), null, MappingType.Element);
                this.Columns.Add(this.columnAccountNo);
                this.columnPosition = new DataColumn("Position", typeof(int), null, MappingType.Element);
                this.Columns.Add(this.columnPosition);
                this.columnElementId.AllowDBNull = false;
                this.columnGuid.AllowDBNull = false;
                this.columnElementKindId.AllowDBNull = false;
                this.columnShortcut.AllowDBNull = false;
                this.columnTitle.AllowDBNull = false;
                this.columnActive.AllowDBNull = false;
                this.columnAccountNo.AllowDBNull = false;
                this.columnPosition.AllowDBNull = false;
                // ElementId is the PrimaryKey used by FindByElementId and the sole uniqueness
                // rule; Shortcut and Position may repeat.
                this.Constraints.Add(new UniqueConstraint("PK_Elements", new DataColumn[] { this.columnElementId }, true));
            }

            // Every row is built as an ElementsRow.
            protected override DataRow NewRowFromBuilder(DataRowBuilder builder)
            {
                return new ElementsRow(builder);
            }

            protected override Type GetRowType()
            {
                return typeof(ElementsRow);
            }

            // Typed walk over Rows, including Deleted rows.
            public IEnumerator<ElementsRow> GetEnumerator()
            {
                foreach (DataRow row in this.Rows)
                    yield return (ElementsRow)row;
            }

            System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
            {
                return this.GetEnumerator();
            }
        }

        public partial class ElementsRow : DataRow
        {
            /// <summary>
            /// Owning table cached for column access.
            /// </summary>
            private ElementsDataTable tableElements;

            internal ElementsRow(DataRowBuilder rb)
                : base(rb)
            {
                this.tableElements = (ElementsDataTable)this.Table;
            }

            public int ElementId
            {
                get { return (int)this[this.tableElements.ElementIdColumn]; }
                set { this[this.tableElements.ElementIdColumn] = value; }
            }

            public Guid Guid
            {
                get { return (Guid)this[this.tableElements.GuidColumn]; }
                set { this[this.tableElements.GuidColumn] = value; }
            }

            public int ElementKindId
            {
                get { return (int)this[this.tableElements.ElementKindIdColumn]; }
                set { this[this.tableElements.ElementKindIdColumn] = value; }
            }

            public string Shortcut
            {
                get { return (string)this[this.tableElements.ShortcutColumn]; }
                set { this[this.tableElements.ShortcutColumn] = value; }
            }

            public string Title
            {
                get { return (string)this[this.tableElements.TitleColumn]; }
                set { this[this.tableElements.TitleColumn] = value; }
            }

            /// <summary>
            /// Nullable: test IsDescriptionNull before reading, since the string cast fails on
            /// DBNull.
            /// </summary>
            public string Description
            {
                get { return (string)this[this.tableElements.DescriptionColumn]; }
                set { this[this.tableElements.DescriptionColumn] = value; }
            }

            public bool IsDescriptionNull()
            {
                return this.IsNull(this.tableElements.DescriptionColumn);
            }

            public void SetDescriptionNull()
            {
                this[this.tableElements.DescriptionColumn] = Convert.DBNull;
            }

            public bool Active
            {
                get { return (bool)this[this.tableElements.ActiveColumn]; }
                set { this[this.tableElements.ActiveColumn] = value; }
            }

            public string AccountNo
            {
                get { return (string)this[this.tableElements.AccountNoColumn]; }
                set { this[this.tableElements.AccountNoColumn] = value; }
            }

            /// <summary>
            /// Required int; its values are not kept unique by this table.
            /// </summary>
            public int Position
            {
                get { return (int)this[this.tableElements.PositionColumn]; }
                set { this[this.tableElements.PositionColumn] = value; }
            }
        }
    }
}
