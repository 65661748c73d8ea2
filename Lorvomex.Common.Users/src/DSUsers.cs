// Typed DataSet of the users (Users, ExternalLogins, LoggedOnUsers), written from what the code reads of it; its .xsd is lost.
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
    public partial class DSUsers : DataSet
    {
        /// <summary>
        /// Cached reference to the table object held in Tables, so the typed property does no
        /// lookup by name. It must stay the same object as Tables["Users"], and InitVars restores
        /// that after Clone.
        /// </summary>
        private UsersDataTable tableUsers;
        private ExternalLoginsDataTable tableExternalLogins;
        private LoggedOnUsersDataTable tableLoggedOnUsers;

        /// <summary>
        /// Builds the whole schema at once. Each table constructor defines its own columns and
        /// primary key, and the table is then added to Tables, so a new DSUsers holds three empty
        /// tables in the order Users, ExternalLogins, LoggedOnUsers. No DataRelation or foreign key
        /// is added, so the DataSet does not link the tables to each other.
        /// </summary>
        public DSUsers()
        {
            // DataSetName is the root element name that DataSet uses when it writes or reads the
            // data as XML.
            this.DataSetName = "DSUsers";
            this.tableUsers = new UsersDataTable();
            this.Tables.Add(this.tableUsers);
            this.tableExternalLogins = new ExternalLoginsDataTable();
            this.Tables.Add(this.tableExternalLogins);
            this.tableLoggedOnUsers = new LoggedOnUsersDataTable();
            this.Tables.Add(this.tableLoggedOnUsers);
        }

        /// <summary>
        /// Returns the cached field, not Tables["Users"]. After a Clone it is correct only because
        /// InitVars has run on the copy.
        /// </summary>
        public UsersDataTable Users
        {
            get { return this.tableUsers; }
        }

        public ExternalLoginsDataTable ExternalLogins
        {
            get { return this.tableExternalLogins; }
        }

        public LoggedOnUsersDataTable LoggedOnUsers
        {
            get { return this.tableLoggedOnUsers; }
        }

        /// <summary>
        /// base.Clone creates a new object of the run-time type and copies the schema without rows,
        /// and the cast relies on that type being DSUsers. The copy's fields were set by its own
        /// constructor and may not point at the tables it ends up holding, so InitVars rebinds them
        /// by table name.
        /// </summary>
        public override DataSet Clone()
        {
            DSUsers cln = (DSUsers)base.Clone();
            cln.InitVars();
            return cln;
        }

        /// <summary>
        /// Finds each table by name, so these names must match the TableName each table constructor
        /// sets. If no table has the name, the lookup returns null, the cast passes null through,
        /// and the matching property then returns null. A table with that name that is a plain
        /// DataTable makes the cast throw InvalidCastException.
        /// </summary>
        internal void InitVars()
        {
            this.tableUsers = (UsersDataTable)this.Tables["Users"];
            this.tableExternalLogins = (ExternalLoginsDataTable)this.Tables["ExternalLogins"];
            this.tableLoggedOnUsers = (LoggedOnUsersDataTable)this.Tables["LoggedOnUsers"];
        }

        [DALExtendedProp(DalManaged = true, Persistent = true, Owner = true, ProvideHistory = HistoryType.None, Synchronizable = false, Version = 3, AllowDBNullColumns = new string[] { "Description", "LoginPwd", "PwdLastChange", "ConfigData", "UserType", "Hidden" })]
        [Serializable]
        public partial class UsersDataTable : DataTable, IEnumerable<UsersRow>
        {
            // Each column field is set twice: by InitClass when the table is first built, and by
            // InitVars after Clone or deserialization. Rows read the fields through the public
            // ...Column properties.
            private DataColumn columnId;
            private DataColumn columnGuid;
            private DataColumn columnLoginName;
            private DataColumn columnDescription;
            private DataColumn columnDisabled;
            private DataColumn columnAuthentication;
            private DataColumn columnActiveFrom;
            private DataColumn columnActiveTo;
            private DataColumn columnLoginPwd;
            private DataColumn columnPwdLastChange;
            private DataColumn columnConfigData;
            private DataColumn columnUserType;
            private DataColumn columnHidden;

            // TableName is set before anything else because DSUsers.InitVars finds the table by
            // that name. BeginInit and EndInit wrap InitClass, so columns and the key constraint
            // are set up in one initialization phase.
            public UsersDataTable()
            {
                this.TableName = "Users";
                this.BeginInit();
                this.InitClass();
                this.EndInit();
            }

            // Deserialization path: the base constructor restores columns, constraints and rows
            // from the stream, and InitClass is not run. InitVars therefore binds the column
            // fields to the restored columns by name.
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

            public DataColumn DescriptionColumn
            {
                get { return this.columnDescription; }
            }

            public DataColumn DisabledColumn
            {
                get { return this.columnDisabled; }
            }

            public DataColumn AuthenticationColumn
            {
                get { return this.columnAuthentication; }
            }

            public DataColumn ActiveFromColumn
            {
                get { return this.columnActiveFrom; }
            }

            public DataColumn ActiveToColumn
            {
                get { return this.columnActiveTo; }
            }

            public DataColumn LoginPwdColumn
            {
                get { return this.columnLoginPwd; }
            }

            public DataColumn PwdLastChangeColumn
            {
                get { return this.columnPwdLastChange; }
            }

            public DataColumn ConfigDataColumn
            {
                get { return this.columnConfigData; }
            }

            public DataColumn UserTypeColumn
            {
                get { return this.columnUserType; }
            }

            public DataColumn HiddenColumn
            {
                get { return this.columnHidden; }
            }

            // Counts every entry in Rows, including rows marked Deleted whose changes have not
            // been accepted. A row made by NewUsersRow is not counted until it is added.
            [Browsable(false)]
            public int Count
            {
                get { return this.Rows.Count; }
            }

            // Index is the position in Rows, not the Id value, and a position outside 0 to Count-1
            // throws. To look up by key use the primary key, for example Rows.Find(-1) for the
            // first row numbered by the auto-increment counter.
            public UsersRow this[int index]
            {
                get { return (UsersRow)this.Rows[index]; }
            }

            // The row must be a detached row made by NewUsersRow on this table. Adding one from
            // another table, or one already added, throws ArgumentException. Add throws
            // NoNullAllowedException while any required column is still DBNull, and
            // ConstraintException if the Id repeats one already in the table. Id comes from the
            // counter unless set, so Guid, LoginName, Disabled, Authentication, ActiveFrom and
            // ActiveTo must be filled first.
            public void AddUsersRow(UsersRow row)
            {
                this.Rows.Add(row);
            }

            // NewRow creates the row through NewRowFromBuilder, which is why the cast to UsersRow
            // holds. The row stays detached until it is passed to AddUsersRow.
            public UsersRow NewUsersRow()
            {
                return (UsersRow)this.NewRow();
            }

            // Rows.Remove drops the row completely instead of marking it Deleted. It therefore
            // does not appear in GetChanges, and no pending delete is kept for code that persists
            // changes. Calling Delete on the row keeps that record.
            public void RemoveUsersRow(UsersRow row)
            {
                this.Rows.Remove(row);
            }

            // Same rebinding as DSUsers.Clone, one level down. CreateInstance supplies the new
            // object, and InitVars then points the column fields at the columns the clone really
            // holds.
            public override DataTable Clone()
            {
                UsersDataTable cln = (UsersDataTable)base.Clone();
                cln.InitVars();
                return cln;
            }

            // DataTable.Clone and Copy use this to create the new table, so the cast in Clone
            // depends on it returning UsersDataTable.
            protected override DataTable CreateInstance()
            {
                return new UsersDataTable();
            }

            // Names must match those given in InitClass. A name found in neither place leaves that
            // field null, and every accessor built on that column then fails.
            internal void InitVars()
            {
                this.columnId = this.Columns["Id"];
                this.columnGuid = this.Columns["Guid"];
                this.columnLoginName = this.Columns["LoginName"];
                this.columnDescription = this.Columns["Description"];
                this.columnDisabled = this.Columns["Disabled"];
                this.columnAuthentication = this.Columns["Authentication"];
                this.columnActiveFrom = this.Columns["ActiveFrom"];
                this.columnActiveTo = this.Columns["ActiveTo"];
                this.columnLoginPwd = this.Columns["LoginPwd"];
                this.columnPwdLastChange = this.Columns["PwdLastChange"];
                this.columnConfigData = this.Columns["ConfigData"];
                this.columnUserType = this.Columns["UserType"];
                this.columnHidden = this.Columns["Hidden"];
            }

            // Columns are added in this order, which fixes their ordinals (Id at 0 through Hidden
            // at 12) for ItemArray and positional access. Only the seven columns marked
            // AllowDBNull false below are required. The other six (Description, LoginPwd,
            // PwdLastChange, ConfigData, UserType and Hidden) accept DBNull and are the same six
            // named in AllowDBNullColumns on the class attribute.
            private void InitClass()
            {
                // MappingType.Element means the column is written as a child element, not an
                // attribute, when the table is serialized to XML.
                this.columnId = new DataColumn("Id", typeof(int), null, MappingType.Element);
                this.Columns.Add(this.columnId);
                this.columnGuid = new DataColumn("Guid", typeof(Guid), null, MappingType.Element);
                this.Columns.Add(this.columnGuid);
                this.columnLoginName = new DataColumn("LoginName", typeof(string), null, MappingType.Element);
                this.Columns.Add(this.columnLoginName);
                this.columnDescription = new DataColumn("Description", typeof(string), null, MappingType.Element);
                this.Columns.Add(this.columnDescription);
                this.columnDisabled = new DataColumn("Disabled", typeof(bool), null, MappingType.Element);
                this.Columns.Add(this.columnDisabled);
                this.columnAuthentication = new DataColumn("Authentication", typeof(short), null, MappingType.Element);
                this.Columns.Add(this.columnAuthentication);
                this.columnActiveFrom = new DataColumn("ActiveFrom", typeof(DateTime), null, MappingType.Element);
                this.Columns.Add(this.columnActiveFrom);
                this.columnActiveTo = new DataColumn("ActiveTo", typeof(DateTime), null, MappingType.Element);
                this.Columns.Add(this.columnActiveTo);
                this.columnLoginPwd = new DataColumn("LoginPwd", typeof(string), null, MappingType.Element);
                this.Columns.Add(this.columnLoginPwd);
                this.columnPwdLastChange = new DataColumn("PwdLastChange", typeof(DateTime), null, MappingType.Element);
                this.Columns.Add(this.columnPwdLastChange);
                this.columnConfigData = new DataColumn("ConfigData", typeof(byte[]), null, MappingType.Element);
                this.Columns.Add(this.columnConfigData);
                this.columnUserType = new DataColumn("UserType", typeof(string), null, MappingType.Element);
                this.Columns.Add(this.columnUserType);
                this.columnHidden = new DataColumn("Hidden", typeof(bool), null, MappingType.Element);
                this.Columns.Add(this.columnHidden);
                // Negative seed and step make generated keys run downward: the first row numbered
                // by the counter gets Id -1, the next -2, then -3.
                this.columnId.AutoIncrement = true;
                this.columnId.AutoIncrementSeed = -1;
                this.columnId.AutoIncrementStep = -1;
                // These non-null rules are checked when a row is added, and when a field of a row
                // already in the table is edited.
                this.columnId.AllowDBNull = false;
                this.columnGuid.AllowDBNull = false;
                this.columnLoginName.AllowDBNull = false;
                this.columnDisabled.AllowDBNull = false;
                this.columnAuthentication.AllowDBNull = false;
                this.columnActiveFrom.AllowDBNull = false;
                this.columnActiveTo.AllowDBNull = false;
                // The final true makes Id the table's PrimaryKey. That enables Rows.Find by Id and
                // makes a second row with the same Id raise ConstraintException. LoginName and
                // Guid get no unique constraint.
                this.Constraints.Add(new UniqueConstraint("PK_Users", new DataColumn[] { this.columnId }, true));
            }

            // DataTable calls this for every row it creates, including rows made while loading or
            // merging. So every row in this table is a UsersRow, and the casts in the indexer,
            // NewUsersRow and the enumerator hold.
            protected override DataRow NewRowFromBuilder(DataRowBuilder builder)
            {
                return new UsersRow(builder);
            }

            // Tells DataTable which row class it holds; it uses this when it builds typed row
            // arrays, such as the result of Select.
            protected override Type GetRowType()
            {
                return typeof(UsersRow);
            }

            // Walks Rows lazily with yield, in the order Rows holds them. Rows marked Deleted are
            // still yielded, and reading their typed properties throws
            // DeletedRowInaccessibleException, so check RowState first.
            public IEnumerator<UsersRow> GetEnumerator()
            {
                foreach (DataRow row in this.Rows)
                    yield return (UsersRow)row;
            }

            // IEnumerable<UsersRow> also requires the non-generic method. It forwards to the typed
            // one, so both give the same sequence.
            System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
            {
                return this.GetEnumerator();
            }
        }

        public partial class UsersRow : DataRow
        {
            /// <summary>
            /// Owning table, cast once here so each accessor can reach its column object without
            /// casting Table again.
            /// </summary>
            private UsersDataTable tableUsers;

            /// <summary>
            /// Only NewRowFromBuilder calls this, since the constructor is internal. So Table is
            /// always a UsersDataTable and the cast cannot fail.
            /// </summary>
            internal UsersRow(DataRowBuilder rb)
                : base(rb)
            {
                this.tableUsers = (UsersDataTable)this.Table;
            }

            /// <summary>
            /// Every getter in this class casts the stored object straight to the column type. A
            /// field holding DBNull makes that cast throw InvalidCastException, so for columns that
            /// accept null, call the matching IsXNull first.
            /// </summary>
            public int Id
            {
                get { return (int)this[this.tableUsers.IdColumn]; }
                set { this[this.tableUsers.IdColumn] = value; }
            }

            /// <summary>
            /// Checks the column object cached in the table, so it does not depend on the column
            /// name.
            /// </summary>
            public bool IsIdNull()
            {
                return this.IsNull(this.tableUsers.IdColumn);
            }

            /// <summary>
            /// Writes Convert.DBNull, which is DBNull.Value. On a required column (Id, Guid,
            /// LoginName, Disabled, Authentication, ActiveFrom, ActiveTo), a row already in the
            /// table refuses this with NoNullAllowedException. A detached row only fails later, at
            /// AddUsersRow.
            /// </summary>
            public void SetIdNull()
            {
                this[this.tableUsers.IdColumn] = Convert.DBNull;
            }

            /// <summary>
            /// Guid has no default and no auto-increment, so the caller must assign it before the
            /// row is added.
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
            /// Required, but only Id is constrained, so two rows may hold the same LoginName as far
            /// as this table is concerned.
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

            /// <summary>
            /// Accepts DBNull, so the getter throws on a row that never had a Description; test
            /// IsDescriptionNull first.
            /// </summary>
            public string Description
            {
                get { return (string)this[this.tableUsers.DescriptionColumn]; }
                set { this[this.tableUsers.DescriptionColumn] = value; }
            }

            public bool IsDescriptionNull()
            {
                return this.IsNull(this.tableUsers.DescriptionColumn);
            }

            public void SetDescriptionNull()
            {
                this[this.tableUsers.DescriptionColumn] = Convert.DBNull;
            }

            /// <summary>
            /// Required bool, so after the row is added it always reads as true or false.
            /// </summary>
            public bool Disabled
            {
                get { return (bool)this[this.tableUsers.DisabledColumn]; }
                set { this[this.tableUsers.DisabledColumn] = value; }
            }

            public bool IsDisabledNull()
            {
                return this.IsNull(this.tableUsers.DisabledColumn);
            }

            public void SetDisabledNull()
            {
                this[this.tableUsers.DisabledColumn] = Convert.DBNull;
            }

            /// <summary>
            /// Stored as Int16, and the setter takes a short, so an int value has to be converted
            /// by the caller.
            /// </summary>
            public short Authentication
            {
                get { return (short)this[this.tableUsers.AuthenticationColumn]; }
                set { this[this.tableUsers.AuthenticationColumn] = value; }
            }

            public bool IsAuthenticationNull()
            {
                return this.IsNull(this.tableUsers.AuthenticationColumn);
            }

            public void SetAuthenticationNull()
            {
                this[this.tableUsers.AuthenticationColumn] = Convert.DBNull;
            }

            /// <summary>
            /// ActiveFrom and ActiveTo are both required. Nothing in this table checks that one
            /// comes before the other.
            /// </summary>
            public DateTime ActiveFrom
            {
                get { return (DateTime)this[this.tableUsers.ActiveFromColumn]; }
                set { this[this.tableUsers.ActiveFromColumn] = value; }
            }

            public bool IsActiveFromNull()
            {
                return this.IsNull(this.tableUsers.ActiveFromColumn);
            }

            public void SetActiveFromNull()
            {
                this[this.tableUsers.ActiveFromColumn] = Convert.DBNull;
            }

            public DateTime ActiveTo
            {
                get { return (DateTime)this[this.tableUsers.ActiveToColumn]; }
                set { this[this.tableUsers.ActiveToColumn] = value; }
            }

            public bool IsActiveToNull()
            {
                return this.IsNull(this.tableUsers.ActiveToColumn);
            }

            public void SetActiveToNull()
            {
                this[this.tableUsers.ActiveToColumn] = Convert.DBNull;
            }

            /// <summary>
            /// Nullable string column; the value is stored exactly as assigned, and reading it
            /// while DBNull throws.
            /// </summary>
            public string LoginPwd
            {
                get { return (string)this[this.tableUsers.LoginPwdColumn]; }
                set { this[this.tableUsers.LoginPwdColumn] = value; }
            }

            public bool IsLoginPwdNull()
            {
                return this.IsNull(this.tableUsers.LoginPwdColumn);
            }

            public void SetLoginPwdNull()
            {
                this[this.tableUsers.LoginPwdColumn] = Convert.DBNull;
            }

            /// <summary>
            /// Accepts DBNull, unlike the ActiveFrom and ActiveTo dates, so a row may have no value
            /// here; test IsPwdLastChangeNull before reading.
            /// </summary>
            public DateTime PwdLastChange
            {
                get { return (DateTime)this[this.tableUsers.PwdLastChangeColumn]; }
                set { this[this.tableUsers.PwdLastChangeColumn] = value; }
            }

            public bool IsPwdLastChangeNull()
            {
                return this.IsNull(this.tableUsers.PwdLastChangeColumn);
            }

            public void SetPwdLastChangeNull()
            {
                this[this.tableUsers.PwdLastChangeColumn] = Convert.DBNull;
            }

            /// <summary>
            /// A row with no configuration holds DBNull, not an empty array, so the cast throws
            /// unless IsConfigDataNull is checked first.
            /// </summary>
            public byte[] ConfigData
            {
                get { return (byte[])this[this.tableUsers.ConfigDataColumn]; }
                set { this[this.tableUsers.ConfigDataColumn] = value; }
            }

            public bool IsConfigDataNull()
            {
                return this.IsNull(this.tableUsers.ConfigDataColumn);
            }

            public void SetConfigDataNull()
            {
                this[this.tableUsers.ConfigDataColumn] = Convert.DBNull;
            }

            /// <summary>
            /// Free string column that accepts DBNull; no list of allowed values is enforced here.
            /// </summary>
            public string UserType
            {
                get { return (string)this[this.tableUsers.UserTypeColumn]; }
                set { this[this.tableUsers.UserTypeColumn] = value; }
            }

            public bool IsUserTypeNull()
            {
                return this.IsNull(this.tableUsers.UserTypeColumn);
            }

            public void SetUserTypeNull()
            {
                this[this.tableUsers.UserTypeColumn] = Convert.DBNull;
            }

            /// <summary>
            /// Unlike Disabled, this bool accepts DBNull, so it has three states: true, false and
            /// null. The getter throws in the null state, so test IsHiddenNull first.
            /// </summary>
            public bool Hidden
            {
                get { return (bool)this[this.tableUsers.HiddenColumn]; }
                set { this[this.tableUsers.HiddenColumn] = value; }
            }

            public bool IsHiddenNull()
            {
                return this.IsNull(this.tableUsers.HiddenColumn);
            }

            public void SetHiddenNull()
            {
                this[this.tableUsers.HiddenColumn] = Convert.DBNull;
            }
        }

        [DALExtendedProp(DalManaged = true, Persistent = true, Owner = true, ProvideHistory = HistoryType.None, Synchronizable = false, Version = 1, AllowDBNullColumns = new string[] { "Machine", "DataSource" })]
        [Serializable]
        public partial class ExternalLoginsDataTable : DataTable, IEnumerable<ExternalLoginsRow>
        {
            // Same pattern as UsersDataTable with five columns. Only Machine and DataSource accept
            // DBNull, matching AllowDBNullColumns on the class attribute.
            private DataColumn columnId;
            private DataColumn columnGuid;
            private DataColumn columnLoginName;
            private DataColumn columnMachine;
            private DataColumn columnDataSource;

            // TableName must stay "ExternalLogins" for DSUsers.InitVars to find this table.
            public ExternalLoginsDataTable()
            {
                this.TableName = "ExternalLogins";
                this.BeginInit();
                this.InitClass();
                this.EndInit();
            }

            // Deserialization path: the base constructor restores the columns, so InitVars binds
            // the fields to them by name.
            protected ExternalLoginsDataTable(SerializationInfo info, StreamingContext context)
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

            public DataColumn MachineColumn
            {
                get { return this.columnMachine; }
            }

            public DataColumn DataSourceColumn
            {
                get { return this.columnDataSource; }
            }

            // Includes Deleted rows not yet accepted; detached rows are not counted.
            [Browsable(false)]
            public int Count
            {
                get { return this.Rows.Count; }
            }

            // Index is a position in Rows, not an Id. A position outside 0 to Count-1 throws.
            public ExternalLoginsRow this[int index]
            {
                get { return (ExternalLoginsRow)this.Rows[index]; }
            }

            // Guid and LoginName must be set before this call, or it throws
            // NoNullAllowedException. A repeated Id throws ConstraintException.
            public void AddExternalLoginsRow(ExternalLoginsRow row)
            {
                this.Rows.Add(row);
            }

            // Detached typed row, built through NewRowFromBuilder; it is not in Rows until added.
            public ExternalLoginsRow NewExternalLoginsRow()
            {
                return (ExternalLoginsRow)this.NewRow();
            }

            // Removes outright rather than marking Deleted, so the removal does not appear in
            // GetChanges.
            public void RemoveExternalLoginsRow(ExternalLoginsRow row)
            {
                this.Rows.Remove(row);
            }

            // Rebinds the column fields to the columns the clone actually holds.
            public override DataTable Clone()
            {
                ExternalLoginsDataTable cln = (ExternalLoginsDataTable)base.Clone();
                cln.InitVars();
                return cln;
            }

            // Lets DataTable.Clone and Copy produce this typed class, which the cast in Clone
            // relies on.
            protected override DataTable CreateInstance()
            {
                return new ExternalLoginsDataTable();
            }

            // These names must match those used in InitClass, or the field stays null.
            internal void InitVars()
            {
                this.columnId = this.Columns["Id"];
                this.columnGuid = this.Columns["Guid"];
                this.columnLoginName = this.Columns["LoginName"];
                this.columnMachine = this.Columns["Machine"];
                this.columnDataSource = this.Columns["DataSource"];
            }

            // Columns get ordinals 0 to 4 in this order; only Id, Guid and LoginName are marked
            // required.
            private void InitClass()
            {
                this.columnId = new DataColumn("Id", typeof(int), null, MappingType.Element);
                this.Columns.Add(this.columnId);
                this.columnGuid = new DataColumn("Guid", typeof(Guid), null, MappingType.Element);
                this.Columns.Add(this.columnGuid);
                this.columnLoginName = new DataColumn("LoginName", typeof(string), null, MappingType.Element);
                this.Columns.Add(this.columnLoginName);
                this.columnMachine = new DataColumn("Machine", typeof(string), null, MappingType.Element);
                this.Columns.Add(this.columnMachine);
                this.columnDataSource = new DataColumn("DataSource", typeof(string), null, MappingType.Element);
                this.Columns.Add(this.columnDataSource);
                // This table has its own counter, also starting at -1. A new ExternalLogins row
                // and a new Users row can therefore both have Id -1; Ids are unique only within
                // one table.
                this.columnId.AutoIncrement = true;
                this.columnId.AutoIncrementSeed = -1;
                this.columnId.AutoIncrementStep = -1;
                this.columnId.AllowDBNull = false;
                this.columnGuid.AllowDBNull = false;
                this.columnLoginName.AllowDBNull = false;
                // Makes Id the PrimaryKey, so Rows.Find by Id works and duplicate Ids raise
                // ConstraintException.
                this.Constraints.Add(new UniqueConstraint("PK_ExternalLogins", new DataColumn[] { this.columnId }, true));
            }

            // Ensures every row in the table is an ExternalLoginsRow, which the casts elsewhere
            // rely on.
            protected override DataRow NewRowFromBuilder(DataRowBuilder builder)
            {
                return new ExternalLoginsRow(builder);
            }

            // Row class reported to DataTable for typed arrays such as Select results.
            protected override Type GetRowType()
            {
                return typeof(ExternalLoginsRow);
            }

            // Lazy walk over Rows that still yields Deleted rows, whose typed properties throw
            // when read.
            public IEnumerator<ExternalLoginsRow> GetEnumerator()
            {
                foreach (DataRow row in this.Rows)
                    yield return (ExternalLoginsRow)row;
            }

            // Non-generic form required by IEnumerable<T>; it forwards to the typed enumerator.
            System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
            {
                return this.GetEnumerator();
            }
        }

        public partial class ExternalLoginsRow : DataRow
        {
            /// <summary>
            /// Owning table cast once; rows come only from NewRowFromBuilder, so the cast holds.
            /// </summary>
            private ExternalLoginsDataTable tableExternalLogins;

            internal ExternalLoginsRow(DataRowBuilder rb)
                : base(rb)
            {
                this.tableExternalLogins = (ExternalLoginsDataTable)this.Table;
            }

            /// <summary>
            /// The cast to int throws InvalidCastException on DBNull. Id is required, but a
            /// detached row can still be read before Add.
            /// </summary>
            public int Id
            {
                get { return (int)this[this.tableExternalLogins.IdColumn]; }
                set { this[this.tableExternalLogins.IdColumn] = value; }
            }

            public bool IsIdNull()
            {
                return this.IsNull(this.tableExternalLogins.IdColumn);
            }

            public void SetIdNull()
            {
                this[this.tableExternalLogins.IdColumn] = Convert.DBNull;
            }

            public Guid Guid
            {
                get { return (Guid)this[this.tableExternalLogins.GuidColumn]; }
                set { this[this.tableExternalLogins.GuidColumn] = value; }
            }

            public bool IsGuidNull()
            {
                return this.IsNull(this.tableExternalLogins.GuidColumn);
            }

            public void SetGuidNull()
            {
                this[this.tableExternalLogins.GuidColumn] = Convert.DBNull;
            }

            /// <summary>
            /// Plain required string. No relation ties it to Users.LoginName, so nothing here
            /// checks that a matching user exists.
            /// </summary>
            public string LoginName
            {
                get { return (string)this[this.tableExternalLogins.LoginNameColumn]; }
                set { this[this.tableExternalLogins.LoginNameColumn] = value; }
            }

            public bool IsLoginNameNull()
            {
                return this.IsNull(this.tableExternalLogins.LoginNameColumn);
            }

            public void SetLoginNameNull()
            {
                this[this.tableExternalLogins.LoginNameColumn] = Convert.DBNull;
            }

            /// <summary>
            /// Accepts DBNull, so test IsMachineNull before reading.
            /// </summary>
            public string Machine
            {
                get { return (string)this[this.tableExternalLogins.MachineColumn]; }
                set { this[this.tableExternalLogins.MachineColumn] = value; }
            }

            public bool IsMachineNull()
            {
                return this.IsNull(this.tableExternalLogins.MachineColumn);
            }

            public void SetMachineNull()
            {
                this[this.tableExternalLogins.MachineColumn] = Convert.DBNull;
            }

            /// <summary>
            /// Nullable string; reading it while DBNull throws InvalidCastException.
            /// </summary>
            public string DataSource
            {
                get { return (string)this[this.tableExternalLogins.DataSourceColumn]; }
                set { this[this.tableExternalLogins.DataSourceColumn] = value; }
            }

            public bool IsDataSourceNull()
            {
                return this.IsNull(this.tableExternalLogins.DataSourceColumn);
            }

            /// <summary>
            /// Allowed on an added row because DataSource is one of the two columns that accept
            /// DBNull.
            /// </summary>
            public void SetDataSourceNull()
            {
                this[this.tableExternalLogins.DataSourceColumn] = Convert.DBNull;
            }
        }

        [DALExtendedProp(DalManaged = true, Persistent = true, Owner = true, ProvideHistory = HistoryType.None, Synchronizable = false, Version = 1)]
        [Serializable]
        public partial class LoggedOnUsersDataTable : DataTable, IEnumerable<LoggedOnUsersRow>
        {
            /// <summary>
            /// Every column in this table is required, which is why the class attribute carries no
            /// AllowDBNullColumns list.
            /// </summary>
            private DataColumn columnId;
            private DataColumn columnGuid;
            private DataColumn columnUserId;
            private DataColumn columnMachine;
            private DataColumn columnProcessId;
            private DataColumn columnLogonTime;
            private DataColumn columnLogoutTime;

            /// <summary>
            /// TableName must stay "LoggedOnUsers" to match DSUsers.InitVars.
            /// </summary>
            public LoggedOnUsersDataTable()
            {
                this.TableName = "LoggedOnUsers";
                this.BeginInit();
                this.InitClass();
                this.EndInit();
            }

            /// <summary>
            /// Deserialization path that skips InitClass, so the fields are bound to the restored
            /// columns by name.
            /// </summary>
            protected LoggedOnUsersDataTable(SerializationInfo info, StreamingContext context)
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

            public DataColumn MachineColumn
            {
                get { return this.columnMachine; }
            }

            public DataColumn ProcessIdColumn
            {
                get { return this.columnProcessId; }
            }

            public DataColumn LogonTimeColumn
            {
                get { return this.columnLogonTime; }
            }

            public DataColumn LogoutTimeColumn
            {
                get { return this.columnLogoutTime; }
            }

            /// <summary>
            /// Counts Deleted rows not yet accepted, but not detached ones.
            /// </summary>
            [Browsable(false)]
            public int Count
            {
                get { return this.Rows.Count; }
            }

            /// <summary>
            /// Position in Rows, not an Id; an out-of-range position throws.
            /// </summary>
            public LoggedOnUsersRow this[int index]
            {
                get { return (LoggedOnUsersRow)this.Rows[index]; }
            }

            /// <summary>
            /// All six columns other than Id must be set before this call, including LogoutTime,
            /// because every column is required. Any DBNull left throws NoNullAllowedException.
            /// </summary>
            public void AddLoggedOnUsersRow(LoggedOnUsersRow row)
            {
                this.Rows.Add(row);
            }

            /// <summary>
            /// Detached typed row; it is not counted or enumerated until added.
            /// </summary>
            public LoggedOnUsersRow NewLoggedOnUsersRow()
            {
                return (LoggedOnUsersRow)this.NewRow();
            }

            /// <summary>
            /// Drops the row without leaving a Deleted entry for change tracking.
            /// </summary>
            public void RemoveLoggedOnUsersRow(LoggedOnUsersRow row)
            {
                this.Rows.Remove(row);
            }

            /// <summary>
            /// Rebinds the column fields to the clone's own columns.
            /// </summary>
            public override DataTable Clone()
            {
                LoggedOnUsersDataTable cln = (LoggedOnUsersDataTable)base.Clone();
                cln.InitVars();
                return cln;
            }

            /// <summary>
            /// Makes DataTable.Clone and Copy create this typed class.
            /// </summary>
            protected override DataTable CreateInstance()
            {
                return new LoggedOnUsersDataTable();
            }

            /// <summary>
            /// Names must match InitClass, or the field is left null.
            /// </summary>
            internal void InitVars()
            {
                this.columnId = this.Columns["Id"];
                this.columnGuid = this.Columns["Guid"];
                this.columnUserId = this.Columns["UserId"];
                this.columnMachine = this.Columns["Machine"];
                this.columnProcessId = this.Columns["ProcessId"];
                this.columnLogonTime = this.Columns["LogonTime"];
                this.columnLogoutTime = this.Columns["LogoutTime"];
            }

            /// <summary>
            /// Seven columns with ordinals 0 to 6. UserId is a plain int, and no constraint or
            /// relation links it to Users.Id.
            /// </summary>
            private void InitClass()
            {
                this.columnId = new DataColumn("Id", typeof(int), null, MappingType.Element);
                this.Columns.Add(this.columnId);
                this.columnGuid = new DataColumn("Guid", typeof(Guid), null, MappingType.Element);
                this.Columns.Add(this.columnGuid);
                this.columnUserId = new DataColumn("UserId", typeof(int), null, MappingType.Element);
                this.Columns.Add(this.columnUserId);
                this.columnMachine = new DataColumn("Machine", typeof(string), null, MappingType.Element);
                this.Columns.Add(this.columnMachine);
                this.columnProcessId = new DataColumn("ProcessId", typeof(int), null, MappingType.Element);
                this.Columns.Add(this.columnProcessId);
                this.columnLogonTime = new DataColumn("LogonTime", typeof(DateTime), null, MappingType.Element);
                this.Columns.Add(this.columnLogonTime);
                this.columnLogoutTime = new DataColumn("LogoutTime", typeof(DateTime), null, MappingType.Element);
                this.Columns.Add(this.columnLogoutTime);
                // Its own counter: generated Ids run -1, -2, -3, independently of the other two
                // tables.
                this.columnId.AutoIncrement = true;
                this.columnId.AutoIncrementSeed = -1;
                this.columnId.AutoIncrementStep = -1;
                this.columnId.AllowDBNull = false;
                this.columnGuid.AllowDBNull = false;
                this.columnUserId.AllowDBNull = false;
                this.columnMachine.AllowDBNull = false;
                this.columnProcessId.AllowDBNull = false;
                this.columnLogonTime.AllowDBNull = false;
                this.columnLogoutTime.AllowDBNull = false;
                // Id becomes the PrimaryKey, so Rows.Find by Id works and duplicates raise
                // ConstraintException.
                this.Constraints.Add(new UniqueConstraint("PK_LoggedOnUsers", new DataColumn[] { this.columnId }, true));
            }

            /// <summary>
            /// Ensures every row is a LoggedOnUsersRow so the casts in this class hold.
            /// </summary>
            protected override DataRow NewRowFromBuilder(DataRowBuilder builder)
            {
                return new LoggedOnUsersRow(builder);
            }

            /// <summary>
            /// Row class reported to DataTable for typed row arrays.
            /// </summary>
            protected override Type GetRowType()
            {
                return typeof(LoggedOnUsersRow);
            }

            /// <summary>
            /// Lazily yields every entry in Rows, Deleted rows included; reading a Deleted row's
            /// fields throws.
            /// </summary>
            public IEnumerator<LoggedOnUsersRow> GetEnumerator()
            {
                foreach (DataRow row in this.Rows)
                    yield return (LoggedOnUsersRow)row;
            }

            /// <summary>
            /// Non-generic enumerator required by IEnumerable&lt;T&gt;, forwarding to the typed
            /// one.
            /// </summary>
            System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
            {
                return this.GetEnumerator();
            }
        }

        public partial class LoggedOnUsersRow : DataRow
        {
            /// <summary>
            /// Owning table cached at creation; it is always a LoggedOnUsersDataTable, since only
            /// this table builds these rows.
            /// </summary>
            private LoggedOnUsersDataTable tableLoggedOnUsers;

            internal LoggedOnUsersRow(DataRowBuilder rb)
                : base(rb)
            {
                this.tableLoggedOnUsers = (LoggedOnUsersDataTable)this.Table;
            }

            /// <summary>
            /// Casts straight to int, so reading before a value exists throws InvalidCastException.
            /// </summary>
            public int Id
            {
                get { return (int)this[this.tableLoggedOnUsers.IdColumn]; }
                set { this[this.tableLoggedOnUsers.IdColumn] = value; }
            }

            public bool IsIdNull()
            {
                return this.IsNull(this.tableLoggedOnUsers.IdColumn);
            }

            public void SetIdNull()
            {
                this[this.tableLoggedOnUsers.IdColumn] = Convert.DBNull;
            }

            public Guid Guid
            {
                get { return (Guid)this[this.tableLoggedOnUsers.GuidColumn]; }
                set { this[this.tableLoggedOnUsers.GuidColumn] = value; }
            }

            public bool IsGuidNull()
            {
                return this.IsNull(this.tableLoggedOnUsers.GuidColumn);
            }

            public void SetGuidNull()
            {
                this[this.tableLoggedOnUsers.GuidColumn] = Convert.DBNull;
            }

            /// <summary>
            /// Holds whatever int is assigned. Nothing in this DataSet checks it against Users.Id,
            /// so a negative value from the Users counter is accepted too.
            /// </summary>
            public int UserId
            {
                get { return (int)this[this.tableLoggedOnUsers.UserIdColumn]; }
                set { this[this.tableLoggedOnUsers.UserIdColumn] = value; }
            }

            public bool IsUserIdNull()
            {
                return this.IsNull(this.tableLoggedOnUsers.UserIdColumn);
            }

            public void SetUserIdNull()
            {
                this[this.tableLoggedOnUsers.UserIdColumn] = Convert.DBNull;
            }

            /// <summary>
            /// Required here, unlike the nullable Machine column of ExternalLogins.
            /// </summary>
            public string Machine
            {
                get { return (string)this[this.tableLoggedOnUsers.MachineColumn]; }
                set { this[this.tableLoggedOnUsers.MachineColumn] = value; }
            }

            public bool IsMachineNull()
            {
                return this.IsNull(this.tableLoggedOnUsers.MachineColumn);
            }

            public void SetMachineNull()
            {
                this[this.tableLoggedOnUsers.MachineColumn] = Convert.DBNull;
            }

            /// <summary>
            /// Required int; any value, including zero or a negative one, is accepted.
            /// </summary>
            public int ProcessId
            {
                get { return (int)this[this.tableLoggedOnUsers.ProcessIdColumn]; }
                set { this[this.tableLoggedOnUsers.ProcessIdColumn] = value; }
            }

            public bool IsProcessIdNull()
            {
                return this.IsNull(this.tableLoggedOnUsers.ProcessIdColumn);
            }

            public void SetProcessIdNull()
            {
                this[this.tableLoggedOnUsers.ProcessIdColumn] = Convert.DBNull;
            }

            /// <summary>
            /// Required DateTime; nothing here compares it with LogoutTime.
            /// </summary>
            public DateTime LogonTime
            {
                get { return (DateTime)this[this.tableLoggedOnUsers.LogonTimeColumn]; }
                set { this[this.tableLoggedOnUsers.LogonTimeColumn] = value; }
            }

            public bool IsLogonTimeNull()
            {
                return this.IsNull(this.tableLoggedOnUsers.LogonTimeColumn);
            }

            public void SetLogonTimeNull()
            {
                this[this.tableLoggedOnUsers.LogonTimeColumn] = Convert.DBNull;
            }

            /// <summary>
            /// Also required, so a row cannot be added without a LogoutTime value.
            /// </summary>
            public DateTime LogoutTime
            {
                get { return (DateTime)this[this.tableLoggedOnUsers.LogoutTimeColumn]; }
                set { this[this.tableLoggedOnUsers.LogoutTimeColumn] = value; }
            }

            public bool IsLogoutTimeNull()
            {
                return this.IsNull(this.tableLoggedOnUsers.LogoutTimeColumn);
            }

            /// <summary>
            /// LogoutTime is required, so a row already in the table refuses this with
            /// NoNullAllowedException.
            /// </summary>
            public void SetLogoutTimeNull()
            {
                this[this.tableLoggedOnUsers.LogoutTimeColumn] = Convert.DBNull;
            }
        }
    }
}
