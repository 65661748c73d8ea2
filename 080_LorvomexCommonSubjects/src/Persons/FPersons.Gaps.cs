using System;
using System.Collections.Generic;
using System.Data;
using Lorvomex.Common.Defs;
using Lorvomex.Common.DAL;
using Lorvomex.Common.Application;
using Lorvomex.Common.Criteria;
using Lorvomex.Common.Subjects.Contacts;

namespace Lorvomex.Common.Subjects.Persons
{
    public static partial class FPersons
    {
        /// <summary>Listy procedur obsługi zdarzeń osób w sesji (PersonChanging oraz dodanie, zmiana i usunięcie osoby).</summary>
        private partial class CSessionData
        {
            public List<EventHandler<CancelPersonChangingEventArgs>> PersonChangingHandlers = new List<EventHandler<CancelPersonChangingEventArgs>>();
            public List<EventHandler<AddedPersonEventArgs>> AddedPersonHandlers = new List<EventHandler<AddedPersonEventArgs>>();
            public List<EventHandler<ModifiedPersonEventArgs>> ModifiedPersonHandlers = new List<EventHandler<ModifiedPersonEventArgs>>();
            public List<EventHandler<RemovedPersonEventArgs>> RemovedPersonHandlers = new List<EventHandler<RemovedPersonEventArgs>>();
        }

        /// <summary>Powiadomienie innych sesji o zmianie osoby.</summary>
        private delegate void NotifyRemoteServiceOnChangedPersonDelegate(PersonChangedEventArgs args);

        /// <summary>
        /// Tabele i złączenia osób, których potrzebuje tłumaczenie warunków jednego zapytania
        /// (FEmployees, FSubjects). Tabela elementów powstaje dopiero, gdy warunek się do niej odwołuje.
        /// </summary>
        public class PersonDataTables
        {
            public DSSubjects.PersonsDataTable Persons = new DSSubjects.PersonsDataTable();
            public Lorvomex.Common.StructTree.Struct.DataSetStruct.ElementsDataTable Elements;
            public FContacts.ContactDataTables Contact = new FContacts.ContactDataTables();
            public SortedList<string, IJoinCriteria> Joins = new SortedList<string, IJoinCriteria>();

            /// <summary>
            /// Własne złączenia osób, a po nich złączenia tabel kontaktu.
            /// </summary>
            public List<IJoinCriteria> GetJoins()
            {
                List<IJoinCriteria> joins = new List<IJoinCriteria>();
                joins.AddRange(Joins.Values);
                joins.AddRange(Contact.GetJoins());
                return joins;
            }
        }

        /// <summary>
        /// Tłumaczy warunek Criteria na warunek DAL na tabeli osób: pole proste to kolumna osoby,
        /// "Element.X" i "Contact.X" przechodzą do fasady elementów i kontaktów i dodają złączenie.
        /// </summary>
        public static IResult TranslateCondition(CriterionCondition critCondition, out CCondition dalCondition, PersonDataTables tables, bool withNested)
        {
            CResult result = EVRIVIKParamsValidator.Validate(Resource.TranslateCondition,
                new CParamValidator("critCondition", critCondition),
                new CParamValidator("tables", tables));

            dalCondition = null;
            if (!result)
                return result;

            try
            {
                string fieldName = critCondition.FieldName ?? String.Empty;
                if (fieldName == "Active")
                    fieldName = "Element.Active";
                else if (fieldName == "Id.GuidId")
                    fieldName = "Guid";

                string[] parts = fieldName.Split(new[] { '.' }, 2, StringSplitOptions.RemoveEmptyEntries);

                if (parts.Length == 0)
                {
                    if (withNested && critCondition.Conditions != null && critCondition.Conditions.Count > 0)
                    {
                        dalCondition = new CCondition(critCondition.Logic);
                        foreach (CriterionCondition nested in critCondition.Conditions)
                        {
                            CCondition nestedCond;
                            if (!result.Check(TranslateCondition(nested, out nestedCond, tables, true)))
                                return result;
                            dalCondition.Conditions.Add(nestedCond);
                        }
                    }
                }
                else if (parts.Length == 1)
                {
                    if (tables.Persons.Columns.Contains(parts[0]))
                        dalCondition = new CCondition(critCondition.Logic, tables.Persons.Columns[parts[0]], critCondition.DALOperator, critCondition.DALValue);
                }
                else
                {
                    CriterionCondition nestedRC = new CriterionCondition(critCondition);
                    nestedRC.FieldName = parts[1];

                    switch (parts[0])
                    {
                        case "Element":
                            if (tables.Elements == null)
                                tables.Elements = new Lorvomex.Common.StructTree.Struct.DataSetStruct.ElementsDataTable();
                            if (!result.Check(Lorvomex.Common.StructTree.Struct.FElements.TranslateCondition(nestedRC, out dalCondition,
                                new Lorvomex.Common.StructTree.Struct.FElements.ElementDataTables(), false)))
                                return result;
                            if (!tables.Joins.ContainsKey(parts[0]))
                                tables.Joins.Add(parts[0], new CJoinCriteria(tables.Persons.MainElementColumn, tables.Elements.GuidColumn, SSJoinType.LeftOuter));
                            break;
                        case "Contact":
                            if (!result.Check(FContacts.TranslateCondition(nestedRC, out dalCondition, tables.Contact, false)))
                                return result;
                            if (!tables.Joins.ContainsKey(parts[0]))
                                tables.Joins.Add(parts[0], new CJoinCriteria(tables.Persons.ContactGuidColumn, tables.Contact.Contacts.GuidColumn, SSJoinType.LeftOuter));
                            break;
                    }
                }

                if (dalCondition == null)
                {
                    if (critCondition.FieldName != null)
                        result.Add(new DALException("Nie udało się utworzyć warunku DAL dla pola {0}", critCondition.FieldName));
                    else
                        result.Add(new DALException("Nie udało się utworzyć warunku DAL"));
                }
            }
            catch (Exception exc)
            {
                result.Add(exc);
            }
            return result;
        }

        /// <summary>
        /// Sprawdza numer NIP (10 cyfr, opcjonalny przedrostek PL, separatory "-" i spacje pomijane):
        /// suma cyfr ważonych 6,5,7,2,3,4,5,6,7 modulo 11 musi być równa ostatniej cyfrze.
        /// </summary>
        public static IResult CheckNIP(string nip, out bool valid)
        {
            CResult result = new CResult(Resource.FPersons_CheckNIP);
            valid = false;
            try
            {
                string digits = (nip ?? String.Empty).Replace("-", "").Replace(" ", "");
                if (digits.StartsWith("PL", StringComparison.OrdinalIgnoreCase))
                    digits = digits.Substring(2);
                if (digits.Length == 10 && IsDigits(digits))
                {
                    int[] weights = { 6, 5, 7, 2, 3, 4, 5, 6, 7 };
                    int sum = 0;
                    for (int i = 0; i < weights.Length; i++)
                        sum += weights[i] * (digits[i] - '0');
                    int control = sum % 11;
                    valid = control != 10 && control == digits[9] - '0';
                }
            }
            catch (Exception exc)
            {
                result.Add(exc);
            }
            return result;
        }

        /// <summary>
        /// Sprawdza numer PESEL (11 cyfr): cyfra kontrolna to (10 - suma cyfr ważonych 1,3,7,9,... modulo 10) modulo 10.
        /// </summary>
        public static IResult CheckPESEL(string pesel, out bool valid)
        {
            CResult result = new CResult(Resource.FPersons_CheckPESEL);
            valid = false;
            try
            {
                string digits = (pesel ?? String.Empty).Trim();
                if (digits.Length == 11 && IsDigits(digits))
                {
                    int[] weights = { 1, 3, 7, 9, 1, 3, 7, 9, 1, 3 };
                    int sum = 0;
                    for (int i = 0; i < weights.Length; i++)
                        sum += weights[i] * (digits[i] - '0');
                    valid = (10 - sum % 10) % 10 == digits[10] - '0';
                }
            }
            catch (Exception exc)
            {
                result.Add(exc);
            }
            return result;
        }

        /// <summary>
        /// Sprawdza numer REGON: wellFormed mówi, czy to 9 albo 14 cyfr, valid - czy zgadza się cyfra
        /// kontrolna (suma cyfr ważonych modulo 11, wynik 10 liczy się jako 0).
        /// </summary>
        public static IResult CheckREGON(string regon, out bool wellFormed, out bool valid)
        {
            CResult result = new CResult(Resource.FPersons_CheckREGON);
            wellFormed = false;
            valid = false;
            try
            {
                string digits = (regon ?? String.Empty).Replace("-", "").Replace(" ", "");
                wellFormed = (digits.Length == 9 || digits.Length == 14) && IsDigits(digits);
                if (wellFormed)
                {
                    int[] weights = digits.Length == 9
                        ? new[] { 8, 9, 2, 3, 4, 5, 6, 7 }
                        : new[] { 2, 4, 8, 5, 0, 9, 7, 3, 6, 1, 2, 4, 8 };
                    int sum = 0;
                    for (int i = 0; i < weights.Length; i++)
                        sum += weights[i] * (digits[i] - '0');
                    int control = sum % 11;
                    if (control == 10)
                        control = 0;
                    valid = control == digits[digits.Length - 1] - '0';
                }
            }
            catch (Exception exc)
            {
                result.Add(exc);
            }
            return result;
        }

        private static bool IsDigits(string text)
        {
            foreach (char c in text)
                if (c < '0' || c > '9')
                    return false;
            return true;
        }
    }
}
