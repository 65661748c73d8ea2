// Stand-in for DevExpress.Xpf.Grid GridControl.SortInfo / FilterCriteria and GridSortInfo (DevExpress WPF grid):
// the grid's sort columns (by field name and order) and its filter as a criteria operator.
using System.Collections.ObjectModel;
using System.ComponentModel;
using DevExpress.Data.Filtering;

namespace DevExpress.Xpf.Grid
{
    public partial class GridControl
    {
        private readonly GridSortInfoCollection sortInfo = new GridSortInfoCollection();

        /// <summary>The columns the rows are sorted by, in order.</summary>
        public GridSortInfoCollection SortInfo
        {
            get { return sortInfo; }
        }

        /// <summary>The filter of the rows; null when they are not filtered.</summary>
        public CriteriaOperator FilterCriteria { get; set; }
    }

    public class GridSortInfoCollection : ObservableCollection<GridSortInfo>
    {
    }

    public class GridSortInfo
    {
        public GridSortInfo()
        {
        }

        public GridSortInfo(string fieldName, ListSortDirection sortOrder)
        {
            FieldName = fieldName;
            SortOrder = sortOrder;
        }

        public string FieldName { get; set; }

        public ListSortDirection SortOrder { get; set; }
    }
}
