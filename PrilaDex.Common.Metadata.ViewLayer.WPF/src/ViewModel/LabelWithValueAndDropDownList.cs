/*
 * Implements a labelled drop-down field whose items come from a supplied read function and are
 * narrowed by a filter expression built from several parts. The constructor prepares the static
 * and current-value filter parts. Changes to related fields rebuild the related part, and every
 * rebuild recombines all parts into FilterCriteria. ReadDataAsync fetches raw items on a worker
 * thread under a lock, then PrepareAndSetItemSourceAsync adds a typed-in value, sorts, prepends an
 * empty row and publishes ItemsSource. Data notifications registered in PrepareAfterCreate trigger
 * reloads, and the closed subclasses at the end fix the value type, one of them storing a
 * comma-joined tag list.
 */
using System;
using System.ComponentModel;
using System.Collections.Generic;
using System.Linq;
using System.Collections.ObjectModel;
using System.Windows;
using System.Collections;
using System.Reflection;
using PrilaDex.Common.Metadata.API.DTO;
using PrilaDex.Common.Metadata.ApplicationLayer.DTO;
using PrilaDex.Common.Metadata.API.Services;
using PrilaDex.Common.Metadata.ViewLayer.WPF.Renderer.Interfaces;
using PrilaDex.Common.Metadata.ViewLayer.WPF.Renderer.Helpers;
using PrilaDex.Common.Metadata.ApplicationLayer.Server.Tools;
using PrilaDex.Common.Metadata.ApplicationLayer.Server.Filtering;
using PrilaDex.Common.Metadata.API.Events;
using PrilaDex.Common.Metadata.API.Tools;
using PrilaDex.Common.Metadata.API.Metadata;
using PrilaDex.Common.Metadata.API.Extensions;
using PrilaDex.App.Interfaces;
using System.Windows.Input;
using Prism.Commands;
using PrilaDex.Common.Metadata.API;
using System.Windows.Media;
using System.Threading.Tasks;
using static PrilaDex.Common.Metadata.API.Tools.CaseConverter;
using DevExpress.Xpf.Editors;
using FiltersHelper = PrilaDex.Common.Metadata.ViewLayer.WPF.Renderer.Helpers.FiltersHelper;

namespace PrilaDex.Common.Metadata.ViewLayer.WPF.Renderer.ViewModel
{
    /// <summary>
    /// Keeps a typed Value next to an untyped SelectedItem and items collection; the Value setter
    /// drops a selection that no longer matches, and CommitSelectedItem copies a selection into
    /// Value.
    /// </summary>
    public class LabelWithValueAndDropDownList<T> : BaseDropDownUIItem<T>, Interfaces.ILabelWithValueAndDropDownList, Interfaces.IDropDownListCore, Interfaces.ILoadDataInUIItem
    {
        #region ItemsSource

        /// <summary>
        /// Holds the processed collection, not the raw read result; it is assigned from a Task.Run
        /// worker by PrepareAndSetItemSourceAsync, and every assignment raises a change
        /// notification.
        /// </summary>
        public virtual object ItemsSource
        {
            get => itemsSource;
            set { itemsSource = value; FirePropertyChanged(nameof(ItemsSource)); }
        }

        public override bool ManagePersistentState => true;

        /// <summary>
        /// Called by GetNewItemForValue only when the current collection has no first item whose
        /// type can be instantiated, so it matters for empty lists that still need an unlisted
        /// entry or an empty row.
        /// </summary>
        public Func<object, object> NewItemSourceFunc { get; set; }

        /// <summary>
        /// Receives the DataRelation and the ignore-cache flag passed to ReadDataAsync, and returns
        /// the raw items.
        /// </summary>
        protected readonly Func<object, bool, object> readItemsSourceFunc;
        /// <summary>
        /// Serializes fetching and rebuilding so that readItemsSource and ItemsSource are not
        /// rebuilt by two callers at the same time.
        /// </summary>
        private readonly object readDataLockObject = new object();
        /// <summary>
        /// Raw result of the last read, kept so that typed-in values can be added again later
        /// without another fetch.
        /// </summary>
        private object readItemsSource;
        private object itemsSource;

        #endregion

        #region SelectedItem

        /// <summary>
        /// Setting this does not change Value; CommitSelectedItem is what turns a selection into a
        /// value.
        /// </summary>
        public object SelectedItem
        {
            get => selectedItem;
            set { selectedItem = value; FirePropertyChanged(nameof(SelectedItem)); }
        }
        protected object selectedItem;
        public double PopupMinWidth { get; set; }

        /// <summary>
        /// Value setter that keeps the empty row and the selection consistent with the stored
        /// value.
        /// </summary>
        public override T Value
        {
            get => base.Value;
            set
            {
                // When the empty row is the selection, any incoming value is replaced by
                // default(T), except while a read value is being applied.
                if (CanValueBeNull && !settingReadValue && emptyRow != null && SelectedItem == emptyRow)
                {
                    base.Value = default(T);
                    return;
                }
                // A selection whose ValueMember property differs from the new value is dropped
                // through the field, without notification; for example, a selected item with Id 5
                // and a new value of 7 leaves selectedItem null.
                if (selectedItem != null && !object.Equals(PrilaDex.Common.Metadata.ApplicationLayer.Server.Tools.FiltersHelper.GetPropertyValue(selectedItem, ValueMember), value))
                    selectedItem = null;
                base.Value = value;
            }
        }
        public string ValueMember { get; set; }
        public string DisplayMember { get; set; }

        public bool? IsTextEditable => UIMetadata?.DropDownListOptions?.IsTextEditable;
        public bool? AutoPopup => UIMetadata?.DropDownListOptions?.AutoPopup;
        public string ItemTemplate => UIMetadata?.DropDownListOptions?.ItemTemplate;
        public string ImageSetName => UIMetadata?.DropDownListOptions?.ImageSetName;
        public string ImageFieldName => UIMetadata?.DropDownListOptions?.ImageFieldName;

        /// <summary>
        /// True as soon as the relation has at least one server-side related-field filter.
        /// </summary>
        protected virtual bool IsFilteredByRelatedFieldOnServer => DataRelation?.FiltersByRelatedFieldOnServer.Any() ?? false;

        #endregion

        #region FilterCriteria

        public object FilterCriteria
        {
            get { return filterCriteria; }
            set { filterCriteria = value; FirePropertyChanged(nameof(FilterCriteria)); }
        }
        private object filterCriteria;
        private object relatedItemfilterCriteria;
        private object filterCriteriaStatic;
        private object currentValueFilterCriteria;
        #endregion

        public override bool IsBusy => isBusy;
        private bool isBusy;
        private object emptyRow;

        public Func<IDropDownListCore, UIDataOperation, ICommand> CreateDefaultCommand { get; set; }

        /// <summary>
        /// Parses SortByField on each access, for example "Name;Date,Desc" into (Name, false) and
        /// (Date, true); only the exact text "Desc" means descending, and an entry with more than
        /// two comma parts throws ArgumentException.
        /// </summary>
        public IList<Tuple<string, bool>> SortParams
        {
            get
            {
                var sortByField = UIMetadata?.DropDownListOptions?.SortByField;
                if (string.IsNullOrEmpty(sortByField))
                    return null;
                var result = new List<Tuple<string, bool>>();
                foreach (var sortField in sortByField.Split(new[] { ';' }, StringSplitOptions.RemoveEmptyEntries))
                {
                    var parts = sortField.Trim().Split(new[] { ',' }, StringSplitOptions.RemoveEmptyEntries);
                    if (parts.Length == 0 || parts.Length > 2)
                        throw new ArgumentException("Niepoprawna definicja atrybutu SortByField");
                    result.Add(new Tuple<string, bool>(parts[0], parts.Length > 1 && string.Equals(parts[1], "Desc")));
                }
                return result;
            }
        }
        /// <summary>
        /// Lists the relation's own data type followed by each related filter's data type, without
        /// removing duplicates; it is empty when there is no relation, and it is used both for
        /// registering notifications and for matching them.
        /// </summary>
        public IList<string> DataNames
        {
            get
            {
                var dataNames = new List<string>();
                if (DataRelation != null)
                {
                    dataNames.Add(DataRelation.DataType);
                    if (DataRelation.Filters != null)
                    {
                        foreach (var filter in DataRelation.Filters)
                        {
                            if (filter is RelatedDataFilter relatedFilter)
                                dataNames.Add(relatedFilter.DataType);
                        }
                    }
                }
                return dataNames;
            }
        }
        public ICommand ProcessNewValueCommand { get; set; }
        /// <summary>
        /// Only true when the option is on and the relation's Field equals its DisplayMember, so
        /// typed text can serve as both the shown text and the stored value.
        /// </summary>
        public bool AllowUnlistedValue { get; private set; }
        public bool ShowEmptyRow { get; private set; }
        public string EmptyRowText { get; private set; }
        public bool FastUpdateMode => UIMetadata?.DropDownListOptions?.FastUpdateMode ?? false;
        public bool ValidateOnTextInput => UIMetadata?.DropDownListOptions?.ValidateOnTextInput ?? true;
        protected bool ReloadDataSourceOnPopupOpen => UIMetadata?.DropDownListOptions?.ReloadDataSourceOnPopupOpen ?? false;
        public string NextFieldName => UIMetadata?.DropDownListOptions?.NextFieldName;
        public string NullText { get; private set; }

        /// <summary>
        /// Without a relation the selected object itself becomes the value; with one, the property
        /// named by Field is read by reflection, and a missing property or a null result leaves
        /// Value unchanged. SetValue is called with validation off.
        /// </summary>
        public virtual void CommitSelectedItem()
        {
            if (SelectedItem == null)
                return;
            if (DataRelation == null)
                SetValue(SelectedItem, false);
            else if (DataRelation != null && !string.IsNullOrEmpty(DataRelation.Field))
            {
                var propertyInfo = SelectedItem.GetType()?.GetProperty(DataRelation.Field);
                if (propertyInfo != null)
                {
                    var value = propertyInfo.GetValue(SelectedItem);
                    if (value != null)
                        SetValue(value, false);
                }
            }
        }

        #region Mask

        public override string Mask
        {
            get
            {
                return base.Mask;
            }
        }
        
        public override MaskType MaskType
        {
            get
            {
                MaskType result = base.MaskType;
                
                return result;
            }
        }

        #endregion

        /// <summary>
        /// Uses the field's own alignment, then the parent's default, and falls back to "Stretch"
        /// when both are empty.
        /// </summary>
        public override string ContentAlignment
        {
            get
            {
                var alignment = UIMetadata?.ContentAlignment ?? Parent?.DefaultContentAlignment;
                return string.IsNullOrEmpty(alignment) ? "Stretch" : alignment;
            }
        }

        /// <summary>
        /// Disposed and cleared in Dispose.
        /// </summary>
        private SmartObservableCollection<ButtonItem> dropButtonItems = new SmartObservableCollection<ButtonItem>();
        public ObservableCollection<ButtonItem> DropButtonItems => dropButtonItems;

        /// <summary>
        /// ValueMember must be set before PrepareCurrentValueFilterCriteria, which builds its
        /// expression from it. The three filter steps each recombine FilterCriteria, and the
        /// PropertyChanged handler is attached last. No items are read here; LoadData does that.
        /// </summary>
        public LabelWithValueAndDropDownList(T value, DataMetadataExt metadata, UIMetadata uiMetadata, UIItem parent, Func<object, bool, object> itemsSourceFunc)
            : base(null, value, metadata, uiMetadata, parent)
        {
            this.readItemsSourceFunc = itemsSourceFunc;
            ValueMember = DataRelation?.Field;
            DisplayMember = DataRelation?.DisplayMember;
            PopupMinWidth = UIMetadata?.DropDownListOptions?.PopupMinWidth ?? 0;
            NullText = UIMetadata?.NullText;
            ProcessNewValueCommand = new DelegateCommand<string>(ProcessNewValue);
            PrepareStaticFilterCriteria();
            PrepareCurrentValueFilterCriteria();
            PrepareAllowUnlistedValueProperty();
            PrepareShowEmptyRowProperty();
            this.PropertyChanged += Local_PropertyChanged;
        }

        /// <summary>
        /// Returns whether the flag changed; OnUIMetadataChanged does not use that result.
        /// </summary>
        private bool PrepareAllowUnlistedValueProperty()
        {
            var oldValue = AllowUnlistedValue;
            AllowUnlistedValue = (UIMetadata?.DropDownListOptions?.AllowUnlistedValue ?? false) && string.Equals(DataRelation?.Field, DataRelation?.DisplayMember);

            return oldValue != AllowUnlistedValue;
        }

        /// <summary>
        /// Returns true only when ShowEmptyRow flips; a new EmptyRowText alone is stored but does
        /// not report a change.
        /// </summary>
        private bool PrepareShowEmptyRowProperty()
        {
            var oldValue = ShowEmptyRow;

            ShowEmptyRow = UIMetadata?.DropDownListOptions?.ShowEmptyRow ?? false;
            EmptyRowText = UIMetadata?.DropDownListOptions?.EmptyRowText;
            
            return oldValue != ShowEmptyRow;
        }

        /// <summary>
        /// Items are reloaded only when the empty-row flag changes, because the empty row is
        /// inserted while the items are rebuilt.
        /// </summary>
        protected override void OnUIMetadataChanged()
        {
            base.OnUIMetadataChanged();

            PrepareAllowUnlistedValueProperty();
            if (PrepareShowEmptyRowProperty())
                ReadDataAsync();
        }

        /// <summary>
        /// Rebuilds the related-field part of the filter from the base class value provider.
        /// </summary>
        protected override void OnRelatedFieldValueChanged()
        {
            PrepareRelatedFieldFilterCriteria(_valueProvider);
        }

        /// <summary>
        /// Clears the related part and rebuilds it. Exceptions are swallowed, so whatever was built
        /// before a failure is kept, and the finally block always recombines the full criteria.
        /// </summary>
        protected void PrepareRelatedFieldFilterCriteria(System.Func<string, object> valueProvider)
        {
            if (DataRelation?.FiltersByRelatedField == null)
                return;

            try
            {
                relatedItemfilterCriteria = null;
                CreateAndCombineRelatedFieldFilterCriteria(valueProvider);
            }
            catch (System.Exception)
            {
            }
            finally
            {
                CombineAndSetFilterCriteria();
            }
        }

        /// <summary>
        /// Each distinct XPath is resolved once per call through the cache. Default filters are
        /// folded into relatedItemfilterCriteria on the client, while OnServer filters get their
        /// computed value stored on the filter object itself for the read function to use.
        /// </summary>
        private void CreateAndCombineRelatedFieldFilterCriteria(System.Func<string, object> valueProvider)
        {
            var valueProviderCache = new Dictionary<string, object>();
            foreach (var filter in DataRelation.FiltersByRelatedField)
            {
                var xpath = filter.XPath;
                if (!valueProviderCache.TryGetValue(xpath, out var relatedFieldValue))
                    relatedFieldValue = valueProviderCache[xpath] = valueProvider(xpath);
                switch (filter.Type)
                {
                    case FilterByRelatedFieldType.Default:
                        relatedItemfilterCriteria = FiltersHelper.CombineFilterCriteria(filter as FilterByRelatedField,
                            relatedItemfilterCriteria, relatedFieldValue);
                        break;
                    case FilterByRelatedFieldType.OnServer:
                        (filter as FilterByRelatedFieldOnServer).Value =
                            PrilaDex.Common.Metadata.ApplicationLayer.Server.Tools.FiltersHelper.CombineFilterCriteriaValue(filter as FilterByRelatedFieldOnServer,
                            relatedFieldValue);
                        break;
                }
            }
            // A server read starts only once every server filter has a non-null value, so a partly
            // filled set of related fields does not trigger a fetch.
            if (IsFilteredByRelatedFieldOnServer && DataRelation.FiltersByRelatedFieldOnServer.All(f => f.Value != null))
                ReadDataAsync();
            // With typed-in values allowed, the related criteria are also passed through
            // CombineFilterCriteriaWithUnlistedValue.
            if (AllowUnlistedValue && relatedItemfilterCriteria != null)
                relatedItemfilterCriteria = FiltersHelper.CombineFilterCriteriaWithUnlistedValue(relatedItemfilterCriteria);
        }


        /// <summary>
        /// ANDs together all static filters from the drop-down options; the result is null when
        /// there are none or when building them fails.
        /// </summary>
        protected void PrepareStaticFilterCriteria()
        {
            try
            {
                filterCriteriaStatic = null;
                if (UIMetadata?.DropDownListOptions?.Filters?.Any() != true)
                    return;
                foreach (var filter_ in UIMetadata.DropDownListOptions.Filters)
                {
                    var criteria = FiltersHelper.CreateFilterCriteria(filter_);
                    filterCriteriaStatic = FiltersHelper.CombineFilterCriteria(filterCriteriaStatic, criteria, "and");
                }
            }
            catch (System.Exception)
            {
            }
            finally
            {
                CombineAndSetFilterCriteria();
            }
        }

        /// <summary>
        /// Builds "ValueMember eq local.Value" against the current value so the current item can
        /// stay visible; it is null when the value is null, and Local_PropertyChanged rebuilds it
        /// on every Value change.
        /// </summary>
        protected void PrepareCurrentValueFilterCriteria()
        {
            try
            {
                currentValueFilterCriteria = null;
                var currentValue = GetValue();
                if (currentValue != null)
                {
                    currentValueFilterCriteria = FiltersHelper.CreateFilterCriteria(currentValue, new Filter() { Value = $"{ValueMember} eq local.Value" });
                }
            }
            catch (System.Exception)
            {
            }
            finally
            {
                CombineAndSetFilterCriteria();
            }
        }

        /// <summary>
        /// Produces ((static OR current) AND related) OR IsExcludedFromFilters. The current-value
        /// term is only added when static criteria exist. For example, static "Active eq true",
        /// value 7 and related "Group eq 3" give ((Active or Id = 7) and Group = 3) or excluded.
        /// </summary>
        private void CombineAndSetFilterCriteria()
        {
            try
            {
                var filterCriteria_ = filterCriteriaStatic;
                if (filterCriteria_ != null)
                    filterCriteria_ = FiltersHelper.CombineFilterCriteria(filterCriteria_, currentValueFilterCriteria, "or");
                filterCriteria_ = FiltersHelper.CombineFilterCriteria(filterCriteria_, relatedItemfilterCriteria, "and");
                if (filterCriteria_ != null)
                {
                    // Items created by GetNewItemForValue have IsExcludedFromFilters set to true,
                    // so this term keeps typed-in entries and the empty row visible whatever the
                    // other filters say.
                    var excludeFilterCriteria = FiltersHelper.CreateFilterCriteria(new Filter() { Value = $"IsExcludedFromFilters eq true" });
                    filterCriteria_ = FiltersHelper.CombineFilterCriteria(filterCriteria_, excludeFilterCriteria, "or");
                }
                FilterCriteria = filterCriteria_;
            }
            catch (System.Exception)
            {
            }
        }

        /// <summary>
        /// Subscribes OnDataChanged for every name in DataNames, so changes to the main or related
        /// data types reload the list.
        /// </summary>
        public override void PrepareAfterCreate(IDataNotificationsService dataNotificationsService, IDataMetadataService dataMetadataService, ICustomFieldsService customFieldsService, GetUIItemsByXPathDelegate getUIItemsByXPathDelegate)
        {
            base.PrepareAfterCreate(dataNotificationsService, dataMetadataService, customFieldsService, getUIItemsByXPathDelegate);
            var dataNames = DataNames;
            if (dataNames != null && dataNames.Any() && dataNotificationsService != null)
                dataNotificationsService.RegisterForDataNotifications(dataNames, OnDataChanged);
        }

        /// <summary>
        /// Removes the same OnDataChanged subscription made in PrepareAfterCreate, for the names
        /// DataNames gives now.
        /// </summary>
        public override void UnregisterNotifications(IDataNotificationsService dataNotificationsService)                       
        {
            base.UnregisterNotifications(dataNotificationsService);
            var dataNames = DataNames;
            if (dataNames.Any() && dataNotificationsService != null)
            {
                dataNotificationsService.UnregisterFromDataNotifications(dataNames, OnDataChanged);
            }
        }

        /// <summary>
        /// The related criteria are rebuilt first so that server filter values are in place before
        /// the read; that rebuild can itself start a read when all server filters have values.
        /// </summary>
        public virtual void LoadData()
        {
            OnRelatedFieldValueChanged();
            ReadDataAsync();
        }

        /// <summary>
        /// Clears the selection and, when typed values are allowed, rebuilds the items from the
        /// cached raw read with only the current value added; earlier typed entries are dropped.
        /// The rebuild is not awaited.
        /// </summary>
        public virtual void ClearUserData()
        {
            SelectedItem = null;
            if (AllowUnlistedValue)
                lock (readDataLockObject)
                    PrepareAndSetItemSourceAsync(readItemsSource, GetValue());
        }

        /// <summary>
        /// Runs on a worker thread and holds the lock through both the fetch and the rebuild, so
        /// overlapping reads run one after another. isBusy is reset in finally even if the fetch
        /// throws.
        /// </summary>
        protected virtual Task ReadDataAsync(bool ignoreCacheValues = false)
        {
            return Task.Run(() =>
            {
                lock (readDataLockObject)
                    try
                    {
                        isBusy = true;
                        readItemsSource = readItemsSourceFunc(DataRelation, ignoreCacheValues);
                        PrepareAndSetItemSourceAsync(readItemsSource, GetValue()).Wait();
                    }
                    finally
                    {
                        isBusy = false;
                    }
            });
        }
        
        /// <summary>
        /// Without a DisplayMember the value itself is the item. Otherwise a new instance of the
        /// first item's type is created through its parameterless constructor, or NewItemSourceFunc
        /// is used when the collection is empty.
        /// </summary>
        private object GetNewItemForValue(IEnumerable coll, object newValue, object newDisplayValue)
        {
            if (string.IsNullOrEmpty(DisplayMember))
                return newValue;
            object newItem = null;
            var firstItem = (coll != null) ? coll.Cast<object>().FirstOrDefault() : null;
            if (firstItem != null)
                newItem = Activator.CreateInstance(firstItem.GetType());
            if (newItem == null)
                newItem = NewItemSourceFunc(newValue);
            // Only the display property is filled; because AllowUnlistedValue requires Field to
            // equal DisplayMember, that property also carries the value. For the empty row the
            // display value is EmptyRowText.
            if (newItem != null && newDisplayValue != null && newItem.GetType().GetProperty(DisplayMember) is PropertyInfo displayMemberPropertyInfo)
                displayMemberPropertyInfo.SetValue(newItem, newDisplayValue);
            // Marks the item so the IsExcludedFromFilters OR-term in CombineAndSetFilterCriteria
            // keeps it visible.
            if (newItem != null && newItem.GetType().GetProperty("IsExcludedFromFilters") is PropertyInfo flagPropertyInfo)
                flagPropertyInfo.SetValue(newItem, true);

            return newItem;
        }

        /// <summary>
        /// A value is added as a list entry only when typed values are allowed, no mask is set and
        /// the value is not null or empty.
        /// </summary>
        private bool ShouldAddUnlistedValue(object value)
        {
            return AllowUnlistedValue
                && MaskType == MaskType.None
                && !ObjectHelper.IsNullOrEmpty(value);
        }

        /// <summary>
        /// Step order matters: the typed value is prepended before sorting, so it is sorted into
        /// place, and the empty row is prepended after sorting, so it stays first. For example, [B,
        /// C] with typed "A", sorted by name and with an empty row, becomes [empty, A, B, C]. A
        /// non-enumerable result is published unchanged.
        /// </summary>
        private Task PrepareAndSetItemSourceAsync(object collection, object extraValue, bool stopIfExtraValueNotAdded = false)
        {
            return System.Threading.Tasks.Task.Run(() =>
            {
                if (collection is IEnumerable coll)
                {
                    // Checks for an existing entry by DisplayMember, because that is where
                    // GetNewItemForValue puts the typed value.
                    if (ShouldAddUnlistedValue(extraValue) && coll.FindElemByPropertyValue(DisplayMember, extraValue) == null)
                    {
                        if (GetNewItemForValue(coll, extraValue, extraValue) is object newItem)
                            coll = coll.Prepend(newItem);
                    }
                    else if (stopIfExtraValueNotAdded)
                        return;

                    if (SortParams?.Count > 0)
                        coll = coll.OrderBy(SortParams);

                    if (ShowEmptyRow)
                    {
                        emptyRow = GetNewItemForValue(coll, null, EmptyRowText);
                        if (emptyRow != null)
                            coll = coll.Prepend(emptyRow);
                    }
                    collection = coll.CastToRealElementType();
                }
                ItemsSource = collection;
            });
        }

        /// <summary>
        /// Handles text typed into the editor. An addable value is inserted into the list and then
        /// set as the value, both under the lock. When typed values are allowed but this text is
        /// not added, it is converted to T's underlying type, for example "12" to 12 for int?, and
        /// empty text gives default(T).
        /// </summary>
        private void ProcessNewValue(string newValue)
        {
            if (ShouldAddUnlistedValue(newValue))
                lock (readDataLockObject)
                {
                    PrepareAndSetItemSourceAsync(readItemsSource, newValue).Wait();
                    SetValue(newValue);
                }
            else if (AllowUnlistedValue)
            {
                var underlyingType = Nullable.GetUnderlyingType(typeof(T));
                this.SetValue(!string.IsNullOrEmpty(newValue) ? (T)Convert.ChangeType(newValue, underlyingType == null ? typeof(T) : underlyingType) : default(T));
            }
        }

        /// <summary>
        /// On each Value change the current-value filter is rebuilt. When the value comes from
        /// reading data and is a typed-in value, it is added to the list only if it is missing.
        /// </summary>
        private void Local_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (string.Equals(e.PropertyName, "Value", StringComparison.OrdinalIgnoreCase))
            {
                PrepareCurrentValueFilterCriteria();
                var value = GetValue();
                if (settingReadValue && ShouldAddUnlistedValue(value))
                    lock (readDataLockObject)
                        PrepareAndSetItemSourceAsync(readItemsSource, value, true);
            }
        }

        /// <summary>
        /// Reloads when a notification matches one of DataNames. If the notification carries a
        /// related record, the reload is skipped when any related filter of the form "field eq
        /// value" does not match that record. For example, with filter "GroupId eq 3" and a record
        /// whose GroupId is 4, nothing is reloaded. Exceptions are swallowed.
        /// </summary>
        public void OnDataChanged(DataNotificationEventArgs args)
        {
            try
            {
                if (DataRelation != null && DataNames.Any(dn => string.Equals(args.DataName, dn, StringComparison.Ordinal)))
                {
                    if (args.RelatedData != null && !string.IsNullOrEmpty(args.RelatedDataName))
                    {
                        foreach (var f in DataRelation.Filters)
                        {
                            if (f is RelatedDataFilter relatedFilter
                                && !string.IsNullOrEmpty(f.Value)
                                && string.Equals(relatedFilter.DataType, args.RelatedDataName, StringComparison.Ordinal)
                                && ODataParseHelper.TryParseSimpleComparisonExpression(f.Value, out var eq, "eq")
                                && !string.Equals(XmlConverter.ToString(PrilaDex.Common.Metadata.ApplicationLayer.Server.Tools.FiltersHelper.GetPropertyValue(args.RelatedData, eq.Field.Value), true), eq.Value)
                                )
                            {
                                return;
                            }
                        }
                    }

                    ReadDataAsync();
                }
            }
            catch (System.Exception)
            {
            }
        }


        /// <summary>
        /// Reloads with the cache bypassed only when ReloadDataSourceOnPopupOpen is set; otherwise
        /// it returns an already completed task.
        /// </summary>
        public virtual Task OnPopupOpening()
        {
            if (!ReloadDataSourceOnPopupOpen)
                return System.Threading.Tasks.Task.CompletedTask;
            return ReadDataAsync(true);
        }

        public object FindItem(object value, string memberName)
        {
            return PrilaDex.Common.Metadata.ApplicationLayer.Server.Tools.FiltersHelper.FindItem(value, memberName, ItemsSource);
        }

        /// <summary>
        /// Returns null when there are no items or the value is null; otherwise it searches
        /// ItemsSource by ValueMember.
        /// </summary>
        public virtual object GetItemByValue(object value)
        {
            if (ItemsSource == null || value == null)
                return null;
            return FindItem(value, ValueMember);
        }

        /// <summary>
        /// Releases the item collections, filter parts and drop button collection; notification
        /// subscriptions are handled separately by UnregisterNotifications.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            base.Dispose(disposing);
            if (disposing)
            {
                readItemsSource = null;
                itemsSource = null;

                filterCriteria = null;
                relatedItemfilterCriteria = null;
                filterCriteriaStatic = null;
                currentValueFilterCriteria = null;
                dropButtonItems?.Dispose();
                dropButtonItems = null;
            }
        }
    }

    /// <summary>
    /// Binds the drop-down to int? values, so default(T), written for the empty row or blank text,
    /// is null.
    /// </summary>
    public class LabelWithIntValueAndComboBoxEdit : LabelWithValueAndDropDownList<int?>
    {
        public LabelWithIntValueAndComboBoxEdit(int? value, DataMetadataExt metadata, UIMetadata uiMetadata, UIItem parent, Func<object, bool, object> itemsSourceFunc)
            : base(value, metadata, uiMetadata, parent, itemsSourceFunc)
        {
        }
    }

    /// <summary>
    /// Binds the drop-down to double? values, with the same null default.
    /// </summary>
    public class LabelWithDoubleValueAndComboBoxEdit : LabelWithValueAndDropDownList<double?>
    {
        public LabelWithDoubleValueAndComboBoxEdit(double? value, DataMetadataExt metadata, UIMetadata uiMetadata, UIItem parent, Func<object, bool, object> itemsSourceFunc)
            : base(value, metadata, uiMetadata, parent, itemsSourceFunc)
        {
        }
    }

    /// <summary>
    /// Binds the drop-down to decimal? values, with the same null default.
    /// </summary>
    public class LabelWithDecimalValueAndComboBoxEdit : LabelWithValueAndDropDownList<decimal?>
    {
        public LabelWithDecimalValueAndComboBoxEdit(decimal? value, DataMetadataExt metadata, UIMetadata uiMetadata, UIItem parent, Func<object, bool, object> itemsSourceFunc)
            : base(value, metadata, uiMetadata, parent, itemsSourceFunc)
        {
        }
    }

    /// <summary>
    /// Binds the drop-down to string values; this is the only closed type where a typed-in value
    /// can be inserted without conversion.
    /// </summary>
    public class LabelWithStringValueAndComboBoxEdit : LabelWithValueAndDropDownList<string>
    {
        public LabelWithStringValueAndComboBoxEdit(string value, DataMetadataExt metadata, UIMetadata uiMetadata, UIItem parent, Func<object, bool, object> itemsSourceFunc)
            : base(value, metadata, uiMetadata, parent, itemsSourceFunc)
        {
        }
    }

    /// <summary>
    /// Stores several chosen tags in the single string Value, separated by commas.
    /// </summary>
    public class LabelWithStringValueAndTokenComboBoxEdit : LabelWithValueAndDropDownList<string>
    {
        private const char tagSeparator = ',';

        /// <summary>
        /// Split and trimmed on each read, for example "a, b" into ["a", "b"]. The setter drops
        /// null or empty entries and duplicates and joins with "," and no spaces, so ["a", "b",
        /// "a"] becomes "a,b"; a null list sets Value to null.
        /// </summary>
        public List<object> SelectedTags
        {
            get
            {
                if (!string.IsNullOrEmpty(Value))
                    return Value.Split(tagSeparator).Select(x => x.Trim()).ToList<object>();
                else
                    return new List<object>();
            }
            set
            {
                var coll = value?.Select(x => x?.ToString()).Where(x => !string.IsNullOrEmpty(x));
                Value = coll != null ? string.Join(tagSeparator.ToString(), coll.Distinct()) : null;
            }
        }

        /// <summary>
        /// Projects each item's DisplayMember value; it is an empty list while ItemsSource is not
        /// enumerable.
        /// </summary>
        public IEnumerable AllTags
        {
            get
            {
                if (ItemsSource is IEnumerable coll)
                    return coll.GetCollectionOfElementsProperty(DisplayMember);
                return new List<string>();
            }
        }

        public LabelWithStringValueAndTokenComboBoxEdit(string value, DataMetadataExt metadata, UIMetadata uiMetadata, UIItem parent, Func<object, bool, object> itemsSourceFunc)
            : base(value, metadata, uiMetadata, parent, itemsSourceFunc)
        {
        }

        /// <summary>
        /// Raises a change for SelectedTags because it is computed from Value.
        /// </summary>
        public override void SetValue(object value, bool validate = true)
        {
            base.SetValue(value, validate);
            FirePropertyChanged(nameof(SelectedTags));
        }
        
        /// <summary>
        /// Raises the AllTags change once the read task ends, whether or not it succeeded, since
        /// ContinueWith is used without options.
        /// </summary>
        protected override Task ReadDataAsync(bool ignoreCacheValues = false)
            => base.ReadDataAsync(ignoreCacheValues).ContinueWith(t => FirePropertyChanged(nameof(AllTags)));
    }
}
