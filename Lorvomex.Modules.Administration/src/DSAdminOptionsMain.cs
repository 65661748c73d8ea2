/*
 * A typed DataSet with one table, KeyValues, whose four string columns are keyed by Id. The
 * dataset creates the table and exposes it through KeyValues. The table makes its rows
 * KeyValuesRow objects by overriding the row type and the row builder, so rows from NewRow, Find
 * and the indexer can be cast to that type. The deserialization constructors link the fields again
 * by looking the table and columns up by name.
 */
using System;
using System.Data;
using System.Runtime.Serialization;

namespace Lorvomex.Modules.Administration
{
    /// <summary>
    /// Data of the administration settings page (AdminOptionsMain): one KeyValues row per setting.
    /// </summary>
    /// <remarks>
    /// Typed DataSet written again in C# (its .xsd is lost) from what AdminOptionsMainSupplier reads and
    /// writes: table KeyValues with the columns Name (caption), Value, Id (the configuration entry,
    /// primary key) and ButtonText (caption of the page's choose button).
    /// </remarks>
    [Serializable]
    public class DSAdminOptionsMain : DataSet
    {
        private KeyValuesDataTable tableKeyValues;

        public DSAdminOptionsMain()
        {
            this.DataSetName = "DSAdminOptionsMain";
            this.tableKeyValues = new KeyValuesDataTable();
            // Every dataset built with this constructor holds the table, so KeyValues is not null
            // for it.
            this.Tables.Add(this.tableKeyValues);
        }

        protected DSAdminOptionsMain(SerializationInfo info, StreamingContext context) : base(info, context)
        {
            // The as cast leaves the field null when the restored table is not a
            // KeyValuesDataTable.
            this.tableKeyValues = this.Tables["KeyValues"] as KeyValuesDataTable;
        }

        public KeyValuesDataTable KeyValues
        {
            get { return this.tableKeyValues; }
        }

        [Serializable]
        public class KeyValuesDataTable : DataTable
        {
            private DataColumn columnName;
            private DataColumn columnValue;
            private DataColumn columnId;
            private DataColumn columnButtonText;

            public KeyValuesDataTable() : base("KeyValues")
            {
                this.columnName = new DataColumn("Name", typeof(string));
                this.columnValue = new DataColumn("Value", typeof(string));
                this.columnId = new DataColumn("Id", typeof(string));
                this.columnButtonText = new DataColumn("ButtonText", typeof(string));
                this.Columns.AddRange(new DataColumn[] { this.columnName, this.columnValue, this.columnId, this.columnButtonText });
                // Id must be unique and non-null in each row; adding a row with an existing Id
                // throws ConstraintException, and FindById relies on this key.
                this.PrimaryKey = new DataColumn[] { this.columnId };
            }

            protected KeyValuesDataTable(SerializationInfo info, StreamingContext context) : base(info, context)
            {
                this.columnName = this.Columns["Name"];
                this.columnValue = this.Columns["Value"];
                this.columnId = this.Columns["Id"];
                this.columnButtonText = this.Columns["ButtonText"];
            }

            public DataColumn NameColumn { get { return this.columnName; } }
            public DataColumn ValueColumn { get { return this.columnValue; } }
            public DataColumn IdColumn { get { return this.columnId; } }
            public DataColumn ButtonTextColumn { get { return this.columnButtonText; } }

            /// <summary>
            /// Valid for 0 to Rows.Count - 1; outside that range Rows throws
            /// IndexOutOfRangeException.
            /// </summary>
            public KeyValuesRow this[int index]
            {
                get { return (KeyValuesRow)this.Rows[index]; }
            }

            public KeyValuesRow AddKeyValuesRow(string Name, string Value, string Id, string ButtonText)
            {
                KeyValuesRow row = (KeyValuesRow)this.NewRow();
                // Values are assigned by column position, so this order must match the AddRange
                // order in the constructor; for example, ("Caption", "v", "k1", "Choose") puts
                // "k1" into Id.
                row.ItemArray = new object[] { Name, Value, Id, ButtonText };
                this.Rows.Add(row);
                return row;
            }

            public KeyValuesRow FindById(string Id)
            {
                // Returns null when no row has that Id.
                return (KeyValuesRow)this.Rows.Find(new object[] { Id });
            }

            protected override Type GetRowType()
            {
                return typeof(KeyValuesRow);
            }

            /// <summary>
            /// NewRow goes through this override, which is why the casts in AddKeyValuesRow and the
            /// indexer hold.
            /// </summary>
            protected override DataRow NewRowFromBuilder(DataRowBuilder builder)
            {
                return new KeyValuesRow(builder);
            }

            /// <summary>
            /// Clone and Copy create the new table through this method, so copies keep the typed
            /// table.
            /// </summary>
            protected override DataTable CreateInstance()
            {
                return new KeyValuesDataTable();
            }
        }

        public class KeyValuesRow : DataRow
        {
            private readonly KeyValuesDataTable tableKeyValues;

            internal KeyValuesRow(DataRowBuilder rb) : base(rb)
            {
                // Each row keeps its table so that its properties can reach the column objects.
                this.tableKeyValues = (KeyValuesDataTable)this.Table;
            }

            public string Name
            {
                // A new row holds DBNull in each column until it is set, and reading a DBNull cell
                // throws InvalidCastException because DBNull is not a string.
                get { return (string)this[this.tableKeyValues.NameColumn]; }
                set { this[this.tableKeyValues.NameColumn] = value; }
            }

            public string Value
            {
                get { return (string)this[this.tableKeyValues.ValueColumn]; }
                set { this[this.tableKeyValues.ValueColumn] = value; }
            }

            public string Id
            {
                get { return (string)this[this.tableKeyValues.IdColumn]; }
                set { this[this.tableKeyValues.IdColumn] = value; }
            }

            public string ButtonText
            {
                get { return (string)this[this.tableKeyValues.ButtonTextColumn]; }
                set { this[this.tableKeyValues.ButtonTextColumn] = value; }
            }
        }
    }
}
