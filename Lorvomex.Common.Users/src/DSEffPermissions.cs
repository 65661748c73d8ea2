// Typed DataSet of the granted permissions (EffPerm), groups, roles and delegations, written from what the code reads of it; its .xsd is lost.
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
    public partial class DSEffPermissions : DataSet
    {
        /// <summary>
        /// Cached references to the ten tables. The constructor fills them with the tables it
        /// creates, and InitVars refills them from Tables by name. Every typed table property
        /// returns these fields directly instead of looking the table up.
        /// </summary>
        private EffPermDataTable tableEffPerm;
        private GroupsDataTable tableGroups;
        private RolesDataTable tableRoles;
        private DelegationDataTable tableDelegation;
        private DelegatedUsersDataTable tableDelegatedUsers;
        private DelegatedPermsDataTable tableDelegatedPerms;
        private DelegatedUsersNamesDataTable tableDelegatedUsersNames;
        private EKOperationsDataTable tableEKOperations;
        private UsersDataTable tableUsers;
        private SetsDataTable tableSets;

        /// <summary>
        /// Builds the whole schema in code. Each typed table's constructor creates its own columns,
        /// auto-increment key and constraints. The tables are added in a fixed order, EffPerm first
        /// and Sets last, and Tables enumerates them in that order.
        /// </summary>
        public DSEffPermissions()
        {
            // DataSetName becomes the root element name when the set is written as XML, so
            // changing it changes the shape of any XML written or read with this set.
            this.DataSetName = "DSEffPermissions";
            this.tableEffPerm = new EffPermDataTable();
            // Tables.Add attaches the table to this set. The cached field and the Tables entry are
            // then the same object, which is what lets InitVars find it again under its TableName.
            // Adding a second table with an existing name throws DuplicateNameException, so the
            // ten names must stay distinct.
            this.Tables.Add(this.tableEffPerm);
            this.tableGroups = new GroupsDataTable();
            this.Tables.Add(this.tableGroups);
            this.tableRoles = new RolesDataTable();
            this.Tables.Add(this.tableRoles);
            this.tableDelegation = new DelegationDataTable();
            this.Tables.Add(this.tableDelegation);
            this.tableDelegatedUsers = new DelegatedUsersDataTable();
            this.Tables.Add(this.tableDelegatedUsers);
            this.tableDelegatedPerms = new DelegatedPermsDataTable();
            this.Tables.Add(this.tableDelegatedPerms);
            this.tableDelegatedUsersNames = new DelegatedUsersNamesDataTable();
            this.Tables.Add(this.tableDelegatedUsersNames);
            this.tableEKOperations = new EKOperationsDataTable();
            this.Tables.Add(this.tableEKOperations);
            this.tableUsers = new UsersDataTable();
            this.Tables.Add(this.tableUsers);
            this.tableSets = new SetsDataTable();
            this.Tables.Add(this.tableSets);
        }

        /// <summary>
        /// Returns the cached field rather than Tables["EffPerm"]. The value is only as current as
        /// the last constructor or InitVars run, which is why Clone rebinds the fields before it
        /// hands out a copy.
        /// </summary>
        public EffPermDataTable EffPerm
        {
            get { return this.tableEffPerm; }
        }

        public GroupsDataTable Groups
        {
            get { return this.tableGroups; }
        }

        public RolesDataTable Roles
        {
            get { return this.tableRoles; }
        }

        public DelegationDataTable Delegation
        {
            get { return this.tableDelegation; }
        }

        public DelegatedUsersDataTable DelegatedUsers
        {
            get { return this.tableDelegatedUsers; }
        }

        public DelegatedPermsDataTable DelegatedPerms
        {
            get { return this.tableDelegatedPerms; }
        }

        public DelegatedUsersNamesDataTable DelegatedUsersNames
        {
            get { return this.tableDelegatedUsersNames; }
        }

        public EKOperationsDataTable EKOperations
        {
            get { return this.tableEKOperations; }
        }

        public UsersDataTable Users
        {
            get { return this.tableUsers; }
        }

        public SetsDataTable Sets
        {
            get { return this.tableSets; }
        }

        /// <summary>
        /// DataSet.Clone copies the schema (tables, columns, constraints) into a new instance of
        /// the same runtime type, without rows. The copy's tables need not be the objects its own
        /// constructor cached, so the fields are bound again before the clone is returned.
        /// </summary>
        public override DataSet Clone()
        {
            // The cast holds because the base clone is created from the runtime type of this
            // instance, which is DSEffPermissions or a subclass of it.
            DSEffPermissions cln = (DSEffPermissions)base.Clone();
            // Without this call, the clone's typed properties could keep pointing at table objects
            // that are not in its Tables collection. Edits made through those properties would
            // then never reach the cloned data.
            cln.InitVars();
            return cln;
        }

        /// <summary>
        /// Rebinds each field through the TableName its table constructor sets ("EffPerm",
        /// "Groups", and so on). If no table has that name, the field becomes null. If a table has
        /// that name but is a plain DataTable rather than the typed class, the cast throws
        /// InvalidCastException. Renaming a table therefore means changing it both here and in that
        /// table's constructor.
        /// </summary>
        internal void InitVars()
        {
            this.tableEffPerm = (EffPermDataTable)this.Tables["EffPerm"];
            this.tableGroups = (GroupsDataTable)this.Tables["Groups"];
            this.tableRoles = (RolesDataTable)this.Tables["Roles"];
            this.tableDelegation = (DelegationDataTable)this.Tables["Delegation"];
            this.tableDelegatedUsers = (DelegatedUsersDataTable)this.Tables["DelegatedUsers"];
            this.tableDelegatedPerms = (DelegatedPermsDataTable)this.Tables["DelegatedPerms"];
            this.tableDelegatedUsersNames = (DelegatedUsersNamesDataTable)this.Tables["DelegatedUsersNames"];
            this.tableEKOperations = (EKOperationsDataTable)this.Tables["EKOperations"];
            this.tableUsers = (UsersDataTable)this.Tables["Users"];
            this.tableSets = (SetsDataTable)this.Tables["Sets"];
        }

        [DALExtendedProp(DalManaged = true, Persistent = true, Owner = true, ProvideHistory = HistoryType.None, Synchronizable = false, Version = 2, AllowDBNullColumns = new string[] { "UserId", "GroupId", "RoleId", "AUId", "SetId", "ElementId", "OperId", "ActiveFrom", "ActiveTo" })]
        [Serializable]
        public partial class EffPermDataTable : DataTable, IEnumerable<EffPermRow>
        {
            // Column references set by InitClass on normal construction, and by InitVars after
            // deserialization or cloning. The row accessors and the public column properties all
            // read these fields, so all eleven must be bound before any row is touched.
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

            // The name "EffPerm" is the key DSEffPermissions.InitVars looks up. The schema is then
            // built between BeginInit and EndInit, so column and constraint setup count as one
            // initialization of the table.
            public EffPermDataTable()
            {
                this.TableName = "EffPerm";
                this.BeginInit();
                this.InitClass();
                this.EndInit();
            }

            // Used by binary serialization. The base constructor restores columns, constraints and
            // rows from the stream instead of running InitClass, so InitVars must bind the column
            // fields by name afterwards.
            protected EffPermDataTable(SerializationInfo info, StreamingContext context)
                : base(info, context)
            {
                this.InitVars();
            }

            // The column properties hand out the same DataColumn objects the table uses. They can
            // serve in expressions, in DataView sort keys and in column-based lookups. IdColumn is
            // the primary key column set in InitClass.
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

            // Counts every row in Rows, including rows marked Deleted that have not yet been
            // accepted. Browsable(false) only hides this property from designer property grids.
            [Browsable(false)]
            public int Count
            {
                get { return this.Rows.Count; }
            }

            // Positional access into Rows, cast to the typed row. An index outside 0 to Count-1
            // makes Rows throw IndexOutOfRangeException. The cast cannot fail, because
            // NewRowFromBuilder creates every row of this table.
            public EffPermRow this[int index]
            {
                get { return (EffPermRow)this.Rows[index]; }
            }

            // The row must come from NewEffPermRow on this table and must not already be added.
            // Rows.Add then applies the rules from InitClass. A row whose Guid was never set fails
            // with NoNullAllowedException, and a row repeating an existing Id fails with
            // ConstraintException.
            public void AddEffPermRow(EffPermRow row)
            {
                this.Rows.Add(row);
            }

            // Creates a detached EffPermRow with this table's columns. It is not in Rows until
            // AddEffPermRow is called. Id is filled from the auto-increment counter, while Guid
            // and the nullable columns start as DBNull.
            public EffPermRow NewEffPermRow()
            {
                return (EffPermRow)this.NewRow();
            }

            // Rows.Remove takes the row out of the table at once instead of marking it Deleted. It
            // therefore leaves no pending deletion for a later pass over the table's changes. The
            // row's own Delete method is the call that records a deletion.
            public void RemoveEffPermRow(EffPermRow row)
            {
                this.Rows.Remove(row);
            }

            // Copies the schema but not the rows. The base builds the copy through CreateInstance,
            // so the cast to EffPermDataTable holds. InitVars then binds the column fields to the
            // copied columns rather than to the ones created by the copy's constructor.
            public override DataTable Clone()
            {
                EffPermDataTable cln = (EffPermDataTable)base.Clone();
                cln.InitVars();
                return cln;
            }

            // Lets the base class create copies of this table (in Clone, Copy and similar calls)
            // as EffPermDataTable rather than plain DataTable. Typed rows and accessors therefore
            // keep working on the copy.
            protected override DataTable CreateInstance()
            {
                return new EffPermDataTable();
            }

            // Looks each column up by the name InitClass gives it. If a name is absent, the field
            // becomes null, and every row accessor for that column then fails. The names here and
            // in InitClass must stay identical.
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

            // Defines the schema: eleven columns, all mapped as XML elements, with only Id and
            // Guid required. The other nine columns hold DBNull until a caller sets them.
            private void InitClass()
            {
                this.columnId = new DataColumn("Id", typeof(int), null, MappingType.Element);
                this.Columns.Add(this.columnId);
                this.columnGuid = new DataColumn("Guid", typeof(Guid), null, MappingType.Element);
                this.Columns.Add(this.columnGuid);
                // UserId, GroupId, RoleId, AUId, SetId, ElementId and OperId are plain int
                // columns. InitClass ties them to no other table, so the values a caller writes
                // are not checked against rows elsewhere in the set.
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
                // ActiveFrom and ActiveTo may both be DBNull. Nothing in this table compares them
                // with each other.
                this.columnActiveFrom = new DataColumn("ActiveFrom", typeof(DateTime), null, MappingType.Element);
                this.Columns.Add(this.columnActiveFrom);
                this.columnActiveTo = new DataColumn("ActiveTo", typeof(DateTime), null, MappingType.Element);
                this.Columns.Add(this.columnActiveTo);
                // Auto-increment counts down from -1. The first new row gets Id -1, the next -2,
                // then -3. Ids made in memory are therefore negative and cannot coincide with ids
                // that are zero or positive.
                this.columnId.AutoIncrement = true;
                this.columnId.AutoIncrementSeed = -1;
                this.columnId.AutoIncrementStep = -1;
                // Id and Guid are the only required columns. The table enforces this when a row is
                // added or its edit ends, raising NoNullAllowedException.
                this.columnId.AllowDBNull = false;
                this.columnGuid.AllowDBNull = false;
                // Passing true makes this unique constraint on Id the table's PrimaryKey, which
                // Rows.Find(id) relies on. A second row with the same Id throws
                // ConstraintException.
                this.Constraints.Add(new UniqueConstraint("PK_EffPerm", new DataColumn[] { this.columnId }, true));
            }

            // The base class creates every row of this table through this method. Every row is
            // therefore an EffPermRow, and the casts in the indexer and the enumerator cannot
            // fail.
            protected override DataRow NewRowFromBuilder(DataRowBuilder builder)
            {
                return new EffPermRow(builder);
            }

            // Tells the base class which element type to use when it builds row arrays. Arrays it
            // returns, such as the result of Select, can then be cast to EffPermRow[].
            protected override Type GetRowType()
            {
                return typeof(EffPermRow);
            }

            // Lazy iterator over Rows: each row is cast as it is reached, and rows marked Deleted
            // are included. Reading a column of such a row throws DeletedRowInaccessibleException.
            // Adding or removing rows while iterating makes the underlying enumerator throw
            // InvalidOperationException.
            public IEnumerator<EffPermRow> GetEnumerator()
            {
                foreach (DataRow row in this.Rows)
                    yield return (EffPermRow)row;
            }

            // Non-generic entry point; it forwards to the typed iterator, so foreach through the
            // untyped interface sees the same rows in the same order.
            System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
            {
                return this.GetEnumerator();
            }
        }

        public partial class EffPermRow : DataRow
        {
            /// <summary>
            /// The owning table, cast once here. A DataRow keeps the same Table for its whole life,
            /// so every accessor can reach its column through this field.
            /// </summary>
            private EffPermDataTable tableEffPerm;

            /// <summary>
            /// Only NewRowFromBuilder in the table calls this. Callers obtain rows through
            /// NewEffPermRow rather than constructing one.
            /// </summary>
            internal EffPermRow(DataRowBuilder rb)
                : base(rb)
            {
                this.tableEffPerm = (EffPermDataTable)this.Table;
            }

            /// <summary>
            /// Holds the negative auto-increment value until a caller or loader assigns another.
            /// Writing a value already used by another row of the table breaks the primary key and
            /// throws ConstraintException.
            /// </summary>
            public int Id
            {
                // The unboxing cast throws InvalidCastException when the cell holds DBNull. The
                // same holds for every typed getter in these row classes.
                get { return (int)this[this.tableEffPerm.IdColumn]; }
                set { this[this.tableEffPerm.IdColumn] = value; }
            }

            /// <summary>
            /// True for a value never set and for one cleared with SetIdNull. In a row held by the
            /// table, Id is required, so a true result there means the row has not yet passed the
            /// table's checks.
            /// </summary>
            public bool IsIdNull()
            {
                return this.IsNull(this.tableEffPerm.IdColumn);
            }

            /// <summary>
            /// Id has AllowDBNull false, so the table rejects this value for a row it holds once
            /// the row's edit ends.
            /// </summary>
            public void SetIdNull()
            {
                this[this.tableEffPerm.IdColumn] = Convert.DBNull;
            }

            /// <summary>
            /// Required, and nothing here generates it. A caller must assign a Guid before
            /// AddEffPermRow, or Rows.Add throws NoNullAllowedException.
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
            /// Guid is required like Id, so the table rejects this value for a row it holds.
            /// </summary>
            public void SetGuidNull()
            {
                this[this.tableEffPerm.GuidColumn] = Convert.DBNull;
            }

            /// <summary>
            /// UserId may be DBNull. Check IsUserIdNull before reading, or the getter's cast throws
            /// InvalidCastException.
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

            /// <summary>
            /// Writes DBNull (Convert.DBNull is DBNull.Value), which is the only way to clear the
            /// cell. Assigning 0 stores a real value that IsUserIdNull reports as not null.
            /// </summary>
            public void SetUserIdNull()
            {
                this[this.tableEffPerm.UserIdColumn] = Convert.DBNull;
            }

            /// <summary>
            /// Nullable like UserId; IsGroupIdNull must be checked before reading.
            /// </summary>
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

            /// <summary>
            /// Nullable like UserId; IsRoleIdNull must be checked before reading.
            /// </summary>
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
            /// Nullable int column AUId; reading it while DBNull throws InvalidCastException.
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

            /// <summary>
            /// SetId is a column named SetId, not a setter. Its null helpers are therefore
            /// IsSetIdNull and SetSetIdNull.
            /// </summary>
            public int SetId
            {
                get { return (int)this[this.tableEffPerm.SetIdColumn]; }
                set { this[this.tableEffPerm.SetIdColumn] = value; }
            }

            public bool IsSetIdNull()
            {
                return this.IsNull(this.tableEffPerm.SetIdColumn);
            }

            /// <summary>
            /// Clears the SetId column to DBNull; it does not set any Id.
            /// </summary>
            public void SetSetIdNull()
            {
                this[this.tableEffPerm.SetIdColumn] = Convert.DBNull;
            }

            /// <summary>
            /// Nullable; IsElementIdNull must be checked before reading.
            /// </summary>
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
            /// Nullable; IsOperIdNull must be checked before reading.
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
            /// Nullable DateTime; IsActiveFromNull must be checked before reading. Values are
            /// stored as given, with no comparison against ActiveTo.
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
            /// Nullable DateTime; IsActiveToNull must be checked before reading. A row may carry an
            /// end with no start, or the reverse.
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

        [DALExtendedProp(DalManaged = true, Persistent = true, Owner = true, ProvideHistory = HistoryType.None, Synchronizable = false, Version = 1, AllowDBNullColumns = new string[] { "Description" })]
        [Serializable]
        public partial class GroupsDataTable : DataTable, IEnumerable<GroupsRow>
        {
            // Four column references, bound by InitClass or InitVars. The Guid column here is
            // spelled GUID, while EffPerm uses Guid. XML element names follow each table's own
            // spelling.
            private DataColumn columnId;
            private DataColumn columnName;
            private DataColumn columnGUID;
            private DataColumn columnDescription;

            // TableName "Groups" is the key DSEffPermissions.InitVars uses. The schema is built
            // inside BeginInit and EndInit, as in EffPerm.
            public GroupsDataTable()
            {
                this.TableName = "Groups";
                this.BeginInit();
                this.InitClass();
                this.EndInit();
            }

            // Binary deserialization restores the columns and rows from the stream, so only the
            // field binding in InitVars is needed here.
            protected GroupsDataTable(SerializationInfo info, StreamingContext context)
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

            public DataColumn GUIDColumn
            {
                get { return this.columnGUID; }
            }

            public DataColumn DescriptionColumn
            {
                get { return this.columnDescription; }
            }

            // Includes rows marked Deleted that have not yet been accepted, the same as
            // Rows.Count.
            [Browsable(false)]
            public int Count
            {
                get { return this.Rows.Count; }
            }

            // Throws IndexOutOfRangeException for an index outside 0 to Count-1.
            public GroupsRow this[int index]
            {
                get { return (GroupsRow)this.Rows[index]; }
            }

            // Rows.Add applies the Groups rules: Name and GUID must be set, and Id must not
            // repeat.
            public void AddGroupsRow(GroupsRow row)
            {
                this.Rows.Add(row);
            }

            // New detached row: Id comes from the counter, and Name, GUID and Description are
            // DBNull until set.
            public GroupsRow NewGroupsRow()
            {
                return (GroupsRow)this.NewRow();
            }

            // Removes the row at once, leaving no pending deletion behind.
            public void RemoveGroupsRow(GroupsRow row)
            {
                this.Rows.Remove(row);
            }

            // Creates, fills and adds a row in one call. Id is not a parameter because the
            // auto-increment counter supplies it (-1, -2, ... for successive rows). The row is
            // returned so the caller can read that Id. Name and GUID are required, so a row
            // lacking either is refused by Rows.Add.
            public GroupsRow AddGroupsRow(string Name, Guid GUID, string Description)
            {
                GroupsRow row = this.NewGroupsRow();
                row.Name = Name;
                row.GUID = GUID;
                row.Description = Description;
                // Runs the same constraint checks as AddGroupsRow(row). If they fail, the
                // exception propagates, and the half-built row is not added.
                this.Rows.Add(row);
                return row;
            }

            // Schema-only copy created through CreateInstance; InitVars rebinds the four column
            // fields to the copy's columns.
            public override DataTable Clone()
            {
                GroupsDataTable cln = (GroupsDataTable)base.Clone();
                cln.InitVars();
                return cln;
            }

            // Makes base-class copies of this table typed as GroupsDataTable.
            protected override DataTable CreateInstance()
            {
                return new GroupsDataTable();
            }

            // Binds by the exact names from InitClass; an unknown name leaves the field null.
            internal void InitVars()
            {
                this.columnId = this.Columns["Id"];
                this.columnName = this.Columns["Name"];
                this.columnGUID = this.Columns["GUID"];
                this.columnDescription = this.Columns["Description"];
            }

            // Two required columns besides the key: Name and GUID. Description stays optional.
            private void InitClass()
            {
                this.columnId = new DataColumn("Id", typeof(int), null, MappingType.Element);
                this.Columns.Add(this.columnId);
                this.columnName = new DataColumn("Name", typeof(string), null, MappingType.Element);
                this.Columns.Add(this.columnName);
                this.columnGUID = new DataColumn("GUID", typeof(Guid), null, MappingType.Element);
                this.Columns.Add(this.columnGUID);
                this.columnDescription = new DataColumn("Description", typeof(string), null, MappingType.Element);
                this.Columns.Add(this.columnDescription);
                // Same descending counter as the other tables: -1, then -2, and so on.
                this.columnId.AutoIncrement = true;
                this.columnId.AutoIncrementSeed = -1;
                this.columnId.AutoIncrementStep = -1;
                this.columnId.AllowDBNull = false;
                this.columnName.AllowDBNull = false;
                this.columnGUID.AllowDBNull = false;
                // Id becomes the PrimaryKey, so Rows.Find(id) works and duplicate ids throw
                // ConstraintException.
                this.Constraints.Add(new UniqueConstraint("PK_Groups", new DataColumn[] { this.columnId }, true));
            }

            // Every row of this table is created here as a GroupsRow.
            protected override DataRow NewRowFromBuilder(DataRowBuilder builder)
            {
                return new GroupsRow(builder);
            }

            // Row arrays built by the base class, such as the result of Select, are typed
            // GroupsRow[].
            protected override Type GetRowType()
            {
                return typeof(GroupsRow);
            }

            // Lazy and includes deleted rows. Changing Rows during the loop throws
            // InvalidOperationException.
            public IEnumerator<GroupsRow> GetEnumerator()
            {
                foreach (DataRow row in this.Rows)
                    yield return (GroupsRow)row;
            }

            System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
            {
                return this.GetEnumerator();
            }
        }

        public partial class GroupsRow : DataRow
        {
            /// <summary>
            /// Owning table cached once; it never changes for the life of the row.
            /// </summary>
            private GroupsDataTable tableGroups;

            internal GroupsRow(DataRowBuilder rb)
                : base(rb)
            {
                this.tableGroups = (GroupsDataTable)this.Table;
            }

            /// <summary>
            /// Negative until another value is assigned; duplicates throw ConstraintException.
            /// </summary>
            public int Id
            {
                get { return (int)this[this.tableGroups.IdColumn]; }
                set { this[this.tableGroups.IdColumn] = value; }
            }

            public bool IsIdNull()
            {
                return this.IsNull(this.tableGroups.IdColumn);
            }

            public void SetIdNull()
            {
                this[this.tableGroups.IdColumn] = Convert.DBNull;
            }

            /// <summary>
            /// Required column. The getter's cast throws InvalidCastException on a detached row
            /// whose Name has not been set.
            /// </summary>
            public string Name
            {
                get { return (string)this[this.tableGroups.NameColumn]; }
                set { this[this.tableGroups.NameColumn] = value; }
            }

            public bool IsNameNull()
            {
                return this.IsNull(this.tableGroups.NameColumn);
            }

            /// <summary>
            /// Name has AllowDBNull false, so the table rejects this for a row it holds.
            /// </summary>
            public void SetNameNull()
            {
                this[this.tableGroups.NameColumn] = Convert.DBNull;
            }

            /// <summary>
            /// Required and not generated here. Callers supply it, for example through the
            /// three-argument AddGroupsRow.
            /// </summary>
            public Guid GUID
            {
                get { return (Guid)this[this.tableGroups.GUIDColumn]; }
                set { this[this.tableGroups.GUIDColumn] = value; }
            }

            public bool IsGUIDNull()
            {
                return this.IsNull(this.tableGroups.GUIDColumn);
            }

            public void SetGUIDNull()
            {
                this[this.tableGroups.GUIDColumn] = Convert.DBNull;
            }

            /// <summary>
            /// Optional; IsDescriptionNull must be checked before reading, since the cast from
            /// DBNull to string throws.
            /// </summary>
            public string Description
            {
                get { return (string)this[this.tableGroups.DescriptionColumn]; }
                set { this[this.tableGroups.DescriptionColumn] = value; }
            }

            public bool IsDescriptionNull()
            {
                return this.IsNull(this.tableGroups.DescriptionColumn);
            }

            public void SetDescriptionNull()
            {
                this[this.tableGroups.DescriptionColumn] = Convert.DBNull;
            }
        }

        [DALExtendedProp(DalManaged = true, Persistent = true, Owner = true, ProvideHistory = HistoryType.None, Synchronizable = false, Version = 1, AllowDBNullColumns = new string[] { "Description" })]
        [Serializable]
        public partial class RolesDataTable : DataTable, IEnumerable<RolesRow>
        {
            // Six column references. GlobalRole and SystemRole are the only bool columns in the
            // set.
            private DataColumn columnId;
            private DataColumn columnGUID;
            private DataColumn columnName;
            private DataColumn columnDescription;
            private DataColumn columnGlobalRole;
            private DataColumn columnSystemRole;

            // TableName "Roles" is what DSEffPermissions.InitVars looks up. The schema is built
            // between BeginInit and EndInit.
            public RolesDataTable()
            {
                this.TableName = "Roles";
                this.BeginInit();
                this.InitClass();
                this.EndInit();
            }

            // Deserialization restores the schema and rows; InitVars only binds the six column
            // fields.
            protected RolesDataTable(SerializationInfo info, StreamingContext context)
                : base(info, context)
            {
                this.InitVars();
            }

            public DataColumn IdColumn
            {
                get { return this.columnId; }
            }

            public DataColumn GUIDColumn
            {
                get { return this.columnGUID; }
            }

            public DataColumn NameColumn
            {
                get { return this.columnName; }
            }

            public DataColumn DescriptionColumn
            {
                get { return this.columnDescription; }
            }

            public DataColumn GlobalRoleColumn
            {
                get { return this.columnGlobalRole; }
            }

            public DataColumn SystemRoleColumn
            {
                get { return this.columnSystemRole; }
            }

            // Counts all Rows entries, including ones marked Deleted that are not yet accepted.
            [Browsable(false)]
            public int Count
            {
                get { return this.Rows.Count; }
            }

            public RolesRow this[int index]
            {
                get { return (RolesRow)this.Rows[index]; }
            }

            // Rows.Add fails with NoNullAllowedException unless GUID, Name, GlobalRole and
            // SystemRole are all set, and with ConstraintException on a repeated Id.
            public void AddRolesRow(RolesRow row)
            {
                this.Rows.Add(row);
            }

            // Both bool columns start as DBNull, not false, because InitClass sets no DefaultValue
            // for them.
            public RolesRow NewRolesRow()
            {
                return (RolesRow)this.NewRow();
            }

            // Immediate removal; no Deleted state is left behind.
            public void RemoveRolesRow(RolesRow row)
            {
                this.Rows.Remove(row);
            }

            // Schema-only copy built through CreateInstance; the fields are rebound to the copy's
            // columns.
            public override DataTable Clone()
            {
                RolesDataTable cln = (RolesDataTable)base.Clone();
                cln.InitVars();
                return cln;
            }

            protected override DataTable CreateInstance()
            {
                return new RolesDataTable();
            }

            // Column names must match InitClass exactly, or the corresponding field becomes null.
            internal void InitVars()
            {
                this.columnId = this.Columns["Id"];
                this.columnGUID = this.Columns["GUID"];
                this.columnName = this.Columns["Name"];
                this.columnDescription = this.Columns["Description"];
                this.columnGlobalRole = this.Columns["GlobalRole"];
                this.columnSystemRole = this.Columns["SystemRole"];
            }

            // Five of the six columns are required: Id, GUID, Name, GlobalRole and SystemRole.
            // Only Description is optional.
            private void InitClass()
            {
                this.columnId = new DataColumn("Id", typeof(int), null, MappingType.Element);
                this.Columns.Add(this.columnId);
                this.columnGUID = new DataColumn("GUID", typeof(Guid), null, MappingType.Element);
                this.Columns.Add(this.columnGUID);
                this.columnName = new DataColumn("Name", typeof(string), null, MappingType.Element);
                this.Columns.Add(this.columnName);
                this.columnDescription = new DataColumn("Description", typeof(string), null, MappingType.Element);
                this.Columns.Add(this.columnDescription);
                this.columnGlobalRole = new DataColumn("GlobalRole", typeof(bool), null, MappingType.Element);
                this.Columns.Add(this.columnGlobalRole);
                this.columnSystemRole = new DataColumn("SystemRole", typeof(bool), null, MappingType.Element);
                this.Columns.Add(this.columnSystemRole);
                // Counter runs -1, -2, -3 for rows created in memory.
                this.columnId.AutoIncrement = true;
                this.columnId.AutoIncrementSeed = -1;
                this.columnId.AutoIncrementStep = -1;
                this.columnId.AllowDBNull = false;
                this.columnGUID.AllowDBNull = false;
                this.columnName.AllowDBNull = false;
                // GlobalRole and SystemRole cannot be DBNull in a held row, yet start as DBNull in
                // a new one. Callers must assign true or false to each before adding.
                this.columnGlobalRole.AllowDBNull = false;
                this.columnSystemRole.AllowDBNull = false;
                // Id is made the PrimaryKey; Rows.Find(id) depends on it.
                this.Constraints.Add(new UniqueConstraint("PK_Roles", new DataColumn[] { this.columnId }, true));
            }

            // Creates every Roles row as a RolesRow, so the typed casts elsewhere hold.
            protected override DataRow NewRowFromBuilder(DataRowBuilder builder)
            {
                return new RolesRow(builder);
            }

            protected override Type GetRowType()
            {
                return typeof(RolesRow);
            }

            // Yields deleted rows too. Modifying Rows during the loop throws
            // InvalidOperationException.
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
            /// Owning table, fixed for the row's life.
            /// </summary>
            private RolesDataTable tableRoles;

            internal RolesRow(DataRowBuilder rb)
                : base(rb)
            {
                this.tableRoles = (RolesDataTable)this.Table;
            }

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
            /// Required; not generated here.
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

            public void SetGUIDNull()
            {
                this[this.tableRoles.GUIDColumn] = Convert.DBNull;
            }

            /// <summary>
            /// Required; IsNameNull can only be true on a row not yet accepted by the table.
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

            /// <summary>
            /// Optional; IsDescriptionNull must be checked before reading.
            /// </summary>
            public string Description
            {
                get { return (string)this[this.tableRoles.DescriptionColumn]; }
                set { this[this.tableRoles.DescriptionColumn] = value; }
            }

            public bool IsDescriptionNull()
            {
                return this.IsNull(this.tableRoles.DescriptionColumn);
            }

            public void SetDescriptionNull()
            {
                this[this.tableRoles.DescriptionColumn] = Convert.DBNull;
            }

            /// <summary>
            /// Required bool. On a new row that was never assigned, the getter's cast throws
            /// InvalidCastException.
            /// </summary>
            public bool GlobalRole
            {
                get { return (bool)this[this.tableRoles.GlobalRoleColumn]; }
                set { this[this.tableRoles.GlobalRoleColumn] = value; }
            }

            public bool IsGlobalRoleNull()
            {
                return this.IsNull(this.tableRoles.GlobalRoleColumn);
            }

            /// <summary>
            /// GlobalRole has AllowDBNull false, so the table rejects this for a held row.
            /// </summary>
            public void SetGlobalRoleNull()
            {
                this[this.tableRoles.GlobalRoleColumn] = Convert.DBNull;
            }

            /// <summary>
            /// Required bool; it must be assigned before the row is added.
            /// </summary>
            public bool SystemRole
            {
                get { return (bool)this[this.tableRoles.SystemRoleColumn]; }
                set { this[this.tableRoles.SystemRoleColumn] = value; }
            }

            public bool IsSystemRoleNull()
            {
                return this.IsNull(this.tableRoles.SystemRoleColumn);
            }

            /// <summary>
            /// SystemRole has AllowDBNull false, so the table rejects this for a held row.
            /// </summary>
            public void SetSystemRoleNull()
            {
                this[this.tableRoles.SystemRoleColumn] = Convert.DBNull;
            }
        }

        [DALExtendedProp(DalManaged = true, Persistent = true, Owner = true, ProvideHistory = HistoryType.None, Synchronizable = false, Version = 1, AllowDBNullColumns = new string[] { "Description" })]
        [Serializable]
        public partial class DelegationDataTable : DataTable, IEnumerable<DelegationRow>
        {
            // Three column references: the key, a required UserId and an optional Description.
            private DataColumn columnId;
            private DataColumn columnUserId;
            private DataColumn columnDescription;

            // TableName "Delegation" is the lookup key in DSEffPermissions.InitVars.
            public DelegationDataTable()
            {
                this.TableName = "Delegation";
                this.BeginInit();
                this.InitClass();
                this.EndInit();
            }

            // Deserialization restores the data; InitVars binds the three column fields by name.
            protected DelegationDataTable(SerializationInfo info, StreamingContext context)
                : base(info, context)
            {
                this.InitVars();
            }

            public DataColumn IdColumn
            {
                get { return this.columnId; }
            }

            public DataColumn UserIdColumn
            {
                get { return this.columnUserId; }
            }

            public DataColumn DescriptionColumn
            {
                get { return this.columnDescription; }
            }

            // Includes rows marked Deleted that are not yet accepted.
            [Browsable(false)]
            public int Count
            {
                get { return this.Rows.Count; }
            }

            public DelegationRow this[int index]
            {
                get { return (DelegationRow)this.Rows[index]; }
            }

            // Rows.Add requires UserId to be set and Id to be unique.
            public void AddDelegationRow(DelegationRow row)
            {
                this.Rows.Add(row);
            }

            // UserId and Description start as DBNull; Id comes from the counter.
            public DelegationRow NewDelegationRow()
            {
                return (DelegationRow)this.NewRow();
            }

            // Removes immediately, without recording a deletion.
            public void RemoveDelegationRow(DelegationRow row)
            {
                this.Rows.Remove(row);
            }

            // Copy of the schema only, typed through CreateInstance, with the fields rebound.
            public override DataTable Clone()
            {
                DelegationDataTable cln = (DelegationDataTable)base.Clone();
                cln.InitVars();
                return cln;
            }

            protected override DataTable CreateInstance()
            {
                return new DelegationDataTable();
            }

            // Names must match InitClass, or the field becomes null.
            internal void InitVars()
            {
                this.columnId = this.Columns["Id"];
                this.columnUserId = this.Columns["UserId"];
                this.columnDescription = this.Columns["Description"];
            }

            // Id and UserId are required; Description is optional.
            private void InitClass()
            {
                this.columnId = new DataColumn("Id", typeof(int), null, MappingType.Element);
                this.Columns.Add(this.columnId);
                this.columnUserId = new DataColumn("UserId", typeof(int), null, MappingType.Element);
                this.Columns.Add(this.columnUserId);
                this.columnDescription = new DataColumn("Description", typeof(string), null, MappingType.Element);
                this.Columns.Add(this.columnDescription);
                // New ids run -1, -2, -3.
                this.columnId.AutoIncrement = true;
                this.columnId.AutoIncrementSeed = -1;
                this.columnId.AutoIncrementStep = -1;
                this.columnId.AllowDBNull = false;
                this.columnUserId.AllowDBNull = false;
                // Id is the PrimaryKey for Rows.Find and uniqueness.
                this.Constraints.Add(new UniqueConstraint("PK_Delegation", new DataColumn[] { this.columnId }, true));
            }

            // Every row of this table is a DelegationRow.
            protected override DataRow NewRowFromBuilder(DataRowBuilder builder)
            {
                return new DelegationRow(builder);
            }

            protected override Type GetRowType()
            {
                return typeof(DelegationRow);
            }

            // Lazy and includes deleted rows; editing Rows during the loop throws.
            public IEnumerator<DelegationRow> GetEnumerator()
            {
                foreach (DataRow row in this.Rows)
                    yield return (DelegationRow)row;
            }

            System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
            {
                return this.GetEnumerator();
            }
        }

        public partial class DelegationRow : DataRow
        {
            /// <summary>
            /// Owning table cached for the row's life.
            /// </summary>
            private DelegationDataTable tableDelegation;

            internal DelegationRow(DataRowBuilder rb)
                : base(rb)
            {
                this.tableDelegation = (DelegationDataTable)this.Table;
            }

            public int Id
            {
                get { return (int)this[this.tableDelegation.IdColumn]; }
                set { this[this.tableDelegation.IdColumn] = value; }
            }

            public bool IsIdNull()
            {
                return this.IsNull(this.tableDelegation.IdColumn);
            }

            public void SetIdNull()
            {
                this[this.tableDelegation.IdColumn] = Convert.DBNull;
            }

            /// <summary>
            /// Required int. InitClass checks it against no other table.
            /// </summary>
            public int UserId
            {
                get { return (int)this[this.tableDelegation.UserIdColumn]; }
                set { this[this.tableDelegation.UserIdColumn] = value; }
            }

            public bool IsUserIdNull()
            {
                return this.IsNull(this.tableDelegation.UserIdColumn);
            }

            public void SetUserIdNull()
            {
                this[this.tableDelegation.UserIdColumn] = Convert.DBNull;
            }

            /// <summary>
            /// Optional; IsDescriptionNull must be checked before reading.
            /// </summary>
            public string Description
            {
                get { return (string)this[this.tableDelegation.DescriptionColumn]; }
                set { this[this.tableDelegation.DescriptionColumn] = value; }
            }

            public bool IsDescriptionNull()
            {
                return this.IsNull(this.tableDelegation.DescriptionColumn);
            }

            public void SetDescriptionNull()
            {
                this[this.tableDelegation.DescriptionColumn] = Convert.DBNull;
            }
        }

        [DALExtendedProp(DalManaged = true, Persistent = true, Owner = true, ProvideHistory = HistoryType.None, Synchronizable = false, Version = 1)]
        [Serializable]
        public partial class DelegatedUsersDataTable : DataTable, IEnumerable<DelegatedUsersRow>
        {
            /// <summary>
            /// Three column references, all of them required ints.
            /// </summary>
            private DataColumn columnId;
            private DataColumn columnDelegationId;
            private DataColumn columnUserId;

            /// <summary>
            /// TableName "DelegatedUsers" is what DSEffPermissions.InitVars looks up.
            /// </summary>
            public DelegatedUsersDataTable()
            {
                this.TableName = "DelegatedUsers";
                this.BeginInit();
                this.InitClass();
                this.EndInit();
            }

            /// <summary>
            /// Deserialization restores the data; InitVars binds the fields by name.
            /// </summary>
            protected DelegatedUsersDataTable(SerializationInfo info, StreamingContext context)
                : base(info, context)
            {
                this.InitVars();
            }

            public DataColumn IdColumn
            {
                get { return this.columnId; }
            }

            public DataColumn DelegationIdColumn
            {
                get { return this.columnDelegationId; }
            }

            public DataColumn UserIdColumn
            {
                get { return this.columnUserId; }
            }

            /// <summary>
            /// Counts deleted-but-unaccepted rows as well.
            /// </summary>
            [Browsable(false)]
            public int Count
            {
                get { return this.Rows.Count; }
            }

            public DelegatedUsersRow this[int index]
            {
                get { return (DelegatedUsersRow)this.Rows[index]; }
            }

            /// <summary>
            /// Rows.Add requires DelegationId and UserId to be set, and Id to be unique.
            /// </summary>
            public void AddDelegatedUsersRow(DelegatedUsersRow row)
            {
                this.Rows.Add(row);
            }

            /// <summary>
            /// DelegationId and UserId start as DBNull and must be set before adding.
            /// </summary>
            public DelegatedUsersRow NewDelegatedUsersRow()
            {
                return (DelegatedUsersRow)this.NewRow();
            }

            /// <summary>
            /// Immediate removal with no Deleted state.
            /// </summary>
            public void RemoveDelegatedUsersRow(DelegatedUsersRow row)
            {
                this.Rows.Remove(row);
            }

            /// <summary>
            /// Schema-only copy, cast through CreateInstance, with the fields rebound.
            /// </summary>
            public override DataTable Clone()
            {
                DelegatedUsersDataTable cln = (DelegatedUsersDataTable)base.Clone();
                cln.InitVars();
                return cln;
            }

            protected override DataTable CreateInstance()
            {
                return new DelegatedUsersDataTable();
            }

            /// <summary>
            /// Names must match InitClass exactly.
            /// </summary>
            internal void InitVars()
            {
                this.columnId = this.Columns["Id"];
                this.columnDelegationId = this.Columns["DelegationId"];
                this.columnUserId = this.Columns["UserId"];
            }

            /// <summary>
            /// Every column is required. DelegationId and UserId are plain ints that InitClass ties
            /// to no other table.
            /// </summary>
            private void InitClass()
            {
                this.columnId = new DataColumn("Id", typeof(int), null, MappingType.Element);
                this.Columns.Add(this.columnId);
                this.columnDelegationId = new DataColumn("DelegationId", typeof(int), null, MappingType.Element);
                this.Columns.Add(this.columnDelegationId);
                this.columnUserId = new DataColumn("UserId", typeof(int), null, MappingType.Element);
                this.Columns.Add(this.columnUserId);
                // Ids made in memory count down from -1.
                this.columnId.AutoIncrement = true;
                this.columnId.AutoIncrementSeed = -1;
                this.columnId.AutoIncrementStep = -1;
                this.columnId.AllowDBNull = false;
                this.columnDelegationId.AllowDBNull = false;
                this.columnUserId.AllowDBNull = false;
                // Id becomes the PrimaryKey, so duplicate ids throw ConstraintException.
                this.Constraints.Add(new UniqueConstraint("PK_DelegatedUsers", new DataColumn[] { this.columnId }, true));
            }

            /// <summary>
            /// Creates each row as a DelegatedUsersRow.
            /// </summary>
            protected override DataRow NewRowFromBuilder(DataRowBuilder builder)
            {
                return new DelegatedUsersRow(builder);
            }

            protected override Type GetRowType()
            {
                return typeof(DelegatedUsersRow);
            }

            /// <summary>
            /// Includes deleted rows; modifying Rows while looping throws.
            /// </summary>
            public IEnumerator<DelegatedUsersRow> GetEnumerator()
            {
                foreach (DataRow row in this.Rows)
                    yield return (DelegatedUsersRow)row;
            }

            System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
            {
                return this.GetEnumerator();
            }
        }

        public partial class DelegatedUsersRow : DataRow
        {
            /// <summary>
            /// Owning table, fixed for the row's life.
            /// </summary>
            private DelegatedUsersDataTable tableDelegatedUsers;

            internal DelegatedUsersRow(DataRowBuilder rb)
                : base(rb)
            {
                this.tableDelegatedUsers = (DelegatedUsersDataTable)this.Table;
            }

            public int Id
            {
                get { return (int)this[this.tableDelegatedUsers.IdColumn]; }
                set { this[this.tableDelegatedUsers.IdColumn] = value; }
            }

            public bool IsIdNull()
            {
                return this.IsNull(this.tableDelegatedUsers.IdColumn);
            }

            public void SetIdNull()
            {
                this[this.tableDelegatedUsers.IdColumn] = Convert.DBNull;
            }

            /// <summary>
            /// Required. A row held by the table always has a value here, so the getter only throws
            /// on a detached row not yet filled.
            /// </summary>
            public int DelegationId
            {
                get { return (int)this[this.tableDelegatedUsers.DelegationIdColumn]; }
                set { this[this.tableDelegatedUsers.DelegationIdColumn] = value; }
            }

            public bool IsDelegationIdNull()
            {
                return this.IsNull(this.tableDelegatedUsers.DelegationIdColumn);
            }

            public void SetDelegationIdNull()
            {
                this[this.tableDelegatedUsers.DelegationIdColumn] = Convert.DBNull;
            }

            /// <summary>
            /// Required int; it must be set before AddDelegatedUsersRow.
            /// </summary>
            public int UserId
            {
                get { return (int)this[this.tableDelegatedUsers.UserIdColumn]; }
                set { this[this.tableDelegatedUsers.UserIdColumn] = value; }
            }

            public bool IsUserIdNull()
            {
                return this.IsNull(this.tableDelegatedUsers.UserIdColumn);
            }

            public void SetUserIdNull()
            {
                this[this.tableDelegatedUsers.UserIdColumn] = Convert.DBNull;
            }
        }

        [DALExtendedProp(DalManaged = true, Persistent = true, Owner = true, ProvideHistory = HistoryType.None, Synchronizable = false, Version = 1, AllowDBNullColumns = new string[] { "ActiveFrom", "ActiveTo" })]
        [Serializable]
        public partial class DelegatedPermsDataTable : DataTable, IEnumerable<DelegatedPermsRow>
        {
            // Six column references: the key, three required ints and two optional dates.
            private DataColumn columnId;
            private DataColumn columnDelegatedUserId;
            private DataColumn columnEffPermSrcId;
            private DataColumn columnEffPermDestId;
            private DataColumn columnActiveFrom;
            private DataColumn columnActiveTo;

            // TableName "DelegatedPerms" is what DSEffPermissions.InitVars looks up.
            public DelegatedPermsDataTable()
            {
                this.TableName = "DelegatedPerms";
                this.BeginInit();
                this.InitClass();
                this.EndInit();
            }

            // Deserialization restores the data; only field binding happens here.
            protected DelegatedPermsDataTable(SerializationInfo info, StreamingContext context)
                : base(info, context)
            {
                this.InitVars();
            }

            public DataColumn IdColumn
            {
                get { return this.columnId; }
            }

            public DataColumn DelegatedUserIdColumn
            {
                get { return this.columnDelegatedUserId; }
            }

            public DataColumn EffPermSrcIdColumn
            {
                get { return this.columnEffPermSrcId; }
            }

            public DataColumn EffPermDestIdColumn
            {
                get { return this.columnEffPermDestId; }
            }

            public DataColumn ActiveFromColumn
            {
                get { return this.columnActiveFrom; }
            }

            public DataColumn ActiveToColumn
            {
                get { return this.columnActiveTo; }
            }

            // Counts deleted-but-unaccepted rows too.
            [Browsable(false)]
            public int Count
            {
                get { return this.Rows.Count; }
            }

            public DelegatedPermsRow this[int index]
            {
                get { return (DelegatedPermsRow)this.Rows[index]; }
            }

            // Rows.Add requires DelegatedUserId, EffPermSrcId and EffPermDestId, and a unique Id.
            public void AddDelegatedPermsRow(DelegatedPermsRow row)
            {
                this.Rows.Add(row);
            }

            // The three required ints start as DBNull, and so do both dates.
            public DelegatedPermsRow NewDelegatedPermsRow()
            {
                return (DelegatedPermsRow)this.NewRow();
            }

            // Removes the row at once, with no recorded deletion.
            public void RemoveDelegatedPermsRow(DelegatedPermsRow row)
            {
                this.Rows.Remove(row);
            }

            // Schema-only copy made through CreateInstance; the six fields are rebound.
            public override DataTable Clone()
            {
                DelegatedPermsDataTable cln = (DelegatedPermsDataTable)base.Clone();
                cln.InitVars();
                return cln;
            }

            protected override DataTable CreateInstance()
            {
                return new DelegatedPermsDataTable();
            }

            // Names must match InitClass, or the field becomes null.
            internal void InitVars()
            {
                this.columnId = this.Columns["Id"];
                this.columnDelegatedUserId = this.Columns["DelegatedUserId"];
                this.columnEffPermSrcId = this.Columns["EffPermSrcId"];
                this.columnEffPermDestId = this.Columns["EffPermDestId"];
                this.columnActiveFrom = this.Columns["ActiveFrom"];
                this.columnActiveTo = this.Columns["ActiveTo"];
            }

            // Four of the six columns are required. ActiveFrom and ActiveTo may stay DBNull, and
            // nothing here orders them.
            private void InitClass()
            {
                this.columnId = new DataColumn("Id", typeof(int), null, MappingType.Element);
                this.Columns.Add(this.columnId);
                this.columnDelegatedUserId = new DataColumn("DelegatedUserId", typeof(int), null, MappingType.Element);
                this.Columns.Add(this.columnDelegatedUserId);
                this.columnEffPermSrcId = new DataColumn("EffPermSrcId", typeof(int), null, MappingType.Element);
                this.Columns.Add(this.columnEffPermSrcId);
                this.columnEffPermDestId = new DataColumn("EffPermDestId", typeof(int), null, MappingType.Element);
                this.Columns.Add(this.columnEffPermDestId);
                this.columnActiveFrom = new DataColumn("ActiveFrom", typeof(DateTime), null, MappingType.Element);
                this.Columns.Add(this.columnActiveFrom);
                this.columnActiveTo = new DataColumn("ActiveTo", typeof(DateTime), null, MappingType.Element);
                this.Columns.Add(this.columnActiveTo);
                // Ids made in memory run -1, -2, -3.
                this.columnId.AutoIncrement = true;
                this.columnId.AutoIncrementSeed = -1;
                this.columnId.AutoIncrementStep = -1;
                this.columnId.AllowDBNull = false;
                this.columnDelegatedUserId.AllowDBNull = false;
                this.columnEffPermSrcId.AllowDBNull = false;
                this.columnEffPermDestId.AllowDBNull = false;
                // Id is the PrimaryKey; duplicates throw ConstraintException.
                this.Constraints.Add(new UniqueConstraint("PK_DelegatedPerms", new DataColumn[] { this.columnId }, true));
            }

            // Every row is created as a DelegatedPermsRow.
            protected override DataRow NewRowFromBuilder(DataRowBuilder builder)
            {
                return new DelegatedPermsRow(builder);
            }

            protected override Type GetRowType()
            {
                return typeof(DelegatedPermsRow);
            }

            // Lazy, deleted rows included; changing Rows mid-loop throws
            // InvalidOperationException.
            public IEnumerator<DelegatedPermsRow> GetEnumerator()
            {
                foreach (DataRow row in this.Rows)
                    yield return (DelegatedPermsRow)row;
            }

            System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
            {
                return this.GetEnumerator();
            }
        }

        public partial class DelegatedPermsRow : DataRow
        {
            /// <summary>
            /// Owning table cached for the row's life.
            /// </summary>
            private DelegatedPermsDataTable tableDelegatedPerms;

            internal DelegatedPermsRow(DataRowBuilder rb)
                : base(rb)
            {
                this.tableDelegatedPerms = (DelegatedPermsDataTable)this.Table;
            }

            public int Id
            {
                get { return (int)this[this.tableDelegatedPerms.IdColumn]; }
                set { this[this.tableDelegatedPerms.IdColumn] = value; }
            }

            public bool IsIdNull()
            {
                return this.IsNull(this.tableDelegatedPerms.IdColumn);
            }

            public void SetIdNull()
            {
                this[this.tableDelegatedPerms.IdColumn] = Convert.DBNull;
            }

            /// <summary>
            /// Required int with no link checked here to any other table.
            /// </summary>
            public int DelegatedUserId
            {
                get { return (int)this[this.tableDelegatedPerms.DelegatedUserIdColumn]; }
                set { this[this.tableDelegatedPerms.DelegatedUserIdColumn] = value; }
            }

            public bool IsDelegatedUserIdNull()
            {
                return this.IsNull(this.tableDelegatedPerms.DelegatedUserIdColumn);
            }

            public void SetDelegatedUserIdNull()
            {
                this[this.tableDelegatedPerms.DelegatedUserIdColumn] = Convert.DBNull;
            }

            /// <summary>
            /// Required. The value is only an int, so InitClass makes no check that an EffPerm row
            /// with that Id exists.
            /// </summary>
            public int EffPermSrcId
            {
                get { return (int)this[this.tableDelegatedPerms.EffPermSrcIdColumn]; }
                set { this[this.tableDelegatedPerms.EffPermSrcIdColumn] = value; }
            }

            public bool IsEffPermSrcIdNull()
            {
                return this.IsNull(this.tableDelegatedPerms.EffPermSrcIdColumn);
            }

            public void SetEffPermSrcIdNull()
            {
                this[this.tableDelegatedPerms.EffPermSrcIdColumn] = Convert.DBNull;
            }

            /// <summary>
            /// Required, with the same plain-int rule as EffPermSrcId. Source and destination may
            /// even be equal, since nothing here compares them.
            /// </summary>
            public int EffPermDestId
            {
                get { return (int)this[this.tableDelegatedPerms.EffPermDestIdColumn]; }
                set { this[this.tableDelegatedPerms.EffPermDestIdColumn] = value; }
            }

            public bool IsEffPermDestIdNull()
            {
                return this.IsNull(this.tableDelegatedPerms.EffPermDestIdColumn);
            }

            public void SetEffPermDestIdNull()
            {
                this[this.tableDelegatedPerms.EffPermDestIdColumn] = Convert.DBNull;
            }

            /// <summary>
            /// Optional DateTime; IsActiveFromNull must be checked before reading.
            /// </summary>
            public DateTime ActiveFrom
            {
                get { return (DateTime)this[this.tableDelegatedPerms.ActiveFromColumn]; }
                set { this[this.tableDelegatedPerms.ActiveFromColumn] = value; }
            }

            public bool IsActiveFromNull()
            {
                return this.IsNull(this.tableDelegatedPerms.ActiveFromColumn);
            }

            public void SetActiveFromNull()
            {
                this[this.tableDelegatedPerms.ActiveFromColumn] = Convert.DBNull;
            }

            /// <summary>
            /// Optional DateTime; IsActiveToNull must be checked before reading.
            /// </summary>
            public DateTime ActiveTo
            {
                get { return (DateTime)this[this.tableDelegatedPerms.ActiveToColumn]; }
                set { this[this.tableDelegatedPerms.ActiveToColumn] = value; }
            }

            public bool IsActiveToNull()
            {
                return this.IsNull(this.tableDelegatedPerms.ActiveToColumn);
            }

            public void SetActiveToNull()
            {
                this[this.tableDelegatedPerms.ActiveToColumn] = Convert.DBNull;
            }
        }

        [DALExtendedProp(DalManaged = true, Persistent = false, Owner = true, ProvideHistory = HistoryType.None, Version = 1)]
        [Serializable]
        public partial class DelegatedUsersNamesDataTable : DataTable, IEnumerable<DelegatedUsersNamesRow>
        {
            /// <summary>
            /// Five column references. Unlike the other tables, none of them is an auto-increment
            /// key.
            /// </summary>
            private DataColumn columnDelegatedUsersId;
            private DataColumn columnDelegUserId;
            private DataColumn columnDelegatingUserId;
            private DataColumn columnDelegationId;
            private DataColumn columnLoginName;

            /// <summary>
            /// TableName "DelegatedUsersNames" is what DSEffPermissions.InitVars looks up.
            /// </summary>
            public DelegatedUsersNamesDataTable()
            {
                this.TableName = "DelegatedUsersNames";
                this.BeginInit();
                this.InitClass();
                this.EndInit();
            }

            /// <summary>
            /// Deserialization restores the schema and rows; InitVars binds the five fields.
            /// </summary>
            protected DelegatedUsersNamesDataTable(SerializationInfo info, StreamingContext context)
                : base(info, context)
            {
                this.InitVars();
            }

            public DataColumn DelegatedUsersIdColumn
            {
                get { return this.columnDelegatedUsersId; }
            }

            public DataColumn DelegUserIdColumn
            {
                get { return this.columnDelegUserId; }
            }

            public DataColumn DelegatingUserIdColumn
            {
                get { return this.columnDelegatingUserId; }
            }

            public DataColumn DelegationIdColumn
            {
                get { return this.columnDelegationId; }
            }

            public DataColumn LoginNameColumn
            {
                get { return this.columnLoginName; }
            }

            /// <summary>
            /// Counts all Rows entries, including deleted ones not yet accepted.
            /// </summary>
            [Browsable(false)]
            public int Count
            {
                get { return this.Rows.Count; }
            }

            public DelegatedUsersNamesRow this[int index]
            {
                get { return (DelegatedUsersNamesRow)this.Rows[index]; }
            }

            /// <summary>
            /// With no required column and no key set up in InitClass, Rows.Add accepts any row of
            /// this table, including an empty one or an exact duplicate.
            /// </summary>
            public void AddDelegatedUsersNamesRow(DelegatedUsersNamesRow row)
            {
                this.Rows.Add(row);
            }

            /// <summary>
            /// All five columns of a new row are DBNull; nothing is filled automatically.
            /// </summary>
            public DelegatedUsersNamesRow NewDelegatedUsersNamesRow()
            {
                return (DelegatedUsersNamesRow)this.NewRow();
            }

            /// <summary>
            /// Removes immediately; no Deleted state remains.
            /// </summary>
            public void RemoveDelegatedUsersNamesRow(DelegatedUsersNamesRow row)
            {
                this.Rows.Remove(row);
            }

            /// <summary>
            /// Schema-only copy typed through CreateInstance, with the fields rebound.
            /// </summary>
            public override DataTable Clone()
            {
                DelegatedUsersNamesDataTable cln = (DelegatedUsersNamesDataTable)base.Clone();
                cln.InitVars();
                return cln;
            }

            protected override DataTable CreateInstance()
            {
                return new DelegatedUsersNamesDataTable();
            }

            /// <summary>
            /// Names must match InitClass exactly.
            /// </summary>
            internal void InitVars()
            {
                this.columnDelegatedUsersId = this.Columns["DelegatedUsersId"];
                this.columnDelegUserId = this.Columns["DelegUserId"];
                this.columnDelegatingUserId = this.Columns["DelegatingUserId"];
                this.columnDelegationId = this.Columns["DelegationId"];
                this.columnLoginName = this.Columns["LoginName"];
            }

            /// <summary>
            /// Only adds the five columns. No auto-increment, required column or primary key is set
            /// up, so Rows.Find throws MissingPrimaryKeyException here, and rows may repeat.
            /// </summary>
            private void InitClass()
            {
                this.columnDelegatedUsersId = new DataColumn("DelegatedUsersId", typeof(int), null, MappingType.Element);
                this.Columns.Add(this.columnDelegatedUsersId);
                this.columnDelegUserId = new DataColumn("DelegUserId", typeof(int), null, MappingType.Element);
                this.Columns.Add(this.columnDelegUserId);
                this.columnDelegatingUserId = new DataColumn("DelegatingUserId", typeof(int), null, MappingType.Element);
                this.Columns.Add(this.columnDelegatingUserId);
                this.columnDelegationId = new DataColumn("DelegationId", typeof(int), null, MappingType.Element);
                this.Columns.Add(this.columnDelegationId);
                this.columnLoginName = new DataColumn("LoginName", typeof(string), null, MappingType.Element);
                this.Columns.Add(this.columnLoginName);
            }

            /// <summary>
            /// Every row is created as a DelegatedUsersNamesRow.
            /// </summary>
            protected override DataRow NewRowFromBuilder(DataRowBuilder builder)
            {
                return new DelegatedUsersNamesRow(builder);
            }

            protected override Type GetRowType()
            {
                return typeof(DelegatedUsersNamesRow);
            }

            /// <summary>
            /// Lazy and includes deleted rows; the same modification rule as the other tables
            /// applies.
            /// </summary>
            public IEnumerator<DelegatedUsersNamesRow> GetEnumerator()
            {
                foreach (DataRow row in this.Rows)
                    yield return (DelegatedUsersNamesRow)row;
            }

            System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
            {
                return this.GetEnumerator();
            }
        }

        public partial class DelegatedUsersNamesRow : DataRow
        {
            /// <summary>
            /// Owning table, fixed for the row's life.
            /// </summary>
            private DelegatedUsersNamesDataTable tableDelegatedUsersNames;

            internal DelegatedUsersNamesRow(DataRowBuilder rb)
                : base(rb)
            {
                this.tableDelegatedUsersNames = (DelegatedUsersNamesDataTable)this.Table;
            }

            /// <summary>
            /// Every column of this table may be DBNull. Check IsDelegatedUsersIdNull before
            /// reading, or the cast throws InvalidCastException.
            /// </summary>
            public int DelegatedUsersId
            {
                get { return (int)this[this.tableDelegatedUsersNames.DelegatedUsersIdColumn]; }
                set { this[this.tableDelegatedUsersNames.DelegatedUsersIdColumn] = value; }
            }

            public bool IsDelegatedUsersIdNull()
            {
                return this.IsNull(this.tableDelegatedUsersNames.DelegatedUsersIdColumn);
            }

            public void SetDelegatedUsersIdNull()
            {
                this[this.tableDelegatedUsersNames.DelegatedUsersIdColumn] = Convert.DBNull;
            }

            /// <summary>
            /// Nullable; check IsDelegUserIdNull first. DelegUserId and DelegatingUserId are
            /// separate columns with different names.
            /// </summary>
            public int DelegUserId
            {
                get { return (int)this[this.tableDelegatedUsersNames.DelegUserIdColumn]; }
                set { this[this.tableDelegatedUsersNames.DelegUserIdColumn] = value; }
            }

            public bool IsDelegUserIdNull()
            {
                return this.IsNull(this.tableDelegatedUsersNames.DelegUserIdColumn);
            }

            public void SetDelegUserIdNull()
            {
                this[this.tableDelegatedUsersNames.DelegUserIdColumn] = Convert.DBNull;
            }

            /// <summary>
            /// Nullable; check IsDelegatingUserIdNull first.
            /// </summary>
            public int DelegatingUserId
            {
                get { return (int)this[this.tableDelegatedUsersNames.DelegatingUserIdColumn]; }
                set { this[this.tableDelegatedUsersNames.DelegatingUserIdColumn] = value; }
            }

            public bool IsDelegatingUserIdNull()
            {
                return this.IsNull(this.tableDelegatedUsersNames.DelegatingUserIdColumn);
            }

            public void SetDelegatingUserIdNull()
            {
                this[this.tableDelegatedUsersNames.DelegatingUserIdColumn] = Convert.DBNull;
            }

            /// <summary>
            /// Nullable; check IsDelegationIdNull first.
            /// </summary>
            public int DelegationId
            {
                get { return (int)this[this.tableDelegatedUsersNames.DelegationIdColumn]; }
                set { this[this.tableDelegatedUsersNames.DelegationIdColumn] = value; }
            }

            public bool IsDelegationIdNull()
            {
                return this.IsNull(this.tableDelegatedUsersNames.DelegationIdColumn);
            }

            public void SetDelegationIdNull()
            {
                this[this.tableDelegatedUsersNames.DelegationIdColumn] = Convert.DBNull;
            }

            /// <summary>
            /// Nullable string; check IsLoginNameNull first, since the cast from DBNull to string
            /// throws.
            /// </summary>
            public string LoginName
            {
                get { return (string)this[this.tableDelegatedUsersNames.LoginNameColumn]; }
                set { this[this.tableDelegatedUsersNames.LoginNameColumn] = value; }
            }

            public bool IsLoginNameNull()
            {
                return this.IsNull(this.tableDelegatedUsersNames.LoginNameColumn);
            }

            public void SetLoginNameNull()
            {
                this[this.tableDelegatedUsersNames.LoginNameColumn] = Convert.DBNull;
            }
        }

        [DALExtendedProp(DalManaged = true, Persistent = true, Owner = false, ProvideHistory = HistoryType.None, Version = 1)]
        [Serializable]
        public partial class EKOperationsDataTable : DataTable, IEnumerable<EKOperationsRow>
        {
            /// <summary>
            /// Six column references. The key column here is OperationId, not Id.
            /// </summary>
            private DataColumn columnOperationId;
            private DataColumn columnGuid;
            private DataColumn columnElementKindId;
            private DataColumn columnName;
            private DataColumn columnShortcut;
            private DataColumn columnDescription;

            /// <summary>
            /// TableName "EKOperations" is what DSEffPermissions.InitVars looks up.
            /// </summary>
            public EKOperationsDataTable()
            {
                this.TableName = "EKOperations";
                this.BeginInit();
                this.InitClass();
                this.EndInit();
            }

            /// <summary>
            /// Deserialization restores the data; InitVars binds the six fields.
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

            public DataColumn ShortcutColumn
            {
                get { return this.columnShortcut; }
            }

            public DataColumn DescriptionColumn
            {
                get { return this.columnDescription; }
            }

            /// <summary>
            /// Counts deleted-but-unaccepted rows as well.
            /// </summary>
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
            /// Rows.Add requires Guid and ElementKindId to be set and OperationId to be unique.
            /// </summary>
            public void AddEKOperationsRow(EKOperationsRow row)
            {
                this.Rows.Add(row);
            }

            /// <summary>
            /// OperationId comes from the counter; every other column starts as DBNull.
            /// </summary>
            public EKOperationsRow NewEKOperationsRow()
            {
                return (EKOperationsRow)this.NewRow();
            }

            /// <summary>
            /// Immediate removal, with no recorded deletion.
            /// </summary>
            public void RemoveEKOperationsRow(EKOperationsRow row)
            {
                this.Rows.Remove(row);
            }

            /// <summary>
            /// Schema-only copy cast through CreateInstance, with the fields rebound.
            /// </summary>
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

            /// <summary>
            /// Names must match InitClass, or the field becomes null.
            /// </summary>
            internal void InitVars()
            {
                this.columnOperationId = this.Columns["OperationId"];
                this.columnGuid = this.Columns["Guid"];
                this.columnElementKindId = this.Columns["ElementKindId"];
                this.columnName = this.Columns["Name"];
                this.columnShortcut = this.Columns["Shortcut"];
                this.columnDescription = this.Columns["Description"];
            }

            /// <summary>
            /// Three required columns: OperationId, Guid and ElementKindId. Name, Shortcut and
            /// Description are optional strings.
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
                this.columnShortcut = new DataColumn("Shortcut", typeof(string), null, MappingType.Element);
                this.Columns.Add(this.columnShortcut);
                this.columnDescription = new DataColumn("Description", typeof(string), null, MappingType.Element);
                this.Columns.Add(this.columnDescription);
                // The descending counter applies to OperationId: new rows get -1, -2, -3.
                this.columnOperationId.AutoIncrement = true;
                this.columnOperationId.AutoIncrementSeed = -1;
                this.columnOperationId.AutoIncrementStep = -1;
                this.columnOperationId.AllowDBNull = false;
                this.columnGuid.AllowDBNull = false;
                this.columnElementKindId.AllowDBNull = false;
                // OperationId is the PrimaryKey, so Rows.Find takes an OperationId value.
                this.Constraints.Add(new UniqueConstraint("PK_EKOperations", new DataColumn[] { this.columnOperationId }, true));
            }

            /// <summary>
            /// Each row is created as an EKOperationsRow.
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
            /// Includes deleted rows; modifying Rows during the loop throws.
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
            /// Owning table cached for the row's life.
            /// </summary>
            private EKOperationsDataTable tableEKOperations;

            internal EKOperationsRow(DataRowBuilder rb)
                : base(rb)
            {
                this.tableEKOperations = (EKOperationsDataTable)this.Table;
            }

            /// <summary>
            /// Key of this table. Writing a value another row already has throws
            /// ConstraintException.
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

            public void SetOperationIdNull()
            {
                this[this.tableEKOperations.OperationIdColumn] = Convert.DBNull;
            }

            /// <summary>
            /// Required and not generated here; it must be set before the row is added.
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

            public void SetGuidNull()
            {
                this[this.tableEKOperations.GuidColumn] = Convert.DBNull;
            }

            /// <summary>
            /// Required int, checked against no other table here.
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

            public void SetElementKindIdNull()
            {
                this[this.tableEKOperations.ElementKindIdColumn] = Convert.DBNull;
            }

            /// <summary>
            /// Optional; check IsNameNull before reading.
            /// </summary>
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

            /// <summary>
            /// Optional; check IsShortcutNull before reading.
            /// </summary>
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
            /// Optional; check IsDescriptionNull before reading.
            /// </summary>
            public string Description
            {
                get { return (string)this[this.tableEKOperations.DescriptionColumn]; }
                set { this[this.tableEKOperations.DescriptionColumn] = value; }
            }

            public bool IsDescriptionNull()
            {
                return this.IsNull(this.tableEKOperations.DescriptionColumn);
            }

            public void SetDescriptionNull()
            {
                this[this.tableEKOperations.DescriptionColumn] = Convert.DBNull;
            }
        }

        [DALExtendedProp(DalManaged = true, Persistent = true, Owner = false, ProvideHistory = HistoryType.None, Version = 3)]
        [Serializable]
        public partial class UsersDataTable : DataTable, IEnumerable<UsersRow>
        {
            /// <summary>
            /// Three column references, all of them required.
            /// </summary>
            private DataColumn columnId;
            private DataColumn columnGuid;
            private DataColumn columnLoginName;

            /// <summary>
            /// TableName "Users" is what DSEffPermissions.InitVars looks up.
            /// </summary>
            public UsersDataTable()
            {
                this.TableName = "Users";
                this.BeginInit();
                this.InitClass();
                this.EndInit();
            }

            /// <summary>
            /// Deserialization restores the data; only field binding happens here.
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

            public DataColumn LoginNameColumn
            {
                get { return this.columnLoginName; }
            }

            /// <summary>
            /// Counts deleted-but-unaccepted rows too.
            /// </summary>
            [Browsable(false)]
            public int Count
            {
                get { return this.Rows.Count; }
            }

            public UsersRow this[int index]
            {
                get { return (UsersRow)this.Rows[index]; }
            }

            /// <summary>
            /// Rows.Add requires Guid and LoginName to be set, and Id to be unique.
            /// </summary>
            public void AddUsersRow(UsersRow row)
            {
                this.Rows.Add(row);
            }

            /// <summary>
            /// Guid and LoginName start as DBNull and must both be assigned before adding.
            /// </summary>
            public UsersRow NewUsersRow()
            {
                return (UsersRow)this.NewRow();
            }

            /// <summary>
            /// Removes the row at once.
            /// </summary>
            public void RemoveUsersRow(UsersRow row)
            {
                this.Rows.Remove(row);
            }

            /// <summary>
            /// Schema-only copy created through CreateInstance; the three fields are rebound.
            /// </summary>
            public override DataTable Clone()
            {
                UsersDataTable cln = (UsersDataTable)base.Clone();
                cln.InitVars();
                return cln;
            }

            protected override DataTable CreateInstance()
            {
                return new UsersDataTable();
            }

            /// <summary>
            /// Names must match InitClass exactly.
            /// </summary>
            internal void InitVars()
            {
                this.columnId = this.Columns["Id"];
                this.columnGuid = this.Columns["Guid"];
                this.columnLoginName = this.Columns["LoginName"];
            }

            /// <summary>
            /// Every column is required. Only Id is unique; two rows may share a Guid or LoginName,
            /// since InitClass constrains neither.
            /// </summary>
            private void InitClass()
            {
                this.columnId = new DataColumn("Id", typeof(int), null, MappingType.Element);
                this.Columns.Add(this.columnId);
                this.columnGuid = new DataColumn("Guid", typeof(Guid), null, MappingType.Element);
                this.Columns.Add(this.columnGuid);
                this.columnLoginName = new DataColumn("LoginName", typeof(string), null, MappingType.Element);
                this.Columns.Add(this.columnLoginName);
                // Ids made in memory run -1, -2, -3.
                this.columnId.AutoIncrement = true;
                this.columnId.AutoIncrementSeed = -1;
                this.columnId.AutoIncrementStep = -1;
                this.columnId.AllowDBNull = false;
                this.columnGuid.AllowDBNull = false;
                this.columnLoginName.AllowDBNull = false;
                // Id is the PrimaryKey used by Rows.Find.
                this.Constraints.Add(new UniqueConstraint("PK_Users", new DataColumn[] { this.columnId }, true));
            }

            /// <summary>
            /// Each row is created as a UsersRow.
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
            /// Includes deleted rows; editing Rows mid-loop throws.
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
            /// Owning table, fixed for the row's life.
            /// </summary>
            private UsersDataTable tableUsers;

            internal UsersRow(DataRowBuilder rb)
                : base(rb)
            {
                this.tableUsers = (UsersDataTable)this.Table;
            }

            public int Id
            {
                get { return (int)this[this.tableUsers.IdColumn]; }
                set { this[this.tableUsers.IdColumn] = value; }
            }

            public bool IsIdNull()
            {
                return this.IsNull(this.tableUsers.IdColumn);
            }

            public void SetIdNull()
            {
                this[this.tableUsers.IdColumn] = Convert.DBNull;
            }

            /// <summary>
            /// Required and not generated here.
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

            public void SetGuidNull()
            {
                this[this.tableUsers.GuidColumn] = Convert.DBNull;
            }

            /// <summary>
            /// Required string. A held row always has one, so IsLoginNameNull is only true before
            /// the row is added.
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

            public void SetLoginNameNull()
            {
                this[this.tableUsers.LoginNameColumn] = Convert.DBNull;
            }
        }

        [DALExtendedProp(DalManaged = true, Persistent = true, Owner = false, ProvideHistory = HistoryType.None, Version = 1)]
        [Serializable]
        public partial class SetsDataTable : DataTable, IEnumerable<SetsRow>
        {
            /// <summary>
            /// Three column references; only the key is required.
            /// </summary>
            private DataColumn columnId;
            private DataColumn columnDefId;
            private DataColumn columnName;

            /// <summary>
            /// TableName "Sets" is what DSEffPermissions.InitVars looks up. This table is the last
            /// one added to Tables.
            /// </summary>
            public SetsDataTable()
            {
                this.TableName = "Sets";
                this.BeginInit();
                this.InitClass();
                this.EndInit();
            }

            /// <summary>
            /// Deserialization restores the schema and rows; InitVars binds the fields.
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

            public DataColumn DefIdColumn
            {
                get { return this.columnDefId; }
            }

            public DataColumn NameColumn
            {
                get { return this.columnName; }
            }

            /// <summary>
            /// Counts all Rows entries, deleted ones included.
            /// </summary>
            [Browsable(false)]
            public int Count
            {
                get { return this.Rows.Count; }
            }

            public SetsRow this[int index]
            {
                get { return (SetsRow)this.Rows[index]; }
            }

            /// <summary>
            /// Rows.Add only requires a unique Id. DefId and Name may be absent.
            /// </summary>
            public void AddSetsRow(SetsRow row)
            {
                this.Rows.Add(row);
            }

            /// <summary>
            /// Id comes from the counter; DefId and Name start as DBNull.
            /// </summary>
            public SetsRow NewSetsRow()
            {
                return (SetsRow)this.NewRow();
            }

            /// <summary>
            /// Immediate removal, with no Deleted state left.
            /// </summary>
            public void RemoveSetsRow(SetsRow row)
            {
                this.Rows.Remove(row);
            }

            /// <summary>
            /// Schema-only copy cast through CreateInstance, with the fields rebound.
            /// </summary>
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

            /// <summary>
            /// Names must match InitClass, or the field becomes null.
            /// </summary>
            internal void InitVars()
            {
                this.columnId = this.Columns["Id"];
                this.columnDefId = this.Columns["DefId"];
                this.columnName = this.Columns["Name"];
            }

            /// <summary>
            /// Only Id is required. DefId and Name are nullable.
            /// </summary>
            private void InitClass()
            {
                this.columnId = new DataColumn("Id", typeof(int), null, MappingType.Element);
                this.Columns.Add(this.columnId);
                this.columnDefId = new DataColumn("DefId", typeof(int), null, MappingType.Element);
                this.Columns.Add(this.columnDefId);
                this.columnName = new DataColumn("Name", typeof(string), null, MappingType.Element);
                this.Columns.Add(this.columnName);
                // New ids run -1, -2, -3.
                this.columnId.AutoIncrement = true;
                this.columnId.AutoIncrementSeed = -1;
                this.columnId.AutoIncrementStep = -1;
                this.columnId.AllowDBNull = false;
                // Id becomes the PrimaryKey; duplicate ids throw ConstraintException.
                this.Constraints.Add(new UniqueConstraint("PK_Sets", new DataColumn[] { this.columnId }, true));
            }

            /// <summary>
            /// Each row is created as a SetsRow.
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
            /// Lazy, deleted rows included; modifying Rows mid-loop throws
            /// InvalidOperationException.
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
            /// Owning table cached for the row's life.
            /// </summary>
            private SetsDataTable tableSets;

            internal SetsRow(DataRowBuilder rb)
                : base(rb)
            {
                this.tableSets = (SetsDataTable)this.Table;
            }

            /// <summary>
            /// Negative until another value is assigned; it must stay unique within Sets.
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

            public void SetIdNull()
            {
                this[this.tableSets.IdColumn] = Convert.DBNull;
            }

            /// <summary>
            /// Nullable int; check IsDefIdNull first, or the cast throws InvalidCastException.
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
            /// Nullable string; check IsNameNull before reading.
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
    }
}
