using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using Lorvomex.Common.Application;
using Lorvomex.Common.DAL;
using Lorvomex.Common.Defs;
using Lorvomex.Common.StructTree.Struct;
using Lorvomex.Common.Subjects.BankingInfos;
using Lorvomex.Common.Subjects.Contacts;
using DSSubjects = Lorvomex.Common.Subjects.DSSubjects;

namespace Lorvomex.Common.Subjects.Persons
{
    /// <summary>
    ///   Funkcje modułu Subjects API odpowiedzialne za zarządzanie obiektami Person.
    /// </summary>
    public static partial class FPersons
    {
        #region Common Helper Private Methods

        #region Remove

        #region Remove Person

        /// <summary>
        /// Usuwa osobę, bez sprawdzania wstępnego jej param.
        /// </summary>
        /// <param name="personId"></param>
        /// <returns></returns>
        private static IResult _RemovePerson(IIdentifier personId)
        {
            CResult res = new CResult(Resource.RemovePerson);

            try
            {
                // sprawdzenie uprawnien do usuwania
                if (!res.Check(CanChangePerson(new CancelPersonChangingEventArgs(personId, DataChangeType.Delete))))
                    return res;

                DSSubjects.PersonsDataTable personTable = new DSSubjects.PersonsDataTable();
                if (!res.Check(_GetPerson(personId, out personTable))) return res;
                if (personTable.Rows.Count == 0)
                {
                    res.Add(new PersonNotFoundWarning(personId));
                    res.AddInfo(Resource.ErrorPersonNotFound);
                    return res;
                }

                DSSubjects.PersonsRow pRow = personTable.Rows[0] as DSSubjects.PersonsRow;
                // The row reloaded from the database supplies both the integer id and the GUID, so
                // everything after this point (elements delete, classification, history, the
                // changed event) works with a fully populated identifier even when the caller
                // passed only one part.
                personId = new CIdentifier(pRow.Id, pRow.Guid); // trzeba go uzupełnić pod kątem tej metody w tym DB, ponieważ wielolatyfikacja, szczególnie LogInfo, 
                                                                // nie działałaby prawidłowo
                // wywołujemy zdarzenie OnRemovingPerson ABY APLIKACJA MOGLA...
                // sprawdzić czy da sie usunąć ten obiekt. Jak nie można...
                string reason;
                // Runs after the permission check and after the person is known to exist, but
                // before any transaction is opened, so an application veto leaves the database
                // untouched and is reported as a failed result rather than an exception.
                if (!OnRemovingPerson(personId, out reason))
                {
                    // ... to musimy zażądać niepowodzenia całej metody 

                    PersonsActionCancelledException ex = new PersonsActionCancelledException(Resource.RemovingPersonCancelled, personId, DataChangeType.Delete);
                    CResult subRes = new CResult("Usunięcie anulowane przez aplikację", ex);
                    subRes.AddInfo(reason);
                    res.Add(subRes);
                    return res;
                }

                // Sets the change scope for FElements for the whole removal, so element removals
                // made inside it are treated as part of a person removal.
                using (new CanChangeScope(typeof(FElements), DataChangeType.Delete))
                {
                    // Every step below shares this transaction; any early return skips
                    // scope.Complete(), so nothing removed so far is committed.
                    using (TransScope scope = new TransScope())
                    {

                        // Person-to-element links are removed before the person row, so the link
                        // rows no longer point at the person when the person row is deleted.
                        if (res.Check(_RemovePersonElements(personId)).Error)
                            return res;

                        // The contact and banking GUIDs and the main element are copied out before
                        // pRow.Delete(), because a deleted DataRow can no longer be read through
                        // its current values.
                        System.Guid contactGuid = Guid.Empty;
                        if (!pRow.IsContactGuidNull() && pRow.ContactGuid != Guid.Empty)
                        {
                            contactGuid = pRow.ContactGuid;
                        }

                        System.Guid bankingInfoGuid = Guid.Empty;
                        if (!pRow.IsBankingInfoGuidNull() && pRow.BankingInfoGuid != Guid.Empty)
                        {
                            bankingInfoGuid = pRow.BankingInfoGuid;
                        }


                        System.Guid mainElement = pRow.MainElement;

                        // Marks the row as deleted in the table; the database delete happens only
                        // when the table is sent through the save command on the next line.
                        pRow.Delete();
                        res.Check(DALFExec.ExecuteCmd("EVRIVIKReservedCommandSave", personTable));
                        if (!res)
                        {
                            // A failed save is passed to the foreign-key analysis; if it
                            // recognises a constraint violation, its result is returned instead of
                            // the raw DAL error, and the transaction is left uncommitted.
                            IResult iRes = UserInfosUtility.AnalyzeDALSaveFKConstraintException(res);
                            if (iRes != null) return iRes;
                        }

                        // The contact is shared data and is removed only when, after this person's
                        // delete, no other person and no contractor still points at it. The lookup
                        // is done inside the same transaction so the deleted row is not counted.
                        if (contactGuid != Guid.Empty)
                        {
                            DSSubjects.PersonsDataTable personsTable = new DSSubjects.PersonsDataTable();
                            if (!res.Check(DALFExec.ExecuteCmd(new CDALRequest(personsTable,
                                new CCondition(personsTable.ContactGuidColumn, contactGuid)))))
                                return res;

                            DSSubjects.ContractorsDataTable contractorsTable = new DSSubjects.ContractorsDataTable();
                            if (!res.Check(DALFExec.ExecuteCmd(new CDALRequest(contractorsTable,
                                new CCondition(contractorsTable.ContactGuidColumn, contactGuid)))))
                                return res;

                            // Both tables must be empty; one remaining person or contractor keeps
                            // the contact alive.
                            if (personsTable.Count == 0 && contractorsTable.Count == 0)
                            {
                                res.Add(FContacts.RemoveContact(new CIdentifier(contactGuid)));
                            }

                            // Checked outside the inner if, so a failure from either lookup result
                            // merged into res or from RemoveContact stops the removal.
                            if (!res.Success) return res;
                        }

                        // Same reference-count rule as for the contact: the banking record is
                        // removed only when no person and no contractor uses it any more.
                        if (bankingInfoGuid != Guid.Empty)
                        {
                            DSSubjects.PersonsDataTable personsTable = new DSSubjects.PersonsDataTable();
                            if (!res.Check(DALFExec.ExecuteCmd(new CDALRequest(personsTable,
                                new CCondition(personsTable.BankingInfoGuidColumn, bankingInfoGuid)))))
                                return res;

                            DSSubjects.ContractorsDataTable contractorsTable = new DSSubjects.ContractorsDataTable();
                            if (!res.Check(DALFExec.ExecuteCmd(new CDALRequest(contractorsTable,
                                new CCondition(contractorsTable.BankingInfoGuidColumn, bankingInfoGuid)))))
                                return res;

                            if (personsTable.Count == 0 && contractorsTable.Count == 0)
                            {
                                res.Add(FBankingInfos.RemoveBankingInfo(new CIdentifier(bankingInfoGuid)));
                            }

                            if (!res.Success) return res;
                        }

                        // The flag is raised only around this call and always reset in finally, so
                        // a failing or throwing RemoveElement cannot leave it set for later calls.
                        m_InternalCall = true;
                        try
                        {
                            // The main structure element is removed after the person row, because
                            // the person row referenced it until then.
                            if (res.Check(FElements.RemoveElement(new CIdentifier(mainElement))).Error)
                                return res;
                        }
                        finally
                        {
                            m_InternalCall = false;
                        }


                        // Removes the person's entry from the person-kind classification; a
                        // failure here aborts before history is written and before commit.
                        if (!res.Check(FClasifications.RemoveElement(PersonKindClasificationId, personId)))
                            return res;

                        // Dodajemy wpis w historii dla usuwanego obiektu
                        res.Check(FDataHistory.RemoveHistoryObject(personTable, personId));
                        // History is written last inside the transaction, so it is only committed
                        // together with a completed removal.
                        if (res.Error) return res;


                        scope.Complete();
                    }
                }
                // The change event fires only after the transaction scope has been disposed and
                // only when the overall result succeeded, so listeners never see a removal that
                // was rolled back.
                if (res.Success)
                    InvokePersonChanged(
                        new PersonChangedEventArgs(personId, DataChangeType.Delete, null));
            }
            catch (Exception ex)
            {
                // Any exception, including one thrown inside the transaction, is turned into the
                // result. A cancellation exception also carries its message into the info list.
                res.Add(ex);
                if (ex is PersonsActionCancelledException)
                    res.AddInfo(ex.Message);
            }
            return res;
        }

        /// <summary>
        /// Fills in the integer id and GUID of personId in place when the GUID is empty; an
        /// identifier that already has a GUID is returned unchanged without touching the database.
        /// </summary>
        private static IResult _SupplyPersonGuid(IIdentifier personId, bool bPersonNotFoundException)
        {
            CResult res = EVRIVIKParamsValidator.Validate(Resource.RemovePerson);
            if (!personId.GuidId.Equals(Guid.Empty))
                return res;

            DSSubjects.PersonsDataTable personTable = new DSSubjects.PersonsDataTable();
            res.Check(_GetPerson(personId, out personTable));
            if (res.Error)
                return res;
            if (personTable.Rows.Count == 0)
            {
                // The flag chooses between a hard error and a warning for a missing person;
                // RemovePerson passes false and then stops on the warning, so removing a person
                // that does not exist is not an error.
                if (bPersonNotFoundException)
                    res.Add(new PersonNotFoundException());
                else
                    res.Add(new PersonNotFoundWarning(personId));
                res.AddInfo(Resource.ErrorPersonNotFound);
                return res;
            }

            DSSubjects.PersonsRow pRow = personTable.Rows[0] as DSSubjects.PersonsRow;
            // Writes into the caller's identifier object, so the caller sees the filled values
            // after the call.
            personId.IntId = pRow.Id;
            personId.GuidId = pRow.Guid;

            return res;
        }

        /// <summary>
        ///   Usunięcie osoby.
        /// </summary>
        /// <remarks>
        ///   Usunięcie obiektu oznacza ustawienie w bazie danych stanu obiektu na utracony. 
        ///   Konkretny sposób usunięcia obiektu zależy od implementacji danych (SQL, PACS, itp.)
        /// </remarks>
        ///   <param name="personId">Unikatowy ID osoby. Null zwraca wyjątek.</param>
        ///   <returns>Rezultat działania metody.</returns>
        ///   <exception cref="ArgumentException">Rzucany jeżdeli brakuje  wymaganego parametru.</exception>
        /// <example>
        ///  <code>
        ///   IResult res = c.RemovePerson(new CIdentifier(personId));
        ///  </code>
        /// </example>        
        public static IResult RemovePerson(IIdentifier personId)
        {
            // CIdentifier.Empty is given as a rejected value, so both null and an empty identifier
            // fail validation before anything is read.
            CResult res = EVRIVIKParamsValidator.Validate(Resource.RemovePerson
                                        , new CParamValidator("personId", personId, null
                                                                    , Lorvomex.Common.Defs.CIdentifier.Empty)
                                        );
            if (!res.Success)
                return res;

            res.Check(Initialize());
            if (!res.Success) return res;

            res.Check(_SupplyPersonGuid(personId, false));
            // A not-found warning ends the call here with a warning-only result, so nothing is
            // locked and nothing is removed.
            if (res.Error || res.HasWarnings(true, typeof(PersonNotFoundWarning)))
                return res;

            try
            {
                // The state lock is taken only when the application is in Production state, and it
                // is held for the whole removal.
                using (FApplication.AcquireStateLockIf(ApplicationState.FirmLoggedOn))
                {
                    res.Check(_RemovePerson(personId));
                }
            }
            catch (Exception ex)
            {
                res.Add(ex);
                res.AddInfo(SubjectsResource.CannotExe.FormatString(Resource.RemovePerson));
            }
            return res;
        }

        /// <summary>
        /// Usunięcie osoby. Obecnie brak różnicy między opcjami
        /// </summary>        
        /// <param name="personId">Identyfikator osoby do usunięcia.</param>
        /// <returns>Rezultat działania.</returns>
        /// <exception cref="ArgumentException">Zgłaszany jeżeli brakuje wymaganego parametru.</exception>
        [Obsolete("Uzywaj metody RemovePerson(IIdentifier personId)")] // od wersji Defs 12.0.31.0
        [ObsoleteFrom("12.0.31.0")]
        public static IResult RemovePerson(IIdentifier personId, ObjectRemoveMode removeMode
                                                    , out DataChangeType changeType)
        {
            // removeMode is ignored; the out value is always Remove.
            changeType = DataChangeType.Delete;
            return RemovePerson(personId);
        }

        /// <summary>
        ///   Usunięcie osoby.
        /// </summary>
        /// <remarks>
        ///   Usunięcie obiektu oznacza ustawienie w bazie danych stanu obiektu na utracony. 
        ///   Konkretny sposób usunięcia obiektu zależy od implementacji danych (SQL, PACS, itp.)
        /// </remarks>
        /// <param name="person">Obiekt osoby do usunięcia.</param>
        /// <returns>Rezultat działania metody.</returns>
        /// <exception cref="ArgumentException">Rzucany jeżdeli brakuje  wymaganego parametru.</exception>
        /// <example>
        ///  <code>
        ///   IResult res = c.RemovePerson(new CIdentifier(personId));
        ///  </code>
        /// </example>        
        [Obsolete("Używać RemovePerson(IIdentifier personId)", false)]
        public static IResult RemovePerson(IPerson person)
        {
            CResult res = EVRIVIKParamsValidator.Validate(Resource.RemovePerson
                                        , new CParamValidator("person", person, null)
                                        , new CParamValidator("personId", (person != null && person.Id != null))
                                        );
            if (!res.Success)
                return res;

            res.Check(Initialize());
            if (!res.Success) return res;

            try
            {
                using (FApplication.AcquireStateLockIf(ApplicationState.FirmLoggedOn))
                {
                    // Unlike the identifier overload, this one does not fill in the GUID first;
                    // _RemovePerson still reloads the row and reports a missing person as a
                    // warning.
                    res.Append(_RemovePerson(person.Id));
                }
            }
            catch (Exception ex)
            {
                res.Add(ex);
            }
            return res;
        }


        #endregion Remove Person

        #endregion Remove

        #region Person Additional Elements

        /// <summary>
        /// Aktualizuje elementy struktury przypisane do osoby przekazanej danych.
        /// </summary>
        /// <param name="ic">Dane osoby, której elementy będą uaktualniane.</param>
        /// <returns>Rezultat funkcji.</returns>
        private static IResult _AddAdditionalElements(IPerson ic) // >PACS<
        {
            // Every element in AdditionalElements gets a new link row, without checking for links
            // already stored, so this suits only a person with no links yet.
            DSSubjects.PersonElementsDataTable amendElements = new DSSubjects.PersonElementsDataTable();
            // Nowe elementy należy zapamiętać w bazie.
            foreach (IElement element in ic.AdditionalElements)
            {
                // New elements are saved first so they have a stored identity before a link row
                // refers to their GUID; the first failing save returns without saving any links.
                if (element.DataState == DataState.Added)
                {
                    IResult res = FElements.SaveElement(element);
                    if (res.Error)
                        return res;
                }

                DSSubjects.PersonElementsRow newRow = amendElements.NewPersonElementsRow();
                newRow.Guid = Guid.NewGuid();
                newRow.PersonGuid = ic.Id.GuidId;
                newRow.ElementGuid = element.Id.GuidId;
                amendElements.AddPersonElementsRow(newRow);
            }
            // Uaktualnia relacje w bazie.
            return DALFExec.ExecuteCmd("EVRIVIKReservedCommandSave", amendElements);
        }

        /// <summary>
        /// Aktualizuje elementy struktury przypisane do osoby przekazanej danych.
        /// </summary>
        /// <param name="ic">Dane osoby, której elementy będą uaktualniane.</param>
        /// <returns>Rezultat funkcji.</returns>
        private static IResult _ModifyPersonAdditionalElements(IPerson ic)// >PACS<
        {
            CResult res = new CResult("_ModifyPersonAdditionalElements");
            // Nowe elementy należy zapamiętać w bazie.
            foreach (IElement element in ic.AdditionalElements)
            {
                if (element.DataState == DataState.Added)
                {
                    // New elements are saved before comparing, so their GUIDs can be matched
                    // against the stored links.
                    if (res.Check(FElements.SaveElement(element)).Error)
                        return res;
                }
            }

            // Tabela z wszystkimi dodatkowymi elementami Person
            DSSubjects.PersonElementsDataTable personElsTable = new DSSubjects.PersonElementsDataTable();
            if (res.Check(_GetPersonAdditionalElements(ic.Id, out personElsTable)).Error) return res;


            // elementy do dodania
            var toAdd = ic.AdditionalElements
                .GroupJoin(personElsTable, contrEls => contrEls.Id.GuidId, tableEls => tableEls.ElementGuid, (contrEls, gj) => new { contrEls, gj })
                .SelectMany(a => a.gj.DefaultIfEmpty(), (a, sub) => new { a, sub }).Where(a => a.sub == null)
                .Select(a => a.a.contrEls.Id.GuidId)
                .ToList();
            foreach (var elGuid in toAdd)
            {
                DSSubjects.PersonElementsRow newRow = personElsTable.NewPersonElementsRow();
                newRow.Guid = Guid.NewGuid();
                newRow.PersonGuid = ic.Id.GuidId;
                newRow.ElementGuid = elGuid;
                personElsTable.AddPersonElementsRow(newRow);
            }

            // elementy do usunięcia
            var toRemove = personElsTable
                  .GroupJoin(ic.AdditionalElements, tableEls => tableEls.ElementGuid, contrEls => contrEls.Id.GuidId, (tableEls, gj) => new { tableEls, gj })
                  .SelectMany(a => a.gj.DefaultIfEmpty(), (a, sub) => new { a, sub }).Where(a => a.sub == null)
                  .Select(a => a.a.tableEls);
            // ToList materialises the rows first, because deleting rows while the query is still
            // reading the table would change the sequence being enumerated.
            foreach (DSSubjects.PersonElementsRow toDelete in toRemove.ToList())
            {
                toDelete.Delete();
            }

            return DALFExec.ExecuteCmd("EVRIVIKReservedCommandSave", personElsTable);
        }

        /// <summary>
        /// Pobiera elementy struktury przypisane do osoby określonej przez <code>personId</code>.
        /// </summary>
        /// <param name="personId">Identyfikator osoby, której elementy będą pobrane.</param>
        /// <param name="empElsTable">Tabela z pobranymi elementami.</param>
        /// <returns></returns>
        private static IResult _GetPersonAdditionalElements(IIdentifier personId, out DSSubjects.PersonElementsDataTable empElsTable)// >PACS<
        {
            CResult res = new CResult("_GetPersonAdditionalElements");
            empElsTable = new DSSubjects.PersonElementsDataTable();

            // A null or empty identifier returns an empty table and a successful result without
            // querying the database.
            if (!CIdentifier.IsNullOrEmpty(personId))
            {
                var ss = new DSSubjects();

                // jesteśmy w getterze, bez wymogu logowania sie do bazy

                var request = new CDALRequest(
                    ss.PersonElements,
                    null,
                    DALMaker.MakeSelectItems(new[] { ss.PersonElements }).ToArray(),
                    new IJoinCriteria[]{
                        new CJoinCriteria(ss.Elements.GuidColumn, ss.PersonElements.ElementGuidColumn),
                        new CJoinCriteria(ss.PersonElements.PersonGuidColumn, (ss.Persons.GuidColumn))
                    }.ToList(),
                    new ICondition[] { new CCondition(DALMaker.MakeIdentifierCondition(personId, ss.Persons.IdColumn, ss.Persons.GuidColumn)) }
                );

                IDALResult result = DALFExec.ExecuteCmd(request);
                res.Check(result);
                if (res.Error) return res;
                // The joined read returns its rows in a table named "LastJoinRead", which is
                // merged into the typed table.
                empElsTable.Merge(result.ResultDataSet.Tables["LastJoinRead"]);
            }
            return res;
        }

        /// <summary>
        /// Usuwa elementy struktury przypisane do osoby przekazanej danych.
        /// </summary>
        /// <param name="personId">osoba, której elementy będą usunięte.</param>
        /// <returns>Rezultat funkcji.</returns>
        private static IResult _RemovePersonElements(IIdentifier personId)// >PACS<
        {
            CResult res = new CResult("_RemovePersonElements");
            // A null or empty identifier is treated as nothing to remove and returns success.
            if (CIdentifier.IsNullOrEmpty(personId))
            {
                return res;
            }
            var ss = new DSSubjects();
            // Deletes the link rows by joining to Persons, so the person may be identified by
            // either its integer id or its GUID.
            var request = new CDALDeleteRequest(ss.PersonElements, new[] { new CJoinCriteria(ss.PersonElements.PersonGuidColumn, (ss.Persons.GuidColumn)) }.ToList<IJoinCriteria>(), new ICondition[] { new CCondition(DALMaker.MakeIdentifierCondition(personId, ss.Persons.IdColumn, ss.Persons.GuidColumn)) });
            res.Check(DALFExec.ExecuteCmd(request));
            return res;
        }

        #endregion Person Additional Elements

        #region Persons References

        /// <summary>
        /// Usuwa referencje do przekazanych osób z przekazanych aplikacji (tabel).
        /// </summary>
        /// <param name="personsIds">ID obiektów, których references mają zostać usunięte. Null powodS wyjątek.</param>
        /// <returns>Rezultat działania metody.</returns>
        /// <exception cref="ArgumentNullException">Gdy brakuje wymaganego parametru.</exception>
        [Obsolete("Użycie referencji zostało wyłączone", false)]
        [ObsoleteFrom("12.0.32.0")]
        public static IResult RemovePersonsReferences(IEnumerable<IIdentifier> personsIds)
        {
            // Only validates the argument; no references are removed.
            CResult res = EVRIVIKParamsValidator.Validate(Resource.RemovePersonReference
                                         , new CParamValidator("personsIds", personsIds, null));
            return res;
        }

        /// <summary>
        /// Usuwa referencje do przekazanej osoby z przekazanej aplikacji (tabeli).
        /// </summary>
        /// <param name="personId">ID obiektu, którego reference ma zostać usunięte. Null powodS wyjątek.</param>
        /// <returns>Rezultat działania metody.</returns>
        /// <exception cref="ArgumentNullException">Gdy brakuje wymaganego parametru.</exception>
        [Obsolete("Użycie referencji zostało wyłączone", false)]
        [ObsoleteFrom("12.0.32.0")]
        public static IResult RemovePersonReference(IIdentifier personId)
        {
            return RemovePersonReferences(personId, new string[] { Lorvomex.Common.DAL.FDALTableReference.GetApp() });
        }

        /// <summary>
        /// Usuwa referencje do przekazanej osoby z przekazanych aplikacji (tabeli).
        /// </summary>
        /// <param name="personId">ID obiektu, którego reference ma zostać usunięte. Null powodS wyjątek.</param>
        /// <param name="apps">Lista usuwanych obiektów aplikacji, Null powodS wyjątek.</param>
        /// <returns>Rezultat działania metody.</returns>
        /// <exception cref="ArgumentNullException">Gdy brakuje wymaganego parametru.</exception>
        [Obsolete("Użycie referencji zostało wyłączone", false)]
        [ObsoleteFrom("12.0.32.0")]
        public static IResult RemovePersonReferences(IIdentifier personId, ICollection<string> apps)
        {
            CResult res = EVRIVIKParamsValidator.Validate(Resource.RemovePersonReference
                                         , new CParamValidator("personId", personId, !CIdentifier.IsNullOrEmpty(personId) && (((personId.Kind) & (IdentifierKind.Local)).Equals((IdentifierKind.Local))))
                                         , new CParamValidator("apps", apps, null)
                                         );
            return res;
        }

        /// <summary>
        /// Dodaje referencje do przekazanej osoby do przekazanej aplikacji (tabeli).
        /// </summary>
        /// <param name="personId">ID obiektu, którego reference ma zostać dodane. Null powodS wyjątek.</param>
        /// <returns>Rezultat działania metody.</returns>
        /// <exception cref="ArgumentNullException">Gdy brakuje wymaganego parametru.</exception>
        [Obsolete("Użycie referencji zostało wyłączone", false)]
        [ObsoleteFrom("12.0.32.0")]
        public static IResult AddPersonReference(IIdentifier personId)
        {
            return AddPersonReferences(personId, new string[] { Lorvomex.Common.DAL.FDALTableReference.GetApp() });
        }

        /// <summary>
        /// Dodaje referencje do przekazanej osoby do przekazanych aplikacji (tabel).
        /// </summary>
        /// <param name="personId">ID obiektu, którego reference ma zostać dodane. Null powodS wyjątek.</param>
        /// <param name="apps">Lista dodawanych obiektów aplikacji, Null powodS wyjątek.</param>
        /// <returns>Rezultat działania metody.</returns>
        /// <exception cref="ArgumentNullException">Gdy brakuje wymaganego parametru.</exception>
        [Obsolete("Użycie referencji zostało wyłączone", false)]
        [ObsoleteFrom("12.0.32.0")]
        public static IResult AddPersonReferences(IIdentifier personId, ICollection<string> apps)
        {
            // Same validation as RemovePersonReferences; nothing is added.
            CResult res = EVRIVIKParamsValidator.Validate(Resource.AddPersonReference
                                         , new CParamValidator("personId", personId
                                                                    , !CIdentifier.IsNullOrEmpty(personId) && (((personId.Kind) & (IdentifierKind.Local)).Equals((IdentifierKind.Local))))
                                         , new CParamValidator("apps", apps, null)
                                         );
            return res;
        }

        /// <summary>
        /// Pobiera nazwy aplikacji, które mają przypisanie danej person.
        /// </summary>
        /// <param name="personGuid"> identyfikator person.</param>
        /// <param name="refApps">lista aplikacji, które mają przypisane referencje dla danego obiektu.</param>
        /// <returns> Rezultat operacji.</returns>
        [Obsolete("Użycie referencji zostało wyłączone", false)]
        [ObsoleteFrom("12.0.32.0")]
        public static IResult GetPersonReferencedApps(Guid personGuid, out List<string> refApps)
        {
            // The list is always null and the result always succeeds, so callers must handle a
            // null list.
            refApps = null;
            return new CResult("GetPersonReferencedApps");
        }

        #endregion Persons References
        #endregion Common Helper Private Methods
    }
}
