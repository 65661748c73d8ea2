/*
 * Wires the dictionary module into the session and firm lifecycle, and installs and resolves its
 * permission operations. The static constructor hooks session open and close. On open it hooks
 * entity registration, firm logon and logoff, and a remote change subscription; logon and logoff
 * then drive Initialize and Deinitialize. Initialize brings up element and operation support,
 * finds the main dictionary, copies operation ids into SessionData, then registers criteria,
 * conflict and GUID-agreement handlers and dictionary and element events; Deinitialize removes the
 * handlers and clears SessionData. Install creates the main dictionary and secures both element
 * kinds with their operations.
 */
using System;
using System.Data;
using System.Collections.Generic;
using System.Transactions;
using Lorvomex.Common.Defs;
using Lorvomex.Common.Criteria;
using Lorvomex.Common.DAL;
using Lorvomex.Common.Conflicts;
using Lorvomex.Common.Users;
using Lorvomex.Common.Essets;
using FCriteria = Lorvomex.Common.Criteria.FCriteria;
using Lorvomex.Common.Application;
using Lorvomex.Common.StructTree.Struct;
using Lorvomex.Common.Dictionaries;

namespace Lorvomex.Common.StructTree.Struct
{
    public static partial class FDicts
    {
        #region [ Fields ]

        /// <summary>
        /// Guid of the element kind that carries the global dictionary operations.
        /// _GetDictsGlobalOperationsEK looks the kind up by this Guid and, if it is absent, creates
        /// one that uses this Guid as both its GuidId and its shortcut text.
        /// </summary>
        private static readonly Guid DictsGlobalOperationsElementKindGuid = new Guid("{8733E8F1-9970-407f-A465-960AA3290D51}");
        #region [ GUIDs ]
        public const string GUID_DICT_PROVINCES = "9628EDDA-2DA6-4052-82F5-EA8D3B639E97";
        public const string GUID_DICT_DISTRICTS = "BCEB8534-31E9-4200-8124-D492A6C359BA";
        public const string GUID_DICT_COMMUNES = "43DC9BE6-A4ED-44B0-AEB1-38C729EAFBD5";
        #endregion

        /// <summary>
        /// A static readonly field is assigned once, when the class is initialized, so it keeps the
        /// resource text read at that moment.
        /// </summary>
        [Obsolete("Proszę używać FDicts.Operations.AddDict.Name"), ObsoleteFrom("14.3.100.0")]
        public static readonly string OperationName_AddDict = FDictsResources.AddDictOperationName;
        [Obsolete("Proszę używać FDicts.Operations.DeleteDict.Name"), ObsoleteFrom("14.3.100.0")]
        public static readonly string OperationName_RemoveDict = FDictsResources.DeleteDictOperationName;

        /// <summary>
        /// ThreadStatic gives each thread its own copy, and the initializer runs only once, so
        /// other threads start from the default false, which is the same value here.
        /// </summary>
        [ThreadStatic]
        private static bool m_InternalCall = false;
        /// <summary>
        /// Key passed to FContext.SubscribeForValueChanges on session open when
        /// _RemoteNotificationAboutChangesInTheDictionary is subscribed.
        /// </summary>
        private const string GE_CHANGED_DICTIONARY_KEY = "GlobalEvent_FDicts.ChangedDictionaries_{6C6828D2-12AF-4078-87E3-54D9D2C45783}";



        #endregion [ Fields ]
        #region [ Properites ]

        /// <summary>
        /// _InstallDictsOperations and CheckDictsOperations look up the main dictionary's element
        /// kind by this Guid and report ElementKindNotFoundException when none exists. Initialize
        /// wraps it in the DictNotFoundException it throws when no main dictionary id was found.
        /// </summary>
        public static Guid GUID_MAIN_DICT { get { return FElementKind.MAIN_DICT_GUID; } }
        #region [ Operations: AddDictOperationId, EditDictOperationId, DeleteDictOperationId, EditAttributesOperationId, ChangeActivityOperationId, DelegateOperationId, AddElementsOperationId, EditElementsOperationId, DeleteElementsOperationId ]
        /// <summary>
        /// Each of these getters wraps the id SessionData currently holds in a new CIdentifier.
        /// CheckDictsOperations fills the eight element and dictionary operation ids, matched by
        /// Guid, and Deinitialize sets all nine back to null.
        /// </summary>
        public static IIdentifier AddDictOperationId { get { return new CIdentifier(SessionData.AddDictOperationId); } }
        public static IIdentifier EditDictOperationId { get { return new CIdentifier(SessionData.EditDictOperationId); } }
        public static IIdentifier DeleteDictOperationId { get { return new CIdentifier(SessionData.DeleteDictOperationId); } }
        public static IIdentifier EditAttributesOperationId { get { return new CIdentifier(SessionData.EditAttributesOperationId); } }
        public static IIdentifier ChangeActivityOperationId { get { return new CIdentifier(SessionData.ChangeActivityOperationId); } }
        public static IIdentifier DelegateOperationId { get { return new CIdentifier(SessionData.DelegateOperationId); } }
        public static IIdentifier AddElementsOperationId { get { return new CIdentifier(SessionData.AddElementsOperationId); } }
        public static IIdentifier EditElementsOperationId { get { return new CIdentifier(SessionData.EditElementsOperationId); } }
        public static IIdentifier DeleteElementsOperationId { get { return new CIdentifier(SessionData.DeleteElementsOperationId); } }
        [Obsolete("Prosze używać właściwości FDicts.EditAttributesOperationId"), ObsoleteFrom("14.3.100.0")]
        public static IIdentifier OperationId_EditAttributes { get { return SessionData.EditAttributesOperationId; } set { SessionData.EditAttributesOperationId = value; } }
        [Obsolete, ObsoleteFrom("14.3.100.0")]
        public static IIdentifier OperationId_EditDictSettings { get { return SessionData.EditAttributesOperationId; } set { SessionData.EditAttributesOperationId = value; } }
        #endregion
        /// <summary>
        /// Pairs the AddDict operation id currently in SessionData with its resource name, building
        /// a new request on each read.
        /// </summary>
        public static PermissionRequest AddDictPermissionRequest { get { return new PermissionRequest(SessionData.AddDictOperationId, FDictsResources.AddDictOperationName); } }

        #endregion [ Properites ]
        #region [ FDicts: static constructor, static initialization code ]


        /// <summary>
        /// Runs once, before FDicts is first used, and only subscribes to session open and close,
        /// so the rest of the wiring happens per session. Calling the empty StaticConstruct method
        /// is enough to make the runtime run this constructor.
        /// </summary>
        static FDicts()
        {
            FCommonServer.SessionOpened += FCommonServer_SessionOpened;
            FCommonServer.SessionClosing += FCommonServer_SessionClosing;
        }

        /// <summary>
        /// Metoda pustego konstruktora statycznego.
        /// </summary>
        public static void StaticConstruct() { }

        /// <summary>
        /// Reakcja na otwarcie sesji.
        /// </summary>
        /// <param name="sender">Obiekt wysyłający zdarzenie.</param>
        /// <param name="e">Parametry zdarzenia.</param>
        private static void FCommonServer_SessionOpened(object sender, SessionArgs e)
        {
            // When DALFRegistration raises this event, DALFRegistration_RegisterEntitiesEvent
            // supplies entity registration for the dictionaries table.
            DALFRegistration.RegisterEntitiesEvent += DALFRegistration_RegisterEntitiesEvent;

            // Firm logon and logoff are what call Initialize and Deinitialize.
            // FCommonServer_SessionClosing removes these two handlers again.
            FApplication.FirmLoggedOn += FApplication_FirmLoggedOn;
            FApplication.FirmLoggedOff += FApplication_FirmLoggedOff;
            // The handler returns void, so the subscription result is passed to
            // EVRIVIKUtility.Verify rather than returned.
            EVRIVIKUtility.Verify(FContext.SubscribeForValueChanges(_RemoteNotificationAboutChangesInTheDictionary, GE_CHANGED_DICTIONARY_KEY,
                                                        "NotifCtx_{DE6E730D-27D6-4705-A0BA-6E898780CEB2}"));
        }

        /// <summary>
        /// Reakcja na zamknięcie sesji.
        /// </summary>
        /// <param name="sender">Obiekt wysyłający zdarzenie.</param>
        /// <param name="e">Parametry zdarzenia.</param>
        private static void FCommonServer_SessionClosing(object sender, SessionArgs e)
        {
            // The removal runs inside a SessionScope built from e.SessionId, the id of the session
            // that is closing.
            using (new SessionScope(e.SessionId))
            {
                FApplication.FirmLoggedOn -= FApplication_FirmLoggedOn;
                FApplication.FirmLoggedOff -= FApplication_FirmLoggedOff;
            }
        }

        #endregion [ FDicts: static constructor, static initialization code ]
        #region [ FDicts: DALFRegistration event handler ]

        private static IResult DALFRegistration_RegisterEntitiesEvent(DALFRegistration.RegisterEntitiesEventArgs e)
        {
            // Both registrations report into one CResult. The first Check's return value is
            // ignored, so the trigger configuration is still attempted when default registration
            // reports an error.
            CResult result = CResult.New("DALFRegistration_RegisterEntitiesEvent");
            // A fresh DataSetStruct is used to register the default entities and to read the
            // Dictionaries table and ElementKindId column names.
            DataSetStruct ds = new DataSetStruct();
            result.Check(DALFRegistration.RegisterEntitiesDefault(ds));
            // Configures the trigger for the Dictionaries table, keyed on its ElementKindId
            // column, with an empty second argument and two dictionary label texts.
            result.Check(FDALPlugin.RegisterTriggerIODConfiguration(ds.Dictionaries.TableName,
                                               new TriggerIODConfiguration(
                                                       ds.Dictionaries.ElementKindIdColumn.ColumnName,
                                                       string.Empty,
                                                       "Dictionary",
                                                       "słownika")));
            return result;
        }
        #endregion [ FDicts: DALFRegistration event handler ]
        #region [ FMain: FApplication event handlers ]

        /// <summary>
        /// Firm logon triggers full initialization, and its IResult is passed back to FApplication.
        /// </summary>
        private static IResult FApplication_FirmLoggedOn(object sender, EventArgs args)
        {
            return Initialize();
        }

        private static IResult FApplication_FirmLoggedOff(object sender, EventArgs args)
        {
            return Deinitialize();
        }

        #endregion [ FMain: FApplication event handlers ]
        #region [ FDicts: Initialize, Deinitialize methods ]

        /// <summary>
        /// Initialize is public and can run outside the logon handler. The lock and the two flags
        /// below make repeated or nested calls return immediately.
        /// </summary>
        public static IResult Initialize()
        {
            CResult result = CResult.New(FDictsResources.FDicts_Initialize);
            // Locking on Initialized serialises Initialize and Deinitialize across threads.
            // Monitor locks are reentrant, so a call back into either method from the same thread
            // during initialization enters the lock again; only the Initializing check makes that
            // nested call return at once.
            lock (Initialized)
            {
                // Repeated logons return the freshly created result without redoing any step.
                if (Initialized)
                    return result;

                if (Initializing)
                    return result;

                
                try
                {
                    #region [ Initializing ]
                    
                    // The flag is set inside try, so the finally block always clears it, including
                    // on the early returns from the registration steps further down.
                    Initializing = true;

                    #region [ Initializing 1-5: FElements, FElementKind, Operations ]

                    // CheckDictsOperations later relies on FElementKind and FEKOperations lookups,
                    // so those are initialized first.
                    result.Check(FElements.Initialize());
                    result.Check(FElementKind.Initialize());

                    // The permission relations registered here are removed again in the finally
                    // block if the result ends in error.
                    result.CheckAndVerify(FEKOperations.Initialize());
                    result.CheckAndVerify(FEKOperations.RegisterPermissionRelations(OperationsGuids.All));
                    #endregion [ Initializing 1-5: FElements, FElementKind, Operations ]

                    #region [ Initializing 6: MainDict ]

                    // ManageMainDict must leave m_MainDictId set. If it is still null or empty,
                    // the DictNotFoundException thrown here is caught below and added to the
                    // result, and the finally block then unregisters the permission relations if
                    // the result reports an error.
                    result.Check(ManageMainDict());
                    if (CIdentifier.IsNullOrEmpty(m_MainDictId))
                        throw new DictNotFoundException(new CIdentifier(FDicts.GUID_MAIN_DICT));
                    #endregion [ Initializing 6: MainDict ]

                    // CheckDictsOperations copies the main dictionary's operation ids into
                    // SessionData. Both checks only add to the result, and every step after them
                    // is skipped unless the result is still successful.
                    result.Check(CheckDictsOperations());
                    result.Check(CheckDictsGlobalOperations());

                    // From here on, any registration that fails returns at once. The finally block
                    // still runs, and Initialized stays false, so a later call runs every step
                    // again.
                    if (result.Success)
                    {
                        #region [ Initializing 7-12: FCriteria, FConflicts, DictionaryChanging, DictionaryChanged, FElements.ElementChanging, FElements.AttributeChanging, FPermissions.AdminRequired ]

                        #region [ Initializing 7: FCriteria ]

                        // A failed registration returns before any event below is hooked.
                        if (!result.Check(FCriteria.RegisterObject(
                            "Słownik",
                            typeof(CDict),
                            GetCriterionConditionFields,
                            GetSimilarObjects,
                            GetSimilarObjectsId)))
                            return result;

                        #endregion [ Initializing 7: FCriteria ]
                        #region [ Initializing 8: FConflicts (obiektowe) ]

                        // Registers load (_GetDict), save (_SaveDict) and remove (RemoveDict)
                        // callbacks for CDict, plus the table and join criteria and conflict
                        // column providers.
                        if (!result.Check(FConflicts.RegisterObject(
                            "Słownik",
                            typeof(CDict),
                            _GetDict,
                            _SaveDict,
                            RemoveDict,
                            GetTableAndJoinCriteria,
                            GetConflictColumns)))
                            return result;

                        #endregion [ Initializing 8: FConflicts (obiektowe) ]

                        #region [ Initializing Pull Agreement ]

                        // Passes 1 as the first argument and null as the fourth, with the
                        // Dictionaries data table type and callbacks for related Guid pairs, a
                        // reader over dictionaries and a single-dictionary load.
                        if (!result.Check(FCriteria.RegisterObjectForGuidAgreement(
                            1,
                            "Słownik",
                            typeof(CDict),
                            null,
                            typeof(DataSetStruct.DictionariesDataTable),
                            GetRelatedGuidsPairs,
                            _GetDictsReader,
                            _GetDict)))
                            return result;

                        #endregion [ Initializing Pull Agreement ]

                        #region [ Initializing 9: DictionaryChanging ]

                        // MainDictLock runs on every DictionaryChanging. It is attached only after
                        // all three registrations succeed, and Deinitialize removes it.
                        DictionaryChanging += MainDictLock;

                        #endregion [ Initializing 9: DictionaryChanging ]

                        #region [ Initializing 10: FElements.RegisterForElementChanging ]

                        // Registers MainDictElemsLock for element changes of the main dictionary
                        // only, keyed by m_MainDictId. Deinitialize unregisters it with the same
                        // id and handler.
                        result.CheckAndVerify(FElements.RegisterForElementChanging(m_MainDictId, MainDictElemsLock));

                        #endregion [ Initializing 10: FElements.RegisterForElementChanging ]

                        #region [ Initializing 11: DictionaryChanged ]

                        DictionaryChanged += FDicts_DictionaryChanged;

                        #endregion [ Initializing 11: DictionaryChanged ]

                        #region [ Initializing 12: FElements.ElementChanging, FElements.AttributeChanging, FPermissions.AdminRequired ]

                        // The cache is emptied before the element and attribute handlers are
                        // attached, and Deinitialize empties it again.
                        SessionData.ClearDictionariesCache();
                        FElements.ElementChanging += FElements_ElementChanging;
                        FElements.AttributeChanging += FElements_AttributeChanging;
                        FPermissions.AdminRequired += _AdminRequired;

                        #endregion [ Initializing 12: FElements.ElementChanging, FElements.AttributeChanging, FPermissions.AdminRequired ]
                        #endregion [ Initializing 7-12: FCriteria, FConflicts, DictionaryChanging, DictionaryChanged, FElements.ElementChanging, FElements.AttributeChanging, FPermissions.AdminRequired ]
                        // Set last, so a failure anywhere above leaves the module marked
                        // uninitialized.
                        Initialized.State = true;
                    }
                    #endregion [ Initializing ]
                }
                catch (Exception ex)
                {
                    // Exceptions, including the DictNotFoundException above, end up in the result
                    // instead of propagating to the caller.
                    result.Add(ex);
                }
                finally
                {
                    // On error, the permission relations registered at the start are removed, so a
                    // failed run does not leave them registered.
                    if (result.Error)
                        FEKOperations.UnregisterPermissionRelations(OperationsGuids.All);
                    // Cleared whether initialization succeeded, failed or returned early.
                    Initializing = false;
                }
            }

            return result;
        }

        public static IResult Deinitialize()
        {
            CResult result = EVRIVIKParamsValidator.Validate(FDictsResources.FDicts_Deinitialize);
            lock (Initialized)
            {
                // There is nothing to undo when the module is not initialized. A call made during
                // Initialize on the same thread re-enters the lock and is turned away by the
                // Initializing check.
                if (!Initialized)
                    return result;

                if (Initializing)
                    return result;

                try
                {
                    // Initializing is also raised during teardown, so a nested Initialize or
                    // Deinitialize on this thread returns immediately.
                    Initializing = true;
                    // Removes the permission relations and each handler Initialize attached. The
                    // element-changing registration is removed with the same m_MainDictId it was
                    // added with.
                    FEKOperations.UnregisterPermissionRelations(OperationsGuids.All);

                    DictionaryChanging -= MainDictLock;
                    result.Check(FElements.UnregisterFromElementChanging(m_MainDictId, MainDictElemsLock));
                    DictionaryChanged -= FDicts_DictionaryChanged;
                    FElements.ElementChanging -= FElements_ElementChanging;
                    FElements.AttributeChanging -= FElements_AttributeChanging;
                    FPermissions.AdminRequired -= _AdminRequired;
                    // Cleared after the handlers are removed, so the next logon runs Initialize
                    // from scratch.
                    Initialized.State = false;
                }
                catch (Exception ex)
                {
                    result.Add(ex);
                }
                finally
                {
                    Initializing = false;
                    // The finally block clears the main dictionary, all nine operation ids and the
                    // dictionaries cache even when teardown threw. The id getters therefore wrap
                    // null until CheckDictsOperations runs again.
                    SessionData.MainDict = null;

                    SessionData.AddDictOperationId = null;
                    SessionData.EditElementsOperationId = null;
                    SessionData.AddElementsOperationId = null;
                    SessionData.DeleteElementsOperationId = null;
                    SessionData.ChangeActivityOperationId = null;
                    SessionData.EditDictOperationId = null;
                    SessionData.DeleteDictOperationId = null;
                    SessionData.EditAttributesOperationId = null;
                    SessionData.DelegateOperationId = null;
                    SessionData.ClearDictionariesCache();
                }
            }

            return result;
        }
        #endregion [ FDicts: Initialize, Deinitialize methods ]
        #region [ FDicts: Install, Upgrade methods ]

        public static IResult Install(IModuleInstallParams installParams)
        {
            CResult result = new CResult("Install");
            try
            {
                // For target versions below FirstCommonDatabaseVersion nothing is installed, and
                // an empty result is returned.
                if (installParams.TargetVersion.Version >= FDALUpgrader.FirstCommonDatabaseVersion)
                {
                    // The main dictionary is created before its element kind's operations are
                    // installed. _InstallDictsOperations reports ElementKindNotFoundException if
                    // that kind cannot be found.
                    result.CheckAndVerify(CreateMainDict());
                    // false marks a fresh install, so EditDict is among the operations secured.
                    result.CheckAndVerify(_InstallDictsOperations(false));
                    result.CheckAndVerify(_InstallDictsGlobalOperations());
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
            // Upgrade does no work and returns a new result named Upgrade.
            return new CResult("Upgrade");
        }

        #endregion [ FDicts: Install, Upgrade methods ]

        #region [ FDicts: private methods ]

        /// <summary>
        /// Returns the global operations element kind, creating and saving it with a fixed name,
        /// shortcut, Guid and owner when it does not exist yet.
        /// </summary>
        internal static IResult _GetDictsGlobalOperationsEK(out IIdentifier ekindId)
        {
            // ekindId stays null on every failure path. It is set only once a kind has been found,
            // or created and saved.
            ekindId = null;
            CResult result = new CResult("_GetDictsGlobalOperationsEK");
            IElementKind ek = null;

            // A successful lookup can still return ek as null, meaning no such kind exists yet;
            // the kind is then created below.
            if (!result.Check(FElementKind.GetElementKindByGuid(DictsGlobalOperationsElementKindGuid, out ek)).Success)
                return result;

            if (ek == null)
            {
                result.Check(FElementKind.NewElementKind(out ek));

                if (!result)
                    return result;

                ek.Name = FDictsResources.DictsEKName;
                // The shortcut is the Guid's default ToString form: lowercase, hyphenated, without
                // braces. GuidId is set to the same Guid, so later lookups by Guid find this kind.
                ek.Shortcut = DictsGlobalOperationsElementKindGuid.ToString();
                ek.Id.GuidId = DictsGlobalOperationsElementKindGuid;
                ek.Owner = "CMN";
                
                if (!result.Check(FElementKind.SaveElementKind(ek)).Success)
                    return result;

                // The not-found warnings gathered during the lookup are dropped once the kind
                // exists, so the caller sees no warning about it.
                result.RemoveWarning(result.GetWarnings(true, typeof (ElementKindNotFoundWarning)));
            }

            ekindId = ek.Id;

            return result;
        }

        private static IResult _InstallDictsGlobalOperations()
        {
            CResult result = new CResult("_InstallDictsGlobalOperations");

            // Skipped entirely, with an empty result, when the session's common data state is
            // OnlyMirror or its CD value is true.
            if (FCommonServer.CurrentSession.CommonDataSessionState == CommonDataState.OnlyMirror || FCommonServer.CurrentSession.CD)
                return result;

            IIdentifier ekindId = null;
            if (!result.Check(_GetDictsGlobalOperationsEK(out ekindId)).Success)
                return result;

            List<IOperation> operations = new List<IOperation>();

            // Only AddDict goes on the global kind. The per-dictionary operations go on the main
            // dictionary kind in _InstallDictsOperations.
            operations.Add(FDicts.Operations.AddDict);

            Boolean alreadySecured = false;
            // The result of IsElementKindAlreadySecured is added but not checked. If that call
            // fails, alreadySecured stays false and the kind is secured afresh.
            result.Add(FPermissions.IsElementKindAlreadySecured(ekindId, out alreadySecured));
            // A kind that is not yet secured is secured over FEssets.AllDataSetName, with an empty
            // third argument and the operation list. An already secured kind just gets the
            // operations added.
            if (alreadySecured == false)
                result.Add(FPermissions.SecureElementKind(ekindId, FEssets.AllDataSetName, "", operations));
            else
                result.Add(FEKOperations.AddOperation(operations.ToArray(), ekindId));

            return result;
        }

        private static IResult _InstallDictsOperations(Boolean upgrade)
        {
            CResult result = new CResult("_InstallDictsOperations");

            if (FCommonServer.CurrentSession.CommonDataSessionState == CommonDataState.OnlyMirror || FCommonServer.CurrentSession.CD)
                return result;

            IIdentifier ekindId = null;
            IElementKind ek = null;
            if (!result.Check(FElementKind.GetElementKindByGuid(GUID_MAIN_DICT, out ek)).Success)
                return result;

            // Unlike the global kind, the main dictionary kind is never created here. Its absence
            // is reported both as an exception and as info, and nothing is installed.
            if (ek == null)
            {
                result.Add(new ElementKindNotFoundException(FDictsResources.MainDictElementKindNotFound));
                result.AddInfo(FDictsResources.MainDictElementKindNotFound);
                return result;
            }

            ekindId = ek.Id;

            List<IOperation> operations = new List<IOperation>();

            operations.Add(FDicts.Operations.EditElements);
            operations.Add(FDicts.Operations.AddElements);
            operations.Add(FDicts.Operations.DeleteElements);
            operations.Add(FDicts.Operations.ChangeActivity);

            // With upgrade false the list holds eight operations. With upgrade true, EditDict is
            // left out and seven are installed.
            if (!upgrade)
                operations.Add(FDicts.Operations.EditDict);

            operations.Add(FDicts.Operations.DeleteDict);
            operations.Add(FDicts.Operations.EditAttributes);
            operations.Add(FDicts.Operations.Delegate);

            Boolean alreadySecured = false;
            result.Add(FPermissions.IsElementKindAlreadySecured(ekindId, out alreadySecured));
            if (alreadySecured == false)
                result.Add(FPermissions.SecureElementKind(ekindId, FEssets.AllDataSetName, "", operations));
            else
                result.Add(FEKOperations.AddOperation(operations.ToArray(), ekindId));

            return result;
        }

        /// <summary>
        /// Fills SessionData with the ids of the main dictionary kind's operations, matched by
        /// Guid, then reports the first of the eight that is still missing.
        /// </summary>
        private static IResult CheckDictsOperations()
        {
            CResult result = new CResult("CheckDictsOperations");

            // In these sessions nothing is read, so the SessionData ids keep the values they had,
            // which is null after Deinitialize.
            if (FCommonServer.CurrentSession.CommonDataSessionState == CommonDataState.OnlyMirror || FCommonServer.CurrentSession.CD)
                return result;

            IIdentifier ekindId = null;
            IElementKind ek = null;
            if (!result.Check(FElementKind.GetElementKindByGuid(GUID_MAIN_DICT, out ek)).Success)
                return result;

            if (ek == null)
            {
                result.Add(new ElementKindNotFoundException(FDictsResources.MainDictElementKindNotFound));
                result.AddInfo(FDictsResources.MainDictElementKindNotFound);
                return result;
            }

            ekindId = ek.Id;

            List<IOperation> operations = null;
            // Every operation of the kind is scanned. Ids are only assigned, never cleared, so an
            // operation absent from this list keeps its previous SessionData value.
            if (!result.Check(FEKOperations.GetAllOperationsForElementKind(ekindId, out operations)).Success)
                return result;

            foreach (IOperation o in operations)
            {
                // Matching uses GuidId alone, so it depends only on the operation's Guid and not
                // on its name or shortcut.
                if (o.Id.GuidId == OperationsGuids.EditElements)
                    SessionData.EditElementsOperationId = o.Id;

                if (o.Id.GuidId == OperationsGuids.AddElements)
                    SessionData.AddElementsOperationId = o.Id;

                if (o.Id.GuidId == OperationsGuids.DeleteElements)
                    SessionData.DeleteElementsOperationId = o.Id;

                if (o.Id.GuidId == OperationsGuids.ChangeActivity)
                    SessionData.ChangeActivityOperationId = o.Id;

                if (o.Id.GuidId == OperationsGuids.EditDict)
                    SessionData.EditDictOperationId = o.Id;

                if (o.Id.GuidId == OperationsGuids.DeleteDict)
                    SessionData.DeleteDictOperationId = o.Id;

                if (o.Id.GuidId == OperationsGuids.EditAttributes)
                    SessionData.EditAttributesOperationId = o.Id;

                if (o.Id.GuidId == OperationsGuids.Delegate)
                    SessionData.DelegateOperationId = o.Id;
            }

            // Missing ids are checked in a fixed order, and the first one found ends the method,
            // so each call reports at most one. For example, if both AddElements and Delegate are
            // missing, only AddElements is reported.
            if (CIdentifier.IsNullOrEmpty(SessionData.EditElementsOperationId))
            {
                // Each miss adds an ObjectNotFoundException and an info message, both built from
                // the same format string and operation name.
                result.Add(new ObjectNotFoundException(EVRIVIKUtility.FormatString(FDictsResources.OperationWithShortcutNotFound,
                                                                               FDictsResources.EditElementsOperationName)));
                result.AddInfo(EVRIVIKUtility.FormatString(FDictsResources.OperationWithShortcutNotFound,
                                                       FDictsResources.EditElementsOperationName));
                return result;
            }

            if (CIdentifier.IsNullOrEmpty(SessionData.AddElementsOperationId))
            {
                result.Add(new ObjectNotFoundException(EVRIVIKUtility.FormatString(FDictsResources.OperationWithShortcutNotFound,
                                                                               FDictsResources.AddElementsOperationName)));
                result.AddInfo(EVRIVIKUtility.FormatString(FDictsResources.OperationWithShortcutNotFound,
                                                       FDictsResources.AddElementsOperationName));
                return result;
            }

            if (CIdentifier.IsNullOrEmpty(SessionData.DeleteElementsOperationId))
            {
                result.Add(new ObjectNotFoundException(EVRIVIKUtility.FormatString(FDictsResources.OperationWithShortcutNotFound,
                                                                               FDictsResources.DeleteElementsOperationName)));
                result.AddInfo(EVRIVIKUtility.FormatString(FDictsResources.OperationWithShortcutNotFound,
                                                       FDictsResources.DeleteElementsOperationName));
                return result;
            }

            if (CIdentifier.IsNullOrEmpty(SessionData.ChangeActivityOperationId))
            {
                result.Add(new ObjectNotFoundException(EVRIVIKUtility.FormatString(FDictsResources.OperationWithShortcutNotFound,
                                                                               FDictsResources.ChangeActivityOperationName)));
                result.AddInfo(EVRIVIKUtility.FormatString(FDictsResources.OperationWithShortcutNotFound,
                                                       FDictsResources.ChangeActivityOperationName));
                return result;
            }

            if (CIdentifier.IsNullOrEmpty(SessionData.EditDictOperationId))
            {
                result.Add(new ObjectNotFoundException(EVRIVIKUtility.FormatString(FDictsResources.OperationWithShortcutNotFound,
                                                                               FDictsResources.EditDictOperationName)));
                result.AddInfo(EVRIVIKUtility.FormatString(FDictsResources.OperationWithShortcutNotFound,
                                                       FDictsResources.EditDictOperationName));
                return result;
            }

            if (CIdentifier.IsNullOrEmpty(SessionData.DeleteDictOperationId))
            {
                result.Add(new ObjectNotFoundException(EVRIVIKUtility.FormatString(FDictsResources.OperationWithShortcutNotFound,
                                                                               FDictsResources.DeleteDictOperationName)));
                result.AddInfo(EVRIVIKUtility.FormatString(FDictsResources.OperationWithShortcutNotFound,
                                                       FDictsResources.DeleteDictOperationName));
                return result;
            }
            if (CIdentifier.IsNullOrEmpty(SessionData.EditAttributesOperationId))
            {
                result.Add(new ObjectNotFoundException(EVRIVIKUtility.FormatString(FDictsResources.OperationWithShortcutNotFound,
                                                                               FDictsResources.EditAttributesOperationName)));
                result.AddInfo(EVRIVIKUtility.FormatString(FDictsResources.OperationWithShortcutNotFound,
                                                       FDictsResources.EditAttributesOperationName));
                return result;
            }
            if (CIdentifier.IsNullOrEmpty(SessionData.DelegateOperationId))
            {
                result.Add(new ObjectNotFoundException(EVRIVIKUtility.FormatString(FDictsResources.OperationWithShortcutNotFound,
                                                                               FDictsResources.DelegateOperationName)));
                result.AddInfo(EVRIVIKUtility.FormatString(FDictsResources.OperationWithShortcutNotFound,
                                                       FDictsResources.DelegateOperationName));
                return result;
            }
            // Reached only when all eight ids are present.
            return result;
        }
        #endregion [ FDicts: private methods ]
    }
}
