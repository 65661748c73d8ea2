/*
 * Sets up and tears down contractor handling for each session and prepares its database side. The
 * static constructor hooks session opening. Each opening then attaches entity registration, firm
 * log-on and log-off handlers, and a subscription to contractor changes made elsewhere. Logging on
 * a firm runs Initialize, which initializes the dependent subsystems, registers permission
 * relations, caches the contractors dictionary and registers the contractor type with the criteria
 * and conflict services and with change-lock events. Logging off runs Deinitialize, which unhooks
 * the handlers and permission relations and clears the cached identifiers. Per-session state lives
 * in a CSessionData object stored in the current session, while Install and Upgrade create and
 * adjust dictionaries, dimensions, the classification and the operations.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Runtime.InteropServices;
using Lorvomex.Common.Defs;
using Lorvomex.Common.StructTree;
using Lorvomex.Common.StructTree.Struct;
using Lorvomex.Common.Users;
using Lorvomex.Common.Dictionaries;
using Lorvomex.Common.Subjects;
using Lorvomex.Common.Subjects.Contacts;
using Lorvomex.Common.Subjects.BankingInfos;
using Lorvomex.Common.Subjects.Persons;
using Lorvomex.Common.Conflicts;
using Lorvomex.Common.DAL;
using Lorvomex.Common.Essets;
using Lorvomex.Common.Criteria;
using Lorvomex.Common.Application;

namespace Lorvomex.Common.Subjects.Contractors
{
    [Guid("5A520D87-3C71-470E-A2F7-836A78BD40AB")]
    public static partial class FContractors
    {
        // Uprawnienie wewnętrzne
        const int PERMISSION_INTERNAL = 184421118;

        /// <summary>
        /// Because of ThreadStatic, each thread sees its own copy of this flag. Threads other than
        /// the one that ran type initialization start with the default false, which matches the
        /// initializer here.
        /// </summary>
        [ThreadStatic]
        static bool m_InternalCall = false;

        /// <summary>
        /// _GetContractorsEK uses this Guid both as the element kind's Guid identifier and, through
        /// ToString, as its shortcut. Changing it makes the lookup miss any existing kind and
        /// create a new one.
        /// </summary>
        public static readonly Guid KartGuid = new Guid("{F5155405-EDDA-4986-85E2-4934CECBCCC6}");

        /// <summary>
        /// This and the following obsolete Guids point callers to the matching member of
        /// OperationsGuids. Initialize, Deinitialize and _InstallOperations use only
        /// OperationsGuids.
        /// </summary>
        [Obsolete("Używać statycznej klasy FContractors.OperationsGuids.Access")]
        [ObsoleteFrom("12.0.40.0")]
        public static readonly Guid AccessOperationGuid = new Guid("{D81460E9-D62B-46c3-AF3A-B24B8E998166}");

        [Obsolete("Używać statycznej klasy FContractors.OperationsGuids.View")]
        [ObsoleteFrom("12.0.40.0")]
        public static readonly Guid ViewOperationGuid = new Guid("{6B12C9E0-7DDE-425d-949B-E1BAC2A03886}");

        [Obsolete("Używać statycznej klasy FContractors.OperationsGuids.Remove")]
        [ObsoleteFrom("12.0.40.0")]
        public static readonly Guid RemoveOperationGuid = new Guid("{A546F15F-50DD-428b-A486-F6810DB88C64}");

        [Obsolete("Używać statycznej klasy FContractors.OperationsGuids.EditIdentify")]
        [ObsoleteFrom("12.0.40.0")]
        public static readonly Guid EditIdentifyOperationGuid = new Guid("{1622CBBB-D198-4236-8B10-B6E384F29881}");

        [Obsolete("Używać statycznej klasy FContractors.OperationsGuids.Edit")]
        [ObsoleteFrom("12.0.40.0")]
        public static readonly Guid EditOperationGuid = new Guid("{0C33B1FB-24DC-4f78-A3AF-5B241F21D3A7}");
        
        [Obsolete("Używać statycznej klasy FContractors.OperationsGuids.Activity")]
        [ObsoleteFrom("12.0.40.0")]
        public static readonly Guid ActivityOperationGuid = new Guid("{5B09486B-355F-41db-BB92-2923428ED4A8}");
        
        /// <summary>
        /// Unlike its neighbours, this obsolete field carries no ObsoleteFrom attribute, only the
        /// Obsolete message.
        /// </summary>
        [Obsolete("Używać statycznej klasy FContractors.OperationsGuids.GrupKh")]
        public static readonly Guid GrupKh = new Guid("{E4FD044C-2A05-48F0-88F5-7DF5085A069B}");

        /// <summary>
        /// Each of these static readonly strings captures its resource value once, when the type is
        /// initialized. Later changes to what the resource returns do not reach these fields.
        /// </summary>
        [Obsolete("Zaniechano użycia tej właściwości")]
        [ObsoleteFrom("12.0.35.0")]
        public static readonly string OperationName_ReadContractor = FContractorsResource.OperationName_ReadContractor;

        [Obsolete("Zaniechano użycia tej właściwości")]
        [ObsoleteFrom("12.0.35.0")]
        public static readonly string OperationName_AddContractor = FContractorsResource.OperationName_AddContractor;

        [Obsolete("Zaniechano użycia tej właściwości")]
        [ObsoleteFrom("12.0.35.0")]
        public static readonly string OperationName_ModifyContractor = FContractorsResource.OperationName_ModifyContractor;

        [Obsolete("Zaniechano użycia tej właściwości")]
        [ObsoleteFrom("12.0.35.0")]
        public static readonly string OperationName_RemoveContractor = FContractorsResource.OperationName_RemoveContractor;

        /// <summary>
        /// The contractors dictionary is found through GetContractorsDict during Initialize, and
        /// its wrapped form is cached in the session data.
        /// </summary>
        public static readonly Guid ContractorsDictionaryGuid = new Guid("{BC090993-0768-4487-BE6F-E44E9501734C}");
        /// <summary>
        /// This name is also reused as the classification type, so changing it changes the Type
        /// given to the classification in Install.
        /// </summary>
        internal const string ContractorsDictionaryName = "Kontrahenci";

        /// <summary>
        /// Lazily creates the per-session state under the key "FContractors" (the class name). The
        /// first access in a session stores a fresh CSessionData, so flags, the cached dictionary
        /// and operation ids are never shared between sessions.
        /// </summary>
        static CSessionData SessionData
        {
            get
            {
                string key = typeof(FContractors).Name;
                CSessionData data = FCommonServer.CurrentSession.GetData<CSessionData>(key);
                if (data == null)
                {
                    data = new CSessionData();
                    FCommonServer.CurrentSession[key] = data;
                }
                return data;
            }
        }

        /// <summary>
        /// This key is passed to FContext.SubscribeForValueChanges, so value changes published
        /// under it reach _ContractorChangedRemotelyEventHandler.
        /// </summary>
        private const string GE_CHANGED_CONTRACTOR_KEY = "GlobalEvent_FContractor.ChangedContractor_{0A6FFB21-F4EE-4e86-BFA0-20EFA1534C8F}";

        public const string AsyncResult_AddedContractor = "FEmployees.AddedContractor";
        public const string AsyncResult_ModifiedContractor = "FEmployees.ModifiedContractor";
        public const string AsyncResult_RemovedContractor = "FEmployees.RemovedContractor";

        /// <summary>
        /// The Guid constructor parses these resource strings during type initialization. A
        /// malformed value throws FormatException, which surfaces as a TypeInitializationException
        /// on first use of FContractors.
        /// </summary>
        public static readonly Guid ContractorsClasificationDefGuid = new Guid(FContractorsResource.ContractorClassificationDefGuid);
        public static readonly Guid ContractorsClasificationGuid = new Guid(FContractorsResource.ContractorClassificationGuid);

        public static readonly string ContractorsClasificationDefName = FContractorsResource.ContractorClassificationDefName;
        public static readonly string ContractorsClasificationName = FContractorsResource.ContractorClassificationName;

        public static readonly string ContractorsClasificationEntityName = FContractorsResource.ContractorsClasificationEntityName;

        public static readonly string ContractorsClasificationDefDescr = FContractorsResource.ContractorClassificationDefDescription;
        public static readonly string ContractorsClasificationDescr = FContractorsResource.ContractorClassificationDescription;

        /// <summary>
        /// This shares its text with ContractorsDictionaryName.
        /// </summary>
        public static readonly string ContractorsClasificationType = ContractorsDictionaryName;

        /// <summary>
        /// Each of the three classification dictionaries is described by a shortcut, Guid and name
        /// triple. Install uses each triple for both the dictionary and its dimension.
        /// </summary>
        public static readonly string Dict_ZnacznikKh_Shortcut = "ZnacznikKh";
        public static readonly Guid Dict_ZnacznikKh_Guid = new Guid("{4EFBA075-F67F-427a-BB3A-F98CEAF63101}");
        public static readonly string Dict_ZnacznikKh_Name = "Znaczniki: kontrahenci";
        public static readonly string Dict_RodzajKh_Shortcut = "RodzajKh";
        public static readonly Guid Dict_RodzajKh_Guid = new Guid("{0CE26851-5729-4533-99B0-37E08B06D68B}");
        public static readonly string Dict_RodzajKh_Name = "Rodzaje: kontrahenci";
        public static readonly string Dict_KatalogKh_Shortcut = "KatalogKh";
        public static readonly Guid Dict_KatalogKh_Guid = new Guid("{B110FADC-0C5A-4b2a-8C97-BF5CF40ACFF9}");
        public static readonly string Dict_KatalogKh_Name = "Katalogi: kontrahenci";

        /// <summary>
        /// The body is empty, but calling it makes the runtime run the static constructor first.
        /// That subscription to SessionOpened is what starts the whole initialization chain.
        /// </summary>
        public static void StaticConstruct()
        { }

        /// <summary>
        /// Statyczny konstruktor.
        /// </summary>
        static FContractors()
        {
            // The static constructor runs once per application domain, so this subscription is
            // made once, and every later session opening reaches FCommonServer_SessionOpened.
            FCommonServer.SessionOpened += new EventHandler<SessionArgs>(FCommonServer_SessionOpened);
        }

        /// <summary>
        /// This runs on every session opening and attaches with +=, so each opening adds one more
        /// subscription of the same methods. Initialize's per-session Initialized flag makes
        /// repeated log-on calls in one session return early.
        /// </summary>
        static void FCommonServer_SessionOpened(object sender, SessionArgs e)
        {
            DALFRegistration.RegisterEntitiesEvent += new DALFRegistration.RegisterEntitiesEventHandler(DALFRegistration_RegisterEntitiesEvent);
            FApplication.FirmLoggedOn += new ResultEventHandler<EventArgs>(FApplication_FirmLoggedOn);
            FApplication.FirmLoggedOff += new ResultEventHandler<EventArgs>(FApplication_FirmLoggedOff);
            // This subscribes to contractor changes made in other sessions, using the global event
            // key. EVRIVIKUtility.Verify is applied to the subscription result.
            EVRIVIKUtility.Verify(FContext.SubscribeForValueChanges(
                new ContextChangedEvHandler(_ContractorChangedRemotelyEventHandler), GE_CHANGED_CONTRACTOR_KEY, "NotifCtx_{DE6E730D-27D6-4705-A0BA-6E898780CEB2}"));
        }

        /// <summary>
        /// Initialize's result is wrapped in a new CResult before being handed back to the
        /// FirmLoggedOn event.
        /// </summary>
        static IResult FApplication_FirmLoggedOn(object sender, EventArgs args)
        {
            return new CResult(Initialize());
        }

        static IResult FApplication_FirmLoggedOff(object sender, EventArgs args)
        {
            return FContractors.Deinitialize();
        }

        /// <summary>
        /// Registers the entities of a new DSSubjects data set with the default registration
        /// routine.
        /// </summary>
        static IResult DALFRegistration_RegisterEntitiesEvent(DALFRegistration.RegisterEntitiesEventArgs e)
        {
            return DALFRegistration.RegisterEntitiesDefault(new DSSubjects());
        }

        /// <summary>
        /// Inicjalizuje obsługę kontrahentów.
        /// </summary>
        public static IResult Initialize()
        {
            // The Initializying check stops a nested call made from inside the dependency chain
            // below. Monitor locks are re-entrant on the same thread, so without this flag a
            // nested call would pass the lock, still see Initialized false and recurse.
            CResult result = EVRIVIKParamsValidator.Validate(FContractorsResource.Initialize);
            if (result.Error == true || SessionData.Initializying.State == true)
                return result;
            
            try
            {
                // Locking on the session's Initialized flag object serializes concurrent
                // initialization within one session. A second caller waits and then returns at the
                // State check.
                lock (SessionData.Initialized)
                {
                    if (SessionData.Initialized.State == true)
                        return result;

                    SessionData.Initializying.State = true;

                    // Everything inside runs under a PermissionScope built from the internal
                    // permission constant. Disposal at the end of the using block ends the scope
                    // even when an exception is thrown.
                    using (PermissionScope scope = new PermissionScope((PermissionScopeOption)PERMISSION_INTERNAL))
                    {
                        // Zapewniam obsługę tych danych dziedzinowych
                        result.Check(FPersons.Initialize());
                        // Dependent subsystems are initialized first because the steps below use
                        // FElements, FDicts and FPersons events and services. Check collects each
                        // failure into result, and the block at 195 runs only if all of them
                        // succeeded.
                        result.Check(FElements.Initialize());
                        result.Check(FContacts.Initialize());
                        result.Check(FBankingInfos.Initialize());
                        result.Check(FDicts.Initialize());
                        result.Check(FRoles.Initialize());

                        result.Check(FEKOperations.Initialize());
                        // Permission relations are registered before anything else can fail. The
                        // finally block unregisters them whenever Initialized did not end up true.
                        result.Check(FEKOperations.RegisterPermissionRelations(
                            FContractors.OperationsGuids.All));
                        result.Check(CheckContractorsOperations());

                        if (result.Success == true)
                        {
                            IDict contractorsDict;
                            // If the lookup fails or finds no dictionary, the method returns
                            // early. The finally block still runs: because Initialized is false,
                            // it unregisters the permission relations and clears Initializying.
                            if (result.Add(GetContractorsDict(out contractorsDict)) == false)
                                return result;
                            if (contractorsDict == null)
                                return result.Add(new ContractorsDictNotFoundException());

                            // The wrapped dictionary is cached because its Id is needed both to
                            // register element-changing handling here and to unregister it in
                            // Deinitialize.
                            SessionData.ContractorsDictionary = new CDict(contractorsDict);

                            // Each entry attaches user-facing text to a named foreign-key
                            // constraint involving contractors, so DAL exceptions from those
                            // constraints carry a readable message.
                            UserInfosUtility.AddDALExceptionUserInfo(new DALExceptionUserInfo(
                                "FK_Persons_Contractors", SubjectsResource.FK_Persons_Contractors_UserInfo));
                            UserInfosUtility.AddDALExceptionUserInfo(new DALExceptionUserInfo(
                                "FK_Contacts_Contractors", SubjectsResource.FK_Contacts_Contractors_UserInfo));
                            UserInfosUtility.AddDALExceptionUserInfo(new DALExceptionUserInfo(
                                "FK_Elements_Contractors", SubjectsResource.FK_Elements_Contractors_UserInfo));
                            UserInfosUtility.AddDALExceptionUserInfo(new DALExceptionUserInfo(
                                "FK_BankingInfos_Contractors", SubjectsResource.FK_BankingInfos_Contractors_UserInfo));
                            UserInfosUtility.AddDALExceptionUserInfo(new DALExceptionUserInfo(
                                "FK_Contractors_RepositoryContractors", SubjectsResource.FK_Contractors_RepositoryContractors_UserInfo));

                            // Registers the contractor type under "Kontrahent" with the criteria
                            // service, supplying delegates for condition fields and for
                            // similar-object lookups, both by object and by id.
                            result.Check(Lorvomex.Common.Criteria.FCriteria.RegisterObject("Kontrahent", typeof(CContractor),
                                new Lorvomex.Common.Criteria.FCriteria.CriterionConditionFieldsDelegate(GetCriterionConditionFields),
                                new Lorvomex.Common.Criteria.FCriteria.SimilarObjectsEventHandler(GetSimilarObjects),
                                new Lorvomex.Common.Criteria.FCriteria.SimilarObjectsIdEventHandler(GetSimilarObjectsId)));

                            // The Guid-agreement registration passes the contractors table type
                            // along with delegates that return related Guid pairs, a data reader
                            // and a single contractor.
                            result.Check(Lorvomex.Common.Criteria.FCriteria.RegisterObjectForGuidAgreement(
                                1, "Kontrahent", typeof(CContractor), null, typeof(DSSubjects.ContractorsDataTable),
                                new Lorvomex.Common.Criteria.FCriteria.ObjectRelatedGuidsPairsDelegate(GetRelatedGuidsPairs),
                                new Lorvomex.Common.Criteria.FCriteria.ObjectDataReaderDelegate(GetContractorsReader),
                                new Lorvomex.Common.Criteria.FCriteria.GetObjectDelegate(GetContractor)));

                            // The conflict service gets get, save and remove delegates plus table,
                            // join and column information for contractors.
                            result.Check(FConflicts.RegisterObject("Kontrahent", typeof(CContractor),
                                new FConflicts.GetObjDelegate(GetContractor),
                                new FConflicts.SaveObjDelegate(_SaveContractor),
                                new FConflicts.RemoveObjDelegate(RemoveContractor),
                                new FConflicts.ObjectTableAndJoinCriteriaDelegate(GetTableAndJoinCriteria),
                                new FConflicts.ObjectConflictColumnsDelegate(GetConflictColumns)));

                            // DictionaryChanging is subscribed for all dictionaries, whereas
                            // element-changing handling is registered only for the cached
                            // contractors dictionary's Id. That registration's outcome is
                            // collected with Add rather than Check.
                            FDicts.DictionaryChanging += new EventHandler<CancelDictionaryChangingEventArgs>(ContractorsDictLock);
                            result.Add(FElements.RegisterForElementChanging(
                                SessionData.ContractorsDictionary.Id, new EventHandler<CancelElementChangingEventArgs>(ContractorsElemsLock)));
                            FElements.AttributeChanging += new EventHandler<CancelExAttributesChangingEventArgs>(FElements_AttributeChanging);

                            result.Check(InitializeContractorClassification());

                            FPersons.PersonChanging += new EventHandler<CancelPersonChangingEventArgs>(OnPersonChanging);
                        }
                    }

                    // Initialized becomes true only when every step succeeded. Otherwise the
                    // finally block withdraws the permission relations, and a later log-on can try
                    // again.
                    if (result.Success == true)
                    {
                        SessionData.Initialized.State = true;
                    }
                }
            }
            catch (Exception ex)
            {
                // Exceptions are folded into the result instead of propagating, so callers must
                // inspect the returned IResult.
                result.Add(ex);
            }
            finally
            {
                // This also runs on the early returns inside the lock. For example, a second call
                // that returns at 175 sees Initialized true and leaves the relations in place,
                // while a failure at 199 sees false and unregisters them.
                if (SessionData.Initialized.State == false)
                    FEKOperations.UnregisterPermissionRelations(
                        FContractors.OperationsGuids.All);

                SessionData.Initializying.State = false;
            }
            return result;
        }

        /// <summary>
        /// Deinicjalizuje obsługę kontrahentów.
        /// </summary>
        public static IResult Deinitialize()
        {
            // Validation failure returns before the lock, leaving all state untouched.
            CResult result = EVRIVIKParamsValidator.Validate(FContractorsResource.Deinitialize);
            if (result.Error == true)
                return result;

            try
            {
                lock (SessionData.Initialized)
                {
                    // When the session was never initialized, or was already deinitialized, the
                    // method does nothing, so repeated log-offs are harmless.
                    if (SessionData.Initialized.State == false)
                        return result;

                    FEKOperations.UnregisterPermissionRelations(
                        FContractors.OperationsGuids.All);

                    result.Check(DeinitializeContractorClassification());

                    // Removing with a new delegate instance works because delegates compare equal
                    // by target and method. The instance added in Initialize is therefore the one
                    // detached.
                    FPersons.PersonChanging -= new EventHandler<CancelPersonChangingEventArgs>(OnPersonChanging);
                    // This must run before ContractorsDictionary is set to null below, since it
                    // needs the cached dictionary's Id.
                    result.Add(FElements.UnregisterFromElementChanging(
                        SessionData.ContractorsDictionary.Id, new EventHandler<CancelElementChangingEventArgs>(ContractorsElemsLock)));
                    FElements.AttributeChanging -= new EventHandler<CancelExAttributesChangingEventArgs>(FElements_AttributeChanging);
                    // Odrejestrowanie u usługi wymuszania ciągłości danych dziedzinowych
                    if (result.Success == true)
                    {
                        // DictionaryChanging is detached and state cleared only when every earlier
                        // step succeeded. On failure, Initialized stays true, so a later
                        // Deinitialize call passes the check at 279 and retries.
                        FDicts.DictionaryChanging -= new EventHandler<CancelDictionaryChangingEventArgs>(ContractorsDictLock);
                        if (result.Success == true)
                        {
                            // After clearing, the PermissionRequest properties at the end of the
                            // class build requests with null operation ids until Initialize runs
                            // again.
                            SessionData.ContractorsDictionary = null;
                            SessionData.AccessOperationId = null;
                            SessionData.ViewOperationId = null;
                            SessionData.RemoveOperationId = null;
                            SessionData.EditIdentifyOperationId = null;
                            SessionData.EditOperationId = null;
                            SessionData.ActivityOperationId = null;

                            SessionData.Initialized.State = false;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                result.Add(ex);
            }
            return result;
        }

        #region Obsługa kartotek - instalacja

        /// <summary>
        /// Zwraca identyfikator typu elementu obsługującego kontrahentów, tworząc go w razie potrzeby.
        /// </summary>
        static IResult _GetContractorsEK(out IIdentifier ekindId)
        {
            // ekindId stays null on every early return, so callers must check the result before
            // using it.
            ekindId = null;
            CResult result = new CResult("_GetContractorsEK");

            IElementKind structKind = null;
            if (result.Check(FElementKind.GetElementKindByGuid(KartGuid, out structKind)).Success == false)
                return result;

            // A missing kind is created with the fixed Guid as both identifier and shortcut, the
            // resource name and owner "CMN".
            if (structKind == null)
            {
                // Utworzenie typu elementu obsługującego kontrahentów
                result.Check(FElementKind.NewElementKind(out structKind));
                if (result == false)
                    return result;
                structKind.Name = FContractorsResource.KartName;
                structKind.Shortcut = KartGuid.ToString();
                structKind.Id.GuidId = KartGuid;
                structKind.Owner = "CMN";

                if ((result.Check(FElementKind.SaveElementKind(structKind)).Success))
                {
                    // Once the save succeeds, any ElementKindNotFoundWarning entries gathered in
                    // the result are dropped, since the kind now exists.
                    result.RemoveWarning(result.GetWarnings(true, typeof(ElementKindNotFoundWarning)));
                }
            }
            // When the save at 342 fails, the id of the unsaved kind is still returned, alongside
            // the error in result.
            ekindId = structKind.Id;
            return result;
        }

        /// <summary>
        /// Dodaje operacje obsługi kontrahentów do systemu.
        /// </summary>
        static IResult _InstallOperations()
        {
            CResult result = new CResult("_InstallOperations");
            // Nothing is installed when the session is in the CommonData state or its CD property
            // is true; an empty result is returned.
            if (FCommonServer.CurrentSession.CommonDataSessionState == CommonDataState.CommonData
                || FCommonServer.CurrentSession.CD)
                return result;

            IIdentifier ekindId = null;
            result.Check(_GetContractorsEK(out ekindId));
            if (result.Success == false)
                return result;
            List<IOperation> operations = new List<IOperation>();

            // The six operations follow one pattern: the Guid comes from OperationsGuids, its
            // string form becomes the shortcut, and the name and description come from resources.
            COperation newOper = new COperation();
            newOper.Id.GuidId = FContractors.OperationsGuids.Access;
            newOper.Shortcut = FContractors.OperationsGuids.Access.ToString();
            newOper.Name = FContractorsResource.AccessOperation;
            newOper.Description = FContractorsResource.AccessOperationDsc;
            operations.Add(newOper);

            newOper = new COperation();
            newOper.Id.GuidId = FContractors.OperationsGuids.View;
            newOper.Shortcut = FContractors.OperationsGuids.View.ToString();
            newOper.Name = FContractorsResource.ViewOperation;
            newOper.Description = FContractorsResource.ViewOperationDsc;
            operations.Add(newOper);

            newOper = new COperation();
            newOper.Id.GuidId = FContractors.OperationsGuids.Remove;
            newOper.Shortcut = FContractors.OperationsGuids.Remove.ToString();
            newOper.Name = FContractorsResource.RemoveOperation;
            newOper.Description = FContractorsResource.RemoveOperationDsc;
            operations.Add(newOper);

            newOper = new COperation();
            newOper.Id.GuidId = FContractors.OperationsGuids.EditIdentify;
            newOper.Shortcut = FContractors.OperationsGuids.EditIdentify.ToString();
            newOper.Name = FContractorsResource.EditIdentifyOperation;
            newOper.Description = FContractorsResource.EditIdentifyOperationDsc;
            operations.Add(newOper);

            newOper = new COperation();
            newOper.Id.GuidId = FContractors.OperationsGuids.Edit;
            newOper.Shortcut = FContractors.OperationsGuids.Edit.ToString();
            newOper.Name = FContractorsResource.EditOperation;
            newOper.Description = FContractorsResource.EditOperationDsc;
            operations.Add(newOper);

            newOper = new COperation();
            newOper.Id.GuidId = FContractors.OperationsGuids.Activity;
            newOper.Shortcut = FContractors.OperationsGuids.Activity.ToString();
            newOper.Name = FContractorsResource.ActivityOperation;
            newOper.Description = FContractorsResource.ActivityOperationDsc;
            operations.Add(newOper);

            bool secured = false;
            // Add does not stop execution, so if this query fails, secured stays false and the
            // code falls through to securing the element kind.
            result.Add(FPermissions.IsElementKindAlreadySecured(ekindId, out secured));
            if (secured == false)
            {
                // A kind that is not yet secured is secured with all six operations on the
                // all-data set and an empty string argument. An already secured kind just receives
                // the operations.
                result.Add(FPermissions.SecureElementKind(ekindId,
                    FEssets.AllDataSetName, string.Empty, operations.AsEnumerable()));
            }
            else
            {
                result.Add(FEKOperations.AddOperation(operations.ToArray(), ekindId));
            }
            return result;
        }

        #endregion Obsługa kartotek - insstalacja

        /// <summary>
        /// Instaluje obsługę słownika kontrahentów i obsługę kartotek.
        /// </summary>
        public static IResult Install(IModuleInstallParams installParams)
        {
            CResult result = new CResult("Install");
            try
            {
                // Installation happens only when the target version is at or above
                // FDALUpgrader.FirstCommonDatabaseVersion; for older targets an empty result is
                // returned.
                if (installParams.TargetVersion.Version >= FDALUpgrader.FirstCommonDatabaseVersion)
                {
                    IDict contractorsDict;
                    result.CheckAndVerify(_InstallContractorsDict(out contractorsDict));

                    #region Tworzenie słowników klasyfikacji

                    // Each of the three dictionaries is created with owner "CMN" and marked not
                    // editable in the UI. Check records a failed save but does not stop the next
                    // steps.
                    CDict structDict = new CDict(
                        Dict_ZnacznikKh_Guid, Dict_ZnacznikKh_Shortcut, Dict_ZnacznikKh_Name, "CMN");
                    structDict.EditableInUI = false;
                    result.Check(FDicts.SaveDict(structDict));

                    CDict structDict2 = new CDict(
                        Dict_RodzajKh_Guid, Dict_RodzajKh_Shortcut, Dict_RodzajKh_Name, "CMN");
                    structDict2.EditableInUI = false;
                    result.Check(FDicts.SaveDict(structDict2));

                    CDict structDict3 = new CDict(
                        Dict_KatalogKh_Guid, Dict_KatalogKh_Shortcut, Dict_KatalogKh_Name, "CMN");
                    structDict3.EditableInUI = false;
                    result.Check(FDicts.SaveDict(structDict3));

                    #endregion

                    #region Tworzenie wymiarow klasyfikacji.
                    IIdentifier dId1;
                    // Each dimension is bound to its dictionary through structDict.Id. The ids are
                    // collected in the order marker, kind, catalogue, which becomes the
                    // definition's dimension order.
                    result.Check(FDimensions.AddDimension(
                       Dict_ZnacznikKh_Name, Dict_ZnacznikKh_Shortcut, dim_ZnacznikKh_Guid, structDict.Id, true, out dId1));
                    IIdentifier dId2;
                    result.Check(FDimensions.AddDimension(
                       Dict_RodzajKh_Name, Dict_RodzajKh_Shortcut, dim_RodzajKh_Guid, structDict2.Id, true, out dId2));
                    IIdentifier dId3;
                    result.Check(FDimensions.AddDimension(
                       Dict_KatalogKh_Name, Dict_KatalogKh_Shortcut, dim_KatalogKh_Guid, structDict3.Id, true, out dId3));

                    List<IIdentifier> dimsId = new List<IIdentifier>();
                    dimsId.Add(dId1);
                    dimsId.Add(dId2);
                    dimsId.Add(dId3);
                    #endregion

                    #region Definicja klasyfikacji
                    CClasificationDef clasificationDef = new CClasificationDef();
                    // The definition keeps a fixed Id, while UserGuid is newly generated on every
                    // Install call. Owner and Application are both set to this application
                    // instance's id.
                    clasificationDef.Id = new CIdentifier(ContractorsClasificationDefGuid);
                    clasificationDef.Name = ContractorsClasificationDefName; // Tak musi być, niestety
                    clasificationDef.Description = ContractorsClasificationDefDescr; // Tak musi być, niestety
                    clasificationDef.UserGuid = Guid.NewGuid();
                    clasificationDef.Owner = clasificationDef.Application = FApplication.InstanceId;
                    clasificationDef.DimensionsIds = dimsId;
                    result.Check(FClasifications.SaveClasificationDef(clasificationDef));
                    // Processing stops here when any earlier step failed, so the classification is
                    // never added without a saved definition.
                    if (result.Success == false)
                        return result;
                    #endregion

                    // The ContractorsDataTable instance is created only to supply its TableName,
                    // and DALExtendedPropAttribute only to supply its TabPrefix.
                    DSSubjects.ContractorsDataTable contractorsDAO = new DSSubjects.ContractorsDataTable();
                    #region Dodanie klasyfikacji kontrahentów
                    DALExtendedPropAttribute dynProps = new DALExtendedPropAttribute();
                    CClasification clasification = new CClasification(new CIdentifier(ContractorsClasificationGuid), clasificationDef,
                        ContractorsClasificationName, ContractorsClasificationDescr,
                        ContractorsClasificationType, contractorsDAO.TableName, string.Empty, false, string.Empty, ContractorsClasificationEntityName,
                        dynProps.TabPrefix);
                    result.Check(FClasifications.AddClasification(clasification, true));
                    #endregion

                    // Operations are installed last, and their failure is recorded without undoing
                    // the dictionaries and classification created above.
                    result.Check(_InstallOperations());
                }
            }
            catch (Exception ex)
            {
                result.Add(ex);
            }
            return result;
        }

        public static IResult Upgrade(IModuleUpgradeParams upgradeParams) 
        {
            CResult result = new CResult("Upgrade");
            try
            {
                // Only an upgrade to the latest version touches the classification.
                if (upgradeParams.UpgradingModuleToLatestVersion)
                {
                    IClasification clasif = null;
                    if (result.Check(FClasifications.GetClasification(new CIdentifier(ContractorsClasificationGuid), out clasif)).Error)
                        return result;

                    // A null result means no classification exists yet, so nothing is changed. The
                    // comparison makes repeated upgrades no-ops once TableName already equals the
                    // entity name.
                    if (clasif != null && clasif.TableName != ContractorsClasificationEntityName)
                    {
                        clasif.TableName = ContractorsClasificationEntityName;
                        result.Check(FClasifications.SaveClasification(clasif));
                    }
                }
            }
            catch (Exception ex)
            {
                result.Add(ex);
            }
            return result;
        }

        #region Prawa dostępu

        /// <summary>
        /// Each getter builds a new PermissionRequest from an operation id cached in the session
        /// data. Before Initialize, or after Deinitialize clears them, that id is null.
        /// </summary>
        public static PermissionRequest AccessPermissionRequest
        {
            get
            {
                return new PermissionRequest(SessionData.AccessOperationId);
            }
        }

        public static PermissionRequest EditIdentifyPermissionRequest
        {
            get
            {
                return new PermissionRequest(SessionData.EditIdentifyOperationId);
            }
        }

        public static PermissionRequest EditPermissionRequest
        {
            get
            {
                return new PermissionRequest(SessionData.EditOperationId);
            }
        }

        public static PermissionRequest RemoveContractorPermissionRequest
        {
            get
            {
                return new PermissionRequest(SessionData.RemoveOperationId);
            }
        }
        #endregion ...Prawa dostępu
    }
}
