/*
 * Reads classification rows through the DAL request layer and adds new classifications. Callers
 * can ask for a streaming reader over classifications joined to their definitions, a typed table
 * filtered by identifiers or by definition ids, the identifiers of classifications tied to a
 * dimension, or identifiers matched by guid. Public entry points validate arguments and call
 * Initialize first, wrap exceptions into the returned CResult, and hand the work to
 * underscore-prefixed helpers that build and run the requests. During database upgrades or module
 * installs that target older versions, _AdjustClasificationsDataTable first trims the typed table
 * so its schema matches. The older AddClasification overloads all end in the IClasification
 * overload.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Linq;
using Lorvomex.Common.Application;
using Lorvomex.Common.Conflicts;
using Lorvomex.Common.DAL;
using Lorvomex.Common.Defs;
using Lorvomex.Common.Dictionaries;
using Lorvomex.Common.Essets;
using Lorvomex.Common.Users;

namespace Lorvomex.Common.StructTree.Struct {
    public static partial class FClasifications {
        /// <summary>
        /// Builds one select over Clasifications and ClasificationsDef, merges in the caller's
        /// extra columns, joins, conditions and ordering, and runs it as a data reader. The reader
        /// is handed out only on success and is never closed here, so the caller owns it and must
        /// dispose of it. On failure clasReader stays null.
        /// </summary>
        private static IResult _GetClasificationsReader(out DALDataReader clasReader, int maxRowsCount
                                                        , IEnumerable<IResultColumn> xtraResultColumns
                                                        , IEnumerable<IJoinCriteria> xtraJoins
                                                        , IEnumerable<ICondition> xtraConditions
                                                        , IEnumerable<IOrderedCol> xtraOrderedCols) {
            // The out parameter must be set before any path returns, and it stays null unless the
            // request succeeds.
            clasReader = null;
            CResult result = new CResult(nameof(_GetClasificationsReader));
            DataSetClasifications dataSet = new DataSetClasifications();
            List<IResultColumn> resultCols = new List<IResultColumn>(DALMaker.MakeSelectItems(new DataTable[] { dataSet.Clasifications, dataSet.ClasificationsDef }));
            // Columns of the Clasifications table get their bare column name as alias, so those
            // reader fields can be read by plain column name. ClasificationsDef columns keep the
            // alias that MakeSelectItems gave them.
            foreach (var c in resultCols) {
                if (c.Table.TableName == dataSet.Clasifications.TableName) {
                    c.Alias = c.Column.ColumnName;
                }
            }
            if (xtraResultColumns != null) {
                foreach (var rc in xtraResultColumns) {
                    // An extra column with an empty alias gets "Table_Column", e.g. table
                    // Dimensions and column Name give "Dimensions_Name". This changes the caller's
                    // objects, and a null alias does not match this test, so it is left unchanged.
                    if (rc.Alias == string.Empty) {
                        rc.Alias = rc.Table.TableName + "_" + rc.Column.ColumnName;
                    }
                }
                IResultColumn[] xColumns;
                // The columns added to the select are the ones DALMaker.ReferResultColumns returns
                // for this dataSet, not the caller's objects as passed.
                DALMaker.ReferResultColumns(dataSet, xtraResultColumns, out xColumns);
                resultCols.AddRange(xColumns);
            }

            // When no extra conditions, joins or orderings are given, these arrays stay null and
            // are passed to the request as null.
            ICondition[] xConditions = null;
            if (xtraConditions != null) {
                DALMaker.ReferConditionsColumns(dataSet, xtraConditions, out xConditions);
            }
            IJoinCriteria[] xJoins = null;
            if (xtraJoins != null) {
                DALMaker.ReferJoins(dataSet, xtraJoins, out xJoins);
            }
            IOrderedCol[] xOrders = null;
            if (xtraOrderedCols != null) {
                DALMaker.ReferOrderColumns(dataSet, xtraOrderedCols, out xOrders);
            }
            var joins = new List<IJoinCriteria>();
            // The base join from Clasifications.ClasificationsDefId to ClasificationsDef.Id always
            // comes first. Any caller joins are appended after it in their given order.
            joins.Add(new CJoinCriteria(dataSet.Clasifications.ClasificationsDefIdColumn, dataSet.ClasificationsDef.IdColumn, SSJoinType.LeftInner));
            if (xJoins != null) {
                joins.AddRange(xJoins);
            }
            // ResultSetModifiers.DataReader asks the DAL for an open reader instead of filled
            // tables.
            CDALRequest request = new CDALRequest(dataSet.Clasifications, dataSet, resultCols, joins.ToArray(), xConditions, xOrders, null, null, ResultSetModifiers.DataReader);
            // Zero or a negative maxRowsCount leaves RowsToRetrieve at the request's default, so
            // the number of rows is not capped here.
            if (maxRowsCount > 0) {
                request.RowsToRetrieve = maxRowsCount;
            }
            IDALResult res = DALFExec.ExecuteCmd(request);
            result.Check(res);
            if (result.Success) {
                clasReader = res.DataReader;
            }
            return result;
        }
        /// <summary>
        /// Passing null ids makes GetClasifications read the whole table with no filter.
        /// </summary>
        public static IResult GetAllClasifications(out DataSetClasifications.ClasificationsDataTable clasificationTable) {
            return GetClasifications(null, out clasificationTable);
        }
        /// <summary>
        /// A null ids list reads every classification. A non-null list filters by its identifiers.
        /// For ids [(IntId 5, empty guid), (guid g)], intIds becomes [5] and guidIds becomes [g],
        /// and the two IN conditions are combined into one.
        /// </summary>
        public static IResult GetClasifications(IList<IIdentifier> ids, out DataSetClasifications.ClasificationsDataTable clasificationTable) {
            clasificationTable = null;
            CResult result = new CResult("Odczyt tabeli istniejących instancji klasyfikacji");
            result.Check(Initialize());
            if (!result.Success) {
                return result;
            }
            try {
                // The using block holds whatever AcquireStateLockIf returns for the whole read,
                // and releases it on every exit, including the early return below.
                using (FApplication.AcquireStateLockIf(ApplicationState.FirmLoggedOn)) {
                    ICondition condition = null;
                    if (ids != null) {
                        var intIds = new List<int>();
                        var guidIds = new List<Guid>();
                        foreach (var id in ids) {
                            // Null or empty identifiers are skipped, so they add nothing to either
                            // list.
                            if (CIdentifier.IsNullOrEmpty(id)) {
                                continue;
                            }
                            // An identifier with a non-empty guid is matched by guid only, and its
                            // IntId is ignored. Otherwise it is matched by IntId.
                            if (id.GuidId != Guid.Empty) {
                                guidIds.Add(id.GuidId);
                            }
                            else {
                                intIds.Add(id.IntId);
                            }
                        }
                        // The table is created here so that the early return below still hands
                        // back a non-null, empty table.
                        clasificationTable = new DataSetClasifications.ClasificationsDataTable();
                        ICondition intCond = null, guidCond = null;
                        if (intIds.Count > 0) {
                            intCond = new CCondition(clasificationTable.IdColumn, SSOperationType.In, intIds);
                        }
                        if (guidIds.Count > 0) {
                            guidCond = new CCondition(clasificationTable.GuidColumn, SSOperationType.In, guidIds);
                        }
                        if (intCond != null && guidCond != null) {
                            // The two-argument CCondition constructor joins the int and guid
                            // conditions. How they are combined is decided inside CCondition.
                            condition = new CCondition(intCond, guidCond);
                        }
                        else if (intCond != null) {
                            condition = intCond;
                        }
                        else if (guidCond != null) {
                            condition = guidCond;
                        }
                        // This is reached only for a non-null ids list whose entries were all null
                        // or empty, including an empty list. It returns the result, with no errors
                        // added, and the empty table without querying.
                        if (condition == null) {
                            return result;
                        }
                    }
                    // A null condition here can only mean ids was null, so the read is unfiltered.
                    if (condition == null) {
                        // _GetClasifications creates its own table, so this replaces the table
                        // created above.
                        result.Check(_GetClasifications(out clasificationTable));
                    }
                    else {
                        result.Check(_GetClasifications(out clasificationTable, condition));
                    }
                }
            }
            catch (Exception exc) {
                // Any exception becomes an entry in the result instead of propagating.
                // clasificationTable may still be null if the exception came before the table was
                // created.
                result.Add(exc);
            }
            return result;
        }
        /// <summary>
        /// Same as _GetClasifications with no conditions, so the read is unfiltered.
        /// </summary>
        private static IResult _GetAllClasifications(out DataSetClasifications.ClasificationsDataTable clasificationTable) {
            return _GetClasifications(out clasificationTable);
        }
        /// <summary>
        /// With no conditions, the params array is empty. The table is adjusted before the request
        /// is built on it, so the read only covers columns that the current upgrade target keeps.
        /// The adjusted table is the one handed back.
        /// </summary>
        private static IResult _GetClasifications(out DataSetClasifications.ClasificationsDataTable clasificationTable, params ICondition[] conditions) {
            CResult result = new CResult(ClasificationsResources.GetAllClasifications);
            clasificationTable = new DataSetClasifications.ClasificationsDataTable();
            _AdjustClasificationsDataTable(clasificationTable);
            result.Add(DALFExec.ExecuteCmd(new CDALRequest(clasificationTable, conditions)));
            return result;
        }
        /// <summary>
        /// Only matters while a database upgrade is running. For example, a target system version
        /// of 13.5 matches both version checks, so it drops the named constraint, the UseIntFK,
        /// TableName and FKColumnName columns, and SaveDictValues. A target of 19.5 drops only
        /// SaveDictValues. A target of 19.10 or higher drops nothing unless the module-install
        /// branch applies.
        /// </summary>
        private static void _AdjustClasificationsDataTable(DataSetClasifications.ClasificationsDataTable clasificationsTable) {
            if (DatabaseUpgradingScope.Upgrading && DatabaseUpgradingScope.ModulesUpgradeParams != null && DatabaseUpgradingScope.ModulesUpgradeParams.TargetSystemVersion < new Version(14, 0)) {
                // The constraint is removed before the columns because System.Data refuses to
                // remove a column that a constraint still uses.
                clasificationsTable.Constraints.Remove("UC_Clasifications_TableName");
                clasificationsTable.Columns.Remove(clasificationsTable.UseIntFKColumn);
                clasificationsTable.Columns.Remove(clasificationsTable.TableNameColumn);
                clasificationsTable.Columns.Remove(clasificationsTable.FKColumnNameColumn);
            }
            if (DatabaseUpgradingScope.Upgrading && DatabaseUpgradingScope.ModulesUpgradeParams != null && DatabaseUpgradingScope.ModulesUpgradeParams.TargetSystemVersion < new Version(19, 10)) {
                clasificationsTable.Columns.Remove(clasificationsTable.SaveDictValuesColumn);
            }
            else if (DatabaseUpgradingScope.Upgrading && InstallModuleScope.Installing && InstallModuleScope.ModuleInstallParams.TargetVersion.Version < new Version(19, 11)) {
                clasificationsTable.Columns.Remove(clasificationsTable.SaveDictValuesColumn);
            }
        }
        /// <summary>
        /// clasificationDefId is checked against null and CIdentifier.Empty before Initialize runs.
        /// On any early return the out table is empty, not null.
        /// </summary>
        public static IResult GetAllClasificationsByClasificationDefId(IIdentifier clasificationDefId, out DataSetClasifications.ClasificationsDataTable clasificationTable) {
            clasificationTable = new DataSetClasifications.ClasificationsDataTable();
            CResult result = EVRIVIKParamsValidator.Validate(ClasificationsResources.GetAllClasificationsByClasificationDefId, new CParamValidator(nameof(clasificationDefId), clasificationDefId, null, CIdentifier.Empty));
            if (!result.Success) {
                return result;
            }
            result.Check(Initialize());
            if (!result.Success) {
                return result;
            }
            try {
                // On the success path, the helper's own result is returned and replaces the result
                // built from validation and Initialize.
                return _GetAllClasificationsByClasificationDefId(clasificationDefId, out clasificationTable);
            }
            catch (Exception exc) {
                result.Add(exc);
            }
            return result;
        }
        /// <summary>
        /// Selects only Clasifications columns, left-joins each row to its definition, and filters
        /// by the definition's id or guid through MakeIdentifierCondition. The rows arrive in the
        /// result dataset's "LastJoinRead" table and are merged into the typed table.
        /// </summary>
        private static IResult _GetAllClasificationsByClasificationDefId(IIdentifier clasificationDefId, out DataSetClasifications.ClasificationsDataTable clasificationTable) {
            clasificationTable = new DataSetClasifications.ClasificationsDataTable();
            DataSetClasifications dataSet = new DataSetClasifications();
            CResult result = new CResult(ClasificationsResources.GetAllClasificationsByClasificationDefId);

            _AdjustClasificationsDataTable(dataSet.Clasifications);
            IDALResult res = new CDALResult(DALFExec.ExecuteCmd(DALMaker.MakeJoinReadRequest(dataSet.Clasifications, DALMaker.MakeSelectItems(new DataTable[] { dataSet.Clasifications })
                                                                                            , new[] { new CJoinCriteria(new[] { dataSet.Clasifications.ClasificationsDefIdColumn }, new[] { dataSet.ClasificationsDef.IdColumn }, SSJoinType.LeftInner) }
                                                                                            , new[] { DALMaker.MakeIdentifierCondition(clasificationDefId, dataSet.ClasificationsDef.IdColumn, dataSet.ClasificationsDef.GuidColumn) }
                                                                                            , null, null)));
            result.Check(res);
            clasificationTable.Merge(res.ResultDataSet.Tables["LastJoinRead"]);
            if (clasificationTable.Count == 0) {
                // An empty match adds a NoClasificationsByDefIdWarning to the result instead of
                // returning silently.
                result.Add(new NoClasificationsByDefIdWarning(clasificationDefId));
            }
            return result;
        }
        /// <summary>
        /// Does not call Initialize or catch exceptions, so callers must do both. Each definition
        /// id adds an OR condition on its IntId alone, and any guid is ignored. For example, ids 3
        /// and 7 give "Id = 3 OR Id = 7".
        /// </summary>
        private static IResult GetAllClasificationsByClasificationsDefsIds(ICollection<IIdentifier> clasificationsDefsIds, out DataSetClasifications.ClasificationsDataTable clasificationTable) {
            CResult result = CResult.New(ClasificationsResources.GetAllClasificationsByClasificationDefsIds);
            clasificationTable = new DataSetClasifications.ClasificationsDataTable();
            DataSetClasifications dataSet = new DataSetClasifications();
            _AdjustClasificationsDataTable(dataSet.Clasifications);
            var joinCriterias = new[] { new CJoinCriteria(new[] { dataSet.Clasifications.ClasificationsDefIdColumn }, new[] { dataSet.ClasificationsDef.IdColumn }, SSJoinType.LeftInner) };
            var conds = new List<ICondition>();
            foreach (var id in clasificationsDefsIds) {
                conds.Add(new CCondition(SSLogic.Or, dataSet.ClasificationsDef.IdColumn, SSOperationType.Equal, id.IntId));
            }
            var cols = DALMaker.MakeSelectItems(new DataTable[] { dataSet.Clasifications });
            // ResultSetModifiers.None makes the rows arrive in ResultDataSet, not in a reader.
            // That is why they are merged from "LastJoinRead" below.
            IDALResult readResult = DALFExec.ExecuteCmd(new CDALRequest(dataSet.Clasifications, null, cols, joinCriterias, conds, null, null, null, ResultSetModifiers.None));
            result.AddAndVerify(readResult);
            clasificationTable.Merge(readResult.ResultDataSet.Tables["LastJoinRead"]);
            return result;
        }
        /// <summary>
        /// Follows three left joins, Clasifications to ClasificationsDef to ClasificationDims to
        /// Dimensions, filtered by the dimension's id or guid. It returns the int and guid of each
        /// matching classification row. clasificationsIds stays null on validation, Initialize or
        /// read failure.
        /// </summary>
        public static IResult GetAllClasificationsHavingDimension(IIdentifier dimensionId, out List<IIdentifier> clasificationsIds) {
            clasificationsIds = null;
            CResult result = EVRIVIKParamsValidator.Validate("FClasifications.GetAllClasificationsHavingDimension", new CParamValidator(nameof(dimensionId), dimensionId, null, CIdentifier.Empty));
            if (!result.Success) {
                return result;
            }
            result.Check(Initialize());
            if (!result.Success) {
                return result;
            }
            try {
                DataSetClasifications dataSet = new DataSetClasifications();
                // No main table is given, so the rows come only from the listed columns and the
                // join chain.
                IDALResult readResult = DALFExec.ExecuteCmd(new CDALRequest(null, null, new[] { new CResultColumn(dataSet.Clasifications.IdColumn), new CResultColumn(dataSet.Clasifications.GuidColumn) }, new IJoinCriteria[]
                                                                                                                          {
                                                                                                                              new CJoinCriteria(dataSet.Clasifications.ClasificationsDefIdColumn, dataSet.ClasificationsDef.IdColumn, SSJoinType.LeftInner)
                                                                                                                            , new CJoinCriteria(dataSet.ClasificationsDef.IdColumn, dataSet.ClasificationDims.ClasificationsDefIdColumn, SSJoinType.LeftInner)
                                                                                                                            , new CJoinCriteria(dataSet.ClasificationDims.DimensionsIdColumn, dataSet.Dimensions.IdColumn, SSJoinType.LeftInner)
                                                                                                                          }, new[] { DALMaker.MakeIdentifierCondition(dimensionId, dataSet.Dimensions.IdColumn, dataSet.Dimensions.GuidColumn) }, null, null, null, null, ResultSetModifiers.DataReader));

                if (!result.Check(readResult).Success) {
                    return result;
                }
                clasificationsIds = new List<IIdentifier>();
                // The using block disposes of the reader even if reading a row throws.
                using (var dr = readResult.DataReader) {
                    while (dr.Read()) {
                        // Fields are read by column name, which works because only the Id and Guid
                        // columns were selected.
                        clasificationsIds.Add(new CIdentifier(dr.GetInt32(dataSet.Clasifications.IdColumn.ColumnName), dr.GetGuid(dataSet.Clasifications.GuidColumn.ColumnName)));
                    }
                }
            }
            catch (Exception exc) {
                result.Add(exc);
            }

            return result;
        }
        /// <summary>
        /// A null guids collection skips the query and returns an empty list. Each guid adds an OR
        /// condition with a Like operation on the Guid column.
        /// </summary>
        public static IResult GetClasificationsIdsByGuids(ICollection<Guid> guids, out IList<IIdentifier> ids) {
            CResult result = CResult.New("Pobranie identyfikatorów klasyfikacji na podstawie guidów");
            ids = new List<IIdentifier>();
            try {
                var clasificationTable = new DataSetClasifications.ClasificationsDataTable();
                if (guids != null) {
                    var conds = new List<ICondition>();
                    foreach (var g in guids) {
                        conds.Add(new CCondition(SSLogic.Or, clasificationTable.GuidColumn, SSOperationType.Like, g));
                    }
                    IDALResult res = DALFExec.ExecuteCmd(new CDALRequest(clasificationTable, new List<IResultColumn> {
                                                                                                    new CResultColumn(clasificationTable.IdColumn), 
                                                                                                    new CResultColumn(clasificationTable.GuidColumn) },
                                                                                    conds.ToArray(), null, null, null, ResultSetModifiers.DataReader));

                    // The reader is read only when the request succeeded and returned one.
                    // Ordinals 0 and 1 match the order of the two result columns above.
                    if (res.Success && res.DataReader != null) {
                        try {
                            while (res.DataReader.Read()) {
                                ids.Add(new CIdentifier(res.DataReader.GetInt32(0), res.DataReader.GetGuid(1)));
                            }
                        }
                        finally {
                            // The finally block closes the reader even if reading throws, unless
                            // it is already closed.
                            if (!res.DataReader.IsClosed) {
                                res.DataReader.Close();
                            }
                        }
                    }
                    // The DAL result is added whatever its outcome, so a failed read still shows
                    // up in the returned result.
                    result.Add(res);
                }
            }
            catch (Exception exc) {
                result.Add(exc);
            }                
            return result;
        }
        /// <summary>
        /// Delegates directly to _AddClasification, which the obsolete overloads also reach through
        /// this method.
        /// </summary>
        public static IResult AddClasification(IClasification clasification, bool autoFill) {
            return _AddClasification(clasification, autoFill);
        }
        [Obsolete("Uzywaj metody AddClasification(IClasification clasification, bool autoFill)")]
        public static IResult AddClasification(IIdentifier clasificationDefId, string name, string description, string typeName, string typeTable, bool autoFill, out IIdentifier clasificationId) {
            // Supplies a fresh guid as the required guid.
            return AddClasification(clasificationDefId, Guid.NewGuid(), name, description, typeName, typeTable, autoFill, out clasificationId);
        }
        [Obsolete("Uzywaj metody AddClasification(IClasification clasification, bool autoFill)")]
        public static IResult AddClasification(IIdentifier clasificationDefId, Guid requiredGuid, string name, string description, string typeName, string typeTable, bool autoFill, out IIdentifier clasificationId) {
            // Passes useIntFK as false.
            return AddClasification(clasificationDefId, false, requiredGuid, name, description, typeName, typeTable, autoFill, out clasificationId);
        }
        [Obsolete("Uzywaj metody AddClasification(IClasification clasification, bool autoFill)")]
        public static IResult AddClasification(IIdentifier clasificationDefId, bool useIntFK, Guid requiredGuid, string name, string description, string typeName, string typeTable, bool autoFill, out IIdentifier clasificationId) {
            clasificationId = null;
            // Validate is called with no parameter validators, so here it only creates the result
            // named after the operation.
            CResult result = EVRIVIKParamsValidator.Validate(ClasificationsResources.AddingNewClasification);
            result.Check(Initialize());
            if (!result.Success) {
                return result;
            }
            try {
                IClasificationDef cd;
                // The definition is loaded first, and the add stops with its errors if the
                // definition cannot be read.
                if (!result.Check(GetClasificationDef(clasificationDefId, out cd)).Success) {
                    return result;
                }
                // The new identifier is built from the guid alone. The two trailing arguments are
                // passed as empty strings.
                var newClas = new CClasification(new CIdentifier(requiredGuid), cd, name, description, typeName, typeTable, string.Empty, string.Empty);
                if (result.Check(AddClasification(newClas, autoFill)).Success) {
                    // The Id is read back from the object only when the add succeeds. Otherwise
                    // clasificationId stays null.
                    clasificationId = newClas.Id;
                }
            }
            catch (Exception exc) {
                result.Add(exc);
            }
            return result;
        }
    }
}
