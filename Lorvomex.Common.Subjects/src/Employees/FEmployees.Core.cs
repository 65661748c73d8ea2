/*
 * Starts and stops the employees subject module for a client session, and installs or upgrades its
 * database objects. Initialize takes a lock on SessionData.Initialized and, under an internal
 * permission scope, initializes the modules it depends on. It then registers the employee type
 * with the criteria and conflict services and attaches dictionary, attribute and person change
 * handlers; Deinitialize detaches them and clears the cached state. Both use the SessionData
 * flags, the cached operation ids and the employees dictionary, and Initialize must succeed before
 * the permission request properties carry real operation ids. Install creates the dictionaries,
 * dimensions, classification and operations, and Upgrade later corrects the classification's table
 * name.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Transactions;
using Lorvomex.Common.Application;
using Lorvomex.Common.Criteria;
using Lorvomex.Common.DAL;
using Lorvomex.Common.Defs;
using Lorvomex.Common.Dictionaries;
using Lorvomex.Common.Essets;
using Lorvomex.Common.Conflicts;
using Lorvomex.Common.Licencing;
using Lorvomex.Common.Resources;
using Lorvomex.Common.StructTree.Struct;
using Lorvomex.Common.Subjects.BankingInfos;
using Lorvomex.Common.Subjects.Contacts;
using Lorvomex.Common.Subjects.Persons;
using Lorvomex.Common.UI.Controls;
using Lorvomex.Common.Users;

namespace Lorvomex.Common.Subjects.Employees
{
    public static partial class FEmployees
    {
        /// <summary> PUBLIC: Metoda inicjalizuj¹ca elementy i moduly (interfejsy komunikacji)
        /// statycznie w œrodku instancji klasy na potrzeby sesji klienta. Nale¿y jej
        /// u¿yæ na zakoñczenie po wywo³aniu public static Construct;
        /// Wykonaæ j¹ podczas Logowania /Rejestracji Sesji.
        /// </summary>
        public static IResult Initialize()
        {
            // The in-progress check sits outside the lock, so a call made while another
            // initialization is still running returns the validation result at once and does not
            // wait for the lock.
            var result = EVRIVIKParamsValidator.Validate(FEmployeesResource.FEmployeesInit);
            if (result.Error || SessionData.Initializying.State)
                return result;

            try
            {
                // Double-checked start: the state is tested again inside the lock, so a caller
                // that waited on the lock returns once the first caller has finished and does not
                // register everything a second time.
                lock (SessionData.Initialized)
                {
                    if (SessionData.Initialized.State)
                        return result;
                    // Any Initialize call made while this flag is set returns at the early check
                    // above; the finally block clears it on every exit path.
                    SessionData.Initializying.State = true;

                    // Raw access to the database is needed here. Not using permscope annotated methods here.
                    using (new PermissionScope((PermissionScopeOption)PERMISSION_INTERNAL))
                    {
                        // Each dependent module's outcome is merged into result, and none of these
                        // calls is skipped when an earlier one fails; failures only take effect at
                        // the result.Success gate further down.
                        result.Check(FPersons.Initialize()); // Initializing the FPersons module (s. FPersons.Core)
                        result.Check(FElements.Initialize()); // Initializing the FElements module (s. FElements.Core)
                        result.Check(FContacts.Initialize()); // Initializing the FContacts module (s. FContacts.Core)
                        result.Check(FBankingInfos.Initialize()); // Initializing the FBankingInfos module (s. FBankingInfos.Core)
                        result.Check(FDicts.Initialize()); // Initializing the FDicts module (s. FDicts.Core)
                        result.Check(FRoles.Initialize());
                        // If initialization does not end in the initialized state, the finally
                        // block unregisters these same permission relations.
                        result.Check(FEKOperations.RegisterPermissionRelations(OperationsGuids.All));
                        // Fills SessionData.AccessOperationId, SecurePDOperationId and
                        // ActivityOperationId, which the permission request properties read.
                        result.Check(CheckEmployeesOperations()); // Checking if permissions needed are in database (s. FEmployees)

                        // Maps foreign key constraint names to user-facing messages. This runs
                        // before the success gate, so it happens even when the module checks above
                        // have failed.
                        DALExceptionUserInfo exceptionInfo = new DALExceptionUserInfo("FK_Persons_Employees", SubjectsResource.FK_Persons_Employees_UserInfo);
                        UserInfosUtility.AddDALExceptionUserInfo(exceptionInfo);

                        exceptionInfo = new DALExceptionUserInfo("FK_Elements_Employees", SubjectsResource.FK_Elements_Employees_UserInfo);
                        UserInfosUtility.AddDALExceptionUserInfo(exceptionInfo);

                        // Registration with the entity, criteria, conflict and event services
                        // happens only when every step so far has succeeded.
                        if (result.Success)
                        {
                            result.Add(DALFRegistration.RegisterEntitiesDefault(new DSSubjects()));

                            // The criteria engine gets three callbacks for CEmployee: condition
                            // fields, similar objects and similar object ids.
                            result.Check(Lorvomex.Common.Criteria.FCriteria.RegisterObject(
                                FEmployeesResource.EmployeeObjectName, // Object name
                                typeof(CEmployee), // Object type
                                GetCriterionConditionFields,
                                GetSimilarObjects,
                                GetSimilarObjectsIds));

                            // Registers CEmployee, its data table type and the related-guid,
                            // reader and single-object callbacks for guid agreement.
                            result.Check(Lorvomex.Common.Criteria.FCriteria.RegisterObjectForGuidAgreement(
                                1,
                                FEmployeesResource.EmployeeObjectName, // Object name
                                typeof(CEmployee), // Object type
                                null,
                                typeof(DSSubjects.EmployeesDataTable),
                                GetRelatedGuids,
                                GetEmployeesReader,
                                GetEmployee
                                ));

                            // The conflict service gets the get, save and remove callbacks plus
                            // the table/join and column providers for employees.
                            result.Check(FConflicts.RegisterObject(
                                FEmployeesResource.EmployeeObjectName,
                                typeof(CEmployee),
                                GetEmployee,
                                _SaveEmployee,
                                RemoveEmployee,
                                GetTableAndJoinCriteria,
                                GetConflictColumns
                                ));

                            IDict dictEmployees = null;
                            // Creating cache info, which stores employee dictionary identifier
                            result.Add(_GetEmployeesDictionary(out dictEmployees));
                            // Handlers are attached only when the dictionary lookup succeeded; the
                            // element-changing handler also needs a non-null dictionary.
                            if (result.Success)
                            {
                                // Registering for changing dictionary event
                                if (dictEmployees != null)
                                    result.Add(FElements.RegisterForElementChanging(dictEmployees.Id, elementChangeEventHandler));
                                // AttributeChanging and DictionaryChanging are subscribed even
                                // when dictEmployees is null. Deinitialize detaches
                                // DictionaryChanging and PersonChanging only when
                                // SessionData.DictEmployees is set, and AttributeChanging always.
                                FElements.AttributeChanging += FElements_AttributeChanging;
                                FDicts.DictionaryChanging += dictChangeEventHandler;

                                // Now handling classifications
                                result.Check(InitializeEmployeeClassification());

                                FPersons.PersonChanging += OnPersonChanging;
                            }
                        }
                    }

                    // The state is set inside the lock, so callers that were waiting see the final
                    // state.
                    if (result.Success)
                        SessionData.Initialized.State = true;
                }
            }
            catch (Exception e)
            {
                // Exceptions are folded into the returned result instead of propagating; because
                // the state stays false, the finally block then undoes the permission relations.
                result.Add(e);
            }
            finally
            {
                // Also runs when the early return inside the lock fires. In that case the state is
                // already true, so the relations registered by the earlier successful call are
                // kept.
                if (!SessionData.Initialized.State)
                    // Unregister permission relations
                    FEKOperations.UnregisterPermissionRelations(OperationsGuids.All);
                SessionData.Initializying.State = false;
            }

            return result;
        }

        public static void StaticConstruct()
        {
        }

        /// <summary> PUBLIC: Metoda sprzatajaca elementy i moduly (interfejsy komunikacji)
        /// statycznie w srodku instancji klasy na potrzeby sesji klienta. Nalezy jej 
        /// uzyc na poczatku po wywolaniu public static Construct;
        /// Wykonywana jest podczas Wylogowania ("Un" Registerowania) Sesji.
        /// </summary>
        public static IResult Deinitialize()
        {
            // Unlike Initialize, there is no in-progress check here, so a call made during
            // initialization waits on the same lock.
            var result = EVRIVIKParamsValidator.Validate(FEmployeesResource.FEmployeesDeinit);
            if (result.Error)
                return result;

            try
            {
                lock (SessionData.Initialized)
                {
                    // When the module was never initialized, nothing is unregistered, but the
                    // finally block still clears the cached ids and flags.
                    if (SessionData.Initialized.State == false)
                        return result;

                    // Unregister permission relations
                    FEKOperations.UnregisterPermissionRelations(OperationsGuids.All);

                    result.Check(DeinitializeEmployeeClassification());

                    if (SessionData.DictEmployees != null)
                    {
                        // Uses the cached dictionary id, so this must happen before the finally
                        // block sets SessionData.DictEmployees to null.
                        result.Add(FElements.UnregisterFromElementChanging(SessionData.DictEmployees.Id, elementChangeEventHandler));
                        FDicts.DictionaryChanging -= dictChangeEventHandler;
                        FPersons.PersonChanging -= OnPersonChanging;
                    }

                    FElements.AttributeChanging -= FElements_AttributeChanging;

                    // The state is cleared only when no exception occurred above; after an
                    // exception it stays true, while the cached ids below are cleared anyway.
                    SessionData.Initialized.State = false;
                }
            }
            catch (Exception e)
            {
                result.Add(e);
            }
            finally
            {
                // Runs on every exit. Afterwards the permission request properties are built from
                // null operation ids until the next successful Initialize.
                m_InternalCall = false;
                SessionData.DictEmployees = null;
                SessionData.AccessOperationId = null;
                SessionData.SecurePDOperationId = null;
                SessionData.ActivityOperationId = null;
            }

            return result;
        }

        /// <summary>
        /// Gets the employees element kind by KartGuid and creates it when it is missing: the name
        /// comes from resources, the shortcut is the guid's string form, the id is the fixed guid
        /// and the owner is "CMN". After a successful save, warnings of type
        /// ElementKindNotFoundWarning are removed from result, so creating the kind does not leave
        /// a not-found warning behind.
        /// </summary>
        internal static IResult _GetEmployeesEK(out IIdentifier ekindId)
        {
            ekindId = null;

            CResult result = new CResult("_GetEmployeesEK");
            IElementKind ekind = null;

            // A failed lookup returns with ekindId still null.
            if (!result.Check(FElementKind.GetElementKindByGuid(KartGuid, out ekind)).Success)
                return result;

            if (ekind == null)
            {
                result.Check(FElementKind.NewElementKind(out ekind));
                if (!result)
                    return result;

                ekind.Name = FEmployeesResource.KartName;
                ekind.Shortcut = KartGuid.ToString();
                ekind.Id.GuidId = KartGuid;
                ekind.Owner = "CMN";

                result.Check(FElementKind.SaveElementKind(ekind));

                if (result.Success)
                    result.RemoveWarning(result.GetWarnings(true, typeof(ElementKindNotFoundWarning)));
            }

            // ekindId is assigned even when saving the new kind reported an error; both callers
            // test result.Success before they use it.
            ekindId = ekind.Id;
            return result;
        }

        internal static IResult _InstallOperations()
        {
            // Builds the Access, SecurePD and Activity operations, each identified by its fixed
            // guid and shortcut-named by that guid's string. If the element kind is not secured
            // yet, the kind is secured with all three operations under the all-data set; otherwise
            // the operations are only added to it.
            CResult result = new CResult("_InstallOperations");
            // Common-data and CD sessions skip operation installation and checking, and return
            // success without touching permissions.
            if (FCommonServer.CurrentSession.CommonDataSessionState == CommonDataState.CommonData ||
                FCommonServer.CurrentSession.CD)
                return result;
            // Operation installation needs the element kind, which is created here when it does
            // not exist yet.
            IIdentifier id = null;
            result.Check(_GetEmployeesEK(out id));
            if (!result.Success)
                return result;
            IList<IOperation> operations = new List<IOperation>();
            COperation operation = new COperation();
            operation.Id.GuidId = OperationsGuids.Access;
            operation.Shortcut = OperationsGuids.Access.ToString();
            operation.Name = FEmployeesResource.AccessOperation;
            operation.Description = FEmployeesResource.AccessOperationDsc;
            operations.Add(operation);
            operation = new COperation();
            operation.Id.GuidId = OperationsGuids.SecurePD;
            operation.Shortcut = OperationsGuids.SecurePD.ToString();
            operation.Name = FEmployeesResource.SecurePDOperation;
            operation.Description = FEmployeesResource.SecurePDOperationDsc;
            operations.Add(operation);
            operation = new COperation();
            operation.Id.GuidId = OperationsGuids.Activity;
            operation.Shortcut = OperationsGuids.Activity.ToString();
            operation.Name = FEmployeesResource.ActivityOperation;
            operation.Description = FEmployeesResource.ActivityOperationDsc;
            operations.Add(operation);
            bool secured = false;
            // If this check itself fails, secured stays false and the securing path is taken.
            result.Add(FPermissions.IsElementKindAlreadySecured(id, out secured));
            if (!secured)
                result.Add(FPermissions.SecureElementKind(id,
                    FEssets.AllDataSetName,
                    "",
                    operations));
            else
                result.Add(FEKOperations.AddOperation(operations.ToArray(), id));
            return result;
        }

        /// <summary>
        /// Install recognised classification: Employees.
        /// </summary>
        public static IResult Install(IModuleInstallParams installParams)
        {
            // Runs only when the target database version is at least the first common database
            // version; otherwise it returns an empty, successful result.
            CResult result = new CResult("Install");

            try
            {
                if (installParams.TargetVersion.Version >= FDALUpgrader.FirstCommonDatabaseVersion)
                {
                    // Raw access to the database is needed here. Not using permscope annotated methods here.
                    using (new PermissionScope((PermissionScopeOption)PERMISSION_INTERNAL))
                    {
                        // Installing employees dictionary
                        IDict employeeDictionary;
                        // Without the employees dictionary nothing else is installed.
                        result.CheckAndVerify(_InstallEmployeesDictionary(out employeeDictionary));
                        if (!result.Success)
                            return result;

                        IDict dictZnacznikPr = new CDict(Dict_ZnacznikPr_Guid, Dict_ZnacznikPr_Shortcut, Dict_ZnacznikPr_Name,
                            "CMN", new IExAttribute[0]);
                        dictZnacznikPr.EditableInUI = false;
                        // The three dictionaries are saved without checking each one, and the
                        // dimensions are added even when a save failed; the combined result is
                        // tested only once all six calls have run.
                        result.Check(FDicts.SaveDict(dictZnacznikPr));

                        IDict dictRodzajPr = new CDict(Dict_RodzajPr_Guid, Dict_RodzajPr_Shortcut, Dict_RodzajPr_Name,
                            "CMN", new IExAttribute[0]);
                        dictRodzajPr.EditableInUI = false;
                        result.Check(FDicts.SaveDict(dictRodzajPr));

                        IDict dictKatalogPr = new CDict(Dict_KatalogPr_Guid, Dict_KatalogPr_Shortcut, Dict_KatalogPr_Name,
                            "CMN", new IExAttribute[0]);
                        dictKatalogPr.EditableInUI = false;
                        result.Check(FDicts.SaveDict(dictKatalogPr));

                        IIdentifier dimensionZnacznikPr;
                        result.Check(FDimensions.AddDimension(Dict_ZnacznikPr_Name, Dict_ZnacznikPr_Shortcut,
                            dim_ZnacznikPr_Guid, dictZnacznikPr.Id, true, out dimensionZnacznikPr));

                        IIdentifier dimensionRodzajPr;
                        result.Check(FDimensions.AddDimension(Dict_RodzajPr_Name, Dict_RodzajPr_Shortcut,
                            dim_RodzajPr_Guid, dictRodzajPr.Id, true, out dimensionRodzajPr));

                        IIdentifier dimensionKatalogPr;
                        result.Check(FDimensions.AddDimension(Dict_KatalogPr_Name, Dict_KatalogPr_Shortcut,
                            dim_KatalogPr_Guid, dictKatalogPr.Id, true, out dimensionKatalogPr));

                        if (!result.Success)
                            return result;

                        // Clasification: Employees
                        IList<IIdentifier> dimensionsForEmployees = new List<IIdentifier>();
                        // The classification definition keeps its dimensions in this order:
                        // marker, kind, catalog.
                        dimensionsForEmployees.Add(dimensionZnacznikPr);
                        dimensionsForEmployees.Add(dimensionRodzajPr);
                        dimensionsForEmployees.Add(dimensionKatalogPr);
                        CClasificationDef employeesDefinition = new CClasificationDef();
                        employeesDefinition.Id = new CIdentifier(EmployeesClasificationDefGuid);
                        employeesDefinition.Name = EmployeesClasificationDefName;
                        employeesDefinition.Description = EmployeesClasificationDefDescr;
                        // A fresh user guid is generated on each install, while the definition id
                        // stays the fixed EmployeesClasificationDefGuid.
                        employeesDefinition.UserGuid = Guid.NewGuid();
                        employeesDefinition.Owner = employeesDefinition.Application = FApplication.InstanceId;
                        employeesDefinition.DimensionsIds = dimensionsForEmployees;
                        result.Check(FClasifications.SaveClasificationDef(employeesDefinition));
                        if (!result.Success)
                            return result;
                        DSSubjects.EmployeesDataTable employeesDatatable = new DSSubjects.EmployeesDataTable();
                        // This attribute instance serves only to supply the default table prefix
                        // to the classification.
                        DALExtendedPropAttribute attribute = new DALExtendedPropAttribute();
                        IClasification employees = new CClasification(new CIdentifier(EmployeesClasificationGuid),
                            employeesDefinition, EmployeesClasificationName, EmployeesClasificationDescr,
                            EmployeesClasificationType, employeesDatatable.TableName, string.Empty, false,
                            string.Empty, EmployeesClasificationEntityName, attribute.TabPrefix);

                        result.Check(FClasifications.AddClasification(employees, true));
                        // Operations are installed last, after the classification has been saved,
                        // and within the same internal permission scope.
                        result.Check(_InstallOperations());
                    }
                }
            }
            catch (Exception ex)
            {
                result.Add(ex);
            }

            return result;
        }

        /// <summary>
        /// Upgrades the employees classification.
        /// </summary>
        public static IResult Upgrade(IModuleUpgradeParams upgradeParams)
        {
            // Acts only when the module is upgraded to its latest version; other upgrade paths
            // return an empty, successful result.
            CResult result = new CResult("Upgrade");

            try
            {
                if (upgradeParams.UpgradingModuleToLatestVersion)
                {
                    // Upgrade clasifications
                    IClasification employees = null;
                    // Upgrade Kadry classification
                    if (result.Check(FClasifications.GetClasification(new CIdentifier(EmployeesClasificationGuid), out employees)).Error)
                        return result;

                    // A classification that is missing is left alone. An existing one is saved
                    // only when its table name differs from the entity name constant, so running
                    // the upgrade again does nothing.
                    if (employees != null && employees.TableName != EmployeesClasificationEntityName)
                    {
                        employees.TableName = EmployeesClasificationEntityName;
                        result.Check(FClasifications.SaveClasification(employees));
                    }

                }
            }
            catch (Exception ex)
            {
                result.Add(ex);
            }

            return result;
        }

        /// <summary>
        /// Gets the access permission request.
        /// </summary>
        /// <value>The access permission request.</value>
        public static PermissionRequest AccessPermissionRequest
        {
            // A new request is built on every read from the id cached by CheckEmployeesOperations.
            // The id is null before a successful Initialize and after Deinitialize.
            get { return new PermissionRequest(SessionData.AccessOperationId); }
        }

        /// <summary>
        /// Gets the secure PD permission request.
        /// </summary>
        /// <value>The secure PD permission request.</value>
        public static PermissionRequest SecurePDPermissionRequest
        {
            get { return new PermissionRequest(SessionData.SecurePDOperationId); }
        }

        /// <summary>
        /// Gets the activity permission request.
        /// </summary>
        /// <value>The activity permission request.</value>
        public static PermissionRequest ActivityPermissionRequest
        {
            get { return new PermissionRequest(SessionData.ActivityOperationId); }
        }

        #region [ Private methods ]

        /// <summary>
        /// In common-data or CD sessions this returns success without setting any operation id, so
        /// the permission request properties then wrap null ids.
        /// </summary>
        private static IResult CheckEmployeesOperations()
        {
            CResult result = EVRIVIKParamsValidator.Validate(FEmployeesResource.FEmployees_CheckEmployeesOperations);

            if (FCommonServer.CurrentSession.CommonDataSessionState == CommonDataState.CommonData ||
                FCommonServer.CurrentSession.CD)
                return result;

            IIdentifier ekindId = null;
            if (!result.Check(_GetEmployeesEK(out ekindId)).Success)
                return result;
            List<IOperation> operations;
            if (!result.Check(FEKOperations.GetAllOperationsForElementKind(ekindId, out operations)).Success)
                return result;
            // Operations are matched by guid; if more than one operation carries the same guid,
            // the last one found wins.
            foreach (IOperation operation in operations)
            {
                if (operation.Id.GuidId == OperationsGuids.Access)
                    SessionData.AccessOperationId = operation.Id;
                if (operation.Id.GuidId == OperationsGuids.SecurePD)
                    SessionData.SecurePDOperationId = operation.Id;
                if (operation.Id.GuidId == OperationsGuids.Activity)
                    SessionData.ActivityOperationId = operation.Id;
            }
            // The ids are checked in the order Access, SecurePD, Activity. Only the first missing
            // one is reported, as both an exception and an info entry, and the rest are not
            // checked.
            if (CIdentifier.IsNullOrEmpty(SessionData.AccessOperationId))
            {
                result.Add(
                    new ObjectNotFoundException(
                        EVRIVIKUtility.FormatString(FEmployeesResource.OperationWithShortcutNotFound,
                            OperationsGuids.Access.ToString())));
                result.AddInfo(
                    EVRIVIKUtility.FormatString(FEmployeesResource.OperationWithShortcutNotFound, OperationsGuids.Access.ToString()));
                return result;
            }
            if (CIdentifier.IsNullOrEmpty(SessionData.SecurePDOperationId))
            {
                result.Add(
                    new ObjectNotFoundException(
                        EVRIVIKUtility.FormatString(FEmployeesResource.OperationWithShortcutNotFound,
                            OperationsGuids.SecurePD.ToString())));
                result.AddInfo(
                    EVRIVIKUtility.FormatString(FEmployeesResource.OperationWithShortcutNotFound, OperationsGuids.SecurePD.ToString()));
                return result;
            }
            if (CIdentifier.IsNullOrEmpty(SessionData.ActivityOperationId))
            {
                result.Add(
                    new ObjectNotFoundException(
                        EVRIVIKUtility.FormatString(FEmployeesResource.OperationWithShortcutNotFound,
                            OperationsGuids.Activity.ToString())));
                result.AddInfo(
                    EVRIVIKUtility.FormatString(FEmployeesResource.OperationWithShortcutNotFound, OperationsGuids.Activity.ToString()));
                return result;
            }
            return result;
        }

        #endregion

        #region [ Internal methods ]

        /// <summary>
        /// A new employee will be created.
        /// </summary>
        /// <remarks>
        /// If the elementGuid is empty than it will be generated automatically.
        /// Otherwise the new element will be raised by the supplied guid value.
        /// </remarks>
        private static IResult _AddEmployeeElement(IIdentifier employeeId, Guid elementGuid, Guid personGuid,
            bool employeeActive, string uniqueCode, string accountNo, IExAttribute[] extAttributes, out IElement element)
        {
            // Null inputs are turned into empty values before they are used: a null code becomes
            // an empty string and null attributes become an empty array.
            element = null;

            if (uniqueCode == null)
                uniqueCode = string.Empty;
            if (extAttributes == null)
                extAttributes = new IExAttribute[0];

            CResult result = new CResult(FEmployeesResource.AddEmployee);
            // m_InternalCall stays true for the whole dictionary lookup and save, and the finally
            // block sets it back to false on every exit, including the early returns.
            m_InternalCall = true;
            try
            {
                IDict dictEmployees = null;
                result.Check(GetEmployeesDictionary(out dictEmployees));
                if (!result.Success)
                    return result;

                // With an empty code, the employee id's guid string is used as both shortcut and
                // title. For example, an employee id with GuidId g and code "" gives an element
                // whose shortcut and title are g.ToString().
                if (string.IsNullOrEmpty(uniqueCode))
                    uniqueCode = employeeId.GuidId.ToString();

                // Guid.Empty means "generate"; any other guid becomes the new element's id as
                // given.
                if (elementGuid == Guid.Empty)
                    elementGuid = Guid.NewGuid();

                // The element's kind is the employees dictionary id, and accountNo fills the
                // account slot.
                CElement employee = new CElement(new CIdentifier(elementGuid), uniqueCode, uniqueCode, employeeActive,
                    accountNo, string.Empty, extAttributes, dictEmployees.Id);

                // The returned result converts to bool here, and element stays null unless the
                // save succeeded.
                if (!result.Check(FElements.SaveElement(employee)))
                    return result;

                element = employee;
            }
            finally
            {
                m_InternalCall = false;
            }
            return result;
        }

        private static IResult _AddEmployeeElement(IEmployee employee, bool usePassedElement)
        {
            CResult result = new CResult(FEmployeesResource.AddEmployee);
            // m_InternalCall is set as in the other overload and cleared in finally on every exit.
            m_InternalCall = true;
            try
            {
                IDict dictEmployees = null;
                result.Check(GetEmployeesDictionary(out dictEmployees));
                if (!result.Success)
                    return result;

                // Overriding element data from the employee
                if(usePassedElement)
                {
                   employee.Element.ElementKind = dictEmployees.Id;
                   employee.Element.Shortcut = employee.StringIdent;
                    employee.Element.Shortcut = employee.StringIdent;
                    employee.Element.Title = employee.StringIdent;
                    result.Check(FElements.SaveElement(employee.Element));
                    return result;
                }


                IExAttribute[] extAttributes;
                if (usePassedElement && employee.Element.ExtendedAttributes != null)
                    extAttributes = employee.Element.ExtendedAttributes;
                else
                    extAttributes = new IExAttribute[0];

                // Reaching here means usePassedElement is false, so extAttributes is the empty
                // array. The new element keeps the guid of employee.Element, which must therefore
                // be non-null, and it is created active with an empty account.
                CElement element = new CElement(new CIdentifier(employee.Element.Id.GuidId), employee.StringIdent,
                    employee.StringIdent, true, string.Empty, string.Empty, extAttributes, dictEmployees.Id);

                if (!result.Check(FElements.SaveElement(element)))
                    return result;
                if (!result.Success)
                    return result;
                // employee.Element is replaced only after the save succeeded; on failure the
                // employee keeps its old element.
                employee.Element = element;
            }
            finally
            {
                m_InternalCall = false;
            }
            return result;
        }

        #endregion
    }
}
