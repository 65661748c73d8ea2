// Typed DataSet of the trees (trees, nodes, node relations, element-node links, attribute types and node attributes; SetsDefs of the sets facade and ElementKinds of DataSetStruct as tables it does not own, for joins), written from what the code reads of it; its .xsd is lost.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Runtime.Serialization;
using Lorvomex.Common.Defs;

namespace Lorvomex.Common.StructTree.Tree
{
    [Serializable]
    [DesignerCategory("code")]
    public partial class DSTree : DataSet
    {
        /// <summary>
        /// Typed shortcuts to the nine tables held in Tables. The properties below return these
        /// fields without a lookup, so each field must refer to the table object actually in this
        /// set; the constructor and InitVars keep that true.
        /// </summary>
        private TreeDataTable tableTree;
        private NodesDataTable tableNodes;
        private NodesFullDataTable tableNodesFull;
        private TreeRelationDataTable tableTreeRelation;
        private ElementTreeRelationDataTable tableElementTreeRelation;
        private FAttributeTypesDataTable tableFAttributeTypes;
        private FAttributesDataTable tableFAttributes;
        private SetsDefsDataTable tableSetsDefs;
        private ElementKindsDataTable tableElementKinds;

        /// <summary>
        /// Creates the nine tables and adds them to Tables; each table's own constructor builds its
        /// columns and primary key. The names the tables give themselves ("Tree", "Nodes",
        /// "NodesFull" and so on) are the keys InitVars looks up later, so a table renamed in one
        /// place but not the other leaves its field null after Clone.
        /// </summary>
        public DSTree()
        {
            this.DataSetName = "DSTree";
            this.tableTree = new TreeDataTable();
            this.Tables.Add(this.tableTree);
            this.tableNodes = new NodesDataTable();
            this.Tables.Add(this.tableNodes);
            this.tableNodesFull = new NodesFullDataTable();
            this.Tables.Add(this.tableNodesFull);
            this.tableTreeRelation = new TreeRelationDataTable();
            this.Tables.Add(this.tableTreeRelation);
            this.tableElementTreeRelation = new ElementTreeRelationDataTable();
            this.Tables.Add(this.tableElementTreeRelation);
            this.tableFAttributeTypes = new FAttributeTypesDataTable();
            this.Tables.Add(this.tableFAttributeTypes);
            this.tableFAttributes = new FAttributesDataTable();
            this.Tables.Add(this.tableFAttributes);
            this.tableSetsDefs = new SetsDefsDataTable();
            this.Tables.Add(this.tableSetsDefs);
            this.tableElementKinds = new ElementKindsDataTable();
            this.Tables.Add(this.tableElementKinds);
        }

        /// <summary>
        /// Returns the cached field. On a set built by the constructor or by Clone it is the same
        /// object as Tables["Tree"], and the other table properties work the same way.
        /// </summary>
        public TreeDataTable Tree
        {
            get { return this.tableTree; }
        }

        public NodesDataTable Nodes
        {
            get { return this.tableNodes; }
        }

        public NodesFullDataTable NodesFull
        {
            get { return this.tableNodesFull; }
        }

        public TreeRelationDataTable TreeRelation
        {
            get { return this.tableTreeRelation; }
        }

        public ElementTreeRelationDataTable ElementTreeRelation
        {
            get { return this.tableElementTreeRelation; }
        }

        public FAttributeTypesDataTable FAttributeTypes
        {
            get { return this.tableFAttributeTypes; }
        }

        public FAttributesDataTable FAttributes
        {
            get { return this.tableFAttributes; }
        }

        public SetsDefsDataTable SetsDefs
        {
            get { return this.tableSetsDefs; }
        }

        public ElementKindsDataTable ElementKinds
        {
            get { return this.tableElementKinds; }
        }

        /// <summary>
        /// DataSet.Clone produces a new DSTree holding copies of the schema without rows. The
        /// copy's tables are not the ones its own constructor created, so InitVars must re-read all
        /// nine fields by name; otherwise cln.Tree and the rest would refer to tables outside
        /// cln.Tables.
        /// </summary>
        public override DataSet Clone()
        {
            DSTree cln = (DSTree)base.Clone();
            cln.InitVars();
            return cln;
        }

        /// <summary>
        /// Looks each table up by name and casts it to its typed class. The DataTableCollection
        /// indexer returns null for an absent name, so a missing table leaves its field null, while
        /// a table of another class under that name makes the cast throw InvalidCastException.
        /// </summary>
        internal void InitVars()
        {
            this.tableTree = (TreeDataTable)this.Tables["Tree"];
            this.tableNodes = (NodesDataTable)this.Tables["Nodes"];
            this.tableNodesFull = (NodesFullDataTable)this.Tables["NodesFull"];
            this.tableTreeRelation = (TreeRelationDataTable)this.Tables["TreeRelation"];
            this.tableElementTreeRelation = (ElementTreeRelationDataTable)this.Tables["ElementTreeRelation"];
            this.tableFAttributeTypes = (FAttributeTypesDataTable)this.Tables["FAttributeTypes"];
            this.tableFAttributes = (FAttributesDataTable)this.Tables["FAttributes"];
            this.tableSetsDefs = (SetsDefsDataTable)this.Tables["SetsDefs"];
            this.tableElementKinds = (ElementKindsDataTable)this.Tables["ElementKinds"];
        }

        [DALExtendedProp(DalManaged = true, Persistent = true, Owner = true, ProvideHistory = HistoryType.None, Synchronizable = false, Version = 1)]
        [Serializable]
        public partial class TreeDataTable : DataTable, IEnumerable<TreeRow>
        {
            /// <summary>
            /// The row accessors index with these column objects on every get and set. InitClass
            /// fills them when the table is built; InitVars fills them when the columns already
            /// exist, after deserialization or Clone.
            /// </summary>
            private DataColumn columnId;
            private DataColumn columnName;
            private DataColumn columnGuid;

            /// <summary>
            /// TableName is set before the columns so the table carries the name DSTree.InitVars
            /// looks up. BeginInit and EndInit bracket InitClass so the columns and the key are
            /// added as one initialization.
            /// </summary>
            public TreeDataTable()
            {
                this.TableName = "Tree";
                this.BeginInit();
                this.InitClass();
                this.EndInit();
            }

            /// <summary>
            /// Deserialization path: the base rebuilds columns and rows from info, so InitClass
            /// must not run again. Adding a column with an existing name throws
            /// DuplicateNameException, so InitVars only re-reads the column fields by name.
            /// </summary>
            protected TreeDataTable(SerializationInfo info, StreamingContext context)
                : base(info, context)
            {
                this.InitVars();
            }

            public DataColumn IdColumn
            {
                get { return this.columnId; }
            }

            public DataColumn NameColumn
            {
                get { return this.columnName; }
            }

            public DataColumn GuidColumn
            {
                get { return this.columnGuid; }
            }

            /// <summary>
            /// Same as Rows.Count, which also counts rows marked Deleted that have not yet been
            /// accepted.
            /// </summary>
            [Browsable(false)]
            public int Count
            {
                get { return this.Rows.Count; }
            }

            /// <summary>
            /// The cast holds because NewRowFromBuilder makes this table's rows TreeRow instances.
            /// An index outside 0..Count-1 throws just as Rows[index] does.
            /// </summary>
            public TreeRow this[int index]
            {
                get { return (TreeRow)this.Rows[index]; }
            }

            /// <summary>
            /// Adds a row the caller built with NewTreeRow and filled. Rows.Add throws
            /// ConstraintException for an Id already present, NoNullAllowedException if Name or
            /// Guid was left unset, and ArgumentException for a row that belongs to another table
            /// or was already added.
            /// </summary>
            public void AddTreeRow(TreeRow row)
            {
                this.Rows.Add(row);
            }

            public TreeRow NewTreeRow()
            {
                return (TreeRow)this.NewRow();
            }

            /// <summary>
            /// Fills only Name and Guid; Id comes from the auto-increment column, which starts at
            /// -1 and steps by -1. In a new table, three calls give rows with Id -1, -2 and -3. The
            /// row is added before it is returned, so the checks described for AddTreeRow(TreeRow)
            /// apply here too.
            /// </summary>
            public TreeRow AddTreeRow(string Name, Guid Guid)
            {
                TreeRow row = this.NewTreeRow();
                row.Name = Name;
                row.Guid = Guid;
                this.Rows.Add(row);
                return row;
            }

            /// <summary>
            /// Rows.Remove takes the row out at once instead of marking it Deleted, so GetChanges
            /// will not list it as a deletion.
            /// </summary>
            public void RemoveTreeRow(TreeRow row)
            {
                this.Rows.Remove(row);
            }

            /// <summary>
            /// Rows.Find searches the PK_Tree primary key set in InitClass and returns null when no
            /// row has that Id. For example, after one AddTreeRow on a fresh table, FindById(-1)
            /// returns that row and FindById(-2) returns null.
            /// </summary>
            public TreeRow FindById(int id)
            {
                return (TreeRow)this.Rows.Find(new object[] { id });
            }

            /// <summary>
            /// base.Clone creates the copy through CreateInstance, whose constructor already built
            /// new column objects. InitVars then binds the fields to the copy's columns.
            /// </summary>
            public override DataTable Clone()
            {
                TreeDataTable cln = (TreeDataTable)base.Clone();
                cln.InitVars();
                return cln;
            }

            /// <summary>
            /// DataTable.Clone and Copy call this to get an instance of the same class. A plain
            /// DataTable here would make the cast in Clone throw.
            /// </summary>
            protected override DataTable CreateInstance()
            {
                return new TreeDataTable();
            }

            /// <summary>
            /// Re-reads the columns by the names InitClass gave them. A column absent under that
            /// name leaves its field null, and any row accessor that indexes with it then fails.
            /// </summary>
            internal void InitVars()
            {
                this.columnId = this.Columns["Id"];
                this.columnName = this.Columns["Name"];
                this.columnGuid = this.Columns["Guid"];
            }

            /// <summary>
            /// Id auto-numbers -1, -2, … and all three columns reject DBNull. The final true
            /// argument makes PK_Tree the primary key, which FindById's Rows.Find depends on.
            /// </summary>
            private void InitClass()
            {
                this.columnId = new DataColumn("Id", typeof(int), null, MappingType.Element);
                this.Columns.Add(this.columnId);
                this.columnName = new DataColumn("Name", typeof(string), null, MappingType.Element);
                this.Columns.Add(this.columnName);
                this.columnGuid = new DataColumn("Guid", typeof(Guid), null, MappingType.Element);
                this.Columns.Add(this.columnGuid);
                this.columnId.AutoIncrement = true;
                this.columnId.AutoIncrementSeed = -1;
                this.columnId.AutoIncrementStep = -1;
                this.columnId.AllowDBNull = false;
                this.columnName.AllowDBNull = false;
                this.columnGuid.AllowDBNull = false;
                this.Constraints.Add(new UniqueConstraint("PK_Tree", new DataColumn[] { this.columnId }, true));
            }

            /// <summary>
            /// The table calls this whenever it creates a row, whether through NewRow or while
            /// loading. The casts in NewTreeRow, the indexer and GetEnumerator all depend on the
            /// result being a TreeRow.
            /// </summary>
            protected override DataRow NewRowFromBuilder(DataRowBuilder builder)
            {
                return new TreeRow(builder);
            }

            /// <summary>
            /// Reported to DataTable so the row arrays it allocates, such as those Select returns,
            /// are TreeRow arrays.
            /// </summary>
            protected override Type GetRowType()
            {
                return typeof(TreeRow);
            }

            /// <summary>
            /// Yields rows in Rows order, cast to TreeRow. Rows marked Deleted but not yet accepted
            /// are yielded too, and reading their properties throws
            /// DeletedRowInaccessibleException.
            /// </summary>
            public IEnumerator<TreeRow> GetEnumerator()
            {
                foreach (DataRow row in this.Rows)
                    yield return (TreeRow)row;
            }

            System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
            {
                return this.GetEnumerator();
            }
        }

        public partial class TreeRow : DataRow
        {
            private TreeDataTable tableTree;

            /// <summary>
            /// Only the table's NewRowFromBuilder supplies the builder. The cached table lets each
            /// accessor reach its column objects.
            /// </summary>
            internal TreeRow(DataRowBuilder rb)
                : base(rb)
            {
                this.tableTree = (TreeDataTable)this.Table;
            }

            public int Id
            {
                get { return (int)this[this.tableTree.IdColumn]; }
                set { this[this.tableTree.IdColumn] = value; }
            }

            public string Name
            {
                // A direct cast, so reading Name of a new row before it is assigned throws
                // InvalidCastException, because (string)DBNull.Value fails. Once the row is added,
                // AllowDBNull=false keeps the value set.
                get { return (string)this[this.tableTree.NameColumn]; }
                set { this[this.tableTree.NameColumn] = value; }
            }

            public Guid Guid
            {
                get { return (Guid)this[this.tableTree.GuidColumn]; }
                set { this[this.tableTree.GuidColumn] = value; }
            }
        }

        [DALExtendedProp(DalManaged = true, Persistent = true, Owner = true, ProvideHistory = HistoryType.None, Synchronizable = false, Version = 1)]
        [Serializable]
        public partial class NodesDataTable : DataTable, IEnumerable<NodesRow>
        {
            /// <summary>
            /// Same layout and rules as TreeDataTable: Id auto-numbered -1, -2, …, Name and Guid
            /// required, and PK_Nodes on Id.
            /// </summary>
            private DataColumn columnId;
            private DataColumn columnName;
            private DataColumn columnGuid;

            public NodesDataTable()
            {
                this.TableName = "Nodes";
                this.BeginInit();
                this.InitClass();
                this.EndInit();
            }

            /// <summary>
            /// As for Tree, the base restores the columns and InitVars only rebinds them.
            /// </summary>
            protected NodesDataTable(SerializationInfo info, StreamingContext context)
                : base(info, context)
            {
                this.InitVars();
            }

            public DataColumn IdColumn
            {
                get { return this.columnId; }
            }

            public DataColumn NameColumn
            {
                get { return this.columnName; }
            }

            public DataColumn GuidColumn
            {
                get { return this.columnGuid; }
            }

            [Browsable(false)]
            public int Count
            {
                get { return this.Rows.Count; }
            }

            public NodesRow this[int index]
            {
                get { return (NodesRow)this.Rows[index]; }
            }

            public void AddNodesRow(NodesRow row)
            {
                this.Rows.Add(row);
            }

            public NodesRow NewNodesRow()
            {
                return (NodesRow)this.NewRow();
            }

            /// <summary>
            /// As with trees, only Name and Guid are given, so the first node added to an empty
            /// table gets Id -1. This Id is the value that AddTreeRelationRow and AddFAttributesRow
            /// copy out of a NodesRow.
            /// </summary>
            public NodesRow AddNodesRow(string Name, Guid Guid)
            {
                NodesRow row = this.NewNodesRow();
                row.Name = Name;
                row.Guid = Guid;
                this.Rows.Add(row);
                return row;
            }

            public void RemoveNodesRow(NodesRow row)
            {
                this.Rows.Remove(row);
            }

            /// <summary>
            /// Returns null when no node has that Id.
            /// </summary>
            public NodesRow FindById(int id)
            {
                return (NodesRow)this.Rows.Find(new object[] { id });
            }

            /// <summary>
            /// The copy gets its own columns from CreateInstance, so InitVars must rebind the
            /// fields, as in the other tables.
            /// </summary>
            public override DataTable Clone()
            {
                NodesDataTable cln = (NodesDataTable)base.Clone();
                cln.InitVars();
                return cln;
            }

            protected override DataTable CreateInstance()
            {
                return new NodesDataTable();
            }

            internal void InitVars()
            {
                this.columnId = this.Columns["Id"];
                this.columnName = this.Columns["Name"];
                this.columnGuid = this.Columns["Guid"];
            }

            private void InitClass()
            {
                this.columnId = new DataColumn("Id", typeof(int), null, MappingType.Element);
                this.Columns.Add(this.columnId);
                this.columnName = new DataColumn("Name", typeof(string), null, MappingType.Element);
                this.Columns.Add(this.columnName);
                this.columnGuid = new DataColumn("Guid", typeof(Guid), null, MappingType.Element);
                this.Columns.Add(this.columnGuid);
                this.columnId.AutoIncrement = true;
                this.columnId.AutoIncrementSeed = -1;
                this.columnId.AutoIncrementStep = -1;
                this.columnId.AllowDBNull = false;
                this.columnName.AllowDBNull = false;
                this.columnGuid.AllowDBNull = false;
                // The true flag makes Id the primary key used by FindById.
                this.Constraints.Add(new UniqueConstraint("PK_Nodes", new DataColumn[] { this.columnId }, true));
            }

            protected override DataRow NewRowFromBuilder(DataRowBuilder builder)
            {
                return new NodesRow(builder);
            }

            protected override Type GetRowType()
            {
                return typeof(NodesRow);
            }

            /// <summary>
            /// Also yields rows marked Deleted, whose fields then cannot be read.
            /// </summary>
            public IEnumerator<NodesRow> GetEnumerator()
            {
                foreach (DataRow row in this.Rows)
                    yield return (NodesRow)row;
            }

            System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
            {
                return this.GetEnumerator();
            }
        }

        public partial class NodesRow : DataRow
        {
            private NodesDataTable tableNodes;

            /// <summary>
            /// The cached table serves every accessor of the row.
            /// </summary>
            internal NodesRow(DataRowBuilder rb)
                : base(rb)
            {
                this.tableNodes = (NodesDataTable)this.Table;
            }

            public int Id
            {
                get { return (int)this[this.tableNodes.IdColumn]; }
                set { this[this.tableNodes.IdColumn] = value; }
            }

            public string Name
            {
                get { return (string)this[this.tableNodes.NameColumn]; }
                set { this[this.tableNodes.NameColumn] = value; }
            }

            public Guid Guid
            {
                get { return (Guid)this[this.tableNodes.GuidColumn]; }
                set { this[this.tableNodes.GuidColumn] = value; }
            }
        }

        [Serializable]
        public partial class NodesFullDataTable : DataTable, IEnumerable<NodesFullRow>
        {
            /// <summary>
            /// Unlike Nodes, this table has no auto-increment and no DALExtendedProp attribute. Id,
            /// Tree and Parent are plain ints set by whoever fills the table, and all five columns
            /// are required.
            /// </summary>
            private DataColumn columnId;
            private DataColumn columnTree;
            private DataColumn columnParent;
            private DataColumn columnName;
            private DataColumn columnGuid;

            public NodesFullDataTable()
            {
                this.TableName = "NodesFull";
                this.BeginInit();
                this.InitClass();
                this.EndInit();
            }

            /// <summary>
            /// Restores columns and rows from the serialized data; InitVars rebinds the five
            /// fields.
            /// </summary>
            protected NodesFullDataTable(SerializationInfo info, StreamingContext context)
                : base(info, context)
            {
                this.InitVars();
            }

            public DataColumn IdColumn
            {
                get { return this.columnId; }
            }

            public DataColumn TreeColumn
            {
                get { return this.columnTree; }
            }

            public DataColumn ParentColumn
            {
                get { return this.columnParent; }
            }

            public DataColumn NameColumn
            {
                get { return this.columnName; }
            }

            public DataColumn GuidColumn
            {
                get { return this.columnGuid; }
            }

            [Browsable(false)]
            public int Count
            {
                get { return this.Rows.Count; }
            }

            public NodesFullRow this[int index]
            {
                get { return (NodesFullRow)this.Rows[index]; }
            }

            public void AddNodesFullRow(NodesFullRow row)
            {
                this.Rows.Add(row);
            }

            public NodesFullRow NewNodesFullRow()
            {
                return (NodesFullRow)this.NewRow();
            }

            /// <summary>
            /// Every value comes from the caller, Id included. Adding Id 12 twice makes the second
            /// Rows.Add throw ConstraintException because of PK_NodesFull. Nothing here checks that
            /// Tree or Parent match rows of the Tree or Nodes tables.
            /// </summary>
            public NodesFullRow AddNodesFullRow(int Id, int Tree, int Parent, string Name, Guid Guid)
            {
                NodesFullRow row = this.NewNodesFullRow();
                row.Id = Id;
                row.Tree = Tree;
                row.Parent = Parent;
                row.Name = Name;
                row.Guid = Guid;
                this.Rows.Add(row);
                return row;
            }

            public void RemoveNodesFullRow(NodesFullRow row)
            {
                this.Rows.Remove(row);
            }

            /// <summary>
            /// Finds by the caller-assigned Id; returns null if absent.
            /// </summary>
            public NodesFullRow FindById(int id)
            {
                return (NodesFullRow)this.Rows.Find(new object[] { id });
            }

            public override DataTable Clone()
            {
                NodesFullDataTable cln = (NodesFullDataTable)base.Clone();
                cln.InitVars();
                return cln;
            }

            protected override DataTable CreateInstance()
            {
                return new NodesFullDataTable();
            }

            internal void InitVars()
            {
                this.columnId = this.Columns["Id"];
                this.columnTree = this.Columns["Tree"];
                this.columnParent = this.Columns["Parent"];
                this.columnName = this.Columns["Name"];
                this.columnGuid = this.Columns["Guid"];
            }

            private void InitClass()
            {
                this.columnId = new DataColumn("Id", typeof(int), null, MappingType.Element);
                this.Columns.Add(this.columnId);
                this.columnTree = new DataColumn("Tree", typeof(int), null, MappingType.Element);
                this.Columns.Add(this.columnTree);
                this.columnParent = new DataColumn("Parent", typeof(int), null, MappingType.Element);
                this.Columns.Add(this.columnParent);
                this.columnName = new DataColumn("Name", typeof(string), null, MappingType.Element);
                this.Columns.Add(this.columnName);
                this.columnGuid = new DataColumn("Guid", typeof(Guid), null, MappingType.Element);
                this.Columns.Add(this.columnGuid);
                // No AutoIncrement is set on Id, so a row from NewNodesFullRow has no Id until the
                // caller assigns one. AddNodesFullRow(row) rejects such a row with
                // NoNullAllowedException.
                this.columnId.AllowDBNull = false;
                this.columnTree.AllowDBNull = false;
                this.columnParent.AllowDBNull = false;
                this.columnName.AllowDBNull = false;
                this.columnGuid.AllowDBNull = false;
                this.Constraints.Add(new UniqueConstraint("PK_NodesFull", new DataColumn[] { this.columnId }, true));
            }

            protected override DataRow NewRowFromBuilder(DataRowBuilder builder)
            {
                return new NodesFullRow(builder);
            }

            protected override Type GetRowType()
            {
                return typeof(NodesFullRow);
            }

            public IEnumerator<NodesFullRow> GetEnumerator()
            {
                foreach (DataRow row in this.Rows)
                    yield return (NodesFullRow)row;
            }

            System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
            {
                return this.GetEnumerator();
            }
        }

        public partial class NodesFullRow : DataRow
        {
            private NodesFullDataTable tableNodesFull;

            internal NodesFullRow(DataRowBuilder rb)
                : base(rb)
            {
                this.tableNodesFull = (NodesFullDataTable)this.Table;
            }

            public int Id
            {
                get { return (int)this[this.tableNodesFull.IdColumn]; }
                set { this[this.tableNodesFull.IdColumn] = value; }
            }

            public int Tree
            {
                get { return (int)this[this.tableNodesFull.TreeColumn]; }
                set { this[this.tableNodesFull.TreeColumn] = value; }
            }

            /// <summary>
            /// Like Tree, Parent cannot hold DBNull. The value is not checked against the Id of any
            /// row.
            /// </summary>
            public int Parent
            {
                get { return (int)this[this.tableNodesFull.ParentColumn]; }
                set { this[this.tableNodesFull.ParentColumn] = value; }
            }

            public string Name
            {
                get { return (string)this[this.tableNodesFull.NameColumn]; }
                set { this[this.tableNodesFull.NameColumn] = value; }
            }

            public Guid Guid
            {
                get { return (Guid)this[this.tableNodesFull.GuidColumn]; }
                set { this[this.tableNodesFull.GuidColumn] = value; }
            }
        }

        [DALExtendedProp(DalManaged = true, Persistent = true, Owner = true, ProvideHistory = HistoryType.None, Synchronizable = false, Version = 1)]
        [Serializable]
        public partial class TreeRelationDataTable : DataTable, IEnumerable<TreeRelationRow>
        {
            /// <summary>
            /// Each row links a parent node to a child node within one tree. Tree, GParentNode and
            /// GChildNode are int columns, and no DataRelation or ForeignKeyConstraint in DSTree
            /// ties them to Tree or Nodes.
            /// </summary>
            private DataColumn columnId;
            private DataColumn columnTree;
            private DataColumn columnGParentNode;
            private DataColumn columnGChildNode;
            private DataColumn columnGuid;

            public TreeRelationDataTable()
            {
                this.TableName = "TreeRelation";
                this.BeginInit();
                this.InitClass();
                this.EndInit();
            }

            protected TreeRelationDataTable(SerializationInfo info, StreamingContext context)
                : base(info, context)
            {
                this.InitVars();
            }

            public DataColumn IdColumn
            {
                get { return this.columnId; }
            }

            public DataColumn TreeColumn
            {
                get { return this.columnTree; }
            }

            public DataColumn GParentNodeColumn
            {
                get { return this.columnGParentNode; }
            }

            public DataColumn GChildNodeColumn
            {
                get { return this.columnGChildNode; }
            }

            public DataColumn GuidColumn
            {
                get { return this.columnGuid; }
            }

            [Browsable(false)]
            public int Count
            {
                get { return this.Rows.Count; }
            }

            public TreeRelationRow this[int index]
            {
                get { return (TreeRelationRow)this.Rows[index]; }
            }

            public void AddTreeRelationRow(TreeRelationRow row)
            {
                this.Rows.Add(row);
            }

            public TreeRelationRow NewTreeRelationRow()
            {
                return (TreeRelationRow)this.NewRow();
            }

            /// <summary>
            /// Copies each NodesRow's Id at the moment of the call, so a null row throws
            /// NullReferenceException before anything is added, and a later change to a node's Id
            /// is not carried into this row. For example, parent node -1 and child node -2 give
            /// GParentNode -1 and GChildNode -2. Tree is taken as an int, not a TreeRow.
            /// </summary>
            public TreeRelationRow AddTreeRelationRow(int Tree, NodesRow parentNodesRowByGParentNode, NodesRow parentNodesRowByGChildNode, Guid Guid)
            {
                TreeRelationRow row = this.NewTreeRelationRow();
                row.Tree = Tree;
                row.GParentNode = parentNodesRowByGParentNode.Id;
                row.GChildNode = parentNodesRowByGChildNode.Id;
                row.Guid = Guid;
                this.Rows.Add(row);
                return row;
            }

            public void RemoveTreeRelationRow(TreeRelationRow row)
            {
                this.Rows.Remove(row);
            }

            /// <summary>
            /// Returns null when no relation row has that Id.
            /// </summary>
            public TreeRelationRow FindById(int id)
            {
                return (TreeRelationRow)this.Rows.Find(new object[] { id });
            }

            public override DataTable Clone()
            {
                TreeRelationDataTable cln = (TreeRelationDataTable)base.Clone();
                cln.InitVars();
                return cln;
            }

            protected override DataTable CreateInstance()
            {
                return new TreeRelationDataTable();
            }

            internal void InitVars()
            {
                this.columnId = this.Columns["Id"];
                this.columnTree = this.Columns["Tree"];
                this.columnGParentNode = this.Columns["GParentNode"];
                this.columnGChildNode = this.Columns["GChildNode"];
                this.columnGuid = this.Columns["Guid"];
            }

            /// <summary>
            /// Id auto-numbers -1, -2, … like the other owned tables, and the remaining columns are
            /// required. A row added through AddTreeRelationRow(TreeRelationRow) therefore needs
            /// Tree, both node Ids and Guid set first.
            /// </summary>
            private void InitClass()
            {
                this.columnId = new DataColumn("Id", typeof(int), null, MappingType.Element);
                this.Columns.Add(this.columnId);
                this.columnTree = new DataColumn("Tree", typeof(int), null, MappingType.Element);
                this.Columns.Add(this.columnTree);
                this.columnGParentNode = new DataColumn("GParentNode", typeof(int), null, MappingType.Element);
                this.Columns.Add(this.columnGParentNode);
                this.columnGChildNode = new DataColumn("GChildNode", typeof(int), null, MappingType.Element);
                this.Columns.Add(this.columnGChildNode);
                this.columnGuid = new DataColumn("Guid", typeof(Guid), null, MappingType.Element);
                this.Columns.Add(this.columnGuid);
                this.columnId.AutoIncrement = true;
                this.columnId.AutoIncrementSeed = -1;
                this.columnId.AutoIncrementStep = -1;
                this.columnId.AllowDBNull = false;
                this.columnTree.AllowDBNull = false;
                this.columnGParentNode.AllowDBNull = false;
                this.columnGChildNode.AllowDBNull = false;
                this.columnGuid.AllowDBNull = false;
                this.Constraints.Add(new UniqueConstraint("PK_TreeRelation", new DataColumn[] { this.columnId }, true));
            }

            protected override DataRow NewRowFromBuilder(DataRowBuilder builder)
            {
                return new TreeRelationRow(builder);
            }

            protected override Type GetRowType()
            {
                return typeof(TreeRelationRow);
            }

            /// <summary>
            /// Yields every row of Rows, including rows marked Deleted whose values cannot be read.
            /// </summary>
            public IEnumerator<TreeRelationRow> GetEnumerator()
            {
                foreach (DataRow row in this.Rows)
                    yield return (TreeRelationRow)row;
            }

            System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
            {
                return this.GetEnumerator();
            }
        }

        public partial class TreeRelationRow : DataRow
        {
            private TreeRelationDataTable tableTreeRelation;

            /// <summary>
            /// Binds the row to its TreeRelationDataTable for column access.
            /// </summary>
            internal TreeRelationRow(DataRowBuilder rb)
                : base(rb)
            {
                this.tableTreeRelation = (TreeRelationDataTable)this.Table;
            }

            public int Id
            {
                get { return (int)this[this.tableTreeRelation.IdColumn]; }
                set { this[this.tableTreeRelation.IdColumn] = value; }
            }

            public int Tree
            {
                get { return (int)this[this.tableTreeRelation.TreeColumn]; }
                set { this[this.tableTreeRelation.TreeColumn] = value; }
            }

            /// <summary>
            /// A plain int, not a navigation to a NodesRow. Use Nodes.FindById to reach the node;
            /// it returns null if no such node is loaded.
            /// </summary>
            public int GParentNode
            {
                get { return (int)this[this.tableTreeRelation.GParentNodeColumn]; }
                set { this[this.tableTreeRelation.GParentNodeColumn] = value; }
            }

            public int GChildNode
            {
                get { return (int)this[this.tableTreeRelation.GChildNodeColumn]; }
                set { this[this.tableTreeRelation.GChildNodeColumn] = value; }
            }

            public Guid Guid
            {
                get { return (Guid)this[this.tableTreeRelation.GuidColumn]; }
                set { this[this.tableTreeRelation.GuidColumn] = value; }
            }
        }

        [DALExtendedProp(DalManaged = true, Persistent = true, Owner = true, ProvideHistory = HistoryType.None, Synchronizable = false, Version = 1)]
        [Serializable]
        public partial class ElementTreeRelationDataTable : DataTable, IEnumerable<ElementTreeRelationRow>
        {
            /// <summary>
            /// Links an element, by its int Element value, to a node of a tree. Tree and Node are
            /// stored side by side, and nothing here checks that the node belongs to that tree.
            /// </summary>
            private DataColumn columnId;
            private DataColumn columnTree;
            private DataColumn columnNode;
            private DataColumn columnElement;
            private DataColumn columnGuid;

            public ElementTreeRelationDataTable()
            {
                this.TableName = "ElementTreeRelation";
                this.BeginInit();
                this.InitClass();
                this.EndInit();
            }

            /// <summary>
            /// Deserialization rebuilds the columns; InitVars rebinds the five fields.
            /// </summary>
            protected ElementTreeRelationDataTable(SerializationInfo info, StreamingContext context)
                : base(info, context)
            {
                this.InitVars();
            }

            public DataColumn IdColumn
            {
                get { return this.columnId; }
            }

            public DataColumn TreeColumn
            {
                get { return this.columnTree; }
            }

            public DataColumn NodeColumn
            {
                get { return this.columnNode; }
            }

            public DataColumn ElementColumn
            {
                get { return this.columnElement; }
            }

            public DataColumn GuidColumn
            {
                get { return this.columnGuid; }
            }

            [Browsable(false)]
            public int Count
            {
                get { return this.Rows.Count; }
            }

            public ElementTreeRelationRow this[int index]
            {
                get { return (ElementTreeRelationRow)this.Rows[index]; }
            }

            /// <summary>
            /// This table has no overload taking column values. Build the row with
            /// NewElementTreeRelationRow, set Tree, Node, Element and Guid, then pass it here; Id
            /// is filled by the auto-increment column.
            /// </summary>
            public void AddElementTreeRelationRow(ElementTreeRelationRow row)
            {
                this.Rows.Add(row);
            }

            public ElementTreeRelationRow NewElementTreeRelationRow()
            {
                return (ElementTreeRelationRow)this.NewRow();
            }

            public void RemoveElementTreeRelationRow(ElementTreeRelationRow row)
            {
                this.Rows.Remove(row);
            }

            /// <summary>
            /// Returns null when no link has that Id.
            /// </summary>
            public ElementTreeRelationRow FindById(int id)
            {
                return (ElementTreeRelationRow)this.Rows.Find(new object[] { id });
            }

            public override DataTable Clone()
            {
                ElementTreeRelationDataTable cln = (ElementTreeRelationDataTable)base.Clone();
                cln.InitVars();
                return cln;
            }

            protected override DataTable CreateInstance()
            {
                return new ElementTreeRelationDataTable();
            }

            internal void InitVars()
            {
                this.columnId = this.Columns["Id"];
                this.columnTree = this.Columns["Tree"];
                this.columnNode = this.Columns["Node"];
                this.columnElement = this.Columns["Element"];
                this.columnGuid = this.Columns["Guid"];
            }

            /// <summary>
            /// Set up like TreeRelation: auto-numbered from -1 downward, every column required, and
            /// a key on Id only. The same element and node pair can therefore appear in several
            /// rows.
            /// </summary>
            private void InitClass()
            {
                this.columnId = new DataColumn("Id", typeof(int), null, MappingType.Element);
                this.Columns.Add(this.columnId);
                this.columnTree = new DataColumn("Tree", typeof(int), null, MappingType.Element);
                this.Columns.Add(this.columnTree);
                this.columnNode = new DataColumn("Node", typeof(int), null, MappingType.Element);
                this.Columns.Add(this.columnNode);
                this.columnElement = new DataColumn("Element", typeof(int), null, MappingType.Element);
                this.Columns.Add(this.columnElement);
                this.columnGuid = new DataColumn("Guid", typeof(Guid), null, MappingType.Element);
                this.Columns.Add(this.columnGuid);
                this.columnId.AutoIncrement = true;
                this.columnId.AutoIncrementSeed = -1;
                this.columnId.AutoIncrementStep = -1;
                this.columnId.AllowDBNull = false;
                this.columnTree.AllowDBNull = false;
                this.columnNode.AllowDBNull = false;
                this.columnElement.AllowDBNull = false;
                this.columnGuid.AllowDBNull = false;
                this.Constraints.Add(new UniqueConstraint("PK_ElementTreeRelation", new DataColumn[] { this.columnId }, true));
            }

            protected override DataRow NewRowFromBuilder(DataRowBuilder builder)
            {
                return new ElementTreeRelationRow(builder);
            }

            protected override Type GetRowType()
            {
                return typeof(ElementTreeRelationRow);
            }

            public IEnumerator<ElementTreeRelationRow> GetEnumerator()
            {
                foreach (DataRow row in this.Rows)
                    yield return (ElementTreeRelationRow)row;
            }

            System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
            {
                return this.GetEnumerator();
            }
        }

        public partial class ElementTreeRelationRow : DataRow
        {
            private ElementTreeRelationDataTable tableElementTreeRelation;

            /// <summary>
            /// Caches the owning table for the accessors.
            /// </summary>
            internal ElementTreeRelationRow(DataRowBuilder rb)
                : base(rb)
            {
                this.tableElementTreeRelation = (ElementTreeRelationDataTable)this.Table;
            }

            public int Id
            {
                get { return (int)this[this.tableElementTreeRelation.IdColumn]; }
                set { this[this.tableElementTreeRelation.IdColumn] = value; }
            }

            public int Tree
            {
                get { return (int)this[this.tableElementTreeRelation.TreeColumn]; }
                set { this[this.tableElementTreeRelation.TreeColumn] = value; }
            }

            public int Node
            {
                get { return (int)this[this.tableElementTreeRelation.NodeColumn]; }
                set { this[this.tableElementTreeRelation.NodeColumn] = value; }
            }

            /// <summary>
            /// The element is held only as an int; this set has no table of elements to look it up
            /// in.
            /// </summary>
            public int Element
            {
                get { return (int)this[this.tableElementTreeRelation.ElementColumn]; }
                set { this[this.tableElementTreeRelation.ElementColumn] = value; }
            }

            public Guid Guid
            {
                get { return (Guid)this[this.tableElementTreeRelation.GuidColumn]; }
                set { this[this.tableElementTreeRelation.GuidColumn] = value; }
            }
        }

        [DALExtendedProp(DalManaged = true, Persistent = true, Owner = true, ProvideHistory = HistoryType.None, Synchronizable = false, Version = 1)]
        [Serializable]
        public partial class FAttributeTypesDataTable : DataTable, IEnumerable<FAttributeTypesRow>
        {
            /// <summary>
            /// Attribute types: Name, ClrType and Guid are required, and Id is auto-numbered.
            /// </summary>
            private DataColumn columnId;
            private DataColumn columnName;
            private DataColumn columnClrType;
            private DataColumn columnGuid;

            public FAttributeTypesDataTable()
            {
                this.TableName = "FAttributeTypes";
                this.BeginInit();
                this.InitClass();
                this.EndInit();
            }

            /// <summary>
            /// The base restores the columns; InitVars rebinds the four fields.
            /// </summary>
            protected FAttributeTypesDataTable(SerializationInfo info, StreamingContext context)
                : base(info, context)
            {
                this.InitVars();
            }

            public DataColumn IdColumn
            {
                get { return this.columnId; }
            }

            public DataColumn NameColumn
            {
                get { return this.columnName; }
            }

            public DataColumn ClrTypeColumn
            {
                get { return this.columnClrType; }
            }

            public DataColumn GuidColumn
            {
                get { return this.columnGuid; }
            }

            [Browsable(false)]
            public int Count
            {
                get { return this.Rows.Count; }
            }

            public FAttributeTypesRow this[int index]
            {
                get { return (FAttributeTypesRow)this.Rows[index]; }
            }

            public void AddFAttributeTypesRow(FAttributeTypesRow row)
            {
                this.Rows.Add(row);
            }

            public FAttributeTypesRow NewFAttributeTypesRow()
            {
                return (FAttributeTypesRow)this.NewRow();
            }

            /// <summary>
            /// ClrType is kept as a string; nothing in this class turns it into a Type or checks
            /// that it names one. Id comes from the auto-increment column, so the first type added
            /// to an empty table is -1.
            /// </summary>
            public FAttributeTypesRow AddFAttributeTypesRow(string Name, string ClrType, Guid Guid)
            {
                FAttributeTypesRow row = this.NewFAttributeTypesRow();
                row.Name = Name;
                row.ClrType = ClrType;
                row.Guid = Guid;
                this.Rows.Add(row);
                return row;
            }

            public void RemoveFAttributeTypesRow(FAttributeTypesRow row)
            {
                this.Rows.Remove(row);
            }

            /// <summary>
            /// Returns null when no attribute type has that Id.
            /// </summary>
            public FAttributeTypesRow FindById(int id)
            {
                return (FAttributeTypesRow)this.Rows.Find(new object[] { id });
            }

            public override DataTable Clone()
            {
                FAttributeTypesDataTable cln = (FAttributeTypesDataTable)base.Clone();
                cln.InitVars();
                return cln;
            }

            protected override DataTable CreateInstance()
            {
                return new FAttributeTypesDataTable();
            }

            internal void InitVars()
            {
                this.columnId = this.Columns["Id"];
                this.columnName = this.Columns["Name"];
                this.columnClrType = this.Columns["ClrType"];
                this.columnGuid = this.Columns["Guid"];
            }

            /// <summary>
            /// The same key and numbering as the other owned tables; the string columns ClrType and
            /// Name are both required.
            /// </summary>
            private void InitClass()
            {
                this.columnId = new DataColumn("Id", typeof(int), null, MappingType.Element);
                this.Columns.Add(this.columnId);
                this.columnName = new DataColumn("Name", typeof(string), null, MappingType.Element);
                this.Columns.Add(this.columnName);
                this.columnClrType = new DataColumn("ClrType", typeof(string), null, MappingType.Element);
                this.Columns.Add(this.columnClrType);
                this.columnGuid = new DataColumn("Guid", typeof(Guid), null, MappingType.Element);
                this.Columns.Add(this.columnGuid);
                this.columnId.AutoIncrement = true;
                this.columnId.AutoIncrementSeed = -1;
                this.columnId.AutoIncrementStep = -1;
                this.columnId.AllowDBNull = false;
                this.columnName.AllowDBNull = false;
                this.columnClrType.AllowDBNull = false;
                this.columnGuid.AllowDBNull = false;
                this.Constraints.Add(new UniqueConstraint("PK_FAttributeTypes", new DataColumn[] { this.columnId }, true));
            }

            protected override DataRow NewRowFromBuilder(DataRowBuilder builder)
            {
                return new FAttributeTypesRow(builder);
            }

            protected override Type GetRowType()
            {
                return typeof(FAttributeTypesRow);
            }

            public IEnumerator<FAttributeTypesRow> GetEnumerator()
            {
                foreach (DataRow row in this.Rows)
                    yield return (FAttributeTypesRow)row;
            }

            System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
            {
                return this.GetEnumerator();
            }
        }

        public partial class FAttributeTypesRow : DataRow
        {
            private FAttributeTypesDataTable tableFAttributeTypes;

            /// <summary>
            /// Binds the row to its table's columns.
            /// </summary>
            internal FAttributeTypesRow(DataRowBuilder rb)
                : base(rb)
            {
                this.tableFAttributeTypes = (FAttributeTypesDataTable)this.Table;
            }

            public int Id
            {
                get { return (int)this[this.tableFAttributeTypes.IdColumn]; }
                set { this[this.tableFAttributeTypes.IdColumn] = value; }
            }

            public string Name
            {
                get { return (string)this[this.tableFAttributeTypes.NameColumn]; }
                set { this[this.tableFAttributeTypes.NameColumn] = value; }
            }

            public string ClrType
            {
                get { return (string)this[this.tableFAttributeTypes.ClrTypeColumn]; }
                set { this[this.tableFAttributeTypes.ClrTypeColumn] = value; }
            }

            public Guid Guid
            {
                get { return (Guid)this[this.tableFAttributeTypes.GuidColumn]; }
                set { this[this.tableFAttributeTypes.GuidColumn] = value; }
            }
        }

        [DALExtendedProp(DalManaged = true, Persistent = true, Owner = true, ProvideHistory = HistoryType.None, Synchronizable = false, Version = 1)]
        [Serializable]
        public partial class FAttributesDataTable : DataTable, IEnumerable<FAttributesRow>
        {
            /// <summary>
            /// Each row assigns one value to a node. Node and Type hold Ids of Nodes and
            /// FAttributeTypes rows, and AttrGroup and Value are ints, all required.
            /// </summary>
            private DataColumn columnId;
            private DataColumn columnNode;
            private DataColumn columnType;
            private DataColumn columnAttrGroup;
            private DataColumn columnValue;
            private DataColumn columnGuid;

            public FAttributesDataTable()
            {
                this.TableName = "FAttributes";
                this.BeginInit();
                this.InitClass();
                this.EndInit();
            }

            /// <summary>
            /// The base restores the columns; InitVars rebinds the six fields.
            /// </summary>
            protected FAttributesDataTable(SerializationInfo info, StreamingContext context)
                : base(info, context)
            {
                this.InitVars();
            }

            public DataColumn IdColumn
            {
                get { return this.columnId; }
            }

            public DataColumn NodeColumn
            {
                get { return this.columnNode; }
            }

            public DataColumn TypeColumn
            {
                get { return this.columnType; }
            }

            public DataColumn AttrGroupColumn
            {
                get { return this.columnAttrGroup; }
            }

            public DataColumn ValueColumn
            {
                get { return this.columnValue; }
            }

            public DataColumn GuidColumn
            {
                get { return this.columnGuid; }
            }

            [Browsable(false)]
            public int Count
            {
                get { return this.Rows.Count; }
            }

            public FAttributesRow this[int index]
            {
                get { return (FAttributesRow)this.Rows[index]; }
            }

            public void AddFAttributesRow(FAttributesRow row)
            {
                this.Rows.Add(row);
            }

            public FAttributesRow NewFAttributesRow()
            {
                return (FAttributesRow)this.NewRow();
            }

            /// <summary>
            /// Takes the node and the attribute type as rows and copies their Ids; passing null for
            /// either throws NullReferenceException. For example, node -3 with type -1, group 0 and
            /// value 5 gives a row with Node -3, Type -1, AttrGroup 0 and Value 5. No constraint
            /// covers Node and Type together, so the same pair can be added more than once.
            /// </summary>
            public FAttributesRow AddFAttributesRow(NodesRow parentNodesRowByNode, FAttributeTypesRow parentFAttributeTypesRowByType, int AttrGroup, int Value, Guid Guid)
            {
                FAttributesRow row = this.NewFAttributesRow();
                row.Node = parentNodesRowByNode.Id;
                row.Type = parentFAttributeTypesRowByType.Id;
                row.AttrGroup = AttrGroup;
                row.Value = Value;
                row.Guid = Guid;
                this.Rows.Add(row);
                return row;
            }

            public void RemoveFAttributesRow(FAttributesRow row)
            {
                this.Rows.Remove(row);
            }

            /// <summary>
            /// Returns null when no attribute row has that Id.
            /// </summary>
            public FAttributesRow FindById(int id)
            {
                return (FAttributesRow)this.Rows.Find(new object[] { id });
            }

            public override DataTable Clone()
            {
                FAttributesDataTable cln = (FAttributesDataTable)base.Clone();
                cln.InitVars();
                return cln;
            }

            protected override DataTable CreateInstance()
            {
                return new FAttributesDataTable();
            }

            internal void InitVars()
            {
                this.columnId = this.Columns["Id"];
                this.columnNode = this.Columns["Node"];
                this.columnType = this.Columns["Type"];
                this.columnAttrGroup = this.Columns["AttrGroup"];
                this.columnValue = this.Columns["Value"];
                this.columnGuid = this.Columns["Guid"];
            }

            /// <summary>
            /// Id is auto-numbered and the key; the five other columns reject DBNull, so a
            /// hand-built row must set all of them before it is added.
            /// </summary>
            private void InitClass()
            {
                this.columnId = new DataColumn("Id", typeof(int), null, MappingType.Element);
                this.Columns.Add(this.columnId);
                this.columnNode = new DataColumn("Node", typeof(int), null, MappingType.Element);
                this.Columns.Add(this.columnNode);
                this.columnType = new DataColumn("Type", typeof(int), null, MappingType.Element);
                this.Columns.Add(this.columnType);
                this.columnAttrGroup = new DataColumn("AttrGroup", typeof(int), null, MappingType.Element);
                this.Columns.Add(this.columnAttrGroup);
                this.columnValue = new DataColumn("Value", typeof(int), null, MappingType.Element);
                this.Columns.Add(this.columnValue);
                this.columnGuid = new DataColumn("Guid", typeof(Guid), null, MappingType.Element);
                this.Columns.Add(this.columnGuid);
                this.columnId.AutoIncrement = true;
                this.columnId.AutoIncrementSeed = -1;
                this.columnId.AutoIncrementStep = -1;
                this.columnId.AllowDBNull = false;
                this.columnNode.AllowDBNull = false;
                this.columnType.AllowDBNull = false;
                this.columnAttrGroup.AllowDBNull = false;
                this.columnValue.AllowDBNull = false;
                this.columnGuid.AllowDBNull = false;
                this.Constraints.Add(new UniqueConstraint("PK_FAttributes", new DataColumn[] { this.columnId }, true));
            }

            protected override DataRow NewRowFromBuilder(DataRowBuilder builder)
            {
                return new FAttributesRow(builder);
            }

            protected override Type GetRowType()
            {
                return typeof(FAttributesRow);
            }

            /// <summary>
            /// Yields each row in Rows, including rows marked Deleted.
            /// </summary>
            public IEnumerator<FAttributesRow> GetEnumerator()
            {
                foreach (DataRow row in this.Rows)
                    yield return (FAttributesRow)row;
            }

            System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
            {
                return this.GetEnumerator();
            }
        }

        public partial class FAttributesRow : DataRow
        {
            private FAttributesDataTable tableFAttributes;

            /// <summary>
            /// Caches the table whose columns the accessors use.
            /// </summary>
            internal FAttributesRow(DataRowBuilder rb)
                : base(rb)
            {
                this.tableFAttributes = (FAttributesDataTable)this.Table;
            }

            public int Id
            {
                get { return (int)this[this.tableFAttributes.IdColumn]; }
                set { this[this.tableFAttributes.IdColumn] = value; }
            }

            public int Node
            {
                get { return (int)this[this.tableFAttributes.NodeColumn]; }
                set { this[this.tableFAttributes.NodeColumn] = value; }
            }

            public int Type
            {
                get { return (int)this[this.tableFAttributes.TypeColumn]; }
                set { this[this.tableFAttributes.TypeColumn] = value; }
            }

            public int AttrGroup
            {
                get { return (int)this[this.tableFAttributes.AttrGroupColumn]; }
                set { this[this.tableFAttributes.AttrGroupColumn] = value; }
            }

            /// <summary>
            /// Typed int in this table, so every value is read and written as an int.
            /// </summary>
            public int Value
            {
                get { return (int)this[this.tableFAttributes.ValueColumn]; }
                set { this[this.tableFAttributes.ValueColumn] = value; }
            }

            public Guid Guid
            {
                get { return (Guid)this[this.tableFAttributes.GuidColumn]; }
                set { this[this.tableFAttributes.GuidColumn] = value; }
            }
        }

        [DALExtendedProp(DalManaged = true, Persistent = true, Owner = false, ProvideHistory = HistoryType.None, Synchronizable = false, Version = 1)]
        [Serializable]
        public partial class SetsDefsDataTable : DataTable, IEnumerable<SetsDefsRow>
        {
            /// <summary>
            /// Two int columns, both required. DefId is the primary key and is not auto-numbered,
            /// so the caller supplies it.
            /// </summary>
            private DataColumn columnDefId;
            private DataColumn columnTreeId;

            public SetsDefsDataTable()
            {
                this.TableName = "SetsDefs";
                this.BeginInit();
                this.InitClass();
                this.EndInit();
            }

            /// <summary>
            /// The base restores the columns; InitVars rebinds DefId and TreeId.
            /// </summary>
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

            public void AddSetsDefsRow(SetsDefsRow row)
            {
                this.Rows.Add(row);
            }

            public SetsDefsRow NewSetsDefsRow()
            {
                return (SetsDefsRow)this.NewRow();
            }

            /// <summary>
            /// Removes at once rather than marking the row Deleted.
            /// </summary>
            public void RemoveSetsDefsRow(SetsDefsRow row)
            {
                this.Rows.Remove(row);
            }

            /// <summary>
            /// Searches the DefId key and returns null when it is absent.
            /// </summary>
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

            /// <summary>
            /// Without AutoIncrement, a row from NewSetsDefsRow has no DefId until one is set, and
            /// Rows.Add rejects it with NoNullAllowedException.
            /// </summary>
            private void InitClass()
            {
                this.columnDefId = new DataColumn("DefId", typeof(int), null, MappingType.Element);
                this.Columns.Add(this.columnDefId);
                this.columnTreeId = new DataColumn("TreeId", typeof(int), null, MappingType.Element);
                this.Columns.Add(this.columnTreeId);
                this.columnDefId.AllowDBNull = false;
                this.columnTreeId.AllowDBNull = false;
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

            /// <summary>
            /// Binds the row to its table's columns.
            /// </summary>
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
            /// A plain int with no relation to Tree in this set; reaching the tree takes
            /// Tree.FindById(row.TreeId).
            /// </summary>
            public int TreeId
            {
                get { return (int)this[this.tableSetsDefs.TreeIdColumn]; }
                set { this[this.tableSetsDefs.TreeIdColumn] = value; }
            }
        }

        [DALExtendedProp(DalManaged = true, Persistent = true, Owner = false, ProvideHistory = HistoryType.None, Synchronizable = false, Version = 1, AllowDBNullColumns = new string[] { "SetDefId" })]
        [Serializable]
        public partial class ElementKindsDataTable : DataTable, IEnumerable<ElementKindsRow>
        {
            // ElementKindId is the required key. SetDefId is the only column in DSTree that
            // accepts DBNull.
            private DataColumn columnElementKindId;
            private DataColumn columnSetDefId;

            public ElementKindsDataTable()
            {
                this.TableName = "ElementKinds";
                this.BeginInit();
                this.InitClass();
                this.EndInit();
            }

            // The base restores the columns; InitVars rebinds both fields.
            protected ElementKindsDataTable(SerializationInfo info, StreamingContext context)
                : base(info, context)
            {
                this.InitVars();
            }

            public DataColumn ElementKindIdColumn
            {
                get { return this.columnElementKindId; }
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

            public void AddElementKindsRow(ElementKindsRow row)
            {
                this.Rows.Add(row);
            }

            public ElementKindsRow NewElementKindsRow()
            {
                return (ElementKindsRow)this.NewRow();
            }

            public void RemoveElementKindsRow(ElementKindsRow row)
            {
                this.Rows.Remove(row);
            }

            // Searches the ElementKindId key and returns null when it is absent.
            public ElementKindsRow FindByElementKindId(int elementKindId)
            {
                return (ElementKindsRow)this.Rows.Find(new object[] { elementKindId });
            }

            public override DataTable Clone()
            {
                ElementKindsDataTable cln = (ElementKindsDataTable)base.Clone();
                cln.InitVars();
                return cln;
            }

            protected override DataTable CreateInstance()
            {
                return new ElementKindsDataTable();
            }

            internal void InitVars()
            {
                this.columnElementKindId = this.Columns["ElementKindId"];
                this.columnSetDefId = this.Columns["SetDefId"];
            }

            // SetDefId keeps the default AllowDBNull of true, so a new row starts with DBNull
            // there and may be added that way. ElementKindId is not auto-numbered and must be set
            // before the row is added.
            private void InitClass()
            {
                this.columnElementKindId = new DataColumn("ElementKindId", typeof(int), null, MappingType.Element);
                this.Columns.Add(this.columnElementKindId);
                this.columnSetDefId = new DataColumn("SetDefId", typeof(int), null, MappingType.Element);
                this.Columns.Add(this.columnSetDefId);
                this.columnElementKindId.AllowDBNull = false;
                this.Constraints.Add(new UniqueConstraint("PK_ElementKinds", new DataColumn[] { this.columnElementKindId }, true));
            }

            protected override DataRow NewRowFromBuilder(DataRowBuilder builder)
            {
                return new ElementKindsRow(builder);
            }

            protected override Type GetRowType()
            {
                return typeof(ElementKindsRow);
            }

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
            private ElementKindsDataTable tableElementKinds;

            /// <summary>
            /// Caches the table so the accessors and the null helpers reach SetDefIdColumn.
            /// </summary>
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

            /// <summary>
            /// The getter unboxes directly, so reading it while the value is DBNull throws
            /// InvalidCastException. Call IsSetDefIdNull first.
            /// </summary>
            public int SetDefId
            {
                get { return (int)this[this.tableElementKinds.SetDefIdColumn]; }
                set { this[this.tableElementKinds.SetDefIdColumn] = value; }
            }

            /// <summary>
            /// True for a row whose SetDefId was never set or was cleared with SetSetDefIdNull.
            /// </summary>
            public bool IsSetDefIdNull()
            {
                return this.IsNull(this.tableElementKinds.SetDefIdColumn);
            }

            /// <summary>
            /// Writes DBNull rather than 0, so IsSetDefIdNull returns true afterwards and the
            /// SetDefId getter would throw.
            /// </summary>
            public void SetSetDefIdNull()
            {
                this[this.tableElementKinds.SetDefIdColumn] = Convert.DBNull;
            }
        }
    }
}
