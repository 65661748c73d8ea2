// Typed DataSet of the personal data disclosures (Persons of the subjects as a table it does not own, for joins), written from what the code reads of it; its .xsd is lost.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Runtime.Serialization;
using Lorvomex.Common.Defs;

namespace Lorvomex.Common.Subjects.PersonalDataDisclosures
{
    [Serializable]
    [DesignerCategory("code")]
    public partial class DSPersonalDataDisclosures : DataSet
    {
        /// <summary>
        /// Typed handles on the two tables held in Tables; the constructor sets them and InitVars
        /// rebinds them by table name, so the properties and Tables[...] return the same objects.
        /// </summary>
        private PersonalDataDisclosuresDataTable tablePersonalDataDisclosures;
        private PersonsDataTable tablePersons;

        /// <summary>
        /// Creates both tables empty and registers them under the names "PersonalDataDisclosures"
        /// and "Persons", which are exactly the keys InitVars later looks up.
        /// </summary>
        public DSPersonalDataDisclosures()
        {
            this.DataSetName = "DSPersonalDataDisclosures";
            this.tablePersonalDataDisclosures = new PersonalDataDisclosuresDataTable();
            this.Tables.Add(this.tablePersonalDataDisclosures);
            this.tablePersons = new PersonsDataTable();
            this.Tables.Add(this.tablePersons);
        }

        /// <summary>
        /// Returns the cached field; after Clone it is correct only because Clone calls InitVars.
        /// </summary>
        public PersonalDataDisclosuresDataTable PersonalDataDisclosures
        {
            get { return this.tablePersonalDataDisclosures; }
        }

        public PersonsDataTable Persons
        {
            get { return this.tablePersons; }
        }

        /// <summary>
        /// base.Clone builds a new set of the same type and copies the schema without rows; the new
        /// set's fields may still point at tables it no longer holds, so InitVars re-reads them
        /// from cln.Tables by name.
        /// </summary>
        public override DataSet Clone()
        {
            DSPersonalDataDisclosures cln = (DSPersonalDataDisclosures)base.Clone();
            cln.InitVars();
            return cln;
        }

        /// <summary>
        /// Tables[name] gives null when no table has that name, leaving the field null; a plain
        /// DataTable under that name would make the cast throw InvalidCastException.
        /// </summary>
        internal void InitVars()
        {
            this.tablePersonalDataDisclosures = (PersonalDataDisclosuresDataTable)this.Tables["PersonalDataDisclosures"];
            this.tablePersons = (PersonsDataTable)this.Tables["Persons"];
        }

        [DALExtendedProp(DalManaged = true, Persistent = true, Owner = true, ProvideHistory = HistoryType.None, Synchronizable = true, Version = 1, AllowDBNullColumns = new string[] { "UserGuid", "PersonGuid", "DisclosureDate", "UserLoginName", "DataReceiverAddress", "DataReceiverName", "DisclosedData" })]
        [Serializable]
        public partial class PersonalDataDisclosuresDataTable : DataTable, IEnumerable<PersonalDataDisclosuresRow>
        {
            // Column handles, set by InitClass for a new table and by InitVars after cloning or
            // deserialization; the row properties read and write through them.
            private DataColumn columnId;
            private DataColumn columnGuid;
            private DataColumn columnUserGuid;
            private DataColumn columnPersonGuid;
            private DataColumn columnDisclosureDate;
            private DataColumn columnUserLoginName;
            private DataColumn columnDataReceiverAddress;
            private DataColumn columnDataReceiverName;
            private DataColumn columnDisclosedData;

            // Sets the name first, because DSPersonalDataDisclosures.InitVars finds the table by
            // it, then builds the columns and key between BeginInit and EndInit.
            public PersonalDataDisclosuresDataTable()
            {
                this.TableName = "PersonalDataDisclosures";
                this.BeginInit();
                this.InitClass();
                this.EndInit();
            }

            // The base constructor restores the columns and constraints from serialized data, so
            // InitClass is not run again; InitVars only binds the fields to the restored columns
            // by name.
            protected PersonalDataDisclosuresDataTable(SerializationInfo info, StreamingContext context)
                : base(info, context)
            {
                this.InitVars();
            }

            // Callers can use these handles to address columns without repeating their names as
            // strings.
            public DataColumn IdColumn
            {
                get { return this.columnId; }
            }

            public DataColumn GuidColumn
            {
                get { return this.columnGuid; }
            }

            public DataColumn UserGuidColumn
            {
                get { return this.columnUserGuid; }
            }

            public DataColumn PersonGuidColumn
            {
                get { return this.columnPersonGuid; }
            }

            public DataColumn DisclosureDateColumn
            {
                get { return this.columnDisclosureDate; }
            }

            public DataColumn UserLoginNameColumn
            {
                get { return this.columnUserLoginName; }
            }

            public DataColumn DataReceiverAddressColumn
            {
                get { return this.columnDataReceiverAddress; }
            }

            public DataColumn DataReceiverNameColumn
            {
                get { return this.columnDataReceiverName; }
            }

            public DataColumn DisclosedDataColumn
            {
                get { return this.columnDisclosedData; }
            }

            // Counts every row in Rows, including rows marked Deleted that have not yet been
            // accepted.
            [Browsable(false)]
            public int Count
            {
                get { return this.Rows.Count; }
            }

            // An index outside 0 to Count - 1 throws IndexOutOfRangeException; the cast holds
            // because NewRowFromBuilder makes every row of this table a
            // PersonalDataDisclosuresRow.
            public PersonalDataDisclosuresRow this[int index]
            {
                get { return (PersonalDataDisclosuresRow)this.Rows[index]; }
            }

            // The row must come from NewPersonalDataDisclosuresRow of this table and must have
            // Guid set: Guid refuses DBNull and has no default, so adding a row without it throws
            // NoNullAllowedException.
            public void AddPersonalDataDisclosuresRow(PersonalDataDisclosuresRow row)
            {
                this.Rows.Add(row);
            }

            // The detached row already carries the next value of the Id sequence: on a new table
            // the first call gives -1, the second -2.
            public PersonalDataDisclosuresRow NewPersonalDataDisclosuresRow()
            {
                return (PersonalDataDisclosuresRow)this.NewRow();
            }

            // Takes the row out of the table at once instead of marking it Deleted, so the removal
            // does not appear among the table's pending changes.
            public void RemovePersonalDataDisclosuresRow(PersonalDataDisclosuresRow row)
            {
                this.Rows.Remove(row);
            }

            // Looks the row up by primary key and returns null when no row has that Id; Rows.Find
            // works here only because InitClass made Id the primary key.
            public PersonalDataDisclosuresRow FindById(int Id)
            {
                return (PersonalDataDisclosuresRow)this.Rows.Find(new object[] { Id });
            }

            // Clones the schema without rows; InitVars then binds the typed column fields to the
            // clone's own columns.
            public override DataTable Clone()
            {
                PersonalDataDisclosuresDataTable cln = (PersonalDataDisclosuresDataTable)base.Clone();
                cln.InitVars();
                return cln;
            }

            // Lets the base cloning create this typed class, so the cast in Clone succeeds.
            protected override DataTable CreateInstance()
            {
                return new PersonalDataDisclosuresDataTable();
            }

            // Columns[name] gives null for an unknown name, so a column missing from restored data
            // leaves its field null and the matching row property fails when used.
            internal void InitVars()
            {
                this.columnId = this.Columns["Id"];
                this.columnGuid = this.Columns["Guid"];
                this.columnUserGuid = this.Columns["UserGuid"];
                this.columnPersonGuid = this.Columns["PersonGuid"];
                this.columnDisclosureDate = this.Columns["DisclosureDate"];
                this.columnUserLoginName = this.Columns["UserLoginName"];
                this.columnDataReceiverAddress = this.Columns["DataReceiverAddress"];
                this.columnDataReceiverName = this.Columns["DataReceiverName"];
                this.columnDisclosedData = this.Columns["DisclosedData"];
            }

            // Adds the nine columns in the order that sets their ordinals, then makes Id a
            // negative auto-number and Id and Guid required.
            private void InitClass()
            {
                this.columnId = new DataColumn("Id", typeof(int), null, MappingType.Element);
                this.Columns.Add(this.columnId);
                this.columnGuid = new DataColumn("Guid", typeof(Guid), null, MappingType.Element);
                this.Columns.Add(this.columnGuid);
                this.columnUserGuid = new DataColumn("UserGuid", typeof(Guid), null, MappingType.Element);
                this.Columns.Add(this.columnUserGuid);
                this.columnPersonGuid = new DataColumn("PersonGuid", typeof(Guid), null, MappingType.Element);
                this.Columns.Add(this.columnPersonGuid);
                this.columnDisclosureDate = new DataColumn("DisclosureDate", typeof(DateTime), null, MappingType.Element);
                this.Columns.Add(this.columnDisclosureDate);
                this.columnUserLoginName = new DataColumn("UserLoginName", typeof(string), null, MappingType.Element);
                this.Columns.Add(this.columnUserLoginName);
                this.columnDataReceiverAddress = new DataColumn("DataReceiverAddress", typeof(string), null, MappingType.Element);
                this.Columns.Add(this.columnDataReceiverAddress);
                this.columnDataReceiverName = new DataColumn("DataReceiverName", typeof(string), null, MappingType.Element);
                this.Columns.Add(this.columnDataReceiverName);
                this.columnDisclosedData = new DataColumn("DisclosedData", typeof(string), null, MappingType.Element);
                this.Columns.Add(this.columnDisclosedData);
                // Seed -1 and step -1 number new rows -1, -2, -3 and so on, a range apart from any
                // non-negative Id already loaded.
                this.columnId.AutoIncrement = true;
                this.columnId.AutoIncrementSeed = -1;
                this.columnId.AutoIncrementStep = -1;
                // Only Id and Guid refuse DBNull; the other seven columns are the ones named in
                // AllowDBNullColumns on the class attribute.
                this.columnId.AllowDBNull = false;
                this.columnGuid.AllowDBNull = false;
                // The true argument makes this constraint the table's primary key, which FindById
                // relies on and which rejects a second row with the same Id.
                this.Constraints.Add(new UniqueConstraint("PK_PersonalDataDisclosures", new DataColumn[] { this.columnId }, true));
            }

            // Makes new and loaded rows instances of the typed row class; the casts elsewhere in
            // this table depend on it.
            protected override DataRow NewRowFromBuilder(DataRowBuilder builder)
            {
                return new PersonalDataDisclosuresRow(builder);
            }

            // Reports the same typed row class the builder creates.
            protected override Type GetRowType()
            {
                return typeof(PersonalDataDisclosuresRow);
            }

            // Yields rows lazily in Rows order, including rows marked Deleted; reading a field of
            // such a row throws DeletedRowInaccessibleException.
            public IEnumerator<PersonalDataDisclosuresRow> GetEnumerator()
            {
                foreach (DataRow row in this.Rows)
                    yield return (PersonalDataDisclosuresRow)row;
            }

            // Required because IEnumerable<T> extends IEnumerable; hands back the same typed
            // iterator.
            System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
            {
                return this.GetEnumerator();
            }
        }

        public partial class PersonalDataDisclosuresRow : DataRow
        {
            /// <summary>
            /// Owning table, read once in the constructor; every property reaches its column
            /// through it.
            /// </summary>
            private PersonalDataDisclosuresDataTable tablePersonalDataDisclosures;

            /// <summary>
            /// Internal, so rows are created only through the table's NewRow path, which goes
            /// through NewRowFromBuilder.
            /// </summary>
            internal PersonalDataDisclosuresRow(DataRowBuilder rb)
                : base(rb)
            {
                this.tablePersonalDataDisclosures = (PersonalDataDisclosuresDataTable)this.Table;
            }

            /// <summary>
            /// Id refuses DBNull in the table, so once the row is added this cast needs no IsIdNull
            /// check first.
            /// </summary>
            public int Id
            {
                get { return (int)this[this.tablePersonalDataDisclosures.IdColumn]; }
                set { this[this.tablePersonalDataDisclosures.IdColumn] = value; }
            }

            public bool IsIdNull()
            {
                return this.IsNull(this.tablePersonalDataDisclosures.IdColumn);
            }

            /// <summary>
            /// Id refuses DBNull, so the table rejects a row holding this value with
            /// NoNullAllowedException.
            /// </summary>
            public void SetIdNull()
            {
                this[this.tablePersonalDataDisclosures.IdColumn] = Convert.DBNull;
            }

            /// <summary>
            /// Must be set on every row before it is added; the table holds no default for it.
            /// </summary>
            public Guid Guid
            {
                get { return (Guid)this[this.tablePersonalDataDisclosures.GuidColumn]; }
                set { this[this.tablePersonalDataDisclosures.GuidColumn] = value; }
            }

            public bool IsGuidNull()
            {
                return this.IsNull(this.tablePersonalDataDisclosures.GuidColumn);
            }

            public void SetGuidNull()
            {
                this[this.tablePersonalDataDisclosures.GuidColumn] = Convert.DBNull;
            }

            /// <summary>
            /// Nullable column: reading it while DBNull makes the cast throw InvalidCastException,
            /// so check IsUserGuidNull first.
            /// </summary>
            public Guid UserGuid
            {
                get { return (Guid)this[this.tablePersonalDataDisclosures.UserGuidColumn]; }
                set { this[this.tablePersonalDataDisclosures.UserGuidColumn] = value; }
            }

            public bool IsUserGuidNull()
            {
                return this.IsNull(this.tablePersonalDataDisclosures.UserGuidColumn);
            }

            public void SetUserGuidNull()
            {
                this[this.tablePersonalDataDisclosures.UserGuidColumn] = Convert.DBNull;
            }

            /// <summary>
            /// Same rule as UserGuid: the getter throws InvalidCastException on DBNull, so test
            /// IsPersonGuidNull before reading.
            /// </summary>
            public Guid PersonGuid
            {
                get { return (Guid)this[this.tablePersonalDataDisclosures.PersonGuidColumn]; }
                set { this[this.tablePersonalDataDisclosures.PersonGuidColumn] = value; }
            }

            public bool IsPersonGuidNull()
            {
                return this.IsNull(this.tablePersonalDataDisclosures.PersonGuidColumn);
            }

            public void SetPersonGuidNull()
            {
                this[this.tablePersonalDataDisclosures.PersonGuidColumn] = Convert.DBNull;
            }

            /// <summary>
            /// DBNull cannot be cast to DateTime, so a row without a date throws here;
            /// IsDisclosureDateNull tells the two cases apart.
            /// </summary>
            public DateTime DisclosureDate
            {
                get { return (DateTime)this[this.tablePersonalDataDisclosures.DisclosureDateColumn]; }
                set { this[this.tablePersonalDataDisclosures.DisclosureDateColumn] = value; }
            }

            public bool IsDisclosureDateNull()
            {
                return this.IsNull(this.tablePersonalDataDisclosures.DisclosureDateColumn);
            }

            public void SetDisclosureDateNull()
            {
                this[this.tablePersonalDataDisclosures.DisclosureDateColumn] = Convert.DBNull;
            }

            /// <summary>
            /// Returns the stored text; DBNull is not turned into null but makes the string cast
            /// throw InvalidCastException.
            /// </summary>
            public string UserLoginName
            {
                get { return (string)this[this.tablePersonalDataDisclosures.UserLoginNameColumn]; }
                set { this[this.tablePersonalDataDisclosures.UserLoginNameColumn] = value; }
            }

            public bool IsUserLoginNameNull()
            {
                return this.IsNull(this.tablePersonalDataDisclosures.UserLoginNameColumn);
            }

            public void SetUserLoginNameNull()
            {
                this[this.tablePersonalDataDisclosures.UserLoginNameColumn] = Convert.DBNull;
            }

            /// <summary>
            /// Nullable like the other text columns; IsDataReceiverAddressNull distinguishes a
            /// missing value from an empty string, which is stored as text.
            /// </summary>
            public string DataReceiverAddress
            {
                get { return (string)this[this.tablePersonalDataDisclosures.DataReceiverAddressColumn]; }
                set { this[this.tablePersonalDataDisclosures.DataReceiverAddressColumn] = value; }
            }

            public bool IsDataReceiverAddressNull()
            {
                return this.IsNull(this.tablePersonalDataDisclosures.DataReceiverAddressColumn);
            }

            public void SetDataReceiverAddressNull()
            {
                this[this.tablePersonalDataDisclosures.DataReceiverAddressColumn] = Convert.DBNull;
            }

            public string DataReceiverName
            {
                get { return (string)this[this.tablePersonalDataDisclosures.DataReceiverNameColumn]; }
                set { this[this.tablePersonalDataDisclosures.DataReceiverNameColumn] = value; }
            }

            public bool IsDataReceiverNameNull()
            {
                return this.IsNull(this.tablePersonalDataDisclosures.DataReceiverNameColumn);
            }

            public void SetDataReceiverNameNull()
            {
                this[this.tablePersonalDataDisclosures.DataReceiverNameColumn] = Convert.DBNull;
            }

            /// <summary>
            /// Same DBNull rule as the other string columns: check IsDisclosedDataNull before
            /// reading.
            /// </summary>
            public string DisclosedData
            {
                get { return (string)this[this.tablePersonalDataDisclosures.DisclosedDataColumn]; }
                set { this[this.tablePersonalDataDisclosures.DisclosedDataColumn] = value; }
            }

            public bool IsDisclosedDataNull()
            {
                return this.IsNull(this.tablePersonalDataDisclosures.DisclosedDataColumn);
            }

            /// <summary>
            /// Stores DBNull, which is allowed here because DisclosedData is not among the required
            /// columns.
            /// </summary>
            public void SetDisclosedDataNull()
            {
                this[this.tablePersonalDataDisclosures.DisclosedDataColumn] = Convert.DBNull;
            }
        }

        [DALExtendedProp(DalManaged = true, Persistent = true, Owner = false, ProvideHistory = HistoryType.None, Synchronizable = false, Version = 1)]
        [Serializable]
        public partial class PersonsDataTable : DataTable, IEnumerable<PersonsRow>
        {
            /// <summary>
            /// This table holds only the two key columns, Id and Guid, with the same required and
            /// auto-number rules as the disclosures table.
            /// </summary>
            private DataColumn columnId;
            private DataColumn columnGuid;

            /// <summary>
            /// Name set before the columns, since DSPersonalDataDisclosures.InitVars finds this
            /// table by "Persons".
            /// </summary>
            public PersonsDataTable()
            {
                this.TableName = "Persons";
                this.BeginInit();
                this.InitClass();
                this.EndInit();
            }

            /// <summary>
            /// Base restores the columns; InitVars rebinds the two fields by name.
            /// </summary>
            protected PersonsDataTable(SerializationInfo info, StreamingContext context)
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

            public PersonsRow this[int index]
            {
                get { return (PersonsRow)this.Rows[index]; }
            }

            public void AddPersonsRow(PersonsRow row)
            {
                this.Rows.Add(row);
            }

            public PersonsRow NewPersonsRow()
            {
                return (PersonsRow)this.NewRow();
            }

            public void RemovePersonsRow(PersonsRow row)
            {
                this.Rows.Remove(row);
            }

            /// <summary>
            /// Primary key lookup on Id; null when no person row has that Id.
            /// </summary>
            public PersonsRow FindById(int Id)
            {
                return (PersonsRow)this.Rows.Find(new object[] { Id });
            }

            /// <summary>
            /// Clones the schema only and rebinds the column fields to the clone's columns.
            /// </summary>
            public override DataTable Clone()
            {
                PersonsDataTable cln = (PersonsDataTable)base.Clone();
                cln.InitVars();
                return cln;
            }

            protected override DataTable CreateInstance()
            {
                return new PersonsDataTable();
            }

            internal void InitVars()
            {
                this.columnId = this.Columns["Id"];
                this.columnGuid = this.Columns["Guid"];
            }

            private void InitClass()
            {
                this.columnId = new DataColumn("Id", typeof(int), null, MappingType.Element);
                this.Columns.Add(this.columnId);
                this.columnGuid = new DataColumn("Guid", typeof(Guid), null, MappingType.Element);
                this.Columns.Add(this.columnGuid);
                // Negative auto-number as in the disclosures table: new person rows get -1, -2, -3
                // and so on.
                this.columnId.AutoIncrement = true;
                this.columnId.AutoIncrementSeed = -1;
                this.columnId.AutoIncrementStep = -1;
                this.columnId.AllowDBNull = false;
                this.columnGuid.AllowDBNull = false;
                // Primary key on Id, needed by FindById.
                this.Constraints.Add(new UniqueConstraint("PK_Persons", new DataColumn[] { this.columnId }, true));
            }

            protected override DataRow NewRowFromBuilder(DataRowBuilder builder)
            {
                return new PersonsRow(builder);
            }

            protected override Type GetRowType()
            {
                return typeof(PersonsRow);
            }

            /// <summary>
            /// Yields rows including ones marked Deleted, whose fields cannot be read.
            /// </summary>
            public IEnumerator<PersonsRow> GetEnumerator()
            {
                foreach (DataRow row in this.Rows)
                    yield return (PersonsRow)row;
            }

            System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
            {
                return this.GetEnumerator();
            }
        }

        public partial class PersonsRow : DataRow
        {
            private PersonsDataTable tablePersons;

            /// <summary>
            /// Caches the owning PersonsDataTable for the column lookups of the properties.
            /// </summary>
            internal PersonsRow(DataRowBuilder rb)
                : base(rb)
            {
                this.tablePersons = (PersonsDataTable)this.Table;
            }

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
            /// Guid refuses DBNull and has no default, so it must be set before AddPersonsRow.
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

            /// <summary>
            /// The Guid column refuses DBNull, so the table rejects a row left in this state.
            /// </summary>
            public void SetGuidNull()
            {
                this[this.tablePersons.GuidColumn] = Convert.DBNull;
            }
        }
    }
}
