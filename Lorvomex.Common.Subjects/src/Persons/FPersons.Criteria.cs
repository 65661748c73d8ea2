/*
 * Turns a Criteria condition tree into a DAL condition over the persons table through the
 * recursive TranslateCondition. A plain field name becomes a condition on a column of
 * PersonDataTables.Persons, while an "Element." or "Contact." prefix hands the rest to the element
 * or contact translator and records a left outer join under that prefix. Passing one
 * PersonDataTables object through all conditions of a query records each join once, and GetJoins
 * then lists them. Failures are added to the returned result instead of thrown.
 */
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
            /// <summary>
            /// Supplies the column objects that conditions and joins point at; translation adds no
            /// rows to it.
            /// </summary>
            public DSSubjects.PersonsDataTable Persons = new DSSubjects.PersonsDataTable();
            /// <summary>
            /// Stays null until the first "Element." condition creates it, so readers of this field
            /// must allow null.
            /// </summary>
            public Lorvomex.Common.StructTree.Struct.DataSetStruct.ElementsDataTable Elements;
            public FContacts.ContactDataTables Contact = new FContacts.ContactDataTables();
            /// <summary>
            /// Keyed by field prefix, so a prefix gets one join however many conditions use it; the
            /// sorted key order puts "Contact" before "Element" in GetJoins.
            /// </summary>
            public SortedList<string, IJoinCriteria> Joins = new SortedList<string, IJoinCriteria>();

            /// <summary>
            /// Własne złączenia osób, a po nich złączenia tabel kontaktu.
            /// </summary>
            public List<IJoinCriteria> GetJoins()
            {
                // Example: after conditions on Element.Active and Contact.X, the list holds the
                // Contact join, then the Element join, then whatever joins the contact tables
                // gathered.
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
                // A null field name counts as empty and ends up in the group branch; "Active" is
                // rewritten to "Element.Active" and so goes through the element branch.
                string fieldName = critCondition.FieldName ?? String.Empty;
                if (fieldName == "Active")
                    fieldName = "Element.Active";
                else if (fieldName == "Id.GuidId")
                    fieldName = "Guid";
                else if (fieldName == "UniqueCode")
                    fieldName = "StringIdent";
                else if (fieldName == "Pesel")
                    fieldName = "DualStringIdent1";
                else if (fieldName == "Nip")
                    fieldName = "DualStringIdent2";

                // The limit of 2 splits only at the first dot, so "Contact.A.B" gives "Contact"
                // and "A.B", and the remainder reaches the contact translator whole.
                string[] parts = fieldName.Split(new[] { '.' }, 2, StringSplitOptions.RemoveEmptyEntries);

                if (parts.Length == 0)
                {
                    // A group is expanded only when withNested is set and it has children; each
                    // child is translated with withNested true, and the first failure returns at
                    // once.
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
                    // Copy of the condition whose field name is the part after the prefix, e.g.
                    // "Active" for "Element.Active".
                    CriterionCondition nestedRC = new CriterionCondition(critCondition);
                    nestedRC.FieldName = parts[1];

                    // A prefix other than Element or Contact matches no case and is reported below
                    // as a failed translation.
                    switch (parts[0])
                    {
                        case "Element":
                            // Created on the first Element condition and reused for later ones
                            // through the shared tables object.
                            if (tables.Elements == null)
                                tables.Elements = new Lorvomex.Common.StructTree.Struct.DataSetStruct.ElementsDataTable();
                            if (!result.Check(Lorvomex.Common.StructTree.Struct.FElements.TranslateCondition(nestedRC, out dalCondition,
                                new Lorvomex.Common.StructTree.Struct.FElements.ElementDataTables(), false)))
                                return result;
                            // Left outer join from the persons MainElementColumn to the elements
                            // Guid column, so persons without a matching element stay in the
                            // result.
                            if (!tables.Joins.ContainsKey(parts[0]))
                                tables.Joins.Add(parts[0], new CJoinCriteria(tables.Persons.MainElementColumn, tables.Elements.GuidColumn, SSJoinType.LeftOuter));
                            break;
                        case "Contact":
                            // Passing tables.Contact lets the contact translator gather its own
                            // joins there, which GetJoins appends after the person joins.
                            if (!result.Check(FContacts.TranslateCondition(nestedRC, out dalCondition, tables.Contact, false)))
                                return result;
                            if (!tables.Joins.ContainsKey(parts[0]))
                                tables.Joins.Add(parts[0], new CJoinCriteria(tables.Persons.ContactGuidColumn, tables.Contact.Contacts.GuidColumn, SSJoinType.LeftOuter));
                            break;
                    }
                }

                // Example: a field "Foo" that names no person column reaches here with
                // dalCondition null and adds a DALException naming "Foo".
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
                // Any exception becomes part of the result, so callers must check the returned
                // result rather than rely on catching.
                result.Add(exc);
            }
            return result;
        }
    }
}
