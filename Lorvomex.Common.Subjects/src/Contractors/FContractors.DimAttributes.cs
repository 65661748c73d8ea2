/*
 * Reads contractor rows from a prefixed data reader and assigns a contractor's three
 * classification attributes: znacznik, rodzaj and katalog. Each public Set* overload runs
 * FContractors.Initialize, then holds the FApplication state lock for the FirmLoggedOn state. It
 * resolves a contractor id through GetContractor when needed and delegates to a private _Set*
 * worker, which calls FClasifications.ClasifyRecord. Workers turn a shortcut into an element id
 * through shortcut-to-id caches in a session-scoped CClasifSessionData, and fall back to
 * FElements.GetElementByShortcut on a miss. The Dim*ElementsChangeEventHandler methods empty the
 * matching cache. Errors and exceptions are collected into CResult and not rethrown.
 */
using System;
using System.Collections.Generic;
using System.Data;

using Lorvomex.Common.Application;
using Lorvomex.Common.DAL;
using Lorvomex.Common.Defs;
using Lorvomex.Common.StructTree.Struct;
using Lorvomex.Common.Subjects.Contacts;
using Lorvomex.Common.Subjects.BankingInfos;
using Lorvomex.Common.Subjects.Persons;

namespace Lorvomex.Common.Subjects.Contractors
{
    public static partial class FContractors
    {
        /// <summary>
        /// Builds a new Guid from a fixed literal on every read, so callers get equal values but
        /// distinct instances.
        /// </summary>
        public static Guid dim_ZnacznikKh_Guid
        {
            get { return new Guid("915B4705-89D4-4187-B20F-7646F86BCA1B"); }
        }

        /// <summary>
        /// Same pattern as dim_ZnacznikKh_Guid: a fresh Guid parsed from a constant literal on each
        /// access.
        /// </summary>
        public static Guid dim_RodzajKh_Guid
        {
            get { return new Guid("FADE9360-7BC6-4427-8A35-DA5456D8DF79"); }
        }

        /// <summary>
        /// Same pattern again: a constant Guid rebuilt on each access, with no caching.
        /// </summary>
        public static Guid dim_KatalogKh_Guid
        {
            get { return new Guid("F211369A-E8BD-4853-A886-11C502102575"); }
        }

        /// <summary>
        /// Prefixes the entity name with the "SSCommon." schema, so an entity name of E gives
        /// "SSCommon.E".
        /// </summary>
        public static string ContractorsClasificationTableName
        {
            get { return "SSCommon." + ContractorsClasificationEntityName; }
        }

        /// <summary>
        /// Lazily creates one CClasifSessionData per session. All three shortcut caches and the
        /// dimension ids used below come from this object, so its contents last as long as the
        /// current session. Each access repeats the session lookup, so callers that read it several
        /// times pay for several lookups.
        /// </summary>
        private static CClasifSessionData ClasifSessionData
        {
            get
            {
                // The key is the class name plus "Clasification", giving
                // "FContractorsClasification". Any other code using the same key shares this
                // object.
                string name = typeof(FContractors).Name + "Clasification";

                var clasif = FCommonServer.CurrentSession.GetData<CClasifSessionData>(name);
                // A null from GetData means nothing is stored under the key yet. The new instance
                // is stored at once, so later reads in the session see the same caches.
                if (clasif == null)
                {
                    clasif = new CClasifSessionData();
                    FCommonServer.CurrentSession[name] = clasif;
                }
                return clasif;
            }
        }



        #region Parametry

        /// <summary>
        /// Fills cContractor from the reader's current row. If the Id column is missing, it returns
        /// a successful result and leaves the contractor untouched. Otherwise it reads the scalar
        /// columns first, then four nested objects: banking info, contact, element and main person.
        /// Each nested object is read under its table's name pushed as a reader prefix. Nested
        /// readers report through CheckAndVerify, and any exception is caught into the result, so
        /// fields set before a failure keep their values.
        /// </summary>
        public static IResult ReadContractor(DALDataReader dr, Dictionary<String, String> columns, IContractor cContractor)
        {
            CResult result = new CResult("FContractors_ReadContractor");

            try
            {
                #region Dane KH

                DSSubjects.ContractorsDataTable tableContractors = new DSSubjects.ContractorsDataTable();

                // This check comes before Element is cleared, so a reader without contractor
                // columns leaves a reused object exactly as it was.
                if (!dr.Contains(tableContractors.IdColumn.ColumnName))
                    return result;

                // Element is reset because it is reassigned below only when the nested element has
                // a non-empty id. Without the reset, a reused contractor could keep the previous
                // row's element.
                cContractor.Element = null;

                Int32 Id = dr.GetInt32(tableContractors.IdColumn.ColumnName);
                Guid Guid = dr.GetGuid(tableContractors.GuidColumn.ColumnName);
                // The identifier combines the integer key and the Guid from the same row.
                cContractor.Id = new CIdentifier(Id, Guid);

                cContractor.Shortcut = dr.GetString(tableContractors.ShortcutColumn.ColumnName);
                cContractor.Name = dr.GetString(tableContractors.NameColumn.ColumnName);
                cContractor.PESEL = dr.GetString(tableContractors.PESELColumn.ColumnName);
                cContractor.NIP = dr.GetString(tableContractors.NIPColumn.ColumnName);
                cContractor.NIP_UE = dr.GetString(tableContractors.NIP_UEColumn.ColumnName);
                cContractor.REGON = dr.GetString(tableContractors.REGONColumn.ColumnName);
                cContractor.Limit = dr.GetBoolean(tableContractors.LimitFlagColumn.ColumnName);
                cContractor.LimitAmount = dr.GetDouble(tableContractors.LimitAmountColumn.ColumnName);
                cContractor.LimitCurrency = dr.GetString(tableContractors.LimitCurrencyColumn.ColumnName);
                cContractor.VIES = dr.GetBoolean(tableContractors.VIESColumn.ColumnName);
                cContractor.Negotiation = dr.GetBoolean(tableContractors.NegotiationColumn.ColumnName);
                cContractor.VATPayerActive = dr.GetBoolean(tableContractors.VATPayerActiveColumn.ColumnName);
                cContractor.LinkedUnit = dr.GetBoolean(tableContractors.LinkedUnitColumn.ColumnName);
                // ElementId is built from the MainElement Guid alone. The full element object is
                // read separately further down.
                cContractor.ElementId = new CIdentifier(dr.GetGuid(tableContractors.MainElementColumn.ColumnName));

                // A NULL banking-info Guid gives an empty id and skips the nested read, so
                // BankingInfo keeps whatever value it already had.
                if (dr.IsDBNull(tableContractors.BankingInfoGuidColumn.ColumnName))
                    cContractor.BankingInfoId = CIdentifier.Empty;
                else
                {
                    // Reuses the local Guid variable. This is harmless because the contractor Id
                    // was already built from its earlier value.
                    Guid = dr.GetGuid(tableContractors.BankingInfoGuidColumn.ColumnName);
                    cContractor.BankingInfoId = new CIdentifier(Guid);
                    DSSubjects.BankingInfosDataTable tableBankingInfosDataTable = new DSSubjects.BankingInfosDataTable();
                    try
                    {
                        // The prefix makes ReadBankingInfos see this table's columns. The finally
                        // block pops the same name, so the prefix stack stays balanced even when
                        // the nested read throws.
                        dr.PushPrefix(tableBankingInfosDataTable.TableName);
                        IBankingInfo bankingInfo = null;
                        // ReadBankingInfos creates the object through its out parameter. The
                        // object is attached only when its id is non-empty, which means a row
                        // without a joined banking info leaves BankingInfo unset.
                        result.CheckAndVerify(FBankingInfos.ReadBankingInfos(dr, columns, out bankingInfo));
                        if (!CIdentifier.IsNullOrEmpty(bankingInfo.Id))
                            cContractor.BankingInfo = bankingInfo;
                    }
                    finally
                    {
                        dr.PopPrefix(tableBankingInfosDataTable.TableName);
                    }
                }

                if (dr.IsDBNull(tableContractors.ContactGuidColumn.ColumnName))
                    cContractor.ContactId = CIdentifier.Empty;
                else
                {
                    // Same pattern as banking info: the id is taken from the contractor's own
                    // column, and the object comes from the prefixed contact columns.
                    Guid = dr.GetGuid(tableContractors.ContactGuidColumn.ColumnName);
                    cContractor.ContactId = new CIdentifier(Guid);
                    DSSubjects.ContactsDataTable tableContactsDataTable = new DSSubjects.ContactsDataTable();
                    try
                    {
                        dr.PushPrefix(tableContactsDataTable.TableName);
                        // Unlike banking info, the contact object is created here and filled in
                        // place by ReadContact.
                        IContact contact = new CContact();
                        result.CheckAndVerify(FContacts.ReadContact(dr, columns, contact));
                        if (!CIdentifier.IsNullOrEmpty(contact.Id))
                            cContractor.Contact = contact;
                    }
                    finally
                    {
                        dr.PopPrefix(tableContactsDataTable.TableName);
                    }
                }

                // The default-value overload turns a NULL note into an empty string rather than
                // null.
                cContractor.Note = dr.GetString(tableContractors.NoteColumn.ColumnName, string.Empty);

                IElement element = new CElement();

                DSSubjects.ElementsDataTable tableElementsDataTable = new DSSubjects.ElementsDataTable();
                try
                {
                    // The element columns are read under the elements table prefix. This read does
                    // not depend on a NULL check, because every contractor row carries a main
                    // element Guid.
                    dr.PushPrefix(tableElementsDataTable.TableName);
                    result.CheckAndVerify(FElements.ReadElement(dr, columns, element));
                    // ElementKind combines the element's integer id with
                    // ContractorsDictionaryGuid. It is set on the local element before the
                    // emptiness check, so an element that is discarded still gets it.
                    element.ElementKind = new CIdentifier(element.Id.IntId, FContractors.ContractorsDictionaryGuid);
                    if (!CIdentifier.IsNullOrEmpty(element.Id))
                        cContractor.Element = element;
                }
                finally
                {
                    dr.PopPrefix(tableElementsDataTable.TableName);
                }

                // The main person is read with no NULL guard on a contractor column. It is
                // attached only when the reader produced a non-empty PersonId.
                DSSubjects.PersonsDataTable tablePersons = new DSSubjects.PersonsDataTable();
                try
                {
                    dr.PushPrefix(tablePersons.TableName);
                    IPerson person = new CPerson();
                    result.CheckAndVerify(FPersons.ReadPerson(dr, columns, person));
                    if (!CIdentifier.IsNullOrEmpty(person.PersonId))
                        cContractor.MainPerson = person;
                }
                finally
                {
                    dr.PopPrefix(tablePersons.TableName);
                }

                // The raw byte of the NaturalPerson column is cast to ContractorPersonKind. A
                // stored 1 becomes the enum member whose value is 1, and bytes with no matching
                // member pass through unchecked.
                cContractor.PersonKind = (ContractorPersonKind)dr.GetByte(tableContractors.NaturalPersonColumn.ColumnName);
                #endregion
            }
            catch (Exception E)
            {
                // The exception is recorded rather than rethrown, so the caller must inspect the
                // result. The contractor may then be only partly filled.
                result.Add(E);
            }

            return result;
        }
        #endregion

        #region pozostałe
        /// <summary>
        /// Returns a fixed list of ten searchable fields. The first argument of each pair is the
        /// field key that GetColumnNameForTextSearchField turns into a column name, and the second
        /// is the label shown to the user. The result is always successful.
        /// </summary>
        public static IResult GetTextSearchFields(out TextSearchField[] textToSearchField)
        {
            CResult result = new CResult("FContractors.GetTextSearchFields");

            // Keys with underscores, such as "Contacts_PostOfficeAddresses_Place", follow the same
            // table-prefix naming that ReadContractor pushes onto the reader.
            textToSearchField = new TextSearchField[]{
                    new TextSearchField("Shortcut", "Kod"),
                    new TextSearchField("Name", "Nazwa"),
                    new TextSearchField("Contacts_PostOfficeAddresses_Place", "Miejscowość"),
                    new TextSearchField("Contacts_PostOfficeAddresses_District", "Powiat"),
                    new TextSearchField("Contacts_PostOfficeAddresses_Province", "Województwo"),
                    new TextSearchField("Persons_Firstname", "Imię"),
                    new TextSearchField("Persons_Surname", "Nazwisko"),
                    new TextSearchField("NIP", "NIP"),
                    new TextSearchField("REGON", "REGON"),
                    new TextSearchField("PESEL", "PESEL")
                };
            return result;
        }

        /// <summary>
        /// Maps a search field to its column name unchanged and flags NIP, so a caller can treat
        /// NIP values differently. For example, "Persons_Surname" gives the same column name and
        /// isNIP false, while "NIP" gives "NIP" and isNIP true.
        /// </summary>
        public static IResult GetColumnNameForTextSearchField(TextSearchField tsf, out string columnName, out bool isNIP)
        {
            CResult result = new CResult("FContractors.GetColumnNameForTextSearchField");
            isNIP = false;
            // The column name is always the field key itself; no translation table is involved.
            columnName = tsf.Field;

            // The switch compares exact, case-sensitive strings, so only the literal "NIP" sets
            // the flag.
            switch (columnName)
            {
                case "NIP": isNIP = true; break;
                default:
                    break;
            }
            return result;
        }

        #endregion


        #region Znaczniki kontrahentów

        /// <summary>
        /// Empties the znacznik shortcut cache whenever a dictionary element change is signalled,
        /// so the next lookup queries again. The event arguments are not inspected and the change
        /// is never cancelled. Reading ClasifSessionData here creates the session object if it is
        /// missing.
        /// </summary>
        static void DimZnacznikElementsChangeEventHandler(object sender, CancelElementChangingEventArgs args)
        {
            ClasifSessionData.CashedZnacznikElemIds.Clear();
        }

        /// <summary>
        /// Same as the znacznik handler, but for the rodzaj shortcut cache only.
        /// </summary>
        static void DimRodzajElementsChangeEventHandler(object sender, CancelElementChangingEventArgs args)
        {
            ClasifSessionData.CashedRodzajElemIds.Clear();
        }

        /// <summary>
        /// Same as the znacznik handler, but for the katalog shortcut cache only.
        /// </summary>
        static void DimKatalogElementsChangeEventHandler(object sender, CancelElementChangingEventArgs args)
        {
            ClasifSessionData.CashedKatalogElemIds.Clear();
        }


        /// <summary>
        /// Przypisuje bieżącemu kontrahentowi określony znacznik kontrahenta
        /// </summary>
        /// <param name="contractorId">Id kontrahenta</param>
        /// <param name="znacznikShortcut">Skrót znacznika kontrahenta (w obrębie słownika)</param>
        public static IResult SetZnacznikKh(IIdentifier contractorId, string znacznikShortcut)
        {
            // This overload takes a contractor id and a shortcut. It loads the contractor, then
            // resolves the shortcut in the worker.
            CResult result = new CResult("Ustawienie znacznika kontrahenta");

            // Initialize must succeed before anything else. On failure the method returns before
            // taking the lock or touching the database.
            result.Check(FContractors.Initialize());
            if (!result.Success)
                return result;

            try
            {
                // The lock is held across both the contractor lookup and the classification, and
                // the using block releases it even when an exception escapes.
                using (FApplication.AcquireStateLockIf(ApplicationState.FirmLoggedOn))
                {
                    IContractor contractor;
                    result.Check(FContractors.GetContractor(contractorId, out contractor));
                    // result.Success covers both the Initialize check and GetContractor, so
                    // classification runs only if both succeeded.
                    if (result.Success)
                        result.Check(_SetZnacznikKh(contractor, null, znacznikShortcut));
                }
            }
            catch (Exception e)
            {
                result.Add(e);
            }

            return result;
        }

        /// <summary>
        /// Przypisuje bieżącemu kontrahentowi określony znacznik kontrahenta
        /// </summary>
        /// <param name="contractorId">Id kontrahenta</param>
        /// <param name="znacznikId">Id znacznika kontrahenta (w obrębie słownika)</param>
        public static IResult SetZnacznikKh(IIdentifier contractorId, IIdentifier znacznikId)
        {
            // This overload has an id but no shortcut, so the worker skips the shortcut lookup and
            // cache and classifies with znacznikId as given.
            CResult result = new CResult("Ustawienie znacznika kontrahenta");

            result.Check(FContractors.Initialize());
            if (!result.Success)
                return result;

            try
            {
                using (FApplication.AcquireStateLockIf(ApplicationState.FirmLoggedOn))
                {
                    IContractor contractor;
                    result.Check(FContractors.GetContractor(contractorId, out contractor));
                    if (result.Success)
                        result.Check(_SetZnacznikKh(contractor, znacznikId, null));
                }
            }
            catch (Exception e)
            {
                result.Add(e);
            }

            return result;
        }

        /// <summary>
        /// Przypisuje bieżącemu kontrahentowi określony znacznik kontrahenta
        /// </summary>
        /// <param name="contractor">Kontrahent</param>
        /// <param name="znacznikShortcut">Skrót znacznika kontrahenta (w obrębie słownika)</param>
        public static IResult SetZnacznikKh(IContractor contractor, string znacznikShortcut)
        {
            // This overload already has a contractor object, so there is no GetContractor call;
            // only Initialize and the lock come before the worker.
            CResult result = new CResult("Ustawienie znacznika kontrahenta");

            result.Check(FContractors.Initialize());
            if (!result.Success)
                return result;

            try
            {
                using (FApplication.AcquireStateLockIf(ApplicationState.FirmLoggedOn))
                {
                    result.Check(_SetZnacznikKh(contractor, null, znacznikShortcut));
                }
            }
            catch (Exception e)
            {
                result.Add(e);
            }

            return result;
        }

        /// <summary>
        /// Przypisuje bieżącemu kontrahentowi określony znacznik kontrahenta
        /// </summary>
        /// <param name="contractor">Kontrahent</param>
        /// <param name="znacznikId">Id znacznika kontrahenta (w obrębie słownika)</param>
        public static IResult SetZnacznikKh(IContractor contractor, IIdentifier znacznikId)
        {
            // Takes a contractor object and an id. It does no lookup of either kind, only
            // Initialize, the lock and ClasifyRecord.
            CResult result = new CResult("Ustawienie znacznika kontrahenta");

            result.Check(FContractors.Initialize());
            if (!result.Success)
                return result;

            try
            {
                using (FApplication.AcquireStateLockIf(ApplicationState.FirmLoggedOn))
                {
                    result.Check(_SetZnacznikKh(contractor, znacznikId, null));
                }
            }
            catch (Exception e)
            {
                result.Add(e);
            }

            return result;
        }


        /// <summary>
        /// A non-empty shortcut takes priority: it replaces any znacznikId passed in. A cache hit
        /// gives the id without a query. On a miss the element is looked up in the ZnacznikEkId
        /// dictionary, and a found id is cached. For example, the first call with shortcut "A"
        /// queries and caches, and a second call with "A" uses the cache. A missing element ends
        /// the call with an error before any classification.
        /// </summary>
        static IResult _SetZnacznikKh(IContractor contractor, IIdentifier znacznikId, string znacznikShortcut)
        {
            CResult result = new CResult("Ustawienie znacznika kontrahenta");

            try
            {
                if (!string.IsNullOrEmpty(znacznikShortcut))
                {
                    if (ClasifSessionData.CashedZnacznikElemIds.ContainsKey(znacznikShortcut))
                        znacznikId = ClasifSessionData.CashedZnacznikElemIds[znacznikShortcut];
                    else
                    {
                        IElement Elem = null;
                        // Only Elem is tested next, not the result of this call. A lookup that
                        // fails and leaves Elem null therefore reports both its own error and the
                        // not-found error.
                        result.Check(FElements.GetElementByShortcut(znacznikShortcut, ClasifSessionData.ZnacznikEkId, false, out Elem));
                        if (Elem == null)
                        {
                            result.Add(new ObjectNotFoundException("Nie znaleziono znacznika kontrahenta o skrócie \"" + znacznikShortcut + "\""));
                            // The same message is added as an exception and as an info entry, so
                            // callers see it in either channel.
                            result.AddInfo("Nie znaleziono znacznika kontrahenta o skrócie \"" + znacznikShortcut + "\"");
                            return result;
                        }
                        znacznikId = Elem.Id;
                        // Only hits are cached, so a shortcut that was not found is queried again
                        // on every call.
                        ClasifSessionData.CashedZnacznikElemIds.Add(znacznikShortcut, znacznikId);
                    }
                }
                // The dictionary holds a single entry keyed by the znacznik dimension id, so only
                // that dimension is sent for this record.
                Dictionary<IIdentifier, IIdentifier> clasifyValues = new Dictionary<IIdentifier, IIdentifier>();
                clasifyValues.Add(ClasifSessionData.DimZnaczId, znacznikId);
                // The record is identified by contractor.Id. A contractor passed in directly must
                // already carry a valid Id.
                result.Check(FClasifications.ClasifyRecord(ClasifSessionData.ContractorsClasificationId, contractor.Id, clasifyValues));
            }
            catch (Exception e)
            {
                result.Add(e);
            }

            return result;
        }

        /// <summary>
        /// Przypisuje bieżącemu kontrahentowi określony rodzaj kontrahenta
        /// </summary>
        /// <param name="contractor">Kontrahent</param>
        /// <param name="rodzajShortcut">Skrót rodzaju kontrahenta (w obrębie słownika)</param>
        public static IResult SetRodzajKh(IContractor contractor, string rodzajShortcut)
        {
            // This overload takes a contractor object and a rodzaj shortcut. Initialize and the
            // state lock come first, then the worker resolves the shortcut.
            CResult result = new CResult("Ustawienie rodzaju kontrahenta");

            result.Check(FContractors.Initialize());
            if (!result.Success)
                return result;

            try
            {
                using (FApplication.AcquireStateLockIf(ApplicationState.FirmLoggedOn))
                {
                    result.Check(_SetRodzajKh(contractor, null, rodzajShortcut));
                }
            }
            catch (Exception e)
            {
                result.Add(e);
            }

            return result;
        }

        /// <summary>
        /// Przypisuje bieżącemu kontrahentowi określony rodzaj kontrahenta
        /// </summary>
        /// <param name="contractor">Kontrahent</param>
        /// <param name="rodzajId">Id rodzaju kontrahenta (w obrębie słownika)</param>
        public static IResult SetRodzajKh(IContractor contractor, IIdentifier rodzajId)
        {
            // Takes a contractor object and a rodzaj id, so there is no shortcut resolution and no
            // contractor lookup.
            CResult result = new CResult("Ustawienie rodzaju kontrahenta");

            result.Check(FContractors.Initialize());
            if (!result.Success)
                return result;

            try
            {
                using (FApplication.AcquireStateLockIf(ApplicationState.FirmLoggedOn))
                {
                    result.Check(_SetRodzajKh(contractor, rodzajId, null));
                }
            }
            catch (Exception e)
            {
                result.Add(e);
            }

            return result;
        }

        /// <summary>
        /// Przypisuje bieżącemu kontrahentowi określony rodzaj kontrahenta
        /// </summary>
        /// <param name="contractorId">Id kontrahenta</param>
        /// <param name="rodzajShortcut">Skrót rodzaju kontrahenta (w obrębie słownika)</param>
        public static IResult SetRodzajKh(IIdentifier contractorId, string rodzajShortcut)
        {
            // Loads the contractor by id, then resolves the rodzaj shortcut. Classification runs
            // only if Initialize and GetContractor both succeeded.
            CResult result = new CResult("Ustawienie rodzaju kontrahenta");

            result.Check(FContractors.Initialize());
            if (!result.Success)
                return result;

            try
            {
                using (FApplication.AcquireStateLockIf(ApplicationState.FirmLoggedOn))
                {
                    IContractor contractor;
                    result.Check(FContractors.GetContractor(contractorId, out contractor));
                    if (result.Success)
                        result.Check(_SetRodzajKh(contractor, null, rodzajShortcut));
                }
            }
            catch (Exception e)
            {
                result.Add(e);
            }

            return result;
        }

        /// <summary>
        /// Przypisuje bieżącemu kontrahentowi określony rodzaj kontrahenta
        /// </summary>
        /// <param name="contractorId">Id kontrahenta</param>
        /// <param name="rodzajId">Id rodzaju kontrahenta (w obrębie słownika)</param>
        public static IResult SetRodzajKh(IIdentifier contractorId, IIdentifier rodzajId)
        {
            // Loads the contractor by id and classifies with the given rodzaj id directly.
            CResult result = new CResult("Ustawienie rodzaju kontrahenta");

            result.Check(FContractors.Initialize());
            if (!result.Success)
                return result;

            try
            {
                using (FApplication.AcquireStateLockIf(ApplicationState.FirmLoggedOn))
                {
                    IContractor contractor;
                    result.Check(FContractors.GetContractor(contractorId, out contractor));
                    if (result.Success)
                        result.Check(_SetRodzajKh(contractor, rodzajId, null));
                }
            }
            catch (Exception e)
            {
                result.Add(e);
            }

            return result;
        }

        /// <summary>
        /// Mirrors _SetZnacznikKh for the rodzaj dimension. It uses the rodzaj cache, the
        /// RodzajEkId dictionary and the DimRodzId key. A non-empty shortcut overrides rodzajId,
        /// and a shortcut that is not found ends the call with an error before ClasifyRecord.
        /// </summary>
        static IResult _SetRodzajKh(IContractor contractor, IIdentifier rodzajId, string rodzajShortcut)
        {
            CResult result = new CResult("Ustawienie rodzaju kontrahenta");

            try
            {
                if (!string.IsNullOrEmpty(rodzajShortcut))
                {
                    if (ClasifSessionData.CashedRodzajElemIds.ContainsKey(rodzajShortcut))
                        rodzajId = ClasifSessionData.CashedRodzajElemIds[rodzajShortcut];
                    else
                    {
                        IElement Elem = null;
                        // As with znacznik, the lookup's own result does not stop execution; only
                        // a null Elem does.
                        result.Check(FElements.GetElementByShortcut(rodzajShortcut, ClasifSessionData.RodzajEkId, false, out Elem));
                        if (Elem == null)
                        {
                            result.Add(new ObjectNotFoundException("Nie znaleziono rodzaju kontrahenta o skrócie \"" + rodzajShortcut + "\""));
                            result.AddInfo("Nie znaleziono rodzaju kontrahenta o skrócie \"" + rodzajShortcut + "\"");
                            return result;
                        }
                        rodzajId = Elem.Id;
                        // Only found shortcuts are added, and only after ContainsKey missed, so
                        // Add never meets a duplicate key from this path.
                        ClasifSessionData.CashedRodzajElemIds.Add(rodzajShortcut, rodzajId);
                    }
                }

                Dictionary<IIdentifier, IIdentifier> clasifyValues = new Dictionary<IIdentifier, IIdentifier>();
                // Only the rodzaj dimension is sent to ClasifyRecord.
                clasifyValues.Add(ClasifSessionData.DimRodzId, rodzajId);
                result.Check(FClasifications.ClasifyRecord(ClasifSessionData.ContractorsClasificationId, contractor.Id, clasifyValues));
            }
            catch (Exception e)
            {
                result.Add(e);
            }

            return result;
        }

        /// <summary>
        /// Przypisuje bieżącemu kontrahentowi określony Katalog kontrahenta
        /// </summary>
        /// <param name="contractorId">Id kontrahenta</param>
        /// <param name="katalogShortcut">Skrót katalogu kontrahenta (w obrębie słownika)</param>
        public static IResult SetKatalogKh(IIdentifier contractorId, string katalogShortcut)
        {
            // Loads the contractor by id and resolves the katalog shortcut inside the worker, all
            // under the state lock.
            CResult result = new CResult("Ustawienie katalogu kontrahenta");

            result.Check(FContractors.Initialize());
            if (!result.Success)
                return result;

            try
            {
                using (FApplication.AcquireStateLockIf(ApplicationState.FirmLoggedOn))
                {
                    IContractor contractor;
                    result.Check(FContractors.GetContractor(contractorId, out contractor));
                    if (result.Success)
                        result.Check(_SetKatalogKh(contractor, null, katalogShortcut));
                }
            }
            catch (Exception e)
            {
                result.Add(e);
            }

            return result;
        }

        /// <summary>
        /// Przypisuje bieżącemu kontrahentowi określony Katalog kontrahenta
        /// </summary>
        /// <param name="contractor">Kontrahent</param>
        /// <param name="katalogShortcut">Skrót katalogu kontrahenta (w obrębie słownika)</param>
        public static IResult SetKatalogKh(IContractor contractor, string katalogShortcut)
        {
            // Takes a contractor object and a katalog shortcut, so only Initialize and the lock
            // come before the worker.
            CResult result = new CResult("Ustawienie katalogu kontrahenta");

            result.Check(FContractors.Initialize());
            if (!result.Success)
                return result;

            try
            {
                using (FApplication.AcquireStateLockIf(ApplicationState.FirmLoggedOn))
                {
                    result.Check(_SetKatalogKh(contractor, null, katalogShortcut));
                }
            }
            catch (Exception e)
            {
                result.Add(e);
            }

            return result;
        }

        /// <summary>
        /// Przypisuje bieżącemu kontrahentowi określony Katalog kontrahenta
        /// </summary>
        /// <param name="contractorId">Id kontrahenta</param>
        /// <param name="katalogId">Id katalogu kontrahenta (w obrębie słownika)</param>
        public static IResult SetKatalogKh(IIdentifier contractorId, IIdentifier katalogId)
        {
            // Loads the contractor by id and classifies with the katalog id as given.
            CResult result = new CResult("Ustawienie katalogu kontrahenta");

            result.Check(FContractors.Initialize());
            if (!result.Success)
                return result;

            try
            {
                using (FApplication.AcquireStateLockIf(ApplicationState.FirmLoggedOn))
                {
                    IContractor contractor;
                    result.Check(FContractors.GetContractor(contractorId, out contractor));
                    if (result.Success)
                        result.Check(_SetKatalogKh(contractor, katalogId, null));
                }
            }
            catch (Exception e)
            {
                result.Add(e);
            }

            return result;
        }

        /// <summary>
        /// Przypisuje bieżącemu kontrahentowi określony Katalog kontrahenta
        /// </summary>
        /// <param name="contractor">Kontrahent</param>
        /// <param name="katalogId">Id katalogu kontrahenta (w obrębie słownika)</param>
        public static IResult SetKatalogKh(IContractor contractor, IIdentifier katalogId)
        {
            // Needs no lookup at all: Initialize, the lock, then ClasifyRecord with the supplied
            // id.
            CResult result = new CResult("Ustawienie katalogu kontrahenta");

            result.Check(FContractors.Initialize());
            if (!result.Success)
                return result;

            try
            {
                using (FApplication.AcquireStateLockIf(ApplicationState.FirmLoggedOn))
                {
                    result.Check(_SetKatalogKh(contractor, katalogId, null));
                }
            }
            catch (Exception e)
            {
                result.Add(e);
            }

            return result;
        }

        /// <summary>
        /// Mirrors the other workers for the katalog dimension. It uses the katalog cache, the
        /// KatalogEkId dictionary and the DimKatId key, and the same rule that a non-empty shortcut
        /// overrides katalogId.
        /// </summary>
        static IResult _SetKatalogKh(IContractor contractor, IIdentifier katalogId, string katalogShortcut)
        {
            CResult result = new CResult("Ustawienie katalogu kontrahenta");

            try
            {
                if (!string.IsNullOrEmpty(katalogShortcut))
                {
                    if (ClasifSessionData.CashedKatalogElemIds.ContainsKey(katalogShortcut))
                        katalogId = ClasifSessionData.CashedKatalogElemIds[katalogShortcut];
                    else
                    {
                        IElement Elem = null;
                        result.Check(FElements.GetElementByShortcut(katalogShortcut, ClasifSessionData.KatalogEkId, false, out Elem));
                        if (Elem == null)
                        {
                            result.Add(new ObjectNotFoundException("Nie znaleziono katalogu kontrahenta o skrócie \"" + katalogShortcut + "\""));
                            result.AddInfo("Nie znaleziono katalogu kontrahenta o skrócie \"" + katalogShortcut + "\"");
                            return result;
                        }
                        katalogId = Elem.Id;
                        // Found ids are cached until DimKatalogElementsChangeEventHandler clears
                        // the cache or the session ends.
                        ClasifSessionData.CashedKatalogElemIds.Add(katalogShortcut, katalogId);
                    }
                }
                Dictionary<IIdentifier, IIdentifier> clasifyValues = new Dictionary<IIdentifier, IIdentifier>();
                // Only the katalog dimension is sent to ClasifyRecord for this contractor.
                clasifyValues.Add(ClasifSessionData.DimKatId, katalogId);
                result.Check(FClasifications.ClasifyRecord(ClasifSessionData.ContractorsClasificationId, contractor.Id, clasifyValues));
            }
            catch (Exception e)
            {
                result.Add(e);
            }

            return result;
        }


        /// <summary>
        /// Resolves up to three shortcuts in the order katalog, rodzaj, znacznik, and stops at the
        /// first error. A null or empty shortcut leaves its id null. For example, if katalog "K" is
        /// found and rodzaj "R" is missing, katalogId is set, rodzajId and znacznikId stay null,
        /// and the result carries the not-found error. Unlike the workers, a failed lookup returns
        /// at once through result.Error.
        /// </summary>
        static IResult GetAttrsIdsByShortcuts(string znacznikShortcut,
                                string rodzajShortcut, string katalogShortcut,
                                out IIdentifier znacznikId, out IIdentifier rodzajId, out IIdentifier katalogId)
        {
            CResult result = new CResult("Pobieranie identyfikatorów atrybutów na podstawie skrótów");

            // The out values are assigned up front because the early returns below would otherwise
            // leave them unassigned.
            katalogId = null;
            rodzajId = null;
            znacznikId = null;

            // katalog kontrahenta
            if (katalogShortcut != null && katalogShortcut.Length > 0)
            {
                if (ClasifSessionData.CashedKatalogElemIds.ContainsKey(katalogShortcut))
                    katalogId = ClasifSessionData.CashedKatalogElemIds[katalogShortcut];
                else
                {
                    IElement Elem = null;
                    // Both a failed lookup and a missing element return before the rodzaj and
                    // znacznik shortcuts are resolved.
                    result.Check(FElements.GetElementByShortcut(katalogShortcut, ClasifSessionData.KatalogEkId, false, out Elem));
                    if (result.Error)
                        return result;
                    if (Elem != null)
                    {
                        katalogId = Elem.Id;
                        ClasifSessionData.CashedKatalogElemIds.Add(katalogShortcut, katalogId);
                    }
                    else
                    {
                        // The exception takes the missing shortcut and the dictionary's shortcut,
                        // so the message can name both. The same message is then added as info.
                        FContractorsCLasificationElementNotFoundException e = new FContractorsCLasificationElementNotFoundException(katalogShortcut, FContractors.Dict_KatalogKh_Shortcut);
                        result.Add(e);
                        result.AddInfo(e.Message);
                        return result;
                    }
                }
            }

            // rodzaj kontrahenta
            if (rodzajShortcut != null && rodzajShortcut.Length > 0)
            {
                if (ClasifSessionData.CashedRodzajElemIds.ContainsKey(rodzajShortcut))
                    rodzajId = ClasifSessionData.CashedRodzajElemIds[rodzajShortcut];
                else
                {
                    IElement Elem = null;
                    // Reached only when the katalog step succeeded or was skipped.
                    result.Check(FElements.GetElementByShortcut(rodzajShortcut, ClasifSessionData.RodzajEkId, false, out Elem));
                    if (result.Error)
                        return result;
                    if (Elem != null)
                    {
                        rodzajId = Elem.Id;
                        ClasifSessionData.CashedRodzajElemIds.Add(rodzajShortcut, rodzajId);
                    }
                    else
                    {
                        FContractorsCLasificationElementNotFoundException e = new FContractorsCLasificationElementNotFoundException(rodzajShortcut, FContractors.Dict_RodzajKh_Shortcut);
                        result.Add(e);
                        result.AddInfo(e.Message);
                        return result;
                    }
                }
            }

            // znacznik kontrahenta
            if (znacznikShortcut != null && znacznikShortcut.Length > 0)
            {
                if (ClasifSessionData.CashedZnacznikElemIds.ContainsKey(znacznikShortcut))
                    znacznikId = ClasifSessionData.CashedZnacznikElemIds[znacznikShortcut];
                else
                {
                    IElement Elem = null;
                    // Reached only when the two earlier steps succeeded or were skipped. A failure
                    // here leaves the ids resolved before it still set.
                    result.Check(FElements.GetElementByShortcut(znacznikShortcut, ClasifSessionData.ZnacznikEkId, false, out Elem));
                    if (result.Error)
                        return result;
                    if (Elem != null)
                    {
                        znacznikId = Elem.Id;
                        ClasifSessionData.CashedZnacznikElemIds.Add(znacznikShortcut, znacznikId);
                    }
                    else
                    {
                        FContractorsCLasificationElementNotFoundException e = new FContractorsCLasificationElementNotFoundException(znacznikShortcut, FContractors.Dict_ZnacznikKh_Shortcut);
                        result.Add(e);
                        result.AddInfo(e.Message);
                        return result;
                    }
                }
            }

            return result;
        }

        public static IResult SetDefaultDimAttrs(string znacznikShortcut,
                                string rodzajShortcut, string katalogShortcut)
        {
            // The result starts from EVRIVIKParamsValidator.Validate for this resource, so the
            // Success check below covers both that validation and Initialize.
            var result = EVRIVIKParamsValidator.Validate(FContractorsResource.SetDefaultDimAttrs);

            result.Check(FContractors.Initialize());
            if (!result.Success)
                return result;

            try
            {
                using (FApplication.AcquireStateLockIf(ApplicationState.FirmLoggedOn))
                {
                    // Passes null ids, so the worker has only the shortcuts to go on.
                    result.Check(_SetDefaultDimAttrs(null, null, null, znacznikShortcut, rodzajShortcut, katalogShortcut));
                }
            }
            catch (Exception e)
            {
                result.Add(e);
            }

            return result;
        }

        public static IResult SetDefaultDimAttrs(IIdentifier znacznikId, IIdentifier rodzajId, IIdentifier katalogId,
                                string znacznikShortcut, string rodzajShortcut, string katalogShortcut)
        {
            // Same validation and Initialize gate as the shortcut-only overload.
            var result = EVRIVIKParamsValidator.Validate(FContractorsResource.SetDefaultDimAttrs);

            result.Check(FContractors.Initialize());
            if (!result.Success)
                return result;

            try
            {
                using (FApplication.AcquireStateLockIf(ApplicationState.FirmLoggedOn))
                {
                    // Passes ids and shortcuts together and leaves it to _SetDefaultDimAttrs to
                    // choose between them.
                    result.Check(_SetDefaultDimAttrs(znacznikId, rodzajId, katalogId, znacznikShortcut, rodzajShortcut, katalogShortcut));
                }
            }
            catch (Exception e)
            {
                result.Add(e);
            }

            return result;
        }
        #endregion
    }
}
