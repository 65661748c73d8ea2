// Typed DataSet of the DAL configuration entries (table ConfigData), written from what the code reads of it; its .xsd is lost.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Runtime.Serialization;
using Lorvomex.Common.Defs;

namespace Lorvomex.Common.DAL.Validation
{
    [Serializable]
    [DesignerCategory("code")]
    public partial class DSConfigData : DataSet
    {
        /// <summary>
        /// Cached reference to the single table. Clone and InitVars re-point it after the Tables
        /// collection is rebuilt.
        /// </summary>
        private ConfigDataDataTable tableConfigData;

        public DSConfigData()
        {
            this.DataSetName = "DSConfigData";
            // The table builds its own columns and primary key in its constructor, so the DataSet
            // only has to register it under its fixed name.
            this.tableConfigData = new ConfigDataDataTable();
            this.Tables.Add(this.tableConfigData);
        }

        public ConfigDataDataTable ConfigData
        {
            get { return this.tableConfigData; }
        }

        public override DataSet Clone()
        {
            // The base clone copies the schema into a new instance, so the cached table field is
            // looked up again in that instance's Tables collection. Without this step the
            // ConfigData property would not match the clone's own table.
            DSConfigData cln = (DSConfigData)base.Clone();
            cln.InitVars();
            return cln;
        }

        internal void InitVars()
        {
            // Looked up by name. If no table named "ConfigData" exists, the field becomes null and
            // ConfigData returns null.
            this.tableConfigData = (ConfigDataDataTable)this.Tables["ConfigData"];
        }

        [DALExtendedProp(DalManaged = true, Persistent = true, Owner = true, ProvideHistory = HistoryType.None, Synchronizable = false, Version = 1, AllowDBNullColumns = new string[] { "BinaryData" })]
        [Serializable]
        public partial class ConfigDataDataTable : DataTable, IEnumerable<ConfigDataRow>
        {
            private DataColumn columnGuid;
            private DataColumn columnName;
            private DataColumn columnBinaryData;

            public ConfigDataDataTable()
            {
                this.TableName = "ConfigData";
                // InitClass runs between BeginInit and EndInit, so the columns and constraint are
                // set up as one initialization step.
                this.BeginInit();
                this.InitClass();
                this.EndInit();
            }

            protected ConfigDataDataTable(SerializationInfo info, StreamingContext context)
                : base(info, context)
            {
                // The base constructor restores the columns from the serialized data, so the
                // cached column fields are bound again by name instead of being created anew.
                this.InitVars();
            }

            public DataColumn GuidColumn
            {
                get { return this.columnGuid; }
            }

            public DataColumn NameColumn
            {
                get { return this.columnName; }
            }

            public DataColumn BinaryDataColumn
            {
                get { return this.columnBinaryData; }
            }

            // Hidden from designers and PropertyGrid. It returns the same number as Rows.Count.
            [Browsable(false)]
            public int Count
            {
                get { return this.Rows.Count; }
            }

            public ConfigDataRow this[int index]
            {
                // An index outside 0..Count-1 throws from Rows before the cast is reached.
                get { return (ConfigDataRow)this.Rows[index]; }
            }

            // Adding a row whose Guid repeats an existing one breaks PK_ConfigData and throws. A
            // row with a null Guid or Name is rejected by the not-null rules.
            public void AddConfigDataRow(ConfigDataRow row)
            {
                this.Rows.Add(row);
            }

            public ConfigDataRow NewConfigDataRow()
            {
                return (ConfigDataRow)this.NewRow();
            }

            public void RemoveConfigDataRow(ConfigDataRow row)
            {
                this.Rows.Remove(row);
            }

            public override DataTable Clone()
            {
                ConfigDataDataTable cln = (ConfigDataDataTable)base.Clone();
                cln.InitVars();
                return cln;
            }

            protected override DataTable CreateInstance()
            {
                // DataTable.Clone and Copy create the new table through this method, so they
                // produce a ConfigDataDataTable and not a plain DataTable.
                return new ConfigDataDataTable();
            }

            internal void InitVars()
            {
                this.columnGuid = this.Columns["Guid"];
                this.columnName = this.Columns["Name"];
                this.columnBinaryData = this.Columns["BinaryData"];
            }

            private void InitClass()
            {
                this.columnGuid = new DataColumn("Guid", typeof(Guid), null, MappingType.Element);
                this.Columns.Add(this.columnGuid);
                this.columnName = new DataColumn("Name", typeof(string), null, MappingType.Element);
                this.Columns.Add(this.columnName);
                // BinaryData is the only column left nullable, which matches the
                // AllowDBNullColumns entry in the attribute on this class.
                this.columnBinaryData = new DataColumn("BinaryData", typeof(byte[]), null, MappingType.Element);
                this.Columns.Add(this.columnBinaryData);
                this.columnGuid.AllowDBNull = false;
                this.columnName.AllowDBNull = false;
                // The true argument makes the unique constraint on Guid the table's primary key,
                // so Rows.Find works on Guid values.
                this.Constraints.Add(new UniqueConstraint("PK_ConfigData", new DataColumn[] { this.columnGuid }, true));
            }

            protected override DataRow NewRowFromBuilder(DataRowBuilder builder)
            {
                // This override is why NewRow and NewConfigDataRow produce ConfigDataRow
                // instances, and why the casts in the indexer and the enumerator hold.
                return new ConfigDataRow(builder);
            }

            protected override Type GetRowType()
            {
                return typeof(ConfigDataRow);
            }

            public IEnumerator<ConfigDataRow> GetEnumerator()
            {
                // Rows are yielded lazily and cast one by one, so the enumeration reads the Rows
                // collection as it is at each step.
                foreach (DataRow row in this.Rows)
                    yield return (ConfigDataRow)row;
            }

            System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
            {
                return this.GetEnumerator();
            }
        }

        public partial class ConfigDataRow : DataRow
        {
            private ConfigDataDataTable tableConfigData;

            internal ConfigDataRow(DataRowBuilder rb)
                : base(rb)
            {
                // The owning table is cached once, so every typed property below reaches its
                // column through that table's fields.
                this.tableConfigData = (ConfigDataDataTable)this.Table;
            }

            public Guid Guid
            {
                // The cast throws if the cell holds DBNull, so check IsGuidNull first on rows that
                // may be incomplete.
                get { return (Guid)this[this.tableConfigData.GuidColumn]; }
                set { this[this.tableConfigData.GuidColumn] = value; }
            }

            public bool IsGuidNull()
            {
                return this.IsNull(this.tableConfigData.GuidColumn);
            }

            public void SetGuidNull()
            {
                // Guid is declared AllowDBNull false in InitClass, so a row left in this state
                // fails the table's not-null rule.
                this[this.tableConfigData.GuidColumn] = Convert.DBNull;
            }

            public string Name
            {
                get { return (string)this[this.tableConfigData.NameColumn]; }
                set { this[this.tableConfigData.NameColumn] = value; }
            }

            public bool IsNameNull()
            {
                return this.IsNull(this.tableConfigData.NameColumn);
            }

            public void SetNameNull()
            {
                // Name is also declared non-nullable, so the same not-null rule applies as for
                // SetGuidNull.
                this[this.tableConfigData.NameColumn] = Convert.DBNull;
            }

            public byte[] BinaryData
            {
                // BinaryData may legitimately be DBNull, and the cast then throws. Callers should
                // test IsBinaryDataNull before reading it.
                get { return (byte[])this[this.tableConfigData.BinaryDataColumn]; }
                set { this[this.tableConfigData.BinaryDataColumn] = value; }
            }

            public bool IsBinaryDataNull()
            {
                return this.IsNull(this.tableConfigData.BinaryDataColumn);
            }

            public void SetBinaryDataNull()
            {
                this[this.tableConfigData.BinaryDataColumn] = Convert.DBNull;
            }
        }
    }
}
