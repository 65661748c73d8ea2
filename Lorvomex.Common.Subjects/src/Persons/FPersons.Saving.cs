using System;
using System.Collections.Generic;
using System.Transactions;
using Lorvomex.Common.Defs;
using Lorvomex.Common.DAL;
using Lorvomex.Common.Subjects.BankingInfos;
using Lorvomex.Common.Subjects.Contacts;
using Lorvomex.Common.StructTree.Struct;
using Lorvomex.Common.Criteria;
using Lorvomex.Common.Application;
using Lorvomex.Common.Conflicts;

namespace Lorvomex.Common.Subjects.Persons
{
	#region FPersons
	/// <summary>
	/// Funkcje operujące na obiektach osób (<see cref="IPerson"/>).
	/// </summary>
	public static partial class FPersons
  {
    /// <summary>Dodaje osobę</summary>
    private static IResult _AddPerson(IPerson person)
    {
      CResult result = new CResult(Resource.FPersons_AddPerson);

      if (result.Check(CanChangePerson(new CancelPersonChangingEventArgs(person, DataChangeType.Add))) == false)
        return result;

      using (TransScope scope = new TransScope())
      {
        // Prepare contact
        if (CContact.IsNullOrEmpty(person.Contact) == false)
        {
          // Jeśli kontakt zawiera dane, ale nie ma Guida to po prostu zapiszemy go i uzupełnimy ContactGuid na podstawie otrzymanego od DAL-a Guida.
          // Jeśli załadowany został obiekt kontaktu a nie samo id, to to oznacza, że kontakt ten może być modyfikowany wyłacznie z 
          // osoby, do której podpięty jest ten kontakt. To znaczy, że nie można modyfikować kontaktu osób z listy w którym może być
          // tylko samo Id (Person.Contact == null). Jeśli udostępni się taką możliwość, to różne osoby powiązane z jedym kontaktem 
          // będą go dowolnie modyfikować. Używany obecnie algorytm omija ten problem, gdyż gdy zapisuje się osobę, kontakt zostanie 
          // skopiowany. Wszystkie osoby zachowają swoje kontakty.
          
          // W szczególnych sytuacjach jednak może być potrzeba zapisania kontaktu w sposób modyfikujący istniejący rekord, a nie tworzący nowy zgodnie z zasadą COW.
          // W takim wypadku należy skorzystać z funkcji FContact.SaveContact. Można to robić nie tylko w kodzie tej funkcji ale także wszędzie indziej.
          result.Check(FContacts.SaveContact(person.Contact));

          if (result.Success == false)
            return result;

          person.ContactId = person.Contact.Id;
        }

        // Prepare banking info
        if (CBankingInfo.IsNullOrEmpty(person.BankingInfo) == false)
        {
          // To co zrobiliśmy z kontaktem wyżej dotyczy ten fragment - czyli bankinginfo.
          result.Check(FBankingInfos.SaveBankingInfo(person.BankingInfo));

          if (result.Success == false)
            return result;

          person.BankingInfoId = person.BankingInfo.Id;
        }

        DSSubjects.PersonsDataTable dsPersons = new DSSubjects.PersonsDataTable();
        DSSubjects.PersonsRow row = dsPersons.NewPersonsRow();

        if (CContact.IsNullOrEmpty(person.Contact))
          row.SetContactGuidNull();
        else
          row.ContactGuid = person.Contact.Id.GuidId;

        if (CBankingInfo.IsNullOrEmpty(person.BankingInfo))
          row.SetBankingInfoGuidNull();
        else
          row.BankingInfoGuid = person.BankingInfo.Id.GuidId;

        // A caller-supplied non-empty Guid is kept, so a person can be added under a known
        // identity; otherwise a fresh Guid is generated.
        if (person.PersonId != null && person.PersonId.GuidId != Guid.Empty)
          row.Guid = person.PersonId.GuidId;
        else
          row.Guid = Guid.NewGuid();

        // An empty UniqueCode falls back to the row Guid without hyphens, 32 hex characters. For
        // example 3f2504e0-4f89-11d3-9a0c-0305e82c3301 becomes 3f2504e04f8911d39a0c0305e82c3301.
        if (String.IsNullOrEmpty(person.UniqueCode))
          person.UniqueCode = row.Guid.ToString().Replace("-", "");

        EVRIVIKUtility.SetDataRowValue(row, dsPersons.SurnameColumn, person.Surname);
        EVRIVIKUtility.SetDataRowValue(row, dsPersons.SecondNameColumn, person.SecondName);
        EVRIVIKUtility.SetDataRowValue(row, dsPersons.FirstnameColumn, person.Firstname);
        EVRIVIKUtility.SetDataRowValue(row, dsPersons.BirthDateColumn, person.BirthDate);
        EVRIVIKUtility.SetDataRowValue(row, dsPersons.StringIdentColumn, person.UniqueCode);
        EVRIVIKUtility.SetDataRowValue(row, dsPersons.DualStringIdent1Column, person.Pesel);
        EVRIVIKUtility.SetDataRowValue(row, dsPersons.DualStringIdent2Column, person.Nip);
        EVRIVIKUtility.SetDataRowValue(row, dsPersons.NoteColumn, person.Note);
        EVRIVIKUtility.SetDataRowValue(row, dsPersons.DataSourceNameColumn, person.DataSourceName);
        EVRIVIKUtility.SetDataRowValue(row, dsPersons.DataSourceAddressColumn, person.DataSourceAddress);
        EVRIVIKUtility.SetDataRowValue(row, dsPersons.DataProcessingAgreeColumn, person.DataProcessingAgree);
        EVRIVIKUtility.SetDataRowValue(row, dsPersons.DataMarketingProcessingAgreeColumn, person.DataMarketingProcessingAgree);
        EVRIVIKUtility.SetDataRowValue(row, dsPersons.ExcludedFromAnonymizationColumn, person.ExcludedFromAnonymization);
        EVRIVIKUtility.SetDataRowValue(row, dsPersons.AnonymizedColumn, person.Anonymized);
        EVRIVIKUtility.SetDataRowValue(row, dsPersons.MainElementColumn, Guid.Empty);

        dsPersons.AddPersonsRow(row);

        //Przygotuj element
        if (person.Element == null)
          person.Element = new CElement();

        // This must follow the UniqueCode default above, because an empty Shortcut is filled from
        // UniqueCode.
        if (String.IsNullOrEmpty(person.Element.Shortcut))
          person.Element.Shortcut = person.UniqueCode;

        // The parts are joined with single spaces whatever their content, so an empty SecondName
        // gives a double space, as in "Jan  Kowalski".
        if (String.IsNullOrEmpty(person.Element.Title))
          person.Element.Title = person.Firstname + " " + person.SecondName + " " + person.Surname;

        // The element kind always comes from the persons dictionary, overwriting any kind the
        // caller set.
        IDict dictionary;
        result.Check(_GetPersonsDictionary(out dictionary));

        if (result.Success == false)
          return result;

        person.Element.ElementKind = dictionary.Id;

        // The flag is raised only around the element save, and the finally block clears it even if
        // SaveElement throws, so later calls never see a stale value.
        m_InternalCall = true;
        try
        {
          result.Add(FElements.SaveElement(person.Element));
        }
        finally
        {
          m_InternalCall = false;
        }

        // The element is saved before the person row, so MainElement stays Guid.Empty until here
        // and takes the new element's Guid only if that save succeeded.
        if (result.Success)
          row.MainElement = person.Element.Id.GuidId;
        else
        {
          // *** Nie rob tu scope.Dispose bo by nie dzialalo na potomkach/Mozemy weryfikowac wyjatek tylko tu w scope.Complete - ale w potomkach to jest inaczej
          IList<IIdentifier> failedRows = null;
          // The scope is left undisposed on purpose; returning without Complete lets the using
          // block roll back everything written so far, including the contact and banking info.
          result = DalSaveExceptionsInterpreter(result, person, out failedRows);
          return result;
        }

        // For a conflict action the row is registered in the conflict scope instead of being
        // written through EVRIVIKReservedCommandSave.
        if (ObjectWriteScope.IsConflictAction)
        {
          if (result.Add(FConflicts.RegisterConflictInScope(row, dsPersons.IdColumn, dsPersons.GuidColumn)) == false)
            return result; ;
        }
        else
        {
          if (result.Check(DALFExec.ExecuteCmd("EVRIVIKReservedCommandSave", dsPersons)) == false)
          {
            // *** Nie rob tu scope.Dispose bo by nie dzialalo na potomkach/Mozemy weryfikowac wyjatek tylko tu w scope.Complete - ale w potomkach to jest inaczej
            IList<IIdentifier> failedRows = null;
            result = DalSaveExceptionsInterpreter(result, person, out failedRows);
            return result;
          }
        }

                person.Id = new CIdentifier(row.Id, row.Guid);

        result.Check(_AddAdditionalElements(person));
        // The person is classified under PersonKindClasificationId with an empty set of values.
        result.Check(FClasifications.AddElement(PersonKindClasificationId, person.Id, new Dictionary<IIdentifier, object>()));

        // Complete is called only when every step succeeded; otherwise disposing the scope rolls
        // the whole add back.
        if (result.Success)
          scope.Complete();
      }
	  // The change event fires only after the transaction scope has closed and only on success, so
	  // listeners never see a rolled-back add.
	  if (result.Success)
        InvokePersonChanged(new PersonChangedEventArgs(null, person, DataChangeType.Add, null));
      
      return result;
    }

    /// <summary>Modyfikuje istniejącą osobę</summary>
    private static IResult _ModifyPerson(IPerson person)
    {
      CResult result = new CResult(Resource.FPersons_ModifyPerson);

      if (result.Check(CanChangePerson(new CancelPersonChangingEventArgs(person.Id, DataChangeType.Modify))) == false)
        return result;

      DSSubjects.PersonsDataTable dtPersons = new DSSubjects.PersonsDataTable();

      // The stored row is read first, so the save below updates it instead of inserting a new
      // record.
      result.Add(_GetPerson(new CIdentifier(person.Id.GuidId), out dtPersons));

      if (result.Success == false)
        return result;

      // A successful read with no rows means the Guid is unknown, and that is reported as
      // PersonNotFoundException.
      if (dtPersons.Count == 0)
      {
        result.Add(new PersonNotFoundException());

        return result;
      }

      using (TransScope scope = new TransScope())
      {
        // Prepare contact
        if (CContact.IsNullOrEmpty(person.Contact) == false)
        {
          // Jeśli kontakt zawiera dane, ale nie ma Guida to po prostu zapiszemy go i uzupełnimy ContactGuid na podstawie otrzymanego od DAL-a Guida.
          // Jeśli załadowany został obiekt kontaktu a nie samo id, to to oznacza, że kontakt ten może być modyfikowany wyłacznie z 
          // osoby, do której podpięty jest ten kontakt. To znaczy, że nie można modyfikować kontaktu osób z listy w którym może być
          // tylko samo Id (Person.Contact == null). Jeśli udostępni się taką możliwość, to różne osoby powiązane z jedym kontaktem 
          // będą go dowolnie modyfikować. Używany obecnie algorytm omija ten problem, gdyż gdy zapisuje się osobę, kontakt zostanie 
          // skopiowany. Wszystkie osoby zachowają swoje kontakty.

          // W szczególnych sytuacjach jednak może być potrzeba zapisania kontaktu w sposób modyfikujący istniejący rekord, a nie tworzący nowy zgodnie z zasadą COW.
          // W takim wypadku należy skorzystać z funkcji FContact.SaveContact. Można to robić nie tylko w kodzie tej funkcji ale także wszędzie indziej.
          result.Check(FContacts.SaveContact(person.Contact));

          if (result.Success == false)
            return result;

          person.ContactId = person.Contact.Id;
        }

        // Prepare banking info
        if (CBankingInfo.IsNullOrEmpty(person.BankingInfo) == false)
        {
          // To co zrobiliśmy z kontaktem wyżej dotyczy ten fragment - czyli bankinginfo.
          result.Check(FBankingInfos.SaveBankingInfo(person.BankingInfo));

          if (result.Success == false)
            return result;

          person.BankingInfoId = person.BankingInfo.Id;
        }

        // Only the first row is used; the read is by a single Guid.
        DSSubjects.PersonsRow row = dtPersons.Rows[0] as DSSubjects.PersonsRow;
        EVRIVIKUtility.SetDataRowValue(row, dtPersons.SurnameColumn, person.Surname);
        EVRIVIKUtility.SetDataRowValue(row, dtPersons.SecondNameColumn, person.SecondName);
        EVRIVIKUtility.SetDataRowValue(row, dtPersons.FirstnameColumn, person.Firstname);
        EVRIVIKUtility.SetDataRowValue(row, dtPersons.BirthDateColumn, person.BirthDate);
        EVRIVIKUtility.SetDataRowValue(row, dtPersons.StringIdentColumn, person.UniqueCode);
        EVRIVIKUtility.SetDataRowValue(row, dtPersons.DualStringIdent1Column, person.Pesel);
        EVRIVIKUtility.SetDataRowValue(row, dtPersons.DualStringIdent2Column, person.Nip);
        EVRIVIKUtility.SetDataRowValue(row, dtPersons.NoteColumn, person.Note);
        EVRIVIKUtility.SetDataRowValue(row, dtPersons.DataSourceNameColumn, person.DataSourceName);
        EVRIVIKUtility.SetDataRowValue(row, dtPersons.DataSourceAddressColumn, person.DataSourceAddress);
        EVRIVIKUtility.SetDataRowValue(row, dtPersons.DataProcessingAgreeColumn, person.DataProcessingAgree);
        EVRIVIKUtility.SetDataRowValue(row, dtPersons.DataMarketingProcessingAgreeColumn, person.DataMarketingProcessingAgree);
        EVRIVIKUtility.SetDataRowValue(row, dtPersons.ExcludedFromAnonymizationColumn, person.ExcludedFromAnonymization);
        EVRIVIKUtility.SetDataRowValue(row, dtPersons.AnonymizedColumn, person.Anonymized);

        if (CContact.IsNullOrEmpty(person.Contact))
          row.SetContactGuidNull();
        else
          row.ContactGuid = person.Contact.Id.GuidId;

        if (CBankingInfo.IsNullOrEmpty(person.BankingInfo))
          row.SetBankingInfoGuidNull();
        else
          row.BankingInfoGuid = person.BankingInfo.Id.GuidId;

        // The person row is saved before the element, so an element failure still rolls this row
        // back through the undisposed scope.
        result.Add(DALFExec.ExecuteCmd(DALMaker.MakeRequest("EVRIVIKReservedCommandSave", dtPersons)));

        if (result.Success == false)
        {
          // *** Nie rob tu scope.Dispose bo by nie dzialalo na potomkach/Mozemy weryfikowac wyjatek tylko tu w scope.Complete - ale w potomkach to jest inaczej
          IList<IIdentifier> failedRows = null;
          result = DalSaveExceptionsInterpreter(result, person, out failedRows);
          return result;
        }

        m_InternalCall = true;
        try
        {
          //Nazwa elementu powinna być ustawiana zawsze podczas zapisywania operatora
          string tmpFirstname = person.Firstname.Trim();
          string tempSecondName = person.SecondName.Trim();
          string tempSurname = person.Surname.Trim();
          string tempTitle = "";

          if (tmpFirstname != "")
            tempTitle = tempTitle + tmpFirstname;

          if (tempSecondName != "")
          {
            tempTitle = tempTitle + " " + tempSecondName;
          }

          if (tempSurname != "")
          {
            tempTitle = tempTitle + " " + tempSurname;
          }
          person.Element.Title = tempTitle.Trim();

          // Unlike the title, an existing Shortcut is kept; it is filled from UniqueCode only when
          // empty.
          if (String.IsNullOrEmpty(person.Element.Shortcut))
            person.Element.Shortcut = person.UniqueCode;

          result.Add(FElements.SaveElement(person.Element));

          if (result.Success == false)
          {
            IList<IIdentifier> failedRows = null;
            result = DalSaveExceptionsInterpreter(result, person, out failedRows);
            return result;
          }
        }
        finally
        {
          m_InternalCall = false;
        }

        result.Check(_ModifyPersonAdditionalElements(person));

        // The scope is completed only on success, so a failure in the additional elements undoes
        // the row and element saves.
        if (result.Success)
          scope.Complete();

        // The notification is raised inside the using block, before the scope is disposed.
        if (result.Success)
          OnModifiedPerson(person.Id);
      }

      return result;
    }

    /// <summary>Modyfikuje lub dopisuje nową osobę do bazy</summary>
    private static IResult _SavePerson(IPerson person)
    {
      CResult result = new CResult(Resource.SavePerson);

      // Both scopes stay open for the whole save, so nested add and modify calls read the same
      // write scope, including its conflict action.
      using (new CanChangeScope(typeof(FElements), default(DataChangeType), DataChangeType.Modify))
      using (new ObjectWriteScope(person))
      {
        CompliedCriteria compliedCriterions = null;
        // The complied criteria decide which write actions run. A null result with no error means
        // nothing is written and no history is saved.
        result.Add(_GetCompliedCriteria(person, out compliedCriterions));
        if (result.Error)
          return result;


        // During replication the element kind is resolved through FElementKind by the dictionary's
        // Guid rather than taken from the dictionary Id directly.
        if (ReplicationScope.ReplicationInProgress)
        {
          IDict dictionary = null;
          result.Check(_GetPersonsDictionary(out dictionary));

          IElementKind elementKind = null;
          result.Check(FElementKind.GetElementKindByGuid(dictionary.Id.GuidId, out elementKind));
          person.Element.ElementKind = elementKind.Id;
        }

        if (compliedCriterions != null)
        {
          // This outer scope wraps all actions, so the inner scopes in add and modify commit only
          // together with it.
          using (TransScope scope = new TransScope())
          {
            foreach (CompliedCriterion complied in compliedCriterions)
            {
              // The action must be set before each call, because _AddPerson checks
              // ObjectWriteScope.IsConflictAction to choose between registering a conflict and
              // saving.
              ObjectWriteScope.Action = complied.Action;

              switch (complied.Action)
              {
                case WriteAction.New:
                  // The history is marked as a creation before the add, and it is saved once after
                  // the loop.
                  person.HistoryObject.DataCreated = true; // *** Set created  
                  result.Check(_AddPerson(person));
                  break;
                case WriteAction.Update:
                  result.Check(_ModifyPerson(person));
                  break;
                case WriteAction.ApprovedDuplicate:
                case WriteAction.PendingDuplicate:
                  // A conflicting person is still added as a new record, after the conflicting ids
                  // are attached to the write scope.
                  ObjectWriteScope.SetConflicts(person, complied, complied.Ids);
                  person.HistoryObject.DataCreated = true; // *** Set created  
                  result.Check(_AddPerson(person));
                  break;
                case WriteAction.Reject:
                  // A rejected add only records an exception, and that failure keeps the scope
                  // from completing.
                  result.Add(new ObjectSaveRejectedException());
                  break;
                case WriteAction.NoChange:
                  result.Add(new ObjectSaveIgnoredWarning());
                  break;
                // *** Dodatkowe informacje o istniejacej już w bazie osobie
                case WriteAction.Supplement:
                  // An existing person only gets its element saved; the person row is not touched.
                  result.Check(FElements.SaveElement(person.Element));
                  break;
                case WriteAction.AddReference:
                  break;
              }
            }

            if (result.Success)
            {
              // The history is saved inside the same scope and before Complete.
              CResult.Verify(FDataHistory.SaveHistoryObject(person.HistoryObject));
              scope.Complete();  //Jeeli nie nsatąpi utrata WSZYSTKICH zmian
            }
          }
        }
      }
      return result;
    }

    /// <summary>
    /// Zmiana nazwy źródła pochodzenia danych osobowych. 
    /// Metoda powinna być wykonywana w momencie, gdy klient podaje nową źródłową bazę danych dla organizacji. 
    /// Wtedy ustawia w tej metodzie nową senwę (np. nazwę organizacji) i adres dla istniejących osób. 
    /// </summary>
    /// <param name="personGuids">Lista guidów osób, dla których dokonywana jest zmiana.</param>
    /// <param name="dataSourceName">Nazwa danych.</param>
    /// <param name="dataSourceAddress">Adres.</param>
    /// <returns></returns>
    public static IResult ChangeDataSourceName(List<Guid> personGuids, string dataSourceName, string dataSourceAddress)
    {
      // Only the list itself is validated; the name and address may be null or empty.
      CResult result = EVRIVIKParamsValidator.Validate(Resource.ChangeDataSourceName, new CParamValidator("personGuids", personGuids));
      if (result.Error)
        return result;

      result.Check(Initialize());
      if (result.Success == false)
        return result;

      try
      {
        // The state lock is taken only when the application is in a client session, and it is
        // released before the result is returned.
        using (FApplication.AcquireStateLockIf(ApplicationState.Loaded))
        {
          result.Check(_ChangeDataSourceName(personGuids, dataSourceName, dataSourceAddress));
        }
      }
      catch (Exception ex)
      {
        result.Add(ex);
        result.AddInfo(EVRIVIKUtility.FormatString(SubjectsResource.CannotExe, Resource.ChangeDataSourceName));
      }

      return result;
    }

    private static IResult _ChangeDataSourceName(List<Guid> personGuids, string dataSourceName, string dataSourceAddress)
    {
      CResult result = new CResult(Resource.ChangeDataSourceName);

      // Informacja o tym, że osoby mają być zapisane będzie przekazana klientom za pomocą standardowego
      // zdarzenia OnModifiedPerson.
      foreach (Guid guid in personGuids)
      {
        // Every person must be allowed to change before anything is written; the first refusal
        // stops the method with no writes.
        if (result.Check(CanChangePerson(new CancelPersonChangingEventArgs(new CIdentifier(guid), DataChangeType.Modify))) == false)
          return result;
      }


      DSSubjects.PersonsDataTable persons = new DSSubjects.PersonsDataTable();

      // All rows are read in one request with a Contains condition. Guids with no stored row are
      // skipped silently.
      result.Add(DALFExec.ExecuteCmd(DALMaker.MakeReadRequest(persons, new CCondition(persons.GuidColumn, SSOperationType.Contains, personGuids))));


      foreach (DSSubjects.PersonsRow personRow in persons.Rows)
      {
        personRow.DataSourceName = dataSourceName;
        personRow.DataSourceAddress = dataSourceAddress;
      }


      // All updated rows go to the database in a single save command.
      result.Add(DALFExec.ExecuteCmd(DALMaker.MakeRequest("EVRIVIKReservedCommandSave", persons)));

      if (result.Success)
      {
        // Notifications are sent for every Guid passed in, including ones that matched no row.
        foreach (Guid guid in personGuids)
          OnModifiedPerson(new CIdentifier(guid));
      }

      return result;
    }

    /// <summary>Modyfikuje lub dopisuje nową osobę do bazy</summary>
    public static IResult SavePerson(IPerson person)
    {
      CResult result = EVRIVIKParamsValidator.Validate(Resource.SavePerson,
                    new CParamValidator("person", person));

      if (result.Error)
        return result;

      // Surname has its own rule and must be non-empty; the other fields are only checked by the
      // standard validator.
      result.Append(EVRIVIKParamsValidator.Validate(Resource.SavePerson,
                    new CParamValidator("Firstname", person.Firstname),
                    new CParamValidator("SecondName", person.SecondName),
                    new CParamValidator("Surname", "Nazwisko osoby nie może być puste", person.Surname, !String.IsNullOrEmpty(person.Surname)),
                    new CParamValidator("UniqueCode", person.UniqueCode),
                    new CParamValidator("Pesel", person.Pesel),
                    new CParamValidator("Nip", person.Nip),
                    new CParamValidator("Note", person.Note)));

      if (result.Success == false)
        return result;

      result.Check(Initialize());
      if (result.Success == false)
        return result;

      try
      {
        using (FApplication.AcquireStateLockIf(ApplicationState.Loaded))
        {
                    person.CompleteRead = true;
          result.Check(_SavePerson(person));
        }
      }
      catch (Exception ex)
      {
        result.Add(ex);
        result.AddInfo(EVRIVIKUtility.FormatString(SubjectsResource.CannotExe, Resource.SavePerson));
      }

      return result;
    }

    /// <summary>Generuje poprawny numer konta m-ty pracownika</summary>
    public static IResult GenerateValidAccountNo(IPerson person)
    {
      CResult result = EVRIVIKParamsValidator.Validate(Resource.SavePerson,
                    new CParamValidator("person", person));

      if (result.Error)
        return result;

      result.Append(EVRIVIKParamsValidator.Validate(Resource.SavePerson,
                    new CParamValidator("Element", person.Element)));

      if (result.Success == false)
        return result;

      // The result is replaced here instead of appended, so only this check and the later steps
      // reach the caller.
      result = EVRIVIKParamsValidator.Validate(Resource.SavePerson,
                    new CParamValidator("Element.Id", person.Element.Id));

      if (result.Success == false)
        return result;

      result.Check(Initialize());
      if (result.Success == false)
        return result;

      try
      {
        using (FApplication.AcquireStateLockIf(ApplicationState.Loaded))
        {
          string accountNo = String.Empty;

          // The flag marks the call to FElements as internal for its duration, and the finally
          // block resets it even on an exception.
          m_InternalCall = true;
          try
          {
            result.Add(FElements.GenerateValidAccountNo(person.Element.Id, out accountNo));
          }
          finally
          {
            m_InternalCall = false;
          }

          // AccountNo is assigned only on success, so a failed generation leaves the element's
          // number unchanged.
          if (result.Success)
            person.Element.AccountNo = accountNo;
        }
      }
      catch (Exception ex)
      {
        result.Add(ex);
      }

      return result;
    }


    private static IResult GetElementsByPersonGuid(Guid PersonGuid, out DSSubjects.ElementsDataTable elementsDt)
    {
      CResult result = new CResult("Pobranie elementu by person.guid");

      elementsDt = new DSSubjects.ElementsDataTable();

      DSSubjects.PersonElementsDataTable PersonElementsDt = null;

      result.Check(GetPersonElementByPersonGuid(PersonGuid, out PersonElementsDt));

      // With no links, or a failed lookup, the method returns an empty elements table.
      if (result.Success && PersonElementsDt != null)
      {
        List<Guid> elementGuids = new List<Guid>();

        foreach (DSSubjects.PersonElementsRow row in PersonElementsDt)
        {
          elementGuids.Add(row.ElementGuid);
        }

        // The read is skipped when there are no element Guids, so an empty Contains condition is
        // never sent.
        if (elementGuids.Count > 0)
        {
          IDALRequest request = DALMaker.MakeReadRequest(elementsDt,
                                      new CCondition(elementsDt.GuidColumn, SSOperationType.Contains, elementGuids));

          result.Check(DALFExec.ExecuteCmd(request));
        }
      }

      return result;
    }


    private static IResult GetPersonElementByPersonGuid(Guid personGuid, out DSSubjects.PersonElementsDataTable dt)
    {
      // The table is cleared first, so the out parameter is always assigned even if creating the
      // table throws.
      dt = null;

      CResult result = new CResult("Pobranie powiązania osób i elementów");

      try
      {
        dt = new DSSubjects.PersonElementsDataTable();

        IDALRequest request = DALMaker.MakeReadRequest(dt,
                                      new CCondition(dt.PersonGuidColumn, SSOperationType.Equal, personGuid));

        result.Check(DALFExec.ExecuteCmd(request));

      }
      catch (Exception exception)
      {
        // A read failure is returned in the result rather than thrown.
        result.Add(exception);
      }
      return result;
    }

    /// <summary>Modyfikuje lub dopisuje nową osobę do bazy</summary>
    [Obsolete("Używać SavePerson", true)]
    public static IResult SavePersons(DSSubjects.PersonsDataTable dataTable)
    {
      // The obsolete attribute makes calls fail at compile time, and the throw also stops any call
      // made through reflection.
      throw new Exception("Obsolete");
    }

    /// <summary>Dodaje osobę</summary>
    [Obsolete("Użyj SavePerson", true)]
    public static IResult AddPerson(Guid requiredGuid, string firstName, string secondName, string surName, string uniqueCode, string pesel, string nip, string note, IIdentifier contactId, IIdentifier bankinginfoId, out IIdentifier id)
    {
      throw new Exception("Obsolete");
    }

    /// <summary>Dodaje osobę</summary>
    [Obsolete("Użyj SavePerson", true)]
    public static IResult AddPerson(string firstName, string secondName, string surName, string uniqueCode,
      string pesel, string nip, string note, IIdentifier contactId, IIdentifier bankinginfoId, out IIdentifier id)
    {
      throw new Exception("Obsolete");
    }

    /// <summary>Dodaje osobę</summary>
    [Obsolete("Użyj SavePerson", true)]
    public static IResult AddPerson(string firstName, string secondName, string surName, string uniqueCode,
                                    string pesel, string nip, string note, out IIdentifier id)
    {
      throw new Exception("Obsolete");
    }

    /// <summary>Dodaje osobę</summary>
    [Obsolete("Użyj SavePerson", true)]
    public static IResult AddPerson(string firstName, string secondName, string surName, string uniqueCode,
                                    string pesel, string nip, string note,
                                    IContactDetail[] contactDetails, IAccount[] accounts,
                                    out IIdentifier contactId, out IIdentifier bankingInfoId, out IIdentifier id)
    {
      throw new Exception("Obsolete");
    }

    /// <summary>Modyfikuje istniejącą osobę</summary>
    [Obsolete("Użyj SavePerson", true)]
    public static IResult ModifyPerson(IIdentifier id, string firstName, string secondName, string surName, string note)
    {
      throw new Exception("Obsolete");
    }

    /// <summary>Modyfikuje istniejącą osobę</summary>
    [Obsolete("Użyj SavePerson", true)]
    public static IResult ModifyPerson(IIdentifier id, string firstName, string secondName, string surName,
      string uniqueCode, string pesel, string nip, string note)
    {
      throw new Exception("Obsolete");
    }

    /// <summary>Modyfikuje istniejącą osobę</summary>
    [Obsolete("Użyj SavePerson", true)]
    public static IResult ModifyPerson(IIdentifier id, string firstName, string secondName, string surName,
      string uniqueCode, string pesel, string nip, string note, IIdentifier contactId, IIdentifier bankingInfoId)
    {
      throw new Exception("Obsolete");
  }

    /// <summary>Modyfikuje istniejącą osobę</summary>
    [Obsolete("Użyj SavePerson", true)]
    public static IResult ModifyPerson(IIdentifier userId, string firstName, string surName)
    {
      throw new Exception("Obsolete");
    }
    #endregion
  }
}
