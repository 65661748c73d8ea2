/*
 * Drives a drop-down editor in a grid column whose list of choices (ItemsSource) may differ from
 * the list used to show stored values (DisplayItemsSource). With a server-side related-field
 * filter or unlisted values allowed, the display list is a separate cache. Ids seen in rows are
 * collected by UpdateCachedIds, and those missing from the cache are fetched from the server or
 * built locally, then appended. Otherwise the display list mirrors ItemsSource after each read.
 * RendererCleanup and ReloadingData signals gate the filling; since IsReloading starts true,
 * nothing is filled before the first reload-end signal.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using DevExpress.Xpf.Grid;
using Prism.Events;
using PrilaDex.App.Interfaces.Services;
using PrilaDex.Common.Metadata.API.DTO;
using PrilaDex.Common.Metadata.API.Events;
using PrilaDex.Common.Metadata.API.Extensions;
using PrilaDex.Common.Metadata.API.Metadata;
using PrilaDex.Common.Metadata.API.Services;
using PrilaDex.Common.Metadata.ApplicationLayer.DTO;
using PrilaDex.Common.Metadata.ApplicationLayer.Server.Tools;
using PrilaDex.Common.Metadata.ViewLayer.WPF.Renderer.Helpers;
using PrilaDex.Common.Metadata.ViewLayer.WPF.Renderer.Interfaces;

namespace PrilaDex.Common.Metadata.ViewLayer.WPF.Renderer.ViewModel
{
    public class ValueAndDropDownListColumn<T> : LabelWithValueAndDropDownList<T>, IDropWithDisplayAndSelectionSources, ILoadDataInUIItem, IDropDownListCore
    {
        #region Fields

        private readonly bool _filterByRelatedClient;
        private readonly bool _filterByRelatedServer;
        private readonly IList<T> _ids;
        private IEnumerable _displayItemsSource;

        #endregion Fields

        #region Constructors

        public ValueAndDropDownListColumn(T value, DataMetadataExt metadata, UIMetadata uiMetadata, UIItem parent, Func<object, bool, object> itemsSourceFunc)
            : base(value, metadata, uiMetadata, parent, itemsSourceFunc)
        {
            // Both flags are fixed at construction from the filter types in DataRelation; a
            // relation without filters leaves both false.
            _filterByRelatedClient = DataRelation?.FiltersByRelatedField?.Any(x => x.Type == FilterByRelatedFieldType.ClientSide) == true;
            _filterByRelatedServer = DataRelation?.FiltersByRelatedField?.Any(x => x.Type == FilterByRelatedFieldType.ServerSide) == true;
            // Ids requested for the display cache are only ever added here. After the cache is
            // reset, PrepareAndSetItemsSource requests all of them again, because it compares them
            // against the cache contents.
            _ids = new List<T>();
            // Starts the display cache empty when it is kept separately.
            ResetItemsSource();
        }

        #endregion Constructors

        #region Override

        public override void PrepareAfterCreate(IDataNotificationsService dataNotificationsService, IDataMetadataService dataMetadataService,
            ICustomFieldsService customFieldsService, GetUIItemsByXPathDelegate getUIItemsByXPathDelegate)
        {
        }

        public override void LoadData()
        {
            // With server-side filtering nothing is read up front. Choices are read when the popup
            // opens, and displayed values come from the id cache.
            if (_filterByRelatedServer) return;

            // Related-field criteria are built from the current row's values before the read. The
            // read is not awaited, so LoadData returns before the data arrives.
            var valueProvider = ParentGrid.GetRowValueProvider(this);
            PrepareRelatedFieldFilterCriteria(valueProvider);
            ReadDataAsync();
        }

        public override void ClearUserData()
        {
            SelectedItem = null;
        }

        public override void PrepareAfterDataLoad(IFormDataProvider dataProvider, string xPath)
        {
        }

        public override Task OnPopupOpening()
        {
            // Example: AllowUnlistedValue set and ReloadDataSourceOnPopupOpen false give reload
            // true, and the read below runs with ignoreCacheValues false.
            var reload = ReloadDataSourceOnPopupOpen || HasDistinctDisplayAndSelectionSources;

            if (reload && selectedItem != null)
            {
                var value = PrilaDex.Common.Metadata.ApplicationLayer.Server.Tools.FiltersHelper.GetPropertyValue(selectedItem, ValueMember);
                // If FindItem does not find the current selection, the list is first replaced by
                // that item alone, so the selection stays in it while new data is read.
                if (FindItem(value, ValueMember) == null)
                    ItemsSource = new[] { selectedItem };
            }

            // Criteria are rebuilt from the row's current values each time the popup opens, so
            // changes in related cells are reflected.
            if (HasDistinctDisplayAndSelectionFilters)
            {
                var valueProvider = ParentGrid.GetRowValueProvider(this);
                PrepareRelatedFieldFilterCriteria(valueProvider);
            }

            if (!reload) return Task.CompletedTask;
            return ReadDataAsync(ReloadDataSourceOnPopupOpen);
        }

        public override object GetItemByValue(object value)
        {
            // Lookup prefers the display list, which can hold values absent from the current
            // choices. Null or DBNull values match nothing.
            var itemSource = DisplayItemsSource ?? ItemsSource;
            if (itemSource == null || value == null || value is DBNull) return null;
            return PrilaDex.Common.Metadata.ApplicationLayer.Server.Tools.FiltersHelper.FindItem(value, ValueMember, itemSource);
        }

        #endregion Override

        #region Properties   

        /// <summary>
        /// The column's grandparent; null when it is not a GridUIItem.
        /// </summary>
        public GridUIItem ParentGrid => Parent?.Parent as GridUIItem;

        public IEnumerable DisplayItemsSource
        {
            get => _displayItemsSource;
            // Notifications are raised even for the same reference. PrepareAndSetItemsSource
            // assigns the field back to itself just to raise them.
            set
            {
                _displayItemsSource = value;
                FirePropertyChanged(nameof(DisplayItemsSource));
                FirePropertyChanged(nameof(HasDistinctDisplayAndSelectionSources));
                FirePropertyChanged(nameof(HasDistinctDisplayAndSelectionFilters));
            }
        }

        /// <summary>
        /// Example: a relation with only a ClientSide filter and AllowUnlistedValue false gives
        /// distinct sources false but distinct filters true.
        /// </summary>
        public bool HasDistinctDisplayAndSelectionSources => _filterByRelatedServer || AllowUnlistedValue;

        public bool HasDistinctDisplayAndSelectionFilters => _filterByRelatedClient || _filterByRelatedServer;

        #endregion Properties   

        #region Methods

        /// <summary>
        /// Updates source items based on collected IDs.
        /// </summary>
        /// <param name="id">The ID to be used for updating the source.</param>
        public void UpdateCachedIds(object id)
        {
            UpdateCachedIds(new[] { id });
        }

        /// <summary>
        /// Updates source items based on collected IDs.
        /// </summary>
        /// <param name="ids">The collection of IDs to be used for updating the source.</param>
        public void UpdateCachedIds(IEnumerable ids)
        {
            // Without a separate display cache, ids are not tracked at all.
            if (!HasDistinctDisplayAndSelectionSources) return;

            bool dataChanged = false;
            // Example: with _ids {1, 2}, the input [2, 3, null] adds only 3, so the cache is
            // refilled once. Each non-null id must unbox to T; for T int?, a boxed long throws
            // InvalidCastException.
            foreach (var id in ids)
            {
                if (id is null)
                    continue;

                // Sprawdź czy element o danym Id jest już w kolekcji
                if (!_ids.Any(x => x.Equals(id)))
                {
                    _ids.Add((T)id);
                    dataChanged = true;
                }
            }

            // Jeżeli dane źródłowe uległy zmianie, to uzupełnij dane w źródle
            if (dataChanged)
                PrepareAndSetItemsSource();
        }

        public void SetCurrentId(object id)
        {
            UpdateCachedIds(id);
        }

        public event EventHandler DisplayItemsSourceChanged;

        /// <inheritdoc/>
        public void ConfigureGridRow(int rowIndex)
        {
            // Rebinds this single column object to one grid row. rowIndex is zero-based while grid
            // positions start at 1, so row 0 maps to position 1.
            XPath = ParentGrid.GetPositionXPath(rowIndex + 1, Name);
            XPathUI = ParentGrid.GetPositionUIXPath(rowIndex + 1, Name);
            XPathNameUI = ParentGrid.GetPositionUINameXPath(rowIndex + 1, Name);
            var valueProvider = ParentGrid.GetRowValueProvider(this, false);
            var value = valueProvider.Invoke(XPath);
            // The selection is set through the field and SynchronizeValue, so no PropertyChanged
            // or validation runs. A null or DBNull cell leaves the previous selection and value as
            // they were.
            if (value != null && !(value is DBNull))
            {
                var defaultItemsSource = DisplayItemsSource ?? ItemsSource;
                selectedItem = PrilaDex.Common.Metadata.ApplicationLayer.Server.Tools.FiltersHelper.FindItem(value, ValueMember, defaultItemsSource);
                SynchronizeValue(value);
            }
        }

        protected override bool IsFilteredByRelatedFieldOnServer => false;

        protected override Task ReadDataAsync(bool ignoreCacheValues = false)
        {
            var task = base.ReadDataAsync(ignoreCacheValues);
            // Without a separate cache, the display list copies ItemsSource once the read
            // finishes. ContinueWith with no options runs after failure or cancellation too, and
            // the returned task is that continuation.
            if (!HasDistinctDisplayAndSelectionSources)
                return task.ContinueWith(t => DisplayItemsSource = ItemsSource as IEnumerable);

            return task;
        }

        protected override void SubscribeSignals()
        {
            SignalManager.Subscribe<RendererCleanup>(OnRendererCleanup);
            SignalManager.Subscribe<ReloadingData>(OnReloadingData);
        }

        #endregion Methods

        #region Renderer Cleanup

        private bool RunningRendererCleanup { get; set; }

        private void OnRendererCleanup(RendererCleanup e)
        {
            // While cleanup runs, filling the cache is blocked, and the start of cleanup also
            // empties the cache.
            RunningRendererCleanup = e.Start;
            if(e.Start)
                ResetItemsSource();
        }

        #endregion Renderer Cleanup

        #region Form data reloading

        /// <summary>
        /// Starts true, so the cache is not filled before the first end-of-reload signal.
        /// </summary>
        private bool IsReloading { get; set; } = true;

        private void OnReloadingData(ReloadingData e)
        {
            IsReloading = e.Start;
            // The end of a reload fills in every cached id missing from the display list.
            if (!e.Start)
            {
                PrepareAndSetItemsSource();
                return;
            }

            // A reload not triggered by a data change drops the cached display items so they are
            // read again at its end. Otherwise the current items are kept.
            if (!e.ReloadOnDataChange)
            {
                ResetItemsSource();
            }
        }

        #endregion Form data reloading

        #region Items source methods

        private void ResetItemsSource()
        {
            // Writes the field without notification; bound views learn of it only when a later
            // refill raises DisplayItemsSource.
            if (HasDistinctDisplayAndSelectionSources)
                _displayItemsSource = new List<DictionaryElement>();
        }

        private void PrepareAndSetItemsSource()
        {
            if (RunningRendererCleanup || IsReloading) return;

            // Example: display items with ValueMember 1 and 2 and _ids {1, 2, 5} make 5 the only
            // required item.
            if (HasDistinctDisplayAndSelectionSources && _ids.Any())
            {
                var collection = _displayItemsSource.Cast<object>();
                var requiredItems = new List<T>();
                var elements = collection.GetCollectionOfElementsProperty(ValueMember)
                                         .Cast<object>()
                                         .ToList();
                foreach (var n in _ids)
                {
                    if (!elements.Contains(n))
                        requiredItems.Add(n);
                }
                var changed = UpdateRequiredItems(requiredItems);
                // Notifications and DisplayItemsSourceChanged are raised only when something was
                // appended.
                if (changed)
                {
                    DisplayItemsSource = _displayItemsSource;
                    DisplayItemsSourceChanged?.Invoke(this, new EventArgs());
                }
            }
        }

        private bool UpdateRequiredItems(IEnumerable<T> requiredItems)
        {
            if (!requiredItems.Any()) return false;

            // When value and display members are the same property, an item can be built from the
            // id alone without a query. Otherwise items must be fetched, which needs a server-side
            // related filter and throws NotSupportedException without one.
            if (ValueMember == DisplayMember)
                return UpdateRequiredSimpleLookupItems(requiredItems);

            return UpdateRequiredDictionaryItems(requiredItems);
        }

        private bool UpdateRequiredSimpleLookupItems(IEnumerable<T> requiredItems)
        {
            foreach (var requiredItem in requiredItems)
            {
                var dictionaryElement = new TradeDictionaryElement();
                // DisplayMember is set through reflection; if TradeDictionaryElement has no such
                // property, the element is appended with nothing set. The method returns true
                // because the caller passes a non-empty list.
                dictionaryElement.GetType().GetProperty(DisplayMember)?.SetValue(dictionaryElement, requiredItem);
                _displayItemsSource = _displayItemsSource.Append(dictionaryElement);
            }

            return true;
        }

        private static string BuildSqlConditionForDictionaryItems(IEnumerable<T> requiredItems)
        {
            // Ids that are null or whose text is empty are dropped first.
            requiredItems = requiredItems.Where(x => !(string.IsNullOrEmpty(x?.ToString())));
            if (typeof(T) == typeof(string))
                return string.Join(", ", requiredItems.Select(v => $"'{v.ToString().Replace("'", "''")}'"));

            // Other ids are converted to int and only positive ones are kept, e.g. [0, 3, 7] gives
            // "3, 7". An empty result means nothing is fetched.
            return string.Join(", ", requiredItems.Where(x => Convert.ToInt32(x) > 0));
        }

        private bool UpdateRequiredDictionaryItems(IEnumerable<T> requiredItems)
        {
            if (!_filterByRelatedServer) throw new NotSupportedException("Metoda przeznaczona jest dla pól podłączonych do dropów server side.");

            //Filtrujemy pozycje do załadowania
            var condition = BuildSqlConditionForDictionaryItems(requiredItems);
            if (String.IsNullOrEmpty(condition))
            {
                return false;
            }

            //Uzupełniamy brakujące pozycje w DisplayItemsSource
            var dataRelation = Metadata.DataRelation.Clone();
            // Any existing server-side related filter is replaced by one matching the relation
            // field against the list. Example: field Id and ids 3, 7 give the value "Id eq '3,
            // 7'".
            FilterByRelatedFieldOnServer filterByRelatedFieldOnServer = new FilterByRelatedFieldOnServer()
                    {XPath = dataRelation.Field, Value = $"{dataRelation.Field} eq '{condition}'"};
            dataRelation.Filters = dataRelation.Filters
                    .Where(x => !(x is FilterByRelatedFieldOnServer))
                    .Append(filterByRelatedFieldOnServer)
                    .ToArray();

            bool changed = false;
            // Results are appended item by item; a non-enumerable or empty result reports no
            // change.
            if (readItemsSourceFunc(dataRelation, false) is IEnumerable filteredItems)
            {
                foreach (var item in filteredItems)
                {
                    _displayItemsSource = _displayItemsSource.Append(item);
                    changed = true;
                }
            }

            return changed;
        }

        #endregion Items source methods
    }
}
