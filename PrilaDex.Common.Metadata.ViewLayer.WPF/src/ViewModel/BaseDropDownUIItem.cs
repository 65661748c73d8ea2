/*
 * Drop-down view-model base that watches the other UI items its data relation filters on and asks
 * subclasses to reload when those items change. PrepareAfterCreate resolves each related XPath to
 * a UI item, subscribes to its PropertyChanged event and sets up a value provider that subclasses
 * use to read those items. While a frame revert, a data reload or an apply is in progress, changes
 * are only flagged, and the end signal triggers one reload. Reloads pass through a debouncer and
 * end in the OnRelatedFieldValueChanged hook; UnregisterNotifications removes all the
 * subscriptions.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Runtime.CompilerServices;
using PrilaDex.Common.Metadata.API.Events;
using PrilaDex.Common.Metadata.API.Metadata;
using PrilaDex.Common.Metadata.API.Services;
using PrilaDex.Common.Metadata.ViewLayer.WPF.Renderer.Interfaces;
using PrilaDex.Common.Metadata.ApplicationLayer.DTO;
using IFilterByRelatedField = PrilaDex.Common.Metadata.API.Metadata.IFilterByRelatedField;
using PrilaDex.Common.Metadata.API.DTO;

namespace PrilaDex.Common.Metadata.ViewLayer.WPF.Renderer.ViewModel
{
    public abstract class BaseDropDownUIItem<T> : UIItem<T>, IPrepareUIItemAfterCreate
    {
        /// <summary>
        /// The items this one listens to; keeping them lets DetachUIItems remove every handler it
        /// added.
        /// </summary>
        protected readonly List<UIItem> _relatedUIItems = new();
        /// <summary>
        /// Null until PrepareAfterCreate runs.
        /// </summary>
        protected Func<string, object> _valueProvider;
        private readonly Debouncer _debouncer;

        /// <summary>
        /// True between a start signal and its end signal; changes seen in that window are
        /// deferred.
        /// </summary>
        private bool IsReloading { get; set; }
        private bool RelatedFieldValueChanged { get; set; }
        public DataRelation DataRelation => Metadata?.DataRelation;

        protected BaseDropDownUIItem(string name, T value, DataMetadataExt metadata,
            UIMetadata uiMetadata, UIItem parent) : base(name, value, metadata, uiMetadata, parent)
        {
            _debouncer = new();
        }

        #region IPrepareUIItemAfterCreate

        public virtual void PrepareAfterCreate(IDataNotificationsService dataNotificationsService,
            IDataMetadataService dataMetadataService, ICustomFieldsService customFieldsService,
            GetUIItemsByXPathDelegate getUIItemsByXPathDelegate)
        {
            // For a drop-down it prefers the selected item and falls back to the item that matches
            // the current value; otherwise it returns the item's value, or null when no item
            // matches the path.
            _valueProvider = (xPath) =>
            {
                var uiItem = getUIItemsByXPathDelegate(xPath).FirstOrDefault();

                if (uiItem is ILabelWithValueAndDropDownList labelWithValueAndDropDownList)
                {
                    return labelWithValueAndDropDownList.SelectedItem ??
                           labelWithValueAndDropDownList.GetItemByValue(labelWithValueAndDropDownList.GetValue());
                }

                return uiItem?.GetValue();
            };

            if (DataRelation?.Filters != null)
            {
                // Each related-field filter must resolve to an existing item. A missing one throws
                // with the field name and the bad path, so faulty metadata fails when the item is
                // created.
                var xPaths = DataRelation.FiltersByRelatedField.Select(x => x.XPath);
                foreach (var xPath in xPaths)
                {
                    var relatedUIItem = getUIItemsByXPathDelegate(xPath).FirstOrDefault();
                    if (relatedUIItem == null)
                        throw new Exception($"Błędne odwołanie filtra pola '{Name}' do elementu zależnego '{xPath}'.");
                    AttachUIItem(relatedUIItem);
                }
            }
        }

        public virtual void UnregisterNotifications(IDataNotificationsService dataNotificationsService)
        {
            DetachUIItems();
        }

        #endregion

        /// <summary>
        /// No-op hook; subclasses override it to refresh their items once related values have
        /// changed.
        /// </summary>
        protected virtual void OnRelatedFieldValueChanged()
        {

        }

        protected override void SubscribeSignals()
        {
            // All three signals share one handler: Start true opens the deferral window and false
            // closes it.
            SignalManager.Subscribe<RevertingFrame>(e =>
            {
                ReloadingData(e.Start);
            });

            SignalManager.Subscribe<ReloadingData>(e =>
            {
                ReloadingData(e.Start);
            });

            SignalManager.Subscribe<ApplyData>(e =>
            {
                ReloadingData(e.Start);
            });
        }

        private void ReloadingData(bool start)
        {
            IsReloading = start;
            // Example: two related values change during a reload; both set the flag, and the end
            // signal triggers a single ReloadData.
            if (!start && RelatedFieldValueChanged)
            {
                ReloadData();
            }
        }

        private void ReloadData()
        {
            // Cleared before scheduling, so a later change can flag a new reload.
            RelatedFieldValueChanged = false;

            _debouncer.Debounce(50, () =>
            {
                // The callback runs later through the debouncer, so disposal is checked again at
                // that point.
                if (!IsDisposed)
                    OnRelatedFieldValueChanged();
            });
        }

        #region Listening on related items

        private void AttachUIItem(UIItem uiItem)
        {
            // Contains keeps an item from being subscribed twice when several filters name the
            // same path.
            if (!_relatedUIItems.Contains(uiItem))
            {
                _relatedUIItems.Add(uiItem);
                uiItem.PropertyChanged += RelatedItem_PropertyChanged;
            }
        }

        private void DetachUIItems()
        {
            _relatedUIItems.ForEach(x => { x.PropertyChanged -= RelatedItem_PropertyChanged; });
            _relatedUIItems.Clear();
        }

        private void RelatedItem_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (IsDisposed) return;

            // A Value change from any item counts. An ItemsSource change counts only from
            // drop-downs and an IsReadOnly change only from other items; names compare
            // case-insensitively.
            if (string.Equals(e.PropertyName, nameof(Value), StringComparison.OrdinalIgnoreCase) ||
                (sender is IDropDownListCore &&
                 string.Equals(e.PropertyName, nameof(IXDropDownListWithRadioListCore.ItemsSource),
                     StringComparison.OrdinalIgnoreCase)) ||
                (!(sender is IDropDownListCore) &&
                 string.Equals(e.PropertyName, nameof(IXDropDownListWithRadioListCore.IsReadOnly),
                     StringComparison.OrdinalIgnoreCase)))
            {
                if (IsReloading)
                {
                    RelatedFieldValueChanged = true;
                }
                else
                {
                    ReloadData();
                }
            }
        }

        #endregion
    }
}
