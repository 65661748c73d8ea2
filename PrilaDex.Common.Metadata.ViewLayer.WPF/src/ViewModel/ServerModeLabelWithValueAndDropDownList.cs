/*
 * Drop-down view-model whose selection is an integer record id, backed by a server-mode queryable
 * source for selection and a preloaded collection for display. ResetQueryable rebuilds both
 * sources and looks up the selected record by ValueMember. It runs only when no reload, grid
 * operation, renderer cleanup or disposal is in progress; signal handlers flip those flags, and
 * the end of a reload or grid operation triggers a reset. LoadData must be called to hook the
 * source's CacheUpdated event. IsReloading starts true, so no reset happens before the first
 * end-of-reload signal. Id 0 is treated like no selection.
 */
using DevExpress.Xpf.Grid.TreeList;
using Prism.Events;
using PrilaDex.Common.Metadata.API;
using PrilaDex.Common.Metadata.ApplicationLayer.Server;
using System;
using System.Collections.Generic;
using System.Linq;
using PrilaDex.App.Interfaces;
using PrilaDex.App.Interfaces.Services;
using PrilaDex.Common.Interfaces;
using PrilaDex.Common.Metadata.API.Metadata;
using PrilaDex.Common.Metadata.API.Extensions;
using PrilaDex.Common.Metadata.ApplicationLayer.DTO;
using PrilaDex.Common.Metadata.API.Repositories;
using PrilaDex.Common.Metadata.API.DTO;
using PrilaDex.Common.Metadata.API.Interfaces;
using PrilaDex.Common.Metadata.ViewLayer.WPF.Renderer.Providers;
using PrilaDex.Common.Metadata.ApplicationLayer.Server.Filtering;
using PrilaDex.Common.Metadata.ApplicationLayer.Server.Tools;
using PrilaDex.Common.Metadata.API.Events;
using PrilaDex.Common.Metadata.ViewLayer.WPF.Renderer.Interfaces;
using PrilaDex.Common.Metadata.ViewLayer.WPF.Renderer.Helpers;

namespace PrilaDex.Common.Metadata.ViewLayer.WPF.Renderer.ViewModel
{

    public class ServerModeLabelWithValueAndDropDownList : BaseDropDownUIItem<int?>, IServerModeLabelWithValueAndDropDownList, IUIItemWithSubItems
    {
        /// <summary>
        /// Re-entry counter for ResetQueryable: only the call that raises it from 0 to 1 does the
        /// work, and every call decrements it in its finally block, whether it did the work or not.
        /// </summary>
        private int resetQueryableCounter = 0;
        private IServerModeQueryableSource queryableSource;
        private ServerModePreloadedSource preloadedSource;
        private IQueryable itemsSource;
        private System.Collections.IEnumerable displayItemsSource;
        private int? currentItemId;
        private object selectedItem_;
        private object filterCriteria;

        /// <summary>
        /// Filter editors for the drop-down; they are exposed through SubItems and their values
        /// form the user settings.
        /// </summary>
        public SmartObservableCollection<UIItem> FilterItems { get; } = new SmartObservableCollection<UIItem>();

        /// <summary>
        /// Starts true, so ResetQueryable does nothing until OnReloadingData receives an end
        /// signal.
        /// </summary>
        public bool IsReloading { get; private set; } = true;

        /// <summary>
        /// Builds a new list on every read, base sub-items first and then filter items, so changes
        /// to the returned list affect neither source.
        /// </summary>
        public override IList<UIItem> SubItems
        {
            get
            {
                List<UIItem> items = new List<UIItem>();
                items.AddRange(base.SubItems);
                items.AddRange(FilterItems);
                return items;
            }
        }

        private SmartObservableCollection<ButtonItem> dropButtonItems = new SmartObservableCollection<ButtonItem>();

        public ServerModeLabelWithValueAndDropDownList(string name, int? value, DataMetadataExt metadata, UIMetadata uiMetadata, UIItem parent, DropDownListOptions options, IServerModeQueryableSource source, ServerModePreloadedSource source2 ) : base(name, value, metadata, uiMetadata, parent)
        {
            // This changes the UI metadata object passed in, not a copy, so IsTextEditable reports
            // false afterwards.
            if (UIMetadata?.DropDownListOptions != null)
            {
                UIMetadata.DropDownListOptions.IsTextEditable = false;
            }

            ValueMember = DataRelation?.Field;

            DisplayMember = DataRelation?.DisplayMember;

            // options must not be null; it is dereferenced here.
            PopupMinWidth = options.PopupMinWidth;
            Options = options;

            queryableSource = source;
			preloadedSource = source2;

            currentItemId = value;
            // Only a nonzero id is pushed into the source's cache; null and 0 leave the cache
            // untouched.
            if (currentItemId.HasValue && currentItemId.Value != 0)
            {
                queryableSource.UpdateCache(currentItemId.Value);
            }
        }

        public void AddFilterItems(IEnumerable<UIItem> filterItems)
        {
            FilterItems.Clear();
            if (filterItems != null && filterItems.Any())
            {
                FilterItems.AddRange(filterItems);
            }
        }

        protected override void SubscribeSignals()
        {
            base.SubscribeSignals();
            SignalManager.Subscribe<ReloadingData>(OnReloadingData);
            // Grid operation signals are handled on the publishing thread, so RunningGridOperation
            // changes before the publisher continues.
            SignalManager.Subscribe<GridOperation>(OnGridOperation, EventPubSubScope.Global, ThreadOption.PublisherThread, false);
            SignalManager.Subscribe<RendererCleanup>(OnRendererCleanup);
        }

        protected DropDownListOptions Options { get; set; }

        public void LoadData()
        {
            // Runs before the handler is attached, and does nothing while IsReloading is still
            // set.
            this.ResetQueryable();

            // Removing the handler before adding it keeps exactly one handler, however many times
            // LoadData is called.
            queryableSource.CacheUpdated -= QueryableSource_CacheUpdated;
            queryableSource.CacheUpdated += QueryableSource_CacheUpdated;
        }

        public void ClearUserData()
        {
            SelectedItem = null;
        }

        private void QueryableSource_CacheUpdated(object sender, EventArgs e)
        {
            this.ResetQueryable();
        }

        private bool LockResetQueryable()
        {
            // Increment returns the new count, so 1 means no other reset is in progress. Example:
            // if UpdateCache raises CacheUpdated during a reset, the nested call moves the count
            // from 1 to 2, skips its work, and drops the count back to 1.
            return 1 == System.Threading.Interlocked.Increment(ref resetQueryableCounter);
        }
        private void UnlockResetQueryable()
        {
            System.Threading.Interlocked.Decrement(ref resetQueryableCounter);
        }
        private bool IsResetQueryableLocked
        {
            get
            {
                return IsDisposing || IsReloading || RunningGridOperation || RunningRendererCleanup;
            }
        }

        private void ResetQueryable(bool updateCache = false)
        {
            if (IsResetQueryableLocked || IsReloading) return;
            try
            {
                if (LockResetQueryable())
                {
                    // There are three cases. A nonzero id with a cache update refreshes the
                    // sources only when the cache changed or a source is missing. A nonzero id
                    // without a cache update keeps the selection only if the source still contains
                    // the id. No id, or 0, reloads the sources and clears the selection.
                    if (currentItemId.HasValue && currentItemId.Value != 0)
                    {
                        if (updateCache)
                        {
                            if (queryableSource.UpdateCache(currentItemId.Value, true) || ItemsSource == null || DisplayItemsSource == null)
                            {
                                ItemsSource = queryableSource.GetQueryable();
                                DisplayItemsSource = preloadedSource.GetCollection();
                            }
                            // The backing field is written directly, so the SelectedItem setter,
                            // and through it CurrentItemId, is not re-entered.
                            this.selectedItem_ = DisplayItemsSource?.FindElemByPropertyValue(ValueMember, currentItemId);
                        }
                        else
                        {
                            if (queryableSource.Contains(currentItemId.Value))
                            {
                                ItemsSource = queryableSource.GetQueryable();
                                DisplayItemsSource = preloadedSource.GetCollection();
                                this.selectedItem_ = DisplayItemsSource?.FindElemByPropertyValue(ValueMember, currentItemId);
                            }
                            else
                            {
                                ItemsSource = null;
								DisplayItemsSource = null;
                                this.selectedItem_ = null;
                                // Only the field is cleared here; the value held by the base item
                                // is not changed by this branch.
                                currentItemId = null;
                            }
                        }
                    }
                    else
                    {
                        ItemsSource = queryableSource.GetQueryable();
						DisplayItemsSource = preloadedSource.GetCollection();
						this.selectedItem_ = null;
                        // A 0 id ends up as null after this branch.
                        currentItemId = null;
                    }

                    // repopulate
                    DisplayItemsSourceChanged?.Invoke(this, new EventArgs());
                }
            }
            finally
            {
                // Runs even when the lock was not taken, pairing with the increment made by
                // LockResetQueryable.
                UnlockResetQueryable();
            }
        }

        private void OnReloadingData(ReloadingData e)
        {
            // A start signal without ReloadOnDataChange drops both caches and the selection.
            // Clearing CurrentItemId through the property also writes null into the base value
            // when an id was set.
            if (e.Start)
            {
                if (!e.ReloadOnDataChange)
                {
                    ItemsSource = null;
                    selectedItem_ = null;
                    CurrentItemId = null;
                    queryableSource?.ClearCache();
                    preloadedSource?.ClearCache();
                }
                IsReloading = true;
            }
            else
            {
                // The flag must be cleared first, since ResetQueryable returns at once while
                // IsReloading is true.
                IsReloading = false;
                ResetQueryable();
            }
        }

        public bool RunningGridOperation { get; private set; }
        /// <summary>
        /// Only the end of a grid operation triggers a reset; the end of a renderer cleanup just
        /// clears its flag.
        /// </summary>
        private void OnGridOperation(GridOperation e)
        {
            if (e.Start)
            {
                RunningGridOperation = true;
            }
            else
            {
                RunningGridOperation = false;
                ResetQueryable();
            }
        }

        public bool RunningRendererCleanup { get; private set; }
        private void OnRendererCleanup(RendererCleanup e)
        {
            if (e.Start)
            {
                RunningRendererCleanup = true;
            }
            else
            {
                RunningRendererCleanup = false;
            }
        }

        #region ILoadDataInUIItem

        /// <summary>
        /// Accepts only an IQueryable or null; any other value throws InvalidCastException and
        /// leaves the previous source in place.
        /// </summary>
        public object ItemsSource
        {
            get
            {
                return itemsSource;
            }
            set
            {
                if (value is IQueryable queryable)
                {
                    itemsSource = queryable;
                }
                else if (value == null)
                {
                    itemsSource = null;
                }
                else
                {
                    throw new InvalidCastException("Niepoprawny typ źrodła danych");
                }

                FirePropertyChanged("ItemsSource");
            }
        }

        #endregion

        /// <summary>
        /// The grandparent item when it is a grid, otherwise null; grid-hosted drop-downs take
        /// their values per row.
        /// </summary>
        public GridUIItem ParentGrid => Parent?.Parent as GridUIItem;

        public System.Collections.IEnumerable DisplayItemsSource
        {
            get { return displayItemsSource; }
            set
            {
                displayItemsSource = value;
                FirePropertyChanged("DisplayItemsSource");
            }
        }
        public event EventHandler DisplayItemsSourceChanged;

        public bool HasDistinctDisplayAndSelectionSources => true;

        public bool HasDistinctDisplayAndSelectionFilters => false;

        public void ConfigureGridRow(int rowIndex)
        {
            if (this.ParentGrid == null)
            {
                return;
            }
            // rowIndex is zero-based while grid positions start at 1, so row 0 maps to position 1.
            XPath = this.ParentGrid.GetPositionXPath(rowIndex + 1, this.Name);
            XPathUI = this.ParentGrid.GetPositionUIXPath(rowIndex + 1, this.Name);
            XPathNameUI = this.ParentGrid.GetPositionUINameXPath(rowIndex + 1, this.Name);
            object value = this.ParentGrid.GetRowValueProvider(this, false).Invoke(XPath);
            // A non-int row value yields null. The field is set directly, so no reset or base
            // value update follows, and the selection is looked up in the current display
            // collection.
            currentItemId = value as int?;
            this.selectedItem_ = DisplayItemsSource?.FindElemByPropertyValue(ValueMember, currentItemId);

        }
        public string DataType => queryableSource?.DataRelation?.DataType;

        public string ValueMember { get; set; }
        public string DisplayMember { get; set; }
        public bool? IsTextEditable => UIMetadata?.DropDownListOptions?.IsTextEditable;
        public bool? AutoPopup => UIMetadata?.DropDownListOptions?.AutoPopup;

        public double PopupMinWidth { get; set; }

        public override void SetValue(object value, bool validate = true)
        {
            // A boxed value of another type, such as a long, makes this cast throw; null passes
            // through.
            int? intValue = (int?)value;
            base.SetValue(intValue, validate);
            // Through CurrentItemId, a changed id also refreshes the sources and stores the value
            // again without validation.
            this.CurrentItemId = intValue;
        }

        public int? CurrentItemId
        {
            get { return currentItemId; }
            set
            {
                // Setter cases: an unchanged id does nothing, and during disposal only the field
                // changes. During a reload, a non-null id only primes the cache and clears the
                // selection, without touching the base value. A nonzero id resets the sources with
                // a cache update, then stores the value. Null or 0 only stores the value.
                if (value != currentItemId)
                {
                    currentItemId = value;
                    if (IsDisposing) return;
                    if (value.HasValue && IsReloading)
                    {
                        queryableSource.UpdateCache(value.Value);
                        selectedItem_ = null;
                    }
                    else
                    if (value.HasValue && value.Value != 0)
                    {
                        ResetQueryable(updateCache: true);

                        base.SetValue(value, false);
                    }
                    else
                    {
                        base.SetValue(value, false);
                    }
                }
            }
        }

        public void UpdateCachedIds(object id)
        {
            // A null id is ignored; any non-int id throws NotSupportedException.
            if (id != null)
            {
                if (id is int id_int)
                {
                    queryableSource?.UpdateCache(id_int, true);
                }
                else
                    throw new NotSupportedException("Dropy server mode operują tylko na wartościach typu int.");
            }
        }

        public void UpdateCachedIds(System.Collections.IEnumerable ids)
        {
            // A null argument, or a non-generic sequence of boxed ints such as an ArrayList, fails
            // this test and throws.
            if (ids is IEnumerable<int> id_ints)
            {
                queryableSource?.UpdateCache(id_ints, true);
            }
            else
                throw new NotSupportedException("Dropy server mode operują tylko na wartościach typu int.");
        }

        public void SetCurrentId(object id)
        {
            // A non-int id, including null, is ignored without error.
            if (id is int id_int)
            {
                // During a grid operation only the field and the cache change, skipping the reset
                // and base value update done by the CurrentItemId setter.
                if (RunningGridOperation)
                {
                    currentItemId = id_int;
                    queryableSource?.UpdateCache(id_int, true);
                }
                else
                {
                    CurrentItemId = id_int;
                }
            }
        }

        public object SelectedItem
        {
            get
            {
                return selectedItem_;
            }
            set
            {
                // Compared by reference, so assigning the same instance does nothing. A record
                // implementing IServerModeRecord pushes its Id into CurrentItemId, null clears it,
                // and any other object is stored without changing the id.
                if (value != selectedItem_)
                {
                    selectedItem_ = value;
                    if (selectedItem_ is IServerModeRecord rec)
                    {
                        CurrentItemId = rec.Id;
                    }
                    else if (selectedItem_ == null)
                    {
                        CurrentItemId = null;
                    }
                }
            }
        }

        public System.Collections.ObjectModel.ObservableCollection<ButtonItem> DropButtonItems
        {
            get
            {
                return dropButtonItems;
            }
        }

        public object FilterCriteria
        {
            get
            {
                return filterCriteria;
            }
            set
            {
                filterCriteria = value;
                FirePropertyChanged("FilterCriteria");
            }
        }

        public Func<IDropDownListCore, UIDataOperation, System.Windows.Input.ICommand> CreateDefaultCommand { get; set; }

        private string defaultSorting = null;
        public string DefaultSorting
        {
            get
            {
                // An explicitly set value wins, then the metadata's sort field; setting null or
                // empty falls back to the metadata.
                if (!string.IsNullOrEmpty(defaultSorting))
                {
                    return defaultSorting;
                }
                if (!string.IsNullOrEmpty(UIMetadata?.DropDownListOptions?.SortByField))
                {
                    return UIMetadata.DropDownListOptions.SortByField;
                }
                return null;
            }
            set
            {
                defaultSorting = value;
            }
        }

        public override string ContentAlignment
        {
            get
            {
                string alignment = UIMetadata?.ContentAlignment ?? Parent?.DefaultContentAlignment;
                // A null metadata alignment falls back to the parent's default, while an empty one
                // goes straight to "Stretch", as does a missing or empty parent default.
                return string.IsNullOrEmpty(alignment) ? "Stretch" : alignment;
            }
        }

        public string NextFieldName => UIMetadata?.DropDownListOptions?.NextFieldName;

        public string ItemTemplate => null;

		#region IDisposable

		protected override void Dispose(bool disposing)
        {
            // The disposedValue guard makes repeated calls do nothing. The base is disposed first,
            // and the CacheUpdated handler is removed before the source reference is dropped.
            if (!this.disposedValue)
            {
                base.Dispose(disposing);
                if (disposing)
                {
                    queryableSource.CacheUpdated -= QueryableSource_CacheUpdated;
                    currentItemId = null;
                    queryableSource = null;
                    preloadedSource = null;
                    this.selectedItem_ = null;
                    this.displayItemsSource = null;
                    this.itemsSource = null;
                    this.filterCriteria = null;
                    this.dropButtonItems?.Dispose();
                    this.dropButtonItems = null;
                }
                disposedValue = true;
            }
        }
        #endregion

        public override void PrepareAfterDataLoad(IFormDataProvider dataProvider, string xPath)
        {
            // Inside a grid the base preparation is skipped; grid rows set the value through
            // ConfigureGridRow.
            if (this.ParentGrid == null)
            {
                base.PrepareAfterDataLoad(dataProvider, xPath);
            }
        }

        public override Dictionary<string, object> GetUserSettings()
        {
            var filters = new Dictionary<string, object>();
            // Complex items are skipped. Each remaining filter is keyed by its XPath, so items
            // sharing an XPath keep the last value. The entry is null when there is no source or
            // no parameter.
            FilterItems?.GetAllUIItemsOfType<UIItem>(includeModels: false, includeDisposed: false).Where(x => !(x is ComplexUIItem)).ToList().ForEach(x =>
            {
                filters[x.XPath] = queryableSource?.GetFilterParameter<object>(x.XPath, x.GetValue())?.ToString();
            });
            return filters;
        }

        public override void SetUserSettings(Dictionary<string, object> settings)
        {
            FilterItems?.GetAllUIItemsOfType<UIItem>(includeModels: false, includeDisposed: false).Where(x => !(x is ComplexUIItem)).ToList().ForEach(x =>
            {
                // settings must not be null. Each matching filter gets the stored value with
                // validation, and the value it then holds, not the raw stored one, is passed to
                // the source.
                if (settings.ContainsKey(x.XPath))
                {
                    x.SetValue(settings[x.XPath], true);
                    queryableSource?.SetFilterParameter(x.XPath, x.GetValue(), true);
                }
            });
        }

        protected override void OnRelatedFieldValueChanged()
        {
            var obdn = new Dictionary<string, object>();
            // Only simple comparisons using the eq operator are used. Each adds the related
            // field's current value, read at the filter's XPath, under the compared field's name,
            // so a later filter on the same field overwrites an earlier one.
            foreach (var fbr in DataRelation.FiltersByRelatedFieldOnServer)
            {
                object v = this._valueProvider(fbr.XPath);
                ODataExpression od;
                if (ODataParseHelper.TryParseSimpleComparisonExpression(fbr.ServerFilter, out od) && od.Oper == "eq")
                {
                    obdn[od.Field.Value] = PrilaDex.Common.Metadata.ApplicationLayer.Server.Tools.FiltersHelper.GetConditionValue(od, v);
                }
            }

            // Nothing is sent to the source when no filter qualifies.
            if (obdn.Any())
            {
                queryableSource.SetFilterParameter(obdn, true);
            }
        }

        /// <summary>
        /// Always null here; subclasses may override it.
        /// </summary>
        public virtual object GetItemByValue(object value)
        {
            return null;
        }
    }
}
