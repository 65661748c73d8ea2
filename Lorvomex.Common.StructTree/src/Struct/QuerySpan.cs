/*
 * Reads structure relations and starting points through the data access layer, turns criterion
 * conditions into data access conditions, and defines the event argument types for element kind
 * and element changes. The public starting point methods call Initialize, then take the
 * application state lock for FirmLoggedOn. They translate each criterion with
 * TranslateStartingPointCondition and run the query through _GetStartingPoints and
 * _GetStartingPointReader, or through a direct identifier-only request. Every public and private
 * entry reports through an IResult instead of throwing, and exceptions raised inside the try
 * blocks are recorded in that result. Readers opened by the private helpers belong to the caller,
 * which must dispose or close them.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Lorvomex.Common.Defs;

namespace Lorvomex.Common.StructTree.Struct
{
    #region Queries span
    //--- App States: Started
    //--------------------                                       
    /// <summary>
    /// Czesc globalna struktury funkcjonalnej
    /// </summary>
    static public partial class FStructures
    {
        #region Internals
        /// <summary>
        /// Groups per-session state: two BoolLock flags that start false, a StructureRTDataTable
        /// instance and a list of handlers for cancellable structure-changing notifications.
        /// </summary>
        class CSessionData
        {
            public Lorvomex.Common.Defs.BoolLock                                            Initialized = new Lorvomex.Common.Defs.BoolLock(false);
            public Lorvomex.Common.Defs.BoolLock                                            Initializing = new Lorvomex.Common.Defs.BoolLock(false);

            // Structures
            public FStructures.StructureRTDataTable                                         StructureRTDataTable = new FStructures.StructureRTDataTable();

            /// <summary>
            /// Hooks for structures changing notifications     
            /// </summary>
            public List<EventHandler<CancelStructureChangingEventArgs>>                     ChangingHandlers = new List<EventHandler<CancelStructureChangingEventArgs>>();
        }

        /// <summary>
        /// Pairs a typed structures table with named joins kept in a SortedList, so GetJoins yields
        /// them ordered by key rather than by insertion.
        /// </summary>
        public class StructuresDataTable
        {
            /// <summary>
            /// Standardized way of getting joins associated with this 'table'
            /// </summary>
            public List<Lorvomex.Common.DAL.IJoinCriteria> GetJoins()
            {
                // A new list is built on each call, so callers can add or remove entries without
                // touching Joins; the join objects themselves are the same references held in the
                // SortedList.
                var joins = new System.Collections.Generic.List<Lorvomex.Common.DAL.IJoinCriteria>();
                joins.AddRange(Joins.Values);
                return joins;
            }

            /// <summary>
            /// Structures
            /// </summary>
            public DataSetStruct.StructuresDataTable                 Structures = new DataSetStruct.StructuresDataTable();

            /// <summary>
            /// Joins to structures
            /// </summary>
            public SortedList<string, Lorvomex.Common.DAL.IJoinCriteria>  Joins = new SortedList<string, Lorvomex.Common.DAL.IJoinCriteria>();
        }


        /// <summary>
        /// Dataset struktur związana z odczytem relacji strukturalnych
        /// </summary>
        public class StructureRTDataTable
        {
            /// <summary>
            /// Standardized way of getting joins associated with this 'table'
            /// </summary>
            public System.Collections.Generic.List<Lorvomex.Common.DAL.IJoinCriteria> GetJoins()
            {
                // Same pattern as StructuresDataTable.GetJoins: a fresh list holding the values of
                // Joins in sorted key order.
                var joins = new System.Collections.Generic.List<Lorvomex.Common.DAL.IJoinCriteria>();
                joins.AddRange(Joins.Values);
                return joins;
            }

            /// <summary>
            /// Struktura związana z odczytem relacji
            /// </summary>
            public DataSetStruct.StructureRelationTypesDataTable     StructureRelationTypes = new DataSetStruct.StructureRelationTypesDataTable();

            /// <summary>
            /// Struktura związana z odczytem 'Prałszczego' typu relacji
            /// </summary>
            public StructuresDataTable                  Structures = new StructuresDataTable();

            /// <summary>
            /// Struktura związana z odczytem typu relacji
            /// </summary>
            public FRelations.RelationsDataTable           Relations = new FRelations.RelationsDataTable();


            /// <summary>
            /// Joins to structure relation types
            /// </summary>
            public SortedList<string, Lorvomex.Common.DAL.IJoinCriteria>  Joins = new SortedList<string, Lorvomex.Common.DAL.IJoinCriteria>();
        }


        /// <summary>
        /// Dataset struktur związana ne odczytem relacji
        /// </summary>
        public class StructureRelDataTable
        {
            /// <summary>
            /// Standardized way of getting joins associated with this 'table'
            /// </summary>
            public System.Collections.Generic.List<Lorvomex.Common.DAL.IJoinCriteria> GetJoins()
            {
                // Returns a separate list each time; changing it does not change the Joins
                // collection of this table.
                var joins = new System.Collections.Generic.List<Lorvomex.Common.DAL.IJoinCriteria>();
                joins.AddRange(Joins.Values);
                return joins;
            }

            /// <summary>
            /// Struktura związana z odczytem relacji
            /// </summary>
            public DataSetStruct.StructureRelationsDataTable         StructureRelations = new DataSetStruct.StructureRelationsDataTable();

            /// <summary>
            /// Joins to structure relations
            /// </summary>
            public SortedList<string, Lorvomex.Common.DAL.IJoinCriteria>  Joins = new SortedList<string, Lorvomex.Common.DAL.IJoinCriteria>();
        }

        #endregion Internals

        #region Structure relations access

        /// <summary>
        /// Builds a distinct request that returns a data reader over the StructureRelations table
        /// of a fresh DataSetStruct, with result columns taken from that table. No joins or
        /// conditions of its own are added: only the caller-supplied joins, conditions and ordering
        /// go into the request.
        /// </summary>
        private static Lorvomex.Common.Defs.IResult _GetStructRelReader(out Lorvomex.Common.DAL.DALDataReader dr, int maxRowsCount,
                                                                     IEnumerable<Lorvomex.Common.DAL.IResultColumn> xtraResultColumns,
                                                                     IEnumerable<Lorvomex.Common.DAL.IJoinCriteria> xtraJoins,
                                                                     IEnumerable<Lorvomex.Common.DAL.ICondition> xtraConditions,
                                                                     IEnumerable<Lorvomex.Common.DAL.IOrderedCol> xtraOrderedCols)
        {
            // The out parameter must be assigned before any return, and it stays null unless the
            // query succeeds.
            dr = null;
            var res = new Lorvomex.Common.Defs.CResult(Resources.FStructures_GetStructuresReader);

            // Tables used
            var dataSet = new DataSetStruct();

            // Prepare result columns
            var resCols = Lorvomex.Common.DAL.CDALRequest.GetResCols(new object[] { dataSet.StructureRelations });
            // Prepare conditions
            var conds = new System.Collections.Generic.List<Lorvomex.Common.DAL.ICondition>();
            // Prepare joins
            var joins = new System.Collections.Generic.List<Lorvomex.Common.DAL.IJoinCriteria>();

            // Use externals only
            if (xtraJoins != null)
            {
                // External joins go through DALMaker.ReferJoins with this method's dataSet, and
                // the array it outputs is what is added to the request.
                Lorvomex.Common.DAL.IJoinCriteria[] xjs;
                Lorvomex.Common.DAL.DALMaker.ReferJoins(dataSet, xtraJoins, out xjs);
                joins.AddRange(xjs);
            }
            if (xtraConditions != null)
            {
                // Conditions go through the same step against the local dataSet before they are
                // added.
                Lorvomex.Common.DAL.ICondition[] xcs;
                Lorvomex.Common.DAL.DALMaker.ReferConditionsColumns(dataSet, xtraConditions, out xcs);
                conds.AddRange(xcs);
            }

            // Order columns
            Lorvomex.Common.DAL.IOrderedCol[] orderedcols = null;
            // When no ordering is supplied, orderedcols stays null and the request receives null
            // for its ordering.
            if (xtraOrderedCols != null)
                Lorvomex.Common.DAL.DALMaker.ReferOrderColumns(dataSet, xtraOrderedCols, out orderedcols);

            // Prepare command
            var request = new Lorvomex.Common.DAL.CDALRequest(dataSet.StructureRelations, dataSet, resCols, joins, conds, orderedcols, null, null, Lorvomex.Common.DAL.ResultSetModifiers.Distinct | Lorvomex.Common.DAL.ResultSetModifiers.DataReader);

            // Row limit
            if (maxRowsCount > 0)
                request.RowsToRetrieve = maxRowsCount;

            // The command runs here, and res.Check folds the outcome of the execution into this
            // method's result.
            var result = Lorvomex.Common.DAL.DALFExec.ExecuteCmd(request);
            res.Check(result);

            // The reader is handed out only on success; on failure dr stays null. The caller owns
            // the open reader and must close or dispose it.
            if (res.Success)
                dr = result.DataReader;

            return res;
        }

        /// <summary>
        /// Pobierz dane o relacjach strukturalnych
        /// </summary>
        /// <param name="iStructRel">Referencja do zmiennej do przechowywania danych</param>
        /// <param name="id">Identyfikator relacji, której dane mają być zwrócone</param>
        private static Lorvomex.Common.Defs.IResult _GetStructRel(Lorvomex.Common.Defs.IIdentifier id, out Lorvomex.Common.Defs.IIdentifiable iStructRel)
        {
            // Checks the identifier, makes sure the service is initialized, then queries relations
            // with a row limit of 1 and keeps the first one returned.
            iStructRel = null;

            // Ensure component is initialized
            var res = Lorvomex.Common.Defs.EVRIVIKParamsValidator.Validate(Resources.FStructures_GetStructure,
                new Lorvomex.Common.Defs.CParamValidator(nameof(id), id)
            );
            // A missing identifier stops the read before Initialize is called; a Polish info
            // message explains the failure.
            if (!res.Success)
            {
                res.AddInfo("Nie można odczytać relacji struktur gdyż nie określono jej identyfikatora");
                return res;
            }
            // Initialization runs only after the parameter check passes; if it fails, another info
            // message is added and nothing is queried.
            res.Check(Initialize());
            if (!res.Success)
            {
                res.AddInfo("Nie można odczytać relacji struktur gdyż serwis struktur nie jest zainicjowany");
                return res;
            }

            // Anything thrown while holding the state lock or reading is caught and added to res,
            // so callers get a failed result rather than an exception.
            try
            {
                // Monitor for enter the state
                using (Lorvomex.Common.Application.FApplication.AcquireStateLockIf(Lorvomex.Common.Application.ApplicationState.FirmLoggedOn))
                {
                    // Prepare condition to narrow down query
                    var tStructRel = new DataSetStruct().StructureRelations;
                    // The single condition matches the identifier against both the Id and the Guid
                    // columns through DALMaker.MakeIdentifierCondition.
                    var xtraConditions = new System.Collections.Generic.List<Lorvomex.Common.DAL.ICondition>();
                    xtraConditions.Add(Lorvomex.Common.DAL.DALMaker.MakeIdentifierCondition(id, tStructRel.IdColumn, tStructRel.GuidColumn));

                    // Open data reader
                    Lorvomex.Common.Defs.DREnumerable<CStructureRelation> structRel;
                    // A row limit of 1 is passed, because only the first matching relation is
                    // used.
                    res.Add(_GetStructureRelations(out structRel, 1, xtraConditions));
                    // The using block disposes the enumerable when the loop ends, including the
                    // early exit through break.
                    if (res.Success && structRel != null)
                        using (structRel)
                            // Get first structure from the enumerable
                            foreach (var ll in structRel)
                            {
                                // If no row matches, iStructRel stays null while res can still
                                // report success, so callers must check for null.
                                iStructRel = ll;
                                break;
                            }
                }
            }
            catch (Exception e)
            {
                res.Add(e);
                res.AddInfo("Nie można odczytać relacji struktur z powodu nieoczekiwanego wyjątku. Szczegóły problemu znajdują się w kolekcji wyjątków.");
            }

            return res;
        }
        #endregion Struktury

        #region Starting paths

        /// <summary>
        /// Translates criterion conditions to data access layer conditions
        /// </summary>
        /// <param name="table">Table used to determine column</param>
        /// <param name="critCondition">Condition to be translated</param>
        /// <param name="dalCondition">Translated condition</param>
        public static Lorvomex.Common.Defs.IResult TranslateStartingPointCondition(Lorvomex.Common.Criteria.CriterionCondition critCondition, out Lorvomex.Common.DAL.CCondition dalCondition, DataSetStruct.StartingPointsDataTable table, bool withNested)
        {
            // Turns one criterion into a DAL condition over the given starting points table. The
            // field name is split on the first dot into at most two parts. No parts means a group
            // of child conditions, one part means a column of the table, and two parts are not
            // supported. For example "Name" gives ["Name"] and a column condition, while
            // "Structure.Name" gives two parts and ends in an error.
            dalCondition = null;
            var res = Lorvomex.Common.Defs.EVRIVIKParamsValidator.Validate(nameof(TranslateStartingPointCondition),
                new Lorvomex.Common.Defs.CParamValidator(nameof(critCondition), critCondition),
                new Lorvomex.Common.Defs.CParamValidator(nameof(table), table)
            );
            // A null criterion or table returns the validation result before the state lock is
            // taken.
            if (!res.Success)
                return res;

            try
            {
                // Monitor for enter the state
                using (Lorvomex.Common.Application.FApplication.AcquireStateLockIf(Lorvomex.Common.Application.ApplicationState.FirmLoggedOn))
                {
                    // A null FieldName is treated as an empty string, which leads to the group
                    // case below.
                    var fieldName = string.Empty;
                    if (critCondition.FieldName != null)
                        fieldName = critCondition.FieldName;

                    // "Id.GuidId" is the field name offered by
                    // GetStartingPointCriterionConditionFields. Without this remapping to the
                    // "Guid" column it would split into two parts and fail.
                    if (fieldName == "Id.GuidId")
                        fieldName = "Guid";

                    // Passing 2 as the count keeps everything after the first dot in the second
                    // part; RemoveEmptyEntries drops empty segments, so an empty name gives zero
                    // parts.
                    var fieldpath = fieldName.Split(new[] { "." }, 2, StringSplitOptions.RemoveEmptyEntries);
                    switch (fieldpath.Length)
                    {
                        case 0:
                            // Groups are expanded only when withNested is true. Children are
                            // translated with withNested false, so one level of nesting is
                            // accepted, and a group inside a group ends with a null condition and
                            // an error.
                            if (withNested && critCondition.Conditions != null && critCondition.Conditions.Count > 0)
                            {
                                dalCondition = new Lorvomex.Common.DAL.CCondition(critCondition.Logic);
                                foreach (var condition in critCondition.Conditions)
                                {
                                    Lorvomex.Common.DAL.CCondition nestedCondition;
                                    // The first child that fails to translate stops the loop, and
                                    // its errors are returned in res.
                                    if (!res.Check(TranslateStartingPointCondition(condition, out nestedCondition, table, false)))
                                        return res;

                                    dalCondition.Conditions.Add(nestedCondition);
                                }
                            }
                            break;

                        case 1:
                            string columnName = fieldpath[0];
                            // An unknown column name leaves dalCondition null, which is reported
                            // as an error below.
                            if (table.Columns.Contains(columnName))
                            {
                                var column = table.Columns[columnName];

                                // The criterion's Logic, DALOperator and DALValue are carried over
                                // unchanged onto the matched column.
                                dalCondition = new Lorvomex.Common.DAL.CCondition(critCondition.Logic, column, critCondition.DALOperator, critCondition.DALValue);
                            }
                            break;

                        // Two-part paths produce no condition, so they fall through to the error
                        // below.
                        case 2:
                            break;
                    }

                    // Every case that produced no condition ends here: an unknown column, a
                    // two-part path, or an empty name with no child conditions or with nesting
                    // turned off.
                    if (dalCondition == null)
                    {
                        // The message reports the original field name, not the remapped "Guid".
                        if (critCondition.FieldName != null)
                            res.Add(new Lorvomex.Common.DAL.DALException("Nie udało się utworzyć warunku DAL dla pola '{0}'", critCondition.FieldName));
                        else
                            res.Add(new Lorvomex.Common.DAL.DALException("Nie udało się utworzyć warunku DAL"));
                    }
                }
            }
            catch (Exception e)
            {
                res.Add(e);
            }

            return res;
        }

        /// <summary>
        /// Finds starting points matching the given criterion conditions
        /// </summary>
        /// <param name="conditions">Criterion conditions</param>
        /// <param name="similarObjects">Matching starting points</param>
        public static Lorvomex.Common.Defs.IResult GetStartingPointSimilarObjects(IEnumerable<Lorvomex.Common.Criteria.CriterionCondition> conditions, out IList<Lorvomex.Common.Defs.IIdentifiable> similarObjects)
        {
            // Translates every criterion with nesting allowed and loads the matching starting
            // points with no row limit. The result list is created only after the query succeeds.
            similarObjects = null;
            var res = Lorvomex.Common.Defs.CResult.New(nameof(GetStartingPointSimilarObjects));
            if (!res.Check(Initialize()))
                return res;

            try
            {
                // Monitor for enter the state
                using (Lorvomex.Common.Application.FApplication.AcquireStateLockIf(Lorvomex.Common.Application.ApplicationState.FirmLoggedOn))
                {
                    var table = new DataSetStruct.StartingPointsDataTable();
                    var dalConditions = new System.Collections.Generic.List<Lorvomex.Common.DAL.ICondition>();
                    // A null conditions collection throws here inside the try, and the exception
                    // is recorded in res.
                    foreach (var condition in conditions)
                    {
                        Lorvomex.Common.DAL.CCondition dalCondition;
                        // One failed translation ends the method, and no query runs.
                        if (!res.Check(TranslateStartingPointCondition(condition, out dalCondition, table, true)))
                            return res;

                        dalConditions.Add(dalCondition);
                    }

                    Lorvomex.Common.Defs.DREnumerable<CStartingPoint> startingPoints;
                    // -1 means no limit, because _GetStartingPointReader sets RowsToRetrieve only
                    // for positive values.
                    res.Check(_GetStartingPoints(out startingPoints, -1, dalConditions));
                    if (!res.Success)
                        return res;

                    // On any earlier failure similarObjects stays null; on success with no matches
                    // it is an empty list.
                    similarObjects = new System.Collections.Generic.List<Lorvomex.Common.Defs.IIdentifiable>();
                    // Disposing the enumerable after the loop releases the reader it wraps.
                    using (startingPoints)
                        foreach (CStartingPoint startingPoint in startingPoints)
                            similarObjects.Add(startingPoint);
                }
            }
            catch (Exception e)
            {
                res.Add(e);
            }

            return res;
        }

        /// <summary>
        /// Finds identifiers of starting points matching the given criterion conditions
        /// </summary>
        /// <param name="conditions">Criterion conditions</param>
        /// <param name="similarObjects">Identifiers of matching starting points</param>
        public static Lorvomex.Common.Defs.IResult GetStartingPointSimilarObjectsId(IEnumerable<Lorvomex.Common.Criteria.CriterionCondition> conditions, out IList<Lorvomex.Common.Defs.IIdentifier> similarObjects)
        {
            // Uses the same translation as GetStartingPointSimilarObjects, but asks only for the
            // Id and Guid columns and builds identifiers straight from the reader instead of
            // creating full starting point objects.
            similarObjects = null;
            var res = Lorvomex.Common.Defs.CResult.New(nameof(GetStartingPointSimilarObjectsId));
            if (!res.Check(Initialize()))
                return res;

            try
            {
                // Monitor for enter the state
                using (Lorvomex.Common.Application.FApplication.AcquireStateLockIf(Lorvomex.Common.Application.ApplicationState.FirmLoggedOn))
                {
                    var table = new DataSetStruct.StartingPointsDataTable();
                    var dalConditions = new System.Collections.Generic.List<Lorvomex.Common.DAL.ICondition>();
                    foreach (var condition in conditions)
                    {
                        Lorvomex.Common.DAL.CCondition dalCondition;
                        if (!res.Check(TranslateStartingPointCondition(condition, out dalCondition, table, true)))
                            return res;

                        dalConditions.Add(dalCondition);
                    }

                    // Retrieve identifiers only
                    var resCols = Lorvomex.Common.DAL.CDALRequest.GetResCols(new object[] { table.IdColumn, table.GuidColumn });
                    // This request is built on the table alone, with no dataset or joins, as a
                    // distinct query that returns a data reader.
                    var result = Lorvomex.Common.DAL.DALFExec.ExecuteCmd(
                        new Lorvomex.Common.DAL.CDALRequest(table, resCols, dalConditions, null, null, null, Lorvomex.Common.DAL.ResultSetModifiers.Distinct | Lorvomex.Common.DAL.ResultSetModifiers.DataReader));
                    if (!res.Check(result))
                        return res;

                    // The list exists only once the command has succeeded; on failure the out
                    // value stays null.
                    similarObjects = new System.Collections.Generic.List<Lorvomex.Common.Defs.IIdentifier>();
                    var reader = result.DataReader;
                    try
                    {
                        // Each row is read by looking up the ordinals of the "Id" and "Guid"
                        // columns, which match the result columns requested above.
                        while (reader.Read())
                        {
                            var identifier = new Lorvomex.Common.Defs.CIdentifier(reader.GetInt32(reader.GetOrdinal("Id")), reader.GetGuid(reader.GetOrdinal("Guid")));
                            similarObjects.Add(identifier);
                        }
                    }
                    finally
                    {
                        // The reader is closed even when reading throws; the exception then
                        // reaches the outer catch and is added to res.
                        reader.Close();
                    }
                }
            }
            catch (Exception e)
            {
                res.Add(e);
            }

            return res;
        }

        /// <summary>
        /// Returns fields available in starting point criterion conditions
        /// </summary>
        /// <param name="fields">Available fields</param>
        public static Lorvomex.Common.Defs.IResult GetStartingPointCriterionConditionFields(out ICollection<Lorvomex.Common.Criteria.CriterionConditionField> fields)
        {
            // Returns a fixed set of four fields and does not call Initialize. The names must be
            // accepted by TranslateStartingPointCondition: "Id.GuidId" is remapped to Guid, and
            // the other three must exist as columns of StartingPointsDataTable.
            var res = Lorvomex.Common.Defs.CResult.New(nameof(GetStartingPointCriterionConditionFields));
            fields = null;

            try
            {
                // Monitor for enter the state
                using (Lorvomex.Common.Application.FApplication.AcquireStateLockIf(Lorvomex.Common.Application.ApplicationState.FirmLoggedOn))
                {
                    // An array is returned as the ICollection, so it is fixed-size and Add or
                    // Remove on it throws NotSupportedException.
                    fields = new Lorvomex.Common.Criteria.CriterionConditionField[]
                    {
                        new Lorvomex.Common.Criteria.CriterionConditionField("Id.GuidId", typeof(Guid), "Identyfikator globalny"),
                        new Lorvomex.Common.Criteria.CriterionConditionField("Name", typeof(string), "Nazwa"),
                        new Lorvomex.Common.Criteria.CriterionConditionField("StructureGuid", typeof(Guid), "Identyfikator globalny struktury"),
                        new Lorvomex.Common.Criteria.CriterionConditionField("ElementGuid", typeof(Guid), "Identyfikator globalny elementu")
                    };
                }
            }
            catch (Exception e)
            {
                res.Add(e);
            }

            return res;
        }

        /// <summary>
        /// Wraps the reader from _GetStartingPointReader in a typed enumerable of CStartingPoint,
        /// passing only conditions and the row limit.
        /// </summary>
        private static Lorvomex.Common.Defs.IResult _GetStartingPoints(out Lorvomex.Common.Defs.DREnumerable<CStartingPoint> dr, int rowCounts, ICollection<Lorvomex.Common.DAL.ICondition> conditions)
        {
            dr = null;

            Lorvomex.Common.DAL.DALDataReader iDr = null;
            // Result columns, joins and ordering are passed as null, so the reader uses its
            // defaults.
            Lorvomex.Common.Defs.IResult      res = _GetStartingPointReader(out iDr, rowCounts, null, null, conditions, null);
            if (res.Success)
                dr = new Lorvomex.Common.Defs.DREnumerable<CStartingPoint>(iDr, true);

            return res;
        }

        /// <summary>
        /// Mirrors _GetStructRelReader but queries the StartingPoints table of a fresh
        /// DataSetStruct, and uses a literal name for its result.
        /// </summary>
        private static Lorvomex.Common.Defs.IResult _GetStartingPointReader(out Lorvomex.Common.DAL.DALDataReader dr, int maxRowsCount,
                                                                     IEnumerable<Lorvomex.Common.DAL.IResultColumn> xtraResultColumns,
                                                                     IEnumerable<Lorvomex.Common.DAL.IJoinCriteria> xtraJoins,
                                                                     IEnumerable<Lorvomex.Common.DAL.ICondition> xtraConditions,
                                                                     IEnumerable<Lorvomex.Common.DAL.IOrderedCol> xtraOrderedCols)
        {
            dr = null;
            var res = new Lorvomex.Common.Defs.CResult("_GetStartingPointReader");

            // Tables used
            var structs = new DataSetStruct();

            // Prepare result columns
            var resCols = Lorvomex.Common.DAL.CDALRequest.GetResCols(new object[] { structs.StartingPoints });
            // Prepare conditions
            var conds = new System.Collections.Generic.List<Lorvomex.Common.DAL.ICondition>();
            // Prepare joins
            var joins = new System.Collections.Generic.List<Lorvomex.Common.DAL.IJoinCriteria>();

            // Use externals only
            if (xtraJoins != null)
            {
                // External joins go through ReferJoins against the local dataset before they join
                // the request.
                Lorvomex.Common.DAL.IJoinCriteria[] xjs;
                Lorvomex.Common.DAL.DALMaker.ReferJoins(structs, xtraJoins, out xjs);
                joins.AddRange(xjs);
            }
            if (xtraConditions != null)
            {
                // Conditions are passed through ReferConditionsColumns with this dataset, and the
                // array it outputs is what the request uses.
                Lorvomex.Common.DAL.ICondition[] xcs;
                Lorvomex.Common.DAL.DALMaker.ReferConditionsColumns(structs, xtraConditions, out xcs);
                conds.AddRange(xcs);
            }

            // Order columns
            Lorvomex.Common.DAL.IOrderedCol[] orderedcols = null;
            if (xtraOrderedCols != null)
            {
                // Ordering is applied only when supplied; otherwise null reaches the request.
                Lorvomex.Common.DAL.DALMaker.ReferOrderColumns(structs, xtraOrderedCols, out orderedcols);
            }

            // Prepare command
            var request = new Lorvomex.Common.DAL.CDALRequest(structs.StartingPoints, structs, resCols, joins, conds, orderedcols, null, null, Lorvomex.Common.DAL.ResultSetModifiers.Distinct | Lorvomex.Common.DAL.ResultSetModifiers.DataReader);

            // Row limit
            if (maxRowsCount > 0)
                request.RowsToRetrieve = maxRowsCount;

            // The command runs and res.Check records its outcome.
            var result = Lorvomex.Common.DAL.DALFExec.ExecuteCmd(request);
            res.Check(result);

            // Only a successful run exposes the reader, and the caller becomes responsible for
            // closing it.
            if (res.Success)
                dr = result.DataReader;

            return res;
        }

        /// <summary>
        /// Reads one starting point by identifier: validate, initialize, run the query with a row
        /// limit of 1, and take the first row.
        /// </summary>
        private static Lorvomex.Common.Defs.IResult _GetStartingPoint(Lorvomex.Common.Defs.IIdentifier id, out Lorvomex.Common.Defs.IIdentifiable iStartingPoint)
        {
            iStartingPoint = null;

            // Ensure component is initialized
            var res = Lorvomex.Common.Defs.EVRIVIKParamsValidator.Validate(nameof(_GetStartingPoint),
                new Lorvomex.Common.Defs.CParamValidator(nameof(id), id)
            );
            // A missing identifier returns before initialization with an info message added.
            if (!res.Success)
            {
                res.AddInfo("Nie można odczytać relacji struktur gdyż nie określono jej identyfikatora");
                return res;
            }
            // The service must initialize successfully before any query is attempted.
            res.Check(Initialize());
            if (!res.Success)
            {
                res.AddInfo("Nie można odczytać relacji struktur gdyż serwis struktur nie jest zainicjowany");
                return res;
            }

            try
            {
                // Monitor for enter the state
                using (Lorvomex.Common.Application.FApplication.AcquireStateLockIf(Lorvomex.Common.Application.ApplicationState.FirmLoggedOn))
                {
                    // Prepare condition to narrow down query
                    var dt = new DataSetStruct.StartingPointsDataTable();
                    var conditions = new System.Collections.Generic.List<Lorvomex.Common.DAL.ICondition>();
                    // The identifier is matched against both the Id and Guid columns of a fresh
                    // starting points table.
                    conditions.Add(Lorvomex.Common.DAL.DALMaker.MakeIdentifierCondition(id, dt.IdColumn, dt.GuidColumn));

                    // Open data reader
                    Lorvomex.Common.Defs.DREnumerable<CStartingPoint> structs;
                    // The row limit of 1 reaches RowsToRetrieve, because it is positive.
                    res.Add(_GetStartingPoints(out structs, 1, conditions));
                    // Success with a non-null enumerable is required before reading, and the using
                    // block disposes it after the first row or when no rows come back.
                    if (res.Success && structs != null)
                        using (structs) // Get first structure from the enumerable
                            foreach (CStartingPoint ll in structs)
                            {
                                // With no matching row, iStartingPoint stays null and the result
                                // does not necessarily report failure.
                                iStartingPoint = ll;
                                break;
                            }
                }
            }
            catch (Exception e)
            {
                res.Add(e);
                // The exception itself goes into res, and this info message adds a readable
                // explanation for the caller.
                res.AddInfo("Nie można odczytać punktów startowych z powodu nieoczekiwanego wyjątku. Szczegóły problemu znajdują się w kolekcji wyjątków.");
            }

            return res;
        }
        #endregion Starting paths
    }

    //--------------------
    #region Events Info classes
    /// <summary>
    /// Argumenty zdarzenia 'ZmianaModelu' dla skupienia struktur
    /// </summary>
    public class ElementKindEventArgs : EventArgs
    {
        /// <summary>
        /// Both values are set only by the internal constructor and exposed read-only, so the
        /// arguments cannot change after creation.
        /// </summary>
        private IElementKind m_ek;
        private Lorvomex.Common.Defs.DataChangeType m_ct;

        internal ElementKindEventArgs(IElementKind ek, Lorvomex.Common.Defs.DataChangeType ct)
        {
            m_ek = ek;
            m_ct = ct;
        }

        /// <summary>
        /// Typ skupienia, którego dotyczy zmiana
        /// </summary>
        public IElementKind ElementKind { get { return m_ek; } }

        /// <summary>
        /// Rodzaj zmiany
        /// </summary>
        public Lorvomex.Common.Defs.DataChangeType ChangeType { get { return m_ct; } }
    }

    /// <summary>
    /// Parametry zmiany skupienia
    /// </summary>
    public class CancelElementKindChangingEventArgs : Lorvomex.Common.Defs.EVRIVIKCancelDataChangingEventArgs
    {
        /// <summary>
        /// Stored once in the constructor and exposed through the read-only ElementKind property.
        /// </summary>
        private IElementKind elementKind;

        /// <summary>
        /// Ctor
        /// </summary>
        /// <param name="elementKind"></param>
        /// <param name="changeType"></param>
        public CancelElementKindChangingEventArgs(IElementKind elementKind, Lorvomex.Common.Defs.DataChangeType changeType)
            : base(changeType)
        {
            this.elementKind = elementKind;
        }

        /// <summary>
        /// typ skupienia, którego dotyczy zdarzenie
        /// </summary>
        public IElementKind ElementKind { get { return elementKind; } }
    }


    /// <summary>
    /// Event arguments for element changing
    /// </summary>
    public class CancelElementChangingEventArgs : Lorvomex.Common.Defs.EVRIVIKCancelDataChangingEventArgs
    {
        /// <summary>
        /// Holds either one element or a list of elements, and the properties below expose both
        /// views. The single-element short constructor uses testOnly true with otherThenOriginal
        /// and activityChanged both false.
        /// </summary>
        private CElement m_Element;
        private System.Collections.Generic.IList<CElement> m_Elements;
        private bool m_OtherThenOriginal;
        private bool m_ActivityChanged;

        /// <summary>
        /// Event arguments for element changing
        /// </summary>
        /// <param name="element">Element to be changed</param>
        /// <param name="changeType">Change type</param>
        public CancelElementChangingEventArgs(CElement element, Lorvomex.Common.Defs.DataChangeType changeType)
            : this(element, changeType, true, false, false)
        { }

        /// <summary>
        /// Event arguments for element changing
        /// </summary>
        /// <param name="element">Element to be changed</param>
        /// <param name="changeType">Change type</param>
        /// <param name="otherThenOriginal">Indicates whether modified than origingal data is different, modified if true</param>
        public CancelElementChangingEventArgs(CElement element, Lorvomex.Common.Defs.DataChangeType changeType, bool testOnly, bool otherThenOriginal, bool activityChanged)
            : base(changeType, testOnly)
        {
            // Only this constructor sets the two flags; the list constructors leave them false.
            m_Element = element;
            m_OtherThenOriginal = otherThenOriginal;
            m_ActivityChanged = activityChanged;
        }

        /// <summary>
        /// Event arguments for element changing
        /// </summary>
        /// <param name="elements">Elements to be changed</param>
        /// <param name="changeType">Change type</param>
        public CancelElementChangingEventArgs(System.Collections.Generic.IList<CElement> elements, Lorvomex.Common.Defs.DataChangeType changeType)
            : base(changeType, true)
        {
            // The list constructor without a testOnly argument passes true to the base class.
            m_Elements = elements;
        }
        
        /// <summary>
        /// Event arguments for element changing
        /// </summary>
        /// <param name="elements">Elements to be changed</param>
        /// <param name="changeType">Change type</param>
        public CancelElementChangingEventArgs(System.Collections.Generic.IList<CElement> elements, Lorvomex.Common.Defs.DataChangeType changeType, bool testOnly)
            : base(changeType, testOnly)
        {
            m_Elements = elements;
        }

        /// <summary>
        /// Prefers the single element and otherwise falls back to the first list entry. For
        /// example, with m_Element null and a list of three, the first of the three is returned;
        /// with an empty list or no list, null is returned.
        /// </summary>
        public CElement Element
        {
            get
            {
                if (m_Element == null && m_Elements != null && m_Elements.Count > 0)
                    return m_Elements[0];

                return m_Element;
            }
        }

        /// <summary>
        /// Derived from Element, so it is null when there is neither a single element nor a
        /// non-empty list.
        /// </summary>
        public Lorvomex.Common.Defs.IIdentifier ElementKindId 
        {
            get
            {
                if (Element == null)
                    return null;

                return Element.ElementKind;
            }
        }

        /// <summary>
        /// A single element is wrapped in a new one-item array on each call, and that array is
        /// fixed-size. An empty list is returned as is, and null is returned only when neither
        /// field is set.
        /// </summary>
        public System.Collections.Generic.IList<CElement> Elements
        {
            get 
            {
                if (m_Elements == null && m_Element != null)
                    return new CElement[] { m_Element };

                return m_Elements;
            }
        }

        /// <summary>
        /// Indicates whether modified than origingal data is different, modified if true
        /// </summary>
        public bool OtherThenOriginal
        {
            // Set only through the five-argument constructor; otherwise false.
            get { return m_OtherThenOriginal; }
        }

        /// <summary>
        /// False unless the five-argument constructor was given true.
        /// </summary>
        public bool ActivityChanged { get { return m_ActivityChanged; } }
    }

    /// <summary>
    /// Argumenty zdarzenia 'ZmianaModelu' dla elementu instancji struktury funkcjonalnej
    /// </summary>
    [System.Serializable]
    public class ElementChangedEventArgs : Lorvomex.Common.Defs.DataChangedEventArgs
    {
        /// <summary>
        /// Created with the object and never replaced, so Element and Elements never meet a null
        /// list.
        /// </summary>
        private System.Collections.Generic.List<CElement> m_Elements = new System.Collections.Generic.List<CElement>();

        /// <summary>
        /// Copies the source's element references into this object's own list, so later changes to
        /// the source list are not reflected here.
        /// </summary>
        public ElementChangedEventArgs(ElementChangedEventArgs dataChangedEventArgs)
            : base(dataChangedEventArgs)
        {
            if (dataChangedEventArgs.Elements != null && dataChangedEventArgs.Elements.Count > 0)
                m_Elements.AddRange(dataChangedEventArgs.Elements);
        }

        /// <summary>
        /// Konstruktor
        /// </summary>
        /// <param name="elem">Element, którego dotyczy zdarzenie</param>
        /// <param name="dcht">Rodzaj zmiany</param>
        public ElementChangedEventArgs(IElement elem, Lorvomex.Common.Defs.DataChangeType dcht)
            : base(elem.Id, dcht)
        {
            // The base class gets elem.Id, and the element is stored as a new CElement built from
            // the IElement.
            m_Elements.Add(new CElement(elem));
        }

        /// <summary>
        /// Konstruktor
        /// </summary>
        /// <param name="elements">Elementy, których dotyczy zdarzenie</param>
        /// <param name="dcht">Rodzaj zmiany</param>
        public ElementChangedEventArgs(System.Collections.Generic.IList<CElement> elements, Lorvomex.Common.Defs.DataChangeType dcht)
            : base(elements.ToIds<CElement>(), dcht)
        {
            // The base class receives identifiers produced by ToIds from the same list, and the
            // elements themselves are added as given.
            m_Elements.AddRange(elements);
        }

        public CElement Element
        {
            get
            {
                // FirstOrDefault returns null when the list is empty, for example after copying
                // from arguments with no elements.
                return m_Elements.FirstOrDefault();
            }
        }

        /// <summary>
        /// Returns the internal list itself, so a caller that changes it changes these event
        /// arguments.
        /// </summary>
        public System.Collections.Generic.IList<CElement> Elements
        {
            get { return m_Elements; }
        }

        /// <summary>
        /// Same rule as CancelElementChangingEventArgs.ElementKindId: null when there is no first
        /// element, otherwise that element's ElementKind.
        /// </summary>
        public Lorvomex.Common.Defs.IIdentifier ElementKindId
        {
            get
            {
                if (Element == null)
                    return null;

                return Element.ElementKind;
            }
        }
    }
    #endregion Events Info classes

    //--- End queries span
    #endregion Queries span
}
