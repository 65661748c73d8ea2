/*
 * Implements the generic data operations (new, create, read, update, edit, undo, lock, unlock,
 * list item add and remove, navigation and close) for XML records addressed by a data XPath.
 * ExecuteOperation first runs the CanExecuteOperation check, records telemetry, then dispatches by
 * operation name to one Execute method. Reads and writes go through the CRUD repository, using
 * parameters built by the params service for the current arguments. Edit and update keep a lock on
 * the record through the lock service, and every successful create or update publishes change
 * notifications. Operation definitions and permission data come from the definition and permission
 * services, keyed by the same data XPath.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using System.Xml.Linq;
using System.Xml.XPath;
using Prism.Events;
using PrilaDex.App.Interfaces.BasUpdate;
using PrilaDex.App.Interfaces.Services;
using PrilaDex.Common.Interfaces;
using PrilaDex.Common.Interfaces.Enums;
using PrilaDex.Common.Metadata.API.DTO;
using PrilaDex.Common.Metadata.API.Enums;
using PrilaDex.Common.Metadata.API.Events;
using PrilaDex.Common.Metadata.API.Extensions;
using PrilaDex.Common.Metadata.API.Metadata;
using PrilaDex.Common.Metadata.API.Repositories;
using PrilaDex.Common.Metadata.API.Services;
using PrilaDex.Common.Metadata.API.Tools;
using PrilaDex.Common.Metadata.ApplicationLayer.Server.Filtering;
using PrilaDex.Common.Metadata.ApplicationLayer.Server.Tools;

namespace PrilaDex.Common.Metadata.ApplicationLayer.Server.Services
{
    public class GenericDataOperationsService : IDataOperationsService
    {
        /// <summary>
        /// Runs the New, Read and Update procedures; each call takes the data XPath plus the
        /// parameters built by genericCRUDParamsService.
        /// </summary>
        private readonly IGenericCRUDByXMLRepository crudRepository;
        private readonly IMetadataLockService lockService;
        private readonly IDataToValuesService dataToValuesService;
        private readonly IXmlCreationService xmlCreationService;
        private readonly IOperationsPermissionsService permissionsService;
        private readonly IMainDataOperationsService mainDataOperationsService;
        private readonly IDataOperationsDefinitionService dataOperationsDefinitionService;
        private readonly IDataMetadataObjectCreator dataMetadataObjectCreator;
        private readonly IGenericCRUDParamsService genericCRUDParamsService;
        /// <summary>
        /// Built in the constructor from the injected event aggregator, so every instance publishes
        /// DataChangeInfo through its own wrapper.
        /// </summary>
        private readonly EventPubSubService pubSub;
        private readonly BasUpdateHelper basUpdateHelper;
        private readonly IEnumValueProvider enumValueProvider;
        /// <summary>
        /// Lazy, so the telemetry service is only resolved the first time an operation actually
        /// tracks something.
        /// </summary>
        private readonly Lazy<ITelemetryLimitedService> telemetryLimitedService;

        public GenericDataOperationsService(IGenericCRUDByXMLRepository crudRepository,
                                            IMetadataLockService lockService,
                                            IDataToValuesService dataToValuesService,
                                            IXmlCreationService xmlCreationService,
                                            IOperationsPermissionsService permissionsService,
                                            IMainDataOperationsService mainDataOperationsService,
                                            IDataOperationsDefinitionService dataOperationsDefinitionService,
                                            IGenericCRUDParamsService genericCRUDParamsService,
                                            IEventAggregator eventAggregator,
                                            IBasUpdateSubscription basUpdateSubscription,
                                            IDataMetadataObjectCreator dataMetadataObjectCreator,
                                            IEnumValueProvider enumValueProvider,
                                            Lazy<ITelemetryLimitedService> telemetryLimitedService)
        {
            this.crudRepository = crudRepository;
            this.lockService = lockService;
            this.dataToValuesService = dataToValuesService;
            this.xmlCreationService = xmlCreationService;
            this.permissionsService = permissionsService;
            this.mainDataOperationsService = mainDataOperationsService;
            this.dataOperationsDefinitionService = dataOperationsDefinitionService;
            this.genericCRUDParamsService = genericCRUDParamsService;
            this.dataMetadataObjectCreator = dataMetadataObjectCreator;
            this.enumValueProvider = enumValueProvider;
            this.telemetryLimitedService = telemetryLimitedService;
            // The pub/sub wrapper and the BAS helper are created here rather than injected; both
            // are used only by the change notification methods.
            this.pubSub = new EventPubSubService(eventAggregator);
            this.basUpdateHelper = new BasUpdateHelper(basUpdateSubscription);
        }

        /// <summary>
        /// Sorts operation names into three groups: Lock and Unlock are always allowed, the first
        /// group needs the record to be in edit mode, and the second group needs it not to be. Any
        /// other name gets the not-implemented result.
        /// </summary>
        public OperationResult CanExecuteOperation(ExecuteOperationArgs operationArgs)
        {
            switch (operationArgs.OperationName)
            {
                case "Lock":
                case "Unlock":
                    // Lock and Unlock skip the edit-mode, permission and condition checks
                    // entirely.
                    return Result.CanExecute(operationArgs);

                case "Undo":
                case "Create":
                case "Update":
                case "AddItemToList":
                case "LeaveInBuffer":
                case "RemoveItemsFromList":
                case "UpdateWithoutValidation":
                case "PrepareOperationParameters":
                    return CanExecuteOperation(operationArgs, true);

                case "Read":
                case "Edit":
                case "Next":
                case "Last":
                case "Delete":
                case "New":
                case "Use":
                case "First":
                case "Close":
                case "Previous":
                    return CanExecuteOperation(operationArgs, false);

                default:
                    return ExecuteOperationNotImplemented(operationArgs);
            }
        }

        /// <summary>
        /// The result holds either a bool or a CanExecuteOperationResultData with a reason.
        /// ExecuteOperation handles both shapes.
        /// </summary>
        private OperationResult CanExecuteOperation(ExecuteOperationArgs operationArgs, bool needsEditMode)
        {
            // Mode check: with IsEdited missing it counts as false. So Update (needsEditMode true)
            // on an unedited record fails unless IgnoreEditMode is set, and Read (false) passes.
            // Example: IsEdited=true, needsEditMode=false gives false == false? No: true == false
            // is false, so Read is blocked while editing.
            var modeOk = (operationArgs.GetParam("IsEdited", false) == needsEditMode) ||
                         operationArgs.GetParam("IgnoreEditMode", false);

            // Permission and condition checks run only when the mode is fine and the definition
            // holds a UIDataOperationExt with this name; otherwise the bare modeOk bool is
            // returned.
            if (modeOk && GetDataOperation(operationArgs) is UIDataOperationExt operation)
            {
                var op = operation.CloneWith(operationArgs.DataXPath);

                // A permission id makes the permission result final, so OperationConditions are
                // not evaluated for such operations.
                if (!string.IsNullOrEmpty(op.PermissionId))
                {
                    var p = GetPermissionToOperation(op);
                    // A permission that cannot be found counts as no access, and the message falls
                    // back to the raw permission id. Example: id "P1" absent from the permission
                    // data gives Result false with the name shown as P1.
                    return new OperationResult(operationArgs, new CanExecuteOperationResultData(p?.Access ?? false, $"Brak prawa do operacji '{p?.Name ?? op.PermissionId}'."));
                }

                // Conditions are compiled on every call. They are evaluated in order, and the
                // first one that evaluates false supplies the returned message.
                if (operation.OperationConditions?.Length > 0)
                {
                    var valueProvider = new OperationConditionValueProvider(dataToValuesService, dataMetadataObjectCreator, operationArgs);

                    foreach (var operationCondition in operation.OperationConditions)
                    {
                        var expression = ODataCompileHelper.Compile(operationCondition.Expression, enumValueProvider);

                        if (!expression.Evaluate(valueProvider))
                        {
                            return new OperationResult(operationArgs, new CanExecuteOperationResultData(false, operationCondition.Message));
                        }
                    }
                }
            }

            return new OperationResult(operationArgs, modeOk);
        }

        /// <summary>
        /// Entry point for all operations. Telemetry is recorded only after the permission and
        /// condition check has passed.
        /// </summary>
        public OperationResult ExecuteOperation(ExecuteOperationArgs operationArgs)
        {
            var canBeExecuted = CanExecuteOperation(operationArgs);

            // A denied permission or condition returns its own reason text.
            if (canBeExecuted.ResultData is CanExecuteOperationResultData data && !data.Result)
                return new OperationResult(operationArgs, data.Reason);

            // An error result, such as an unknown operation name, or a plain false from the mode
            // check ends with a generic cannot-execute message that names the operation and XPath.
            if (canBeExecuted.IsError || (canBeExecuted.ResultData is bool b && !b))
                return new OperationResult(operationArgs, $"Nie można wykonać operacji '{operationArgs.OperationName}' na danych '{operationArgs.DataXPath}'");

            SaveTelemetryData(operationArgs);
            // Tracks a limited-quantity event only when the ChangedDataXPaths parameter marks this
            // exact contractor fax path as Modified.
            SaveTelemetryDataForXPath(operationArgs, "/Contractor/ContactPerson/Fax", "Kontrahent - modyfikacja pola fax", 10, new Dictionary<string, string>() {{ "Dane kontaktowe", "Fax" }});

            switch (operationArgs.OperationName)
            {
                case "Create":
                    return ExecuteCreate(operationArgs);

                case "Read":
                    return ExecuteRead(operationArgs);

                case "Update":
                case "UpdateWithoutValidation":
                case "LeaveInBuffer":
                    return ExecuteUpdate(operationArgs);

                case "Delete":
                    return ExecuteDelete(operationArgs);

                case "New":
                    return ExecuteNew(operationArgs);

                case "Edit":
                    return ExecuteEdit(operationArgs);

                case "Undo":
                    return ExecuteUndo(operationArgs);

                case "Use":
                    return ExecuteUse(operationArgs);

                case "Close":
                    return ExecuteClose(operationArgs);

                case "Next":
                case "Last":
                case "First":
                case "Previous":
                    return ExecuteMove(operationArgs);

                case "AddItemToList":
                    return ExecuteAddItemToList(operationArgs);

                case "RemoveItemsFromList":
                    return ExecuteRemoveItemsFromList(operationArgs);

                // Passes the mode and permission check above but does no work, returning an empty
                // result for these arguments.
                case "PrepareOperationParameters":
                    return new OperationResult(operationArgs);

                case "Lock":
                    return ExecuteLock(operationArgs);

                case "Unlock":
                    return ExecuteUnlock(operationArgs);

                default:
                    return ExecuteOperationNotImplemented(operationArgs);
            }
        }

        /// <summary>
        /// Returns the starting document for a new record without saving anything. The repository
        /// parameters decide where it comes from.
        /// </summary>
        public OperationResult ExecuteNew(ExecuteOperationArgs operationArgs)
        {
            XDocument data;

            var repositoryParams = genericCRUDParamsService.GetParams(operationArgs);

            if (repositoryParams.HasProcedureParam())
            {
                // Pobranie danych z procedury "Nowy"
                data = XDocument.Parse(crudRepository.New(operationArgs.DataXPath, repositoryParams));
            }
            else
            {
                // Wyznaczenie danych bazując na XSD
                data = xmlCreationService.GetInitialData(operationArgs.DataXPath);
            }

            return new OperationResult(operationArgs, data);
        }

        /// <summary>
        /// Saves a new record through the repository Update procedure. The document the repository
        /// returns, not operationArgs.Data, becomes the result.
        /// </summary>
        public OperationResult ExecuteCreate(ExecuteOperationArgs operationArgs)
        {
            var data = operationArgs.Data;

            // operationArgs.Data is only checked for presence here; the repository call receives
            // the XPath and the built parameters.
            if (data == null)
            {
                throw new ArgumentException($"{nameof(GenericDataOperationsService)}: Nie przekazano danych do zapisania.", nameof(operationArgs.Data));
            }

            var repositoryParams = genericCRUDParamsService.GetParams(operationArgs);

            if (!repositoryParams.HasProcedureParam())
            {
                throw new ArgumentException($"{nameof(GenericDataOperationsService)}: Brak wskazania procedury zapisującej dane.");
            }

            // The returned XML replaces data, so the notification below reads the new record's Id
            // from what the database produced.
            data = XDocument.Parse(crudRepository.Update(operationArgs.DataXPath, repositoryParams));

            // Id 0 makes NotifyDataChanged look up the Id in the saved XML; if none is found, no
            // notification is sent.
            NotifyDataChanged(operationArgs, data, 0, "Create");

            return new OperationResult(operationArgs, data);
        }

        /// <summary>
        /// Reads one record. It needs a positive Id, taken from the Id parameter or from the passed
        /// data.
        /// </summary>
        public OperationResult ExecuteRead(ExecuteOperationArgs operationArgs)
        {
            if (GetDataId(operationArgs) <= 0)
                return new OperationResult(operationArgs, "Nie przekazano id danych do odczytu.");

            var repositoryParams = genericCRUDParamsService.GetParams(operationArgs);

            var xml = crudRepository.Read(operationArgs.DataXPath, repositoryParams);

            // An empty or whitespace response means no record with that Id, and an error message
            // is returned instead of parsing.
            if (string.IsNullOrWhiteSpace(xml))
                return new OperationResult(operationArgs, "Brak danych dla podanego id");

            var data = XDocument.Parse(xml);

            return new OperationResult(operationArgs, data);
        }

        /// <summary>
        /// A non-zero Id parameter takes priority over the data. Example: Id=15 in the params
        /// returns 15 even if the XML holds another Id; Id=0 or missing falls through to the data.
        /// </summary>
        private int GetDataId(ExecuteOperationArgs operationArgs)
        {
            if (operationArgs.TryGetParam("Id", out int paramId) && paramId != 0)
            {
                return paramId;
            }
            return GetDataId(operationArgs.DataXPath, operationArgs.Data);
        }

        /// <summary>
        /// Data may already be the Id as an int. Otherwise the Id child under dataXPath is read as
        /// int, e.g. XPath /Generic gives /Generic/Id.
        /// </summary>
        private int GetDataId(string dataXPath, object data)
        {
            if (data is int d)
            {
                return d;
            }
            else
            {
                var idValue = dataToValuesService.GetValueByXPath(data, XPathExtensions.Join(dataXPath, "Id"), typeof(int));
                return (int)idValue;
            }
        }

        /// <summary>
        /// Builds Read arguments so the params service produces read-procedure parameters whatever
        /// the current operation is. Edit, Undo and the permission check use this to fetch the
        /// stored version of the record.
        /// </summary>
        private string ReadDataXml(ExecuteOperationArgs operationArgs)
        {
            var readOperationArgs = new ExecuteOperationArgs(operationArgs.DataXPath, "Read", operationArgs.Data, operationArgs.OperationParams);
            var repositoryParams = genericCRUDParamsService.GetParams(readOperationArgs);
            return crudRepository.Read(operationArgs.DataXPath, repositoryParams);
        }

        /// <summary>
        /// Saves an existing or new record. Then, depending on the operation name, it releases the
        /// edit lock or takes a new lock, and returns the lock result values merged into the
        /// output.
        /// </summary>
        public OperationResult ExecuteUpdate(ExecuteOperationArgs operationArgs)
        {
            var data = operationArgs.Data ?? throw new ArgumentException("Nie przekazano danych", nameof(operationArgs.Data));
            // Id is read before saving. A value of 0 means a record not yet stored, which changes
            // permission checks, notification type and locking below.
            var id = GetDataId(operationArgs);

            // Field-level permission checks apply only to records that already exist; a denied
            // modified field throws and stops the save.
            if (id > 0)
            {
                // Weryfikacja prawa to zapisania zmienionych danych
                VerifyDataModificationPermissions(operationArgs);
            }

            var repositoryParams = genericCRUDParamsService.GetParams(operationArgs);
            data = XDocument.Parse(crudRepository.Update(operationArgs.DataXPath, repositoryParams));

            // For a new record (id 0) NotifyDataChanged reads the Id from the saved XML and
            // reports the change as Create.
            NotifyDataChanged(operationArgs, data, id, "Update");

            var resultValues = new Dictionary<string, object>();
            switch (operationArgs.OperationName)
            {
                case "Update":
                case "LeaveInBuffer":
                    // Update and LeaveInBuffer end editing of an existing record by releasing its
                    // lock; for new records there is no lock to release.
                    if (id != 0)
                    {
                        resultValues.Merge(Release(operationArgs, id).ResultValues);
                    }
                    break;
                case "UpdateWithoutValidation":
                    // UpdateWithoutValidation on a new record locks it right after the first save
                    // using the Id the database assigned, unless NoLock is true, so editing can
                    // continue on the saved row.
                    if (id == 0 && !operationArgs.GetParam("NoLock", false))
                    {
                        id = GetDataId(operationArgs.DataXPath, data);
                        resultValues.Merge(Lock(operationArgs, id).ResultValues);
                    }
                    break;
            }

            // The caller's arguments receive the saved document as well, so later steps on the
            // same args see the database version.
            operationArgs.Data = data;
            return new OperationResult(operationArgs, data, resultValues);
        }

        /// <summary>
        /// SaveTelemetry is a string of operation names matched by substring. Example:
        /// "Update;Read" tracks Update and Read, and "UpdateWithoutValidation" also matches Update.
        /// </summary>
        private void SaveTelemetryData(ExecuteOperationArgs operationArgs)
        {
            if (!operationArgs.OperationParams.ContainsKey("SaveTelemetry"))
            {
                return;
            }

            if (((string)operationArgs.OperationParams["SaveTelemetry"]).Contains(operationArgs.OperationName))
            {
                var parameters = new Dictionary<string, string>();
                parameters.Add("Operation", operationArgs.OperationName);
                this.telemetryLimitedService.Value.TrackPageView(operationArgs.DataXPath, parameters, null, TelemetryStrategy.SendNew);
            }
        }

        /// <summary>
        /// Telemetry fires only when fieldPath is an exact key in ChangedDataXPaths with change
        /// type Modified; added or removed entries are ignored.
        /// </summary>
        private void SaveTelemetryDataForXPath(ExecuteOperationArgs operationArgs, string fieldPath, string name, int quantity, IDictionary<string, string> properties = null, IDictionary<string, double> metrics = null)
        {
            var changedXpaths = operationArgs.GetParam<Dictionary<string, XmlElementChangeType>>("ChangedDataXPaths", null);

            if (changedXpaths != null && changedXpaths.Count > 0)
            {
                if (changedXpaths.TryGetValue(fieldPath, out XmlElementChangeType val) && val == XmlElementChangeType.Modified)
                {
                    this.telemetryLimitedService.Value.TrackLimitedQuantityPageView(name, quantity, properties, metrics);
                }
            }
        }

        public OperationResult ExecuteDelete(ExecuteOperationArgs operationArgs)
        {
            // Na razie nie jest zaimplementowane
            return ExecuteOperationNotImplemented(operationArgs);
        }

        /// <summary>
        /// Locks the record, then reads it fresh from the database, so the edited copy is the
        /// stored version taken under the lock.
        /// </summary>
        public OperationResult ExecuteEdit(ExecuteOperationArgs operationArgs)
        {
            var id = GetDataId(operationArgs);

            // Id 0 or negative means nothing to edit, and no lock is attempted.
            if (id <= 0)
                return new OperationResult(operationArgs, "Nie przekazano id danych do edycji.");

            try
            {
                var lockResult = Lock(operationArgs, id);

                if (!lockResult.Value)
                {
                    // The lock service's own message is shown when present; otherwise a default
                    // message says another user is editing the data.
                    var errorMessage = lockResult["LockResourcesErrorMessage"] as string;
                    if (errorMessage == null || string.IsNullOrEmpty(errorMessage))
                    {
                        errorMessage = "Dane są edytowane przez innego użytkownika.";
                    }
                    return new OperationResult(operationArgs, errorMessage);
                }

                var xmlData = ReadDataXml(operationArgs);

                return new OperationResult(operationArgs, XDocument.Parse(xmlData), lockResult.ResultValues);
            }
            catch
            {
                Release(operationArgs, id);
                throw;
            }
        }

        /// <summary>
        /// Drops local changes: releases any resources listed in #LockedResources and returns the
        /// stored record, or null when the read returns nothing.
        /// </summary>
        public OperationResult ExecuteUndo(ExecuteOperationArgs operationArgs)
        {
            var lockResult = ReleaseLockedResources(operationArgs);

            XDocument result = null;

            //Jesli "undo" jest wykonywane podczas operacji "zamknij", to do operacji "zamknij" wchodzi zwolnienie
            // zasobów, więc operacja "undo" podczas zamykania nie powinna używać zasobów
            var isUnderClosing = operationArgs.OperationParams.ContainsKey("IsUnderClosing");

            if (!isUnderClosing)
            {
                var xmlData = ReadDataXml(operationArgs);

                if (!string.IsNullOrEmpty(xmlData))
                {
                    result = XDocument.Parse(xmlData);
                }
            }

            return new OperationResult(operationArgs, result, lockResult.ResultValues);
        }

        /// <summary>
        /// Lock and Unlock use the overloads without an Id, leaving it to the lock service to
        /// decide what to lock from the arguments.
        /// </summary>
        public OperationResult ExecuteLock(ExecuteOperationArgs operationArgs)
        {
            var lockResult = Lock(operationArgs);
            return new OperationResult(operationArgs, lockResult.Value, lockResult.ResultValues);
        }

        public OperationResult ExecuteUnlock(ExecuteOperationArgs operationArgs)
        {
            var lockResult = Release(operationArgs);
            return new OperationResult(operationArgs, lockResult.Value, lockResult.ResultValues);
        }

        public OperationResult ExecuteUse(ExecuteOperationArgs operationArgs)
        {
            // Na razie nie jest zaimplementowane
            return new OperationResult(operationArgs, false);
        }

        /// <summary>
        /// Close and the move operations (First, Previous, Next, Last) only release the resources
        /// locked for the current record.
        /// </summary>
        public OperationResult ExecuteClose(ExecuteOperationArgs operationArgs)
        {
            return ReleaseLockedResources(operationArgs);
        }

        public OperationResult ExecuteMove(ExecuteOperationArgs operationArgs)
        {
            return ReleaseLockedResources(operationArgs);
        }

        /// <summary>
        /// Always reports success. If #LockedResources holds something, it is passed to the lock
        /// service as #ResourcesToUnlock on a clone, so the parameter is not added to
        /// operationArgs, and the release result values are returned.
        /// </summary>
        private OperationResult ReleaseLockedResources(ExecuteOperationArgs operationArgs)
        {
            if (operationArgs.TryGetParam("#LockedResources", out object resourcesToUnlock) && resourcesToUnlock != null)
            {
                var args = operationArgs.Clone();
                args.AddParam("#ResourcesToUnlock", resourcesToUnlock);
                var releaseResult = Release(args);
                return new OperationResult(operationArgs, value: true, releaseResult.ResultValues);
            }

            return new OperationResult(operationArgs, value: true);
        }

        public OperationResult ExecuteOperationNotImplemented(ExecuteOperationArgs operationArgs)
        {
            return new OperationResult(operationArgs, $"Operacja '{operationArgs.OperationName}' dla danych '{operationArgs.DataXPath}' nie jest zaimplementowana");
        }

        /// <summary>
        /// Thin wrappers over the lock service; the overloads with id target one record, the others
        /// leave resolution to the service.
        /// </summary>
        private OperationResult<bool> Lock(ExecuteOperationArgs operationArgs)
        {
            return lockService.Lock(operationArgs);
        }

        private OperationResult<bool> Lock(ExecuteOperationArgs operationArgs, int id)
        {
            return lockService.Lock(operationArgs, id);
        }

        private OperationResult<bool> Release(ExecuteOperationArgs operationArgs)
        {
            return lockService.Release(operationArgs);
        }

        private OperationResult<bool> Release(ExecuteOperationArgs operationArgs, int id)
        {
            return lockService.Release(operationArgs, id);
        }

        /// <summary>
        /// Requires Data to be a non-null XDocument and throws ArgumentException otherwise; list
        /// operations and the permission check depend on this.
        /// </summary>
        private XDocument GetDataXDocument(ExecuteOperationArgs operationArgs)
        {
            if(operationArgs.Data == null)
            {
                throw new ArgumentException($"{nameof(GenericDataOperationsService)}: Nie przekazano danych", nameof(operationArgs.Data));
            }

            if(!(operationArgs.Data is XDocument data))
            {
                throw new ArgumentException($"{nameof(GenericDataOperationsService)}: Przekazane dane nie są typu XDocument", nameof(operationArgs.Data));
            }

            return data;
        }

        /// <summary>
        /// Appends an empty element to the collection selected by DataXPath inside the passed
        /// document and returns the collection with row index values for the UI.
        /// </summary>
        public OperationResult ExecuteAddItemToList(ExecuteOperationArgs operationArgs)
        {
            XDocument data = GetDataXDocument(operationArgs);
            XElement collectionElement = data.XPathSelectElement(operationArgs.DataXPath);
            if (collectionElement != null)
            {
                // A missing or empty ListItemName gives an element named Generic.
                if (!operationArgs.OperationParams.ContainsKey("ListItemName") || string.IsNullOrEmpty(operationArgs.OperationParams["ListItemName"]?.ToString()))
                {
                    collectionElement.Add(new XElement("Generic"));
                }
                else
                {
                    collectionElement.Add(new XElement(operationArgs.OperationParams["ListItemName"] as string));
                }

                // Add appends at the end, so the new index is the child count minus one. Example:
                // three existing children give 4 after adding, index 3.
                int indexOfInsertedElement = collectionElement.Elements().Count() - 1;

                // The same index is stored as created row, focused row and the only selected item.
                var result = new OperationResult(operationArgs, collectionElement);
                result["CreatedRowIndex"] = indexOfInsertedElement;
                result["FocusedRowIndex"] = indexOfInsertedElement;
                result["#SelectedItems"] = new List<int> { indexOfInsertedElement };
                result.ForwardResults("#SelectedItems", "SelectedItems");
                result.ForwardResults("CreatedRowIndex", null);
                return result;
            }

            // An XPath that selects no element returns this error, and the document is left
            // unchanged.
            return new OperationResult(operationArgs, "Błędna nazwa elementu.");
        }

        /// <summary>
        /// Removes the children at the indexes in SelectedItems, optionally narrowed by a Filter
        /// predicate, and reports the indexes handled in #RemovedItems.
        /// </summary>
        public OperationResult ExecuteRemoveItemsFromList(ExecuteOperationArgs operationArgs)
        {
            XDocument data = GetDataXDocument(operationArgs);
            XElement collection = data.XPathSelectElement(operationArgs.DataXPath);
            if (collection != null && operationArgs.OperationParams.ContainsKey("SelectedItems"))
            {
                // SelectedItems must be a List<int>; any other type gives the unexpected-type
                // message.
                List<int> selectedItems = operationArgs.OperationParams["SelectedItems"] as List<int>;
                if (selectedItems != null)
                {
                    var filter = operationArgs.GetParam<Func<object, bool>>("Filter", null);

                    // Ustawiamy kolejność usuwania danych od największego indeksu do najmniejszego indeksu
                    selectedItems = selectedItems.OrderByDescending(x => x).ToList();
                    List<int> removedIndexes = new List<int>();
                    foreach (var selectedItemId in selectedItems)
                    {
                        // An index past the end yields null. The filter then receives null, and
                        // the index is still recorded if the filter passes or is absent.
                        var item = collection.Elements().ElementAtOrDefault(selectedItemId);

                        if (filter == null || filter.Invoke(item))
                        {
                            item?.Remove();
                            removedIndexes.Add(selectedItemId);
                        }
                    }

                    var result = new OperationResult(operationArgs, collection);
                    result.SetResultValue("#RemovedItems", removedIndexes);
                    return result;
                }
                else
                {
                    return new OperationResult(operationArgs, "Nieoczekiwany typ parametru.");
                }
            }

            return new OperationResult(operationArgs, "Błędna nazwa elementu.");
        }

        /// <summary>
        /// Finds the permission record for this operation's id among the permissions of all
        /// operations defined for the same XPath.
        /// </summary>
        private PermissionData GetPermissionToOperation(DataOperation dataOperation)
        {
            return GetOperationsPermissions(dataOperation.DataXPath).SingleOrDefault(p => p.Id.Equals(dataOperation.PermissionId));
        }

        /// <summary>
        /// Collects the distinct permission ids of the defined operations. With no ids the
        /// permission service is not called and an empty list is returned.
        /// </summary>
        private IList<PermissionData> GetOperationsPermissions(string dataXPath)
        {
            var operations = dataOperationsDefinitionService.GetDataOperationsDefinition(dataXPath).DataOperations
                .Where(o => !string.IsNullOrEmpty(o.PermissionId))
                .ToList();

            if (operations.Count > 0)
            {
                return permissionsService.GetPermissionsData(operations.Select(o => o.PermissionId).Distinct().ToList());
            }

            return new List<PermissionData>();
        }

        /// <summary>
        /// Throws when the record contains modified fields whose metadata requires a permission the
        /// user lacks. Fields without a permission id and changes of type other than Modified never
        /// block the save.
        /// </summary>
        private void VerifyDataModificationPermissions(ExecuteOperationArgs operationArgs)
        {
            using var pm = new PerformanceMeterMAScope(nameof(VerifyDataModificationPermissions), operationArgs.OperationName, operationArgs.DataXPath);

            var changedDataXPaths = operationArgs.GetParam<Dictionary<string, XmlElementChangeType>>("ChangedDataXPaths", null);
            // An empty change set means nothing changed, so there is nothing to check. A missing
            // set (null) means changes are unknown and are computed later only if needed.
            if (changedDataXPaths is not null && changedDataXPaths.Count == 0)
                return;

            var data = GetDataXDocument(operationArgs);
            GetDataId(operationArgs);
            DataMetadata dataDescription;
            using (new PerformanceMeterMAScope(nameof(dataMetadataObjectCreator.GetDataMetadata), operationArgs.OperationName, operationArgs.DataXPath))
            {
                dataDescription = dataMetadataObjectCreator.GetDataMetadata(operationArgs.DataXPath);
            }

            // Only metadata nodes whose Modifiable part names a permission id are checked.
            var flatMetadata = dataDescription
                .GetAsFlatList(m => !string.IsNullOrEmpty(m.Modifiable?.PermissionId))
                .ToList();
            var permissionsIds = flatMetadata
                .Select(m => m.Modifiable?.PermissionId)
                .Distinct()
                .ToList();

            List<PermissionData> permissionsData;
            using (new PerformanceMeterMAScope(nameof(permissionsService.GetPermissionsData), operationArgs.OperationName, operationArgs.DataXPath))
            {
                permissionsData = permissionsService.GetPermissionsData(permissionsIds);
            }

            // With every required permission granted, no diff is computed and the save proceeds.
            if (permissionsData.Any(p => !p.Access))
            {
                if (changedDataXPaths is null)
                {
                    // XXX: Operacje są wykonywane używając ExecuteOperation przez co nie ma dostępu do
                    // działających wewnątrz niej komponentów, takich jak odczyt danych znajdujących się w oknie.
                    // Dlatego zmuszeni jesteśmy obliczać wszystko po raz kolejny tutaj, szukając i porównując przekazywane argumenty.
                    var readData = XDocument.Parse(ReadDataXml(operationArgs))?.Root;
                    // Compares the stored record with the document being saved to find the changed
                    // XPaths that the caller did not supply.
                    var changes = XElementComparerFactory.CreateComparer().CompareXml(readData, data.Root);
                    changedDataXPaths = new Dictionary<string, XmlElementChangeType>();
                    foreach(var change in changes)
                    {
                        changedDataXPaths.Add(change.Key, change.Value.ChangeType);
                    }
                }

                // A comparison that finds no differences skips the permission check.
                if (changedDataXPaths.Count == 0)
                {
                    return;
                }

                // Sprawdzamy uprawnienia
                var sortedDataDiffs = new Dictionary<string, SortedList<string, XmlElementChangeType>>();
                // Groups changed paths by their form with element indexes removed, so changes in
                // different rows of one list land under the same metadata XPath.
                foreach (var kvp in changedDataXPaths)
                {
                    var noIndexesPath = kvp.Key.RemoveElementIndexes();

                    if (!sortedDataDiffs.TryGetValue(noIndexesPath, out SortedList<string, XmlElementChangeType> diffs))
                    {
                        diffs = new SortedList<string, XmlElementChangeType>();
                        sortedDataDiffs.Add(noIndexesPath, diffs);
                    }

                    diffs.Add(kvp.Key, kvp.Value);
                }

                var errorMessages = new System.Text.StringBuilder();
                var unpermittedItems = new List<string>();
                // One message line per denied permission. unpermittedItems makes a permission that
                // covers several fields appear only once.
                foreach (var fieldDescription in flatMetadata)
                {
                    var permissionId = fieldDescription.Modifiable.PermissionId;

                    if (!unpermittedItems.Contains(permissionId))
                    {
                        var p = permissionsData.SingleOrDefault(d => d.Id == permissionId);

                        if (p?.Access == false)
                        {
                            // A denied field blocks the save only if at least one change under its
                            // XPath is Modified.
                            if (sortedDataDiffs.TryGetValue(fieldDescription.XPath, out SortedList<string, XmlElementChangeType> diffs) &&
                                diffs.Any(d => d.Value == XmlElementChangeType.Modified))
                            {
                                unpermittedItems.Add(permissionId);
                                errorMessages.AppendLine($"'{p.Name}'");
                            }
                        }
                    }
                }

                if (errorMessages.Length > 0)
                {
                    throw new Exception(string.Join(Environment.NewLine,
                        "Nie można zapisać zmienionych danych,",
                        $"gdyż wprowadzone zmiany wymagają uprawnie{(unpermittedItems.Count > 1 ? "ń:" : "nia:")}",
                        string.Empty,
                        errorMessages.ToString())
                    );
                }
            }
        }

        /// <summary>
        /// Looks up the definition for this XPath by exact, case-sensitive name. It returns null
        /// when the definition, its list or the name is missing.
        /// </summary>
        private DataOperation GetDataOperation(ExecuteOperationArgs operationArgs)
        {
            return dataOperationsDefinitionService.GetDataOperationsDefinition(operationArgs.DataXPath)?
                .DataOperations?
                .SingleOrDefault(o => string.Equals(o.OperationName, operationArgs.OperationName, StringComparison.Ordinal));
        }

        /// <summary>
        /// Returns the defined operations cloned for this XPath, adding built-in Lock and Unlock
        /// when the definition lacks them. Example: a definition with Read and Edit gives four
        /// operations.
        /// </summary>
        public IList<DataOperation> GetOperations(string dataXPath)
        {
            var definitions = dataOperationsDefinitionService.GetDataOperationsDefinition(dataXPath);
            // No definition, or one without operations, gives an empty array, and the built-in
            // Lock and Unlock are not added.
            if (definitions?.DataOperations == null)
            {
                return Array.Empty<DataOperation>();
            }

            // The current session id is captured so the permission lookup on the pool thread runs
            // under the same session. GetOperations does not wait for it, and its return value is
            // not used.
            var sessionId = CommonSessionHelper.GetCurrentSessionId();
            Task.Run(() =>
            {
                using var _ = CommonSessionHelper.UseSession(sessionId);
                GetOperationsPermissions(dataXPath);
            });

            var operations = definitions.DataOperations.Select(o => o.CloneWith(dataXPath)).Cast<DataOperation>().ToList();
            if (operations.FirstOrDefault(d => d.OperationName == "Lock") == null)
            {
                operations.Add(new DataOperation(dataXPath, "Lock", "BuildIn"));
            }
            if (operations.FirstOrDefault(d => d.OperationName == "Unlock") == null)
            {
                operations.Add(new DataOperation(dataXPath, "Unlock", "BuildIn"));
            }

            return operations;
        }

        public DataOperation GetOperation(string dataXPath, string operationName)
        {
            // Goes through GetOperations, so Lock and Unlock can be found here even when the
            // definition does not list them.
            return GetOperations(dataXPath).GetOperationByName(operationName);
        }

        /// <summary>
        /// The only XPath this generic service lists, formed by joining Generic with the root.
        /// </summary>
        public static IList<string> DataXPaths => new[] { XPathExtensions.JoinWithRoot("Generic") };

        /// <summary>
        /// Publishes a change for one record, returning false without publishing anything when no
        /// Id can be found. It is called by ExecuteCreate with id 0 and by ExecuteUpdate with the
        /// Id read before saving.
        /// </summary>
        private bool NotifyDataChanged(ExecuteOperationArgs operationArgs, object xmlData, int id, string type)
        {
            // Id 0 means the record was new before this save, so the Id is taken from the saved
            // XML and an Update is reported as Create.
            if (id == 0)
            {
                id = GetDataId(operationArgs.DataXPath, xmlData);

                if (id == 0)
                {
                    return false;
                }

                if (type == "Update")
                {
                    type = "Create";
                }
            }

            var notificationDataName = operationArgs.GetParam<string>("NotificationDataName", null);

            // The BAS update is sent only when NotificationDataName is set; the type string is
            // converted to the BAS update kind first.
            if (!string.IsNullOrEmpty(notificationDataName))
            { 
                var basType = BasUpdateConverter.Convert(type);
                basUpdateHelper.Publish(notificationDataName, id, basType);
            }

            // The change event on the aggregator and the related-data query run for every change
            // that has an Id.
            pubSub.Publish(new DataChangeInfo(operationArgs.DataXPath, id, type));
            NotifyRelatedDataChanged(operationArgs, xmlData, id);

            return true;
        }

        /// <summary>
        /// Runs a QueryBasUpdate operation through the main operations service on a clone of the
        /// arguments, with the saved data, the record Id and Optional=true. It publishes every
        /// BasUpdateInfo the operation returns under BasUpdate.
        /// </summary>
        private void NotifyRelatedDataChanged(ExecuteOperationArgs operationArgs, object xmlData, int id)
        {
            var newArgs = operationArgs.Clone();
            newArgs.OperationName = "QueryBasUpdate";
            newArgs.Data = xmlData;
            newArgs.AddParam("Id", id);
            newArgs.AddParam("Optional", true);

            var r = mainDataOperationsService.ExecuteOperation(newArgs);
            // A null or error result, or a BasUpdate value that is not a list of BasUpdateInfo,
            // publishes nothing and raises no error.
            if (r != null && !r.IsError)
            {
                if (r["BasUpdate"] is IList<BasUpdateInfo> i)
                {
                    foreach (var u in i)
                    {
                        basUpdateHelper.Publish(u, null);
                    }
                }
            }
        }
    }
}
