/*
 * Keeps a tree of UI items in step with the form's loaded data and its UI metadata XML. Shared
 * walkers visit every item, descending into grid row templates and rows and into sub-items, to
 * prepare, load, clear, check or dispose them. An edit runs in a fixed order: the item raises
 * PropertyChanged, OnUIItemChanged filters and trims the value, and ChangeValueIfNeeded writes it
 * into loadedData and the condition managers. Next the ValueChanged data operation runs, and its
 * result is pushed back into the items. Reentrant change notifications are tracked through
 * mainPropertyChangedEventArgs. A BreakValueChangedException travels up to the outermost handler,
 * which swallows it.
 */
using DevExpress.Data.Async.Helpers;
using ICSharpCode.NRefactory.Ast;
using Microsoft.Extensions.Logging;
using PrilaDex.App.Interfaces;
using PrilaDex.App.Interfaces.Builders;
using PrilaDex.App.Interfaces.Contracts;
using PrilaDex.App.Interfaces.Enums;
using PrilaDex.App.Interfaces.Events;
using PrilaDex.App.Interfaces.Links;
using PrilaDex.App.Interfaces.Lists;
using PrilaDex.App.Interfaces.Props;
using PrilaDex.App.Interfaces.Services;
using PrilaDex.Common.Application;
using PrilaDex.Common.Application.Services;
using PrilaDex.Common.Application.ViewModel;
using PrilaDex.Common.Application.ViewModelHelpers;
using PrilaDex.Common.Application.Views;
using PrilaDex.Common.Application.Wrapper;
using PrilaDex.Common.Controls;
using PrilaDex.Common.Controls.Interfaces;
using PrilaDex.Common.Metadata.API;
using PrilaDex.Common.Metadata.API.DTO;
using PrilaDex.Common.Metadata.API.Enums;
using PrilaDex.Common.Metadata.API.Events;
using PrilaDex.Common.Metadata.API.Extensions;
using PrilaDex.Common.Metadata.API.Helpers;
using PrilaDex.Common.Metadata.API.Interfaces;
using PrilaDex.Common.Metadata.API.Properties;
using PrilaDex.Common.Metadata.API.Services;
using PrilaDex.Common.Metadata.API.Tools;
using PrilaDex.Common.Metadata.ApplicationLayer.Client;
using PrilaDex.Common.Metadata.ApplicationLayer.DTO;
using PrilaDex.Common.Metadata.ApplicationLayer.Server.Services;
using PrilaDex.Common.Metadata.ApplicationLayer.Server.Tools;
using PrilaDex.Common.Metadata.DataLayer;
using PrilaDex.Common.Metadata.Infrastructure;
using PrilaDex.Common.Metadata.InfrastructureLayer.Interfaces;
using PrilaDex.Common.Metadata.Models.Metadata;
using PrilaDex.Common.Metadata.ViewLayer.WinForm;
using PrilaDex.Common.Metadata.ViewLayer.WinForm.Helpers;
using PrilaDex.Common.Metadata.ViewLayer.WinForm.Managers;
using PrilaDex.Common.Metadata.ViewLayer.Wpf.ViewModel;
using PrilaDex.Common.Metadata.ViewLayer.WPF.Renderer.CommonMAService;
using PrilaDex.Common.Metadata.ViewLayer.WPF.Renderer.DTO;
using PrilaDex.Common.Metadata.ViewLayer.WPF.Renderer.Exceptions;
using PrilaDex.Common.Metadata.ViewLayer.WPF.Renderer.Helpers;
using PrilaDex.Common.Metadata.ViewLayer.WPF.Renderer.Interfaces;
using PrilaDex.Common.Metadata.ViewLayer.WPF.Renderer.Views;
using PrilaDex.Common.Platform.Scripting.CodeIntellisense.DTO;
using PrilaDex.Common.Styles.Styles.Generic;
using PrilaDex.Common.Wpf.Extensions;
using PrilaDex.Common.Wpf.ViewModel;
using PrilaDex.Common.Wpf.Views.Resources;
using PrilaDex.Navigation.Interfaces;
using PrilaDex.Navigation.Interfaces.Enums;
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data.SqlTypes;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Threading;
using System.Xml.Linq;
using static PrilaDex.Common.Application.MA.DTO.SageMenu;
using static PrilaDex.Common.Metadata.ViewLayer.WPF.Renderer.ViewModel.RendererControlViewModel;

namespace PrilaDex.Common.Metadata.ViewLayer.WPF.Renderer.ViewModel
{
    /// <summary>
    /// renderer UI MA
    /// </summary>
    public partial class RendererControlViewModel : ViewModelBase,
        IMetadataViewModel,
        IFormDataProvider,
        ICommandExecutor,
        IAttributeModificationSubscriber,
        IBusyIndicatorProvider,
        IListNavigationClient,
        ILinkServer,
        ILinkClient,
        ILinkIdProvider,
        IClosingFrame
    {
        #region METHOD
        /// <summary>
        /// Checks that a tree column attribute names a real field of the row definition. The lookup
        /// is an exact, case-sensitive match on field Name. attributeName appears only in the error
        /// message. A blank or whitespace-only name and a name with no matching field both throw.
        /// </summary>
        private void VerifyTreeUIItemColumn(DataMetadataExt rowMetadata, string columnName, string attributeName)
        {
            if (string.IsNullOrWhiteSpace(columnName))
            {
                throw new Exception($"Błędna struktura UIMetadata: wartość '{attributeName}' jest pusta.");
            }

            var columnNameObject = rowMetadata.Fields
                .Where(x => x.Name == columnName)
                .FirstOrDefault();

            if (columnNameObject == null)
            {
                throw new Exception($"Błędna struktura UIMetadata: definicja rzędu elementu " +
                    $"'{UIMetadataNodes.__tree_column}'" +
                    $" nie zawiera kolumny '{columnName}'.");
            }
        }

        /// <summary>
        /// Create expander UIItem
        /// </summary>
        /// <exception cref="Exception"></exception>
        private UIItem CreateExpanderUIItem(DataMetadataExt metadata, UIItem parent, UIMetadata uiMetadata, ItemCreatingContext context)
        {
            // An expander needs child fields, so non-complex metadata fails at once before any
            // item is built.
            if (!metadata.IsComplex)
            {
                throw new Exception($"Błędna struktura UIMetadata: element '{UIMetadataNodes.__expander}'.");
            }

            var expander = new ExpanderUIItem(metadata.Name, metadata, uiMetadata, parent);

            // The context's edit mode overrides the expander only when it carries a value; a null
            // leaves the expander's own default.
            if (context.isEditMode != null)
            {
                expander.IsEditMode = context.isEditMode.Value;
            }

            foreach (var child in metadata.Fields)
            {
                var UIMetadataForChild = GetUIMetadata(child.XPathUI, context);
                // A child field with no UI metadata node gets no UI item and is skipped.
                if (UIMetadataForChild == null)
                {
                    continue;
                }

                var enumValue = UIMetadataNodes.panel;
                // TryParse overwrites enumValue even when it fails, so the panel default only
                // matters as an initialiser. The command-container test runs only for node names
                // that parse.
                if (Enum.TryParse(UIMetadataForChild.NodeName, out enumValue))
                {
                    // Nodes that parse to a command-container kind get no child item under the
                    // expander.
                    if (enumValue.IsCommandContainer())
                    {
                        continue;
                    }
                }

                var childItem = CreateUIItem(child, UIMetadataForChild, expander, context);
                // The child's ShowInExpanderHeader flag decides whether AddItem puts it in the
                // header or the body.
                expander.AddItem(childItem, UIMetadataForChild.ShowInExpanderHeader);
            }

            return expander;
        }

        /// <summary>
        /// Applies action to every item in the tree. When topDown is false the action runs on an
        /// item before its children; when true it runs after them, so children are handled first. A
        /// grid is walked through RowTemplateItems and then AllItems. Grids are tested first, so a
        /// grid that also exposes SubItems is walked only through its two lists.
        /// </summary>
        private void ExecuteActionOnUIItemsAndChildren(IList<UIItem> uiItems, Action<UIItem> action, bool topDown = false)
        {
            foreach (var uiItem in uiItems)
            {
                if (!topDown)
                    action(uiItem);

                if (uiItem is GridUIItem gridUIItem)
                {
                    ExecuteActionOnUIItemsAndChildren(gridUIItem.RowTemplateItems, action, topDown);
                    ExecuteActionOnUIItemsAndChildren(gridUIItem.AllItems, action, topDown);
                }
                else if (uiItem is IUIItemWithSubItems uiItemWithSubItems)
                {
                    ExecuteActionOnUIItemsAndChildren(uiItemWithSubItems.SubItems, action, topDown);
                }

                if (topDown)
                    action(uiItem);
            }
        }

        /// <summary>
        /// Visits items parent-first, in the same order as ExecuteActionOnUIItemsAndChildren, and
        /// returns true at the first item for which func holds. The remaining items are never
        /// visited. An empty list, or a tree with no match, gives false.
        /// </summary>
        private bool ExecuteCheckStateOnAnyUIItemsAndChildren(IList<UIItem> uiItems, Func<UIItem, bool> func)
        {
            foreach (var uiItem in uiItems)
            {
                if (func(uiItem))
                {
                    return true;
                }

                if (uiItem is GridUIItem gridUIItem)
                {
                    if (ExecuteCheckStateOnAnyUIItemsAndChildren(gridUIItem.RowTemplateItems, func))
                    {
                        return true;
                    }

                    if (ExecuteCheckStateOnAnyUIItemsAndChildren(gridUIItem.AllItems, func))
                    {
                        return true;
                    }
                }
                else if (uiItem is IUIItemWithSubItems uiItemWithSubItems)
                {
                    if (ExecuteCheckStateOnAnyUIItemsAndChildren(uiItemWithSubItems.SubItems, func))
                    {
                        return true;
                    }
                }
            }

            return false;
        }

        /// <summary>
        /// Walks parents before children. Each item that supports it gets the notification,
        /// metadata and custom-field services, plus GetUIItemsByXPath as a lookup callback for
        /// finding other items by data path.
        /// </summary>
        protected void PrepareUIItemsAfterCreate()
        {
            ExecuteActionOnUIItemsAndChildren(UIItems, (uiItem) =>
            {
                if (uiItem is IPrepareUIItemAfterCreate iPrepareUIItemAfterCreate)
                    iPrepareUIItemAfterCreate.PrepareAfterCreate(dataNotificationsService, dataMetadataService, customFieldsService, GetUIItemsByXPath);
            });
        }

        protected bool IsAnyUIItemBusy()
        {
            // Stops at the first busy item; a tree with no items reports not busy.
            return ExecuteCheckStateOnAnyUIItemsAndChildren(UIItems, (uiItem) => { return uiItem.IsBusy; });
        }

        protected void LoadDataInUIItems()
        {
            ExecuteActionOnUIItemsAndChildren(UIItems, (uiItem) =>
            {
                if (uiItem is ILoadDataInUIItem iLoadDataInUIItem)
                    iLoadDataInUIItem.LoadData();
            });
        }

        /// <summary>
        /// Passes xPath through unchanged to every item, including items of grids and sub-items.
        /// The default is null.
        /// </summary>
        protected void PrepareUIItemsAfterDataLoad(string xPath = null)
        {
            ExecuteActionOnUIItemsAndChildren(UIItems, (uiItem) =>
            {
                uiItem.PrepareAfterDataLoad(this, xPath);
            });
        }

        protected void ClearDataInUIItems()
        {
            ExecuteActionOnUIItemsAndChildren(UIItems, (uiItem) =>
            {
                if (uiItem is ILoadDataInUIItem iLoadDataInUIItem)
                    iLoadDataInUIItem.ClearUserData();
            });
        }

        private void PublishRendererCleanup(bool start)
        {
            // With no SignalManager the event is simply not published.
            SignalManager?.Publish(new RendererCleanup(start), EventPubSubScope.ToTopLayer);
        }

        /// <summary>
        /// Wraps disposal in a start/end pair of RendererCleanup events. The finally block
        /// publishes the end event even if disposal throws, and the exception is discarded. The
        /// walk runs with topDown true, so children are disposed before their parents.
        /// </summary>
        private void DisposeUIItems()
        {
            try
            {
                PublishRendererCleanup(true);
                ExecuteActionOnUIItemsAndChildren(UIItems, DisposeUIItem, true);
            }
            catch (Exception)
            {
            }
            finally
            {
                PublishRendererCleanup(false);
            }
        }

        private void DisposeUIItem(UIItem uiItem)
        {
            // Notifications are unregistered before Dispose so the notification service no longer
            // holds the item once it is torn down.
            if (uiItem is IPrepareUIItemAfterCreate prepare)
            {
                prepare.UnregisterNotifications(dataNotificationsService);
            }

            (uiItem as IDisposable)?.Dispose();
        }

        /// <summary>
        /// Treats two values as equal when object.Equals holds or when their string forms match,
        /// with null read as an empty string. For example 5 and "5" are equal because both print as
        /// "5", and null and "" are equal.
        /// </summary>
        private bool EqualValues(object val1, object val2)
        {
            return !object.Equals(val1, val2) && !string.Equals(val1?.ToString() ?? string.Empty, val2?.ToString() ?? string.Empty) ? false : true;
        }

        /// <summary>
        /// Reads the current value at xPath from loadedData and returns true; an empty or null
        /// xPath gives false and a null value. A complex item supplies the type of its child at
        /// that path, falling back to XElement when it has none. Other items use their own
        /// DataValueType.
        /// </summary>
        private bool GetDataValueByXPath(UIItem uiItem, string xPath, out object value)
        {
            if (!string.IsNullOrEmpty(xPath))
            {
                Type valueType;
                if (uiItem is ComplexUIItem complexUIItem)
                {
                    valueType = complexUIItem.GetChildItemValueType(xPath);
                    if (valueType == null)
                        valueType = typeof(XElement);
                }
                else
                {
                    valueType = uiItem.DataValueType;
                }
                value = dataToValuesService.GetValueByXPath(loadedData, xPath, valueType);
                return true;
            }
            else
            {
                value = null;
                return false;
            }
        }

        /// <summary>
        /// UIItem Changed metode.
        /// </summary>
        private void OnUIItemChanged(object sender, PropertyChangedEventArgs args)
        {
            try
            {
                // The first, outermost notification is remembered here. Nested PropertyChanged
                // calls raised while it is being handled see a different args object, which
                // decides who swallows a BreakValueChangedException and who clears this field.
                if (mainPropertyChangedEventArgs == null)
                    // Pierwsza ustawiona wartość przechowuje potencjalne nowe wartości dla formatek zleceniowych.
                    // OnUIItemChanged obsługuje wywłane z PropertyChanged wewnętrzne przywrócenie starej wartości.
                    // Ta druga zmiania nie obsługuje nowego zestawu danych, co prowadziłoby do wcześniejszego scalenia danych.
                    mainPropertyChangedEventArgs = args;

                // During loading, disposal or WPF-only notifications the change is ignored, but
                // the finally block still clears the remembered args if they are these.
                if (LoadingData)
                {
                    return;
                }

                if (IsDisposed || IsDisposing)
                {
                    return;
                }

                if (args is PropertyChangedExtEventArgs argsExt && argsExt.HasTag("OnlyForWPF"))
                {
                    return;
                }

                var uiItem = (UIItem)sender;
                OnUIItemChanged(uiItem, args.PropertyName);
            }
            catch (BreakValueChangedException e)
            {
                // Only the outermost call swallows the exception; nested calls rethrow it so the
                // break reaches the outermost handler.
                if (mainPropertyChangedEventArgs != args)
                    throw e;
            }
            finally
            {
                // Cleared only by the call that set it, so a nested call cannot drop the outermost
                // args early.
                if (mainPropertyChangedEventArgs == args)
                    mainPropertyChangedEventArgs = null;
            }
        }

        /// <summary>
        /// Returns whether the change should go on to the ValueChanged operation, along with the
        /// previous value. An equal value is not written unless RefreshingValue forces the write.
        /// An empty xPath writes nothing and yields (true, null), because a null old value is not
        /// an XElement. An old value that is an XElement yields false even after the write.
        /// </summary>
        private (bool, object) ChangeValueIfNeeded(UIItem uiItem, string xPath, object newValue)
        {
            object oldValue = null;

            if (!string.IsNullOrEmpty(xPath))
            {
                GetDataValueByXPath(uiItem, xPath, out oldValue);

                if (!RefreshingValue && EqualValues(newValue, oldValue))
                {
                    return (false, oldValue);
                }

                SetValueByXPath(loadedData, xPath, newValue);

                // The condition managers get the same value as loadedData so conditions see the
                // edit.
                calculatingConditionsManagers.SetBusinessData(xPath, newValue);
            }

            return (oldValue?.GetType() != typeof(XElement), oldValue);
        }

        /// <summary>
        /// UIItem Changed metode.
        /// </summary>
        private void OnUIItemChanged(UIItem uiItem, string propertyName)
        {
            // Handles Value changes of plain items and Items or Items-* changes of grids; every
            // other property is ignored. The edited value is written into the data first, then the
            // ValueChanged operation runs. If that operation leaves a different value at the path,
            // a BreakValueChangedException carrying that value is thrown for the outer handler.
            using (PerformanceMeterMAScope pm = new PerformanceMeterMAScope(nameof(OnUIItemChanged), uiItem?.XPath, uiItem?.XPathUI))
            {
                if (!string.Equals(propertyName, "Value") && !propertyName.Equals("Items") && !propertyName.StartsWith("Items-"))
                {
                    return;
                }

                if (!GetUIItemChangedParameters(propertyName, uiItem, out var valueChangedDataXPath, out var newValue, out var xPath))
                {
                    return;
                }

                var updateUIItem = uiItem.Metadata.HasRelatedObject;
                // Trimming happens only when the item asks for it and the value is a string. For
                // example "  abc " becomes "abc", which differs from the raw value, so the trimmed
                // text is pushed back into the item.
                if (uiItem.TrimValueAfterUpdate && newValue is string s)
                {
                    string v = uiItem.UIMetadata.Trim
                        ? (newValue as string).Trim()
                        : newValue as string;

                    if (!object.Equals(v, newValue))
                    {
                        newValue = v;
                        updateUIItem = true;
                    }
                }

                // Items with a related object always receive the value, so every item sharing the
                // same data path shows it.
                if (updateUIItem)
                {
                    UpdateUIItemWithNewValue(uiItem, newValue, xPath);
                }


                var (isValueChanged, oldValue) = ChangeValueIfNeeded(uiItem, xPath, newValue);

                if (!isValueChanged)
                {
                    return;
                }

                // While a ValueChanged operation is already running, further edits still write
                // their data but do not start another operation.
                if (!executingValueChangedOperation)
                {
                    bool? currentItemLock = null;
                    if (uiItem is GridUIItem gridUIItem)
                    {
                        // The grid's CurrentItemLock is captured before the operation runs; it
                        // stays null for every other item.
                        currentItemLock = gridUIItem.CurrentItemLock;
                    }

                    SafeExecuteValueChangedOperation(propertyName, uiItem, xPath, valueChangedDataXPath, newValue, oldValue, currentItemLock, 500);

                    // Reading the data again shows whether the operation replaced the edited
                    // value. For example, entering 10 and having the operation store 5 throws with
                    // NewValue 5.
                    if (GetDataValueByXPath(uiItem, xPath, out object targetValue))
                    {
                        if (!EqualValues(newValue, targetValue))
                        {
                            throw new BreakValueChangedException()
                            {
                                NewValue = targetValue,
                                XPath = xPath
                            };
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Resolves what an edit changed. A Value change uses the form's loadedDataXPath as the
        /// operation's data path, the item's own XPath, and its current value. An Items change uses
        /// the grid's XPath as the data path and lets the grid report the cell path and value. It
        /// returns false when the grid gives a null value, when the item is not a grid, or for any
        /// other property name.
        /// </summary>
        private bool GetUIItemChangedParameters(string propertyName, UIItem uiItem, out string valueChangedDataXPath, out object newValue, out string xPath)
        {
            newValue = null;
            xPath = string.Empty;
            valueChangedDataXPath = string.Empty;

            if (string.Equals(propertyName, "Value"))
            {
                // uiItem nie jest elementem gridu, więc używam loadedDataXPath
                // bo to co jest w gridzie wywołuje bezpośredniai update danych
                valueChangedDataXPath = loadedDataXPath;

                xPath = uiItem.XPath;
                newValue = uiItem.GetValue();

                return true;
            }
            else if (propertyName.StartsWith("Items"))
            {
                // W przypadku gridów nie mają one xpath dla danych bo nie ma jeszcze metadanych specyficzych dla tego
                // można by było użyć tego loadedDataXPath ale wtedy pojawi się żne go duży narzut
                // Prościej zrobić tak jak zostało to zrobione
                valueChangedDataXPath = uiItem.XPath;

                if (uiItem is GridUIItem gridUIItem)
                {
                    gridUIItem.GetGridChangedParameters(propertyName, out newValue, out xPath, out _);
                }

                return newValue != null;
            }

            return false;
        }

        /// <summary>
        /// Runs the ValueChanged data operation for one edit, and only if IsDataOperationAvailable
        /// allows it. An XDocument result replaces the form data; a ChangedData dictionary is
        /// merged per path. Afterwards, in this order, it handles the result, refreshes UI
        /// metadata, re-prepares items for xPath, applies the UpdateOnValueChanged rule and
        /// finalises sticky-focus grid edits. Any exception goes to HandleException.
        /// </summary>
        private void ExecuteValueChangedOperation(string propertyName, UIItem uiItem, string xPath, string valueChangedDataXPath, object newValue, object oldValue, bool? currentItemLock)
        {
            using (new PerformanceMeterMAScope(nameof(ExecuteValueChangedOperation), xPath, valueChangedDataXPath, propertyName))
            {
                try
                {
                    var eventParams = GetOperationParams(FormEventName.ValueChanged, uiItem);
                    eventParams.Add(
                        "EventParams",
                        new ExecuteEventOperationParams()
                        {
                            FieldName = uiItem.Name,
                            FieldPath = xPath,
                            OldValue = oldValue,
                            NewValue = newValue
                        }
                    );

                    var args = new ExecuteOperationArgs(valueChangedDataXPath, FormEventName.ValueChanged, GetData4Operation(FormEventName.ValueChanged), eventParams);
                    OperationResult operationResult = null;
                    if (IsDataOperationAvailable(args.DataXPath, args.OperationName))
                    {
                        operationResult = ExecuteOperation(args);
                    }

                    // A full document result is applied through ApplyNewData. Its last argument is
                    // the negation of the ForceUpdateAllFields result flag, so forcing it updates
                    // every field.
                    if (operationResult?.ResultData?.GetType() == typeof(XDocument))
                    {
                        var forceUpdateAllFields = operationResult.Test("ForceUpdateAllFields", false);
                        ApplyNewData(
                            operationResult.ResultData,
                            args.OperationName, eventParams,
                            true,
                            !forceUpdateAllFields);
                    }
                    else if (operationResult?.ChangedData != null)
                    {
                        // currentItemLock is non-null only for grid items. When it was true the
                        // grid is held locked during the merge and released afterwards, even if
                        // the merge throws.
                        if (currentItemLock != null && currentItemLock == true)
                        {
                            if (uiItem is GridUIItem gridUIItem)
                            {
                                try
                                {
                                    // W przypadku wykonywania operacji na column change nie należy aktualizować m.in. nowo wstawionego wiersza na gridzie.
                                    gridUIItem.CurrentItemLock = true;
                                    UpdateUIItemsWithChangedData(operationResult.ChangedData);
                                }
                                finally
                                {
                                    gridUIItem.CurrentItemLock = false;
                                }
                            }
                        }
                        else
                        {
                            UpdateUIItemsWithChangedData(operationResult.ChangedData);
                        }
                    }

                    HandleOperationResult(operationResult, false);
                    // UI metadata is refreshed before PrepareUIItemsAfterDataLoad so items prepare
                    // against the conditions that follow the edit.
                    UpdateUIMetadata(FormEventName.ValueChanged, eventParams, true, uiItem.Name, true);
                    PrepareUIItemsAfterDataLoad(xPath);

                    UpdateOnValueChanged(operationResult, propertyName, uiItem);

                    // W przypadku edycji na gridzie StickyFocusMode jest zawsze włączony
                    if (StickyFocusMode && operationResult?.ResultValues?.ContainsKey("GridPath") == true)
                    {
                        DoFinalizeOperation(operationResult, uiItem);
                    };
                }
                catch (Exception e)
                {
                    HandleException(e, true);
                }
            }
        }

        /// <summary>
        /// Reloads and reapplies the form data after an edit when three things hold. An operation
        /// result exists, the root allows updates during edit, and the edited field's UI metadata
        /// has UpdateOnValueChanged true. The operation can veto this with a boolean
        /// BlockUpdateOnValueChanged result value; a non-boolean value does not block.
        /// </summary>
        private void UpdateOnValueChanged(OperationResult operationResult, string propertyName, UIItem uiItem)
        {

            if (operationResult == null || !RootItem.UIMetadata.UpdateDuringEdit)
            {
                return;
            }

            var blockUpdate = false;
            if (operationResult?.ResultValues?.TryGetValue("BlockUpdateOnValueChanged", out var blockUpdateValue) is true)
            {
                blockUpdate = blockUpdateValue is bool blockUpdateBool && blockUpdateBool;
            }

            if (!blockUpdate)
            {
                var uiMetadata = GetUIItemUIMetadata(propertyName, uiItem);

                // The attribute is read by reflection; only a boxed true passes, while null, false
                // or a missing property do not.
                if (GetAttributeValue("UpdateOnValueChanged", uiMetadata) is true)
                {
                    var forceUpdateAllFields = operationResult.Test("ForceUpdateAllFields", false);
                    UpdateAndApplyData(!forceUpdateAllFields);
                }
            }
        }

        /// <summary>
        /// For a grid the UI metadata belongs to the edited cell, found at the path the grid
        /// reports for this change. The result is null when the grid cannot report one. Other items
        /// return their own metadata.
        /// </summary>
        private UIMetadata GetUIItemUIMetadata(string propertyName, UIItem uiItem)
        {
            if (uiItem is GridUIItem gridUIItem)
            {
                if (gridUIItem.GetGridChangedParameters(propertyName, out _, out _, out var uiMetadataXPath))
                {
                    return GetUIMetadata(uiMetadataXPath);
                }
            }
            else
            {
                return uiItem.UIMetadata;
            }
            return null;
        }

        /// <summary>
        /// Looks up a public property by name on the metadata's runtime type. It returns null when
        /// the metadata is null or has no such property.
        /// </summary>
        private object GetAttributeValue(string propertyName, UIMetadata uiMetadata)
        {
            var propertyInfo = uiMetadata?.GetType().GetProperty(propertyName);
            return propertyInfo?.GetValue(uiMetadata) ?? null;
        }

        protected void UpdateUIItemsWithUIMetadata()
        {
            UpdateUIItemsWithUIMetadata(UIItems);
        }

        /// <summary>
        /// Reloads each item's UI metadata by its XPathUI and assigns it only when some property
        /// differs, so an unchanged description is not reassigned. Grids also refresh their column
        /// metadata through a lookup callback before their items are walked. OnUIMetadataReady runs
        /// after an item's children are updated.
        /// </summary>
        private void UpdateUIItemsWithUIMetadata(IList<UIItem> uiItems)
        {
            if (IsDisposed)
            {
                return;
            }

            foreach (var uiItem in uiItems)
            {
                var uiMetadata = GetUIMetadata(uiItem.XPathUI);
                if (!PropertyComparer.ArePropertiesEqual(uiItem.UIMetadata, uiMetadata))
                    uiItem.UIMetadata = uiMetadata;

                if (uiItem is GridUIItem gridUIItem)
                {
                    gridUIItem.UpdateMetadatas((string x) => { return GetUIMetadata(x); });

                    UpdateUIItemsWithUIMetadata(gridUIItem.AllItems);
                }
                else if (uiItem is ComplexUIItem complexUIItem)
                {
                    UpdateUIItemsWithUIMetadata(complexUIItem.AllItems);
                }

                uiItem.OnUIMetadataReady();
            }
        }

        private void UpdateUIItemsWithNewData(object newData)
        {
            UpdateUIItemsWithNewData(UIItems, newData);
        }

        private void UpdateUIItemsWithNewData(IList<UIItem> uiItems, object newData)
        {
            if (IsDisposed)
            {
                return;
            }
            foreach (var uiItem in uiItems)
            {
                UpdateUIItemWithNewData(uiItem, newData);
            }
        }

        /// <summary>
        /// Only items backed by data metadata are refreshed. A simple item gets the value at its
        /// XPath typed to its DataValueType. A grid gets its XPath node as an XElement, and any
        /// other complex item refreshes its children recursively.
        /// </summary>
        private void UpdateUIItemWithNewData(UIItem uiItem, object newData)
        {
            if (uiItem.Metadata.HasDataMetadata)
            {
                if (!uiItem.Metadata.IsComplex)
                {
                    var newValue = dataToValuesService.GetValueByXPath(newData, uiItem.XPath, uiItem.DataValueType);
                    UpdateUIItemWithNewValue(uiItem, newValue);
                }
                else
                {
                    if (uiItem is GridUIItem)
                    {
                        var newValue = dataToValuesService.GetValueByXPath(newData, uiItem.XPath, typeof(XElement));
                        UpdateUIItemWithNewValue(uiItem, newValue);
                    }
                    else if (uiItem is ComplexUIItem complexUIItem)
                    {
                        UpdateUIItemsWithNewData(complexUIItem.AllItems, newData);
                    }

                    // After either branch, a ComplexUIItem also refreshes its top toolbar items.
                    // They are copied into a list because the recursive method takes an IList.
                    if (uiItem is ComplexUIItem complexItem)
                    {
                        List<UIItem> items = new List<UIItem>();
                        items.AddRange(complexItem.TopToolbars);
                        UpdateUIItemsWithNewData(items, newData);
                    }
                }
            }
        }

        /// <summary>
        /// Applies an operation's changed values, keyed by data path, to the items bound to them.
        /// Every key is marked changed in the condition managers before any value is applied, all
        /// within one UpdateManagerScope. replace is passed on and decides what happens to keys
        /// that no item shows.
        /// </summary>
        private void UpdateUIItemsWithChangedData(Dictionary<string, object> result, bool replace = false)
        {
            if (IsDisposed)
            {
                return;
            }

            using (new UpdateManagerScope(calculatingConditionsManagers, false, false, false))
            {
                calculatingConditionsManagers.MarkChangedBusinessData(result.Select(x => x.Key));

                foreach (var item in result)
                {
                    var items = GetUIItemsByXPath(item.Key, UIItems);
                    UpdateUIItemsWithNewValue(items, item.Value, item.Key, replace);
                }
            }
        }

        private void UpdateUIItemWithNewValue(UIItem uiItem, object newValue, string xPath = null)
        {
            if (IsDisposed || uiItem == null)
            {
                return;
            }

            IEnumerable<UIItem> items;

            // With a related object the value goes to every item sharing this XPath, this one
            // included; otherwise only to this item.
            if (uiItem.Metadata.HasRelatedObject)
            {
                items = GetUIItemsByXPath(uiItem.XPath);
            }
            else
            {
                items = new UIItem[] { uiItem };
            }

            UpdateUIItemsWithNewValue(items, newValue, xPath);
        }

        /// <summary>
        /// Pushes a value into items. TreeGridUIItem is tested before GridUIItem so tree grids get
        /// the overload with their KeyFieldName. A grid whose own path matches, or which is given
        /// no path, is rebuilt from the XML value. A string is parsed, and a null or empty value
        /// leaves the grid untouched. A deeper path updates just that cell or row.
        /// </summary>
        private void UpdateUIItemsWithNewValue(IEnumerable<UIItem> items, object newValue, string xPath = null, bool replace = false)
        {
            if (IsDisposed)
            {
                return;
            }

            // items may be a lazy search, so Any and foreach each walk the tree.
            if (items.Any())
            {
                foreach (var item in items)
                {
                    if (item is TreeGridUIItem gridUIItem)
                    {
                        if (gridUIItem.XPath.Equals(xPath) || string.IsNullOrEmpty(xPath))
                        {
                            if (!string.IsNullOrEmpty(newValue?.ToString()))
                            {
                                // Jeżeli wartość nie jest typu xml
                                var xNewValue = newValue is XElement ? newValue as XElement : XElement.Parse(newValue.ToString());
                                gridUIItem.UpdateItemsFromXml(xNewValue, null, gridUIItem.KeyFieldName);
                            }
                        }
                        else if (!string.IsNullOrEmpty(xPath))
                        {
                            gridUIItem.UpdateItemByPath(xPath, newValue);
                        }
                    }
                    else if (item is GridUIItem gridUIItem2)
                    {
                        if (gridUIItem2.XPath.Equals(xPath) || string.IsNullOrEmpty(xPath))
                        {
                            if (!string.IsNullOrEmpty(newValue?.ToString()))
                            {
                                // Jeżeli wartość nie jest typu xml
                                var xNewValue = newValue is XElement ? newValue as XElement : XElement.Parse(newValue.ToString());
                                gridUIItem2.UpdateItemsFromXml(xNewValue, null);
                            }
                        }
                        else if (!string.IsNullOrEmpty(xPath))
                        {
                            gridUIItem2.UpdateItemByPath(xPath, newValue);
                        }
                    }
                    else
                    {
                        // W przypadku słowników nie wykonywać setValue
                        // bo wyczyści to kolekcję
                        var curVal = item.GetValue();
                        // The read value is set and validated only when it differs from the
                        // current one, with null compared explicitly on both sides.
                        if ((newValue != null && !newValue.Equals(curVal)) || (newValue == null && curVal != null))
                        {
                            // Przypadek słownika nigdy nie powinien się tu znaleźć dlatego nie sprawdzam czy obiekt jest typu słownika
                            item.SetReadValue(newValue);
                            item.Validate(newValue, false);
                        }
                    }                    
                }
            }
            else if (!replace && !string.IsNullOrEmpty(xPath))
            {
                // A path that no item shows is still written into loadedData unless replace is
                // set. For example, a key with no bound item and replace false is stored; with
                // replace true it is dropped.
                SetValueByXPath(loadedData, xPath, newValue);
            }
        }

        internal UIDataOperation GetOperationUIMetadata(string xPath, ItemCreatingContext context = null)
        {
            // Reads from the context's UI document while items are being created, and from
            // xUIMetadata otherwise. The node name and index found at xPath are stored on the
            // result.
            var result = (context == null ? xUIMetadata : context.xUIData.Doc).GetObject<UIDataOperation>(xPath, out string name, out int index);
            if (result != null)
            {
                result.NodeName = name;
                result.NodeIndex = index;
                // A LinkTypeString that does not parse as a LinkType, including null, leaves
                // LinkType null.
                if (Enum.TryParse(result.LinkTypeString, out LinkType linkType))
                {
                    result.LinkType = linkType;
                }
                else
                {
                    result.LinkType = null;
                }
            }

            return result;
        }

        internal UIMetadata GetUIMetadata(string xPath, ItemCreatingContext context = null)
        {
            var result = (context == null ? xUIMetadata : context.xUIData.Doc).GetObject<UIMetadata>(xPath, out string name, out int index);
            if (result != null)
            {
                result.NodeName = name;
                result.NodeIndex = index;
            }

            return result;
        }

        /// <summary>
        /// Makes copies of a grid's first UI metadata element under xParentPath, creating an
        /// element named elemName when the parent is empty. Each copy is a deep copy of the
        /// previous one. For example, an empty parent with number 3 ends up with three elements.
        /// number 1 or less adds no copies, and an existing first child is copied number-1 more
        /// times regardless of how many children exist.
        /// </summary>
        private void CopyUIMetadataForGridElement(string xParentPath, string elemName, int number)
        {
            var parent = XDocumentExtensions.GetElement(xUIMetadata, xParentPath);
            var child = parent.Elements().FirstOrDefault();
            if (child == null)
            {
                child = new XElement(elemName);
                parent.Add(child);
            }
            for (int i = 1; i < number; i++)
            {
                child = new XElement(child);
                parent.Add(child);
            }
            this.uiMetadata_.AcceptChanges();
        }

        /// <summary>
        /// Lazily yields items whose XPath equals xPath, ignoring case, together with grids that
        /// claim the path through IsGridXPath. It searches ComplexUIItem children recursively. Each
        /// enumeration walks the tree again.
        /// </summary>
        private IEnumerable<UIItem> GetUIItemsByXPath(string xPath, IList<UIItem> uiItems)
        {
            foreach (var uiItem in uiItems)
            {
                if (string.Equals(xPath, uiItem.XPath, StringComparison.InvariantCultureIgnoreCase))
                {
                    yield return uiItem;
                }

                if (uiItem is GridUIItem gridUIItem)
                {
                    if (gridUIItem.IsGridXPath(xPath))
                    {
                        yield return uiItem;
                    }
                }

                if (uiItem is ComplexUIItem complexUIItem)
                {
                    foreach (var child in GetUIItemsByXPath(xPath, complexUIItem.AllItems))
                    {
                        yield return child;
                    }
                }
            }
        }

        private IEnumerable<UIItem> GetUIItemsByXPath(string xPath)
        {
            return GetUIItemsByXPath(xPath, UIItems);
        }

        /// <summary>
        /// Matches items by their UI metadata Name, ignoring case, and recurses into ComplexUIItem
        /// children. Items with no UI metadata never match.
        /// </summary>
        private IEnumerable<UIItem> GetUIItemsByName(string name, IList<UIItem> uiItems)
        {
            foreach (var uiItem in uiItems)
            {
                if (string.Equals(name, uiItem.UIMetadata?.Name, StringComparison.InvariantCultureIgnoreCase))
                {
                    yield return uiItem;
                }

                if (uiItem is ComplexUIItem complexUIItem)
                {
                    foreach (var child in GetUIItemsByName(name, complexUIItem.AllItems))
                    {
                        yield return child;
                    }
                }
            }
        }

        private IEnumerable<UIItem> GetUIItemsByName(string name)
        {
            return GetUIItemsByName(name, UIItems);
        }

        #endregion
    }
}
