// Stand-in for DevExpress WPF grid members whose types DevExpress shares with its WinForms suite (DevExpress.Data,
// DevExpress.Utils, DevExpress.XtraGrid; here from the WinForms stand-in, stubs/DevExpress/DevExpress.Win):
// a column's sort mode and edit permission, and the custom-sort event of the grid.
// Built only when the WinForms stand-in is present (see DevExpress.Xpf.csproj).
using System.Windows;
using DevExpress.Data;
using DevExpress.Utils;
using DevExpress.XtraGrid;

namespace DevExpress.Xpf.Grid
{
    public partial class ColumnBase
    {
        public static readonly DependencyProperty SortModeProperty = DependencyProperty.Register("SortMode", typeof(ColumnSortMode), typeof(ColumnBase), new PropertyMetadata(ColumnSortMode.Default));
        public static readonly DependencyProperty AllowEditingProperty = DependencyProperty.Register("AllowEditing", typeof(DefaultBoolean), typeof(ColumnBase), new PropertyMetadata(DefaultBoolean.Default));

        /// <summary>What the column's rows are sorted by (value, display text, or the grid's CustomColumnSort).</summary>
        public ColumnSortMode SortMode
        {
            get { return (ColumnSortMode)GetValue(SortModeProperty); }
            set { SetValue(SortModeProperty, value); }
        }

        /// <summary>Whether the column's cells can be edited; Default leaves it to the view's AllowEditing.</summary>
        public DefaultBoolean AllowEditing
        {
            get { return (DefaultBoolean)GetValue(AllowEditingProperty); }
            set { SetValue(AllowEditingProperty, value); }
        }
    }

    public delegate void CustomColumnSortEventHandler(object sender, CustomColumnSortEventArgs e);

    /// <summary>Asks for the order of two rows in a column sorted with SortMode Custom: Result below, equal to or above
    /// zero (with Handled set); the stand-in grid does not sort rows itself, so it does not raise it.</summary>
    public class CustomColumnSortEventArgs : RoutedEventArgs
    {
        public CustomColumnSortEventArgs(RoutedEvent routedEvent, object source, ColumnBase column, object row1, object row2, object value1, object value2, ColumnSortOrder sortOrder)
            : base(routedEvent, source)
        {
            Column = column;
            Row1 = row1;
            Row2 = row2;
            Value1 = value1;
            Value2 = value2;
            SortOrder = sortOrder;
        }

        public ColumnBase Column { get; private set; }
        public object Row1 { get; private set; }
        public object Row2 { get; private set; }
        public object Value1 { get; private set; }
        public object Value2 { get; private set; }
        public ColumnSortOrder SortOrder { get; private set; }
        public int Result { get; set; }
    }

    public partial class GridControl
    {
        public static readonly RoutedEvent CustomColumnSortEvent = EventManager.RegisterRoutedEvent("CustomColumnSort", RoutingStrategy.Direct, typeof(CustomColumnSortEventHandler), typeof(GridControl));

        public event CustomColumnSortEventHandler CustomColumnSort
        {
            add { AddHandler(CustomColumnSortEvent, value); }
            remove { RemoveHandler(CustomColumnSortEvent, value); }
        }
    }
}
