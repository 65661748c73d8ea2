// Stand-in for the DevExpress WPF grid's data controller (GridControl.DataController, DevExpress.Data.GroupRowInfo):
// replaces the controller over the rows of the grid's ItemsSource: the rows as a list, a list change notice for a row
// added to an observable ItemsSource, and the group rows (the stand-in groups no rows, so there are none).
using System.Collections;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.ComponentModel;
using System.Linq;
using DevExpress.Data;

namespace DevExpress.Data
{
    /// <summary>A group row of a grid: its handle and the value its rows share.</summary>
    public class GroupRowInfo
    {
        public GroupRowInfo(int handle, object groupValue)
        {
            Handle = handle;
            GroupValue = groupValue;
        }

        public int Handle { get; private set; }

        public object GroupValue { get; private set; }
    }
}

namespace DevExpress.Xpf.Grid
{
    /// <summary>The data controller of a grid, over the rows of its ItemsSource.</summary>
    public class GridDataController
    {
        private readonly DataControlBase grid;
        private INotifyCollectionChanged observed;
        private ListChangedEventHandler listChanged;

        internal GridDataController(DataControlBase grid)
        {
            this.grid = grid;
        }

        /// <summary>The rows of the grid, by list index.</summary>
        public IList ListSource
        {
            get { return grid.GetRows().ToList(); }
        }

        /// <summary>The group rows of the grid; the stand-in groups no rows.</summary>
        public IList<GroupRowInfo> GroupInfo
        {
            get { return new List<GroupRowInfo>(); }
        }

        /// <summary>Raised with ItemAdded when a row is added to an observable ItemsSource.</summary>
        public event ListChangedEventHandler ListChanged
        {
            add
            {
                listChanged += value;
                Observe();
            }
            remove { listChanged -= value; }
        }

        private void Observe()
        {
            var source = grid.ItemsSource as INotifyCollectionChanged;
            if (ReferenceEquals(source, observed)) return;
            if (observed != null) observed.CollectionChanged -= OnSourceChanged;
            observed = source;
            if (observed != null) observed.CollectionChanged += OnSourceChanged;
        }

        private void OnSourceChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            if (e.Action != NotifyCollectionChangedAction.Add || e.NewItems == null) return;
            for (int i = 0; i < e.NewItems.Count; i++)
            {
                listChanged?.Invoke(this, new ListChangedEventArgs(ListChangedType.ItemAdded, e.NewStartingIndex + i));
            }
        }
    }

    public partial class DataControlBase
    {
        private GridDataController dataController;

        public GridDataController DataController
        {
            get { return dataController ?? (dataController = new GridDataController(this)); }
        }
    }
}
