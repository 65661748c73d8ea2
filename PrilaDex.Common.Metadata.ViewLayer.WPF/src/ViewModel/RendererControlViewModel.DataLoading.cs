/*
 * Loads a record into a metadata-driven form and keeps it up to date while the form is open.
 * LoadContentAsync stores the input parameters, then runs LoadContent in the form session.
 * LoadContent obtains the record through LoadData, merges UI metadata into the data metadata,
 * builds and fills the UI items, and defers the New-record calculation and the focus and message
 * steps to the UI scheduler. ApplyNewData later replaces the data: it compares old and new XML and
 * refreshes only the changed fields or grid rows when it can, and rebuilds every item when it
 * can't. Data-change notifications close the form when its record is deleted, or start a delayed
 * reload that a newer notification cancels.
 */
using PrilaDex.App.Interfaces;
using PrilaDex.App.Interfaces.Links;
using PrilaDex.App.Interfaces.Lists;
using PrilaDex.Common.API.Extensions;
using PrilaDex.Common.Metadata.API.DTO;
using PrilaDex.Common.Metadata.API.Enums;
using PrilaDex.Common.Metadata.API.Events;
using PrilaDex.Common.Metadata.API.Extensions;
using PrilaDex.Common.Metadata.API.Interfaces;
using PrilaDex.Common.Metadata.API.Metadata;
using PrilaDex.Common.Metadata.API.Services;
using PrilaDex.Common.Metadata.ApplicationLayer.Server.Extensions;
using PrilaDex.Common.Metadata.ApplicationLayer.Server.Interfaces;
using PrilaDex.Common.Metadata.ApplicationLayer.Server.Metadata;
using PrilaDex.Common.Metadata.ApplicationLayer.Server.RuleValidation;
using PrilaDex.Common.Metadata.ApplicationLayer.Server.Services.Validators.Condition;
using PrilaDex.Common.Metadata.ApplicationLayer.Server.Services.Validators.Rule;
using PrilaDex.Common.Metadata.ApplicationLayer.Server.Tools;
using PrilaDex.Common.Metadata.ViewLayer.WPF.Renderer.Controls;
using PrilaDex.Common.Metadata.ViewLayer.WPF.Renderer.Controls.MultiLevelSqlGrid;
using PrilaDex.Common.Metadata.ViewLayer.WPF.Renderer.Helpers;
using PrilaDex.Common.Metadata.ViewLayer.WPF.Renderer.Interfaces;
using PrilaDex.Common.Metadata.ViewLayer.WPF.Renderer.Ui;
using PrilaDex.Common.Tools;
using PrilaDex.Common.Tools.WorkingContext;
using PrilaDex.Common.Wpf.ViewModel;
using PrilaDex.Navigation.Interfaces;
using PrilaDex.Navigation.Interfaces.Form;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Threading;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Input;
using System.Xml.Linq;
using System.Xml.XPath;
using DataOperation = PrilaDex.Common.Metadata.API.DTO.DataOperation;

namespace PrilaDex.Common.Metadata.ViewLayer.WPF.Renderer.ViewModel
{
    public partial class RendererControlViewModel : ViewModelBase,
        IMetadataViewModel, IFormDataProvider, ICommandExecutor, IAttributeModificationSubscriber,
        IBusyIndicatorProvider, IListNavigationClient, ILinkServer, ILinkClient, ILinkIdProvider, IClosingFrame
    {
        /// <summary>
        /// A null operation is read as DataTransferMode.None with no selected elements, so callers
        /// can pass the result of a lookup that found nothing.
        /// </summary>
        private object GetData(DataOperation dataOperation)
        {
            return GetData(dataOperation?.DataTransferMode ?? DataTransferMode.None, dataOperation?.SelectedDataElements);
        }

        protected object GetData4Operation(string dataOperationName)
        {
            // The operation is looked up by name under the currently loaded data path, so this
            // gives meaningful results only after LoadContent has set loadedDataXPath.
            DataOperation dataOperation = GetDataOperation(loadedDataXPath, dataOperationName);
            return GetData(dataOperation);
        }

        /// <summary>
        /// Reads and replaces the XML document held by the uiMetadata_ wrapper; assigning null
        /// clears the UI metadata before it is rebuilt.
        /// </summary>
        protected XDocument xUIMetadata
        {
            get => uiMetadata_.Doc; set => uiMetadata_.Assign(value);
        }

        public event Action<bool> LoadingDataChanged;

        public bool LoadingData
        {
            get => loadingData;
            // Handlers of LoadingDataChanged get the new value as an argument, but the field is
            // still unchanged when they run, so a handler that reads LoadingData sees the old
            // value.
            set { LoadingDataChanged?.Invoke(value); this.loadingData = value; OnPropertyChanged(nameof(LoadingData)); }
        }

        protected virtual void StoreValues(Dictionary<string, object> values, bool clear = false)
        {
            // Values that arrive after disposal are dropped entirely, including the clear request.
            if (IsDisposed)
                return;

            // A null dictionary skips the form-state and working-context updates but is still
            // passed to the manager, so a clear can still happen.
            if (values != null)
            {
                UpdateFormState(values);
                UpdateWorkingContext(values);
            }

            // The current LoadingData flag goes along with the values, so the manager can tell
            // values stored during a load from later changes.
            _formStateDictionaryManager.StoreValues(values, this.LoadingData, clear);
        }

        /// <summary>
        /// Handles two reserved keys that adjust LockedResources instead of being stored as form
        /// values. Each one may hold a single string or any enumerable, and only its non-empty
        /// string items are used. For example, {"#LockedResources": ["A", "", "B"]} adds A and B.
        /// </summary>
        protected virtual void UpdateFormState(Dictionary<string, object> values)
        {
            if (values.TryGetValue("#LockedResources", out var newValue))
            {
                if (newValue is string targetPath)
                {
                    if (!string.IsNullOrEmpty(targetPath))
                        LockedResources.Add(targetPath);
                }
                else if (newValue is IEnumerable ienum)
                {
                    foreach (var item in ienum)
                    {
                        if (item is string strPath && !string.IsNullOrEmpty(strPath))
                            LockedResources.Add(strPath);
                    }
                }
                // The reserved key is removed from the caller's dictionary, so StoreValues does
                // not pass it on as an ordinary value.
                values.Remove("#LockedResources");
            }

            if (values.TryGetValue("#ReleasedResources", out var newValue2))
            {
                if (newValue2 is string targetPath)
                {
                    if (!string.IsNullOrEmpty(targetPath))
                        LockedResources.Remove(targetPath);
                }
                else if (newValue2 is IEnumerable ienum)
                {
                    foreach (var item in ienum)
                    {
                        if (item is string strPath && !string.IsNullOrEmpty(strPath))
                            LockedResources.Remove(strPath);
                    }
                }
                // Releases go through the same removal, which runs after the locks, so a path that
                // appears in both lists ends up unlocked.
                values.Remove("#ReleasedResources");
            }
        }

        /// <summary>
        /// Copies the entries of the nested dictionary stored under the QueryableSources key into
        /// the working context, one Set call per entry. The key itself is left in the values, and a
        /// value of any other type is ignored.
        /// </summary>
        private void UpdateWorkingContext(Dictionary<string, object> values)
        {
            if (workingContext == null)
                return;

            if (values.TryGetValue(WorkingContextItemName.QueryableSources, out var newValue))
            {
                if (newValue is Dictionary<string, object> newValues)
                {
                    foreach (var item in newValues)
                    {
                        workingContext.Set(item.Key, item.Value);
                    }
                }
            }
        }

        /// <summary>
        /// Raises change notifications for both properties so that bindings re-read the header and
        /// help topic after the data or metadata has changed.
        /// </summary>
        private void UpdateHeaderAndHelpTopic()
        {
            OnPropertyChanged(nameof(HeaderInfo));
            OnPropertyChanged(nameof(HelpTopic));
        }

        /// <summary>
        /// Runs the whole load synchronously inside the form session: it resolves metadata,
        /// registers for notifications, loads the data, builds the UI items and fills them. Only
        /// the New-record calculation and the final UI steps are deferred. Every exception is
        /// caught here, so callers see failures only through HandleException.
        /// </summary>
        private void LoadContent(string dataXPath, Func<object> loadDataFunc, bool editMode)
        {
            using (new PerformanceMeterMAScope(nameof(LoadContent), dataXPath))
            {
                if (IsDisposed)
                    return;

                try
                {
                    // The reload is announced first, and ClearData runs before LoadingData is set,
                    // so the old content is gone before anything observes the new loading state.
                    PublishReloadingData(true);

                    ClearData();
                    LoadingData = true;

                    loadedDataXPath = dataXPath;
                    loadedDataMetadata = dataMetadataObjectCreator.GetDataMetadata(dataXPath);
                    // A data path with no metadata raises an exception, which the catch block
                    // below turns into ClearAll plus an error report.
                    if (loadedDataMetadata == null)
                        throw new Exception($"Brak metadanych dla '{dataXPath}'");

                    if (loadedDataMetadata is ComplexDataMetadata complexDataMetadata)
                    {
                        NotificationDataName = complexDataMetadata.NotificationDataName;
                        RelatedNotifications = complexDataMetadata.RelatedNotifications;
                        // The record's own notification name and every related table name are
                        // joined with commas into one registration parameter. For example,
                        // NotificationDataName "Orders" and related keys "Lines" and "Notes" give
                        // "Orders,Lines,Notes". Registration is skipped when neither exists.
                        List<string> dataNames = new();
                        if (!string.IsNullOrWhiteSpace(NotificationDataName))
                            dataNames.Add(NotificationDataName);
                        if (RelatedNotifications?.Count > 0)
                            dataNames.AddRange(RelatedNotifications.Select(x => x.Key));
                        if (dataNames.Count > 0)
                            dataNotificationsService.RegisterForDataNotifications(LoadedDataName, OnDataChangeNotification,
                                new Dictionary<string, object> { { LoadedDataName, string.Join(",", dataNames) } });

                        LockOwner = complexDataMetadata.LockOwner;
                        LockType = complexDataMetadata.LockType;
                        QueryLock = complexDataMetadata.QueryLock;
                    }

                    // These two definition sources are watched on every load;
                    // OnDefinitionChangeNotification only reacts when the loaded data name appears
                    // in the notification.
                    dataNotificationsService.RegisterForDataNotifications(new[] { "WorkParameter", "ClasificationDefinition" }, OnDefinitionChangeNotification);

                    loadedData = loadDataFunc();
                    // Returning here still runs the finally block, which finalizes the load as
                    // failed because no root item has been created.
                    if (loadedData == null)
                        return;

                    xUIMetadata = null;

                    // A new record is prepared with the New operation's parameters and UI
                    // metadata, and an existing one with the Read operation's.
                    bool isNewData = IsNewData();
                    string operationName = isNewData ? OperationName.New : OperationName.Read;
                    var parameters = GetOperationParams(operationName, isEdited: editMode);
                    // UpdateUIMetadata rebuilds the UI metadata for the chosen operation, and the
                    // focus path it reports is kept for the deferred focus step below.
                    string startFocusedUiItemXPath = UpdateUIMetadata(operationName, parameters)?.FocusedUiItemXPath;
                    // The merged metadata joins the data description with the rebuilt UI metadata
                    // and drives item creation. UpdateOnNewOperation also reads its XPathUI.
                    DataMetadataExt dataMetadata = mergeMetadataService.UpdateDataByUIMetadata(xUIMetadata, loadedDataMetadata);

                    loadedData = UpdateOnNewOperation(loadedData, dataMetadata, editMode);

                    // ładowanie uprawnień do formy
                    var loadPermissionTask = LoadPermissionsAsync(loadedDataMetadata, uiMetadata_.Str);

                    ClearUIItems();
                    AddUIItem(dataMetadata, loadedData, editMode);
                    loadPermissionTask.Wait();

                    // The order matters: items are created, then prepared, then given the settings
                    // key, then filled with data, then prepared again for the loaded data. Only
                    // after that do the header and help topic refresh.
                    PrepareUIItemsAfterCreate();
                    SetSettingsKey(true);
                    LoadDataInUIItems();
                    PrepareUIItemsAfterDataLoad();
                    UpdateHeaderAndHelpTopic();

                    // This runs on uiTaskScheduler after the form-session work below finishes. It
                    // applies the data, warns when rules recalculated fields of a new record,
                    // moves focus to the start element and shows the diagnostic timing.
                    var uiAction = new Action(() =>
                    {
                        PublishApplyData(true, isNewData);
                        // The warning is shown only for new records whose parameters report that
                        // rules changed fields, and it uses a custom label when one is configured.
                        if (isNewData && GetParam<bool>(ParamName.CalculateFieldsLost))
                        {
                            string dataName = dataXPath.Name();
                            AppInformationMessageBox(string.Format(GetCustomLabel(CtxLabels.FieldsHasBeenUpdatedByRules) ?? Labels.FieldsHasBeenUpdatedByRules, dataName));
                        }
                        if (!string.IsNullOrEmpty(startFocusedUiItemXPath))
                        {
                            var action = new ActionTaskInfo(nameof(SetFocusToElementTask), startFocusedUiItemXPath);
                            InvokeAction(action);
                        }
                        if (diagnosticModeEnabled)
                        {
#pragma warning disable CS0618 // Type or member is obsolete
                            AppInformationMessageBox(
#pragma warning restore CS0618 // Type or member is obsolete
                                $"Odświeżenie formy: {Convert.ToInt32(_stopwatch.Elapsed.TotalMilliseconds)} ms");
                            _stopwatch.Stop();
                        }
                    });
                    // A plain ContinueWith runs uiAction whether LoadContentData succeeds, fails
                    // or is cancelled.
                    RunInFormSession(LoadContentData).ContinueWith(task => uiAction(), uiTaskScheduler);

                    // A New record gets the WorkOutFCL operation with the prepared parameters,
                    // wrapped in PublishDataLoading true/false. For a Read, only the closing false
                    // signal is sent.
                    void LoadContentData()
                    {
                        if (operationName == OperationName.New)
                        {
                            PublishDataLoading(true);
                            ExecuteOperation(new ExecuteOperationArgs(dataXPath, OperationName.WorkOutFCL, loadedData, parameters));
                        }
                        PublishDataLoading(false);
                    }
                }
                catch (Exception exc)
                {
                    // On failure all state is cleared, the error is reported, and LoadingData is
                    // reset here.
                    ClearAll();
                    HandleException(exc);
                    LoadingData = false;
                }
                finally
                {
                    // The load is finalized as unsuccessful whenever no root item exists at the
                    // end, whether the load returned early or threw.
                    if (RootItem == null)
                        DoFinalizeLoadingContent(false, null);
                }
            }
        }

        /// <summary>
        /// Runs UpdateWithoutValidation on a freshly created record when its UI metadata asks for
        /// it. This lets server-side logic fill the record before display. Controls created for the
        /// cache and records with a non-zero id are returned unchanged. An operation that yields no
        /// result data also leaves the input unchanged.
        /// </summary>
        private object UpdateOnNewOperation(object loadedData, DataMetadataExt metadata, bool editMode)
        {
            using (new PerformanceMeterMAScope(nameof(UpdateOnNewOperation), metadata.XPath, metadata.XPathUI))
            {
                if (!this.CreatedForCache)
                {
                    if (GetUIMetadata(metadata.XPathUI).UpdateOnNewOperation && GetRecordId() == 0)
                    {
                        string operationName = OperationName.UpdateWithoutValidation;
                        var parmams = GetOperationParams(operationName, isEdited: editMode);
                        // The operation's input is built from the data transfer settings of
                        // UpdateWithoutValidation itself, not from the loadedData argument.
                        ExecuteOperationArgs operationArgs = new ExecuteOperationArgs(loadedDataXPath, operationName, GetData4Operation(operationName), parmams);
                        var result = ExecuteOperation(operationArgs);
                        if (result?.ResultData != null)
                        {
                            loadedData = result.ResultData;
                        }
                    }
                }
                return loadedData;
            }
        }

        /// <summary>
        /// The data name is turned into a root-based path, and the input parameters replace the
        /// stored form values because clear is true. The cache flag is copied before the form
        /// session is refreshed. Task exceptions are routed to HandleExceptionFromTask, and the
        /// same task is still returned to the caller.
        /// </summary>
        public Task LoadContentAsync(string dataName, int? id, Dictionary<string, object> inputParams, bool editMode)
        {
            string dataXPath = new[] { dataName }.JoinWithRoot();

            this.StoreValues(inputParams, true);
            this.isControlInCache = this.CreatedForCache;

            RefreshFormSession();

            Task task = RunInFormSession(() =>
            {
                // The loader is passed as a delegate, so LoadContent calls LoadData only after
                // clearing the old content and resolving metadata.
                LoadContent(dataXPath, () => LoadData(dataXPath, id, inputParams), editMode);
            });
            HandleExceptionFromTask(task);
            return task;
        }

        protected object LoadData(string dataXPath, int? id, Dictionary<string, object> inputOperationParams = null)
        {
            return LoadDataInt(dataXPath, id, inputOperationParams).Item1;
        }

        /// <summary>
        /// Chooses how to obtain the record. A cache control with no id gets the initial XML. Id
        /// null or 0 runs New, then Initialize when that operation exists, and then applies a
        /// template record. Any other id, or the LoadSaveDataForIdZero flag, runs Read. The merged
        /// operation parameters are returned with the data.
        /// </summary>
        protected (object Data, Dictionary<string, object> Parameters) LoadDataInt(string dataXPath, int? id, Dictionary<string, object> inputOperationParams = null)
        {
            using (new PerformanceMeterMAScope(nameof(LoadData), dataXPath))
            {
                // loadedData is cleared and the id recorded before any operation runs, so
                // operations executed here never see the previous record.
                loadedData = null;
                this.loadedDataId = id;
                Dictionary<string, object> parameters = GetOperationParams(null, inputOperationParams);
                if (this.CreatedForCache && (id ?? 0) == 0)
                {
                    // This shortcut skips every data operation and the HandleOperationResult call
                    // below.
                    return (xmlCreationService.GetInitialData(dataXPath), parameters);
                }
                IDataOperationsService dataOperationsService = GetDataOperationsService(dataXPath);
                OperationResult operationResult = null;
                if (dataOperationsService != null)
                {
                    // A null id counts as 0. The LoadSaveDataForIdZero flag forces a Read even for
                    // id 0.
                    if (!((GetDictValue("LoadSaveDataForIdZero") as bool?) ?? false) && (id ?? 0) == 0)
                    {
                        var operationArgs = new ExecuteOperationArgs(dataXPath, OperationName.New, id, parameters);
                        operationResult = ExecuteOperation(operationArgs);
                        if (operationResult != null && !operationResult.IsError && operationResult.ResultData != null)
                        {
                            if (IsDataOperationAvailable(dataXPath, OperationName.Initialize))
                            {
                                var operationInitializeArgs = new ExecuteOperationArgs(dataXPath, OperationName.Initialize, operationResult.ResultData, parameters);
                                var resultInitialize = ExecuteOperation(operationInitializeArgs);
                                // The Initialize result is merged into the New result, so an error
                                // from Initialize stops the template step below.
                                operationResult.Merge(resultInitialize, dataToValuesService);
                            }
                            if (!operationResult.IsError)
                            {
                                // TemplateId is read from the New operation's arguments with a
                                // default of 0, so no template is applied unless a non-zero id is
                                // given.
                                int templateId = operationArgs.GetParam<int>("TemplateId", 0);
                                if (templateId != 0)
                                {
                                    // The template is read with a copy of the parameters whose Id
                                    // is replaced by the template id, so the original parameters
                                    // are left unchanged.
                                    var readTemplateParams = new Dictionary<string, object>(parameters);
                                    readTemplateParams["Id"] = templateId;
                                    var readTemplateOperationArgs = new ExecuteOperationArgs(dataXPath, OperationName.Read, templateId, readTemplateParams);
                                    var readeTemplateResult = ExecuteOperation(readTemplateOperationArgs);
                                    if (readeTemplateResult != null && !readeTemplateResult.IsError && readeTemplateResult.ResultData != null)
                                    {
                                        ApplyTemplate(operationResult.ResultData, readeTemplateResult.ResultData);
                                    }
                                }
                            }
                        }
                    }
                    else
                    {
                        var operationArgs = new ExecuteOperationArgs(dataXPath, OperationName.Read, id, parameters);
                        operationResult = ExecuteOperation(operationArgs);
                    }
                }
                
                // The DontValidate parameter suppresses result handling entirely. When the result
                // is null because no data service exists, HandleOperationResult still receives
                // null.
                if (!parameters.ContainsKey(ParamName.DontValidate))
                {
                    HandleOperationResult(operationResult, true);
                }
                return (operationResult?.ResultData, parameters);
            }
        }

        /// <summary>
        /// Reloads the given data under the last loaded path and always opens it in edit mode,
        /// reusing LoadContent's whole pipeline.
        /// </summary>
        public void ReloadContent(object data)
        {
            LoadContent(loadedDataXPath, () => data, true);
        }

        /// <summary>
        /// Copies each field flagged as Template from the template XML into the new record's XML at
        /// the same path. It acts only when the loaded metadata is complex and both objects are
        /// XDocuments. A field that cannot be read or written is skipped, and the remaining fields
        /// are still copied.
        /// </summary>
        private void ApplyTemplate(object record, object template)
        {
            if (loadedDataMetadata is ComplexDataMetadata metadata && record is XDocument xselectedData && template is XDocument xtemplate)
            {
                foreach (DataMetadata field in metadata.Fields)
                {
                    if (field.Template)
                    {
                        try
                        {
                            object value = dataToValuesService.GetValueByXPath(xtemplate, field.XPath);
                            SetValueByXPath(xselectedData, field.XPath, value);
                        }
                        catch (System.Exception)
                        {
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Collects the distinct row indexes behind the grid's unprocessed change paths and marks
        /// those paths as processed. For example, changes in rows 2 and 5 give [2, 5]. If any grid
        /// path yields a negative index, such as a change to the grid element itself, the result is
        /// null, meaning the whole grid must be replaced.
        /// </summary>
        List<int> GetChangedGridIndexes(GridUIItem grd, Dictionary<string, bool> processedXPath)
        {
            List<int> indexes = new List<int>();

            List<string> xpaths = processedXPath.Where(x => x.Value == false).Select(x => x.Key).ToList();
            bool withoutParent = true;
            foreach (string xpath in xpaths)
            {
                if (grd.IsGridXPath(xpath))
                {
                    int index = xpath.GetElementIndex(grd.ItemName);
                    if (index < 0)
                        withoutParent = false;
                    else if (!indexes.Contains(index))
                        indexes.Add(index);
                    // Paths are marked processed even when the method ends up returning null, so
                    // the caller does not visit them again.
                    processedXPath[xpath] = true;
                }
            }

            if (!withoutParent)
                return null;

            return indexes;
        }

        /// <summary>
        /// Returns the new XElement for each changed row, keyed by the row path. It returns null
        /// when row-level updating is not possible: when GetChangedGridIndexes returns null, or
        /// when a row was added or edited as a whole. The caller then replaces the entire grid.
        /// </summary>
        Dictionary<string, object> GetComparedGridData(Dictionary<string, (XmlElementChangeType ChangeType, XElement XElement)> changes, XDocument xNewData, GridUIItem grd, Dictionary<string, bool> processedXPath)
        {
            List<int> indexes = GetChangedGridIndexes(grd, processedXPath);
            if (indexes == null)
                return null;

            Dictionary<string, object> result = new Dictionary<string, object>();

            foreach (int index in indexes)
            {
                string xpath = new[] { grd.XPath, grd.ItemName.MakeElementIndex(index) }.JoinWithRoot();
                // Add or Edit at the row path itself, or Edit at the row path joined with "#",
                // means the row set or row identity changed, so individual row updates are not
                // enough.
                if (
                    (changes.TryGetValue(xpath, out var result1) && result1.ChangeType == XmlElementChangeType.Add) ||
                    (changes.TryGetValue(xpath, out var result2) && result2.ChangeType == XmlElementChangeType.Edit) ||
                    (changes.TryGetValue(xpath.Join("#"), out var result3) && result3.ChangeType == XmlElementChangeType.Edit)
                   )
                    return null;
                var value = dataToValuesService.GetValueByXPath(xNewData, xpath, typeof(XElement));
                result.Add(xpath, value);
            }

            return result;
        }

        /// <summary>
        /// Turns raw XML differences into a map from path to new value that the UI items can apply.
        /// Simple fields are copied, and grids are updated by row or as a whole. Paths without a UI
        /// item are skipped. A change that hits any other kind of UI item makes the whole result
        /// null, which forces a full refresh.
        /// </summary>
        Dictionary<string, object> GetComparedData(Dictionary<string, (XmlElementChangeType ChangeType, XElement XElement)> changes, XDocument xNewData)
        {
            // Deletions reported with a trailing separator and "#" are shortened to their parent
            // path, so the UI item that owns the deleted element can be found.
            string suffix = XPathExtensions.Separator + "#";

            Dictionary<string, object> result = new Dictionary<string, object>();

            Dictionary<string, bool> processedXPath = changes.ToDictionary(x => x.Key, x => false);
            foreach (var pair in changes)
            {
                if (!processedXPath[pair.Key])
                {
                    string xpath = pair.Key;
                    if (pair.Value.ChangeType == XmlElementChangeType.Del && xpath.EndsWith(suffix))
                        xpath = xpath.Remove(xpath.Length - suffix.Length);

                    var uiItems = GetUIItemsByXPath(xpath);
                    // Only the first UI item bound to the path decides how the change is handled.
                    if (uiItems.FirstOrDefault() is GridUIItem grd)
                    {
                        var gridResult = GetComparedGridData(changes, xNewData, grd, processedXPath);
                        if (gridResult == null)
                        {
                            // When row-level updating is impossible, the grid's whole element from
                            // the new data replaces it under the grid's path.
                            var value = dataToValuesService.GetValueByXPath(xNewData, grd.XPath, typeof(XElement));
                            result.Add(grd.XPath, value);
                        }
                        else
                        {
                            result.Append(gridResult);
                        }
                    }
                    else if (uiItems.FirstOrDefault() is UIItem uiItem && uiItem.Metadata?.IsComplex == false)
                    {
                        // zwykle pole -> przepisujemy
                        result[xpath] = dataToValuesService.GetValueByXPath(xNewData, xpath, uiItem.ValueType);
                        // Only this change path is marked processed; for grids,
                        // GetChangedGridIndexes does the marking.
                        processedXPath[pair.Key] = true;
                    }
                    else if (uiItems.FirstOrDefault() is not null)
                        return null;
                }
            }
            return result;
        }

        /// <summary>
        /// Compares the incoming data with the currently loaded data. A non-XDocument on either
        /// side makes the result null.
        /// </summary>
        Dictionary<string, object> GetComparedData(object newData)
        {
            return GetComparedData(newData as XDocument, loadedData as XDocument);
        }

        /// <summary>
        /// The result has three meanings. Null means no usable comparison: missing documents or an
        /// exception, which is reported. An empty dictionary means the documents are equal.
        /// Otherwise it maps each changed path to its new value, or is null when GetComparedData
        /// cannot express the change.
        /// </summary>
        Dictionary<string, object> GetComparedData(XDocument newData, XDocument oldData)
        {
            if (newData != null && oldData != null)
            {
                try
                {
                    var xmlComparer = XElementComparerFactory.CreateComparer();
                    var compareResut = xmlComparer.CompareXml(newData.Root, oldData.Root);
                    if (compareResut?.Count > 0)
                    {
                        return GetComparedData(compareResut, newData);
                    }
                    else
                        return new Dictionary<string, object>();
                }
                catch (Exception exc)
                {
                    HandleException(exc, true);
                }
            }
            return null;
        }

        /// <summary>
        /// Decides whether newly set data may be marked as matching the stored record. Operations
        /// without a read never match. Edit matches only when a successful comparison with
        /// storedData_ finds no differences. Every other read operation is taken as matching.
        /// </summary>
        private bool VerifyDataMatchesDatabase(object data, string operationName)
        {
            if (!operationName.IsOperationWithRead())
                return false;

            if (operationName.NameEquals(OperationName.Edit))
            {
                var compareResult = GetComparedData(data as XDocument, storedData_.Doc);
                return compareResult != null && !compareResult.Any();
            }
            return true;
        }

        /// <summary>
        /// Replaces the form's data and refreshes the UI. Updates are partial when the comparison
        /// finds changed paths, full when it returns null, and skipped when it finds no changes.
        /// The previous LoadingData value is captured first, so the closing PublishApplyData call
        /// reports the state that held before this call.
        /// </summary>
        private void ApplyNewData(object data, string operationName, Dictionary<string, object> operationParams, bool replaceOrginalData, bool reloading = true, Dictionary<string, object> changedData = null, bool assignData = true)
        {
            using (new PerformanceMeterMAScope(nameof(ApplyNewData), operationName, loadedDataXPath))
            {
                bool wasLoadingData = LoadingData;
                try
                {
                    PublishApplyData(true);

                    // A comparison is computed only for reloads without caller-supplied changes;
                    // otherwise a null changedData means a full update.
                    if (reloading && changedData == null)
                    {
                        changedData = GetComparedData(data);
                    }

                    // The scope's last argument is true only for a full update, when no change map
                    // is available.
                    using (var scope = new UpdateManagerScope(calculatingConditionsManagers, true, changedData == null))
                    {
                        if (assignData)
                            SetLoadedData(data, replaceOrginalData, replaceOrginalData && VerifyDataMatchesDatabase(data, operationName));

                        ClearValidationMessages();
                        RefreshNewStatus();
                        // An empty change map means old and new data are equal, so item updates
                        // and metadata refresh are skipped; validation messages are still cleared.
                        if (changedData == null || changedData.Count > 0)
                        {
                            if (changedData?.Count > 0)
                            {
                                UpdateUIItemsWithChangedData(changedData);
                            }
                            else
                            {
                                UpdateUIItemsWithNewData(loadedData);
                            }
                            if (operationName?.Equals(OperationName.Edit) == true
                             || operationName?.Equals(OperationName.Undo) == true)
                            {
                                // Edit sets IsEdited to true and Undo sets it to false.
                                // operationParams must not be null for these two operations.
                                operationParams["IsEdited"] = operationName.Equals(OperationName.Edit);
                            }
                            UpdateUIMetadata(operationName, operationParams, true, null, true);
                            PrepareUIItemsAfterDataLoad();
                        }

                        if (!reloading) // gdy w trybie podglądu -> przeładowanie operacjami Next/Previous
                        {
                            UpdateCardIndexPosition();
                        }
                    }
                    UpdateHeaderAndHelpTopic();
                }
                finally
                {
                    PublishApplyData(false, wasLoadingData);
                }
            }
        }

        /// <summary>
        /// Reacts only to notifications for this form's data and only once the record has a
        /// database id. Changes to the record's own table are matched by id, and an id of 0 in the
        /// list matches any record. Delete closes the form and Attr_Modify reloads it. A change in
        /// a related table runs RelatedValueChanged, which decides whether to reload.
        /// </summary>
        private void OnDataChangeNotification(DataNotificationEventArgs args)
        {
            if (args.DataName == LoadedDataName)
            {
                int recordId = GetRecordId();
                if (recordId != 0) //record was already saved in database
                {
                    // An empty table name is treated as a notification about the record's own
                    // table.
                    if (string.IsNullOrEmpty(args.TableName) || args.TableName == NotificationDataName)
                    {
                        if (args.IdsList.Any(id => id.Id == recordId || id.Id == 0))
                        {
                            switch (args.ChangeType)
                            {
                                case DataChangeType.None:
                                    break;
                                case DataChangeType.Delete:
                                    // Edit mode is switched off before closing, so the form closes
                                    // without staying in editing.
                                    if (IsEditMode)
                                        SetUIEditMode(false);
                                    DoClose(FormStateChange.ShowFormClosedByChange);
                                    break;
                                case DataChangeType.Attr_Modify:
                                    OnDataChangeReload();
                                    break;
                                default:
                                    break;
                            }                            
                        }
                    }
                    else if (RelatedNotifications?.Keys.Contains(args.TableName) == true)
                    {
                        var parameters = GetOperationParams(
                            OperationName.RelatedValueChanged,
                            new Dictionary<string, object> { { "DataNotificationArgs", args } });
                        // The related table's mapped path selects the data part that receives the
                        // operation; an empty mapping falls back to the loaded root path.
                        var xpath = RelatedNotifications[args.TableName];
                        if (string.IsNullOrEmpty(xpath))
                            xpath = loadedDataXPath;
                        var operationArgs = new ExecuteOperationArgs(
                        xpath, OperationName.RelatedValueChanged, loadedData, parameters);
                        var result = ExecuteOperation(operationArgs, false);
                        // The reload happens only when the operation result explicitly reports
                        // RelatedDataChange as true; a null result means no reload.
                        if (result?.Test("RelatedDataChange", false) ?? false)
                            OnDataChangeReload();
                    }
                }
            }
        }

        /// <summary>
        /// Debounces reloads. Each call cancels and disposes the previous pending reload and
        /// schedules a new one a second later, so a burst of notifications leads to one reload of
        /// the latest state. Edit mode blocks the reload both now and when the delay ends.
        /// </summary>
        private void OnDataChangeReload()
        {
            if (IsEditMode)
                return;

            // The lock makes replacing the token source atomic when notifications arrive on
            // several threads.
            lock (dataChangeNotificationLockObject)
            {
                if (dataChangeNotificationTokenSource != null)
                {
                    dataChangeNotificationTokenSource.Cancel();
                    dataChangeNotificationTokenSource.Dispose();
                }
                dataChangeNotificationTokenSource = new CancellationTokenSource();

                var cancellationToken = dataChangeNotificationTokenSource.Token;
                int recordId = GetRecordId();
                if (recordId != 0) //record was already saved in database
                {
                    // If the token is cancelled during the delay, the first continuation ends
                    // cancelled, and NotOnCanceled stops the reload continuation from running.
                    HandleExceptionFromTask(Task.Delay(1000) // opóźnienie, żeby ewentualne modyfikacje pochodzące z wykonania akcji zdążyły zostać wykonane
                     .ContinueWith(t => cancellationToken.ThrowIfCancellationRequested(), cancellationToken)
                    .ContinueWith(async t =>
                    {
                        // Checked again on the UI scheduler, because editing may have started
                        // during the delay.
                        if (IsEditMode)
                            return;
                        // The record id captured when the notification arrived is the one
                        // reloaded.
                        await ReloadDataAsync(recordId, false, true);
                    }, CancellationToken.None, TaskContinuationOptions.NotOnCanceled, uiTaskScheduler));
                }
            }
        }

        /// <summary>
        /// Only sets the forceFullReload flag when the notification lists the loaded data name
        /// among its related data; no reload is started here.
        /// </summary>
        private void OnDefinitionChangeNotification(DataNotificationEventArgs args)
        {
            if (args.DataName == "WorkParameter" || args.DataName == "ClasificationDefinition")
            {
                if ((args.RelatedData is IEnumerable<string> ie) && ie.Contains(loadedDataXPath.Name()))
                {
                    forceFullReload = true; // wymuszamy przeładowanie metadanych
                }
            }
        }

        /// <summary>
        /// Removes every IsFocused attribute from the UI metadata, so focus is not restored from
        /// stale flags. It returns the interface path of the first element whose attribute is
        /// "true" in any letter case. If none is found or there is no document, the path is empty.
        /// </summary>
        private XPath RemoveFocusedFromUIMetadata()
        {
            string xPath = String.Empty;
            XDocument doc = xUIMetadata;
            var elements = doc?.XPathSelectElements(".//*[@IsFocused]");
            if (elements != null)
            {
                foreach (var element in elements)
                {
                    XAttribute attribute = element.Attribute(nameof(PrilaDex.Common.Metadata.ApplicationLayer.DTO.UIMetadata.IsFocused));
                    // Only the first element flagged true is kept; later flagged elements still
                    // lose their attribute.
                    if (String.IsNullOrEmpty(xPath))
                    {
                        if (String.Equals(attribute.Value, true.ToString(), StringComparison.InvariantCultureIgnoreCase))
                        {
                            xPath = element.GetXPath();
                        }
                    }
                    attribute.Remove();
                }
            }
            return new XPath(xPath, XPathType.Interface);
        }
    }
}
