/*
 * Installs, upgrades and runs the persons module for each session. Install creates the persons
 * dictionary, three boolean person-kind dimensions, their classification and the access and
 * anonymization operations. Firm log-on calls Initialize, which starts dependent modules,
 * registers the criteria, GUID-agreement and conflict handlers, and hooks change events. Firm
 * log-off calls Deinitialize to undo this. State is kept in a CSessionData object stored in the
 * current session. The thread-static m_InternalCall flag lets this module's own code get past the
 * handlers that cancel outside changes to the persons dictionary, its elements and its attributes.
 */
using System;
using System.Collections.Generic;

using Lorvomex.Common.Subjects.Persons;
using Lorvomex.Common.Defs;
using Lorvomex.Common.DAL;
using Lorvomex.Common.Users;
using Lorvomex.Common.Dictionaries;
using Lorvomex.Common.Licencing;
using Lorvomex.Common.StructTree.Struct;
using Lorvomex.Common.Subjects.Contacts;
using Lorvomex.Common.Subjects.BankingInfos;
using Lorvomex.Common.Subjects.Employees;
using Lorvomex.Common.Essets;
using Lorvomex.Common.Criteria;
using System.Data;
using Lorvomex.Common.Application;
using Lorvomex.Common.Resources;
using Lorvomex.Common.Conflicts;
using System.Linq;
using Lorvomex.Common.UI.Controls;

namespace Lorvomex.Common.Subjects.Persons
{
    /// <summary>Klasa przechowuje informacje o słownikach i wymiarach oraz o klasyfikacji Osoby i Klasie Osoby oraz grupuje metody obsługujące definicje osób.</summary>
    public static partial class FPersons
    {
        private const int PERMISSION_INTERNAL = 184421118;

        //Staĺe określające identyfikatory guid i atrybuty osoby
        #region ConstantsDictionaryPersons

        /// <summary>Symbol wymiaru - Użytkownik</summary>
        public static readonly string dim_UP_symbol = "UserPerson";
        /// <summary>Symbol wymiaru - Pracownik</summary>
        public static readonly string dim_EP_symbol = "EmployeePerson";
        /// <summary>Symbol wymiaru - Kontrahent</summary>
        public static readonly string dim_CCP_symbol = "ContractorContactPerson";

        /// <summary>
        /// Names, symbols and fixed GUIDs of the three dimensions that Install creates as Boolean
        /// dimensions, in the order user, employee, contractor contact.
        /// </summary>
        private static readonly string dim_UP_name = "Osoba użytkownika";
        private static readonly string dim_EP_name = "Osoba pracownika";
        private static readonly string dim_CCP_name = "Osoba kontaktowa kontrahenta";

        private static readonly Guid dim_UP_Guid = new Guid("70C5E3EB-67CC-4007-90CE-CF787FFEB489");
        private static readonly Guid dim_EP_Guid = new Guid("6522724C-7599-4100-93A4-CE9C925B1C3A");
        private static readonly Guid dim_CCP_Guid = new Guid("7620D900-68C6-470f-B863-8569AA0043A4");

        /// <summary>Identyfikator puli danych słownika Osoby</summary>
        [Obsolete]
        [ObsoleteFrom("12.0.54.0")]
        public const string dictName = "Osoby";


        /// <summary>Identyfikator puli danych słownika Osoby</summary>
        public const string PersonsDictionaryName = "Osoby";
        /// <summary>Identyfikator globalny słownika Osoby</summary>
        public static readonly Guid PersonsDictionaryGuid = new Guid(Resource.PersonsDict_Guid);

        /// <summary>Identyfikator globalny operacji "Dostęp do struktury drzewiastej"</summary>
        [Obsolete("Używać statycznej klasy FPersons.OperationsGuids.Access")]
        [ObsoleteFrom("12.0.40.0")]
        public static readonly Guid AccessOperationGuid = new Guid("{F07ABCD5-6463-41be-B067-9F6D9AFB739A}");

        /// <summary>Identyfikator globalny operacji "Usuwanie osoby".</summary>
        [Obsolete("Zaniechano użycia tej właściwości")]
        [ObsoleteFrom("12.0.35.0")]
        public static readonly Guid OperationGuid_RemovePerson = new Guid(Resource.OperationGuid_RemovePerson);

        /// <summary>Nazwa operacji odczytu osob.</summary>
        [Obsolete("Zaniechano użycia tej właściwości")]
        [ObsoleteFrom("12.0.35.0")]
        public static readonly string OperationName_ReadPerson = Resource.OperationName_ReadPerson;
        /// <summary>Nazwa operacji dodawania osoby.</summary>
        [Obsolete("Zaniechano użycia tej właściwości")]
        [ObsoleteFrom("12.0.35.0")]
        public static readonly string OperationName_AddPerson = Resource.OperationName_AddPerson;
        /// <summary>Nazwa operacji modyfikowania osoby.</summary>
        [Obsolete("Zaniechano użycia tej właściwości")]
        [ObsoleteFrom("12.0.35.0")]
        public static readonly string OperationName_ModifyPerson = Resource.OperationName_ModifyPerson;
        /// <summary>Nazwa operacji usuwania osoby.</summary>
        [Obsolete("Zaniechano użycia tej właściwości")]
        [ObsoleteFrom("12.0.35.0")]
        public static readonly string OperationName_RemovePerson = Resource.OperationName_RemovePerson;

        /// <summary>Klucz wyniku asynchronicznego - dodano osobę.</summary>
        public const string AsyncResult_AddedPerson = "FPersons.AddedPerson";
        /// <summary>Klucz wyniku asynchronicznego - zmodyfikowano osobę.</summary>
        public const string AsyncResult_ModifiedPerson = "FPersons.ModifiedPerson";
        /// <summary>Klucz wyniku asynchronicznego - usunięto osobę.</summary>
        public const string AsyncResult_RemovedPerson = "FPersons.RemovedPerson";

        /// <summary>
        /// Each thread has its own copy, so setting it on one thread lets only that thread's
        /// changes pass elementChangeEventHandler, dictChangeEventHandler and
        /// FElements_AttributeChanging; when it is false, those handlers cancel outside changes.
        /// </summary>
        [ThreadStatic]
        static bool m_InternalCall = false;
        #endregion

        //Obsługa zmian ogólnie
        #region PersonChanged
        private static readonly Guid PersonKindClasificationDefGuid = new Guid(Resource.PersonKindClassificationDefGuid);
        /// <summary>
        /// Fixed identifiers Install uses to create the person-kind classification definition and
        /// the classification itself, and Upgrade uses to look the classification up again.
        /// </summary>
        private static readonly Guid PersonKindClasificationGuid = new Guid(Resource.PersonKindClassificationGuid);

        /// <summary>Symbol definicji klasyfikacji</summary>
        public static readonly string PersonKindClasificationDefName = Resource.PersonKindClassificationDefName;
        /// <summary>Symbol klasyfikacji</summary>
        public static readonly string PersonKindClasificationName = Resource.PersonKindClassificationName;
        ///<summary>Nazwa encji przeznaczonej do grupowania definicji osoby i klasy osoby.</summary>
        public static readonly string PersonKindClasificationEntityName = Resource.PersonKindClasificationEntityName;

        private static readonly string PersonKindClasificationDefDescr = Resource.PersonKindClassificationDefDescription;
        private static readonly string PersonKindClasificationDescr = Resource.PersonKindClassificationDescription;
        /// <summary>
        /// Type name passed to the CClasification constructor in Install.
        /// </summary>
        private static readonly string PersonsKindClasificationTypeName = "Osoby";

        /// <summary>Delegat zmian w słowniku</summary>
        /// <param name="sender">Obiekt wywołujący</param>
        /// <param name="args">Stan zmiany</param>
        public delegate void PersonChangeEventHandler(object sender, PersonChangedEventArgs args);


        private partial class CSessionData : ISessionData
        {
            /// <summary>
            /// Holds no unmanaged resources, so disposing the session does nothing here.
            /// </summary>
            public void Dispose() { }
            /// <summary>
            /// Used both as the lock object for Initialize and Deinitialize and as the flag saying
            /// whether the module is set up in this session.
            /// </summary>
            public ObjectLock<bool> Initialized = new ObjectLock<bool>(false);
            /// <summary>
            /// Set while Initialize or Deinitialize runs. The Monitor behind lock lets the same
            /// thread enter again, so this flag is what stops a nested call from repeating the
            /// work.
            /// </summary>
            public bool Initializing;
            /// <summary>
            /// Persons dictionary found during Initialize. Deinitialize uses it to unregister the
            /// element handler and clears it afterwards.
            /// </summary>
            public IDict DictPersons = null;
            public List<PersonChangeEventHandler> ChangeHandlers = new List<PersonChangeEventHandler>();
            /// <summary>
            /// Subscribers added through the PersonChanged event accessors, kept separately for
            /// each session.
            /// </summary>
            public List<ResultEventHandler<PersonChangedEventArgs>> PersonChangedHandlers = new List<ResultEventHandler<PersonChangedEventArgs>>();
            public IIdentifier AccessOperationId = null;
            public IIdentifier AnonymizationPresonalId = null;
        }
        /// <summary>
        /// Fetches this module's data from the current session under the key "FPersons", creating
        /// and storing an empty CSessionData on first access. Each read goes back to the session,
        /// so different sessions never share these fields.
        /// </summary>
        private static CSessionData SessionData
        {
            get
            {
                string thisName = typeof(FPersons).Name;
                CSessionData SessData = FCommonServer.CurrentSession.GetData<CSessionData>(thisName);
                if (SessData == null)
                {
                    SessData = new CSessionData();
                    FCommonServer.CurrentSession[thisName] = SessData;
                }
                return SessData;
            }
        }
        #endregion

        #region static constructor / FCommonServer.SessionOpened
        /// <summary>Konstruktor statyczny klasy FPersons</summary>
        static FPersons()
        {
            // Runs once per type, so the session-opened handler is subscribed only once. The other
            // subscriptions are made inside that handler.
            FCommonServer.SessionOpened += new EventHandler<SessionArgs>(FCommonServer_SessionOpened);
        }

        /// <summary>
        /// Adds these subscriptions each time a session opens. The entity registration, firm
        /// log-on/log-off and user-change handlers are attached here instead of in the static
        /// constructor.
        /// </summary>
        static void FCommonServer_SessionOpened(object sender, SessionArgs e)
        {
            DALFRegistration.RegisterEntitiesEvent += new DALFRegistration.RegisterEntitiesEventHandler(DALFRegistration_RegisterEntitiesEvent);

            FApplication.FirmLoggedOn += FApplication_FirmLoggedOn;
            FApplication.FirmLoggedOff += FApplication_FirmLoggedOff;
            FUsers.UserChanging += FUsers_RemovingUser;

            //ustawienie handler do obserwacji zmian w osobach wywoływanych w innych stacjach sieciowych
            EVRIVIKUtility.Verify(FContext.SubscribeForValueChanges(_PersonChangedRemotelyEventHandler,
                GE_CHANGED_PERSON_KEY, "NotifCtx_{DE6E730D-27D6-4705-A0BA-6E898780CEB2}"));

        }
        #endregion

        #region install

        /// <summary>
        /// Registers the DSSubjects entities with the DAL, then sets up trigger configurations for
        /// the Persons, Employees and Contractors tables, keyed by each table's id column. Every
        /// result is collected into res, so a failure in one step does not stop the later
        /// registrations.
        /// </summary>
        private static IResult DALFRegistration_RegisterEntitiesEvent(DALFRegistration.RegisterEntitiesEventArgs e)
        {
            CResult res = CResult.New("DALFRegistration_RegisterEntitiesEvent");

            DSSubjects ds = new DSSubjects();
            res.Check(DALFRegistration.RegisterEntitiesDefault(ds));

            res.Check(FDALPlugin.RegisterTriggerIODConfiguration(ds.Persons.TableName, new TriggerIODConfiguration(
                ds.Persons.IdColumn.ColumnName, string.Empty, // pusta ścieżka do i od
                "Person", "osoby"
               )));

            res.Check(FDALPlugin.RegisterTriggerIODConfiguration(ds.Employees.TableName, new TriggerIODConfiguration(
                 ds.Employees.IdColumn.ColumnName, string.Empty, // pusta ścieżka do i od
                 "Employee", "pracownika"
                )));
            res.Check(FDALPlugin.RegisterTriggerIODConfiguration(ds.Contractors.TableName, new TriggerIODConfiguration(
                 ds.Contractors.IdColumn.ColumnName, string.Empty, // pusta ścieżka do i od
                 "Contractor", "kontrahenta"
               )));

            return res;
        }

        /// <summary>
        /// Wraps the result of Initialize in a new CResult for the firm log-on event.
        /// </summary>
        private static IResult FApplication_FirmLoggedOn(object sender, EventArgs args)
        {
            return new CResult(Initialize());
        }
        private static IResult FApplication_FirmLoggedOff(object sender, EventArgs args)
        {
            return Deinitialize();
        }

        /// <summary> Metoda umożliwiająca inicjowanie modułu </summary>
        public static IResult Initialize()
        {
            // The result is named after the initialize-persons resource text and returned as is
            // when the module is already set up or is being set up.
            CResult res = CResult.New(Resource.INITIALIZE_PERSONS);
            //pobranie danych referencyjnych sesji

            lock (SessionData.Initialized)
            {
                // A second call after a successful setup does nothing and reports success.
                if (SessionData.Initialized) return res;
                if (SessionData.Initializing) return res; // na razie wyjdziemy

                // Each dependent module is set up in turn, and the first error returns at once.
                // The finally block still runs, clears Initializing and undoes the permission
                // relations, because Initialized stays false.
                try
                {

                    // inicjalizacja dodatkowych modułów
                    SessionData.Initializing = true;
                    res.Check(FContacts.Initialize());
                    if (res.Error) return res;

                    res.Check(FBankingInfos.Initialize());
                    if (res.Error) return res;

                    res.Add(FElements.Initialize());
                    if (res.Error) return res;

                    res.Add(FElementKind.Initialize());
                    if (res.Error) return res;

                    res.Add(FDicts.Initialize());
                    if (res.Error) return res;

                    res.Add(FEKOperations.Initialize());
                    if (res.Error) return res;

                    res.Add(FRoles.Initialize());
                    if (res.Error) return res;

                    // Cleared first, so a failed dictionary lookup leaves the field null and the
                    // element-changing registration below is skipped.
                    SessionData.DictPersons = null;
                    //odczytuje identyfikator słownika Personsy
                    IDict dict = null; res.CheckAndVerify(_GetPersonsDictionary(out dict));
                    SessionData.DictPersons = dict;

                    //inicjalizacja klasyfikacji
                    if (res.Success)
                        res.Check(InitializePersonsClassification());

                    // Registered before the success check. If setup does not reach the end of the
                    // try block, the finally block unregisters these relations.
                    res.Check(FEKOperations.RegisterPermissionRelations(new Guid[] { FPersons.OperationsGuids.Access }));
                    res.Check(FEKOperations.RegisterPermissionRelations(new Guid[] { FPersons.OperationsGuids.Anonymization }));

                    res.Check(CheckPersonsOperations());

                    if (res.Success)
                    {
                        // Replaces the list, so change handlers kept from an earlier setup in this
                        // session are dropped.
                        SessionData.ChangeHandlers = new List<PersonChangeEventHandler>();

                        // Without a dictionary id there is no dictionary to watch, so only the
                        // dictionary and attribute handlers are attached.
                        if (dict != null)
                            res.Add(FElements.RegisterForElementChanging(dict.Id, new EventHandler<CancelElementChangingEventArgs>(elementChangeEventHandler)));
                        FDicts.DictionaryChanging += new EventHandler<CancelDictionaryChangingEventArgs>(dictChangeEventHandler);

                        // dodatkowy event związany z kontaktami
                        FElements.AttributeChanging += new EventHandler<CancelExAttributesChangingEventArgs>(FElements_AttributeChanging);

                        // Links the foreign-key constraint names from contacts and banking infos
                        // to persons with user-facing messages, shown when the DAL reports a
                        // violation of those constraints.
                        UserInfosUtility.AddDALExceptionUserInfo(new DALExceptionUserInfo("FK_Contacts_Persons", SubjectsResource.FK_Contacts_Persons_UserInfo));
                        UserInfosUtility.AddDALExceptionUserInfo(new DALExceptionUserInfo("FK_BankingInfos_Persons", SubjectsResource.FK_BankingInfos_Persons_UserInfo));

                        // Persons are registered with criteria search, GUID-agreement checks and
                        // conflict handling only if no error has been recorded so far.
                        if (res.Success)
                        {
                            #region Obsługa wyszukiwania kryterialnego

                            EVRIVIKUtility.Verify(res.Check(Lorvomex.Common.Criteria.FCriteria.RegisterObject(
                                "Osoba",
                                typeof(CPerson),
                                GetCriterionConditionFields,
                                GetSimilarObjects,
                                GetSimilarObjectsId)));
                            #endregion

                            #region Obsługa sprawdzania uzgodnienia definicji obiektów
                            EVRIVIKUtility.Verify(res.Check(Lorvomex.Common.Criteria.FCriteria.RegisterObjectForGuidAgreement(
                                 2,
                                 "Osoba",
                                 typeof(CPerson),
                                 typeof(DisplayPerson),
                                 typeof(DSSubjects.PersonsDataTable),
                                 GetRelatedGuids,
                                  GetPersonsReader, GetPerson)));

                            #endregion


                            EVRIVIKUtility.Verify(res.Check(FConflicts.RegisterObject(
                                "Osoba",
                                typeof(CPerson),
                                GetPerson,
                                _SavePerson,
                                RemovePerson,
                                GetTableAndJoinCriteria,
                                GetConflictColumns)));
                        }
                    }
                    // Reached whenever the try block runs to its end without an early return or
                    // exception, including when errors were recorded after the module
                    // initialization steps.
                    SessionData.Initialized.State = true;
                }
                catch (Exception exc)
                {
                    // The exception is recorded in the result and not rethrown, so callers must
                    // check the returned IResult.
                    res.Add(exc);
                }
                finally
                {
                    // If setup did not finish, the permission relations registered above are
                    // removed so that none stay behind for a half-initialized module.
                    if (!SessionData.Initialized.State)
                    {
                        FEKOperations.UnregisterPermissionRelations(new Guid[] { FPersons.OperationsGuids.Access });
                        FEKOperations.UnregisterPermissionRelations(new Guid[] { FPersons.OperationsGuids.Anonymization });
                    }

                    SessionData.Initializing = false;
                }
            }
            return res;

        }

        /// <summary>
        /// Metoda wyłączająca moduł
        /// </summary>
        /// <returns></returns>
        public static IResult Deinitialize()
        {
            // Returns right away with this result if the module was never set up or if a setup or
            // teardown is running.
            CResult res = EVRIVIKParamsValidator.Validate(Resource.Deinitialize);

            lock (SessionData.Initialized)
            {
                if (!SessionData.Initialized) return res;
                if (SessionData.Initializing) return res; // na razie wyjdziemy

                try
                {
                    // Set for the whole teardown so that a nested Initialize or Deinitialize on
                    // this thread returns at once.
                    SessionData.Initializing = true;
                    FEKOperations.UnregisterPermissionRelations(new Guid[] { FPersons.OperationsGuids.Access });
                    FEKOperations.UnregisterPermissionRelations(new Guid[] { FPersons.OperationsGuids.Anonymization });
                    // The element, dictionary and attribute handlers are detached only when a
                    // persons dictionary was found. Handlers are matched by delegate equality, so
                    // the newly built delegates remove the ones added in Initialize.
                    if (SessionData.DictPersons != null)
                    {
                        res.Add(FElements.UnregisterFromElementChanging(SessionData.DictPersons.Id, new EventHandler<CancelElementChangingEventArgs>(elementChangeEventHandler)));
                        FDicts.DictionaryChanging -= new EventHandler<CancelDictionaryChangingEventArgs>(dictChangeEventHandler);
                        FElements.AttributeChanging -= new EventHandler<CancelExAttributesChangingEventArgs>(FElements_AttributeChanging);
                    }

                    // Not reached if a step above throws. In that case the module still counts as
                    // initialized, although the finally block clears its fields.
                    SessionData.Initialized.State = false; ;

                }
                catch (Exception exc)
                {
                    res.Add(exc);
                }
                finally
                {
                    // Runs on every path. Because m_InternalCall is thread-static, only the
                    // calling thread's copy is reset.
                    SessionData.Initializing = false;
                    SessionData.DictPersons = null;
                    m_InternalCall = false;
                    SessionData.AccessOperationId = null;
                    SessionData.AnonymizationPresonalId = null;
                }
            }

            return res;

        }

        /// <summary>
        /// Metoda służąca do zainicjowania klas, które inicjowane mają być przy pierwszym wejściu.
        /// </summary>
        public static void StaticConstruct() { }

        /// <summary>
        /// Skipped for common-data sessions. Otherwise it attaches the Access operation to the
        /// employees element kind and then installs the anonymization operation.
        /// </summary>
        private static IResult _InstallOperations()
        {
            CResult res = new CResult("_InstallOperations");
            #region Klasyfikacje operacji
            //Instalacja nie powinna nastąpić, gdy ściagamy Czyste Dane.
            if (FCommonServer.CurrentSession.CommonDataSessionState == CommonDataState.CommonData || FCommonServer.CurrentSession.CD)
                return res;
            // The operations are attached to the employees element kind, so nothing more is done
            // if it cannot be found.
            IIdentifier eprs = null;
            res.Check(FEmployees._GetEmployeesEK(out eprs));
            if (!res.Success)
                return res;
            List<IOperation> operations = new List<IOperation>();

            //Operacja 
            COperation op = new COperation();
            op.Id.GuidId = OperationsGuids.Access;
            // The shortcut is the operation GUID written as text.
            op.Shortcut = OperationsGuids.Access.ToString();
            op.Name = Resource.AccessOperation;
            op.Description = Resource.AccessOperationDsc;

            //dodawanie operacji do listy
            operations.Add(op);

            #region Operacja
            // An element kind that is not yet secured is secured together with the new operation
            // over the full data set. An element kind that is already secured only gets the
            // operation added.
            bool isElementKindAlreadySecured;
            res.Add(FPermissions.IsElementKindAlreadySecured(eprs, out isElementKindAlreadySecured));
            if (!isElementKindAlreadySecured)
                res.Add(FPermissions.SecureElementKind(eprs, FEssets.AllDataSetName, "", operations));
            else
                res.Add(FEKOperations.AddOperation(operations.ToArray(), eprs));

            res.Check(_InstallAnonymizationPermission());
            #endregion
            #endregion

            return res;
        }

        /// <summary>
        /// Follows the same steps as _InstallOperations but for the Anonymization operation. It is
        /// also called on its own by Upgrade, and any exception is put into the result.
        /// </summary>
        private static IResult _InstallAnonymizationPermission()
        {
            CResult res = new CResult("_InstallAnonymizationPermission");

            if (FCommonServer.CurrentSession.CommonDataSessionState == CommonDataState.CommonData || FCommonServer.CurrentSession.CD)
                return res;

            try
            {
                // poszukiwanie pracowników 
                IIdentifier eprs = null;
                res.Check(FEmployees._GetEmployeesEK(out eprs));
                if (!res.Success)
                    return res;

                #region Klasyfikacje operacji

                //Operacja 
                List<IOperation> operations = new List<IOperation>();
                COperation op = new COperation();
                op.Id.GuidId = OperationsGuids.Anonymization;
                op.Shortcut = OperationsGuids.Anonymization.ToString();
                op.Name = Resource.AnonymizationPresonal;
                op.Description = Resource.AnonymizationPresonalDescription;

                //dodawanie operacji do listy
                operations.Add(op);

                #region Operacja
                bool isElementKindAlreadySecured;
                res.Add(FPermissions.IsElementKindAlreadySecured(eprs, out isElementKindAlreadySecured));
                if (!isElementKindAlreadySecured)
                    res.Add(FPermissions.SecureElementKind(eprs, FEssets.AllDataSetName, "", operations));
                else
                    res.Add(FEKOperations.AddOperation(operations.ToArray(), eprs));
                #endregion
                #endregion
            }
            catch (Exception e)
            {
                res.Add(e);
            }
            return res;
        }
        /// <summary>
        /// Instalacja modułu OSOBE
        /// </summary>
        /// <param name="installParams"></param>
        /// <returns></returns>
        public static IResult Install(IModuleInstallParams installParams)
        {
            CResult res = new CResult("Install");
            try
            {
                // Does nothing for target database versions below the first common database
                // version.
                if (installParams.TargetVersion.Version >= FDALUpgrader.FirstCommonDatabaseVersion)
                {
                    #region Obsługa słownika "Osoby"
                    IDict dict;
                    // The persons dictionary is set up first, and an error there is verified at
                    // once through CheckAndVerify.
                    res.CheckAndVerify(_InstallPersonsDictionary(out dict));
                    #endregion

                    #region Obsługa Klasyfikacji "Osoba"
                    IIdentifier dimIdU, dimIdE, dimIdC;
                    res.Check(FDimensions.AddDimension(dim_UP_name, dim_UP_symbol, dim_UP_Guid, Type.GetType("System.Boolean"), out dimIdU));
                    res.Check(FDimensions.AddDimension(dim_EP_name, dim_EP_symbol, dim_EP_Guid, Type.GetType("System.Boolean"), out dimIdE));
                    res.Check(FDimensions.AddDimension(dim_CCP_name, dim_CCP_symbol, dim_CCP_Guid, Type.GetType("System.Boolean"), out dimIdC));

                    CClasificationDef def = new CClasificationDef();
                    def.Id = new CIdentifier(PersonKindClasificationDefGuid);
                    def.Name = PersonKindClasificationDefName;
                    def.Description = PersonKindClasificationDefDescr;
                    // Each install gives the definition a new random user GUID, while its Id stays
                    // the fixed definition GUID.
                    def.UserGuid = Guid.NewGuid();
                    // Owner and application are both set to the application instance id.
                    def.Owner = def.Application = FApplication.InstanceId;//globalny

                    def.DimensionsIds = new List<IIdentifier>(new IIdentifier[] { dimIdU, dimIdE, dimIdC });

                    res.Check(FClasifications.SaveClasificationDef(def));

                    if (res.Error)
                        return res;

                    //wartości domyślne dla wymiaru
                    Dictionary<IIdentifier, object> classGroupsDefault = new Dictionary<IIdentifier, object>();
                    classGroupsDefault.Add(dimIdU, false);
                    classGroupsDefault.Add(dimIdE, false);
                    classGroupsDefault.Add(dimIdC, false);
                    res.Check(FClasifications.SetDimensionsDefaultValues(def.Id, classGroupsDefault));


                    if (res.Error)
                        return res;

                    // Created only to read its TabPrefix for the classification table prefix.
                    DALExtendedPropAttribute attrib = new DALExtendedPropAttribute();
                    IClasification clas = new CClasification(
                        new CIdentifier(PersonKindClasificationGuid),
                        def,
                        PersonKindClasificationName,
                        PersonKindClasificationDescr,
                        PersonsKindClasificationTypeName,
                        "Persons",
                        string.Empty,
                        false,
                        string.Empty,
                        PersonKindClasificationEntityName, attrib.TabPrefix);
                    res.Check(FClasifications.AddClasification(clas, false));
                    #endregion

                    // Operations are installed last and only after the dictionary and
                    // classification steps.
                    res.Check(_InstallOperations());
                }
            }
            catch (Exception e)
            {
                res.Add(e);
            }
            return res;
        }

        /// <summary>
        /// Aktualizacja modułu.
        /// </summary>
        /// <param name="upgradeParams">Parametry Aktualizacji modułu</param>
        public static IResult Upgrade(IModuleUpgradeParams upgradeParams)
        {
            CResult res = new CResult("Upgrade");
            try
            {
                // During an upgrade to the latest version, the classification's table name is set
                // back to PersonKindClasificationEntityName if it differs, and the classification
                // is saved again.
                if (upgradeParams.UpgradingModuleToLatestVersion)
                {
                    // Należy sprawdzić, czy nie nastąpiła zmiana nazwy Tabeli dla klasyfikacji PersonKindClasification.
                    IClasification clas = null;

                    if (res.Check(FClasifications.GetClasification(new CIdentifier(PersonKindClasificationGuid), out clas)).Error)
                        return res;

                    // A missing classification is skipped without error.
                    if (clas != null && clas.TableName != PersonKindClasificationEntityName)
                    {
                        clas.TableName = PersonKindClasificationEntityName;
                        res.Check(FClasifications.SaveClasification(clas));
                    }
                }

                // An upgrade that passes version 19.0 also installs the anonymization operation.
                if (upgradeParams.UpgradingModuleToVersion(new Version(19, 0)))
                {
                    res.Check(_InstallAnonymizationPermission());
                }
            }
            catch (Exception e)
            {
                res.Add(e);
            }
            return res;
        }


        #endregion

        #region eventy wewnętrzne

        /// <summary>
        /// Cancels every change to an element of the persons dictionary unless this thread has set
        /// m_InternalCall.
        /// </summary>
        private static void elementChangeEventHandler(object sender, CancelElementChangingEventArgs args)
        {
            //Cancel event to disable changing dictionary Persons etc
            if (!m_InternalCall)
                args.CancelEvent(Resource.ErrorCannotModifyPersonFromDict);

        }

        /// <summary>
        /// Ignored in common-data sessions. Adding dictionaries is never cancelled. Deleting or
        /// modifying the persons dictionary is cancelled unless this thread has set m_InternalCall.
        /// </summary>
        private static void dictChangeEventHandler(object sender, CancelDictionaryChangingEventArgs args)
        {
            if (FCommonServer.CurrentSession.CommonDataSessionState == CommonDataState.CommonData)
                return;

            // For an add only the new dictionary exists, so NewDict is used. Deletes and modifies
            // use OldDict.
            IDict dict = args.ChangeType == DataChangeType.Add ? args.NewDict : args.OldDict;
            if (!m_InternalCall && args.ChangeType == DataChangeType.Delete)
            {   // próba usunięcia z poziomu obcego modułu
                if (
                    dict != null
                    && dict.Id.GuidId.Equals(PersonsDictionaryGuid))
                {
                    args.CancelEvent(Resource.ErrorCannotDeleteDict);
                    return;
                }
            }
            else if (!m_InternalCall && args.ChangeType == DataChangeType.Modify)
            {   // próba modyfikacji z poziomu obcego modułu
                if (
                    dict != null
                    && dict.Id.GuidId.Equals(PersonsDictionaryGuid))
                {
                    args.CancelEvent(Resource.ErrorCannotModifyDict);
                    return;
                }
            }

        }

        #endregion

        #region eventy zewnętrzne (związane z DAL.DALEvents)

        /// <summary>
        /// Does nothing before Initialize has found the persons dictionary or while this thread has
        /// set m_InternalCall. Otherwise it cancels, with an empty message, any attribute change
        /// whose element kind GUID matches the persons dictionary's GUID.
        /// </summary>
        private static void FElements_AttributeChanging(object sender, CancelExAttributesChangingEventArgs args)
        {
            if (SessionData.DictPersons == null)
                return;
            if (m_InternalCall)
                return;

            if ((args.ElementKindId != null) && (args.ElementKindId.GuidId == SessionData.DictPersons.Id.GuidId))
                args.CancelEvent(string.Empty);
        }
        #endregion

        #region zarządzanie zmianami

        #region synchronizacja

        /// <summary>
        /// Skips notifications produced by this session, so only changes from other stations are
        /// raised again locally through InvokePersonChanged. The remote origin is attached to the
        /// new event arguments.
        /// </summary>
        private static void _PersonChangedRemotelyEventHandler(object sender, ContextEventArgs args)
        {
            NotificationValue nVal = args.Value as NotificationValue;
            if (nVal != null)
            {
                if (nVal.GeneratedInThisSession) return;
                DataChangedEventArgs val = nVal.Value as DataChangedEventArgs;
                if (val != null)
                    CResult.Verify(InvokePersonChanged(new PersonChangedEventArgs(val)
                    {
                        RemoteNotification =
                            RemoteNotificationInformation.FromNotificationValue(nVal)
                    }));
            }
        }

        // wprowadza kontekst dla powiadomień o zmianie
        private const string GE_CHANGED_PERSON_KEY = "GlobalEvent_FPerson.ChangedPerson_{2b51534b-15b9-4a5a-9ed3-c31dd0cc6c57}";
        // wysłanie powiadomienia dla obserwatorów
        private static void NotifyRemoteServiceOnChangedPerson(PersonChangedEventArgs args)
        {
            // Publishes the change under the same key and notification context that
            // FCommonServer_SessionOpened subscribes to, so other stations receive it in
            // _PersonChangedRemotelyEventHandler. Both strings must stay the same in both places.
            CResult.Verify(
                FContext.SetValue(GE_CHANGED_PERSON_KEY, new DataChangedEventArgs(args), "NotifCtx_{DE6E730D-27D6-4705-A0BA-6E898780CEB2}", new KeyValuePair<string, object>[0]));
        }
        #endregion

        #endregion


        #region IMPLEMENTACJA PersonChanged

        /// <summary>
        /// Event informujący o zmianie osoby
        /// </summary>
        public static event ResultEventHandler<PersonChangedEventArgs> PersonChanged
        {
            // Null handlers are ignored. Adding a handler that is already in the list throws
            // inside the try, and the exception is passed to Verify instead of reaching the
            // subscriber.
            add
            {
                if (value != null)
                {
                    try
                    {
                        lock (SessionData.PersonChangedHandlers)
                        {
                            if (SessionData.PersonChangedHandlers.Contains(value)) throw new PersonHandlerAlreadyRegisteredException();
                            SessionData.PersonChangedHandlers.Add(value);
                        }
                    }
                    catch (Exception exc)
                    {
                        EVRIVIKUtility.Verify(new CResult("RegisterForPersonChanged", exc));
                    }
                }
            }
            // Removing a handler that is not in the list raises a not-registered warning, which is
            // passed to Verify as well. Both accessors lock the per-session list while they check
            // and change it.
            remove
            {
                if (value != null)
                {
                    try
                    {
                        lock (SessionData.PersonChangedHandlers)
                        {
                            if (SessionData.PersonChangedHandlers.Contains(value))
                                SessionData.PersonChangedHandlers.Remove(value);
                            else throw new PersonHandlerNotRegisteredWarning();
                        }
                    }
                    catch (Exception exc)
                    {
                        EVRIVIKUtility.Verify(new CResult("UnregisterForPersonChanged", exc));
                    }
                }
            }
        }
        #endregion

    }
}
