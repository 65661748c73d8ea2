// Typed DataSet of the subjects (subjects, persons, employees, contractors, their contacts, post office addresses, tele-IT contacts, banking infos and accounts, element links; Elements and ElementExAttributes of the struct facades as tables it does not own, for joins), written from what the code reads of it; its .xsd is lost.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Runtime.Serialization;
using Lorvomex.Common.Defs;

namespace Lorvomex.Common.Subjects
{
    [Serializable]
    [DesignerCategory("code")]
    public partial class DSSubjects : DataSet
    {
        /// <summary>
        /// Each of these twenty fields holds one typed table, so the properties below can return a
        /// table without looking it up by name. The constructor fills the fields as it builds the
        /// tables, and InitVars refills them from Tables by name. A field is correct only while it
        /// is the same object that Tables holds under its name.
        /// </summary>
        private SubjectsDataTable tableSubjects;
        private PersonsDataTable tablePersons;
        private EmployeesDataTable tableEmployees;
        private ContractorsDataTable tableContractors;
        private PersonsContractorsDataTable tablePersonsContractors;
        private ContactsDataTable tableContacts;
        private PostOfficeAddressesDataTable tablePostOfficeAddresses;
        private TeleItContactsDataTable tableTeleItContacts;
        private BankingInfosDataTable tableBankingInfos;
        private AccountsDataTable tableAccounts;
        private PersonElementsDataTable tablePersonElements;
        private EmployeesElementsDataTable tableEmployeesElements;
        private ContractorsElementsDataTable tableContractorsElements;
        /// <summary>
        /// DContractors, DEmployees and GukView are the three tables here with no primary key and
        /// no auto-increment column. None of them has a FindBy method, and their rows may repeat.
        /// </summary>
        private DContractorsDataTable tableDContractors;
        private DEmployeesDataTable tableDEmployees;
        /// <summary>
        /// Elements and ElementExAttributes are keyed on ElementId and ElementExAttrId rather than
        /// Id. Accounts.ElementId and ElementExAttributes.ElementId hold int values under the same
        /// column name, but nothing in this class ties them together.
        /// </summary>
        private ElementsDataTable tableElements;
        private ElementExAttributesDataTable tableElementExAttributes;
        private GukViewDataTable tableGukView;
        private PersonUsersDataTable tablePersonUsers;
        private UsersDataTable tableUsers;

        /// <summary>
        /// Builds the whole empty schema in one pass. Each typed table's constructor names its
        /// table and defines its columns and key, and this constructor adds the tables to Tables
        /// one after another. Adding a table whose name is already in Tables would make Add throw,
        /// so the twenty names must stay distinct.
        /// </summary>
        public DSSubjects()
        {
            // DataSetName becomes the root element name when the DataSet is written as XML.
            this.DataSetName = "DSSubjects";
            // The order of the Add calls fixes each table's position in Tables: Subjects is
            // Tables[0], Persons Tables[1], and so on up to Users at Tables[19]. Any code that
            // reads tables by index depends on this order.
            this.tableSubjects = new SubjectsDataTable();
            // Each table is added right after it is created, so its field and its Tables entry are
            // the same object from the start.
            this.Tables.Add(this.tableSubjects);
            this.tablePersons = new PersonsDataTable();
            this.Tables.Add(this.tablePersons);
            this.tableEmployees = new EmployeesDataTable();
            this.Tables.Add(this.tableEmployees);
            this.tableContractors = new ContractorsDataTable();
            this.Tables.Add(this.tableContractors);
            this.tablePersonsContractors = new PersonsContractorsDataTable();
            this.Tables.Add(this.tablePersonsContractors);
            this.tableContacts = new ContactsDataTable();
            this.Tables.Add(this.tableContacts);
            this.tablePostOfficeAddresses = new PostOfficeAddressesDataTable();
            this.Tables.Add(this.tablePostOfficeAddresses);
            this.tableTeleItContacts = new TeleItContactsDataTable();
            this.Tables.Add(this.tableTeleItContacts);
            this.tableBankingInfos = new BankingInfosDataTable();
            this.Tables.Add(this.tableBankingInfos);
            this.tableAccounts = new AccountsDataTable();
            this.Tables.Add(this.tableAccounts);
            this.tablePersonElements = new PersonElementsDataTable();
            this.Tables.Add(this.tablePersonElements);
            this.tableEmployeesElements = new EmployeesElementsDataTable();
            this.Tables.Add(this.tableEmployeesElements);
            this.tableContractorsElements = new ContractorsElementsDataTable();
            this.Tables.Add(this.tableContractorsElements);
            // DContractors and DEmployees are added like the others but have no key, so rows put
            // into them are never checked for uniqueness.
            this.tableDContractors = new DContractorsDataTable();
            this.Tables.Add(this.tableDContractors);
            this.tableDEmployees = new DEmployeesDataTable();
            this.Tables.Add(this.tableDEmployees);
            // This constructor adds tables only. Links between Elements and Accounts (through
            // ElementId) or the element link tables (through ElementGuid) therefore depend on the
            // values that get filled in, not on any relation set up here.
            this.tableElements = new ElementsDataTable();
            this.Tables.Add(this.tableElements);
            this.tableElementExAttributes = new ElementExAttributesDataTable();
            this.Tables.Add(this.tableElementExAttributes);
            // GukView is added with no columns at all, because its own constructor defines none.
            this.tableGukView = new GukViewDataTable();
            this.Tables.Add(this.tableGukView);
            this.tablePersonUsers = new PersonUsersDataTable();
            this.Tables.Add(this.tablePersonUsers);
            this.tableUsers = new UsersDataTable();
            this.Tables.Add(this.tableUsers);
        }

        /// <summary>
        /// Returns the cached field, not a fresh lookup in Tables. If a table in Tables is replaced
        /// and InitVars is not called, this property keeps returning the previous table object.
        /// </summary>
        public SubjectsDataTable Subjects
        {
            get { return this.tableSubjects; }
        }

        public PersonsDataTable Persons
        {
            get { return this.tablePersons; }
        }

        public EmployeesDataTable Employees
        {
            get { return this.tableEmployees; }
        }

        public ContractorsDataTable Contractors
        {
            get { return this.tableContractors; }
        }

        public PersonsContractorsDataTable PersonsContractors
        {
            get { return this.tablePersonsContractors; }
        }

        public ContactsDataTable Contacts
        {
            get { return this.tableContacts; }
        }

        public PostOfficeAddressesDataTable PostOfficeAddresses
        {
            get { return this.tablePostOfficeAddresses; }
        }

        public TeleItContactsDataTable TeleItContacts
        {
            get { return this.tableTeleItContacts; }
        }

        public BankingInfosDataTable BankingInfos
        {
            get { return this.tableBankingInfos; }
        }

        public AccountsDataTable Accounts
        {
            get { return this.tableAccounts; }
        }

        public PersonElementsDataTable PersonElements
        {
            get { return this.tablePersonElements; }
        }

        public EmployeesElementsDataTable EmployeesElements
        {
            get { return this.tableEmployeesElements; }
        }

        public ContractorsElementsDataTable ContractorsElements
        {
            get { return this.tableContractorsElements; }
        }

        public DContractorsDataTable DContractors
        {
            get { return this.tableDContractors; }
        }

        public DEmployeesDataTable DEmployees
        {
            get { return this.tableDEmployees; }
        }

        /// <summary>
        /// The same caching rule applies to Elements, which is the table its FindByElementId
        /// searches, keyed on ElementId rather than Id.
        /// </summary>
        public ElementsDataTable Elements
        {
            get { return this.tableElements; }
        }

        public ElementExAttributesDataTable ElementExAttributes
        {
            get { return this.tableElementExAttributes; }
        }

        public GukViewDataTable GukView
        {
            get { return this.tableGukView; }
        }

        public PersonUsersDataTable PersonUsers
        {
            get { return this.tablePersonUsers; }
        }

        public UsersDataTable Users
        {
            get { return this.tableUsers; }
        }

        /// <summary>
        /// Makes a schema-only copy. base.Clone creates a new DSSubjects and fills its Tables with
        /// empty copies of this DataSet's tables. The cast holds because the copy is created as an
        /// instance of this class.
        /// </summary>
        public override DataSet Clone()
        {
            DSSubjects cln = (DSSubjects)base.Clone();
            // The copy's fields still hold the tables its own constructor created, which need not
            // be the tables now in its Tables. InitVars points each field at the table of the
            // matching name; without this call, the copy's properties could return tables that are
            // not part of the copy.
            cln.InitVars();
            // The caller receives the copy typed as DataSet and must cast it back to DSSubjects to
            // use the typed properties.
            return cln;
        }

        /// <summary>
        /// Rebinds every table field by name. A name not found in Tables leaves that field null, so
        /// the matching property returns null. A table under that name that is not of the typed
        /// class makes the cast throw InvalidCastException.
        /// </summary>
        internal void InitVars()
        {
            // Each string must equal the TableName that the typed table sets in its own
            // constructor, for example "Subjects" both here and in SubjectsDataTable. Changing
            // only one side leaves this field null.
            this.tableSubjects = (SubjectsDataTable)this.Tables["Subjects"];
            this.tablePersons = (PersonsDataTable)this.Tables["Persons"];
            this.tableEmployees = (EmployeesDataTable)this.Tables["Employees"];
            this.tableContractors = (ContractorsDataTable)this.Tables["Contractors"];
            this.tablePersonsContractors = (PersonsContractorsDataTable)this.Tables["PersonsContractors"];
            this.tableContacts = (ContactsDataTable)this.Tables["Contacts"];
            this.tablePostOfficeAddresses = (PostOfficeAddressesDataTable)this.Tables["PostOfficeAddresses"];
            this.tableTeleItContacts = (TeleItContactsDataTable)this.Tables["TeleItContacts"];
            this.tableBankingInfos = (BankingInfosDataTable)this.Tables["BankingInfos"];
            this.tableAccounts = (AccountsDataTable)this.Tables["Accounts"];
            this.tablePersonElements = (PersonElementsDataTable)this.Tables["PersonElements"];
            this.tableEmployeesElements = (EmployeesElementsDataTable)this.Tables["EmployeesElements"];
            this.tableContractorsElements = (ContractorsElementsDataTable)this.Tables["ContractorsElements"];
            this.tableDContractors = (DContractorsDataTable)this.Tables["DContractors"];
            this.tableDEmployees = (DEmployeesDataTable)this.Tables["DEmployees"];
            // Elements and ElementExAttributes are found the same way, so whatever code fills them
            // must keep those two names exactly, or typed access to them is lost.
            this.tableElements = (ElementsDataTable)this.Tables["Elements"];
            this.tableElementExAttributes = (ElementExAttributesDataTable)this.Tables["ElementExAttributes"];
            // For GukView this lookup only recovers the table object; that table has no column
            // fields, so nothing else needs rebinding.
            this.tableGukView = (GukViewDataTable)this.Tables["GukView"];
            this.tablePersonUsers = (PersonUsersDataTable)this.Tables["PersonUsers"];
            this.tableUsers = (UsersDataTable)this.Tables["Users"];
        }

        [DALExtendedProp(DalManaged = true, Persistent = true, Owner = true, ProvideHistory = HistoryType.None, Synchronizable = true, Version = 1, AllowDBNullColumns = new string[] { "PersonGuid", "ContractorGuid", "ContactGuid", "Name" })]
        [Serializable]
        public partial class SubjectsDataTable : DataTable, IEnumerable<SubjectsRow>
        {
            // SubjectsDataTable holds one row per subject: an int Id key, a required Guid, three
            // optional Guid links (PersonGuid, ContractorGuid, ContactGuid) and an optional Name
            // string. Only Id and Guid refuse DBNull; the other four columns keep the DataColumn
            // default and accept it. The six fields cache the columns so that typed rows can reach
            // them without lookups by name.
            private DataColumn columnId;
            private DataColumn columnGuid;
            private DataColumn columnPersonGuid;
            // ContractorGuid and ContactGuid, like PersonGuid, are plain Guid columns. No
            // constraint links them to the Contractors or Contacts tables, so a value may name a
            // row that is not loaded.
            private DataColumn columnContractorGuid;
            private DataColumn columnContactGuid;
            private DataColumn columnName;

            // The parameterless constructor builds the schema itself; the serialization
            // constructor below restores it from the stream instead.
            public SubjectsDataTable()
            {
                // The name is set before anything else, because DSSubjects.InitVars finds this
                // table again by exactly "Subjects".
                this.TableName = "Subjects";
                // InitClass runs between BeginInit and EndInit, the table's ISupportInitialize
                // calls, so all column and key setup counts as a single initialization of the
                // table.
                this.BeginInit();
                this.InitClass();
                this.EndInit();
            }

            // Used when a serialized table is rebuilt. base(info, context) restores the columns,
            // constraints and rows, and InitClass does not run, so the column fields start out
            // null.
            protected SubjectsDataTable(SerializationInfo info, StreamingContext context)
                : base(info, context)
            {
                // Rebinds the six column fields by name to the restored columns. Without this
                // call, the typed column properties and every row accessor would be handed a null
                // column.
                this.InitVars();
            }

            // The column properties return the cached DataColumn objects for code that needs the
            // column itself, for example to index a row or to bind. They are valid only after
            // InitClass or InitVars has run.
            public DataColumn IdColumn
            {
                get { return this.columnId; }
            }

            public DataColumn GuidColumn
            {
                get { return this.columnGuid; }
            }

            public DataColumn PersonGuidColumn
            {
                get { return this.columnPersonGuid; }
            }

            public DataColumn ContractorGuidColumn
            {
                get { return this.columnContractorGuid; }
            }

            public DataColumn ContactGuidColumn
            {
                get { return this.columnContactGuid; }
            }

            public DataColumn NameColumn
            {
                get { return this.columnName; }
            }

            // Count equals Rows.Count. Rows marked Deleted stay in Rows until AcceptChanges and
            // are counted as well. Browsable(false) keeps this property out of designer property
            // grids.
            [Browsable(false)]
            public int Count
            {
                get { return this.Rows.Count; }
            }

            // Positional access cast to SubjectsRow. An index below zero, or at Count or beyond,
            // makes the row collection throw IndexOutOfRangeException. The cast holds because
            // NewRowFromBuilder builds every row of this table.
            public SubjectsRow this[int index]
            {
                get { return (SubjectsRow)this.Rows[index]; }
            }

            // Adds a row made by NewSubjectsRow. Guid must be set first, because a row with a
            // DBNull Guid is refused. Rows.Add also refuses a row that is already in a table. An
            // Id equal to one already present breaks PK_Subjects and throws ConstraintException
            // while constraints are enforced.
            public void AddSubjectsRow(SubjectsRow row)
            {
                this.Rows.Add(row);
            }

            // Returns a detached row. Id already holds the next auto-increment value (-1 on the
            // first call, then -2, -3 and so on), and every other column is DBNull. The number is
            // used up even if the row is never added, so the Ids in the table can skip values.
            public SubjectsRow NewSubjectsRow()
            {
                return (SubjectsRow)this.NewRow();
            }

            // Takes the row out of Rows entirely. Unlike calling Delete on the row, no Deleted
            // state is left behind, so change tracking such as GetChanges will not report the
            // removal. A row that is not in this table makes Remove throw.
            public void RemoveSubjectsRow(SubjectsRow row)
            {
                this.Rows.Remove(row);
            }

            // Looks the Id up through the primary key set by PK_Subjects and returns null when no
            // row has that Id. Example: on an empty table, after NewSubjectsRow and
            // AddSubjectsRow, FindById(-1) returns that row and FindById(1) returns null.
            public SubjectsRow FindById(int Id)
            {
                return (SubjectsRow)this.Rows.Find(new object[] { Id });
            }

            // Copies the schema only, with no rows. base.Clone creates the copy through
            // CreateInstance, so the cast to SubjectsDataTable holds.
            public override DataTable Clone()
            {
                SubjectsDataTable cln = (SubjectsDataTable)base.Clone();
                // The copy's constructor ran InitClass, but base.Clone sets up the copy's columns
                // from this table. The fields are therefore rebound by name to the columns the
                // copy actually holds, so its typed accessors use its own columns.
                cln.InitVars();
                return cln;
            }

            // DataTable calls this whenever it needs a new table of the same kind, as in Clone and
            // Copy, so those copies stay SubjectsDataTable and keep the typed members.
            protected override DataTable CreateInstance()
            {
                return new SubjectsDataTable();
            }

            // Binds each column field to the column of that name in Columns; a name that is not
            // present leaves the field null. These names must match the ones InitClass gives the
            // columns.
            internal void InitVars()
            {
                this.columnId = this.Columns["Id"];
                this.columnGuid = this.Columns["Guid"];
                this.columnPersonGuid = this.Columns["PersonGuid"];
                this.columnContractorGuid = this.Columns["ContractorGuid"];
                this.columnContactGuid = this.Columns["ContactGuid"];
                this.columnName = this.Columns["Name"];
            }

            // Defines the schema: six columns in a fixed order, then the Id and Guid rules and the
            // key. Each column is added right after it is created, so the field and the Columns
            // entry are the same object.
            private void InitClass()
            {
                // MappingType.Element writes each column as an XML element of the row rather than
                // as an attribute when the table is written as XML.
                this.columnId = new DataColumn("Id", typeof(int), null, MappingType.Element);
                this.Columns.Add(this.columnId);
                this.columnGuid = new DataColumn("Guid", typeof(Guid), null, MappingType.Element);
                this.Columns.Add(this.columnGuid);
                this.columnPersonGuid = new DataColumn("PersonGuid", typeof(Guid), null, MappingType.Element);
                this.Columns.Add(this.columnPersonGuid);
                this.columnContractorGuid = new DataColumn("ContractorGuid", typeof(Guid), null, MappingType.Element);
                this.Columns.Add(this.columnContractorGuid);
                this.columnContactGuid = new DataColumn("ContactGuid", typeof(Guid), null, MappingType.Element);
                this.Columns.Add(this.columnContactGuid);
                // Name is the only string column. Its DBNull and an empty string are separate
                // states: IsNameNull is false for "".
                this.columnName = new DataColumn("Name", typeof(string), null, MappingType.Element);
                this.Columns.Add(this.columnName);
                // Id numbers itself downward from -1, with step -1. The first row created gets -1
                // and the second -2, so Ids made here are always negative and can never equal a
                // zero or positive Id already loaded into the table.
                this.columnId.AutoIncrement = true;
                this.columnId.AutoIncrementSeed = -1;
                this.columnId.AutoIncrementStep = -1;
                // Id and Guid are the only two columns that refuse DBNull here; PersonGuid,
                // ContractorGuid, ContactGuid and Name keep AllowDBNull true.
                this.columnId.AllowDBNull = false;
                this.columnGuid.AllowDBNull = false;
                // The final true makes this unique constraint the table's primary key on Id, which
                // Rows.Find and FindById rely on. Without a primary key, Find throws
                // MissingPrimaryKeyException.
                this.Constraints.Add(new UniqueConstraint("PK_Subjects", new DataColumn[] { this.columnId }, true));
            }

            // DataTable calls this for every row it creates, so NewRow, loading and merging all
            // produce SubjectsRow objects; the casts throughout this class depend on it.
            protected override DataRow NewRowFromBuilder(DataRowBuilder builder)
            {
                return new SubjectsRow(builder);
            }

            // Reports the row class, so the row arrays the table builds itself, such as the result
            // of Select, are created as SubjectsRow arrays.
            protected override Type GetRowType()
            {
                return typeof(SubjectsRow);
            }

            // Yields rows in Rows order, Deleted rows included. Reading a field of a Deleted row
            // throws, so callers should check RowState. Adding or removing rows during the loop
            // makes the underlying enumerator throw.
            public IEnumerator<SubjectsRow> GetEnumerator()
            {
                foreach (DataRow row in this.Rows)
                    yield return (SubjectsRow)row;
            }

            // The non-generic form forwards to the typed enumerator, so non-generic foreach and
            // LINQ see the same sequence.
            System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
            {
                return this.GetEnumerator();
            }
        }

        public partial class SubjectsRow : DataRow
        {
            /// <summary>
            /// Caches the owning typed table so each accessor reaches its column object directly.
            /// It is set once, in the constructor.
            /// </summary>
            private SubjectsDataTable tableSubjects;

            /// <summary>
            /// Internal, so only NewRowFromBuilder of this table builds these rows, using the
            /// DataRowBuilder that DataTable passes in.
            /// </summary>
            internal SubjectsRow(DataRowBuilder rb)
                : base(rb)
            {
                // base(rb) has already attached the row to its table, so this cast yields the
                // SubjectsDataTable that is creating the row.
                this.tableSubjects = (SubjectsDataTable)this.Table;
            }

            /// <summary>
            /// Unboxes the stored int. NewRow fills Id, so right after NewSubjectsRow this reads
            /// the assigned value, for example -1; it throws only after SetIdNull.
            /// </summary>
            public int Id
            {
                get { return (int)this[this.tableSubjects.IdColumn]; }
                set { this[this.tableSubjects.IdColumn] = value; }
            }

            /// <summary>
            /// Returns true only after SetIdNull, since every new row gets an Id when it is
            /// created.
            /// </summary>
            public bool IsIdNull()
            {
                return this.IsNull(this.tableSubjects.IdColumn);
            }

            /// <summary>
            /// The table refuses a row whose Id is DBNull, because Id has AllowDBNull false.
            /// </summary>
            public void SetIdNull()
            {
                this[this.tableSubjects.IdColumn] = Convert.DBNull;
            }

            /// <summary>
            /// Guid has no default, so on a new row it is DBNull and this getter throws
            /// InvalidCastException until a value is set.
            /// </summary>
            public Guid Guid
            {
                get { return (Guid)this[this.tableSubjects.GuidColumn]; }
                set { this[this.tableSubjects.GuidColumn] = value; }
            }

            public bool IsGuidNull()
            {
                return this.IsNull(this.tableSubjects.GuidColumn);
            }

            /// <summary>
            /// Guid refuses DBNull, so after this call the row cannot stay in, or enter, the table
            /// until a Guid is set again.
            /// </summary>
            public void SetGuidNull()
            {
                this[this.tableSubjects.GuidColumn] = Convert.DBNull;
            }

            /// <summary>
            /// PersonGuid may be DBNull. Read it only after IsPersonGuidNull returns false, or the
            /// unboxing cast throws InvalidCastException. The value is a plain Guid; nothing here
            /// checks that a Persons row with that Guid exists.
            /// </summary>
            public Guid PersonGuid
            {
                get { return (Guid)this[this.tableSubjects.PersonGuidColumn]; }
                set { this[this.tableSubjects.PersonGuidColumn] = value; }
            }

            public bool IsPersonGuidNull()
            {
                return this.IsNull(this.tableSubjects.PersonGuidColumn);
            }

            public void SetPersonGuidNull()
            {
                this[this.tableSubjects.PersonGuidColumn] = Convert.DBNull;
            }

            /// <summary>
            /// ContractorGuid follows the same rule: check IsContractorGuidNull first, since a
            /// DBNull value makes the cast throw.
            /// </summary>
            public Guid ContractorGuid
            {
                get { return (Guid)this[this.tableSubjects.ContractorGuidColumn]; }
                set { this[this.tableSubjects.ContractorGuidColumn] = value; }
            }

            public bool IsContractorGuidNull()
            {
                return this.IsNull(this.tableSubjects.ContractorGuidColumn);
            }

            public void SetContractorGuidNull()
            {
                this[this.tableSubjects.ContractorGuidColumn] = Convert.DBNull;
            }

            /// <summary>
            /// ContactGuid is also optional, and a DBNull value makes this getter throw.
            /// </summary>
            public Guid ContactGuid
            {
                get { return (Guid)this[this.tableSubjects.ContactGuidColumn]; }
                set { this[this.tableSubjects.ContactGuidColumn] = value; }
            }

            public bool IsContactGuidNull()
            {
                return this.IsNull(this.tableSubjects.ContactGuidColumn);
            }

            public void SetContactGuidNull()
            {
                this[this.tableSubjects.ContactGuidColumn] = Convert.DBNull;
            }

            /// <summary>
            /// The cast to string throws InvalidCastException when Name is DBNull, so test
            /// IsNameNull before reading.
            /// </summary>
            public string Name
            {
                get { return (string)this[this.tableSubjects.NameColumn]; }
                set { this[this.tableSubjects.NameColumn] = value; }
            }

            public bool IsNameNull()
            {
                return this.IsNull(this.tableSubjects.NameColumn);
            }

            public void SetNameNull()
            {
                this[this.tableSubjects.NameColumn] = Convert.DBNull;
            }
        }

        [DALExtendedProp(DalManaged = true, Persistent = true, Owner = true, ProvideHistory = HistoryType.None, Synchronizable = true, Version = 1, AllowDBNullColumns = new string[] { "MainElement", "ContactGuid", "BankingInfoGuid", "BirthDate", "Firstname", "SecondName", "Surname", "StringIdent", "DualStringIdent1", "DualStringIdent2", "Note", "ExcludedFromAnonymization", "Anonymized", "DataSourceName", "DataSourceAddress", "DataProcessingAgree", "DataMarketingProcessingAgree" })]
        [Serializable]
        public partial class PersonsDataTable : DataTable, IEnumerable<PersonsRow>
        {
            // PersonsDataTable has nineteen columns: an int Id key, a required Guid, three Guid
            // links (MainElement, ContactGuid, BankingInfoGuid), a DateTime BirthDate, three name
            // strings, StringIdent with DualStringIdent1 and 2, Note, four bool flags and two
            // data-source strings. Only Id and Guid refuse DBNull, so each bool flag has three
            // states: true, false and DBNull.
            private DataColumn columnId;
            private DataColumn columnGuid;
            // MainElement is typed Guid, unlike the int ElementId key of the Elements table, so
            // matching a person to an element goes through Elements.Guid.
            private DataColumn columnMainElement;
            private DataColumn columnContactGuid;
            private DataColumn columnBankingInfoGuid;
            private DataColumn columnBirthDate;
            private DataColumn columnFirstname;
            private DataColumn columnSecondName;
            private DataColumn columnSurname;
            private DataColumn columnStringIdent;
            private DataColumn columnDualStringIdent1;
            private DataColumn columnDualStringIdent2;
            private DataColumn columnNote;
            // ExcludedFromAnonymization, Anonymized and the two Agree flags are bool columns with
            // no default value, so DBNull means "not set" and is distinct from false.
            private DataColumn columnExcludedFromAnonymization;
            private DataColumn columnAnonymized;
            private DataColumn columnDataSourceName;
            private DataColumn columnDataSourceAddress;
            private DataColumn columnDataProcessingAgree;
            private DataColumn columnDataMarketingProcessingAgree;

            // Builds the nineteen-column schema through InitClass, exactly as the other typed
            // tables do.
            public PersonsDataTable()
            {
                // Must stay "Persons", the key DSSubjects.InitVars uses to find this table.
                this.TableName = "Persons";
                this.BeginInit();
                this.InitClass();
                this.EndInit();
            }

            // Restores a serialized Persons table. InitClass is skipped, so the column fields are
            // filled only by the InitVars call below.
            protected PersonsDataTable(SerializationInfo info, StreamingContext context)
                : base(info, context)
            {
                // Without this rebinding, every PersonsRow accessor would be handed a null column
                // after deserialization.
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

            public DataColumn MainElementColumn
            {
                get { return this.columnMainElement; }
            }

            public DataColumn ContactGuidColumn
            {
                get { return this.columnContactGuid; }
            }

            public DataColumn BankingInfoGuidColumn
            {
                get { return this.columnBankingInfoGuid; }
            }

            public DataColumn BirthDateColumn
            {
                get { return this.columnBirthDate; }
            }

            public DataColumn FirstnameColumn
            {
                get { return this.columnFirstname; }
            }

            public DataColumn SecondNameColumn
            {
                get { return this.columnSecondName; }
            }

            public DataColumn SurnameColumn
            {
                get { return this.columnSurname; }
            }

            public DataColumn StringIdentColumn
            {
                get { return this.columnStringIdent; }
            }

            public DataColumn DualStringIdent1Column
            {
                get { return this.columnDualStringIdent1; }
            }

            public DataColumn DualStringIdent2Column
            {
                get { return this.columnDualStringIdent2; }
            }

            public DataColumn NoteColumn
            {
                get { return this.columnNote; }
            }

            public DataColumn ExcludedFromAnonymizationColumn
            {
                get { return this.columnExcludedFromAnonymization; }
            }

            public DataColumn AnonymizedColumn
            {
                get { return this.columnAnonymized; }
            }

            public DataColumn DataSourceNameColumn
            {
                get { return this.columnDataSourceName; }
            }

            public DataColumn DataSourceAddressColumn
            {
                get { return this.columnDataSourceAddress; }
            }

            public DataColumn DataProcessingAgreeColumn
            {
                get { return this.columnDataProcessingAgree; }
            }

            public DataColumn DataMarketingProcessingAgreeColumn
            {
                get { return this.columnDataMarketingProcessingAgree; }
            }

            // Includes rows marked Deleted that are still waiting for AcceptChanges.
            [Browsable(false)]
            public int Count
            {
                get { return this.Rows.Count; }
            }

            // Throws IndexOutOfRangeException for an index outside 0 to Count - 1.
            public PersonsRow this[int index]
            {
                get { return (PersonsRow)this.Rows[index]; }
            }

            // Only Guid must be set before adding, since it is the one required column without a
            // value; Id already has one. A duplicate Id throws ConstraintException while
            // constraints are enforced.
            public void AddPersonsRow(PersonsRow row)
            {
                this.Rows.Add(row);
            }

            // Example: if three Persons rows have already been created, this row gets Id -4, and
            // its Guid, names, BirthDate and flags all start as DBNull.
            public PersonsRow NewPersonsRow()
            {
                return (PersonsRow)this.NewRow();
            }

            // Removes the row with no Deleted state left behind, so the removal does not appear
            // among the table's changes.
            public void RemovePersonsRow(PersonsRow row)
            {
                this.Rows.Remove(row);
            }

            // Returns null when no Persons row has this Id; a negative Id finds only rows created
            // in memory by NewPersonsRow, or rows loaded with negative Ids.
            public PersonsRow FindById(int Id)
            {
                return (PersonsRow)this.Rows.Find(new object[] { Id });
            }

            // Gives an empty Persons table with the same columns and key.
            public override DataTable Clone()
            {
                PersonsDataTable cln = (PersonsDataTable)base.Clone();
                // Rebinds the nineteen column fields to the copy's own columns, so its accessors
                // do not point at this table's columns.
                cln.InitVars();
                return cln;
            }

            // Keeps Clone and Copy results typed as PersonsDataTable.
            protected override DataTable CreateInstance()
            {
                return new PersonsDataTable();
            }

            // All nineteen names must match those in InitClass; a name that differs leaves its
            // field null and breaks the matching accessors.
            internal void InitVars()
            {
                this.columnId = this.Columns["Id"];
                this.columnGuid = this.Columns["Guid"];
                this.columnMainElement = this.Columns["MainElement"];
                this.columnContactGuid = this.Columns["ContactGuid"];
                this.columnBankingInfoGuid = this.Columns["BankingInfoGuid"];
                this.columnBirthDate = this.Columns["BirthDate"];
                this.columnFirstname = this.Columns["Firstname"];
                this.columnSecondName = this.Columns["SecondName"];
                this.columnSurname = this.Columns["Surname"];
                this.columnStringIdent = this.Columns["StringIdent"];
                this.columnDualStringIdent1 = this.Columns["DualStringIdent1"];
                this.columnDualStringIdent2 = this.Columns["DualStringIdent2"];
                this.columnNote = this.Columns["Note"];
                this.columnExcludedFromAnonymization = this.Columns["ExcludedFromAnonymization"];
                this.columnAnonymized = this.Columns["Anonymized"];
                this.columnDataSourceName = this.Columns["DataSourceName"];
                this.columnDataSourceAddress = this.Columns["DataSourceAddress"];
                this.columnDataProcessingAgree = this.Columns["DataProcessingAgree"];
                this.columnDataMarketingProcessingAgree = this.Columns["DataMarketingProcessingAgree"];
            }

            // Columns are created and added in order, which sets their positions in ItemArray: Id
            // at 0, Guid at 1, MainElement at 2, and so on up to DataMarketingProcessingAgree at
            // 18.
            private void InitClass()
            {
                this.columnId = new DataColumn("Id", typeof(int), null, MappingType.Element);
                this.Columns.Add(this.columnId);
                this.columnGuid = new DataColumn("Guid", typeof(Guid), null, MappingType.Element);
                this.Columns.Add(this.columnGuid);
                this.columnMainElement = new DataColumn("MainElement", typeof(Guid), null, MappingType.Element);
                this.Columns.Add(this.columnMainElement);
                this.columnContactGuid = new DataColumn("ContactGuid", typeof(Guid), null, MappingType.Element);
                this.Columns.Add(this.columnContactGuid);
                this.columnBankingInfoGuid = new DataColumn("BankingInfoGuid", typeof(Guid), null, MappingType.Element);
                this.Columns.Add(this.columnBankingInfoGuid);
                // BirthDate holds full DateTime values; nothing here strips the time of day or
                // checks the range.
                this.columnBirthDate = new DataColumn("BirthDate", typeof(DateTime), null, MappingType.Element);
                this.Columns.Add(this.columnBirthDate);
                this.columnFirstname = new DataColumn("Firstname", typeof(string), null, MappingType.Element);
                this.Columns.Add(this.columnFirstname);
                this.columnSecondName = new DataColumn("SecondName", typeof(string), null, MappingType.Element);
                this.Columns.Add(this.columnSecondName);
                this.columnSurname = new DataColumn("Surname", typeof(string), null, MappingType.Element);
                this.Columns.Add(this.columnSurname);
                this.columnStringIdent = new DataColumn("StringIdent", typeof(string), null, MappingType.Element);
                this.Columns.Add(this.columnStringIdent);
                this.columnDualStringIdent1 = new DataColumn("DualStringIdent1", typeof(string), null, MappingType.Element);
                this.Columns.Add(this.columnDualStringIdent1);
                this.columnDualStringIdent2 = new DataColumn("DualStringIdent2", typeof(string), null, MappingType.Element);
                this.Columns.Add(this.columnDualStringIdent2);
                this.columnNote = new DataColumn("Note", typeof(string), null, MappingType.Element);
                this.Columns.Add(this.columnNote);
                // The four flags are added without DefaultValue, so a new row leaves them DBNull
                // rather than false.
                this.columnExcludedFromAnonymization = new DataColumn("ExcludedFromAnonymization", typeof(bool), null, MappingType.Element);
                this.Columns.Add(this.columnExcludedFromAnonymization);
                this.columnAnonymized = new DataColumn("Anonymized", typeof(bool), null, MappingType.Element);
                this.Columns.Add(this.columnAnonymized);
                this.columnDataSourceName = new DataColumn("DataSourceName", typeof(string), null, MappingType.Element);
                this.Columns.Add(this.columnDataSourceName);
                this.columnDataSourceAddress = new DataColumn("DataSourceAddress", typeof(string), null, MappingType.Element);
                this.Columns.Add(this.columnDataSourceAddress);
                this.columnDataProcessingAgree = new DataColumn("DataProcessingAgree", typeof(bool), null, MappingType.Element);
                this.Columns.Add(this.columnDataProcessingAgree);
                this.columnDataMarketingProcessingAgree = new DataColumn("DataMarketingProcessingAgree", typeof(bool), null, MappingType.Element);
                this.Columns.Add(this.columnDataMarketingProcessingAgree);
                // Same downward numbering as Subjects: -1, -2, -3 for rows created in turn.
                this.columnId.AutoIncrement = true;
                this.columnId.AutoIncrementSeed = -1;
                this.columnId.AutoIncrementStep = -1;
                // Id and Guid are the only required columns; the attribute's list of nullable
                // columns names the other seventeen.
                this.columnId.AllowDBNull = false;
                this.columnGuid.AllowDBNull = false;
                // Makes Id the primary key, so FindById works and a duplicate Id is rejected.
                this.Constraints.Add(new UniqueConstraint("PK_Persons", new DataColumn[] { this.columnId }, true));
            }

            // Every row DataTable creates for Persons is a PersonsRow, which keeps the indexer and
            // enumerator casts valid.
            protected override DataRow NewRowFromBuilder(DataRowBuilder builder)
            {
                return new PersonsRow(builder);
            }

            // Lets row arrays the table builds, as from Select, be PersonsRow arrays.
            protected override Type GetRowType()
            {
                return typeof(PersonsRow);
            }

            // Enumerates Deleted rows too, so check RowState before reading fields in the loop.
            public IEnumerator<PersonsRow> GetEnumerator()
            {
                foreach (DataRow row in this.Rows)
                    yield return (PersonsRow)row;
            }

            // Forwards the non-generic enumerator to the typed one.
            System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
            {
                return this.GetEnumerator();
            }
        }

        public partial class PersonsRow : DataRow
        {
            /// <summary>
            /// PersonsRow wraps one record of PersonsDataTable. Its accessors read and write
            /// through the cached column objects, so they depend on the table's fields having been
            /// bound by InitClass or InitVars.
            /// </summary>
            private PersonsDataTable tablePersons;

            /// <summary>
            /// Built only through PersonsDataTable.NewRowFromBuilder.
            /// </summary>
            internal PersonsRow(DataRowBuilder rb)
                : base(rb)
            {
                // The cached table is the one that created the row; the row keeps it even after it
                // is removed from that table.
                this.tablePersons = (PersonsDataTable)this.Table;
            }

            /// <summary>
            /// Id is filled when the row is created, so this getter reads a value from the start.
            /// </summary>
            public int Id
            {
                get { return (int)this[this.tablePersons.IdColumn]; }
                set { this[this.tablePersons.IdColumn] = value; }
            }

            public bool IsIdNull()
            {
                return this.IsNull(this.tablePersons.IdColumn);
            }

            public void SetIdNull()
            {
                this[this.tablePersons.IdColumn] = Convert.DBNull;
            }

            /// <summary>
            /// Guid starts as DBNull on a new row, so reading it before setting it throws
            /// InvalidCastException.
            /// </summary>
            public Guid Guid
            {
                get { return (Guid)this[this.tablePersons.GuidColumn]; }
                set { this[this.tablePersons.GuidColumn] = value; }
            }

            public bool IsGuidNull()
            {
                return this.IsNull(this.tablePersons.GuidColumn);
            }

            public void SetGuidNull()
            {
                this[this.tablePersons.GuidColumn] = Convert.DBNull;
            }

            /// <summary>
            /// MainElement is optional; the unboxing cast throws when it is DBNull, so check
            /// IsMainElementNull first.
            /// </summary>
            public Guid MainElement
            {
                get { return (Guid)this[this.tablePersons.MainElementColumn]; }
                set { this[this.tablePersons.MainElementColumn] = value; }
            }

            public bool IsMainElementNull()
            {
                return this.IsNull(this.tablePersons.MainElementColumn);
            }

            public void SetMainElementNull()
            {
                this[this.tablePersons.MainElementColumn] = Convert.DBNull;
            }

            /// <summary>
            /// ContactGuid links to a Contacts row only by value; no constraint checks that such a
            /// row exists.
            /// </summary>
            public Guid ContactGuid
            {
                get { return (Guid)this[this.tablePersons.ContactGuidColumn]; }
                set { this[this.tablePersons.ContactGuidColumn] = value; }
            }

            public bool IsContactGuidNull()
            {
                return this.IsNull(this.tablePersons.ContactGuidColumn);
            }

            public void SetContactGuidNull()
            {
                this[this.tablePersons.ContactGuidColumn] = Convert.DBNull;
            }

            /// <summary>
            /// BankingInfoGuid is optional; a DBNull value makes this cast throw.
            /// </summary>
            public Guid BankingInfoGuid
            {
                get { return (Guid)this[this.tablePersons.BankingInfoGuidColumn]; }
                set { this[this.tablePersons.BankingInfoGuidColumn] = value; }
            }

            public bool IsBankingInfoGuidNull()
            {
                return this.IsNull(this.tablePersons.BankingInfoGuidColumn);
            }

            public void SetBankingInfoGuidNull()
            {
                this[this.tablePersons.BankingInfoGuidColumn] = Convert.DBNull;
            }

            /// <summary>
            /// Throws InvalidCastException when BirthDate is DBNull; test IsBirthDateNull first
            /// when a date may be absent.
            /// </summary>
            public DateTime BirthDate
            {
                get { return (DateTime)this[this.tablePersons.BirthDateColumn]; }
                set { this[this.tablePersons.BirthDateColumn] = value; }
            }

            public bool IsBirthDateNull()
            {
                return this.IsNull(this.tablePersons.BirthDateColumn);
            }

            public void SetBirthDateNull()
            {
                this[this.tablePersons.BirthDateColumn] = Convert.DBNull;
            }

            /// <summary>
            /// Firstname, SecondName and Surname are separate optional strings; each throws on
            /// DBNull and returns "" unchanged when "" was stored.
            /// </summary>
            public string Firstname
            {
                get { return (string)this[this.tablePersons.FirstnameColumn]; }
                set { this[this.tablePersons.FirstnameColumn] = value; }
            }

            public bool IsFirstnameNull()
            {
                return this.IsNull(this.tablePersons.FirstnameColumn);
            }

            public void SetFirstnameNull()
            {
                this[this.tablePersons.FirstnameColumn] = Convert.DBNull;
            }

            public string SecondName
            {
                get { return (string)this[this.tablePersons.SecondNameColumn]; }
                set { this[this.tablePersons.SecondNameColumn] = value; }
            }

            public bool IsSecondNameNull()
            {
                return this.IsNull(this.tablePersons.SecondNameColumn);
            }

            public void SetSecondNameNull()
            {
                this[this.tablePersons.SecondNameColumn] = Convert.DBNull;
            }

            public string Surname
            {
                get { return (string)this[this.tablePersons.SurnameColumn]; }
                set { this[this.tablePersons.SurnameColumn] = value; }
            }

            public bool IsSurnameNull()
            {
                return this.IsNull(this.tablePersons.SurnameColumn);
            }

            public void SetSurnameNull()
            {
                this[this.tablePersons.SurnameColumn] = Convert.DBNull;
            }

            /// <summary>
            /// StringIdent, DualStringIdent1 and DualStringIdent2 are free strings; nothing here
            /// checks their format or uniqueness.
            /// </summary>
            public string StringIdent
            {
                get { return (string)this[this.tablePersons.StringIdentColumn]; }
                set { this[this.tablePersons.StringIdentColumn] = value; }
            }

            public bool IsStringIdentNull()
            {
                return this.IsNull(this.tablePersons.StringIdentColumn);
            }

            public void SetStringIdentNull()
            {
                this[this.tablePersons.StringIdentColumn] = Convert.DBNull;
            }

            public string DualStringIdent1
            {
                get { return (string)this[this.tablePersons.DualStringIdent1Column]; }
                set { this[this.tablePersons.DualStringIdent1Column] = value; }
            }

            public bool IsDualStringIdent1Null()
            {
                return this.IsNull(this.tablePersons.DualStringIdent1Column);
            }

            public void SetDualStringIdent1Null()
            {
                this[this.tablePersons.DualStringIdent1Column] = Convert.DBNull;
            }

            public string DualStringIdent2
            {
                get { return (string)this[this.tablePersons.DualStringIdent2Column]; }
                set { this[this.tablePersons.DualStringIdent2Column] = value; }
            }

            public bool IsDualStringIdent2Null()
            {
                return this.IsNull(this.tablePersons.DualStringIdent2Column);
            }

            public void SetDualStringIdent2Null()
            {
                this[this.tablePersons.DualStringIdent2Column] = Convert.DBNull;
            }

            public string Note
            {
                get { return (string)this[this.tablePersons.NoteColumn]; }
                set { this[this.tablePersons.NoteColumn] = value; }
            }

            public bool IsNoteNull()
            {
                return this.IsNull(this.tablePersons.NoteColumn);
            }

            public void SetNoteNull()
            {
                this[this.tablePersons.NoteColumn] = Convert.DBNull;
            }

            /// <summary>
            /// Reading this flag while it is DBNull throws InvalidCastException. To treat "not set"
            /// as false, test IsExcludedFromAnonymizationNull first.
            /// </summary>
            public bool ExcludedFromAnonymization
            {
                get { return (bool)this[this.tablePersons.ExcludedFromAnonymizationColumn]; }
                set { this[this.tablePersons.ExcludedFromAnonymizationColumn] = value; }
            }

            public bool IsExcludedFromAnonymizationNull()
            {
                return this.IsNull(this.tablePersons.ExcludedFromAnonymizationColumn);
            }

            public void SetExcludedFromAnonymizationNull()
            {
                this[this.tablePersons.ExcludedFromAnonymizationColumn] = Convert.DBNull;
            }

            /// <summary>
            /// Anonymized is also three-state; its DBNull value is distinct from false.
            /// </summary>
            public bool Anonymized
            {
                get { return (bool)this[this.tablePersons.AnonymizedColumn]; }
                set { this[this.tablePersons.AnonymizedColumn] = value; }
            }

            public bool IsAnonymizedNull()
            {
                return this.IsNull(this.tablePersons.AnonymizedColumn);
            }

            public void SetAnonymizedNull()
            {
                this[this.tablePersons.AnonymizedColumn] = Convert.DBNull;
            }

            /// <summary>
            /// DataSourceName and DataSourceAddress are optional strings with the usual DBNull
            /// rule.
            /// </summary>
            public string DataSourceName
            {
                get { return (string)this[this.tablePersons.DataSourceNameColumn]; }
                set { this[this.tablePersons.DataSourceNameColumn] = value; }
            }

            public bool IsDataSourceNameNull()
            {
                return this.IsNull(this.tablePersons.DataSourceNameColumn);
            }

            public void SetDataSourceNameNull()
            {
                this[this.tablePersons.DataSourceNameColumn] = Convert.DBNull;
            }

            public string DataSourceAddress
            {
                get { return (string)this[this.tablePersons.DataSourceAddressColumn]; }
                set { this[this.tablePersons.DataSourceAddressColumn] = value; }
            }

            public bool IsDataSourceAddressNull()
            {
                return this.IsNull(this.tablePersons.DataSourceAddressColumn);
            }

            public void SetDataSourceAddressNull()
            {
                this[this.tablePersons.DataSourceAddressColumn] = Convert.DBNull;
            }

            /// <summary>
            /// Like the other flags, DataProcessingAgree throws when read as DBNull, so a row with
            /// no recorded answer must be checked with IsDataProcessingAgreeNull.
            /// </summary>
            public bool DataProcessingAgree
            {
                get { return (bool)this[this.tablePersons.DataProcessingAgreeColumn]; }
                set { this[this.tablePersons.DataProcessingAgreeColumn] = value; }
            }

            public bool IsDataProcessingAgreeNull()
            {
                return this.IsNull(this.tablePersons.DataProcessingAgreeColumn);
            }

            public void SetDataProcessingAgreeNull()
            {
                this[this.tablePersons.DataProcessingAgreeColumn] = Convert.DBNull;
            }

            /// <summary>
            /// DataMarketingProcessingAgree is separate from DataProcessingAgree; each is set and
            /// cleared on its own.
            /// </summary>
            public bool DataMarketingProcessingAgree
            {
                get { return (bool)this[this.tablePersons.DataMarketingProcessingAgreeColumn]; }
                set { this[this.tablePersons.DataMarketingProcessingAgreeColumn] = value; }
            }

            public bool IsDataMarketingProcessingAgreeNull()
            {
                return this.IsNull(this.tablePersons.DataMarketingProcessingAgreeColumn);
            }

            /// <summary>
            /// Sets the flag back to "not set" (DBNull), which differs from storing false.
            /// </summary>
            public void SetDataMarketingProcessingAgreeNull()
            {
                this[this.tablePersons.DataMarketingProcessingAgreeColumn] = Convert.DBNull;
            }
        }

        [DALExtendedProp(DalManaged = true, Persistent = true, Owner = true, ProvideHistory = HistoryType.None, Synchronizable = true, Version = 1, AllowDBNullColumns = new string[] { "PersonGuid", "Note", "EmployeeStringIdent", "MainElement", "EvidenceNo" })]
        [Serializable]
        public partial class EmployeesDataTable : DataTable, IEnumerable<EmployeesRow>
        {
            // EmployeesDataTable holds seven columns: an int Id key, a required Guid, an optional
            // PersonGuid, a Note, EmployeeStringIdent, a Guid MainElement and an EvidenceNo
            // string. Only Id and Guid refuse DBNull.
            private DataColumn columnId;
            private DataColumn columnGuid;
            // PersonGuid holds a Persons Guid by value only, with no constraint behind it.
            private DataColumn columnPersonGuid;
            private DataColumn columnNote;
            private DataColumn columnEmployeeStringIdent;
            private DataColumn columnMainElement;
            private DataColumn columnEvidenceNo;

            // Builds the seven-column schema through InitClass.
            public EmployeesDataTable()
            {
                // Must stay "Employees", the name DSSubjects.InitVars uses.
                this.TableName = "Employees";
                this.BeginInit();
                this.InitClass();
                this.EndInit();
            }

            // Restores a serialized table without running InitClass.
            protected EmployeesDataTable(SerializationInfo info, StreamingContext context)
                : base(info, context)
            {
                // Rebinds the seven column fields that deserialization left null.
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

            public DataColumn PersonGuidColumn
            {
                get { return this.columnPersonGuid; }
            }

            public DataColumn NoteColumn
            {
                get { return this.columnNote; }
            }

            public DataColumn EmployeeStringIdentColumn
            {
                get { return this.columnEmployeeStringIdent; }
            }

            public DataColumn MainElementColumn
            {
                get { return this.columnMainElement; }
            }

            public DataColumn EvidenceNoColumn
            {
                get { return this.columnEvidenceNo; }
            }

            // Counts Deleted rows too, until AcceptChanges.
            [Browsable(false)]
            public int Count
            {
                get { return this.Rows.Count; }
            }

            // An out-of-range index throws IndexOutOfRangeException.
            public EmployeesRow this[int index]
            {
                get { return (EmployeesRow)this.Rows[index]; }
            }

            // Set Guid first; Id is already filled, and a duplicate Id throws ConstraintException
            // while constraints are enforced.
            public void AddEmployeesRow(EmployeesRow row)
            {
                this.Rows.Add(row);
            }

            // A new row's Id continues this table's own downward counter, which starts at -1
            // independently of every other table.
            public EmployeesRow NewEmployeesRow()
            {
                return (EmployeesRow)this.NewRow();
            }

            // Removes the row without leaving a Deleted state behind.
            public void RemoveEmployeesRow(EmployeesRow row)
            {
                this.Rows.Remove(row);
            }

            // Returns null when no Employees row has this Id.
            public EmployeesRow FindById(int Id)
            {
                return (EmployeesRow)this.Rows.Find(new object[] { Id });
            }

            // Schema-only copy, typed through CreateInstance.
            public override DataTable Clone()
            {
                EmployeesDataTable cln = (EmployeesDataTable)base.Clone();
                // Points the copy's fields at its own columns.
                cln.InitVars();
                return cln;
            }

            // Keeps copies typed as EmployeesDataTable.
            protected override DataTable CreateInstance()
            {
                return new EmployeesDataTable();
            }

            // The names must match InitClass; a name that differs leaves its field null.
            internal void InitVars()
            {
                this.columnId = this.Columns["Id"];
                this.columnGuid = this.Columns["Guid"];
                this.columnPersonGuid = this.Columns["PersonGuid"];
                this.columnNote = this.Columns["Note"];
                this.columnEmployeeStringIdent = this.Columns["EmployeeStringIdent"];
                this.columnMainElement = this.Columns["MainElement"];
                this.columnEvidenceNo = this.Columns["EvidenceNo"];
            }

            // Adds seven columns in the order that sets their ItemArray positions, Id first and
            // EvidenceNo last.
            private void InitClass()
            {
                this.columnId = new DataColumn("Id", typeof(int), null, MappingType.Element);
                this.Columns.Add(this.columnId);
                this.columnGuid = new DataColumn("Guid", typeof(Guid), null, MappingType.Element);
                this.Columns.Add(this.columnGuid);
                this.columnPersonGuid = new DataColumn("PersonGuid", typeof(Guid), null, MappingType.Element);
                this.Columns.Add(this.columnPersonGuid);
                this.columnNote = new DataColumn("Note", typeof(string), null, MappingType.Element);
                this.Columns.Add(this.columnNote);
                // EmployeeStringIdent and EvidenceNo are free strings; nothing here checks their
                // format or uniqueness.
                this.columnEmployeeStringIdent = new DataColumn("EmployeeStringIdent", typeof(string), null, MappingType.Element);
                this.Columns.Add(this.columnEmployeeStringIdent);
                this.columnMainElement = new DataColumn("MainElement", typeof(Guid), null, MappingType.Element);
                this.Columns.Add(this.columnMainElement);
                this.columnEvidenceNo = new DataColumn("EvidenceNo", typeof(string), null, MappingType.Element);
                this.Columns.Add(this.columnEvidenceNo);
                // Rows created here get Ids -1, -2, -3 in turn.
                this.columnId.AutoIncrement = true;
                this.columnId.AutoIncrementSeed = -1;
                this.columnId.AutoIncrementStep = -1;
                // Only Id and Guid refuse DBNull.
                this.columnId.AllowDBNull = false;
                this.columnGuid.AllowDBNull = false;
                // The primary key that FindById depends on.
                this.Constraints.Add(new UniqueConstraint("PK_Employees", new DataColumn[] { this.columnId }, true));
            }

            // Every row created for this table is an EmployeesRow.
            protected override DataRow NewRowFromBuilder(DataRowBuilder builder)
            {
                return new EmployeesRow(builder);
            }

            // Makes row arrays that the table builds typed as EmployeesRow.
            protected override Type GetRowType()
            {
                return typeof(EmployeesRow);
            }

            // Yields Deleted rows too, so check RowState before reading fields.
            public IEnumerator<EmployeesRow> GetEnumerator()
            {
                foreach (DataRow row in this.Rows)
                    yield return (EmployeesRow)row;
            }

            // Forwards to the typed enumerator.
            System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
            {
                return this.GetEnumerator();
            }
        }

        public partial class EmployeesRow : DataRow
        {
            /// <summary>
            /// EmployeesRow caches its table so each accessor reaches its column directly.
            /// </summary>
            private EmployeesDataTable tableEmployees;

            /// <summary>
            /// Built only by EmployeesDataTable.NewRowFromBuilder.
            /// </summary>
            internal EmployeesRow(DataRowBuilder rb)
                : base(rb)
            {
                // base(rb) has already set Table, so this cast cannot see a different table.
                this.tableEmployees = (EmployeesDataTable)this.Table;
            }

            /// <summary>
            /// Holds the auto-assigned Id from the moment the row is created.
            /// </summary>
            public int Id
            {
                get { return (int)this[this.tableEmployees.IdColumn]; }
                set { this[this.tableEmployees.IdColumn] = value; }
            }

            public bool IsIdNull()
            {
                return this.IsNull(this.tableEmployees.IdColumn);
            }

            public void SetIdNull()
            {
                this[this.tableEmployees.IdColumn] = Convert.DBNull;
            }

            /// <summary>
            /// DBNull on a new row until set; reading it earlier throws InvalidCastException.
            /// </summary>
            public Guid Guid
            {
                get { return (Guid)this[this.tableEmployees.GuidColumn]; }
                set { this[this.tableEmployees.GuidColumn] = value; }
            }

            public bool IsGuidNull()
            {
                return this.IsNull(this.tableEmployees.GuidColumn);
            }

            public void SetGuidNull()
            {
                this[this.tableEmployees.GuidColumn] = Convert.DBNull;
            }

            /// <summary>
            /// Optional; check IsPersonGuidNull before reading, since a DBNull value makes the cast
            /// throw.
            /// </summary>
            public Guid PersonGuid
            {
                get { return (Guid)this[this.tableEmployees.PersonGuidColumn]; }
                set { this[this.tableEmployees.PersonGuidColumn] = value; }
            }

            public bool IsPersonGuidNull()
            {
                return this.IsNull(this.tableEmployees.PersonGuidColumn);
            }

            public void SetPersonGuidNull()
            {
                this[this.tableEmployees.PersonGuidColumn] = Convert.DBNull;
            }

            /// <summary>
            /// Optional; throws on DBNull.
            /// </summary>
            public string Note
            {
                get { return (string)this[this.tableEmployees.NoteColumn]; }
                set { this[this.tableEmployees.NoteColumn] = value; }
            }

            public bool IsNoteNull()
            {
                return this.IsNull(this.tableEmployees.NoteColumn);
            }

            public void SetNoteNull()
            {
                this[this.tableEmployees.NoteColumn] = Convert.DBNull;
            }

            /// <summary>
            /// Optional; throws InvalidCastException when DBNull.
            /// </summary>
            public string EmployeeStringIdent
            {
                get { return (string)this[this.tableEmployees.EmployeeStringIdentColumn]; }
                set { this[this.tableEmployees.EmployeeStringIdentColumn] = value; }
            }

            public bool IsEmployeeStringIdentNull()
            {
                return this.IsNull(this.tableEmployees.EmployeeStringIdentColumn);
            }

            public void SetEmployeeStringIdentNull()
            {
                this[this.tableEmployees.EmployeeStringIdentColumn] = Convert.DBNull;
            }

            /// <summary>
            /// MainElement is a Guid, like the same-named column of Persons and Contractors.
            /// </summary>
            public Guid MainElement
            {
                get { return (Guid)this[this.tableEmployees.MainElementColumn]; }
                set { this[this.tableEmployees.MainElementColumn] = value; }
            }

            public bool IsMainElementNull()
            {
                return this.IsNull(this.tableEmployees.MainElementColumn);
            }

            public void SetMainElementNull()
            {
                this[this.tableEmployees.MainElementColumn] = Convert.DBNull;
            }

            /// <summary>
            /// Optional; throws on DBNull.
            /// </summary>
            public string EvidenceNo
            {
                get { return (string)this[this.tableEmployees.EvidenceNoColumn]; }
                set { this[this.tableEmployees.EvidenceNoColumn] = value; }
            }

            public bool IsEvidenceNoNull()
            {
                return this.IsNull(this.tableEmployees.EvidenceNoColumn);
            }

            public void SetEvidenceNoNull()
            {
                this[this.tableEmployees.EvidenceNoColumn] = Convert.DBNull;
            }
        }

        [DALExtendedProp(DalManaged = true, Persistent = true, Owner = true, ProvideHistory = HistoryType.None, Synchronizable = true, Version = 1, AllowDBNullColumns = new string[] { "LimitFlag", "LimitAmount", "LimitCurrency", "VIES", "Negotiation", "VATPayerActive", "LinkedUnit", "MainElement", "BankingInfoGuid", "ContactGuid", "Note", "NaturalPerson", "Shortcut", "Name", "PESEL", "NIP", "NIP_UE", "REGON", "MainPerson" })]
        [Serializable]
        public partial class ContractorsDataTable : DataTable, IEnumerable<ContractorsRow>
        {
            // ContractorsDataTable has twenty-one columns: an int Id key, a required Guid,
            // credit-limit fields (bool LimitFlag, double LimitAmount, string LimitCurrency), bool
            // flags (VIES, Negotiation, VATPayerActive, LinkedUnit), Guid links (MainElement,
            // BankingInfoGuid, ContactGuid, MainPerson), Note, a byte NaturalPerson and the
            // strings Shortcut, Name, PESEL, NIP, NIP_UE and REGON. Only Id and Guid refuse
            // DBNull.
            private DataColumn columnId;
            private DataColumn columnGuid;
            private DataColumn columnLimitFlag;
            private DataColumn columnLimitAmount;
            private DataColumn columnLimitCurrency;
            private DataColumn columnVIES;
            private DataColumn columnNegotiation;
            private DataColumn columnVATPayerActive;
            private DataColumn columnLinkedUnit;
            private DataColumn columnMainElement;
            private DataColumn columnBankingInfoGuid;
            private DataColumn columnContactGuid;
            private DataColumn columnNote;
            // NaturalPerson is a byte column, not a bool, so it can hold any value from 0 to 255
            // as well as DBNull.
            private DataColumn columnNaturalPerson;
            private DataColumn columnShortcut;
            private DataColumn columnName;
            private DataColumn columnPESEL;
            private DataColumn columnNIP;
            private DataColumn columnNIP_UE;
            private DataColumn columnREGON;
            // MainPerson is a Guid value; nothing here checks it against Persons.Guid or
            // PersonsContractors.
            private DataColumn columnMainPerson;

            // Builds the twenty-one-column schema through InitClass.
            public ContractorsDataTable()
            {
                // Must stay "Contractors", the key used by DSSubjects.InitVars.
                this.TableName = "Contractors";
                this.BeginInit();
                this.InitClass();
                this.EndInit();
            }

            // Restores a serialized table; InitClass does not run.
            protected ContractorsDataTable(SerializationInfo info, StreamingContext context)
                : base(info, context)
            {
                // Rebinds all twenty-one column fields after deserialization.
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

            public DataColumn LimitFlagColumn
            {
                get { return this.columnLimitFlag; }
            }

            public DataColumn LimitAmountColumn
            {
                get { return this.columnLimitAmount; }
            }

            public DataColumn LimitCurrencyColumn
            {
                get { return this.columnLimitCurrency; }
            }

            public DataColumn VIESColumn
            {
                get { return this.columnVIES; }
            }

            public DataColumn NegotiationColumn
            {
                get { return this.columnNegotiation; }
            }

            public DataColumn VATPayerActiveColumn
            {
                get { return this.columnVATPayerActive; }
            }

            public DataColumn LinkedUnitColumn
            {
                get { return this.columnLinkedUnit; }
            }

            public DataColumn MainElementColumn
            {
                get { return this.columnMainElement; }
            }

            public DataColumn BankingInfoGuidColumn
            {
                get { return this.columnBankingInfoGuid; }
            }

            public DataColumn ContactGuidColumn
            {
                get { return this.columnContactGuid; }
            }

            public DataColumn NoteColumn
            {
                get { return this.columnNote; }
            }

            public DataColumn NaturalPersonColumn
            {
                get { return this.columnNaturalPerson; }
            }

            public DataColumn ShortcutColumn
            {
                get { return this.columnShortcut; }
            }

            public DataColumn NameColumn
            {
                get { return this.columnName; }
            }

            public DataColumn PESELColumn
            {
                get { return this.columnPESEL; }
            }

            public DataColumn NIPColumn
            {
                get { return this.columnNIP; }
            }

            public DataColumn NIP_UEColumn
            {
                get { return this.columnNIP_UE; }
            }

            public DataColumn REGONColumn
            {
                get { return this.columnREGON; }
            }

            public DataColumn MainPersonColumn
            {
                get { return this.columnMainPerson; }
            }

            // Counts rows in every state, Deleted included, until AcceptChanges.
            [Browsable(false)]
            public int Count
            {
                get { return this.Rows.Count; }
            }

            // Throws IndexOutOfRangeException outside 0 to Count - 1.
            public ContractorsRow this[int index]
            {
                get { return (ContractorsRow)this.Rows[index]; }
            }

            // Set Guid before adding. Every other column may stay DBNull, so a contractor with
            // only Id and Guid is accepted.
            public void AddContractorsRow(ContractorsRow row)
            {
                this.Rows.Add(row);
            }

            // A new row gets the next negative Id from this table's counter, for example -1 for
            // the first contractor created.
            public ContractorsRow NewContractorsRow()
            {
                return (ContractorsRow)this.NewRow();
            }

            // Removes the row outright; no deletion is recorded for change tracking.
            public void RemoveContractorsRow(ContractorsRow row)
            {
                this.Rows.Remove(row);
            }

            // Returns null when the Id is not present.
            public ContractorsRow FindById(int Id)
            {
                return (ContractorsRow)this.Rows.Find(new object[] { Id });
            }

            // Empty copy with the same twenty-one columns and key.
            public override DataTable Clone()
            {
                ContractorsDataTable cln = (ContractorsDataTable)base.Clone();
                // Rebinds the copy's column fields.
                cln.InitVars();
                return cln;
            }

            // Keeps copies typed as ContractorsDataTable.
            protected override DataTable CreateInstance()
            {
                return new ContractorsDataTable();
            }

            // Names must match InitClass exactly, including NIP_UE with its underscore.
            internal void InitVars()
            {
                this.columnId = this.Columns["Id"];
                this.columnGuid = this.Columns["Guid"];
                this.columnLimitFlag = this.Columns["LimitFlag"];
                this.columnLimitAmount = this.Columns["LimitAmount"];
                this.columnLimitCurrency = this.Columns["LimitCurrency"];
                this.columnVIES = this.Columns["VIES"];
                this.columnNegotiation = this.Columns["Negotiation"];
                this.columnVATPayerActive = this.Columns["VATPayerActive"];
                this.columnLinkedUnit = this.Columns["LinkedUnit"];
                this.columnMainElement = this.Columns["MainElement"];
                this.columnBankingInfoGuid = this.Columns["BankingInfoGuid"];
                this.columnContactGuid = this.Columns["ContactGuid"];
                this.columnNote = this.Columns["Note"];
                this.columnNaturalPerson = this.Columns["NaturalPerson"];
                this.columnShortcut = this.Columns["Shortcut"];
                this.columnName = this.Columns["Name"];
                this.columnPESEL = this.Columns["PESEL"];
                this.columnNIP = this.Columns["NIP"];
                this.columnNIP_UE = this.Columns["NIP_UE"];
                this.columnREGON = this.Columns["REGON"];
                this.columnMainPerson = this.Columns["MainPerson"];
            }

            // Column order here fixes ItemArray positions: Id 0, Guid 1, LimitFlag 2, and so on up
            // to MainPerson at 20.
            private void InitClass()
            {
                this.columnId = new DataColumn("Id", typeof(int), null, MappingType.Element);
                this.Columns.Add(this.columnId);
                this.columnGuid = new DataColumn("Guid", typeof(Guid), null, MappingType.Element);
                this.Columns.Add(this.columnGuid);
                // LimitFlag, VIES, Negotiation, VATPayerActive and LinkedUnit are bool columns
                // with no default, so a new contractor leaves them DBNull, not false.
                this.columnLimitFlag = new DataColumn("LimitFlag", typeof(bool), null, MappingType.Element);
                this.Columns.Add(this.columnLimitFlag);
                // LimitAmount is a double, so amounts carry binary floating-point rounding: 0.1 is
                // stored as the nearest double, not exactly.
                this.columnLimitAmount = new DataColumn("LimitAmount", typeof(double), null, MappingType.Element);
                this.Columns.Add(this.columnLimitAmount);
                // LimitCurrency is a free string; nothing here checks it against any list of
                // currencies.
                this.columnLimitCurrency = new DataColumn("LimitCurrency", typeof(string), null, MappingType.Element);
                this.Columns.Add(this.columnLimitCurrency);
                this.columnVIES = new DataColumn("VIES", typeof(bool), null, MappingType.Element);
                this.Columns.Add(this.columnVIES);
                this.columnNegotiation = new DataColumn("Negotiation", typeof(bool), null, MappingType.Element);
                this.Columns.Add(this.columnNegotiation);
                this.columnVATPayerActive = new DataColumn("VATPayerActive", typeof(bool), null, MappingType.Element);
                this.Columns.Add(this.columnVATPayerActive);
                this.columnLinkedUnit = new DataColumn("LinkedUnit", typeof(bool), null, MappingType.Element);
                this.Columns.Add(this.columnLinkedUnit);
                this.columnMainElement = new DataColumn("MainElement", typeof(Guid), null, MappingType.Element);
                this.Columns.Add(this.columnMainElement);
                this.columnBankingInfoGuid = new DataColumn("BankingInfoGuid", typeof(Guid), null, MappingType.Element);
                this.Columns.Add(this.columnBankingInfoGuid);
                this.columnContactGuid = new DataColumn("ContactGuid", typeof(Guid), null, MappingType.Element);
                this.Columns.Add(this.columnContactGuid);
                this.columnNote = new DataColumn("Note", typeof(string), null, MappingType.Element);
                this.Columns.Add(this.columnNote);
                // The byte type means that assigning a value through the raw row indexer is
                // converted to byte; a value outside 0 to 255 cannot be stored.
                this.columnNaturalPerson = new DataColumn("NaturalPerson", typeof(byte), null, MappingType.Element);
                this.Columns.Add(this.columnNaturalPerson);
                this.columnShortcut = new DataColumn("Shortcut", typeof(string), null, MappingType.Element);
                this.Columns.Add(this.columnShortcut);
                this.columnName = new DataColumn("Name", typeof(string), null, MappingType.Element);
                this.Columns.Add(this.columnName);
                this.columnPESEL = new DataColumn("PESEL", typeof(string), null, MappingType.Element);
                this.Columns.Add(this.columnPESEL);
                this.columnNIP = new DataColumn("NIP", typeof(string), null, MappingType.Element);
                this.Columns.Add(this.columnNIP);
                this.columnNIP_UE = new DataColumn("NIP_UE", typeof(string), null, MappingType.Element);
                this.Columns.Add(this.columnNIP_UE);
                this.columnREGON = new DataColumn("REGON", typeof(string), null, MappingType.Element);
                this.Columns.Add(this.columnREGON);
                // Last column; its ItemArray position is 20.
                this.columnMainPerson = new DataColumn("MainPerson", typeof(Guid), null, MappingType.Element);
                this.Columns.Add(this.columnMainPerson);
                // Negative auto-increment: -1, -2 and so on for contractors created here.
                this.columnId.AutoIncrement = true;
                this.columnId.AutoIncrementSeed = -1;
                this.columnId.AutoIncrementStep = -1;
                // Only Id and Guid are required; the other nineteen columns accept DBNull.
                this.columnId.AllowDBNull = false;
                this.columnGuid.AllowDBNull = false;
                // Primary key on Id, used by FindById and by duplicate checks.
                this.Constraints.Add(new UniqueConstraint("PK_Contractors", new DataColumn[] { this.columnId }, true));
            }

            // Every row created for Contractors is a ContractorsRow.
            protected override DataRow NewRowFromBuilder(DataRowBuilder builder)
            {
                return new ContractorsRow(builder);
            }

            protected override Type GetRowType()
            {
                return typeof(ContractorsRow);
            }

            // Yields Deleted rows as well; reading their fields throws.
            public IEnumerator<ContractorsRow> GetEnumerator()
            {
                foreach (DataRow row in this.Rows)
                    yield return (ContractorsRow)row;
            }

            System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
            {
                return this.GetEnumerator();
            }
        }

        public partial class ContractorsRow : DataRow
        {
            /// <summary>
            /// ContractorsRow exposes one typed property with IsNull and SetNull methods for each
            /// of the twenty-one columns.
            /// </summary>
            private ContractorsDataTable tableContractors;

            /// <summary>
            /// Built only through ContractorsDataTable.NewRowFromBuilder.
            /// </summary>
            internal ContractorsRow(DataRowBuilder rb)
                : base(rb)
            {
                this.tableContractors = (ContractorsDataTable)this.Table;
            }

            public int Id
            {
                get { return (int)this[this.tableContractors.IdColumn]; }
                set { this[this.tableContractors.IdColumn] = value; }
            }

            public bool IsIdNull()
            {
                return this.IsNull(this.tableContractors.IdColumn);
            }

            public void SetIdNull()
            {
                this[this.tableContractors.IdColumn] = Convert.DBNull;
            }

            public Guid Guid
            {
                get { return (Guid)this[this.tableContractors.GuidColumn]; }
                set { this[this.tableContractors.GuidColumn] = value; }
            }

            public bool IsGuidNull()
            {
                return this.IsNull(this.tableContractors.GuidColumn);
            }

            public void SetGuidNull()
            {
                this[this.tableContractors.GuidColumn] = Convert.DBNull;
            }

            /// <summary>
            /// Throws InvalidCastException when LimitFlag is DBNull; DBNull and false are different
            /// states.
            /// </summary>
            public bool LimitFlag
            {
                get { return (bool)this[this.tableContractors.LimitFlagColumn]; }
                set { this[this.tableContractors.LimitFlagColumn] = value; }
            }

            public bool IsLimitFlagNull()
            {
                return this.IsNull(this.tableContractors.LimitFlagColumn);
            }

            public void SetLimitFlagNull()
            {
                this[this.tableContractors.LimitFlagColumn] = Convert.DBNull;
            }

            /// <summary>
            /// Unboxes a double. It throws on DBNull, so check IsLimitAmountNull before reading an
            /// amount that may be unset.
            /// </summary>
            public double LimitAmount
            {
                get { return (double)this[this.tableContractors.LimitAmountColumn]; }
                set { this[this.tableContractors.LimitAmountColumn] = value; }
            }

            public bool IsLimitAmountNull()
            {
                return this.IsNull(this.tableContractors.LimitAmountColumn);
            }

            public void SetLimitAmountNull()
            {
                this[this.tableContractors.LimitAmountColumn] = Convert.DBNull;
            }

            /// <summary>
            /// Optional string; throws on DBNull.
            /// </summary>
            public string LimitCurrency
            {
                get { return (string)this[this.tableContractors.LimitCurrencyColumn]; }
                set { this[this.tableContractors.LimitCurrencyColumn] = value; }
            }

            public bool IsLimitCurrencyNull()
            {
                return this.IsNull(this.tableContractors.LimitCurrencyColumn);
            }

            public void SetLimitCurrencyNull()
            {
                this[this.tableContractors.LimitCurrencyColumn] = Convert.DBNull;
            }

            /// <summary>
            /// VIES is a three-state flag like the others: true, false or DBNull.
            /// </summary>
            public bool VIES
            {
                get { return (bool)this[this.tableContractors.VIESColumn]; }
                set { this[this.tableContractors.VIESColumn] = value; }
            }

            public bool IsVIESNull()
            {
                return this.IsNull(this.tableContractors.VIESColumn);
            }

            public void SetVIESNull()
            {
                this[this.tableContractors.VIESColumn] = Convert.DBNull;
            }

            public bool Negotiation
            {
                get { return (bool)this[this.tableContractors.NegotiationColumn]; }
                set { this[this.tableContractors.NegotiationColumn] = value; }
            }

            public bool IsNegotiationNull()
            {
                return this.IsNull(this.tableContractors.NegotiationColumn);
            }

            public void SetNegotiationNull()
            {
                this[this.tableContractors.NegotiationColumn] = Convert.DBNull;
            }

            public bool VATPayerActive
            {
                get { return (bool)this[this.tableContractors.VATPayerActiveColumn]; }
                set { this[this.tableContractors.VATPayerActiveColumn] = value; }
            }

            public bool IsVATPayerActiveNull()
            {
                return this.IsNull(this.tableContractors.VATPayerActiveColumn);
            }

            public void SetVATPayerActiveNull()
            {
                this[this.tableContractors.VATPayerActiveColumn] = Convert.DBNull;
            }

            /// <summary>
            /// LinkedUnit is also three-state; reading DBNull throws.
            /// </summary>
            public bool LinkedUnit
            {
                get { return (bool)this[this.tableContractors.LinkedUnitColumn]; }
                set { this[this.tableContractors.LinkedUnitColumn] = value; }
            }

            public bool IsLinkedUnitNull()
            {
                return this.IsNull(this.tableContractors.LinkedUnitColumn);
            }

            public void SetLinkedUnitNull()
            {
                this[this.tableContractors.LinkedUnitColumn] = Convert.DBNull;
            }

            /// <summary>
            /// Optional Guid; check IsMainElementNull first.
            /// </summary>
            public Guid MainElement
            {
                get { return (Guid)this[this.tableContractors.MainElementColumn]; }
                set { this[this.tableContractors.MainElementColumn] = value; }
            }

            public bool IsMainElementNull()
            {
                return this.IsNull(this.tableContractors.MainElementColumn);
            }

            public void SetMainElementNull()
            {
                this[this.tableContractors.MainElementColumn] = Convert.DBNull;
            }

            public Guid BankingInfoGuid
            {
                get { return (Guid)this[this.tableContractors.BankingInfoGuidColumn]; }
                set { this[this.tableContractors.BankingInfoGuidColumn] = value; }
            }

            public bool IsBankingInfoGuidNull()
            {
                return this.IsNull(this.tableContractors.BankingInfoGuidColumn);
            }

            public void SetBankingInfoGuidNull()
            {
                this[this.tableContractors.BankingInfoGuidColumn] = Convert.DBNull;
            }

            public Guid ContactGuid
            {
                get { return (Guid)this[this.tableContractors.ContactGuidColumn]; }
                set { this[this.tableContractors.ContactGuidColumn] = value; }
            }

            public bool IsContactGuidNull()
            {
                return this.IsNull(this.tableContractors.ContactGuidColumn);
            }

            public void SetContactGuidNull()
            {
                this[this.tableContractors.ContactGuidColumn] = Convert.DBNull;
            }

            public string Note
            {
                get { return (string)this[this.tableContractors.NoteColumn]; }
                set { this[this.tableContractors.NoteColumn] = value; }
            }

            public bool IsNoteNull()
            {
                return this.IsNull(this.tableContractors.NoteColumn);
            }

            public void SetNoteNull()
            {
                this[this.tableContractors.NoteColumn] = Convert.DBNull;
            }

            /// <summary>
            /// Returns the stored byte as it is; reading DBNull throws InvalidCastException.
            /// </summary>
            public byte NaturalPerson
            {
                get { return (byte)this[this.tableContractors.NaturalPersonColumn]; }
                set { this[this.tableContractors.NaturalPersonColumn] = value; }
            }

            public bool IsNaturalPersonNull()
            {
                return this.IsNull(this.tableContractors.NaturalPersonColumn);
            }

            public void SetNaturalPersonNull()
            {
                this[this.tableContractors.NaturalPersonColumn] = Convert.DBNull;
            }

            public string Shortcut
            {
                get { return (string)this[this.tableContractors.ShortcutColumn]; }
                set { this[this.tableContractors.ShortcutColumn] = value; }
            }

            public bool IsShortcutNull()
            {
                return this.IsNull(this.tableContractors.ShortcutColumn);
            }

            public void SetShortcutNull()
            {
                this[this.tableContractors.ShortcutColumn] = Convert.DBNull;
            }

            /// <summary>
            /// Optional; Name may be DBNull even for a contractor that has a Shortcut.
            /// </summary>
            public string Name
            {
                get { return (string)this[this.tableContractors.NameColumn]; }
                set { this[this.tableContractors.NameColumn] = value; }
            }

            public bool IsNameNull()
            {
                return this.IsNull(this.tableContractors.NameColumn);
            }

            public void SetNameNull()
            {
                this[this.tableContractors.NameColumn] = Convert.DBNull;
            }

            /// <summary>
            /// PESEL, NIP, NIP_UE and REGON are stored as plain strings; nothing here checks their
            /// content.
            /// </summary>
            public string PESEL
            {
                get { return (string)this[this.tableContractors.PESELColumn]; }
                set { this[this.tableContractors.PESELColumn] = value; }
            }

            public bool IsPESELNull()
            {
                return this.IsNull(this.tableContractors.PESELColumn);
            }

            public void SetPESELNull()
            {
                this[this.tableContractors.PESELColumn] = Convert.DBNull;
            }

            public string NIP
            {
                get { return (string)this[this.tableContractors.NIPColumn]; }
                set { this[this.tableContractors.NIPColumn] = value; }
            }

            public bool IsNIPNull()
            {
                return this.IsNull(this.tableContractors.NIPColumn);
            }

            public void SetNIPNull()
            {
                this[this.tableContractors.NIPColumn] = Convert.DBNull;
            }

            public string NIP_UE
            {
                get { return (string)this[this.tableContractors.NIP_UEColumn]; }
                set { this[this.tableContractors.NIP_UEColumn] = value; }
            }

            public bool IsNIP_UENull()
            {
                return this.IsNull(this.tableContractors.NIP_UEColumn);
            }

            public void SetNIP_UENull()
            {
                this[this.tableContractors.NIP_UEColumn] = Convert.DBNull;
            }

            public string REGON
            {
                get { return (string)this[this.tableContractors.REGONColumn]; }
                set { this[this.tableContractors.REGONColumn] = value; }
            }

            public bool IsREGONNull()
            {
                return this.IsNull(this.tableContractors.REGONColumn);
            }

            public void SetREGONNull()
            {
                this[this.tableContractors.REGONColumn] = Convert.DBNull;
            }

            /// <summary>
            /// Optional Guid; throws on DBNull.
            /// </summary>
            public Guid MainPerson
            {
                get { return (Guid)this[this.tableContractors.MainPersonColumn]; }
                set { this[this.tableContractors.MainPersonColumn] = value; }
            }

            public bool IsMainPersonNull()
            {
                return this.IsNull(this.tableContractors.MainPersonColumn);
            }

            public void SetMainPersonNull()
            {
                this[this.tableContractors.MainPersonColumn] = Convert.DBNull;
            }
        }

        [DALExtendedProp(DalManaged = true, Persistent = true, Owner = true, ProvideHistory = HistoryType.None, Synchronizable = true, Version = 1, AllowDBNullColumns = new string[] { "ContractorGuid", "PersonGuid", "PersonOrder" })]
        [Serializable]
        public partial class PersonsContractorsDataTable : DataTable, IEnumerable<PersonsContractorsRow>
        {
            // PersonsContractorsDataTable links persons to contractors: an int Id key, a required
            // Guid, optional ContractorGuid and PersonGuid, and an optional int PersonOrder.
            // Nothing here stops the same pair from appearing twice.
            private DataColumn columnId;
            private DataColumn columnGuid;
            // ContractorGuid and PersonGuid hold Guid values of Contractors and Persons rows, by
            // value only.
            private DataColumn columnContractorGuid;
            private DataColumn columnPersonGuid;
            // PersonOrder is an int that may be DBNull; nothing here keeps its values unique or
            // contiguous within one contractor.
            private DataColumn columnPersonOrder;

            // Builds the five-column schema through InitClass.
            public PersonsContractorsDataTable()
            {
                // Must stay "PersonsContractors", the key used in DSSubjects.InitVars.
                this.TableName = "PersonsContractors";
                this.BeginInit();
                this.InitClass();
                this.EndInit();
            }

            // Restores a serialized table; InitClass does not run.
            protected PersonsContractorsDataTable(SerializationInfo info, StreamingContext context)
                : base(info, context)
            {
                // Rebinds the five column fields after deserialization.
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

            public DataColumn ContractorGuidColumn
            {
                get { return this.columnContractorGuid; }
            }

            public DataColumn PersonGuidColumn
            {
                get { return this.columnPersonGuid; }
            }

            public DataColumn PersonOrderColumn
            {
                get { return this.columnPersonOrder; }
            }

            // Counts Deleted rows too, until AcceptChanges.
            [Browsable(false)]
            public int Count
            {
                get { return this.Rows.Count; }
            }

            // Throws IndexOutOfRangeException for an index outside the rows.
            public PersonsContractorsRow this[int index]
            {
                get { return (PersonsContractorsRow)this.Rows[index]; }
            }

            // Set Guid first. Both link Guids may stay DBNull, so a link row that points nowhere
            // is still accepted.
            public void AddPersonsContractorsRow(PersonsContractorsRow row)
            {
                this.Rows.Add(row);
            }

            // The new row's Id comes from this table's own negative counter.
            public PersonsContractorsRow NewPersonsContractorsRow()
            {
                return (PersonsContractorsRow)this.NewRow();
            }

            // Removes the link with no Deleted state left behind.
            public void RemovePersonsContractorsRow(PersonsContractorsRow row)
            {
                this.Rows.Remove(row);
            }

            // Finds by this table's own Id, not by either linked Guid; returns null if absent.
            public PersonsContractorsRow FindById(int Id)
            {
                return (PersonsContractorsRow)this.Rows.Find(new object[] { Id });
            }

            // Empty copy of the link table.
            public override DataTable Clone()
            {
                PersonsContractorsDataTable cln = (PersonsContractorsDataTable)base.Clone();
                // Rebinds the copy's column fields.
                cln.InitVars();
                return cln;
            }

            // Keeps copies typed.
            protected override DataTable CreateInstance()
            {
                return new PersonsContractorsDataTable();
            }

            // The names must match InitClass.
            internal void InitVars()
            {
                this.columnId = this.Columns["Id"];
                this.columnGuid = this.Columns["Guid"];
                this.columnContractorGuid = this.Columns["ContractorGuid"];
                this.columnPersonGuid = this.Columns["PersonGuid"];
                this.columnPersonOrder = this.Columns["PersonOrder"];
            }

            // Five columns: Id, Guid, ContractorGuid, PersonGuid and PersonOrder, at ItemArray
            // positions 0 to 4.
            private void InitClass()
            {
                this.columnId = new DataColumn("Id", typeof(int), null, MappingType.Element);
                this.Columns.Add(this.columnId);
                this.columnGuid = new DataColumn("Guid", typeof(Guid), null, MappingType.Element);
                this.Columns.Add(this.columnGuid);
                this.columnContractorGuid = new DataColumn("ContractorGuid", typeof(Guid), null, MappingType.Element);
                this.Columns.Add(this.columnContractorGuid);
                this.columnPersonGuid = new DataColumn("PersonGuid", typeof(Guid), null, MappingType.Element);
                this.Columns.Add(this.columnPersonGuid);
                // PersonOrder has no default, so a new link starts with DBNull order.
                this.columnPersonOrder = new DataColumn("PersonOrder", typeof(int), null, MappingType.Element);
                this.Columns.Add(this.columnPersonOrder);
                // Rows created here get -1, -2 and so on.
                this.columnId.AutoIncrement = true;
                this.columnId.AutoIncrementSeed = -1;
                this.columnId.AutoIncrementStep = -1;
                this.columnId.AllowDBNull = false;
                this.columnGuid.AllowDBNull = false;
                // Primary key on Id only; the pair of Guids is not unique.
                this.Constraints.Add(new UniqueConstraint("PK_PersonsContractors", new DataColumn[] { this.columnId }, true));
            }

            // Every row created for this table is a PersonsContractorsRow.
            protected override DataRow NewRowFromBuilder(DataRowBuilder builder)
            {
                return new PersonsContractorsRow(builder);
            }

            protected override Type GetRowType()
            {
                return typeof(PersonsContractorsRow);
            }

            // Includes Deleted rows.
            public IEnumerator<PersonsContractorsRow> GetEnumerator()
            {
                foreach (DataRow row in this.Rows)
                    yield return (PersonsContractorsRow)row;
            }

            System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
            {
                return this.GetEnumerator();
            }
        }

        public partial class PersonsContractorsRow : DataRow
        {
            /// <summary>
            /// PersonsContractorsRow is the typed row of the link table.
            /// </summary>
            private PersonsContractorsDataTable tablePersonsContractors;

            /// <summary>
            /// Built only through NewRowFromBuilder.
            /// </summary>
            internal PersonsContractorsRow(DataRowBuilder rb)
                : base(rb)
            {
                this.tablePersonsContractors = (PersonsContractorsDataTable)this.Table;
            }

            public int Id
            {
                get { return (int)this[this.tablePersonsContractors.IdColumn]; }
                set { this[this.tablePersonsContractors.IdColumn] = value; }
            }

            public bool IsIdNull()
            {
                return this.IsNull(this.tablePersonsContractors.IdColumn);
            }

            public void SetIdNull()
            {
                this[this.tablePersonsContractors.IdColumn] = Convert.DBNull;
            }

            public Guid Guid
            {
                get { return (Guid)this[this.tablePersonsContractors.GuidColumn]; }
                set { this[this.tablePersonsContractors.GuidColumn] = value; }
            }

            public bool IsGuidNull()
            {
                return this.IsNull(this.tablePersonsContractors.GuidColumn);
            }

            public void SetGuidNull()
            {
                this[this.tablePersonsContractors.GuidColumn] = Convert.DBNull;
            }

            /// <summary>
            /// Optional; throws InvalidCastException on DBNull.
            /// </summary>
            public Guid ContractorGuid
            {
                get { return (Guid)this[this.tablePersonsContractors.ContractorGuidColumn]; }
                set { this[this.tablePersonsContractors.ContractorGuidColumn] = value; }
            }

            public bool IsContractorGuidNull()
            {
                return this.IsNull(this.tablePersonsContractors.ContractorGuidColumn);
            }

            public void SetContractorGuidNull()
            {
                this[this.tablePersonsContractors.ContractorGuidColumn] = Convert.DBNull;
            }

            /// <summary>
            /// Optional; check IsPersonGuidNull first.
            /// </summary>
            public Guid PersonGuid
            {
                get { return (Guid)this[this.tablePersonsContractors.PersonGuidColumn]; }
                set { this[this.tablePersonsContractors.PersonGuidColumn] = value; }
            }

            public bool IsPersonGuidNull()
            {
                return this.IsNull(this.tablePersonsContractors.PersonGuidColumn);
            }

            public void SetPersonGuidNull()
            {
                this[this.tablePersonsContractors.PersonGuidColumn] = Convert.DBNull;
            }

            /// <summary>
            /// Unboxes an int; DBNull throws, so an unordered link must be checked with
            /// IsPersonOrderNull.
            /// </summary>
            public int PersonOrder
            {
                get { return (int)this[this.tablePersonsContractors.PersonOrderColumn]; }
                set { this[this.tablePersonsContractors.PersonOrderColumn] = value; }
            }

            public bool IsPersonOrderNull()
            {
                return this.IsNull(this.tablePersonsContractors.PersonOrderColumn);
            }

            public void SetPersonOrderNull()
            {
                this[this.tablePersonsContractors.PersonOrderColumn] = Convert.DBNull;
            }
        }

        [DALExtendedProp(DalManaged = true, Persistent = true, Owner = true, ProvideHistory = HistoryType.None, Synchronizable = true, Version = 1, AllowDBNullColumns = new string[] { "Name", "MainPostOfficeAddress", "MainTeleITContact" })]
        [Serializable]
        public partial class ContactsDataTable : DataTable, IEnumerable<ContactsRow>
        {
            // ContactsDataTable holds an int Id key, a required Guid, an optional Name and two
            // optional Guid columns, MainPostOfficeAddress and MainTeleITContact.
            private DataColumn columnId;
            private DataColumn columnGuid;
            private DataColumn columnName;
            // MainPostOfficeAddress and MainTeleITContact are Guid values by name only; nothing
            // checks that such rows exist in PostOfficeAddresses or TeleItContacts.
            private DataColumn columnMainPostOfficeAddress;
            private DataColumn columnMainTeleITContact;

            // Builds the five-column schema through InitClass.
            public ContactsDataTable()
            {
                // Must stay "Contacts", as DSSubjects.InitVars expects.
                this.TableName = "Contacts";
                this.BeginInit();
                this.InitClass();
                this.EndInit();
            }

            // Restores a serialized table; InitClass does not run.
            protected ContactsDataTable(SerializationInfo info, StreamingContext context)
                : base(info, context)
            {
                // Rebinds the column fields after deserialization.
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

            public DataColumn MainPostOfficeAddressColumn
            {
                get { return this.columnMainPostOfficeAddress; }
            }

            public DataColumn MainTeleITContactColumn
            {
                get { return this.columnMainTeleITContact; }
            }

            // Counts rows in all states, Deleted included.
            [Browsable(false)]
            public int Count
            {
                get { return this.Rows.Count; }
            }

            // Throws IndexOutOfRangeException outside the rows.
            public ContactsRow this[int index]
            {
                get { return (ContactsRow)this.Rows[index]; }
            }

            // Guid must be set before adding; a duplicate Id throws ConstraintException while
            // constraints are enforced.
            public void AddContactsRow(ContactsRow row)
            {
                this.Rows.Add(row);
            }

            // The next Id comes from this table's own counter, starting at -1.
            public ContactsRow NewContactsRow()
            {
                return (ContactsRow)this.NewRow();
            }

            // Removes the row with no Deleted state left behind.
            public void RemoveContactsRow(ContactsRow row)
            {
                this.Rows.Remove(row);
            }

            // Returns null when the Id is not present.
            public ContactsRow FindById(int Id)
            {
                return (ContactsRow)this.Rows.Find(new object[] { Id });
            }

            // Empty copy with the same schema.
            public override DataTable Clone()
            {
                ContactsDataTable cln = (ContactsDataTable)base.Clone();
                // Rebinds the copy's fields to its own columns.
                cln.InitVars();
                return cln;
            }

            // Keeps copies typed as ContactsDataTable.
            protected override DataTable CreateInstance()
            {
                return new ContactsDataTable();
            }

            // The names must match InitClass.
            internal void InitVars()
            {
                this.columnId = this.Columns["Id"];
                this.columnGuid = this.Columns["Guid"];
                this.columnName = this.Columns["Name"];
                this.columnMainPostOfficeAddress = this.Columns["MainPostOfficeAddress"];
                this.columnMainTeleITContact = this.Columns["MainTeleITContact"];
            }

            // Five columns in order: Id, Guid, Name, MainPostOfficeAddress and MainTeleITContact.
            private void InitClass()
            {
                this.columnId = new DataColumn("Id", typeof(int), null, MappingType.Element);
                this.Columns.Add(this.columnId);
                this.columnGuid = new DataColumn("Guid", typeof(Guid), null, MappingType.Element);
                this.Columns.Add(this.columnGuid);
                this.columnName = new DataColumn("Name", typeof(string), null, MappingType.Element);
                this.Columns.Add(this.columnName);
                // Both "main" link columns are typed Guid and allow DBNull.
                this.columnMainPostOfficeAddress = new DataColumn("MainPostOfficeAddress", typeof(Guid), null, MappingType.Element);
                this.Columns.Add(this.columnMainPostOfficeAddress);
                this.columnMainTeleITContact = new DataColumn("MainTeleITContact", typeof(Guid), null, MappingType.Element);
                this.Columns.Add(this.columnMainTeleITContact);
                // Downward numbering from -1.
                this.columnId.AutoIncrement = true;
                this.columnId.AutoIncrementSeed = -1;
                this.columnId.AutoIncrementStep = -1;
                this.columnId.AllowDBNull = false;
                this.columnGuid.AllowDBNull = false;
                // Primary key on Id.
                this.Constraints.Add(new UniqueConstraint("PK_Contacts", new DataColumn[] { this.columnId }, true));
            }

            // Every row created for Contacts is a ContactsRow.
            protected override DataRow NewRowFromBuilder(DataRowBuilder builder)
            {
                return new ContactsRow(builder);
            }

            protected override Type GetRowType()
            {
                return typeof(ContactsRow);
            }

            // Includes Deleted rows.
            public IEnumerator<ContactsRow> GetEnumerator()
            {
                foreach (DataRow row in this.Rows)
                    yield return (ContactsRow)row;
            }

            System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
            {
                return this.GetEnumerator();
            }
        }

        public partial class ContactsRow : DataRow
        {
            /// <summary>
            /// ContactsRow is the typed row of ContactsDataTable.
            /// </summary>
            private ContactsDataTable tableContacts;

            /// <summary>
            /// Built only through NewRowFromBuilder.
            /// </summary>
            internal ContactsRow(DataRowBuilder rb)
                : base(rb)
            {
                this.tableContacts = (ContactsDataTable)this.Table;
            }

            public int Id
            {
                get { return (int)this[this.tableContacts.IdColumn]; }
                set { this[this.tableContacts.IdColumn] = value; }
            }

            public bool IsIdNull()
            {
                return this.IsNull(this.tableContacts.IdColumn);
            }

            public void SetIdNull()
            {
                this[this.tableContacts.IdColumn] = Convert.DBNull;
            }

            public Guid Guid
            {
                get { return (Guid)this[this.tableContacts.GuidColumn]; }
                set { this[this.tableContacts.GuidColumn] = value; }
            }

            public bool IsGuidNull()
            {
                return this.IsNull(this.tableContacts.GuidColumn);
            }

            public void SetGuidNull()
            {
                this[this.tableContacts.GuidColumn] = Convert.DBNull;
            }

            /// <summary>
            /// Optional; throws on DBNull.
            /// </summary>
            public string Name
            {
                get { return (string)this[this.tableContacts.NameColumn]; }
                set { this[this.tableContacts.NameColumn] = value; }
            }

            public bool IsNameNull()
            {
                return this.IsNull(this.tableContacts.NameColumn);
            }

            public void SetNameNull()
            {
                this[this.tableContacts.NameColumn] = Convert.DBNull;
            }

            /// <summary>
            /// Optional Guid; check IsMainPostOfficeAddressNull first, since a DBNull value makes
            /// the cast throw.
            /// </summary>
            public Guid MainPostOfficeAddress
            {
                get { return (Guid)this[this.tableContacts.MainPostOfficeAddressColumn]; }
                set { this[this.tableContacts.MainPostOfficeAddressColumn] = value; }
            }

            public bool IsMainPostOfficeAddressNull()
            {
                return this.IsNull(this.tableContacts.MainPostOfficeAddressColumn);
            }

            public void SetMainPostOfficeAddressNull()
            {
                this[this.tableContacts.MainPostOfficeAddressColumn] = Convert.DBNull;
            }

            /// <summary>
            /// Optional Guid; throws InvalidCastException on DBNull.
            /// </summary>
            public Guid MainTeleITContact
            {
                get { return (Guid)this[this.tableContacts.MainTeleITContactColumn]; }
                set { this[this.tableContacts.MainTeleITContactColumn] = value; }
            }

            public bool IsMainTeleITContactNull()
            {
                return this.IsNull(this.tableContacts.MainTeleITContactColumn);
            }

            public void SetMainTeleITContactNull()
            {
                this[this.tableContacts.MainTeleITContactColumn] = Convert.DBNull;
            }
        }

        [DALExtendedProp(DalManaged = true, Persistent = true, Owner = true, ProvideHistory = HistoryType.None, Synchronizable = true, Version = 1, AllowDBNullColumns = new string[] { "AddressName", "ApartmentNo", "Commune", "District", "HouseNo", "Place", "PostCode", "PostOffice", "Province", "Country", "Street", "PostOfficeBox", "ContactGuid", "CountryElementGuid" })]
        [Serializable]
        public partial class PostOfficeAddressesDataTable : DataTable, IEnumerable<PostOfficeAddressesRow>
        {
            // PostOfficeAddressesDataTable holds sixteen columns: an int Id key, a required Guid,
            // twelve optional address strings (AddressName through PostOfficeBox), and two
            // optional Guids, ContactGuid and CountryElementGuid.
            private DataColumn columnId;
            private DataColumn columnGuid;
            private DataColumn columnAddressName;
            private DataColumn columnApartmentNo;
            private DataColumn columnCommune;
            private DataColumn columnDistrict;
            private DataColumn columnHouseNo;
            private DataColumn columnPlace;
            private DataColumn columnPostCode;
            private DataColumn columnPostOffice;
            private DataColumn columnProvince;
            private DataColumn columnCountry;
            private DataColumn columnStreet;
            private DataColumn columnPostOfficeBox;
            // ContactGuid holds the Guid of a Contacts row by value only, so many addresses can
            // carry the same ContactGuid.
            private DataColumn columnContactGuid;
            // CountryElementGuid is a Guid kept beside the Country string; nothing keeps the two
            // in agreement.
            private DataColumn columnCountryElementGuid;

            // Builds the sixteen-column schema through InitClass.
            public PostOfficeAddressesDataTable()
            {
                // Must stay "PostOfficeAddresses" to match DSSubjects.InitVars.
                this.TableName = "PostOfficeAddresses";
                this.BeginInit();
                this.InitClass();
                this.EndInit();
            }

            // Restores a serialized table; InitClass does not run.
            protected PostOfficeAddressesDataTable(SerializationInfo info, StreamingContext context)
                : base(info, context)
            {
                // Rebinds the sixteen column fields after deserialization.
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

            public DataColumn AddressNameColumn
            {
                get { return this.columnAddressName; }
            }

            public DataColumn ApartmentNoColumn
            {
                get { return this.columnApartmentNo; }
            }

            public DataColumn CommuneColumn
            {
                get { return this.columnCommune; }
            }

            public DataColumn DistrictColumn
            {
                get { return this.columnDistrict; }
            }

            public DataColumn HouseNoColumn
            {
                get { return this.columnHouseNo; }
            }

            public DataColumn PlaceColumn
            {
                get { return this.columnPlace; }
            }

            public DataColumn PostCodeColumn
            {
                get { return this.columnPostCode; }
            }

            public DataColumn PostOfficeColumn
            {
                get { return this.columnPostOffice; }
            }

            public DataColumn ProvinceColumn
            {
                get { return this.columnProvince; }
            }

            public DataColumn CountryColumn
            {
                get { return this.columnCountry; }
            }

            public DataColumn StreetColumn
            {
                get { return this.columnStreet; }
            }

            public DataColumn PostOfficeBoxColumn
            {
                get { return this.columnPostOfficeBox; }
            }

            public DataColumn ContactGuidColumn
            {
                get { return this.columnContactGuid; }
            }

            public DataColumn CountryElementGuidColumn
            {
                get { return this.columnCountryElementGuid; }
            }

            // Counts Deleted rows until AcceptChanges.
            [Browsable(false)]
            public int Count
            {
                get { return this.Rows.Count; }
            }

            // Throws IndexOutOfRangeException outside the rows.
            public PostOfficeAddressesRow this[int index]
            {
                get { return (PostOfficeAddressesRow)this.Rows[index]; }
            }

            // Set Guid first; every address part may stay DBNull.
            public void AddPostOfficeAddressesRow(PostOfficeAddressesRow row)
            {
                this.Rows.Add(row);
            }

            // The new row's Id comes from this table's own negative counter.
            public PostOfficeAddressesRow NewPostOfficeAddressesRow()
            {
                return (PostOfficeAddressesRow)this.NewRow();
            }

            // Removes the row without leaving a Deleted state behind.
            public void RemovePostOfficeAddressesRow(PostOfficeAddressesRow row)
            {
                this.Rows.Remove(row);
            }

            // Returns null when no address has this Id.
            public PostOfficeAddressesRow FindById(int Id)
            {
                return (PostOfficeAddressesRow)this.Rows.Find(new object[] { Id });
            }

            // Empty copy with sixteen columns and the key.
            public override DataTable Clone()
            {
                PostOfficeAddressesDataTable cln = (PostOfficeAddressesDataTable)base.Clone();
                // Rebinds the copy's column fields.
                cln.InitVars();
                return cln;
            }

            // Keeps copies typed.
            protected override DataTable CreateInstance()
            {
                return new PostOfficeAddressesDataTable();
            }

            // The names must match InitClass.
            internal void InitVars()
            {
                this.columnId = this.Columns["Id"];
                this.columnGuid = this.Columns["Guid"];
                this.columnAddressName = this.Columns["AddressName"];
                this.columnApartmentNo = this.Columns["ApartmentNo"];
                this.columnCommune = this.Columns["Commune"];
                this.columnDistrict = this.Columns["District"];
                this.columnHouseNo = this.Columns["HouseNo"];
                this.columnPlace = this.Columns["Place"];
                this.columnPostCode = this.Columns["PostCode"];
                this.columnPostOffice = this.Columns["PostOffice"];
                this.columnProvince = this.Columns["Province"];
                this.columnCountry = this.Columns["Country"];
                this.columnStreet = this.Columns["Street"];
                this.columnPostOfficeBox = this.Columns["PostOfficeBox"];
                this.columnContactGuid = this.Columns["ContactGuid"];
                this.columnCountryElementGuid = this.Columns["CountryElementGuid"];
            }

            // Column order sets ItemArray positions: Id 0, Guid 1, AddressName 2, and so on up to
            // CountryElementGuid at 15.
            private void InitClass()
            {
                this.columnId = new DataColumn("Id", typeof(int), null, MappingType.Element);
                this.Columns.Add(this.columnId);
                this.columnGuid = new DataColumn("Guid", typeof(Guid), null, MappingType.Element);
                this.Columns.Add(this.columnGuid);
                this.columnAddressName = new DataColumn("AddressName", typeof(string), null, MappingType.Element);
                this.Columns.Add(this.columnAddressName);
                this.columnApartmentNo = new DataColumn("ApartmentNo", typeof(string), null, MappingType.Element);
                this.Columns.Add(this.columnApartmentNo);
                this.columnCommune = new DataColumn("Commune", typeof(string), null, MappingType.Element);
                this.Columns.Add(this.columnCommune);
                this.columnDistrict = new DataColumn("District", typeof(string), null, MappingType.Element);
                this.Columns.Add(this.columnDistrict);
                this.columnHouseNo = new DataColumn("HouseNo", typeof(string), null, MappingType.Element);
                this.Columns.Add(this.columnHouseNo);
                this.columnPlace = new DataColumn("Place", typeof(string), null, MappingType.Element);
                this.Columns.Add(this.columnPlace);
                this.columnPostCode = new DataColumn("PostCode", typeof(string), null, MappingType.Element);
                this.Columns.Add(this.columnPostCode);
                this.columnPostOffice = new DataColumn("PostOffice", typeof(string), null, MappingType.Element);
                this.Columns.Add(this.columnPostOffice);
                this.columnProvince = new DataColumn("Province", typeof(string), null, MappingType.Element);
                this.Columns.Add(this.columnProvince);
                // Country is a free string, stored apart from CountryElementGuid.
                this.columnCountry = new DataColumn("Country", typeof(string), null, MappingType.Element);
                this.Columns.Add(this.columnCountry);
                this.columnStreet = new DataColumn("Street", typeof(string), null, MappingType.Element);
                this.Columns.Add(this.columnStreet);
                this.columnPostOfficeBox = new DataColumn("PostOfficeBox", typeof(string), null, MappingType.Element);
                this.Columns.Add(this.columnPostOfficeBox);
                // ContactGuid and CountryElementGuid are the only Guid columns besides Guid
                // itself, and both accept DBNull.
                this.columnContactGuid = new DataColumn("ContactGuid", typeof(Guid), null, MappingType.Element);
                this.Columns.Add(this.columnContactGuid);
                this.columnCountryElementGuid = new DataColumn("CountryElementGuid", typeof(Guid), null, MappingType.Element);
                this.Columns.Add(this.columnCountryElementGuid);
                // New addresses get -1, -2 and so on.
                this.columnId.AutoIncrement = true;
                this.columnId.AutoIncrementSeed = -1;
                this.columnId.AutoIncrementStep = -1;
                this.columnId.AllowDBNull = false;
                this.columnGuid.AllowDBNull = false;
                // Primary key on Id.
                this.Constraints.Add(new UniqueConstraint("PK_PostOfficeAddresses", new DataColumn[] { this.columnId }, true));
            }

            // Every row created for this table is a PostOfficeAddressesRow.
            protected override DataRow NewRowFromBuilder(DataRowBuilder builder)
            {
                return new PostOfficeAddressesRow(builder);
            }

            protected override Type GetRowType()
            {
                return typeof(PostOfficeAddressesRow);
            }

            // Includes Deleted rows.
            public IEnumerator<PostOfficeAddressesRow> GetEnumerator()
            {
                foreach (DataRow row in this.Rows)
                    yield return (PostOfficeAddressesRow)row;
            }

            System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
            {
                return this.GetEnumerator();
            }
        }

        public partial class PostOfficeAddressesRow : DataRow
        {
            /// <summary>
            /// PostOfficeAddressesRow gives typed access to one address.
            /// </summary>
            private PostOfficeAddressesDataTable tablePostOfficeAddresses;

            /// <summary>
            /// Built only through NewRowFromBuilder.
            /// </summary>
            internal PostOfficeAddressesRow(DataRowBuilder rb)
                : base(rb)
            {
                this.tablePostOfficeAddresses = (PostOfficeAddressesDataTable)this.Table;
            }

            public int Id
            {
                get { return (int)this[this.tablePostOfficeAddresses.IdColumn]; }
                set { this[this.tablePostOfficeAddresses.IdColumn] = value; }
            }

            public bool IsIdNull()
            {
                return this.IsNull(this.tablePostOfficeAddresses.IdColumn);
            }

            public void SetIdNull()
            {
                this[this.tablePostOfficeAddresses.IdColumn] = Convert.DBNull;
            }

            public Guid Guid
            {
                get { return (Guid)this[this.tablePostOfficeAddresses.GuidColumn]; }
                set { this[this.tablePostOfficeAddresses.GuidColumn] = value; }
            }

            public bool IsGuidNull()
            {
                return this.IsNull(this.tablePostOfficeAddresses.GuidColumn);
            }

            public void SetGuidNull()
            {
                this[this.tablePostOfficeAddresses.GuidColumn] = Convert.DBNull;
            }

            /// <summary>
            /// Optional string; throws on DBNull.
            /// </summary>
            public string AddressName
            {
                get { return (string)this[this.tablePostOfficeAddresses.AddressNameColumn]; }
                set { this[this.tablePostOfficeAddresses.AddressNameColumn] = value; }
            }

            public bool IsAddressNameNull()
            {
                return this.IsNull(this.tablePostOfficeAddresses.AddressNameColumn);
            }

            public void SetAddressNameNull()
            {
                this[this.tablePostOfficeAddresses.AddressNameColumn] = Convert.DBNull;
            }

            /// <summary>
            /// ApartmentNo is a string, so values such as "12a" keep their letters; it throws on
            /// DBNull.
            /// </summary>
            public string ApartmentNo
            {
                get { return (string)this[this.tablePostOfficeAddresses.ApartmentNoColumn]; }
                set { this[this.tablePostOfficeAddresses.ApartmentNoColumn] = value; }
            }

            public bool IsApartmentNoNull()
            {
                return this.IsNull(this.tablePostOfficeAddresses.ApartmentNoColumn);
            }

            public void SetApartmentNoNull()
            {
                this[this.tablePostOfficeAddresses.ApartmentNoColumn] = Convert.DBNull;
            }

            public string Commune
            {
                get { return (string)this[this.tablePostOfficeAddresses.CommuneColumn]; }
                set { this[this.tablePostOfficeAddresses.CommuneColumn] = value; }
            }

            public bool IsCommuneNull()
            {
                return this.IsNull(this.tablePostOfficeAddresses.CommuneColumn);
            }

            public void SetCommuneNull()
            {
                this[this.tablePostOfficeAddresses.CommuneColumn] = Convert.DBNull;
            }

            public string District
            {
                get { return (string)this[this.tablePostOfficeAddresses.DistrictColumn]; }
                set { this[this.tablePostOfficeAddresses.DistrictColumn] = value; }
            }

            public bool IsDistrictNull()
            {
                return this.IsNull(this.tablePostOfficeAddresses.DistrictColumn);
            }

            public void SetDistrictNull()
            {
                this[this.tablePostOfficeAddresses.DistrictColumn] = Convert.DBNull;
            }

            public string HouseNo
            {
                get { return (string)this[this.tablePostOfficeAddresses.HouseNoColumn]; }
                set { this[this.tablePostOfficeAddresses.HouseNoColumn] = value; }
            }

            public bool IsHouseNoNull()
            {
                return this.IsNull(this.tablePostOfficeAddresses.HouseNoColumn);
            }

            public void SetHouseNoNull()
            {
                this[this.tablePostOfficeAddresses.HouseNoColumn] = Convert.DBNull;
            }

            public string Place
            {
                get { return (string)this[this.tablePostOfficeAddresses.PlaceColumn]; }
                set { this[this.tablePostOfficeAddresses.PlaceColumn] = value; }
            }

            public bool IsPlaceNull()
            {
                return this.IsNull(this.tablePostOfficeAddresses.PlaceColumn);
            }

            public void SetPlaceNull()
            {
                this[this.tablePostOfficeAddresses.PlaceColumn] = Convert.DBNull;
            }

            /// <summary>
            /// PostCode is stored as given; nothing here checks its format.
            /// </summary>
            public string PostCode
            {
                get { return (string)this[this.tablePostOfficeAddresses.PostCodeColumn]; }
                set { this[this.tablePostOfficeAddresses.PostCodeColumn] = value; }
            }

            public bool IsPostCodeNull()
            {
                return this.IsNull(this.tablePostOfficeAddresses.PostCodeColumn);
            }

            public void SetPostCodeNull()
            {
                this[this.tablePostOfficeAddresses.PostCodeColumn] = Convert.DBNull;
            }

            public string PostOffice
            {
                get { return (string)this[this.tablePostOfficeAddresses.PostOfficeColumn]; }
                set { this[this.tablePostOfficeAddresses.PostOfficeColumn] = value; }
            }

            public bool IsPostOfficeNull()
            {
                return this.IsNull(this.tablePostOfficeAddresses.PostOfficeColumn);
            }

            public void SetPostOfficeNull()
            {
                this[this.tablePostOfficeAddresses.PostOfficeColumn] = Convert.DBNull;
            }

            public string Province
            {
                get { return (string)this[this.tablePostOfficeAddresses.ProvinceColumn]; }
                set { this[this.tablePostOfficeAddresses.ProvinceColumn] = value; }
            }

            public bool IsProvinceNull()
            {
                return this.IsNull(this.tablePostOfficeAddresses.ProvinceColumn);
            }

            public void SetProvinceNull()
            {
                this[this.tablePostOfficeAddresses.ProvinceColumn] = Convert.DBNull;
            }

            /// <summary>
            /// Optional; throws InvalidCastException on DBNull.
            /// </summary>
            public string Country
            {
                get { return (string)this[this.tablePostOfficeAddresses.CountryColumn]; }
                set { this[this.tablePostOfficeAddresses.CountryColumn] = value; }
            }

            public bool IsCountryNull()
            {
                return this.IsNull(this.tablePostOfficeAddresses.CountryColumn);
            }

            public void SetCountryNull()
            {
                this[this.tablePostOfficeAddresses.CountryColumn] = Convert.DBNull;
            }

            public string Street
            {
                get { return (string)this[this.tablePostOfficeAddresses.StreetColumn]; }
                set { this[this.tablePostOfficeAddresses.StreetColumn] = value; }
            }

            public bool IsStreetNull()
            {
                return this.IsNull(this.tablePostOfficeAddresses.StreetColumn);
            }

            public void SetStreetNull()
            {
                this[this.tablePostOfficeAddresses.StreetColumn] = Convert.DBNull;
            }

            public string PostOfficeBox
            {
                get { return (string)this[this.tablePostOfficeAddresses.PostOfficeBoxColumn]; }
                set { this[this.tablePostOfficeAddresses.PostOfficeBoxColumn] = value; }
            }

            public bool IsPostOfficeBoxNull()
            {
                return this.IsNull(this.tablePostOfficeAddresses.PostOfficeBoxColumn);
            }

            public void SetPostOfficeBoxNull()
            {
                this[this.tablePostOfficeAddresses.PostOfficeBoxColumn] = Convert.DBNull;
            }

            /// <summary>
            /// Optional Guid; check IsContactGuidNull first.
            /// </summary>
            public Guid ContactGuid
            {
                get { return (Guid)this[this.tablePostOfficeAddresses.ContactGuidColumn]; }
                set { this[this.tablePostOfficeAddresses.ContactGuidColumn] = value; }
            }

            public bool IsContactGuidNull()
            {
                return this.IsNull(this.tablePostOfficeAddresses.ContactGuidColumn);
            }

            public void SetContactGuidNull()
            {
                this[this.tablePostOfficeAddresses.ContactGuidColumn] = Convert.DBNull;
            }

            /// <summary>
            /// Optional Guid; throws on DBNull.
            /// </summary>
            public Guid CountryElementGuid
            {
                get { return (Guid)this[this.tablePostOfficeAddresses.CountryElementGuidColumn]; }
                set { this[this.tablePostOfficeAddresses.CountryElementGuidColumn] = value; }
            }

            public bool IsCountryElementGuidNull()
            {
                return this.IsNull(this.tablePostOfficeAddresses.CountryElementGuidColumn);
            }

            public void SetCountryElementGuidNull()
            {
                this[this.tablePostOfficeAddresses.CountryElementGuidColumn] = Convert.DBNull;
            }
        }

        [DALExtendedProp(DalManaged = true, Persistent = true, Owner = true, ProvideHistory = HistoryType.None, Synchronizable = true, Version = 1, AllowDBNullColumns = new string[] { "Name", "Communicator1", "Communicator2", "Description", "Email1", "Email2", "Fax", "Fax2", "Telex", "Telephone1", "Telephone2", "Telephone3", "WWW", "Facebook", "ContactGuid" })]
        [Serializable]
        public partial class TeleItContactsDataTable : DataTable, IEnumerable<TeleItContactsRow>
        {
            // TeleItContactsDataTable holds seventeen columns: an int Id key, a required Guid,
            // fourteen optional strings (Name, Communicator1 and 2, Description, Email1 and 2,
            // Fax, Fax2, Telex, Telephone1 to 3, WWW, Facebook) and an optional ContactGuid.
            private DataColumn columnId;
            private DataColumn columnGuid;
            private DataColumn columnName;
            private DataColumn columnCommunicator1;
            private DataColumn columnCommunicator2;
            private DataColumn columnDescription;
            private DataColumn columnEmail1;
            private DataColumn columnEmail2;
            private DataColumn columnFax;
            private DataColumn columnFax2;
            private DataColumn columnTelex;
            private DataColumn columnTelephone1;
            private DataColumn columnTelephone2;
            private DataColumn columnTelephone3;
            private DataColumn columnWWW;
            private DataColumn columnFacebook;
            // ContactGuid holds a Contacts Guid by value, with no constraint behind it.
            private DataColumn columnContactGuid;

            // Builds the seventeen-column schema through InitClass.
            public TeleItContactsDataTable()
            {
                // Must stay "TeleItContacts" to match DSSubjects.InitVars.
                this.TableName = "TeleItContacts";
                this.BeginInit();
                this.InitClass();
                this.EndInit();
            }

            // Restores a serialized table; InitClass does not run.
            protected TeleItContactsDataTable(SerializationInfo info, StreamingContext context)
                : base(info, context)
            {
                // Rebinds the column fields after deserialization.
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

            public DataColumn Communicator1Column
            {
                get { return this.columnCommunicator1; }
            }

            public DataColumn Communicator2Column
            {
                get { return this.columnCommunicator2; }
            }

            public DataColumn DescriptionColumn
            {
                get { return this.columnDescription; }
            }

            public DataColumn Email1Column
            {
                get { return this.columnEmail1; }
            }

            public DataColumn Email2Column
            {
                get { return this.columnEmail2; }
            }

            public DataColumn FaxColumn
            {
                get { return this.columnFax; }
            }

            public DataColumn Fax2Column
            {
                get { return this.columnFax2; }
            }

            public DataColumn TelexColumn
            {
                get { return this.columnTelex; }
            }

            public DataColumn Telephone1Column
            {
                get { return this.columnTelephone1; }
            }

            public DataColumn Telephone2Column
            {
                get { return this.columnTelephone2; }
            }

            public DataColumn Telephone3Column
            {
                get { return this.columnTelephone3; }
            }

            public DataColumn WWWColumn
            {
                get { return this.columnWWW; }
            }

            public DataColumn FacebookColumn
            {
                get { return this.columnFacebook; }
            }

            public DataColumn ContactGuidColumn
            {
                get { return this.columnContactGuid; }
            }

            // Counts Deleted rows too.
            [Browsable(false)]
            public int Count
            {
                get { return this.Rows.Count; }
            }

            // Throws IndexOutOfRangeException outside the rows.
            public TeleItContactsRow this[int index]
            {
                get { return (TeleItContactsRow)this.Rows[index]; }
            }

            // Set Guid first; every contact string may stay DBNull.
            public void AddTeleItContactsRow(TeleItContactsRow row)
            {
                this.Rows.Add(row);
            }

            // The new row gets the next negative Id.
            public TeleItContactsRow NewTeleItContactsRow()
            {
                return (TeleItContactsRow)this.NewRow();
            }

            // Removes the row outright, with no deletion recorded for change tracking.
            public void RemoveTeleItContactsRow(TeleItContactsRow row)
            {
                this.Rows.Remove(row);
            }

            // Returns null when the Id is not present.
            public TeleItContactsRow FindById(int Id)
            {
                return (TeleItContactsRow)this.Rows.Find(new object[] { Id });
            }

            // Empty copy with the same schema.
            public override DataTable Clone()
            {
                TeleItContactsDataTable cln = (TeleItContactsDataTable)base.Clone();
                // Rebinds the copy's fields.
                cln.InitVars();
                return cln;
            }

            // Keeps copies typed.
            protected override DataTable CreateInstance()
            {
                return new TeleItContactsDataTable();
            }

            // The names must match InitClass.
            internal void InitVars()
            {
                this.columnId = this.Columns["Id"];
                this.columnGuid = this.Columns["Guid"];
                this.columnName = this.Columns["Name"];
                this.columnCommunicator1 = this.Columns["Communicator1"];
                this.columnCommunicator2 = this.Columns["Communicator2"];
                this.columnDescription = this.Columns["Description"];
                this.columnEmail1 = this.Columns["Email1"];
                this.columnEmail2 = this.Columns["Email2"];
                this.columnFax = this.Columns["Fax"];
                this.columnFax2 = this.Columns["Fax2"];
                this.columnTelex = this.Columns["Telex"];
                this.columnTelephone1 = this.Columns["Telephone1"];
                this.columnTelephone2 = this.Columns["Telephone2"];
                this.columnTelephone3 = this.Columns["Telephone3"];
                this.columnWWW = this.Columns["WWW"];
                this.columnFacebook = this.Columns["Facebook"];
                this.columnContactGuid = this.Columns["ContactGuid"];
            }

            // Column order sets ItemArray positions, from Id at 0 to ContactGuid at 16.
            private void InitClass()
            {
                this.columnId = new DataColumn("Id", typeof(int), null, MappingType.Element);
                this.Columns.Add(this.columnId);
                this.columnGuid = new DataColumn("Guid", typeof(Guid), null, MappingType.Element);
                this.Columns.Add(this.columnGuid);
                this.columnName = new DataColumn("Name", typeof(string), null, MappingType.Element);
                this.Columns.Add(this.columnName);
                this.columnCommunicator1 = new DataColumn("Communicator1", typeof(string), null, MappingType.Element);
                this.Columns.Add(this.columnCommunicator1);
                this.columnCommunicator2 = new DataColumn("Communicator2", typeof(string), null, MappingType.Element);
                this.Columns.Add(this.columnCommunicator2);
                this.columnDescription = new DataColumn("Description", typeof(string), null, MappingType.Element);
                this.Columns.Add(this.columnDescription);
                // Email and telephone values are stored as given; nothing here checks their
                // format.
                this.columnEmail1 = new DataColumn("Email1", typeof(string), null, MappingType.Element);
                this.Columns.Add(this.columnEmail1);
                this.columnEmail2 = new DataColumn("Email2", typeof(string), null, MappingType.Element);
                this.Columns.Add(this.columnEmail2);
                this.columnFax = new DataColumn("Fax", typeof(string), null, MappingType.Element);
                this.Columns.Add(this.columnFax);
                this.columnFax2 = new DataColumn("Fax2", typeof(string), null, MappingType.Element);
                this.Columns.Add(this.columnFax2);
                this.columnTelex = new DataColumn("Telex", typeof(string), null, MappingType.Element);
                this.Columns.Add(this.columnTelex);
                this.columnTelephone1 = new DataColumn("Telephone1", typeof(string), null, MappingType.Element);
                this.Columns.Add(this.columnTelephone1);
                this.columnTelephone2 = new DataColumn("Telephone2", typeof(string), null, MappingType.Element);
                this.Columns.Add(this.columnTelephone2);
                this.columnTelephone3 = new DataColumn("Telephone3", typeof(string), null, MappingType.Element);
                this.Columns.Add(this.columnTelephone3);
                this.columnWWW = new DataColumn("WWW", typeof(string), null, MappingType.Element);
                this.Columns.Add(this.columnWWW);
                this.columnFacebook = new DataColumn("Facebook", typeof(string), null, MappingType.Element);
                this.Columns.Add(this.columnFacebook);
                // ContactGuid is the only Guid link, and it accepts DBNull.
                this.columnContactGuid = new DataColumn("ContactGuid", typeof(Guid), null, MappingType.Element);
                this.Columns.Add(this.columnContactGuid);
                // New rows get -1, -2 and so on.
                this.columnId.AutoIncrement = true;
                this.columnId.AutoIncrementSeed = -1;
                this.columnId.AutoIncrementStep = -1;
                this.columnId.AllowDBNull = false;
                this.columnGuid.AllowDBNull = false;
                // Primary key on Id.
                this.Constraints.Add(new UniqueConstraint("PK_TeleItContacts", new DataColumn[] { this.columnId }, true));
            }

            // Every row created for this table is a TeleItContactsRow.
            protected override DataRow NewRowFromBuilder(DataRowBuilder builder)
            {
                return new TeleItContactsRow(builder);
            }

            protected override Type GetRowType()
            {
                return typeof(TeleItContactsRow);
            }

            // Includes Deleted rows.
            public IEnumerator<TeleItContactsRow> GetEnumerator()
            {
                foreach (DataRow row in this.Rows)
                    yield return (TeleItContactsRow)row;
            }

            System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
            {
                return this.GetEnumerator();
            }
        }

        public partial class TeleItContactsRow : DataRow
        {
            /// <summary>
            /// TeleItContactsRow gives typed access to one record of contact channels.
            /// </summary>
            private TeleItContactsDataTable tableTeleItContacts;

            /// <summary>
            /// Built only through NewRowFromBuilder.
            /// </summary>
            internal TeleItContactsRow(DataRowBuilder rb)
                : base(rb)
            {
                this.tableTeleItContacts = (TeleItContactsDataTable)this.Table;
            }

            public int Id
            {
                get { return (int)this[this.tableTeleItContacts.IdColumn]; }
                set { this[this.tableTeleItContacts.IdColumn] = value; }
            }

            public bool IsIdNull()
            {
                return this.IsNull(this.tableTeleItContacts.IdColumn);
            }

            public void SetIdNull()
            {
                this[this.tableTeleItContacts.IdColumn] = Convert.DBNull;
            }

            public Guid Guid
            {
                get { return (Guid)this[this.tableTeleItContacts.GuidColumn]; }
                set { this[this.tableTeleItContacts.GuidColumn] = value; }
            }

            public bool IsGuidNull()
            {
                return this.IsNull(this.tableTeleItContacts.GuidColumn);
            }

            public void SetGuidNull()
            {
                this[this.tableTeleItContacts.GuidColumn] = Convert.DBNull;
            }

            /// <summary>
            /// Optional; throws on DBNull.
            /// </summary>
            public string Name
            {
                get { return (string)this[this.tableTeleItContacts.NameColumn]; }
                set { this[this.tableTeleItContacts.NameColumn] = value; }
            }

            public bool IsNameNull()
            {
                return this.IsNull(this.tableTeleItContacts.NameColumn);
            }

            public void SetNameNull()
            {
                this[this.tableTeleItContacts.NameColumn] = Convert.DBNull;
            }

            public string Communicator1
            {
                get { return (string)this[this.tableTeleItContacts.Communicator1Column]; }
                set { this[this.tableTeleItContacts.Communicator1Column] = value; }
            }

            public bool IsCommunicator1Null()
            {
                return this.IsNull(this.tableTeleItContacts.Communicator1Column);
            }

            public void SetCommunicator1Null()
            {
                this[this.tableTeleItContacts.Communicator1Column] = Convert.DBNull;
            }

            public string Communicator2
            {
                get { return (string)this[this.tableTeleItContacts.Communicator2Column]; }
                set { this[this.tableTeleItContacts.Communicator2Column] = value; }
            }

            public bool IsCommunicator2Null()
            {
                return this.IsNull(this.tableTeleItContacts.Communicator2Column);
            }

            public void SetCommunicator2Null()
            {
                this[this.tableTeleItContacts.Communicator2Column] = Convert.DBNull;
            }

            public string Description
            {
                get { return (string)this[this.tableTeleItContacts.DescriptionColumn]; }
                set { this[this.tableTeleItContacts.DescriptionColumn] = value; }
            }

            public bool IsDescriptionNull()
            {
                return this.IsNull(this.tableTeleItContacts.DescriptionColumn);
            }

            public void SetDescriptionNull()
            {
                this[this.tableTeleItContacts.DescriptionColumn] = Convert.DBNull;
            }

            /// <summary>
            /// Email1 and Email2 are independent; either may be DBNull while the other is set.
            /// </summary>
            public string Email1
            {
                get { return (string)this[this.tableTeleItContacts.Email1Column]; }
                set { this[this.tableTeleItContacts.Email1Column] = value; }
            }

            public bool IsEmail1Null()
            {
                return this.IsNull(this.tableTeleItContacts.Email1Column);
            }

            public void SetEmail1Null()
            {
                this[this.tableTeleItContacts.Email1Column] = Convert.DBNull;
            }

            public string Email2
            {
                get { return (string)this[this.tableTeleItContacts.Email2Column]; }
                set { this[this.tableTeleItContacts.Email2Column] = value; }
            }

            public bool IsEmail2Null()
            {
                return this.IsNull(this.tableTeleItContacts.Email2Column);
            }

            public void SetEmail2Null()
            {
                this[this.tableTeleItContacts.Email2Column] = Convert.DBNull;
            }

            public string Fax
            {
                get { return (string)this[this.tableTeleItContacts.FaxColumn]; }
                set { this[this.tableTeleItContacts.FaxColumn] = value; }
            }

            public bool IsFaxNull()
            {
                return this.IsNull(this.tableTeleItContacts.FaxColumn);
            }

            public void SetFaxNull()
            {
                this[this.tableTeleItContacts.FaxColumn] = Convert.DBNull;
            }

            public string Fax2
            {
                get { return (string)this[this.tableTeleItContacts.Fax2Column]; }
                set { this[this.tableTeleItContacts.Fax2Column] = value; }
            }

            public bool IsFax2Null()
            {
                return this.IsNull(this.tableTeleItContacts.Fax2Column);
            }

            public void SetFax2Null()
            {
                this[this.tableTeleItContacts.Fax2Column] = Convert.DBNull;
            }

            public string Telex
            {
                get { return (string)this[this.tableTeleItContacts.TelexColumn]; }
                set { this[this.tableTeleItContacts.TelexColumn] = value; }
            }

            public bool IsTelexNull()
            {
                return this.IsNull(this.tableTeleItContacts.TelexColumn);
            }

            public void SetTelexNull()
            {
                this[this.tableTeleItContacts.TelexColumn] = Convert.DBNull;
            }

            /// <summary>
            /// Telephone1 to Telephone3 are independent optional strings.
            /// </summary>
            public string Telephone1
            {
                get { return (string)this[this.tableTeleItContacts.Telephone1Column]; }
                set { this[this.tableTeleItContacts.Telephone1Column] = value; }
            }

            public bool IsTelephone1Null()
            {
                return this.IsNull(this.tableTeleItContacts.Telephone1Column);
            }

            public void SetTelephone1Null()
            {
                this[this.tableTeleItContacts.Telephone1Column] = Convert.DBNull;
            }

            public string Telephone2
            {
                get { return (string)this[this.tableTeleItContacts.Telephone2Column]; }
                set { this[this.tableTeleItContacts.Telephone2Column] = value; }
            }

            public bool IsTelephone2Null()
            {
                return this.IsNull(this.tableTeleItContacts.Telephone2Column);
            }

            public void SetTelephone2Null()
            {
                this[this.tableTeleItContacts.Telephone2Column] = Convert.DBNull;
            }

            public string Telephone3
            {
                get { return (string)this[this.tableTeleItContacts.Telephone3Column]; }
                set { this[this.tableTeleItContacts.Telephone3Column] = value; }
            }

            public bool IsTelephone3Null()
            {
                return this.IsNull(this.tableTeleItContacts.Telephone3Column);
            }

            public void SetTelephone3Null()
            {
                this[this.tableTeleItContacts.Telephone3Column] = Convert.DBNull;
            }

            /// <summary>
            /// Optional string; throws InvalidCastException on DBNull.
            /// </summary>
            public string WWW
            {
                get { return (string)this[this.tableTeleItContacts.WWWColumn]; }
                set { this[this.tableTeleItContacts.WWWColumn] = value; }
            }

            public bool IsWWWNull()
            {
                return this.IsNull(this.tableTeleItContacts.WWWColumn);
            }

            public void SetWWWNull()
            {
                this[this.tableTeleItContacts.WWWColumn] = Convert.DBNull;
            }

            public string Facebook
            {
                get { return (string)this[this.tableTeleItContacts.FacebookColumn]; }
                set { this[this.tableTeleItContacts.FacebookColumn] = value; }
            }

            public bool IsFacebookNull()
            {
                return this.IsNull(this.tableTeleItContacts.FacebookColumn);
            }

            public void SetFacebookNull()
            {
                this[this.tableTeleItContacts.FacebookColumn] = Convert.DBNull;
            }

            /// <summary>
            /// Optional Guid; check IsContactGuidNull first.
            /// </summary>
            public Guid ContactGuid
            {
                get { return (Guid)this[this.tableTeleItContacts.ContactGuidColumn]; }
                set { this[this.tableTeleItContacts.ContactGuidColumn] = value; }
            }

            public bool IsContactGuidNull()
            {
                return this.IsNull(this.tableTeleItContacts.ContactGuidColumn);
            }

            public void SetContactGuidNull()
            {
                this[this.tableTeleItContacts.ContactGuidColumn] = Convert.DBNull;
            }
        }

        [DALExtendedProp(DalManaged = true, Persistent = true, Owner = true, ProvideHistory = HistoryType.None, Synchronizable = true, Version = 1, AllowDBNullColumns = new string[] { "MainAccount" })]
        [Serializable]
        public partial class BankingInfosDataTable : DataTable, IEnumerable<BankingInfosRow>
        {
            // BankingInfosDataTable holds an int Id key, a required Guid and an optional
            // MainAccount string.
            private DataColumn columnId;
            private DataColumn columnGuid;
            // MainAccount is typed string, not Guid, so it cannot be compared directly with
            // Accounts.Guid.
            private DataColumn columnMainAccount;

            // Builds the three-column schema through InitClass.
            public BankingInfosDataTable()
            {
                // Must stay "BankingInfos" to match DSSubjects.InitVars.
                this.TableName = "BankingInfos";
                this.BeginInit();
                this.InitClass();
                this.EndInit();
            }

            // Restores a serialized table; InitClass does not run.
            protected BankingInfosDataTable(SerializationInfo info, StreamingContext context)
                : base(info, context)
            {
                // Rebinds the three column fields after deserialization.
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

            // BankingInfosRow has no typed MainAccount accessor, so row code reaches the value
            // through this column and the DataRow indexer.
            public DataColumn MainAccountColumn
            {
                get { return this.columnMainAccount; }
            }

            // Counts Deleted rows until AcceptChanges.
            [Browsable(false)]
            public int Count
            {
                get { return this.Rows.Count; }
            }

            // Throws IndexOutOfRangeException outside the rows.
            public BankingInfosRow this[int index]
            {
                get { return (BankingInfosRow)this.Rows[index]; }
            }

            // Set Guid first; MainAccount may stay DBNull.
            public void AddBankingInfosRow(BankingInfosRow row)
            {
                this.Rows.Add(row);
            }

            // The new row's Id comes from this table's own counter.
            public BankingInfosRow NewBankingInfosRow()
            {
                return (BankingInfosRow)this.NewRow();
            }

            // Removes the row with no Deleted state left behind.
            public void RemoveBankingInfosRow(BankingInfosRow row)
            {
                this.Rows.Remove(row);
            }

            // Returns null when the Id is not present.
            public BankingInfosRow FindById(int Id)
            {
                return (BankingInfosRow)this.Rows.Find(new object[] { Id });
            }

            // Empty copy with the same schema.
            public override DataTable Clone()
            {
                BankingInfosDataTable cln = (BankingInfosDataTable)base.Clone();
                // Rebinds the copy's fields.
                cln.InitVars();
                return cln;
            }

            // Keeps copies typed.
            protected override DataTable CreateInstance()
            {
                return new BankingInfosDataTable();
            }

            // The names must match InitClass.
            internal void InitVars()
            {
                this.columnId = this.Columns["Id"];
                this.columnGuid = this.Columns["Guid"];
                this.columnMainAccount = this.Columns["MainAccount"];
            }

            // Three columns at ItemArray positions 0 to 2: Id, Guid and MainAccount.
            private void InitClass()
            {
                this.columnId = new DataColumn("Id", typeof(int), null, MappingType.Element);
                this.Columns.Add(this.columnId);
                this.columnGuid = new DataColumn("Guid", typeof(Guid), null, MappingType.Element);
                this.Columns.Add(this.columnGuid);
                // MainAccount has no default, so a new row holds DBNull there.
                this.columnMainAccount = new DataColumn("MainAccount", typeof(string), null, MappingType.Element);
                this.Columns.Add(this.columnMainAccount);
                // New rows get -1, -2 and so on.
                this.columnId.AutoIncrement = true;
                this.columnId.AutoIncrementSeed = -1;
                this.columnId.AutoIncrementStep = -1;
                this.columnId.AllowDBNull = false;
                this.columnGuid.AllowDBNull = false;
                // Primary key on Id.
                this.Constraints.Add(new UniqueConstraint("PK_BankingInfos", new DataColumn[] { this.columnId }, true));
            }

            // Every row created for this table is a BankingInfosRow.
            protected override DataRow NewRowFromBuilder(DataRowBuilder builder)
            {
                return new BankingInfosRow(builder);
            }

            protected override Type GetRowType()
            {
                return typeof(BankingInfosRow);
            }

            // Includes Deleted rows.
            public IEnumerator<BankingInfosRow> GetEnumerator()
            {
                foreach (DataRow row in this.Rows)
                    yield return (BankingInfosRow)row;
            }

            System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
            {
                return this.GetEnumerator();
            }
        }

        public partial class BankingInfosRow : DataRow
        {
            /// <summary>
            /// BankingInfosRow has typed accessors for Id and Guid only.
            /// </summary>
            private BankingInfosDataTable tableBankingInfos;

            /// <summary>
            /// Built only through NewRowFromBuilder.
            /// </summary>
            internal BankingInfosRow(DataRowBuilder rb)
                : base(rb)
            {
                this.tableBankingInfos = (BankingInfosDataTable)this.Table;
            }

            /// <summary>
            /// Holds the auto-assigned Id from creation.
            /// </summary>
            public int Id
            {
                get { return (int)this[this.tableBankingInfos.IdColumn]; }
                set { this[this.tableBankingInfos.IdColumn] = value; }
            }

            public bool IsIdNull()
            {
                return this.IsNull(this.tableBankingInfos.IdColumn);
            }

            public void SetIdNull()
            {
                this[this.tableBankingInfos.IdColumn] = Convert.DBNull;
            }

            /// <summary>
            /// DBNull until set; reading it earlier throws InvalidCastException.
            /// </summary>
            public Guid Guid
            {
                get { return (Guid)this[this.tableBankingInfos.GuidColumn]; }
                set { this[this.tableBankingInfos.GuidColumn] = value; }
            }

            public bool IsGuidNull()
            {
                return this.IsNull(this.tableBankingInfos.GuidColumn);
            }

            public void SetGuidNull()
            {
                this[this.tableBankingInfos.GuidColumn] = Convert.DBNull;
            }
        }

        [DALExtendedProp(DalManaged = true, Persistent = true, Owner = true, ProvideHistory = HistoryType.None, Synchronizable = true, Version = 1, AllowDBNullColumns = new string[] { "ElementId", "BankingInfosGuid", "AccountNo", "BankName", "AccountName", "Currency", "SWIFT_BIC", "Description", "WhiteList", "WhiteListDate" })]
        [Serializable]
        public partial class AccountsDataTable : DataTable, IEnumerable<AccountsRow>
        {
            // AccountsDataTable holds fifteen columns: an int Id key, a required Guid, an optional
            // int ElementId, a Guid BankingInfosGuid, the strings AccountNo, BankName,
            // AccountName, Currency, SWIFT_BIC and Description, the bools Active, Electronic,
            // VatAccount and WhiteList, and a DateTime WhiteListDate. Only Id and Guid refuse
            // DBNull.
            private DataColumn columnId;
            private DataColumn columnGuid;
            // ElementId is an int, while the link tables use ElementGuid; a match with Elements
            // goes through Elements.ElementId.
            private DataColumn columnElementId;
            // The column is named BankingInfosGuid, plural, whereas Persons and Contractors use
            // BankingInfoGuid; code that joins them must use each exact name.
            private DataColumn columnBankingInfosGuid;
            private DataColumn columnAccountNo;
            private DataColumn columnBankName;
            private DataColumn columnAccountName;
            private DataColumn columnCurrency;
            private DataColumn columnSWIFT_BIC;
            // Active, Electronic, VatAccount and WhiteList are bool columns with no default, so
            // each is DBNull on a new row.
            private DataColumn columnActive;
            private DataColumn columnDescription;
            private DataColumn columnElectronic;
            private DataColumn columnVatAccount;
            private DataColumn columnWhiteList;
            private DataColumn columnWhiteListDate;

            // Builds the fifteen-column schema through InitClass.
            public AccountsDataTable()
            {
                // Must stay "Accounts" to match DSSubjects.InitVars.
                this.TableName = "Accounts";
                this.BeginInit();
                this.InitClass();
                this.EndInit();
            }

            // Restores a serialized table; InitClass does not run.
            protected AccountsDataTable(SerializationInfo info, StreamingContext context)
                : base(info, context)
            {
                // Rebinds the fifteen column fields after deserialization.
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

            // The order of these properties does not set column positions; positions follow the
            // Add order in InitClass, where AccountName is at 6.
            public DataColumn AccountNameColumn
            {
                get { return this.columnAccountName; }
            }

            public DataColumn CurrencyColumn
            {
                get { return this.columnCurrency; }
            }

            public DataColumn SWIFT_BICColumn
            {
                get { return this.columnSWIFT_BIC; }
            }

            public DataColumn ActiveColumn
            {
                get { return this.columnActive; }
            }

            public DataColumn DescriptionColumn
            {
                get { return this.columnDescription; }
            }

            public DataColumn ElectronicColumn
            {
                get { return this.columnElectronic; }
            }

            public DataColumn VatAccountColumn
            {
                get { return this.columnVatAccount; }
            }

            public DataColumn WhiteListColumn
            {
                get { return this.columnWhiteList; }
            }

            public DataColumn WhiteListDateColumn
            {
                get { return this.columnWhiteListDate; }
            }

            // ElementId is at ItemArray position 2, BankingInfosGuid at 3, AccountNo at 4 and
            // BankName at 5.
            public DataColumn ElementIdColumn
            {
                get { return this.columnElementId; }
            }

            public DataColumn BankingInfosGuidColumn
            {
                get { return this.columnBankingInfosGuid; }
            }

            public DataColumn AccountNoColumn
            {
                get { return this.columnAccountNo; }
            }

            public DataColumn BankNameColumn
            {
                get { return this.columnBankName; }
            }

            // Counts Deleted rows too.
            [Browsable(false)]
            public int Count
            {
                get { return this.Rows.Count; }
            }

            // Throws IndexOutOfRangeException outside the rows.
            public AccountsRow this[int index]
            {
                get { return (AccountsRow)this.Rows[index]; }
            }

            // Set Guid first; every other column may stay DBNull.
            public void AddAccountsRow(AccountsRow row)
            {
                this.Rows.Add(row);
            }

            // The new row gets the next negative Id from this table's counter.
            public AccountsRow NewAccountsRow()
            {
                return (AccountsRow)this.NewRow();
            }

            // Removes the row with no Deleted state left behind.
            public void RemoveAccountsRow(AccountsRow row)
            {
                this.Rows.Remove(row);
            }

            // Returns null when no account has this Id.
            public AccountsRow FindById(int Id)
            {
                return (AccountsRow)this.Rows.Find(new object[] { Id });
            }

            // Empty copy with the same schema.
            public override DataTable Clone()
            {
                AccountsDataTable cln = (AccountsDataTable)base.Clone();
                // Rebinds the copy's fifteen fields.
                cln.InitVars();
                return cln;
            }

            // Keeps copies typed.
            protected override DataTable CreateInstance()
            {
                return new AccountsDataTable();
            }

            // The names must match InitClass.
            internal void InitVars()
            {
                this.columnId = this.Columns["Id"];
                this.columnGuid = this.Columns["Guid"];
                this.columnElementId = this.Columns["ElementId"];
                this.columnBankingInfosGuid = this.Columns["BankingInfosGuid"];
                this.columnAccountNo = this.Columns["AccountNo"];
                this.columnBankName = this.Columns["BankName"];
                this.columnAccountName = this.Columns["AccountName"];
                this.columnCurrency = this.Columns["Currency"];
                this.columnSWIFT_BIC = this.Columns["SWIFT_BIC"];
                this.columnActive = this.Columns["Active"];
                this.columnDescription = this.Columns["Description"];
                this.columnElectronic = this.Columns["Electronic"];
                this.columnVatAccount = this.Columns["VatAccount"];
                this.columnWhiteList = this.Columns["WhiteList"];
                this.columnWhiteListDate = this.Columns["WhiteListDate"];
            }

            // Fifteen columns are added in order, from Id at 0 to WhiteListDate at 14.
            private void InitClass()
            {
                this.columnId = new DataColumn("Id", typeof(int), null, MappingType.Element);
                this.Columns.Add(this.columnId);
                this.columnGuid = new DataColumn("Guid", typeof(Guid), null, MappingType.Element);
                this.Columns.Add(this.columnGuid);
                // ElementId is a plain int column with no key or auto-increment of its own.
                this.columnElementId = new DataColumn("ElementId", typeof(int), null, MappingType.Element);
                this.Columns.Add(this.columnElementId);
                this.columnBankingInfosGuid = new DataColumn("BankingInfosGuid", typeof(Guid), null, MappingType.Element);
                this.Columns.Add(this.columnBankingInfosGuid);
                this.columnAccountNo = new DataColumn("AccountNo", typeof(string), null, MappingType.Element);
                this.Columns.Add(this.columnAccountNo);
                this.columnBankName = new DataColumn("BankName", typeof(string), null, MappingType.Element);
                this.Columns.Add(this.columnBankName);
                this.columnAccountName = new DataColumn("AccountName", typeof(string), null, MappingType.Element);
                this.Columns.Add(this.columnAccountName);
                this.columnCurrency = new DataColumn("Currency", typeof(string), null, MappingType.Element);
                this.Columns.Add(this.columnCurrency);
                this.columnSWIFT_BIC = new DataColumn("SWIFT_BIC", typeof(string), null, MappingType.Element);
                this.Columns.Add(this.columnSWIFT_BIC);
                // Active is three-state here (true, false, DBNull), unlike the required Active
                // column of Elements.
                this.columnActive = new DataColumn("Active", typeof(bool), null, MappingType.Element);
                this.Columns.Add(this.columnActive);
                this.columnDescription = new DataColumn("Description", typeof(string), null, MappingType.Element);
                this.Columns.Add(this.columnDescription);
                this.columnElectronic = new DataColumn("Electronic", typeof(bool), null, MappingType.Element);
                this.Columns.Add(this.columnElectronic);
                this.columnVatAccount = new DataColumn("VatAccount", typeof(bool), null, MappingType.Element);
                this.Columns.Add(this.columnVatAccount);
                this.columnWhiteList = new DataColumn("WhiteList", typeof(bool), null, MappingType.Element);
                this.Columns.Add(this.columnWhiteList);
                // WhiteListDate holds full DateTime values; nothing ties it to the WhiteList flag.
                this.columnWhiteListDate = new DataColumn("WhiteListDate", typeof(DateTime), null, MappingType.Element);
                this.Columns.Add(this.columnWhiteListDate);
                // New accounts get -1, -2 and so on.
                this.columnId.AutoIncrement = true;
                this.columnId.AutoIncrementSeed = -1;
                this.columnId.AutoIncrementStep = -1;
                this.columnId.AllowDBNull = false;
                this.columnGuid.AllowDBNull = false;
                // Primary key on Id.
                this.Constraints.Add(new UniqueConstraint("PK_Accounts", new DataColumn[] { this.columnId }, true));
            }

            // Every row created for Accounts is an AccountsRow.
            protected override DataRow NewRowFromBuilder(DataRowBuilder builder)
            {
                return new AccountsRow(builder);
            }

            protected override Type GetRowType()
            {
                return typeof(AccountsRow);
            }

            // Includes Deleted rows.
            public IEnumerator<AccountsRow> GetEnumerator()
            {
                foreach (DataRow row in this.Rows)
                    yield return (AccountsRow)row;
            }

            System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
            {
                return this.GetEnumerator();
            }
        }

        public partial class AccountsRow : DataRow
        {
            /// <summary>
            /// AccountsRow has typed accessors for Id, Guid, ElementId, BankingInfosGuid, AccountNo
            /// and BankName. The other nine columns are reached through the table's column
            /// properties and the DataRow indexer.
            /// </summary>
            private AccountsDataTable tableAccounts;

            /// <summary>
            /// Built only through NewRowFromBuilder.
            /// </summary>
            internal AccountsRow(DataRowBuilder rb)
                : base(rb)
            {
                this.tableAccounts = (AccountsDataTable)this.Table;
            }

            public int Id
            {
                get { return (int)this[this.tableAccounts.IdColumn]; }
                set { this[this.tableAccounts.IdColumn] = value; }
            }

            public bool IsIdNull()
            {
                return this.IsNull(this.tableAccounts.IdColumn);
            }

            public void SetIdNull()
            {
                this[this.tableAccounts.IdColumn] = Convert.DBNull;
            }

            public Guid Guid
            {
                get { return (Guid)this[this.tableAccounts.GuidColumn]; }
                set { this[this.tableAccounts.GuidColumn] = value; }
            }

            public bool IsGuidNull()
            {
                return this.IsNull(this.tableAccounts.GuidColumn);
            }

            public void SetGuidNull()
            {
                this[this.tableAccounts.GuidColumn] = Convert.DBNull;
            }

            /// <summary>
            /// Unboxes an int; it throws when ElementId is DBNull, so check IsElementIdNull first.
            /// </summary>
            public int ElementId
            {
                get { return (int)this[this.tableAccounts.ElementIdColumn]; }
                set { this[this.tableAccounts.ElementIdColumn] = value; }
            }

            public bool IsElementIdNull()
            {
                return this.IsNull(this.tableAccounts.ElementIdColumn);
            }

            public void SetElementIdNull()
            {
                this[this.tableAccounts.ElementIdColumn] = Convert.DBNull;
            }

            /// <summary>
            /// Optional Guid; throws on DBNull.
            /// </summary>
            public Guid BankingInfosGuid
            {
                get { return (Guid)this[this.tableAccounts.BankingInfosGuidColumn]; }
                set { this[this.tableAccounts.BankingInfosGuidColumn] = value; }
            }

            public bool IsBankingInfosGuidNull()
            {
                return this.IsNull(this.tableAccounts.BankingInfosGuidColumn);
            }

            public void SetBankingInfosGuidNull()
            {
                this[this.tableAccounts.BankingInfosGuidColumn] = Convert.DBNull;
            }

            /// <summary>
            /// Optional string stored as given; throws on DBNull.
            /// </summary>
            public string AccountNo
            {
                get { return (string)this[this.tableAccounts.AccountNoColumn]; }
                set { this[this.tableAccounts.AccountNoColumn] = value; }
            }

            public bool IsAccountNoNull()
            {
                return this.IsNull(this.tableAccounts.AccountNoColumn);
            }

            public void SetAccountNoNull()
            {
                this[this.tableAccounts.AccountNoColumn] = Convert.DBNull;
            }

            public string BankName
            {
                get { return (string)this[this.tableAccounts.BankNameColumn]; }
                set { this[this.tableAccounts.BankNameColumn] = value; }
            }

            public bool IsBankNameNull()
            {
                return this.IsNull(this.tableAccounts.BankNameColumn);
            }

            public void SetBankNameNull()
            {
                this[this.tableAccounts.BankNameColumn] = Convert.DBNull;
            }
        }

        [DALExtendedProp(DalManaged = true, Persistent = true, Owner = true, ProvideHistory = HistoryType.None, Synchronizable = true, Version = 1, AllowDBNullColumns = new string[] { "ElementGuid", "PersonGuid" })]
        [Serializable]
        public partial class PersonElementsDataTable : DataTable, IEnumerable<PersonElementsRow>
        {
            // PersonElementsDataTable links persons to elements: an int Id key, a required Guid,
            // and optional ElementGuid and PersonGuid. The same pair may appear more than once.
            private DataColumn columnId;
            private DataColumn columnGuid;
            // ElementGuid matches Elements.Guid by value, not the int ElementId key.
            private DataColumn columnElementGuid;
            private DataColumn columnPersonGuid;

            // Builds the four-column schema through InitClass.
            public PersonElementsDataTable()
            {
                // Must stay "PersonElements" to match DSSubjects.InitVars.
                this.TableName = "PersonElements";
                this.BeginInit();
                this.InitClass();
                this.EndInit();
            }

            // Restores a serialized table; InitClass does not run.
            protected PersonElementsDataTable(SerializationInfo info, StreamingContext context)
                : base(info, context)
            {
                // Rebinds the four column fields after deserialization.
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

            public DataColumn ElementGuidColumn
            {
                get { return this.columnElementGuid; }
            }

            public DataColumn PersonGuidColumn
            {
                get { return this.columnPersonGuid; }
            }

            // Counts Deleted rows too.
            [Browsable(false)]
            public int Count
            {
                get { return this.Rows.Count; }
            }

            // Throws IndexOutOfRangeException outside the rows.
            public PersonElementsRow this[int index]
            {
                get { return (PersonElementsRow)this.Rows[index]; }
            }

            // Set Guid first; both link Guids may stay DBNull.
            public void AddPersonElementsRow(PersonElementsRow row)
            {
                this.Rows.Add(row);
            }

            // The new row gets this table's next negative Id.
            public PersonElementsRow NewPersonElementsRow()
            {
                return (PersonElementsRow)this.NewRow();
            }

            // Removes the link with no Deleted state left behind.
            public void RemovePersonElementsRow(PersonElementsRow row)
            {
                this.Rows.Remove(row);
            }

            // Finds by the link row's own Id; returns null if absent.
            public PersonElementsRow FindById(int Id)
            {
                return (PersonElementsRow)this.Rows.Find(new object[] { Id });
            }

            // Empty copy of the link table.
            public override DataTable Clone()
            {
                PersonElementsDataTable cln = (PersonElementsDataTable)base.Clone();
                // Rebinds the copy's fields.
                cln.InitVars();
                return cln;
            }

            // Keeps copies typed.
            protected override DataTable CreateInstance()
            {
                return new PersonElementsDataTable();
            }

            // The names must match InitClass.
            internal void InitVars()
            {
                this.columnId = this.Columns["Id"];
                this.columnGuid = this.Columns["Guid"];
                this.columnElementGuid = this.Columns["ElementGuid"];
                this.columnPersonGuid = this.Columns["PersonGuid"];
            }

            // Four columns: Id, Guid, ElementGuid and PersonGuid, at positions 0 to 3.
            private void InitClass()
            {
                this.columnId = new DataColumn("Id", typeof(int), null, MappingType.Element);
                this.Columns.Add(this.columnId);
                this.columnGuid = new DataColumn("Guid", typeof(Guid), null, MappingType.Element);
                this.Columns.Add(this.columnGuid);
                this.columnElementGuid = new DataColumn("ElementGuid", typeof(Guid), null, MappingType.Element);
                this.Columns.Add(this.columnElementGuid);
                this.columnPersonGuid = new DataColumn("PersonGuid", typeof(Guid), null, MappingType.Element);
                this.Columns.Add(this.columnPersonGuid);
                // New links get -1, -2 and so on.
                this.columnId.AutoIncrement = true;
                this.columnId.AutoIncrementSeed = -1;
                this.columnId.AutoIncrementStep = -1;
                this.columnId.AllowDBNull = false;
                this.columnGuid.AllowDBNull = false;
                // Primary key on Id only; the ElementGuid and PersonGuid pair is not unique.
                this.Constraints.Add(new UniqueConstraint("PK_PersonElements", new DataColumn[] { this.columnId }, true));
            }

            // Every row created for this table is a PersonElementsRow.
            protected override DataRow NewRowFromBuilder(DataRowBuilder builder)
            {
                return new PersonElementsRow(builder);
            }

            protected override Type GetRowType()
            {
                return typeof(PersonElementsRow);
            }

            // Includes Deleted rows.
            public IEnumerator<PersonElementsRow> GetEnumerator()
            {
                foreach (DataRow row in this.Rows)
                    yield return (PersonElementsRow)row;
            }

            System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
            {
                return this.GetEnumerator();
            }
        }

        public partial class PersonElementsRow : DataRow
        {
            /// <summary>
            /// PersonElementsRow is the typed row of the person-to-element link table.
            /// </summary>
            private PersonElementsDataTable tablePersonElements;

            /// <summary>
            /// Built only through NewRowFromBuilder.
            /// </summary>
            internal PersonElementsRow(DataRowBuilder rb)
                : base(rb)
            {
                this.tablePersonElements = (PersonElementsDataTable)this.Table;
            }

            public int Id
            {
                get { return (int)this[this.tablePersonElements.IdColumn]; }
                set { this[this.tablePersonElements.IdColumn] = value; }
            }

            public bool IsIdNull()
            {
                return this.IsNull(this.tablePersonElements.IdColumn);
            }

            public void SetIdNull()
            {
                this[this.tablePersonElements.IdColumn] = Convert.DBNull;
            }

            public Guid Guid
            {
                get { return (Guid)this[this.tablePersonElements.GuidColumn]; }
                set { this[this.tablePersonElements.GuidColumn] = value; }
            }

            public bool IsGuidNull()
            {
                return this.IsNull(this.tablePersonElements.GuidColumn);
            }

            public void SetGuidNull()
            {
                this[this.tablePersonElements.GuidColumn] = Convert.DBNull;
            }

            /// <summary>
            /// Optional; throws InvalidCastException on DBNull.
            /// </summary>
            public Guid ElementGuid
            {
                get { return (Guid)this[this.tablePersonElements.ElementGuidColumn]; }
                set { this[this.tablePersonElements.ElementGuidColumn] = value; }
            }

            public bool IsElementGuidNull()
            {
                return this.IsNull(this.tablePersonElements.ElementGuidColumn);
            }

            public void SetElementGuidNull()
            {
                this[this.tablePersonElements.ElementGuidColumn] = Convert.DBNull;
            }

            /// <summary>
            /// Optional; check IsPersonGuidNull first.
            /// </summary>
            public Guid PersonGuid
            {
                get { return (Guid)this[this.tablePersonElements.PersonGuidColumn]; }
                set { this[this.tablePersonElements.PersonGuidColumn] = value; }
            }

            public bool IsPersonGuidNull()
            {
                return this.IsNull(this.tablePersonElements.PersonGuidColumn);
            }

            public void SetPersonGuidNull()
            {
                this[this.tablePersonElements.PersonGuidColumn] = Convert.DBNull;
            }
        }

        [DALExtendedProp(DalManaged = true, Persistent = true, Owner = true, ProvideHistory = HistoryType.None, Synchronizable = true, Version = 1, AllowDBNullColumns = new string[] { "ElementGuid", "EmployeeGuid" })]
        [Serializable]
        public partial class EmployeesElementsDataTable : DataTable, IEnumerable<EmployeesElementsRow>
        {
            // EmployeesElementsDataTable has the same shape as PersonElements, with EmployeeGuid
            // in place of PersonGuid: an int Id key, a required Guid, and optional ElementGuid and
            // EmployeeGuid.
            private DataColumn columnId;
            private DataColumn columnGuid;
            private DataColumn columnElementGuid;
            // EmployeeGuid holds an Employees Guid by value only.
            private DataColumn columnEmployeeGuid;

            // Builds the four-column schema through InitClass.
            public EmployeesElementsDataTable()
            {
                // Must stay "EmployeesElements" to match DSSubjects.InitVars.
                this.TableName = "EmployeesElements";
                this.BeginInit();
                this.InitClass();
                this.EndInit();
            }

            // Restores a serialized table; InitClass does not run.
            protected EmployeesElementsDataTable(SerializationInfo info, StreamingContext context)
                : base(info, context)
            {
                // Rebinds the column fields after deserialization.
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

            public DataColumn ElementGuidColumn
            {
                get { return this.columnElementGuid; }
            }

            public DataColumn EmployeeGuidColumn
            {
                get { return this.columnEmployeeGuid; }
            }

            // Counts Deleted rows too.
            [Browsable(false)]
            public int Count
            {
                get { return this.Rows.Count; }
            }

            // Throws IndexOutOfRangeException outside the rows.
            public EmployeesElementsRow this[int index]
            {
                get { return (EmployeesElementsRow)this.Rows[index]; }
            }

            // Set Guid first; the link Guids may stay DBNull.
            public void AddEmployeesElementsRow(EmployeesElementsRow row)
            {
                this.Rows.Add(row);
            }

            // The new row gets this table's next negative Id.
            public EmployeesElementsRow NewEmployeesElementsRow()
            {
                return (EmployeesElementsRow)this.NewRow();
            }

            // Removes the link outright.
            public void RemoveEmployeesElementsRow(EmployeesElementsRow row)
            {
                this.Rows.Remove(row);
            }

            // Returns null when the Id is not present.
            public EmployeesElementsRow FindById(int Id)
            {
                return (EmployeesElementsRow)this.Rows.Find(new object[] { Id });
            }

            // Empty copy with the same schema.
            public override DataTable Clone()
            {
                EmployeesElementsDataTable cln = (EmployeesElementsDataTable)base.Clone();
                // Rebinds the copy's fields.
                cln.InitVars();
                return cln;
            }

            // Keeps copies typed.
            protected override DataTable CreateInstance()
            {
                return new EmployeesElementsDataTable();
            }

            // The names must match InitClass.
            internal void InitVars()
            {
                this.columnId = this.Columns["Id"];
                this.columnGuid = this.Columns["Guid"];
                this.columnElementGuid = this.Columns["ElementGuid"];
                this.columnEmployeeGuid = this.Columns["EmployeeGuid"];
            }

            // Four columns at positions 0 to 3.
            private void InitClass()
            {
                this.columnId = new DataColumn("Id", typeof(int), null, MappingType.Element);
                this.Columns.Add(this.columnId);
                this.columnGuid = new DataColumn("Guid", typeof(Guid), null, MappingType.Element);
                this.Columns.Add(this.columnGuid);
                this.columnElementGuid = new DataColumn("ElementGuid", typeof(Guid), null, MappingType.Element);
                this.Columns.Add(this.columnElementGuid);
                this.columnEmployeeGuid = new DataColumn("EmployeeGuid", typeof(Guid), null, MappingType.Element);
                this.Columns.Add(this.columnEmployeeGuid);
                // New links get -1, -2 and so on.
                this.columnId.AutoIncrement = true;
                this.columnId.AutoIncrementSeed = -1;
                this.columnId.AutoIncrementStep = -1;
                this.columnId.AllowDBNull = false;
                this.columnGuid.AllowDBNull = false;
                // Primary key on Id only; duplicate pairs are allowed.
                this.Constraints.Add(new UniqueConstraint("PK_EmployeesElements", new DataColumn[] { this.columnId }, true));
            }

            // Every row created for this table is an EmployeesElementsRow.
            protected override DataRow NewRowFromBuilder(DataRowBuilder builder)
            {
                return new EmployeesElementsRow(builder);
            }

            protected override Type GetRowType()
            {
                return typeof(EmployeesElementsRow);
            }

            // Includes Deleted rows.
            public IEnumerator<EmployeesElementsRow> GetEnumerator()
            {
                foreach (DataRow row in this.Rows)
                    yield return (EmployeesElementsRow)row;
            }

            System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
            {
                return this.GetEnumerator();
            }
        }

        public partial class EmployeesElementsRow : DataRow
        {
            /// <summary>
            /// EmployeesElementsRow is the typed row of the employee-to-element link table.
            /// </summary>
            private EmployeesElementsDataTable tableEmployeesElements;

            /// <summary>
            /// Built only through NewRowFromBuilder.
            /// </summary>
            internal EmployeesElementsRow(DataRowBuilder rb)
                : base(rb)
            {
                this.tableEmployeesElements = (EmployeesElementsDataTable)this.Table;
            }

            public int Id
            {
                get { return (int)this[this.tableEmployeesElements.IdColumn]; }
                set { this[this.tableEmployeesElements.IdColumn] = value; }
            }

            public bool IsIdNull()
            {
                return this.IsNull(this.tableEmployeesElements.IdColumn);
            }

            public void SetIdNull()
            {
                this[this.tableEmployeesElements.IdColumn] = Convert.DBNull;
            }

            public Guid Guid
            {
                get { return (Guid)this[this.tableEmployeesElements.GuidColumn]; }
                set { this[this.tableEmployeesElements.GuidColumn] = value; }
            }

            public bool IsGuidNull()
            {
                return this.IsNull(this.tableEmployeesElements.GuidColumn);
            }

            public void SetGuidNull()
            {
                this[this.tableEmployeesElements.GuidColumn] = Convert.DBNull;
            }

            /// <summary>
            /// Optional; throws on DBNull.
            /// </summary>
            public Guid ElementGuid
            {
                get { return (Guid)this[this.tableEmployeesElements.ElementGuidColumn]; }
                set { this[this.tableEmployeesElements.ElementGuidColumn] = value; }
            }

            public bool IsElementGuidNull()
            {
                return this.IsNull(this.tableEmployeesElements.ElementGuidColumn);
            }

            public void SetElementGuidNull()
            {
                this[this.tableEmployeesElements.ElementGuidColumn] = Convert.DBNull;
            }

            /// <summary>
            /// Optional; check IsEmployeeGuidNull first.
            /// </summary>
            public Guid EmployeeGuid
            {
                get { return (Guid)this[this.tableEmployeesElements.EmployeeGuidColumn]; }
                set { this[this.tableEmployeesElements.EmployeeGuidColumn] = value; }
            }

            public bool IsEmployeeGuidNull()
            {
                return this.IsNull(this.tableEmployeesElements.EmployeeGuidColumn);
            }

            public void SetEmployeeGuidNull()
            {
                this[this.tableEmployeesElements.EmployeeGuidColumn] = Convert.DBNull;
            }
        }

        [DALExtendedProp(DalManaged = true, Persistent = true, Owner = true, ProvideHistory = HistoryType.None, Synchronizable = true, Version = 1, AllowDBNullColumns = new string[] { "ElementGuid", "ContractorGuid" })]
        [Serializable]
        public partial class ContractorsElementsDataTable : DataTable, IEnumerable<ContractorsElementsRow>
        {
            // ContractorsElementsDataTable links contractors to elements: an int Id key, a
            // required Guid, and optional ElementGuid and ContractorGuid.
            private DataColumn columnId;
            private DataColumn columnGuid;
            private DataColumn columnElementGuid;
            // ContractorGuid holds a Contractors Guid by value only.
            private DataColumn columnContractorGuid;

            // Builds the four-column schema through InitClass.
            public ContractorsElementsDataTable()
            {
                // Must stay "ContractorsElements" to match DSSubjects.InitVars.
                this.TableName = "ContractorsElements";
                this.BeginInit();
                this.InitClass();
                this.EndInit();
            }

            // Restores a serialized table; InitClass does not run.
            protected ContractorsElementsDataTable(SerializationInfo info, StreamingContext context)
                : base(info, context)
            {
                // Rebinds the column fields after deserialization.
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

            public DataColumn ElementGuidColumn
            {
                get { return this.columnElementGuid; }
            }

            public DataColumn ContractorGuidColumn
            {
                get { return this.columnContractorGuid; }
            }

            // Counts Deleted rows too.
            [Browsable(false)]
            public int Count
            {
                get { return this.Rows.Count; }
            }

            // Throws IndexOutOfRangeException outside the rows.
            public ContractorsElementsRow this[int index]
            {
                get { return (ContractorsElementsRow)this.Rows[index]; }
            }

            // Set Guid first; the link Guids may stay DBNull.
            public void AddContractorsElementsRow(ContractorsElementsRow row)
            {
                this.Rows.Add(row);
            }

            // The new row gets this table's next negative Id.
            public ContractorsElementsRow NewContractorsElementsRow()
            {
                return (ContractorsElementsRow)this.NewRow();
            }

            // Removes the link with no Deleted state left behind.
            public void RemoveContractorsElementsRow(ContractorsElementsRow row)
            {
                this.Rows.Remove(row);
            }

            // Returns null when the Id is not present.
            public ContractorsElementsRow FindById(int Id)
            {
                return (ContractorsElementsRow)this.Rows.Find(new object[] { Id });
            }

            // Empty copy with the same schema.
            public override DataTable Clone()
            {
                ContractorsElementsDataTable cln = (ContractorsElementsDataTable)base.Clone();
                // Rebinds the copy's fields.
                cln.InitVars();
                return cln;
            }

            // Keeps copies typed.
            protected override DataTable CreateInstance()
            {
                return new ContractorsElementsDataTable();
            }

            // The names must match InitClass.
            internal void InitVars()
            {
                this.columnId = this.Columns["Id"];
                this.columnGuid = this.Columns["Guid"];
                this.columnElementGuid = this.Columns["ElementGuid"];
                this.columnContractorGuid = this.Columns["ContractorGuid"];
            }

            // Four columns at positions 0 to 3.
            private void InitClass()
            {
                this.columnId = new DataColumn("Id", typeof(int), null, MappingType.Element);
                this.Columns.Add(this.columnId);
                this.columnGuid = new DataColumn("Guid", typeof(Guid), null, MappingType.Element);
                this.Columns.Add(this.columnGuid);
                this.columnElementGuid = new DataColumn("ElementGuid", typeof(Guid), null, MappingType.Element);
                this.Columns.Add(this.columnElementGuid);
                this.columnContractorGuid = new DataColumn("ContractorGuid", typeof(Guid), null, MappingType.Element);
                this.Columns.Add(this.columnContractorGuid);
                // New links get -1, -2 and so on.
                this.columnId.AutoIncrement = true;
                this.columnId.AutoIncrementSeed = -1;
                this.columnId.AutoIncrementStep = -1;
                this.columnId.AllowDBNull = false;
                this.columnGuid.AllowDBNull = false;
                // Primary key on Id only; the pair is not unique.
                this.Constraints.Add(new UniqueConstraint("PK_ContractorsElements", new DataColumn[] { this.columnId }, true));
            }

            // Every row created for this table is a ContractorsElementsRow.
            protected override DataRow NewRowFromBuilder(DataRowBuilder builder)
            {
                return new ContractorsElementsRow(builder);
            }

            protected override Type GetRowType()
            {
                return typeof(ContractorsElementsRow);
            }

            // Includes Deleted rows.
            public IEnumerator<ContractorsElementsRow> GetEnumerator()
            {
                foreach (DataRow row in this.Rows)
                    yield return (ContractorsElementsRow)row;
            }

            System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
            {
                return this.GetEnumerator();
            }
        }

        public partial class ContractorsElementsRow : DataRow
        {
            /// <summary>
            /// ContractorsElementsRow is the typed row of the contractor-to-element link table.
            /// </summary>
            private ContractorsElementsDataTable tableContractorsElements;

            /// <summary>
            /// Built only through NewRowFromBuilder.
            /// </summary>
            internal ContractorsElementsRow(DataRowBuilder rb)
                : base(rb)
            {
                this.tableContractorsElements = (ContractorsElementsDataTable)this.Table;
            }

            public int Id
            {
                get { return (int)this[this.tableContractorsElements.IdColumn]; }
                set { this[this.tableContractorsElements.IdColumn] = value; }
            }

            public bool IsIdNull()
            {
                return this.IsNull(this.tableContractorsElements.IdColumn);
            }

            public void SetIdNull()
            {
                this[this.tableContractorsElements.IdColumn] = Convert.DBNull;
            }

            public Guid Guid
            {
                get { return (Guid)this[this.tableContractorsElements.GuidColumn]; }
                set { this[this.tableContractorsElements.GuidColumn] = value; }
            }

            public bool IsGuidNull()
            {
                return this.IsNull(this.tableContractorsElements.GuidColumn);
            }

            public void SetGuidNull()
            {
                this[this.tableContractorsElements.GuidColumn] = Convert.DBNull;
            }

            /// <summary>
            /// Optional; throws InvalidCastException on DBNull.
            /// </summary>
            public Guid ElementGuid
            {
                get { return (Guid)this[this.tableContractorsElements.ElementGuidColumn]; }
                set { this[this.tableContractorsElements.ElementGuidColumn] = value; }
            }

            public bool IsElementGuidNull()
            {
                return this.IsNull(this.tableContractorsElements.ElementGuidColumn);
            }

            public void SetElementGuidNull()
            {
                this[this.tableContractorsElements.ElementGuidColumn] = Convert.DBNull;
            }

            /// <summary>
            /// Optional; check IsContractorGuidNull first.
            /// </summary>
            public Guid ContractorGuid
            {
                get { return (Guid)this[this.tableContractorsElements.ContractorGuidColumn]; }
                set { this[this.tableContractorsElements.ContractorGuidColumn] = value; }
            }

            public bool IsContractorGuidNull()
            {
                return this.IsNull(this.tableContractorsElements.ContractorGuidColumn);
            }

            public void SetContractorGuidNull()
            {
                this[this.tableContractorsElements.ContractorGuidColumn] = Convert.DBNull;
            }
        }

        [DALExtendedProp(DalManaged = true, Persistent = false, Owner = false, ProvideHistory = HistoryType.None, Synchronizable = false, Version = 1, AllowDBNullColumns = new string[] { "ContractorId", "ContractorGuid", "ContractorShortcut", "ContractorName", "ContractorNIP", "ContractorPESEL", "ContractorREGON", "ContractorNote", "ContractorNIP_UE", "ContractorContactGuid", "ContractorLimitFlag", "ContractorLimitAmount", "ContractorLimitCurrency", "ContractorVIES", "ContractorNegotiation", "PostOfficeId", "PostOfficeGuid", "PostOfficeStreet", "PostOfficeCommune", "PostOfficeDistrict", "PostOfficePlace", "PostOfficePostCode", "PostOfficePostOffice", "PostOfficeApartamentNo", "PostOfficeHouseNo", "PostOfficeProvince", "ContractorBankingInfoGuid", "AccountId", "AccountGuid", "AccountAccountNo", "AccountBankName" })]
        [Serializable]
        public partial class DContractorsDataTable : DataTable, IEnumerable<DContractorsRow>
        {
            // DContractorsDataTable is a flat table of thirty-one columns, grouped by prefix:
            // Contractor fields, PostOffice fields, ContractorBankingInfoGuid, and Account fields.
            // It has no key, no auto-increment and no required column, so every value may be
            // DBNull and the same contractor can fill several rows.
            private DataColumn columnContractorId;
            private DataColumn columnContractorGuid;
            private DataColumn columnContractorShortcut;
            private DataColumn columnContractorName;
            private DataColumn columnContractorNIP;
            private DataColumn columnContractorPESEL;
            private DataColumn columnContractorREGON;
            private DataColumn columnContractorNote;
            private DataColumn columnContractorNIP_UE;
            private DataColumn columnContractorContactGuid;
            private DataColumn columnContractorLimitFlag;
            private DataColumn columnContractorLimitAmount;
            private DataColumn columnContractorLimitCurrency;
            private DataColumn columnContractorVIES;
            private DataColumn columnContractorNegotiation;
            // PostOfficeId and AccountId are plain int columns, not keys, and may be DBNull.
            private DataColumn columnPostOfficeId;
            private DataColumn columnPostOfficeGuid;
            private DataColumn columnPostOfficeStreet;
            private DataColumn columnPostOfficeCommune;
            private DataColumn columnPostOfficeDistrict;
            private DataColumn columnPostOfficePlace;
            private DataColumn columnPostOfficePostCode;
            private DataColumn columnPostOfficePostOffice;
            private DataColumn columnPostOfficeApartamentNo;
            private DataColumn columnPostOfficeHouseNo;
            private DataColumn columnPostOfficeProvince;
            // ContractorBankingInfoGuid sits between the address and account groups; nothing here
            // keeps it equal to any account's banking Guid.
            private DataColumn columnContractorBankingInfoGuid;
            // The Account columns close the column list.
            private DataColumn columnAccountId;
            private DataColumn columnAccountGuid;
            private DataColumn columnAccountAccountNo;
            private DataColumn columnAccountBankName;

            // Builds the thirty-one-column schema through InitClass.
            public DContractorsDataTable()
            {
                // Must stay "DContractors" to match DSSubjects.InitVars.
                this.TableName = "DContractors";
                this.BeginInit();
                this.InitClass();
                this.EndInit();
            }

            // Restores a serialized table; InitClass does not run.
            protected DContractorsDataTable(SerializationInfo info, StreamingContext context)
                : base(info, context)
            {
                // Rebinds the thirty-one column fields after deserialization.
                this.InitVars();
            }

            // Column properties give the DataColumn objects; with no key, these are the only
            // handles for filtering rows.
            public DataColumn ContractorIdColumn
            {
                get { return this.columnContractorId; }
            }

            public DataColumn ContractorGuidColumn
            {
                get { return this.columnContractorGuid; }
            }

            public DataColumn ContractorShortcutColumn
            {
                get { return this.columnContractorShortcut; }
            }

            public DataColumn ContractorNameColumn
            {
                get { return this.columnContractorName; }
            }

            public DataColumn ContractorNIPColumn
            {
                get { return this.columnContractorNIP; }
            }

            public DataColumn ContractorPESELColumn
            {
                get { return this.columnContractorPESEL; }
            }

            public DataColumn ContractorREGONColumn
            {
                get { return this.columnContractorREGON; }
            }

            public DataColumn ContractorNoteColumn
            {
                get { return this.columnContractorNote; }
            }

            public DataColumn ContractorNIP_UEColumn
            {
                get { return this.columnContractorNIP_UE; }
            }

            public DataColumn ContractorContactGuidColumn
            {
                get { return this.columnContractorContactGuid; }
            }

            public DataColumn ContractorLimitFlagColumn
            {
                get { return this.columnContractorLimitFlag; }
            }

            public DataColumn ContractorLimitAmountColumn
            {
                get { return this.columnContractorLimitAmount; }
            }

            public DataColumn ContractorLimitCurrencyColumn
            {
                get { return this.columnContractorLimitCurrency; }
            }

            public DataColumn ContractorVIESColumn
            {
                get { return this.columnContractorVIES; }
            }

            public DataColumn ContractorNegotiationColumn
            {
                get { return this.columnContractorNegotiation; }
            }

            public DataColumn PostOfficeIdColumn
            {
                get { return this.columnPostOfficeId; }
            }

            public DataColumn PostOfficeGuidColumn
            {
                get { return this.columnPostOfficeGuid; }
            }

            public DataColumn PostOfficeStreetColumn
            {
                get { return this.columnPostOfficeStreet; }
            }

            public DataColumn PostOfficeCommuneColumn
            {
                get { return this.columnPostOfficeCommune; }
            }

            public DataColumn PostOfficeDistrictColumn
            {
                get { return this.columnPostOfficeDistrict; }
            }

            public DataColumn PostOfficePlaceColumn
            {
                get { return this.columnPostOfficePlace; }
            }

            public DataColumn PostOfficePostCodeColumn
            {
                get { return this.columnPostOfficePostCode; }
            }

            public DataColumn PostOfficePostOfficeColumn
            {
                get { return this.columnPostOfficePostOffice; }
            }

            public DataColumn PostOfficeApartamentNoColumn
            {
                get { return this.columnPostOfficeApartamentNo; }
            }

            public DataColumn PostOfficeHouseNoColumn
            {
                get { return this.columnPostOfficeHouseNo; }
            }

            public DataColumn PostOfficeProvinceColumn
            {
                get { return this.columnPostOfficeProvince; }
            }

            public DataColumn ContractorBankingInfoGuidColumn
            {
                get { return this.columnContractorBankingInfoGuid; }
            }

            public DataColumn AccountIdColumn
            {
                get { return this.columnAccountId; }
            }

            public DataColumn AccountGuidColumn
            {
                get { return this.columnAccountGuid; }
            }

            public DataColumn AccountAccountNoColumn
            {
                get { return this.columnAccountAccountNo; }
            }

            public DataColumn AccountBankNameColumn
            {
                get { return this.columnAccountBankName; }
            }

            // Counts every row, Deleted included; rows can repeat, so Count is not a count of
            // distinct contractors.
            [Browsable(false)]
            public int Count
            {
                get { return this.Rows.Count; }
            }

            // Throws IndexOutOfRangeException outside the rows.
            public DContractorsRow this[int index]
            {
                get { return (DContractorsRow)this.Rows[index]; }
            }

            // Accepts any row made by NewDContractorsRow, even one with every column DBNull, since
            // no column is required and there is no key to clash with.
            public void AddDContractorsRow(DContractorsRow row)
            {
                this.Rows.Add(row);
            }

            // The new row starts with every column DBNull, because no column has an auto-increment
            // or a default.
            public DContractorsRow NewDContractorsRow()
            {
                return (DContractorsRow)this.NewRow();
            }

            // Removes the row outright.
            public void RemoveDContractorsRow(DContractorsRow row)
            {
                this.Rows.Remove(row);
            }

            // Empty copy with the same columns; there is no constraint to copy.
            public override DataTable Clone()
            {
                DContractorsDataTable cln = (DContractorsDataTable)base.Clone();
                // Rebinds the copy's thirty-one fields.
                cln.InitVars();
                return cln;
            }

            // Keeps copies typed as DContractorsDataTable.
            protected override DataTable CreateInstance()
            {
                return new DContractorsDataTable();
            }

            // The names must match InitClass, including PostOfficeApartamentNo as spelled.
            internal void InitVars()
            {
                this.columnContractorId = this.Columns["ContractorId"];
                this.columnContractorGuid = this.Columns["ContractorGuid"];
                this.columnContractorShortcut = this.Columns["ContractorShortcut"];
                this.columnContractorName = this.Columns["ContractorName"];
                this.columnContractorNIP = this.Columns["ContractorNIP"];
                this.columnContractorPESEL = this.Columns["ContractorPESEL"];
                this.columnContractorREGON = this.Columns["ContractorREGON"];
                this.columnContractorNote = this.Columns["ContractorNote"];
                this.columnContractorNIP_UE = this.Columns["ContractorNIP_UE"];
                this.columnContractorContactGuid = this.Columns["ContractorContactGuid"];
                this.columnContractorLimitFlag = this.Columns["ContractorLimitFlag"];
                this.columnContractorLimitAmount = this.Columns["ContractorLimitAmount"];
                this.columnContractorLimitCurrency = this.Columns["ContractorLimitCurrency"];
                this.columnContractorVIES = this.Columns["ContractorVIES"];
                this.columnContractorNegotiation = this.Columns["ContractorNegotiation"];
                this.columnPostOfficeId = this.Columns["PostOfficeId"];
                this.columnPostOfficeGuid = this.Columns["PostOfficeGuid"];
                this.columnPostOfficeStreet = this.Columns["PostOfficeStreet"];
                this.columnPostOfficeCommune = this.Columns["PostOfficeCommune"];
                this.columnPostOfficeDistrict = this.Columns["PostOfficeDistrict"];
                this.columnPostOfficePlace = this.Columns["PostOfficePlace"];
                this.columnPostOfficePostCode = this.Columns["PostOfficePostCode"];
                this.columnPostOfficePostOffice = this.Columns["PostOfficePostOffice"];
                this.columnPostOfficeApartamentNo = this.Columns["PostOfficeApartamentNo"];
                this.columnPostOfficeHouseNo = this.Columns["PostOfficeHouseNo"];
                this.columnPostOfficeProvince = this.Columns["PostOfficeProvince"];
                this.columnContractorBankingInfoGuid = this.Columns["ContractorBankingInfoGuid"];
                this.columnAccountId = this.Columns["AccountId"];
                this.columnAccountGuid = this.Columns["AccountGuid"];
                this.columnAccountAccountNo = this.Columns["AccountAccountNo"];
                this.columnAccountBankName = this.Columns["AccountBankName"];
            }

            // Adds thirty-one columns and sets no AllowDBNull, key or auto-increment, so every
            // column accepts DBNull.
            private void InitClass()
            {
                // ContractorId is an int here, with no key or auto-increment, so a value written
                // in is kept as given.
                this.columnContractorId = new DataColumn("ContractorId", typeof(int), null, MappingType.Element);
                this.Columns.Add(this.columnContractorId);
                this.columnContractorGuid = new DataColumn("ContractorGuid", typeof(Guid), null, MappingType.Element);
                this.Columns.Add(this.columnContractorGuid);
                this.columnContractorShortcut = new DataColumn("ContractorShortcut", typeof(string), null, MappingType.Element);
                this.Columns.Add(this.columnContractorShortcut);
                this.columnContractorName = new DataColumn("ContractorName", typeof(string), null, MappingType.Element);
                this.Columns.Add(this.columnContractorName);
                this.columnContractorNIP = new DataColumn("ContractorNIP", typeof(string), null, MappingType.Element);
                this.Columns.Add(this.columnContractorNIP);
                this.columnContractorPESEL = new DataColumn("ContractorPESEL", typeof(string), null, MappingType.Element);
                this.Columns.Add(this.columnContractorPESEL);
                this.columnContractorREGON = new DataColumn("ContractorREGON", typeof(string), null, MappingType.Element);
                this.Columns.Add(this.columnContractorREGON);
                this.columnContractorNote = new DataColumn("ContractorNote", typeof(string), null, MappingType.Element);
                this.Columns.Add(this.columnContractorNote);
                this.columnContractorNIP_UE = new DataColumn("ContractorNIP_UE", typeof(string), null, MappingType.Element);
                this.Columns.Add(this.columnContractorNIP_UE);
                this.columnContractorContactGuid = new DataColumn("ContractorContactGuid", typeof(Guid), null, MappingType.Element);
                this.Columns.Add(this.columnContractorContactGuid);
                this.columnContractorLimitFlag = new DataColumn("ContractorLimitFlag", typeof(bool), null, MappingType.Element);
                this.Columns.Add(this.columnContractorLimitFlag);
                // ContractorLimitAmount is a double, like LimitAmount in Contractors.
                this.columnContractorLimitAmount = new DataColumn("ContractorLimitAmount", typeof(double), null, MappingType.Element);
                this.Columns.Add(this.columnContractorLimitAmount);
                this.columnContractorLimitCurrency = new DataColumn("ContractorLimitCurrency", typeof(string), null, MappingType.Element);
                this.Columns.Add(this.columnContractorLimitCurrency);
                this.columnContractorVIES = new DataColumn("ContractorVIES", typeof(bool), null, MappingType.Element);
                this.Columns.Add(this.columnContractorVIES);
                this.columnContractorNegotiation = new DataColumn("ContractorNegotiation", typeof(bool), null, MappingType.Element);
                this.Columns.Add(this.columnContractorNegotiation);
                // PostOfficeId starts the address group, at ItemArray position 15.
                this.columnPostOfficeId = new DataColumn("PostOfficeId", typeof(int), null, MappingType.Element);
                this.Columns.Add(this.columnPostOfficeId);
                this.columnPostOfficeGuid = new DataColumn("PostOfficeGuid", typeof(Guid), null, MappingType.Element);
                this.Columns.Add(this.columnPostOfficeGuid);
                this.columnPostOfficeStreet = new DataColumn("PostOfficeStreet", typeof(string), null, MappingType.Element);
                this.Columns.Add(this.columnPostOfficeStreet);
                this.columnPostOfficeCommune = new DataColumn("PostOfficeCommune", typeof(string), null, MappingType.Element);
                this.Columns.Add(this.columnPostOfficeCommune);
                this.columnPostOfficeDistrict = new DataColumn("PostOfficeDistrict", typeof(string), null, MappingType.Element);
                this.Columns.Add(this.columnPostOfficeDistrict);
                this.columnPostOfficePlace = new DataColumn("PostOfficePlace", typeof(string), null, MappingType.Element);
                this.Columns.Add(this.columnPostOfficePlace);
                this.columnPostOfficePostCode = new DataColumn("PostOfficePostCode", typeof(string), null, MappingType.Element);
                this.Columns.Add(this.columnPostOfficePostCode);
                this.columnPostOfficePostOffice = new DataColumn("PostOfficePostOffice", typeof(string), null, MappingType.Element);
                this.Columns.Add(this.columnPostOfficePostOffice);
                this.columnPostOfficeApartamentNo = new DataColumn("PostOfficeApartamentNo", typeof(string), null, MappingType.Element);
                this.Columns.Add(this.columnPostOfficeApartamentNo);
                this.columnPostOfficeHouseNo = new DataColumn("PostOfficeHouseNo", typeof(string), null, MappingType.Element);
                this.Columns.Add(this.columnPostOfficeHouseNo);
                this.columnPostOfficeProvince = new DataColumn("PostOfficeProvince", typeof(string), null, MappingType.Element);
                this.Columns.Add(this.columnPostOfficeProvince);
                this.columnContractorBankingInfoGuid = new DataColumn("ContractorBankingInfoGuid", typeof(Guid), null, MappingType.Element);
                this.Columns.Add(this.columnContractorBankingInfoGuid);
                this.columnAccountId = new DataColumn("AccountId", typeof(int), null, MappingType.Element);
                this.Columns.Add(this.columnAccountId);
                this.columnAccountGuid = new DataColumn("AccountGuid", typeof(Guid), null, MappingType.Element);
                this.Columns.Add(this.columnAccountGuid);
                this.columnAccountAccountNo = new DataColumn("AccountAccountNo", typeof(string), null, MappingType.Element);
                this.Columns.Add(this.columnAccountAccountNo);
                // AccountBankName is the last column, at position 30.
                this.columnAccountBankName = new DataColumn("AccountBankName", typeof(string), null, MappingType.Element);
                this.Columns.Add(this.columnAccountBankName);
            }

            // Every row created for DContractors is a DContractorsRow.
            protected override DataRow NewRowFromBuilder(DataRowBuilder builder)
            {
                return new DContractorsRow(builder);
            }

            protected override Type GetRowType()
            {
                return typeof(DContractorsRow);
            }

            // Includes Deleted rows; rows can repeat.
            public IEnumerator<DContractorsRow> GetEnumerator()
            {
                foreach (DataRow row in this.Rows)
                    yield return (DContractorsRow)row;
            }

            System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
            {
                return this.GetEnumerator();
            }
        }

        public partial class DContractorsRow : DataRow
        {
            /// <summary>
            /// DContractorsRow exposes all thirty-one columns with IsNull and SetNull methods.
            /// </summary>
            private DContractorsDataTable tableDContractors;

            /// <summary>
            /// Built only through NewRowFromBuilder.
            /// </summary>
            internal DContractorsRow(DataRowBuilder rb)
                : base(rb)
            {
                this.tableDContractors = (DContractorsDataTable)this.Table;
            }

            /// <summary>
            /// Unboxes an int; a new row holds DBNull here, so this throws until a value is set.
            /// </summary>
            public int ContractorId
            {
                get { return (int)this[this.tableDContractors.ContractorIdColumn]; }
                set { this[this.tableDContractors.ContractorIdColumn] = value; }
            }

            public bool IsContractorIdNull()
            {
                return this.IsNull(this.tableDContractors.ContractorIdColumn);
            }

            public void SetContractorIdNull()
            {
                this[this.tableDContractors.ContractorIdColumn] = Convert.DBNull;
            }

            /// <summary>
            /// Optional; throws InvalidCastException on DBNull.
            /// </summary>
            public Guid ContractorGuid
            {
                get { return (Guid)this[this.tableDContractors.ContractorGuidColumn]; }
                set { this[this.tableDContractors.ContractorGuidColumn] = value; }
            }

            public bool IsContractorGuidNull()
            {
                return this.IsNull(this.tableDContractors.ContractorGuidColumn);
            }

            public void SetContractorGuidNull()
            {
                this[this.tableDContractors.ContractorGuidColumn] = Convert.DBNull;
            }

            public string ContractorShortcut
            {
                get { return (string)this[this.tableDContractors.ContractorShortcutColumn]; }
                set { this[this.tableDContractors.ContractorShortcutColumn] = value; }
            }

            public bool IsContractorShortcutNull()
            {
                return this.IsNull(this.tableDContractors.ContractorShortcutColumn);
            }

            public void SetContractorShortcutNull()
            {
                this[this.tableDContractors.ContractorShortcutColumn] = Convert.DBNull;
            }

            public string ContractorName
            {
                get { return (string)this[this.tableDContractors.ContractorNameColumn]; }
                set { this[this.tableDContractors.ContractorNameColumn] = value; }
            }

            public bool IsContractorNameNull()
            {
                return this.IsNull(this.tableDContractors.ContractorNameColumn);
            }

            public void SetContractorNameNull()
            {
                this[this.tableDContractors.ContractorNameColumn] = Convert.DBNull;
            }

            public string ContractorNIP
            {
                get { return (string)this[this.tableDContractors.ContractorNIPColumn]; }
                set { this[this.tableDContractors.ContractorNIPColumn] = value; }
            }

            public bool IsContractorNIPNull()
            {
                return this.IsNull(this.tableDContractors.ContractorNIPColumn);
            }

            public void SetContractorNIPNull()
            {
                this[this.tableDContractors.ContractorNIPColumn] = Convert.DBNull;
            }

            public string ContractorPESEL
            {
                get { return (string)this[this.tableDContractors.ContractorPESELColumn]; }
                set { this[this.tableDContractors.ContractorPESELColumn] = value; }
            }

            public bool IsContractorPESELNull()
            {
                return this.IsNull(this.tableDContractors.ContractorPESELColumn);
            }

            public void SetContractorPESELNull()
            {
                this[this.tableDContractors.ContractorPESELColumn] = Convert.DBNull;
            }

            public string ContractorREGON
            {
                get { return (string)this[this.tableDContractors.ContractorREGONColumn]; }
                set { this[this.tableDContractors.ContractorREGONColumn] = value; }
            }

            public bool IsContractorREGONNull()
            {
                return this.IsNull(this.tableDContractors.ContractorREGONColumn);
            }

            public void SetContractorREGONNull()
            {
                this[this.tableDContractors.ContractorREGONColumn] = Convert.DBNull;
            }

            public string ContractorNote
            {
                get { return (string)this[this.tableDContractors.ContractorNoteColumn]; }
                set { this[this.tableDContractors.ContractorNoteColumn] = value; }
            }

            public bool IsContractorNoteNull()
            {
                return this.IsNull(this.tableDContractors.ContractorNoteColumn);
            }

            public void SetContractorNoteNull()
            {
                this[this.tableDContractors.ContractorNoteColumn] = Convert.DBNull;
            }

            public string ContractorNIP_UE
            {
                get { return (string)this[this.tableDContractors.ContractorNIP_UEColumn]; }
                set { this[this.tableDContractors.ContractorNIP_UEColumn] = value; }
            }

            public bool IsContractorNIP_UENull()
            {
                return this.IsNull(this.tableDContractors.ContractorNIP_UEColumn);
            }

            public void SetContractorNIP_UENull()
            {
                this[this.tableDContractors.ContractorNIP_UEColumn] = Convert.DBNull;
            }

            public Guid ContractorContactGuid
            {
                get { return (Guid)this[this.tableDContractors.ContractorContactGuidColumn]; }
                set { this[this.tableDContractors.ContractorContactGuidColumn] = value; }
            }

            public bool IsContractorContactGuidNull()
            {
                return this.IsNull(this.tableDContractors.ContractorContactGuidColumn);
            }

            public void SetContractorContactGuidNull()
            {
                this[this.tableDContractors.ContractorContactGuidColumn] = Convert.DBNull;
            }

            public bool ContractorLimitFlag
            {
                get { return (bool)this[this.tableDContractors.ContractorLimitFlagColumn]; }
                set { this[this.tableDContractors.ContractorLimitFlagColumn] = value; }
            }

            public bool IsContractorLimitFlagNull()
            {
                return this.IsNull(this.tableDContractors.ContractorLimitFlagColumn);
            }

            public void SetContractorLimitFlagNull()
            {
                this[this.tableDContractors.ContractorLimitFlagColumn] = Convert.DBNull;
            }

            /// <summary>
            /// Unboxes a double; throws on DBNull.
            /// </summary>
            public double ContractorLimitAmount
            {
                get { return (double)this[this.tableDContractors.ContractorLimitAmountColumn]; }
                set { this[this.tableDContractors.ContractorLimitAmountColumn] = value; }
            }

            public bool IsContractorLimitAmountNull()
            {
                return this.IsNull(this.tableDContractors.ContractorLimitAmountColumn);
            }

            public void SetContractorLimitAmountNull()
            {
                this[this.tableDContractors.ContractorLimitAmountColumn] = Convert.DBNull;
            }

            public string ContractorLimitCurrency
            {
                get { return (string)this[this.tableDContractors.ContractorLimitCurrencyColumn]; }
                set { this[this.tableDContractors.ContractorLimitCurrencyColumn] = value; }
            }

            public bool IsContractorLimitCurrencyNull()
            {
                return this.IsNull(this.tableDContractors.ContractorLimitCurrencyColumn);
            }

            public void SetContractorLimitCurrencyNull()
            {
                this[this.tableDContractors.ContractorLimitCurrencyColumn] = Convert.DBNull;
            }

            public bool ContractorVIES
            {
                get { return (bool)this[this.tableDContractors.ContractorVIESColumn]; }
                set { this[this.tableDContractors.ContractorVIESColumn] = value; }
            }

            public bool IsContractorVIESNull()
            {
                return this.IsNull(this.tableDContractors.ContractorVIESColumn);
            }

            public void SetContractorVIESNull()
            {
                this[this.tableDContractors.ContractorVIESColumn] = Convert.DBNull;
            }

            public bool ContractorNegotiation
            {
                get { return (bool)this[this.tableDContractors.ContractorNegotiationColumn]; }
                set { this[this.tableDContractors.ContractorNegotiationColumn] = value; }
            }

            public bool IsContractorNegotiationNull()
            {
                return this.IsNull(this.tableDContractors.ContractorNegotiationColumn);
            }

            public void SetContractorNegotiationNull()
            {
                this[this.tableDContractors.ContractorNegotiationColumn] = Convert.DBNull;
            }

            /// <summary>
            /// Throws on DBNull; a row with no address holds DBNull here.
            /// </summary>
            public int PostOfficeId
            {
                get { return (int)this[this.tableDContractors.PostOfficeIdColumn]; }
                set { this[this.tableDContractors.PostOfficeIdColumn] = value; }
            }

            public bool IsPostOfficeIdNull()
            {
                return this.IsNull(this.tableDContractors.PostOfficeIdColumn);
            }

            public void SetPostOfficeIdNull()
            {
                this[this.tableDContractors.PostOfficeIdColumn] = Convert.DBNull;
            }

            public Guid PostOfficeGuid
            {
                get { return (Guid)this[this.tableDContractors.PostOfficeGuidColumn]; }
                set { this[this.tableDContractors.PostOfficeGuidColumn] = value; }
            }

            public bool IsPostOfficeGuidNull()
            {
                return this.IsNull(this.tableDContractors.PostOfficeGuidColumn);
            }

            public void SetPostOfficeGuidNull()
            {
                this[this.tableDContractors.PostOfficeGuidColumn] = Convert.DBNull;
            }

            public string PostOfficeStreet
            {
                get { return (string)this[this.tableDContractors.PostOfficeStreetColumn]; }
                set { this[this.tableDContractors.PostOfficeStreetColumn] = value; }
            }

            public bool IsPostOfficeStreetNull()
            {
                return this.IsNull(this.tableDContractors.PostOfficeStreetColumn);
            }

            public void SetPostOfficeStreetNull()
            {
                this[this.tableDContractors.PostOfficeStreetColumn] = Convert.DBNull;
            }

            public string PostOfficeCommune
            {
                get { return (string)this[this.tableDContractors.PostOfficeCommuneColumn]; }
                set { this[this.tableDContractors.PostOfficeCommuneColumn] = value; }
            }

            public bool IsPostOfficeCommuneNull()
            {
                return this.IsNull(this.tableDContractors.PostOfficeCommuneColumn);
            }

            public void SetPostOfficeCommuneNull()
            {
                this[this.tableDContractors.PostOfficeCommuneColumn] = Convert.DBNull;
            }

            public string PostOfficeDistrict
            {
                get { return (string)this[this.tableDContractors.PostOfficeDistrictColumn]; }
                set { this[this.tableDContractors.PostOfficeDistrictColumn] = value; }
            }

            public bool IsPostOfficeDistrictNull()
            {
                return this.IsNull(this.tableDContractors.PostOfficeDistrictColumn);
            }

            public void SetPostOfficeDistrictNull()
            {
                this[this.tableDContractors.PostOfficeDistrictColumn] = Convert.DBNull;
            }

            public string PostOfficePlace
            {
                get { return (string)this[this.tableDContractors.PostOfficePlaceColumn]; }
                set { this[this.tableDContractors.PostOfficePlaceColumn] = value; }
            }

            public bool IsPostOfficePlaceNull()
            {
                return this.IsNull(this.tableDContractors.PostOfficePlaceColumn);
            }

            public void SetPostOfficePlaceNull()
            {
                this[this.tableDContractors.PostOfficePlaceColumn] = Convert.DBNull;
            }

            public string PostOfficePostCode
            {
                get { return (string)this[this.tableDContractors.PostOfficePostCodeColumn]; }
                set { this[this.tableDContractors.PostOfficePostCodeColumn] = value; }
            }

            public bool IsPostOfficePostCodeNull()
            {
                return this.IsNull(this.tableDContractors.PostOfficePostCodeColumn);
            }

            public void SetPostOfficePostCodeNull()
            {
                this[this.tableDContractors.PostOfficePostCodeColumn] = Convert.DBNull;
            }

            public string PostOfficePostOffice
            {
                get { return (string)this[this.tableDContractors.PostOfficePostOfficeColumn]; }
                set { this[this.tableDContractors.PostOfficePostOfficeColumn] = value; }
            }

            public bool IsPostOfficePostOfficeNull()
            {
                return this.IsNull(this.tableDContractors.PostOfficePostOfficeColumn);
            }

            public void SetPostOfficePostOfficeNull()
            {
                this[this.tableDContractors.PostOfficePostOfficeColumn] = Convert.DBNull;
            }

            /// <summary>
            /// The property name keeps the column's spelling PostOfficeApartamentNo.
            /// </summary>
            public string PostOfficeApartamentNo
            {
                get { return (string)this[this.tableDContractors.PostOfficeApartamentNoColumn]; }
                set { this[this.tableDContractors.PostOfficeApartamentNoColumn] = value; }
            }

            public bool IsPostOfficeApartamentNoNull()
            {
                return this.IsNull(this.tableDContractors.PostOfficeApartamentNoColumn);
            }

            public void SetPostOfficeApartamentNoNull()
            {
                this[this.tableDContractors.PostOfficeApartamentNoColumn] = Convert.DBNull;
            }

            public string PostOfficeHouseNo
            {
                get { return (string)this[this.tableDContractors.PostOfficeHouseNoColumn]; }
                set { this[this.tableDContractors.PostOfficeHouseNoColumn] = value; }
            }

            public bool IsPostOfficeHouseNoNull()
            {
                return this.IsNull(this.tableDContractors.PostOfficeHouseNoColumn);
            }

            public void SetPostOfficeHouseNoNull()
            {
                this[this.tableDContractors.PostOfficeHouseNoColumn] = Convert.DBNull;
            }

            public string PostOfficeProvince
            {
                get { return (string)this[this.tableDContractors.PostOfficeProvinceColumn]; }
                set { this[this.tableDContractors.PostOfficeProvinceColumn] = value; }
            }

            public bool IsPostOfficeProvinceNull()
            {
                return this.IsNull(this.tableDContractors.PostOfficeProvinceColumn);
            }

            public void SetPostOfficeProvinceNull()
            {
                this[this.tableDContractors.PostOfficeProvinceColumn] = Convert.DBNull;
            }

            /// <summary>
            /// Optional Guid; check IsContractorBankingInfoGuidNull first.
            /// </summary>
            public Guid ContractorBankingInfoGuid
            {
                get { return (Guid)this[this.tableDContractors.ContractorBankingInfoGuidColumn]; }
                set { this[this.tableDContractors.ContractorBankingInfoGuidColumn] = value; }
            }

            public bool IsContractorBankingInfoGuidNull()
            {
                return this.IsNull(this.tableDContractors.ContractorBankingInfoGuidColumn);
            }

            public void SetContractorBankingInfoGuidNull()
            {
                this[this.tableDContractors.ContractorBankingInfoGuidColumn] = Convert.DBNull;
            }

            /// <summary>
            /// Throws on DBNull; a row with no account holds DBNull here.
            /// </summary>
            public int AccountId
            {
                get { return (int)this[this.tableDContractors.AccountIdColumn]; }
                set { this[this.tableDContractors.AccountIdColumn] = value; }
            }

            public bool IsAccountIdNull()
            {
                return this.IsNull(this.tableDContractors.AccountIdColumn);
            }

            public void SetAccountIdNull()
            {
                this[this.tableDContractors.AccountIdColumn] = Convert.DBNull;
            }

            public Guid AccountGuid
            {
                get { return (Guid)this[this.tableDContractors.AccountGuidColumn]; }
                set { this[this.tableDContractors.AccountGuidColumn] = value; }
            }

            public bool IsAccountGuidNull()
            {
                return this.IsNull(this.tableDContractors.AccountGuidColumn);
            }

            public void SetAccountGuidNull()
            {
                this[this.tableDContractors.AccountGuidColumn] = Convert.DBNull;
            }

            public string AccountAccountNo
            {
                get { return (string)this[this.tableDContractors.AccountAccountNoColumn]; }
                set { this[this.tableDContractors.AccountAccountNoColumn] = value; }
            }

            public bool IsAccountAccountNoNull()
            {
                return this.IsNull(this.tableDContractors.AccountAccountNoColumn);
            }

            public void SetAccountAccountNoNull()
            {
                this[this.tableDContractors.AccountAccountNoColumn] = Convert.DBNull;
            }

            public string AccountBankName
            {
                get { return (string)this[this.tableDContractors.AccountBankNameColumn]; }
                set { this[this.tableDContractors.AccountBankNameColumn] = value; }
            }

            public bool IsAccountBankNameNull()
            {
                return this.IsNull(this.tableDContractors.AccountBankNameColumn);
            }

            public void SetAccountBankNameNull()
            {
                this[this.tableDContractors.AccountBankNameColumn] = Convert.DBNull;
            }
        }

        [DALExtendedProp(DalManaged = true, Persistent = false, Owner = false, ProvideHistory = HistoryType.None, Synchronizable = false, Version = 1, AllowDBNullColumns = new string[] { "AddrPlace", "AddrDistrict", "AddrCommune", "AddrStreet", "AddrGuid", "AccountId", "AccountGuid", "AcccountAccountNo", "AccountBankName", "EmpId", "EmpGuid", "EmpNote", "EmpBirthDate", "EmpStringIdent", "PersonId", "PersonFirstname", "PersonSecondName", "PersonSurname", "PersonGuid", "PersonStringIdent", "PersonDualStringIdent1", "PersonDualStringIdent2", "PersonNote", "PersonBankingInfoGuid", "AddrId", "AddrName", "AddrProvince", "AddrContactGuid", "AddrHouseNo", "AddrApartmentNo", "AddrPostCode", "AddrPostOffice", "AccountBankingInfoGuid" })]
        [Serializable]
        public partial class DEmployeesDataTable : DataTable, IEnumerable<DEmployeesRow>
        {
            // DEmployeesDataTable is a flat table of thirty-three columns, grouped by prefix: Addr
            // fields, Account fields, Emp fields, Person fields and AccountBankingInfoGuid. It has
            // no key, no auto-increment and no required column, so rows may repeat and every value
            // may be DBNull.
            private DataColumn columnAddrPlace;
            private DataColumn columnAddrDistrict;
            private DataColumn columnAddrCommune;
            private DataColumn columnAddrStreet;
            private DataColumn columnAddrGuid;
            private DataColumn columnAccountId;
            private DataColumn columnAccountGuid;
            // The column name AcccountAccountNo is spelled with three c's; any code filling or
            // reading it must use that exact string.
            private DataColumn columnAcccountAccountNo;
            private DataColumn columnAccountBankName;
            // EmpId and EmpGuid are the employee fields, with EmpBirthDate, EmpNote and
            // EmpStringIdent beside them.
            private DataColumn columnEmpId;
            private DataColumn columnEmpGuid;
            private DataColumn columnEmpNote;
            private DataColumn columnEmpBirthDate;
            private DataColumn columnEmpStringIdent;
            // PersonId is an int, while PersonGuid is the Guid of the same person; nothing here
            // keeps the two consistent.
            private DataColumn columnPersonId;
            private DataColumn columnPersonFirstname;
            private DataColumn columnPersonSecondName;
            private DataColumn columnPersonSurname;
            private DataColumn columnPersonGuid;
            private DataColumn columnPersonStringIdent;
            private DataColumn columnPersonDualStringIdent1;
            private DataColumn columnPersonDualStringIdent2;
            private DataColumn columnPersonNote;
            private DataColumn columnPersonBankingInfoGuid;
            // AddrId and the other Addr fields after it continue the address group that opens the
            // column list.
            private DataColumn columnAddrId;
            private DataColumn columnAddrName;
            private DataColumn columnAddrProvince;
            private DataColumn columnAddrContactGuid;
            private DataColumn columnAddrHouseNo;
            private DataColumn columnAddrApartmentNo;
            private DataColumn columnAddrPostCode;
            private DataColumn columnAddrPostOffice;
            private DataColumn columnAccountBankingInfoGuid;

            // Builds the thirty-three-column schema through InitClass.
            public DEmployeesDataTable()
            {
                // Must stay "DEmployees" to match DSSubjects.InitVars.
                this.TableName = "DEmployees";
                this.BeginInit();
                this.InitClass();
                this.EndInit();
            }

            // Restores a serialized table; InitClass does not run.
            protected DEmployeesDataTable(SerializationInfo info, StreamingContext context)
                : base(info, context)
            {
                // Rebinds the thirty-three column fields after deserialization.
                this.InitVars();
            }

            // Column properties are listed in column order, from AddrPlace at 0 to
            // AccountBankingInfoGuid at 32.
            public DataColumn AddrPlaceColumn
            {
                get { return this.columnAddrPlace; }
            }

            public DataColumn AddrDistrictColumn
            {
                get { return this.columnAddrDistrict; }
            }

            public DataColumn AddrCommuneColumn
            {
                get { return this.columnAddrCommune; }
            }

            public DataColumn AddrStreetColumn
            {
                get { return this.columnAddrStreet; }
            }

            public DataColumn AddrGuidColumn
            {
                get { return this.columnAddrGuid; }
            }

            public DataColumn AccountIdColumn
            {
                get { return this.columnAccountId; }
            }

            public DataColumn AccountGuidColumn
            {
                get { return this.columnAccountGuid; }
            }

            // The property name repeats the three-c spelling of the column.
            public DataColumn AcccountAccountNoColumn
            {
                get { return this.columnAcccountAccountNo; }
            }

            public DataColumn AccountBankNameColumn
            {
                get { return this.columnAccountBankName; }
            }

            public DataColumn EmpIdColumn
            {
                get { return this.columnEmpId; }
            }

            public DataColumn EmpGuidColumn
            {
                get { return this.columnEmpGuid; }
            }

            public DataColumn EmpNoteColumn
            {
                get { return this.columnEmpNote; }
            }

            public DataColumn EmpBirthDateColumn
            {
                get { return this.columnEmpBirthDate; }
            }

            public DataColumn EmpStringIdentColumn
            {
                get { return this.columnEmpStringIdent; }
            }

            public DataColumn PersonIdColumn
            {
                get { return this.columnPersonId; }
            }

            public DataColumn PersonFirstnameColumn
            {
                get { return this.columnPersonFirstname; }
            }

            public DataColumn PersonSecondNameColumn
            {
                get { return this.columnPersonSecondName; }
            }

            public DataColumn PersonSurnameColumn
            {
                get { return this.columnPersonSurname; }
            }

            public DataColumn PersonGuidColumn
            {
                get { return this.columnPersonGuid; }
            }

            public DataColumn PersonStringIdentColumn
            {
                get { return this.columnPersonStringIdent; }
            }

            public DataColumn PersonDualStringIdent1Column
            {
                get { return this.columnPersonDualStringIdent1; }
            }

            public DataColumn PersonDualStringIdent2Column
            {
                get { return this.columnPersonDualStringIdent2; }
            }

            public DataColumn PersonNoteColumn
            {
                get { return this.columnPersonNote; }
            }

            public DataColumn PersonBankingInfoGuidColumn
            {
                get { return this.columnPersonBankingInfoGuid; }
            }

            public DataColumn AddrIdColumn
            {
                get { return this.columnAddrId; }
            }

            public DataColumn AddrNameColumn
            {
                get { return this.columnAddrName; }
            }

            public DataColumn AddrProvinceColumn
            {
                get { return this.columnAddrProvince; }
            }

            public DataColumn AddrContactGuidColumn
            {
                get { return this.columnAddrContactGuid; }
            }

            public DataColumn AddrHouseNoColumn
            {
                get { return this.columnAddrHouseNo; }
            }

            public DataColumn AddrApartmentNoColumn
            {
                get { return this.columnAddrApartmentNo; }
            }

            public DataColumn AddrPostCodeColumn
            {
                get { return this.columnAddrPostCode; }
            }

            public DataColumn AddrPostOfficeColumn
            {
                get { return this.columnAddrPostOffice; }
            }

            public DataColumn AccountBankingInfoGuidColumn
            {
                get { return this.columnAccountBankingInfoGuid; }
            }

            // Counts every row, Deleted included; repeated employees count once per row.
            [Browsable(false)]
            public int Count
            {
                get { return this.Rows.Count; }
            }

            // Throws IndexOutOfRangeException outside the rows.
            public DEmployeesRow this[int index]
            {
                get { return (DEmployeesRow)this.Rows[index]; }
            }

            // Accepts any new row, even an all-DBNull one, since no column is required and there
            // is no key.
            public void AddDEmployeesRow(DEmployeesRow row)
            {
                this.Rows.Add(row);
            }

            // The new row starts with every column DBNull.
            public DEmployeesRow NewDEmployeesRow()
            {
                return (DEmployeesRow)this.NewRow();
            }

            // Removes the row outright.
            public void RemoveDEmployeesRow(DEmployeesRow row)
            {
                this.Rows.Remove(row);
            }

            // Empty copy with the same thirty-three columns.
            public override DataTable Clone()
            {
                DEmployeesDataTable cln = (DEmployeesDataTable)base.Clone();
                // Rebinds the copy's fields.
                cln.InitVars();
                return cln;
            }

            // Keeps copies typed as DEmployeesDataTable.
            protected override DataTable CreateInstance()
            {
                return new DEmployeesDataTable();
            }

            // The names must match InitClass exactly.
            internal void InitVars()
            {
                this.columnAddrPlace = this.Columns["AddrPlace"];
                this.columnAddrDistrict = this.Columns["AddrDistrict"];
                this.columnAddrCommune = this.Columns["AddrCommune"];
                this.columnAddrStreet = this.Columns["AddrStreet"];
                this.columnAddrGuid = this.Columns["AddrGuid"];
                this.columnAccountId = this.Columns["AccountId"];
                this.columnAccountGuid = this.Columns["AccountGuid"];
                // Looks the column up under its three-c name.
                this.columnAcccountAccountNo = this.Columns["AcccountAccountNo"];
                this.columnAccountBankName = this.Columns["AccountBankName"];
                this.columnEmpId = this.Columns["EmpId"];
                this.columnEmpGuid = this.Columns["EmpGuid"];
                this.columnEmpNote = this.Columns["EmpNote"];
                this.columnEmpBirthDate = this.Columns["EmpBirthDate"];
                this.columnEmpStringIdent = this.Columns["EmpStringIdent"];
                this.columnPersonId = this.Columns["PersonId"];
                this.columnPersonFirstname = this.Columns["PersonFirstname"];
                this.columnPersonSecondName = this.Columns["PersonSecondName"];
                this.columnPersonSurname = this.Columns["PersonSurname"];
                this.columnPersonGuid = this.Columns["PersonGuid"];
                this.columnPersonStringIdent = this.Columns["PersonStringIdent"];
                this.columnPersonDualStringIdent1 = this.Columns["PersonDualStringIdent1"];
                this.columnPersonDualStringIdent2 = this.Columns["PersonDualStringIdent2"];
                this.columnPersonNote = this.Columns["PersonNote"];
                this.columnPersonBankingInfoGuid = this.Columns["PersonBankingInfoGuid"];
                this.columnAddrId = this.Columns["AddrId"];
                this.columnAddrName = this.Columns["AddrName"];
                this.columnAddrProvince = this.Columns["AddrProvince"];
                this.columnAddrContactGuid = this.Columns["AddrContactGuid"];
                this.columnAddrHouseNo = this.Columns["AddrHouseNo"];
                this.columnAddrApartmentNo = this.Columns["AddrApartmentNo"];
                this.columnAddrPostCode = this.Columns["AddrPostCode"];
                this.columnAddrPostOffice = this.Columns["AddrPostOffice"];
                this.columnAccountBankingInfoGuid = this.Columns["AccountBankingInfoGuid"];
            }

            // Adds thirty-three columns and sets no null rules, key or auto-increment.
            private void InitClass()
            {
                this.columnAddrPlace = new DataColumn("AddrPlace", typeof(string), null, MappingType.Element);
                this.Columns.Add(this.columnAddrPlace);
                this.columnAddrDistrict = new DataColumn("AddrDistrict", typeof(string), null, MappingType.Element);
                this.Columns.Add(this.columnAddrDistrict);
                this.columnAddrCommune = new DataColumn("AddrCommune", typeof(string), null, MappingType.Element);
                this.Columns.Add(this.columnAddrCommune);
                this.columnAddrStreet = new DataColumn("AddrStreet", typeof(string), null, MappingType.Element);
                this.Columns.Add(this.columnAddrStreet);
                this.columnAddrGuid = new DataColumn("AddrGuid", typeof(Guid), null, MappingType.Element);
                this.Columns.Add(this.columnAddrGuid);
                this.columnAccountId = new DataColumn("AccountId", typeof(int), null, MappingType.Element);
                this.Columns.Add(this.columnAccountId);
                this.columnAccountGuid = new DataColumn("AccountGuid", typeof(Guid), null, MappingType.Element);
                this.Columns.Add(this.columnAccountGuid);
                // Created under the three-c name, so Columns["AccountAccountNo"] finds nothing in
                // this table.
                this.columnAcccountAccountNo = new DataColumn("AcccountAccountNo", typeof(string), null, MappingType.Element);
                this.Columns.Add(this.columnAcccountAccountNo);
                this.columnAccountBankName = new DataColumn("AccountBankName", typeof(string), null, MappingType.Element);
                this.Columns.Add(this.columnAccountBankName);
                this.columnEmpId = new DataColumn("EmpId", typeof(int), null, MappingType.Element);
                this.Columns.Add(this.columnEmpId);
                this.columnEmpGuid = new DataColumn("EmpGuid", typeof(Guid), null, MappingType.Element);
                this.Columns.Add(this.columnEmpGuid);
                this.columnEmpNote = new DataColumn("EmpNote", typeof(string), null, MappingType.Element);
                this.Columns.Add(this.columnEmpNote);
                // EmpBirthDate is a DateTime carried in the employee group, although Persons keeps
                // BirthDate on the person.
                this.columnEmpBirthDate = new DataColumn("EmpBirthDate", typeof(DateTime), null, MappingType.Element);
                this.Columns.Add(this.columnEmpBirthDate);
                this.columnEmpStringIdent = new DataColumn("EmpStringIdent", typeof(string), null, MappingType.Element);
                this.Columns.Add(this.columnEmpStringIdent);
                this.columnPersonId = new DataColumn("PersonId", typeof(int), null, MappingType.Element);
                this.Columns.Add(this.columnPersonId);
                this.columnPersonFirstname = new DataColumn("PersonFirstname", typeof(string), null, MappingType.Element);
                this.Columns.Add(this.columnPersonFirstname);
                this.columnPersonSecondName = new DataColumn("PersonSecondName", typeof(string), null, MappingType.Element);
                this.Columns.Add(this.columnPersonSecondName);
                this.columnPersonSurname = new DataColumn("PersonSurname", typeof(string), null, MappingType.Element);
                this.Columns.Add(this.columnPersonSurname);
                this.columnPersonGuid = new DataColumn("PersonGuid", typeof(Guid), null, MappingType.Element);
                this.Columns.Add(this.columnPersonGuid);
                this.columnPersonStringIdent = new DataColumn("PersonStringIdent", typeof(string), null, MappingType.Element);
                this.Columns.Add(this.columnPersonStringIdent);
                this.columnPersonDualStringIdent1 = new DataColumn("PersonDualStringIdent1", typeof(string), null, MappingType.Element);
                this.Columns.Add(this.columnPersonDualStringIdent1);
                this.columnPersonDualStringIdent2 = new DataColumn("PersonDualStringIdent2", typeof(string), null, MappingType.Element);
                this.Columns.Add(this.columnPersonDualStringIdent2);
                this.columnPersonNote = new DataColumn("PersonNote", typeof(string), null, MappingType.Element);
                this.Columns.Add(this.columnPersonNote);
                this.columnPersonBankingInfoGuid = new DataColumn("PersonBankingInfoGuid", typeof(Guid), null, MappingType.Element);
                this.Columns.Add(this.columnPersonBankingInfoGuid);
                // AddrId sits at ItemArray position 24, after the Person group.
                this.columnAddrId = new DataColumn("AddrId", typeof(int), null, MappingType.Element);
                this.Columns.Add(this.columnAddrId);
                this.columnAddrName = new DataColumn("AddrName", typeof(string), null, MappingType.Element);
                this.Columns.Add(this.columnAddrName);
                this.columnAddrProvince = new DataColumn("AddrProvince", typeof(string), null, MappingType.Element);
                this.Columns.Add(this.columnAddrProvince);
                this.columnAddrContactGuid = new DataColumn("AddrContactGuid", typeof(Guid), null, MappingType.Element);
                this.Columns.Add(this.columnAddrContactGuid);
                this.columnAddrHouseNo = new DataColumn("AddrHouseNo", typeof(string), null, MappingType.Element);
                this.Columns.Add(this.columnAddrHouseNo);
                this.columnAddrApartmentNo = new DataColumn("AddrApartmentNo", typeof(string), null, MappingType.Element);
                this.Columns.Add(this.columnAddrApartmentNo);
                this.columnAddrPostCode = new DataColumn("AddrPostCode", typeof(string), null, MappingType.Element);
                this.Columns.Add(this.columnAddrPostCode);
                this.columnAddrPostOffice = new DataColumn("AddrPostOffice", typeof(string), null, MappingType.Element);
                this.Columns.Add(this.columnAddrPostOffice);
                this.columnAccountBankingInfoGuid = new DataColumn("AccountBankingInfoGuid", typeof(Guid), null, MappingType.Element);
                this.Columns.Add(this.columnAccountBankingInfoGuid);
            }

            // Every row created for DEmployees is a DEmployeesRow.
            protected override DataRow NewRowFromBuilder(DataRowBuilder builder)
            {
                return new DEmployeesRow(builder);
            }

            protected override Type GetRowType()
            {
                return typeof(DEmployeesRow);
            }

            // Includes Deleted rows; rows can repeat.
            public IEnumerator<DEmployeesRow> GetEnumerator()
            {
                foreach (DataRow row in this.Rows)
                    yield return (DEmployeesRow)row;
            }

            System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
            {
                return this.GetEnumerator();
            }
        }

        public partial class DEmployeesRow : DataRow
        {
            /// <summary>
            /// DEmployeesRow exposes all thirty-three columns with IsNull and SetNull methods.
            /// </summary>
            private DEmployeesDataTable tableDEmployees;

            /// <summary>
            /// Built only through NewRowFromBuilder.
            /// </summary>
            internal DEmployeesRow(DataRowBuilder rb)
                : base(rb)
            {
                this.tableDEmployees = (DEmployeesDataTable)this.Table;
            }

            /// <summary>
            /// Optional string; throws InvalidCastException on DBNull.
            /// </summary>
            public string AddrPlace
            {
                get { return (string)this[this.tableDEmployees.AddrPlaceColumn]; }
                set { this[this.tableDEmployees.AddrPlaceColumn] = value; }
            }

            public bool IsAddrPlaceNull()
            {
                return this.IsNull(this.tableDEmployees.AddrPlaceColumn);
            }

            public void SetAddrPlaceNull()
            {
                this[this.tableDEmployees.AddrPlaceColumn] = Convert.DBNull;
            }

            public string AddrDistrict
            {
                get { return (string)this[this.tableDEmployees.AddrDistrictColumn]; }
                set { this[this.tableDEmployees.AddrDistrictColumn] = value; }
            }

            public bool IsAddrDistrictNull()
            {
                return this.IsNull(this.tableDEmployees.AddrDistrictColumn);
            }

            public void SetAddrDistrictNull()
            {
                this[this.tableDEmployees.AddrDistrictColumn] = Convert.DBNull;
            }

            public string AddrCommune
            {
                get { return (string)this[this.tableDEmployees.AddrCommuneColumn]; }
                set { this[this.tableDEmployees.AddrCommuneColumn] = value; }
            }

            public bool IsAddrCommuneNull()
            {
                return this.IsNull(this.tableDEmployees.AddrCommuneColumn);
            }

            public void SetAddrCommuneNull()
            {
                this[this.tableDEmployees.AddrCommuneColumn] = Convert.DBNull;
            }

            public string AddrStreet
            {
                get { return (string)this[this.tableDEmployees.AddrStreetColumn]; }
                set { this[this.tableDEmployees.AddrStreetColumn] = value; }
            }

            public bool IsAddrStreetNull()
            {
                return this.IsNull(this.tableDEmployees.AddrStreetColumn);
            }

            public void SetAddrStreetNull()
            {
                this[this.tableDEmployees.AddrStreetColumn] = Convert.DBNull;
            }

            public Guid AddrGuid
            {
                get { return (Guid)this[this.tableDEmployees.AddrGuidColumn]; }
                set { this[this.tableDEmployees.AddrGuidColumn] = value; }
            }

            public bool IsAddrGuidNull()
            {
                return this.IsNull(this.tableDEmployees.AddrGuidColumn);
            }

            public void SetAddrGuidNull()
            {
                this[this.tableDEmployees.AddrGuidColumn] = Convert.DBNull;
            }

            /// <summary>
            /// Unboxes an int; DBNull throws, for example on a row for an employee with no account.
            /// </summary>
            public int AccountId
            {
                get { return (int)this[this.tableDEmployees.AccountIdColumn]; }
                set { this[this.tableDEmployees.AccountIdColumn] = value; }
            }

            public bool IsAccountIdNull()
            {
                return this.IsNull(this.tableDEmployees.AccountIdColumn);
            }

            public void SetAccountIdNull()
            {
                this[this.tableDEmployees.AccountIdColumn] = Convert.DBNull;
            }

            public Guid AccountGuid
            {
                get { return (Guid)this[this.tableDEmployees.AccountGuidColumn]; }
                set { this[this.tableDEmployees.AccountGuidColumn] = value; }
            }

            public bool IsAccountGuidNull()
            {
                return this.IsNull(this.tableDEmployees.AccountGuidColumn);
            }

            public void SetAccountGuidNull()
            {
                this[this.tableDEmployees.AccountGuidColumn] = Convert.DBNull;
            }

            /// <summary>
            /// Reads the three-c column; throws on DBNull.
            /// </summary>
            public string AcccountAccountNo
            {
                get { return (string)this[this.tableDEmployees.AcccountAccountNoColumn]; }
                set { this[this.tableDEmployees.AcccountAccountNoColumn] = value; }
            }

            public bool IsAcccountAccountNoNull()
            {
                return this.IsNull(this.tableDEmployees.AcccountAccountNoColumn);
            }

            public void SetAcccountAccountNoNull()
            {
                this[this.tableDEmployees.AcccountAccountNoColumn] = Convert.DBNull;
            }

            public string AccountBankName
            {
                get { return (string)this[this.tableDEmployees.AccountBankNameColumn]; }
                set { this[this.tableDEmployees.AccountBankNameColumn] = value; }
            }

            public bool IsAccountBankNameNull()
            {
                return this.IsNull(this.tableDEmployees.AccountBankNameColumn);
            }

            public void SetAccountBankNameNull()
            {
                this[this.tableDEmployees.AccountBankNameColumn] = Convert.DBNull;
            }

            /// <summary>
            /// Throws on DBNull; a new row holds DBNull here.
            /// </summary>
            public int EmpId
            {
                get { return (int)this[this.tableDEmployees.EmpIdColumn]; }
                set { this[this.tableDEmployees.EmpIdColumn] = value; }
            }

            public bool IsEmpIdNull()
            {
                return this.IsNull(this.tableDEmployees.EmpIdColumn);
            }

            public void SetEmpIdNull()
            {
                this[this.tableDEmployees.EmpIdColumn] = Convert.DBNull;
            }

            public Guid EmpGuid
            {
                get { return (Guid)this[this.tableDEmployees.EmpGuidColumn]; }
                set { this[this.tableDEmployees.EmpGuidColumn] = value; }
            }

            public bool IsEmpGuidNull()
            {
                return this.IsNull(this.tableDEmployees.EmpGuidColumn);
            }

            public void SetEmpGuidNull()
            {
                this[this.tableDEmployees.EmpGuidColumn] = Convert.DBNull;
            }

            public string EmpNote
            {
                get { return (string)this[this.tableDEmployees.EmpNoteColumn]; }
                set { this[this.tableDEmployees.EmpNoteColumn] = value; }
            }

            public bool IsEmpNoteNull()
            {
                return this.IsNull(this.tableDEmployees.EmpNoteColumn);
            }

            public void SetEmpNoteNull()
            {
                this[this.tableDEmployees.EmpNoteColumn] = Convert.DBNull;
            }

            /// <summary>
            /// Throws InvalidCastException when EmpBirthDate is DBNull.
            /// </summary>
            public DateTime EmpBirthDate
            {
                get { return (DateTime)this[this.tableDEmployees.EmpBirthDateColumn]; }
                set { this[this.tableDEmployees.EmpBirthDateColumn] = value; }
            }

            public bool IsEmpBirthDateNull()
            {
                return this.IsNull(this.tableDEmployees.EmpBirthDateColumn);
            }

            public void SetEmpBirthDateNull()
            {
                this[this.tableDEmployees.EmpBirthDateColumn] = Convert.DBNull;
            }

            public string EmpStringIdent
            {
                get { return (string)this[this.tableDEmployees.EmpStringIdentColumn]; }
                set { this[this.tableDEmployees.EmpStringIdentColumn] = value; }
            }

            public bool IsEmpStringIdentNull()
            {
                return this.IsNull(this.tableDEmployees.EmpStringIdentColumn);
            }

            public void SetEmpStringIdentNull()
            {
                this[this.tableDEmployees.EmpStringIdentColumn] = Convert.DBNull;
            }

            /// <summary>
            /// Unboxes an int; check IsPersonIdNull first.
            /// </summary>
            public int PersonId
            {
                get { return (int)this[this.tableDEmployees.PersonIdColumn]; }
                set { this[this.tableDEmployees.PersonIdColumn] = value; }
            }

            public bool IsPersonIdNull()
            {
                return this.IsNull(this.tableDEmployees.PersonIdColumn);
            }

            public void SetPersonIdNull()
            {
                this[this.tableDEmployees.PersonIdColumn] = Convert.DBNull;
            }

            public string PersonFirstname
            {
                get { return (string)this[this.tableDEmployees.PersonFirstnameColumn]; }
                set { this[this.tableDEmployees.PersonFirstnameColumn] = value; }
            }

            public bool IsPersonFirstnameNull()
            {
                return this.IsNull(this.tableDEmployees.PersonFirstnameColumn);
            }

            public void SetPersonFirstnameNull()
            {
                this[this.tableDEmployees.PersonFirstnameColumn] = Convert.DBNull;
            }

            public string PersonSecondName
            {
                get { return (string)this[this.tableDEmployees.PersonSecondNameColumn]; }
                set { this[this.tableDEmployees.PersonSecondNameColumn] = value; }
            }

            public bool IsPersonSecondNameNull()
            {
                return this.IsNull(this.tableDEmployees.PersonSecondNameColumn);
            }

            public void SetPersonSecondNameNull()
            {
                this[this.tableDEmployees.PersonSecondNameColumn] = Convert.DBNull;
            }

            public string PersonSurname
            {
                get { return (string)this[this.tableDEmployees.PersonSurnameColumn]; }
                set { this[this.tableDEmployees.PersonSurnameColumn] = value; }
            }

            public bool IsPersonSurnameNull()
            {
                return this.IsNull(this.tableDEmployees.PersonSurnameColumn);
            }

            public void SetPersonSurnameNull()
            {
                this[this.tableDEmployees.PersonSurnameColumn] = Convert.DBNull;
            }

            /// <summary>
            /// Optional Guid; throws on DBNull.
            /// </summary>
            public Guid PersonGuid
            {
                get { return (Guid)this[this.tableDEmployees.PersonGuidColumn]; }
                set { this[this.tableDEmployees.PersonGuidColumn] = value; }
            }

            public bool IsPersonGuidNull()
            {
                return this.IsNull(this.tableDEmployees.PersonGuidColumn);
            }

            public void SetPersonGuidNull()
            {
                this[this.tableDEmployees.PersonGuidColumn] = Convert.DBNull;
            }

            public string PersonStringIdent
            {
                get { return (string)this[this.tableDEmployees.PersonStringIdentColumn]; }
                set { this[this.tableDEmployees.PersonStringIdentColumn] = value; }
            }

            public bool IsPersonStringIdentNull()
            {
                return this.IsNull(this.tableDEmployees.PersonStringIdentColumn);
            }

            public void SetPersonStringIdentNull()
            {
                this[this.tableDEmployees.PersonStringIdentColumn] = Convert.DBNull;
            }

            public string PersonDualStringIdent1
            {
                get { return (string)this[this.tableDEmployees.PersonDualStringIdent1Column]; }
                set { this[this.tableDEmployees.PersonDualStringIdent1Column] = value; }
            }

            public bool IsPersonDualStringIdent1Null()
            {
                return this.IsNull(this.tableDEmployees.PersonDualStringIdent1Column);
            }

            public void SetPersonDualStringIdent1Null()
            {
                this[this.tableDEmployees.PersonDualStringIdent1Column] = Convert.DBNull;
            }

            public string PersonDualStringIdent2
            {
                get { return (string)this[this.tableDEmployees.PersonDualStringIdent2Column]; }
                set { this[this.tableDEmployees.PersonDualStringIdent2Column] = value; }
            }

            public bool IsPersonDualStringIdent2Null()
            {
                return this.IsNull(this.tableDEmployees.PersonDualStringIdent2Column);
            }

            public void SetPersonDualStringIdent2Null()
            {
                this[this.tableDEmployees.PersonDualStringIdent2Column] = Convert.DBNull;
            }

            public string PersonNote
            {
                get { return (string)this[this.tableDEmployees.PersonNoteColumn]; }
                set { this[this.tableDEmployees.PersonNoteColumn] = value; }
            }

            public bool IsPersonNoteNull()
            {
                return this.IsNull(this.tableDEmployees.PersonNoteColumn);
            }

            public void SetPersonNoteNull()
            {
                this[this.tableDEmployees.PersonNoteColumn] = Convert.DBNull;
            }

            public Guid PersonBankingInfoGuid
            {
                get { return (Guid)this[this.tableDEmployees.PersonBankingInfoGuidColumn]; }
                set { this[this.tableDEmployees.PersonBankingInfoGuidColumn] = value; }
            }

            public bool IsPersonBankingInfoGuidNull()
            {
                return this.IsNull(this.tableDEmployees.PersonBankingInfoGuidColumn);
            }

            public void SetPersonBankingInfoGuidNull()
            {
                this[this.tableDEmployees.PersonBankingInfoGuidColumn] = Convert.DBNull;
            }

            /// <summary>
            /// Throws on DBNull when the row carries no address.
            /// </summary>
            public int AddrId
            {
                get { return (int)this[this.tableDEmployees.AddrIdColumn]; }
                set { this[this.tableDEmployees.AddrIdColumn] = value; }
            }

            public bool IsAddrIdNull()
            {
                return this.IsNull(this.tableDEmployees.AddrIdColumn);
            }

            public void SetAddrIdNull()
            {
                this[this.tableDEmployees.AddrIdColumn] = Convert.DBNull;
            }

            public string AddrName
            {
                get { return (string)this[this.tableDEmployees.AddrNameColumn]; }
                set { this[this.tableDEmployees.AddrNameColumn] = value; }
            }

            public bool IsAddrNameNull()
            {
                return this.IsNull(this.tableDEmployees.AddrNameColumn);
            }

            public void SetAddrNameNull()
            {
                this[this.tableDEmployees.AddrNameColumn] = Convert.DBNull;
            }

            public string AddrProvince
            {
                get { return (string)this[this.tableDEmployees.AddrProvinceColumn]; }
                set { this[this.tableDEmployees.AddrProvinceColumn] = value; }
            }

            public bool IsAddrProvinceNull()
            {
                return this.IsNull(this.tableDEmployees.AddrProvinceColumn);
            }

            public void SetAddrProvinceNull()
            {
                this[this.tableDEmployees.AddrProvinceColumn] = Convert.DBNull;
            }

            public Guid AddrContactGuid
            {
                get { return (Guid)this[this.tableDEmployees.AddrContactGuidColumn]; }
                set { this[this.tableDEmployees.AddrContactGuidColumn] = value; }
            }

            public bool IsAddrContactGuidNull()
            {
                return this.IsNull(this.tableDEmployees.AddrContactGuidColumn);
            }

            public void SetAddrContactGuidNull()
            {
                this[this.tableDEmployees.AddrContactGuidColumn] = Convert.DBNull;
            }

            public string AddrHouseNo
            {
                get { return (string)this[this.tableDEmployees.AddrHouseNoColumn]; }
                set { this[this.tableDEmployees.AddrHouseNoColumn] = value; }
            }

            public bool IsAddrHouseNoNull()
            {
                return this.IsNull(this.tableDEmployees.AddrHouseNoColumn);
            }

            public void SetAddrHouseNoNull()
            {
                this[this.tableDEmployees.AddrHouseNoColumn] = Convert.DBNull;
            }

            public string AddrApartmentNo
            {
                get { return (string)this[this.tableDEmployees.AddrApartmentNoColumn]; }
                set { this[this.tableDEmployees.AddrApartmentNoColumn] = value; }
            }

            public bool IsAddrApartmentNoNull()
            {
                return this.IsNull(this.tableDEmployees.AddrApartmentNoColumn);
            }

            public void SetAddrApartmentNoNull()
            {
                this[this.tableDEmployees.AddrApartmentNoColumn] = Convert.DBNull;
            }

            public string AddrPostCode
            {
                get { return (string)this[this.tableDEmployees.AddrPostCodeColumn]; }
                set { this[this.tableDEmployees.AddrPostCodeColumn] = value; }
            }

            public bool IsAddrPostCodeNull()
            {
                return this.IsNull(this.tableDEmployees.AddrPostCodeColumn);
            }

            public void SetAddrPostCodeNull()
            {
                this[this.tableDEmployees.AddrPostCodeColumn] = Convert.DBNull;
            }

            public string AddrPostOffice
            {
                get { return (string)this[this.tableDEmployees.AddrPostOfficeColumn]; }
                set { this[this.tableDEmployees.AddrPostOfficeColumn] = value; }
            }

            public bool IsAddrPostOfficeNull()
            {
                return this.IsNull(this.tableDEmployees.AddrPostOfficeColumn);
            }

            public void SetAddrPostOfficeNull()
            {
                this[this.tableDEmployees.AddrPostOfficeColumn] = Convert.DBNull;
            }

            /// <summary>
            /// Optional Guid; check IsAccountBankingInfoGuidNull first.
            /// </summary>
            public Guid AccountBankingInfoGuid
            {
                get { return (Guid)this[this.tableDEmployees.AccountBankingInfoGuidColumn]; }
                set { this[this.tableDEmployees.AccountBankingInfoGuidColumn] = value; }
            }

            public bool IsAccountBankingInfoGuidNull()
            {
                return this.IsNull(this.tableDEmployees.AccountBankingInfoGuidColumn);
            }

            public void SetAccountBankingInfoGuidNull()
            {
                this[this.tableDEmployees.AccountBankingInfoGuidColumn] = Convert.DBNull;
            }
        }

        [DALExtendedProp(DalManaged = true, Persistent = true, Owner = false, ProvideHistory = HistoryType.None, Synchronizable = false, Version = 1, AllowDBNullColumns = new string[] { "Description" })]
        [Serializable]
        public partial class ElementsDataTable : DataTable, IEnumerable<ElementsRow>
        {
            // ElementsDataTable keys on an int ElementId rather than Id. It has ten columns, and
            // every one except Description refuses DBNull: Guid, ElementKindId, Shortcut, Title,
            // Active, AccountNo, Position and ObjVer must all be set before a row can be added.
            private DataColumn columnElementId;
            private DataColumn columnGuid;
            // ElementKindId is a required int that is not a key, so many elements can share a
            // kind.
            private DataColumn columnElementKindId;
            private DataColumn columnShortcut;
            private DataColumn columnTitle;
            private DataColumn columnDescription;
            private DataColumn columnActive;
            private DataColumn columnAccountNo;
            private DataColumn columnPosition;
            // ObjVer is a required int; nothing in this table changes it when a row is edited.
            private DataColumn columnObjVer;

            // Builds the ten-column schema through InitClass.
            public ElementsDataTable()
            {
                // Must stay "Elements" to match DSSubjects.InitVars.
                this.TableName = "Elements";
                this.BeginInit();
                this.InitClass();
                this.EndInit();
            }

            // Restores a serialized table; InitClass does not run.
            protected ElementsDataTable(SerializationInfo info, StreamingContext context)
                : base(info, context)
            {
                // Rebinds the ten column fields after deserialization.
                this.InitVars();
            }

            // This table's key column is ElementId, the column FindByElementId searches.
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

            // Counts Deleted rows too.
            [Browsable(false)]
            public int Count
            {
                get { return this.Rows.Count; }
            }

            // Throws IndexOutOfRangeException outside the rows.
            public ElementsRow this[int index]
            {
                get { return (ElementsRow)this.Rows[index]; }
            }

            // The row must already have values in all eight required columns besides ElementId.
            // Example: a new row with only Guid set is refused with NoNullAllowedException,
            // because ElementKindId, Shortcut, Title, Active, AccountNo, Position and ObjVer are
            // still DBNull.
            public void AddElementsRow(ElementsRow row)
            {
                this.Rows.Add(row);
            }

            // The new row gets ElementId from this table's counter (-1, -2, ...); every other
            // column starts as DBNull.
            public ElementsRow NewElementsRow()
            {
                return (ElementsRow)this.NewRow();
            }

            // Removes the row with no Deleted state left behind.
            public void RemoveElementsRow(ElementsRow row)
            {
                this.Rows.Remove(row);
            }

            // Searches the ElementId primary key and returns null when absent. Accounts.ElementId
            // and ElementExAttributes.ElementId hold values that can be looked up here.
            public ElementsRow FindByElementId(int ElementId)
            {
                return (ElementsRow)this.Rows.Find(new object[] { ElementId });
            }

            // Empty copy with the same columns, null rules and key.
            public override DataTable Clone()
            {
                ElementsDataTable cln = (ElementsDataTable)base.Clone();
                // Rebinds the copy's ten fields.
                cln.InitVars();
                return cln;
            }

            // Keeps copies typed as ElementsDataTable.
            protected override DataTable CreateInstance()
            {
                return new ElementsDataTable();
            }

            // The names must match InitClass.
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

            // Ten columns are added in order, from ElementId at 0 to ObjVer at 9.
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
                this.columnObjVer = new DataColumn("ObjVer", typeof(int), null, MappingType.Element);
                this.Columns.Add(this.columnObjVer);
                // ElementId numbers itself from -1 downward, as Id does in the other tables.
                this.columnElementId.AutoIncrement = true;
                this.columnElementId.AutoIncrementSeed = -1;
                this.columnElementId.AutoIncrementStep = -1;
                // Nine of the ten columns refuse DBNull, ElementId and Guid included; Description
                // is the only nullable one.
                this.columnElementId.AllowDBNull = false;
                this.columnGuid.AllowDBNull = false;
                // Making ElementKindId, Shortcut, Title, Active, AccountNo, Position and ObjVer
                // required means even an element loaded only for lookups must carry all of them.
                this.columnElementKindId.AllowDBNull = false;
                this.columnShortcut.AllowDBNull = false;
                this.columnTitle.AllowDBNull = false;
                this.columnActive.AllowDBNull = false;
                this.columnAccountNo.AllowDBNull = false;
                this.columnPosition.AllowDBNull = false;
                this.columnObjVer.AllowDBNull = false;
                // ElementId becomes the primary key, used by FindByElementId and by duplicate
                // checks.
                this.Constraints.Add(new UniqueConstraint("PK_Elements", new DataColumn[] { this.columnElementId }, true));
            }

            // Every row created for Elements is an ElementsRow.
            protected override DataRow NewRowFromBuilder(DataRowBuilder builder)
            {
                return new ElementsRow(builder);
            }

            protected override Type GetRowType()
            {
                return typeof(ElementsRow);
            }

            // Includes Deleted rows.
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
            /// ElementsRow gives typed access to the ten element columns.
            /// </summary>
            private ElementsDataTable tableElements;

            /// <summary>
            /// Built only through NewRowFromBuilder.
            /// </summary>
            internal ElementsRow(DataRowBuilder rb)
                : base(rb)
            {
                this.tableElements = (ElementsDataTable)this.Table;
            }

            /// <summary>
            /// Filled at creation, so this reads a value at once.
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

            public void SetElementIdNull()
            {
                this[this.tableElements.ElementIdColumn] = Convert.DBNull;
            }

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

            /// <summary>
            /// Required int; a new row holds DBNull until it is set, so reading it before that
            /// throws.
            /// </summary>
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

            /// <summary>
            /// The only optional column; throws InvalidCastException on DBNull.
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

            /// <summary>
            /// Required bool, so a row in the table always holds true or false here.
            /// </summary>
            public bool Active
            {
                get { return (bool)this[this.tableElements.ActiveColumn]; }
                set { this[this.tableElements.ActiveColumn] = value; }
            }

            public bool IsActiveNull()
            {
                return this.IsNull(this.tableElements.ActiveColumn);
            }

            public void SetActiveNull()
            {
                this[this.tableElements.ActiveColumn] = Convert.DBNull;
            }

            public string AccountNo
            {
                get { return (string)this[this.tableElements.AccountNoColumn]; }
                set { this[this.tableElements.AccountNoColumn] = value; }
            }

            public bool IsAccountNoNull()
            {
                return this.IsNull(this.tableElements.AccountNoColumn);
            }

            public void SetAccountNoNull()
            {
                this[this.tableElements.AccountNoColumn] = Convert.DBNull;
            }

            /// <summary>
            /// Required int; nothing here keeps positions unique or ordered.
            /// </summary>
            public int Position
            {
                get { return (int)this[this.tableElements.PositionColumn]; }
                set { this[this.tableElements.PositionColumn] = value; }
            }

            public bool IsPositionNull()
            {
                return this.IsNull(this.tableElements.PositionColumn);
            }

            public void SetPositionNull()
            {
                this[this.tableElements.PositionColumn] = Convert.DBNull;
            }

            /// <summary>
            /// Required int; a new row holds DBNull until it is set.
            /// </summary>
            public int ObjVer
            {
                get { return (int)this[this.tableElements.ObjVerColumn]; }
                set { this[this.tableElements.ObjVerColumn] = value; }
            }

            public bool IsObjVerNull()
            {
                return this.IsNull(this.tableElements.ObjVerColumn);
            }

            public void SetObjVerNull()
            {
                this[this.tableElements.ObjVerColumn] = Convert.DBNull;
            }
        }

        [DALExtendedProp(DalManaged = true, Persistent = true, Owner = false, ProvideHistory = HistoryType.None, Synchronizable = false, Version = 1, AllowDBNullColumns = new string[] { "Title", "StringValue", "OriginalCLRType" })]
        [Serializable]
        public partial class ElementExAttributesDataTable : DataTable, IEnumerable<ElementExAttributesRow>
        {
            // ElementExAttributesDataTable keys on an int ElementExAttrId and holds nine columns:
            // Guid, ElementId, Name, AccessFlag and InheritedFlag refuse DBNull, while Title,
            // StringValue and OriginalCLRType accept it.
            private DataColumn columnElementExAttrId;
            private DataColumn columnGuid;
            // ElementId is a required int; its values can be looked up with
            // Elements.FindByElementId, though nothing here enforces that they exist.
            private DataColumn columnElementId;
            private DataColumn columnName;
            private DataColumn columnTitle;
            private DataColumn columnStringValue;
            // OriginalCLRType is an optional string kept beside StringValue; nothing in this table
            // converts StringValue according to it.
            private DataColumn columnOriginalCLRType;
            private DataColumn columnAccessFlag;
            private DataColumn columnInheritedFlag;

            // Builds the nine-column schema through InitClass.
            public ElementExAttributesDataTable()
            {
                // Must stay "ElementExAttributes" to match DSSubjects.InitVars.
                this.TableName = "ElementExAttributes";
                this.BeginInit();
                this.InitClass();
                this.EndInit();
            }

            // Restores a serialized table; InitClass does not run.
            protected ElementExAttributesDataTable(SerializationInfo info, StreamingContext context)
                : base(info, context)
            {
                // Rebinds the nine column fields after deserialization.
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

            // Counts Deleted rows too.
            [Browsable(false)]
            public int Count
            {
                get { return this.Rows.Count; }
            }

            // Throws IndexOutOfRangeException outside the rows.
            public ElementExAttributesRow this[int index]
            {
                get { return (ElementExAttributesRow)this.Rows[index]; }
            }

            // Guid, ElementId, Name, AccessFlag and InheritedFlag must all be set first, or the
            // table refuses the row with NoNullAllowedException.
            public void AddElementExAttributesRow(ElementExAttributesRow row)
            {
                this.Rows.Add(row);
            }

            // The new row gets ElementExAttrId from this table's counter, starting at -1; the
            // other columns start as DBNull.
            public ElementExAttributesRow NewElementExAttributesRow()
            {
                return (ElementExAttributesRow)this.NewRow();
            }

            // Removes the row outright.
            public void RemoveElementExAttributesRow(ElementExAttributesRow row)
            {
                this.Rows.Remove(row);
            }

            // Searches the ElementExAttrId primary key; returns null when absent.
            public ElementExAttributesRow FindByElementExAttrId(int ElementExAttrId)
            {
                return (ElementExAttributesRow)this.Rows.Find(new object[] { ElementExAttrId });
            }

            // Empty copy with the same columns, null rules and key.
            public override DataTable Clone()
            {
                ElementExAttributesDataTable cln = (ElementExAttributesDataTable)base.Clone();
                // Rebinds the copy's fields.
                cln.InitVars();
                return cln;
            }

            // Keeps copies typed.
            protected override DataTable CreateInstance()
            {
                return new ElementExAttributesDataTable();
            }

            // The names must match InitClass.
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

            // Nine columns are added in order, from ElementExAttrId at 0 to InheritedFlag at 8.
            private void InitClass()
            {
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
                // OriginalCLRType is stored as plain text.
                this.columnOriginalCLRType = new DataColumn("OriginalCLRType", typeof(string), null, MappingType.Element);
                this.Columns.Add(this.columnOriginalCLRType);
                this.columnAccessFlag = new DataColumn("AccessFlag", typeof(bool), null, MappingType.Element);
                this.Columns.Add(this.columnAccessFlag);
                this.columnInheritedFlag = new DataColumn("InheritedFlag", typeof(bool), null, MappingType.Element);
                this.Columns.Add(this.columnInheritedFlag);
                // The key numbers itself from -1 downward.
                this.columnElementExAttrId.AutoIncrement = true;
                this.columnElementExAttrId.AutoIncrementSeed = -1;
                this.columnElementExAttrId.AutoIncrementStep = -1;
                // Six columns refuse DBNull: the key, Guid, ElementId, Name and both flags.
                this.columnElementExAttrId.AllowDBNull = false;
                this.columnGuid.AllowDBNull = false;
                // A required ElementId means each attribute row names an element value; several
                // rows may share one ElementId.
                this.columnElementId.AllowDBNull = false;
                this.columnName.AllowDBNull = false;
                this.columnAccessFlag.AllowDBNull = false;
                this.columnInheritedFlag.AllowDBNull = false;
                // ElementExAttrId is the primary key, so two rows may share ElementId and Name
                // without breaking any constraint here.
                this.Constraints.Add(new UniqueConstraint("PK_ElementExAttributes", new DataColumn[] { this.columnElementExAttrId }, true));
            }

            // Every row created for this table is an ElementExAttributesRow.
            protected override DataRow NewRowFromBuilder(DataRowBuilder builder)
            {
                return new ElementExAttributesRow(builder);
            }

            protected override Type GetRowType()
            {
                return typeof(ElementExAttributesRow);
            }

            // Includes Deleted rows.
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
            /// <summary>
            /// ElementExAttributesRow gives typed access to the nine attribute columns.
            /// </summary>
            private ElementExAttributesDataTable tableElementExAttributes;

            /// <summary>
            /// Built only through NewRowFromBuilder.
            /// </summary>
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

            public bool IsElementExAttrIdNull()
            {
                return this.IsNull(this.tableElementExAttributes.ElementExAttrIdColumn);
            }

            public void SetElementExAttrIdNull()
            {
                this[this.tableElementExAttributes.ElementExAttrIdColumn] = Convert.DBNull;
            }

            public Guid Guid
            {
                get { return (Guid)this[this.tableElementExAttributes.GuidColumn]; }
                set { this[this.tableElementExAttributes.GuidColumn] = value; }
            }

            public bool IsGuidNull()
            {
                return this.IsNull(this.tableElementExAttributes.GuidColumn);
            }

            public void SetGuidNull()
            {
                this[this.tableElementExAttributes.GuidColumn] = Convert.DBNull;
            }

            /// <summary>
            /// Required int; DBNull on a new row until set.
            /// </summary>
            public int ElementId
            {
                get { return (int)this[this.tableElementExAttributes.ElementIdColumn]; }
                set { this[this.tableElementExAttributes.ElementIdColumn] = value; }
            }

            public bool IsElementIdNull()
            {
                return this.IsNull(this.tableElementExAttributes.ElementIdColumn);
            }

            public void SetElementIdNull()
            {
                this[this.tableElementExAttributes.ElementIdColumn] = Convert.DBNull;
            }

            /// <summary>
            /// Required string; an empty string is allowed, DBNull is not.
            /// </summary>
            public string Name
            {
                get { return (string)this[this.tableElementExAttributes.NameColumn]; }
                set { this[this.tableElementExAttributes.NameColumn] = value; }
            }

            public bool IsNameNull()
            {
                return this.IsNull(this.tableElementExAttributes.NameColumn);
            }

            public void SetNameNull()
            {
                this[this.tableElementExAttributes.NameColumn] = Convert.DBNull;
            }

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

            /// <summary>
            /// Optional; throws InvalidCastException on DBNull, and "" is a separate state.
            /// </summary>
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
            /// Optional string; throws on DBNull.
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

            /// <summary>
            /// Required bool, so a row in the table always holds true or false here.
            /// </summary>
            public bool AccessFlag
            {
                get { return (bool)this[this.tableElementExAttributes.AccessFlagColumn]; }
                set { this[this.tableElementExAttributes.AccessFlagColumn] = value; }
            }

            public bool IsAccessFlagNull()
            {
                return this.IsNull(this.tableElementExAttributes.AccessFlagColumn);
            }

            public void SetAccessFlagNull()
            {
                this[this.tableElementExAttributes.AccessFlagColumn] = Convert.DBNull;
            }

            public bool InheritedFlag
            {
                get { return (bool)this[this.tableElementExAttributes.InheritedFlagColumn]; }
                set { this[this.tableElementExAttributes.InheritedFlagColumn] = value; }
            }

            public bool IsInheritedFlagNull()
            {
                return this.IsNull(this.tableElementExAttributes.InheritedFlagColumn);
            }

            public void SetInheritedFlagNull()
            {
                this[this.tableElementExAttributes.InheritedFlagColumn] = Convert.DBNull;
            }
        }

        [DALExtendedProp(DalManaged = true, Persistent = false, Owner = false, ProvideHistory = HistoryType.None, Synchronizable = false, Version = 1)]
        [Serializable]
        public partial class GukViewDataTable : DataTable, IEnumerable<GukViewRow>
        {

            /// <summary>
            /// InitClass adds no columns, so a new GukViewDataTable has an empty schema. Its rows
            /// carry no values unless other code adds columns to Columns.
            /// </summary>
            public GukViewDataTable()
            {
                // Must stay "GukView" to match DSSubjects.InitVars.
                this.TableName = "GukView";
                this.BeginInit();
                this.InitClass();
                this.EndInit();
            }

            /// <summary>
            /// Restores a serialized table along with whatever columns were serialized with it.
            /// </summary>
            protected GukViewDataTable(SerializationInfo info, StreamingContext context)
                : base(info, context)
            {
                // InitVars is empty here, so the restored columns are left as they are.
                this.InitVars();
            }

            /// <summary>
            /// Counts rows in every state.
            /// </summary>
            [Browsable(false)]
            public int Count
            {
                get { return this.Rows.Count; }
            }

            /// <summary>
            /// Throws IndexOutOfRangeException outside the rows.
            /// </summary>
            public GukViewRow this[int index]
            {
                get { return (GukViewRow)this.Rows[index]; }
            }

            /// <summary>
            /// With no key and no columns, any new row is accepted.
            /// </summary>
            public void AddGukViewRow(GukViewRow row)
            {
                this.Rows.Add(row);
            }

            /// <summary>
            /// Returns a detached row with no column values.
            /// </summary>
            public GukViewRow NewGukViewRow()
            {
                return (GukViewRow)this.NewRow();
            }

            /// <summary>
            /// Removes the row outright.
            /// </summary>
            public void RemoveGukViewRow(GukViewRow row)
            {
                this.Rows.Remove(row);
            }

            /// <summary>
            /// Empty copy with whatever columns this table has.
            /// </summary>
            public override DataTable Clone()
            {
                GukViewDataTable cln = (GukViewDataTable)base.Clone();
                // Calls the empty InitVars, which changes nothing.
                cln.InitVars();
                return cln;
            }

            /// <summary>
            /// Keeps copies typed as GukViewDataTable.
            /// </summary>
            protected override DataTable CreateInstance()
            {
                return new GukViewDataTable();
            }

            /// <summary>
            /// There are no column fields to bind.
            /// </summary>
            internal void InitVars()
            {
            }

            /// <summary>
            /// Defines no columns, no key and no constraint.
            /// </summary>
            private void InitClass()
            {
            }

            /// <summary>
            /// Every row created for GukView is a GukViewRow.
            /// </summary>
            protected override DataRow NewRowFromBuilder(DataRowBuilder builder)
            {
                return new GukViewRow(builder);
            }

            protected override Type GetRowType()
            {
                return typeof(GukViewRow);
            }

            /// <summary>
            /// Includes Deleted rows.
            /// </summary>
            public IEnumerator<GukViewRow> GetEnumerator()
            {
                foreach (DataRow row in this.Rows)
                    yield return (GukViewRow)row;
            }

            System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
            {
                return this.GetEnumerator();
            }
        }

        public partial class GukViewRow : DataRow
        {
            /// <summary>
            /// GukViewRow has no typed accessors; any values are reached through the DataRow
            /// indexer.
            /// </summary>
            private GukViewDataTable tableGukView;

            /// <summary>
            /// Built only through NewRowFromBuilder.
            /// </summary>
            internal GukViewRow(DataRowBuilder rb)
                : base(rb)
            {
                this.tableGukView = (GukViewDataTable)this.Table;
            }
        }

        [DALExtendedProp(DalManaged = true, Persistent = true, Owner = true, ProvideHistory = HistoryType.None, Synchronizable = true, Version = 1, AllowDBNullColumns = new string[] { "PersonId", "UserGuid" })]
        [Serializable]
        public partial class PersonUsersDataTable : DataTable, IEnumerable<PersonUsersRow>
        {
            // PersonUsersDataTable links a person to a user: an int Id key, a required Guid, an
            // optional int PersonId and an optional Guid UserGuid.
            private DataColumn columnId;
            private DataColumn columnGuid;
            // PersonId is an int, while the other tables link persons by PersonGuid; code that
            // matches Persons rows here must use Persons.Id.
            private DataColumn columnPersonId;
            // UserGuid holds a Users Guid by value only.
            private DataColumn columnUserGuid;

            // Builds the four-column schema through InitClass.
            public PersonUsersDataTable()
            {
                // Must stay "PersonUsers" to match DSSubjects.InitVars.
                this.TableName = "PersonUsers";
                this.BeginInit();
                this.InitClass();
                this.EndInit();
            }

            // Restores a serialized table; InitClass does not run.
            protected PersonUsersDataTable(SerializationInfo info, StreamingContext context)
                : base(info, context)
            {
                // Rebinds the four column fields after deserialization.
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

            public DataColumn PersonIdColumn
            {
                get { return this.columnPersonId; }
            }

            public DataColumn UserGuidColumn
            {
                get { return this.columnUserGuid; }
            }

            // Counts Deleted rows too.
            [Browsable(false)]
            public int Count
            {
                get { return this.Rows.Count; }
            }

            // Throws IndexOutOfRangeException outside the rows.
            public PersonUsersRow this[int index]
            {
                get { return (PersonUsersRow)this.Rows[index]; }
            }

            // Set Guid first; PersonId and UserGuid may stay DBNull.
            public void AddPersonUsersRow(PersonUsersRow row)
            {
                this.Rows.Add(row);
            }

            // The new row gets this table's next negative Id.
            public PersonUsersRow NewPersonUsersRow()
            {
                return (PersonUsersRow)this.NewRow();
            }

            // Removes the link with no Deleted state left behind.
            public void RemovePersonUsersRow(PersonUsersRow row)
            {
                this.Rows.Remove(row);
            }

            // Finds by the link row's own Id, not by PersonId; returns null if absent.
            public PersonUsersRow FindById(int Id)
            {
                return (PersonUsersRow)this.Rows.Find(new object[] { Id });
            }

            // Empty copy with the same schema.
            public override DataTable Clone()
            {
                PersonUsersDataTable cln = (PersonUsersDataTable)base.Clone();
                // Rebinds the copy's fields.
                cln.InitVars();
                return cln;
            }

            // Keeps copies typed.
            protected override DataTable CreateInstance()
            {
                return new PersonUsersDataTable();
            }

            // The names must match InitClass.
            internal void InitVars()
            {
                this.columnId = this.Columns["Id"];
                this.columnGuid = this.Columns["Guid"];
                this.columnPersonId = this.Columns["PersonId"];
                this.columnUserGuid = this.Columns["UserGuid"];
            }

            // Four columns at positions 0 to 3: Id, Guid, PersonId and UserGuid.
            private void InitClass()
            {
                this.columnId = new DataColumn("Id", typeof(int), null, MappingType.Element);
                this.Columns.Add(this.columnId);
                this.columnGuid = new DataColumn("Guid", typeof(Guid), null, MappingType.Element);
                this.Columns.Add(this.columnGuid);
                // PersonId is a plain int column with no key, so the same person may appear in
                // several rows.
                this.columnPersonId = new DataColumn("PersonId", typeof(int), null, MappingType.Element);
                this.Columns.Add(this.columnPersonId);
                this.columnUserGuid = new DataColumn("UserGuid", typeof(Guid), null, MappingType.Element);
                this.Columns.Add(this.columnUserGuid);
                // New links get -1, -2 and so on. A PersonId pointing at a Persons row created in
                // memory is negative too, for example -1.
                this.columnId.AutoIncrement = true;
                this.columnId.AutoIncrementSeed = -1;
                this.columnId.AutoIncrementStep = -1;
                this.columnId.AllowDBNull = false;
                this.columnGuid.AllowDBNull = false;
                // Primary key on Id only.
                this.Constraints.Add(new UniqueConstraint("PK_PersonUsers", new DataColumn[] { this.columnId }, true));
            }

            // Every row created for this table is a PersonUsersRow.
            protected override DataRow NewRowFromBuilder(DataRowBuilder builder)
            {
                return new PersonUsersRow(builder);
            }

            protected override Type GetRowType()
            {
                return typeof(PersonUsersRow);
            }

            // Includes Deleted rows.
            public IEnumerator<PersonUsersRow> GetEnumerator()
            {
                foreach (DataRow row in this.Rows)
                    yield return (PersonUsersRow)row;
            }

            System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
            {
                return this.GetEnumerator();
            }
        }

        public partial class PersonUsersRow : DataRow
        {
            /// <summary>
            /// PersonUsersRow is the typed row of the person-to-user link table.
            /// </summary>
            private PersonUsersDataTable tablePersonUsers;

            /// <summary>
            /// Built only through NewRowFromBuilder.
            /// </summary>
            internal PersonUsersRow(DataRowBuilder rb)
                : base(rb)
            {
                this.tablePersonUsers = (PersonUsersDataTable)this.Table;
            }

            public int Id
            {
                get { return (int)this[this.tablePersonUsers.IdColumn]; }
                set { this[this.tablePersonUsers.IdColumn] = value; }
            }

            public bool IsIdNull()
            {
                return this.IsNull(this.tablePersonUsers.IdColumn);
            }

            public void SetIdNull()
            {
                this[this.tablePersonUsers.IdColumn] = Convert.DBNull;
            }

            public Guid Guid
            {
                get { return (Guid)this[this.tablePersonUsers.GuidColumn]; }
                set { this[this.tablePersonUsers.GuidColumn] = value; }
            }

            public bool IsGuidNull()
            {
                return this.IsNull(this.tablePersonUsers.GuidColumn);
            }

            public void SetGuidNull()
            {
                this[this.tablePersonUsers.GuidColumn] = Convert.DBNull;
            }

            /// <summary>
            /// Unboxes an int; throws on DBNull, so check IsPersonIdNull first.
            /// </summary>
            public int PersonId
            {
                get { return (int)this[this.tablePersonUsers.PersonIdColumn]; }
                set { this[this.tablePersonUsers.PersonIdColumn] = value; }
            }

            public bool IsPersonIdNull()
            {
                return this.IsNull(this.tablePersonUsers.PersonIdColumn);
            }

            public void SetPersonIdNull()
            {
                this[this.tablePersonUsers.PersonIdColumn] = Convert.DBNull;
            }

            /// <summary>
            /// Optional Guid; throws InvalidCastException on DBNull.
            /// </summary>
            public Guid UserGuid
            {
                get { return (Guid)this[this.tablePersonUsers.UserGuidColumn]; }
                set { this[this.tablePersonUsers.UserGuidColumn] = value; }
            }

            public bool IsUserGuidNull()
            {
                return this.IsNull(this.tablePersonUsers.UserGuidColumn);
            }

            public void SetUserGuidNull()
            {
                this[this.tablePersonUsers.UserGuidColumn] = Convert.DBNull;
            }
        }

        [DALExtendedProp(DalManaged = true, Persistent = true, Owner = false, ProvideHistory = HistoryType.None, Synchronizable = false, Version = 1, AllowDBNullColumns = new string[] { "LoginName" })]
        [Serializable]
        public partial class UsersDataTable : DataTable, IEnumerable<UsersRow>
        {
            // UsersDataTable holds an int Id key, a required Guid and an optional LoginName
            // string.
            private DataColumn columnId;
            private DataColumn columnGuid;
            // LoginName accepts DBNull and is not unique here; two rows may share one login.
            private DataColumn columnLoginName;

            // Builds the three-column schema through InitClass.
            public UsersDataTable()
            {
                // Must stay "Users" to match DSSubjects.InitVars.
                this.TableName = "Users";
                this.BeginInit();
                this.InitClass();
                this.EndInit();
            }

            // Restores a serialized table; InitClass does not run.
            protected UsersDataTable(SerializationInfo info, StreamingContext context)
                : base(info, context)
            {
                // Rebinds the three column fields after deserialization.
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

            // Counts Deleted rows too.
            [Browsable(false)]
            public int Count
            {
                get { return this.Rows.Count; }
            }

            // Throws IndexOutOfRangeException outside the rows.
            public UsersRow this[int index]
            {
                get { return (UsersRow)this.Rows[index]; }
            }

            // Set Guid first; LoginName may stay DBNull.
            public void AddUsersRow(UsersRow row)
            {
                this.Rows.Add(row);
            }

            // The new row gets this table's next negative Id.
            public UsersRow NewUsersRow()
            {
                return (UsersRow)this.NewRow();
            }

            // Removes the row outright.
            public void RemoveUsersRow(UsersRow row)
            {
                this.Rows.Remove(row);
            }

            // Returns null when the Id is not present.
            public UsersRow FindById(int Id)
            {
                return (UsersRow)this.Rows.Find(new object[] { Id });
            }

            // Empty copy with the same schema.
            public override DataTable Clone()
            {
                UsersDataTable cln = (UsersDataTable)base.Clone();
                // Rebinds the copy's fields.
                cln.InitVars();
                return cln;
            }

            // Keeps copies typed.
            protected override DataTable CreateInstance()
            {
                return new UsersDataTable();
            }

            // The names must match InitClass.
            internal void InitVars()
            {
                this.columnId = this.Columns["Id"];
                this.columnGuid = this.Columns["Guid"];
                this.columnLoginName = this.Columns["LoginName"];
            }

            // Three columns at positions 0 to 2: Id, Guid and LoginName.
            private void InitClass()
            {
                this.columnId = new DataColumn("Id", typeof(int), null, MappingType.Element);
                this.Columns.Add(this.columnId);
                this.columnGuid = new DataColumn("Guid", typeof(Guid), null, MappingType.Element);
                this.Columns.Add(this.columnGuid);
                this.columnLoginName = new DataColumn("LoginName", typeof(string), null, MappingType.Element);
                this.Columns.Add(this.columnLoginName);
                // New users get -1, -2 and so on.
                this.columnId.AutoIncrement = true;
                this.columnId.AutoIncrementSeed = -1;
                this.columnId.AutoIncrementStep = -1;
                this.columnId.AllowDBNull = false;
                this.columnGuid.AllowDBNull = false;
                // Primary key on Id.
                this.Constraints.Add(new UniqueConstraint("PK_Users", new DataColumn[] { this.columnId }, true));
            }

            // Every row created for Users is a UsersRow.
            protected override DataRow NewRowFromBuilder(DataRowBuilder builder)
            {
                return new UsersRow(builder);
            }

            protected override Type GetRowType()
            {
                return typeof(UsersRow);
            }

            // Includes Deleted rows.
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
            /// UsersRow gives typed access to Id, Guid and LoginName.
            /// </summary>
            private UsersDataTable tableUsers;

            /// <summary>
            /// Built only through NewRowFromBuilder.
            /// </summary>
            internal UsersRow(DataRowBuilder rb)
                : base(rb)
            {
                this.tableUsers = (UsersDataTable)this.Table;
            }

            /// <summary>
            /// Filled at creation, so this reads a value at once.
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

            public void SetIdNull()
            {
                this[this.tableUsers.IdColumn] = Convert.DBNull;
            }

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
            /// Optional; throws InvalidCastException on DBNull, and "" is a separate state.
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
            /// Stores DBNull, which LoginName accepts.
            /// </summary>
            public void SetLoginNameNull()
            {
                this[this.tableUsers.LoginNameColumn] = Convert.DBNull;
            }
        }
    }
}
