// Typed DataSet of the group permissions view (TableGroupsPerm) and the tables it is read from, written from what the code reads of it; its .xsd is lost.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Runtime.Serialization;
using Lorvomex.Common.Defs;

namespace Lorvomex.Common.Users
{
    [Serializable]
    [DesignerCategory("code")]
    public partial class DSPermissions : DataSet
    {
        /// <summary>
        /// Cached references to the four member tables, filled by the constructor and filled again
        /// by InitVars; every typed table property below reads only these fields, so they must stay
        /// in step with the Tables collection.
        /// </summary>
        private TableGroupsPermDataTable tableTableGroupsPerm;
        private ElementKindsDataTable tableElementKinds;
        private EKOperationsDataTable tableEKOperations;
        private EffPermDataTable tableEffPerm;

        /// <summary>
        /// Builds the schema by creating each typed table and adding it to Tables, which gives
        /// TableGroupsPerm, ElementKinds, EKOperations and EffPerm the positions 0 to 3 in that
        /// order. Each table sets its own TableName in its constructor, and InitVars relies on
        /// those exact names.
        /// </summary>
        public DSPermissions()
        {
            // The DataSet name is the root element name when the set is written to or read from
            // XML, so renaming it changes the XML shape.
            this.DataSetName = "DSPermissions";
            this.tableTableGroupsPerm = new TableGroupsPermDataTable();
            this.Tables.Add(this.tableTableGroupsPerm);
            this.tableElementKinds = new ElementKindsDataTable();
            this.Tables.Add(this.tableElementKinds);
            this.tableEKOperations = new EKOperationsDataTable();
            this.Tables.Add(this.tableEKOperations);
            this.tableEffPerm = new EffPermDataTable();
            this.Tables.Add(this.tableEffPerm);
        }

        /// <summary>
        /// Returns the cached field rather than looking up Tables by name; after a Clone this is
        /// correct only because Clone calls InitVars on the copy.
        /// </summary>
        public TableGroupsPermDataTable TableGroupsPerm
        {
            get { return this.tableTableGroupsPerm; }
        }

        public ElementKindsDataTable ElementKinds
        {
            get { return this.tableElementKinds; }
        }

        public EKOperationsDataTable EKOperations
        {
            get { return this.tableEKOperations; }
        }

        public EffPermDataTable EffPerm
        {
            get { return this.tableEffPerm; }
        }

        /// <summary>
        /// The base Clone creates a new DSPermissions and rebuilds its tables as schema-only
        /// copies, so the fields set by the copy's constructor may not point at the tables it now
        /// holds. InitVars re-reads them by name; without it the typed properties of the clone
        /// would return tables outside its collection. Rows are not copied.
        /// </summary>
        public override DataSet Clone()
        {
            DSPermissions cln = (DSPermissions)base.Clone();
            cln.InitVars();
            return cln;
        }

        /// <summary>
        /// Re-binds the table fields by name. A name not found in Tables yields a null field, and a
        /// table of another type under one of these names makes the cast throw
        /// InvalidCastException.
        /// </summary>
        internal void InitVars()
        {
            this.tableTableGroupsPerm = (TableGroupsPermDataTable)this.Tables["TableGroupsPerm"];
            this.tableElementKinds = (ElementKindsDataTable)this.Tables["ElementKinds"];
            this.tableEKOperations = (EKOperationsDataTable)this.Tables["EKOperations"];
            this.tableEffPerm = (EffPermDataTable)this.Tables["EffPerm"];
        }

        [DALExtendedProp(DalManaged = true, Persistent = false, Owner = true, ProvideHistory = HistoryType.None, Version = 1)]
        [Serializable]
        public partial class TableGroupsPermDataTable : DataTable, IEnumerable<TableGroupsPermRow>
        {
            /// <summary>
            /// Column references used by the typed row accessors; InitClass creates them, and
            /// InitVars re-reads them from Columns after deserialization or cloning.
            /// </summary>
            private DataColumn columnOperationId;
            private DataColumn columnOperationName;
            private DataColumn columnOperationDescription;
            private DataColumn columnElementKindId;
            private DataColumn columnElementKindName;
            private DataColumn columnSetId;
            private DataColumn columnSetName;
            private DataColumn columnElementId;
            private DataColumn columnGroupId;
            private DataColumn columnGroupName;
            private DataColumn columnGranted;

            /// <summary>
            /// InitClass runs between BeginInit and EndInit, so the column setup happens as one
            /// initialization step. InitClass is called only from here; the serialization and clone
            /// paths rebuild the fields through InitVars instead.
            /// </summary>
            public TableGroupsPermDataTable()
            {
                this.TableName = "TableGroupsPerm";
                this.BeginInit();
                this.InitClass();
                this.EndInit();
            }

            /// <summary>
            /// Deserialization restores the columns from the stream without running InitClass, so
            /// InitVars must bind the column fields by name, or every typed accessor would
            /// dereference null.
            /// </summary>
            protected TableGroupsPermDataTable(SerializationInfo info, StreamingContext context)
                : base(info, context)
            {
                this.InitVars();
            }

            public DataColumn OperationIdColumn
            {
                get { return this.columnOperationId; }
            }

            public DataColumn OperationNameColumn
            {
                get { return this.columnOperationName; }
            }

            public DataColumn OperationDescriptionColumn
            {
                get { return this.columnOperationDescription; }
            }

            public DataColumn ElementKindIdColumn
            {
                get { return this.columnElementKindId; }
            }

            public DataColumn ElementKindNameColumn
            {
                get { return this.columnElementKindName; }
            }

            public DataColumn SetIdColumn
            {
                get { return this.columnSetId; }
            }

            public DataColumn SetNameColumn
            {
                get { return this.columnSetName; }
            }

            public DataColumn ElementIdColumn
            {
                get { return this.columnElementId; }
            }

            public DataColumn GroupIdColumn
            {
                get { return this.columnGroupId; }
            }

            public DataColumn GroupNameColumn
            {
                get { return this.columnGroupName; }
            }

            public DataColumn GrantedColumn
            {
                get { return this.columnGranted; }
            }

            /// <summary>
            /// Shortcut for Rows.Count. Browsable(false) hides it from property grids. The count
            /// includes rows that are marked Deleted but not yet accepted.
            /// </summary>
            [Browsable(false)]
            public int Count
            {
                get { return this.Rows.Count; }
            }

            /// <summary>
            /// Casts the row at that position to the typed row; an index outside 0..Count-1 throws
            /// from the Rows collection.
            /// </summary>
            public TableGroupsPermRow this[int index]
            {
                get { return (TableGroupsPermRow)this.Rows[index]; }
            }

            /// <summary>
            /// The row must come from NewTableGroupsPermRow on this table; adding a row that
            /// already belongs to another table throws. This table declares no key or non-null
            /// column, so duplicate and all-null rows are accepted.
            /// </summary>
            public void AddTableGroupsPermRow(TableGroupsPermRow row)
            {
                this.Rows.Add(row);
            }

            /// <summary>
            /// NewRow calls NewRowFromBuilder below, which is why the cast to TableGroupsPermRow
            /// always holds; the row stays detached until it is added.
            /// </summary>
            public TableGroupsPermRow NewTableGroupsPermRow()
            {
                return (TableGroupsPermRow)this.NewRow();
            }

            /// <summary>
            /// Rows.Remove takes the row out entirely instead of marking it Deleted, so no
            /// deleted-row change is left behind for this row.
            /// </summary>
            public void RemoveTableGroupsPermRow(TableGroupsPermRow row)
            {
                this.Rows.Remove(row);
            }

            /// <summary>
            /// The base Clone builds the copy through CreateInstance and then rebuilds its columns,
            /// so InitVars re-reads the column fields to match the copy's own columns. The copy
            /// holds the schema only, with no rows.
            /// </summary>
            public override DataTable Clone()
            {
                TableGroupsPermDataTable cln = (TableGroupsPermDataTable)base.Clone();
                cln.InitVars();
                return cln;
            }

            /// <summary>
            /// Lets the base Clone and Copy create a TableGroupsPermDataTable instead of a plain
            /// DataTable, which the cast in Clone depends on.
            /// </summary>
            protected override DataTable CreateInstance()
            {
                return new TableGroupsPermDataTable();
            }

            /// <summary>
            /// Column names must match the strings used in InitClass exactly; a mismatch leaves
            /// that field null, and the matching row accessor then fails.
            /// </summary>
            internal void InitVars()
            {
                this.columnOperationId = this.Columns["OperationId"];
                this.columnOperationName = this.Columns["OperationName"];
                this.columnOperationDescription = this.Columns["OperationDescription"];
                this.columnElementKindId = this.Columns["ElementKindId"];
                this.columnElementKindName = this.Columns["ElementKindName"];
                this.columnSetId = this.Columns["SetId"];
                this.columnSetName = this.Columns["SetName"];
                this.columnElementId = this.Columns["ElementId"];
                this.columnGroupId = this.Columns["GroupId"];
                this.columnGroupName = this.Columns["GroupName"];
                this.columnGranted = this.Columns["Granted"];
            }

            /// <summary>
            /// Defines eleven columns with no primary key, no unique constraint, no auto-increment
            /// and no non-null rule, so every value, including the ids, may be DBNull. All columns
            /// map to XML elements.
            /// </summary>
            private void InitClass()
            {
                this.columnOperationId = new DataColumn("OperationId", typeof(int), null, MappingType.Element);
                this.Columns.Add(this.columnOperationId);
                this.columnOperationName = new DataColumn("OperationName", typeof(string), null, MappingType.Element);
                this.Columns.Add(this.columnOperationName);
                this.columnOperationDescription = new DataColumn("OperationDescription", typeof(string), null, MappingType.Element);
                this.Columns.Add(this.columnOperationDescription);
                this.columnElementKindId = new DataColumn("ElementKindId", typeof(int), null, MappingType.Element);
                this.Columns.Add(this.columnElementKindId);
                this.columnElementKindName = new DataColumn("ElementKindName", typeof(string), null, MappingType.Element);
                this.Columns.Add(this.columnElementKindName);
                this.columnSetId = new DataColumn("SetId", typeof(int), null, MappingType.Element);
                this.Columns.Add(this.columnSetId);
                this.columnSetName = new DataColumn("SetName", typeof(string), null, MappingType.Element);
                this.Columns.Add(this.columnSetName);
                this.columnElementId = new DataColumn("ElementId", typeof(int), null, MappingType.Element);
                this.Columns.Add(this.columnElementId);
                this.columnGroupId = new DataColumn("GroupId", typeof(int), null, MappingType.Element);
                this.Columns.Add(this.columnGroupId);
                this.columnGroupName = new DataColumn("GroupName", typeof(string), null, MappingType.Element);
                this.Columns.Add(this.columnGroupName);
                // Granted is a bool column that also allows DBNull, so a row can be granted,
                // denied or unset; IsGrantedNull tells the unset case apart from false.
                this.columnGranted = new DataColumn("Granted", typeof(bool), null, MappingType.Element);
                this.Columns.Add(this.columnGranted);
            }

            /// <summary>
            /// Every row the table creates, whether through NewRow, loading or cloning, is built
            /// here as a TableGroupsPermRow, so the casts in the indexer and enumerator hold.
            /// </summary>
            protected override DataRow NewRowFromBuilder(DataRowBuilder builder)
            {
                return new TableGroupsPermRow(builder);
            }

            /// <summary>
            /// Reports the typed row class to the base DataTable, which uses it where it creates
            /// arrays of rows.
            /// </summary>
            protected override Type GetRowType()
            {
                return typeof(TableGroupsPermRow);
            }

            /// <summary>
            /// A lazy iterator over Rows. Adding or removing rows while the loop runs makes the
            /// underlying enumerator throw, and rows marked Deleted are yielded too, so reading
            /// their fields throws.
            /// </summary>
            public IEnumerator<TableGroupsPermRow> GetEnumerator()
            {
                foreach (DataRow row in this.Rows)
                    yield return (TableGroupsPermRow)row;
            }

            /// <summary>
            /// Required by IEnumerable&lt;T&gt;; forwards to the typed iterator so both enumerators
            /// yield the same rows.
            /// </summary>
            System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
            {
                return this.GetEnumerator();
            }
        }

        public partial class TableGroupsPermRow : DataRow
        {
            /// <summary>
            /// The owning typed table, kept so each accessor can reach its column object without a
            /// name lookup.
            /// </summary>
            private TableGroupsPermDataTable tableTableGroupsPerm;

            /// <summary>
            /// Rows are only built through NewRowFromBuilder of a TableGroupsPermDataTable, so this
            /// cast holds; the reference is taken once, when the row is built.
            /// </summary>
            internal TableGroupsPermRow(DataRowBuilder rb)
                : base(rb)
            {
                this.tableTableGroupsPerm = (TableGroupsPermDataTable)this.Table;
            }

            public int OperationId
            {
                // Unboxes the stored value; when the column holds DBNull the cast throws
                // InvalidCastException, so callers should check IsOperationIdNull first. Every
                // value getter in these row classes behaves this way.
                get { return (int)this[this.tableTableGroupsPerm.OperationIdColumn]; }
                set { this[this.tableTableGroupsPerm.OperationIdColumn] = value; }
            }

            /// <summary>
            /// True when the column holds DBNull; this is the check to make before any of the typed
            /// getters.
            /// </summary>
            public bool IsOperationIdNull()
            {
                return this.IsNull(this.tableTableGroupsPerm.OperationIdColumn);
            }

            /// <summary>
            /// Stores DBNull (Convert.DBNull is DBNull.Value); this table allows it in every
            /// column.
            /// </summary>
            public void SetOperationIdNull()
            {
                this[this.tableTableGroupsPerm.OperationIdColumn] = Convert.DBNull;
            }

            public string OperationName
            {
                // A DBNull name also throws here rather than returning null, because DBNull cannot
                // be cast to string.
                get { return (string)this[this.tableTableGroupsPerm.OperationNameColumn]; }
                set { this[this.tableTableGroupsPerm.OperationNameColumn] = value; }
            }

            public bool IsOperationNameNull()
            {
                return this.IsNull(this.tableTableGroupsPerm.OperationNameColumn);
            }

            public void SetOperationNameNull()
            {
                this[this.tableTableGroupsPerm.OperationNameColumn] = Convert.DBNull;
            }

            public string OperationDescription
            {
                get { return (string)this[this.tableTableGroupsPerm.OperationDescriptionColumn]; }
                set { this[this.tableTableGroupsPerm.OperationDescriptionColumn] = value; }
            }

            public bool IsOperationDescriptionNull()
            {
                return this.IsNull(this.tableTableGroupsPerm.OperationDescriptionColumn);
            }

            public void SetOperationDescriptionNull()
            {
                this[this.tableTableGroupsPerm.OperationDescriptionColumn] = Convert.DBNull;
            }

            /// <summary>
            /// ElementKindId carries the same name and int type as the ElementKinds key column, but
            /// nothing in this row type looks the value up there.
            /// </summary>
            public int ElementKindId
            {
                get { return (int)this[this.tableTableGroupsPerm.ElementKindIdColumn]; }
                set { this[this.tableTableGroupsPerm.ElementKindIdColumn] = value; }
            }

            public bool IsElementKindIdNull()
            {
                return this.IsNull(this.tableTableGroupsPerm.ElementKindIdColumn);
            }

            public void SetElementKindIdNull()
            {
                this[this.tableTableGroupsPerm.ElementKindIdColumn] = Convert.DBNull;
            }

            public string ElementKindName
            {
                get { return (string)this[this.tableTableGroupsPerm.ElementKindNameColumn]; }
                set { this[this.tableTableGroupsPerm.ElementKindNameColumn] = value; }
            }

            public bool IsElementKindNameNull()
            {
                return this.IsNull(this.tableTableGroupsPerm.ElementKindNameColumn);
            }

            public void SetElementKindNameNull()
            {
                this[this.tableTableGroupsPerm.ElementKindNameColumn] = Convert.DBNull;
            }

            /// <summary>
            /// SetId, like every id in this row, is nullable and unchecked; a value of 0 is stored
            /// as given, not treated as unset.
            /// </summary>
            public int SetId
            {
                get { return (int)this[this.tableTableGroupsPerm.SetIdColumn]; }
                set { this[this.tableTableGroupsPerm.SetIdColumn] = value; }
            }

            public bool IsSetIdNull()
            {
                return this.IsNull(this.tableTableGroupsPerm.SetIdColumn);
            }

            public void SetSetIdNull()
            {
                this[this.tableTableGroupsPerm.SetIdColumn] = Convert.DBNull;
            }

            public string SetName
            {
                get { return (string)this[this.tableTableGroupsPerm.SetNameColumn]; }
                set { this[this.tableTableGroupsPerm.SetNameColumn] = value; }
            }

            public bool IsSetNameNull()
            {
                return this.IsNull(this.tableTableGroupsPerm.SetNameColumn);
            }

            public void SetSetNameNull()
            {
                this[this.tableTableGroupsPerm.SetNameColumn] = Convert.DBNull;
            }

            public int ElementId
            {
                get { return (int)this[this.tableTableGroupsPerm.ElementIdColumn]; }
                set { this[this.tableTableGroupsPerm.ElementIdColumn] = value; }
            }

            public bool IsElementIdNull()
            {
                return this.IsNull(this.tableTableGroupsPerm.ElementIdColumn);
            }

            public void SetElementIdNull()
            {
                this[this.tableTableGroupsPerm.ElementIdColumn] = Convert.DBNull;
            }

            /// <summary>
            /// GroupId together with the operation, element kind, set and element ids describes one
            /// entry; because no key exists, several rows may share all of these values.
            /// </summary>
            public int GroupId
            {
                get { return (int)this[this.tableTableGroupsPerm.GroupIdColumn]; }
                set { this[this.tableTableGroupsPerm.GroupIdColumn] = value; }
            }

            public bool IsGroupIdNull()
            {
                return this.IsNull(this.tableTableGroupsPerm.GroupIdColumn);
            }

            public void SetGroupIdNull()
            {
                this[this.tableTableGroupsPerm.GroupIdColumn] = Convert.DBNull;
            }

            public string GroupName
            {
                get { return (string)this[this.tableTableGroupsPerm.GroupNameColumn]; }
                set { this[this.tableTableGroupsPerm.GroupNameColumn] = value; }
            }

            public bool IsGroupNameNull()
            {
                return this.IsNull(this.tableTableGroupsPerm.GroupNameColumn);
            }

            public void SetGroupNameNull()
            {
                this[this.tableTableGroupsPerm.GroupNameColumn] = Convert.DBNull;
            }

            public bool Granted
            {
                // Returns the stored flag. An unset value throws instead of reading as false, so a
                // denied entry and an unset one must be told apart through IsGrantedNull.
                get { return (bool)this[this.tableTableGroupsPerm.GrantedColumn]; }
                set { this[this.tableTableGroupsPerm.GrantedColumn] = value; }
            }

            public bool IsGrantedNull()
            {
                return this.IsNull(this.tableTableGroupsPerm.GrantedColumn);
            }

            public void SetGrantedNull()
            {
                this[this.tableTableGroupsPerm.GrantedColumn] = Convert.DBNull;
            }
        }

        [DALExtendedProp(DalManaged = true, Persistent = true, Owner = false, ProvideHistory = HistoryType.None, Version = 1)]
        [Serializable]
        public partial class ElementKindsDataTable : DataTable, IEnumerable<ElementKindsRow>
        {
            /// <summary>
            /// Column references for ElementKinds, set by InitClass or re-bound by InitVars, just
            /// as in the table above.
            /// </summary>
            private DataColumn columnElementKindId;
            private DataColumn columnGuid;
            private DataColumn columnName;
            private DataColumn columnSetDefId;

            /// <summary>
            /// Sets the name InitVars on the DataSet looks up, then builds the schema between
            /// BeginInit and EndInit.
            /// </summary>
            public ElementKindsDataTable()
            {
                this.TableName = "ElementKinds";
                this.BeginInit();
                this.InitClass();
                this.EndInit();
            }

            /// <summary>
            /// Restores columns and constraints from the stream; InitVars then binds the four
            /// column fields by name.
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

            public DataColumn NameColumn
            {
                get { return this.columnName; }
            }

            public DataColumn SetDefIdColumn
            {
                get { return this.columnSetDefId; }
            }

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
            /// Adding enforces the schema: a DBNull Guid throws NoNullAllowedException, and an
            /// ElementKindId already in the table breaks the unique PK_ElementKinds constraint and
            /// throws ConstraintException.
            /// </summary>
            public void AddElementKindsRow(ElementKindsRow row)
            {
                this.Rows.Add(row);
            }

            /// <summary>
            /// The new row gets its ElementKindId from the auto-increment counter, but Guid starts
            /// as DBNull and must be set before the row is added.
            /// </summary>
            public ElementKindsRow NewElementKindsRow()
            {
                return (ElementKindsRow)this.NewRow();
            }

            /// <summary>
            /// Removes the row outright instead of marking it Deleted; Rows.Find on its key returns
            /// null afterwards.
            /// </summary>
            public void RemoveElementKindsRow(ElementKindsRow row)
            {
                this.Rows.Remove(row);
            }

            /// <summary>
            /// Re-binds the column fields to the columns the base Clone rebuilt on the copy; the
            /// copy keeps the key and constraint but no rows.
            /// </summary>
            public override DataTable Clone()
            {
                ElementKindsDataTable cln = (ElementKindsDataTable)base.Clone();
                cln.InitVars();
                return cln;
            }

            /// <summary>
            /// Makes the base clone and copy paths produce an ElementKindsDataTable, so the cast in
            /// Clone holds.
            /// </summary>
            protected override DataTable CreateInstance()
            {
                return new ElementKindsDataTable();
            }

            /// <summary>
            /// Must use the same four column names as InitClass; otherwise a field stays null after
            /// deserialization or cloning.
            /// </summary>
            internal void InitVars()
            {
                this.columnElementKindId = this.Columns["ElementKindId"];
                this.columnGuid = this.Columns["Guid"];
                this.columnName = this.Columns["Name"];
                this.columnSetDefId = this.Columns["SetDefId"];
            }

            /// <summary>
            /// Four columns; only ElementKindId and Guid are made non-null, while Name and SetDefId
            /// may hold DBNull.
            /// </summary>
            private void InitClass()
            {
                this.columnElementKindId = new DataColumn("ElementKindId", typeof(int), null, MappingType.Element);
                this.Columns.Add(this.columnElementKindId);
                // Guid is stored as System.Guid, not as a string, so assigning a string to it
                // through the untyped indexer is converted or rejected by the column, not stored
                // as text.
                this.columnGuid = new DataColumn("Guid", typeof(Guid), null, MappingType.Element);
                this.Columns.Add(this.columnGuid);
                this.columnName = new DataColumn("Name", typeof(string), null, MappingType.Element);
                this.Columns.Add(this.columnName);
                this.columnSetDefId = new DataColumn("SetDefId", typeof(int), null, MappingType.Element);
                this.Columns.Add(this.columnSetDefId);
                // Seed -1 with step -1 numbers new rows -1, -2, -3 and so on in creation order:
                // the first NewElementKindsRow gets -1, the next -2. Locally created keys are
                // therefore negative.
                this.columnElementKindId.AutoIncrement = true;
                this.columnElementKindId.AutoIncrementSeed = -1;
                this.columnElementKindId.AutoIncrementStep = -1;
                // With auto-increment a new row always gets a key, so this rule bites only when a
                // caller sets the key to DBNull.
                this.columnElementKindId.AllowDBNull = false;
                this.columnGuid.AllowDBNull = false;
                // The last argument makes this constraint the table's primary key, so
                // Rows.Find(elementKindId) works and two rows with the same ElementKindId cannot
                // both be in the table.
                this.Constraints.Add(new UniqueConstraint("PK_ElementKinds", new DataColumn[] { this.columnElementKindId }, true));
            }

            /// <summary>
            /// Every row built by this table is an ElementKindsRow, so the indexer and enumerator
            /// casts hold.
            /// </summary>
            protected override DataRow NewRowFromBuilder(DataRowBuilder builder)
            {
                return new ElementKindsRow(builder);
            }

            /// <summary>
            /// Tells the base DataTable which row class to use where it builds row arrays.
            /// </summary>
            protected override Type GetRowType()
            {
                return typeof(ElementKindsRow);
            }

            /// <summary>
            /// Lazy typed iteration over Rows; changing the table during the loop throws, and
            /// Deleted rows are included.
            /// </summary>
            public IEnumerator<ElementKindsRow> GetEnumerator()
            {
                foreach (DataRow row in this.Rows)
                    yield return (ElementKindsRow)row;
            }

            /// <summary>
            /// Forwards the non-generic interface to the typed iterator.
            /// </summary>
            System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
            {
                return this.GetEnumerator();
            }
        }

        public partial class ElementKindsRow : DataRow
        {
            /// <summary>
            /// The owning ElementKindsDataTable, taken once when the row is built and used by every
            /// accessor.
            /// </summary>
            private ElementKindsDataTable tableElementKinds;

            /// <summary>
            /// The cast holds because rows are only made through this table's NewRowFromBuilder.
            /// </summary>
            internal ElementKindsRow(DataRowBuilder rb)
                : base(rb)
            {
                this.tableElementKinds = (ElementKindsDataTable)this.Table;
            }

            public int ElementKindId
            {
                // For a row already in the table this never meets DBNull, because the column is
                // non-null and auto-incremented; a detached row also has a value from the counter.
                get { return (int)this[this.tableElementKinds.ElementKindIdColumn]; }
                set { this[this.tableElementKinds.ElementKindIdColumn] = value; }
            }

            public bool IsElementKindIdNull()
            {
                return this.IsNull(this.tableElementKinds.ElementKindIdColumn);
            }

            /// <summary>
            /// The column disallows DBNull, so this fails for a row already in the table, or else
            /// when the row is later added.
            /// </summary>
            public void SetElementKindIdNull()
            {
                this[this.tableElementKinds.ElementKindIdColumn] = Convert.DBNull;
            }

            public Guid Guid
            {
                // Throws if Guid is still DBNull, which is possible only on a detached row that
                // has not yet been given one.
                get { return (Guid)this[this.tableElementKinds.GuidColumn]; }
                set { this[this.tableElementKinds.GuidColumn] = value; }
            }

            public bool IsGuidNull()
            {
                return this.IsNull(this.tableElementKinds.GuidColumn);
            }

            /// <summary>
            /// Guid is non-null in this table, so this call fails for a row in the table, or else
            /// when the row is added.
            /// </summary>
            public void SetGuidNull()
            {
                this[this.tableElementKinds.GuidColumn] = Convert.DBNull;
            }

            public string Name
            {
                get { return (string)this[this.tableElementKinds.NameColumn]; }
                set { this[this.tableElementKinds.NameColumn] = value; }
            }

            public bool IsNameNull()
            {
                return this.IsNull(this.tableElementKinds.NameColumn);
            }

            public void SetNameNull()
            {
                this[this.tableElementKinds.NameColumn] = Convert.DBNull;
            }

            /// <summary>
            /// SetDefId is nullable with no default; read IsSetDefIdNull before this getter on new
            /// rows.
            /// </summary>
            public int SetDefId
            {
                get { return (int)this[this.tableElementKinds.SetDefIdColumn]; }
                set { this[this.tableElementKinds.SetDefIdColumn] = value; }
            }

            public bool IsSetDefIdNull()
            {
                return this.IsNull(this.tableElementKinds.SetDefIdColumn);
            }

            public void SetSetDefIdNull()
            {
                this[this.tableElementKinds.SetDefIdColumn] = Convert.DBNull;
            }
        }

        [DALExtendedProp(DalManaged = true, Persistent = true, Owner = false, ProvideHistory = HistoryType.None, Version = 1)]
        [Serializable]
        public partial class EKOperationsDataTable : DataTable, IEnumerable<EKOperationsRow>
        {
            /// <summary>
            /// Column references for EKOperations, set by InitClass or by InitVars.
            /// </summary>
            private DataColumn columnOperationId;
            private DataColumn columnGuid;
            private DataColumn columnElementKindId;
            private DataColumn columnName;

            /// <summary>
            /// Sets the table name EKOperations that the DataSet's InitVars expects, then builds
            /// the schema.
            /// </summary>
            public EKOperationsDataTable()
            {
                this.TableName = "EKOperations";
                this.BeginInit();
                this.InitClass();
                this.EndInit();
            }

            /// <summary>
            /// Deserialized columns are bound to the fields by name through InitVars.
            /// </summary>
            protected EKOperationsDataTable(SerializationInfo info, StreamingContext context)
                : base(info, context)
            {
                this.InitVars();
            }

            public DataColumn OperationIdColumn
            {
                get { return this.columnOperationId; }
            }

            public DataColumn GuidColumn
            {
                get { return this.columnGuid; }
            }

            public DataColumn ElementKindIdColumn
            {
                get { return this.columnElementKindId; }
            }

            public DataColumn NameColumn
            {
                get { return this.columnName; }
            }

            [Browsable(false)]
            public int Count
            {
                get { return this.Rows.Count; }
            }

            public EKOperationsRow this[int index]
            {
                get { return (EKOperationsRow)this.Rows[index]; }
            }

            /// <summary>
            /// Adding checks three non-null columns: OperationId (filled by the counter), Guid and
            /// ElementKindId. A row missing either of the last two throws NoNullAllowedException,
            /// and a repeated OperationId throws ConstraintException.
            /// </summary>
            public void AddEKOperationsRow(EKOperationsRow row)
            {
                this.Rows.Add(row);
            }

            /// <summary>
            /// Only OperationId is filled for the caller; Guid and ElementKindId must both be set
            /// before AddEKOperationsRow.
            /// </summary>
            public EKOperationsRow NewEKOperationsRow()
            {
                return (EKOperationsRow)this.NewRow();
            }

            /// <summary>
            /// Removes the row entirely, leaving nothing marked Deleted.
            /// </summary>
            public void RemoveEKOperationsRow(EKOperationsRow row)
            {
                this.Rows.Remove(row);
            }

            /// <summary>
            /// Re-binds column fields after the base class rebuilt the copy's columns; rows are not
            /// copied.
            /// </summary>
            public override DataTable Clone()
            {
                EKOperationsDataTable cln = (EKOperationsDataTable)base.Clone();
                cln.InitVars();
                return cln;
            }

            /// <summary>
            /// Makes the base clone and copy paths produce an EKOperationsDataTable.
            /// </summary>
            protected override DataTable CreateInstance()
            {
                return new EKOperationsDataTable();
            }

            /// <summary>
            /// Must list the four names used in InitClass, or a field stays null after
            /// deserialization or cloning.
            /// </summary>
            internal void InitVars()
            {
                this.columnOperationId = this.Columns["OperationId"];
                this.columnGuid = this.Columns["Guid"];
                this.columnElementKindId = this.Columns["ElementKindId"];
                this.columnName = this.Columns["Name"];
            }

            /// <summary>
            /// Three of the four columns are non-null here, one more than ElementKinds:
            /// ElementKindId is required as well as the key and Guid. Only Name may hold DBNull.
            /// </summary>
            private void InitClass()
            {
                this.columnOperationId = new DataColumn("OperationId", typeof(int), null, MappingType.Element);
                this.Columns.Add(this.columnOperationId);
                this.columnGuid = new DataColumn("Guid", typeof(Guid), null, MappingType.Element);
                this.Columns.Add(this.columnGuid);
                this.columnElementKindId = new DataColumn("ElementKindId", typeof(int), null, MappingType.Element);
                this.Columns.Add(this.columnElementKindId);
                this.columnName = new DataColumn("Name", typeof(string), null, MappingType.Element);
                this.Columns.Add(this.columnName);
                // Same numbering as ElementKinds: new rows get -1, -2, -3 in turn, from a counter
                // separate from the ElementKinds one, so both tables can hold a row keyed -1.
                this.columnOperationId.AutoIncrement = true;
                this.columnOperationId.AutoIncrementSeed = -1;
                this.columnOperationId.AutoIncrementStep = -1;
                this.columnOperationId.AllowDBNull = false;
                this.columnGuid.AllowDBNull = false;
                // Every operation row must name an element kind, but no value check is made, so
                // any int, including one absent from ElementKinds, is accepted.
                this.columnElementKindId.AllowDBNull = false;
                // The primary key on OperationId makes Rows.Find(operationId) work and blocks
                // duplicate operation ids.
                this.Constraints.Add(new UniqueConstraint("PK_EKOperations", new DataColumn[] { this.columnOperationId }, true));
            }

            /// <summary>
            /// All EKOperations rows are built as EKOperationsRow, which the typed casts rely on.
            /// </summary>
            protected override DataRow NewRowFromBuilder(DataRowBuilder builder)
            {
                return new EKOperationsRow(builder);
            }

            protected override Type GetRowType()
            {
                return typeof(EKOperationsRow);
            }

            /// <summary>
            /// Lazy typed iteration; the table must not change during the loop, and Deleted rows
            /// are yielded.
            /// </summary>
            public IEnumerator<EKOperationsRow> GetEnumerator()
            {
                foreach (DataRow row in this.Rows)
                    yield return (EKOperationsRow)row;
            }

            System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
            {
                return this.GetEnumerator();
            }
        }

        public partial class EKOperationsRow : DataRow
        {
            /// <summary>
            /// The owning EKOperationsDataTable, used by all accessors of this row.
            /// </summary>
            private EKOperationsDataTable tableEKOperations;

            internal EKOperationsRow(DataRowBuilder rb)
                : base(rb)
            {
                this.tableEKOperations = (EKOperationsDataTable)this.Table;
            }

            public int OperationId
            {
                // Never DBNull for a row in the table, since the key is required and
                // auto-incremented.
                get { return (int)this[this.tableEKOperations.OperationIdColumn]; }
                set { this[this.tableEKOperations.OperationIdColumn] = value; }
            }

            public bool IsOperationIdNull()
            {
                return this.IsNull(this.tableEKOperations.OperationIdColumn);
            }

            /// <summary>
            /// Rejected by the table's non-null rule, at once for an attached row or later at Add
            /// for a detached one.
            /// </summary>
            public void SetOperationIdNull()
            {
                this[this.tableEKOperations.OperationIdColumn] = Convert.DBNull;
            }

            public Guid Guid
            {
                get { return (Guid)this[this.tableEKOperations.GuidColumn]; }
                set { this[this.tableEKOperations.GuidColumn] = value; }
            }

            public bool IsGuidNull()
            {
                return this.IsNull(this.tableEKOperations.GuidColumn);
            }

            public void SetGuidNull()
            {
                this[this.tableEKOperations.GuidColumn] = Convert.DBNull;
            }

            /// <summary>
            /// Required by the table, so for an added row this getter cannot meet DBNull; on a
            /// detached row it throws until a value is set.
            /// </summary>
            public int ElementKindId
            {
                get { return (int)this[this.tableEKOperations.ElementKindIdColumn]; }
                set { this[this.tableEKOperations.ElementKindIdColumn] = value; }
            }

            public bool IsElementKindIdNull()
            {
                return this.IsNull(this.tableEKOperations.ElementKindIdColumn);
            }

            /// <summary>
            /// ElementKindId is non-null in this table, so clearing it fails once the row is, or
            /// becomes, part of the table.
            /// </summary>
            public void SetElementKindIdNull()
            {
                this[this.tableEKOperations.ElementKindIdColumn] = Convert.DBNull;
            }

            public string Name
            {
                // Name is optional; a DBNull name makes this getter throw InvalidCastException
                // instead of returning null.
                get { return (string)this[this.tableEKOperations.NameColumn]; }
                set { this[this.tableEKOperations.NameColumn] = value; }
            }

            public bool IsNameNull()
            {
                return this.IsNull(this.tableEKOperations.NameColumn);
            }

            public void SetNameNull()
            {
                this[this.tableEKOperations.NameColumn] = Convert.DBNull;
            }
        }

        [DALExtendedProp(DalManaged = true, Persistent = true, Owner = false, ProvideHistory = HistoryType.None, Version = 2)]
        [Serializable]
        public partial class EffPermDataTable : DataTable, IEnumerable<EffPermRow>
        {
            /// <summary>
            /// Eleven column references for EffPerm, set by InitClass or re-bound by InitVars.
            /// </summary>
            private DataColumn columnId;
            private DataColumn columnGuid;
            private DataColumn columnUserId;
            private DataColumn columnGroupId;
            private DataColumn columnRoleId;
            private DataColumn columnAUId;
            private DataColumn columnSetId;
            private DataColumn columnElementId;
            private DataColumn columnOperId;
            private DataColumn columnActiveFrom;
            private DataColumn columnActiveTo;

            /// <summary>
            /// Names the table EffPerm, the name the DataSet's InitVars looks up, and builds its
            /// schema.
            /// </summary>
            public EffPermDataTable()
            {
                this.TableName = "EffPerm";
                this.BeginInit();
                this.InitClass();
                this.EndInit();
            }

            /// <summary>
            /// Deserialization restores the columns; InitVars then binds all eleven fields by name.
            /// </summary>
            protected EffPermDataTable(SerializationInfo info, StreamingContext context)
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

            public DataColumn UserIdColumn
            {
                get { return this.columnUserId; }
            }

            public DataColumn GroupIdColumn
            {
                get { return this.columnGroupId; }
            }

            public DataColumn RoleIdColumn
            {
                get { return this.columnRoleId; }
            }

            public DataColumn AUIdColumn
            {
                get { return this.columnAUId; }
            }

            public DataColumn SetIdColumn
            {
                get { return this.columnSetId; }
            }

            public DataColumn ElementIdColumn
            {
                get { return this.columnElementId; }
            }

            public DataColumn OperIdColumn
            {
                get { return this.columnOperId; }
            }

            public DataColumn ActiveFromColumn
            {
                get { return this.columnActiveFrom; }
            }

            public DataColumn ActiveToColumn
            {
                get { return this.columnActiveTo; }
            }

            [Browsable(false)]
            public int Count
            {
                get { return this.Rows.Count; }
            }

            public EffPermRow this[int index]
            {
                get { return (EffPermRow)this.Rows[index]; }
            }

            /// <summary>
            /// Only Id and Guid are checked as non-null, so a row may be added with every user,
            /// group, role, set, element and operation id unset; a repeated Id throws
            /// ConstraintException.
            /// </summary>
            public void AddEffPermRow(EffPermRow row)
            {
                this.Rows.Add(row);
            }

            /// <summary>
            /// The new row has its Id from the counter and DBNull in all other columns; Guid must
            /// be set before it is added.
            /// </summary>
            public EffPermRow NewEffPermRow()
            {
                return (EffPermRow)this.NewRow();
            }

            /// <summary>
            /// Removes the row entirely rather than marking it Deleted.
            /// </summary>
            public void RemoveEffPermRow(EffPermRow row)
            {
                this.Rows.Remove(row);
            }

            /// <summary>
            /// Re-binds the eleven column fields to the copy's rebuilt columns; the copy has schema
            /// only.
            /// </summary>
            public override DataTable Clone()
            {
                EffPermDataTable cln = (EffPermDataTable)base.Clone();
                cln.InitVars();
                return cln;
            }

            /// <summary>
            /// Makes the base clone and copy paths produce an EffPermDataTable so the cast in Clone
            /// holds.
            /// </summary>
            protected override DataTable CreateInstance()
            {
                return new EffPermDataTable();
            }

            /// <summary>
            /// Names must match InitClass exactly, or the matching row accessor dereferences a null
            /// column.
            /// </summary>
            internal void InitVars()
            {
                this.columnId = this.Columns["Id"];
                this.columnGuid = this.Columns["Guid"];
                this.columnUserId = this.Columns["UserId"];
                this.columnGroupId = this.Columns["GroupId"];
                this.columnRoleId = this.Columns["RoleId"];
                this.columnAUId = this.Columns["AUId"];
                this.columnSetId = this.Columns["SetId"];
                this.columnElementId = this.Columns["ElementId"];
                this.columnOperId = this.Columns["OperId"];
                this.columnActiveFrom = this.Columns["ActiveFrom"];
                this.columnActiveTo = this.Columns["ActiveTo"];
            }

            /// <summary>
            /// Eleven columns: eight int ids, a Guid and two DateTime bounds. Only Id and Guid are
            /// non-null; every other column may hold DBNull.
            /// </summary>
            private void InitClass()
            {
                this.columnId = new DataColumn("Id", typeof(int), null, MappingType.Element);
                this.Columns.Add(this.columnId);
                this.columnGuid = new DataColumn("Guid", typeof(Guid), null, MappingType.Element);
                this.Columns.Add(this.columnGuid);
                this.columnUserId = new DataColumn("UserId", typeof(int), null, MappingType.Element);
                this.Columns.Add(this.columnUserId);
                this.columnGroupId = new DataColumn("GroupId", typeof(int), null, MappingType.Element);
                this.Columns.Add(this.columnGroupId);
                this.columnRoleId = new DataColumn("RoleId", typeof(int), null, MappingType.Element);
                this.Columns.Add(this.columnRoleId);
                this.columnAUId = new DataColumn("AUId", typeof(int), null, MappingType.Element);
                this.Columns.Add(this.columnAUId);
                this.columnSetId = new DataColumn("SetId", typeof(int), null, MappingType.Element);
                this.Columns.Add(this.columnSetId);
                this.columnElementId = new DataColumn("ElementId", typeof(int), null, MappingType.Element);
                this.Columns.Add(this.columnElementId);
                this.columnOperId = new DataColumn("OperId", typeof(int), null, MappingType.Element);
                this.Columns.Add(this.columnOperId);
                // ActiveFrom and ActiveTo are independent nullable DateTime columns; nothing here
                // requires ActiveFrom to be earlier than ActiveTo.
                this.columnActiveFrom = new DataColumn("ActiveFrom", typeof(DateTime), null, MappingType.Element);
                this.Columns.Add(this.columnActiveFrom);
                this.columnActiveTo = new DataColumn("ActiveTo", typeof(DateTime), null, MappingType.Element);
                this.Columns.Add(this.columnActiveTo);
                // New rows are numbered -1, -2, -3 and so on, from a counter belonging to this
                // table alone.
                this.columnId.AutoIncrement = true;
                this.columnId.AutoIncrementSeed = -1;
                this.columnId.AutoIncrementStep = -1;
                this.columnId.AllowDBNull = false;
                this.columnGuid.AllowDBNull = false;
                // Makes Id the primary key, enabling Rows.Find(id) and rejecting duplicate ids.
                this.Constraints.Add(new UniqueConstraint("PK_EffPerm", new DataColumn[] { this.columnId }, true));
            }

            /// <summary>
            /// Every EffPerm row is built as EffPermRow, so the typed casts hold.
            /// </summary>
            protected override DataRow NewRowFromBuilder(DataRowBuilder builder)
            {
                return new EffPermRow(builder);
            }

            protected override Type GetRowType()
            {
                return typeof(EffPermRow);
            }

            /// <summary>
            /// Lazy typed iteration over Rows; Deleted rows are included, and modifying the table
            /// mid-loop throws.
            /// </summary>
            public IEnumerator<EffPermRow> GetEnumerator()
            {
                foreach (DataRow row in this.Rows)
                    yield return (EffPermRow)row;
            }

            System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
            {
                return this.GetEnumerator();
            }
        }

        public partial class EffPermRow : DataRow
        {
            /// <summary>
            /// The owning EffPermDataTable, taken once in the constructor and used by every
            /// accessor.
            /// </summary>
            private EffPermDataTable tableEffPerm;

            internal EffPermRow(DataRowBuilder rb)
                : base(rb)
            {
                this.tableEffPerm = (EffPermDataTable)this.Table;
            }

            /// <summary>
            /// Never DBNull once the row is in the table, since Id is required and
            /// auto-incremented.
            /// </summary>
            public int Id
            {
                get { return (int)this[this.tableEffPerm.IdColumn]; }
                set { this[this.tableEffPerm.IdColumn] = value; }
            }

            public bool IsIdNull()
            {
                return this.IsNull(this.tableEffPerm.IdColumn);
            }

            /// <summary>
            /// Id is non-null, so this fails for an attached row, or else at Add for a detached
            /// one.
            /// </summary>
            public void SetIdNull()
            {
                this[this.tableEffPerm.IdColumn] = Convert.DBNull;
            }

            /// <summary>
            /// Throws only on a detached row whose Guid has not been set, since Guid is required
            /// for rows in the table.
            /// </summary>
            public Guid Guid
            {
                get { return (Guid)this[this.tableEffPerm.GuidColumn]; }
                set { this[this.tableEffPerm.GuidColumn] = value; }
            }

            public bool IsGuidNull()
            {
                return this.IsNull(this.tableEffPerm.GuidColumn);
            }

            public void SetGuidNull()
            {
                this[this.tableEffPerm.GuidColumn] = Convert.DBNull;
            }

            /// <summary>
            /// UserId, GroupId, RoleId and AUId are separate nullable columns; none of them is
            /// required, and nothing ensures that only one of them is set.
            /// </summary>
            public int UserId
            {
                get { return (int)this[this.tableEffPerm.UserIdColumn]; }
                set { this[this.tableEffPerm.UserIdColumn] = value; }
            }

            public bool IsUserIdNull()
            {
                return this.IsNull(this.tableEffPerm.UserIdColumn);
            }

            public void SetUserIdNull()
            {
                this[this.tableEffPerm.UserIdColumn] = Convert.DBNull;
            }

            public int GroupId
            {
                get { return (int)this[this.tableEffPerm.GroupIdColumn]; }
                set { this[this.tableEffPerm.GroupIdColumn] = value; }
            }

            public bool IsGroupIdNull()
            {
                return this.IsNull(this.tableEffPerm.GroupIdColumn);
            }

            public void SetGroupIdNull()
            {
                this[this.tableEffPerm.GroupIdColumn] = Convert.DBNull;
            }

            public int RoleId
            {
                get { return (int)this[this.tableEffPerm.RoleIdColumn]; }
                set { this[this.tableEffPerm.RoleIdColumn] = value; }
            }

            public bool IsRoleIdNull()
            {
                return this.IsNull(this.tableEffPerm.RoleIdColumn);
            }

            public void SetRoleIdNull()
            {
                this[this.tableEffPerm.RoleIdColumn] = Convert.DBNull;
            }

            /// <summary>
            /// AUId is kept as the name stands; like the other ids it throws here when unset, so
            /// check IsAUIdNull first.
            /// </summary>
            public int AUId
            {
                get { return (int)this[this.tableEffPerm.AUIdColumn]; }
                set { this[this.tableEffPerm.AUIdColumn] = value; }
            }

            public bool IsAUIdNull()
            {
                return this.IsNull(this.tableEffPerm.AUIdColumn);
            }

            public void SetAUIdNull()
            {
                this[this.tableEffPerm.AUIdColumn] = Convert.DBNull;
            }

            public int SetId
            {
                get { return (int)this[this.tableEffPerm.SetIdColumn]; }
                set { this[this.tableEffPerm.SetIdColumn] = value; }
            }

            public bool IsSetIdNull()
            {
                return this.IsNull(this.tableEffPerm.SetIdColumn);
            }

            public void SetSetIdNull()
            {
                this[this.tableEffPerm.SetIdColumn] = Convert.DBNull;
            }

            public int ElementId
            {
                get { return (int)this[this.tableEffPerm.ElementIdColumn]; }
                set { this[this.tableEffPerm.ElementIdColumn] = value; }
            }

            public bool IsElementIdNull()
            {
                return this.IsNull(this.tableEffPerm.ElementIdColumn);
            }

            public void SetElementIdNull()
            {
                this[this.tableEffPerm.ElementIdColumn] = Convert.DBNull;
            }

            /// <summary>
            /// OperId holds an int operation id with no link checked against EKOperations; an unset
            /// value throws on read.
            /// </summary>
            public int OperId
            {
                get { return (int)this[this.tableEffPerm.OperIdColumn]; }
                set { this[this.tableEffPerm.OperIdColumn] = value; }
            }

            public bool IsOperIdNull()
            {
                return this.IsNull(this.tableEffPerm.OperIdColumn);
            }

            public void SetOperIdNull()
            {
                this[this.tableEffPerm.OperIdColumn] = Convert.DBNull;
            }

            /// <summary>
            /// Unboxes a DateTime; an unset bound throws, so IsActiveFromNull must be checked
            /// before reading.
            /// </summary>
            public DateTime ActiveFrom
            {
                get { return (DateTime)this[this.tableEffPerm.ActiveFromColumn]; }
                set { this[this.tableEffPerm.ActiveFromColumn] = value; }
            }

            public bool IsActiveFromNull()
            {
                return this.IsNull(this.tableEffPerm.ActiveFromColumn);
            }

            public void SetActiveFromNull()
            {
                this[this.tableEffPerm.ActiveFromColumn] = Convert.DBNull;
            }

            /// <summary>
            /// Same as ActiveFrom: check IsActiveToNull first, since an unset bound makes this cast
            /// throw.
            /// </summary>
            public DateTime ActiveTo
            {
                get { return (DateTime)this[this.tableEffPerm.ActiveToColumn]; }
                set { this[this.tableEffPerm.ActiveToColumn] = value; }
            }

            public bool IsActiveToNull()
            {
                return this.IsNull(this.tableEffPerm.ActiveToColumn);
            }

            /// <summary>
            /// Allowed, because ActiveTo is nullable; the row then has no stored end bound.
            /// </summary>
            public void SetActiveToNull()
            {
                this[this.tableEffPerm.ActiveToColumn] = Convert.DBNull;
            }
        }
    }
}
