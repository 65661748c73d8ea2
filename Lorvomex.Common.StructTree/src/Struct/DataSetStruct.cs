// Typed DataSet of the struct facades (element kinds, dictionaries, elements and their extra attributes, relation types, relations, structures, starting points, criteria definitions; SetsDefs of the sets facade and EKOperations of the users part as tables it does not own, for joins), written from what the code reads of it; its .xsd is lost.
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
    public partial class DataSetStruct : DataSet
    {
        /// <summary>
        /// Each field points at one table added in the constructor, so the typed properties below
        /// need no lookup by name. The fields and the Tables collection must refer to the same
        /// table objects; the constructor sets this up and InitVars restores it after Clone.
        /// </summary>
        private ElementKindsDataTable tableElementKinds;
        private DictionariesDataTable tableDictionaries;
        private DictionaryExAttributesDataTable tableDictionaryExAttributes;
        private ElementsDataTable tableElements;
        private ElementExAttributesDataTable tableElementExAttributes;
        private RelationTypeDataTable tableRelationType;
        private ElementRelationsDataTable tableElementRelations;
        private StructuresDataTable tableStructures;
        private StructureRelationTypesDataTable tableStructureRelationTypes;
        private StructureRelationsDataTable tableStructureRelations;
        private StartingPointsDataTable tableStartingPoints;
        private CriteriaDefsDataTable tableCriteriaDefs;
        private SetsDefsDataTable tableSetsDefs;
        private EKOperationsDataTable tableEKOperations;

        /// <summary>
        /// Builds all fourteen tables in a fixed order and then one relation. Each table gets its
        /// columns, null rules, auto-increment key and primary key from its own InitClass, which
        /// runs inside that table's constructor.
        /// </summary>
        public DataSetStruct()
        {
            // DataSetName is the name ADO.NET uses for the root element when this set is written
            // to or read from XML.
            this.DataSetName = "DataSetStruct";
            this.tableElementKinds = new ElementKindsDataTable();
            // Tables.Add stores each table under its TableName. InitVars later looks each table up
            // by that same name, so a name changed in a table's constructor must be changed there
            // as well.
            this.Tables.Add(this.tableElementKinds);
            this.tableDictionaries = new DictionariesDataTable();
            this.Tables.Add(this.tableDictionaries);
            this.tableDictionaryExAttributes = new DictionaryExAttributesDataTable();
            this.Tables.Add(this.tableDictionaryExAttributes);
            this.tableElements = new ElementsDataTable();
            this.Tables.Add(this.tableElements);
            this.tableElementExAttributes = new ElementExAttributesDataTable();
            this.Tables.Add(this.tableElementExAttributes);
            this.tableRelationType = new RelationTypeDataTable();
            this.Tables.Add(this.tableRelationType);
            this.tableElementRelations = new ElementRelationsDataTable();
            this.Tables.Add(this.tableElementRelations);
            this.tableStructures = new StructuresDataTable();
            this.Tables.Add(this.tableStructures);
            this.tableStructureRelationTypes = new StructureRelationTypesDataTable();
            this.Tables.Add(this.tableStructureRelationTypes);
            this.tableStructureRelations = new StructureRelationsDataTable();
            this.Tables.Add(this.tableStructureRelations);
            this.tableStartingPoints = new StartingPointsDataTable();
            this.Tables.Add(this.tableStartingPoints);
            this.tableCriteriaDefs = new CriteriaDefsDataTable();
            this.Tables.Add(this.tableCriteriaDefs);
            this.tableSetsDefs = new SetsDefsDataTable();
            this.Tables.Add(this.tableSetsDefs);
            this.tableEKOperations = new EKOperationsDataTable();
            // The relation that follows can be added only after both ElementKinds and Dictionaries
            // are in Tables, because Relations.Add rejects columns of tables that belong to no
            // DataSet or to another one. It is built with createConstraints false, so no foreign
            // key is enforced: a Dictionaries row may have no matching ElementKinds row, and
            // DictionariesRow.ElementKindsRow then returns null. It is the only relation in the
            // set, so no other table can be reached from a row through GetParentRow or
            // GetChildRows.
            this.Tables.Add(this.tableEKOperations);
            // A dictionary is an element kind (same ElementKindId); FDicts reads the kind through DictionariesRow.ElementKindsRow.
            this.Relations.Add(new DataRelation("FK_ElementKinds_Dictionaries", this.tableElementKinds.ElementKindIdColumn, this.tableDictionaries.ElementKindIdColumn, false));
        }

        /// <summary>
        /// Returns the field, not Tables["ElementKinds"]; after Clone, the InitVars call is what
        /// makes this property return the clone's own table.
        /// </summary>
        public ElementKindsDataTable ElementKinds
        {
            get { return this.tableElementKinds; }
        }

        public DictionariesDataTable Dictionaries
        {
            get { return this.tableDictionaries; }
        }

        public DictionaryExAttributesDataTable DictionaryExAttributes
        {
            get { return this.tableDictionaryExAttributes; }
        }

        /// <summary>
        /// Returns the Elements table held in the field; no relation connects it to ElementKinds or
        /// ElementExAttributes, so related rows are found by comparing ElementKindId or ElementId
        /// values.
        /// </summary>
        public ElementsDataTable Elements
        {
            get { return this.tableElements; }
        }

        public ElementExAttributesDataTable ElementExAttributes
        {
            get { return this.tableElementExAttributes; }
        }

        /// <summary>
        /// The property and the table are named in the singular, "RelationType"; CStructureBase
        /// reaches a table of this class through a member named RelationTypes, but a lookup in
        /// Tables must use "RelationType".
        /// </summary>
        public RelationTypeDataTable RelationType
        {
            get { return this.tableRelationType; }
        }

        public ElementRelationsDataTable ElementRelations
        {
            get { return this.tableElementRelations; }
        }

        /// <summary>
        /// CStructureBase takes the column names of StructuresDataTable (StructureId, Guid, Name,
        /// Description, ClassId) to find values in a data reader, so each ColumnName here is also a
        /// name a query must return.
        /// </summary>
        public StructuresDataTable Structures
        {
            get { return this.tableStructures; }
        }

        public StructureRelationTypesDataTable StructureRelationTypes
        {
            get { return this.tableStructureRelationTypes; }
        }

        /// <summary>
        /// CStructureRelation.Read builds its own StructureRelationsDataTable for column names and
        /// does not read this instance.
        /// </summary>
        public StructureRelationsDataTable StructureRelations
        {
            get { return this.tableStructureRelations; }
        }

        public StartingPointsDataTable StartingPoints
        {
            get { return this.tableStartingPoints; }
        }

        public CriteriaDefsDataTable CriteriaDefs
        {
            get { return this.tableCriteriaDefs; }
        }

        /// <summary>
        /// Holds SetsDefs, whose DALExtendedProp has Owner = false, unlike the twelve tables before
        /// it.
        /// </summary>
        public SetsDefsDataTable SetsDefs
        {
            get { return this.tableSetsDefs; }
        }

        public EKOperationsDataTable EKOperations
        {
            get { return this.tableEKOperations; }
        }

        /// <summary>
        /// base.Clone makes a new DataSetStruct with the same tables, columns, constraints and
        /// relations, but no rows. InitVars then binds the typed table fields to the clone's own
        /// tables by name, because those fields are not among what the base copy sets.
        /// </summary>
        public override DataSet Clone()
        {
            DataSetStruct cln = (DataSetStruct)base.Clone();
            cln.InitVars();
            return cln;
        }

        /// <summary>
        /// Binds each field again by table name with a cast. A missing name leaves the field null,
        /// so the matching property returns null, and a table of another class under that name
        /// makes the cast throw InvalidCastException.
        /// </summary>
        internal void InitVars()
        {
            this.tableElementKinds = (ElementKindsDataTable)this.Tables["ElementKinds"];
            this.tableDictionaries = (DictionariesDataTable)this.Tables["Dictionaries"];
            this.tableDictionaryExAttributes = (DictionaryExAttributesDataTable)this.Tables["DictionaryExAttributes"];
            this.tableElements = (ElementsDataTable)this.Tables["Elements"];
            this.tableElementExAttributes = (ElementExAttributesDataTable)this.Tables["ElementExAttributes"];
            this.tableRelationType = (RelationTypeDataTable)this.Tables["RelationType"];
            this.tableElementRelations = (ElementRelationsDataTable)this.Tables["ElementRelations"];
            this.tableStructures = (StructuresDataTable)this.Tables["Structures"];
            this.tableStructureRelationTypes = (StructureRelationTypesDataTable)this.Tables["StructureRelationTypes"];
            this.tableStructureRelations = (StructureRelationsDataTable)this.Tables["StructureRelations"];
            this.tableStartingPoints = (StartingPointsDataTable)this.Tables["StartingPoints"];
            this.tableCriteriaDefs = (CriteriaDefsDataTable)this.Tables["CriteriaDefs"];
            this.tableSetsDefs = (SetsDefsDataTable)this.Tables["SetsDefs"];
            this.tableEKOperations = (EKOperationsDataTable)this.Tables["EKOperations"];
        }

        [DALExtendedProp(DalManaged = true, Persistent = true, Owner = true, ProvideHistory = HistoryType.None, Synchronizable = false, Version = 1, AllowDBNullColumns = new string[] { "BaseTableName", "BaseTableXSDSchema", "RelationTableName", "RelationTableXSDSchema", "SetDefId", "ChangesNotifCtxName", "ChangesNotifCtxKey", "InfoHandler", "BulkInfoHandler" })]
        [Serializable]
        public partial class ElementKindsDataTable : DataTable, IEnumerable<ElementKindsRow>
        {
            // Typed table of element kinds with seventeen columns and the int key ElementKindId.
            // InitClass sets each column field when the table is built in code; InitVars sets it
            // when the columns come from somewhere else, that is, from deserialization or from
            // Clone.
            private DataColumn columnElementKindId;
            private DataColumn columnGuid;
            private DataColumn columnShortcut;
            private DataColumn columnName;
            private DataColumn columnOwner;
            private DataColumn columnElementType;
            private DataColumn columnReplicated;
            // BaseTableName, the two XSD schema columns, RelationTableName, SetDefId and the last
            // four columns are the nine nullable ones. They are exactly the names in the class's
            // AllowDBNullColumns list, so a column added or made required must be changed in both
            // places.
            private DataColumn columnBaseTableName;
            private DataColumn columnBaseTableXSDSchema;
            private DataColumn columnRelationTableName;
            private DataColumn columnRelationTableXSDSchema;
            private DataColumn columnElementBaseRelation;
            private DataColumn columnSetDefId;
            private DataColumn columnChangesNotifCtxName;
            private DataColumn columnChangesNotifCtxKey;
            private DataColumn columnInfoHandler;
            private DataColumn columnBulkInfoHandler;

            // TableName is set before InitClass because the DataSet and InitVars find this table
            // by the name "ElementKinds". BeginInit and EndInit bracket the column and constraint
            // setup.
            public ElementKindsDataTable()
            {
                this.TableName = "ElementKinds";
                this.BeginInit();
                this.InitClass();
                this.EndInit();
            }

            // Deserialization constructor: the base class restores columns, constraints and rows
            // from the stream but does not run InitClass, so every column field stays null until
            // InitVars binds it by column name.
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

            public DataColumn ShortcutColumn
            {
                get { return this.columnShortcut; }
            }

            public DataColumn NameColumn
            {
                get { return this.columnName; }
            }

            public DataColumn OwnerColumn
            {
                get { return this.columnOwner; }
            }

            public DataColumn ElementTypeColumn
            {
                get { return this.columnElementType; }
            }

            public DataColumn ReplicatedColumn
            {
                get { return this.columnReplicated; }
            }

            public DataColumn BaseTableNameColumn
            {
                get { return this.columnBaseTableName; }
            }

            public DataColumn BaseTableXSDSchemaColumn
            {
                get { return this.columnBaseTableXSDSchema; }
            }

            public DataColumn RelationTableNameColumn
            {
                get { return this.columnRelationTableName; }
            }

            public DataColumn RelationTableXSDSchemaColumn
            {
                get { return this.columnRelationTableXSDSchema; }
            }

            public DataColumn ElementBaseRelationColumn
            {
                get { return this.columnElementBaseRelation; }
            }

            public DataColumn SetDefIdColumn
            {
                get { return this.columnSetDefId; }
            }

            public DataColumn ChangesNotifCtxNameColumn
            {
                get { return this.columnChangesNotifCtxName; }
            }

            public DataColumn ChangesNotifCtxKeyColumn
            {
                get { return this.columnChangesNotifCtxKey; }
            }

            public DataColumn InfoHandlerColumn
            {
                get { return this.columnInfoHandler; }
            }

            public DataColumn BulkInfoHandlerColumn
            {
                get { return this.columnBulkInfoHandler; }
            }

            // Returns Rows.Count; Browsable(false) keeps it out of designer property grids.
            [Browsable(false)]
            public int Count
            {
                get { return this.Rows.Count; }
            }

            // Casts the row at the given position; an index outside 0 to Count-1 makes the Rows
            // indexer throw IndexOutOfRangeException.
            public ElementKindsRow this[int index]
            {
                get { return (ElementKindsRow)this.Rows[index]; }
            }

            // Rows.Add checks every rule set in InitClass. A duplicate ElementKindId violates
            // PK_ElementKinds and throws ConstraintException, and DBNull in a required column,
            // such as Shortcut or Owner left unset, throws NoNullAllowedException.
            public void AddElementKindsRow(ElementKindsRow row)
            {
                this.Rows.Add(row);
            }

            // NewRow goes through NewRowFromBuilder, so the result is an ElementKindsRow. It stays
            // detached until AddElementKindsRow, but it already has the next negative
            // ElementKindId from AutoIncrement.
            public ElementKindsRow NewElementKindsRow()
            {
                return (ElementKindsRow)this.NewRow();
            }

            // Rows.Remove drops the row outright, the same as Delete followed by AcceptChanges, so
            // no row in the Deleted state is left for a later update to act on.
            public void RemoveElementKindsRow(ElementKindsRow row)
            {
                this.Rows.Remove(row);
            }

            // Rows.Find searches the primary key set by PK_ElementKinds and returns null when no
            // row has that value. Example: on a new table, after two rows made with
            // NewElementKindsRow are added, FindByElementKindId(-2) returns the second.
            public ElementKindsRow FindByElementKindId(int elementKindId)
            {
                return (ElementKindsRow)this.Rows.Find(new object[] { elementKindId });
            }

            // base.Clone creates the copy through CreateInstance and gives it this table's columns
            // and constraints without rows. InitVars then points the column fields at the copy's
            // own columns, not at this table's.
            public override DataTable Clone()
            {
                ElementKindsDataTable cln = (ElementKindsDataTable)base.Clone();
                cln.InitVars();
                return cln;
            }

            // Lets the base Clone and Copy create an ElementKindsDataTable instead of a plain
            // DataTable, which the cast in Clone depends on.
            protected override DataTable CreateInstance()
            {
                return new ElementKindsDataTable();
            }

            // Looks up each column by name; the Columns indexer returns null for a missing name. A
            // column renamed in InitClass must be renamed here too, or its field becomes null and
            // the matching Column property and row property fail.
            internal void InitVars()
            {
                this.columnElementKindId = this.Columns["ElementKindId"];
                this.columnGuid = this.Columns["Guid"];
                this.columnShortcut = this.Columns["Shortcut"];
                this.columnName = this.Columns["Name"];
                this.columnOwner = this.Columns["Owner"];
                this.columnElementType = this.Columns["ElementType"];
                this.columnReplicated = this.Columns["Replicated"];
                this.columnBaseTableName = this.Columns["BaseTableName"];
                this.columnBaseTableXSDSchema = this.Columns["BaseTableXSDSchema"];
                this.columnRelationTableName = this.Columns["RelationTableName"];
                this.columnRelationTableXSDSchema = this.Columns["RelationTableXSDSchema"];
                this.columnElementBaseRelation = this.Columns["ElementBaseRelation"];
                this.columnSetDefId = this.Columns["SetDefId"];
                this.columnChangesNotifCtxName = this.Columns["ChangesNotifCtxName"];
                this.columnChangesNotifCtxKey = this.Columns["ChangesNotifCtxKey"];
                this.columnInfoHandler = this.Columns["InfoHandler"];
                this.columnBulkInfoHandler = this.Columns["BulkInfoHandler"];
            }

            // Adds the columns in a fixed order with their CLR types, then sets the key and null
            // rules. None of the columns gets a default value, so every required column holds
            // DBNull on a new row until it is assigned, except ElementKindId, which AutoIncrement
            // fills.
            private void InitClass()
            {
                this.columnElementKindId = new DataColumn("ElementKindId", typeof(int), null, MappingType.Element);
                this.Columns.Add(this.columnElementKindId);
                this.columnGuid = new DataColumn("Guid", typeof(Guid), null, MappingType.Element);
                this.Columns.Add(this.columnGuid);
                this.columnShortcut = new DataColumn("Shortcut", typeof(string), null, MappingType.Element);
                this.Columns.Add(this.columnShortcut);
                this.columnName = new DataColumn("Name", typeof(string), null, MappingType.Element);
                this.Columns.Add(this.columnName);
                this.columnOwner = new DataColumn("Owner", typeof(string), null, MappingType.Element);
                this.Columns.Add(this.columnOwner);
                this.columnElementType = new DataColumn("ElementType", typeof(int), null, MappingType.Element);
                this.Columns.Add(this.columnElementType);
                this.columnReplicated = new DataColumn("Replicated", typeof(bool), null, MappingType.Element);
                this.Columns.Add(this.columnReplicated);
                this.columnBaseTableName = new DataColumn("BaseTableName", typeof(string), null, MappingType.Element);
                this.Columns.Add(this.columnBaseTableName);
                this.columnBaseTableXSDSchema = new DataColumn("BaseTableXSDSchema", typeof(string), null, MappingType.Element);
                this.Columns.Add(this.columnBaseTableXSDSchema);
                this.columnRelationTableName = new DataColumn("RelationTableName", typeof(string), null, MappingType.Element);
                this.Columns.Add(this.columnRelationTableName);
                this.columnRelationTableXSDSchema = new DataColumn("RelationTableXSDSchema", typeof(string), null, MappingType.Element);
                this.Columns.Add(this.columnRelationTableXSDSchema);
                this.columnElementBaseRelation = new DataColumn("ElementBaseRelation", typeof(int), null, MappingType.Element);
                this.Columns.Add(this.columnElementBaseRelation);
                this.columnSetDefId = new DataColumn("SetDefId", typeof(int), null, MappingType.Element);
                this.Columns.Add(this.columnSetDefId);
                this.columnChangesNotifCtxName = new DataColumn("ChangesNotifCtxName", typeof(string), null, MappingType.Element);
                this.Columns.Add(this.columnChangesNotifCtxName);
                this.columnChangesNotifCtxKey = new DataColumn("ChangesNotifCtxKey", typeof(string), null, MappingType.Element);
                this.Columns.Add(this.columnChangesNotifCtxKey);
                this.columnInfoHandler = new DataColumn("InfoHandler", typeof(string), null, MappingType.Element);
                this.Columns.Add(this.columnInfoHandler);
                this.columnBulkInfoHandler = new DataColumn("BulkInfoHandler", typeof(string), null, MappingType.Element);
                this.Columns.Add(this.columnBulkInfoHandler);
                // ElementKindId counts down from -1 with step -1: rows created in memory get -1,
                // -2, -3 and so on, values that no positive key can equal.
                this.columnElementKindId.AutoIncrement = true;
                this.columnElementKindId.AutoIncrementSeed = -1;
                this.columnElementKindId.AutoIncrementStep = -1;
                this.columnElementKindId.AllowDBNull = false;
                this.columnGuid.AllowDBNull = false;
                this.columnShortcut.AllowDBNull = false;
                this.columnName.AllowDBNull = false;
                this.columnOwner.AllowDBNull = false;
                this.columnElementType.AllowDBNull = false;
                this.columnReplicated.AllowDBNull = false;
                this.columnElementBaseRelation.AllowDBNull = false;
                // The final argument, true, makes this constraint the table's PrimaryKey.
                // FindByElementKindId needs it, because Rows.Find throws
                // MissingPrimaryKeyException on a table without a primary key.
                this.Constraints.Add(new UniqueConstraint("PK_ElementKinds", new DataColumn[] { this.columnElementKindId }, true));
            }

            // The base table calls this whenever it creates a row, both for NewRow and for rows
            // loaded from outside, so every row here is an ElementKindsRow and the casts in the
            // indexer, Find and the enumerator succeed.
            protected override DataRow NewRowFromBuilder(DataRowBuilder builder)
            {
                return new ElementKindsRow(builder);
            }

            // Tells the base DataTable that rows of this table are ElementKindsRow.
            protected override Type GetRowType()
            {
                return typeof(ElementKindsRow);
            }

            // Yields each row, cast to ElementKindsRow, in the order of Rows, so foreach and LINQ
            // work on typed rows without a Cast call.
            public IEnumerator<ElementKindsRow> GetEnumerator()
            {
                foreach (DataRow row in this.Rows)
                    yield return (ElementKindsRow)row;
            }

            // Required because IEnumerable<ElementKindsRow> extends the non-generic IEnumerable;
            // it returns the typed enumerator.
            System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
            {
                return this.GetEnumerator();
            }
        }

        public partial class ElementKindsRow : DataRow
        {
            /// <summary>
            /// Set once in the constructor from this.Table, so each property reaches its DataColumn
            /// without a cast; it stays tied to the table that created the row.
            /// </summary>
            private ElementKindsDataTable tableElementKinds;

            /// <summary>
            /// Internal, so rows come only from the table, whose NewRowFromBuilder passes in the
            /// builder the base DataTable supplies.
            /// </summary>
            internal ElementKindsRow(DataRowBuilder rb)
                : base(rb)
            {
                this.tableElementKinds = (ElementKindsDataTable)this.Table;
            }

            /// <summary>
            /// Unboxes the stored int. AutoIncrement has already filled it when NewRow returns, so
            /// this works even on a row that has not been added yet.
            /// </summary>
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

            /// <summary>
            /// A required string with no default: reading it on a new row before it is assigned
            /// casts DBNull to string and throws InvalidCastException.
            /// </summary>
            public string Shortcut
            {
                get { return (string)this[this.tableElementKinds.ShortcutColumn]; }
                set { this[this.tableElementKinds.ShortcutColumn] = value; }
            }

            public string Name
            {
                get { return (string)this[this.tableElementKinds.NameColumn]; }
                set { this[this.tableElementKinds.NameColumn] = value; }
            }

            public string Owner
            {
                get { return (string)this[this.tableElementKinds.OwnerColumn]; }
                set { this[this.tableElementKinds.OwnerColumn] = value; }
            }

            /// <summary>
            /// Unboxes a required int; a new row holds DBNull here until it is assigned, and the
            /// cast then throws InvalidCastException.
            /// </summary>
            public int ElementType
            {
                get { return (int)this[this.tableElementKinds.ElementTypeColumn]; }
                set { this[this.tableElementKinds.ElementTypeColumn] = value; }
            }

            /// <summary>
            /// Required bool with no default, so a new row holds DBNull here until it is set, and
            /// AddElementKindsRow rejects it until then.
            /// </summary>
            public bool Replicated
            {
                get { return (bool)this[this.tableElementKinds.ReplicatedColumn]; }
                set { this[this.tableElementKinds.ReplicatedColumn] = value; }
            }

            /// <summary>
            /// A nullable column, but the getter casts directly, so DBNull throws
            /// InvalidCastException instead of returning null; call IsBaseTableNameNull first.
            /// </summary>
            public string BaseTableName
            {
                get { return (string)this[this.tableElementKinds.BaseTableNameColumn]; }
                set { this[this.tableElementKinds.BaseTableNameColumn] = value; }
            }

            public bool IsBaseTableNameNull()
            {
                return this.IsNull(this.tableElementKinds.BaseTableNameColumn);
            }

            /// <summary>
            /// Writes Convert.DBNull, the same object as DBNull.Value, which is how the column is
            /// cleared through this class.
            /// </summary>
            public void SetBaseTableNameNull()
            {
                this[this.tableElementKinds.BaseTableNameColumn] = Convert.DBNull;
            }

            public string BaseTableXSDSchema
            {
                get { return (string)this[this.tableElementKinds.BaseTableXSDSchemaColumn]; }
                set { this[this.tableElementKinds.BaseTableXSDSchemaColumn] = value; }
            }

            public bool IsBaseTableXSDSchemaNull()
            {
                return this.IsNull(this.tableElementKinds.BaseTableXSDSchemaColumn);
            }

            public void SetBaseTableXSDSchemaNull()
            {
                this[this.tableElementKinds.BaseTableXSDSchemaColumn] = Convert.DBNull;
            }

            /// <summary>
            /// Same null handling as BaseTableName: check IsRelationTableNameNull before reading,
            /// or a DBNull value throws.
            /// </summary>
            public string RelationTableName
            {
                get { return (string)this[this.tableElementKinds.RelationTableNameColumn]; }
                set { this[this.tableElementKinds.RelationTableNameColumn] = value; }
            }

            public bool IsRelationTableNameNull()
            {
                return this.IsNull(this.tableElementKinds.RelationTableNameColumn);
            }

            public void SetRelationTableNameNull()
            {
                this[this.tableElementKinds.RelationTableNameColumn] = Convert.DBNull;
            }

            public string RelationTableXSDSchema
            {
                get { return (string)this[this.tableElementKinds.RelationTableXSDSchemaColumn]; }
                set { this[this.tableElementKinds.RelationTableXSDSchemaColumn] = value; }
            }

            public bool IsRelationTableXSDSchemaNull()
            {
                return this.IsNull(this.tableElementKinds.RelationTableXSDSchemaColumn);
            }

            public void SetRelationTableXSDSchemaNull()
            {
                this[this.tableElementKinds.RelationTableXSDSchemaColumn] = Convert.DBNull;
            }

            /// <summary>
            /// Required int with no default; unlike SetDefId below, it has no IsNull or SetNull
            /// helper, because the column cannot be DBNull once the row is in the table.
            /// </summary>
            public int ElementBaseRelation
            {
                get { return (int)this[this.tableElementKinds.ElementBaseRelationColumn]; }
                set { this[this.tableElementKinds.ElementBaseRelationColumn] = value; }
            }

            /// <summary>
            /// A nullable int: unboxing DBNull throws InvalidCastException instead of giving 0, so
            /// check IsSetDefIdNull before reading. No relation links it to SetsDefs.DefId, so any
            /// match between the two is made by comparing values.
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

            /// <summary>
            /// After this call, IsSetDefIdNull returns true and the SetDefId getter throws until a
            /// number is stored again.
            /// </summary>
            public void SetSetDefIdNull()
            {
                this[this.tableElementKinds.SetDefIdColumn] = Convert.DBNull;
            }

            /// <summary>
            /// ChangesNotifCtxName and ChangesNotifCtxKey are separate nullable strings; each has
            /// its own IsNull and SetNull pair, and clearing one leaves the other unchanged.
            /// </summary>
            public string ChangesNotifCtxName
            {
                get { return (string)this[this.tableElementKinds.ChangesNotifCtxNameColumn]; }
                set { this[this.tableElementKinds.ChangesNotifCtxNameColumn] = value; }
            }

            public bool IsChangesNotifCtxNameNull()
            {
                return this.IsNull(this.tableElementKinds.ChangesNotifCtxNameColumn);
            }

            public void SetChangesNotifCtxNameNull()
            {
                this[this.tableElementKinds.ChangesNotifCtxNameColumn] = Convert.DBNull;
            }

            public string ChangesNotifCtxKey
            {
                get { return (string)this[this.tableElementKinds.ChangesNotifCtxKeyColumn]; }
                set { this[this.tableElementKinds.ChangesNotifCtxKeyColumn] = value; }
            }

            public bool IsChangesNotifCtxKeyNull()
            {
                return this.IsNull(this.tableElementKinds.ChangesNotifCtxKeyColumn);
            }

            public void SetChangesNotifCtxKeyNull()
            {
                this[this.tableElementKinds.ChangesNotifCtxKeyColumn] = Convert.DBNull;
            }

            /// <summary>
            /// InfoHandler and BulkInfoHandler are plain nullable strings; the row stores them as
            /// text and reads nothing else from them.
            /// </summary>
            public string InfoHandler
            {
                get { return (string)this[this.tableElementKinds.InfoHandlerColumn]; }
                set { this[this.tableElementKinds.InfoHandlerColumn] = value; }
            }

            public bool IsInfoHandlerNull()
            {
                return this.IsNull(this.tableElementKinds.InfoHandlerColumn);
            }

            public void SetInfoHandlerNull()
            {
                this[this.tableElementKinds.InfoHandlerColumn] = Convert.DBNull;
            }

            public string BulkInfoHandler
            {
                get { return (string)this[this.tableElementKinds.BulkInfoHandlerColumn]; }
                set { this[this.tableElementKinds.BulkInfoHandlerColumn] = value; }
            }

            public bool IsBulkInfoHandlerNull()
            {
                return this.IsNull(this.tableElementKinds.BulkInfoHandlerColumn);
            }

            public void SetBulkInfoHandlerNull()
            {
                this[this.tableElementKinds.BulkInfoHandlerColumn] = Convert.DBNull;
            }
        }

        [DALExtendedProp(DalManaged = true, Persistent = true, Owner = true, ProvideHistory = HistoryType.None, Synchronizable = false, Version = 1, AllowDBNullColumns = new string[] { "DefaultElementId", "SuggestedElementId", "NonSetElementId" })]
        [Serializable]
        public partial class DictionariesDataTable : DataTable, IEnumerable<DictionariesRow>
        {
            // Typed table of dictionaries, keyed by ElementKindId. Here the key is not
            // AutoIncrement, so the caller must set it before AddDictionariesRow; a new row holds
            // DBNull there.
            private DataColumn columnElementKindId;
            private DataColumn columnGuid;
            private DataColumn columnDictsType;
            private DataColumn columnChangesLogged;
            private DataColumn columnHasAccount;
            private DataColumn columnEditableInUI;
            // The three element references are Guid columns, unlike the int key. They are the only
            // nullable columns and match the class's AllowDBNullColumns list.
            private DataColumn columnDefaultElementId;
            private DataColumn columnSuggestedElementId;
            private DataColumn columnNonSetElementId;

            // The name "Dictionaries" set here is what the DataSet's InitVars looks up; the
            // relation in the DataSet is found by its own name, not by this one.
            public DictionariesDataTable()
            {
                this.TableName = "Dictionaries";
                this.BeginInit();
                this.InitClass();
                this.EndInit();
            }

            // As with ElementKinds, deserialization skips InitClass, so InitVars must bind the
            // nine column fields before any property is read.
            protected DictionariesDataTable(SerializationInfo info, StreamingContext context)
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

            public DataColumn DictsTypeColumn
            {
                get { return this.columnDictsType; }
            }

            public DataColumn ChangesLoggedColumn
            {
                get { return this.columnChangesLogged; }
            }

            public DataColumn HasAccountColumn
            {
                get { return this.columnHasAccount; }
            }

            public DataColumn EditableInUIColumn
            {
                get { return this.columnEditableInUI; }
            }

            public DataColumn DefaultElementIdColumn
            {
                get { return this.columnDefaultElementId; }
            }

            public DataColumn SuggestedElementIdColumn
            {
                get { return this.columnSuggestedElementId; }
            }

            public DataColumn NonSetElementIdColumn
            {
                get { return this.columnNonSetElementId; }
            }

            [Browsable(false)]
            public int Count
            {
                get { return this.Rows.Count; }
            }

            // Casts the row at the given position; rows of this table are always DictionariesRow,
            // because NewRowFromBuilder creates every row.
            public DictionariesRow this[int index]
            {
                get { return (DictionariesRow)this.Rows[index]; }
            }

            // Throws NoNullAllowedException if ElementKindId was left unset, since the column has
            // neither AutoIncrement nor a default, and ConstraintException if another row already
            // uses that value.
            public void AddDictionariesRow(DictionariesRow row)
            {
                this.Rows.Add(row);
            }

            // The returned row has DBNull in every column, the key included, until the caller
            // assigns values.
            public DictionariesRow NewDictionariesRow()
            {
                return (DictionariesRow)this.NewRow();
            }

            public void RemoveDictionariesRow(DictionariesRow row)
            {
                this.Rows.Remove(row);
            }

            // Finds by the primary key from PK_Dictionaries and returns null when no row has that
            // value; the same int can be passed to ElementKinds.FindByElementKindId to reach the
            // kind without going through the relation.
            public DictionariesRow FindByElementKindId(int elementKindId)
            {
                return (DictionariesRow)this.Rows.Find(new object[] { elementKindId });
            }

            // Gives a row-less copy whose column fields InitVars binds to its own columns; the
            // copy belongs to no DataSet, so it has no FK_ElementKinds_Dictionaries relation.
            public override DataTable Clone()
            {
                DictionariesDataTable cln = (DictionariesDataTable)base.Clone();
                cln.InitVars();
                return cln;
            }

            protected override DataTable CreateInstance()
            {
                return new DictionariesDataTable();
            }

            // A column missing from Columns leaves its field null, and the matching row property
            // then fails when called.
            internal void InitVars()
            {
                this.columnElementKindId = this.Columns["ElementKindId"];
                this.columnGuid = this.Columns["Guid"];
                this.columnDictsType = this.Columns["DictsType"];
                this.columnChangesLogged = this.Columns["ChangesLogged"];
                this.columnHasAccount = this.Columns["HasAccount"];
                this.columnEditableInUI = this.Columns["EditableInUI"];
                this.columnDefaultElementId = this.Columns["DefaultElementId"];
                this.columnSuggestedElementId = this.Columns["SuggestedElementId"];
                this.columnNonSetElementId = this.Columns["NonSetElementId"];
            }

            // DictsType is a required int, and ChangesLogged, HasAccount and EditableInUI are
            // required bools. None has a default, so each must be set on a new row before it is
            // added.
            private void InitClass()
            {
                this.columnElementKindId = new DataColumn("ElementKindId", typeof(int), null, MappingType.Element);
                this.Columns.Add(this.columnElementKindId);
                this.columnGuid = new DataColumn("Guid", typeof(Guid), null, MappingType.Element);
                this.Columns.Add(this.columnGuid);
                this.columnDictsType = new DataColumn("DictsType", typeof(int), null, MappingType.Element);
                this.Columns.Add(this.columnDictsType);
                this.columnChangesLogged = new DataColumn("ChangesLogged", typeof(bool), null, MappingType.Element);
                this.Columns.Add(this.columnChangesLogged);
                this.columnHasAccount = new DataColumn("HasAccount", typeof(bool), null, MappingType.Element);
                this.Columns.Add(this.columnHasAccount);
                this.columnEditableInUI = new DataColumn("EditableInUI", typeof(bool), null, MappingType.Element);
                this.Columns.Add(this.columnEditableInUI);
                this.columnDefaultElementId = new DataColumn("DefaultElementId", typeof(Guid), null, MappingType.Element);
                this.Columns.Add(this.columnDefaultElementId);
                this.columnSuggestedElementId = new DataColumn("SuggestedElementId", typeof(Guid), null, MappingType.Element);
                this.Columns.Add(this.columnSuggestedElementId);
                this.columnNonSetElementId = new DataColumn("NonSetElementId", typeof(Guid), null, MappingType.Element);
                this.Columns.Add(this.columnNonSetElementId);
                this.columnElementKindId.AllowDBNull = false;
                this.columnGuid.AllowDBNull = false;
                this.columnDictsType.AllowDBNull = false;
                this.columnChangesLogged.AllowDBNull = false;
                this.columnHasAccount.AllowDBNull = false;
                this.columnEditableInUI.AllowDBNull = false;
                // ElementKindId is unique here as well as in ElementKinds, so through the relation
                // each element kind has at most one Dictionaries row.
                this.Constraints.Add(new UniqueConstraint("PK_Dictionaries", new DataColumn[] { this.columnElementKindId }, true));
            }

            // Makes every row created or loaded into this table a DictionariesRow.
            protected override DataRow NewRowFromBuilder(DataRowBuilder builder)
            {
                return new DictionariesRow(builder);
            }

            protected override Type GetRowType()
            {
                return typeof(DictionariesRow);
            }

            // Yields typed rows in Rows order; this is what lets foreach over Dictionaries give
            // DictionariesRow directly.
            public IEnumerator<DictionariesRow> GetEnumerator()
            {
                foreach (DataRow row in this.Rows)
                    yield return (DictionariesRow)row;
            }

            System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
            {
                return this.GetEnumerator();
            }
        }

        public partial class DictionariesRow : DataRow
        {
            /// <summary>
            /// The owning table, cast once so each property can reach its column directly.
            /// </summary>
            private DictionariesDataTable tableDictionaries;

            internal DictionariesRow(DataRowBuilder rb)
                : base(rb)
            {
                this.tableDictionaries = (DictionariesDataTable)this.Table;
            }

            public int ElementKindId
            {
                get { return (int)this[this.tableDictionaries.ElementKindIdColumn]; }
                set { this[this.tableDictionaries.ElementKindIdColumn] = value; }
            }

            public Guid Guid
            {
                get { return (Guid)this[this.tableDictionaries.GuidColumn]; }
                set { this[this.tableDictionaries.GuidColumn] = value; }
            }

            /// <summary>
            /// Required int unboxed directly; it is DBNull on a new row until set.
            /// </summary>
            public int DictsType
            {
                get { return (int)this[this.tableDictionaries.DictsTypeColumn]; }
                set { this[this.tableDictionaries.DictsTypeColumn] = value; }
            }

            public bool ChangesLogged
            {
                get { return (bool)this[this.tableDictionaries.ChangesLoggedColumn]; }
                set { this[this.tableDictionaries.ChangesLoggedColumn] = value; }
            }

            public bool HasAccount
            {
                get { return (bool)this[this.tableDictionaries.HasAccountColumn]; }
                set { this[this.tableDictionaries.HasAccountColumn] = value; }
            }

            public bool EditableInUI
            {
                get { return (bool)this[this.tableDictionaries.EditableInUIColumn]; }
                set { this[this.tableDictionaries.EditableInUIColumn] = value; }
            }

            /// <summary>
            /// Looks up FK_ElementKinds_Dictionaries by name in this table's ParentRelations, so it
            /// works only while the table is inside a DataSetStruct. The getter returns null when
            /// no ElementKinds row has this ElementKindId. The setter copies the parent's
            /// ElementKindId into this row, which then has to satisfy PK_Dictionaries.
            /// </summary>
            public ElementKindsRow ElementKindsRow
            {
                get { return (ElementKindsRow)this.GetParentRow(this.Table.ParentRelations["FK_ElementKinds_Dictionaries"]); }
                set { this.SetParentRow(value, this.Table.ParentRelations["FK_ElementKinds_Dictionaries"]); }
            }

            /// <summary>
            /// A nullable Guid: unboxing DBNull throws InvalidCastException, so call
            /// IsDefaultElementIdNull first. Guid.Empty is a stored value here, different from
            /// DBNull.
            /// </summary>
            public Guid DefaultElementId
            {
                get { return (Guid)this[this.tableDictionaries.DefaultElementIdColumn]; }
                set { this[this.tableDictionaries.DefaultElementIdColumn] = value; }
            }

            public bool IsDefaultElementIdNull()
            {
                return this.IsNull(this.tableDictionaries.DefaultElementIdColumn);
            }

            public void SetDefaultElementIdNull()
            {
                this[this.tableDictionaries.DefaultElementIdColumn] = Convert.DBNull;
            }

            /// <summary>
            /// Same handling as DefaultElementId: the value is either a Guid, which may be
            /// Guid.Empty, or DBNull, and only IsSuggestedElementIdNull can tell them apart without
            /// an exception.
            /// </summary>
            public Guid SuggestedElementId
            {
                get { return (Guid)this[this.tableDictionaries.SuggestedElementIdColumn]; }
                set { this[this.tableDictionaries.SuggestedElementIdColumn] = value; }
            }

            public bool IsSuggestedElementIdNull()
            {
                return this.IsNull(this.tableDictionaries.SuggestedElementIdColumn);
            }

            public void SetSuggestedElementIdNull()
            {
                this[this.tableDictionaries.SuggestedElementIdColumn] = Convert.DBNull;
            }

            public Guid NonSetElementId
            {
                get { return (Guid)this[this.tableDictionaries.NonSetElementIdColumn]; }
                set { this[this.tableDictionaries.NonSetElementIdColumn] = value; }
            }

            public bool IsNonSetElementIdNull()
            {
                return this.IsNull(this.tableDictionaries.NonSetElementIdColumn);
            }

            /// <summary>
            /// Clears only NonSetElementId; the other two Guid references keep their values.
            /// </summary>
            public void SetNonSetElementIdNull()
            {
                this[this.tableDictionaries.NonSetElementIdColumn] = Convert.DBNull;
            }
        }

        [DALExtendedProp(DalManaged = true, Persistent = true, Owner = true, ProvideHistory = HistoryType.None, Synchronizable = false, Version = 1, AllowDBNullColumns = new string[] { "StringValue" })]
        [Serializable]
        public partial class DictionaryExAttributesDataTable : DataTable, IEnumerable<DictionaryExAttributesRow>
        {
            // Name and value attributes for a dictionary, tied to it only by the int
            // ElementKindId, since no relation covers this table. Id is the key, counting down
            // from -1 for rows created in memory.
            private DataColumn columnId;
            private DataColumn columnGuid;
            private DataColumn columnElementKindId;
            private DataColumn columnName;
            private DataColumn columnStringValue;

            public DictionaryExAttributesDataTable()
            {
                this.TableName = "DictionaryExAttributes";
                this.BeginInit();
                this.InitClass();
                this.EndInit();
            }

            // The base class rebuilds the five columns from the stream; InitVars reconnects the
            // fields by name.
            protected DictionaryExAttributesDataTable(SerializationInfo info, StreamingContext context)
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

            public DataColumn ElementKindIdColumn
            {
                get { return this.columnElementKindId; }
            }

            public DataColumn NameColumn
            {
                get { return this.columnName; }
            }

            public DataColumn StringValueColumn
            {
                get { return this.columnStringValue; }
            }

            [Browsable(false)]
            public int Count
            {
                get { return this.Rows.Count; }
            }

            public DictionaryExAttributesRow this[int index]
            {
                get { return (DictionaryExAttributesRow)this.Rows[index]; }
            }

            public void AddDictionaryExAttributesRow(DictionaryExAttributesRow row)
            {
                this.Rows.Add(row);
            }

            public DictionaryExAttributesRow NewDictionaryExAttributesRow()
            {
                return (DictionaryExAttributesRow)this.NewRow();
            }

            public void RemoveDictionaryExAttributesRow(DictionaryExAttributesRow row)
            {
                this.Rows.Remove(row);
            }

            // Returns null when no attribute has that Id; looking up by ElementKindId or Name
            // needs Select or a loop, because neither column is a key.
            public DictionaryExAttributesRow FindById(int id)
            {
                return (DictionaryExAttributesRow)this.Rows.Find(new object[] { id });
            }

            public override DataTable Clone()
            {
                DictionaryExAttributesDataTable cln = (DictionaryExAttributesDataTable)base.Clone();
                cln.InitVars();
                return cln;
            }

            protected override DataTable CreateInstance()
            {
                return new DictionaryExAttributesDataTable();
            }

            internal void InitVars()
            {
                this.columnId = this.Columns["Id"];
                this.columnGuid = this.Columns["Guid"];
                this.columnElementKindId = this.Columns["ElementKindId"];
                this.columnName = this.Columns["Name"];
                this.columnStringValue = this.Columns["StringValue"];
            }

            private void InitClass()
            {
                // Id is the only int key and StringValue is the only nullable column; Name is
                // required, so an attribute cannot be added without one.
                this.columnId = new DataColumn("Id", typeof(int), null, MappingType.Element);
                this.Columns.Add(this.columnId);
                this.columnGuid = new DataColumn("Guid", typeof(Guid), null, MappingType.Element);
                this.Columns.Add(this.columnGuid);
                this.columnElementKindId = new DataColumn("ElementKindId", typeof(int), null, MappingType.Element);
                this.Columns.Add(this.columnElementKindId);
                this.columnName = new DataColumn("Name", typeof(string), null, MappingType.Element);
                this.Columns.Add(this.columnName);
                this.columnStringValue = new DataColumn("StringValue", typeof(string), null, MappingType.Element);
                this.Columns.Add(this.columnStringValue);
                // AutoIncrement with seed -1 and step -1: the first three attributes created in
                // memory get Id -1, -2 and -3.
                this.columnId.AutoIncrement = true;
                this.columnId.AutoIncrementSeed = -1;
                this.columnId.AutoIncrementStep = -1;
                this.columnId.AllowDBNull = false;
                this.columnGuid.AllowDBNull = false;
                this.columnElementKindId.AllowDBNull = false;
                this.columnName.AllowDBNull = false;
                // Only Id is unique; two rows with the same ElementKindId and Name are allowed by
                // the table.
                this.Constraints.Add(new UniqueConstraint("PK_DictionaryExAttributes", new DataColumn[] { this.columnId }, true));
            }

            protected override DataRow NewRowFromBuilder(DataRowBuilder builder)
            {
                return new DictionaryExAttributesRow(builder);
            }

            protected override Type GetRowType()
            {
                return typeof(DictionaryExAttributesRow);
            }

            public IEnumerator<DictionaryExAttributesRow> GetEnumerator()
            {
                foreach (DataRow row in this.Rows)
                    yield return (DictionaryExAttributesRow)row;
            }

            System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
            {
                return this.GetEnumerator();
            }
        }

        public partial class DictionaryExAttributesRow : DataRow
        {
            private DictionaryExAttributesDataTable tableDictionaryExAttributes;

            internal DictionaryExAttributesRow(DataRowBuilder rb)
                : base(rb)
            {
                this.tableDictionaryExAttributes = (DictionaryExAttributesDataTable)this.Table;
            }

            public int Id
            {
                get { return (int)this[this.tableDictionaryExAttributes.IdColumn]; }
                set { this[this.tableDictionaryExAttributes.IdColumn] = value; }
            }

            public Guid Guid
            {
                get { return (Guid)this[this.tableDictionaryExAttributes.GuidColumn]; }
                set { this[this.tableDictionaryExAttributes.GuidColumn] = value; }
            }

            public int ElementKindId
            {
                get { return (int)this[this.tableDictionaryExAttributes.ElementKindIdColumn]; }
                set { this[this.tableDictionaryExAttributes.ElementKindIdColumn] = value; }
            }

            public string Name
            {
                get { return (string)this[this.tableDictionaryExAttributes.NameColumn]; }
                set { this[this.tableDictionaryExAttributes.NameColumn] = value; }
            }

            /// <summary>
            /// Nullable text read with a direct cast; DBNull throws InvalidCastException, and an
            /// empty string is a stored value that differs from DBNull.
            /// </summary>
            public string StringValue
            {
                get { return (string)this[this.tableDictionaryExAttributes.StringValueColumn]; }
                set { this[this.tableDictionaryExAttributes.StringValueColumn] = value; }
            }

            /// <summary>
            /// The check to make before reading StringValue, because that getter does not turn
            /// DBNull into null.
            /// </summary>
            public bool IsStringValueNull()
            {
                return this.IsNull(this.tableDictionaryExAttributes.StringValueColumn);
            }

            public void SetStringValueNull()
            {
                this[this.tableDictionaryExAttributes.StringValueColumn] = Convert.DBNull;
            }
        }

        [DALExtendedProp(DalManaged = true, Persistent = true, Owner = true, ProvideHistory = HistoryType.None, Synchronizable = false, Version = 1, AllowDBNullColumns = new string[] { "Description" })]
        [Serializable]
        public partial class ElementsDataTable : DataTable, IEnumerable<ElementsRow>
        {
            // Elements have ten columns: the int key ElementId, a Guid, the int ElementKindId,
            // text columns Shortcut, Title, Description and AccountNo, the bool Active, and the
            // ints Position and ObjVer. Only Description may be DBNull.
            private DataColumn columnElementId;
            private DataColumn columnGuid;
            private DataColumn columnElementKindId;
            private DataColumn columnShortcut;
            private DataColumn columnTitle;
            private DataColumn columnDescription;
            private DataColumn columnActive;
            private DataColumn columnAccountNo;
            private DataColumn columnPosition;
            private DataColumn columnObjVer;

            // The table name "Elements" is what DataSetStruct.InitVars uses to find this table
            // again after Clone.
            public ElementsDataTable()
            {
                this.TableName = "Elements";
                this.BeginInit();
                this.InitClass();
                this.EndInit();
            }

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

            public DataColumn ObjVerColumn
            {
                get { return this.columnObjVer; }
            }

            [Browsable(false)]
            public int Count
            {
                get { return this.Rows.Count; }
            }

            public ElementsRow this[int index]
            {
                get { return (ElementsRow)this.Rows[index]; }
            }

            // The nine required columns must all be set first. AccountNo is required even though
            // it is text, so an element without one needs an explicit value such as an empty
            // string instead of DBNull.
            public void AddElementsRow(ElementsRow row)
            {
                this.Rows.Add(row);
            }

            public ElementsRow NewElementsRow()
            {
                return (ElementsRow)this.NewRow();
            }

            // Removes the row from the collection altogether; ElementExAttributes rows that carry
            // its ElementId are left in place, because no relation or cascade connects them.
            public void RemoveElementsRow(ElementsRow row)
            {
                this.Rows.Remove(row);
            }

            // Searches by the primary key ElementId; a lookup by Guid or Shortcut needs Select or
            // a loop, because neither is a key.
            public ElementsRow FindByElementId(int elementId)
            {
                return (ElementsRow)this.Rows.Find(new object[] { elementId });
            }

            public override DataTable Clone()
            {
                ElementsDataTable cln = (ElementsDataTable)base.Clone();
                cln.InitVars();
                return cln;
            }

            protected override DataTable CreateInstance()
            {
                return new ElementsDataTable();
            }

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
                this.columnObjVer = this.Columns["ObjVer"];
            }

            // Columns are added in the order the row properties expect; the key and null rules are
            // set only after all ten columns exist.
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
                // ObjVer and Position are required ints with no AutoIncrement and no default.
                // Nothing in this table changes ObjVer, so the code that writes a row must set it.
                this.columnObjVer = new DataColumn("ObjVer", typeof(int), null, MappingType.Element);
                this.Columns.Add(this.columnObjVer);
                this.columnElementId.AutoIncrement = true;
                this.columnElementId.AutoIncrementSeed = -1;
                this.columnElementId.AutoIncrementStep = -1;
                this.columnElementId.AllowDBNull = false;
                this.columnGuid.AllowDBNull = false;
                this.columnElementKindId.AllowDBNull = false;
                this.columnShortcut.AllowDBNull = false;
                this.columnTitle.AllowDBNull = false;
                this.columnActive.AllowDBNull = false;
                this.columnAccountNo.AllowDBNull = false;
                this.columnPosition.AllowDBNull = false;
                this.columnObjVer.AllowDBNull = false;
                // Makes ElementId the PrimaryKey used by FindByElementId; ElementKindId gets no
                // index or constraint here.
                this.Constraints.Add(new UniqueConstraint("PK_Elements", new DataColumn[] { this.columnElementId }, true));
            }

            protected override DataRow NewRowFromBuilder(DataRowBuilder builder)
            {
                return new ElementsRow(builder);
            }

            protected override Type GetRowType()
            {
                return typeof(ElementsRow);
            }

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
            /// The Elements table this row belongs to, cast once in the constructor.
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
            /// Read it only after IsDescriptionNull returns false, because DBNull makes this cast
            /// throw InvalidCastException.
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
            /// Required int unboxed directly; like ObjVer it has no default, so reading it on a new
            /// row before it is set throws.
            /// </summary>
            public int Position
            {
                get { return (int)this[this.tableElements.PositionColumn]; }
                set { this[this.tableElements.PositionColumn] = value; }
            }

            /// <summary>
            /// A plain required int; the row does not raise or check it when other properties
            /// change.
            /// </summary>
            public int ObjVer
            {
                get { return (int)this[this.tableElements.ObjVerColumn]; }
                set { this[this.tableElements.ObjVerColumn] = value; }
            }
        }

        [DALExtendedProp(DalManaged = true, Persistent = true, Owner = true, ProvideHistory = HistoryType.None, Synchronizable = false, Version = 1, AllowDBNullColumns = new string[] { "Title", "StringValue", "OriginalCLRType" })]
        [Serializable]
        public partial class ElementExAttributesDataTable : DataTable, IEnumerable<ElementExAttributesRow>
        {
            // Attributes of one element, keyed by ElementExAttrId and tied to Elements only
            // through the int ElementId. The value is stored as text in StringValue with
            // OriginalCLRType beside it; AccessFlag and InheritedFlag are required bools.
            private DataColumn columnElementExAttrId;
            private DataColumn columnGuid;
            private DataColumn columnElementId;
            private DataColumn columnName;
            private DataColumn columnTitle;
            private DataColumn columnStringValue;
            private DataColumn columnOriginalCLRType;
            private DataColumn columnAccessFlag;
            private DataColumn columnInheritedFlag;

            public ElementExAttributesDataTable()
            {
                this.TableName = "ElementExAttributes";
                this.BeginInit();
                this.InitClass();
                this.EndInit();
            }

            // Deserialization leaves all nine column fields null until InitVars looks them up by
            // name.
            protected ElementExAttributesDataTable(SerializationInfo info, StreamingContext context)
                : base(info, context)
            {
                this.InitVars();
            }

            public DataColumn ElementExAttrIdColumn
            {
                get { return this.columnElementExAttrId; }
            }

            public DataColumn GuidColumn
            {
                get { return this.columnGuid; }
            }

            public DataColumn ElementIdColumn
            {
                get { return this.columnElementId; }
            }

            public DataColumn NameColumn
            {
                get { return this.columnName; }
            }

            public DataColumn TitleColumn
            {
                get { return this.columnTitle; }
            }

            public DataColumn StringValueColumn
            {
                get { return this.columnStringValue; }
            }

            public DataColumn OriginalCLRTypeColumn
            {
                get { return this.columnOriginalCLRType; }
            }

            public DataColumn AccessFlagColumn
            {
                get { return this.columnAccessFlag; }
            }

            public DataColumn InheritedFlagColumn
            {
                get { return this.columnInheritedFlag; }
            }

            [Browsable(false)]
            public int Count
            {
                get { return this.Rows.Count; }
            }

            public ElementExAttributesRow this[int index]
            {
                get { return (ElementExAttributesRow)this.Rows[index]; }
            }

            public void AddElementExAttributesRow(ElementExAttributesRow row)
            {
                this.Rows.Add(row);
            }

            public ElementExAttributesRow NewElementExAttributesRow()
            {
                return (ElementExAttributesRow)this.NewRow();
            }

            public void RemoveElementExAttributesRow(ElementExAttributesRow row)
            {
                this.Rows.Remove(row);
            }

            // Returns null when no attribute has that key; ElementId is not indexed, so collecting
            // the attributes of one element means scanning the rows.
            public ElementExAttributesRow FindByElementExAttrId(int elementExAttrId)
            {
                return (ElementExAttributesRow)this.Rows.Find(new object[] { elementExAttrId });
            }

            public override DataTable Clone()
            {
                ElementExAttributesDataTable cln = (ElementExAttributesDataTable)base.Clone();
                cln.InitVars();
                return cln;
            }

            protected override DataTable CreateInstance()
            {
                return new ElementExAttributesDataTable();
            }

            internal void InitVars()
            {
                this.columnElementExAttrId = this.Columns["ElementExAttrId"];
                this.columnGuid = this.Columns["Guid"];
                this.columnElementId = this.Columns["ElementId"];
                this.columnName = this.Columns["Name"];
                this.columnTitle = this.Columns["Title"];
                this.columnStringValue = this.Columns["StringValue"];
                this.columnOriginalCLRType = this.Columns["OriginalCLRType"];
                this.columnAccessFlag = this.Columns["AccessFlag"];
                this.columnInheritedFlag = this.Columns["InheritedFlag"];
            }

            private void InitClass()
            {
                // Title, StringValue and OriginalCLRType are the nullable columns, matching the
                // AllowDBNullColumns list; Name is required even though Title may be empty.
                this.columnElementExAttrId = new DataColumn("ElementExAttrId", typeof(int), null, MappingType.Element);
                this.Columns.Add(this.columnElementExAttrId);
                this.columnGuid = new DataColumn("Guid", typeof(Guid), null, MappingType.Element);
                this.Columns.Add(this.columnGuid);
                this.columnElementId = new DataColumn("ElementId", typeof(int), null, MappingType.Element);
                this.Columns.Add(this.columnElementId);
                this.columnName = new DataColumn("Name", typeof(string), null, MappingType.Element);
                this.Columns.Add(this.columnName);
                this.columnTitle = new DataColumn("Title", typeof(string), null, MappingType.Element);
                this.Columns.Add(this.columnTitle);
                this.columnStringValue = new DataColumn("StringValue", typeof(string), null, MappingType.Element);
                this.Columns.Add(this.columnStringValue);
                this.columnOriginalCLRType = new DataColumn("OriginalCLRType", typeof(string), null, MappingType.Element);
                this.Columns.Add(this.columnOriginalCLRType);
                // AccessFlag and InheritedFlag have no default, so a new row holds DBNull in both,
                // and AddElementExAttributesRow throws NoNullAllowedException unless both are set.
                this.columnAccessFlag = new DataColumn("AccessFlag", typeof(bool), null, MappingType.Element);
                this.Columns.Add(this.columnAccessFlag);
                this.columnInheritedFlag = new DataColumn("InheritedFlag", typeof(bool), null, MappingType.Element);
                this.Columns.Add(this.columnInheritedFlag);
                // ElementExAttrId counts down from -1, so attributes created in memory never take
                // an id already used by a positive key.
                this.columnElementExAttrId.AutoIncrement = true;
                this.columnElementExAttrId.AutoIncrementSeed = -1;
                this.columnElementExAttrId.AutoIncrementStep = -1;
                this.columnElementExAttrId.AllowDBNull = false;
                this.columnGuid.AllowDBNull = false;
                this.columnElementId.AllowDBNull = false;
                this.columnName.AllowDBNull = false;
                this.columnAccessFlag.AllowDBNull = false;
                this.columnInheritedFlag.AllowDBNull = false;
                this.Constraints.Add(new UniqueConstraint("PK_ElementExAttributes", new DataColumn[] { this.columnElementExAttrId }, true));
            }

            // Makes every row created or loaded into this table an ElementExAttributesRow.
            protected override DataRow NewRowFromBuilder(DataRowBuilder builder)
            {
                return new ElementExAttributesRow(builder);
            }

            protected override Type GetRowType()
            {
                return typeof(ElementExAttributesRow);
            }

            public IEnumerator<ElementExAttributesRow> GetEnumerator()
            {
                foreach (DataRow row in this.Rows)
                    yield return (ElementExAttributesRow)row;
            }

            System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
            {
                return this.GetEnumerator();
            }
        }

        public partial class ElementExAttributesRow : DataRow
        {
            private ElementExAttributesDataTable tableElementExAttributes;

            internal ElementExAttributesRow(DataRowBuilder rb)
                : base(rb)
            {
                this.tableElementExAttributes = (ElementExAttributesDataTable)this.Table;
            }

            public int ElementExAttrId
            {
                get { return (int)this[this.tableElementExAttributes.ElementExAttrIdColumn]; }
                set { this[this.tableElementExAttributes.ElementExAttrIdColumn] = value; }
            }

            public Guid Guid
            {
                get { return (Guid)this[this.tableElementExAttributes.GuidColumn]; }
                set { this[this.tableElementExAttributes.GuidColumn] = value; }
            }

            public int ElementId
            {
                get { return (int)this[this.tableElementExAttributes.ElementIdColumn]; }
                set { this[this.tableElementExAttributes.ElementIdColumn] = value; }
            }

            public string Name
            {
                get { return (string)this[this.tableElementExAttributes.NameColumn]; }
                set { this[this.tableElementExAttributes.NameColumn] = value; }
            }

            /// <summary>
            /// A nullable string with a direct cast: check IsTitleNull before reading.
            /// </summary>
            public string Title
            {
                get { return (string)this[this.tableElementExAttributes.TitleColumn]; }
                set { this[this.tableElementExAttributes.TitleColumn] = value; }
            }

            public bool IsTitleNull()
            {
                return this.IsNull(this.tableElementExAttributes.TitleColumn);
            }

            public void SetTitleNull()
            {
                this[this.tableElementExAttributes.TitleColumn] = Convert.DBNull;
            }

            public string StringValue
            {
                get { return (string)this[this.tableElementExAttributes.StringValueColumn]; }
                set { this[this.tableElementExAttributes.StringValueColumn] = value; }
            }

            public bool IsStringValueNull()
            {
                return this.IsNull(this.tableElementExAttributes.StringValueColumn);
            }

            public void SetStringValueNull()
            {
                this[this.tableElementExAttributes.StringValueColumn] = Convert.DBNull;
            }

            /// <summary>
            /// Like StringValue, this may be DBNull, and the row does nothing to keep the two in
            /// step; each has its own IsNull check.
            /// </summary>
            public string OriginalCLRType
            {
                get { return (string)this[this.tableElementExAttributes.OriginalCLRTypeColumn]; }
                set { this[this.tableElementExAttributes.OriginalCLRTypeColumn] = value; }
            }

            public bool IsOriginalCLRTypeNull()
            {
                return this.IsNull(this.tableElementExAttributes.OriginalCLRTypeColumn);
            }

            public void SetOriginalCLRTypeNull()
            {
                this[this.tableElementExAttributes.OriginalCLRTypeColumn] = Convert.DBNull;
            }

            public bool AccessFlag
            {
                get { return (bool)this[this.tableElementExAttributes.AccessFlagColumn]; }
                set { this[this.tableElementExAttributes.AccessFlagColumn] = value; }
            }

            /// <summary>
            /// A required bool unboxed directly; DBNull before the first assignment makes the cast
            /// throw.
            /// </summary>
            public bool InheritedFlag
            {
                get { return (bool)this[this.tableElementExAttributes.InheritedFlagColumn]; }
                set { this[this.tableElementExAttributes.InheritedFlagColumn] = value; }
            }
        }

        [DALExtendedProp(DalManaged = true, Persistent = true, Owner = true, ProvideHistory = HistoryType.None, Synchronizable = false, Version = 1, AllowDBNullColumns = new string[] { "Description" })]
        [Serializable]
        public partial class RelationTypeDataTable : DataTable, IEnumerable<RelationTypeRow>
        {
            // Relation types keyed by RelationTypeId; ClassId is a required Guid and Description
            // the only nullable column. CStructureBase.CreateOrEdit reads these same column names
            // with the "Rt" prefix from a joined query.
            private DataColumn columnRelationTypeId;
            private DataColumn columnGuid;
            private DataColumn columnName;
            private DataColumn columnDescription;
            private DataColumn columnClassId;

            // The name set here, "RelationType", is singular, and InitVars in the DataSet looks it
            // up in that form.
            public RelationTypeDataTable()
            {
                this.TableName = "RelationType";
                this.BeginInit();
                this.InitClass();
                this.EndInit();
            }

            protected RelationTypeDataTable(SerializationInfo info, StreamingContext context)
                : base(info, context)
            {
                this.InitVars();
            }

            public DataColumn RelationTypeIdColumn
            {
                get { return this.columnRelationTypeId; }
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

            public DataColumn ClassIdColumn
            {
                get { return this.columnClassId; }
            }

            [Browsable(false)]
            public int Count
            {
                get { return this.Rows.Count; }
            }

            public RelationTypeRow this[int index]
            {
                get { return (RelationTypeRow)this.Rows[index]; }
            }

            public void AddRelationTypeRow(RelationTypeRow row)
            {
                this.Rows.Add(row);
            }

            public RelationTypeRow NewRelationTypeRow()
            {
                return (RelationTypeRow)this.NewRow();
            }

            public void RemoveRelationTypeRow(RelationTypeRow row)
            {
                this.Rows.Remove(row);
            }

            // Returns null when no type has that id; CStructureBase identifies relation types by
            // Guid, and this table has no lookup by Guid.
            public RelationTypeRow FindByRelationTypeId(int relationTypeId)
            {
                return (RelationTypeRow)this.Rows.Find(new object[] { relationTypeId });
            }

            public override DataTable Clone()
            {
                RelationTypeDataTable cln = (RelationTypeDataTable)base.Clone();
                cln.InitVars();
                return cln;
            }

            protected override DataTable CreateInstance()
            {
                return new RelationTypeDataTable();
            }

            internal void InitVars()
            {
                this.columnRelationTypeId = this.Columns["RelationTypeId"];
                this.columnGuid = this.Columns["Guid"];
                this.columnName = this.Columns["Name"];
                this.columnDescription = this.Columns["Description"];
                this.columnClassId = this.Columns["ClassId"];
            }

            // Five columns, with the int key first; the order does not matter for lookups, because
            // everything here and in CStructureBase goes by column name.
            private void InitClass()
            {
                this.columnRelationTypeId = new DataColumn("RelationTypeId", typeof(int), null, MappingType.Element);
                this.Columns.Add(this.columnRelationTypeId);
                this.columnGuid = new DataColumn("Guid", typeof(Guid), null, MappingType.Element);
                this.Columns.Add(this.columnGuid);
                this.columnName = new DataColumn("Name", typeof(string), null, MappingType.Element);
                this.Columns.Add(this.columnName);
                this.columnDescription = new DataColumn("Description", typeof(string), null, MappingType.Element);
                this.Columns.Add(this.columnDescription);
                this.columnClassId = new DataColumn("ClassId", typeof(Guid), null, MappingType.Element);
                this.Columns.Add(this.columnClassId);
                // New relation types created in memory get -1, -2 and so on as RelationTypeId.
                this.columnRelationTypeId.AutoIncrement = true;
                this.columnRelationTypeId.AutoIncrementSeed = -1;
                this.columnRelationTypeId.AutoIncrementStep = -1;
                this.columnRelationTypeId.AllowDBNull = false;
                this.columnGuid.AllowDBNull = false;
                this.columnName.AllowDBNull = false;
                this.columnClassId.AllowDBNull = false;
                this.Constraints.Add(new UniqueConstraint("PK_RelationType", new DataColumn[] { this.columnRelationTypeId }, true));
            }

            protected override DataRow NewRowFromBuilder(DataRowBuilder builder)
            {
                return new RelationTypeRow(builder);
            }

            protected override Type GetRowType()
            {
                return typeof(RelationTypeRow);
            }

            public IEnumerator<RelationTypeRow> GetEnumerator()
            {
                foreach (DataRow row in this.Rows)
                    yield return (RelationTypeRow)row;
            }

            System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
            {
                return this.GetEnumerator();
            }
        }

        public partial class RelationTypeRow : DataRow
        {
            private RelationTypeDataTable tableRelationType;

            internal RelationTypeRow(DataRowBuilder rb)
                : base(rb)
            {
                this.tableRelationType = (RelationTypeDataTable)this.Table;
            }

            public int RelationTypeId
            {
                get { return (int)this[this.tableRelationType.RelationTypeIdColumn]; }
                set { this[this.tableRelationType.RelationTypeIdColumn] = value; }
            }

            public Guid Guid
            {
                get { return (Guid)this[this.tableRelationType.GuidColumn]; }
                set { this[this.tableRelationType.GuidColumn] = value; }
            }

            public string Name
            {
                get { return (string)this[this.tableRelationType.NameColumn]; }
                set { this[this.tableRelationType.NameColumn] = value; }
            }

            /// <summary>
            /// CreateOrEdit passes string.Empty as the fallback when it reads a description from a
            /// reader, but this row property does not: DBNull throws, so check IsDescriptionNull.
            /// </summary>
            public string Description
            {
                get { return (string)this[this.tableRelationType.DescriptionColumn]; }
                set { this[this.tableRelationType.DescriptionColumn] = value; }
            }

            public bool IsDescriptionNull()
            {
                return this.IsNull(this.tableRelationType.DescriptionColumn);
            }

            public void SetDescriptionNull()
            {
                this[this.tableRelationType.DescriptionColumn] = Convert.DBNull;
            }

            /// <summary>
            /// A required Guid, unboxed directly.
            /// </summary>
            public Guid ClassId
            {
                get { return (Guid)this[this.tableRelationType.ClassIdColumn]; }
                set { this[this.tableRelationType.ClassIdColumn] = value; }
            }
        }

        [DALExtendedProp(DalManaged = true, Persistent = true, Owner = true, ProvideHistory = HistoryType.None, Synchronizable = false, Version = 1, AllowDBNullColumns = new string[] { "TagOriginalCLRType", "TagStringValue" })]
        [Serializable]
        public partial class ElementRelationsDataTable : DataTable, IEnumerable<ElementRelationsRow>
        {
            // Relations between two elements: an int RelationTypeId, the element Guids
            // ElementGuid1 and ElementGuid2, the DateTime pair DataOd and DataDo, and an optional
            // tag stored as TagStringValue with TagOriginalCLRType. Rows are keyed by the int
            // RelationId.
            private DataColumn columnRelationId;
            private DataColumn columnGuid;
            private DataColumn columnRelationTypeId;
            private DataColumn columnElementGuid1;
            private DataColumn columnElementGuid2;
            private DataColumn columnDataOd;
            private DataColumn columnDataDo;
            private DataColumn columnTagOriginalCLRType;
            private DataColumn columnTagStringValue;

            public ElementRelationsDataTable()
            {
                this.TableName = "ElementRelations";
                this.BeginInit();
                this.InitClass();
                this.EndInit();
            }

            // The base class restores the nine columns from the stream; the fields get their
            // values only from InitVars.
            protected ElementRelationsDataTable(SerializationInfo info, StreamingContext context)
                : base(info, context)
            {
                this.InitVars();
            }

            public DataColumn RelationIdColumn
            {
                get { return this.columnRelationId; }
            }

            public DataColumn GuidColumn
            {
                get { return this.columnGuid; }
            }

            public DataColumn RelationTypeIdColumn
            {
                get { return this.columnRelationTypeId; }
            }

            public DataColumn ElementGuid1Column
            {
                get { return this.columnElementGuid1; }
            }

            public DataColumn ElementGuid2Column
            {
                get { return this.columnElementGuid2; }
            }

            public DataColumn DataOdColumn
            {
                get { return this.columnDataOd; }
            }

            public DataColumn DataDoColumn
            {
                get { return this.columnDataDo; }
            }

            public DataColumn TagOriginalCLRTypeColumn
            {
                get { return this.columnTagOriginalCLRType; }
            }

            public DataColumn TagStringValueColumn
            {
                get { return this.columnTagStringValue; }
            }

            [Browsable(false)]
            public int Count
            {
                get { return this.Rows.Count; }
            }

            public ElementRelationsRow this[int index]
            {
                get { return (ElementRelationsRow)this.Rows[index]; }
            }

            // Seven of the nine columns are required; only the two Tag columns may be left as
            // DBNull when the row is added.
            public void AddElementRelationsRow(ElementRelationsRow row)
            {
                this.Rows.Add(row);
            }

            public ElementRelationsRow NewElementRelationsRow()
            {
                return (ElementRelationsRow)this.NewRow();
            }

            public void RemoveElementRelationsRow(ElementRelationsRow row)
            {
                this.Rows.Remove(row);
            }

            // Finds by RelationId; relations of a given element are not indexed, so they are found
            // by scanning ElementGuid1 and ElementGuid2.
            public ElementRelationsRow FindByRelationId(int relationId)
            {
                return (ElementRelationsRow)this.Rows.Find(new object[] { relationId });
            }

            public override DataTable Clone()
            {
                ElementRelationsDataTable cln = (ElementRelationsDataTable)base.Clone();
                cln.InitVars();
                return cln;
            }

            protected override DataTable CreateInstance()
            {
                return new ElementRelationsDataTable();
            }

            internal void InitVars()
            {
                this.columnRelationId = this.Columns["RelationId"];
                this.columnGuid = this.Columns["Guid"];
                this.columnRelationTypeId = this.Columns["RelationTypeId"];
                this.columnElementGuid1 = this.Columns["ElementGuid1"];
                this.columnElementGuid2 = this.Columns["ElementGuid2"];
                this.columnDataOd = this.Columns["DataOd"];
                this.columnDataDo = this.Columns["DataDo"];
                this.columnTagOriginalCLRType = this.Columns["TagOriginalCLRType"];
                this.columnTagStringValue = this.Columns["TagStringValue"];
            }

            private void InitClass()
            {
                this.columnRelationId = new DataColumn("RelationId", typeof(int), null, MappingType.Element);
                this.Columns.Add(this.columnRelationId);
                this.columnGuid = new DataColumn("Guid", typeof(Guid), null, MappingType.Element);
                this.Columns.Add(this.columnGuid);
                this.columnRelationTypeId = new DataColumn("RelationTypeId", typeof(int), null, MappingType.Element);
                this.Columns.Add(this.columnRelationTypeId);
                this.columnElementGuid1 = new DataColumn("ElementGuid1", typeof(Guid), null, MappingType.Element);
                this.Columns.Add(this.columnElementGuid1);
                this.columnElementGuid2 = new DataColumn("ElementGuid2", typeof(Guid), null, MappingType.Element);
                this.Columns.Add(this.columnElementGuid2);
                // Both DateTime columns are required and have no default, so a new row must get
                // both before it is added; the table does not check how DataOd and DataDo compare.
                this.columnDataOd = new DataColumn("DataOd", typeof(DateTime), null, MappingType.Element);
                this.Columns.Add(this.columnDataOd);
                this.columnDataDo = new DataColumn("DataDo", typeof(DateTime), null, MappingType.Element);
                this.Columns.Add(this.columnDataDo);
                this.columnTagOriginalCLRType = new DataColumn("TagOriginalCLRType", typeof(string), null, MappingType.Element);
                this.Columns.Add(this.columnTagOriginalCLRType);
                this.columnTagStringValue = new DataColumn("TagStringValue", typeof(string), null, MappingType.Element);
                this.Columns.Add(this.columnTagStringValue);
                // RelationId counts down from -1 for rows created in memory.
                this.columnRelationId.AutoIncrement = true;
                this.columnRelationId.AutoIncrementSeed = -1;
                this.columnRelationId.AutoIncrementStep = -1;
                this.columnRelationId.AllowDBNull = false;
                this.columnGuid.AllowDBNull = false;
                this.columnRelationTypeId.AllowDBNull = false;
                this.columnElementGuid1.AllowDBNull = false;
                this.columnElementGuid2.AllowDBNull = false;
                this.columnDataOd.AllowDBNull = false;
                this.columnDataDo.AllowDBNull = false;
                // Only RelationId is unique; the same pair of element Guids with the same
                // RelationTypeId may appear in several rows.
                this.Constraints.Add(new UniqueConstraint("PK_ElementRelations", new DataColumn[] { this.columnRelationId }, true));
            }

            protected override DataRow NewRowFromBuilder(DataRowBuilder builder)
            {
                return new ElementRelationsRow(builder);
            }

            protected override Type GetRowType()
            {
                return typeof(ElementRelationsRow);
            }

            public IEnumerator<ElementRelationsRow> GetEnumerator()
            {
                foreach (DataRow row in this.Rows)
                    yield return (ElementRelationsRow)row;
            }

            System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
            {
                return this.GetEnumerator();
            }
        }

        public partial class ElementRelationsRow : DataRow
        {
            private ElementRelationsDataTable tableElementRelations;

            internal ElementRelationsRow(DataRowBuilder rb)
                : base(rb)
            {
                this.tableElementRelations = (ElementRelationsDataTable)this.Table;
            }

            public int RelationId
            {
                get { return (int)this[this.tableElementRelations.RelationIdColumn]; }
                set { this[this.tableElementRelations.RelationIdColumn] = value; }
            }

            public Guid Guid
            {
                get { return (Guid)this[this.tableElementRelations.GuidColumn]; }
                set { this[this.tableElementRelations.GuidColumn] = value; }
            }

            public int RelationTypeId
            {
                get { return (int)this[this.tableElementRelations.RelationTypeIdColumn]; }
                set { this[this.tableElementRelations.RelationTypeIdColumn] = value; }
            }

            /// <summary>
            /// A required Guid; nothing in the table checks it against Elements or compares it with
            /// ElementGuid2.
            /// </summary>
            public Guid ElementGuid1
            {
                get { return (Guid)this[this.tableElementRelations.ElementGuid1Column]; }
                set { this[this.tableElementRelations.ElementGuid1Column] = value; }
            }

            public Guid ElementGuid2
            {
                get { return (Guid)this[this.tableElementRelations.ElementGuid2Column]; }
                set { this[this.tableElementRelations.ElementGuid2Column] = value; }
            }

            /// <summary>
            /// Unboxes a required DateTime; on a new row it is DBNull until set, and reading it
            /// then throws InvalidCastException.
            /// </summary>
            public DateTime DataOd
            {
                get { return (DateTime)this[this.tableElementRelations.DataOdColumn]; }
                set { this[this.tableElementRelations.DataOdColumn] = value; }
            }

            public DateTime DataDo
            {
                get { return (DateTime)this[this.tableElementRelations.DataDoColumn]; }
                set { this[this.tableElementRelations.DataDoColumn] = value; }
            }

            /// <summary>
            /// Nullable text; the direct cast throws on DBNull, so call IsTagOriginalCLRTypeNull
            /// first.
            /// </summary>
            public string TagOriginalCLRType
            {
                get { return (string)this[this.tableElementRelations.TagOriginalCLRTypeColumn]; }
                set { this[this.tableElementRelations.TagOriginalCLRTypeColumn] = value; }
            }

            public bool IsTagOriginalCLRTypeNull()
            {
                return this.IsNull(this.tableElementRelations.TagOriginalCLRTypeColumn);
            }

            public void SetTagOriginalCLRTypeNull()
            {
                this[this.tableElementRelations.TagOriginalCLRTypeColumn] = Convert.DBNull;
            }

            /// <summary>
            /// Nullable and independent of TagOriginalCLRType: either may be DBNull while the other
            /// holds a value.
            /// </summary>
            public string TagStringValue
            {
                get { return (string)this[this.tableElementRelations.TagStringValueColumn]; }
                set { this[this.tableElementRelations.TagStringValueColumn] = value; }
            }

            public bool IsTagStringValueNull()
            {
                return this.IsNull(this.tableElementRelations.TagStringValueColumn);
            }

            public void SetTagStringValueNull()
            {
                this[this.tableElementRelations.TagStringValueColumn] = Convert.DBNull;
            }
        }

        [DALExtendedProp(DalManaged = true, Persistent = true, Owner = true, ProvideHistory = HistoryType.None, Synchronizable = false, Version = 1, AllowDBNullColumns = new string[] { "Description" })]
        [Serializable]
        public partial class StructuresDataTable : DataTable, IEnumerable<StructuresRow>
        {
            // Structures keyed by StructureId, with Guid, Name, an optional Description and a
            // required ClassId. The CStructureBase constructor that takes a StructuresRow reads
            // Description only when IsDescriptionNull is false.
            private DataColumn columnStructureId;
            private DataColumn columnGuid;
            private DataColumn columnName;
            private DataColumn columnDescription;
            private DataColumn columnClassId;

            // "Structures" is the name DataSetStruct.InitVars uses to bind the Structures property
            // again after Clone.
            public StructuresDataTable()
            {
                this.TableName = "Structures";
                this.BeginInit();
                this.InitClass();
                this.EndInit();
            }

            protected StructuresDataTable(SerializationInfo info, StreamingContext context)
                : base(info, context)
            {
                this.InitVars();
            }

            public DataColumn StructureIdColumn
            {
                get { return this.columnStructureId; }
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

            public DataColumn ClassIdColumn
            {
                get { return this.columnClassId; }
            }

            [Browsable(false)]
            public int Count
            {
                get { return this.Rows.Count; }
            }

            public StructuresRow this[int index]
            {
                get { return (StructuresRow)this.Rows[index]; }
            }

            // Name, Guid and ClassId must be set first; StructureId comes from AutoIncrement and
            // Description may stay DBNull.
            public void AddStructuresRow(StructuresRow row)
            {
                this.Rows.Add(row);
            }

            public StructuresRow NewStructuresRow()
            {
                return (StructuresRow)this.NewRow();
            }

            public void RemoveStructuresRow(StructuresRow row)
            {
                this.Rows.Remove(row);
            }

            // Returns null when no structure has that id; CStructureBase.CreateOrEdit matches
            // structures by Guid, which this table has no lookup for.
            public StructuresRow FindByStructureId(int structureId)
            {
                return (StructuresRow)this.Rows.Find(new object[] { structureId });
            }

            public override DataTable Clone()
            {
                StructuresDataTable cln = (StructuresDataTable)base.Clone();
                cln.InitVars();
                return cln;
            }

            protected override DataTable CreateInstance()
            {
                return new StructuresDataTable();
            }

            internal void InitVars()
            {
                this.columnStructureId = this.Columns["StructureId"];
                this.columnGuid = this.Columns["Guid"];
                this.columnName = this.Columns["Name"];
                this.columnDescription = this.Columns["Description"];
                this.columnClassId = this.Columns["ClassId"];
            }

            // The five columns match what CStructureBase.Read reads from a reader: StructureId and
            // Guid make up the identifier, then Name, Description and ClassId.
            private void InitClass()
            {
                this.columnStructureId = new DataColumn("StructureId", typeof(int), null, MappingType.Element);
                this.Columns.Add(this.columnStructureId);
                this.columnGuid = new DataColumn("Guid", typeof(Guid), null, MappingType.Element);
                this.Columns.Add(this.columnGuid);
                this.columnName = new DataColumn("Name", typeof(string), null, MappingType.Element);
                this.Columns.Add(this.columnName);
                this.columnDescription = new DataColumn("Description", typeof(string), null, MappingType.Element);
                this.Columns.Add(this.columnDescription);
                this.columnClassId = new DataColumn("ClassId", typeof(Guid), null, MappingType.Element);
                this.Columns.Add(this.columnClassId);
                // The first structure created in memory gets StructureId -1, the next -2.
                this.columnStructureId.AutoIncrement = true;
                this.columnStructureId.AutoIncrementSeed = -1;
                this.columnStructureId.AutoIncrementStep = -1;
                this.columnStructureId.AllowDBNull = false;
                this.columnGuid.AllowDBNull = false;
                this.columnName.AllowDBNull = false;
                this.columnClassId.AllowDBNull = false;
                // Makes StructureId the PrimaryKey; two rows may still share a Guid, because no
                // constraint covers that column.
                this.Constraints.Add(new UniqueConstraint("PK_Structures", new DataColumn[] { this.columnStructureId }, true));
            }

            protected override DataRow NewRowFromBuilder(DataRowBuilder builder)
            {
                return new StructuresRow(builder);
            }

            protected override Type GetRowType()
            {
                return typeof(StructuresRow);
            }

            public IEnumerator<StructuresRow> GetEnumerator()
            {
                foreach (DataRow row in this.Rows)
                    yield return (StructuresRow)row;
            }

            System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
            {
                return this.GetEnumerator();
            }
        }

        public partial class StructuresRow : DataRow
        {
            private StructuresDataTable tableStructures;

            internal StructuresRow(DataRowBuilder rb)
                : base(rb)
            {
                this.tableStructures = (StructuresDataTable)this.Table;
            }

            /// <summary>
            /// The int half of the identifier that the CStructureBase row constructor builds
            /// together with Guid.
            /// </summary>
            public int StructureId
            {
                get { return (int)this[this.tableStructures.StructureIdColumn]; }
                set { this[this.tableStructures.StructureIdColumn] = value; }
            }

            public Guid Guid
            {
                get { return (Guid)this[this.tableStructures.GuidColumn]; }
                set { this[this.tableStructures.GuidColumn] = value; }
            }

            public string Name
            {
                get { return (string)this[this.tableStructures.NameColumn]; }
                set { this[this.tableStructures.NameColumn] = value; }
            }

            /// <summary>
            /// The cast throws on DBNull, which is why the CStructureBase row constructor checks
            /// IsDescriptionNull before reading it.
            /// </summary>
            public string Description
            {
                get { return (string)this[this.tableStructures.DescriptionColumn]; }
                set { this[this.tableStructures.DescriptionColumn] = value; }
            }

            public bool IsDescriptionNull()
            {
                return this.IsNull(this.tableStructures.DescriptionColumn);
            }

            public void SetDescriptionNull()
            {
                this[this.tableStructures.DescriptionColumn] = Convert.DBNull;
            }

            /// <summary>
            /// A required Guid; the StructuresRow constructor of CStructureBase passes it on as
            /// ClassId.
            /// </summary>
            public Guid ClassId
            {
                get { return (Guid)this[this.tableStructures.ClassIdColumn]; }
                set { this[this.tableStructures.ClassIdColumn] = value; }
            }
        }

        [DALExtendedProp(DalManaged = true, Persistent = true, Owner = true, ProvideHistory = HistoryType.None, Synchronizable = false, Version = 1)]
        [Serializable]
        public partial class StructureRelationTypesDataTable : DataTable, IEnumerable<StructureRelationTypesRow>
        {
            /// <summary>
            /// Link rows between a structure and a relation type, both given by Guid
            /// (StructureGuid, RelationTypeGuid), each with its own int Id and Guid.
            /// CStructureRelationType reads exactly these four column names from a reader.
            /// </summary>
            private DataColumn columnId;
            private DataColumn columnGuid;
            private DataColumn columnStructureGuid;
            private DataColumn columnRelationTypeGuid;

            /// <summary>
            /// The name "StructureRelationTypes" is the one the DataSet's InitVars looks up.
            /// </summary>
            public StructureRelationTypesDataTable()
            {
                this.TableName = "StructureRelationTypes";
                this.BeginInit();
                this.InitClass();
                this.EndInit();
            }

            protected StructureRelationTypesDataTable(SerializationInfo info, StreamingContext context)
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

            public DataColumn StructureGuidColumn
            {
                get { return this.columnStructureGuid; }
            }

            public DataColumn RelationTypeGuidColumn
            {
                get { return this.columnRelationTypeGuid; }
            }

            [Browsable(false)]
            public int Count
            {
                get { return this.Rows.Count; }
            }

            public StructureRelationTypesRow this[int index]
            {
                get { return (StructureRelationTypesRow)this.Rows[index]; }
            }

            public void AddStructureRelationTypesRow(StructureRelationTypesRow row)
            {
                this.Rows.Add(row);
            }

            public StructureRelationTypesRow NewStructureRelationTypesRow()
            {
                return (StructureRelationTypesRow)this.NewRow();
            }

            public void RemoveStructureRelationTypesRow(StructureRelationTypesRow row)
            {
                this.Rows.Remove(row);
            }

            /// <summary>
            /// Finds by the link's own Id; a lookup by StructureGuid or RelationTypeGuid needs
            /// Select or a loop, as neither is a key.
            /// </summary>
            public StructureRelationTypesRow FindById(int id)
            {
                return (StructureRelationTypesRow)this.Rows.Find(new object[] { id });
            }

            public override DataTable Clone()
            {
                StructureRelationTypesDataTable cln = (StructureRelationTypesDataTable)base.Clone();
                cln.InitVars();
                return cln;
            }

            protected override DataTable CreateInstance()
            {
                return new StructureRelationTypesDataTable();
            }

            internal void InitVars()
            {
                this.columnId = this.Columns["Id"];
                this.columnGuid = this.Columns["Guid"];
                this.columnStructureGuid = this.Columns["StructureGuid"];
                this.columnRelationTypeGuid = this.Columns["RelationTypeGuid"];
            }

            /// <summary>
            /// All four columns are required; the DALExtendedProp for this table lists no nullable
            /// columns, in line with that.
            /// </summary>
            private void InitClass()
            {
                this.columnId = new DataColumn("Id", typeof(int), null, MappingType.Element);
                this.Columns.Add(this.columnId);
                this.columnGuid = new DataColumn("Guid", typeof(Guid), null, MappingType.Element);
                this.Columns.Add(this.columnGuid);
                this.columnStructureGuid = new DataColumn("StructureGuid", typeof(Guid), null, MappingType.Element);
                this.Columns.Add(this.columnStructureGuid);
                this.columnRelationTypeGuid = new DataColumn("RelationTypeGuid", typeof(Guid), null, MappingType.Element);
                this.Columns.Add(this.columnRelationTypeGuid);
                // New links created in memory get Id -1, -2 and so on.
                this.columnId.AutoIncrement = true;
                this.columnId.AutoIncrementSeed = -1;
                this.columnId.AutoIncrementStep = -1;
                this.columnId.AllowDBNull = false;
                this.columnGuid.AllowDBNull = false;
                this.columnStructureGuid.AllowDBNull = false;
                this.columnRelationTypeGuid.AllowDBNull = false;
                // Only Id is unique, so nothing here stops the same structure and relation-type
                // pair from appearing twice.
                this.Constraints.Add(new UniqueConstraint("PK_StructureRelationTypes", new DataColumn[] { this.columnId }, true));
            }

            protected override DataRow NewRowFromBuilder(DataRowBuilder builder)
            {
                return new StructureRelationTypesRow(builder);
            }

            protected override Type GetRowType()
            {
                return typeof(StructureRelationTypesRow);
            }

            public IEnumerator<StructureRelationTypesRow> GetEnumerator()
            {
                foreach (DataRow row in this.Rows)
                    yield return (StructureRelationTypesRow)row;
            }

            System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
            {
                return this.GetEnumerator();
            }
        }

        public partial class StructureRelationTypesRow : DataRow
        {
            private StructureRelationTypesDataTable tableStructureRelationTypes;

            internal StructureRelationTypesRow(DataRowBuilder rb)
                : base(rb)
            {
                this.tableStructureRelationTypes = (StructureRelationTypesDataTable)this.Table;
            }

            public int Id
            {
                get { return (int)this[this.tableStructureRelationTypes.IdColumn]; }
                set { this[this.tableStructureRelationTypes.IdColumn] = value; }
            }

            public Guid Guid
            {
                get { return (Guid)this[this.tableStructureRelationTypes.GuidColumn]; }
                set { this[this.tableStructureRelationTypes.GuidColumn] = value; }
            }

            /// <summary>
            /// A required Guid; CStructureRelationType keeps the value read from this column in its
            /// StructureId property.
            /// </summary>
            public Guid StructureGuid
            {
                get { return (Guid)this[this.tableStructureRelationTypes.StructureGuidColumn]; }
                set { this[this.tableStructureRelationTypes.StructureGuidColumn] = value; }
            }

            public Guid RelationTypeGuid
            {
                get { return (Guid)this[this.tableStructureRelationTypes.RelationTypeGuidColumn]; }
                set { this[this.tableStructureRelationTypes.RelationTypeGuidColumn] = value; }
            }
        }

        [DALExtendedProp(DalManaged = true, Persistent = true, Owner = true, ProvideHistory = HistoryType.None, Synchronizable = false, Version = 1)]
        [Serializable]
        public partial class StructureRelationsDataTable : DataTable, IEnumerable<StructureRelationsRow>
        {
            /// <summary>
            /// Links a structure Guid to an ElementRelationsGuid; CStructureRelation reads these
            /// four columns by name. As with StructureRelationTypes, only Id is unique, so a pair
            /// may repeat.
            /// </summary>
            private DataColumn columnId;
            private DataColumn columnGuid;
            private DataColumn columnStructureGuid;
            private DataColumn columnElementRelationsGuid;

            public StructureRelationsDataTable()
            {
                this.TableName = "StructureRelations";
                this.BeginInit();
                this.InitClass();
                this.EndInit();
            }

            /// <summary>
            /// Deserialization restores the columns, and InitVars binds the four fields that the
            /// Column properties return.
            /// </summary>
            protected StructureRelationsDataTable(SerializationInfo info, StreamingContext context)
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

            public DataColumn StructureGuidColumn
            {
                get { return this.columnStructureGuid; }
            }

            public DataColumn ElementRelationsGuidColumn
            {
                get { return this.columnElementRelationsGuid; }
            }

            [Browsable(false)]
            public int Count
            {
                get { return this.Rows.Count; }
            }

            public StructureRelationsRow this[int index]
            {
                get { return (StructureRelationsRow)this.Rows[index]; }
            }

            public void AddStructureRelationsRow(StructureRelationsRow row)
            {
                this.Rows.Add(row);
            }

            public StructureRelationsRow NewStructureRelationsRow()
            {
                return (StructureRelationsRow)this.NewRow();
            }

            /// <summary>
            /// Removes the link row itself; the table rows named by its two Guids are left
            /// unchanged.
            /// </summary>
            public void RemoveStructureRelationsRow(StructureRelationsRow row)
            {
                this.Rows.Remove(row);
            }

            /// <summary>
            /// Finds by the link's int Id, the only key; returns null when no row has it.
            /// </summary>
            public StructureRelationsRow FindById(int id)
            {
                return (StructureRelationsRow)this.Rows.Find(new object[] { id });
            }

            public override DataTable Clone()
            {
                StructureRelationsDataTable cln = (StructureRelationsDataTable)base.Clone();
                cln.InitVars();
                return cln;
            }

            protected override DataTable CreateInstance()
            {
                return new StructureRelationsDataTable();
            }

            internal void InitVars()
            {
                this.columnId = this.Columns["Id"];
                this.columnGuid = this.Columns["Guid"];
                this.columnStructureGuid = this.Columns["StructureGuid"];
                this.columnElementRelationsGuid = this.Columns["ElementRelationsGuid"];
            }

            private void InitClass()
            {
                this.columnId = new DataColumn("Id", typeof(int), null, MappingType.Element);
                this.Columns.Add(this.columnId);
                this.columnGuid = new DataColumn("Guid", typeof(Guid), null, MappingType.Element);
                this.Columns.Add(this.columnGuid);
                this.columnStructureGuid = new DataColumn("StructureGuid", typeof(Guid), null, MappingType.Element);
                this.Columns.Add(this.columnStructureGuid);
                this.columnElementRelationsGuid = new DataColumn("ElementRelationsGuid", typeof(Guid), null, MappingType.Element);
                this.Columns.Add(this.columnElementRelationsGuid);
                // Ids for links created in memory run -1, -2, -3 and so on.
                this.columnId.AutoIncrement = true;
                this.columnId.AutoIncrementSeed = -1;
                this.columnId.AutoIncrementStep = -1;
                this.columnId.AllowDBNull = false;
                this.columnGuid.AllowDBNull = false;
                this.columnStructureGuid.AllowDBNull = false;
                this.columnElementRelationsGuid.AllowDBNull = false;
                this.Constraints.Add(new UniqueConstraint("PK_StructureRelations", new DataColumn[] { this.columnId }, true));
            }

            protected override DataRow NewRowFromBuilder(DataRowBuilder builder)
            {
                return new StructureRelationsRow(builder);
            }

            protected override Type GetRowType()
            {
                return typeof(StructureRelationsRow);
            }

            public IEnumerator<StructureRelationsRow> GetEnumerator()
            {
                foreach (DataRow row in this.Rows)
                    yield return (StructureRelationsRow)row;
            }

            System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
            {
                return this.GetEnumerator();
            }
        }

        public partial class StructureRelationsRow : DataRow
        {
            private StructureRelationsDataTable tableStructureRelations;

            internal StructureRelationsRow(DataRowBuilder rb)
                : base(rb)
            {
                this.tableStructureRelations = (StructureRelationsDataTable)this.Table;
            }

            public int Id
            {
                get { return (int)this[this.tableStructureRelations.IdColumn]; }
                set { this[this.tableStructureRelations.IdColumn] = value; }
            }

            public Guid Guid
            {
                get { return (Guid)this[this.tableStructureRelations.GuidColumn]; }
                set { this[this.tableStructureRelations.GuidColumn] = value; }
            }

            /// <summary>
            /// A required Guid; the CStructureRelation.Read method reads this column by its name,
            /// StructureGuid.
            /// </summary>
            public Guid StructureGuid
            {
                get { return (Guid)this[this.tableStructureRelations.StructureGuidColumn]; }
                set { this[this.tableStructureRelations.StructureGuidColumn] = value; }
            }

            /// <summary>
            /// A required Guid, read by CStructureRelation into its ElementRelationsGuid property.
            /// </summary>
            public Guid ElementRelationsGuid
            {
                get { return (Guid)this[this.tableStructureRelations.ElementRelationsGuidColumn]; }
                set { this[this.tableStructureRelations.ElementRelationsGuidColumn] = value; }
            }
        }

        [DALExtendedProp(DalManaged = true, Persistent = true, Owner = true, ProvideHistory = HistoryType.None, Synchronizable = false, Version = 1)]
        [Serializable]
        public partial class StartingPointsDataTable : DataTable, IEnumerable<StartingPointsRow>
        {
            /// <summary>
            /// Named starting elements of a structure: StructureGuid and ElementGuid, both required
            /// Guids, and a required Name, keyed by the int Id. Several rows may share a
            /// StructureGuid, because only Id is unique.
            /// </summary>
            private DataColumn columnId;
            private DataColumn columnGuid;
            private DataColumn columnStructureGuid;
            private DataColumn columnElementGuid;
            private DataColumn columnName;

            public StartingPointsDataTable()
            {
                this.TableName = "StartingPoints";
                this.BeginInit();
                this.InitClass();
                this.EndInit();
            }

            /// <summary>
            /// As in the other tables, the base class restores the columns from the stream and
            /// InitVars binds the five fields.
            /// </summary>
            protected StartingPointsDataTable(SerializationInfo info, StreamingContext context)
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

            public DataColumn StructureGuidColumn
            {
                get { return this.columnStructureGuid; }
            }

            public DataColumn ElementGuidColumn
            {
                get { return this.columnElementGuid; }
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

            public StartingPointsRow this[int index]
            {
                get { return (StartingPointsRow)this.Rows[index]; }
            }

            public void AddStartingPointsRow(StartingPointsRow row)
            {
                this.Rows.Add(row);
            }

            public StartingPointsRow NewStartingPointsRow()
            {
                return (StartingPointsRow)this.NewRow();
            }

            public void RemoveStartingPointsRow(StartingPointsRow row)
            {
                this.Rows.Remove(row);
            }

            /// <summary>
            /// Returns null for an unknown Id; the starting points of one structure are found by
            /// scanning StructureGuid.
            /// </summary>
            public StartingPointsRow FindById(int id)
            {
                return (StartingPointsRow)this.Rows.Find(new object[] { id });
            }

            public override DataTable Clone()
            {
                StartingPointsDataTable cln = (StartingPointsDataTable)base.Clone();
                cln.InitVars();
                return cln;
            }

            protected override DataTable CreateInstance()
            {
                return new StartingPointsDataTable();
            }

            internal void InitVars()
            {
                this.columnId = this.Columns["Id"];
                this.columnGuid = this.Columns["Guid"];
                this.columnStructureGuid = this.Columns["StructureGuid"];
                this.columnElementGuid = this.Columns["ElementGuid"];
                this.columnName = this.Columns["Name"];
            }

            private void InitClass()
            {
                this.columnId = new DataColumn("Id", typeof(int), null, MappingType.Element);
                this.Columns.Add(this.columnId);
                this.columnGuid = new DataColumn("Guid", typeof(Guid), null, MappingType.Element);
                this.Columns.Add(this.columnGuid);
                this.columnStructureGuid = new DataColumn("StructureGuid", typeof(Guid), null, MappingType.Element);
                this.Columns.Add(this.columnStructureGuid);
                this.columnElementGuid = new DataColumn("ElementGuid", typeof(Guid), null, MappingType.Element);
                this.Columns.Add(this.columnElementGuid);
                // All five columns are required, so a row cannot be added without a Name, and an
                // empty string is accepted where DBNull is not.
                this.columnName = new DataColumn("Name", typeof(string), null, MappingType.Element);
                this.Columns.Add(this.columnName);
                // New starting points created in memory get Id -1, then -2.
                this.columnId.AutoIncrement = true;
                this.columnId.AutoIncrementSeed = -1;
                this.columnId.AutoIncrementStep = -1;
                this.columnId.AllowDBNull = false;
                this.columnGuid.AllowDBNull = false;
                this.columnStructureGuid.AllowDBNull = false;
                this.columnElementGuid.AllowDBNull = false;
                this.columnName.AllowDBNull = false;
                this.Constraints.Add(new UniqueConstraint("PK_StartingPoints", new DataColumn[] { this.columnId }, true));
            }

            protected override DataRow NewRowFromBuilder(DataRowBuilder builder)
            {
                return new StartingPointsRow(builder);
            }

            protected override Type GetRowType()
            {
                return typeof(StartingPointsRow);
            }

            public IEnumerator<StartingPointsRow> GetEnumerator()
            {
                foreach (DataRow row in this.Rows)
                    yield return (StartingPointsRow)row;
            }

            System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
            {
                return this.GetEnumerator();
            }
        }

        public partial class StartingPointsRow : DataRow
        {
            private StartingPointsDataTable tableStartingPoints;

            internal StartingPointsRow(DataRowBuilder rb)
                : base(rb)
            {
                this.tableStartingPoints = (StartingPointsDataTable)this.Table;
            }

            public int Id
            {
                get { return (int)this[this.tableStartingPoints.IdColumn]; }
                set { this[this.tableStartingPoints.IdColumn] = value; }
            }

            public Guid Guid
            {
                get { return (Guid)this[this.tableStartingPoints.GuidColumn]; }
                set { this[this.tableStartingPoints.GuidColumn] = value; }
            }

            public Guid StructureGuid
            {
                get { return (Guid)this[this.tableStartingPoints.StructureGuidColumn]; }
                set { this[this.tableStartingPoints.StructureGuidColumn] = value; }
            }

            public Guid ElementGuid
            {
                get { return (Guid)this[this.tableStartingPoints.ElementGuidColumn]; }
                set { this[this.tableStartingPoints.ElementGuidColumn] = value; }
            }

            /// <summary>
            /// A required string; reading it on a new row before it is set throws
            /// InvalidCastException.
            /// </summary>
            public string Name
            {
                get { return (string)this[this.tableStartingPoints.NameColumn]; }
                set { this[this.tableStartingPoints.NameColumn] = value; }
            }
        }

        [DALExtendedProp(DalManaged = true, Persistent = true, Owner = true, ProvideHistory = HistoryType.None, Synchronizable = false, Version = 1)]
        [Serializable]
        public partial class CriteriaDefsDataTable : DataTable, IEnumerable<CriteriaDefsRow>
        {
            /// <summary>
            /// Criteria definitions with a required Name, the ints ElementKindId and
            /// AttributeTypeId, and two required strings, ColumnName and Comparison; every column
            /// is required.
            /// </summary>
            private DataColumn columnId;
            private DataColumn columnGuid;
            private DataColumn columnName;
            private DataColumn columnElementKindId;
            private DataColumn columnAttributeTypeId;
            private DataColumn columnColumnName;
            private DataColumn columnComparison;

            /// <summary>
            /// The name "CriteriaDefs" is what DataSetStruct.InitVars looks up.
            /// </summary>
            public CriteriaDefsDataTable()
            {
                this.TableName = "CriteriaDefs";
                this.BeginInit();
                this.InitClass();
                this.EndInit();
            }

            protected CriteriaDefsDataTable(SerializationInfo info, StreamingContext context)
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

            public DataColumn ElementKindIdColumn
            {
                get { return this.columnElementKindId; }
            }

            public DataColumn AttributeTypeIdColumn
            {
                get { return this.columnAttributeTypeId; }
            }

            /// <summary>
            /// The data column is itself named "ColumnName", so its accessor is called
            /// ColumnNameColumn; the stored value on a row is something else than the
            /// DataColumn.ColumnName of this column.
            /// </summary>
            public DataColumn ColumnNameColumn
            {
                get { return this.columnColumnName; }
            }

            public DataColumn ComparisonColumn
            {
                get { return this.columnComparison; }
            }

            [Browsable(false)]
            public int Count
            {
                get { return this.Rows.Count; }
            }

            public CriteriaDefsRow this[int index]
            {
                get { return (CriteriaDefsRow)this.Rows[index]; }
            }

            public void AddCriteriaDefsRow(CriteriaDefsRow row)
            {
                this.Rows.Add(row);
            }

            public CriteriaDefsRow NewCriteriaDefsRow()
            {
                return (CriteriaDefsRow)this.NewRow();
            }

            public void RemoveCriteriaDefsRow(CriteriaDefsRow row)
            {
                this.Rows.Remove(row);
            }

            /// <summary>
            /// Finds by Id only; criteria for one element kind are found by scanning ElementKindId.
            /// </summary>
            public CriteriaDefsRow FindById(int id)
            {
                return (CriteriaDefsRow)this.Rows.Find(new object[] { id });
            }

            public override DataTable Clone()
            {
                CriteriaDefsDataTable cln = (CriteriaDefsDataTable)base.Clone();
                cln.InitVars();
                return cln;
            }

            protected override DataTable CreateInstance()
            {
                return new CriteriaDefsDataTable();
            }

            internal void InitVars()
            {
                this.columnId = this.Columns["Id"];
                this.columnGuid = this.Columns["Guid"];
                this.columnName = this.Columns["Name"];
                this.columnElementKindId = this.Columns["ElementKindId"];
                this.columnAttributeTypeId = this.Columns["AttributeTypeId"];
                this.columnColumnName = this.Columns["ColumnName"];
                this.columnComparison = this.Columns["Comparison"];
            }

            /// <summary>
            /// Seven columns, none of them nullable, so every one of them must be set before
            /// AddCriteriaDefsRow.
            /// </summary>
            private void InitClass()
            {
                this.columnId = new DataColumn("Id", typeof(int), null, MappingType.Element);
                this.Columns.Add(this.columnId);
                this.columnGuid = new DataColumn("Guid", typeof(Guid), null, MappingType.Element);
                this.Columns.Add(this.columnGuid);
                this.columnName = new DataColumn("Name", typeof(string), null, MappingType.Element);
                this.Columns.Add(this.columnName);
                this.columnElementKindId = new DataColumn("ElementKindId", typeof(int), null, MappingType.Element);
                this.Columns.Add(this.columnElementKindId);
                this.columnAttributeTypeId = new DataColumn("AttributeTypeId", typeof(int), null, MappingType.Element);
                this.Columns.Add(this.columnAttributeTypeId);
                this.columnColumnName = new DataColumn("ColumnName", typeof(string), null, MappingType.Element);
                this.Columns.Add(this.columnColumnName);
                this.columnComparison = new DataColumn("Comparison", typeof(string), null, MappingType.Element);
                this.Columns.Add(this.columnComparison);
                // Criteria created in memory get Id -1, -2 and so on.
                this.columnId.AutoIncrement = true;
                this.columnId.AutoIncrementSeed = -1;
                this.columnId.AutoIncrementStep = -1;
                this.columnId.AllowDBNull = false;
                this.columnGuid.AllowDBNull = false;
                this.columnName.AllowDBNull = false;
                this.columnElementKindId.AllowDBNull = false;
                this.columnAttributeTypeId.AllowDBNull = false;
                this.columnColumnName.AllowDBNull = false;
                this.columnComparison.AllowDBNull = false;
                this.Constraints.Add(new UniqueConstraint("PK_CriteriaDefs", new DataColumn[] { this.columnId }, true));
            }

            protected override DataRow NewRowFromBuilder(DataRowBuilder builder)
            {
                return new CriteriaDefsRow(builder);
            }

            protected override Type GetRowType()
            {
                return typeof(CriteriaDefsRow);
            }

            public IEnumerator<CriteriaDefsRow> GetEnumerator()
            {
                foreach (DataRow row in this.Rows)
                    yield return (CriteriaDefsRow)row;
            }

            System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
            {
                return this.GetEnumerator();
            }
        }

        public partial class CriteriaDefsRow : DataRow
        {
            private CriteriaDefsDataTable tableCriteriaDefs;

            internal CriteriaDefsRow(DataRowBuilder rb)
                : base(rb)
            {
                this.tableCriteriaDefs = (CriteriaDefsDataTable)this.Table;
            }

            public int Id
            {
                get { return (int)this[this.tableCriteriaDefs.IdColumn]; }
                set { this[this.tableCriteriaDefs.IdColumn] = value; }
            }

            public Guid Guid
            {
                get { return (Guid)this[this.tableCriteriaDefs.GuidColumn]; }
                set { this[this.tableCriteriaDefs.GuidColumn] = value; }
            }

            public string Name
            {
                get { return (string)this[this.tableCriteriaDefs.NameColumn]; }
                set { this[this.tableCriteriaDefs.NameColumn] = value; }
            }

            public int ElementKindId
            {
                get { return (int)this[this.tableCriteriaDefs.ElementKindIdColumn]; }
                set { this[this.tableCriteriaDefs.ElementKindIdColumn] = value; }
            }

            public int AttributeTypeId
            {
                get { return (int)this[this.tableCriteriaDefs.AttributeTypeIdColumn]; }
                set { this[this.tableCriteriaDefs.AttributeTypeIdColumn] = value; }
            }

            /// <summary>
            /// The value stored in the row's ColumnName column, a required string, read with a
            /// direct cast.
            /// </summary>
            public string ColumnName
            {
                get { return (string)this[this.tableCriteriaDefs.ColumnNameColumn]; }
                set { this[this.tableCriteriaDefs.ColumnNameColumn] = value; }
            }

            /// <summary>
            /// A required string kept as text; the row does not check its content.
            /// </summary>
            public string Comparison
            {
                get { return (string)this[this.tableCriteriaDefs.ComparisonColumn]; }
                set { this[this.tableCriteriaDefs.ComparisonColumn] = value; }
            }
        }

        [DALExtendedProp(DalManaged = true, Persistent = true, Owner = false, ProvideHistory = HistoryType.None, Synchronizable = false, Version = 1, AllowDBNullColumns = new string[] { "TreeId" })]
        [Serializable]
        public partial class SetsDefsDataTable : DataTable, IEnumerable<SetsDefsRow>
        {
            // Two int columns: DefId, the primary key with no AutoIncrement, and TreeId, the only
            // nullable one. This table's DALExtendedProp has Owner = false, unlike the tables
            // above it apart from EKOperations.
            private DataColumn columnDefId;
            private DataColumn columnTreeId;

            // The name "SetsDefs" set here is the one DataSetStruct.InitVars uses to find the
            // table.
            public SetsDefsDataTable()
            {
                this.TableName = "SetsDefs";
                this.BeginInit();
                this.InitClass();
                this.EndInit();
            }

            protected SetsDefsDataTable(SerializationInfo info, StreamingContext context)
                : base(info, context)
            {
                this.InitVars();
            }

            public DataColumn DefIdColumn
            {
                get { return this.columnDefId; }
            }

            public DataColumn TreeIdColumn
            {
                get { return this.columnTreeId; }
            }

            [Browsable(false)]
            public int Count
            {
                get { return this.Rows.Count; }
            }

            public SetsDefsRow this[int index]
            {
                get { return (SetsDefsRow)this.Rows[index]; }
            }

            // DefId has no AutoIncrement and no default, so the caller must set it; a missing
            // value throws NoNullAllowedException and a repeated one throws ConstraintException.
            public void AddSetsDefsRow(SetsDefsRow row)
            {
                this.Rows.Add(row);
            }

            public SetsDefsRow NewSetsDefsRow()
            {
                return (SetsDefsRow)this.NewRow();
            }

            public void RemoveSetsDefsRow(SetsDefsRow row)
            {
                this.Rows.Remove(row);
            }

            // Returns null when no row has that DefId; ElementKinds.SetDefId values can be looked
            // up here, but no relation ties the two tables together.
            public SetsDefsRow FindByDefId(int defId)
            {
                return (SetsDefsRow)this.Rows.Find(new object[] { defId });
            }

            public override DataTable Clone()
            {
                SetsDefsDataTable cln = (SetsDefsDataTable)base.Clone();
                cln.InitVars();
                return cln;
            }

            protected override DataTable CreateInstance()
            {
                return new SetsDefsDataTable();
            }

            internal void InitVars()
            {
                this.columnDefId = this.Columns["DefId"];
                this.columnTreeId = this.Columns["TreeId"];
            }

            // Only DefId is made required; TreeId stays nullable, matching the AllowDBNullColumns
            // list.
            private void InitClass()
            {
                this.columnDefId = new DataColumn("DefId", typeof(int), null, MappingType.Element);
                this.Columns.Add(this.columnDefId);
                this.columnTreeId = new DataColumn("TreeId", typeof(int), null, MappingType.Element);
                this.Columns.Add(this.columnTreeId);
                this.columnDefId.AllowDBNull = false;
                this.Constraints.Add(new UniqueConstraint("PK_SetsDefs", new DataColumn[] { this.columnDefId }, true));
            }

            protected override DataRow NewRowFromBuilder(DataRowBuilder builder)
            {
                return new SetsDefsRow(builder);
            }

            protected override Type GetRowType()
            {
                return typeof(SetsDefsRow);
            }

            public IEnumerator<SetsDefsRow> GetEnumerator()
            {
                foreach (DataRow row in this.Rows)
                    yield return (SetsDefsRow)row;
            }

            System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
            {
                return this.GetEnumerator();
            }
        }

        public partial class SetsDefsRow : DataRow
        {
            private SetsDefsDataTable tableSetsDefs;

            internal SetsDefsRow(DataRowBuilder rb)
                : base(rb)
            {
                this.tableSetsDefs = (SetsDefsDataTable)this.Table;
            }

            public int DefId
            {
                get { return (int)this[this.tableSetsDefs.DefIdColumn]; }
                set { this[this.tableSetsDefs.DefIdColumn] = value; }
            }

            /// <summary>
            /// A nullable int unboxed directly, so DBNull throws InvalidCastException; call
            /// IsTreeIdNull first.
            /// </summary>
            public int TreeId
            {
                get { return (int)this[this.tableSetsDefs.TreeIdColumn]; }
                set { this[this.tableSetsDefs.TreeIdColumn] = value; }
            }

            public bool IsTreeIdNull()
            {
                return this.IsNull(this.tableSetsDefs.TreeIdColumn);
            }

            /// <summary>
            /// Writes Convert.DBNull, after which IsTreeIdNull returns true.
            /// </summary>
            public void SetTreeIdNull()
            {
                this[this.tableSetsDefs.TreeIdColumn] = Convert.DBNull;
            }
        }

        [DALExtendedProp(DalManaged = true, Persistent = true, Owner = false, ProvideHistory = HistoryType.None, Synchronizable = false, Version = 1)]
        [Serializable]
        public partial class EKOperationsDataTable : DataTable, IEnumerable<EKOperationsRow>
        {
            /// <summary>
            /// Operation ids tied to an element kind by the int ElementKindId. OperationId is the
            /// key but not AutoIncrement, so callers supply it; all three columns are required, and
            /// Owner is false as for SetsDefs.
            /// </summary>
            private DataColumn columnOperationId;
            private DataColumn columnGuid;
            private DataColumn columnElementKindId;

            /// <summary>
            /// "EKOperations" is the name that DataSetStruct.InitVars looks up.
            /// </summary>
            public EKOperationsDataTable()
            {
                this.TableName = "EKOperations";
                this.BeginInit();
                this.InitClass();
                this.EndInit();
            }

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
            /// All three values must be set first; a repeated OperationId throws
            /// ConstraintException under PK_EKOperations.
            /// </summary>
            public void AddEKOperationsRow(EKOperationsRow row)
            {
                this.Rows.Add(row);
            }

            public EKOperationsRow NewEKOperationsRow()
            {
                return (EKOperationsRow)this.NewRow();
            }

            public void RemoveEKOperationsRow(EKOperationsRow row)
            {
                this.Rows.Remove(row);
            }

            /// <summary>
            /// Returns null when no operation has that id; the operations of one element kind are
            /// found by scanning ElementKindId.
            /// </summary>
            public EKOperationsRow FindByOperationId(int operationId)
            {
                return (EKOperationsRow)this.Rows.Find(new object[] { operationId });
            }

            public override DataTable Clone()
            {
                EKOperationsDataTable cln = (EKOperationsDataTable)base.Clone();
                cln.InitVars();
                return cln;
            }

            protected override DataTable CreateInstance()
            {
                return new EKOperationsDataTable();
            }

            internal void InitVars()
            {
                this.columnOperationId = this.Columns["OperationId"];
                this.columnGuid = this.Columns["Guid"];
                this.columnElementKindId = this.Columns["ElementKindId"];
            }

            /// <summary>
            /// No column here has AutoIncrement or a default, so a new row has DBNull in all three
            /// until they are assigned.
            /// </summary>
            private void InitClass()
            {
                this.columnOperationId = new DataColumn("OperationId", typeof(int), null, MappingType.Element);
                this.Columns.Add(this.columnOperationId);
                this.columnGuid = new DataColumn("Guid", typeof(Guid), null, MappingType.Element);
                this.Columns.Add(this.columnGuid);
                this.columnElementKindId = new DataColumn("ElementKindId", typeof(int), null, MappingType.Element);
                this.Columns.Add(this.columnElementKindId);
                this.columnOperationId.AllowDBNull = false;
                this.columnGuid.AllowDBNull = false;
                this.columnElementKindId.AllowDBNull = false;
                this.Constraints.Add(new UniqueConstraint("PK_EKOperations", new DataColumn[] { this.columnOperationId }, true));
            }

            protected override DataRow NewRowFromBuilder(DataRowBuilder builder)
            {
                return new EKOperationsRow(builder);
            }

            protected override Type GetRowType()
            {
                return typeof(EKOperationsRow);
            }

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
            private EKOperationsDataTable tableEKOperations;

            internal EKOperationsRow(DataRowBuilder rb)
                : base(rb)
            {
                this.tableEKOperations = (EKOperationsDataTable)this.Table;
            }

            public int OperationId
            {
                get { return (int)this[this.tableEKOperations.OperationIdColumn]; }
                set { this[this.tableEKOperations.OperationIdColumn] = value; }
            }

            public Guid Guid
            {
                get { return (Guid)this[this.tableEKOperations.GuidColumn]; }
                set { this[this.tableEKOperations.GuidColumn] = value; }
            }

            /// <summary>
            /// A required int with no relation to ElementKinds here; a matching kind is found with
            /// ElementKinds.FindByElementKindId.
            /// </summary>
            public int ElementKindId
            {
                get { return (int)this[this.tableEKOperations.ElementKindIdColumn]; }
                set { this[this.tableEKOperations.ElementKindIdColumn] = value; }
            }
        }
    }
}
