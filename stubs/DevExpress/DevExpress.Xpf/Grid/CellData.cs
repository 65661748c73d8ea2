// Stand-in for the DevExpress WPF grid's cell and row data (DevExpress.Xpf.Grid: RowData, GridCellData,
// EditGridCellData, CellEditor, LightweightCellEditor): replaces the objects a grid gives its cell templates and cell
// editors as DataContext: the row object, the column and the cell's value (read and written through the row).
using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;

namespace DevExpress.Xpf.Grid
{
    /// <summary>A row of a grid: the row object of its ItemsSource.</summary>
    public partial class RowData : DependencyObject
    {
        public static readonly DependencyProperty RowProperty = DependencyProperty.Register("Row", typeof(object), typeof(RowData), new PropertyMetadata(null));

        public object Row
        {
            get { return GetValue(RowProperty); }
            set { SetValue(RowProperty, value); }
        }
    }

    /// <summary>A cell of a grid: its row and column; Value reads and writes the column's field of the row.</summary>
    public class GridCellData : DependencyObject
    {
        public GridCellData(RowData rowData, ColumnBase column)
        {
            RowData = rowData;
            Column = column;
        }

        public RowData RowData { get; private set; }

        public ColumnBase Column { get; private set; }

        public object Row
        {
            get { return RowData?.Row; }
        }

        public object Value
        {
            get
            {
                PropertyDescriptor descriptor = Field;
                return descriptor == null ? null : descriptor.GetValue(Row);
            }
            set
            {
                PropertyDescriptor descriptor = Field;
                if (descriptor != null && !descriptor.IsReadOnly) descriptor.SetValue(Row, value);
            }
        }

        private PropertyDescriptor Field
        {
            get { return Row == null || Column == null ? null : TypeDescriptor.GetProperties(Row).Find(Column.FieldName, false); }
        }
    }

    /// <summary>The cell data of a cell being edited.</summary>
    public class EditGridCellData : GridCellData
    {
        public EditGridCellData(RowData rowData, ColumnBase column)
            : base(rowData, column)
        {
        }
    }

    /// <summary>The element that shows or edits a cell; its DataContext is the cell's data.</summary>
    public class CellEditor : ContentControl
    {
        public GridCellData CellData
        {
            get { return DataContext as GridCellData; }
        }

        public ColumnBase Column
        {
            get { return CellData?.Column; }
        }
    }

    public class LightweightCellEditor : CellEditor
    {
        /// <summary>The row of the cell.</summary>
        public RowData RowData
        {
            get { return CellData?.RowData; }
        }
    }
}
