/*
 * Reads, checks and saves relations between structure elements, and turns search criteria into DAL
 * conditions for relation types and element relations. Save decides between insert and update by
 * looking up the relation's Guid through RelationExistsByGuid. It then hands the relation to
 * _AddRelation or _ModifyRelation, and each of these writes one ElementRelations row with the
 * reserved save command. The Translate methods turn a tree of CriterionCondition objects into a
 * CCondition tree, recursing into nested groups, and the SimilarObjects methods pass the
 * translated list to a read and collect the matches. Every public method reports through a CResult
 * instead of throwing, and most of the database work runs inside the state lock for a logged-on
 * firm.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using Lorvomex.Common.Application;
using Lorvomex.Common.Criteria;
using Lorvomex.Common.DAL;
using Lorvomex.Common.Defs;

namespace Lorvomex.Common.StructTree.Struct
{
    public static partial class FRelations
    {
        /// <summary>
        /// Zwraca elementy powiązane relacjami danego typu, obowiązującymi w zadanym czasie,
        /// w kierunku określonym flagą <paramref name="direction"/>, o zadanym rodzaju elementu
        /// </summary>
        /// <param name="idType">Typ relacji, na podstawie której zwracane są elementy</param>
        /// <param name="elementKindId">Rodzaj zwracanych elementów</param>
        /// <param name="date">Czas obowiązywania relacji</param>
        /// <param name="direction">Kierunek poszukiwania relacji</param>
        /// <param name="readattributes">Flaga czy należy włączyć do wyniku atrybuty</param>
        /// <param name="elements">Wyliczenie zwróconych elementów</param>
        private static IResult _GetElementRelation(
            IIdentifier idType,
            IIdentifier elementKindId,
            DateTime date,
            RelationDirection direction,
            bool readattributes,
            out DREnumerable<CElement> elements)
        {
            // elements stays null unless FElements.GetElements assigns it, so callers must check
            // the result before using the enumeration.
            var result = new CResult(Resources.FRelations_GetElementRelation5);
            elements = null;

            try
            {
                // Disposing the object returned here at the end of the using block releases
                // whatever the call acquired, including on early return or exception.
                using (FApplication.AcquireStateLockIf(ApplicationState.FirmLoggedOn))
                {
                    // A new DataSetStruct only supplies the column objects used to build
                    // conditions and joins; its tables are not filled here.
                    var tables = new DataSetStruct();
                    DataSetStruct.ElementRelationsDataTable relTable = tables.ElementRelations;
                    DataSetStruct.ElementsDataTable elemTable = tables.Elements;

                    // A relation counts as in force when DataOd <= date <= DataDo, with both
                    // bounds inclusive. For example, a relation valid from day 1 to day 31 matches
                    // a date on day 31 but not a date on the following day.
                    var typeCondition = new CCondition(relTable.RelationTypeIdColumn, idType.IntId);
                    var fromCondition = new CCondition(relTable.DataOdColumn, SSOperationType.LessOrEqual, date);
                    var toCondition = new CCondition(relTable.DataDoColumn, SSOperationType.GreaterOrEqual, date);

                    var condList = new List<ICondition>();
                    var joins = new List<IJoinCriteria>();

                    condList.Add(typeCondition);
                    condList.Add(fromCondition);
                    condList.Add(toCondition);

                    // The direction decides which end of the relation the returned elements sit
                    // on. Any value other than the three handled cases leaves joins empty.
                    switch (direction)
                    {
                        // Both: an element matches when its Guid equals either ElementGuid1 or
                        // ElementGuid2, with the two column pairs combined by Or, so elements at
                        // either end of a relation are returned.
                        case RelationDirection.Both:
                            joins.Add(
                                new CJoinCriteria(
                                    new DataColumn[] { elemTable.GuidColumn, elemTable.GuidColumn },
                                    new DataColumn[] { relTable.ElementGuid1Column, relTable.ElementGuid2Column },
                                    SSJoinType.LeftInner,
                                    SSLogic.Or));
                            break;
                        // Right: only elements referenced as ElementGuid2, the second end of the
                        // relation.
                        case RelationDirection.Right:
                            joins.Add(
                                new CJoinCriteria(
                                    new DataColumn[] { elemTable.GuidColumn },
                                    new DataColumn[] { relTable.ElementGuid2Column },
                                    SSJoinType.LeftInner));
                            break;
                        // Left: only elements referenced as ElementGuid1, the first end of the
                        // relation.
                        case RelationDirection.Left:
                            joins.Add(
                                new CJoinCriteria(
                                    new DataColumn[] { elemTable.GuidColumn },
                                    new DataColumn[] { relTable.ElementGuid1Column },
                                    SSJoinType.LeftInner));
                            break;
                    }

                    // Filtering by element kind and loading attributes are left to
                    // FElements.GetElements, together with the joins and conditions built above;
                    // its result is merged into this one.
                    result.Add(
                        FElements.GetElements(
                            out elements,
                            elementKindId,
                            joins,
                            null,
                            condList,
                            0,
                            readattributes,
                            true));
                }
            }
            catch (Exception ex)
            {
                // Exceptions are recorded in the result rather than rethrown, so a failure shows
                // up as an unsuccessful result, with elements possibly still null.
                result.Add(ex);
            }

            return result;
        }

        /// <summary>
        /// Sprawdza czy wskazany obiekt IElementRelations istnieje w bazie danych
        /// </summary>
        /// <param name="relationGuid">Guid relacji</param>
        /// <returns>True jeżeli istnieje, False jeżeli nie lub sprawdzanie konczy się błędem</returns>
        public static IResult RelationExistsByGuid(Guid relationGuid, out bool exists)
        {
            // exists starts as false so that it stays false on every failure path, including a
            // failed Initialize.
            exists = false;
            var result = new CResult(Resources.FRelations_RelationExistsByGuid);

            // Initialize must succeed before any database read. If it fails, the method returns at
            // once without taking the lock.
            result.Add(Initialize());
            if (!result.Success)
            {
                return result;
            }

            try
            {
                using (FApplication.AcquireStateLockIf(ApplicationState.FirmLoggedOn))
                {
                    var table = new DataSetStruct.ElementRelationsDataTable();
                    // Reads the ElementRelations rows whose Guid equals relationGuid into the
                    // local table.
                    var cmd = DALMaker.MakeReadRequest(table, new CCondition(table.GuidColumn, relationGuid));
                    result.Add(DALFExec.ExecuteCmd(cmd));

                    if (result.Success)
                    {
                        // Only exactly one matching row counts as existing. Zero rows, and also
                        // more than one row, leave exists false.
                        exists = table.Rows.Count == 1;
                    }
                }
            }
            catch (Exception ex)
            {
                result.Add(ex);
            }

            return result;
        }

        public static IResult Save(IElementRelations relation)
        {
            // This first pass checks only that relation itself passes the validator, before any of
            // its properties are read in the second pass.
            var result = EVRIVIKParamsValidator.Validate(
                Resources.FRelations_Save,
                new CParamValidator("relation", relation));
            if (!result.Success)
            {
                return result;
            }

            // Both dates must lie within the EVRIVIKDateTime range, bounds included. DataOd is not
            // compared with DataDo here, so the order of the two dates is not enforced at this
            // point.
            result = EVRIVIKParamsValidator.Validate(
                "Save(IElementRelations relation)",
                new CParamValidator("relation.ElementId1", relation.ElementId1),
                new CParamValidator("relation.ElementId2", relation.ElementId2),
                new CParamValidator("relation.RelationTypeId", relation.RelationTypeId),
                new CParamValidator(
                    "relation.DataOd",
                    relation.DataOd,
                    relation.DataOd >= EVRIVIKDateTime.MinValue && relation.DataOd <= EVRIVIKDateTime.MaxValue),
                new CParamValidator(
                    "relation.DataDo",
                    relation.DataDo,
                    relation.DataDo <= EVRIVIKDateTime.MaxValue && relation.DataDo >= EVRIVIKDateTime.MinValue));
            if (!result.Success)
            {
                return result;
            }

            // Check merges the Initialize result. On failure, an info message is added saying that
            // the relation cannot be saved because the relation service is not initialised.
            result.Check(Initialize());
            if (!result.Success)
            {
                result.AddInfo("Nie można zapisać relacji gdyż serwis relacji nie jest zainicjowany");

                return result;
            }

            try
            {
                using (FApplication.AcquireStateLockIf(ApplicationState.FirmLoggedOn))
                {
                    // exists stays false for a relation without an Id, so a new relation always
                    // goes to _AddRelation.
                    bool exists = false;

                    // When an Id is present, the database decides: a Guid found in
                    // ElementRelations means an update, and a Guid not found means an insert under
                    // that same Guid.
                    if (!CIdentifier.IsNullOrEmpty(relation.Id))
                    {
                        result.Check(RelationExistsByGuid(relation.Id.GuidId, out exists));
                        if (!result.Success)
                        {
                            return result;
                        }
                    }
                    else
                    {
                        // A relation without an Id gets a new identifier holding only a Guid.
                        // _AddRelation later replaces it with one that also carries the row's
                        // RelationId.
                        relation.Id = new CIdentifier(Guid.NewGuid());
                    }

                    if (exists)
                    {
                        result.Add(_ModifyRelation(relation));
                    }
                    else
                    {
                        result.Add(_AddRelation(relation));
                    }
                }
            }
            catch (Exception ex)
            {
                result.Add(ex);
            }

            return result;
        }

        private static IResult _AddRelation(IElementRelations relation)
        {
            var result = new CResult(Resources.CreateeRelation);

            // The relation type must allow adding. A refusal returns before the lock is taken or
            // anything is written.
            result.Add(CanChangeTypeRelation(relation.RelationTypeId, DataChangeType.Add));
            if (!result.Success)
            {
                return result;
            }

            try
            {
                using (FApplication.AcquireStateLockIf(ApplicationState.FirmLoggedOn))
                {
                    // Covers an identifier whose Guid is still empty, so the row is never written
                    // with Guid.Empty.
                    if (relation.Id.GuidId == Guid.Empty)
                    {
                        relation.Id.GuidId = Guid.NewGuid();
                    }

                    var elemRelTable = new DataSetStruct.ElementRelationsDataTable();
                    // The row comes from a standalone table, so the save command receives a table
                    // that holds only this new row.
                    DataSetStruct.ElementRelationsRow newRelRow = elemRelTable.NewElementRelationsRow();

                    newRelRow.ElementGuid1 = relation.ElementId1.GuidId;
                    newRelRow.ElementGuid2 = relation.ElementId2.GuidId;
                    newRelRow.DataDo = relation.DataDo;
                    newRelRow.DataOd = relation.DataOd;
                    newRelRow.Guid = relation.Id.GuidId;
                    newRelRow.RelationTypeId = relation.RelationTypeId.IntId;

                    // A non-null Tag is stored as an encoded string plus the name of its CLR type,
                    // in two columns. If encoding fails, the method returns the failed result
                    // before the row is added or saved.
                    if (relation.Tag != null)
                    {
                        string tagStr;
                        string tagType;
                        if (!result.Check(_CoderUtil.ToStringEncode(relation.Tag, out tagStr, out tagType)))
                        {
                            return result;
                        }

                        newRelRow.TagStringValue = tagStr;
                        newRelRow.TagOriginalCLRType = tagType;
                    }
                    else
                    {
                        // A null Tag is stored as empty strings in both columns, not as database
                        // nulls.
                        newRelRow.TagStringValue = string.Empty;
                        newRelRow.TagOriginalCLRType = string.Empty;
                    }

                    elemRelTable.Rows.Add(newRelRow);

                    // The table goes to the reserved save command with the new row in the Added
                    // state, which Rows.Add gives it.
                    result.Add(DALFExec.ExecuteCmd("EVRIVIKReservedCommandSave", elemRelTable));

                    if (result.Error)
                    {
                        // Throwing moves control to the catch below. The catch adds the exception
                        // and an explanatory info message to the same result, and relation.Id is
                        // not updated.
                        throw new CreateRelationException();
                    }

                    // relation.Id is rebuilt from the row's RelationId and Guid after the save, so
                    // the caller gets back the numeric id held in newRelRow along with the Guid.
                    relation.Id = new CIdentifier(newRelRow.RelationId, newRelRow.Guid);
                }
            }
            catch (Exception ex)
            {
                result.Add(ex);
                // The info message says that the relation could not be created because of an
                // unexpected exception, and points to the exception collection for details.
                result.AddInfo(
                    "Nie można utworzyć nowej relacji z powodu nieoczekiwanego wyjątku. Szczegóły problemu znajdują się w kolekcji wyjątków.");
            }

            return result;
        }

        private static IResult _ModifyRelation(IElementRelations Relation)
        {
            // Updates the stored row found by Relation.Id.GuidId; the Guid of that row itself is
            // never changed.
            var result = new CResult(Resources.FRelations_ModifyRelation);

            // Two permission checks run in order: first for changing this particular relation,
            // then for modifying relations of its type. Either refusal returns before the lock is
            // taken and before any read.
            result.Add(CanChangeRelation(Relation.Id, Relation.RelationTypeId, DataChangeType.Modify));
            if (!result.Success)
            {
                return result;
            }

            result.Add(CanChangeTypeRelation(Relation.RelationTypeId, DataChangeType.Modify));
            if (!result.Success)
            {
                return result;
            }

            try
            {
                using (FApplication.AcquireStateLockIf(ApplicationState.FirmLoggedOn))
                {
                    var table = new DataSetStruct.ElementRelationsDataTable();

                    // Loads the current row by Guid, so the save command works on an existing row
                    // whose edits mark it as modified.
                    result.Add(
                        DALFExec.ExecuteCmd(
                            DALMaker.MakeReadRequest(table, new CCondition(table.GuidColumn, Relation.Id.GuidId))));

                    if (!result.Success)
                    {
                        return result;
                    }

                    // The row may have been removed after Save checked for it. A missing row is
                    // added to the result as a RelationNotFoundException instead of being thrown.
                    if (table.Count == 0)
                    {
                        result.Add(new RelationNotFoundException(Relation.Id));
                        return result;
                    }

                    // Only the first row is updated. Both element Guids, both dates and
                    // RelationTypeId are all overwritten with the values from Relation.
                    table[0].ElementGuid1 = Relation.ElementId1.GuidId;
                    table[0].ElementGuid2 = Relation.ElementId2.GuidId;
                    table[0].DataDo = Relation.DataDo;
                    table[0].DataOd = Relation.DataOd;
                    table[0].RelationTypeId = Relation.RelationTypeId.IntId;

                    // Tag handling matches _AddRelation: an encoded string plus the CLR type name,
                    // or empty strings when Tag is null. An encoding failure returns without
                    // saving.
                    if (Relation.Tag != null)
                    {
                        string tagStr;
                        string tagType;
                        if (!result.Check(_CoderUtil.ToStringEncode(Relation.Tag, out tagStr, out tagType)))
                        {
                            return result;
                        }

                        table[0].TagStringValue = tagStr;
                        table[0].TagOriginalCLRType = tagType;
                    }
                    else
                    {
                        table[0].TagStringValue = string.Empty;
                        table[0].TagOriginalCLRType = string.Empty;
                    }

                    // Unlike _AddRelation, a failed save is only recorded in the result, and
                    // Relation.Id keeps its current value.
                    result.Add(DALFExec.ExecuteCmd("EVRIVIKReservedCommandSave", table));
                }
            }
            catch (Exception ex)
            {
                result.Add(ex);
                result.AddInfo(
                    "Nie można zmodyfikować relacji z powodu nieoczekiwanego wyjątku. Szczegóły problemu znajdują się w kolekcji wyjątków.");
            }

            return result;
        }

        #region IClassService specific methods

        /// <summary>
        /// Converts one criterion into a DAL condition against the RelationType table in tables.
        /// When withNested is true, a criterion without a field name is treated as a group. Its
        /// children are translated recursively into one CCondition that carries the group's Logic.
        /// </summary>
        public static IResult TranslateRelationTypeCondition(
            CriterionCondition critCondition,
            out CCondition dalCondition,
            RelationsDataTable tables,
            bool withNested)
        {
            // dalCondition stays null when the criterion cannot be mapped, and a null at the end
            // is reported as a DALException.
            dalCondition = null;

            var result = EVRIVIKParamsValidator.Validate(
                "TranslateRelationTypeConditions",
                new CParamValidator("critCondition", critCondition),
                new CParamValidator("tables", tables));

            if (!result.Success)
            {
                return result;
            }

            try
            {
                using (FApplication.AcquireStateLockIf(ApplicationState.FirmLoggedOn))
                {
                    // A null FieldName is treated as an empty string, which leads to the group
                    // case below.
                    string fieldName = string.Empty;
                    if (critCondition.FieldName != null)
                    {
                        fieldName = critCondition.FieldName;
                    }

                    // Id.GuidId, the name offered by GetRelationTypeCriterionConditionFields, maps
                    // onto the Guid column. Without this mapping, the dotted name would split into
                    // two parts and be rejected.
                    if (fieldName == "Id.GuidId")
                    {
                        fieldName = "Guid";
                    }

                    // Splits into at most two parts and drops empty entries. An empty name gives 0
                    // parts, Name gives 1, and Type.Name.X gives 2 (Type and Name.X).
                    var fieldParts = fieldName.Split(
                        new[] { "." },
                        2,
                        StringSplitOptions.RemoveEmptyEntries);
                    switch (fieldParts.Length)
                    {
                        // A group with no children, or any group when withNested is false, leaves
                        // dalCondition null and ends in the error below.
                        case 0:
                            // Looks like a condition "container"
                            if (withNested && critCondition.Conditions != null
                                && critCondition.Conditions.Count > 0)
                            {
                                dalCondition = new CCondition(critCondition.Logic);
                                foreach (var cond in critCondition.Conditions)
                                {
                                    CCondition nestedDalCondition;
                                    // The first child that fails stops the whole translation.
                                    // dalCondition then holds a partly built group, and the result
                                    // is unsuccessful.
                                    if (!result.Check(
                                        TranslateRelationTypeCondition(
                                            cond,
                                            out nestedDalCondition,
                                            tables,
                                            true)))
                                    {
                                        return result;
                                    }

                                    dalCondition.Conditions.Add(nestedDalCondition);
                                }
                            }

                            break;
                        case 1:
                            // Looks like a field of RelationType object
                            string columnName = fieldParts[0];
                            // A column name that the RelationType table does not have leaves
                            // dalCondition null and produces the error below.
                            if (tables.RelationType.Columns.Contains(columnName))
                            {
                                DataColumn column = tables.RelationType.Columns[columnName];
                                // The criterion's Logic, DAL operator and DAL value are passed
                                // through unchanged; only the column is resolved here.
                                dalCondition = new CCondition(
                                    critCondition.Logic,
                                    column,
                                    critCondition.DALOperator,
                                    critCondition.DALValue);
                            }

                            break;
                        // Two-part names, such as a property path, are not translated and end in
                        // the error below.
                        default:
                            // Not supported
                            break;
                    }

                    // When a field name exists, the error uses the original FieldName, as it was
                    // before the Id.GuidId mapping.
                    if (dalCondition == null)
                    {
                        if (critCondition.FieldName != null)
                        {
                            result.Add(
                                new DALException(
                                    "Nie udało się utworzyć warunku DAL dla pola {0}",
                                    critCondition.FieldName));
                        }
                        else
                        {
                            result.Add(new DALException("Nie udało się utworzyć warunku DAL"));
                        }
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
        /// Pobiera podobne obiekty do zadanych kryteriów.
        /// </summary>
        /// <param name="conditions">Kolekcja kryteriów</param>
        /// <param name="similarObjects">Tworzona lista pasujących obiektów</param>
        public static IResult GetRelationTypeSimilarObjects(
            IEnumerable<CriterionCondition> conditions,
            out IList<IIdentifiable> similarObjects)
        {
            // similarObjects stays null on failure and on the early return below. A non-null list
            // means the read succeeded, even if the list is empty.
            similarObjects = null;
            var result = CResult.New("GetSimilarObjects");

            if (!result.Check(Initialize()))
            {
                return result;
            }

            try
            {
                using (FApplication.AcquireStateLockIf(ApplicationState.FirmLoggedOn))
                {
                    var relTables = new RelationsDataTable();
                    var condList = new List<ICondition>();

                    // Every criterion must translate, and the first failure returns with no
                    // objects. An empty conditions sequence leaves condList empty.
                    foreach (var crit in conditions)
                    {
                        CCondition condition;
                        if (!result.Check(
                            TranslateRelationTypeCondition(
                                crit,
                                out condition,
                                relTables,
                                true)))
                        {
                            return result;
                        }

                        condList.Add(condition);
                    }

                    // If the RelationType table is missing, the method returns a successful result
                    // with a null list.
                    if (relTables.RelationType == null)
                    {
                        return result;
                    }

                    DREnumerable<CRelationType> relTypesEnum;

                    // -1 and a null join list are passed to _GetTypeRelations along with the
                    // translated conditions. The enumeration it returns is owned here and is
                    // disposed after copying.
                    result.Check(
                        _GetTypeRelations(
                            out relTypesEnum,
                            -1,
                            null /* no join criteria required */,
                            condList));

                    // result is tested as a success flag here, so a failed read returns with
                    // similarObjects still null.
                    if (!result)
                    {
                        return result;
                    }

                    similarObjects = new List<IIdentifiable>();

                    // The using block disposes relTypesEnum after the loop, even if adding an
                    // element throws.
                    using (relTypesEnum)
                    {
                        foreach (var elem in relTypesEnum)
                        {
                            similarObjects.Add(elem);
                        }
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
        /// Returns only the numeric id and the Guid of each matching relation type, read through a
        /// data reader instead of loading whole objects.
        /// </summary>
        public static IResult GetRelationTypeSimilarObjectsId(
            IEnumerable<CriterionCondition> conditions,
            out IList<IIdentifier> similarObjects)
        {
            similarObjects = null;
            var result = CResult.New("GetRelationTypeSimilarObjectsId");
            if (!result.Check(Initialize()))
            {
                return result;
            }

            try
            {
                using (FApplication.AcquireStateLockIf(ApplicationState.FirmLoggedOn))
                {
                    var relTables = new RelationsDataTable();
                    var condList = new List<ICondition>();

                    foreach (var crit in conditions)
                    {
                        CCondition condition;
                        if (!result.Check(
                            TranslateRelationTypeCondition(
                                crit,
                                out condition,
                                relTables,
                                true)))
                        {
                            return result;
                        }

                        condList.Add(condition);
                    }

                    if (relTables.RelationType == null)
                    {
                        return result;
                    }

                    // The joins collected in relTables decide the request shape. With no joins,
                    // the RelationType table is queried directly; otherwise the request is built
                    // from the joins with no base table.
                    var joins = relTables.GetJoins();
                    CDALRequest cmd;
                    if (joins.Count == 0)
                    {
                        // Distinct keeps one row per id and Guid pair. DataReader makes the result
                        // come back as a reader, which must be closed here.
                        cmd = new CDALRequest(
                            relTables.RelationType,
                            CDALRequest.GetResCols(relTables.RelationType.RelationTypeIdColumn,
                                                   relTables.RelationType.GuidColumn),
                            condList,
                            null,
                            null,
                            null,
                            ResultSetModifiers.Distinct | ResultSetModifiers.DataReader);
                    }
                    else
                    {
                        cmd = new CDALRequest(
                            null,
                            null,
                            CDALRequest.GetResCols(relTables.RelationType.RelationTypeIdColumn,
                                                   relTables.RelationType.GuidColumn),
                            joins,
                            condList,
                            null,
                            null,
                            null,
                            ResultSetModifiers.Distinct | ResultSetModifiers.DataReader);
                    }

                    IDALResult dalResult = DALFExec.ExecuteCmd(cmd);

                    // When the command fails, the method returns before touching
                    // dalResult.DataReader.
                    if (!result.Check(dalResult))
                    {
                        return result;
                    }

                    similarObjects = new List<IIdentifier>();

                    // Columns are located by name with GetOrdinal, so the reader must expose
                    // columns named Id and Guid.
                    var reader = dalResult.DataReader;

                    try
                    {
                        while (reader.Read())
                        {
                            var temp = new CIdentifier(
                                reader.GetInt32(reader.GetOrdinal("Id")),
                                reader.GetGuid(reader.GetOrdinal("Guid")));

                            similarObjects.Add(temp);
                        }
                    }
                    finally
                    {
                        // Closing in finally releases the reader even when a row fails to convert.
                        // The exception still reaches the outer catch, and the list keeps the
                        // identifiers added so far.
                        reader.Close();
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
        /// Pobiera informacje o pojedynczym kryterium wyszukiwania.
        /// </summary>
        /// <param name="fields">Tworzona kolekcja pól możliwych do wyszukiwania</param>
        public static IResult GetRelationTypeCriterionConditionFields(
            out ICollection<CriterionConditionField> fields)
        {
            var result = CResult.New("GetRelationTypeCriterionConditionFields");

            fields = null;

            try
            {
                using (FApplication.AcquireStateLockIf(ApplicationState.FirmLoggedOn))
                {
                    // Three fixed searchable fields with display labels.
                    // TranslateRelationTypeCondition maps Id.GuidId to the Guid column and uses
                    // Name and Description directly as column names.
                    fields = new CriterionConditionField[]
                    {
                        new CriterionConditionField(
                            "Id.GuidId",
                            typeof (Guid),
                            "Identyfikator globalny"),
                        new CriterionConditionField(
                            "Name",
                            typeof (string),
                            "Nazwa"),
                        new CriterionConditionField(
                            "Description",
                            typeof (string),
                            "Opis")
                    };
                }
            }
            catch (Exception ex)
            {
                result.Add(ex);
            }

            return result;
        }

        /// <summary>
        /// Zwraca tabelę i kryteria łączące tabele do zapytań o typy relacji
        /// </summary>
        /// <param name="dt">Tabela pod FROM</param>
        /// <param name="joinCrit">Kryteria łączące (brak)</param>
        /// <returns>IResult</returns>
        private static IResult GetRelationTypeTableAndJoinCriteria(out DataTable dt,
                                                                   out IJoinCriteria[] joinCrit)
        {
            var result = CResult.New("GetRelationTypeTableAndJoinCriteria");
            dt = null;
            joinCrit = null;

            try
            {
                // Only the RelationType table of a new DataSetStruct is returned, and joinCrit
                // stays null. This method runs without the state lock.
                var tables = new DataSetStruct();
                dt = tables.RelationType;
            }
            catch (Exception ex)
            {
                result.Add(ex);
            }

            return result;
        }

        /// <summary>
        /// Pobiera kolumny konfliktowe Name i Description
        /// </summary>
        /// <param name="columns">wyjściowy słownik key - nazwa_kolumny;</param>
        /// <returns>IResult</returns>
        private static IResult GetRelationTypeConflictColumns(out Dictionary<string, string> columns)
        {
            var result = CResult.New("GetRelationTypeConflictColumns");

            // columns is created before the try, so callers receive a dictionary even if filling
            // it fails.
            columns = new Dictionary<string, string>();

            try
            {
                using (FApplication.AcquireStateLockIf(ApplicationState.FirmLoggedOn))
                {
                    // Keys are column names and values are their display labels. Add would throw
                    // on a repeated key, which these two distinct constants never produce.
                    columns.Add("Name", "Nazwa");
                    columns.Add("Description", "Opis");
                }
            }
            catch (Exception ex)
            {
                result.Add(ex);
            }

            return result;
        }

        /// <summary>
        /// Uses the same translation scheme as TranslateRelationTypeCondition, but resolves columns
        /// against the ElementRelations table and first maps a few property names to their column
        /// names.
        /// </summary>
        public static IResult TranslateElementRelationCondition(
            CriterionCondition critCondition,
            out CCondition dalCondition,
            ElementRelationsDataTable tables,
            bool withNested)
        {
            dalCondition = null;

            var result = EVRIVIKParamsValidator.Validate(
                "TranslateElementRelationConditions",
                new CParamValidator("critCondition", critCondition),
                new CParamValidator("tables", tables));

            if (!result.Success)
            {
                return result;
            }

            try
            {
                using (FApplication.AcquireStateLockIf(ApplicationState.FirmLoggedOn))
                {
                    string fieldName = string.Empty;
                    if (critCondition.FieldName != null)
                    {
                        fieldName = critCondition.FieldName;
                    }

                    if (fieldName == "Id.GuidId")
                    {
                        fieldName = "Guid";
                    }

                    // Maps property names to column names: ElementId1 to ElementGuid1, ElementId2
                    // to ElementGuid2, and TagString to TagStringValue. At most one mapping
                    // applies, because no mapped value matches a later test.
                    if (fieldName == "ElementId1")
                    {
                        fieldName = "ElementGuid1";
                    }
                    if (fieldName == "ElementId2")
                    {
                        fieldName = "ElementGuid2";
                    }
                    if (fieldName == "TagString")
                    {
                        fieldName = "TagStringValue";
                    }

                    var fieldParts = fieldName.Split(
                        new[] { "." },
                        2,
                        StringSplitOptions.RemoveEmptyEntries);
                    switch (fieldParts.Length)
                    {
                        // A group is translated only when withNested is true and it has children.
                        // Each child goes through this same method, and the first failure returns.
                        case 0:
                            // Looks like a condition "container"
                            if (withNested && critCondition.Conditions != null
                                && critCondition.Conditions.Count > 0)
                            {
                                dalCondition = new CCondition(critCondition.Logic);
                                foreach (var cond in critCondition.Conditions)
                                {
                                    CCondition nestedDalCondition;
                                    if (!result.Check(
                                        TranslateElementRelationCondition(
                                            cond,
                                            out nestedDalCondition,
                                            tables,
                                            true)))
                                    {
                                        return result;
                                    }

                                    dalCondition.Conditions.Add(nestedDalCondition);
                                }
                            }

                            break;
                        case 1:
                            // Looks like a field of ElementRelations object
                            string columnName = fieldParts[0];
                            // Any other single name must already be a column of ElementRelations,
                            // such as DataOd or RelationTypeId; otherwise the error below is
                            // added.
                            if (tables.ElementRelations.Columns.Contains(columnName))
                            {
                                DataColumn column = tables.ElementRelations.Columns[columnName];
                                dalCondition = new CCondition(
                                    critCondition.Logic,
                                    column,
                                    critCondition.DALOperator,
                                    critCondition.DALValue);
                            }

                            break;
                        default:
                            // Not supported
                            break;
                    }

                    // A criterion that could not be mapped is reported with its original field
                    // name when it has one.
                    if (dalCondition == null)
                    {
                        if (critCondition.FieldName != null)
                        {
                            result.Add(
                                new DALException(
                                    "Nie udało się utworzyć warunku DAL dla pola {0}",
                                    critCondition.FieldName));
                        }
                        else
                        {
                            result.Add(new DALException("Nie udało się utworzyć warunku DAL"));
                        }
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
        /// Pobiera podobne obiekty do zadanych kryteriów.
        /// </summary>
        /// <param name="conditions">Kolekcja kryteriów</param>
        /// <param name="similarObjects">Tworzona lista pasujących obiektów</param>
        public static IResult GetElementRelationSimilarObjects(
            IEnumerable<CriterionCondition> conditions,
            out IList<IIdentifiable> similarObjects)
        {
            // Follows the same flow as GetRelationTypeSimilarObjects, but over element relations:
            // translate every criterion, read the matching relations, and copy them into a new
            // list.
            similarObjects = null;
            var result = CResult.New("GetSimilarObjects");

            if (!result.Check(Initialize()))
            {
                return result;
            }

            try
            {
                using (FApplication.AcquireStateLockIf(ApplicationState.FirmLoggedOn))
                {
                    var relTables = new ElementRelationsDataTable();
                    var condList = new List<ICondition>();

                    foreach (var crit in conditions)
                    {
                        CCondition condition;
                        if (!result.Check(
                            TranslateElementRelationCondition(
                                crit,
                                out condition,
                                relTables,
                                true)))
                        {
                            return result;
                        }

                        condList.Add(condition);
                    }

                    if (relTables.ElementRelations == null)
                    {
                        return result;
                    }

                    DREnumerable<CElementRelations> relTypesEnum;

                    // No joins are passed to _GetElementRelations, so the conditions refer only to
                    // ElementRelations columns, which is all the translator can produce.
                    result.Check(
                        _GetElementRelations(
                            out relTypesEnum,
                            null /* no join criteria required */,
                            condList));

                    if (!result)
                    {
                        return result;
                    }

                    similarObjects = new List<IIdentifiable>();

                    // The enumeration is disposed after copying, including when the loop throws;
                    // the exception then reaches the catch below.
                    using (relTypesEnum)
                    {
                        foreach (var elem in relTypesEnum)
                        {
                            similarObjects.Add(elem);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                result.Add(ex);
            }

            return result;
        }
        #endregion
    }
}
