using DevExpress.Xpf.Grid;

namespace PrilaDex.Common.Wpf.Extensions
{
    public static class RowDataExtensions
    {
        /// <summary>
        /// True for the data of a group row, false for a data row.
        /// </summary>
        public static bool IsGroupRow(this RowData rowData)
        {
            return rowData is GroupRowData;
        }
    }
}
