// Stand-in for the DevExpress WPF grid's event data (DevExpress.Xpf.Grid: CellValueChangedEventArgs,
// CustomColumnSortEventArgs): what a view tells when a cell's value has changed, and what a grid asks when a column
// is sorted in a custom way; LayoutChangedEventArgs: what a layout change of a grid touched.
using System.Windows;

namespace DevExpress.Xpf.Grid
{
    public delegate void CellValueChangedEventHandler(object sender, CellValueChangedEventArgs e);

    public class CellValueChangedEventArgs : RoutedEventArgs
    {
        public CellValueChangedEventArgs(RoutedEvent routedEvent, object source, object row, ColumnBase column, object value, object oldValue)
            : base(routedEvent, source)
        {
            Row = row;
            Column = column;
            Value = value;
            OldValue = oldValue;
        }

        public object Row { get; private set; }
        public ColumnBase Column { get; private set; }
        public object Value { get; private set; }
        public object OldValue { get; private set; }
    }

    public class LayoutChangedEventArgs : System.EventArgs
    {
        /// <summary>The kinds of layout change (column widths, order ...) the change made; empty when none.</summary>
        public System.Collections.ICollection LayoutChangedTypes { get; set; }
    }
}
