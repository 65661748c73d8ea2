// Typed DataSet of the sets facade (set definitions, sets with their parent set, attributes and elements in sets, propagated attribute types, effective criteria), written from what the code reads of it; its .xsd is lost.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Runtime.Serialization;
using Lorvomex.Common.Defs;

namespace Lorvomex.Common.Essets.DS
{
    [Serializable]
    [DesignerCategory("code")]
    public partial class ESSets : DataSet
    {
        /// <summary>
        /// Typed references to the six tables. The constructor creates them and InitVars re-reads
        /// them from Tables by name, so the properties below are right only while these fields
        /// match the Tables collection.
        /// </summary>
        private SetsDefsDataTable tableSetsDefs;
        private SetsDataTable tableSets;
        private AttribsInSetsDataTable tableAttribsInSets;
        private ElemsInSetsDataTable tableElemsInSets;
        private SetsPropagatedAttribsDataTable tableSetsPropagatedAttribs;
        private EffCriteriaDataTable tableEffCriteria;

        /// <summary>
        /// Each table is added under the TableName its own constructor sets, and InitVars looks the
        /// tables up by exactly those names. Renaming a table in one place but not the other leaves
        /// a field null after Clone.
        /// </summary>
        public ESSets()
        {
            // DataSetName is the root element name when the DataSet is written as XML.
            this.DataSetName = "ESSets";
            this.tableSetsDefs = new SetsDefsDataTable();
            this.Tables.Add(this.tableSetsDefs);
            this.tableSets = new SetsDataTable();
            this.Tables.Add(this.tableSets);
            this.tableAttribsInSets = new AttribsInSetsDataTable();
            this.Tables.Add(this.tableAttribsInSets);
            this.tableElemsInSets = new ElemsInSetsDataTable();
            this.Tables.Add(this.tableElemsInSets);
            this.tableSetsPropagatedAttribs = new SetsPropagatedAttribsDataTable();
            this.Tables.Add(this.tableSetsPropagatedAttribs);
            this.tableEffCriteria = new EffCriteriaDataTable();
            this.Tables.Add(this.tableEffCriteria);
            // Self-relation of Sets: Id is the parent column, ParentId the child column, and true
            // makes ADO.NET create a ForeignKeyConstraint on ParentId. Id is already unique
            // through the key. With constraints enforced, a row whose ParentId is 5 can be added
            // only once a set with Id 5 exists, and a null ParentId needs no parent. Under the
            // default Cascade rules, deleting or renumbering a parent set deletes or updates its
            // child sets too. The relation can only be added after Sets has joined Tables.
            this.Relations.Add(new DataRelation("FK_Sets_Sets", this.tableSets.IdColumn, this.tableSets.ParentIdColumn, true));
        }

        public SetsDefsDataTable SetsDefs
        {
            get { return this.tableSetsDefs; }
        }

        public SetsDataTable Sets
        {
            get { return this.tableSets; }
        }

        public AttribsInSetsDataTable AttribsInSets
        {
            get { return this.tableAttribsInSets; }
        }

        public ElemsInSetsDataTable ElemsInSets
        {
            get { return this.tableElemsInSets; }
        }

        public SetsPropagatedAttribsDataTable SetsPropagatedAttribs
        {
            get { return this.tableSetsPropagatedAttribs; }
        }

        public EffCriteriaDataTable EffCriteria
        {
            get { return this.tableEffCriteria; }
        }

        /// <summary>
        /// base.Clone copies the schema (tables, columns, constraints, relations) but no rows, and
        /// the copy's Tables hold new table objects. InitVars re-points the copy's fields at them;
        /// otherwise its typed properties would return tables that are not in its own Tables
        /// collection.
        /// </summary>
        public override DataSet Clone()
        {
            ESSets cln = (ESSets)base.Clone();
            cln.InitVars();
            return cln;
        }

        /// <summary>
        /// Tables[name] gives null for a missing name and the cast lets null through, so a missing
        /// table shows up as a null field rather than an error here. A table of another class under
        /// that name throws InvalidCastException.
        /// </summary>
        internal void InitVars()
        {
            this.tableSetsDefs = (SetsDefsDataTable)this.Tables["SetsDefs"];
            this.tableSets = (SetsDataTable)this.Tables["Sets"];
            this.tableAttribsInSets = (AttribsInSetsDataTable)this.Tables["AttribsInSets"];
            this.tableElemsInSets = (ElemsInSetsDataTable)this.Tables["ElemsInSets"];
            this.tableSetsPropagatedAttribs = (SetsPropagatedAttribsDataTable)this.Tables["SetsPropagatedAttribs"];
            this.tableEffCriteria = (EffCriteriaDataTable)this.Tables["EffCriteria"];
        }

        [DALExtendedProp(DalManaged = true, Persistent = true, Owner = true, ProvideHistory = HistoryType.None, Synchronizable = false, Version = 1, AllowDBNullColumns = new string[] { "TreeId" })]
        [Serializable]
        public partial class SetsDefsDataTable : DataTable, IEnumerable<SetsDefsRow>
        {
            // Column references used by the typed row accessors. InitClass sets them when the
            // table is built, and InitVars re-reads them by column name after deserialization or
            // Clone.
            private DataColumn columnDefId;
            private DataColumn columnGuid;
            private DataColumn columnName;
            private DataColumn columnTreeId;

            // InitClass runs between BeginInit and EndInit, the ISupportInitialize pair through
            // which DataTable defers finishing its setup until every column and constraint is in
            // place.
            public SetsDefsDataTable()
            {
                // The name is set first, so ESSets.InitVars finds this table under "SetsDefs".
                this.TableName = "SetsDefs";
                this.BeginInit();
                this.InitClass();
                this.EndInit();
            }

            // The base constructor rebuilds columns and constraints from the serialized data.
            // Running InitClass again would try to add columns that already exist, so InitVars
            // only binds the fields to the restored columns.
            protected SetsDefsDataTable(SerializationInfo info, StreamingContext context)
                : base(info, context)
            {
                this.InitVars();
            }

            public DataColumn DefIdColumn
            {
                get { return this.columnDefId; }
            }

            public DataColumn GuidColumn
            {
                get { return this.columnGuid; }
            }

            public DataColumn NameColumn
            {
                get { return this.columnName; }
            }

            public DataColumn TreeIdColumn
            {
                get { return this.columnTreeId; }
            }

            // Browsable(false) hides Count from property grids. It equals Rows.Count and so also
            // counts rows marked Deleted that have not been accepted yet.
            [Browsable(false)]
            public int Count
            {
                get { return this.Rows.Count; }
            }

            // Casts Rows[index]; an index outside 0..Count-1 throws from the row collection.
            public SetsDefsRow this[int index]
            {
                get { return (SetsDefsRow)this.Rows[index]; }
            }

            // The row must come from NewSetsDefsRow on this table. Adding throws
            // NoNullAllowedException while Guid or Name is still DBNull, and ConstraintException
            // when the DefId is already in use.
            public void AddSetsDefsRow(SetsDefsRow row)
            {
                this.Rows.Add(row);
            }

            // NewRow goes through NewRowFromBuilder, so the result is a detached SetsDefsRow whose
            // DefId already holds the next auto-increment value, even if the row is never added.
            public SetsDefsRow NewSetsDefsRow()
            {
                return (SetsDefsRow)this.NewRow();
            }

            // Rows.Remove takes the row out altogether instead of marking it Deleted, so the
            // removal is not kept as a pending change and RejectChanges cannot bring it back.
            public void RemoveSetsDefsRow(SetsDefsRow row)
            {
                this.Rows.Remove(row);
            }

            // Searches through the primary key set in InitClass and returns null when no row has
            // that DefId. In a fresh table, the first row made by NewSetsDefsRow has DefId -1, so
            // FindByDefId(-1) finds it once it is added.
            public SetsDefsRow FindByDefId(int defId)
            {
                return (SetsDefsRow)this.Rows.Find(new object[] { defId });
            }

            // base.Clone builds the copy through CreateInstance with new columns of its own.
            // InitVars re-binds the copy's column fields; without it, the copy's typed rows would
            // index by columns that belong to this table.
            public override DataTable Clone()
            {
                SetsDefsDataTable cln = (SetsDefsDataTable)base.Clone();
                cln.InitVars();
                return cln;
            }

            // Lets the base Clone and Copy create a SetsDefsDataTable rather than a plain
            // DataTable, which the cast in Clone needs.
            protected override DataTable CreateInstance()
            {
                return new SetsDefsDataTable();
            }

            // Binds the fields by column name. A missing column leaves its field null, and every
            // typed accessor that uses it then fails.
            internal void InitVars()
            {
                this.columnDefId = this.Columns["DefId"];
                this.columnGuid = this.Columns["Guid"];
                this.columnName = this.Columns["Name"];
                this.columnTreeId = this.Columns["TreeId"];
            }

            private void InitClass()
            {
                // Columns are added in this order, which is also their ordinal order in the table.
                this.columnDefId = new DataColumn("DefId", typeof(int), null, MappingType.Element);
                this.Columns.Add(this.columnDefId);
                this.columnGuid = new DataColumn("Guid", typeof(Guid), null, MappingType.Element);
                this.Columns.Add(this.columnGuid);
                this.columnName = new DataColumn("Name", typeof(string), null, MappingType.Element);
                this.Columns.Add(this.columnName);
                this.columnTreeId = new DataColumn("TreeId", typeof(int), null, MappingType.Element);
                this.Columns.Add(this.columnTreeId);
                // Seed -1 with step -1 numbers local rows downward: the first new row gets -1, the
                // next -2, then -3. These never coincide with zero or positive DefId values loaded
                // into the table.
                this.columnDefId.AutoIncrement = true;
                this.columnDefId.AutoIncrementSeed = -1;
                this.columnDefId.AutoIncrementStep = -1;
                // DefId, Guid and Name reject DBNull. TreeId stays nullable, which is the one
                // column the class attribute lists in AllowDBNullColumns.
                this.columnDefId.AllowDBNull = false;
                this.columnGuid.AllowDBNull = false;
                this.columnName.AllowDBNull = false;
                // The final true makes DefId the table's PrimaryKey, which Rows.Find in
                // FindByDefId needs; a second row with the same DefId throws ConstraintException.
                this.Constraints.Add(new UniqueConstraint("PK_SetsDefs", new DataColumn[] { this.columnDefId }, true));
            }

            // The base builds its rows through this, so rows in this table are SetsDefsRow and the
            // casts elsewhere hold.
            protected override DataRow NewRowFromBuilder(DataRowBuilder builder)
            {
                return new SetsDefsRow(builder);
            }

            // Tells the base which row class to use where it needs the type, such as when it
            // creates the row arrays returned by Select.
            protected override Type GetRowType()
            {
                return typeof(SetsDefsRow);
            }

            // A lazy iterator over Rows that also yields rows marked Deleted, whose column values
            // throw DeletedRowInaccessibleException when read.
            public IEnumerator<SetsDefsRow> GetEnumerator()
            {
                foreach (DataRow row in this.Rows)
                    yield return (SetsDefsRow)row;
            }

            // The non-generic IEnumerable hands back the typed iterator.
            System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
            {
                return this.GetEnumerator();
            }
        }

        public partial class SetsDefsRow : DataRow
        {
            /// <summary>
            /// The owning typed table, fixed once in the constructor; every accessor below indexes
            /// by its column properties.
            /// </summary>
            private SetsDefsDataTable tableSetsDefs;

            /// <summary>
            /// Internal, so rows come only from the table's NewRowFromBuilder and cannot be created
            /// directly from outside this assembly.
            /// </summary>
            internal SetsDefsRow(DataRowBuilder rb)
                : base(rb)
            {
                // The DataRowBuilder has already attached the row to its table when the base
                // constructor returns, which is why the cast can run here.
                this.tableSetsDefs = (SetsDefsDataTable)this.Table;
            }

            public int DefId
            {
                get { return (int)this[this.tableSetsDefs.DefIdColumn]; }
                set { this[this.tableSetsDefs.DefIdColumn] = value; }
            }

            public Guid Guid
            {
                // Guid has no default, so reading it from a new row before assigning it casts
                // DBNull and throws InvalidCastException. Name behaves the same way.
                get { return (Guid)this[this.tableSetsDefs.GuidColumn]; }
                set { this[this.tableSetsDefs.GuidColumn] = value; }
            }

            public string Name
            {
                get { return (string)this[this.tableSetsDefs.NameColumn]; }
                set { this[this.tableSetsDefs.NameColumn] = value; }
            }

            public int TreeId
            {
                // On a row where TreeId is DBNull the cast throws InvalidCastException, so
                // IsTreeIdNull has to be checked first.
                get { return (int)this[this.tableSetsDefs.TreeIdColumn]; }
                set { this[this.tableSetsDefs.TreeIdColumn] = value; }
            }

            public bool IsTreeIdNull()
            {
                return this.IsNull(this.tableSetsDefs.TreeIdColumn);
            }

            public void SetTreeIdNull()
            {
                // Convert.DBNull is DBNull.Value, and this is the way to clear TreeId because the
                // int setter cannot take null.
                this[this.tableSetsDefs.TreeIdColumn] = Convert.DBNull;
            }
        }

        [DALExtendedProp(DalManaged = true, Persistent = true, Owner = true, ProvideHistory = HistoryType.None, Synchronizable = false, Version = 1, AllowDBNullColumns = new string[] { "NodeId", "ParentId" })]
        [Serializable]
        public partial class SetsDataTable : DataTable, IEnumerable<SetsRow>
        {
            // Column references for set rows. ParentId is the child column of the FK_Sets_Sets
            // relation the DataSet adds, and it points at the Id of another row in this same
            // table.
            private DataColumn columnId;
            private DataColumn columnGuid;
            private DataColumn columnName;
            private DataColumn columnDefId;
            private DataColumn columnNodeId;
            private DataColumn columnParentId;

            public SetsDataTable()
            {
                // "Sets" is the name that ESSets.InitVars looks up.
                this.TableName = "Sets";
                this.BeginInit();
                this.InitClass();
                this.EndInit();
            }

            protected SetsDataTable(SerializationInfo info, StreamingContext context)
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

            public DataColumn DefIdColumn
            {
                get { return this.columnDefId; }
            }

            public DataColumn NodeIdColumn
            {
                get { return this.columnNodeId; }
            }

            public DataColumn ParentIdColumn
            {
                get { return this.columnParentId; }
            }

            [Browsable(false)]
            public int Count
            {
                get { return this.Rows.Count; }
            }

            public SetsRow this[int index]
            {
                get { return (SetsRow)this.Rows[index]; }
            }

            public void AddSetsRow(SetsRow row)
            {
                this.Rows.Add(row);
            }

            public SetsRow NewSetsRow()
            {
                return (SetsRow)this.NewRow();
            }

            public void RemoveSetsRow(SetsRow row)
            {
                this.Rows.Remove(row);
            }

            // Looks up by Id through the primary key and returns null when it is absent. Parents
            // are resolved the same way: a child whose ParentId is 3 sits under FindById(3).
            public SetsRow FindById(int id)
            {
                return (SetsRow)this.Rows.Find(new object[] { id });
            }

            public override DataTable Clone()
            {
                SetsDataTable cln = (SetsDataTable)base.Clone();
                cln.InitVars();
                return cln;
            }

            protected override DataTable CreateInstance()
            {
                return new SetsDataTable();
            }

            internal void InitVars()
            {
                this.columnId = this.Columns["Id"];
                this.columnGuid = this.Columns["Guid"];
                this.columnName = this.Columns["Name"];
                this.columnDefId = this.Columns["DefId"];
                this.columnNodeId = this.Columns["NodeId"];
                this.columnParentId = this.Columns["ParentId"];
            }

            private void InitClass()
            {
                this.columnId = new DataColumn("Id", typeof(int), null, MappingType.Element);
                this.Columns.Add(this.columnId);
                this.columnGuid = new DataColumn("Guid", typeof(Guid), null, MappingType.Element);
                this.Columns.Add(this.columnGuid);
                this.columnName = new DataColumn("Name", typeof(string), null, MappingType.Element);
                this.Columns.Add(this.columnName);
                this.columnDefId = new DataColumn("DefId", typeof(int), null, MappingType.Element);
                this.Columns.Add(this.columnDefId);
                this.columnNodeId = new DataColumn("NodeId", typeof(int), null, MappingType.Element);
                this.Columns.Add(this.columnNodeId);
                this.columnParentId = new DataColumn("ParentId", typeof(int), null, MappingType.Element);
                this.Columns.Add(this.columnParentId);
                // Same downward numbering as in SetsDefs, so new sets get Id -1, -2, and so on. A
                // locally created child can point its ParentId at such a negative Id, and under
                // the cascade update rule a later change of the parent's Id is copied into the
                // child.
                this.columnId.AutoIncrement = true;
                this.columnId.AutoIncrementSeed = -1;
                this.columnId.AutoIncrementStep = -1;
                // Id, Guid, Name and DefId reject DBNull. NodeId and ParentId, the columns listed
                // in AllowDBNullColumns, stay nullable, and a null ParentId marks a set that has
                // no parent row.
                this.columnId.AllowDBNull = false;
                this.columnGuid.AllowDBNull = false;
                this.columnName.AllowDBNull = false;
                this.columnDefId.AllowDBNull = false;
                // Makes Id the PrimaryKey; this unique key is also the parent column that ParentId
                // values are checked against.
                this.Constraints.Add(new UniqueConstraint("PK_Sets", new DataColumn[] { this.columnId }, true));
            }

            protected override DataRow NewRowFromBuilder(DataRowBuilder builder)
            {
                return new SetsRow(builder);
            }

            protected override Type GetRowType()
            {
                return typeof(SetsRow);
            }

            public IEnumerator<SetsRow> GetEnumerator()
            {
                foreach (DataRow row in this.Rows)
                    yield return (SetsRow)row;
            }

            System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
            {
                return this.GetEnumerator();
            }
        }

        public partial class SetsRow : DataRow
        {
            private SetsDataTable tableSets;

            internal SetsRow(DataRowBuilder rb)
                : base(rb)
            {
                this.tableSets = (SetsDataTable)this.Table;
            }

            public int Id
            {
                get { return (int)this[this.tableSets.IdColumn]; }
                set { this[this.tableSets.IdColumn] = value; }
            }

            public Guid Guid
            {
                get { return (Guid)this[this.tableSets.GuidColumn]; }
                set { this[this.tableSets.GuidColumn] = value; }
            }

            public string Name
            {
                get { return (string)this[this.tableSets.NameColumn]; }
                set { this[this.tableSets.NameColumn] = value; }
            }

            public int DefId
            {
                get { return (int)this[this.tableSets.DefIdColumn]; }
                set { this[this.tableSets.DefIdColumn] = value; }
            }

            public int NodeId
            {
                // NodeId is nullable, so reading it where it is DBNull throws
                // InvalidCastException; check IsNodeIdNull first.
                get { return (int)this[this.tableSets.NodeIdColumn]; }
                set { this[this.tableSets.NodeIdColumn] = value; }
            }

            public bool IsNodeIdNull()
            {
                return this.IsNull(this.tableSets.NodeIdColumn);
            }

            public void SetNodeIdNull()
            {
                this[this.tableSets.NodeIdColumn] = Convert.DBNull;
            }

            public int ParentId
            {
                // While constraints are enforced, setting ParentId to an Id that no row in the
                // table has violates the foreign key. Reading it on a set without a parent throws,
                // as NodeId does.
                get { return (int)this[this.tableSets.ParentIdColumn]; }
                set { this[this.tableSets.ParentIdColumn] = value; }
            }

            public bool IsParentIdNull()
            {
                return this.IsNull(this.tableSets.ParentIdColumn);
            }

            public void SetParentIdNull()
            {
                // Turns the row into a set without a parent, so deleting its former parent no
                // longer cascades to it.
                this[this.tableSets.ParentIdColumn] = Convert.DBNull;
            }
        }

        [DALExtendedProp(DalManaged = true, Persistent = true, Owner = true, ProvideHistory = HistoryType.None, Synchronizable = false, Version = 1)]
        [Serializable]
        public partial class AttribsInSetsDataTable : DataTable, IEnumerable<AttribsInSetsRow>
        {
            /// <summary>
            /// Three int columns: an auto-numbered Id and the required SetId and AttribId. The
            /// constructor relates only Sets to itself, so nothing set up here checks SetId against
            /// Sets.Id or cascades a set's deletion to these rows.
            /// </summary>
            private DataColumn columnId;
            private DataColumn columnSetId;
            private DataColumn columnAttribId;

            public AttribsInSetsDataTable()
            {
                this.TableName = "AttribsInSets";
                this.BeginInit();
                this.InitClass();
                this.EndInit();
            }

            protected AttribsInSetsDataTable(SerializationInfo info, StreamingContext context)
                : base(info, context)
            {
                this.InitVars();
            }

            public DataColumn IdColumn
            {
                get { return this.columnId; }
            }

            public DataColumn SetIdColumn
            {
                get { return this.columnSetId; }
            }

            public DataColumn AttribIdColumn
            {
                get { return this.columnAttribId; }
            }

            [Browsable(false)]
            public int Count
            {
                get { return this.Rows.Count; }
            }

            public AttribsInSetsRow this[int index]
            {
                get { return (AttribsInSetsRow)this.Rows[index]; }
            }

            public void AddAttribsInSetsRow(AttribsInSetsRow row)
            {
                this.Rows.Add(row);
            }

            public AttribsInSetsRow NewAttribsInSetsRow()
            {
                return (AttribsInSetsRow)this.NewRow();
            }

            public void RemoveAttribsInSetsRow(AttribsInSetsRow row)
            {
                this.Rows.Remove(row);
            }

            public AttribsInSetsRow FindById(int id)
            {
                // Only Id is keyed, so this is the one direct lookup; finding rows by SetId needs
                // Select or a scan.
                return (AttribsInSetsRow)this.Rows.Find(new object[] { id });
            }

            public override DataTable Clone()
            {
                AttribsInSetsDataTable cln = (AttribsInSetsDataTable)base.Clone();
                cln.InitVars();
                return cln;
            }

            protected override DataTable CreateInstance()
            {
                return new AttribsInSetsDataTable();
            }

            internal void InitVars()
            {
                this.columnId = this.Columns["Id"];
                this.columnSetId = this.Columns["SetId"];
                this.columnAttribId = this.Columns["AttribId"];
            }

            private void InitClass()
            {
                this.columnId = new DataColumn("Id", typeof(int), null, MappingType.Element);
                this.Columns.Add(this.columnId);
                this.columnSetId = new DataColumn("SetId", typeof(int), null, MappingType.Element);
                this.Columns.Add(this.columnSetId);
                this.columnAttribId = new DataColumn("AttribId", typeof(int), null, MappingType.Element);
                this.Columns.Add(this.columnAttribId);
                // Id fills itself from the downward counter. A row added with SetId or AttribId
                // still unset throws NoNullAllowedException.
                this.columnId.AutoIncrement = true;
                this.columnId.AutoIncrementSeed = -1;
                this.columnId.AutoIncrementStep = -1;
                this.columnId.AllowDBNull = false;
                this.columnSetId.AllowDBNull = false;
                this.columnAttribId.AllowDBNull = false;
                // The key covers Id only, so the same SetId and AttribId pair may appear in
                // several rows.
                this.Constraints.Add(new UniqueConstraint("PK_AttribsInSets", new DataColumn[] { this.columnId }, true));
            }

            protected override DataRow NewRowFromBuilder(DataRowBuilder builder)
            {
                return new AttribsInSetsRow(builder);
            }

            protected override Type GetRowType()
            {
                return typeof(AttribsInSetsRow);
            }

            public IEnumerator<AttribsInSetsRow> GetEnumerator()
            {
                foreach (DataRow row in this.Rows)
                    yield return (AttribsInSetsRow)row;
            }

            System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
            {
                return this.GetEnumerator();
            }
        }

        public partial class AttribsInSetsRow : DataRow
        {
            private AttribsInSetsDataTable tableAttribsInSets;

            internal AttribsInSetsRow(DataRowBuilder rb)
                : base(rb)
            {
                this.tableAttribsInSets = (AttribsInSetsDataTable)this.Table;
            }

            public int Id
            {
                get { return (int)this[this.tableAttribsInSets.IdColumn]; }
                set { this[this.tableAttribsInSets.IdColumn] = value; }
            }

            public int SetId
            {
                get { return (int)this[this.tableAttribsInSets.SetIdColumn]; }
                set { this[this.tableAttribsInSets.SetIdColumn] = value; }
            }

            public int AttribId
            {
                get { return (int)this[this.tableAttribsInSets.AttribIdColumn]; }
                set { this[this.tableAttribsInSets.AttribIdColumn] = value; }
            }
        }

        [DALExtendedProp(DalManaged = true, Persistent = true, Owner = true, ProvideHistory = HistoryType.None, Synchronizable = false, Version = 1)]
        [Serializable]
        public partial class ElemsInSetsDataTable : DataTable, IEnumerable<ElemsInSetsRow>
        {
            /// <summary>
            /// Four columns: an auto-numbered Id, a required Guid, and the two required int columns
            /// SetId and ElementId.
            /// </summary>
            private DataColumn columnId;
            private DataColumn columnGuid;
            private DataColumn columnSetId;
            private DataColumn columnElementId;

            public ElemsInSetsDataTable()
            {
                this.TableName = "ElemsInSets";
                this.BeginInit();
                this.InitClass();
                this.EndInit();
            }

            protected ElemsInSetsDataTable(SerializationInfo info, StreamingContext context)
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

            public DataColumn SetIdColumn
            {
                get { return this.columnSetId; }
            }

            public DataColumn ElementIdColumn
            {
                get { return this.columnElementId; }
            }

            [Browsable(false)]
            public int Count
            {
                get { return this.Rows.Count; }
            }

            public ElemsInSetsRow this[int index]
            {
                get { return (ElemsInSetsRow)this.Rows[index]; }
            }

            public void AddElemsInSetsRow(ElemsInSetsRow row)
            {
                this.Rows.Add(row);
            }

            public ElemsInSetsRow NewElemsInSetsRow()
            {
                return (ElemsInSetsRow)this.NewRow();
            }

            public void RemoveElemsInSetsRow(ElemsInSetsRow row)
            {
                // As in the other tables, Rows.Remove detaches the row at once, so it is not left
                // as a pending deletion.
                this.Rows.Remove(row);
            }

            public ElemsInSetsRow FindById(int id)
            {
                return (ElemsInSetsRow)this.Rows.Find(new object[] { id });
            }

            public override DataTable Clone()
            {
                ElemsInSetsDataTable cln = (ElemsInSetsDataTable)base.Clone();
                cln.InitVars();
                return cln;
            }

            protected override DataTable CreateInstance()
            {
                return new ElemsInSetsDataTable();
            }

            internal void InitVars()
            {
                this.columnId = this.Columns["Id"];
                this.columnGuid = this.Columns["Guid"];
                this.columnSetId = this.Columns["SetId"];
                this.columnElementId = this.Columns["ElementId"];
            }

            private void InitClass()
            {
                this.columnId = new DataColumn("Id", typeof(int), null, MappingType.Element);
                this.Columns.Add(this.columnId);
                this.columnGuid = new DataColumn("Guid", typeof(Guid), null, MappingType.Element);
                this.Columns.Add(this.columnGuid);
                this.columnSetId = new DataColumn("SetId", typeof(int), null, MappingType.Element);
                this.Columns.Add(this.columnSetId);
                this.columnElementId = new DataColumn("ElementId", typeof(int), null, MappingType.Element);
                this.Columns.Add(this.columnElementId);
                this.columnId.AutoIncrement = true;
                this.columnId.AutoIncrementSeed = -1;
                this.columnId.AutoIncrementStep = -1;
                this.columnId.AllowDBNull = false;
                // Guid has no default value, so it must be assigned, for example from
                // Guid.NewGuid(), before AddElemsInSetsRow, or the add throws
                // NoNullAllowedException.
                this.columnGuid.AllowDBNull = false;
                this.columnSetId.AllowDBNull = false;
                this.columnElementId.AllowDBNull = false;
                // Uniqueness is enforced on Id only, so the same ElementId may be listed under one
                // SetId more than once.
                this.Constraints.Add(new UniqueConstraint("PK_ElemsInSets", new DataColumn[] { this.columnId }, true));
            }

            protected override DataRow NewRowFromBuilder(DataRowBuilder builder)
            {
                return new ElemsInSetsRow(builder);
            }

            protected override Type GetRowType()
            {
                return typeof(ElemsInSetsRow);
            }

            public IEnumerator<ElemsInSetsRow> GetEnumerator()
            {
                foreach (DataRow row in this.Rows)
                    yield return (ElemsInSetsRow)row;
            }

            System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
            {
                return this.GetEnumerator();
            }
        }

        public partial class ElemsInSetsRow : DataRow
        {
            private ElemsInSetsDataTable tableElemsInSets;

            internal ElemsInSetsRow(DataRowBuilder rb)
                : base(rb)
            {
                this.tableElemsInSets = (ElemsInSetsDataTable)this.Table;
            }

            public int Id
            {
                get { return (int)this[this.tableElemsInSets.IdColumn]; }
                set { this[this.tableElemsInSets.IdColumn] = value; }
            }

            public Guid Guid
            {
                // Throws InvalidCastException on a new row until a Guid has been assigned.
                get { return (Guid)this[this.tableElemsInSets.GuidColumn]; }
                set { this[this.tableElemsInSets.GuidColumn] = value; }
            }

            public int SetId
            {
                get { return (int)this[this.tableElemsInSets.SetIdColumn]; }
                set { this[this.tableElemsInSets.SetIdColumn] = value; }
            }

            public int ElementId
            {
                get { return (int)this[this.tableElemsInSets.ElementIdColumn]; }
                set { this[this.tableElemsInSets.ElementIdColumn] = value; }
            }
        }

        [DALExtendedProp(DalManaged = true, Persistent = true, Owner = true, ProvideHistory = HistoryType.None, Synchronizable = false, Version = 1)]
        [Serializable]
        public partial class SetsPropagatedAttribsDataTable : DataTable, IEnumerable<SetsPropagatedAttribsRow>
        {
            /// <summary>
            /// DefId here is a plain int column, and the constructor sets up nothing that relates
            /// it to SetsDefs.DefId.
            /// </summary>
            private DataColumn columnId;
            private DataColumn columnDefId;
            private DataColumn columnAttribTypeId;

            public SetsPropagatedAttribsDataTable()
            {
                this.TableName = "SetsPropagatedAttribs";
                this.BeginInit();
                this.InitClass();
                this.EndInit();
            }

            protected SetsPropagatedAttribsDataTable(SerializationInfo info, StreamingContext context)
                : base(info, context)
            {
                this.InitVars();
            }

            public DataColumn IdColumn
            {
                get { return this.columnId; }
            }

            public DataColumn DefIdColumn
            {
                get { return this.columnDefId; }
            }

            public DataColumn AttribTypeIdColumn
            {
                get { return this.columnAttribTypeId; }
            }

            [Browsable(false)]
            public int Count
            {
                get { return this.Rows.Count; }
            }

            public SetsPropagatedAttribsRow this[int index]
            {
                get { return (SetsPropagatedAttribsRow)this.Rows[index]; }
            }

            public void AddSetsPropagatedAttribsRow(SetsPropagatedAttribsRow row)
            {
                this.Rows.Add(row);
            }

            public SetsPropagatedAttribsRow NewSetsPropagatedAttribsRow()
            {
                return (SetsPropagatedAttribsRow)this.NewRow();
            }

            public void RemoveSetsPropagatedAttribsRow(SetsPropagatedAttribsRow row)
            {
                this.Rows.Remove(row);
            }

            public SetsPropagatedAttribsRow FindById(int id)
            {
                // Returns null when no row has that Id; rows for a given DefId have to be found
                // with Select or a scan.
                return (SetsPropagatedAttribsRow)this.Rows.Find(new object[] { id });
            }

            public override DataTable Clone()
            {
                SetsPropagatedAttribsDataTable cln = (SetsPropagatedAttribsDataTable)base.Clone();
                cln.InitVars();
                return cln;
            }

            protected override DataTable CreateInstance()
            {
                return new SetsPropagatedAttribsDataTable();
            }

            internal void InitVars()
            {
                this.columnId = this.Columns["Id"];
                this.columnDefId = this.Columns["DefId"];
                this.columnAttribTypeId = this.Columns["AttribTypeId"];
            }

            private void InitClass()
            {
                this.columnId = new DataColumn("Id", typeof(int), null, MappingType.Element);
                this.Columns.Add(this.columnId);
                this.columnDefId = new DataColumn("DefId", typeof(int), null, MappingType.Element);
                this.Columns.Add(this.columnDefId);
                this.columnAttribTypeId = new DataColumn("AttribTypeId", typeof(int), null, MappingType.Element);
                this.Columns.Add(this.columnAttribTypeId);
                // New rows get Id -1, -2, and so on. DefId and AttribTypeId both have to be set
                // before a row can be added.
                this.columnId.AutoIncrement = true;
                this.columnId.AutoIncrementSeed = -1;
                this.columnId.AutoIncrementStep = -1;
                this.columnId.AllowDBNull = false;
                this.columnDefId.AllowDBNull = false;
                this.columnAttribTypeId.AllowDBNull = false;
                // Only Id is unique, so one DefId and AttribTypeId pair may occur in several rows.
                this.Constraints.Add(new UniqueConstraint("PK_SetsPropagatedAttribs", new DataColumn[] { this.columnId }, true));
            }

            protected override DataRow NewRowFromBuilder(DataRowBuilder builder)
            {
                return new SetsPropagatedAttribsRow(builder);
            }

            protected override Type GetRowType()
            {
                return typeof(SetsPropagatedAttribsRow);
            }

            public IEnumerator<SetsPropagatedAttribsRow> GetEnumerator()
            {
                foreach (DataRow row in this.Rows)
                    yield return (SetsPropagatedAttribsRow)row;
            }

            System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
            {
                return this.GetEnumerator();
            }
        }

        public partial class SetsPropagatedAttribsRow : DataRow
        {
            private SetsPropagatedAttribsDataTable tableSetsPropagatedAttribs;

            internal SetsPropagatedAttribsRow(DataRowBuilder rb)
                : base(rb)
            {
                this.tableSetsPropagatedAttribs = (SetsPropagatedAttribsDataTable)this.Table;
            }

            public int Id
            {
                get { return (int)this[this.tableSetsPropagatedAttribs.IdColumn]; }
                set { this[this.tableSetsPropagatedAttribs.IdColumn] = value; }
            }

            public int DefId
            {
                get { return (int)this[this.tableSetsPropagatedAttribs.DefIdColumn]; }
                set { this[this.tableSetsPropagatedAttribs.DefIdColumn] = value; }
            }

            public int AttribTypeId
            {
                get { return (int)this[this.tableSetsPropagatedAttribs.AttribTypeIdColumn]; }
                set { this[this.tableSetsPropagatedAttribs.AttribTypeIdColumn] = value; }
            }
        }

        [DALExtendedProp(DalManaged = true, Persistent = true, Owner = true, ProvideHistory = HistoryType.None, Synchronizable = false, Version = 1)]
        [Serializable]
        public partial class EffCriteriaDataTable : DataTable, IEnumerable<EffCriteriaRow>
        {
            /// <summary>
            /// Each row holds an auto-numbered Id, an int CriteriaDefId and an Expression string.
            /// </summary>
            private DataColumn columnId;
            private DataColumn columnCriteriaDefId;
            private DataColumn columnExpression;

            public EffCriteriaDataTable()
            {
                this.TableName = "EffCriteria";
                this.BeginInit();
                this.InitClass();
                this.EndInit();
            }

            protected EffCriteriaDataTable(SerializationInfo info, StreamingContext context)
                : base(info, context)
            {
                this.InitVars();
            }

            public DataColumn IdColumn
            {
                get { return this.columnId; }
            }

            public DataColumn CriteriaDefIdColumn
            {
                get { return this.columnCriteriaDefId; }
            }

            public DataColumn ExpressionColumn
            {
                get { return this.columnExpression; }
            }

            [Browsable(false)]
            public int Count
            {
                get { return this.Rows.Count; }
            }

            public EffCriteriaRow this[int index]
            {
                get { return (EffCriteriaRow)this.Rows[index]; }
            }

            public void AddEffCriteriaRow(EffCriteriaRow row)
            {
                this.Rows.Add(row);
            }

            public EffCriteriaRow NewEffCriteriaRow()
            {
                // In a fresh table, the first call returns a row with Id -1 and the second a row
                // with Id -2, even if the first row was never added.
                return (EffCriteriaRow)this.NewRow();
            }

            public void RemoveEffCriteriaRow(EffCriteriaRow row)
            {
                this.Rows.Remove(row);
            }

            public EffCriteriaRow FindById(int id)
            {
                // Returns null when no row has that Id.
                return (EffCriteriaRow)this.Rows.Find(new object[] { id });
            }

            public override DataTable Clone()
            {
                EffCriteriaDataTable cln = (EffCriteriaDataTable)base.Clone();
                cln.InitVars();
                return cln;
            }

            protected override DataTable CreateInstance()
            {
                return new EffCriteriaDataTable();
            }

            internal void InitVars()
            {
                this.columnId = this.Columns["Id"];
                this.columnCriteriaDefId = this.Columns["CriteriaDefId"];
                this.columnExpression = this.Columns["Expression"];
            }

            private void InitClass()
            {
                this.columnId = new DataColumn("Id", typeof(int), null, MappingType.Element);
                this.Columns.Add(this.columnId);
                this.columnCriteriaDefId = new DataColumn("CriteriaDefId", typeof(int), null, MappingType.Element);
                this.Columns.Add(this.columnCriteriaDefId);
                // MaxLength keeps its default of -1, so Expression has no length limit in the
                // table.
                this.columnExpression = new DataColumn("Expression", typeof(string), null, MappingType.Element);
                this.Columns.Add(this.columnExpression);
                this.columnId.AutoIncrement = true;
                this.columnId.AutoIncrementSeed = -1;
                this.columnId.AutoIncrementStep = -1;
                this.columnId.AllowDBNull = false;
                this.columnCriteriaDefId.AllowDBNull = false;
                // CriteriaDefId and Expression reject DBNull, so both must be set before
                // AddEffCriteriaRow.
                this.columnExpression.AllowDBNull = false;
                this.Constraints.Add(new UniqueConstraint("PK_EffCriteria", new DataColumn[] { this.columnId }, true));
            }

            protected override DataRow NewRowFromBuilder(DataRowBuilder builder)
            {
                return new EffCriteriaRow(builder);
            }

            protected override Type GetRowType()
            {
                return typeof(EffCriteriaRow);
            }

            public IEnumerator<EffCriteriaRow> GetEnumerator()
            {
                // Yields rows in Rows order, and rows marked Deleted are included, as in the other
                // tables.
                foreach (DataRow row in this.Rows)
                    yield return (EffCriteriaRow)row;
            }

            System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
            {
                return this.GetEnumerator();
            }
        }

        public partial class EffCriteriaRow : DataRow
        {
            private EffCriteriaDataTable tableEffCriteria;

            internal EffCriteriaRow(DataRowBuilder rb)
                : base(rb)
            {
                this.tableEffCriteria = (EffCriteriaDataTable)this.Table;
            }

            public int Id
            {
                get { return (int)this[this.tableEffCriteria.IdColumn]; }
                set { this[this.tableEffCriteria.IdColumn] = value; }
            }

            public int CriteriaDefId
            {
                get { return (int)this[this.tableEffCriteria.CriteriaDefIdColumn]; }
                set { this[this.tableEffCriteria.CriteriaDefIdColumn] = value; }
            }

            public string Expression
            {
                // Reading Expression from a new row before it is assigned throws
                // InvalidCastException. Once the row is in the table the value cannot be set back
                // to DBNull, because AllowDBNull is false.
                get { return (string)this[this.tableEffCriteria.ExpressionColumn]; }
                set { this[this.tableEffCriteria.ExpressionColumn] = value; }
            }
        }
    }
}
