/*
 * Deletes employees and manages the employee dictionary and the events around them. Public entry
 * points validate their parameters, call Initialize, take the firm-logged-on state lock and
 * delegate to private workers that build DAL requests. Removal runs as one transaction: it asks
 * CanChangeEmployee for a veto, deletes the employee's elements and row, then its main element and
 * then its person. It raises EmployeeChanged only after that transaction scope has closed. Several
 * handlers cancel changes to element, attribute, dictionary and person data that other modules
 * start. They let through the steps this code runs itself, which it marks with m_InternalCall and
 * SessionData.JustRemovingPersonId. Handler lists and the cached dictionary live in SessionData
 * and are shared by every method here.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Data;
using System.Linq;
using Lorvomex.Common.Defs;
using Lorvomex.Common.Subjects.Employees;
using Lorvomex.Common.DAL;
using Lorvomex.Common.Subjects.Persons;
using Lorvomex.Common.StructTree.Struct;
using Lorvomex.Common.Criteria;
using Lorvomex.Common.Users;
using Lorvomex.Common.Dictionaries;
using Lorvomex.Common.Application;
using Lorvomex.Common.Essets;

namespace Lorvomex.Common.Subjects.Employees
{
	public static partial class FEmployees
	{
		#region implementacja klasy FEmployees

        ///<param name="ExAttrName">Nazwa atrybutu szczególnego</param>
        ///<param name="ExAttrValue">Wartość atrybutu szczególnego</param>
        ///<param name="AppReferencedOnly">W przypadku znalezienia kilkukrotnego atrybutu szczególnego z taką samą nazwą i datą, czy ustawić wartość tylko w najlepszym</param>
        ///<param name="employeesIds">Identyfikatory pracowników. Jeżeli zostanie przekazany null identyfikatory wszystkich pracowników zostaną użyte</param>
        /// <param name="conditions">Warunki filtrujące na pracownikach. Warunki muszą dotyczyć tablicy Employees.</param>
        private static IResult _SetExAttribsValuesForManyEmployees(string ExAttrName, string ExAttrValue,
            bool AppReferencedOnly, IEnumerable<IIdentifier> employeesIds, params ICondition[] conditions)
        {
            // Validation has only the resource name and no parameter validators; its result is
            // carried on and the update is attempted regardless.
            CResult Result = EVRIVIKParamsValidator.Validate(FEmployeesResource.SetExAttribsValuesForManyEmployees);

            try
            {
                DSSubjects ds = new DSSubjects();

                ICondition[] preparedConditions;
                // The caller's conditions are mapped onto the columns of this dataset instance, so
                // they can be used as the WHERE part of the update request.
                DALMaker.ReferConditionsColumns(ds, conditions, out preparedConditions);

                CCondition condEmployeesToUpdate = null;

                // With a null id list there is no employee restriction; only the caller's
                // conditions limit the rows.
                if (employeesIds != null)
                {
                    var guids = new List<Guid>();
                    var ids = new List<int>();
                    // The -1 seed keeps the IN list non-empty even when every identifier is
                    // global. Example: ids 5 and 7 plus one global G give Id IN (-1, 5, 7) OR Guid
                    // IN (G).
                    ids.Add(-1);
                    foreach (var identifier in employeesIds)
                        if (identifier.Kind.HasFlag(IdentifierKind.Global))
                            guids.Add(identifier.GuidId);
                        else
                            ids.Add(identifier.IntId);
                    // Identifiers with the Global flag match only by Guid; all others match only
                    // by their integer Id.
                    condEmployeesToUpdate = new CCondition(ds.Employees.IdColumn, SSOperationType.In, ids);
                    // The Guid clause is added only when at least one global identifier was given,
                    // and it is joined by OR so either form selects the row.
                    if(guids.Count>0)
                        condEmployeesToUpdate = new CCondition(new ICondition[]{condEmployeesToUpdate,new CCondition(SSLogic.Or,ds.Employees.GuidColumn,SSOperationType.In,guids)});
                }

                // Warunek do wyróżnienia wierszy pracowników, których atrybuty zostaną zaktualizowane
                ICondition[] condExAttToUpdate = employeesIds != null ? new ICondition[] {condEmployeesToUpdate} : new ICondition[] {};

                // złączenia w zapytaniu
                IJoinCriteria[] joinCriteria = new List<IJoinCriteria>
                {
                    new CJoinCriteria(ds.Employees.MainElementColumn, ds.Elements.GuidColumn, SSJoinType.LeftInner, condExAttToUpdate),
                    new CJoinCriteria(ds.Elements.ElementIdColumn, ds.ElementExAttributes.ElementIdColumn, SSJoinType.LeftInner,
                                        new CCondition(
                                            ds.ElementExAttributes.NameColumn, ExAttrName)),
                    new CJoinCriteria(ds.Employees.PersonGuidColumn, ds.Persons.GuidColumn, SSJoinType.LeftInner),
                    new CJoinCriteria(ds.Persons.ContactGuidColumn, ds.Contacts.GuidColumn, SSJoinType.LeftOuter),
                    new CJoinCriteria(ds.Contacts.MainPostOfficeAddressColumn, ds.PostOfficeAddresses.GuidColumn, SSJoinType.LeftOuter),
                    new CJoinCriteria(ds.Contacts.MainTeleITContactColumn, ds.TeleItContacts.GuidColumn, SSJoinType.LeftOuter)
                }.ToArray();


                // aktualizacja atrybutu szczególnego
                IUpdateItem[] updateItems = new List<IUpdateItem>
                {
                    new CUpdateColumn(ds.ElementExAttributes.StringValueColumn, ExAttrValue)
                }.ToArray();

                // Every table that takes part in the joins is listed in the select items, so the
                // request covers the whole joined set.
                IResultColumn[] selectItems = DALMaker.MakeSelectItems(new DataTable[] {
					                                ds.Elements,
					                                ds.ElementExAttributes,
					                                ds.Employees,
					                                ds.Persons,
					                                ds.Contacts,
					                                ds.TeleItContacts,
					                                ds.PostOfficeAddresses });
                
                IDALResult executionResult;
                // The update writes ExAttrValue into StringValue of those element attribute rows
                // that the joins reach. That means attributes named ExAttrName on the main
                // elements of matching employees. AppReferencedOnly does not reach the request.
                executionResult = DALFExec.ExecuteCmd(new CDALUpdateRequest(ds.ElementExAttributes, updateItems,
                    selectItems, joinCriteria, preparedConditions, null, null, null, ResultSetModifiers.None));

                Result.Check(executionResult);
            }
            catch (Exception e)
            {
                // Exceptions are recorded in the result and not rethrown, so callers only need to
                // inspect the returned IResult.
                Result.Add(e);
            }

		    return Result;
		}

		#region pracownik

		#region usuwanie pracownika

		/// <summary>
		/// Usuwa dane pracownika ze wskazanej jednostki. Funkcja powoduje usunięcie zawartości w 
		/// elemencie pracownika ze wszystkimi elementami podrzędnymi.
		/// </summary>
		/// <param name="employee">Usuwany pracownik.</param>
		[Obsolete("Używać RemoveEmployee(IIdentifier)")]
		public static IResult	RemoveEmployee(IEmployee employee)
		{ return RemoveEmployee(employee.Id); }

		/// <summary>
		/// Usuwa pracownika
		/// </summary>
		/// <param name="employeeId">identyfikator związku pracownika</param>
        private static IResult _RemoveEmployee(IIdentifier employeeId)
        {
            // Internal worker behind RemoveEmployee. It assumes the parameter checks and the
            // common-data check have already passed.
            CResult Result = new CResult(FEmployeesResource.RemoveEmployee);

            try
            {
                using (FApplication.AcquireStateLockIf(ApplicationState.FirmLoggedOn))
                {
                    DSSubjects.EmployeesDataTable employeesTable = new DSSubjects.EmployeesDataTable();

                    IResult executionResult;
                    // The employee is read by integer Id or by Guid, whichever the identifier
                    // carries, into a standalone table. That table is later used to save the
                    // delete.
                    executionResult = DALFExec.ExecuteCmd(DALMaker.MakeReadRequest(employeesTable,
                                                              DALMaker.MakeIdentifierCondition(employeeId,
                                                                                               employeesTable.
                                                                                                   IdColumn,
                                                                                               employeesTable.
                                                                                                   GuidColumn)));

                    if (!Result.Check(executionResult))
                        return Result;

                    // A missing employee is reported as a warning plus an info message, not as an
                    // error, and nothing is deleted.
                    if (employeesTable.Rows.Count == 0)
                    {
                        var e = new EmployeeNotFoundWarning(employeeId);
                        Result.Add(e);
                        Result.AddInfo(e.Message);
                        return Result;
                    }

                    IDictionary<IIdentifier, IIdentifier> RelatedPersons = new Dictionary<IIdentifier, IIdentifier>();

                    // These scopes allow person and element deletions for the duration of the
                    // removal, because this routine deletes both the person and the element tree.
                    using (new CanChangeScope(typeof(FPersons), DataChangeType.Delete))
                    {
                        using (new CanChangeScope(typeof(Lorvomex.Common.StructTree.Struct.FElements),
                                                  DataChangeType.Delete))
                        {
                            // Everything inside this scope commits only if trans.Complete is
                            // reached. Any early return leaves the transaction uncompleted.
                            using (TransScope trans = new TransScope())
                            {
                                DSSubjects.EmployeesRow row = (DSSubjects.EmployeesRow) employeesTable.Rows[0];
                                IIdentifier employeeIdentifier = new CIdentifier(row.Id, row.Guid);

                                //Jeżeli został podany tylko identyfikator liczbowy, to zastąpić go pełnym identyfikatorem
                                if (employeeId.GuidId == Guid.Empty && employeeId.IntId == row.Id)
                                    employeeId = employeeIdentifier;

                                // sprawdzenie, czy można usunąć pracownika
                                if (!Result.Check(CanChangeEmployee(
                                    new CancelEmployeeChangingEventArgs(employeeIdentifier, DataChangeType.Delete))))
                                    return Result;

                                IIdentifier personId = new CIdentifier(row.PersonGuid);

                                // The person is remembered now, because the employee row that
                                // links to it is deleted below.
                                RelatedPersons.Add(employeeIdentifier, personId);

                                // Child elements go first. The employee row and its main element
                                // are removed only after this step succeeds.
                                if (Result.Check(_RemoveEmployeesElements(employeeId)).Error)
                                    return Result;

                                // The main element Guid is read before Delete, because a deleted
                                // DataRow no longer exposes its current values.
                                var mainElementGuid = row.MainElement;
                                row.Delete();
                                Result.Check(DALFExec.ExecuteCmd(DALMaker.MakeRequest("EVRIVIKReservedCommandSave",
                                                                                      employeesTable)));
                                // When the save failed, a foreign-key conflict is turned into a
                                // more specific result and returned in place of the general one.
                                if (!Result)
                                {
                                    var conflict = UserInfosUtility.
                                        AnalyzeDALSaveFKConstraintException(Result);
                                    if (conflict != null)
                                        return conflict;
                                }
                                // While this flag is set, elementChangeEventHandler and
                                // FElements_AttributeChanging return at once. That lets the main
                                // element go without their veto, and the finally block always
                                // clears the flag again.
                                m_InternalCall = true;
                                try
                                {
                                    if (Result.Check(
                                        Lorvomex.Common.StructTree.Struct.FElements.RemoveElement(
                                            new CIdentifier(mainElementGuid))).Error)
                                        return Result;
                                }
                                finally
                                {
                                    m_InternalCall = false;
                                }

                                // The person is removed only after the employee and its elements
                                // succeeded, inside the same transaction.
                                if (Result.Success)
                                {
                                    var res = new CResult("Usuwanie osoby");
                                    foreach (var p in RelatedPersons.Values)
                                    {
                                        // Marking the person as being removed makes
                                        // OnPersonChanging skip its check. Otherwise it would
                                        // cancel deleting a person classified as an employee.
                                        SessionData.JustRemovingPersonId = p;
                                        res.Check(FPersons.RemovePerson(p));
                                        SessionData.JustRemovingPersonId = null;
                                    }
                                    Result.Check(res);
                                }


                                if (Result.Success)
                                    trans.Complete();
                            }

                            // The changed event is raised after the transaction scope is disposed
                            // and only on success, so subscribers never hear of a removal that was
                            // rolled back.
                            if (Result)
                                InvokeEmployeeChanged(new EmployeeChangedEventArgs(employeeId,
                                DataChangeType.Delete));


                        }
                    }
                }
            }
            catch (Exception e)
            {
                Result.Add(e);
            }
            return Result;
        }

		/// <summary>
		/// Usuwa pracownika
		/// </summary>
		[Obsolete("Używaj metody RemoveEmployee(IIdentifier employeeId)")]
		[ObsoleteFrom("12.0.31.0")]
		public static IResult RemoveEmployee(IIdentifier employeeId, ObjectRemoveMode removeMode, out DataChangeType changeType)
		{
			// changeType is always Delete and removeMode is not used; the call only forwards to
			// the current overload.
			changeType = DataChangeType.Delete;
			return RemoveEmployee(employeeId);
		}

		/// <summary>
		/// Usuwa dane pracownika.
		/// </summary>
		/// <param name="employeeId">identyfikator pracownika</param>
		public static IResult RemoveEmployee(IIdentifier employeeId)
		{
			// An empty identifier fails validation, so no database work is started for it.
			CResult Result = EVRIVIKParamsValidator.Validate(FEmployeesResource.RemoveEmployee, new CParamValidator("employeeId", employeeId, null, CIdentifier.Empty));
			if (!Result.Success) return Result;
			
			//użyte wewnątrz
			Result.Check(Initialize());
			if (!Result.Success) return Result;

			// Fills in the employee's Guid if needed. A not-found warning ends the call here with
			// the warning in the result, just as an error does.
			Result.Check(_SupplyEmployeeGuid(employeeId, true));
			if (Result.Error || Result.HasWarnings(false,typeof(EmployeeNotFoundWarning)))
				return Result;

			try
			{
                using (FApplication.AcquireStateLockIf(ApplicationState.FirmLoggedOn))
                {
                    // During replication the common-data check is skipped, so replicated deletions
                    // go through in every session state.
                    if (!ReplicationScope.ReplicationInProgress)
                    {
                        // sprawdzenie, czy istnieją referencje do danych wspólnych
                        if (FCommonServer.CurrentSession.CommonDataSessionState ==
                            CommonDataState.WithCommonData ||
                            FCommonServer.CurrentSession.CommonDataSessionState == CommonDataState.CommonData)
                        {
                            // The removal is refused while the session works with or on common
                            // data.
                            Result.Add(new CannotDeleteWithCommonDataException("pracownika"));
                            return Result;
                        }
                    }
                    Result.Check(_RemoveEmployee(employeeId));
                }
			}
			catch (Exception e)
			{
				Result.Add(e);
				Result.AddInfo(EVRIVIKUtility.FormatString(SubjectsResource.CannotExe, FEmployeesResource.RemoveEmployee));
			}

			return Result;
		}
        #endregion usuwanie pracownika

        #region słownik pracowników

        /// <summary>
        /// Pobranie słownika pracowników. Jeżeli słownik nie istnieje w bazie danych, zostaje zainstalowany.
        /// </summary>
        /// <param name="employeesDict"></param>
        private static IResult _GetEmployeesDictionary(out IDict employeesDict)
        {
            // The out value is null until a dictionary is obtained, so early error returns hand
            // back null.
            employeesDict = null;
            CResult result = new CResult(FEmployeesResource.GetEmployeesDictionary);

            var _employeesDictGuid = EmployeesDictGuid;
            // sprawdzanie czy słownik został już pobrany w sesji
            if (SessionData.DictEmployees != null)
            {
                employeesDict = new CDict(SessionData.DictEmployees);
                return result;
            }

            // sprawdzanie czy rodzaj o podanym identyfikatorze istnieje w bazie danych
            bool exists;
            // A failed existence check ends the call with employeesDict still null.
            result.Add(FDicts.DictionaryExists(_employeesDictGuid, out exists));
            if (!result.Success)
                return result;

            // jeżeli podany rodzaj istnieje, jego pobranie z bazy danych, 
            if (exists)
            {
                IDict dict;
                result.Add(FDicts.GetDictByGuid(_employeesDictGuid, out dict));
                if (result.Error) return result;
                // GetDictByGuid may succeed yet yield null. That is treated as a missing
                // dictionary with an error and an info message.
                if (dict == null)
                {
                    result.Add(new ObjectNotFoundException(FEmployeesResource.EmployeesDictNotFound));
                    result.AddInfo(FEmployeesResource.EmployeesDictNotFound);
                    return result;
                }
                SessionData.DictEmployees = dict;
            }
            // w przeciwnym wypadku jego zainstalowanie w bazie danych oraz zapamiętanie w danych sesji
            else
            {
                // Installation runs only when the dictionary is absent from the database, so later
                // sessions load it rather than create it again.
                result.Add(_InstallEmployeesDictionary(out employeesDict));
                if (result.Success)
                {
                    // The saved dictionary must keep the fixed employees Guid. A mismatch throws,
                    // and the session cache is not set.
                    if (!employeesDict.Id.GuidId.Equals(_employeesDictGuid))
                        throw new CannotCreateException();

                    SessionData.DictEmployees = employeesDict;
                }
            }
            // Callers receive a new CDict built from the cached object, not the cached instance
            // itself.
            employeesDict = new CDict(SessionData.DictEmployees);
            return result;
        }

        /// <summary>
        /// Instaluje słownik pracowników w bazie danych
        /// </summary>
        private static IResult _InstallEmployeesDictionary(out IDict employeesDict)
        {
            CResult result = new CResult("Instalowanie słownika pracowników");

            DSSubjects ds = new DSSubjects();
            DSSubjects.EmployeesDataTable employeesTable = ds.Employees;
            DSSubjects.EmployeesElementsDataTable employeesElementsTable = ds.EmployeesElements;

            // The dictionary is created under the fixed employees Guid with no extra attributes;
            // dictName serves as both names.
            employeesDict = new CDict(EmployeesDictGuid, 
                                dictName, dictName, "CMN", new ReadOnlyCollection<IExAttribute>(new List<IExAttribute>()));

            // The base table is Employees and the relation table is EmployeesElements. The
            // dictionary is marked as having an account and as not logging changes.
            employeesDict.BaseTableName = employeesTable.TableName;
            employeesDict.RelationTableName = employeesElementsTable.TableName;
            employeesDict.ChangesLogged = false;
            employeesDict.HasAccount = true;

            result.Add(FDicts.SaveDict(employeesDict));
            return result;
        }

        /// <summary>
        /// Pobranie rodzaju słownika pracowników  
        /// Element rodzaju o podanym identyfikatorze jest tworzony w czasie instalacji bazy danych.
        /// </summary>
        public static IResult GetEmployeesDictionary(out IDict employeesDict)
        {
            employeesDict = null;

            CResult Result = EVRIVIKParamsValidator.Validate(FEmployeesResource.GetEmployeesDictionary);
            if (!Result.Success) return Result;

            //użyte wewnątrz
            Result.Check(Initialize());
            if (!Result.Success) return Result;

            try
            {
                using (FApplication.AcquireStateLockIf(ApplicationState.FirmLoggedOn))
                {
                    // Append is used here, while most calls in this file use Check, to merge the
                    // worker's result into the public one.
                    Result.Append(_GetEmployeesDictionary(out employeesDict));
                }
            }
            catch (Exception e)
            {
                Result.Add(e);
            }
            return Result;
        }

        /// <summary>
        /// Id słownika pracowników
        /// </summary>
        /// <param name="id"></param>
        public static IResult GetEmployeesDictId(out IIdentifier id)
        {
            id = null;

            CResult Result = EVRIVIKParamsValidator.Validate(FEmployeesResource.GetEmployeesDictionary);
            if (!Result.Success) return Result;

            //użyte wewnątrz
            Result.Check(Initialize());
            if (!Result.Success) return Result;

            try
            {
                using (FApplication.AcquireStateLockIf(ApplicationState.FirmLoggedOn))
                {
                    // The Id is read from the session cache; this method does not load the
                    // dictionary. Any exception is recorded in the result.
                    id = SessionData.DictEmployees.Id;
                }
            }
            catch (Exception e)
            {
                Result.Add(e);
            }
            return Result;
        }

        #endregion ennd słownika

		#endregion pracownik

		#region zdarzenia

		#region zmiany elementu

		/// <summary>
		/// Vetoes element changes it is notified of, unless this code is itself removing an element
		/// or the change is an in-transaction modification of original data.
		/// </summary>
		private static void elementChangeEventHandler(
			object sender, CancelElementChangingEventArgs args)
		{
            if (m_InternalCall)
                return;

            // A modification inside an open transaction is let through only when OtherThenOriginal
            // is false.
            if (TransScope.Current != null && args.ChangeType == DataChangeType.Modify && !args.OtherThenOriginal)
                return;
            args.CancelEvent(FEmployeesResource.DictModifyForbidden);
        }

        #endregion

        #region modyfikacja Atrybutów szczególnych

        private static void FElements_AttributeChanging(object sender, CancelExAttributesChangingEventArgs args)
        {
            // Until the employee dictionary is cached there is nothing to protect, so every
            // attribute change is allowed.
            if (SessionData.DictEmployees == null) return;
            if (m_InternalCall) return;

            // Attribute changes on elements whose kind is the employee dictionary are cancelled,
            // with an empty reason.
            if (args.ElementKindId != null && args.ElementKindId.GuidId == SessionData.DictEmployees.Id.GuidId)
                args.CancelEvent("");
        }

		#endregion

		#region zmiany słownika

		private static void dictChangeEventHandler(
			object sender, CancelDictionaryChangingEventArgs args)
		{
            if (m_InternalCall) return;

            // For an Add only the new dictionary exists; for Modify and Delete the old one
            // identifies the target. Without a dictionary there is nothing to check.
            IDict dict = args.ChangeType == DataChangeType.Add ? args.NewDict : args.OldDict;
            if (dict == null) return;

            // przypadek usuwania
            if (args.ChangeType == DataChangeType.Delete)
            {
                if (dict.Id.GuidId.Equals(new Guid(FEmployeesResource.EmployeesDict_Guid)))
                    args.CancelEvent(FEmployeesResource.dictRemovingForbidden);
                else if (dict.Id.GuidId.Equals(Dict_ZnacznikPr_Guid)
                         || dict.Id.GuidId.Equals(Dict_RodzajPr_Guid)
                         || dict.Id.GuidId.Equals(Dict_KatalogPr_Guid))
                    args.CancelEvent(FEmployeesResource.dictRemovingForbidden);
            }
            // przypadek modyfikowania
            else if (args.ChangeType == DataChangeType.Modify)
            {
                if (dict.Id.GuidId.Equals(new Guid(FEmployeesResource.EmployeesDict_Guid)))
                    args.CancelEvent(FEmployeesResource.DictModifyForbidden);
                else if (dict.Id.GuidId.Equals(Dict_ZnacznikPr_Guid)
                         || dict.Id.GuidId.Equals(Dict_RodzajPr_Guid)
                         || dict.Id.GuidId.Equals(Dict_KatalogPr_Guid))
                    args.CancelEvent(FEmployeesResource.dictModyfingForbidden);
            }
        }

		/// <summary>
		/// Stops persons classified as employees from being deleted through the person API. The
		/// person that _RemoveEmployee is removing at that moment is exempt.
		/// </summary>
		private static void OnPersonChanging(object sender, CancelPersonChangingEventArgs e)
        {
            if (e.ChangeType == DataChangeType.Delete)
            {
                // This match is what lets _RemoveEmployee delete the person it is removing, via
                // SessionData.JustRemovingPersonId.
                if (!CIdentifier.IsNullOrEmpty(SessionData.JustRemovingPersonId) &&
                    SessionData.JustRemovingPersonId.CompareTo(e.PersonId) == 0)
                    return;

                Dictionary<string, object> personType;
                // The person-kind classification record maps type names to flags. Only a true
                // EmployeePerson entry cancels; a missing key or false lets the deletion go on.
                CResult res = new CResult(FClasifications.GetRecord(FPersons.PersonKindClasificationId, e.PersonId,
                                           out personType));
                if (personType.ContainsKey(PersonType.EmployeePerson.ToString()))
                {
                    if ((bool)personType[PersonType.EmployeePerson.ToString()])
                        e.CancelEvent(FEmployeesResource.CannotRemoveEmployeePerson);
                }
            }
        }
		#endregion

		#region powiadomienia o zmianie pracownika

        /// <summary>
        /// Subscribers are kept in SessionData rather than in a delegate field, so they are shared
        /// through the session data and guarded by locking the list.
        /// </summary>
        public static event ResultEventHandler<EmployeeChangedEventArgs> EmployeeChanged
        {
            add
            {
                if (value == null) return;
                try
                {
                    lock (SessionData.EmployeeChangedHandlers)
                    {
                        // Registering the same delegate twice or removing an unknown one is not
                        // thrown to the subscriber. The exception is passed to EVRIVIKUtility.Verify
                        // and the handler list is left unchanged.
                        if (SessionData.EmployeeChangedHandlers.Contains(value))
                            throw new EmployeeHandlerAlreadyRegisteredException();
                        SessionData.EmployeeChangedHandlers.Add(value);
                    }
                }
                catch (Exception e)
                {
                    EVRIVIKUtility.Verify(new CResult("RegisterForEmployeeChanged", e));
                }
            }
            // Removing a handler that is not registered raises a warning, which is routed through
            // Verify like the add case.
            remove
            {
                if (value == null) return;
                try
                {
                    lock (SessionData.EmployeeChangedHandlers)
                    {
                        if (SessionData.EmployeeChangedHandlers.Contains(value))
                            SessionData.EmployeeChangedHandlers.Remove(value);
                        else
                            throw new EmployeeHandlerNotRegisteredWarning();
                    }
                }
                catch (Exception e)
                {
                    EVRIVIKUtility.Verify(new CResult("UnregisterForEmployeeChanged", e));
                }
            }
        }

       /// <summary>
       /// Notifies the session's subscribers of a completed employee change. BeginInvoke suggests
       /// asynchronous dispatch, and failures are recorded in the returned result.
       /// </summary>
       private static IResult InvokeEmployeeChanged(EmployeeChangedEventArgs args)
        {
            CResult result = EVRIVIKParamsValidator.Validate("InvokeEmployeeChanged",
                                                        new CParamValidator("args", args));
            // Null args fail validation, and no handler is called.
            if (!result)
                return result;
           
            try
            {
                result.Check(HandlersInvoker.BeginInvoke(SessionData.EmployeeChangedHandlers, null, args));

                #region NotifyRemoteService
                // The remote service is notified only when the args carry no RemoteNotification.
                if (args.RemoteNotification == null)
                    result.Check(HandlersInvoker.BeginInvoke(new List<Delegate>
				                                        {
					                                        new NotifyRemoteServiceOnChangedEmployeeDelegate(
						                                        NotifyRemoteServiceOnChangedEmployee)
				                                        }, args));
                #endregion

                // The typed Added/Modified/Removed handlers run in a scope inheriting the caller's rights. The
                // general EmployeeChanged handlers and the remote notification above do not.
                using (new PermissionScope(PermissionScopeOption.UseInherited))
                {
                    // Only Add, Modify and Delete have typed handler lists; any other change type
                    // reaches just the general handlers.
                    switch (args.ChangeType)
                    {
                        case DataChangeType.Add:
                            result.Check(HandlersInvoker.BeginInvoke(SessionData.AddedEmployeeHandlers, null,
                                                        new AddedEmployeeEventArgs(args.Id)));
                            break;
                        case DataChangeType.Modify:
                            result.Check(HandlersInvoker.BeginInvoke(SessionData.ModifiedEmployeeHandlers, null,
                                                        new ModifiedEmployeeEventArgs(args.Id)));
                            break;
                        case DataChangeType.Delete:
                            result.Check(HandlersInvoker.BeginInvoke(SessionData.RemovedEmployeeHandlers, null,
                                                        new RemovedEmployeeEventArgs(args.Id)));
                            break;
                    }
                }
            }
            catch (Exception e)
            {
                result.Add(e);
            }

            return result;
        }

        #endregion powiadomienia o zmianach pracownika
        
        #region prośby o zmiany pracownika

        #region zmiana pracownika
		/// <summary>
		/// Zdarzenie powstające przed modyfikacją pracownika. 
		/// Dzięki niemu możliwa jest weryfikacja zmian pracownika i odrzucenie operacji lub też dodatkowe działania związane
		/// ze zmianą wartości wzorych pól.
		/// </summary>
		public static event EventHandler<CancelEmployeeChangingEventArgs> EmployeeChanging
        {
            // Registration mirrors EmployeeChanged: a duplicate is rejected through Verify, and
            // the list is locked while checked and changed.
            add
            {
                if (value == null) return;
                try
                {
                    lock (SessionData.EmployeeChangingHandlers)
                    {
                        if (SessionData.EmployeeChangingHandlers.Contains(value))
                            throw new EmployeeHandlerAlreadyRegisteredException();
                        SessionData.EmployeeChangingHandlers.Add(value);
                    }
                }
                catch (Exception e)
                {
                    EVRIVIKUtility.Verify(new CResult("RegisterForEmployeeChanging", e));
                }
            }
            // Unregistering an unknown handler is reported as a warning through Verify and leaves
            // the list unchanged.
            remove
            {
                if (value == null) return;
                try
                {
                    lock (SessionData.EmployeeChangingHandlers)
                    {
                        if (SessionData.EmployeeChangingHandlers.Contains(value))
                            SessionData.EmployeeChangingHandlers.Remove(value);
                        else
                            throw new EmployeeHandlerNotRegisteredWarning();
                    }
                }
                catch (Exception e)
                {
                    EVRIVIKUtility.Verify(new CResult("UnegisterForEmployeeChanging", e));
                }
            }
        }
        #endregion

        #region możliwość zmiany pracownika
        /// <summary>
        /// sprawdzenie czy istnieją przeszkody do zmienienia pracownika
        /// </summary>
        /// <param name="args">Argumenty przeciążonego zdarzenia.</param>
        public static IResult CanChangeEmployee(CancelEmployeeChangingEventArgs args)
        {
            // Public wrapper over the private overload. Handlers there get their own args objects,
            // so the args passed in here are not changed by them.
            CResult result = new CResult("CanChangeEmployee");

            try
            {
                    result.Add(CanChangeEmployee(args.EmployeeId, args.ChangeType));
            }
            catch (Exception e)
            {
                // An exception from the check, such as employee not found or an empty id, becomes
                // an error and also marks args as cancelled with its message.
                result.Add(e);
                args.CancelChange(e.Message);
            }
            finally
            {
                // A result that succeeded while args already reports Cancel still fails, with the
                // reason taken from args. That way a cancellation set by the caller is honoured.
                if (result && args.Cancel)
				{
					result.Add(new EmployeeChangeCancelledException(args.CancelReason, args.EmployeeId, args.ChangeType));
				}
            }
            return result;
        }
        #endregion

        #region wewnetrzny CanChangeEmployee
        /// <summary>
        /// Checks that the employee exists and asks every EmployeeChanging handler in turn. The
        /// first cancellation wins.
        /// </summary>
        private static IResult CanChangeEmployee(IIdentifier employeeId, DataChangeType typeOfChange)
        {
            string msg = string.Empty;
            // The message names the kind of change; a change type not listed leaves it empty.
            switch (typeOfChange)
            {
                case DataChangeType.Add:
                    msg = string.Format(FEmployeesResource.CanChangeDimension, "dodania");
                    break;
                case DataChangeType.Delete:
                    msg = string.Format(FEmployeesResource.CanChangeDimension, "usunięcia");
                    break;
                case DataChangeType.Modify:
                    msg = string.Format(FEmployeesResource.CanChangeDimension, "zmiany istniejącego");
                    break;
            }

            CResult result = new CResult(msg);
            // During replication neither the existence check nor any handler runs, so the result
            // is always a success.
            if (!ReplicationScope.ReplicationInProgress)
            {
                // Only Add may use an empty identifier. For Modify or Delete an empty id, or an
                // employee that cannot be read, throws instead of returning an error.
                if (typeOfChange != DataChangeType.Add)
                {
                    if (!employeeId.Equals(CIdentifier.Empty))
                    {
                        //To nie jest nowy wiersz więc sprawdzam czy w ogóle istnieje
                        IEmployee emp;
                        result.Add(GetEmployee(employeeId, out emp));
                        if (!result || emp == null)
                            throw new EmployeeNotFoundException(employeeId);
                    }
                    else
                        throw new EmployeesGeneralException(FEmployeesResource.EmployeeChangeEmptyIdException);
                }

                // A null handler list means nobody can veto, so the change is allowed.
                if (SessionData.EmployeeChangingHandlers == null)
                    return result;

                foreach (EventHandler<CancelEmployeeChangingEventArgs> handler in SessionData.EmployeeChangingHandlers)
                {
                    // Each handler gets fresh args, so one handler's cancel flag or reason never
                    // leaks into the next.
                    bool cancel = false;
                    string message = string.Empty;
                    // An exception from a handler is swallowed and leaves cancel false, so that
                    // handler does not block the change.
                    try
                    {
                        var handlerArgs = new CancelEmployeeChangingEventArgs(employeeId, typeOfChange);
                        handler(null, handlerArgs);
                        cancel = handlerArgs.Cancel;
                        message = handlerArgs.CancelReason ?? string.Empty;
                    }
                    catch (Exception)
                    {
                    }

                    // The first cancelling handler stops the loop, and later handlers are not
                    // asked. Its reason is used when it gave one, otherwise a generic cancelled
                    // exception is added.
                    if (cancel)
                    {
                        if (message != string.Empty)
                            result.Add(new EmployeeChangeCancelledException(message, employeeId, typeOfChange));
                        else
                            result.Add(new EmployeeChangeCancelledException(employeeId, typeOfChange));
                        return result;
                    }
                }
            }

            return result;
        }
	#endregion
		#endregion
		#endregion zdarzenia
	}
	#endregion implementacja klasy FEmployees

}
