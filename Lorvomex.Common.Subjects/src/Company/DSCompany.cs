// Typed DataSet of the company and its dated company data (with the contact, address, tele-IT and banking tables the company data refers to), written from what the code reads of it; its .xsd is lost.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Runtime.Serialization;
using Lorvomex.Common.Defs;

namespace Lorvomex.Common.Subjects.Company
{
    [Serializable]
    [DesignerCategory("code")]
    public partial class DSCompany : DataSet
    {
        /// <summary>
        /// Typed references to the six tables, so the properties below return them without a lookup
        /// by name. The constructor sets them, and InitVars sets them again from Tables whenever
        /// the table objects are replaced, as after Clone.
        /// </summary>
        private CompanyDataTable tableCompany;
        private CompanyDataDataTable tableCompanyData;
        private TeleItContactsDataTable tableTeleItContacts;
        private BankingInfosDataTable tableBankingInfos;
        private ContactsDataTable tableContacts;
        private PostOfficeAddressesDataTable tablePostOfficeAddresses;

        /// <summary>
        /// Creates and adds the six tables in a fixed order, which is also their index order in
        /// Tables: Company at 0, CompanyData at 1, up to PostOfficeAddresses at 5. No DataRelation
        /// or ForeignKeyConstraint is added, so the DataSet does not check the Guid columns in
        /// CompanyData and Contacts that name rows of other tables. A CompanyData row can hold a
        /// ContactGuid with no matching Contacts row.
        /// </summary>
        public DSCompany()
        {
            // DataSetName is the root element name when the set is written to or read from XML.
            this.DataSetName = "DSCompany";
            this.tableCompany = new CompanyDataTable();
            // Adding a table to Tables binds it to this DataSet; a DataTable belongs to at most
            // one DataSet, so these table objects cannot also be added to another DSCompany.
            this.Tables.Add(this.tableCompany);
            this.tableCompanyData = new CompanyDataDataTable();
            this.Tables.Add(this.tableCompanyData);
            this.tableTeleItContacts = new TeleItContactsDataTable();
            this.Tables.Add(this.tableTeleItContacts);
            this.tableBankingInfos = new BankingInfosDataTable();
            this.Tables.Add(this.tableBankingInfos);
            this.tableContacts = new ContactsDataTable();
            this.Tables.Add(this.tableContacts);
            this.tablePostOfficeAddresses = new PostOfficeAddressesDataTable();
            this.Tables.Add(this.tablePostOfficeAddresses);
        }

        /// <summary>
        /// Each of these six properties returns the cached field. After Clone they are right only
        /// because InitVars has rebound the fields to the copy's own tables.
        /// </summary>
        public CompanyDataTable Company
        {
            get { return this.tableCompany; }
        }

        public CompanyDataDataTable CompanyData
        {
            get { return this.tableCompanyData; }
        }

        public TeleItContactsDataTable TeleItContacts
        {
            get { return this.tableTeleItContacts; }
        }

        public BankingInfosDataTable BankingInfos
        {
            get { return this.tableBankingInfos; }
        }

        public ContactsDataTable Contacts
        {
            get { return this.tableContacts; }
        }

        public PostOfficeAddressesDataTable PostOfficeAddresses
        {
            get { return this.tablePostOfficeAddresses; }
        }

        /// <summary>
        /// base.Clone copies the schema (tables, columns, constraints) but no rows. The tables it
        /// places in the copy are not the ones the copy's constructor stored in its fields, so
        /// InitVars must run before the copy is returned. Without it, the clone's typed properties
        /// would point at tables that are not in its Tables collection.
        /// </summary>
        public override DataSet Clone()
        {
            DSCompany cln = (DSCompany)base.Clone();
            cln.InitVars();
            return cln;
        }

        /// <summary>
        /// Rebinds each field by table name, so the names must match the TableName values set in
        /// the table constructors ("Company", "CompanyData" and so on). Tables[name] returns null
        /// for a missing name and the cast of null succeeds, so a renamed table leaves its field
        /// null and the fault shows only on first use.
        /// </summary>
        internal void InitVars()
        {
            this.tableCompany = (CompanyDataTable)this.Tables["Company"];
            this.tableCompanyData = (CompanyDataDataTable)this.Tables["CompanyData"];
            this.tableTeleItContacts = (TeleItContactsDataTable)this.Tables["TeleItContacts"];
            this.tableBankingInfos = (BankingInfosDataTable)this.Tables["BankingInfos"];
            this.tableContacts = (ContactsDataTable)this.Tables["Contacts"];
            this.tablePostOfficeAddresses = (PostOfficeAddressesDataTable)this.Tables["PostOfficeAddresses"];
        }

        [DALExtendedProp(DalManaged = true, Persistent = true, Owner = true, ProvideHistory = HistoryType.None, Synchronizable = true, Version = 1)]
        [Serializable]
        public partial class CompanyDataTable : DataTable, IEnumerable<CompanyRow>
        {
            /// <summary>
            /// Cached columns, set by InitClass for a new table and by InitVars when the columns
            /// come from Clone or deserialization.
            /// </summary>
            private DataColumn columnId;
            private DataColumn columnGuid;

            /// <summary>
            /// Sets TableName before InitClass, so the name that DSCompany.InitVars looks up is in
            /// place. BeginInit and EndInit bracket the column and constraint setup so the table
            /// finishes its initialisation in one step.
            /// </summary>
            public CompanyDataTable()
            {
                this.TableName = "Company";
                this.BeginInit();
                this.InitClass();
                this.EndInit();
            }

            /// <summary>
            /// The base constructor restores columns and rows from serialized data rather than
            /// through InitClass, so InitVars must bind the column fields afterwards.
            /// </summary>
            protected CompanyDataTable(SerializationInfo info, StreamingContext context)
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
            /// Same value as Rows.Count, so it includes rows marked Deleted that are still in the
            /// collection. Browsable(false) hides it from designer property grids.
            /// </summary>
            [Browsable(false)]
            public int Count
            {
                get { return this.Rows.Count; }
            }

            /// <summary>
            /// Casts the row at that position; an index outside 0 to Count-1 throws from
            /// Rows[index].
            /// </summary>
            public CompanyRow this[int index]
            {
                get { return (CompanyRow)this.Rows[index]; }
            }

            /// <summary>
            /// Rows.Add checks the table's constraints. A null Guid is refused because of
            /// AllowDBNull = false, and an Id already present breaks PK_Company. A row from
            /// NewCompanyRow gets its Id from the auto-increment, so only Guid must be set before
            /// adding.
            /// </summary>
            public void AddCompanyRow(CompanyRow row)
            {
                this.Rows.Add(row);
            }

            /// <summary>
            /// NewRow builds a detached CompanyRow through NewRowFromBuilder, with the next
            /// auto-increment Id already assigned. The row is not in Rows, and so not visible to
            /// FindById or the enumerator, until AddCompanyRow is called.
            /// </summary>
            public CompanyRow NewCompanyRow()
            {
                return (CompanyRow)this.NewRow();
            }

            /// <summary>
            /// Rows.Remove detaches the row at once instead of marking it Deleted, so the table's
            /// changes keep no pending deletion for it.
            /// </summary>
            public void RemoveCompanyRow(CompanyRow row)
            {
                this.Rows.Remove(row);
            }

            /// <summary>
            /// Rows.Find needs the primary key set by PK_Company. It returns null when no row has
            /// that Id, so callers must check the result; for example, FindById(-1) finds the first
            /// row created locally, if it is still present.
            /// </summary>
            public CompanyRow FindById(int Id)
            {
                return (CompanyRow)this.Rows.Find(new object[] { Id });
            }

            /// <summary>
            /// base.Clone copies columns and constraints but no rows, and the copy's columns are
            /// not the objects its constructor stored in the fields, so InitVars rebinds them. The
            /// cast works because CreateInstance returns this type.
            /// </summary>
            public override DataTable Clone()
            {
                CompanyDataTable cln = (CompanyDataTable)base.Clone();
                cln.InitVars();
                return cln;
            }

            /// <summary>
            /// DataTable.Clone and Copy create the new table through this method; returning the
            /// typed class keeps their result castable to CompanyDataTable.
            /// </summary>
            protected override DataTable CreateInstance()
            {
                return new CompanyDataTable();
            }

            /// <summary>
            /// Binds the fields by column name. A missing column leaves its field null, and the row
            /// properties that use it then fail on first access.
            /// </summary>
            internal void InitVars()
            {
                this.columnId = this.Columns["Id"];
                this.columnGuid = this.Columns["Guid"];
            }

            /// <summary>
            /// Builds the schema for a new table: Id (int) at ordinal 0 and Guid at ordinal 1, both
            /// required, with Id as an auto-increment primary key.
            /// </summary>
            private void InitClass()
            {
                this.columnId = new DataColumn("Id", typeof(int), null, MappingType.Element);
                this.Columns.Add(this.columnId);
                this.columnGuid = new DataColumn("Guid", typeof(Guid), null, MappingType.Element);
                this.Columns.Add(this.columnGuid);
                // Seed and step of -1 number new rows -1, -2, -3 and so on: the first
                // NewCompanyRow gets -1, the second -2. Locally made ids therefore stay below zero
                // and apart from any id that is zero or above.
                this.columnId.AutoIncrement = true;
                this.columnId.AutoIncrementSeed = -1;
                this.columnId.AutoIncrementStep = -1;
                // Only Id and Guid are made non-nullable here; a row that lacks either is refused
                // when it is added to the table.
                this.columnId.AllowDBNull = false;
                this.columnGuid.AllowDBNull = false;
                // The last argument, true, makes the constraint the table's primary key, which
                // FindById needs. Without a primary key, Rows.Find throws
                // MissingPrimaryKeyException.
                this.Constraints.Add(new UniqueConstraint("PK_Company", new DataColumn[] { this.columnId }, true));
            }

            /// <summary>
            /// Called by NewRow, so every row created through the table is a CompanyRow and the
            /// casts in the indexer and the enumerator hold.
            /// </summary>
            protected override DataRow NewRowFromBuilder(DataRowBuilder builder)
            {
                return new CompanyRow(builder);
            }

            /// <summary>
            /// Tells DataTable which row type to use for the arrays it builds, such as the result
            /// of Select.
            /// </summary>
            protected override Type GetRowType()
            {
                return typeof(CompanyRow);
            }

            /// <summary>
            /// Walks Rows in order and casts each row. Rows in the Deleted state are also returned,
            /// and reading their fields throws DeletedRowInaccessibleException. Adding or removing
            /// rows during the loop makes the underlying enumerator throw
            /// InvalidOperationException.
            /// </summary>
            public IEnumerator<CompanyRow> GetEnumerator()
            {
                foreach (DataRow row in this.Rows)
                    yield return (CompanyRow)row;
            }

            /// <summary>
            /// Lets non-generic foreach and LINQ's Cast use the same typed enumerator.
            /// </summary>
            System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
            {
                return this.GetEnumerator();
            }
        }

        public partial class CompanyRow : DataRow
        {
            /// <summary>
            /// The owning table, cached so that each property finds its column without a lookup.
            /// Rows come only from NewRowFromBuilder, so the cast in the constructor holds.
            /// </summary>
            private CompanyDataTable tableCompany;

            internal CompanyRow(DataRowBuilder rb)
                : base(rb)
            {
                this.tableCompany = (CompanyDataTable)this.Table;
            }

            /// <summary>
            /// The getter unboxes the stored value, so it throws InvalidCastException on DBNull;
            /// check IsIdNull first. A new row already holds its negative auto-increment Id.
            /// </summary>
            public int Id
            {
                get { return (int)this[this.tableCompany.IdColumn]; }
                set { this[this.tableCompany.IdColumn] = value; }
            }

            public bool IsIdNull()
            {
                return this.IsNull(this.tableCompany.IdColumn);
            }

            /// <summary>
            /// Id has AllowDBNull = false, so the table refuses the null: at once for a row already
            /// in Rows, or at AddCompanyRow for a detached one.
            /// </summary>
            public void SetIdNull()
            {
                this[this.tableCompany.IdColumn] = Convert.DBNull;
            }

            /// <summary>
            /// Required by the table (AllowDBNull = false) but given no default, so it must be set
            /// before AddCompanyRow. The getter follows the same unboxing rule as Id.
            /// </summary>
            public Guid Guid
            {
                get { return (Guid)this[this.tableCompany.GuidColumn]; }
                set { this[this.tableCompany.GuidColumn] = value; }
            }

            public bool IsGuidNull()
            {
                return this.IsNull(this.tableCompany.GuidColumn);
            }

            public void SetGuidNull()
            {
                // Refused like SetIdNull, since Guid is also declared non-nullable.
                this[this.tableCompany.GuidColumn] = Convert.DBNull;
            }
        }

        [DALExtendedProp(DalManaged = true, Persistent = true, Owner = true, ProvideHistory = HistoryType.None, Synchronizable = true, Version = 1, AllowDBNullColumns = new string[] { "ContactGuid", "Name", "ShortName", "PESEL", "REGON", "NIP", "NIP_UE", "Vies", "BankingInfoGuid", "BeginDate", "EndDate", "BDO", "KRS", "CompanyPersonKind", "PersonFirstName", "PersonSurname", "PersonBirthDate", "ArchCompanyId", "CompanyGuid" })]
        [Serializable]
        public partial class CompanyDataDataTable : DataTable, IEnumerable<CompanyDataRow>
        {
            // Column references for the dated company data. InitClass creates them, and InitVars
            // rebinds them by name after Clone or deserialization.
            private DataColumn columnId;
            private DataColumn columnGuid;
            private DataColumn columnContactGuid;
            private DataColumn columnName;
            private DataColumn columnShortName;
            private DataColumn columnPESEL;
            private DataColumn columnREGON;
            private DataColumn columnNIP;
            private DataColumn columnNIP_UE;
            private DataColumn columnVies;
            private DataColumn columnBankingInfoGuid;
            private DataColumn columnBeginDate;
            private DataColumn columnEndDate;
            private DataColumn columnBDO;
            private DataColumn columnKRS;
            private DataColumn columnCompanyPersonKind;
            private DataColumn columnPersonFirstName;
            private DataColumn columnPersonSurname;
            private DataColumn columnPersonBirthDate;
            private DataColumn columnArchCompanyId;
            private DataColumn columnCompanyGuid;

            // Same build order as the Company table: the name first, then the schema between
            // BeginInit and EndInit.
            public CompanyDataDataTable()
            {
                this.TableName = "CompanyData";
                this.BeginInit();
                this.InitClass();
                this.EndInit();
            }

            // The columns come from the serialized data, so InitVars binds the twenty-one fields
            // afterwards.
            protected CompanyDataDataTable(SerializationInfo info, StreamingContext context)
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

            public DataColumn ContactGuidColumn
            {
                get { return this.columnContactGuid; }
            }

            public DataColumn NameColumn
            {
                get { return this.columnName; }
            }

            public DataColumn ShortNameColumn
            {
                get { return this.columnShortName; }
            }

            public DataColumn PESELColumn
            {
                get { return this.columnPESEL; }
            }

            public DataColumn REGONColumn
            {
                get { return this.columnREGON; }
            }

            public DataColumn NIPColumn
            {
                get { return this.columnNIP; }
            }

            public DataColumn NIP_UEColumn
            {
                get { return this.columnNIP_UE; }
            }

            public DataColumn ViesColumn
            {
                get { return this.columnVies; }
            }

            public DataColumn BankingInfoGuidColumn
            {
                get { return this.columnBankingInfoGuid; }
            }

            public DataColumn BeginDateColumn
            {
                get { return this.columnBeginDate; }
            }

            public DataColumn EndDateColumn
            {
                get { return this.columnEndDate; }
            }

            public DataColumn BDOColumn
            {
                get { return this.columnBDO; }
            }

            public DataColumn KRSColumn
            {
                get { return this.columnKRS; }
            }

            public DataColumn CompanyPersonKindColumn
            {
                get { return this.columnCompanyPersonKind; }
            }

            public DataColumn PersonFirstNameColumn
            {
                get { return this.columnPersonFirstName; }
            }

            public DataColumn PersonSurnameColumn
            {
                get { return this.columnPersonSurname; }
            }

            public DataColumn PersonBirthDateColumn
            {
                get { return this.columnPersonBirthDate; }
            }

            public DataColumn ArchCompanyIdColumn
            {
                get { return this.columnArchCompanyId; }
            }

            public DataColumn CompanyGuidColumn
            {
                get { return this.columnCompanyGuid; }
            }

            [Browsable(false)]
            public int Count
            {
                get { return this.Rows.Count; }
            }

            public CompanyDataRow this[int index]
            {
                get { return (CompanyDataRow)this.Rows[index]; }
            }

            // Only Id and Guid are required, and Id fills itself, so a row with only Guid set is
            // accepted. An Id already present breaks PK_CompanyData and makes Rows.Add throw.
            public void AddCompanyDataRow(CompanyDataRow row)
            {
                this.Rows.Add(row);
            }

            public CompanyDataRow NewCompanyDataRow()
            {
                return (CompanyDataRow)this.NewRow();
            }

            // Detaches the row immediately instead of marking it Deleted, so no deletion remains
            // recorded in the table.
            public void RemoveCompanyDataRow(CompanyDataRow row)
            {
                this.Rows.Remove(row);
            }

            // Looks the row up through the PK_CompanyData primary key and returns null when no row
            // has that Id.
            public CompanyDataRow FindById(int Id)
            {
                return (CompanyDataRow)this.Rows.Find(new object[] { Id });
            }

            // As in the other tables, rows are not copied, and the fields are rebound to the
            // copy's own columns before it is returned.
            public override DataTable Clone()
            {
                CompanyDataDataTable cln = (CompanyDataDataTable)base.Clone();
                cln.InitVars();
                return cln;
            }

            protected override DataTable CreateInstance()
            {
                return new CompanyDataDataTable();
            }

            // Binds all twenty-one fields by column name. A column added in InitClass needs a
            // matching line here, or its field stays null in cloned and deserialized tables, and
            // its row property then fails.
            internal void InitVars()
            {
                this.columnId = this.Columns["Id"];
                this.columnGuid = this.Columns["Guid"];
                this.columnContactGuid = this.Columns["ContactGuid"];
                this.columnName = this.Columns["Name"];
                this.columnShortName = this.Columns["ShortName"];
                this.columnPESEL = this.Columns["PESEL"];
                this.columnREGON = this.Columns["REGON"];
                this.columnNIP = this.Columns["NIP"];
                this.columnNIP_UE = this.Columns["NIP_UE"];
                this.columnVies = this.Columns["Vies"];
                this.columnBankingInfoGuid = this.Columns["BankingInfoGuid"];
                this.columnBeginDate = this.Columns["BeginDate"];
                this.columnEndDate = this.Columns["EndDate"];
                this.columnBDO = this.Columns["BDO"];
                this.columnKRS = this.Columns["KRS"];
                this.columnCompanyPersonKind = this.Columns["CompanyPersonKind"];
                this.columnPersonFirstName = this.Columns["PersonFirstName"];
                this.columnPersonSurname = this.Columns["PersonSurname"];
                this.columnPersonBirthDate = this.Columns["PersonBirthDate"];
                this.columnArchCompanyId = this.Columns["ArchCompanyId"];
                this.columnCompanyGuid = this.Columns["CompanyGuid"];
            }

            // Declares the columns in a fixed order, which sets their ordinals: Id 0, Guid 1,
            // ContactGuid 2, Name 3, and so on up to CompanyGuid 20. Apart from Id and Guid, every
            // column keeps the DataColumn default AllowDBNull = true, so it can hold DBNull, and
            // the row's IsXNull methods are how to test for it.
            private void InitClass()
            {
                this.columnId = new DataColumn("Id", typeof(int), null, MappingType.Element);
                this.Columns.Add(this.columnId);
                this.columnGuid = new DataColumn("Guid", typeof(Guid), null, MappingType.Element);
                this.Columns.Add(this.columnGuid);
                // ContactGuid, BankingInfoGuid and CompanyGuid are plain Guid columns with no
                // relation declared. Nothing here checks that the Guids they hold exist in
                // Contacts, BankingInfos or Company.
                this.columnContactGuid = new DataColumn("ContactGuid", typeof(Guid), null, MappingType.Element);
                this.Columns.Add(this.columnContactGuid);
                this.columnName = new DataColumn("Name", typeof(string), null, MappingType.Element);
                this.Columns.Add(this.columnName);
                this.columnShortName = new DataColumn("ShortName", typeof(string), null, MappingType.Element);
                this.Columns.Add(this.columnShortName);
                this.columnPESEL = new DataColumn("PESEL", typeof(string), null, MappingType.Element);
                this.Columns.Add(this.columnPESEL);
                this.columnREGON = new DataColumn("REGON", typeof(string), null, MappingType.Element);
                this.Columns.Add(this.columnREGON);
                this.columnNIP = new DataColumn("NIP", typeof(string), null, MappingType.Element);
                this.Columns.Add(this.columnNIP);
                this.columnNIP_UE = new DataColumn("NIP_UE", typeof(string), null, MappingType.Element);
                this.Columns.Add(this.columnNIP_UE);
                // Vies is a bool column that allows DBNull, so a row can hold true, false or null,
                // and the typed getter throws on null.
                this.columnVies = new DataColumn("Vies", typeof(bool), null, MappingType.Element);
                this.Columns.Add(this.columnVies);
                this.columnBankingInfoGuid = new DataColumn("BankingInfoGuid", typeof(Guid), null, MappingType.Element);
                this.Columns.Add(this.columnBankingInfoGuid);
                // BeginDate and EndDate are both nullable DateTime columns, and nothing in this
                // table keeps BeginDate at or before EndDate.
                this.columnBeginDate = new DataColumn("BeginDate", typeof(DateTime), null, MappingType.Element);
                this.Columns.Add(this.columnBeginDate);
                this.columnEndDate = new DataColumn("EndDate", typeof(DateTime), null, MappingType.Element);
                this.Columns.Add(this.columnEndDate);
                this.columnBDO = new DataColumn("BDO", typeof(string), null, MappingType.Element);
                this.Columns.Add(this.columnBDO);
                this.columnKRS = new DataColumn("KRS", typeof(string), null, MappingType.Element);
                this.Columns.Add(this.columnKRS);
                // Stored as a byte, so the row property returns 0 to 255; this code gives the
                // values no meaning of its own.
                this.columnCompanyPersonKind = new DataColumn("CompanyPersonKind", typeof(byte), null, MappingType.Element);
                this.Columns.Add(this.columnCompanyPersonKind);
                this.columnPersonFirstName = new DataColumn("PersonFirstName", typeof(string), null, MappingType.Element);
                this.Columns.Add(this.columnPersonFirstName);
                this.columnPersonSurname = new DataColumn("PersonSurname", typeof(string), null, MappingType.Element);
                this.Columns.Add(this.columnPersonSurname);
                this.columnPersonBirthDate = new DataColumn("PersonBirthDate", typeof(DateTime), null, MappingType.Element);
                this.Columns.Add(this.columnPersonBirthDate);
                // ArchCompanyId is a string column, unlike the int Id of this table.
                this.columnArchCompanyId = new DataColumn("ArchCompanyId", typeof(string), null, MappingType.Element);
                this.Columns.Add(this.columnArchCompanyId);
                this.columnCompanyGuid = new DataColumn("CompanyGuid", typeof(Guid), null, MappingType.Element);
                this.Columns.Add(this.columnCompanyGuid);
                // New rows get Ids -1, -2, -3 and so on, as in the Company table, so a locally
                // created row's Id stays negative unless it is set explicitly.
                this.columnId.AutoIncrement = true;
                this.columnId.AutoIncrementSeed = -1;
                this.columnId.AutoIncrementStep = -1;
                this.columnId.AllowDBNull = false;
                this.columnGuid.AllowDBNull = false;
                // MaxLength 50 applies to ShortName only: setting a longer string, for example 51
                // characters, throws ArgumentException. The other string columns keep the default
                // of no limit.
                this.columnShortName.MaxLength = 50;
                // Makes Id the primary key, which FindById and the duplicate-Id check on add rely
                // on.
                this.Constraints.Add(new UniqueConstraint("PK_CompanyData", new DataColumn[] { this.columnId }, true));
            }

            protected override DataRow NewRowFromBuilder(DataRowBuilder builder)
            {
                return new CompanyDataRow(builder);
            }

            protected override Type GetRowType()
            {
                return typeof(CompanyDataRow);
            }

            // Yields rows in Rows order, including those marked Deleted, whose fields cannot be
            // read.
            public IEnumerator<CompanyDataRow> GetEnumerator()
            {
                foreach (DataRow row in this.Rows)
                    yield return (CompanyDataRow)row;
            }

            System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
            {
                return this.GetEnumerator();
            }
        }

        public partial class CompanyDataRow : DataRow
        {
            /// <summary>
            /// The cached owning table, whose column properties give each accessor below its
            /// column.
            /// </summary>
            private CompanyDataDataTable tableCompanyData;

            internal CompanyDataRow(DataRowBuilder rb)
                : base(rb)
            {
                this.tableCompanyData = (CompanyDataDataTable)this.Table;
            }

            /// <summary>
            /// The same pattern holds for every property below. The getter unboxes the stored value
            /// and throws InvalidCastException on DBNull, the setter stores the value, and IsXNull
            /// and SetXNull test for DBNull and write it.
            /// </summary>
            public int Id
            {
                get { return (int)this[this.tableCompanyData.IdColumn]; }
                set { this[this.tableCompanyData.IdColumn] = value; }
            }

            public bool IsIdNull()
            {
                return this.IsNull(this.tableCompanyData.IdColumn);
            }

            /// <summary>
            /// Refused by the table, since Id has AllowDBNull = false.
            /// </summary>
            public void SetIdNull()
            {
                this[this.tableCompanyData.IdColumn] = Convert.DBNull;
            }

            public Guid Guid
            {
                get { return (Guid)this[this.tableCompanyData.GuidColumn]; }
                set { this[this.tableCompanyData.GuidColumn] = value; }
            }

            public bool IsGuidNull()
            {
                return this.IsNull(this.tableCompanyData.GuidColumn);
            }

            /// <summary>
            /// Refused for the same reason; Guid is the only other required column.
            /// </summary>
            public void SetGuidNull()
            {
                this[this.tableCompanyData.GuidColumn] = Convert.DBNull;
            }

            /// <summary>
            /// A nullable Guid naming a contact. Test IsContactGuidNull before reading, because the
            /// getter throws on DBNull.
            /// </summary>
            public Guid ContactGuid
            {
                get { return (Guid)this[this.tableCompanyData.ContactGuidColumn]; }
                set { this[this.tableCompanyData.ContactGuidColumn] = value; }
            }

            public bool IsContactGuidNull()
            {
                return this.IsNull(this.tableCompanyData.ContactGuidColumn);
            }

            public void SetContactGuidNull()
            {
                this[this.tableCompanyData.ContactGuidColumn] = Convert.DBNull;
            }

            /// <summary>
            /// String getters also throw on DBNull rather than returning null, so check IsNameNull
            /// before reading.
            /// </summary>
            public string Name
            {
                get { return (string)this[this.tableCompanyData.NameColumn]; }
                set { this[this.tableCompanyData.NameColumn] = value; }
            }

            public bool IsNameNull()
            {
                return this.IsNull(this.tableCompanyData.NameColumn);
            }

            public void SetNameNull()
            {
                this[this.tableCompanyData.NameColumn] = Convert.DBNull;
            }

            public string ShortName
            {
                get { return (string)this[this.tableCompanyData.ShortNameColumn]; }
                // Writing more than 50 characters throws ArgumentException because of the
                // MaxLength set in InitClass.
                set { this[this.tableCompanyData.ShortNameColumn] = value; }
            }

            public bool IsShortNameNull()
            {
                return this.IsNull(this.tableCompanyData.ShortNameColumn);
            }

            public void SetShortNameNull()
            {
                this[this.tableCompanyData.ShortNameColumn] = Convert.DBNull;
            }

            public string PESEL
            {
                get { return (string)this[this.tableCompanyData.PESELColumn]; }
                set { this[this.tableCompanyData.PESELColumn] = value; }
            }

            public bool IsPESELNull()
            {
                return this.IsNull(this.tableCompanyData.PESELColumn);
            }

            public void SetPESELNull()
            {
                this[this.tableCompanyData.PESELColumn] = Convert.DBNull;
            }

            public string REGON
            {
                get { return (string)this[this.tableCompanyData.REGONColumn]; }
                set { this[this.tableCompanyData.REGONColumn] = value; }
            }

            public bool IsREGONNull()
            {
                return this.IsNull(this.tableCompanyData.REGONColumn);
            }

            public void SetREGONNull()
            {
                this[this.tableCompanyData.REGONColumn] = Convert.DBNull;
            }

            public string NIP
            {
                get { return (string)this[this.tableCompanyData.NIPColumn]; }
                set { this[this.tableCompanyData.NIPColumn] = value; }
            }

            public bool IsNIPNull()
            {
                return this.IsNull(this.tableCompanyData.NIPColumn);
            }

            public void SetNIPNull()
            {
                this[this.tableCompanyData.NIPColumn] = Convert.DBNull;
            }

            public string NIP_UE
            {
                get { return (string)this[this.tableCompanyData.NIP_UEColumn]; }
                set { this[this.tableCompanyData.NIP_UEColumn] = value; }
            }

            public bool IsNIP_UENull()
            {
                return this.IsNull(this.tableCompanyData.NIP_UEColumn);
            }

            public void SetNIP_UENull()
            {
                this[this.tableCompanyData.NIP_UEColumn] = Convert.DBNull;
            }

            /// <summary>
            /// false and DBNull are different states: IsViesNull tells them apart, and reading Vies
            /// while it is null throws.
            /// </summary>
            public bool Vies
            {
                get { return (bool)this[this.tableCompanyData.ViesColumn]; }
                set { this[this.tableCompanyData.ViesColumn] = value; }
            }

            public bool IsViesNull()
            {
                return this.IsNull(this.tableCompanyData.ViesColumn);
            }

            public void SetViesNull()
            {
                this[this.tableCompanyData.ViesColumn] = Convert.DBNull;
            }

            /// <summary>
            /// No relation ties this Guid to the BankingInfos table, so a value here need not match
            /// any row there.
            /// </summary>
            public Guid BankingInfoGuid
            {
                get { return (Guid)this[this.tableCompanyData.BankingInfoGuidColumn]; }
                set { this[this.tableCompanyData.BankingInfoGuidColumn] = value; }
            }

            public bool IsBankingInfoGuidNull()
            {
                return this.IsNull(this.tableCompanyData.BankingInfoGuidColumn);
            }

            public void SetBankingInfoGuidNull()
            {
                this[this.tableCompanyData.BankingInfoGuidColumn] = Convert.DBNull;
            }

            /// <summary>
            /// Nothing here relates BeginDate to EndDate or to other rows of the same company, and
            /// either may be null.
            /// </summary>
            public DateTime BeginDate
            {
                get { return (DateTime)this[this.tableCompanyData.BeginDateColumn]; }
                set { this[this.tableCompanyData.BeginDateColumn] = value; }
            }

            public bool IsBeginDateNull()
            {
                return this.IsNull(this.tableCompanyData.BeginDateColumn);
            }

            public void SetBeginDateNull()
            {
                this[this.tableCompanyData.BeginDateColumn] = Convert.DBNull;
            }

            public DateTime EndDate
            {
                get { return (DateTime)this[this.tableCompanyData.EndDateColumn]; }
                set { this[this.tableCompanyData.EndDateColumn] = value; }
            }

            public bool IsEndDateNull()
            {
                return this.IsNull(this.tableCompanyData.EndDateColumn);
            }

            public void SetEndDateNull()
            {
                this[this.tableCompanyData.EndDateColumn] = Convert.DBNull;
            }

            public string BDO
            {
                get { return (string)this[this.tableCompanyData.BDOColumn]; }
                set { this[this.tableCompanyData.BDOColumn] = value; }
            }

            public bool IsBDONull()
            {
                return this.IsNull(this.tableCompanyData.BDOColumn);
            }

            public void SetBDONull()
            {
                this[this.tableCompanyData.BDOColumn] = Convert.DBNull;
            }

            public string KRS
            {
                get { return (string)this[this.tableCompanyData.KRSColumn]; }
                set { this[this.tableCompanyData.KRSColumn] = value; }
            }

            public bool IsKRSNull()
            {
                return this.IsNull(this.tableCompanyData.KRSColumn);
            }

            public void SetKRSNull()
            {
                this[this.tableCompanyData.KRSColumn] = Convert.DBNull;
            }

            /// <summary>
            /// The unboxing cast needs a byte exactly; the column's declared type keeps stored
            /// values as byte.
            /// </summary>
            public byte CompanyPersonKind
            {
                get { return (byte)this[this.tableCompanyData.CompanyPersonKindColumn]; }
                set { this[this.tableCompanyData.CompanyPersonKindColumn] = value; }
            }

            public bool IsCompanyPersonKindNull()
            {
                return this.IsNull(this.tableCompanyData.CompanyPersonKindColumn);
            }

            public void SetCompanyPersonKindNull()
            {
                this[this.tableCompanyData.CompanyPersonKindColumn] = Convert.DBNull;
            }

            public string PersonFirstName
            {
                get { return (string)this[this.tableCompanyData.PersonFirstNameColumn]; }
                set { this[this.tableCompanyData.PersonFirstNameColumn] = value; }
            }

            public bool IsPersonFirstNameNull()
            {
                return this.IsNull(this.tableCompanyData.PersonFirstNameColumn);
            }

            public void SetPersonFirstNameNull()
            {
                this[this.tableCompanyData.PersonFirstNameColumn] = Convert.DBNull;
            }

            public string PersonSurname
            {
                get { return (string)this[this.tableCompanyData.PersonSurnameColumn]; }
                set { this[this.tableCompanyData.PersonSurnameColumn] = value; }
            }

            public bool IsPersonSurnameNull()
            {
                return this.IsNull(this.tableCompanyData.PersonSurnameColumn);
            }

            public void SetPersonSurnameNull()
            {
                this[this.tableCompanyData.PersonSurnameColumn] = Convert.DBNull;
            }

            /// <summary>
            /// Nullable like the other person fields; check IsPersonBirthDateNull before reading.
            /// </summary>
            public DateTime PersonBirthDate
            {
                get { return (DateTime)this[this.tableCompanyData.PersonBirthDateColumn]; }
                set { this[this.tableCompanyData.PersonBirthDateColumn] = value; }
            }

            public bool IsPersonBirthDateNull()
            {
                return this.IsNull(this.tableCompanyData.PersonBirthDateColumn);
            }

            public void SetPersonBirthDateNull()
            {
                this[this.tableCompanyData.PersonBirthDateColumn] = Convert.DBNull;
            }

            public string ArchCompanyId
            {
                get { return (string)this[this.tableCompanyData.ArchCompanyIdColumn]; }
                set { this[this.tableCompanyData.ArchCompanyIdColumn] = value; }
            }

            public bool IsArchCompanyIdNull()
            {
                return this.IsNull(this.tableCompanyData.ArchCompanyIdColumn);
            }

            public void SetArchCompanyIdNull()
            {
                this[this.tableCompanyData.ArchCompanyIdColumn] = Convert.DBNull;
            }

            /// <summary>
            /// Refers to a company by Guid; no relation enforces that this Guid exists in the
            /// Company table.
            /// </summary>
            public Guid CompanyGuid
            {
                get { return (Guid)this[this.tableCompanyData.CompanyGuidColumn]; }
                set { this[this.tableCompanyData.CompanyGuidColumn] = value; }
            }

            public bool IsCompanyGuidNull()
            {
                return this.IsNull(this.tableCompanyData.CompanyGuidColumn);
            }

            public void SetCompanyGuidNull()
            {
                this[this.tableCompanyData.CompanyGuidColumn] = Convert.DBNull;
            }
        }

        [DALExtendedProp(DalManaged = true, Persistent = true, Owner = false, ProvideHistory = HistoryType.None, Synchronizable = false, Version = 1, AllowDBNullColumns = new string[] { "Facebook" })]
        [Serializable]
        public partial class TeleItContactsDataTable : DataTable, IEnumerable<TeleItContactsRow>
        {
            // Columns of the TeleItContacts table: Id, Guid and a nullable Facebook string.
            private DataColumn columnId;
            private DataColumn columnGuid;
            private DataColumn columnFacebook;

            // Built like the other tables: TableName first, then InitClass between BeginInit and
            // EndInit.
            public TeleItContactsDataTable()
            {
                this.TableName = "TeleItContacts";
                this.BeginInit();
                this.InitClass();
                this.EndInit();
            }

            // Serialized tables bring their columns with them, so InitVars binds the three fields
            // afterwards.
            protected TeleItContactsDataTable(SerializationInfo info, StreamingContext context)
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

            public DataColumn FacebookColumn
            {
                get { return this.columnFacebook; }
            }

            [Browsable(false)]
            public int Count
            {
                get { return this.Rows.Count; }
            }

            public TeleItContactsRow this[int index]
            {
                get { return (TeleItContactsRow)this.Rows[index]; }
            }

            // Rows.Add throws if Guid is unset or the Id is already present under
            // PK_TeleItContacts.
            public void AddTeleItContactsRow(TeleItContactsRow row)
            {
                this.Rows.Add(row);
            }

            public TeleItContactsRow NewTeleItContactsRow()
            {
                return (TeleItContactsRow)this.NewRow();
            }

            // Detaches the row at once; no Deleted row remains to record the removal.
            public void RemoveTeleItContactsRow(TeleItContactsRow row)
            {
                this.Rows.Remove(row);
            }

            // Returns null when no row matches; relies on the primary key set in InitClass.
            public TeleItContactsRow FindById(int Id)
            {
                return (TeleItContactsRow)this.Rows.Find(new object[] { Id });
            }

            // Copies the schema only and rebinds the three fields to the copy's columns.
            public override DataTable Clone()
            {
                TeleItContactsDataTable cln = (TeleItContactsDataTable)base.Clone();
                cln.InitVars();
                return cln;
            }

            protected override DataTable CreateInstance()
            {
                return new TeleItContactsDataTable();
            }

            internal void InitVars()
            {
                this.columnId = this.Columns["Id"];
                this.columnGuid = this.Columns["Guid"];
                this.columnFacebook = this.Columns["Facebook"];
            }

            // Id and Guid are required, and Facebook keeps the default AllowDBNull = true.
            private void InitClass()
            {
                this.columnId = new DataColumn("Id", typeof(int), null, MappingType.Element);
                this.Columns.Add(this.columnId);
                this.columnGuid = new DataColumn("Guid", typeof(Guid), null, MappingType.Element);
                this.Columns.Add(this.columnGuid);
                this.columnFacebook = new DataColumn("Facebook", typeof(string), null, MappingType.Element);
                this.Columns.Add(this.columnFacebook);
                // Negative auto-increment ids: -1 for the first new row, -2 for the next.
                this.columnId.AutoIncrement = true;
                this.columnId.AutoIncrementSeed = -1;
                this.columnId.AutoIncrementStep = -1;
                this.columnId.AllowDBNull = false;
                this.columnGuid.AllowDBNull = false;
                this.Constraints.Add(new UniqueConstraint("PK_TeleItContacts", new DataColumn[] { this.columnId }, true));
            }

            protected override DataRow NewRowFromBuilder(DataRowBuilder builder)
            {
                return new TeleItContactsRow(builder);
            }

            protected override Type GetRowType()
            {
                return typeof(TeleItContactsRow);
            }

            // Also yields Deleted rows; changing Rows while iterating throws.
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
            private TeleItContactsDataTable tableTeleItContacts;

            /// <summary>
            /// Rows come only from NewRowFromBuilder, so the cast of Table holds.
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
            /// Throws InvalidCastException on DBNull; check IsFacebookNull first.
            /// </summary>
            public string Facebook
            {
                get { return (string)this[this.tableTeleItContacts.FacebookColumn]; }
                set { this[this.tableTeleItContacts.FacebookColumn] = value; }
            }

            public bool IsFacebookNull()
            {
                return this.IsNull(this.tableTeleItContacts.FacebookColumn);
            }

            /// <summary>
            /// Accepted, since Facebook allows DBNull.
            /// </summary>
            public void SetFacebookNull()
            {
                this[this.tableTeleItContacts.FacebookColumn] = Convert.DBNull;
            }
        }

        [DALExtendedProp(DalManaged = true, Persistent = true, Owner = false, ProvideHistory = HistoryType.None, Synchronizable = false, Version = 1, AllowDBNullColumns = new string[] { "MainAccount" })]
        [Serializable]
        public partial class BankingInfosDataTable : DataTable, IEnumerable<BankingInfosRow>
        {
            // Columns Id, Guid and a nullable MainAccount string.
            private DataColumn columnId;
            private DataColumn columnGuid;
            private DataColumn columnMainAccount;

            // Same construction as the other tables; TableName "BankingInfos" is the name
            // DSCompany.InitVars looks up.
            public BankingInfosDataTable()
            {
                this.TableName = "BankingInfos";
                this.BeginInit();
                this.InitClass();
                this.EndInit();
            }

            // InitVars binds the fields to the columns restored from serialized data.
            protected BankingInfosDataTable(SerializationInfo info, StreamingContext context)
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

            public DataColumn MainAccountColumn
            {
                get { return this.columnMainAccount; }
            }

            [Browsable(false)]
            public int Count
            {
                get { return this.Rows.Count; }
            }

            public BankingInfosRow this[int index]
            {
                get { return (BankingInfosRow)this.Rows[index]; }
            }

            // A missing Guid or a repeated Id makes Rows.Add throw.
            public void AddBankingInfosRow(BankingInfosRow row)
            {
                this.Rows.Add(row);
            }

            public BankingInfosRow NewBankingInfosRow()
            {
                return (BankingInfosRow)this.NewRow();
            }

            // Detaches immediately instead of marking the row Deleted.
            public void RemoveBankingInfosRow(BankingInfosRow row)
            {
                this.Rows.Remove(row);
            }

            // Uses the PK_BankingInfos primary key and returns null on no match.
            public BankingInfosRow FindById(int Id)
            {
                return (BankingInfosRow)this.Rows.Find(new object[] { Id });
            }

            // Schema-only copy; the fields are rebound to the copy's columns.
            public override DataTable Clone()
            {
                BankingInfosDataTable cln = (BankingInfosDataTable)base.Clone();
                cln.InitVars();
                return cln;
            }

            protected override DataTable CreateInstance()
            {
                return new BankingInfosDataTable();
            }

            internal void InitVars()
            {
                this.columnId = this.Columns["Id"];
                this.columnGuid = this.Columns["Guid"];
                this.columnMainAccount = this.Columns["MainAccount"];
            }

            // Only MainAccount may hold DBNull; Id and Guid are required.
            private void InitClass()
            {
                this.columnId = new DataColumn("Id", typeof(int), null, MappingType.Element);
                this.Columns.Add(this.columnId);
                this.columnGuid = new DataColumn("Guid", typeof(Guid), null, MappingType.Element);
                this.Columns.Add(this.columnGuid);
                this.columnMainAccount = new DataColumn("MainAccount", typeof(string), null, MappingType.Element);
                this.Columns.Add(this.columnMainAccount);
                // The first new row gets Id -1 and the next -2.
                this.columnId.AutoIncrement = true;
                this.columnId.AutoIncrementSeed = -1;
                this.columnId.AutoIncrementStep = -1;
                this.columnId.AllowDBNull = false;
                this.columnGuid.AllowDBNull = false;
                this.Constraints.Add(new UniqueConstraint("PK_BankingInfos", new DataColumn[] { this.columnId }, true));
            }

            protected override DataRow NewRowFromBuilder(DataRowBuilder builder)
            {
                return new BankingInfosRow(builder);
            }

            protected override Type GetRowType()
            {
                return typeof(BankingInfosRow);
            }

            // Yields every row in Rows, Deleted ones included.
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
            private BankingInfosDataTable tableBankingInfos;

            /// <summary>
            /// The cast of Table holds because rows are built only by this table's
            /// NewRowFromBuilder.
            /// </summary>
            internal BankingInfosRow(DataRowBuilder rb)
                : base(rb)
            {
                this.tableBankingInfos = (BankingInfosDataTable)this.Table;
            }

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

            /// <summary>
            /// The getter throws on DBNull; check IsMainAccountNull first.
            /// </summary>
            public string MainAccount
            {
                get { return (string)this[this.tableBankingInfos.MainAccountColumn]; }
                set { this[this.tableBankingInfos.MainAccountColumn] = value; }
            }

            public bool IsMainAccountNull()
            {
                return this.IsNull(this.tableBankingInfos.MainAccountColumn);
            }

            public void SetMainAccountNull()
            {
                this[this.tableBankingInfos.MainAccountColumn] = Convert.DBNull;
            }
        }

        [DALExtendedProp(DalManaged = true, Persistent = true, Owner = false, ProvideHistory = HistoryType.None, Synchronizable = false, Version = 1, AllowDBNullColumns = new string[] { "MainPostOfficeAddress", "MainTeleITContact" })]
        [Serializable]
        public partial class ContactsDataTable : DataTable, IEnumerable<ContactsRow>
        {
            // Columns Id, Guid and two nullable Guid links.
            private DataColumn columnId;
            private DataColumn columnGuid;
            private DataColumn columnMainPostOfficeAddress;
            private DataColumn columnMainTeleITContact;

            // Constructed like the others, under the name "Contacts".
            public ContactsDataTable()
            {
                this.TableName = "Contacts";
                this.BeginInit();
                this.InitClass();
                this.EndInit();
            }

            // The columns come from the serialized data; InitVars binds all four fields.
            protected ContactsDataTable(SerializationInfo info, StreamingContext context)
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

            // MainPostOfficeAddress and MainTeleITContact hold Guids, but no relation ties them to
            // PostOfficeAddresses or TeleItContacts, so a value here need not match any row there.
            public DataColumn MainPostOfficeAddressColumn
            {
                get { return this.columnMainPostOfficeAddress; }
            }

            public DataColumn MainTeleITContactColumn
            {
                get { return this.columnMainTeleITContact; }
            }

            [Browsable(false)]
            public int Count
            {
                get { return this.Rows.Count; }
            }

            public ContactsRow this[int index]
            {
                get { return (ContactsRow)this.Rows[index]; }
            }

            // Refused if Guid is unset or the Id repeats an existing one under PK_Contacts.
            public void AddContactsRow(ContactsRow row)
            {
                this.Rows.Add(row);
            }

            public ContactsRow NewContactsRow()
            {
                return (ContactsRow)this.NewRow();
            }

            // Detaches at once, leaving no Deleted row behind.
            public void RemoveContactsRow(ContactsRow row)
            {
                this.Rows.Remove(row);
            }

            // Returns null when no Contacts row has that Id.
            public ContactsRow FindById(int Id)
            {
                return (ContactsRow)this.Rows.Find(new object[] { Id });
            }

            // Rows are not copied; the four fields are rebound to the copy's columns.
            public override DataTable Clone()
            {
                ContactsDataTable cln = (ContactsDataTable)base.Clone();
                cln.InitVars();
                return cln;
            }

            protected override DataTable CreateInstance()
            {
                return new ContactsDataTable();
            }

            internal void InitVars()
            {
                this.columnId = this.Columns["Id"];
                this.columnGuid = this.Columns["Guid"];
                this.columnMainPostOfficeAddress = this.Columns["MainPostOfficeAddress"];
                this.columnMainTeleITContact = this.Columns["MainTeleITContact"];
            }

            // The two link columns keep the default AllowDBNull = true; only Id and Guid are
            // required.
            private void InitClass()
            {
                this.columnId = new DataColumn("Id", typeof(int), null, MappingType.Element);
                this.Columns.Add(this.columnId);
                this.columnGuid = new DataColumn("Guid", typeof(Guid), null, MappingType.Element);
                this.Columns.Add(this.columnGuid);
                // Typed as Guid rather than int, so the link holds a Guid value, not an Id of the
                // other table.
                this.columnMainPostOfficeAddress = new DataColumn("MainPostOfficeAddress", typeof(Guid), null, MappingType.Element);
                this.Columns.Add(this.columnMainPostOfficeAddress);
                this.columnMainTeleITContact = new DataColumn("MainTeleITContact", typeof(Guid), null, MappingType.Element);
                this.Columns.Add(this.columnMainTeleITContact);
                // New contacts are numbered -1, -2, -3 in creation order.
                this.columnId.AutoIncrement = true;
                this.columnId.AutoIncrementSeed = -1;
                this.columnId.AutoIncrementStep = -1;
                this.columnId.AllowDBNull = false;
                this.columnGuid.AllowDBNull = false;
                this.Constraints.Add(new UniqueConstraint("PK_Contacts", new DataColumn[] { this.columnId }, true));
            }

            protected override DataRow NewRowFromBuilder(DataRowBuilder builder)
            {
                return new ContactsRow(builder);
            }

            protected override Type GetRowType()
            {
                return typeof(ContactsRow);
            }

            // Yields all rows in Rows, including those marked Deleted.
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
            private ContactsDataTable tableContacts;

            /// <summary>
            /// The owning table is cached for the column lookups in the properties.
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
            /// The getter throws on DBNull; check IsMainPostOfficeAddressNull first.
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
            /// The getter throws on DBNull; check IsMainTeleITContactNull first.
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

            /// <summary>
            /// Accepted, since this column allows DBNull.
            /// </summary>
            public void SetMainTeleITContactNull()
            {
                this[this.tableContacts.MainTeleITContactColumn] = Convert.DBNull;
            }
        }

        [DALExtendedProp(DalManaged = true, Persistent = true, Owner = false, ProvideHistory = HistoryType.None, Synchronizable = false, Version = 1)]
        [Serializable]
        public partial class PostOfficeAddressesDataTable : DataTable, IEnumerable<PostOfficeAddressesRow>
        {
            /// <summary>
            /// Only the Id and Guid columns.
            /// </summary>
            private DataColumn columnId;
            private DataColumn columnGuid;

            /// <summary>
            /// Built like the others; "PostOfficeAddresses" must stay in step with
            /// DSCompany.InitVars.
            /// </summary>
            public PostOfficeAddressesDataTable()
            {
                this.TableName = "PostOfficeAddresses";
                this.BeginInit();
                this.InitClass();
                this.EndInit();
            }

            /// <summary>
            /// InitVars binds the two fields after the base constructor restores the columns.
            /// </summary>
            protected PostOfficeAddressesDataTable(SerializationInfo info, StreamingContext context)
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

            [Browsable(false)]
            public int Count
            {
                get { return this.Rows.Count; }
            }

            public PostOfficeAddressesRow this[int index]
            {
                get { return (PostOfficeAddressesRow)this.Rows[index]; }
            }

            /// <summary>
            /// A missing Guid or a repeated Id makes Rows.Add throw.
            /// </summary>
            public void AddPostOfficeAddressesRow(PostOfficeAddressesRow row)
            {
                this.Rows.Add(row);
            }

            public PostOfficeAddressesRow NewPostOfficeAddressesRow()
            {
                return (PostOfficeAddressesRow)this.NewRow();
            }

            /// <summary>
            /// Detaches the row immediately rather than marking it Deleted.
            /// </summary>
            public void RemovePostOfficeAddressesRow(PostOfficeAddressesRow row)
            {
                this.Rows.Remove(row);
            }

            /// <summary>
            /// Uses PK_PostOfficeAddresses and returns null when no row matches.
            /// </summary>
            public PostOfficeAddressesRow FindById(int Id)
            {
                return (PostOfficeAddressesRow)this.Rows.Find(new object[] { Id });
            }

            /// <summary>
            /// Schema-only copy with the two fields rebound.
            /// </summary>
            public override DataTable Clone()
            {
                PostOfficeAddressesDataTable cln = (PostOfficeAddressesDataTable)base.Clone();
                cln.InitVars();
                return cln;
            }

            protected override DataTable CreateInstance()
            {
                return new PostOfficeAddressesDataTable();
            }

            internal void InitVars()
            {
                this.columnId = this.Columns["Id"];
                this.columnGuid = this.Columns["Guid"];
            }

            /// <summary>
            /// Only the required Id and Guid columns are created.
            /// </summary>
            private void InitClass()
            {
                this.columnId = new DataColumn("Id", typeof(int), null, MappingType.Element);
                this.Columns.Add(this.columnId);
                this.columnGuid = new DataColumn("Guid", typeof(Guid), null, MappingType.Element);
                this.Columns.Add(this.columnGuid);
                // Negative auto-increment Ids: -1 for the first new row, then -2.
                this.columnId.AutoIncrement = true;
                this.columnId.AutoIncrementSeed = -1;
                this.columnId.AutoIncrementStep = -1;
                this.columnId.AllowDBNull = false;
                this.columnGuid.AllowDBNull = false;
                this.Constraints.Add(new UniqueConstraint("PK_PostOfficeAddresses", new DataColumn[] { this.columnId }, true));
            }

            protected override DataRow NewRowFromBuilder(DataRowBuilder builder)
            {
                return new PostOfficeAddressesRow(builder);
            }

            protected override Type GetRowType()
            {
                return typeof(PostOfficeAddressesRow);
            }

            /// <summary>
            /// Also yields Deleted rows, whose fields cannot be read.
            /// </summary>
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
            private PostOfficeAddressesDataTable tablePostOfficeAddresses;

            /// <summary>
            /// The cast of Table holds because this table builds its own rows.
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

            /// <summary>
            /// Required; no relation checks it against the Guid values in
            /// Contacts.MainPostOfficeAddress.
            /// </summary>
            public Guid Guid
            {
                get { return (Guid)this[this.tablePostOfficeAddresses.GuidColumn]; }
                set { this[this.tablePostOfficeAddresses.GuidColumn] = value; }
            }

            public bool IsGuidNull()
            {
                return this.IsNull(this.tablePostOfficeAddresses.GuidColumn);
            }

            /// <summary>
            /// Refused by the table, since Guid has AllowDBNull = false.
            /// </summary>
            public void SetGuidNull()
            {
                this[this.tablePostOfficeAddresses.GuidColumn] = Convert.DBNull;
            }
        }
    }
}
