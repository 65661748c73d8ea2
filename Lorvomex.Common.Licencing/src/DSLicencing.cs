// Typed DataSet of the licences (Licences), written from what the code reads of it; its .xsd is lost.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Runtime.Serialization;
using Lorvomex.Common.Defs;

namespace Lorvomex.Common.Licencing
{
    [Serializable]
    [DesignerCategory("code")]
    public partial class DSLicencing : DataSet
    {
        /// <summary>
        /// Cached reference to the single "Licences" table; Clone calls InitVars to rebind it by
        /// name, so a copy's accessor points at the copy's own table and not at the original's.
        /// </summary>
        private LicencesDataTable tableLicences;

        /// <summary>
        /// The table is created here under the name "Licences", the same name InitVars looks up;
        /// renaming either side would leave the accessor null after a clone.
        /// </summary>
        public DSLicencing()
        {
            this.DataSetName = "DSLicencing";
            this.tableLicences = new LicencesDataTable();
            this.Tables.Add(this.tableLicences);
        }

        public LicencesDataTable Licences
        {
            get { return this.tableLicences; }
        }

        public override DataSet Clone()
        {
            DSLicencing cln = (DSLicencing)base.Clone();
            cln.InitVars();
            return cln;
        }

        internal void InitVars()
        {
            // A lookup by name: if the set has no table called "Licences", the field becomes null
            // and the Licences property returns null.
            this.tableLicences = (LicencesDataTable)this.Tables["Licences"];
        }

        [DALExtendedProp(DalManaged = true, Persistent = true, Owner = true, ProvideHistory = HistoryType.None, Synchronizable = false, Version = 1, AllowDBNullColumns = new string[] { "ActivationCode", "Licence" })]
        [Serializable]
        public partial class LicencesDataTable : DataTable, IEnumerable<LicencesRow>
        {
            // Column fields are cached so that the row accessors index by DataColumn instead of
            // looking columns up by name; InitClass sets them on a new table and InitVars sets
            // them on a cloned or deserialized one.
            private DataColumn columnID;
            private DataColumn columnGuid;
            private DataColumn columnLicenceNumber;
            private DataColumn columnActivationCode;
            private DataColumn columnHardKey;
            private DataColumn columnVisible;
            private DataColumn columnLicence;

            public LicencesDataTable()
            {
                this.TableName = "Licences";
                this.BeginInit();
                this.InitClass();
                this.EndInit();
            }

            // On deserialization the columns come from the serialized data and InitClass does not
            // run, so the fields must be rebound by name or every row accessor would index with a
            // null column.
            protected LicencesDataTable(SerializationInfo info, StreamingContext context)
                : base(info, context)
            {
                this.InitVars();
            }

            public DataColumn IDColumn
            {
                get { return this.columnID; }
            }

            public DataColumn GuidColumn
            {
                get { return this.columnGuid; }
            }

            public DataColumn LicenceNumberColumn
            {
                get { return this.columnLicenceNumber; }
            }

            public DataColumn ActivationCodeColumn
            {
                get { return this.columnActivationCode; }
            }

            public DataColumn HardKeyColumn
            {
                get { return this.columnHardKey; }
            }

            public DataColumn VisibleColumn
            {
                get { return this.columnVisible; }
            }

            public DataColumn LicenceColumn
            {
                get { return this.columnLicence; }
            }

            [Browsable(false)]
            public int Count
            {
                get { return this.Rows.Count; }
            }

            // Valid indexes run from 0 to Count - 1; any other index makes Rows throw. The cast
            // holds because NewRowFromBuilder creates every row as a LicencesRow.
            public LicencesRow this[int index]
            {
                get { return (LicencesRow)this.Rows[index]; }
            }

            // The row should come from NewLicencesRow of this table. The add fails if the row
            // belongs to another table, is already in this one, or has a null in a non-nullable
            // column.
            public void AddLicencesRow(LicencesRow row)
            {
                this.Rows.Add(row);
            }

            // NewRow ends in NewRowFromBuilder, which is why the cast to LicencesRow is valid. The
            // new row already carries the next negative ID from the auto-increment.
            public LicencesRow NewLicencesRow()
            {
                return (LicencesRow)this.NewRow();
            }

            public void RemoveLicencesRow(LicencesRow row)
            {
                // Rows.Remove takes the row out of the collection entirely rather than marking it
                // Deleted, so no deletion is left for change tracking to pick up.
                this.Rows.Remove(row);
            }

            public override DataTable Clone()
            {
                // The base clone builds its table through CreateInstance, which makes new column
                // objects, so the fields are rebound to the clone's columns.
                LicencesDataTable cln = (LicencesDataTable)base.Clone();
                cln.InitVars();
                return cln;
            }

            protected override DataTable CreateInstance()
            {
                return new LicencesDataTable();
            }

            internal void InitVars()
            {
                this.columnID = this.Columns["ID"];
                this.columnGuid = this.Columns["Guid"];
                this.columnLicenceNumber = this.Columns["LicenceNumber"];
                this.columnActivationCode = this.Columns["ActivationCode"];
                this.columnHardKey = this.Columns["HardKey"];
                this.columnVisible = this.Columns["Visible"];
                this.columnLicence = this.Columns["Licence"];
            }

            private void InitClass()
            {
                // Column order and types: ID int, Guid Guid, LicenceNumber string, ActivationCode
                // string, HardKey bool, Visible bool, Licence byte[].
                this.columnID = new DataColumn("ID", typeof(int), null, MappingType.Element);
                this.Columns.Add(this.columnID);
                this.columnGuid = new DataColumn("Guid", typeof(Guid), null, MappingType.Element);
                this.Columns.Add(this.columnGuid);
                this.columnLicenceNumber = new DataColumn("LicenceNumber", typeof(string), null, MappingType.Element);
                this.Columns.Add(this.columnLicenceNumber);
                this.columnActivationCode = new DataColumn("ActivationCode", typeof(string), null, MappingType.Element);
                this.Columns.Add(this.columnActivationCode);
                this.columnHardKey = new DataColumn("HardKey", typeof(bool), null, MappingType.Element);
                this.Columns.Add(this.columnHardKey);
                this.columnVisible = new DataColumn("Visible", typeof(bool), null, MappingType.Element);
                this.Columns.Add(this.columnVisible);
                this.columnLicence = new DataColumn("Licence", typeof(byte[]), null, MappingType.Element);
                this.Columns.Add(this.columnLicence);
                // IDs are generated downward from -1, so three new rows get -1, -2 and -3. IDs
                // made here are always negative and cannot equal any zero or positive ID a row
                // carries from elsewhere.
                this.columnID.AutoIncrement = true;
                this.columnID.AutoIncrementSeed = -1;
                this.columnID.AutoIncrementStep = -1;
                // Only ActivationCode and Licence are left nullable, which matches
                // AllowDBNullColumns on the table's attribute. A new row that leaves Guid,
                // LicenceNumber, HardKey or Visible unset is refused when it is added.
                this.columnID.AllowDBNull = false;
                this.columnGuid.AllowDBNull = false;
                this.columnLicenceNumber.AllowDBNull = false;
                this.columnHardKey.AllowDBNull = false;
                this.columnVisible.AllowDBNull = false;
                // The final true makes ID the table's primary key, so two rows with the same ID
                // cannot coexist.
                this.Constraints.Add(new UniqueConstraint("PK_Licences", new DataColumn[] { this.columnID }, true));
            }

            protected override DataRow NewRowFromBuilder(DataRowBuilder builder)
            {
                return new LicencesRow(builder);
            }

            protected override Type GetRowType()
            {
                return typeof(LicencesRow);
            }

            public IEnumerator<LicencesRow> GetEnumerator()
            {
                // Each row is cast as it is yielded. Changing Rows while the enumeration runs
                // makes the underlying enumerator throw.
                foreach (DataRow row in this.Rows)
                    yield return (LicencesRow)row;
            }

            // The non-generic enumerator delegates to the typed one, so foreach over either
            // interface yields the same LicencesRow objects.
            System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
            {
                return this.GetEnumerator();
            }
        }

        public partial class LicencesRow : DataRow
        {
            private LicencesDataTable tableLicences;

            internal LicencesRow(DataRowBuilder rb)
                : base(rb)
            {
                // The typed table is cached once when the row is built; every property below reads
                // its columns through it.
                this.tableLicences = (LicencesDataTable)this.Table;
            }

            public int ID
            {
                // The getters cast the raw value, so reading a column that holds DBNull throws
                // InvalidCastException. Call the matching Is...Null method first, above all for
                // ActivationCode and Licence, which allow null.
                get { return (int)this[this.tableLicences.IDColumn]; }
                set { this[this.tableLicences.IDColumn] = value; }
            }

            public bool IsIDNull()
            {
                return this.IsNull(this.tableLicences.IDColumn);
            }

            public void SetIDNull()
            {
                // ID, Guid, LicenceNumber, HardKey and Visible do not allow null, so a null set
                // through these Set...Null methods breaks the table's null rule and is refused.
                this[this.tableLicences.IDColumn] = Convert.DBNull;
            }

            public Guid Guid
            {
                get { return (Guid)this[this.tableLicences.GuidColumn]; }
                set { this[this.tableLicences.GuidColumn] = value; }
            }

            public bool IsGuidNull()
            {
                return this.IsNull(this.tableLicences.GuidColumn);
            }

            public void SetGuidNull()
            {
                this[this.tableLicences.GuidColumn] = Convert.DBNull;
            }

            public string LicenceNumber
            {
                get { return (string)this[this.tableLicences.LicenceNumberColumn]; }
                set { this[this.tableLicences.LicenceNumberColumn] = value; }
            }

            public bool IsLicenceNumberNull()
            {
                return this.IsNull(this.tableLicences.LicenceNumberColumn);
            }

            public void SetLicenceNumberNull()
            {
                this[this.tableLicences.LicenceNumberColumn] = Convert.DBNull;
            }

            public string ActivationCode
            {
                // ActivationCode may be null by schema. The cast throws on DBNull, so
                // IsActivationCodeNull must be checked before reading.
                get { return (string)this[this.tableLicences.ActivationCodeColumn]; }
                set { this[this.tableLicences.ActivationCodeColumn] = value; }
            }

            public bool IsActivationCodeNull()
            {
                return this.IsNull(this.tableLicences.ActivationCodeColumn);
            }

            public void SetActivationCodeNull()
            {
                this[this.tableLicences.ActivationCodeColumn] = Convert.DBNull;
            }

            public bool HardKey
            {
                get { return (bool)this[this.tableLicences.HardKeyColumn]; }
                set { this[this.tableLicences.HardKeyColumn] = value; }
            }

            public bool IsHardKeyNull()
            {
                return this.IsNull(this.tableLicences.HardKeyColumn);
            }

            public void SetHardKeyNull()
            {
                this[this.tableLicences.HardKeyColumn] = Convert.DBNull;
            }

            public bool Visible
            {
                get { return (bool)this[this.tableLicences.VisibleColumn]; }
                set { this[this.tableLicences.VisibleColumn] = value; }
            }

            public bool IsVisibleNull()
            {
                return this.IsNull(this.tableLicences.VisibleColumn);
            }

            public void SetVisibleNull()
            {
                this[this.tableLicences.VisibleColumn] = Convert.DBNull;
            }

            public byte[] Licence
            {
                // Licence holds the raw licence bytes and may be null by schema. The getter throws
                // on DBNull, so IsLicenceNull must be checked first.
                get { return (byte[])this[this.tableLicences.LicenceColumn]; }
                set { this[this.tableLicences.LicenceColumn] = value; }
            }

            public bool IsLicenceNull()
            {
                return this.IsNull(this.tableLicences.LicenceColumn);
            }

            public void SetLicenceNull()
            {
                this[this.tableLicences.LicenceColumn] = Convert.DBNull;
            }
        }
    }
}
