/*
 * Stores and merges an element's extended attributes, and supports criteria-based element lookups,
 * kind resolution, maximum position and conflict reading. Attribute writes go through
 * PrepareExAttributesTable, which turns each attribute into a row with an encoded string value.
 * AddExAttributesToElement saves that table as built, while ModifyExAttributesOfElement merges it
 * into the rows already stored, inside a transaction. Both hand off to _AddConflictExAttributes
 * when ObjectWriteScope reports a conflict action. Criteria searches go through
 * TranslateCondition, which maps criterion field names to Elements or ElementKinds columns and
 * records join criteria in an ElementDataTables instance that the caller may share across
 * conditions.
 */
using System;
using System.Collections.Generic;
using System.Data;
using Lorvomex.Common.Application;
using Lorvomex.Common.Conflicts;
using Lorvomex.Common.Criteria;
using Lorvomex.Common.DAL;
using Lorvomex.Common.Defs;

namespace Lorvomex.Common.StructTree.Struct
{
    public static partial class FElements
    {
        #region Methods

        #region Static Methods

        /// <summary>
        /// Validates both arguments, then either delegates to the conflict path or builds a fresh
        /// attribute table and sends it to the save command. Nothing is merged or deleted here, so
        /// rows the element already has are left as they are. ModifyExAttributesOfElement is the
        /// method that replaces the whole set.
        /// </summary>
        private static IResult AddExAttributesToElement(IIdentifier elementId, IEnumerable<IExAttribute> exAttrs)
        {
            var result = EVRIVIKParamsValidator.Validate(Resources.AddingExAttributes,
                new CParamValidator("elementId", elementId),
                new CParamValidator("exAttrs", exAttrs));
            // The result is used as a boolean, false meaning failure, so a failed validation is
            // returned before any write scope is opened.
            if (!result) return result;

            try
            {
                // In a conflict action nothing is written here. The attributes are handed to
                // _AddConflictExAttributes, and its outcome is merged into this result through
                // Check.
                if (ObjectWriteScope.IsConflictAction)
                    return result.Check(_AddConflictExAttributes(elementId, exAttrs));

                // The write scope for the attribute table is only opened when there is a
                // collection to write.
                if (exAttrs != null)
                    using (new ObjectWriteScope(typeof(DataSetStruct.ElementExAttributesDataTable)))
                    {
                        // A validation or encoding failure while building the table returns before
                        // the save command runs, so a partly built table is never saved.
                        if (!result.Check(PrepareExAttributesTable(elementId, exAttrs,
                            out DataSetStruct.ElementExAttributesDataTable dt))) return result;

                        // The save command receives the prepared table, and its outcome is merged
                        // into the result.
                        result.Check(DALFExec.ExecuteCmd("EVRIVIKReservedCommandSave", dt));
                    }
            }
            catch (Exception exc)
            {
                // Exceptions from building or saving are added to the result instead of
                // propagating to the caller.
                result.Add(exc);
            }

            return result;
        }

        /// <summary>
        /// Replaces the element's stored attribute set with exAttrs, matching rows by attribute
        /// Guid. Matched stored rows are overwritten in place and keep their stored id, stored rows
        /// with no match are deleted, and new attributes with no match are appended. Example:
        /// stored {A, B} and new {B', C} give B updated, A deleted and C added. The read, merge and
        /// save share one transaction.
        /// </summary>
        private static IResult ModifyExAttributesOfElement(IIdentifier elementId, IEnumerable<IExAttribute> exAttrs)
        {
            var result = EVRIVIKParamsValidator.Validate(Resources.AddingExAttributes,
                 new CParamValidator("elementId", elementId),
                 new CParamValidator("exAttrs", exAttrs));
            // Same validation and early return as AddExAttributesToElement.
            if (!result) return result;

            try
            {
                // In a conflict action the merge is skipped entirely and the attributes go to the
                // conflict path.
                if (ObjectWriteScope.IsConflictAction)
                    return result.Check(_AddConflictExAttributes(elementId, exAttrs));

                // The write scope is opened outside the transaction, so it covers the whole read,
                // merge and save sequence.
                using (new ObjectWriteScope(typeof(DataSetStruct.ElementExAttributesDataTable)))
                {
                    //wymaga wykorzystania transakcji bo w przeciwnym wypadku intensywnie używane schowki wyczyścilibyśmy
                    using (var tranScope = new TransScope())
                    {
                        //pobieramy wszystkie atrubyty i przygotowujemy nowy zestaw
                        if (!result.Check(GetExAttributesOfElement(elementId,
                            out DataSetStruct.ElementExAttributesDataTable oldExAttrs))) return result;
                        // A negative IntId is treated as unresolved. The integer id is looked up
                        // from the Guid and written back into the caller's identifier, because
                        // PrepareExAttributesTable copies IntId into every row's ElementId.
                        if (elementId.IntId < 0)
                        {
                            result.Check(GetElementIdFromGuid(elementId.GuidId, out int intId));
                            if (!result) return result;
                            elementId.IntId = intId;
                        }
                            
                        // The new rows are built only after IntId is resolved, so their ElementId
                        // holds the looked-up value.
                        if (!result.Check(PrepareExAttributesTable(elementId, exAttrs,
                            out DataSetStruct.ElementExAttributesDataTable newExAttrs))) return result;

                        //aktualizujemy ID w newExAttrs, aktualizujemy oldExAttrs, w końcu zapisujemy
                        newExAttrs.AcceptChanges();
                        // AcceptChanges above marks every new row Unchanged. BeginLoadData
                        // suspends notifications, index maintenance and constraints on both tables
                        // while rows are copied between them.
                        newExAttrs.BeginLoadData();
                        oldExAttrs.BeginLoadData();

                        // First pass over the stored rows. Copying a matched new row's ItemArray
                        // into a stored row marks it Modified. A stored row left Unchanged after
                        // the inner loop had no counterpart, and is marked Deleted.
                        foreach (DataSetStruct.ElementExAttributesRow row in oldExAttrs)
                        {
                            //dla każdego istniejącego atrybutu poszukujemy nowego odpowiednika w tabeli newExAttrs
                            //dla dopasowanego wiersza aktualizujemy wiodły Id i istniejący wiersz
                            foreach (DataSetStruct.ElementExAttributesRow newExAttrRow in newExAttrs)
                            {
                                if (newExAttrRow.Guid == row.Guid)
                                {
                                    // The new row takes the stored row's id before the copy, so
                                    // the stored row keeps its own ElementExAttrId when its entire
                                    // ItemArray is overwritten.
                                    newExAttrRow.ElementExAttrId = row.ElementExAttrId;
                                    // Clone gives the stored row its own copy of the value array.
                                    // Because of the break, only the first new row with a matching
                                    // Guid is applied.
                                    row.ItemArray = (object[])newExAttrRow.ItemArray.Clone();
                                    break;
                                }
                            }

                            //dodatkowo dla starego atrybutu dla którego nie mamy nowej wersji atrubytu należy go usunąć
                            if (row.RowState == DataRowState.Unchanged) row.Delete();
                        }

                        //dla każdego nowego atrybutu sprawdz czy istnieje w stary atrybut, jeżeli nie istnieje to dodaj nowy wiersz
                        foreach (DataSetStruct.ElementExAttributesRow newExAttrRow in newExAttrs)
                        {
                            // Second pass over the new attributes. Rows matched in the first pass
                            // are still present and not deleted, so only Guids absent from the
                            // stored set fall through to insertion.
                            bool eaFound = false;
                            foreach (DataSetStruct.ElementExAttributesRow row in oldExAttrs)
                            {
                                // Rows deleted in the first pass are skipped: reading a column of
                                // a Deleted row through its current version throws
                                // DeletedRowInaccessibleException.
                                if (row.RowState == DataRowState.Deleted) continue;
                                if (row.Guid == newExAttrRow.Guid)
                                {
                                    eaFound = true;
                                    break;
                                }
                            }
                            if (eaFound) continue;

                            // The row is created by the stored table, so it receives whatever
                            // default id that table assigns to new rows. Copying that id into
                            // newExAttrRow first keeps it from being overwritten by the ItemArray
                            // copy.
                            DataSetStruct.ElementExAttributesRow newRow = oldExAttrs.NewElementExAttributesRow();
                            newExAttrRow.ElementExAttrId = newRow.ElementExAttrId;
                            newRow.ItemArray = (object[])newExAttrRow.ItemArray.Clone();
                            oldExAttrs.AddElementExAttributesRow(newRow);
                        }

                        // Load mode ends on the stored table, restoring its constraints and
                        // indexes before it is sent to the save command.
                        oldExAttrs.EndLoadData();

                        // The save receives one table holding Modified, Deleted and Added rows.
                        // Complete is called only when the save succeeded, so any failure leaves
                        // the transaction uncompleted when its scope is disposed.
                        result.Check(DALFExec.ExecuteCmd("EVRIVIKReservedCommandSave", oldExAttrs));
                        if (result) tranScope.Complete();
                    }
                }
            }
            catch (Exception exc)
            {
                // Exceptions from any step, including the lookup and the merge, are added to the
                // result.
                result.Add(exc);
            }

            return result;
        }

        /// <summary>
        /// Inicjuje tabele <see cref="DataSetStruct.ElementExAttributesDataTable"/> na podstawie argumentu
        /// <paramref name="exAttrs"/> przeznaczone do zapisu atrybutów. Zawiera komunikaty o błędach w
        /// wygenerowanym rezultacie. W przypadku wystąpienia błędu tworzony jest rezultat negatywny i zwracany
        /// do wywołującego.
        /// </summary>
        /// <param name="elementId">Identyfikator elementu do którego należą atrybuty </param>
        /// <param name="exAttrs">Kolekcja atrybutów dodatkowych</param>
        /// <param name="dt">Inicjowana kolekcja ze znowymi atrybutami dodatkowymi</param>
        /// <returns>Rezultat z komunikatami z przebiegu wykonania operacji</returns>
        private static IResult PrepareExAttributesTable(IIdentifier elementId,
            IEnumerable<IExAttribute> exAttrs,
            out DataSetStruct.ElementExAttributesDataTable dt)
        {
            // The same validation as the public writers, repeated so the table is never built from
            // null arguments.
            var result = EVRIVIKParamsValidator.Validate(Resources.AddingExAttributes,
                new CParamValidator("elementId", elementId), new CParamValidator("exAttrs", exAttrs));
            // The out table is assigned before any return, as C# requires. It stays null when
            // validation fails.
            dt = null;
            if (!result) return result;

            try
            {
                // A standalone table is created for each call, so the rows built here are not
                // shared with any dataset.
                dt = new DataSetStruct.ElementExAttributesDataTable();
                foreach (var ea in exAttrs)
                {
                    // Each value is checked for round-trip encoding before its row is built. The
                    // first value that fails ends the method and leaves dt holding only the rows
                    // added so far.
                    if (!result.Check(_CoderUtil.CanSafeEncodeDecode(ea.Value))) return result;

                    var eaRow = dt.NewElementExAttributesRow();

                    // Every row takes the caller's current IntId, whatever it holds at this point,
                    // which is why ModifyExAttributesOfElement resolves a negative id first.
                    eaRow.ElementId = elementId.IntId;
                    eaRow.Name = ea.Name;
                    eaRow.Title = ea.Title;
                    eaRow.AccessFlag = ea.AccessFlag;
                    eaRow.InheritedFlag = ea.InheritedFlag;
                    // An attribute with an empty Guid gets a new one. Such an attribute can never
                    // match a stored row in ModifyExAttributesOfElement, so it is always inserted
                    // there.
                    if (ea.ExAttributeGuid == Guid.Empty) eaRow.Guid = Guid.NewGuid();
                    else eaRow.Guid = ea.ExAttributeGuid;


                    // The value is stored as an encoded string together with a CLR type name
                    // returned by the coder, kept in two separate columns.
                    if (!result.Check(_CoderUtil.ToStringEncode(ea.Value,
                        out string strValue, out string originalCLRType)))
                        return result;

                    eaRow.StringValue = strValue;
                    eaRow.OriginalCLRType = originalCLRType;

                    // Rows are added in the order the enumeration yields the attributes.
                    dt.AddElementExAttributesRow(eaRow);
                }
            }
            catch (Exception exc)
            {
                result.Add(exc);
            }

            return result;
        }



        /// <summary>
        /// Pobranie rodzajów elementów dla listy Id elementów
        /// </summary>
        /// <param name="elemsId">Lista elementów dla których nastąpi pobranie ich rodzaju</param>
        /// <param name="elemKinds">Pobrany słownik dla elementów Id - RodzajElementuId</param>
        /// <returns>Wynik wykonania wszystkich operacji</returns>
        public static IResult GetElementKindOfElements(
            IEnumerable<IIdentifier> elemsId,
            out Dictionary<IIdentifier, IIdentifier> elemKinds)
        {
            // The dictionary is created before validation, so callers receive an empty map rather
            // than null whenever validation or Initialize fails.
            elemKinds = new Dictionary<IIdentifier, IIdentifier>();

            var result = EVRIVIKParamsValidator.Validate(Resources.GettingElementKindById,
                new CParamValidator("elemsId", new CEnumerableParam(elemsId, elemsId != null, null, CIdentifier.Empty)));

            if (!result.Success) return result;

            // Initialize runs after validation. An error from it ends the call before the state
            // lock is acquired.
            result.Check(Initialize());
            if (result.Error) return result;

            try
            {
                using (FApplication.AcquireStateLockIf(ApplicationState.FirmLoggedOn))
                {
                    // The query filters on integer ids only, so every identifier is reduced to its
                    // IntId first.
                    var ids = new List<int>();

                    foreach (IIdentifier elemId in elemsId)
                    {
                        // Identifiers without the Global flag contribute their IntId directly.
                        // Global ones are resolved by loading the element, and its Id.IntId is
                        // queued. Example: a global identifier holding only a Guid is looked up
                        // through GetElement.
                        if ((elemId.Kind & IdentifierKind.Global) !=
                          IdentifierKind.Global)
                            ids.Add(elemId.IntId);
                        else
                        {
                            result.CheckAndVerify(GetElement(elemId, out IElement elem));
                            ids.Add(elem.Id.IntId);
                        }
                    }

                    // _DataSetStruct supplies the column objects used in the result columns, the
                    // join and the filter condition.
                    var structTable = _DataSetStruct;

                    // One join read of Elements and ElementKinds on ElementKindId, filtered by
                    // ElementId IN ids. It returns each element's id and Guid with its kind's id
                    // and Guid, under the aliases EId, EGuid, EKId and EKGuid.
                    IDALResult dalResult = DALFExec.ExecuteCmd(
                        DALMaker.MakeJoinReadRequest(null, new[] {
                            new CResultColumn(structTable.Elements.ElementIdColumn, "EId"),
                            new CResultColumn(structTable.Elements.GuidColumn, "EGuid"),
                            new CResultColumn(structTable.ElementKinds.ElementKindIdColumn, "EKId"),
                            new CResultColumn(structTable.ElementKinds.GuidColumn, "EKGuid")
                        },
                        new IJoinCriteria[]
                        {
                            new CJoinCriteria(
                                new[] { structTable.ElementKinds.ElementKindIdColumn },
                                new[] { structTable.Elements.ElementKindIdColumn })
                        },
                        new[]
                        {
                            new CCondition(structTable.Elements.ElementIdColumn,
                                SSOperationType.In, ids)
                        }, null, null));

                    // A DAL failure makes the result unsuccessful, and the dictionary then stays
                    // empty.
                    result.Add(dalResult);

                    if (result.Success)
                    {
                        // The rows come back in the table named LastJoinRead. Each row becomes a
                        // pair of new identifiers, with the Guids parsed from their string form.
                        // The keys are built from the query, not taken from the caller's
                        // identifiers.
                        foreach (DataRow row in dalResult.ResultDataSet.Tables["LastJoinRead"].Rows)
                        {
                            elemKinds.Add(
                                new CIdentifier(Convert.ToInt32(row["EId"]), new Guid(Convert.ToString(row["EGuid"]))),
                                new CIdentifier(Convert.ToInt32(row["EKId"]), new Guid(Convert.ToString(row["EKGuid"])))
                            );
                        }
                    }
                }
            }
            catch (Exception exc)
            {
                result.Add(exc);
            }

            return result;
        }

        /// <summary>
        /// Poszczególne konstruktory elementu wywołują tę procedurę żeby
        /// znaleźć najwyższą pozycję istniejących elementów
        /// </summary>
        /// <param name="position">Parametr wyjściowy - wartość maksymalna</param>
        /// <returns>Wynik wykonania wszystkich operacji</returns>
        private static IResult _GetMaxPositionByElementKind(Guid elementKindGuid, out int position)
        {
            // position starts at 0, which is what callers get when the kind exists but has no
            // elements, or when any step fails.
            position = 0;
            var result = new CResult("FElements._GetMaxPositionByElementKind");

            try
            {
                IElementKind elementKind = null;
                // The kind is resolved by Guid only to obtain the integer id the query filters on.
                result.Add(FElementKind.GetElementKindByGuid(elementKindGuid, out elementKind));

                //jeśli wystąpił błąd to kończymy
                if (!result.Success) return result;

                //jeśli wystąpił ostrzeżenie informujące że nie znaleziono rodzaju elementu
                //dopisujemy wyjątek i kończymy
                if (result.HasWarnings(true, typeof(ElementKindNotFoundWarning)))
                {
                    // A missing kind arrives as a warning from the lookup. Adding an exception
                    // here makes the caller see it as an error, with position still 0.
                    result.Add(new ElementKindNotFoundException(new CIdentifier(elementKindGuid)));
                    return result;
                }

                var dtElement = new DataSetStruct.ElementsDataTable();

                // Reading rows of this kind ordered by Position descending and limited to one row
                // yields the current maximum. Example: positions 3, 7 and 5 return the row with 7.
                ICondition[] conds = new[] { new CCondition(dtElement.ElementKindIdColumn, elementKind.Id.IntId) };
                CDALRequest req = DALMaker.MakeReadRequest(dtElement, conds, new[] {
                    new COrderedCol(dtElement, dtElement.PositionColumn, SSOrder.Descending)
                });
                req.RowsToRetrieve = 1;    //pobieramy tylko jeden rekord z bazy danych
                result.Add(DALFExec.ExecuteCmd(req));

                //jeśli wystąpił błąd to kończymy
                if (!result.Success) return result;

                // The DAL fills dtElement in place, so its first row, if any, carries the largest
                // position.
                if ((dtElement.Rows.Count) > 0) position = dtElement[0].Position;
            }

            catch (Exception exc)
            {
                result.Add(exc);
                // An info message is added alongside the exception to describe which read failed.
                result.AddInfo(EVRIVIKUtility.FormatString(Resources.RUI_EXC_ERROR, "Odczyt najwiekszej pozycji wsród elementów danego rodzaju"));
            }

            return result;
        }

        /// <summary>
        /// Metoda zwraca pola w postaci definicji <see cref="CriterionConditionField"/>, służącej do tworzenia warunku
        /// selekcji obiektów. 
        /// Mogą one przyjmować postać następującą:
        /// 1. <see cref="CriterionConditionField.Name"/> = "Id.GuidId" -
        /// Pole identyfikatora globalnego obiektu
        /// 2. <see cref="CriterionConditionField.Name"/>  = "Shortcut"
        /// Pole skrót obiektu
        /// 3. <see cref="CriterionConditionField.Name"/> = "Title"
        /// Pole nazwa obiektu
        /// 4. <see cref="CriterionConditionField.Name"/> = "AccountNo"
        /// Pole numbeer konta obiektu
        /// 5. <see cref="CriterionConditionField.Name"/> = "Active"
        /// Pole określające czy obiekt jest aktywny
        /// 6. <see cref="CriterionConditionField.Name"/> = "ElementKindObj.Id.GuidId"
        /// Pole określające identyfikator globalny rodzaju elementu
        /// </summary>
        /// <param name="fields">Kolekcja pól przyjmujących postać definicji <see cref="CriterionConditionField"/></param>
        /// <returns>Rezultat operacji</returns>
        public static IResult GetCriterionConditionFields(
            out ICollection<CriterionConditionField> fields)
        {
            // fields starts as an empty array, so callers get a non-null collection even if an
            // exception occurs under the lock.
            var result = CResult.New("FElements.GetCriterionConditionFields");

            fields = new CriterionConditionField[] { };

            try
            {
                using (FApplication.AcquireStateLockIf(ApplicationState.FirmLoggedOn))
                {
                    // These names are the ones TranslateCondition accepts. Id.GuidId and
                    // ElementKindObj.Id.GuidId are rewritten there, and the others are looked up
                    // as columns of the Elements table. The kind's global id is declared with type
                    // string.
                    fields = new[]
                    {
                        new CriterionConditionField("Id.GuidId", typeof (Guid), "Identyfikator globalny"),
                        new CriterionConditionField("Shortcut", typeof(string),"Skrót" ),
						new CriterionConditionField("Title", typeof (string), "Nazwa"),
						new CriterionConditionField("AccountNo", typeof (string), "Numer konta"),
						new CriterionConditionField("Active", typeof (bool), "Aktywny"),
						new CriterionConditionField("ElementKindObj.Id.GuidId", typeof (string), "Identyfikator globalny rodzaju elementu")
					};
                }
            }
            catch (Exception exc)
            {
                result.Add(exc);
            }

            return result;
        }

        /// <summary>
        /// Metoda zwraca nazwę obiektu tablicy w bazie danych w zależności od definicji
        /// nazwy w kryterium
        /// </summary>
        /// <param name="fieldName">nazwa pola w kryterium</param>
        /// <param name="columnName">nzawa obiektu w tablicy bazy danych</param>
        /// <returns>rezultat operacji</returns>
        public static IResult GetTableColumnNameForObjectField(string fieldName, out string columnName)
        {
            // columnName starts empty, and that is what callers get if an exception occurs.
            columnName = string.Empty;
            var result = CResult.New("FElements.GetTableColumnNameForObjectField");

            try
            {
                using (FApplication.AcquireStateLockIf(ApplicationState.FirmLoggedOn))
                {
                    // Only Id is renamed, to ElementId; every other name passes through unchanged.
                    // Example: Title gives Title, and Id.GuidId stays Id.GuidId.
                    if (fieldName == "Id")
                        columnName = "ElementId";
                    else
                        columnName = fieldName;
                }
            }
            catch (Exception exc)
            {
                result.Add(exc);
            }

            return result;
        }


        /// <summary>
        /// Metoda wykorzystywana do pobrania listy obiektów podobnych.
        /// </summary>
        /// <param name="conditions">Kolekcja warunków</param>
        /// <param name="similarObjects">Kolekcja obiektów podobnych</param>
        /// <returns>Rezultat wykonania operacji</returns>
        public static IResult GetSimilarObjects(
            IEnumerable<CriterionCondition> conditions,
            out IList<IIdentifiable> similarObjects)
        {
            // similarObjects stays null on every failure path and when no Elements table is
            // present, so null means no elements were read.
            similarObjects = null;
            var result = EVRIVIKParamsValidator.Validate("FElements.GetSimilarObjects",
                                new CParamValidator("conditions", new CEnumerableParam(conditions, conditions != null)));

            if (!result.Success) return result;

            // Initialize must succeed before any condition is translated.
            if (!result.Check(Initialize())) return result;

            try
            {
                using (FApplication.AcquireStateLockIf(ApplicationState.FirmLoggedOn))
                {
                    var dalConditions = new List<ICondition>();
                    // One ElementDataTables instance is shared by every condition, so join
                    // criteria and the ElementKinds table recorded while translating accumulate in
                    // one place.
                    var tables = new ElementDataTables();
                    foreach (CriterionCondition critCondition in conditions)
                    {
                        CCondition dalCondition;
                        // The first condition that cannot be translated ends the search, with the
                        // translation error in the result.
                        if (!result.Check(TranslateCondition(critCondition, out dalCondition, tables, true)))
                            return result;
                        dalConditions.Add(dalCondition);
                    }

                    // When the shared tables hold no Elements table, the method returns a
                    // successful result with similarObjects still null.
                    if (tables.Elements == null) return result;

                    // The translated conditions are passed as an array to _GetElements, which
                    // returns a disposable enumerable of elements.
                    result.Check(_GetElements(out DREnumerable<CElement> elements, dalConditions.ToArray()));
                    if (!result) return result;

                    similarObjects = new List<IIdentifiable>();
                    // The enumerable is disposed after all elements are copied into the list.
                    using (elements)
                        foreach (CElement element in elements)
                            similarObjects.Add(element);
                }
            }
            catch (Exception exc)
            {
                result.Add(exc);
            }

            return result;
        }

        /// <summary>
        /// Wyszukiwanie elementów podobnych do kryteriów natychmiastowo zwraca identyfikatory obiektów podobnych.
        /// </summary>
        /// <param name="conditions">Kolekcja warunków</param>
        /// <param name="similarObjects">Kolekcja obiektów podobnych</param>
        /// <returns>Rezultat wykonania operacji</returns>
        public static IResult GetSimilarObjectsId(
            IEnumerable<CriterionCondition> conditions,
            out IList<IIdentifier> similarObjects)
        {
            // As in GetSimilarObjects, null is returned on every failure path.
            similarObjects = null;
            var result = EVRIVIKParamsValidator.Validate("FElements.GetSimilarObjectsId",
                                new CParamValidator("conditions", new CEnumerableParam(conditions, conditions != null)));
            if (!result.Success) return result;

            if (!result.Check(Initialize())) return result;

            try
            {
                using (FApplication.AcquireStateLockIf(ApplicationState.FirmLoggedOn))
                {
                    var readTable = new DataSetStruct.ElementsDataTable();

                    var dalConditions = new List<ICondition>();
                    foreach (CriterionCondition critCondition in conditions)
                    {
                        CCondition dalCondition;
                        // A new ElementDataTables is created for each condition, so join
                        // information recorded by one translation is not seen by the next. The
                        // request itself reads only the Elements table.
                        var tables = new ElementDataTables();
                        if (!result.Check(TranslateCondition(critCondition, out dalCondition, tables, true)))
                            return result;
                        dalConditions.Add(dalCondition);
                    }

                    // The request fills readTable directly with the conditions as its filter.
                    CDALRequest request = new CDALRequest(readTable, dalConditions.ToArray());
                    IDALResult dalResult = DALFExec.ExecuteCmd(request);

                    // Identifiers are collected only when the read succeeds. Each row's ElementId
                    // and Guid become one identifier.
                    if (result.Check(dalResult).Success)
                    {
                        similarObjects = new List<IIdentifier>();
                        foreach (DataSetStruct.ElementsRow dr in readTable.Rows)
                        {
                            var id = new CIdentifier(dr.ElementId, dr.Guid);
                            similarObjects.Add(id);
                        }
                    }
                }
            }
            catch (Exception exc)
            {
                result.Add(exc);
            }
            return result;
        }

        /// <summary>
        /// Delegates to the ElementDataTables overload with a fresh set of tables.
        /// </summary>
        public static IResult TranslateCondition(CriterionCondition critCondition, out CCondition dalCondition, DataSetStruct.ElementsDataTable table, bool withNested)
        {
            return TranslateCondition(critCondition, out dalCondition, new ElementDataTables(), withNested);
        }

        /// <summary>
        /// Tłumaczy kryterium klasy "nadrzędnej" na kryterium komponentu DAL, korzystając z tabel
        /// przekazanych w <paramref name="tables"/>.
        /// </summary>
        /// <param name="critCondition">Kryterium w formie definicji</param>
        /// <param name="dalCondition">Kryterium wykorzystywane przez DAL</param>
        /// <param name="tables">Tabele wykorzystywane w kryterium wraz z kryteriami typu JOIN</param>
        /// <param name="withNested">Czy uwzględniać wnętrze warunków</param>
        /// <returns>Znormalizowane kryterium komponentu DAL.</returns>
        public static IResult TranslateCondition(CriterionCondition critCondition, out CCondition dalCondition, ElementDataTables tables, bool withNested)
        {
            //Zmienna dalCondition specjalnie ustawiona na null musi pozostac wlasnie taka
            //aby mozna bylo w kodzie wywolujacym to metode okreslic czy uzyskalismy opore Z tego pytania
            dalCondition = null;
            var result = EVRIVIKParamsValidator.Validate("FElements.TranslateConditions",
                                new CParamValidator("critCondition", critCondition),
                                new CParamValidator("tables", tables));
            if (!result.Success) return result;

            try
            {
                using (FApplication.AcquireStateLockIf(ApplicationState.FirmLoggedOn))
                {
                    //naprawa nazwy pola w RuleFilter
                    string fieldName = string.Empty;
                    // A null field name is treated as empty. The split below then returns no
                    // parts, which selects the group case.
                    if (critCondition.FieldName != null) fieldName = critCondition.FieldName;
                    // Criterion names written as object paths are rewritten to table.column
                    // notation: ElementKindObj.Id.GuidId becomes ElementKind.Guid, and Id.GuidId
                    // becomes Guid.
                    if (fieldName == "ElementKindObj.Id.GuidId") fieldName = "ElementKind.Guid";     //workaround for *. in names of criterions
                    if (fieldName == "Id.GuidId") fieldName = "Guid";

                    // praca na podstawie notacji
                    string[] tableFieldArray = fieldName.Split(new[] { "." }, 2, System.StringSplitOptions.RemoveEmptyEntries);
                    string oName;
                    // The name is split at the first dot only, into at most two parts, with empty
                    // parts dropped. Example: Guid gives one part, ElementKind.Guid gives two,
                    // A.B.C gives A and B.C, and an empty name gives none.
                    switch (tableFieldArray.Length)
                    {
                        // Group condition. With withNested set and child conditions present, each
                        // child is translated with the same tables and added under a new condition
                        // carrying the group's Logic. The first failing child ends the method.
                        // Otherwise dalCondition stays null and is reported below.
                        case 0:
                            //warunek złożony (typu grupy)
                            if ((withNested) && (critCondition.Conditions != null) && (critCondition.Conditions.Count > 0))
                            {
                                dalCondition = new CCondition(critCondition.Logic);
                                foreach (CriterionCondition cond in critCondition.Conditions)
                                {
                                    CCondition subCondition;
                                    if (!result.Check(TranslateCondition(cond, out subCondition, tables, true))) return result;
                                    dalCondition.Conditions.Add(subCondition);
                                }
                            }
                            break;
                        // Plain field. The name is mapped to a column name and matched against the
                        // Elements table. Example: Id becomes ElementId. A name that is not a
                        // column leaves dalCondition null.
                        case 1:
                            //to jest definicja pola docelowego dla danej tablicy
                            if (!result.Check(GetTableColumnNameForObjectField(tableFieldArray[0], out oName))) return result;

                            if (tables.Elements.Columns.Contains(oName))
                            {
                                var identityColumn = tables.Elements.Columns[oName];
                                dalCondition = new CCondition(critCondition.Logic, identityColumn, critCondition.DALOperator, critCondition.DALValue);
                            }
                            break;
                        // Related field. A copy of the criterion, named by the part after the dot,
                        // is translated by FElementKind against the ElementKinds table, which is
                        // created on first use. Only the ElementKind prefix is handled; any other
                        // prefix leaves dalCondition null.
                        case 2:
                            //pbranie pol zwiazanych
                            var relCriterionCondition = new CriterionCondition(critCondition);
                            relCriterionCondition.FieldName = tableFieldArray[1];
                            string tName = tableFieldArray[0];
                            if (tName == "ElementKind")
                            {
                                if (tables.ElementKinds == null)
                                    tables.ElementKinds = new DataSetStruct.ElementKindsDataTable();

                                if (!result.Check(FElementKind.TranslateCondition(relCriterionCondition, out dalCondition, tables.ElementKinds, false)))
                                    return result;
                                // The join is recorded once per table name, and only when the
                                // translated criterion has an operator. It left-outer-joins
                                // Elements.ElementKindId to ElementKinds.Guid.
                                if (!tables.Joins.ContainsKey(tName) && relCriterionCondition.DALOperator != SSOperationType.None)
                                    tables.Joins.Add(tName, new CJoinCriteria(tables.Elements.ElementKindIdColumn, tables.ElementKinds.GuidColumn, SSJoinType.LeftOuter));
                            }

                            break;
                    }

                    // Each case that produced no condition adds a DALException, naming the field
                    // when there is one. Callers that receive a null condition therefore also find
                    // an error in the result.
                    if (dalCondition == null)
                    {
                        if (critCondition.FieldName != null)
                            result.Add(new DALException("Nie udało się utworzyć warunku DAL dla pola {0}", critCondition.FieldName));
                        else
                            result.Add(new DALException("Nie udało się utworzyć warunku DAL"));
                    }
                }
            }
            catch (Exception exc)
            {
                result.Add(exc);
            }

            return result;
        }

        /// <summary>
        /// Zwraca pary identyfikatorów globalnych atrybutów dodatkowych o tej samej nazwie i tytule,
        /// które różnią się identyfikatorem w obiekcie wzorcowym i lokalnym
        /// </summary>
        /// <param name="master">Obiekt wzorcowy</param>
        /// <param name="local">Obiekt lokalny</param>
        /// <param name="guids">Znalezione pary identyfikatorów globalnych</param>
        /// <returns>Wynik wykonania operacji</returns>
        public static IResult GetRelatedGuidsPairs(
            IIdentifiable master,
            IIdentifiable local,
            out IList<RelatedGuidPairs> guids)
        {

            var result = EVRIVIKParamsValidator.Validate("FElements.GetRelatedGuidsPairs",
                                new CParamValidator("master", master, master is IElement, null),
                                new CParamValidator("local", local, local is IElement, null));

            // guids is created after validation but before the error check, so callers get an
            // empty list rather than null when validation fails.
            guids = new List<RelatedGuidPairs>();
            if (result.Error) return result;

            var masterElement = master as IElement;
            var localElement = local as IElement;

            //sprawdzamy czy nie wystepuje konflikt nazw atrybutów, jeżeli tak usuwmay konflikt
            if (masterElement.ExtendedAttributes != null && localElement.ExtendedAttributes != null)
            {
                // Every local attribute is compared with every master attribute, so n local and m
                // master attributes cost n·m checks. A pair is reported when name and title match
                // but the Guids differ, with the local Guid first. Example: local (Colour, Colour,
                // G1) and master (Colour, Colour, G2) yield (G1, G2).
                foreach (IExAttribute localAttr in localElement.ExtendedAttributes)
                {
                    foreach (IExAttribute masterAttr in masterElement.ExtendedAttributes)
                    {
                        if (masterAttr.Name == localAttr.Name && masterAttr.Title == localAttr.Title
                            && localAttr.ExAttributeGuid != masterAttr.ExAttributeGuid)
                        {
                            guids.Add(new RelatedGuidPairs(
                                new Pair<Guid, Guid>(localAttr.ExAttributeGuid, masterAttr.ExAttributeGuid),
                                "Atrybut"));
                        }
                    }
                }
            }
            return result;
        }

        /// <summary>
        /// Adapts an IIdentifiable argument to the IElement overload. An argument that is not an
        /// IElement is passed on as null.
        /// </summary>
        private static IResult _SaveElement(IIdentifiable element)
        {
            return _SaveElement(element as IElement);
        }

        /// <summary>
        /// Adapts the IElement lookup to an IIdentifiable out parameter, returning that lookup's
        /// result unchanged.
        /// </summary>
        private static IResult _GetElement(IIdentifier id, out IIdentifiable element)
        {
            IResult result = _GetElement(id, out IElement e);
            element = e;
            return result;
        }

        /// <summary>
        /// Odpowiada za zwrócenie tabeli elementów wraz z kryteriami typu JOIN.
        /// </summary>
        /// <param name="dt">Tabela ze strukturami</param>
        /// <param name="joinCrit">Kryteria typu JOIN</param>
        /// <returns>Wynik wykonania oeprcji</returns>
        private static IResult GetTableAndJoinCriteria(
            out DataTable dt,
            out IJoinCriteria[] joinCrit)
        {
            var result = CResult.New("GetTableAndJoinCriteria");

            dt = null;
            joinCrit = null;

            try
            {
                // A fresh DataSetStruct supplies both tables, so the join columns belong to the
                // same dataset as the returned Elements table.
                var stdSet = new DataSetStruct();

                dt = stdSet.Elements;

                // The single join left-outer-joins Elements.ElementKindId to ElementKinds.Guid,
                // the same pairing TranslateCondition records for ElementKind fields.
                joinCrit = new IJoinCriteria[]
                  {
                    new CJoinCriteria(stdSet.Elements.ElementKindIdColumn, stdSet.ElementKinds.GuidColumn, SSJoinType.LeftOuter)
                  };
            }
            catch (Exception exc)
            {
                result.Add(exc);
            }

            return result;
        }


        /// <summary>
        /// Zwraca słownik kolumn wdłóg których aktualizowane są rekordu w wypadku konfliktu aktualizacyjnego.
        /// </summary>
        /// <param name="columns">Słownik kolumn z właściwymi im tytułami wykorzystywanymi później do wygenerowania
        /// okienka edycji</param>
        /// <returns>Wynik wykonania operacji</returns>
        private static IResult GetConflictColumns(out Dictionary<string, string> columns)
        {
            var result = CResult.New("GetConflictColumns");
            columns = new Dictionary<string, string>();
            try
            {
                using (FApplication.AcquireStateLockIf(ApplicationState.FirmLoggedOn))
                {
                    // Keys are criterion field names and values are their captions. The set
                    // matches GetCriterionConditionFields except that Id.GuidId is left out.
                    columns.Add("Shortcut", "Skrót");
                    columns.Add("Title", "Nazwa");
                    columns.Add("AccountNo", "Numer konta");
                    columns.Add("Active", "Aktywny");
                    columns.Add("ElementKindObj.Id.GuidId", "Identyfikator globalny rodzaju elementu");
                }
            }
            catch (Exception exc)
            {
                result.Add(exc);
            }

            return result;
        }

        /// <summary>
        /// Odczytuje wybrane pola z bazy danych wykorzystywane w operacjach zwiazanych z
        /// konfliktami aktualizacji.
        /// </summary>
        /// <param name="dr">Odczytana wartość z bazy danych</param>
        /// <param name="columns">Kolumny definiujące wartości do odczytania</param>
        /// <param name="elem">Odczytany obiekt</param>
        /// <returns>Wynik wykonania operacji</returns>
        public static IResult ReadElement(DALDataReader dr,
            Dictionary<string, string> columns, IElement elem)
        {
            var result = new CResult("FElements_ReadElement");
            try
            {
                DataSetStruct.ElementsDataTable elements = Structs.Elements;
                // A reader without an ElementId column leaves elem untouched and returns a
                // successful result.
                if (!dr.Contains(elements.ElementIdColumn.ColumnName)) return result;

                int rdrId = dr.GetInt32(elements.ElementIdColumn.ColumnName);
                Guid rdrGuid = dr.GetGuid(elements.GuidColumn.ColumnName);

                elem.Id = new CIdentifier(rdrId, rdrGuid);
                elem.Title = dr.GetString(elements.TitleColumn.ColumnName);
                elem.Active = dr.GetBoolean(elements.ActiveColumn.ColumnName);
                elem.AccountNo = dr.GetString(elements.AccountNoColumn.ColumnName);
                elem.Description = dr.GetString(elements.DescriptionColumn.ColumnName);

                rdrId = dr.GetInt32(elements.ElementKindIdColumn.ColumnName);

                elem.Shortcut = dr.GetString(elements.ShortcutColumn.ColumnName);

                // Position is read here by name. The loop below reads it again, and a non-null
                // value found there overrides this one.
                elem.Position = dr.GetInt32(elements.PositionColumn.ColumnName);

                elem.ObjVer = dr.GetInt32(elements.ObjVerColumn.ColumnName);

                //Wymagane wyzerowanie talicy w przypadku przekazywania do serwera na którym przetwarzanie wsadowe
                elem.ExtendedAttributes = null;
                // ExtendedInfo can only be cleared when elem is a CElement.
                var ce = elem as CElement;
                if (ce != null) ce.ExtendedInfo = null;

                // The kind Guid stays Guid.Empty unless the reader has a non-null column named by
                // CElement._ElementKindGuid.
                Guid elementKindGuid = Guid.Empty;
                // The loop scans the reader's columns by name, so a column is read only if it is
                // present, and null values are skipped.
                for (int i = 0; i < dr.FieldCount; i++)
                {
                    if ((dr.GetName(i) == elements.PositionColumn.ColumnName) && (!dr.IsDBNull(i)))
                    {
                        elem.Position = dr.GetInt32(i);
                    }
                    else if ((dr.GetName(i) == CElement._ElementKindGuid) && (!dr.IsDBNull(i)))
                    {
                        elementKindGuid = dr.GetGuid(i);
                    }
                }

                // The kind identifier pairs the integer kind id, read by ordinal, with the Guid
                // found in the loop.
                ce.ElementKind = new CIdentifier(dr.GetInt32(dr.GetOrdinal(elements.ElementKindIdColumn.ColumnName)),
                    elementKindGuid);
            }
            catch (Exception e)
            {
                // Exceptions raised while reading any column are added to the result, leaving elem
                // partly filled up to the failing column.
                result.Add(e);
            }
            return result;
        }
        #endregion
        #endregion
    }
}
