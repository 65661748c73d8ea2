// Typed DataSet of the permission definitions as the administration screens show them (DefPermissions, DefElemPermissions) and the tables they are read from, written from what the code reads of it; its .xsd is lost.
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
    public partial class DSDefPermissions : DataSet
    {
        private DefPermissionsDataTable tableDefPermissions;
        private DefElemPermissionsDataTable tableDefElemPermissions;
        private EKOperationsDataTable tableEKOperations;
        private EffPermDataTable tableEffPerm;
        private ElementKindsDataTable tableElementKinds;
        private ElementsDataTable tableElements;
        private RolesDataTable tableRoles;
        private SetsDataTable tableSets;
        private SetsDefsDataTable tableSetsDefs;
        private UsersDataTable tableUsers;

        public DSDefPermissions()
        {
            // DataSetName is what DataSet's XML and schema writing use as the root element name,
            // so renaming it changes every document this set writes.
            this.DataSetName = "DSDefPermissions";
            // Each typed table constructor sets its own TableName, and InitVars later finds the
            // tables again by those exact names. Tables.Add throws DuplicateNameException if two
            // tables share a name, so the ten names in the table constructors must stay distinct
            // and must match the strings in InitVars.
            this.tableDefPermissions = new DefPermissionsDataTable();
            this.Tables.Add(this.tableDefPermissions);
            this.tableDefElemPermissions = new DefElemPermissionsDataTable();
            this.Tables.Add(this.tableDefElemPermissions);
            this.tableEKOperations = new EKOperationsDataTable();
            this.Tables.Add(this.tableEKOperations);
            this.tableEffPerm = new EffPermDataTable();
            this.Tables.Add(this.tableEffPerm);
            this.tableElementKinds = new ElementKindsDataTable();
            this.Tables.Add(this.tableElementKinds);
            this.tableElements = new ElementsDataTable();
            this.Tables.Add(this.tableElements);
            this.tableRoles = new RolesDataTable();
            this.Tables.Add(this.tableRoles);
            this.tableSets = new SetsDataTable();
            this.Tables.Add(this.tableSets);
            this.tableSetsDefs = new SetsDefsDataTable();
            this.Tables.Add(this.tableSetsDefs);
            this.tableUsers = new UsersDataTable();
            this.Tables.Add(this.tableUsers);
        }

        /// <summary>
        /// All ten accessors return the cached fields rather than looking the table up in Tables.
        /// They are only right while the fields and Tables agree, which holds after the constructor
        /// and after Clone, because Clone calls InitVars.
        /// </summary>
        public DefPermissionsDataTable DefPermissions
        {
            get { return this.tableDefPermissions; }
        }

        public DefElemPermissionsDataTable DefElemPermissions
        {
            get { return this.tableDefElemPermissions; }
        }

        public EKOperationsDataTable EKOperations
        {
            get { return this.tableEKOperations; }
        }

        public EffPermDataTable EffPerm
        {
            get { return this.tableEffPerm; }
        }

        public ElementKindsDataTable ElementKinds
        {
            get { return this.tableElementKinds; }
        }

        public ElementsDataTable Elements
        {
            get { return this.tableElements; }
        }

        public RolesDataTable Roles
        {
            get { return this.tableRoles; }
        }

        public SetsDataTable Sets
        {
            get { return this.tableSets; }
        }

        public SetsDefsDataTable SetsDefs
        {
            get { return this.tableSetsDefs; }
        }

        public UsersDataTable Users
        {
            get { return this.tableUsers; }
        }

        /// <summary>
        /// Gives a copy of the structure (tables, columns, keys) but no rows. It is typed, so its
        /// accessors work like those of the source.
        /// </summary>
        public override DataSet Clone()
        {
            // base.Clone creates a new instance of the runtime type, which runs the parameterless
            // constructor above, then gives it copies of this set's table schemas. The cast
            // succeeds because that instance is a DSDefPermissions. The copied tables are
            // instances of the typed table classes because each table's CreateInstance returns its
            // own type.
            DSDefPermissions cln = (DSDefPermissions)base.Clone();
            // Without this call the clone's fields would keep the tables its constructor built,
            // not the copies base.Clone put into its Tables. The accessors of the clone would then
            // hand out tables that are not in the clone.
            cln.InitVars();
            return cln;
        }

        /// <summary>
        /// Points every field at the table of the same name in Tables. A name that is missing gives
        /// a null field, because the DataTableCollection indexer returns null for an unknown name.
        /// A table under that name that is not of the typed class throws InvalidCastException here.
        /// </summary>
        internal void InitVars()
        {
            this.tableDefPermissions = (DefPermissionsDataTable)this.Tables["DefPermissions"];
            this.tableDefElemPermissions = (DefElemPermissionsDataTable)this.Tables["DefElemPermissions"];
            this.tableEKOperations = (EKOperationsDataTable)this.Tables["EKOperations"];
            this.tableEffPerm = (EffPermDataTable)this.Tables["EffPerm"];
            this.tableElementKinds = (ElementKindsDataTable)this.Tables["ElementKinds"];
            this.tableElements = (ElementsDataTable)this.Tables["Elements"];
            this.tableRoles = (RolesDataTable)this.Tables["Roles"];
            this.tableSets = (SetsDataTable)this.Tables["Sets"];
            this.tableSetsDefs = (SetsDefsDataTable)this.Tables["SetsDefs"];
            this.tableUsers = (UsersDataTable)this.Tables["Users"];
        }

        [DALExtendedProp(DalManaged = true, Persistent = false, Owner = true, ProvideHistory = HistoryType.None, Version = 1)]
        [Serializable]
        public partial class DefPermissionsDataTable : DataTable, IEnumerable<DefPermissionsRow>
        {
            /// <summary>
            /// One field per column, so each row property reaches its column by reference and does
            /// no name lookup. They are filled by InitClass for a new table and by InitVars for a
            /// cloned or deserialized one.
            /// </summary>
            private DataColumn columnGuid;
            private DataColumn columnAUId;
            private DataColumn columnOperationId;
            private DataColumn columnOperationName;
            private DataColumn columnOperationDesc;
            private DataColumn columnElementKindId;
            private DataColumn columnElementKindName;
            private DataColumn columnElementKindOwner;
            private DataColumn columnElementKindGuid;
            private DataColumn columnSetId;
            private DataColumn columnSetName;
            private DataColumn columnUserId;
            private DataColumn columnUserName;
            private DataColumn columnRoleId;
            private DataColumn columnGroupId;
            private DataColumn columnPermissionGranted;
            private DataColumn columnActiveFrom;
            private DataColumn columnActiveTo;

            /// <summary>
            /// TableName is set first because DSDefPermissions.InitVars and
            /// Tables["DefPermissions"] find this table by that name. BeginInit and EndInit wrap
            /// the column set-up, so the table completes its initialisation only after all eighteen
            /// columns exist.
            /// </summary>
            public DefPermissionsDataTable()
            {
                this.TableName = "DefPermissions";
                this.BeginInit();
                this.InitClass();
                this.EndInit();
            }

            /// <summary>
            /// Used when a serialized table is read back. The base constructor rebuilds the columns
            /// and rows from info, and InitClass does not run, so the column fields are filled only
            /// by looking them up by name. A column absent from the stream leaves its field null,
            /// and the row property for it then fails when read.
            /// </summary>
            protected DefPermissionsDataTable(SerializationInfo info, StreamingContext context)
                : base(info, context)
            {
                this.InitVars();
            }

            /// <summary>
            /// The row properties read through these column properties, so each must return a
            /// column of this same table. A DataRow indexer given a column of another table throws
            /// ArgumentException.
            /// </summary>
            public DataColumn GuidColumn
            {
                get { return this.columnGuid; }
            }

            public DataColumn AUIdColumn
            {
                get { return this.columnAUId; }
            }

            public DataColumn OperationIdColumn
            {
                get { return this.columnOperationId; }
            }

            public DataColumn OperationNameColumn
            {
                get { return this.columnOperationName; }
            }

            public DataColumn OperationDescColumn
            {
                get { return this.columnOperationDesc; }
            }

            public DataColumn ElementKindIdColumn
            {
                get { return this.columnElementKindId; }
            }

            public DataColumn ElementKindNameColumn
            {
                get { return this.columnElementKindName; }
            }

            public DataColumn ElementKindOwnerColumn
            {
                get { return this.columnElementKindOwner; }
            }

            public DataColumn ElementKindGuidColumn
            {
                get { return this.columnElementKindGuid; }
            }

            public DataColumn SetIdColumn
            {
                get { return this.columnSetId; }
            }

            public DataColumn SetNameColumn
            {
                get { return this.columnSetName; }
            }

            public DataColumn UserIdColumn
            {
                get { return this.columnUserId; }
            }

            public DataColumn UserNameColumn
            {
                get { return this.columnUserName; }
            }

            public DataColumn RoleIdColumn
            {
                get { return this.columnRoleId; }
            }

            public DataColumn GroupIdColumn
            {
                get { return this.columnGroupId; }
            }

            public DataColumn PermissionGrantedColumn
            {
                get { return this.columnPermissionGranted; }
            }

            public DataColumn ActiveFromColumn
            {
                get { return this.columnActiveFrom; }
            }

            public DataColumn ActiveToColumn
            {
                get { return this.columnActiveTo; }
            }

            /// <summary>
            /// Browsable(false) hides Count from property grids and designers. The value is the
            /// number of entries in Rows, which includes rows that are marked Deleted but not yet
            /// accepted.
            /// </summary>
            [Browsable(false)]
            public int Count
            {
                get { return this.Rows.Count; }
            }

            /// <summary>
            /// Indexes Rows by position, so index 0 is the first row in the collection. An index
            /// outside 0..Count-1 throws IndexOutOfRangeException. The cast cannot fail for rows
            /// this table built, because NewRowFromBuilder makes every row a DefPermissionsRow.
            /// </summary>
            public DefPermissionsRow this[int index]
            {
                get { return (DefPermissionsRow)this.Rows[index]; }
            }

            /// <summary>
            /// The row must come from NewDefPermissionsRow on this table. A null row throws
            /// ArgumentNullException, and a row already in a table throws ArgumentException. This
            /// table declares no key and no non-null column, so a row with every field DBNull, or
            /// two identical rows, are both accepted.
            /// </summary>
            public void AddDefPermissionsRow(DefPermissionsRow row)
            {
                this.Rows.Add(row);
            }

            /// <summary>
            /// The row is built for this table but stays detached until AddDefPermissionsRow. No
            /// column has a default, so every field starts as DBNull, and reading any property
            /// before it is set throws.
            /// </summary>
            public DefPermissionsRow NewDefPermissionsRow()
            {
                return (DefPermissionsRow)this.NewRow();
            }

            /// <summary>
            /// Rows.Remove takes the row out at once and leaves it Detached instead of marking it
            /// Deleted. Change tracking such as GetChanges therefore no longer sees it. A row not
            /// in this table makes Remove throw.
            /// </summary>
            public void RemoveDefPermissionsRow(DefPermissionsRow row)
            {
                this.Rows.Remove(row);
            }

            /// <summary>
            /// DataTable.Clone builds the copy through CreateInstance and copies this table's
            /// columns and constraints into it, but no rows. InitVars then re-reads the column
            /// fields, because the columns the copy's own constructor made are not the ones it ends
            /// up with.
            /// </summary>
            public override DataTable Clone()
            {
                DefPermissionsDataTable cln = (DefPermissionsDataTable)base.Clone();
                cln.InitVars();
                return cln;
            }

            /// <summary>
            /// Returning the typed class is what makes the casts in Clone succeed, and what gives
            /// the copies made by DSDefPermissions.Clone their typed columns and rows.
            /// </summary>
            protected override DataTable CreateInstance()
            {
                return new DefPermissionsDataTable();
            }

            /// <summary>
            /// Looks each column up by the same names InitClass uses. The DataColumnCollection
            /// indexer returns null for a missing name, so a renamed column must be changed in
            /// InitClass, here and in nothing else in this class.
            /// </summary>
            internal void InitVars()
            {
                this.columnGuid = this.Columns["Guid"];
                this.columnAUId = this.Columns["AUId"];
                this.columnOperationId = this.Columns["OperationId"];
                this.columnOperationName = this.Columns["OperationName"];
                this.columnOperationDesc = this.Columns["OperationDesc"];
                this.columnElementKindId = this.Columns["ElementKindId"];
                this.columnElementKindName = this.Columns["ElementKindName"];
                this.columnElementKindOwner = this.Columns["ElementKindOwner"];
                this.columnElementKindGuid = this.Columns["ElementKindGuid"];
                this.columnSetId = this.Columns["SetId"];
                this.columnSetName = this.Columns["SetName"];
                this.columnUserId = this.Columns["UserId"];
                this.columnUserName = this.Columns["UserName"];
                this.columnRoleId = this.Columns["RoleId"];
                this.columnGroupId = this.Columns["GroupId"];
                this.columnPermissionGranted = this.Columns["PermissionGranted"];
                this.columnActiveFrom = this.Columns["ActiveFrom"];
                this.columnActiveTo = this.Columns["ActiveTo"];
            }

            /// <summary>
            /// Creates the columns in this order, which becomes their ordinal order. It sets no
            /// AllowDBNull, key, default or auto-increment on any of them, so every column of
            /// DefPermissions accepts DBNull and duplicate rows.
            /// </summary>
            private void InitClass()
            {
                // MappingType.Element makes DataSet XML write each column as a child element of
                // the row element rather than as an attribute. Every column of every table in this
                // set is mapped that way.
                this.columnGuid = new DataColumn("Guid", typeof(Guid), null, MappingType.Element);
                this.Columns.Add(this.columnGuid);
                this.columnAUId = new DataColumn("AUId", typeof(int), null, MappingType.Element);
                this.Columns.Add(this.columnAUId);
                this.columnOperationId = new DataColumn("OperationId", typeof(int), null, MappingType.Element);
                this.Columns.Add(this.columnOperationId);
                this.columnOperationName = new DataColumn("OperationName", typeof(string), null, MappingType.Element);
                this.Columns.Add(this.columnOperationName);
                this.columnOperationDesc = new DataColumn("OperationDesc", typeof(string), null, MappingType.Element);
                this.Columns.Add(this.columnOperationDesc);
                this.columnElementKindId = new DataColumn("ElementKindId", typeof(int), null, MappingType.Element);
                this.Columns.Add(this.columnElementKindId);
                this.columnElementKindName = new DataColumn("ElementKindName", typeof(string), null, MappingType.Element);
                this.Columns.Add(this.columnElementKindName);
                this.columnElementKindOwner = new DataColumn("ElementKindOwner", typeof(string), null, MappingType.Element);
                this.Columns.Add(this.columnElementKindOwner);
                this.columnElementKindGuid = new DataColumn("ElementKindGuid", typeof(Guid), null, MappingType.Element);
                this.Columns.Add(this.columnElementKindGuid);
                this.columnSetId = new DataColumn("SetId", typeof(int), null, MappingType.Element);
                this.Columns.Add(this.columnSetId);
                this.columnSetName = new DataColumn("SetName", typeof(string), null, MappingType.Element);
                this.Columns.Add(this.columnSetName);
                this.columnUserId = new DataColumn("UserId", typeof(int), null, MappingType.Element);
                this.Columns.Add(this.columnUserId);
                this.columnUserName = new DataColumn("UserName", typeof(string), null, MappingType.Element);
                this.Columns.Add(this.columnUserName);
                this.columnRoleId = new DataColumn("RoleId", typeof(int), null, MappingType.Element);
                this.Columns.Add(this.columnRoleId);
                this.columnGroupId = new DataColumn("GroupId", typeof(int), null, MappingType.Element);
                this.Columns.Add(this.columnGroupId);
                // PermissionGranted is stored as a byte, so only 0 to 255 fit. Setting it through
                // the row property needs a byte. This code assigns no meaning to the values.
                this.columnPermissionGranted = new DataColumn("PermissionGranted", typeof(byte), null, MappingType.Element);
                this.Columns.Add(this.columnPermissionGranted);
                // ActiveFrom and ActiveTo are plain nullable DateTime columns. Nothing here checks
                // that ActiveFrom comes before ActiveTo, or treats either one as open when it is
                // DBNull.
                this.columnActiveFrom = new DataColumn("ActiveFrom", typeof(DateTime), null, MappingType.Element);
                this.Columns.Add(this.columnActiveFrom);
                this.columnActiveTo = new DataColumn("ActiveTo", typeof(DateTime), null, MappingType.Element);
                this.Columns.Add(this.columnActiveTo);
            }

            /// <summary>
            /// DataTable.NewRow calls this override, so every row the table creates is a
            /// DefPermissionsRow. The indexer, the enumerator and NewDefPermissionsRow cast on
            /// that.
            /// </summary>
            protected override DataRow NewRowFromBuilder(DataRowBuilder builder)
            {
                return new DefPermissionsRow(builder);
            }

            /// <summary>
            /// DataTable uses the row type when it builds arrays of rows, for example for Select.
            /// Those arrays then hold DefPermissionsRow elements.
            /// </summary>
            protected override Type GetRowType()
            {
                return typeof(DefPermissionsRow);
            }

            /// <summary>
            /// Yields the rows lazily, in Rows order, cast to the typed row. Rows marked Deleted
            /// are yielded too, and reading their values throws DeletedRowInaccessibleException, so
            /// callers that walk a table with pending deletes must check RowState first.
            /// </summary>
            public IEnumerator<DefPermissionsRow> GetEnumerator()
            {
                foreach (DataRow row in this.Rows)
                    yield return (DefPermissionsRow)row;
            }

            /// <summary>
            /// Non-generic foreach and LINQ's Cast over this table go through the typed enumerator,
            /// so both give the same sequence.
            /// </summary>
            System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
            {
                return this.GetEnumerator();
            }
        }

        public partial class DefPermissionsRow : DataRow
        {
            /// <summary>
            /// Cached once in the constructor so each property reads its column from the typed
            /// table without a cast per call.
            /// </summary>
            private DefPermissionsDataTable tableDefPermissions;

            /// <summary>
            /// Only NewRowFromBuilder calls this, through DataTable.NewRow. The builder already
            /// ties the row to its table, so Table is set and the cast holds even while the row is
            /// detached.
            /// </summary>
            internal DefPermissionsRow(DataRowBuilder rb)
                : base(rb)
            {
                this.tableDefPermissions = (DefPermissionsDataTable)this.Table;
            }

            /// <summary>
            /// The getter unboxes the stored value directly. A DBNull field throws
            /// InvalidCastException, and no column of this table forbids DBNull, so callers should
            /// check IsGuidNull before reading. The same holds for every value-type and string
            /// property of this row.
            /// </summary>
            public Guid Guid
            {
                get { return (Guid)this[this.tableDefPermissions.GuidColumn]; }
                set { this[this.tableDefPermissions.GuidColumn] = value; }
            }

            /// <summary>
            /// DataRow.IsNull on the column reads the current value. It is the check that keeps the
            /// typed getter from throwing on DBNull.
            /// </summary>
            public bool IsGuidNull()
            {
                return this.IsNull(this.tableDefPermissions.GuidColumn);
            }

            /// <summary>
            /// Writes DBNull, which every column of this table allows. On a row already in the
            /// table this marks an Unchanged row Modified, as any other set does.
            /// </summary>
            public void SetGuidNull()
            {
                this[this.tableDefPermissions.GuidColumn] = Convert.DBNull;
            }

            /// <summary>
            /// AUId is a nullable int. This table only holds it, and nothing in this set ties it to
            /// another table.
            /// </summary>
            public int AUId
            {
                get { return (int)this[this.tableDefPermissions.AUIdColumn]; }
                set { this[this.tableDefPermissions.AUIdColumn] = value; }
            }

            public bool IsAUIdNull()
            {
                return this.IsNull(this.tableDefPermissions.AUIdColumn);
            }

            public void SetAUIdNull()
            {
                this[this.tableDefPermissions.AUIdColumn] = Convert.DBNull;
            }

            /// <summary>
            /// OperationId here has no key or relation. The operation rows of EKOperations use the
            /// same column name, but these rows are not checked against them.
            /// </summary>
            public int OperationId
            {
                get { return (int)this[this.tableDefPermissions.OperationIdColumn]; }
                set { this[this.tableDefPermissions.OperationIdColumn] = value; }
            }

            public bool IsOperationIdNull()
            {
                return this.IsNull(this.tableDefPermissions.OperationIdColumn);
            }

            public void SetOperationIdNull()
            {
                this[this.tableDefPermissions.OperationIdColumn] = Convert.DBNull;
            }

            /// <summary>
            /// The string getter casts too, so a DBNull name throws InvalidCastException like the
            /// value-type properties instead of returning null.
            /// </summary>
            public string OperationName
            {
                get { return (string)this[this.tableDefPermissions.OperationNameColumn]; }
                set { this[this.tableDefPermissions.OperationNameColumn] = value; }
            }

            public bool IsOperationNameNull()
            {
                return this.IsNull(this.tableDefPermissions.OperationNameColumn);
            }

            public void SetOperationNameNull()
            {
                this[this.tableDefPermissions.OperationNameColumn] = Convert.DBNull;
            }

            public string OperationDesc
            {
                get { return (string)this[this.tableDefPermissions.OperationDescColumn]; }
                set { this[this.tableDefPermissions.OperationDescColumn] = value; }
            }

            public bool IsOperationDescNull()
            {
                return this.IsNull(this.tableDefPermissions.OperationDescColumn);
            }

            public void SetOperationDescNull()
            {
                this[this.tableDefPermissions.OperationDescColumn] = Convert.DBNull;
            }

            public int ElementKindId
            {
                get { return (int)this[this.tableDefPermissions.ElementKindIdColumn]; }
                set { this[this.tableDefPermissions.ElementKindIdColumn] = value; }
            }

            public bool IsElementKindIdNull()
            {
                return this.IsNull(this.tableDefPermissions.ElementKindIdColumn);
            }

            public void SetElementKindIdNull()
            {
                this[this.tableDefPermissions.ElementKindIdColumn] = Convert.DBNull;
            }

            public string ElementKindName
            {
                get { return (string)this[this.tableDefPermissions.ElementKindNameColumn]; }
                set { this[this.tableDefPermissions.ElementKindNameColumn] = value; }
            }

            public bool IsElementKindNameNull()
            {
                return this.IsNull(this.tableDefPermissions.ElementKindNameColumn);
            }

            public void SetElementKindNameNull()
            {
                this[this.tableDefPermissions.ElementKindNameColumn] = Convert.DBNull;
            }

            public string ElementKindOwner
            {
                get { return (string)this[this.tableDefPermissions.ElementKindOwnerColumn]; }
                set { this[this.tableDefPermissions.ElementKindOwnerColumn] = value; }
            }

            public bool IsElementKindOwnerNull()
            {
                return this.IsNull(this.tableDefPermissions.ElementKindOwnerColumn);
            }

            public void SetElementKindOwnerNull()
            {
                this[this.tableDefPermissions.ElementKindOwnerColumn] = Convert.DBNull;
            }

            /// <summary>
            /// ElementKindGuid is held next to ElementKindId and ElementKindName. Nothing in this
            /// class keeps the three in step with an ElementKinds row.
            /// </summary>
            public Guid ElementKindGuid
            {
                get { return (Guid)this[this.tableDefPermissions.ElementKindGuidColumn]; }
                set { this[this.tableDefPermissions.ElementKindGuidColumn] = value; }
            }

            public bool IsElementKindGuidNull()
            {
                return this.IsNull(this.tableDefPermissions.ElementKindGuidColumn);
            }

            public void SetElementKindGuidNull()
            {
                this[this.tableDefPermissions.ElementKindGuidColumn] = Convert.DBNull;
            }

            public int SetId
            {
                get { return (int)this[this.tableDefPermissions.SetIdColumn]; }
                set { this[this.tableDefPermissions.SetIdColumn] = value; }
            }

            public bool IsSetIdNull()
            {
                return this.IsNull(this.tableDefPermissions.SetIdColumn);
            }

            public void SetSetIdNull()
            {
                this[this.tableDefPermissions.SetIdColumn] = Convert.DBNull;
            }

            public string SetName
            {
                get { return (string)this[this.tableDefPermissions.SetNameColumn]; }
                set { this[this.tableDefPermissions.SetNameColumn] = value; }
            }

            public bool IsSetNameNull()
            {
                return this.IsNull(this.tableDefPermissions.SetNameColumn);
            }

            public void SetSetNameNull()
            {
                this[this.tableDefPermissions.SetNameColumn] = Convert.DBNull;
            }

            public int UserId
            {
                get { return (int)this[this.tableDefPermissions.UserIdColumn]; }
                set { this[this.tableDefPermissions.UserIdColumn] = value; }
            }

            public bool IsUserIdNull()
            {
                return this.IsNull(this.tableDefPermissions.UserIdColumn);
            }

            public void SetUserIdNull()
            {
                this[this.tableDefPermissions.UserIdColumn] = Convert.DBNull;
            }

            public string UserName
            {
                get { return (string)this[this.tableDefPermissions.UserNameColumn]; }
                set { this[this.tableDefPermissions.UserNameColumn] = value; }
            }

            public bool IsUserNameNull()
            {
                return this.IsNull(this.tableDefPermissions.UserNameColumn);
            }

            public void SetUserNameNull()
            {
                this[this.tableDefPermissions.UserNameColumn] = Convert.DBNull;
            }

            public int RoleId
            {
                get { return (int)this[this.tableDefPermissions.RoleIdColumn]; }
                set { this[this.tableDefPermissions.RoleIdColumn] = value; }
            }

            public bool IsRoleIdNull()
            {
                return this.IsNull(this.tableDefPermissions.RoleIdColumn);
            }

            public void SetRoleIdNull()
            {
                this[this.tableDefPermissions.RoleIdColumn] = Convert.DBNull;
            }

            public int GroupId
            {
                get { return (int)this[this.tableDefPermissions.GroupIdColumn]; }
                set { this[this.tableDefPermissions.GroupIdColumn] = value; }
            }

            public bool IsGroupIdNull()
            {
                return this.IsNull(this.tableDefPermissions.GroupIdColumn);
            }

            public void SetGroupIdNull()
            {
                this[this.tableDefPermissions.GroupIdColumn] = Convert.DBNull;
            }

            /// <summary>
            /// Returns the stored byte. The value goes in and out as byte, so code comparing it
            /// with int values must widen it.
            /// </summary>
            public byte PermissionGranted
            {
                get { return (byte)this[this.tableDefPermissions.PermissionGrantedColumn]; }
                set { this[this.tableDefPermissions.PermissionGrantedColumn] = value; }
            }

            public bool IsPermissionGrantedNull()
            {
                return this.IsNull(this.tableDefPermissions.PermissionGrantedColumn);
            }

            public void SetPermissionGrantedNull()
            {
                this[this.tableDefPermissions.PermissionGrantedColumn] = Convert.DBNull;
            }

            /// <summary>
            /// ActiveFrom unboxes to DateTime. When the field is DBNull the getter throws rather
            /// than returning DateTime.MinValue, so IsActiveFromNull decides whether a start
            /// exists.
            /// </summary>
            public DateTime ActiveFrom
            {
                get { return (DateTime)this[this.tableDefPermissions.ActiveFromColumn]; }
                set { this[this.tableDefPermissions.ActiveFromColumn] = value; }
            }

            public bool IsActiveFromNull()
            {
                return this.IsNull(this.tableDefPermissions.ActiveFromColumn);
            }

            public void SetActiveFromNull()
            {
                this[this.tableDefPermissions.ActiveFromColumn] = Convert.DBNull;
            }

            /// <summary>
            /// ActiveTo behaves the same way. A DBNull end can only be told apart through
            /// IsActiveToNull, not through the getter.
            /// </summary>
            public DateTime ActiveTo
            {
                get { return (DateTime)this[this.tableDefPermissions.ActiveToColumn]; }
                set { this[this.tableDefPermissions.ActiveToColumn] = value; }
            }

            public bool IsActiveToNull()
            {
                return this.IsNull(this.tableDefPermissions.ActiveToColumn);
            }

            public void SetActiveToNull()
            {
                this[this.tableDefPermissions.ActiveToColumn] = Convert.DBNull;
            }
        }

        [DALExtendedProp(DalManaged = true, Persistent = false, Owner = true, ProvideHistory = HistoryType.None, Version = 1)]
        [Serializable]
        public partial class DefElemPermissionsDataTable : DataTable, IEnumerable<DefElemPermissionsRow>
        {
            /// <summary>
            /// Column fields of DefElemPermissions. Unlike the tables with keys below, this table's
            /// Id column is a plain nullable int with no auto-increment, and no other constraint is
            /// declared.
            /// </summary>
            private DataColumn columnId;
            private DataColumn columnGuid;
            private DataColumn columnAUId;
            private DataColumn columnElementId;
            private DataColumn columnElementShortcut;
            private DataColumn columnElementKindId;
            private DataColumn columnElementKindName;
            private DataColumn columnElementKindGuid;
            private DataColumn columnOperationId;
            private DataColumn columnOperationName;
            private DataColumn columnOperationDesc;
            private DataColumn columnSetId;
            private DataColumn columnSetName;
            private DataColumn columnUserId;
            private DataColumn columnUserName;
            private DataColumn columnRoleId;
            private DataColumn columnGroupId;
            private DataColumn columnPermissionGranted;

            /// <summary>
            /// Builds the table with eighteen columns and no constraints. It has no ActiveFrom or
            /// ActiveTo columns, unlike DefPermissions, but adds Id, ElementId and ElementShortcut.
            /// </summary>
            public DefElemPermissionsDataTable()
            {
                this.TableName = "DefElemPermissions";
                this.BeginInit();
                this.InitClass();
                this.EndInit();
            }

            /// <summary>
            /// Rebuilds the table from serialized data and binds the column fields by name, as for
            /// DefPermissions. A missing column leaves a null field that only fails when its row
            /// property is used.
            /// </summary>
            protected DefElemPermissionsDataTable(SerializationInfo info, StreamingContext context)
                : base(info, context)
            {
                this.InitVars();
            }

            /// <summary>
            /// IdColumn is not a primary key here, so Rows.Find has no key to use. Duplicate Id
            /// values are accepted.
            /// </summary>
            public DataColumn IdColumn
            {
                get { return this.columnId; }
            }

            public DataColumn GuidColumn
            {
                get { return this.columnGuid; }
            }

            public DataColumn AUIdColumn
            {
                get { return this.columnAUId; }
            }

            public DataColumn ElementIdColumn
            {
                get { return this.columnElementId; }
            }

            public DataColumn ElementShortcutColumn
            {
                get { return this.columnElementShortcut; }
            }

            public DataColumn ElementKindIdColumn
            {
                get { return this.columnElementKindId; }
            }

            public DataColumn ElementKindNameColumn
            {
                get { return this.columnElementKindName; }
            }

            public DataColumn ElementKindGuidColumn
            {
                get { return this.columnElementKindGuid; }
            }

            public DataColumn OperationIdColumn
            {
                get { return this.columnOperationId; }
            }

            public DataColumn OperationNameColumn
            {
                get { return this.columnOperationName; }
            }

            public DataColumn OperationDescColumn
            {
                get { return this.columnOperationDesc; }
            }

            public DataColumn SetIdColumn
            {
                get { return this.columnSetId; }
            }

            public DataColumn SetNameColumn
            {
                get { return this.columnSetName; }
            }

            public DataColumn UserIdColumn
            {
                get { return this.columnUserId; }
            }

            public DataColumn UserNameColumn
            {
                get { return this.columnUserName; }
            }

            public DataColumn RoleIdColumn
            {
                get { return this.columnRoleId; }
            }

            public DataColumn GroupIdColumn
            {
                get { return this.columnGroupId; }
            }

            public DataColumn PermissionGrantedColumn
            {
                get { return this.columnPermissionGranted; }
            }

            /// <summary>
            /// Counts every entry in Rows, Deleted ones included. It is hidden from designers by
            /// Browsable(false).
            /// </summary>
            [Browsable(false)]
            public int Count
            {
                get { return this.Rows.Count; }
            }

            /// <summary>
            /// A position in Rows, not an Id. Row 0 is whichever row was added or loaded first, and
            /// an index outside 0..Count-1 throws IndexOutOfRangeException.
            /// </summary>
            public DefElemPermissionsRow this[int index]
            {
                get { return (DefElemPermissionsRow)this.Rows[index]; }
            }

            /// <summary>
            /// Because the table has no non-null column and no key, Add only rejects a null row, a
            /// row from another table or a row already added.
            /// </summary>
            public void AddDefElemPermissionsRow(DefElemPermissionsRow row)
            {
                this.Rows.Add(row);
            }

            /// <summary>
            /// The row starts with every field DBNull and is detached until added. The Id column
            /// does not auto-increment, so a new row gets no Id unless the caller sets one.
            /// </summary>
            public DefElemPermissionsRow NewDefElemPermissionsRow()
            {
                return (DefElemPermissionsRow)this.NewRow();
            }

            /// <summary>
            /// Takes the row out without marking it Deleted, so GetChanges and other change
            /// tracking no longer list it.
            /// </summary>
            public void RemoveDefElemPermissionsRow(DefElemPermissionsRow row)
            {
                this.Rows.Remove(row);
            }

            /// <summary>
            /// The copy has this table's columns and no rows. InitVars re-binds the fields to the
            /// copy's own columns so its rows read the right ones.
            /// </summary>
            public override DataTable Clone()
            {
                DefElemPermissionsDataTable cln = (DefElemPermissionsDataTable)base.Clone();
                cln.InitVars();
                return cln;
            }

            /// <summary>
            /// Gives DataTable.Clone an instance of the typed class, so the cast in Clone holds and
            /// the copy builds DefElemPermissionsRow rows.
            /// </summary>
            protected override DataTable CreateInstance()
            {
                return new DefElemPermissionsDataTable();
            }

            /// <summary>
            /// Every name here must match the name given in InitClass. A mismatch leaves a null
            /// field and breaks the row property that uses it.
            /// </summary>
            internal void InitVars()
            {
                this.columnId = this.Columns["Id"];
                this.columnGuid = this.Columns["Guid"];
                this.columnAUId = this.Columns["AUId"];
                this.columnElementId = this.Columns["ElementId"];
                this.columnElementShortcut = this.Columns["ElementShortcut"];
                this.columnElementKindId = this.Columns["ElementKindId"];
                this.columnElementKindName = this.Columns["ElementKindName"];
                this.columnElementKindGuid = this.Columns["ElementKindGuid"];
                this.columnOperationId = this.Columns["OperationId"];
                this.columnOperationName = this.Columns["OperationName"];
                this.columnOperationDesc = this.Columns["OperationDesc"];
                this.columnSetId = this.Columns["SetId"];
                this.columnSetName = this.Columns["SetName"];
                this.columnUserId = this.Columns["UserId"];
                this.columnUserName = this.Columns["UserName"];
                this.columnRoleId = this.Columns["RoleId"];
                this.columnGroupId = this.Columns["GroupId"];
                this.columnPermissionGranted = this.Columns["PermissionGranted"];
            }

            /// <summary>
            /// Column order here sets ordinal order. No column gets AllowDBNull false, a default or
            /// a key, so this table, like DefPermissions, takes DBNull in any field.
            /// </summary>
            private void InitClass()
            {
                // Id is an ordinary int column in this table, with no AutoIncrement, AllowDBNull
                // or UniqueConstraint, unlike the Id columns of EffPerm, Roles, Sets and Users.
                this.columnId = new DataColumn("Id", typeof(int), null, MappingType.Element);
                this.Columns.Add(this.columnId);
                this.columnGuid = new DataColumn("Guid", typeof(Guid), null, MappingType.Element);
                this.Columns.Add(this.columnGuid);
                this.columnAUId = new DataColumn("AUId", typeof(int), null, MappingType.Element);
                this.Columns.Add(this.columnAUId);
                this.columnElementId = new DataColumn("ElementId", typeof(int), null, MappingType.Element);
                this.Columns.Add(this.columnElementId);
                this.columnElementShortcut = new DataColumn("ElementShortcut", typeof(string), null, MappingType.Element);
                this.Columns.Add(this.columnElementShortcut);
                this.columnElementKindId = new DataColumn("ElementKindId", typeof(int), null, MappingType.Element);
                this.Columns.Add(this.columnElementKindId);
                this.columnElementKindName = new DataColumn("ElementKindName", typeof(string), null, MappingType.Element);
                this.Columns.Add(this.columnElementKindName);
                this.columnElementKindGuid = new DataColumn("ElementKindGuid", typeof(Guid), null, MappingType.Element);
                this.Columns.Add(this.columnElementKindGuid);
                this.columnOperationId = new DataColumn("OperationId", typeof(int), null, MappingType.Element);
                this.Columns.Add(this.columnOperationId);
                this.columnOperationName = new DataColumn("OperationName", typeof(string), null, MappingType.Element);
                this.Columns.Add(this.columnOperationName);
                this.columnOperationDesc = new DataColumn("OperationDesc", typeof(string), null, MappingType.Element);
                this.Columns.Add(this.columnOperationDesc);
                this.columnSetId = new DataColumn("SetId", typeof(int), null, MappingType.Element);
                this.Columns.Add(this.columnSetId);
                this.columnSetName = new DataColumn("SetName", typeof(string), null, MappingType.Element);
                this.Columns.Add(this.columnSetName);
                this.columnUserId = new DataColumn("UserId", typeof(int), null, MappingType.Element);
                this.Columns.Add(this.columnUserId);
                this.columnUserName = new DataColumn("UserName", typeof(string), null, MappingType.Element);
                this.Columns.Add(this.columnUserName);
                this.columnRoleId = new DataColumn("RoleId", typeof(int), null, MappingType.Element);
                this.Columns.Add(this.columnRoleId);
                this.columnGroupId = new DataColumn("GroupId", typeof(int), null, MappingType.Element);
                this.Columns.Add(this.columnGroupId);
                // PermissionGranted is a byte, as in DefPermissions, so values move between the
                // two tables without conversion.
                this.columnPermissionGranted = new DataColumn("PermissionGranted", typeof(byte), null, MappingType.Element);
                this.Columns.Add(this.columnPermissionGranted);
            }

            /// <summary>
            /// NewRow goes through this override, so every row here is a DefElemPermissionsRow,
            /// which the indexer and enumerator casts depend on.
            /// </summary>
            protected override DataRow NewRowFromBuilder(DataRowBuilder builder)
            {
                return new DefElemPermissionsRow(builder);
            }

            /// <summary>
            /// Makes arrays that DataTable builds, such as Select results, hold
            /// DefElemPermissionsRow elements.
            /// </summary>
            protected override Type GetRowType()
            {
                return typeof(DefElemPermissionsRow);
            }

            /// <summary>
            /// Lazy, in Rows order, including Deleted rows whose fields throw
            /// DeletedRowInaccessibleException when read.
            /// </summary>
            public IEnumerator<DefElemPermissionsRow> GetEnumerator()
            {
                foreach (DataRow row in this.Rows)
                    yield return (DefElemPermissionsRow)row;
            }

            /// <summary>
            /// Gives non-generic enumeration the same typed sequence.
            /// </summary>
            System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
            {
                return this.GetEnumerator();
            }
        }

        public partial class DefElemPermissionsRow : DataRow
        {
            /// <summary>
            /// The row's own table, cached once so the properties reach their columns without
            /// casting Table on each call.
            /// </summary>
            private DefElemPermissionsDataTable tableDefElemPermissions;

            /// <summary>
            /// Reached only through NewRowFromBuilder. The builder has already linked the row to
            /// this table, so the cast is valid before the row is added.
            /// </summary>
            internal DefElemPermissionsRow(DataRowBuilder rb)
                : base(rb)
            {
                this.tableDefElemPermissions = (DefElemPermissionsDataTable)this.Table;
            }

            /// <summary>
            /// Id may be DBNull here, because the column allows it. The getter then throws
            /// InvalidCastException, so check IsIdNull first.
            /// </summary>
            public int Id
            {
                get { return (int)this[this.tableDefElemPermissions.IdColumn]; }
                set { this[this.tableDefElemPermissions.IdColumn] = value; }
            }

            /// <summary>
            /// The only way to tell an unset Id from a real one, since the getter throws on DBNull
            /// rather than returning 0.
            /// </summary>
            public bool IsIdNull()
            {
                return this.IsNull(this.tableDefElemPermissions.IdColumn);
            }

            /// <summary>
            /// Clearing Id is allowed in this table because its Id column has no key or non-null
            /// rule.
            /// </summary>
            public void SetIdNull()
            {
                this[this.tableDefElemPermissions.IdColumn] = Convert.DBNull;
            }

            public Guid Guid
            {
                get { return (Guid)this[this.tableDefElemPermissions.GuidColumn]; }
                set { this[this.tableDefElemPermissions.GuidColumn] = value; }
            }

            public bool IsGuidNull()
            {
                return this.IsNull(this.tableDefElemPermissions.GuidColumn);
            }

            public void SetGuidNull()
            {
                this[this.tableDefElemPermissions.GuidColumn] = Convert.DBNull;
            }

            public int AUId
            {
                get { return (int)this[this.tableDefElemPermissions.AUIdColumn]; }
                set { this[this.tableDefElemPermissions.AUIdColumn] = value; }
            }

            public bool IsAUIdNull()
            {
                return this.IsNull(this.tableDefElemPermissions.AUIdColumn);
            }

            public void SetAUIdNull()
            {
                this[this.tableDefElemPermissions.AUIdColumn] = Convert.DBNull;
            }

            /// <summary>
            /// ElementId refers by number to an element. This table holds it with no relation to
            /// the Elements table in this set, so nothing checks that the number exists.
            /// </summary>
            public int ElementId
            {
                get { return (int)this[this.tableDefElemPermissions.ElementIdColumn]; }
                set { this[this.tableDefElemPermissions.ElementIdColumn] = value; }
            }

            public bool IsElementIdNull()
            {
                return this.IsNull(this.tableDefElemPermissions.ElementIdColumn);
            }

            public void SetElementIdNull()
            {
                this[this.tableDefElemPermissions.ElementIdColumn] = Convert.DBNull;
            }

            /// <summary>
            /// ElementShortcut is stored next to ElementId as its own string. It is not derived
            /// from an Elements row.
            /// </summary>
            public string ElementShortcut
            {
                get { return (string)this[this.tableDefElemPermissions.ElementShortcutColumn]; }
                set { this[this.tableDefElemPermissions.ElementShortcutColumn] = value; }
            }

            public bool IsElementShortcutNull()
            {
                return this.IsNull(this.tableDefElemPermissions.ElementShortcutColumn);
            }

            public void SetElementShortcutNull()
            {
                this[this.tableDefElemPermissions.ElementShortcutColumn] = Convert.DBNull;
            }

            public int ElementKindId
            {
                get { return (int)this[this.tableDefElemPermissions.ElementKindIdColumn]; }
                set { this[this.tableDefElemPermissions.ElementKindIdColumn] = value; }
            }

            public bool IsElementKindIdNull()
            {
                return this.IsNull(this.tableDefElemPermissions.ElementKindIdColumn);
            }

            public void SetElementKindIdNull()
            {
                this[this.tableDefElemPermissions.ElementKindIdColumn] = Convert.DBNull;
            }

            public string ElementKindName
            {
                get { return (string)this[this.tableDefElemPermissions.ElementKindNameColumn]; }
                set { this[this.tableDefElemPermissions.ElementKindNameColumn] = value; }
            }

            public bool IsElementKindNameNull()
            {
                return this.IsNull(this.tableDefElemPermissions.ElementKindNameColumn);
            }

            public void SetElementKindNameNull()
            {
                this[this.tableDefElemPermissions.ElementKindNameColumn] = Convert.DBNull;
            }

            public Guid ElementKindGuid
            {
                get { return (Guid)this[this.tableDefElemPermissions.ElementKindGuidColumn]; }
                set { this[this.tableDefElemPermissions.ElementKindGuidColumn] = value; }
            }

            public bool IsElementKindGuidNull()
            {
                return this.IsNull(this.tableDefElemPermissions.ElementKindGuidColumn);
            }

            public void SetElementKindGuidNull()
            {
                this[this.tableDefElemPermissions.ElementKindGuidColumn] = Convert.DBNull;
            }

            public int OperationId
            {
                get { return (int)this[this.tableDefElemPermissions.OperationIdColumn]; }
                set { this[this.tableDefElemPermissions.OperationIdColumn] = value; }
            }

            public bool IsOperationIdNull()
            {
                return this.IsNull(this.tableDefElemPermissions.OperationIdColumn);
            }

            public void SetOperationIdNull()
            {
                this[this.tableDefElemPermissions.OperationIdColumn] = Convert.DBNull;
            }

            public string OperationName
            {
                get { return (string)this[this.tableDefElemPermissions.OperationNameColumn]; }
                set { this[this.tableDefElemPermissions.OperationNameColumn] = value; }
            }

            public bool IsOperationNameNull()
            {
                return this.IsNull(this.tableDefElemPermissions.OperationNameColumn);
            }

            public void SetOperationNameNull()
            {
                this[this.tableDefElemPermissions.OperationNameColumn] = Convert.DBNull;
            }

            public string OperationDesc
            {
                get { return (string)this[this.tableDefElemPermissions.OperationDescColumn]; }
                set { this[this.tableDefElemPermissions.OperationDescColumn] = value; }
            }

            public bool IsOperationDescNull()
            {
                return this.IsNull(this.tableDefElemPermissions.OperationDescColumn);
            }

            public void SetOperationDescNull()
            {
                this[this.tableDefElemPermissions.OperationDescColumn] = Convert.DBNull;
            }

            public int SetId
            {
                get { return (int)this[this.tableDefElemPermissions.SetIdColumn]; }
                set { this[this.tableDefElemPermissions.SetIdColumn] = value; }
            }

            public bool IsSetIdNull()
            {
                return this.IsNull(this.tableDefElemPermissions.SetIdColumn);
            }

            public void SetSetIdNull()
            {
                this[this.tableDefElemPermissions.SetIdColumn] = Convert.DBNull;
            }

            public string SetName
            {
                get { return (string)this[this.tableDefElemPermissions.SetNameColumn]; }
                set { this[this.tableDefElemPermissions.SetNameColumn] = value; }
            }

            public bool IsSetNameNull()
            {
                return this.IsNull(this.tableDefElemPermissions.SetNameColumn);
            }

            public void SetSetNameNull()
            {
                this[this.tableDefElemPermissions.SetNameColumn] = Convert.DBNull;
            }

            public int UserId
            {
                get { return (int)this[this.tableDefElemPermissions.UserIdColumn]; }
                set { this[this.tableDefElemPermissions.UserIdColumn] = value; }
            }

            public bool IsUserIdNull()
            {
                return this.IsNull(this.tableDefElemPermissions.UserIdColumn);
            }

            public void SetUserIdNull()
            {
                this[this.tableDefElemPermissions.UserIdColumn] = Convert.DBNull;
            }

            public string UserName
            {
                get { return (string)this[this.tableDefElemPermissions.UserNameColumn]; }
                set { this[this.tableDefElemPermissions.UserNameColumn] = value; }
            }

            public bool IsUserNameNull()
            {
                return this.IsNull(this.tableDefElemPermissions.UserNameColumn);
            }

            public void SetUserNameNull()
            {
                this[this.tableDefElemPermissions.UserNameColumn] = Convert.DBNull;
            }

            public int RoleId
            {
                get { return (int)this[this.tableDefElemPermissions.RoleIdColumn]; }
                set { this[this.tableDefElemPermissions.RoleIdColumn] = value; }
            }

            public bool IsRoleIdNull()
            {
                return this.IsNull(this.tableDefElemPermissions.RoleIdColumn);
            }

            public void SetRoleIdNull()
            {
                this[this.tableDefElemPermissions.RoleIdColumn] = Convert.DBNull;
            }

            public int GroupId
            {
                get { return (int)this[this.tableDefElemPermissions.GroupIdColumn]; }
                set { this[this.tableDefElemPermissions.GroupIdColumn] = value; }
            }

            public bool IsGroupIdNull()
            {
                return this.IsNull(this.tableDefElemPermissions.GroupIdColumn);
            }

            public void SetGroupIdNull()
            {
                this[this.tableDefElemPermissions.GroupIdColumn] = Convert.DBNull;
            }

            /// <summary>
            /// A byte value. Reading a DBNull PermissionGranted throws, so whether a permission is
            /// set at all must be asked through IsPermissionGrantedNull.
            /// </summary>
            public byte PermissionGranted
            {
                get { return (byte)this[this.tableDefElemPermissions.PermissionGrantedColumn]; }
                set { this[this.tableDefElemPermissions.PermissionGrantedColumn] = value; }
            }

            public bool IsPermissionGrantedNull()
            {
                return this.IsNull(this.tableDefElemPermissions.PermissionGrantedColumn);
            }

            public void SetPermissionGrantedNull()
            {
                this[this.tableDefElemPermissions.PermissionGrantedColumn] = Convert.DBNull;
            }
        }

        [DALExtendedProp(DalManaged = true, Persistent = true, Owner = true, ProvideHistory = HistoryType.None, Synchronizable = false, Version = 1, AllowDBNullColumns = new string[] { "Description" })]
        [Serializable]
        public partial class EKOperationsDataTable : DataTable, IEnumerable<EKOperationsRow>
        {
            // Column fields of EKOperations. This table, unlike the two Def tables, has a primary
            // key and four more non-null columns, so its rows must be filled before they are
            // added.
            private DataColumn columnOperationId;
            private DataColumn columnGuid;
            private DataColumn columnElementKindId;
            private DataColumn columnName;
            private DataColumn columnShortcut;
            private DataColumn columnDescription;

            // Builds the six columns and the PK_EKOperations key. After this, every row added must
            // have OperationId, Guid, ElementKindId, Name and Shortcut set.
            public EKOperationsDataTable()
            {
                this.TableName = "EKOperations";
                this.BeginInit();
                this.InitClass();
                this.EndInit();
            }

            // Rebuilds columns, constraints and rows from the serialized form, then binds the
            // column fields by name. The key and non-null rules come from the stream, not from
            // InitClass.
            protected EKOperationsDataTable(SerializationInfo info, StreamingContext context)
                : base(info, context)
            {
                this.InitVars();
            }

            // OperationId is the primary key column, and also the auto-increment one. It is the
            // column Rows.Find searches.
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

            public DataColumn ShortcutColumn
            {
                get { return this.columnShortcut; }
            }

            // Description is the only column of EKOperations left nullable.
            public DataColumn DescriptionColumn
            {
                get { return this.columnDescription; }
            }

            // Hidden from designers. It counts Deleted rows as well, until they are accepted.
            [Browsable(false)]
            public int Count
            {
                get { return this.Rows.Count; }
            }

            // Positional, so it is not a lookup by OperationId; Rows.Find on the key does that. A
            // bad index throws IndexOutOfRangeException.
            public EKOperationsRow this[int index]
            {
                get { return (EKOperationsRow)this.Rows[index]; }
            }

            // Add checks the constraints. A missing Guid, ElementKindId, Name or Shortcut throws
            // NoNullAllowedException, and an OperationId already in the table throws
            // ConstraintException.
            public void AddEKOperationsRow(EKOperationsRow row)
            {
                this.Rows.Add(row);
            }

            // NewRow gives OperationId the next auto-increment value when it creates the row, so
            // the key is set before the caller fills anything. Guid, ElementKindId, Name and
            // Shortcut start as DBNull and must be set before the row is added.
            public EKOperationsRow NewEKOperationsRow()
            {
                return (EKOperationsRow)this.NewRow();
            }

            // Removes without marking Deleted, so the change is not kept for later saving through
            // change tracking.
            public void RemoveEKOperationsRow(EKOperationsRow row)
            {
                this.Rows.Remove(row);
            }

            // The copy keeps the key, the auto-increment settings and the non-null rules but gets
            // no rows. InitVars binds its column fields afresh.
            public override DataTable Clone()
            {
                EKOperationsDataTable cln = (EKOperationsDataTable)base.Clone();
                cln.InitVars();
                return cln;
            }

            // Lets DataTable.Clone produce an EKOperationsDataTable, so the cast in Clone holds.
            protected override DataTable CreateInstance()
            {
                return new EKOperationsDataTable();
            }

            // Binds by name. If one of these names changes in InitClass and not here, the field is
            // null and the row property fails.
            internal void InitVars()
            {
                this.columnOperationId = this.Columns["OperationId"];
                this.columnGuid = this.Columns["Guid"];
                this.columnElementKindId = this.Columns["ElementKindId"];
                this.columnName = this.Columns["Name"];
                this.columnShortcut = this.Columns["Shortcut"];
                this.columnDescription = this.Columns["Description"];
            }

            // Creates the columns, then sets the auto-increment and non-null rules, then adds the
            // key. The key needs the OperationId column to exist, so it comes after the columns.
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
                this.columnShortcut = new DataColumn("Shortcut", typeof(string), null, MappingType.Element);
                this.Columns.Add(this.columnShortcut);
                // Description is left nullable here, and it is the one column the DALExtendedProp
                // attribute on this class names under AllowDBNullColumns.
                this.columnDescription = new DataColumn("Description", typeof(string), null, MappingType.Element);
                this.Columns.Add(this.columnDescription);
                // OperationId numbers itself, so a row made by NewEKOperationsRow already has a
                // key.
                this.columnOperationId.AutoIncrement = true;
                // With seed -1 the first new row gets OperationId -1.
                this.columnOperationId.AutoIncrementSeed = -1;
                // Step -1 counts down, so the next rows get -2, -3 and so on. For example, three
                // NewEKOperationsRow calls give -1, -2 and -3. Setting OperationId by hand
                // replaces the generated number, and a value already in the table then fails the
                // key on add.
                this.columnOperationId.AutoIncrementStep = -1;
                // The key column may not hold DBNull, so SetOperationIdNull fails once the row is
                // in the table.
                this.columnOperationId.AllowDBNull = false;
                this.columnGuid.AllowDBNull = false;
                this.columnElementKindId.AllowDBNull = false;
                // Name and Shortcut are both required, so an operation needs a text in both before
                // Add accepts it.
                this.columnName.AllowDBNull = false;
                this.columnShortcut.AllowDBNull = false;
                // The final true makes PK_EKOperations the table's primary key. Duplicate
                // OperationId values are then refused with ConstraintException, and Rows.Find
                // works on OperationId.
                this.Constraints.Add(new UniqueConstraint("PK_EKOperations", new DataColumn[] { this.columnOperationId }, true));
            }

            // Every row created through NewRow is an EKOperationsRow.
            protected override DataRow NewRowFromBuilder(DataRowBuilder builder)
            {
                return new EKOperationsRow(builder);
            }

            // Typed arrays from DataTable, such as Select results, hold EKOperationsRow elements.
            protected override Type GetRowType()
            {
                return typeof(EKOperationsRow);
            }

            // Yields in Rows order, not key order. Deleted rows come too and throw when their
            // values are read.
            public IEnumerator<EKOperationsRow> GetEnumerator()
            {
                foreach (DataRow row in this.Rows)
                    yield return (EKOperationsRow)row;
            }

            // Same sequence for non-generic callers.
            System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
            {
                return this.GetEnumerator();
            }
        }

        public partial class EKOperationsRow : DataRow
        {
            /// <summary>
            /// Cached table of this row, so each property reads its column directly.
            /// </summary>
            private EKOperationsDataTable tableEKOperations;

            /// <summary>
            /// Created only through NewRowFromBuilder. By then the auto-increment value for
            /// OperationId has been assigned.
            /// </summary>
            internal EKOperationsRow(DataRowBuilder rb)
                : base(rb)
            {
                this.tableEKOperations = (EKOperationsDataTable)this.Table;
            }

            /// <summary>
            /// A row made by NewEKOperationsRow always has a value here, so the getter does not
            /// throw on it. A row whose OperationId was cleared while detached still would.
            /// </summary>
            public int OperationId
            {
                get { return (int)this[this.tableEKOperations.OperationIdColumn]; }
                set { this[this.tableEKOperations.OperationIdColumn] = value; }
            }

            public bool IsOperationIdNull()
            {
                return this.IsNull(this.tableEKOperations.OperationIdColumn);
            }

            /// <summary>
            /// Fails on a row in the table, because OperationId is the primary key and does not
            /// allow DBNull. On a detached row the DBNull makes the later Add fail instead.
            /// </summary>
            public void SetOperationIdNull()
            {
                this[this.tableEKOperations.OperationIdColumn] = Convert.DBNull;
            }

            /// <summary>
            /// Guid is required on add. A new row's Guid stays DBNull until set, so reading it
            /// before that throws InvalidCastException.
            /// </summary>
            public Guid Guid
            {
                get { return (Guid)this[this.tableEKOperations.GuidColumn]; }
                set { this[this.tableEKOperations.GuidColumn] = value; }
            }

            public bool IsGuidNull()
            {
                return this.IsNull(this.tableEKOperations.GuidColumn);
            }

            /// <summary>
            /// Breaks the non-null rule on Guid, so it fails on a row already in the table.
            /// </summary>
            public void SetGuidNull()
            {
                this[this.tableEKOperations.GuidColumn] = Convert.DBNull;
            }

            public int ElementKindId
            {
                get { return (int)this[this.tableEKOperations.ElementKindIdColumn]; }
                set { this[this.tableEKOperations.ElementKindIdColumn] = value; }
            }

            public bool IsElementKindIdNull()
            {
                return this.IsNull(this.tableEKOperations.ElementKindIdColumn);
            }

            public void SetElementKindIdNull()
            {
                this[this.tableEKOperations.ElementKindIdColumn] = Convert.DBNull;
            }

            public string Name
            {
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

            public string Shortcut
            {
                get { return (string)this[this.tableEKOperations.ShortcutColumn]; }
                set { this[this.tableEKOperations.ShortcutColumn] = value; }
            }

            public bool IsShortcutNull()
            {
                return this.IsNull(this.tableEKOperations.ShortcutColumn);
            }

            public void SetShortcutNull()
            {
                this[this.tableEKOperations.ShortcutColumn] = Convert.DBNull;
            }

            /// <summary>
            /// Description may be DBNull. The getter then throws instead of returning null, so
            /// IsDescriptionNull should be checked before reading.
            /// </summary>
            public string Description
            {
                get { return (string)this[this.tableEKOperations.DescriptionColumn]; }
                set { this[this.tableEKOperations.DescriptionColumn] = value; }
            }

            /// <summary>
            /// For this table this is the check that matters most, since Description is the one
            /// column that can really be DBNull in an added row.
            /// </summary>
            public bool IsDescriptionNull()
            {
                return this.IsNull(this.tableEKOperations.DescriptionColumn);
            }

            /// <summary>
            /// Always allowed, because Description is the only nullable column of EKOperations.
            /// </summary>
            public void SetDescriptionNull()
            {
                this[this.tableEKOperations.DescriptionColumn] = Convert.DBNull;
            }
        }

        [DALExtendedProp(DalManaged = true, Persistent = true, Owner = false, ProvideHistory = HistoryType.None, Version = 2)]
        [Serializable]
        public partial class EffPermDataTable : DataTable, IEnumerable<EffPermRow>
        {
            /// <summary>
            /// Column fields of EffPerm. Id is the auto-increment primary key and Guid is required.
            /// The link columns UserId, GroupId, RoleId, AUId, SetId, ElementId and OperId, and the
            /// two dates, may all be DBNull.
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
            /// Builds the eleven columns and the PK_EffPerm key. Only Id and Guid have rules.
            /// </summary>
            public EffPermDataTable()
            {
                this.TableName = "EffPerm";
                this.BeginInit();
                this.InitClass();
                this.EndInit();
            }

            /// <summary>
            /// Restores columns, constraints and rows from the stream, then binds the fields by
            /// name.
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

            /// <summary>
            /// This table names the operation column OperId, not OperationId as the Def tables and
            /// EKOperations do. Code copying values between them has to map that name.
            /// </summary>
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

            /// <summary>
            /// Counts all Rows entries, Deleted ones included.
            /// </summary>
            [Browsable(false)]
            public int Count
            {
                get { return this.Rows.Count; }
            }

            /// <summary>
            /// A position, not an Id. Id lookups go through Rows.Find on the primary key.
            /// </summary>
            public EffPermRow this[int index]
            {
                get { return (EffPermRow)this.Rows[index]; }
            }

            /// <summary>
            /// Add refuses a row with no Guid (NoNullAllowedException) or with an Id already
            /// present (ConstraintException). The link columns may be left DBNull.
            /// </summary>
            public void AddEffPermRow(EffPermRow row)
            {
                this.Rows.Add(row);
            }

            /// <summary>
            /// The new row already carries the next negative Id. Guid must be set before the row is
            /// added.
            /// </summary>
            public EffPermRow NewEffPermRow()
            {
                return (EffPermRow)this.NewRow();
            }

            /// <summary>
            /// Removes the row without recording a deletion in change tracking.
            /// </summary>
            public void RemoveEffPermRow(EffPermRow row)
            {
                this.Rows.Remove(row);
            }

            /// <summary>
            /// The copy has the key and rules but no rows. InitVars binds the copy's column fields.
            /// </summary>
            public override DataTable Clone()
            {
                EffPermDataTable cln = (EffPermDataTable)base.Clone();
                cln.InitVars();
                return cln;
            }

            /// <summary>
            /// Makes DataTable.Clone build an EffPermDataTable.
            /// </summary>
            protected override DataTable CreateInstance()
            {
                return new EffPermDataTable();
            }

            /// <summary>
            /// Binds every field by the names used in InitClass, OperId included.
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
                // Looked up as OperId, the same name InitClass gives the column.
                this.columnOperId = this.Columns["OperId"];
                this.columnActiveFrom = this.Columns["ActiveFrom"];
                this.columnActiveTo = this.Columns["ActiveTo"];
            }

            /// <summary>
            /// Creates the columns, then puts auto-increment and non-null rules on Id and Guid,
            /// then adds the key.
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
                // OperId is a nullable int. No relation to EKOperations is declared in this
                // constructor, so nothing here checks that the number exists.
                this.columnOperId = new DataColumn("OperId", typeof(int), null, MappingType.Element);
                this.Columns.Add(this.columnOperId);
                // ActiveFrom and ActiveTo may be DBNull, and nothing here checks that one comes
                // before the other.
                this.columnActiveFrom = new DataColumn("ActiveFrom", typeof(DateTime), null, MappingType.Element);
                this.Columns.Add(this.columnActiveFrom);
                this.columnActiveTo = new DataColumn("ActiveTo", typeof(DateTime), null, MappingType.Element);
                this.Columns.Add(this.columnActiveTo);
                // Id numbers itself from -1 downward: -1, -2, -3 for three new rows. Setting Id by
                // hand replaces the generated value.
                this.columnId.AutoIncrement = true;
                this.columnId.AutoIncrementSeed = -1;
                this.columnId.AutoIncrementStep = -1;
                // The key column cannot be cleared on a row in the table.
                this.columnId.AllowDBNull = false;
                // Guid is required, so every EffPerm row added must carry one.
                this.columnGuid.AllowDBNull = false;
                // Makes Id the primary key. Duplicates throw ConstraintException on add, and
                // Rows.Find looks rows up by Id.
                this.Constraints.Add(new UniqueConstraint("PK_EffPerm", new DataColumn[] { this.columnId }, true));
            }

            /// <summary>
            /// Every row of this table is an EffPermRow, which the indexer and enumerator depend
            /// on.
            /// </summary>
            protected override DataRow NewRowFromBuilder(DataRowBuilder builder)
            {
                return new EffPermRow(builder);
            }

            /// <summary>
            /// Typed arrays from DataTable hold EffPermRow elements.
            /// </summary>
            protected override Type GetRowType()
            {
                return typeof(EffPermRow);
            }

            /// <summary>
            /// Lazy, in Rows order. Deleted rows are included and throw when read.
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
            /// Cached table, so each property reads its column by reference.
            /// </summary>
            private EffPermDataTable tableEffPerm;

            /// <summary>
            /// Reached only through NewRowFromBuilder, once Id has its auto-increment value.
            /// </summary>
            internal EffPermRow(DataRowBuilder rb)
                : base(rb)
            {
                this.tableEffPerm = (EffPermDataTable)this.Table;
            }

            /// <summary>
            /// A row from NewEffPermRow always has an Id.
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
            /// Fails on a row already in the table, because Id is the primary key.
            /// </summary>
            public void SetIdNull()
            {
                this[this.tableEffPerm.IdColumn] = Convert.DBNull;
            }

            /// <summary>
            /// Throws InvalidCastException until a Guid is set, since new rows start with DBNull
            /// here.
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

            /// <summary>
            /// Breaks the non-null rule on Guid, so it fails on a row already in the table.
            /// </summary>
            public void SetGuidNull()
            {
                this[this.tableEffPerm.GuidColumn] = Convert.DBNull;
            }

            /// <summary>
            /// UserId, like the other link columns, may be DBNull. The getter then throws, so check
            /// IsUserIdNull before reading.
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
            /// OperId reads like the other link ids. A DBNull value throws InvalidCastException
            /// from the getter.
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
            /// A DBNull ActiveFrom makes the getter throw. IsActiveFromNull is the way to see that
            /// no start is set.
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
            /// ActiveTo works the same way. A DBNull end cannot be read through the getter.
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

            public void SetActiveToNull()
            {
                this[this.tableEffPerm.ActiveToColumn] = Convert.DBNull;
            }
        }

        [DALExtendedProp(DalManaged = true, Persistent = true, Owner = false, ProvideHistory = HistoryType.None, Version = 1)]
        [Serializable]
        public partial class ElementKindsDataTable : DataTable, IEnumerable<ElementKindsRow>
        {
            /// <summary>
            /// Column fields of ElementKinds. ElementKindId is the auto-increment primary key and
            /// Guid is required. Name, Shortcut, Owner and SetDefId may be DBNull.
            /// </summary>
            private DataColumn columnElementKindId;
            private DataColumn columnGuid;
            private DataColumn columnName;
            private DataColumn columnShortcut;
            private DataColumn columnOwner;
            private DataColumn columnSetDefId;

            /// <summary>
            /// Builds the six columns and the PK_ElementKinds key.
            /// </summary>
            public ElementKindsDataTable()
            {
                this.TableName = "ElementKinds";
                this.BeginInit();
                this.InitClass();
                this.EndInit();
            }

            /// <summary>
            /// Restores the table from the stream and binds its column fields by name.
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

            public DataColumn ShortcutColumn
            {
                get { return this.columnShortcut; }
            }

            /// <summary>
            /// Owner is a string column here. DefPermissions holds a copied ElementKindOwner
            /// string, not a link to this column.
            /// </summary>
            public DataColumn OwnerColumn
            {
                get { return this.columnOwner; }
            }

            /// <summary>
            /// SetDefId is a nullable int. The SetsDefs table keys its rows by DefId, but no
            /// relation between the two is declared in this constructor.
            /// </summary>
            public DataColumn SetDefIdColumn
            {
                get { return this.columnSetDefId; }
            }

            /// <summary>
            /// Hidden from designers. It counts every entry in Rows.
            /// </summary>
            [Browsable(false)]
            public int Count
            {
                get { return this.Rows.Count; }
            }

            /// <summary>
            /// A position in Rows, not an ElementKindId. Rows.Find on the key looks rows up by id.
            /// </summary>
            public ElementKindsRow this[int index]
            {
                get { return (ElementKindsRow)this.Rows[index]; }
            }

            /// <summary>
            /// Refuses a row without a Guid or with an ElementKindId already present. Name,
            /// Shortcut, Owner and SetDefId may stay DBNull.
            /// </summary>
            public void AddElementKindsRow(ElementKindsRow row)
            {
                this.Rows.Add(row);
            }

            /// <summary>
            /// The new row gets the next negative ElementKindId at creation. Guid must still be set
            /// before add.
            /// </summary>
            public ElementKindsRow NewElementKindsRow()
            {
                return (ElementKindsRow)this.NewRow();
            }

            /// <summary>
            /// Removes without marking Deleted, so change tracking does not see the removal.
            /// </summary>
            public void RemoveElementKindsRow(ElementKindsRow row)
            {
                this.Rows.Remove(row);
            }

            /// <summary>
            /// The copy keeps the key and rules but no rows, and InitVars re-binds the column
            /// fields.
            /// </summary>
            public override DataTable Clone()
            {
                ElementKindsDataTable cln = (ElementKindsDataTable)base.Clone();
                cln.InitVars();
                return cln;
            }

            /// <summary>
            /// Gives DataTable.Clone an ElementKindsDataTable, so the cast holds.
            /// </summary>
            protected override DataTable CreateInstance()
            {
                return new ElementKindsDataTable();
            }

            /// <summary>
            /// Each name must match InitClass, or the field is null and its row property fails.
            /// </summary>
            internal void InitVars()
            {
                this.columnElementKindId = this.Columns["ElementKindId"];
                this.columnGuid = this.Columns["Guid"];
                this.columnName = this.Columns["Name"];
                this.columnShortcut = this.Columns["Shortcut"];
                this.columnOwner = this.Columns["Owner"];
                this.columnSetDefId = this.Columns["SetDefId"];
            }

            /// <summary>
            /// Builds the columns, then sets the rules on ElementKindId and Guid, then adds the
            /// key.
            /// </summary>
            private void InitClass()
            {
                this.columnElementKindId = new DataColumn("ElementKindId", typeof(int), null, MappingType.Element);
                this.Columns.Add(this.columnElementKindId);
                this.columnGuid = new DataColumn("Guid", typeof(Guid), null, MappingType.Element);
                this.Columns.Add(this.columnGuid);
                this.columnName = new DataColumn("Name", typeof(string), null, MappingType.Element);
                this.Columns.Add(this.columnName);
                this.columnShortcut = new DataColumn("Shortcut", typeof(string), null, MappingType.Element);
                this.Columns.Add(this.columnShortcut);
                // Owner is a free string column with no rules.
                this.columnOwner = new DataColumn("Owner", typeof(string), null, MappingType.Element);
                this.Columns.Add(this.columnOwner);
                // SetDefId, the last column, is the one link ElementKinds holds to another table
                // in this set.
                this.columnSetDefId = new DataColumn("SetDefId", typeof(int), null, MappingType.Element);
                this.Columns.Add(this.columnSetDefId);
                // ElementKindId counts down from -1: the first new kind is -1, the second -2.
                this.columnElementKindId.AutoIncrement = true;
                this.columnElementKindId.AutoIncrementSeed = -1;
                this.columnElementKindId.AutoIncrementStep = -1;
                // The key column cannot be cleared on a row in the table.
                this.columnElementKindId.AllowDBNull = false;
                // Guid is required on every added row.
                this.columnGuid.AllowDBNull = false;
                // Makes ElementKindId the primary key. Duplicate ids are refused on add, and
                // Rows.Find works by id.
                this.Constraints.Add(new UniqueConstraint("PK_ElementKinds", new DataColumn[] { this.columnElementKindId }, true));
            }

            /// <summary>
            /// Rows of this table are always ElementKindsRow.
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
            /// Lazy, in Rows order. Deleted rows are included.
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
            /// Cached table, so each property reads its column directly.
            /// </summary>
            private ElementKindsDataTable tableElementKinds;

            /// <summary>
            /// Created only by NewRowFromBuilder, after ElementKindId has been assigned.
            /// </summary>
            internal ElementKindsRow(DataRowBuilder rb)
                : base(rb)
            {
                this.tableElementKinds = (ElementKindsDataTable)this.Table;
            }

            /// <summary>
            /// Always set on rows made by NewElementKindsRow. It is the number other tables'
            /// ElementKindId columns hold.
            /// </summary>
            public int ElementKindId
            {
                get { return (int)this[this.tableElementKinds.ElementKindIdColumn]; }
                set { this[this.tableElementKinds.ElementKindIdColumn] = value; }
            }

            public bool IsElementKindIdNull()
            {
                return this.IsNull(this.tableElementKinds.ElementKindIdColumn);
            }

            /// <summary>
            /// Fails once the row is in the table, because ElementKindId is the primary key.
            /// </summary>
            public void SetElementKindIdNull()
            {
                this[this.tableElementKinds.ElementKindIdColumn] = Convert.DBNull;
            }

            /// <summary>
            /// Guid stays DBNull on a new row until set, so reading it before then throws.
            /// </summary>
            public Guid Guid
            {
                get { return (Guid)this[this.tableElementKinds.GuidColumn]; }
                set { this[this.tableElementKinds.GuidColumn] = value; }
            }

            public bool IsGuidNull()
            {
                return this.IsNull(this.tableElementKinds.GuidColumn);
            }

            /// <summary>
            /// Breaks the non-null rule on Guid, so it fails on a row already in the table.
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

            public string Shortcut
            {
                get { return (string)this[this.tableElementKinds.ShortcutColumn]; }
                set { this[this.tableElementKinds.ShortcutColumn] = value; }
            }

            public bool IsShortcutNull()
            {
                return this.IsNull(this.tableElementKinds.ShortcutColumn);
            }

            public void SetShortcutNull()
            {
                this[this.tableElementKinds.ShortcutColumn] = Convert.DBNull;
            }

            /// <summary>
            /// Owner may be DBNull. The getter then throws InvalidCastException instead of
            /// returning null.
            /// </summary>
            public string Owner
            {
                get { return (string)this[this.tableElementKinds.OwnerColumn]; }
                set { this[this.tableElementKinds.OwnerColumn] = value; }
            }

            public bool IsOwnerNull()
            {
                return this.IsNull(this.tableElementKinds.OwnerColumn);
            }

            public void SetOwnerNull()
            {
                this[this.tableElementKinds.OwnerColumn] = Convert.DBNull;
            }

            /// <summary>
            /// SetDefId may be DBNull. Check IsSetDefIdNull before reading, or the cast throws.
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
        public partial class ElementsDataTable : DataTable, IEnumerable<ElementsRow>
        {
            /// <summary>
            /// Column fields of Elements. ElementId is the auto-increment key, Guid is required,
            /// and ElementKindId, Shortcut and Title may be DBNull.
            /// </summary>
            private DataColumn columnElementId;
            private DataColumn columnGuid;
            private DataColumn columnElementKindId;
            private DataColumn columnShortcut;
            private DataColumn columnTitle;

            /// <summary>
            /// Builds the five columns and the PK_Elements key.
            /// </summary>
            public ElementsDataTable()
            {
                this.TableName = "Elements";
                this.BeginInit();
                this.InitClass();
                this.EndInit();
            }

            /// <summary>
            /// Restores from the stream and binds the column fields by name.
            /// </summary>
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

            [Browsable(false)]
            public int Count
            {
                get { return this.Rows.Count; }
            }

            /// <summary>
            /// A position in Rows. Lookup by ElementId uses Rows.Find on the key.
            /// </summary>
            public ElementsRow this[int index]
            {
                get { return (ElementsRow)this.Rows[index]; }
            }

            /// <summary>
            /// Refuses a row without a Guid or with an ElementId already present.
            /// </summary>
            public void AddElementsRow(ElementsRow row)
            {
                this.Rows.Add(row);
            }

            /// <summary>
            /// The new row has its negative ElementId from creation, and its Guid is DBNull until
            /// set.
            /// </summary>
            public ElementsRow NewElementsRow()
            {
                return (ElementsRow)this.NewRow();
            }

            /// <summary>
            /// Removes the row outright. Change tracking keeps no Deleted entry for it.
            /// </summary>
            public void RemoveElementsRow(ElementsRow row)
            {
                this.Rows.Remove(row);
            }

            /// <summary>
            /// A typed copy with the key and rules and no rows, its column fields re-bound by
            /// InitVars.
            /// </summary>
            public override DataTable Clone()
            {
                ElementsDataTable cln = (ElementsDataTable)base.Clone();
                cln.InitVars();
                return cln;
            }

            /// <summary>
            /// Makes DataTable.Clone build an ElementsDataTable.
            /// </summary>
            protected override DataTable CreateInstance()
            {
                return new ElementsDataTable();
            }

            /// <summary>
            /// Binds the five fields by the names InitClass uses.
            /// </summary>
            internal void InitVars()
            {
                this.columnElementId = this.Columns["ElementId"];
                this.columnGuid = this.Columns["Guid"];
                this.columnElementKindId = this.Columns["ElementKindId"];
                this.columnShortcut = this.Columns["Shortcut"];
                this.columnTitle = this.Columns["Title"];
            }

            /// <summary>
            /// Builds the columns, then sets the rules on ElementId and Guid, then adds the key.
            /// </summary>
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
                // Title is an unconstrained string. Shortcut, the column before it, is the value
                // DefElemPermissions carries as ElementShortcut.
                this.columnTitle = new DataColumn("Title", typeof(string), null, MappingType.Element);
                this.Columns.Add(this.columnTitle);
                // ElementId counts down from -1, giving -1, -2 and -3 for three new elements.
                this.columnElementId.AutoIncrement = true;
                this.columnElementId.AutoIncrementSeed = -1;
                this.columnElementId.AutoIncrementStep = -1;
                // The key column may not be cleared on a row in the table.
                this.columnElementId.AllowDBNull = false;
                this.columnGuid.AllowDBNull = false;
                // Makes ElementId the primary key. Duplicates throw ConstraintException when the
                // row is added.
                this.Constraints.Add(new UniqueConstraint("PK_Elements", new DataColumn[] { this.columnElementId }, true));
            }

            /// <summary>
            /// Every row here is an ElementsRow.
            /// </summary>
            protected override DataRow NewRowFromBuilder(DataRowBuilder builder)
            {
                return new ElementsRow(builder);
            }

            protected override Type GetRowType()
            {
                return typeof(ElementsRow);
            }

            /// <summary>
            /// Rows order, lazily, with Deleted rows included.
            /// </summary>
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
            /// Cached table, so each property reads its column directly.
            /// </summary>
            private ElementsDataTable tableElements;

            /// <summary>
            /// Reached only through NewRowFromBuilder.
            /// </summary>
            internal ElementsRow(DataRowBuilder rb)
                : base(rb)
            {
                this.tableElements = (ElementsDataTable)this.Table;
            }

            /// <summary>
            /// Always set on rows created here, since the column auto-increments.
            /// </summary>
            public int ElementId
            {
                get { return (int)this[this.tableElements.ElementIdColumn]; }
                set { this[this.tableElements.ElementIdColumn] = value; }
            }

            public bool IsElementIdNull()
            {
                return this.IsNull(this.tableElements.ElementIdColumn);
            }

            /// <summary>
            /// Fails on a row already in the table, because ElementId is the key.
            /// </summary>
            public void SetElementIdNull()
            {
                this[this.tableElements.ElementIdColumn] = Convert.DBNull;
            }

            /// <summary>
            /// Throws until a Guid is assigned, since the column has no default.
            /// </summary>
            public Guid Guid
            {
                get { return (Guid)this[this.tableElements.GuidColumn]; }
                set { this[this.tableElements.GuidColumn] = value; }
            }

            public bool IsGuidNull()
            {
                return this.IsNull(this.tableElements.GuidColumn);
            }

            public void SetGuidNull()
            {
                this[this.tableElements.GuidColumn] = Convert.DBNull;
            }

            public int ElementKindId
            {
                get { return (int)this[this.tableElements.ElementKindIdColumn]; }
                set { this[this.tableElements.ElementKindIdColumn] = value; }
            }

            public bool IsElementKindIdNull()
            {
                return this.IsNull(this.tableElements.ElementKindIdColumn);
            }

            public void SetElementKindIdNull()
            {
                this[this.tableElements.ElementKindIdColumn] = Convert.DBNull;
            }

            /// <summary>
            /// Shortcut may be DBNull. The getter then throws instead of returning null.
            /// </summary>
            public string Shortcut
            {
                get { return (string)this[this.tableElements.ShortcutColumn]; }
                set { this[this.tableElements.ShortcutColumn] = value; }
            }

            public bool IsShortcutNull()
            {
                return this.IsNull(this.tableElements.ShortcutColumn);
            }

            public void SetShortcutNull()
            {
                this[this.tableElements.ShortcutColumn] = Convert.DBNull;
            }

            /// <summary>
            /// Title may be DBNull, so check IsTitleNull before reading.
            /// </summary>
            public string Title
            {
                get { return (string)this[this.tableElements.TitleColumn]; }
                set { this[this.tableElements.TitleColumn] = value; }
            }

            public bool IsTitleNull()
            {
                return this.IsNull(this.tableElements.TitleColumn);
            }

            public void SetTitleNull()
            {
                this[this.tableElements.TitleColumn] = Convert.DBNull;
            }
        }

        [DALExtendedProp(DalManaged = true, Persistent = true, Owner = false, ProvideHistory = HistoryType.None, Version = 1)]
        [Serializable]
        public partial class RolesDataTable : DataTable, IEnumerable<RolesRow>
        {
            /// <summary>
            /// Column fields of Roles. This table names its Guid column GUID in capitals, unlike
            /// the other tables in the set.
            /// </summary>
            private DataColumn columnId;
            private DataColumn columnGUID;
            private DataColumn columnName;

            /// <summary>
            /// Builds the three columns and the PK_Roles key.
            /// </summary>
            public RolesDataTable()
            {
                this.TableName = "Roles";
                this.BeginInit();
                this.InitClass();
                this.EndInit();
            }

            /// <summary>
            /// Restores from the stream and binds the column fields by name.
            /// </summary>
            protected RolesDataTable(SerializationInfo info, StreamingContext context)
                : base(info, context)
            {
                this.InitVars();
            }

            public DataColumn IdColumn
            {
                get { return this.columnId; }
            }

            /// <summary>
            /// The property and the column are both named GUID. Code that reads a "Guid" column
            /// from each table must use this name for Roles.
            /// </summary>
            public DataColumn GUIDColumn
            {
                get { return this.columnGUID; }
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

            /// <summary>
            /// A position in Rows, not a role Id.
            /// </summary>
            public RolesRow this[int index]
            {
                get { return (RolesRow)this.Rows[index]; }
            }

            /// <summary>
            /// Refuses a row without a GUID or with an Id already present. Name may stay DBNull.
            /// </summary>
            public void AddRolesRow(RolesRow row)
            {
                this.Rows.Add(row);
            }

            /// <summary>
            /// The new role gets the next negative Id at creation. GUID must be set before add.
            /// </summary>
            public RolesRow NewRolesRow()
            {
                return (RolesRow)this.NewRow();
            }

            /// <summary>
            /// Removes without recording a deletion in change tracking.
            /// </summary>
            public void RemoveRolesRow(RolesRow row)
            {
                this.Rows.Remove(row);
            }

            /// <summary>
            /// The copy has the key and rules but no rows. InitVars binds its column fields.
            /// </summary>
            public override DataTable Clone()
            {
                RolesDataTable cln = (RolesDataTable)base.Clone();
                cln.InitVars();
                return cln;
            }

            /// <summary>
            /// Makes DataTable.Clone build a RolesDataTable.
            /// </summary>
            protected override DataTable CreateInstance()
            {
                return new RolesDataTable();
            }

            /// <summary>
            /// Looks the columns up by Id, GUID and Name, the names InitClass gives them.
            /// </summary>
            internal void InitVars()
            {
                this.columnId = this.Columns["Id"];
                // Looked up by the exact name GUID, the spelling InitClass uses.
                this.columnGUID = this.Columns["GUID"];
                this.columnName = this.Columns["Name"];
            }

            /// <summary>
            /// Builds the columns, then sets the rules on Id and GUID, then adds the key.
            /// </summary>
            private void InitClass()
            {
                this.columnId = new DataColumn("Id", typeof(int), null, MappingType.Element);
                this.Columns.Add(this.columnId);
                // GUID holds a Guid like the Guid columns of the other tables. Only its name
                // differs.
                this.columnGUID = new DataColumn("GUID", typeof(Guid), null, MappingType.Element);
                this.Columns.Add(this.columnGUID);
                this.columnName = new DataColumn("Name", typeof(string), null, MappingType.Element);
                this.Columns.Add(this.columnName);
                // Id counts down from -1: a second new role gets -2.
                this.columnId.AutoIncrement = true;
                this.columnId.AutoIncrementSeed = -1;
                this.columnId.AutoIncrementStep = -1;
                this.columnId.AllowDBNull = false;
                // GUID is required, so Add throws NoNullAllowedException for a role without one.
                this.columnGUID.AllowDBNull = false;
                // Makes Id the primary key, so Rows.Find works by role Id and duplicates are
                // refused.
                this.Constraints.Add(new UniqueConstraint("PK_Roles", new DataColumn[] { this.columnId }, true));
            }

            /// <summary>
            /// Rows here are always RolesRow.
            /// </summary>
            protected override DataRow NewRowFromBuilder(DataRowBuilder builder)
            {
                return new RolesRow(builder);
            }

            protected override Type GetRowType()
            {
                return typeof(RolesRow);
            }

            /// <summary>
            /// Lazy, in Rows order, Deleted rows included.
            /// </summary>
            public IEnumerator<RolesRow> GetEnumerator()
            {
                foreach (DataRow row in this.Rows)
                    yield return (RolesRow)row;
            }

            System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
            {
                return this.GetEnumerator();
            }
        }

        public partial class RolesRow : DataRow
        {
            /// <summary>
            /// Cached table, so each property reads its column by reference.
            /// </summary>
            private RolesDataTable tableRoles;

            /// <summary>
            /// Created only through NewRowFromBuilder.
            /// </summary>
            internal RolesRow(DataRowBuilder rb)
                : base(rb)
            {
                this.tableRoles = (RolesDataTable)this.Table;
            }

            /// <summary>
            /// Always set on rows created by NewRolesRow.
            /// </summary>
            public int Id
            {
                get { return (int)this[this.tableRoles.IdColumn]; }
                set { this[this.tableRoles.IdColumn] = value; }
            }

            public bool IsIdNull()
            {
                return this.IsNull(this.tableRoles.IdColumn);
            }

            public void SetIdNull()
            {
                this[this.tableRoles.IdColumn] = Convert.DBNull;
            }

            /// <summary>
            /// Throws InvalidCastException until a GUID is set on the new row.
            /// </summary>
            public Guid GUID
            {
                get { return (Guid)this[this.tableRoles.GUIDColumn]; }
                set { this[this.tableRoles.GUIDColumn] = value; }
            }

            public bool IsGUIDNull()
            {
                return this.IsNull(this.tableRoles.GUIDColumn);
            }

            /// <summary>
            /// Breaks the non-null rule on GUID, so it fails on a row already in the table.
            /// </summary>
            public void SetGUIDNull()
            {
                this[this.tableRoles.GUIDColumn] = Convert.DBNull;
            }

            /// <summary>
            /// Name may be DBNull. The getter then throws rather than returning null.
            /// </summary>
            public string Name
            {
                get { return (string)this[this.tableRoles.NameColumn]; }
                set { this[this.tableRoles.NameColumn] = value; }
            }

            public bool IsNameNull()
            {
                return this.IsNull(this.tableRoles.NameColumn);
            }

            public void SetNameNull()
            {
                this[this.tableRoles.NameColumn] = Convert.DBNull;
            }
        }

        [DALExtendedProp(DalManaged = true, Persistent = true, Owner = false, ProvideHistory = HistoryType.None, Version = 1)]
        [Serializable]
        public partial class SetsDataTable : DataTable, IEnumerable<SetsRow>
        {
            /// <summary>
            /// Column fields of Sets. Id is the auto-increment key, and DefId and Name have no
            /// rules. This table has no Guid column.
            /// </summary>
            private DataColumn columnId;
            private DataColumn columnDefId;
            private DataColumn columnName;

            /// <summary>
            /// Builds the three columns and the PK_Sets key.
            /// </summary>
            public SetsDataTable()
            {
                this.TableName = "Sets";
                this.BeginInit();
                this.InitClass();
                this.EndInit();
            }

            /// <summary>
            /// Restores from the stream and binds the column fields by name.
            /// </summary>
            protected SetsDataTable(SerializationInfo info, StreamingContext context)
                : base(info, context)
            {
                this.InitVars();
            }

            public DataColumn IdColumn
            {
                get { return this.columnId; }
            }

            /// <summary>
            /// DefId is the number SetsDefs uses as its key. It is a nullable int here and is not
            /// checked against SetsDefs.
            /// </summary>
            public DataColumn DefIdColumn
            {
                get { return this.columnDefId; }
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

            /// <summary>
            /// A position in Rows, not a set Id.
            /// </summary>
            public SetsRow this[int index]
            {
                get { return (SetsRow)this.Rows[index]; }
            }

            /// <summary>
            /// Only the key is enforced. A row with the next generated Id and DefId and Name left
            /// DBNull is accepted.
            /// </summary>
            public void AddSetsRow(SetsRow row)
            {
                this.Rows.Add(row);
            }

            /// <summary>
            /// The new row already has its negative Id. Nothing else has to be set before adding
            /// it.
            /// </summary>
            public SetsRow NewSetsRow()
            {
                return (SetsRow)this.NewRow();
            }

            /// <summary>
            /// Removes without marking Deleted.
            /// </summary>
            public void RemoveSetsRow(SetsRow row)
            {
                this.Rows.Remove(row);
            }

            /// <summary>
            /// A typed copy with the key and no rows, its fields re-bound by InitVars.
            /// </summary>
            public override DataTable Clone()
            {
                SetsDataTable cln = (SetsDataTable)base.Clone();
                cln.InitVars();
                return cln;
            }

            /// <summary>
            /// Makes DataTable.Clone build a SetsDataTable.
            /// </summary>
            protected override DataTable CreateInstance()
            {
                return new SetsDataTable();
            }

            /// <summary>
            /// Binds Id, DefId and Name by the names InitClass uses.
            /// </summary>
            internal void InitVars()
            {
                this.columnId = this.Columns["Id"];
                this.columnDefId = this.Columns["DefId"];
                this.columnName = this.Columns["Name"];
            }

            /// <summary>
            /// Builds the columns, then sets the rules on Id, then adds the key. DefId and Name get
            /// no rules.
            /// </summary>
            private void InitClass()
            {
                this.columnId = new DataColumn("Id", typeof(int), null, MappingType.Element);
                this.Columns.Add(this.columnId);
                // DefId carries no AllowDBNull or relation, so a set may have none.
                this.columnDefId = new DataColumn("DefId", typeof(int), null, MappingType.Element);
                this.Columns.Add(this.columnDefId);
                this.columnName = new DataColumn("Name", typeof(string), null, MappingType.Element);
                this.Columns.Add(this.columnName);
                // Id counts down from -1, so new sets get -1, -2 and so on until other ids are
                // set.
                this.columnId.AutoIncrement = true;
                this.columnId.AutoIncrementSeed = -1;
                this.columnId.AutoIncrementStep = -1;
                // Id may not be DBNull once the row is in the table.
                this.columnId.AllowDBNull = false;
                // Makes Id the primary key, so duplicates are refused on add and Rows.Find looks
                // rows up by Id.
                this.Constraints.Add(new UniqueConstraint("PK_Sets", new DataColumn[] { this.columnId }, true));
            }

            /// <summary>
            /// Rows here are always SetsRow.
            /// </summary>
            protected override DataRow NewRowFromBuilder(DataRowBuilder builder)
            {
                return new SetsRow(builder);
            }

            protected override Type GetRowType()
            {
                return typeof(SetsRow);
            }

            /// <summary>
            /// Lazy, in Rows order, including Deleted rows.
            /// </summary>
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
            /// <summary>
            /// Cached table, so each property reads its column directly.
            /// </summary>
            private SetsDataTable tableSets;

            /// <summary>
            /// Created only by NewRowFromBuilder.
            /// </summary>
            internal SetsRow(DataRowBuilder rb)
                : base(rb)
            {
                this.tableSets = (SetsDataTable)this.Table;
            }

            /// <summary>
            /// Always set on rows created here, through auto-increment.
            /// </summary>
            public int Id
            {
                get { return (int)this[this.tableSets.IdColumn]; }
                set { this[this.tableSets.IdColumn] = value; }
            }

            public bool IsIdNull()
            {
                return this.IsNull(this.tableSets.IdColumn);
            }

            /// <summary>
            /// Fails on a row in the table, because Id is the key.
            /// </summary>
            public void SetIdNull()
            {
                this[this.tableSets.IdColumn] = Convert.DBNull;
            }

            /// <summary>
            /// DefId may be DBNull. The getter then throws, so check IsDefIdNull first.
            /// </summary>
            public int DefId
            {
                get { return (int)this[this.tableSets.DefIdColumn]; }
                set { this[this.tableSets.DefIdColumn] = value; }
            }

            public bool IsDefIdNull()
            {
                return this.IsNull(this.tableSets.DefIdColumn);
            }

            public void SetDefIdNull()
            {
                this[this.tableSets.DefIdColumn] = Convert.DBNull;
            }

            /// <summary>
            /// Name may be DBNull, and the getter then throws rather than returning null.
            /// </summary>
            public string Name
            {
                get { return (string)this[this.tableSets.NameColumn]; }
                set { this[this.tableSets.NameColumn] = value; }
            }

            public bool IsNameNull()
            {
                return this.IsNull(this.tableSets.NameColumn);
            }

            public void SetNameNull()
            {
                this[this.tableSets.NameColumn] = Convert.DBNull;
            }
        }

        [DALExtendedProp(DalManaged = true, Persistent = true, Owner = false, ProvideHistory = HistoryType.None, Version = 1)]
        [Serializable]
        public partial class SetsDefsDataTable : DataTable, IEnumerable<SetsDefsRow>
        {
            /// <summary>
            /// Column fields of SetsDefs. DefId is the auto-increment key and Name has no rule.
            /// </summary>
            private DataColumn columnDefId;
            private DataColumn columnName;

            /// <summary>
            /// Builds the two columns and the PK_SetsDefs key.
            /// </summary>
            public SetsDefsDataTable()
            {
                this.TableName = "SetsDefs";
                this.BeginInit();
                this.InitClass();
                this.EndInit();
            }

            /// <summary>
            /// Restores from the stream and binds DefId and Name by name.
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

            public DataColumn NameColumn
            {
                get { return this.columnName; }
            }

            [Browsable(false)]
            public int Count
            {
                get { return this.Rows.Count; }
            }

            /// <summary>
            /// A position in Rows. Rows.Find on DefId looks rows up by key.
            /// </summary>
            public SetsDefsRow this[int index]
            {
                get { return (SetsDefsRow)this.Rows[index]; }
            }

            /// <summary>
            /// Only a duplicate or DBNull DefId is refused. Name may be left DBNull.
            /// </summary>
            public void AddSetsDefsRow(SetsDefsRow row)
            {
                this.Rows.Add(row);
            }

            /// <summary>
            /// The new row has its negative DefId from creation.
            /// </summary>
            public SetsDefsRow NewSetsDefsRow()
            {
                return (SetsDefsRow)this.NewRow();
            }

            /// <summary>
            /// Removes the row outright, with no Deleted entry kept.
            /// </summary>
            public void RemoveSetsDefsRow(SetsDefsRow row)
            {
                this.Rows.Remove(row);
            }

            /// <summary>
            /// Copies the key and columns but not the rows, then re-binds the fields.
            /// </summary>
            public override DataTable Clone()
            {
                SetsDefsDataTable cln = (SetsDefsDataTable)base.Clone();
                cln.InitVars();
                return cln;
            }

            /// <summary>
            /// Makes DataTable.Clone build a SetsDefsDataTable.
            /// </summary>
            protected override DataTable CreateInstance()
            {
                return new SetsDefsDataTable();
            }

            /// <summary>
            /// Binds the two fields by the names InitClass uses.
            /// </summary>
            internal void InitVars()
            {
                this.columnDefId = this.Columns["DefId"];
                this.columnName = this.Columns["Name"];
            }

            /// <summary>
            /// Builds the two columns, then sets the rules on DefId, then adds the key.
            /// </summary>
            private void InitClass()
            {
                this.columnDefId = new DataColumn("DefId", typeof(int), null, MappingType.Element);
                this.Columns.Add(this.columnDefId);
                this.columnName = new DataColumn("Name", typeof(string), null, MappingType.Element);
                this.Columns.Add(this.columnName);
                // DefId counts down from -1, so the first new definition gets -1.
                this.columnDefId.AutoIncrement = true;
                this.columnDefId.AutoIncrementSeed = -1;
                this.columnDefId.AutoIncrementStep = -1;
                // DefId may not be DBNull once the row is in the table.
                this.columnDefId.AllowDBNull = false;
                // Makes DefId the primary key. It is the value Sets.DefId and
                // ElementKinds.SetDefId hold, though no relation enforces that here.
                this.Constraints.Add(new UniqueConstraint("PK_SetsDefs", new DataColumn[] { this.columnDefId }, true));
            }

            /// <summary>
            /// Rows here are always SetsDefsRow.
            /// </summary>
            protected override DataRow NewRowFromBuilder(DataRowBuilder builder)
            {
                return new SetsDefsRow(builder);
            }

            protected override Type GetRowType()
            {
                return typeof(SetsDefsRow);
            }

            /// <summary>
            /// Lazy, in Rows order, including Deleted rows.
            /// </summary>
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
            /// <summary>
            /// Cached table, so each property reads its column directly.
            /// </summary>
            private SetsDefsDataTable tableSetsDefs;

            /// <summary>
            /// Created only through NewRowFromBuilder.
            /// </summary>
            internal SetsDefsRow(DataRowBuilder rb)
                : base(rb)
            {
                this.tableSetsDefs = (SetsDefsDataTable)this.Table;
            }

            /// <summary>
            /// Always set on rows created here, through auto-increment.
            /// </summary>
            public int DefId
            {
                get { return (int)this[this.tableSetsDefs.DefIdColumn]; }
                set { this[this.tableSetsDefs.DefIdColumn] = value; }
            }

            public bool IsDefIdNull()
            {
                return this.IsNull(this.tableSetsDefs.DefIdColumn);
            }

            /// <summary>
            /// Fails on a row in the table, because DefId is the key.
            /// </summary>
            public void SetDefIdNull()
            {
                this[this.tableSetsDefs.DefIdColumn] = Convert.DBNull;
            }

            /// <summary>
            /// Name may be DBNull. The getter then throws InvalidCastException.
            /// </summary>
            public string Name
            {
                get { return (string)this[this.tableSetsDefs.NameColumn]; }
                set { this[this.tableSetsDefs.NameColumn] = value; }
            }

            public bool IsNameNull()
            {
                return this.IsNull(this.tableSetsDefs.NameColumn);
            }

            public void SetNameNull()
            {
                this[this.tableSetsDefs.NameColumn] = Convert.DBNull;
            }
        }

        [DALExtendedProp(DalManaged = true, Persistent = true, Owner = false, ProvideHistory = HistoryType.None, Version = 3)]
        [Serializable]
        public partial class UsersDataTable : DataTable, IEnumerable<UsersRow>
        {
            /// <summary>
            /// Column fields of Users. Id is the auto-increment key, and Guid and LoginName are
            /// required.
            /// </summary>
            private DataColumn columnId;
            private DataColumn columnGuid;
            private DataColumn columnLoginName;

            /// <summary>
            /// Builds the three columns and the PK_Users key.
            /// </summary>
            public UsersDataTable()
            {
                this.TableName = "Users";
                this.BeginInit();
                this.InitClass();
                this.EndInit();
            }

            /// <summary>
            /// Restores from the stream and binds the column fields by name.
            /// </summary>
            protected UsersDataTable(SerializationInfo info, StreamingContext context)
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
            /// LoginName is required but not unique. The key covers only Id, so two rows may share
            /// a login name.
            /// </summary>
            public DataColumn LoginNameColumn
            {
                get { return this.columnLoginName; }
            }

            [Browsable(false)]
            public int Count
            {
                get { return this.Rows.Count; }
            }

            /// <summary>
            /// A position in Rows, not a user Id.
            /// </summary>
            public UsersRow this[int index]
            {
                get { return (UsersRow)this.Rows[index]; }
            }

            /// <summary>
            /// Refuses a row without a Guid or LoginName (NoNullAllowedException), or with an Id
            /// already present (ConstraintException).
            /// </summary>
            public void AddUsersRow(UsersRow row)
            {
                this.Rows.Add(row);
            }

            /// <summary>
            /// The new user gets the next negative Id. Guid and LoginName must be set before add.
            /// </summary>
            public UsersRow NewUsersRow()
            {
                return (UsersRow)this.NewRow();
            }

            /// <summary>
            /// Removes without marking Deleted, so change tracking keeps no record of it.
            /// </summary>
            public void RemoveUsersRow(UsersRow row)
            {
                this.Rows.Remove(row);
            }

            /// <summary>
            /// A typed copy with the key and rules and no rows, its column fields re-bound by
            /// InitVars.
            /// </summary>
            public override DataTable Clone()
            {
                UsersDataTable cln = (UsersDataTable)base.Clone();
                cln.InitVars();
                return cln;
            }

            /// <summary>
            /// Makes DataTable.Clone build a UsersDataTable.
            /// </summary>
            protected override DataTable CreateInstance()
            {
                return new UsersDataTable();
            }

            /// <summary>
            /// Binds Id, Guid and LoginName by the names InitClass uses.
            /// </summary>
            internal void InitVars()
            {
                this.columnId = this.Columns["Id"];
                this.columnGuid = this.Columns["Guid"];
                this.columnLoginName = this.Columns["LoginName"];
            }

            /// <summary>
            /// Builds the columns, then sets the rules on Id, Guid and LoginName, then adds the
            /// key.
            /// </summary>
            private void InitClass()
            {
                this.columnId = new DataColumn("Id", typeof(int), null, MappingType.Element);
                this.Columns.Add(this.columnId);
                this.columnGuid = new DataColumn("Guid", typeof(Guid), null, MappingType.Element);
                this.Columns.Add(this.columnGuid);
                // LoginName is the only text this table keeps about a user.
                this.columnLoginName = new DataColumn("LoginName", typeof(string), null, MappingType.Element);
                this.Columns.Add(this.columnLoginName);
                // Id counts down from -1: the first new user is -1, the next -2.
                this.columnId.AutoIncrement = true;
                this.columnId.AutoIncrementSeed = -1;
                this.columnId.AutoIncrementStep = -1;
                // The key column may not be cleared on a row in the table.
                this.columnId.AllowDBNull = false;
                this.columnGuid.AllowDBNull = false;
                // LoginName is required, so a user row without one is refused on add.
                this.columnLoginName.AllowDBNull = false;
                // Makes Id the primary key. Duplicates throw ConstraintException, and Rows.Find
                // works by Id.
                this.Constraints.Add(new UniqueConstraint("PK_Users", new DataColumn[] { this.columnId }, true));
            }

            /// <summary>
            /// Rows here are always UsersRow.
            /// </summary>
            protected override DataRow NewRowFromBuilder(DataRowBuilder builder)
            {
                return new UsersRow(builder);
            }

            protected override Type GetRowType()
            {
                return typeof(UsersRow);
            }

            /// <summary>
            /// Lazy, in Rows order, Deleted rows included.
            /// </summary>
            public IEnumerator<UsersRow> GetEnumerator()
            {
                foreach (DataRow row in this.Rows)
                    yield return (UsersRow)row;
            }

            System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
            {
                return this.GetEnumerator();
            }
        }

        public partial class UsersRow : DataRow
        {
            /// <summary>
            /// Cached table, so each property reads its column directly.
            /// </summary>
            private UsersDataTable tableUsers;

            /// <summary>
            /// Created only by NewRowFromBuilder, after Id is assigned.
            /// </summary>
            internal UsersRow(DataRowBuilder rb)
                : base(rb)
            {
                this.tableUsers = (UsersDataTable)this.Table;
            }

            /// <summary>
            /// Always set on rows made by NewUsersRow.
            /// </summary>
            public int Id
            {
                get { return (int)this[this.tableUsers.IdColumn]; }
                set { this[this.tableUsers.IdColumn] = value; }
            }

            public bool IsIdNull()
            {
                return this.IsNull(this.tableUsers.IdColumn);
            }

            /// <summary>
            /// Fails on a row in the table, because Id is the primary key.
            /// </summary>
            public void SetIdNull()
            {
                this[this.tableUsers.IdColumn] = Convert.DBNull;
            }

            /// <summary>
            /// Throws until a Guid is set, since new rows start with DBNull here.
            /// </summary>
            public Guid Guid
            {
                get { return (Guid)this[this.tableUsers.GuidColumn]; }
                set { this[this.tableUsers.GuidColumn] = value; }
            }

            public bool IsGuidNull()
            {
                return this.IsNull(this.tableUsers.GuidColumn);
            }

            /// <summary>
            /// Breaks the non-null rule on Guid, so it fails on a row already in the table.
            /// </summary>
            public void SetGuidNull()
            {
                this[this.tableUsers.GuidColumn] = Convert.DBNull;
            }

            /// <summary>
            /// Throws InvalidCastException while LoginName is still DBNull on a new row. Added rows
            /// always have one, because the column is required.
            /// </summary>
            public string LoginName
            {
                get { return (string)this[this.tableUsers.LoginNameColumn]; }
                set { this[this.tableUsers.LoginNameColumn] = value; }
            }

            public bool IsLoginNameNull()
            {
                return this.IsNull(this.tableUsers.LoginNameColumn);
            }

            /// <summary>
            /// Clearing LoginName breaks its non-null rule. On a row in the table this fails, and
            /// on a detached row the later Add fails instead.
            /// </summary>
            public void SetLoginNameNull()
            {
                this[this.tableUsers.LoginNameColumn] = Convert.DBNull;
            }
        }
    }
}
