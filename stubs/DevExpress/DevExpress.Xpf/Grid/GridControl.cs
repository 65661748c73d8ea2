// Stand-in for DevExpress.Xpf.Grid.DataControlBase and GridControl (DevExpress WPF grid): replaces the DevExpress data
// grid with a WPF Control that holds the rows (ItemsSource), the columns, the view (TableView, set as its logical
// child), the current and selected items and the current column, and saves/restores the column layout as XML.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.IO;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Xml.Linq;
using DevExpress.Xpf.Core.Serialization;

namespace DevExpress.Xpf.Grid
{
    public partial class DataControlBase : Control
    {
        public static readonly DependencyProperty ItemsSourceProperty = DependencyProperty.Register("ItemsSource", typeof(object), typeof(DataControlBase), new PropertyMetadata(null));

        public static readonly DependencyProperty CurrentItemProperty = DependencyProperty.Register("CurrentItem", typeof(object), typeof(DataControlBase),
            new FrameworkPropertyMetadata(null, FrameworkPropertyMetadataOptions.BindsTwoWayByDefault, (d, e) => ((DataControlBase)d).OnCurrentItemChanged(e.OldValue, e.NewValue)));

        public static readonly DependencyProperty SelectedItemProperty = DependencyProperty.Register("SelectedItem", typeof(object), typeof(DataControlBase),
            new FrameworkPropertyMetadata(null, FrameworkPropertyMetadataOptions.BindsTwoWayByDefault));

        public static readonly DependencyProperty CurrentColumnProperty = DependencyProperty.Register("CurrentColumn", typeof(GridColumn), typeof(DataControlBase),
            new FrameworkPropertyMetadata(null, FrameworkPropertyMetadataOptions.BindsTwoWayByDefault));

        public static readonly DependencyProperty ViewProperty = DependencyProperty.Register("View", typeof(DataViewBase), typeof(DataControlBase),
            new PropertyMetadata(null, (d, e) => ((DataControlBase)d).OnViewChanged((DataViewBase)e.OldValue, (DataViewBase)e.NewValue)));

        public static readonly DependencyProperty FilterStringProperty = DependencyProperty.Register("FilterString", typeof(string), typeof(DataControlBase),
            new FrameworkPropertyMetadata(string.Empty, FrameworkPropertyMetadataOptions.BindsTwoWayByDefault));

        public static readonly RoutedEvent CurrentItemChangedEvent = EventManager.RegisterRoutedEvent("CurrentItemChanged", RoutingStrategy.Direct, typeof(CurrentItemChangedEventHandler), typeof(DataControlBase));

        private readonly ObservableCollection<object> selectedItems = new ObservableCollection<object>();

        public object ItemsSource
        {
            get { return GetValue(ItemsSourceProperty); }
            set { SetValue(ItemsSourceProperty, value); }
        }

        public object CurrentItem
        {
            get { return GetValue(CurrentItemProperty); }
            set { SetValue(CurrentItemProperty, value); }
        }

        public object SelectedItem
        {
            get { return GetValue(SelectedItemProperty); }
            set { SetValue(SelectedItemProperty, value); }
        }

        public string FilterString
        {
            get { return (string)GetValue(FilterStringProperty); }
            set { SetValue(FilterStringProperty, value); }
        }

        private int dataUpdateLevel;

        /// <summary>Starts a batch of changes (columns, rows); the grid is refreshed once at EndDataUpdate.</summary>
        public void BeginDataUpdate()
        {
            dataUpdateLevel++;
        }

        public void EndDataUpdate()
        {
            // This stub only redraws at the outermost EndDataUpdate; DevExpress also recomputes
            // the grid's data at that point, which this stub never sorts or filters.
            if (dataUpdateLevel > 0 && --dataUpdateLevel == 0)
                InvalidateVisual();
        }

        public IList SelectedItems
        {
            get { return selectedItems; }
        }

        public GridColumn CurrentColumn
        {
            get { return (GridColumn)GetValue(CurrentColumnProperty); }
            set { SetValue(CurrentColumnProperty, value); }
        }

        public DataViewBase View
        {
            get { return (DataViewBase)GetValue(ViewProperty); }
            set { SetValue(ViewProperty, value); }
        }

        public event CurrentItemChangedEventHandler CurrentItemChanged
        {
            add { AddHandler(CurrentItemChangedEvent, value); }
            remove { RemoveHandler(CurrentItemChangedEvent, value); }
        }

        protected override IEnumerator LogicalChildren
        {
            get { return View == null ? Enumerable.Empty<object>().GetEnumerator() : new object[] { View }.GetEnumerator(); }
        }

        private void OnViewChanged(DataViewBase oldView, DataViewBase newView)
        {
            if (oldView != null)
            {
                RemoveLogicalChild(oldView);
                oldView.DataControl = null;
            }
            if (newView != null)
            {
                AddLogicalChild(newView);
                newView.DataControl = this;
            }
        }

        protected virtual void OnCurrentItemChanged(object oldItem, object newItem)
        {
            RaiseEvent(new CurrentItemChangedEventArgs(CurrentItemChangedEvent, this, oldItem, newItem));
        }

        /// <summary>The rows of ItemsSource (a DataTable or DataView gives its DataRowViews).</summary>
        internal IList<object> GetRows()
        {
            object source = ItemsSource;
            if (source is System.Data.DataTable table) source = table.DefaultView;
            var list = source as IEnumerable;
            return list == null ? new List<object>() : list.Cast<object>().ToList();
        }
    }

    public partial class GridControl : DataControlBase
    {
        public const int InvalidRowHandle = int.MinValue;

        public GridControl()
        {
            Columns = new GridColumnCollection();
            Columns.CollectionChanged += (s, e) =>
            {
                if (e.OldItems != null) foreach (GridColumn c in e.OldItems) { RemoveLogicalChild(c); c.OwnerControl = null; }
                if (e.NewItems != null) foreach (GridColumn c in e.NewItems) { AddLogicalChild(c); c.OwnerControl = this; }
            };
        }

        public GridColumnCollection Columns { get; }

        protected override IEnumerator LogicalChildren
        {
            get
            {
                var children = new List<object>();
                if (View != null) children.Add(View);
                children.AddRange(Columns);
                return children.GetEnumerator();
            }
        }

        /// <summary>Writes the filter and the columns' layout (visibility, order, width) as XML; a property that an
        /// AllowProperty handler (DXSerializer.AllowPropertyEvent) refuses is left out.</summary>
        public void SaveLayoutToStream(Stream stream)
        {
            // This stub writes its own small XML with the filter string and each column's
            // visibility, order and width; DevExpress layouts also hold sorting, grouping and
            // more, and RestoreLayoutFromStream here reads only this stub's format.
            var root = new XElement("GridLayout",
                DXSerializer.IsAllowed(this, FilterStringProperty) ? new XAttribute("FilterString", FilterString ?? string.Empty) : null,
                Columns.Select(c => new XElement("Column",
                    new XAttribute("FieldName", c.FieldName ?? string.Empty),
                    new XAttribute("Visible", c.Visible),
                    new XAttribute("VisibleIndex", c.VisibleIndex),
                    new XAttribute("Width", double.IsNaN(c.Width) ? 0 : c.Width))));
            root.Save(stream);
        }

        /// <summary>Applies a layout written by SaveLayoutToStream to the columns of the same field names.</summary>
        public void RestoreLayoutFromStream(Stream stream)
        {
            XElement root = XElement.Load(stream);
            if (root.Attribute("FilterString") != null) FilterString = (string)root.Attribute("FilterString");
            foreach (XElement element in root.Elements("Column"))
            {
                GridColumn column = Columns[(string)element.Attribute("FieldName")];
                if (column == null) continue;
                column.Visible = (bool)element.Attribute("Visible");
                column.VisibleIndex = (int)element.Attribute("VisibleIndex");
                double width = (double)element.Attribute("Width");
                if (width > 0) column.Width = width;
            }
        }
    }

    public partial class GridColumnCollection : ObservableCollection<GridColumn>
    {
        /// <summary>The column bound to the field named; null when there is none.</summary>
        public GridColumn this[string fieldName]
        {
            get { return this.FirstOrDefault(c => c.FieldName == fieldName); }
        }
    }

    public delegate void CurrentItemChangedEventHandler(object sender, CurrentItemChangedEventArgs e);

    public class CurrentItemChangedEventArgs : RoutedEventArgs
    {
        public CurrentItemChangedEventArgs(RoutedEvent routedEvent, object source, object oldItem, object newItem)
            : base(routedEvent, source)
        {
            OldItem = oldItem;
            NewItem = newItem;
        }

        public object OldItem { get; private set; }
        public object NewItem { get; private set; }
    }
}
