/*
 * Loads a data document with its data metadata and UI metadata into a popup form, and turns the
 * popup's standard buttons into data operations. LoadContentAsync stores the caller's operations
 * and UI metadata services, then calls LoadContent inside a form session with three deferred
 * loaders. LoadContent resolves the data metadata first, builds the merged popup operations
 * service, loads the data, loads the UI metadata, and then queues the form build on
 * uiTaskScheduler. The Update, Cancel and Close commands, and the button delegates, all go through
 * ExecutePopupOperation and that merged service.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Input;
using System.Xml.Linq;
using PrilaDex.Common.Metadata.API.DTO;
using PrilaDex.Common.Metadata.API.Extensions;
using PrilaDex.Common.Metadata.API.Services;
using PrilaDex.Common.Metadata.ApplicationLayer.DTO;
using PrilaDex.Common.Metadata.ApplicationLayer.Server.Services;
using PrilaDex.Common.Metadata.Infrastructure.Enumerations;
using PrilaDex.Common.Metadata.ViewLayer.WPF.Renderer.Events;
using PrilaDex.Common.Metadata.ViewLayer.WPF.Renderer.Helpers;
using PrilaDex.Common.Metadata.ViewLayer.WPF.Renderer.Interfaces;
using PrilaDex.App.Interfaces;
using PrilaDex.Common.Interfaces;
using PrilaDex.Common.Tools;
using PrilaDex.Common.Wpf.ViewModel;
using Prism.Events;
using Microsoft.Extensions.Logging;
using PrilaDex.Common.Metadata.API.Interfaces;

namespace PrilaDex.Common.Metadata.ViewLayer.WPF.Renderer.ViewModel
{
    public class RendererPopupViewModel : RendererControlViewModel
    {
        /// <summary>
        /// Main UI metadata service from the constructor. It makes the first UI metadata request
        /// during loading and serves any xpath whose first element differs from the loaded root's.
        /// </summary>
        private readonly IMainUIMetadataService mainUIMetadataService;
        /// <summary>
        /// Caller-supplied operations service, kept separate from the one passed to the base
        /// constructor. It is null until LoadContentAsync sets it, and it is merged into
        /// popupDataOperationsService.
        /// </summary>
        private IDataOperationsService dataOperationsService;
        /// <summary>
        /// Caller-supplied UI metadata service, used for xpaths that share the loaded root's first
        /// element; it is null until LoadContentAsync sets it.
        /// </summary>
        private IUIMetadataService uiMetadataService;
        /// <summary>
        /// Merged service built by LoadContent and returned for every data xpath, so operation
        /// lookups must not run before LoadContent has assigned it.
        /// </summary>
        private IDataOperationsService popupDataOperationsService;
        private readonly ILogger _logger;

        /// <summary>
        /// Set during loading; it decides whether Update and Cancel run Close, Update or Undo.
        /// </summary>
        private PossibleResults PossibleButtons { get; set; }

        protected override bool UseLocalValidation => true;

        public string HeaderInfo { get; }

        public RendererPopupViewModel(IDataMetadataObjectCreator dataMetadataObjectCreator,
            IXmlCreationService xmlCreationService, Helpers.CalculatingConditionsManagers calculatingConditionsManagers,
            IMainUIMetadataService uiMetadataService, IMainDataOperationsService dataOperationsService,
            IDataMetadataService dataMetadataService, IDataToValuesService dataToValuesService,
            IDataNotificationsService dataNotificationsService, IMergeMetadataService mergeMetadataService,
            ICustomFieldsService customFieldsService, IOperationsPermissionsService permissionsService,
            IWorkParametersService workParametersService, ICustomizeIntellisenseService customizeIntellisenseService,
            IEventAggregator eventAggregator, IApplicationInfo applicationInfo,
            IServiceFactory serviceFactory, IEnumValueProvider enumValueProvider, ILogger logger, ISearchColumnFilter searchColumnFilterService,
            IFormCache formCache)
            : base(dataMetadataObjectCreator, xmlCreationService, calculatingConditionsManagers, uiMetadataService,
                dataOperationsService, dataNotificationsService, dataToValuesService, mergeMetadataService,
                customFieldsService, dataMetadataService, permissionsService, workParametersService,
                customizeIntellisenseService, eventAggregator, applicationInfo, serviceFactory, enumValueProvider, logger, searchColumnFilterService,
                formCache)
        {
            _logger = logger;
            mainUIMetadataService = uiMetadataService;

            // Registers Ctrl+F4 and Ctrl+F1 as the special key gestures for this form.
            SpecialKeyGestures = new List<KeyGesture> {new KeyGesture(Key.F4, ModifierKeys.Control), new KeyGesture(Key.F1, ModifierKeys.Control)};
        }

        /// <summary>
        /// Compares only the first xpath elements. For example, a root first element "Order"
        /// against "Customer" selects the main service. Equal first elements, including two nulls,
        /// select the caller's service.
        /// </summary>
        protected override IUIMetadataService GetUIMetadataService(string dataXPath)
        {
            var mainDataXPath = loadedDataXPath.GetFirstElement();
            var childDataXPath = dataXPath.GetFirstElement();
            if (!string.Equals(mainDataXPath, childDataXPath))
                return mainUIMetadataService;
            return uiMetadataService;
        }

        /// <summary>
        /// The xpath is ignored; path filtering happens inside the merged service through
        /// IsPopupDataXPath.
        /// </summary>
        protected override IDataOperationsService GetDataOperationsService(string dataXPath)
        {
            return popupDataOperationsService;
        }

        /// <summary>
        /// True for the loaded root xpath itself, or for any xpath that resolves to a value in the
        /// loaded data; the merged service uses this as its filter.
        /// </summary>
        private bool IsPopupDataXPath(string dataXPath)
        {
            return string.Equals(loadedDataXPath, dataXPath) || dataToValuesService.HasValueByXPath(loadedData, dataXPath);
        }

        public override bool IsDataOperationAvailable(string dataXPath, string operationName)
        {
            return GetDataOperationsService(dataXPath).GetOperation(dataXPath, operationName) != null;
        }

        /// <summary>
        /// The base operation always runs first; the extra handling only inspects its result.
        /// </summary>
        protected override OperationResult ExecuteOperation(ExecuteOperationArgs args)
        {
            var result = base.ExecuteOperation(args);

            // W przypadku błędu walidacyjnego w Update - zatrzymaj proces zamknięcia i wyświetl błąd
            if (string.Equals(args.OperationName, "Update") &&
                IsPopupDataXPath(args.DataXPath) && result.Messages.HighestSeverity != MessageSeverity.None &&
                args.OperationParams.ContainsKey("IsUnderClosing"))
            {
                // The check needs only the presence of the IsUnderClosing key, not its value.
                // Messages of any severity above None are passed on, and the discarded out value
                // is not used here.
                HandleValidationResults(
                    RootItem,
                    GetDataOperation(args.DataXPath, args.OperationName), result, null, out _);
            }
            return result;
        }

        private void SetEditMode()
        {
            // If there is no root item or it has no UI xpath, edit mode is left as it was.
            var uiMetadata = !string.IsNullOrEmpty(RootItem?.XPathUI)
                ? GetUIMetadata(RootItem.XPathUI)
                : null;
            if (uiMetadata != null)
            {
                IsEditMode = !uiMetadata.IsReadOnly;
                SetUIEditMode(IsEditMode);
            }
        }

        /// <summary>
        /// The order of steps matters. loadedDataXPath must exist before the operations service is
        /// built and before the deferred loaders that read it run. popupDataOperationsService must
        /// exist before buttons and context menu entries are added. The data is assigned before the
        /// UI metadata loader, which passes loadedData to its requests.
        /// </summary>
        protected void LoadContent(
            Func<string> dataMetadataFunc,
            Func<object> loadDataFunc,
            Func<string> loadUIMetadataFunc,
            Dictionary<string, object> valuesDict,
            PossibleResults possibleButtons = PossibleResults.None,
            Action<MessageResult, string> closeAction = null)
        {
            try
            {
                // Clears the previous content so values from an earlier load do not mix with the
                // new form.
                ClearData();
                LoadingData = true;
                // Start of the reloading notice; it is matched by PublishReloadingData(false,
                // false) at the end of the UI task or in its fault continuation.
                PublishReloadingData(true, false);
                if (valuesDict != null)
                    StoreValues(valuesDict, true);
                PossibleButtons = possibleButtons;
                // If the data metadata is null, loadedDataXPath also becomes null.
                loadedDataMetadata = dataMetadataObjectCreator.GetDataMetadataFromXml(dataMetadataFunc());
                loadedDataXPath = loadedDataMetadata?.XPath;

                popupDataOperationsService = PreapereDataOperationService(possibleButtons, closeAction);

                loadedData_.Assign(loadDataFunc());
                uiMetadata_.Assign(loadUIMetadataFunc());

                // Permissions load alongside the remaining work and are awaited only at the end of
                // the UI build.
                var permissionLoadTask = LoadPermissionsAsync(loadedDataMetadata, uiMetadata_.Str);

                // Changes xUIMetadata in place before the merge, so the added buttons and menu
                // items take part in the merged metadata.
                AddDefaultOperationsToUIMetadata(possibleButtons);

                var dataMetadata = mergeMetadataService.UpdateDataByUIMetadata(xUIMetadata, loadedDataMetadata);
                // The UI build runs as a task on uiTaskScheduler, so LoadContent returns before
                // the form is filled. An exception thrown inside this task is not caught by the
                // surrounding catch; it is handled by a continuation on uiTaskScheduler.
                var taskLoadDataInUI = new Task(() =>
                {
                    // Build order inside the scope: create items, apply UI metadata, prepare them,
                    // set the settings key, load data, set edit mode, add command items, run
                    // AfterLoad, then finalize.
                    using (new UpdateManagerScope(calculatingConditionsManagers))
                    {
                        AddUIItem(dataMetadata, loadedData, IsEditMode);
                        UpdateUIItemsWithUIMetadata();
                        PrepareUIItemsAfterCreate();
                        SetSettingsKey();
                        LoadDataInUIItems();
                        PrepareUIItemsAfterDataLoad();
                        SetEditMode();
                        AddFormCommandItems(UIItems);
                        // AfterLoad is optional and runs only when some merged operation answers
                        // to it for the root xpath.
                        if (IsDataOperationAvailable(loadedDataXPath, "AfterLoad"))
                        {
                            var uiItem = (UIItem)RootItem;
                            ExecuteOperation(uiItem, "AfterLoad");
                        }
                        DoFinalizeLoadingContent(true);
                        // Blocks the scheduler thread until permissions have loaded, so the scope
                        // closes and loading ends only after permissions are in place.
                        permissionLoadTask.Wait();
                    }
                    // Edit mode is applied again after the update scope has been disposed.
                    SetEditMode();
                    PublishReloadingData(false, false);
                    LoadingData = false;
                });
                // Runs only if the build task faults. It clears the loading flags and the form and
                // reports the innermost exception.
                taskLoadDataInUI.ContinueWith(t =>
                {
                    LoadingData = false;
                    PublishReloadingData(false, false);
                    ClearAll();
                    HandleException(t.Exception?.GetBaseException());
                }, CancellationToken.None, TaskContinuationOptions.OnlyOnFaulted, uiTaskScheduler);
                // The continuation is attached before Start, so a fault during the build is always
                // observed.
                taskLoadDataInUI.Start(uiTaskScheduler);
                // Raised right after scheduling, which may be before the form build has run.
                OnPropertyChanged("HelpTopic");
            }
            catch (Exception ex)
            {
                // Catches only failures in the synchronous part, before or while the build task is
                // queued.
                LoadingData = false;
                ClearAll();
                HandleException(ex);
            }
        }

        private string GetDefaultDataOperation(int? objectId)
        {
            // A null or zero id gives "New" and any other id gives "Read"; for example, 42 gives
            // "Read" and null gives "New".
            return objectId.GetValueOrDefault() != 0 ? "Read" : "New";
        }

        /// <summary>
        /// The returned task covers only the synchronous part of LoadContent, so its completion
        /// does not mean the form is filled. Faults are reported through OnErrorOccured on
        /// uiTaskScheduler.
        /// </summary>
        public Task LoadContentAsync(
            string dataMetadata,
            string uiMetadata,
            string initialData,
            int? objectId,
            IDataOperationsService dataOperationsService,
            IUIMetadataService uiMetadataService,
            Dictionary<string, object> valuesDict,
            PossibleResults possibleButtons = PossibleResults.None,
            bool disableUIMetadataCache = false,
            bool isExternalPrimaryMetadataStructureSource = false,
            Action<MessageResult, string> closeAction = null )
        {
            AsyncWaitCursor.Hide();
            RefreshFormSession();

            return RunInFormSession(() =>
            {
                var dataOperationName = GetDefaultDataOperation(objectId);
                // Both fields must be set before LoadContent, which merges the operations service
                // and resolves the UI metadata service.
                this.dataOperationsService = dataOperationsService;
                this.uiMetadataService = uiMetadataService;
                LoadContent(
                    () =>
                    {
                        // Runs first inside LoadContent; its XPath becomes loadedDataXPath, which
                        // the next two loaders depend on.
                        var xDataMetadata = dataMetadataService.GetDataMetadataXDoc(() => dataMetadata);
                        return xDataMetadata?.ToString();
                    },
                    () =>
                    {
                        // If the caller's service has no Read or New operation for the root, the
                        // parsed initial data is used as is. Otherwise LoadData runs with
                        // DontValidate. If it returns null, the parsed data is used, and without
                        // it the initial XML is built from the data metadata.
                        object data = null;
                        if (!string.IsNullOrEmpty(initialData))
                            data = XDocument.Parse(initialData);

                        if (data != null)
                        {
                            var operation = dataOperationsService?.GetOperation(loadedDataXPath, dataOperationName);
                            if (operation == null)
                                return data;
                        }
                        return LoadData(loadedDataXPath, objectId, new Dictionary<string, object> {{"DontValidate", null}}) ??
                                data ?? xmlCreationService.GetInitialDataFromXml(dataMetadata);
                    },

                    () =>
                    {
                        //Najpierw pobieramy UIMetadata z serwera
                        var executeOperationArgs =
                            new ExecuteUIOperationArgs(loadedDataXPath, dataOperationName, null, loadedData,
                                null, GetOperationParams(dataOperationName));
                        // The first request goes to the main service with the caller's UI metadata
                        // passed as a parameter. The data metadata is added only when the caller
                        // marks it as the external primary structure source.
                        executeOperationArgs.AddParam("UIMetadataXML", uiMetadata);

                        if (dataMetadata != null && isExternalPrimaryMetadataStructureSource)
                            executeOperationArgs.AddParam("DataMetadataXML", dataMetadata);

                        executeOperationArgs.AddParam("DisableUIMetadataCache", disableUIMetadataCache);
                        
                        var operationResult = mainUIMetadataService.GetUIMetadata(executeOperationArgs);

                        // A null result keeps the caller's UI metadata for the second request.
                        if (operationResult?.UIMetadata != null)
                            uiMetadata = operationResult?.UIMetadata;

                        executeOperationArgs =
                            new ExecuteUIOperationArgs(loadedDataXPath, dataOperationName, null, loadedData,
                                uiMetadata, GetOperationParams(dataOperationName));
                        executeOperationArgs.AddParam("DisableUIMetadataCache", disableUIMetadataCache);

                        // Passing the root xpath to GetUIMetadataService always yields the
                        // caller's uiMetadataService, because the first elements match. If that
                        // service is null, the result of the first request is kept.
                        operationResult = GetUIMetadataService(loadedDataXPath)
                            ?.GetUIMetadata(executeOperationArgs);
                        //Zwracany przez UIMetadata może być przekształcony m.in. wyrażeniami logicznymi, ponowne pobranie
                        return operationResult?.UIMetadata ?? uiMetadata;
                    }, valuesDict,possibleButtons,closeAction);
            }).ContinueWith(t => 
            {
                // Reports the full exception text, including its stack trace, as an error message.
                OnErrorOccured(new MessageEventArgs(t.Exception.ToString(), MessageType.Error));
            }, CancellationToken.None, TaskContinuationOptions.OnlyOnFaulted, uiTaskScheduler); 
        }

        private void ExecutePopupOperation(string operationName, Dictionary<string, object> additionalParameters)
        {
            // Unavailable operations are skipped without any message.
            if (IsDataOperationAvailable(loadedDataXPath, operationName))
            {
                var operationParams = GetOperationParams(operationName, additionalParameters);
                var operationArgs = new ExecuteOperationArgs(loadedDataXPath, operationName,
                    GetData4Operation(operationName), operationParams);
                ExecuteOperation(operationArgs);
            }
        }

        public void ExecuteClose()
        {
            ExecutePopupOperation("Close", null);
        }
        public override void ExecuteUpdate(object parameter)
        {
            // An OK-only popup closes on its OK button; every other button set runs Update.
            var buttonOperationName = (PossibleButtons == PossibleResults.OkOnly) ?
              "Close" : "Update";

            // A parameter that is not a dictionary becomes null, so no extra parameters are
            // passed.
            ExecutePopupOperation(buttonOperationName, parameter as Dictionary<string, object>);
        }

        public override void ExecuteCancel(object parameter)
        {
            // OK-only and Yes/No popups close on Cancel; any other button set runs Undo.
            var buttonOperationName =
              (PossibleButtons == PossibleResults.OkOnly || PossibleButtons == PossibleResults.YesNo) ?
              "Close" : "Undo";

            ExecutePopupOperation(buttonOperationName, parameter as Dictionary<string, object>);
        }

        private void DefaultButtonImplementation(PopupButton bt, Action<MessageResult, string> closeAction, ExecuteOperationArgs operationArgs)
        {
            // Leaves edit mode only for Update, Undo and Close; other button operations keep it.
            if (bt.OperationName.Equals("Update") || bt.OperationName.Equals("Undo") || bt.OperationName.Equals("Close"))
                SetUIEditMode(false);

            // The close callback receives the button's result and the loaded data as a string,
            // which may be null.
            if (closeAction != null)
                closeAction.Invoke(bt.OperationResult,loadedData?.ToString());

            // Closes unless IsUnderClosing is present and true. A missing parameter, a false value
            // or a value that cannot be read as bool all lead to DoClose.
            if (!operationArgs.TryGetParam<bool>("IsUnderClosing", out var stopClosing) || !stopClosing)
                DoClose();
        }

        /// <summary>
        /// Registers one delegate per default button at the root xpath, each given int.MinValue as
        /// ExecutionPriority. Each delegate returns an OperationResult built from its own
        /// arguments. These are merged with the caller's operations service.
        /// </summary>
        private IDataOperationsService PreapereDataOperationService(PossibleResults possibleButtons, Action<MessageResult, string> closeAction)
        {
            var popupInternalOperationsService = new DelegatesToDataOperationsService();

            foreach (var bt in PopupButtonsHelper.GetDefaultButtons(possibleButtons))
            {
                popupInternalOperationsService.AddOperation(new DataOperation(loadedDataXPath, bt.OperationName)
                {
                    // większy priorytet nadpisze domyślną operację
                    ExecutionPriority = int.MinValue
                }, args =>
                {
                    DefaultButtonImplementation(bt, closeAction, args);
                    return new OperationResult(args);
                }, null);
            }

            return new MergedDataOperationsService(serviceFactory,
                s => IsPopupDataXPath(s), // nie bierz OperationPermissionsService, zależy nam na logice z danego poziomu!
                dataOperationsService, popupInternalOperationsService);
        }

        private void AddButtonsToUIMetadata(PossibleResults possibleButtons)
        {
            var buttons = PopupButtonsHelper.GetDefaultButtons(possibleButtons);
            // Checks whether any element is already marked IsFocused with the exact text "true";
            // if so, none of the added buttons takes focus.
            var userOperatorExplicetlyFocused = xUIMetadata.Descendants().Where(x => x.Attribute("IsFocused")?.Value?.Equals("true") ?? false).Any();
            foreach (var button in buttons)
            {
                // A button is skipped when any element already names the root xpath and the same
                // operation name.
                var any = xUIMetadata.Descendants().Where(x =>
                    x.Attribute("DataXPath")?.Value == loadedDataXPath &&
                    x.Attribute("OperationName")?.Value == button.OperationName).Any();
                if (!any)
                {
                    // Without a BottomToolbar element the missing buttons are not added at all.
                    var footer = xUIMetadata.Root.Element("BottomToolbar");
                    if (footer != null)
                    {
                        // Display name and key gesture come from the caller's operation only when
                        // it is a UIDataOperationExt; otherwise the button's defaults or empty
                        // strings are used.
                        var dataOperation = dataOperationsService?.GetOperation(loadedDataXPath, button.OperationName) as UIDataOperationExt;
                        footer.Add(new XElement("Button",
                            new XAttribute("DataXPath", loadedDataXPath),
                            new XAttribute("OperationName", button.OperationName),
                            new XAttribute("DisplayName", dataOperation?.DisplayName ?? button.DisplayName),
                            new XAttribute("Style", button.IsDefault ? "Primary" : "Secondary"),
                            new XAttribute("IsDefault", button.IsDefault),
                            new XAttribute("IsFocused", !userOperatorExplicetlyFocused && button.IsFocused),
                            new XAttribute("IsCancel", button.IsCancel),
                            new XAttribute("KeyGestureText", dataOperation?.KeyGestureText ?? ""),
                            new XAttribute("KeyGestureDisplayText", dataOperation?.KeyGestureDisplayText ?? "")));
                    }
                }
            }
        }

        private void AddContextMenuOperationsToUIMetadata(params UIDataOperation[] operationsDetails)
        {
            foreach (var opdet in operationsDetails)
            {
                // The ContextMenu element is created on the first pass and found again on later
                // passes, so all items end up in one menu.
                var context = xUIMetadata.Root.Element("ContextMenu");
                if (context == null)
                {
                    context = new XElement("ContextMenu");
                    xUIMetadata.Root.Add(context);
                }
                context.Add(new XElement("MenuItem",
                        new XAttribute("DataXPath", opdet.DataXPath),
                        new XAttribute("OperationName", opdet.OperationName),
                        new XAttribute("DisplayName", opdet.DisplayName),
                        new XAttribute("Description", opdet.Description ?? ""),
                        new XAttribute("KeyGestureText", opdet.KeyGestureText ?? ""),
                        new XAttribute("KeyGestureDisplayText", opdet.KeyGestureDisplayText ?? "")
                        ));
            }
        }

        private void AddDefaultOperationsToUIMetadata(PossibleResults possibleButtons)
        {
            AddButtonsToUIMetadata(possibleButtons);

            var additionalCommonOperations = new [] { "ShowXMLDataMetadataForm", "ShowXMLUIMetadataForm" };
            // Only operations registered under "PopupBase" that have one of the two names and are
            // UIDataOperation instances are added to the context menu.
            var operations = popupDataOperationsService.GetOperations("PopupBase")
                .Where(o => additionalCommonOperations.Contains(o.OperationName) && o is UIDataOperation)
                .Select(x => x as UIDataOperation);
            if (operations != null && operations.Any())
                AddContextMenuOperationsToUIMetadata(operations.ToArray());
        }
    }
}
