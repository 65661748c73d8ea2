/*
 * Shows a list of elements in a DevExpress grid, with one column per visible feature. Each element
 * is wrapped in a ListedListItem that holds the element, a cache of per-column display values and
 * its position in _elems. That position is how UpdateItem and SelectElements find grid row
 * handles. Column field names are feature Guid strings, which the item parses back to read values
 * lazily. Adding and sorting run inside the two scope classes at the end. A Guid lock in those
 * scopes means only the outermost one begins and ends the grid update or sort, and the outermost
 * adding scope rebinds the data source. Layout is loaded from UserLayoutService in RestoreLayout
 * and saved back on every grid layout change.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using System.IO;
using DevExpress.Data;
using DevExpress.Utils;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid.Columns;
using Lorvomex.Common.Defs;
using PrilaDex.OnDemand;
using PrilaDex.Tools;

namespace PrilaDex.UI.Controls
{
  public class ListedList : UserControl
  {
    /// <summary>
    /// String-typed display value, used when the element does not implement
    /// IListedDetailedElementDetails; Value returns the text itself.
    /// </summary>
    private class TextDisplayFeatureValue : IDisplayFeatureValue
    {
      public string Text { get; set; }
      public Type Type => typeof(string);
      public object Value => this.Text;
    }

    /// <summary>
    /// Keeps the original text for display next to the parsed number, so a converted cache entry
    /// still shows its source text but sorts as a decimal.
    /// </summary>
    private class DecimalDisplayFeatureValue : IDisplayFeatureValue
    {
      public string Text { get; set; }
      public Type Type => typeof(decimal);
      public decimal Decimal { get; set; }
      public object Value => this.Decimal;
    }

    /// <summary>
    /// Param1 is the element, Param2 caches display values keyed by column field name, and Param3
    /// is the item's position in _elems, which the grid uses as its row index.
    /// </summary>
    private class ListedListItem : ThreeElementContainer<IListedDetailedElement, Dictionary<string, IDisplayFeatureValue>, int>
    {
      internal ListedListItem(IListedDetailedElement element, int index) : base(element, new Dictionary<string, IDisplayFeatureValue>(), index) { }
      /// <summary>
      /// Reuses the element and value cache of an existing item under a new index; DeleteItem uses
      /// this to renumber items.
      /// </summary>
      internal ListedListItem(ListedListItem element, int index) : base(element.Param1, element.Param2, index) { }

      /// <summary>
      /// Returns null when the identifier did not parse as a Guid (so nothing was cached) or when
      /// the cached value is null.
      /// </summary>
      internal string GetValue(string identifier)
      {
        this._Prepare(identifier);
        if (this.Param2.ContainsKey(identifier) && this.Param2[identifier] != null)
        {
          return this.Param2[identifier].Text;
        }
        
        return null;
      }

      /// <summary>
      /// If T is decimal and the cached value is not, the text is parsed and the cache entry is
      /// replaced on success, so later reads skip parsing. For example, "Total: -1 234,50" is
      /// stripped to "-1234,50", which parses to -1234.50 under a culture whose decimal separator
      /// is a comma.
      /// </summary>
      internal T GetValue<T>(string identifier)
      {
        this._Prepare(identifier);
        if (this.Param2[identifier] == null || this.Param2[identifier].Value == null) return default(T);

        if (typeof(T) == typeof(decimal))
        {
          if (this.Param2[identifier].Type != typeof(decimal))
          {
            Regex regex = new Regex("[^0-9,-]");
            if (decimal.TryParse(regex.Replace(this.Param2[identifier].Text, ""), out decimal valid))
            {
              this.Param2[identifier] = new DecimalDisplayFeatureValue() { Text = this.Param2[identifier].Text, Decimal = valid };
            }
          }
        }
        
        // An exact type match returns the stored value, and string returns the text. DateTime and
        // int are parsed from the text on every call without caching. Any other type or a failed
        // parse gives default(T).
        if (typeof(T) == this.Param2[identifier].Type)
        {
          return (T)this.Param2[identifier].Value;
        }
        else if (typeof(T) == typeof(string))
        {
          return (T)(object)this.Param2[identifier].Text;
        }
        else if (typeof(T) == typeof(DateTime) && DateTime.TryParse(this.Param2[identifier].Text, out DateTime date))
        {
          return (T)(object)date;
        }
        else if (typeof(T) == typeof(int) && int.TryParse(this.Param2[identifier].Text, out int number))
        {
          return (T)(object)number;
        }

        return default(T);
      }

      /// <summary>
      /// Changes nothing unless the identifiers match. Emptying the cache makes the next reads
      /// fetch fresh values from the new element.
      /// </summary>
      internal void Refresh(IListedDetailedElement element)
      {
        if (this.Param1.Identifier.Equals(element.Identifier))
        {
          this.Param1 = element;
          this.Param2.Clear();
        }
      }

      /// <summary>
      /// Only Guid-shaped identifiers are cached. The details interface supplies a typed display
      /// value when the element has one; otherwise the plain feature text is wrapped. A null from
      /// the details interface is stored as null, and GetValue then returns null or default.
      /// </summary>
      private void _Prepare(string identifier)
      {
        if (!this.Param2.ContainsKey(identifier))
        {
          Guid guid = Guid.Empty;
          if (Guid.TryParse(identifier, out guid))
          {
            if (this.Details != null) this.Param2.Add(identifier, this.Details.GetDisplayFeatureValue(guid));
            else
              this.Param2.Add(identifier, new TextDisplayFeatureValue() { Text = this.Param1.GetFeatureValue(guid) });
          }
        }
      }

      internal IListedDetailedElement Item => this.Param1;
      internal int Index => this.Param3;

      private IListedDetailedElementDetails Details => this.Param1 as IListedDetailedElementDetails;
    }

    /// <summary>
    /// Used when a feature reports a ColumnWidth of 0.
    /// </summary>
    private const int _DefaultColumnWidth = 100;

    /// <summary>
    /// Key under which the layout is loaded and stored; Guid.Empty until RestoreLayout is called.
    /// </summary>
    private Guid _identifier;
    /// <summary>
    /// True while a saved layout is applied, so the Layout events raised by the restore are not
    /// stored back.
    /// </summary>
    private bool _restoring;
    /// <summary>
    /// True while ElementClicked runs, so the selection change caused by the same click does not
    /// also raise SelectionChanged.
    /// </summary>
    private bool _clicking;

    /// <summary>
    /// Keyed by insertion order, which also becomes each column's VisibleIndex when it is added.
    /// </summary>
    private Dictionary<int, IListedDetailedElementFeature> _features;
    private List<ListedListItem> _elems;

    /// <summary>
    /// Guid of the outermost open adding or sorting scope; Guid.Empty means none is open, and
    /// nested scopes with other Guids leave the grid alone.
    /// </summary>
    private Guid _addLock;
    private Guid _sortLock;

    /// <summary>
    /// Exists only between the grid's StartSorting and EndSorting events.
    /// </summary>
    private ReadOnDemandCache _sortCache;

    private DevExpress.XtraGrid.GridControl gcMain;
    private DevExpress.XtraGrid.Views.Grid.GridView gvMain;
    private System.ComponentModel.IContainer components = null;

    public ListedList()
    {
      this.InitializeComponent();
      this._features = new Dictionary<int, IListedDetailedElementFeature>();
      this._elems = new List<ListedListItem>();
      this._addLock = Guid.Empty;
      this._sortLock = Guid.Empty;
      this._identifier = Guid.Empty;
      this.ClearFeatures();
    }

    /// <summary>
    /// The identifier is stored first, so later layout saves use it even when no saved layout
    /// exists. RemoveOldColumns drops saved columns that no longer exist, and AddNewColumns keeps
    /// columns missing from the saved file. The file is deleted afterwards and any delete failure
    /// is ignored. The finally block resets _restoring even when the restore throws.
    /// </summary>
    public void RestoreLayout(Guid identifier)
    {
      this._identifier = identifier;
      if (UserLayoutService.CheckLayout(this._identifier) == true)
      {
        var result = UserLayoutService.GetLayout(this._identifier, out string file);
        if (file != null)
        {
          try
          {
            this._restoring = true;
            OptionsLayoutGrid options = new OptionsLayoutGrid();
            options.Columns.RemoveOldColumns = true;
            options.Columns.AddNewColumns = true;
            options.Columns.StoreAllOptions = false;
            this.gvMain.RestoreLayoutFromXml(file, options);
            try
            {
              File.Delete(file);
            }
            catch (Exception)
            {
            }
          }
          finally
          {
            this._restoring = false;
          }
        }
      }
    }

    public event NotifyEventHandler SelectionChanged;
    public event NotifyEventHandler ElementClicked;
    public event NotifyEventHandler ElementDoubleClicked;

    /// <summary>
    /// Negative row handles are skipped because they are not data rows, and the result is a
    /// read-only snapshot.
    /// </summary>
    public IList<IListedDetailedElement> SelectedItems
    {
      get
      {
        List<IListedDetailedElement> e = new List<IListedDetailedElement>();
        int[] rows = this.gvMain.GetSelectedRows();
        for (int index = 0; index < rows.Length; index++)
        {
          if (rows[index] < 0) continue;

          if (gvMain.GetRow(rows[index]) is ListedList.ListedListItem row)
          {
            e.Add(row.Item);
          }
        }

        return (e.AsReadOnly());
      }
    }

    public int SelectedItemsCount
    {
      get
      {
        return this.gvMain.SelectedRowsCount;
      }
    }

    /// <summary>
    /// Returns the first selected handle that maps to an item, or null when none does.
    /// </summary>
    public IListedDetailedElement SelectedItemsFirst
    {
      get
      {
        if (this.SelectedItemsCount > 0)
        {
          int[] rows = this.gvMain.GetSelectedRows();
          foreach (int row in rows)
          {
            if (gvMain.GetRow(row) is ListedList.ListedListItem item) return(item.Item);
          }
        }

        return (null);
      }
    }

    /// <summary>
    /// Counts the backing list, not the rows the grid shows.
    /// </summary>
    public int ItemsCount
    {
      get
      {
        return this._elems.Count;
      }
    }

    /// <summary>
    /// Runs inside an adding scope so the grid rebinds to the emptied list when the scope ends.
    /// </summary>
    public void Clear()
    {
      using (var aux = new ListedListElementAddingScope(this))
      {
        this._elems.Clear();
      }
    }

    /// <summary>
    /// Removes columns, features and sort order; items stay in _elems.
    /// </summary>
    public void ClearFeatures()
    {
      this.gvMain.Columns.Clear();
      this._features.Clear();
      this.ClearSort();
    }

    public void ClearSort()
    {
      this.gvMain.ClearSorting();
      this.gvMain.SortInfo.Clear();
      this.gvMain.SortInfo.ClearSorting();
    }

    /// <summary>
    /// Features with Visible false are ignored and not recorded. Date, Int, Money and Switch
    /// columns get custom sorting and a Type in Tag, which CustomColumnSort and
    /// CustomUnboundColumnData use to pick GetValue&lt;T&gt;; Switch is treated as int. Other kinds
    /// stay as string columns sorted by value.
    /// </summary>
    public void AddFeature(IListedDetailedElementFeature feature, IListedDetailedSorter initialSorter)
    {
      if (feature.Visible == true)
      {
        GridColumn column = new GridColumn();
        column.Caption = feature.Text;
        column.FieldName = feature.Identifier.ToString();
        column.UnboundType = UnboundColumnType.String;
        column.OptionsColumn.AllowEdit = false;
        column.OptionsColumn.ReadOnly = true;
        column.Visible = true;
        column.VisibleIndex = this._features.Count;
        column.OptionsFilter.AllowAutoFilter = false;
        column.OptionsFilter.AllowFilter = false;

        if (feature.FeatureType == ListedDetailedElementFeatureType.Date)
        {
          column.SortMode = DevExpress.XtraGrid.ColumnSortMode.Custom;
          column.UnboundType = UnboundColumnType.DateTime;
          column.Tag = typeof(DateTime);
        }
        else if (feature.FeatureType == ListedDetailedElementFeatureType.Int)
        {
          column.SortMode = DevExpress.XtraGrid.ColumnSortMode.Custom;
          column.UnboundType = UnboundColumnType.Integer;
          column.Tag = typeof(int);
        }
        else if (feature.FeatureType == ListedDetailedElementFeatureType.Money)
        {
          column.SortMode = DevExpress.XtraGrid.ColumnSortMode.Custom;
          column.UnboundType = UnboundColumnType.Decimal;
          column.Tag = typeof(decimal);
          // Marks Money columns; CustomUnboundColumnData right-aligns any column with this flag
          // set.
          column.AppearanceCell.Options.UseTextOptions = true;
        }
        else if (feature.FeatureType == ListedDetailedElementFeatureType.Switch)
        {
          column.SortMode = DevExpress.XtraGrid.ColumnSortMode.Custom;
          column.UnboundType = UnboundColumnType.Integer;
          column.Tag = typeof(int);
        }
        else
        {
          column.SortMode = DevExpress.XtraGrid.ColumnSortMode.Value;
        }

        if (feature.ColumnWidth == 0) column.Width = ListedList._DefaultColumnWidth;
        else column.Width = feature.ColumnWidth;
        
        this.gvMain.Columns.Add(column);

        // The key is the count before the add, so keys run 0, 1, 2 in insertion order.
        this._features.Add(this._features.Count, feature);

        // Inside a sorting scope the grid re-sorts once, when the outermost scope ends. Only the
        // new column is touched: it gets the initial order if its feature is the sorter's parent
        // feature, otherwise no order.
        using (var aux = new ListedListSortingScope(this))
        {
          if (initialSorter != null && initialSorter.ParentFeature != null && feature.Identifier == initialSorter.ParentFeature.Identifier)
          {
            column.SortOrder = initialSorter.Descending ? DevExpress.Data.ColumnSortOrder.Descending : ColumnSortOrder.Ascending;
          }
          else
          {
            column.SortOrder = ColumnSortOrder.None;
          }
        }
      }
    }

    /// <summary>
    /// Each new item's index equals its position in _elems, and the whole batch causes one rebind.
    /// </summary>
    public void AddItems(IEnumerable<IListedDetailedElement> elements)
    {
      using (var aux = new ListedListElementAddingScope(this))
      {
        foreach(var elem in elements) this._elems.Add(new ListedListItem(elem, this._elems.Count));
      }
    }

    public void AddItem(IListedDetailedElement element)
    {
      using (var aux = new ListedListElementAddingScope(this))
      {
        this._elems.Add(new ListedListItem(element, this._elems.Count));
      }
    }

    /// <summary>
    /// Matches by Identifier, clears the item's cached values and redraws its row. Does nothing
    /// when no item matches.
    /// </summary>
    public void UpdateItem(IListedDetailedElement element)
    {
      var found = this._elems.Find((ListedListItem toFind) => { return toFind.Item.Identifier.Equals(element.Identifier); });
      if (found != null)
      {
        found.Refresh(element);
        this.gvMain.RefreshRow(this.gvMain.GetRowHandle(found.Index));
      }
    }

    /// <summary>
    /// After the removal the items are rebuilt with consecutive indices, so Index stays equal to
    /// list position as UpdateItem and SelectElements require. For example, deleting index 1 of
    /// 0,1,2 renumbers the old item 2 to 1.
    /// </summary>
    public void DeleteItem(IListedDetailedElement element)
    {
      var found = this._elems.Find((ListedListItem toFind) => { return toFind.Item.Identifier.Equals(element.Identifier); });
      using (new ListedListElementAddingScope(this))
      {
        this._elems.Remove(found);
        List<ListedListItem> recalculate = new List<ListedListItem>(this._elems);
        this._elems.Clear();
        foreach (var item in recalculate) this._elems.Add(new ListedListItem(item, this._elems.Count));
      }
    }

    /// <summary>
    /// The selection is cleared first; elements with no matching item are skipped.
    /// </summary>
    internal void SelectElements(IList<IListedDetailedElement> elements)
    {
      this.gvMain.ClearSelection();
      foreach (var elem in elements)
      {
        var found = this._elems.Find((ListedListItem toFind) => { return toFind.Item.Identifier.Equals(elem.Identifier); });
        if (found != null)
        {
          this.gvMain.SelectRow(this.gvMain.GetRowHandle(found.Index));
        }
      }
    }

    /// <summary>
    /// Only the first lock holder starts the grid update; later calls with other Guids are ignored.
    /// </summary>
    internal void BeginAdd(Guid lockId)
    {
      if (this._addLock == Guid.Empty)
      {
        this._addLock = lockId;
        this.gcMain.BeginUpdate();
      }
    }

    /// <summary>
    /// Reassigning DataSource and refreshing makes the grid pick up the list changes made during
    /// the scope, before the update is ended.
    /// </summary>
    internal void EndAdd(Guid lockId)
    {
      if (this._addLock == lockId)
      {
        this.gcMain.DataSource = this._elems;
        this.gcMain.RefreshDataSource();
        this.gcMain.EndUpdate();
        this._addLock = Guid.Empty;
      }
    }

    /// <summary>
    /// Same locking rule as BeginAdd, applied to the view's sort batching.
    /// </summary>
    internal void BeginSort(Guid sortId)
    {
      if (this._sortLock == Guid.Empty)
      {
        this._sortLock = sortId;
        this.gvMain.BeginSort();
      }
    }

    internal void EndSort(Guid sortId)
    {
      if (this._sortLock == sortId)
      {
        this.gvMain.EndSort();
        this._sortLock = Guid.Empty;
      }
    }

    /// <summary>
    /// Exports the view as shown, with column order and sort, to the chosen file; nothing happens
    /// if the dialog is cancelled.
    /// </summary>
    internal void Export2Excel()
    {
      SaveFileDialog dialog = new SaveFileDialog();
      dialog.InitialDirectory = FileTools.DefaultDocumentPath;
      dialog.AddExtension = true;
      dialog.Filter = "Plik xlsx|*.xlsx";

      if (dialog.ShowDialog(this) == DialogResult.OK)
      {
        FileInfo file = new FileInfo(dialog.FileName);

        this.gvMain.ExportToXlsx(dialog.FileName);
      }
    }

    /// <summary>
    /// ListSourceRowIndex indexes _elems directly because _elems is the data source, and it is
    /// negative for non-data rows. Typed columns therefore display the element's original text
    /// rather than a formatted value.
    /// </summary>
    public void gvMain_CustomColumnDisplayTextEventHandler(object sender, DevExpress.XtraGrid.Views.Base.CustomColumnDisplayTextEventArgs e)
    {
      if (e.ListSourceRowIndex < 0) return;
      var elem = this._elems[e.ListSourceRowIndex];
      if (elem != null) e.DisplayText = elem.GetValue(e.Column.FieldName);
    }

    /// <summary>
    /// The column's Tag type picks the typed GetValue used for sorting and export, and untyped
    /// columns get the string. Rows that are not ListedListItem receive a fixed message string.
    /// </summary>
    private void gvMain_CustomUnboundColumnData(object sender, DevExpress.XtraGrid.Views.Base.CustomColumnDataEventArgs e)
    {
      var rec = e.Row as ListedListItem;
      if (e.Column.AppearanceCell.Options.UseTextOptions)
      {
        e.Column.AppearanceCell.TextOptions.HAlignment = HorzAlignment.Far;
      }

      if (rec != null)
      {
        var type = e.Column.Tag as Type;
        if (type == typeof(DateTime)) e.Value = rec.GetValue<DateTime>(e.Column.FieldName);
        else if (type == typeof(decimal)) e.Value = rec.GetValue<decimal>(e.Column.FieldName);
        else if (type == typeof(int)) e.Value = rec.GetValue<int>(e.Column.FieldName);
        else if (type == typeof(double)) e.Value = rec.GetValue<double>(e.Column.FieldName);
        else e.Value = rec.GetValue(e.Column.FieldName);
      }
      else
      {
        e.Value = "Błąd numer nieznany_błąd";
      }
    }

    private void gvMain_SelectionChanged(object sender, DevExpress.Data.SelectionChangedEventArgs e)
    {
      if (this._clicking == false)
      {
        if (this.SelectionChanged != null) this.SelectionChanged();
      }
    }

    /// <summary>
    /// Runs on every layout change unless a restore is in progress. The layout goes through a temp
    /// file that is deleted afterwards, and any delete failure is ignored.
    /// </summary>
    private void gvMain_Layout(object sender, EventArgs e)
    {
      if (this._restoring == false)
      {
        string temp = Path.GetTempFileName();
        this.gvMain.SaveLayoutToXml(temp);
        var result = UserLayoutService.StoreLayout(this._identifier, temp);
        try
        {
          File.Delete(temp);
        }
        catch (Exception)
        {
        }
      }
    }

    /// <summary>
    /// Removes the menu items tagged as group-band, best-fit or remove-column commands.
    /// </summary>
    private void gvMain_PopupMenuShowing(object sender, DevExpress.XtraGrid.Views.Grid.PopupMenuShowingEventArgs e)
    {
      if (e.Menu != null)
      {
        foreach (var item in e.Menu.Items.Where(menuItem => !(((DevExpress.XtraGrid.Localization.GridStringId)menuItem.Tag) != DevExpress.XtraGrid.Localization.GridStringId.MenuColumnGroupBand && ((DevExpress.XtraGrid.Localization.GridStringId)menuItem.Tag) != DevExpress.XtraGrid.Localization.GridStringId.MenuColumnBestFit) 
        || ((DevExpress.XtraGrid.Localization.GridStringId)menuItem.Tag) == DevExpress.XtraGrid.Localization.GridStringId.MenuColumnRemoveColumn).ToArray())
                    e.Menu.Items.Remove(item);
      }
    }

    /// <summary>
    /// The finally block resets the flag even if a handler throws, so selection notifications are
    /// not left suppressed.
    /// </summary>
    private void gvMain_RowCellClick(object sender, DevExpress.XtraGrid.Views.Grid.RowCellClickEventArgs e)
    {
      try
      {
        this._clicking = true;
        if (this.ElementClicked != null) this.ElementClicked();
      }
      finally
      {
        this._clicking = false;
      }
    }

    /// <summary>
    /// Acts only when the hit is on a row or a cell and something is selected; clicks on headers or
    /// empty space are ignored.
    /// </summary>
    private void gvMain_DoubleClick(object sender, EventArgs e)
    {
      DevExpress.Utils.DXMouseEventArgs me = e as DXMouseEventArgs;
      if (me != null)
      {
        var info = gvMain.CalcHitInfo(me.Location);
        if (info.InRow || info.InRowCell)
        {
          if (this.gvMain.SelectedRowsCount > 0 && this.ElementDoubleClicked != null)
          {
            ElementDoubleClicked();
          }
        }
      }
    }

    /// <summary>
    /// The cache lives for one sort pass and is disposed when it ends.
    /// </summary>
    private void gvMain_EndSorting(object sender, EventArgs e)
    {
      if (this._sortCache != null)
      {
        this._sortCache.Dispose();
        this._sortCache = null;
      }
    }

    /// <summary>
    /// Created only if no earlier pass left one behind.
    /// </summary>
    private void gvMain_StartSorting(object sender, EventArgs e)
    {
      if (this._sortCache == null)
      {
        this._sortCache = new ReadOnDemandCache();
      }
    }

    /// <summary>
    /// Pairs involving a non-item row compare as equal. Typed columns compare the parsed values, so
    /// "10" sorts after "9" in an Int column. Untyped columns compare the strings. Handled makes
    /// the grid use this result.
    /// </summary>
    private void gvMain_CustomColumnSort(object sender, DevExpress.XtraGrid.Views.Base.CustomColumnSortEventArgs e)
    {
      var row1 = e.RowObject1 as ListedListItem;
      var row2 = e.RowObject2 as ListedListItem;
      Type type = e.Column.Tag as Type;
      string name = e.Column.FieldName;

      if (row1 == null || row2 == null)
      {
        e.Result = 0;
      }
      else
      {
        if (type == null)
        {
          e.Result = row1.GetValue(name).CompareTo(row2.GetValue(name));
        }
        else
        {
          if (type == typeof(DateTime))
          {
            e.Result = row1.GetValue<DateTime>(name).CompareTo(row2.GetValue<DateTime>(name));
          }
          else if (type == typeof(decimal))
          {
            e.Result = row1.GetValue<decimal>(name).CompareTo(row2.GetValue<decimal>(name));
          }
          else if (type == typeof(int))
          {
            e.Result = row1.GetValue<int>(name).CompareTo(row2.GetValue<int>(name));
          }
          else if (type == typeof(double))
          {
            e.Result = row1.GetValue<double>(name).CompareTo(row2.GetValue<double>(name));
          }
          else
          {
            e.Result = row1.GetValue(name).CompareTo(row2.GetValue(name));
          }
        }
      }

      e.Handled = true;
    }

    /// <summary>
    /// Keeps the column chooser above other windows.
    /// </summary>
    private void gvMain_ShowCustomizationForm(object sender, EventArgs e)
    {
      this.gvMain.CustomizationForm.TopMost = true;
    }

    /// <summary>
    /// The grid control and the view are disposed directly in addition to the designer container.
    /// </summary>
    protected override void Dispose(bool disposing)
    {
      if (disposing && (this.components != null))
      {
        this.components.Dispose();
      }
      if (this.gcMain != null) this.gcMain.Dispose();
      if (this.gvMain != null) this.gvMain.Dispose();
      base.Dispose(disposing);
    }

    private void InitializeComponent()
    {
      this.gcMain = new DevExpress.XtraGrid.GridControl();
      this.gvMain = new DevExpress.XtraGrid.Views.Grid.GridView();
      ((System.ComponentModel.ISupportInitialize)(this.gcMain)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.gvMain)).BeginInit();
      this.SuspendLayout();
      // 
      // gcMain
      // 
      this.gcMain.Dock = System.Windows.Forms.DockStyle.Fill;
      this.gcMain.Location = new System.Drawing.Point(0, 0);
      this.gcMain.MainView = this.gvMain;
      this.gcMain.Name = "gcMain";
      this.gcMain.Size = new System.Drawing.Size(633, 411);
      this.gcMain.TabIndex = 0;
      this.gcMain.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] { this.gvMain });
      // 
      // gvMain
      // 
      this.gvMain.ActiveFilterEnabled = false;
      this.gvMain.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
      this.gvMain.GridControl = this.gcMain;
      this.gvMain.Name = "gvMain";
      this.gvMain.OptionsBehavior.AllowAddRows = DevExpress.Utils.DefaultBoolean.False;
      this.gvMain.OptionsBehavior.AllowDeleteRows = DevExpress.Utils.DefaultBoolean.True;
      this.gvMain.OptionsBehavior.AllowFixedGroups = DevExpress.Utils.DefaultBoolean.True;
      this.gvMain.OptionsBehavior.AutoPopulateColumns = false;
      this.gvMain.OptionsBehavior.Editable = false;
      this.gvMain.OptionsBehavior.KeepGroupExpandedOnSorting = false;
      this.gvMain.OptionsCustomization.AllowFilter = false;
      this.gvMain.OptionsCustomization.AllowGroup = false;
      this.gvMain.OptionsFilter.AllowColumnMRUFilterList = false;
      this.gvMain.OptionsFilter.AllowFilterEditor = false;
      this.gvMain.OptionsFilter.AllowFilterIncrementalSearch = false;
      this.gvMain.OptionsFilter.AllowMRUFilterList = false;
      this.gvMain.OptionsFilter.AllowMultiSelectInCheckedFilterPopup = false;
      this.gvMain.OptionsFind.AllowFindPanel = false;
      this.gvMain.OptionsFind.ShowClearButton = false;
      this.gvMain.OptionsFind.ShowCloseButton = false;
      this.gvMain.OptionsFind.ShowFindButton = false;
      this.gvMain.OptionsSelection.EnableAppearanceFocusedCell = false;
      this.gvMain.OptionsSelection.MultiSelect = true;
      this.gvMain.OptionsSelection.UseIndicatorForSelection = false;
      this.gvMain.OptionsView.ColumnAutoWidth = false;
      this.gvMain.OptionsView.ShowFilterPanelMode = DevExpress.XtraGrid.Views.Base.ShowFilterPanelMode.Never;
      this.gvMain.OptionsView.ShowGroupPanel = false;
      this.gvMain.OptionsView.ShowIndicator = false;
      this.gvMain.RowCellClick += new DevExpress.XtraGrid.Views.Grid.RowCellClickEventHandler(this.gvMain_RowCellClick);
      this.gvMain.PopupMenuShowing += new DevExpress.XtraGrid.Views.Grid.PopupMenuShowingEventHandler(this.gvMain_PopupMenuShowing);
      this.gvMain.ShowCustomizationForm += new System.EventHandler(this.gvMain_ShowCustomizationForm);
      this.gvMain.SelectionChanged += new DevExpress.Data.SelectionChangedEventHandler(this.gvMain_SelectionChanged);
      this.gvMain.StartSorting += new System.EventHandler(this.gvMain_StartSorting);
      this.gvMain.EndSorting += new System.EventHandler(this.gvMain_EndSorting);
      this.gvMain.CustomColumnSort += new DevExpress.XtraGrid.Views.Base.CustomColumnSortEventHandler(this.gvMain_CustomColumnSort);
      this.gvMain.CustomUnboundColumnData += new DevExpress.XtraGrid.Views.Base.CustomColumnDataEventHandler(this.gvMain_CustomUnboundColumnData);
      this.gvMain.CustomColumnDisplayText += new DevExpress.XtraGrid.Views.Base.CustomColumnDisplayTextEventHandler(this.gvMain_CustomColumnDisplayTextEventHandler);
      this.gvMain.DoubleClick += new System.EventHandler(this.gvMain_DoubleClick);
      this.gvMain.Layout += new System.EventHandler(this.gvMain_Layout);
      // 
      // ListedList
      // 
      this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
      this.Controls.Add(this.gcMain);
      this.Name = "ListedList";
      this.Size = new System.Drawing.Size(633, 411);
      ((System.ComponentModel.ISupportInitialize)(this.gcMain)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.gvMain)).EndInit();
      this.ResumeLayout(false);
    }
  }

  /// <summary>
  /// Creates a new Guid per instance and begins adding before sorting, then ends them in reverse
  /// order, so sorting ends before the data is rebound and the update closes. Inside another open
  /// scope, the locks already held make these calls no-ops.
  /// </summary>
  public sealed class ListedListElementAddingScope : TwoElementContainer<ListedList, Guid>, IDisposable
  {
    public ListedListElementAddingScope(ListedList parent) : base(parent, Guid.NewGuid()) 
    {
      this.Param1.BeginAdd(this.Param2);
      this.Param1.BeginSort(this.Param2);
    }

    public void Dispose()
    {
      this.Param1.EndSort(this.Param2);
      this.Param1.EndAdd(this.Param2);
    }
  }

  /// <summary>
  /// Batches only sorting, using the same Guid lock as the adding scope.
  /// </summary>
  public sealed class ListedListSortingScope : TwoElementContainer<ListedList, Guid>, IDisposable
  {
    public ListedListSortingScope(ListedList parent) : base(parent, Guid.NewGuid())
    {
      this.Param1.BeginSort(this.Param2);
    }

    public void Dispose()
    {
      this.Param1.EndSort(this.Param2);
    }
  }
}
