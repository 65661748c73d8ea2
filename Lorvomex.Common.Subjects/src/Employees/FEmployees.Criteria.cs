/*
 * Converts criterion conditions into DAL conditions for employee queries, reads employees from a
 * prefixed data reader, compares employees and describes the text-search fields.
 * TranslateCondition maps known aliases and splits a field name on its first dot. It then either
 * recurses into a condition group, maps the name to an Employees column, or hands the remainder to
 * FElements or FPersons while recording the matching join in tables.Joins under its prefix.
 * ReadEmployee fills the employee's own columns, then pushes the Elements and Persons table names
 * as reader prefixes so that FElements.ReadElement and FPersons.ReadPerson can read the linked
 * element and person.
 */
namespace Lorvomex.Common.Subjects.Employees
{
    using Lorvomex.Common.Application;
    using Lorvomex.Common.Criteria;
    using Lorvomex.Common.DAL;
    using Lorvomex.Common.Dictionaries;
    using Lorvomex.Common.Conflicts;
    using Lorvomex.Common.Defs;
    using Lorvomex.Common.Essets;
    using Lorvomex.Common.Licencing;
    using Lorvomex.Common.Resources;
    using Lorvomex.Common.StructTree.Struct;
    using Lorvomex.Common.Subjects.Persons;
    using Lorvomex.Common.Users;
    using System;
    using System.Collections.Generic;
    using System.Data;
    using System.Transactions;
    using System.Linq;

    /// <summary>
    /// Klasa odpowiedzialna za kontrolę i utrzymanie pracowników
    /// </summary>
    public static partial class FEmployees
    {
        /// <summary>
        /// Translacja warunków
        /// </summary>
        /// <param name="critCondition">Warunek kryteriów</param>
        /// <param name="dalCondition">Warunek DALa</param>
        /// <param name="tables">Tabele robocze zbioru danych</param>
        /// <param name="withNested">Z uwzględnieniem podwarunków</param>
        /// <returns>Rezultat</returns>
        public static IResult TranslateCondition(CriterionCondition critCondition, out CCondition dalCondition, EmployeeDataTables tables, bool withNested)
        {
            // Both critCondition and tables must be non-null; withNested is not validated.
            CResult result = EVRIVIKParamsValidator.Validate(FEmployeesResource.FEmployees_TranslateConditions,
                                           new CParamValidator("critCondition", critCondition),
                                           new CParamValidator("tables", tables));
            // Assigned before the validation check so the out parameter is set on every return
            // path. A null left here at the end signals a failed translation.
            dalCondition = null;
            if (!result)
                return result;
            try
            {
                using (FApplication.AcquireStateLockIf(ApplicationState.FirmLoggedOn, ApplicationState.FirmLoggedOn))
                {
                    // A null FieldName is treated as empty, which the split below turns into zero
                    // parts and so into the group-condition branch.
                    String fieldName = String.Empty;

                    if (critCondition.FieldName != null)
                        fieldName = critCondition.FieldName;

                    #region Ujednolicenie nazw pol
                    // Aliases are rewritten before splitting. Active becomes Element.Active and is
                    // therefore routed to the element branch, while Id.GuidId and StringIdent
                    // become single Employees column names.
                    if (fieldName == "Active")
                        fieldName = "Element.Active";
                    else if (fieldName == "Id.GuidId")
                        fieldName = "Guid";
                    else if (fieldName == "StringIdent")
                        fieldName = "EmployeeStringIdent";
                    #endregion
                    #region Obsluga kryterium
                    // The split stops at two parts, so only the first dot separates the prefix.
                    // Person.Contact.Place gives Person and Contact.Place, and the rest is left
                    // for FPersons to split again.
                    String[] splitStr = fieldName.Split(new String[] { "." }, 2, StringSplitOptions.RemoveEmptyEntries);
                    if (splitStr.Length == 0)
                    {
                        // A field-less condition becomes a group only when withNested is true and
                        // it has children; otherwise dalCondition stays null and the error below
                        // is added.
                        if (withNested && critCondition.Conditions != null && critCondition.Conditions.Count > 0)
                        {
                            dalCondition = new CCondition(critCondition.Logic);
                            foreach (CriterionCondition item in critCondition.Conditions)
                            {
                                CCondition newDalCondition;
                                // Children are translated recursively with withNested true, so
                                // groups may nest to any depth. The first failing child stops the
                                // whole translation and returns its error.
                                if (!result.Check(FEmployees.TranslateCondition(item, out newDalCondition, tables, true)))
                                    return result;

                                dalCondition.Conditions.Add(newDalCondition);
                            }
                        }
                    }
                    else if (splitStr.Length == 1)
                    {
                        // The criterion name is mapped to a column name that must exist in the
                        // Employees table; an unknown name leaves dalCondition null.
                        fieldName = FEmployees.GetColumnNameForCriteriaField(splitStr[0]);
                        if (tables.Employees.Columns.Contains(fieldName))
                        {
                            DataColumn field = tables.Employees.Columns[fieldName];
                            dalCondition = new CCondition(critCondition.Logic, field, critCondition.DALOperator, critCondition.DALValue);
                        }
                    }
                    else if (splitStr.Length == 2)
                    {
                        // The copy carries only the remainder of the name, so the caller's
                        // criterion keeps its full field name.
                        CriterionCondition criterion = new CriterionCondition(critCondition);
                        criterion.FieldName = splitStr[1];
                        // Czy w Session jest już dla tego kryterium Join?
                        switch (splitStr[0])
                        {
                            // The Elements table is created on first use and reused by later
                            // conditions on the same tables object.
                            case "Element":
                                // Tworzymy Join z ElementEntities
                                if (tables.Elements is null)
                                    tables.Elements = new DataSetStruct.ElementsDataTable();

                                // The delegated part is translated with withNested false, so its
                                // sub-conditions are not followed.
                                if (!result.Check(FElements.TranslateCondition(criterion, out dalCondition, tables.Elements, false)))
                                    return result;

                                // A join is registered once per prefix, so several Element
                                // conditions share one join. It is added only when the operator is
                                // not None.
                                if (!tables.Joins.ContainsKey(splitStr[0]) && criterion.DALOperator != SSOperationType.None)
                                    tables.Joins.Add(splitStr[0],
                                        new CJoinCriteria(tables.Employees.MainElementColumn, tables.Elements.GuidColumn, SSJoinType.LeftOuter));
                                break;

                            // Person works like Element but uses the Person tables already held in
                            // tables. Any other prefix matches no case and ends in the error
                            // below.
                            case "Person":
                                // Tworzymy Join z PersonsEntities
                                if (!result.Check(FPersons.TranslateCondition(criterion, out dalCondition, tables.Person, false)))
                                    return result;

                                if (!tables.Joins.ContainsKey(splitStr[0]) && criterion.DALOperator != SSOperationType.None)
                                    tables.Joins.Add(splitStr[0],
                                        new CJoinCriteria(tables.Employees.PersonGuidColumn, tables.Person.Persons.GuidColumn, SSJoinType.LeftOuter));
                                break;
                        }
                    }

                    #endregion
                    // Every path that produced no condition ends here. The error names the field
                    // when one was given.
                    if (dalCondition == null)
                    {
                        if (critCondition.FieldName != null)
                            result.Add(new DALException(EVRIVIKUtility.FormatString(FEmployeesResource.DALConditionForFieldCreationFailed, critCondition.FieldName)));
                        else
                            result.Add(new DALException(FEmployeesResource.DALConditionCreationFailed));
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
        /// Porónanie dwóch klas pracowników
        /// </summary>
        /// <param name="employee1">Pierwszy pracownik</param>
        /// <param name="employee2">Drugi pracownik</param>
        /// <param name="result">Wynik</param>
        /// <returns>Rezultat</returns>
        public static IResult CompareEmployees(IEmployee employee1, IEmployee employee2, out Boolean result)
        {
            result = false;
            CResult opResult = EVRIVIKParamsValidator.Validate(FEmployeesResource.FEmployees_CompareEmployees,
                                                           new CParamValidator("employee1", employee1),
                                                           new CParamValidator("employee2", employee2));

            // A validation failure returns with result left false.
            if (opResult.Error)
                return opResult;

            try
            {
                using (FApplication.AcquireStateLockIf(ApplicationState.FirmLoggedOn, ApplicationState.FirmLoggedOn))
                {
                    // Identical references count as equal without calling CompareTo; otherwise
                    // equality means CompareTo returns zero.
                    if (ReferenceEquals(employee1, employee2))
                        result = true;
                    else
                        result = (employee1.CompareTo(employee2) == 0);
                }
            }
            catch (Exception ex)
            {
                opResult.Add(ex);
            }

            return opResult;
        }

        /// <summary>
        /// Odczytanie pracownika
        /// </summary>
        /// <param name="dr">Wirtualny datareader</param>
        /// <param name="columns">Kolumny</param>
        /// <param name="employee">Pracownik</param>
        /// <returns>Rezultat odczytu</returns>
        public static IResult ReadEmployee(DALDataReader dr, Dictionary<string, string> columns, IEmployee employee)
        {
            CResult result = new CResult("FEmployees_ReadEmployee");
            try
            {
                // The table instance only supplies column names. If the reader lacks the Id
                // column, the method returns a successful result without touching employee.
                DSSubjects.EmployeesDataTable et = new DSSubjects.EmployeesDataTable();
                // Mamy taki prefiks wiec mozna odczytac rekord

                if (!dr.Contains(et.IdColumn.ColumnName))
                    return result;

                // The identifier pairs the integer id column with the Guid column.
                employee.Id = new CIdentifier(dr.GetInt32(et.IdColumn.ColumnName),
                                              dr.GetGuid(et.GuidColumn.ColumnName));

                // A database null Note becomes an empty string, so Note is not null after this
                // read.
                if (!dr.IsDBNull(et.NoteColumn.ColumnName))
                    employee.Note = dr.GetString(et.NoteColumn.ColumnName);
                else
                    employee.Note = String.Empty;

                employee.EvidenceNo = dr.GetString(et.EvidenceNoColumn.ColumnName);
                employee.StringIdent = dr.GetString(et.EmployeeStringIdentColumn.ColumnName);

                #region Odczyt elementu oraz sprawdzenie czy element jest elementem typu Pracownik
                DSSubjects.ElementsDataTable eletd = new DSSubjects.ElementsDataTable();

                IElement element = new CElement();
                IDataTargetFasade4Subjects employeeTarget = employee;

                try
                {
                    // The Elements prefix is pushed so ReadElement finds the element columns under
                    // their own names. The finally block pops it even if reading throws, keeping
                    // the reader's prefix stack balanced for the person read below.
                    dr.PushPrefix(eletd.TableName);
                    // A failed ReadElement is recorded in result, and reading continues with
                    // whatever the element holds.
                    result.Check(FElements.ReadElement(dr, columns, element));
                    employeeTarget.Element = element;

                    // A local element kind is given the employees dictionary Guid. A kind carrying
                    // any other Guid throws an ElementException, which the outer catch records in
                    // result.
                    if (employeeTarget.Element.ElementKind.Kind == IdentifierKind.Local)
                        employeeTarget.Element.ElementKind = new CIdentifier(element.ElementKind.IntId, EmployeesDictGuid);
                    else
                        if (!employeeTarget.Element.ElementKind.GuidId.Equals(EmployeesDictGuid))
                            throw new ElementException(employeeTarget.Element.Id, EVRIVIKUtility.FormatString("Nieprawidłowy Guid rodzaju elementu pracowników: {0}", employeeTarget.Element.Id.GuidId));
                }
                finally
                {
                    dr.PopPrefix(eletd.TableName);
                }
                #endregion

                #region Odczyt podmiotu
                DSSubjects.PersonsDataTable padt = new DSSubjects.PersonsDataTable();
                IPerson person = new CPerson();
                try
                {
                    dr.PushPrefix(padt.TableName);
                    result.Check(FPersons.ReadPerson(dr, columns, person));
                    // The person is attached only when its read id is not null or empty, so an
                    // employee without a joined person keeps its previous Person value.
                    if (!CIdentifier.IsNullOrEmpty(person.Id))
                        employee.Person = person;
                }
                finally
                {
                    dr.PopPrefix(padt.TableName);
                }
                #endregion
            }
            catch (Exception ex)
            {
                result.Add(ex);
            }

            return result;
        }

        /// <summary>
        /// Uzykanie filtrów textowych pracowników
        /// </summary>
        /// <param name="textToSearchField">Filtr</param>
        /// <returns>Rezultat</returns>
        public static IResult GetTextSearchFields(out TextSearchField[] textToSearchField)
        {
            CResult result = new CResult("FDicts_GetSearchFilters");

            // Fixed list of eight searchable columns with their display labels. The field strings
            // are the column names that GetColumnNameForTextSearchField returns unchanged.
            textToSearchField = new TextSearchField[]{
                new TextSearchField("EmployeeStringIdent",                                 "Kod pracownika"),
                new TextSearchField("Persons_Firstname",                                   "Imię"),
                new TextSearchField("Persons_Surname",                                     "Nazwisko"),
                new TextSearchField("Persons_Contacts_PostOfficeAddresses_Place",          "Miejscowość"),
                new TextSearchField("Persons_Contacts_PostOfficeAddresses_District",       "Powiat"),
                new TextSearchField("Persons_Contacts_PostOfficeAddresses_Province",       "Województwo"),
                new TextSearchField("Persons_DualStringIdent1",                            "PESEL"),
                new TextSearchField("Persons_DualStringIdent2",                            "NIP")
            };

            return result;
        }

        /// <summary>
        /// Uzyskanie pola danego filtra textowego
        /// </summary>
        /// <param name="tsf">Filtr</param>
        /// <param name="columnName">Nazwa kolumny</param>
        /// <param name="isNIP">Czy NIP</param>
        /// <returns>Rezultat</returns>
        public static IResult GetColumnNameForTextSearchField(TextSearchField tsf, out string columnName, out bool isNIP)
        {
            CResult result = new CResult("FContractors.GetColumnNameForTextSearchField");
            // The column name is the field itself. Only Persons_DualStringIdent2 sets isNIP; every
            // other field leaves it false.
            columnName = tsf.Field;
            switch (tsf.Field)
            {
                case "Persons_DualStringIdent2":
                    isNIP = true;
                    return result;
            }
            isNIP = false;
            return result;
        }
    }
}
