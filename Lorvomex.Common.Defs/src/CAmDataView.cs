/*
 * Exposes one DataTable to COM clients through IAmDataView, reading row and column counts, column
 * ordinals, column names, cell text and the table name from a single held table that ServedTable
 * can replace at any time. Each member first checks for a missing table. It reports that case, and
 * any bad index or failed lookup, as -1 for numbers and as the text NULL for strings, rather than
 * throwing.
 */
using System;
using System.Linq;
using System.Runtime.InteropServices;
using System.Data;

namespace Lorvomex.Common.Defs {
    [ComVisible(true)]
    [ProgId("LorvomexCOM.AmBasicDataView.20.0")]
    public class CAmDataView : IAmDataView {

        /// <summary>
        /// The only state. It may be null, and the parameterless constructor that COM activation
        /// needs leaves it null until ServedTable is set.
        /// </summary>
        private DataTable dt;

        public CAmDataView() : this(null) {}
        public CAmDataView(DataTable dt) {
            this.dt = dt;
        }

        public DataTable ServedTable {
            get {
                return dt;
            }
            set {
                dt = value;
            }
        }

        public int RowsCount {
            get {
                if (dt == null) {
                    // -1 marks that no table is held, which callers can tell apart from 0 for a
                    // table with no rows.
                    return -1;
                } else {
                    return dt.Rows.Count;
                }
            }
        }

        public int ColsCount {
            get {
                if (dt == null) {
                    return -1;
                } else {
                    return dt.Columns.Count;
                }
            }
        }

        public int ColumnIndex(string columnName) {
            if (dt == null) {
                return -1;
            } else {
                // The name indexer yields null for an unknown column, so reading Ordinal throws
                // and the catch maps that to -1, the same value as for a missing table.
                try {
                    return dt.Columns[columnName].Ordinal;
                } catch (Exception) {
                    return -1;
                }
            }
        }

        public string GetCell(int row, int column) {
            if (dt == null) {
                return "NULL";
            } else {
                try {
                    // Both indices are zero-based and checked against the current counts. For
                    // example, with 3 rows, row 3 fails row < 3 and the result is NULL. A database
                    // null in a cell converts to an empty string, not NULL.
                    if (row >= 0 && row < dt.Rows.Count && column >= 0 && column < dt.Columns.Count) {
                        return dt.Rows[row][column].ToString();
                    } else {
                        return "NULL";
                    }
                } catch (Exception) {
                    return "NULL";
                }
            }
        }

        public string ColumnName(int columnIndex) {
            if (dt == null) {
                return "NULL";
            } else {
                try {
                    // An index outside 0 to ColsCount-1 makes the indexer throw, and the catch
                    // turns that into NULL.
                    return dt.Columns[columnIndex].ColumnName;
                } catch (Exception) {
                    return "NULL";
                }
            }
        }

        public string Name {
            get {
                if (dt == null) {
                    return "NULL";
                } else {
                    return dt.TableName;
                }
            }
        }

    }
}
