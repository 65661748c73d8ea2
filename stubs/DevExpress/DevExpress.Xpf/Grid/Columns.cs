// Stand-in for the DevExpress WPF grid columns (DevExpress.Xpf.Grid: BaseColumn, ColumnBase, GridColumn): replaces
// them with FrameworkContentElements (so they carry a DataContext) holding the bound field, header, visibility,
// order, width, the editor settings and the read-only flag.
using System.Windows;
using DevExpress.Xpf.Editors.Settings;

namespace DevExpress.Xpf.Grid
{
    public abstract partial class BaseColumn : FrameworkContentElement
    {
        public static readonly DependencyProperty HeaderProperty = DependencyProperty.Register("Header", typeof(object), typeof(BaseColumn), new PropertyMetadata(null));
        public static readonly DependencyProperty VisibleProperty = DependencyProperty.Register("Visible", typeof(bool), typeof(BaseColumn), new PropertyMetadata(true));
        public static readonly DependencyProperty VisibleIndexProperty = DependencyProperty.Register("VisibleIndex", typeof(int), typeof(BaseColumn), new PropertyMetadata(-1));
        public static readonly DependencyProperty HeaderToolTipProperty = DependencyProperty.Register("HeaderToolTip", typeof(object), typeof(BaseColumn), new PropertyMetadata(null));
        public static readonly DependencyProperty WidthProperty = DependencyProperty.Register("Width", typeof(double), typeof(BaseColumn), new PropertyMetadata(double.NaN));

        public object Header
        {
            get { return GetValue(HeaderProperty); }
            set { SetValue(HeaderProperty, value); }
        }

        public object HeaderToolTip
        {
            get { return GetValue(HeaderToolTipProperty); }
            set { SetValue(HeaderToolTipProperty, value); }
        }

        /// <summary>The column's place among the visible columns of its grid; -1 when hidden.</summary>
        public int ActualVisibleIndex
        {
            get
            {
                var view = (this as GridColumn)?.OwnerControl?.View as GridViewBase;
                return view == null || !Visible ? -1 : view.VisibleColumns.IndexOf((GridColumn)this);
            }
        }

        public bool Visible
        {
            get { return (bool)GetValue(VisibleProperty); }
            set { SetValue(VisibleProperty, value); }
        }

        public int VisibleIndex
        {
            get { return (int)GetValue(VisibleIndexProperty); }
            set { SetValue(VisibleIndexProperty, value); }
        }

        public double Width
        {
            get { return (double)GetValue(WidthProperty); }
            set { SetValue(WidthProperty, value); }
        }
    }

    public abstract partial class ColumnBase : BaseColumn
    {
        public static readonly DependencyProperty FieldNameProperty = DependencyProperty.Register("FieldName", typeof(string), typeof(ColumnBase), new PropertyMetadata(string.Empty));
        public static readonly DependencyProperty EditSettingsProperty = DependencyProperty.Register("EditSettings", typeof(BaseEditSettings), typeof(ColumnBase), new PropertyMetadata(null));
        public static readonly DependencyProperty ShowInColumnChooserProperty = DependencyProperty.Register("ShowInColumnChooser", typeof(bool), typeof(ColumnBase), new PropertyMetadata(true));
        public static readonly DependencyProperty ColumnFilterModeProperty = DependencyProperty.Register("ColumnFilterMode", typeof(ColumnFilterMode), typeof(ColumnBase), new PropertyMetadata(ColumnFilterMode.Value));
        public static readonly DependencyProperty CellTemplateProperty = DependencyProperty.Register("CellTemplate", typeof(DataTemplate), typeof(ColumnBase), new PropertyMetadata(null));
        public static readonly DependencyProperty ReadOnlyProperty = DependencyProperty.Register("ReadOnly", typeof(bool), typeof(ColumnBase), new PropertyMetadata(false));

        public string FieldName
        {
            get { return (string)GetValue(FieldNameProperty); }
            set { SetValue(FieldNameProperty, value); }
        }

        public BaseEditSettings EditSettings
        {
            get { return (BaseEditSettings)GetValue(EditSettingsProperty); }
            set { SetValue(EditSettingsProperty, value); }
        }

        public bool ShowInColumnChooser
        {
            get { return (bool)GetValue(ShowInColumnChooserProperty); }
            set { SetValue(ShowInColumnChooserProperty, value); }
        }

        public ColumnFilterMode ColumnFilterMode
        {
            get { return (ColumnFilterMode)GetValue(ColumnFilterModeProperty); }
            set { SetValue(ColumnFilterModeProperty, value); }
        }

        public DataTemplate CellTemplate
        {
            get { return (DataTemplate)GetValue(CellTemplateProperty); }
            set { SetValue(CellTemplateProperty, value); }
        }

        /// <summary>The type of the bound field in the grid's rows (from the first row); null when unknown.</summary>
        public System.Type FieldType
        {
            // This stub reads the type from the grid's first row, so a grid with no rows gives
            // null; DevExpress takes the type from the data source's property descriptors, so it
            // does not need a row.
            get
            {
                object row = OwnerControl?.GetRow(0);
                return row == null ? null : System.ComponentModel.TypeDescriptor.GetProperties(row).Find(FieldName, false)?.PropertyType;
            }
        }

        public bool ReadOnly
        {
            get { return (bool)GetValue(ReadOnlyProperty); }
            set { SetValue(ReadOnlyProperty, value); }
        }

        /// <summary>The grid that holds the column.</summary>
        public DataControlBase OwnerControl { get; internal set; }
    }

    public class GridColumn : ColumnBase
    {
        /// <summary>Whether the column header shows a check box that checks or clears the whole column.</summary>
        public bool ShowCheckBoxInHeader { get; set; }

        public static readonly DependencyProperty AutoFilterValueProperty = DependencyProperty.Register("AutoFilterValue", typeof(object), typeof(GridColumn),
            new FrameworkPropertyMetadata(null, FrameworkPropertyMetadataOptions.BindsTwoWayByDefault));

        /// <summary>The value typed into the column's auto-filter cell; null when none.</summary>
        public object AutoFilterValue
        {
            get { return GetValue(AutoFilterValueProperty); }
            set { SetValue(AutoFilterValueProperty, value); }
        }

        /// <summary>Whether the column has a filter (its auto-filter value).</summary>
        public bool IsFiltered
        {
            // This stub counts only the auto-filter value; DevExpress also reports a column as
            // filtered when FilterCriteria filters its field in other ways, such as through the
            // filter editor.
            get { return AutoFilterValue != null && !string.Empty.Equals(AutoFilterValue); }
        }
    }
}
