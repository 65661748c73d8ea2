/*
 * Wraps a DataTable so COM callers can read counts, cells, column names and the table name through
 * IAmDataView. No accessor throws: a missing table, an unknown name or a bad index gives -1 for
 * numbers and the text "NULL" for strings. A caller therefore sees a missing table as -1 rows,
 * which differs from an empty table's 0.
 */
using System;
using System.Runtime.InteropServices;
using Lorvomex.Common.Defs;
using System.Data;


namespace Lorvomex.Common.ObjectModel
{
    [ComVisible(false)]
    class AmDataView : SCOMPublicObject, IAmDataView
    {
        private DataTable dt;
        public AmDataView()
        {
            dt = new DataTable("AmDataViewNotSet");
        }
        /// <summary>
        /// If copyFromObj is null, dt stays null and every accessor returns its sentinel. Otherwise
        /// only the reference is assigned, so both views serve the same DataTable instance.
        /// </summary>
        public AmDataView(IAmDataView copyFromObj)
        {
            if (copyFromObj != null && copyFromObj != null)
            {
                this.ServedTable =
                    ((AmDataView)copyFromObj).ServedTable;
            }
        }
        public AmDataView(DataTable dt)
        {
            this.dt = dt;
        }
        public DataTable ServedTable
        {
            get { return dt; }
            set { dt = value; }
        }
        public int RowsCount
        {
            get { 
                if(dt == null)
                    return -1;
                return dt.Rows.Count;
            }
        }
        public int ColsCount
        {
            get {
                if (dt == null)
                    return -1;
                return dt.Columns.Count; 
            }
        }
        public int ColumnIndex(string columnName)
        {
            if (dt == null)
                return -1;
            // The string indexer of DataColumnCollection returns null for an unknown name, so
            // reading Ordinal throws and the catch turns that into -1.
            try
            {
                return dt.Columns[columnName].Ordinal;
            }
            catch (Exception)
            {
                return -1;
            }
        }
        public string GetCell(int row, int column)
        {
            if (dt == null)
                return "NULL";
            try
            {
                // Bounds are checked before indexing, so row 3 in a 3-row table gives "NULL". A
                // DBNull cell converts to an empty string, not "NULL".
                if (row >= 0 && row < dt.Rows.Count
                    && column >= 0 && column < dt.Columns.Count)
                    return dt.Rows[row][column].ToString();
                else
                    return "NULL";
            }
            catch (Exception)
            {
                return "NULL";
            }
        }

        public string ColumnName(int columnIndex)
        {
            if (dt == null)
                return "NULL";
            try
            {
                // The integer indexer throws for an index outside 0..Count-1, and the catch maps
                // this to "NULL".
                return dt.Columns[columnIndex].ColumnName;
                
            }
            catch (Exception)
            {
                return "NULL";
            }
        }

        public string Name
        {
            get 
            {
                if (dt == null)
                    return "NULL";
                // A view made with the parameterless constructor reports "AmDataViewNotSet" here
                // until another table is assigned to ServedTable.
                return dt.TableName;
            }
        }
    }

}
