/*
 * Builds the renderer's UI items from data metadata and UI metadata: drop-down lists in server
 * mode and standard mode, toolbars and other command containers, items without data, complex
 * groups, tabs, grids and tree grids. Each factory receives the parsed node type, the field's
 * DataMetadataExt, the parent item and its UIMetadata. Most container factories look up each child
 * field's UIMetadata with GetUIMetadata and recurse through CreateUIItem, so building one
 * container builds its whole subtree. Server-mode drops share queryable and preloaded sources,
 * cached in two dictionaries keyed by the relation name. Changing the selected tab ends the
 * current edit and records the tab name in the form state.
 */
using PrilaDex.App.Interfaces;
using PrilaDex.App.Interfaces.Links;
using PrilaDex.App.Interfaces.Lists;
using PrilaDex.Common.Metadata.API.DTO;
using PrilaDex.Common.Metadata.API.Enums;
using PrilaDex.Common.Metadata.API.Events;
using PrilaDex.Common.Metadata.API.Extensions;
using PrilaDex.Common.Metadata.API.Repositories;
using PrilaDex.Common.Metadata.ApplicationLayer.DTO;
using PrilaDex.Common.Metadata.Infrastructure.Extensions;
using PrilaDex.Common.Metadata.ViewLayer.WPF.Renderer.DTO;
using PrilaDex.Common.Metadata.ViewLayer.WPF.Renderer.Helpers;
using PrilaDex.Common.Metadata.ViewLayer.WPF.Renderer.Interfaces;
using PrilaDex.Common.Metadata.ViewLayer.WPF.Renderer.Providers;
using PrilaDex.Common.Wpf.ViewModel;
using System;
using System.ComponentModel;
using System.Linq;
using System.Xml.Linq;

namespace PrilaDex.Common.Metadata.ViewLayer.WPF.Renderer.ViewModel
{
    public partial class RendererControlViewModel : ViewModelBase, IMetadataViewModel, IFormDataProvider, ICommandExecutor, IAttributeModificationSubscriber, IBusyIndicatorProvider, IListNavigationClient, ILinkServer, ILinkClient, ILinkIdProvider, IClosingFrame
    {
        /// <summary>
        /// Returns null unless the UI metadata has drop-down options with at least one column and
        /// itemType is one of the four server-mode int cases. It throws if the data source has no
        /// name, if the source cannot be resolved or configured, or if the field is not Int32.
        /// </summary>
        private UIItem CreateServerModeDropDownListUIItem(UIMetadataNodes itemType, DataMetadataExt metadata, UIItem parent, UIMetadata uiMetadata, Object value)
        {
            IServerModeQueryableSource queryableSource;

            // A null Columns makes `Columns?.Count > 0` evaluate to false, so a missing column
            // list skips the whole body and the method returns null.
            if (uiMetadata?.DropDownListOptions != null && uiMetadata.DropDownListOptions.Columns?.Count > 0)
            {
                var dataSource = metadata.DataRelation.DataSource;
                // A null data source or an empty source name stops creation with an exception that
                // names the field.
                if (string.IsNullOrEmpty(dataSource?.Name))
                {
                    throw new Exception("Niepoprawna definicja dropa " + metadata.Name);
                }
                // The relation name is the key for both caches below, so every drop built on the
                // same relation shares one queryable source and one preloaded source.
                string dropName = metadata.DataRelation.GetName();
                try
                {
                    // The first drop for a relation resolves the source by the data source name
                    // and configures it. Later drops reuse that same instance, so filter
                    // parameters set by one of them are applied to the shared source.
                    if (!serverModeQueryableSource.TryGetValue(dropName, out queryableSource))
                    {
                        queryableSource = serviceFactory.Resolve<IServerModeQueryableSource>(dataSource.Name);
                        queryableSource.WorkingContext = this.workingContext;
                        queryableSource.CacheQueryables = dataSource.Cache;
                        queryableSource.DataRelation = metadata.DataRelation;
                        // The source is cached only after all four setters succeed, so a failed
                        // configuration leaves no half-initialised entry behind.
                        serverModeQueryableSource.Add(dropName, queryableSource);
                    }
                }
                catch (Exception ex)
                {
                    // Any failure from Resolve or from the setters is rethrown with the relation
                    // name, and the cause is kept as the inner exception.
                    throw new Exception("Nie zarejestrowano źródła danych " + dropName, ex);
                }

                // The preloaded source wraps the queryable source just obtained for this key, so
                // the two caches stay paired one to one.
                if (!serverModePreloadedSources.TryGetValue(dropName, out var serverModePreloadedSource))
                {
                    serverModePreloadedSource = new ServerModePreloadedSource(queryableSource);
                    serverModePreloadedSources.Add(dropName, serverModePreloadedSource);
                }
                // Only these four node types are handled here; any other type falls through to the
                // null return at the end.
                switch (itemType)
                {
                    case UIMetadataNodes.LabelWithIntValueAndLookUpEditServerMode:
                    case UIMetadataNodes.IntValueAndLookUpEditColumnServerMode:
                    case UIMetadataNodes.LabelWithIntValueAndLookUpEditServerModeRefreshable:
                    case UIMetadataNodes.IntValueAndLookUpEditColumnServerModeRefreshable:
                        {
                            // The comparison is exact, so a field typed as int? (Nullable<int>) is
                            // rejected as well. The value itself is still converted to int? for
                            // the constructor.
                            if (metadata.Type != typeof(int))
                            {
                                throw new Exception("Jedynym wspieranym typem danej dla dropa pracującego w trybie 'Server Mode' jest System.Int32");
                            }

                            ServerModeLabelWithValueAndLookUpEdit uiItem;
                            // The refreshable variants differ only in class and in also receiving
                            // searchColumnFilterService; both share the same queryable and
                            // preloaded sources.
                            if (itemType == UIMetadataNodes.LabelWithIntValueAndLookUpEditServerModeRefreshable || itemType == UIMetadataNodes.IntValueAndLookUpEditColumnServerModeRefreshable)
                            {
                                uiItem = new RefreshableServerModeLabelWithIntValueAndLookUpEdit(metadata.Name, CastTo<int?>(value), metadata, uiMetadata, parent, uiMetadata.DropDownListOptions, queryableSource, serverModePreloadedSource, this.searchColumnFilterService);
                            }
                            else
                            {
                                uiItem = new ServerModeLabelWithIntValueAndLookUpEdit(metadata.Name, CastTo<int?>(value), metadata, uiMetadata, parent, uiMetadata.DropDownListOptions, queryableSource, serverModePreloadedSource);
                            }

                            // The filter panel is optional. Without a template the drop is
                            // returned with no filter items and no handler attached.
                            if (!string.IsNullOrEmpty(uiMetadata.DropDownListOptions.FilterPanelTemplate))
                            {
                                // obsluga zejścia z jakiegokolwiek elementu (powinno odświeżać zachowanie drop-a poprzez setowanie nowego stanu filtra w repozytorium).
                                PropertyChangedEventHandler onFilterItemPropertyChanged = (sender, args) =>
                                {
                                    // Edits that happen while data is loading, or after disposal
                                    // has started, must not change the shared filter state.
                                    if (LoadingData || IsDisposed || IsDisposing)
                                    {
                                        return;
                                    }
                                    // Only changes to the Value property count; other property
                                    // notifications from the filter items are ignored.
                                    if (!string.Equals(args.PropertyName, "Value"))
                                    {
                                        return;
                                    }

                                    PropertyChangedExtEventArgs propertyChangedExtEventArgs = args as PropertyChangedExtEventArgs;
                                    // Notifications tagged OnlyForWPF are meant for the view alone
                                    // and must not reach the data source's filter.
                                    if (propertyChangedExtEventArgs != null && propertyChangedExtEventArgs.HasTag("OnlyForWPF"))
                                    {
                                        return;
                                    }

                                    var item = sender as UIItem;
                                    if (item == null)
                                    {
                                        return;
                                    }
                                    // A user edit is pushed with the last argument set to true.
                                    // The initial seeding below passes false, which the existing
                                    // comment there describes as not refreshing the repository.
                                    queryableSource.SetFilterParameter(item.XPath, item.GetValue(), true);
                                };

                                // The template is turned into sub-items under the drop, and the
                                // handler is passed along with it. A null result means no filter
                                // items are added or seeded.
                                var results = CreateSubUIItems(uiItem, uiMetadata.DropDownListOptions.FilterPanelTemplate, onFilterItemPropertyChanged);
                                if (results != null)
                                {
                                    // ustawienie wartości filtra ustawienie (bez wywoływania refresha repozytorium)
                                    results.GetAllUIItemsOfType<UIItem>()
                                        .Where(x=> !(x is ComplexUIItem)).ToList()
                                        .ForEach((x) =>
                                        {
                                            // Only leaf items are seeded, because ComplexUIItem
                                            // containers are excluded. This gives the source the
                                            // current filter values before any edit fires the
                                            // handler.
                                            queryableSource.SetFilterParameter(x.XPath, x.GetValue(), false);
                                        });

                                    // The filter items are attached to the drop only after their
                                    // values have been written into the source.
                                    uiItem.AddFilterItems(results);
                                }
                            }

                            return uiItem;
                        }
                }
            }

            return null;
        }
        
        /// <summary>
        /// Builds a drop whose list is loaded on demand through a callback rather than a
        /// server-mode source. Node types not listed in the switch leave uiItem null, and the
        /// method returns null.
        /// </summary>
        private UIItem CreateStandardDropDownListUIItem(UIMetadataNodes itemType, DataMetadataExt metadata, UIItem parent, UIMetadata uiMetadata, Object value)
        {
            UIItem uiItem = null;
            // When the request comes from a popup whose content is a grid, an event tagged
            // Composite is raised on the grid content. The result is then read back from
            // loadedData at that content's XPath, and the `as` cast yields null if the result is
            // not an XElement. Any other sender gets the value built from the plain event args.
            Func<Object, Object> newItemSourceFunc = (sender) =>
            {
                NewItemSourceExtEventArgs args = new NewItemSourceExtEventArgs(metadata);
                if (sender is IPopupUIItem<GridUIItem> popup)
                {
                    args.AddTag(ETags.Composite);
                    args.AddTag(ETags.OnlyUIItemValueInResultNewItemSource);
                    args.SetPaths();
                    StandardEventHandle(args, this, popup.Content);
                    var value = dataToValuesService.GetValueByXPath(loadedData, popup.Content.XPath, metadata.Type) as XElement;

                    return value;
                }
                else
                {
                    return CastNewItemSourceArgsTo<Object>(args);
                }
            };
            // The constructors take a two-argument callback; the flag is ignored, and both entry
            // points produce the same result.
            Func<Object, bool, Object> itemSourceFunc = (sender, flag) => newItemSourceFunc(sender);

            switch (itemType)
            {
                case UIMetadataNodes.LabelWithIntValueAndLookUpEdit:
                    uiItem = new LabelWithIntValueAndLookUpEdit(CastTo<int?>(value), metadata, uiMetadata, parent, itemSourceFunc, uiMetadata?.DropDownListOptions?.Columns);
                    break;
                case UIMetadataNodes.IntValueAndLookUpEditColumn:
                    uiItem = new IntValueAndLookUpEditColumn(CastTo<int?>(value), metadata, uiMetadata, parent, itemSourceFunc, uiMetadata?.DropDownListOptions?.Columns);
                    break;
                case UIMetadataNodes.LabelWithTreeListValueAndLookUpEdit:
                    // The tree-list variant also receives the extra argument "Position", which no
                    // other case passes.
                    uiItem = new LabelWithTreeListValueAndLookUpEdit(CastTo<int?>(value), metadata, uiMetadata, parent, itemSourceFunc, uiMetadata?.DropDownListOptions?.Columns, "Position");
                    break;
                case UIMetadataNodes.LabelWithIntValueAndComboBoxEdit:
                    uiItem = new LabelWithIntValueAndComboBoxEdit(CastTo<int?>(value), metadata, uiMetadata, parent, itemSourceFunc);
                    break;
                case UIMetadataNodes.IntValueAndComboBoxEditColumn:
                    uiItem = new IntValueAndComboBoxEditColumn(CastTo<int?>(value), metadata, uiMetadata, parent, itemSourceFunc);
                    break;

                case UIMetadataNodes.LabelWithDoubleValueAndLookUpEdit:
                    uiItem = new LabelWithDoubleValueAndLookUpEdit(CastTo<double?>(value), metadata, uiMetadata, parent, itemSourceFunc, uiMetadata?.DropDownListOptions?.Columns);
                    break;
                case UIMetadataNodes.DoubleValueAndLookUpEditColumn:
                    uiItem = new DoubleValueAndLookUpEditColumn(CastTo<double?>(value), metadata, uiMetadata, parent, itemSourceFunc, uiMetadata?.DropDownListOptions?.Columns);
                    break;
                case UIMetadataNodes.LabelWithDoubleValueAndComboBoxEdit:
                    uiItem = new LabelWithDoubleValueAndComboBoxEdit(CastTo<double?>(value), metadata, uiMetadata, parent, itemSourceFunc);
                    break;
                case UIMetadataNodes.DoubleValueAndComboBoxEditColumn:
                    uiItem = new DoubleValueAndComboBoxEditColumn(CastTo<double?>(value), metadata, uiMetadata, parent, itemSourceFunc);
                    break;

                case UIMetadataNodes.LabelWithDecimalValueAndLookUpEdit:
                    uiItem = new LabelWithDecimalValueAndLookUpEdit(CastTo<decimal?>(value), metadata, uiMetadata, parent, itemSourceFunc, uiMetadata?.DropDownListOptions?.Columns);
                    break;
                case UIMetadataNodes.DecimalValueAndLookUpEditColumn:
                    uiItem = new DecimalValueAndLookUpEditColumn(CastTo<decimal?>(value), metadata, uiMetadata, parent, itemSourceFunc, uiMetadata?.DropDownListOptions?.Columns);
                    break;
                case UIMetadataNodes.LabelWithDecimalValueAndComboBoxEdit:
                    uiItem = new LabelWithDecimalValueAndComboBoxEdit(CastTo<decimal?>(value), metadata, uiMetadata, parent, itemSourceFunc);
                    break;
                case UIMetadataNodes.DecimalValueAndComboBoxEditColumn:
                    uiItem = new DecimalValueAndComboBoxEditColumn(CastTo<decimal?>(value), metadata, uiMetadata, parent, itemSourceFunc);
                    break;

                case UIMetadataNodes.LabelWithConcatenateListValueAndLookUpEdit:
                    uiItem = new LabelWithConcatenateListValueAndLookUpEdit(CastTo<string>(value), metadata, uiMetadata, parent, itemSourceFunc, uiMetadata?.DropDownListOptions?.Columns);
                    break;

                case UIMetadataNodes.LabelWithStringValueAndLookUpEdit:
                    uiItem = new LabelWithStringValueAndLookUpEdit(CastTo<string>(value), metadata, uiMetadata, parent, itemSourceFunc, uiMetadata?.DropDownListOptions?.Columns);
                    break;
                case UIMetadataNodes.StringValueAndLookUpEditColumn:
                    uiItem = new StringValueAndLookUpEditColumn(CastTo<string>(value), metadata, uiMetadata, parent, itemSourceFunc, uiMetadata?.DropDownListOptions?.Columns);
                    break;
                case UIMetadataNodes.LabelWithStringValueAndComboBoxEdit:
                    // String combo boxes turn a null value into an empty string with ToString,
                    // while the string lookup edits above go through CastTo<string>.
                    uiItem = new LabelWithStringValueAndComboBoxEdit(value?.ToString() ?? "", metadata, uiMetadata, parent, itemSourceFunc);
                    break;
                case UIMetadataNodes.StringValueAndComboBoxEditColumn:
                    uiItem = new StringValueAndComboBoxEditColumn(value?.ToString() ?? "", metadata, uiMetadata, parent, itemSourceFunc);
                    break;
                case UIMetadataNodes.StringValueAndComboBoxEditColumnReadOnly:
                    // The read-only column reuses the same class as the editable one, but receives
                    // OnNewItemSourceReadOnlyFunc instead of the shared item source callback.
                    uiItem = new StringValueAndComboBoxEditColumn(value?.ToString() ?? "", metadata, uiMetadata, parent, OnNewItemSourceReadOnlyFunc);
                    break;

                case UIMetadataNodes.LabelWithLayoutManagerItem:
                    {
                        // handle filter by name field XPath if filter index is defined
                        metadata.DataRelation = LabelWithLayoutManagerItem.PrepeareFilter(applicationInfo.ModuleCode, uiMetadata.Name);
                        uiItem = new LabelWithLayoutManagerItem(value?.ToString() ?? "", metadata, uiMetadata, parent, itemSourceFunc, this, xmlCreationService);
                    }
                    break;

                case UIMetadataNodes.LabelWithStringValueAndTokenComboBoxEdit:
                    uiItem = new LabelWithStringValueAndTokenComboBoxEdit(CastTo<string>(value), metadata, uiMetadata, parent, itemSourceFunc);
                    break;
                case UIMetadataNodes.LabelWithStringValueAndCheckedComboBoxEdit:
                    uiItem = new LabelWithStringValueAndCheckedComboBoxEdit(CastTo<string>(value), metadata, uiMetadata, parent, itemSourceFunc);
                    break;
                case UIMetadataNodes.StringValueAndCheckedComboBoxEditColumn:
                    uiItem = new StringValueAndCheckedComboBoxEditColumn(value?.ToString() ?? "", metadata, uiMetadata, parent, itemSourceFunc);
                    break;
                default:
                    break;
            }

            // Items implementing this interface also get the sender-aware callback directly. A
            // null uiItem fails the pattern test and is returned unchanged.
            if (uiItem is ILabelWithValueAndDropDownList uiItemWithParent)
            {
                uiItemWithParent.NewItemSourceFunc = newItemSourceFunc;
            }

            return uiItem;
        }
        
        /// <summary>
        /// Only the two toolbars fill themselves with children here. Context menus, buttons and
        /// keyboard shortcut containers are created empty, and any other node type returns null.
        /// </summary>
        private CommandContainerBase CreateCommandContainer(UIMetadataNodes itemType, DataMetadataExt metadata, UIItem parent, UIMetadata uiMetadata, ItemCreatingContext context)
        {
            CommandContainerBase uiItem = null;
            switch (itemType)
            {
                case UIMetadataNodes.TopToolbar:
                    uiItem = new TopToolbarContainer(metadata, uiMetadata, parent);
                    foreach (var field in metadata.Fields)
                    {
                        // Fields with no UI definition are skipped and produce no toolbar entry.
                        var uiMetadataOfC = GetUIMetadata(field.XPathUI, context);
                        if (uiMetadataOfC == null)
                        {
                            continue;
                        }
                        UIMetadataNodes itemSubType;
                        // A node name that does not parse, or one that parses but is not a command
                        // item, is built as an ordinary child. Command items are left out of this
                        // loop. ItemsPosition "Right" places the child at position 2; any other
                        // value places it at 0.
                        if (!Enum.TryParse(uiMetadataOfC.NodeName, out itemSubType) || !itemSubType.IsCommandItem())
                        {
                            uiItem.AddItem(CreateUIItem(field, uiMetadataOfC, uiItem, context), uiMetadata.ItemsPosition == "Right" ? 2 : 0);
                        }
                    }
                    break;

                case UIMetadataNodes.BottomToolbar:
                    uiItem = new BottomToolbarContainer(metadata, uiMetadata, parent);
                    foreach (var field in metadata.Fields)
                    {
                        // Same as the top toolbar: fields without a UI definition are skipped.
                        var uiMetadataOfC = GetUIMetadata(field.XPathUI, context);
                        if (uiMetadataOfC == null)
                        {
                            continue;
                        }
                        UIMetadataNodes itemSubType;
                        // Same rule as the top toolbar: command items are left out, and "Right"
                        // places children at position 2, otherwise 0.
                        if (!Enum.TryParse(uiMetadataOfC.NodeName, out itemSubType) || !itemSubType.IsCommandItem())
                        {
                            uiItem.AddItem(CreateUIItem(field, uiMetadataOfC, uiItem, context), uiMetadata.ItemsPosition == "Right" ? 2 : 0);
                        }
                    }
                    break;

                case UIMetadataNodes.ContextMenu:
                    uiItem = new ContextMenuContainer(metadata, uiMetadata, parent);
                    break;

                case UIMetadataNodes.Buttons:
                    uiItem = new ButtonsContainer(metadata, uiMetadata, parent);
                    break;

                case UIMetadataNodes.KeyboardShortcuts:
                    uiItem = new KeyboardShortcutsContainer(metadata, uiMetadata, parent);
                    break;
            }

            return uiItem;
        }

        /// <summary>
        /// Creates one of four item types that carry no data value; any other node type returns
        /// null.
        /// </summary>
        private UIItem CreateDatalessUIItem(UIMetadataNodes itemType, DataMetadataExt metadata, UIItem parent, UIMetadata uiMetadata)
        {
            UIItem uiItem = null;
            switch (itemType)
            {
                case UIMetadataNodes.SimpleLabel:
                    uiItem = new SimpleLabelItem(metadata, uiMetadata, parent);
                    break;

                case UIMetadataNodes.SimpleIcon:
                    uiItem = new SimpleIconItem(metadata, uiMetadata, parent);
                    break;

                case UIMetadataNodes.SimpleBar:
                    uiItem = new SimpleBarItem(metadata, uiMetadata, parent);
                    break;

                case UIMetadataNodes.CustomField:
                    uiItem = new CustomFieldItem(metadata, uiMetadata, parent);
                    break;
            }

            return uiItem;
        }

        private UIItem CreateComplexUIItem(DataMetadataExt metadata, UIItem parent, UIMetadata uiMetadata, ItemCreatingContext context)
        {
            // Each field's UI metadata is looked up once. The pairs are both passed to
            // ComplexUIItem.Create and reused in the loop below, so GetUIMetadata runs only once
            // per field.
            var itemsToDoBeforeCreateComplexUIItem = metadata.Fields.Select(x=>new Tuple<DataMetadataExt, UIMetadata>(x, GetUIMetadata(x.XPathUI, context))).ToList();
            var uiItem = ComplexUIItem.Create(metadata, parent, uiMetadata, itemsToDoBeforeCreateComplexUIItem);

            // zmiana trybu
            if (context.isEditMode.HasValue)
            {
                // The edit mode is overridden only when the context sets it; otherwise the value
                // chosen by Create is kept.
                uiItem.IsEditMode = context.isEditMode.Value;
            }

            foreach (var tuple in itemsToDoBeforeCreateComplexUIItem)
            {
                DataMetadataExt field = tuple.Item1;
                UIMetadata uiMetadataOfC = tuple.Item2;
                if (uiMetadataOfC == null)
                {
                    continue;
                }
                UIMetadataNodes itemSubType;
                // Command containers are excluded from the children added here. Other fields go to
                // the column from their UI metadata, or to column 0 when none is given.
                if (!Enum.TryParse(uiMetadataOfC.NodeName, out itemSubType) || !itemSubType.IsCommandContainer())
                {
                    uiItem.AddItem(CreateUIItem(field, uiMetadataOfC, uiItem, context), uiMetadataOfC?.Column ?? 0);
                }
            }

            return uiItem;
        }
        
        /// <summary>
        /// The tab metadata must be complex. Only complex fields whose UI node is exactly Tab
        /// become pages; other fields are ignored.
        /// </summary>
        private UIItem CreateTabUIItem(DataMetadataExt metadata, UIItem parent, UIMetadata uiMetadata, ItemCreatingContext context)
        {
            if (!metadata.IsComplex)
            {
                throw new Exception(string.Format("Błędna struktura UIMetadata: element '{0}'.", UIMetadataNodes.Tabs));
            }

            var uiItem = new TabUIItem(metadata.Name, metadata, uiMetadata, parent, this);

            foreach (var field in metadata.Fields.Where(x => x.IsComplex))
            {
                var uiMetadataOfField = GetUIMetadata(field.XPathUI, context);
                if (uiMetadataOfField == null || uiMetadataOfField.NodeName != UIMetadataNodes.Tab.ToString())
                {
                    continue;
                }
                // If CreateUIItem returns something other than a ComplexUIItem, the `as` cast
                // passes null to AddItem.
                uiItem.AddItem(CreateUIItem(field, uiMetadataOfField, uiItem, context) as ComplexUIItem);
            }

            // The initial tab name is recorded before the handler is attached, so the form state
            // is set even if the selection never changes.
            UpdateTabInfo(uiItem);

            uiItem.PropertyChanged += OnTabUIItemChanged;

            return uiItem;
        }

        /// <summary>
        /// Reacts only to SelectedIndex changes on a TabUIItem; all other notifications are
        /// ignored.
        /// </summary>
        private void OnTabUIItemChanged(object sender, PropertyChangedEventArgs args)
        {

            if (sender is TabUIItem uiItem && args.PropertyName == nameof(TabUIItem.SelectedIndex))
            {
                try
                {
                    // StickyTabMode stays on only while the pending edit is finished, and the
                    // finally block turns it off again even if DoEndEdit throws.
                    uiItem.StickyTabMode = true;

                    DoEndEdit();
                }
                finally
                {
                    uiItem.StickyTabMode = false;
                }

                // This line runs only when DoEndEdit completes; an exception skips it, so the
                // recorded tab name is not updated.
                UpdateTabInfo(uiItem);
            }
        }

        private void UpdateTabInfo(TabUIItem tabUIItem)
        {
            // A null item or an unnamed tab stores an empty string under CurrentTabPage.
            _formStateDictionaryManager.InitValue("CurrentTabPage", tabUIItem?.SelectedTabName ?? string.Empty, false);
        }

        // funkcja wspolna dla wszystkich gridow (wyciagnięto do zmniejszenia powtórzeń kodu)
        private void SetupGridUIItem(GridUIItem gridUIItem, DataMetadataExt metadata, DataMetadataExt rowMetadata, UIItem parent, UIMetadata uiMetadata, ItemCreatingContext context)
        {
            // assigning xpath and shortcut xpath to fields
            rowMetadata.SetPaths(gridUIItem.GetPositionXPath(1), gridUIItem.GetPositionUIXPath(1), gridUIItem.GetPositionUINameXPath(1));

            // First pass over the row's fields: each field that has a UI definition registers its
            // UI name against its UI XPath in the grid's column map. Fields with an empty XPathUI
            // are never looked up.
            foreach (var field in rowMetadata.Fields)
            {
                UIMetadata uiMetadataOfС = !string.IsNullOrEmpty(field.XPathUI) ? GetUIMetadata(field.XPathUI, context) : null;
                if (uiMetadataOfС != null)
                {
                    gridUIItem.ColumnsXPathUI.Add(uiMetadataOfС.Name, field.XPathUI);
                }
            }

            // Second pass: every field's data, UI and name paths are rebuilt under the row at
            // position 1, using the column name from GridHelpers, so the row template points at
            // the first row.
            foreach (var field in rowMetadata.Fields)
            {
                var columnName = GridHelpers.GetColumnNameFromMetadataExt(gridUIItem, field);
                field.SetPaths(XPathExtensions.JoinWithRoot(rowMetadata.XPath, columnName),
                            gridUIItem.GetPositionUIXPath(1, columnName),
                            XPathExtensions.JoinWithRoot(rowMetadata.XPathNameUI, columnName));
            }

            // The row template is built like any other item. The direct cast throws
            // InvalidCastException if CreateUIItem does not return a ComplexUIItem.
            var rowUIItem = (ComplexUIItem)CreateUIItem(rowMetadata, GetUIMetadata(rowMetadata.XPathUI, context), gridUIItem, context);
            foreach (var rowField in rowUIItem.AllItems)
            {
                // Row fields that have registered modifiers report attribute changes to the grid
                // instead of directly to the view model.
                if (rowField.HasRegisteredModifiers)
                {
                    rowField.RelatedAttributeModificationSubscriber = gridUIItem;
                }
            }

            #region row
            // A row whose UI node is not Row has its UI metadata cleared, so in that case the
            // default row metadata stored below is the cleared state.
            if (rowUIItem.UIMetadata?.NodeName != UIMetadataNodes.Row.ToString())
            {
                rowUIItem.ClearUIMetadata();
            }
            #endregion row

            // zapamiętanie metadata definiującego wiersz, metadata kolumn znajdują się w rowUIItem.Items
            gridUIItem.DefaultRowUIMetadata = rowUIItem.UIMetadata;

            // Columns come from the row template's items, so the paths must be set before this
            // call.
            gridUIItem.CreateColumns(rowUIItem);

            #region setUp grid
            // Rows are loaded only when the data has children at the grid's XPath. With zero
            // children, the grid keeps its columns and has no rows.
            int numberOfChildren = dataToValuesService.GetNumberOfChildren(context.data, metadata.XPath);
            if (numberOfChildren > 0)
            {
                // Per-row UI metadata is copied once per child unless the grid is in large
                // collection mode, in which case no copies are made.
                if (!gridUIItem.LargeCollectionMode)
                {
                    CopyUIMetadataForGridElement(metadata.XPathUI, metadata.TargetType, numberOfChildren);
                }

                // The `as` cast yields null if the value found at the grid's XPath is not an
                // XElement, and that null is passed on to LoadGridItems.
                var gridElementValue = dataToValuesService.GetValueByXPath(context.data, gridUIItem.XPath, null) as XElement;
                // metoda pobierająca aktualne wiersze i ustawiająca je w uiItemGrid
                gridUIItem.LoadGridItems(gridElementValue, rowUIItem);
            }
            #endregion setUp grid

        }

        /// <summary>
        /// Validates that the grid metadata is complex and has a Row child, then creates a plain
        /// grid and hands setup to SetupGridUIItem.
        /// </summary>
        private UIItem CreateGridUIItem(DataMetadataExt metadata, UIItem parent, UIMetadata uiMetadata, ItemCreatingContext context)
        {
            if (!metadata.IsComplex)
            {
                throw new Exception(string.Format("Błędna struktura UIMetadata: element '{0}'.", UIMetadataNodes.Grid));
            }
            // If several fields are named Row, only the first is used as the row template.
            var rowMetadata = metadata.Fields.Where(x => x.XPathUI.Name() == UIMetadataNodes.Row.ToString()).FirstOrDefault();
            if (rowMetadata == null)
            {
                throw new Exception(string.Format("Błędna struktura UIMetadata: element '{0}' nie zawiera '{1}'.", UIMetadataNodes.Grid, UIMetadataNodes.Row));
            }

            GridUIItem gridUIItem = new GridUIItem(metadata.Name, metadata, uiMetadata, parent, metadata.TargetType, this, null);

            SetupGridUIItem(gridUIItem, metadata, rowMetadata, parent, uiMetadata, context);

            return gridUIItem;
        }

        /// <summary>
        /// Same checks as for a plain grid. The tree grid also checks that the key, parent and tree
        /// column names from the UI metadata are valid against the row, and this happens before
        /// anything is built.
        /// </summary>
        private UIItem CreateTreeGridUIItem(DataMetadataExt metadata, UIItem parent, UIMetadata uiMetadata, ItemCreatingContext context)
        {
            if (!metadata.IsComplex)
            {
                throw new Exception(string.Format("Błędna struktura UIMetadata: element '{0}'.", UIMetadataNodes.TreeGrid));
            }
            var rowMetadata = metadata.Fields.Where(x => x.XPathUI.Name() == UIMetadataNodes.Row.ToString()).FirstOrDefault();
            if (rowMetadata == null)
            {
                throw new Exception(string.Format("Błędna struktura UIMetadata: element '{0}' nie zawiera '{1}'.", UIMetadataNodes.TreeGrid, UIMetadataNodes.Row));
            }

            // The three checks run in a fixed order, so the first bad setting found is the one
            // reported.
            VerifyTreeUIItemColumn(rowMetadata, uiMetadata.KeyFieldName, "KeyFieldName");
            VerifyTreeUIItemColumn(rowMetadata, uiMetadata.ParentFieldName, "ParentFieldName");
            VerifyTreeUIItemColumn(rowMetadata, uiMetadata.TreeColumnFieldName, "TreeColumnFieldName");

            var treeGridUIItem = new TreeGridUIItem(metadata.Name, metadata, uiMetadata, parent, metadata.TargetType, this, null);
            SetupGridUIItem(treeGridUIItem, metadata, rowMetadata, parent, uiMetadata, context);

            return treeGridUIItem;
        }
    }
}
