/*
 * Runs a data operation triggered from the UI and routes its result back into the form.
 * OperationCommandExecuted ends any pending edit and calls ExecuteOperation. That method returns
 * early for EditNew, validates when required, then has ExecuteAndGetResults build the parameter
 * dictionary and run the operation. Whenever ExecuteOperation returns a false first element,
 * ExecuteNextOperations is called. OperationCommandExecuted_HandleResult chooses a handler by
 * operation name and result data type, and the paths finish with service directives such as focus,
 * grid selection and continuations. The entry methods lock lockOperation, and C# locks are
 * reentrant, so nested calls on the same thread proceed.
 */
using global::System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using System.Xml.Linq;
using PrilaDex.App.Interfaces;
using PrilaDex.App.Interfaces.DTO;
using PrilaDex.App.Interfaces.Enums;
using PrilaDex.Common.Metadata.API.DTO;
using PrilaDex.Common.Metadata.API.Extensions;
using PrilaDex.Common.Metadata.API.Interfaces;
using PrilaDex.Common.Metadata.ApplicationLayer.Server.Tools;
using PrilaDex.Common.Metadata.ViewLayer.WPF.Renderer.Helpers;
using PrilaDex.Common.Metadata.ViewLayer.WPF.Renderer.Interfaces;
using PrilaDex.Common.Tools;
using ListViewMove = PrilaDex.App.Interfaces.Enums.ListViewMove;

namespace PrilaDex.Common.Metadata.ViewLayer.WPF.Renderer.ViewModel;

public partial class RendererControlViewModel
{
    #region ULTRA COMPLICATED METHODS
    // ReSharper disable AccessToDisposedClosureBug
    private (bool isContinue, OperationResult operationResult) ExecuteAndGetResults(UIItem uiItem, DataOperation operation, Dictionary<string, object> commandParams, bool doValidation, byte? nextOpIndex)
    {
        using PerformanceMeterMAScope performanceMeter = new("ExecuteAndGetResults", operation?.OperationName, uiItem?.XPath);
        // Same monitor as ExecuteOperation and OperationCommandExecuted; when called from them the
        // thread already holds it, so this only deepens the lock count.
        lock (lockOperation)
        {
            // For a chained step the name and path come from nextOpIndex, so operationName can
            // differ from operation.OperationName.
            var (operationName, operationPath) = GetOperationNameAndPath(operation, nextOpIndex);
            if (nextOpIndex != null)
            {
                // Re-resolves the definition for the chained step and falls back to the original
                // operation when the lookup yields null.
                operation = GetDataOperation(operationPath, operationName) ?? operation;
            }

            OperationResult operationResult = null;

            // When the operation is not available for its DataXPath nothing is executed; only
            // validation runs, with a null result. If validation passes, control falls through to
            // the Update and navigation handling below.
            if (!IsDataOperationAvailable(operation.DataXPath, operationName))
            {
                if (doValidation && !HandleValidationResults(uiItem, operation, null, null, out var isValid))
                {
                    return (isValid, operationResult);
                }
            }
            else
            {
                // A refresh is requested when any operation with this name asks for it, not only
                // the one being run.
                if (GetDataOperations(operationPath)?.GetOperationsByName(operationName)?.FirstOrDefault(x => x.UpdateRecordBeforeExecution) != null)
                {
                    // Refresh before execution - test will be performed in RunUpdateDispatcher method
                    RunUpdateDispatcher(!IsRecordUpToDate, true);
                }

                // -------------------- external (relative) query ----------------- //
                var needsBusyIndicator = (operation as UIDataOperation)?.NeedsBusyIndicator ?? false;
                // RelativeSource names another item; the first GridUIItem with that name, if any,
                // supplies the parameters instead of uiItem.
                var relativeSource = (operation as UIDataOperation)?.RelativeSource;
                GridUIItem grid = null;
                if (!string.IsNullOrEmpty(relativeSource))
                {
                    grid = GetUIItemsByName(relativeSource).FirstOrDefault(x => x is GridUIItem) as GridUIItem;
                }

                // Tags are joined with commas, e.g. tags "a" and "b" become "a,b".
                var operationParams = GetOperationParams(operation.OperationName, grid ?? uiItem, string.Join(",", operation.Tags), null, needsBusyIndicator: needsBusyIndicator);
                // Dictionary.Add throws if the key already exists, so GetOperationParams must not
                // already return these validation keys.
                if (doValidation)
                {
                    operationParams.Add("StopAtValidationWarning", true);
                    operationParams.Add("DataForValidate", loadedData);
                }
                else
                {
                    operationParams.Add("DontValidate", true);
                }

                if (uiItem is GridUIItem gridItem)
                {
                    // Ends the grid cell edit before GetData4Operation gathers the data for the
                    // operation.
                    gridItem.FireEndEditGridCell();
                }

                // Only the presence of IsUnderClosing counts; its value is ignored.
                bool isUnderClosingParam = commandParams?.ContainsKey("IsUnderClosing") == true;

                if (operation.LinkType != null)
                {
                    // For link operations the link gets a callback that sends its later result
                    // through the same handler, with the same parameters and closing flag as a
                    // direct call.
                    operationParams["LinkClient"] = _anonymousLink;
                    operationParams["LinkType"] = operation.LinkType;
                    operationParams["UseLinkAction"] = new Action<OperationResult>( opResult =>
                    {
                        OperationCommandExecuted_HandleResult(opResult, uiItem, operation, operationParams, isUnderClosingParam);
                        return;
                    });
                }

                if (nextOpIndex != null)
                {
                    operationParams["IsNextOperation"] = true;
                }

                ExecuteOperationArgs operationArgs = new(operation.DataXPath, operationName, GetData4Operation(operationName),
                    operationParams);

                IOperationCommandSubscriber uiItemAsCommandSubscriber = uiItem as IOperationCommandSubscriber;
                // A subscriber can change the args by ref or veto the call by returning false; a
                // veto returns true with a null result, so no following operations run.
                if (uiItemAsCommandSubscriber?.BeforeExecute(ref operationArgs) == false)
                {
                    return (true, operationResult );
                }

                operationResult = ExecuteOperation(operationArgs);

                if (uiItemAsCommandSubscriber != null)
                {
                    uiItemAsCommandSubscriber.AfterExecute(operationResult);
                }

                // A null result is treated as handled: true stops the caller from running next
                // operations.
                if (operationResult == null)
                {
                    return (true, operationResult );
                }

                if (doValidation)
                {
                    // Validation of the result runs before the result is applied; when it fails
                    // the result is not handled and isValid is returned.
                    if (!HandleValidationResults(uiItem, operation, operationResult, null, out var isValid))
                    {
                        return (isValid, operationResult );
                    }
                }

                this.OperationCommandExecuted_HandleResult(operationResult, uiItem, operation, operationParams, isUnderClosingParam);
            }

            // After Update on a linked view the method always returns before the navigation checks
            // below.
            if (operationName == "Update" && ServerLink != null)
            {
                if (IsDataOperationAvailable(loadedDataXPath, "ViewRemainsOpenAfterUpdateWhenLink"))
                {
                    Dictionary<string, object> calcAttrOpParams = GetOperationParams("PrepareOperationParameters", null, null, null);

                    ExecuteOperationArgs calcAttrOpArgs = new(loadedDataXPath,
                        "ViewRemainsOpenAfterUpdateWhenLink", loadedData, calcAttrOpParams);
                    // The ViewRemainsOpenAfterUpdateWhenLink operation runs on the loaded data; a
                    // true result returns false without using the link, so next operations can
                    // still follow.
                    var viewRemainsOpen = ExecuteOperation(calcAttrOpArgs).ResultData;
                    if (viewRemainsOpen is bool && (bool)viewRemainsOpen)
                    {
                        return (false, operationResult);
                    }
                }

                // With any link type other than PassiveSync the link is used with a null row id.
                if (ServerLink.GetLinkType() != LinkType.PassiveSync)
                {
                    Server_UseLink(null);
                }
                return (true, operationResult );
            }

            // Navigation also runs when the operation was unavailable but validation did not stop
            // it.
            if (operationName == "First")
            {
                MoveCardIndexPosition(ListViewMove.First);
            }
            else if (operationName == "Previous")
            {
                MoveCardIndexPosition(ListViewMove.Previous);
            }
            else if (operationName == "Next")
            {
                MoveCardIndexPosition(ListViewMove.Next);
            }
            else if (operationName == "Last")
            {
                MoveCardIndexPosition(ListViewMove.Last);
            }

            // False lets OperationCommandExecuted go on to ExecuteNextOperations.
            return (false, operationResult );
        }
    }

    /// <summary>
    /// Collects the form state, overlays the values returned by PrepareOperationParameters, and
    /// opens the add-card form with the merged dictionary.
    /// </summary>
    private void EditNew(byte? nextOpIndex)
    {
        var inputParams = new Dictionary<string, object>();
        _formStateDictionaryManager.GetValues(inputParams, true);
        lock (lockOperation)
        {
            var operationParams = GetOperationParams("PrepareOperationParameters", null, null, null);
            if (nextOpIndex != null)
            {
                operationParams["IsNextOperation"] = true;
            }

            var operationArgs = new ExecuteOperationArgs(loadedDataXPath, "PrepareOperationParameters", loadedData, operationParams);
            var result = this.ExecuteOperation(operationArgs);
            // The result can carry either a whole dictionary of values or one KeyValuePair; either
            // way its entries override form state values with the same key.
            if (result.ResultValues is Dictionary<string, object> resultValues)
            {
                foreach (var item in resultValues)
                {
                    inputParams[item.Key] = item.Value;
                }
            }
            else if (result.ResultData is KeyValuePair<string, object> item)
            {
                inputParams[item.Key] = item.Value;
            }
        }
        // The form is opened on a thread-pool task that is not awaited, so EditNew returns at once
        // and the lock is already released.
        Task.Factory.StartNew(async () =>
        {
            await DataContext.ShowAddCardForm(LoadedFormPath, DataXPath.ParentPath, inputParams);
        });
    }

    /// <summary>
    /// Wraps one operation with the wait cursor and validation. It returns whether the caller
    /// should stop, the operation that may have been replaced during validation, and the result.
    /// </summary>
    private (bool isContinue, DataOperation operation, OperationResult operationResult) ExecuteOperation(UIItem uiItem, DataOperation operation, Dictionary<string, object> commandParams, byte? nextOpIndex)
    {
        using PerformanceMeterMAScope performanceMeter = new PerformanceMeterMAScope("ExecuteOperation", operation?.OperationName, uiItem?.XPath);
        lock (lockOperation)
        {
            try
            {
                // Hidden in the finally block, so the cursor is restored on every return and on
                // exceptions.
                AsyncWaitCursor.Show();
                string operationName = GetOperationName(operation, nextOpIndex);


                OperationResult operationResult = null;

                // EditNew skips validation and execution and returns true, so no following
                // operations run.
                if (string.Equals(operationName, nameof(OperationNames.EditNew)))
                {
                    this.EditNew(nextOpIndex);
                    return (true, operation, operationResult);
                }

                // A DontValidate key in commandParams turns validation off whatever its value;
                // otherwise it runs for "Validation" or when IsRequiredValidation says so.
                var doValidation = commandParams?.ContainsKey("DontValidate") != true && (string.Equals(operationName, "Validation") || this.IsRequiredValidation(operationName));
                if (doValidation)
                {
                    // A true isContinue from DoValidation ends here; otherwise validation may
                    // substitute a different operation to execute.
                    var (isContinue, changedOperation) = DoValidation(uiItem, operation, nextOpIndex);
                    if (isContinue)
                    {
                        return (true, operation, operationResult);
                    }

                    if (changedOperation != null)
                    {
                        operation = changedOperation;
                    }
                }

                (var isContinue1, operationResult) = this.ExecuteAndGetResults(uiItem, operation, commandParams, doValidation, nextOpIndex);

                // A null result fails both checks, since null == false is false, so this block is
                // skipped.
                if (operationName == "UseSelectedRow" && operationResult?.IsError == false && operationResult?.BreakOperationsSequence == false)
                {
                    var rowIdOfSelectedItem = GetSelectedRowId(uiItem);
                    if (rowIdOfSelectedItem!=null)
                     {
                        // With a selected id the link is used for that row and true stops further
                        // operations; with no id false lets them run.
                        this.Server_UseLink(rowIdOfSelectedItem);
                        return (true, operation, operationResult);
                    }
                    else
                    {
                        return (false, operation, operationResult);
                    }
                }
                if (operationName == "Use" && operationResult?.IsError == false && operationResult?.BreakOperationsSequence == false)
                {
                    // Unlike UseSelectedRow, Use returns the flag from ExecuteAndGetResults after
                    // using the link.
                    this.Server_UseLink(null);
                }

                return (isContinue1, operation, operationResult);
            }
            finally
            {
                AsyncWaitCursor.Hide();
            }
        }
    }
    /// <summary>
    /// Finds the column named "id", ignoring case, and reads that position from the first selected
    /// row. Columns must be in the same order as the row's ItemArray; e.g. columns Name, Id give
    /// index 1, so ItemArray[1] is returned.
    /// </summary>
    private static int? GetSelectedRowId(UIItem uiItem)
    {
        if (uiItem is GridUIItem grid)
        {
            GridUIItem.Column idColumn = grid.Columns.FirstOrDefault(x => x.FieldName.Equals("id", StringComparison.OrdinalIgnoreCase));
            var idIndex = grid.Columns.IndexOf(idColumn);
            // A negative index, a null selection or an empty selection all yield null.
            if (idIndex<0 || grid.SelectedItems == null || grid.SelectedItems.Count==0)
                return null;

            DataRowView seletecedItem = grid.SelectedItems.FirstOrDefault();
            if (seletecedItem ?.Row != null && seletecedItem.Row.ItemArray.Any())
            {
                return (int?)seletecedItem.Row.ItemArray[idIndex];
            }
        }

        return null;
    }
    /// <summary>
    /// True only for a UIDataOperation that has a non-blank name at nextOpIndex and a result that
    /// is neither an error nor a sequence break; a null result gives false.
    /// </summary>
    private static bool CanExecuteNextOperation(DataOperation operation, OperationResult result, byte nextOpIndex)
    {
        if (operation is not UIDataOperation)
        {
            return false;
        }

        if (string.IsNullOrWhiteSpace(GetOperationName(operation, nextOpIndex)))
        {
            return false;
        }

        return result?.IsError == false && result?.BreakOperationsSequence == false;
    }

    /// <summary>
    /// Entry point for operation commands: it ends any edit and toggles state, even for operations
    /// without a name, then runs the operation and any chained ones. Exceptions are passed to
    /// HandleException.
    /// </summary>
    protected void OperationCommandExecuted(UIItem uiItem, DataOperation operation, CardIndexCommandParam obj)
    {
        using PerformanceMeterMAScope performanceMeter = new PerformanceMeterMAScope("OperationCommandExecuted", operation?.OperationName, uiItem?.XPath);
        lock (lockOperation)
        {
            try
            {
                this.DoEndEdit();
                this.DoToggleState(operation);
                if (string.IsNullOrEmpty(operation.OperationName))
                {
                    return;
                }

                Dictionary<string, object> commandParams = ((CommandParameterWithParent)obj)?.Parameter as Dictionary<string, object>;

                // GET OPERATION PARAMS AND EXECUTE AN OPERATION
                var (result, operationDetails, operationResult) = ExecuteOperation(uiItem, operation, commandParams, null);

                // True means the operation fully handled itself, so chained operations are
                // skipped.
                if (result)
                {
                    return;
                }

                ExecuteNextOperations(uiItem, operationDetails, operationResult, commandParams);
            }
            catch (Exception exc)
            {
                this.HandleException(exc);
            }
        }
    }

    /// <summary>
    /// A counter rather than a flag, so nested refreshes keep it true: two sets to true give 2, one
    /// reset gives 1, and the property is still true.
    /// </summary>
    private bool RefreshingValue
    {
        get => refreshingValue_ > 0;
        set
        {
            if (value)
                Interlocked.Increment(ref refreshingValue_);
            else
                Interlocked.Decrement(ref refreshingValue_);
        }
    }
    /// <summary>
    /// The path defaults to the item's own XPath and is taken before the item is swapped for its
    /// grid, so the grid refreshes the original item's path.
    /// </summary>
    private void RefreshValue(UIItem uiItem, string xPath = null, bool updateOnlyView = true)
    {
        if (string.IsNullOrEmpty(xPath))
        {
            xPath = uiItem?.XPath;
        }

        uiItem = GridControlHelpers.FindGrid(uiItem) ?? uiItem;
        try
        {
            RefreshingValue = true;
            uiItem.RefreshValue(xPath, updateOnlyView);
        }
        finally
        {
            RefreshingValue = false;
        }
    }
    private void CancelOperation_HandleResult(bool isUnderClosingParam)
    {
        // Each handler below applies its changes inside an UpdateManagerScope over
        // calculatingConditionsManagers.
        using (new UpdateManagerScope(calculatingConditionsManagers, false, false, false))
        {
            this.SetUIEditMode(false);
            if (!isUnderClosingParam)
            {
                this.DoClose(FormStateChange.StateChanged);
            }
        }
    }
    /// <summary>
    /// Leaves edit mode, then applies the returned document unless the form is closing.
    /// ForceUpdateAllFields flips the last ApplyNewData argument to false.
    /// </summary>
    private void CancelOrUpdateOperation_HandleResult(OperationResult result, string operationName, Dictionary<string, object> operationParams, bool isUnderClosingParam)
    {
        using (new UpdateManagerScope(calculatingConditionsManagers, false, false, false))
        {
            var forceUpdateAllFields = result.Test("ForceUpdateAllFields", false);
            this.SetUIEditMode(false);
            if (!isUnderClosingParam)
            {
                ApplyNewData(result.ResultData, operationName, operationParams, true, !forceUpdateAllFields);
            }
            // These two operations close the form after their data has been applied.
            if (operationName == "UpdateWithoutValidation" || operationName == "LeaveInBuffer")
            {
                this.DoClose(FormStateChange.StateChanged);
            }
        }
    }
    /// <summary>
    /// Data is applied before edit mode is switched on, and directives run last so focus targets
    /// exist.
    /// </summary>
    private void EditOperation_HandleResult(UIItem uiItem, OperationResult result, string operationName, Dictionary<string, object> operationParams)
    {
        using (new UpdateManagerScope(calculatingConditionsManagers, false, false, false))
        {
            ApplyNewData(result.ResultData, operationName, operationParams, true, false);
            this.SetUIEditMode(true);
            HandleServiceDirectives(result, uiItem);
        }
    }
    /// <summary>
    /// Applies changed values, then a returned XDocument, then directives, and finally
    /// DoUpdateWithoutValidation.
    /// </summary>
    private void OtherOperation_HandleResult(UIItem uiItem, OperationResult result, DataOperation operationDetails)
    {
        using (new UpdateManagerScope(calculatingConditionsManagers, false, false, false))
        {
            var forceUpdateAllFields = result.Test("ForceUpdateAllFields", false);
            if (result.ChangedData?.Count > 0)
            {
                this.UpdateUIItemsWithChangedData(result.ChangedData, false);
                // A link operation that changed exactly one value also refreshes that path, with
                // updateOnlyView false.
                if (operationDetails.LinkType != null && result.ChangedData.Count == 1)
                {
                    RefreshValue(uiItem, result.ChangedData.First().Key, false);
                }
            }
            if (result.ResultData?.GetType() == typeof(XDocument))
            {
                ApplyNewData(result.ResultData, operationDetails.OperationName, result.OperationArgs.OperationParams, true, !forceUpdateAllFields);
            }
            DoFinalizeOperation(result, uiItem);

            this.DoUpdateWithoutValidation(result, !forceUpdateAllFields);
        }
    }
    /// <summary>
    /// With ForceRefreshGrid every row is reloaded. Otherwise rows are added or, for a non-empty
    /// selection, removed or updated. With no selection and no add nothing changes and only
    /// finalization runs.
    /// </summary>
    private void GridOperation_HandleResult(GridUIItem grid, XElement xGrid, OperationResult result, string operationName)
    {
        var operationParams = result.OperationArgs.OperationParams;

        if (operationParams.TryGetValue("ForceRefreshGrid", out var forceRefreshGridObj) && forceRefreshGridObj is bool forceRefreshGrid && forceRefreshGrid)
        {
            grid.UpdateItemsFromXml(xGrid);
        }
        else
        {
            // SelectedItems must hold a List<int>; any other type makes the cast throw.
            var selectedItems = operationParams.ContainsKey("SelectedItems") ? (List<int>)operationParams["SelectedItems"] : null;

            if (operationName == "AddItemToList" || result.MergedOperationResults("AddItemToList"))
            {
                grid.CreateRows(selectedItems, xGrid);
            }
            else if (selectedItems != null && selectedItems.Count > 0)
            {
                if (operationName == "RemoveItemsFromList" || result.MergedOperationResults("RemoveItemsFromList"))
                {
                    var removedItems = result.GetResultValue("#RemovedItems", (List<int>)null);
                    // Row ids reported in #RemovedItems take precedence over the selection.
                    grid.DeleteRows(removedItems ?? selectedItems, true);
                }
                else
                {
                    grid.UpdateItemsFromXml(xGrid, selectedItems);
                }
            }
        }
        DoFinalizeOperation(result, grid);
    }
    private void DoFinalizeOperation(OperationResult result, UIItem uiItem)
    {
        HandleServiceDirectives(result, uiItem);
        // RestoreFocus defaults to true when the result does not carry it.
        var restoreFocus = result.Test("RestoreFocus", true);
        FinalizeOperation?.Invoke(restoreFocus);
    }
    /// <summary>
    /// Reads directives from ResultValues in a fixed order: grid selection and current cell, then
    /// SetFocus, then Continuation. GridPath redirects the directives to a grid only when uiItem is
    /// not already one.
    /// </summary>
    private void HandleServiceDirectives(OperationResult result, UIItem uiItem)
    {
        if (result.ResultValues != null)
        {
            var resultValues = result.ResultValues;

            if (!(uiItem is GridUIItem) && resultValues.TryGetValue("GridPath", out var gridPathObj) && gridPathObj is string gridPath)
            {
                uiItem = GetUIItemsByXPath(gridPath).FirstOrDefault();
            }
            if (uiItem is GridUIItem grid)
            {
                if (resultValues.TryGetValue("ClearSelection", out var clearSelectionObj) && clearSelectionObj is bool clearSelection && clearSelection)
                    grid.SelectedItems.Clear();
                // The grid is focused before the row is made current and editing starts, and other
                // focus is cleared first.
                if (resultValues.TryGetValue("FocusedRowIndex", out var focusedRowIndexObj) && focusedRowIndexObj is int focusedRowIndex)
                {
                    if (!grid.IsFocused)
                    {
                        RootItem?.ClearFocus();
                        grid.IsFocused = true;
                    }

                    grid.SetCurrentItem(focusedRowIndex, true);
                    grid.FireTryEditGridCell();
                }
                if (resultValues.TryGetValue("CurrentRowIndex", out var currentRowIndexObj) && currentRowIndexObj is int currentRowIndex)
                {
                    grid.SetCurrentItem(currentRowIndex, true);
                }
                if (resultValues.TryGetValue("CurrentColumn", out var currentColumnObj) && currentColumnObj is string currentColumn)
                {
                    bool cancelEditor = false;
                    if (resultValues.TryGetValue("CancelEditor", out var cancelEditorObj) && cancelEditorObj is bool cancelEditorObjBool)
                    {
                        cancelEditor = cancelEditorObjBool;
                    }
                    grid.FireTryEditGridCell(currentColumn, cancelEditor);
                }
            }

            if (resultValues.TryGetValue("SetFocus", out var setFocusObj))
            {
                string path = null;
                if (setFocusObj is string pathString)
                {
                    path = pathString;
                }
                else if (setFocusObj is XPath pathXPath && !XPath.IsNullOrEmpty(pathXPath) && pathXPath.Type == XPathType.Complete)
                {
                    path = pathXPath.Path;
                }

                if (!string.IsNullOrEmpty(path))
                {
                    var target = GetUIItemsByXPath(path).FirstOrDefault();
                    if (target != null)
                    {
                        if (!target.IsFocused)
                        {
                            RootItem?.ClearFocus();
                            target.IsFocused = true;
                        }
                    }
                }
            }

            // A continuation runs only for results without error, after all focus directives.
            if (!result.IsError && resultValues.TryGetValue("Continuation", out var continuationObj) && continuationObj is Continuation continuation)
            {
                ExecuteOperation(continuation);
            }
        }
    }

    /// <summary>
    /// Dispatches a result to one handler chosen in this order: Undo on new data, update or Undo
    /// with a document, Edit with a document, any data result, grid with an XElement, and otherwise
    /// plain finalization. Error results only reach HandleOperationResult.
    /// </summary>
    protected void OperationCommandExecuted_HandleResult(OperationResult result, UIItem uiItem, DataOperation operationDetails, Dictionary<string, object> operationParams, bool isUnderClosingParam)
    {
        if (result == null) 
        {
            return;
        }

        // The counter snapshot shows whether a handler already called UpdateUIMetadata, so the
        // call below is made at most once.
        Int32 savedCounter = this.callsCounterOf_UpdateUIMetadata;
        if (result.IsError)
        {
            HandleOperationResult(result);
            return;
        }

        if (result.HasDataResult())
        {
            this.IsRecordUpToDate = false;
        }

        // Convert.ToBoolean of null gives false. A true Close result closes the form, but dispatch
        // still continues.
        if (result.OperationArgs.OperationName == "Close" && Convert.ToBoolean(result.ResultData))
        {
            this.DoClose(FormStateChange.StateChanged);
        }

        // Focus is restored only for operations without a link type.
        result["RestoreFocus"] = string.IsNullOrEmpty(operationDetails.LinkTypeString);

        if (nameof(OperationNames.Undo) == operationDetails.OperationName && IsNewData())
        {
            CancelOperation_HandleResult(isUnderClosingParam);
        }
        else if ((operationDetails.IsUpdateOperation() || nameof(OperationNames.Undo) == operationDetails.OperationName) && result.ResultData is XDocument)
        {
            CancelOrUpdateOperation_HandleResult(result, operationDetails.OperationName, operationParams, isUnderClosingParam);
        }
        else if (nameof(OperationNames.Edit) == operationDetails.OperationName && result.ResultData is XDocument)
        {
            EditOperation_HandleResult(uiItem, result, operationDetails.OperationName, operationParams);
        }
        else if (result.HasDataResult())
        {
            OtherOperation_HandleResult(uiItem, result, operationDetails);
        }
        else if (uiItem is GridUIItem grid && result.ResultData is XElement xElement)
        {
            GridOperation_HandleResult(grid, xElement, result, operationDetails.OperationName);
        }
        else
        {
            DoFinalizeOperation(result, uiItem);
        }

        // Metadata is updated when the result has values and no handler already did so.
        if (result.ResultValues?.Count > 0 && savedCounter == this.callsCounterOf_UpdateUIMetadata)
        {
            UpdateUIMetadata(operationDetails.OperationName, operationParams, true);
        }

        HandleOperationResult(result);
    }
    // ReSharper restore AccessToDisposedClosureBug
    #endregion
    protected Dictionary<string, object> GetOperationParams(string operationName, Dictionary<string, object> inputParams)
    {
        // Forwards with no UI item and no tags.
        return this.GetOperationParams(operationName, null, null, inputParams);
    }

    protected Dictionary<string, object> GetOperationParams(string operationName, params KeyValuePair<string, object>[] inputParams)
    {
        // ToDictionary throws on duplicate keys; no pairs give an empty dictionary.
        return this.GetOperationParams(operationName, inputParams.ToDictionary(x => x.Key, x => x.Value));
    }
}
