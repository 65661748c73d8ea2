using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using Lorvomex.Common.Application;
using Lorvomex.Common.Criteria;
using Lorvomex.Common.DAL;
using Lorvomex.Common.Defs;
using Lorvomex.Common.StructTree.Struct;
using Lorvomex.Common.Subjects.BankingInfos;
using Lorvomex.Common.Subjects.Contacts;
using Lorvomex.Common.Users;

namespace Lorvomex.Common.Subjects.Persons
{
    /// <summary>
    /// Members of FPersons that its pieces, FEmployees and FContractors call: operation guids, the person-kind
    /// classification (user / employee / contractor contact person), reading a person from a joined reader,
    /// change checks and notifications, and the criteria and conflict registrations.
    /// </summary>
    public static partial class FPersons
    {
        /// <summary>Operacje uprawnień do danych osobowych (na rodzaju elementu pracowników).</summary>
        public static class OperationsGuids
        {
            /// <summary>Dostęp do danych osobowych.</summary>
            public static readonly Guid Access = new Guid("{F07ABCD5-6463-41be-B067-9F6D9AFB739A}");

            /// <summary>Anonimizacja danych osobowych (wartość nadana raz w tym kodzie).</summary>
            public static readonly Guid Anonymization = new Guid("{8A3C6E14-5F29-4B07-9D61-E2B48C07A5D3}");
        }

        private partial class CSessionData
        {
            public IIdentifier PersonKindClasificationId;
        }

        #region Person-kind classification

        /// <summary>Klasyfikacja rodzajów osób (odczytana przy inicjalizacji; bez niej - po Guid).</summary>
        public static IIdentifier PersonKindClasificationId
        {
            get
            {
                IIdentifier id = SessionData.PersonKindClasificationId;
                return CIdentifier.IsNullOrEmpty(id) ? new CIdentifier(PersonKindClasificationGuid) : id;
            }
        }

        /// <summary>Wymiar "Osoba użytkownika".</summary>
        public static IIdentifier dim_UP_id
        {
            get { return new CIdentifier(dim_UP_Guid); }
        }

        /// <summary>Wymiar "Osoba pracownika".</summary>
        public static IIdentifier dim_EP_id
        {
            get { return new CIdentifier(dim_EP_Guid); }
        }

        /// <summary>Wymiar "Osoba kontaktowa kontrahenta".</summary>
        public static IIdentifier dim_CCP_id
        {
            get { return new CIdentifier(dim_CCP_Guid); }
        }

        /// <summary>Odczytuje klasyfikację rodzajów osób (zainstalowaną przez Install) i zapamiętuje jej identyfikator w sesji.</summary>
        private static IResult InitializePersonsClassification()
        {
            CResult res = new CResult("InitializePersonsClassification");
            SessionData.PersonKindClasificationId = null;
            IClasification clasification;
            if (res.Check(FClasifications.GetClasification(new CIdentifier(PersonKindClasificationGuid), out clasification)).Success
                && clasification != null)
            {
                SessionData.PersonKindClasificationId = clasification.Id;
            }
            return res;
        }

        /// <summary>
        /// Ustawia klasyfikację rodzaju osoby zgodnie ze stanem bazy: osoba użytkownika (PersonUsers), osoba pracownika
        /// (Employees) i osoba kontaktowa kontrahenta (PersonsContractors).
        /// </summary>
        internal static IResult _RepairPersonKindClasif(IIdentifier personId)
        {
            CResult res = EVRIVIKParamsValidator.Validate("_RepairPersonKindClasif",
                new CParamValidator("personId", personId, null, CIdentifier.Empty));
            if (res.Error)
                return res;

            try
            {
                var persons = new DSSubjects.PersonsDataTable();
                EVRIVIKUtility.Verify(DALFExec.ExecuteCmd(new CDALRequest(persons,
                    DALMaker.MakeIdentifierCondition(personId, persons.IdColumn, persons.GuidColumn))));
                if (persons.Count == 0)
                    return res;

                int id = persons[0].Id;
                Guid guid = persons[0].Guid;

                var users = new DSSubjects.PersonUsersDataTable();
                EVRIVIKUtility.Verify(DALFExec.ExecuteCmd(new CDALRequest(users, new CCondition(users.PersonIdColumn, id))));
                var employees = new DSSubjects.EmployeesDataTable();
                EVRIVIKUtility.Verify(DALFExec.ExecuteCmd(new CDALRequest(employees, new CCondition(employees.PersonGuidColumn, guid))));
                var contractors = new DSSubjects.PersonsContractorsDataTable();
                EVRIVIKUtility.Verify(DALFExec.ExecuteCmd(new CDALRequest(contractors, new CCondition(contractors.PersonGuidColumn, guid))));

                Dictionary<IIdentifier, object> dims = new Dictionary<IIdentifier, object>();
                dims.Add(dim_UP_id, users.Count > 0);
                dims.Add(dim_EP_id, employees.Count > 0);
                dims.Add(dim_CCP_id, contractors.Count > 0);
                res.Check(FClasifications.ClasifyRecord(PersonKindClasificationId, new CIdentifier(id, guid), dims));
            }
            catch (BadResultException ex)
            {
                res.Add(ex.Result);
            }
            catch (Exception ex)
            {
                res.Add(ex);
            }
            return res;
        }

        #endregion

        #region Reading

        /// <summary>
        /// Czyta osobę z wiersza czytnika (kolumny osoby bez przedrostka, element, kontakt i informacja bankowa pod
        /// przedrostkami nazw swoich tabel). Wiersz bez osoby zostawia obiekt bez zmian.
        /// </summary>
        public static IResult ReadPerson(DALDataReader dr, Dictionary<string, string> columns, IPerson person)
        {
            CResult result = new CResult("FPersons_ReadPerson");
            try
            {
                var t = new DSSubjects.PersonsDataTable();
                if (!dr.Contains(t.IdColumn.ColumnName) || dr.IsDBNull(t.IdColumn.ColumnName))
                    return result;

                person.PersonId = new CIdentifier(dr.GetInt32(t.IdColumn.ColumnName), dr.GetGuid(t.GuidColumn.ColumnName));
                person.Firstname = dr.GetString(t.FirstnameColumn.ColumnName, string.Empty);
                person.SecondName = dr.GetString(t.SecondNameColumn.ColumnName, string.Empty);
                person.Surname = dr.GetString(t.SurnameColumn.ColumnName, string.Empty);
                if (!dr.IsDBNull(t.BirthDateColumn.ColumnName))
                    person.BirthDate = dr.GetDateTime(t.BirthDateColumn.ColumnName);
                person.UniqueCode = dr.GetString(t.StringIdentColumn.ColumnName, string.Empty);
                person.Pesel = dr.GetString(t.DualStringIdent1Column.ColumnName, string.Empty);
                person.Nip = dr.GetString(t.DualStringIdent2Column.ColumnName, string.Empty);
                person.Note = dr.GetString(t.NoteColumn.ColumnName, string.Empty);
                person.DataSourceName = dr.GetString(t.DataSourceNameColumn.ColumnName, string.Empty);
                person.DataSourceAddress = dr.GetString(t.DataSourceAddressColumn.ColumnName, string.Empty);
                person.DataProcessingAgree = _ReadBool(dr, t.DataProcessingAgreeColumn);
                person.DataMarketingProcessingAgree = _ReadBool(dr, t.DataMarketingProcessingAgreeColumn);
                person.ExcludedFromAnonymization = _ReadBool(dr, t.ExcludedFromAnonymizationColumn);
                person.Anonymized = _ReadBool(dr, t.AnonymizedColumn);

                if (!dr.IsDBNull(t.MainElementColumn.ColumnName))
                    person.ElementId = new CIdentifier(dr.GetGuid(t.MainElementColumn.ColumnName));

                var elements = new DSSubjects.ElementsDataTable();
                dr.PushPrefix(elements.TableName);
                try
                {
                    if (dr.Contains(elements.ElementIdColumn.ColumnName) && !dr.IsDBNull(elements.ElementIdColumn.ColumnName))
                    {
                        IElement element = new CElement();
                        result.CheckAndVerify(FElements.ReadElement(dr, columns, element));
                        element.ElementKind = new CIdentifier(element.Id.IntId, PersonsDictionaryGuid);
                        if (!CIdentifier.IsNullOrEmpty(element.Id))
                            person.Element = element;
                    }
                }
                finally
                {
                    dr.PopPrefix(elements.TableName);
                }

                if (dr.IsDBNull(t.ContactGuidColumn.ColumnName))
                    person.ContactId = CIdentifier.Empty;
                else
                {
                    person.ContactId = new CIdentifier(dr.GetGuid(t.ContactGuidColumn.ColumnName));
                    var contacts = new DSSubjects.ContactsDataTable();
                    dr.PushPrefix(contacts.TableName);
                    try
                    {
                        if (dr.Contains(contacts.IdColumn.ColumnName) && !dr.IsDBNull(contacts.IdColumn.ColumnName))
                        {
                            IContact contact = new CContact();
                            result.CheckAndVerify(FContacts.ReadContact(dr, columns, contact));
                            if (!CIdentifier.IsNullOrEmpty(contact.Id))
                                person.Contact = contact;
                        }
                    }
                    finally
                    {
                        dr.PopPrefix(contacts.TableName);
                    }
                }

                if (dr.IsDBNull(t.BankingInfoGuidColumn.ColumnName))
                    person.BankingInfoId = CIdentifier.Empty;
                else
                {
                    person.BankingInfoId = new CIdentifier(dr.GetGuid(t.BankingInfoGuidColumn.ColumnName));
                    var bankingInfos = new DSSubjects.BankingInfosDataTable();
                    dr.PushPrefix(bankingInfos.TableName);
                    try
                    {
                        if (dr.Contains(bankingInfos.IdColumn.ColumnName))
                        {
                            IBankingInfo bankingInfo;
                            result.CheckAndVerify(FBankingInfos.ReadBankingInfos(dr, columns, out bankingInfo));
                            if (!CIdentifier.IsNullOrEmpty(bankingInfo.Id))
                                person.BankingInfo = bankingInfo;
                        }
                    }
                    finally
                    {
                        dr.PopPrefix(bankingInfos.TableName);
                    }
                }
            }
            catch (BadResultException ex)
            {
                result.Add(ex.Result);
            }
            catch (Exception ex)
            {
                result.Add(ex);
            }
            return result;
        }

        private static bool _ReadBool(DALDataReader dr, DataColumn column)
        {
            return !dr.IsDBNull(column.ColumnName) && dr.GetBoolean(column.ColumnName);
        }

        /// <summary>Uzupełnia identyfikator użytkownika o Guid (odczyt użytkownika), gdy podano sam numer.</summary>
        internal static IResult SupplyUserId(ref IIdentifier userId)
        {
            CResult result = EVRIVIKParamsValidator.Validate("SupplyUserId",
                new CParamValidator("userId", userId, null, CIdentifier.Empty));
            if (result.Error)
                return result;

            if ((userId.Kind & IdentifierKind.Global) == IdentifierKind.Global)
                return result;

            IUser user;
            if (result.Check(FUsers.GetUser(userId, out user)).Success)
            {
                if (user == null)
                    result.Add(new ObjectNotFoundException(EVRIVIKUtility.FormatString("Nie znaleziono użytkownika {0}", userId)));
                else
                    userId = user.Id;
            }
            return result;
        }

        #endregion

        #region Changes

        /// <summary>
        /// Pyta procedury obsługi PersonChanging, czy osobę można dodać, zmienić lub usunąć (poza replikacją);
        /// anulowanie daje błąd PersonsActionCancelledException z powodem podanym przez obsługującego.
        /// </summary>
        private static IResult CanChangePerson(CancelPersonChangingEventArgs args)
        {
            CResult result = EVRIVIKParamsValidator.Validate("CanChangePerson", new CParamValidator("args", args));
            if (result.Error)
                return result;

            try
            {
                if (!ReplicationScope.ReplicationInProgress)
                {
                    EventHandler<CancelPersonChangingEventArgs>[] handlers;
                    lock (SessionData.PersonChangingHandlers)
                    {
                        handlers = SessionData.PersonChangingHandlers.ToArray();
                    }
                    foreach (EventHandler<CancelPersonChangingEventArgs> handler in handlers)
                    {
                        if (!result.Check(HandlersInvoker.Invoke(handler, new object[] { null, args })))
                            return result;
                        if (args.Cancel)
                            break;
                    }
                }
            }
            catch (Exception e)
            {
                result.Add(e);
                args.CancelEvent(e.Message);
            }
            finally
            {
                if (result && args.Cancel)
                {
                    result.Add(new PersonsActionCancelledException(
                        String.IsNullOrEmpty(args.CancelReason) ? Resource.FPersons_ActionCancelled : args.CancelReason,
                        args.PersonId, args.ChangeType));
                }
            }
            return result;
        }

        /// <summary>Czy osobę można usunąć; przy odmowie podaje powód (domyślny, gdy obsługujący go nie podał).</summary>
        private static bool OnRemovingPerson(IIdentifier personId, out string cancelReason)
        {
            CancelPersonChangingEventArgs args = new CancelPersonChangingEventArgs(personId, DataChangeType.Delete);
            CanChangePerson(args);
            cancelReason = Resource.RemovingPersonCancelled;
            if (args.Cancel)
            {
                if (!String.IsNullOrEmpty(args.CancelReason))
                    cancelReason = args.CancelReason;
                return false;
            }
            return true;
        }

        /// <summary>Powiadamia o zmianie osoby (poza replikacją), gdy osobę da się odczytać.</summary>
        internal static void OnModifiedPerson(IIdentifier personId)
        {
            if (ReplicationScope.ReplicationInProgress || CIdentifier.IsNullOrEmpty(personId))
                return;

            IPerson person;
            GetPerson(personId, out person);
            if (person != null)
                InvokePersonChanged(new PersonChangedEventArgs(null, person, DataChangeType.Modify, null));
        }

        /// <summary>
        /// Usunięcie użytkownika (nie próbne) zdejmuje powiązania osób z tym użytkownikiem i poprawia klasyfikację
        /// rodzaju tych osób.
        /// </summary>
        private static void FUsers_RemovingUser(object sender, CancelUserChangingEventArgs args)
        {
            if (args == null || args.ChangeType != DataChangeType.Delete || args.TestOnly || args.Cancel)
                return;

            try
            {
                IIdentifier userId = args.UserId;
                if (CIdentifier.IsNullOrEmpty(userId) || !SupplyUserId(ref userId).Success)
                    return;

                var links = new DSSubjects.PersonUsersDataTable();
                EVRIVIKUtility.Verify(DALFExec.ExecuteCmd(new CDALRequest(links, new CCondition(links.UserGuidColumn, userId.GuidId))));
                if (links.Count == 0)
                    return;

                List<int> personIds = links.Select(l => l.PersonId).Distinct().ToList();
                foreach (DSSubjects.PersonUsersRow link in links.ToList())
                    link.Delete();
                EVRIVIKUtility.Verify(DALFExec.ExecuteCmd("EVRIVIKReservedCommandSave", links));

                foreach (int personId in personIds)
                    EVRIVIKUtility.Verify(_RepairPersonKindClasif(new CIdentifier(personId, Guid.Empty)));
            }
            catch (BadResultException ex)
            {
                args.CancelEvent(ex.Result.ToString());
            }
            catch (Exception ex)
            {
                args.CancelEvent(ex.Message);
            }
        }

        #endregion

        #region Criteria and conflicts

        /// <summary>Zapis osoby w ogólnej postaci (rozstrzyganie konfliktów FConflicts).</summary>
        private static IResult _SavePerson(IIdentifiable obj)
        {
            CResult result = EVRIVIKParamsValidator.Validate(Resource.SavePerson,
                new CParamValidator("obj", obj, obj is IPerson));
            if (result.Success)
                result.Check(SavePerson((IPerson)obj));
            return result;
        }

        private static IResult _GetCompliedCriteria(IPerson person, out CompliedCriteria compliedCriteria)
        {
            CResult result = new CResult(Resource.GetCompliedCriteria);
            compliedCriteria = null;

            bool useCriteria = (ObjectWriteScope.ParentAction == WriteAction.None || ObjectWriteScope.ParentAction == WriteAction.New ||
                ObjectWriteScope.ParentAction == WriteAction.Update);

            if (!useCriteria)
            {
                compliedCriteria = new CompliedCriteria();
                compliedCriteria.Add(new CompliedCriterion(ObjectWriteScope.ParentAction, null, null));
                return result;
            }

            if (ObjectWriteScope.ParentAction == WriteAction.None)
            {
                if (!result.Check(FCriteria.CheckCriteria(person, false, out compliedCriteria)))
                    return result;
            }
            if (compliedCriteria == null)
                compliedCriteria = new CompliedCriteria();

            if (compliedCriteria.DefinedCriteriaCount == 0 || compliedCriteria.Count == 0)
            {
                if (CIdentifier.IsNullOrEmpty(person.Id))
                {
                    compliedCriteria.Add(new CompliedCriterion(WriteAction.New, null, null));
                }
                else
                {
                    var dt = new DSSubjects.PersonsDataTable();
                    result.Add(DALFExec.ExecuteCmd(DALMaker.MakeReadRequest(dt,
                        DALMaker.MakeIdentifierCondition(person.Id, dt.IdColumn, dt.GuidColumn))));
                    if (!result.Success)
                        return result;

                    if (dt.Rows.Count > 0)
                        compliedCriteria.Add(new CompliedCriterion(WriteAction.Update, new IIdentifier[] { person.Id }, new IIdentifiable[] { person }));
                    else
                        compliedCriteria.Add(new CompliedCriterion(WriteAction.New, null, null));
                }
            }
            return result;
        }

        public static IResult GetCriterionConditionFields(out ICollection<CriterionConditionField> fields)
        {
            fields = new CriterionConditionField[0];
            CResult result = new CResult("FPersons.GetCriterionConditionFields");
            try
            {
                fields = new CriterionConditionField[]
                {
                    new CriterionConditionField("Id.GuidId", typeof(string), "Identyfikator globalny"),
                    new CriterionConditionField("Firstname", typeof(string), "Imię"),
                    new CriterionConditionField("SecondName", typeof(string), "Drugie imię"),
                    new CriterionConditionField("Surname", typeof(string), "Nazwisko"),
                    new CriterionConditionField("BirthDate", typeof(DateTime), "Data urodzenia"),
                    new CriterionConditionField("UniqueCode", typeof(string), "Unikalny kod osoby"),
                    new CriterionConditionField("Pesel", typeof(string), "PESEL"),
                    new CriterionConditionField("Nip", typeof(string), "NIP"),
                    new CriterionConditionField("Element.Active", typeof(bool), "Aktywność elementu osoby"),
                    new CriterionConditionField("Element.AccountNo", typeof(string), "Numer konta elementu osoby"),
                    new CriterionConditionField("Element.Shortcut", typeof(string), "Skrót elementu osoby"),
                    new CriterionConditionField("Element.Title", typeof(string), "Nazwa elementu osoby"),
                    new CriterionConditionField("Contact.Name", typeof(string), "Nazwa kontaktu osoby")
                };
            }
            catch (Exception e)
            {
                result.Add(e);
            }
            return result;
        }

        /// <summary>Osoby spełniające warunki (null, gdy żaden warunek nie dotyczy osób).</summary>
        public static IResult GetSimilarObjects(IEnumerable<CriterionCondition> conditions, out IList<IIdentifiable> similarObjects)
        {
            similarObjects = null;
            List<ICondition> dalConditions;
            CResult result = new CResult(_TranslateConditions(conditions, out dalConditions));
            if (!result.Success || dalConditions == null)
                return result;

            try
            {
                DREnumerable<CPerson> persons;
                if (!result.Check(_GetPersons(out persons, -1, null, null, dalConditions, null)))
                    return result;

                similarObjects = new List<IIdentifiable>();
                using (persons)
                {
                    foreach (CPerson person in persons)
                        similarObjects.Add(new CPerson(person));
                }
            }
            catch (Exception e)
            {
                result.Add(e);
            }
            return result;
        }

        /// <summary>Identyfikatory osób spełniających warunki (null, gdy żaden warunek nie dotyczy osób).</summary>
        public static IResult GetSimilarObjectsId(IEnumerable<CriterionCondition> conditions, out IList<IIdentifier> similarObjects)
        {
            similarObjects = null;
            IList<IIdentifiable> persons;
            CResult result = new CResult(GetSimilarObjects(conditions, out persons));
            if (persons != null)
                similarObjects = persons.Select(p => (IIdentifier)new CIdentifier(p.Id)).ToList();
            return result;
        }

        private static IResult _TranslateConditions(IEnumerable<CriterionCondition> conditions, out List<ICondition> dalConditions)
        {
            dalConditions = null;
            CResult result = EVRIVIKParamsValidator.Validate("FPersons.GetSimilarObjects",
                new CParamValidator("conditions", conditions, null));
            if (!result.Check(Initialize()))
                return result;

            List<ICondition> list = new List<ICondition>();
            PersonDataTables tables = new PersonDataTables();
            foreach (CriterionCondition condition in conditions)
            {
                CCondition dalCondition;
                if (!result.Check(TranslateCondition(condition, out dalCondition, tables, true)))
                    return result;
                list.Add(dalCondition);
            }
            if (list.Count > 0)
                dalConditions = list;
            return result;
        }

        /// <summary>Para osób z bazy wzorcowej i bieżącej: te same imię i nazwisko wiążą osoby i ich elementy.</summary>
        public static IResult GetRelatedGuids(IIdentifiable master, IIdentifiable local, out IList<RelatedGuidPairs> guids)
        {
            CResult result = EVRIVIKParamsValidator.Validate("FPersons.GetRelatedGuids",
                new CParamValidator("master", master, master is IPerson),
                new CParamValidator("local", local, local is IPerson));
            guids = new List<RelatedGuidPairs>();
            if (result.Error)
                return result;

            IPerson m = (IPerson)master;
            IPerson l = (IPerson)local;
            if (string.Equals(m.Firstname, l.Firstname) && string.Equals(m.Surname, l.Surname))
            {
                guids.Add(new RelatedGuidPairs(new Pair<Guid, Guid>(m.Id.GuidId, l.Id.GuidId), "Osoba"));
                IElement me = m.Element;
                IElement le = l.Element;
                if (me != null && le != null)
                    guids.Add(new RelatedGuidPairs(new Pair<Guid, Guid>(me.Id.GuidId, le.Id.GuidId), "Element"));
            }
            return result;
        }

        private static IResult GetTableAndJoinCriteria(out DataTable dt, out IJoinCriteria[] joinCrit)
        {
            CResult result = new CResult("GetTableAndJoinCriteria");
            dt = null;
            joinCrit = null;
            try
            {
                DSSubjects ds = new DSSubjects();
                dt = ds.Persons;
                joinCrit = new IJoinCriteria[]
                {
                    new CJoinCriteria(ds.Persons.MainElementColumn, ds.Elements.GuidColumn),
                    new CJoinCriteria(ds.Persons.ContactGuidColumn, ds.Contacts.GuidColumn, SSJoinType.LeftOuter)
                };
            }
            catch (Exception e)
            {
                result.Add(e);
            }
            return result;
        }

        private static IResult GetConflictColumns(out Dictionary<string, string> columns)
        {
            CResult result = new CResult("GetConflictColumns");
            columns = new Dictionary<string, string>();
            try
            {
                columns.Add("Firstname", "Imię osoby");
                columns.Add("SecondName", "Drugie imię osoby");
                columns.Add("Surname", "Nazwisko osoby");
                columns.Add("BirthDate", "Data urodzenia osoby");
                columns.Add("StringIdent", "Unikalny kod osoby");
                columns.Add("DualStringIdent1", "PESEL osoby");
                columns.Add("DualStringIdent2", "NIP osoby");
                columns.Add("ElementsCon_Active", "Aktywność elementu osoby");
                columns.Add("ElementsCon_AccountNo", "Numer konta elementu osoby");
                columns.Add("ElementsCon_Shortcut", "Skrót elementu osoby");
                columns.Add("ElementsCon_Title", "Tytuł elementu osoby");
            }
            catch (Exception e)
            {
                result.Add(e);
            }
            return result;
        }

        /// <summary>Pole wyszukiwania tekstowego to kolumna osoby; NIP to DualStringIdent2.</summary>
        public static IResult GetColumnNameForTextSearchField(TextSearchField tsf, out string columnName, out bool isNIP)
        {
            CResult result = new CResult("FPersons.GetColumnNameForTextSearchField");
            columnName = tsf.Field;
            isNIP = tsf.Field == "DualStringIdent2" || tsf.Field == "Persons_DualStringIdent2";
            return result;
        }

        #endregion
    }
}
