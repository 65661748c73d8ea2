/*
 * Changes the database schema of classification tables when dimensions are added to or removed
 * from a classification definition, and saves definitions and classifications. Adding runs
 * per-dimension column creation, a table upgrade, optional index creation, foreign-key
 * installation and a view rebuild, in that order, against the table cached in
 * SessionData.ClasificationTablesDataSet. Removing first strips foreign keys and relations pinning
 * the dimension columns, then drops the columns, upgrades the table and returns its XML schema.
 * _RemoveDimsFromClasificationDef deletes definition-to-dimension rows and reshapes every
 * classification table of the definition inside one transaction scope. _ForceConstraintsGoodNames
 * rebuilds primary and foreign keys when the database names differ from the expected ones.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Diagnostics.CodeAnalysis;
using System.IO;
using System.Linq;
using System.Text;
using System.Xml;
using DAL = Lorvomex.Common.DAL;
using Defs = Lorvomex.Common.Defs;

namespace Lorvomex.Common.StructTree.Struct
{
    public static partial class FClasifications
    {
        #region void _AddDimsToClasificationTableSchema(...)
        /// <summary>
        /// Works on the table held in SessionData.ClasificationTablesDataSet, so the added columns
        /// stay on that cached DataTable. The first error from column creation, the table upgrade,
        /// preparing foreign keys or installing relations returns at once, leaving later steps such
        /// as the view rebuild undone.
        /// </summary>
        private static Defs.IResult _AddDimsToClasificationTableSchema(Defs.IIdentifier clasificationId,
            string targetTableName,
            bool useIntFK,
            bool saveDictValues,
            IEnumerable<Defs.IIdentifier> dimIds)
        {
            Defs.CResult results = new Defs.CResult("_AddDimsToClasificationTableSchema");
            String targetClasificationTableName = _GetClasificationTableName(clasificationId);
            // The table is assumed to be present in the session data set; the code dereferences it
            // without a check.
            DataTable clasificationDataTable = SessionData.ClasificationTablesDataSet.Tables[targetClasificationTableName];

            // These lists collect only the first column each dimension produces, and only when
            // _CreateClasificationColumns reports that it needs a foreign key or an index.
            List<String> fkColNamesFromDims = new List<String>();
            List<String> indexColNamesFromDims = new List<String>();

            foreach (Defs.IIdentifier dimId in dimIds)
            {
                DataColumn[] classificationDataColumns = null;
                bool indexNeed;
                bool fkNeed;

                results.Check(_CreateClasificationColumns(dimId,
                    useIntFK,
                    saveDictValues,
                    out classificationDataColumns,
                    out indexNeed,
                    out fkNeed));
                if (results.Error)
                    return results;
                // Columns are added to the in-memory table before any database command, so
                // UpgradeTable receives the table with all new dimension columns at once.
                clasificationDataTable.Columns.AddRange(classificationDataColumns);
                if (fkNeed)
                    fkColNamesFromDims.Add(classificationDataColumns[0].ColumnName);
                if (indexNeed)
                    indexColNamesFromDims.Add(classificationDataColumns[0].ColumnName);
            }

            // The upgrade request is built from the whole DataTable, after every dimension's
            // columns have been added.
            results.Check(Lorvomex.Common.DAL.DALFExec.ExecuteCmd(
                DAL.DALMaker.MakeRequest("EVRIVIKReservedCommandUpgradeTable", clasificationDataTable)));
            if (results.Error)
                return results;
            // The index column names are passed through the table's "ExtendedAttribute" extended
            // property, which must already be set to a DALExtendedPropAttribute.
            if (indexColNamesFromDims.Count > 0)
            {
                (clasificationDataTable.ExtendedProperties["ExtendedAttribute"] as Defs.DALExtendedPropAttribute)
                    .CreateIndexColumn = indexColNamesFromDims.ToArray();
                results.Check(Lorvomex.Common.DAL.DALFExec.ExecuteCmd(
                    "EVRIVIKReservedCommandCreateIndexes", clasificationDataTable));
            }
            // The history and shadow helper columns are removed after the upgrade, so they never
            // reach the foreign-key preparation or the view creation.
            results.Check(DAL.FDataHistory.RemoveLastModifiedColumn(clasificationDataTable));
            results.Check(DAL.FDataShadow.RemoveShadowColumn(clasificationDataTable));

            // Skipped when no dimension reported a foreign key, e.g. when every dimension returned
            // fkNeed false.
            if (fkColNamesFromDims.Count > 0)
            {
                // ForeignKeyConstraint.Table is the child table, so this collects every foreign
                // key where the classification table is the child; they are taken off while the
                // new keys are prepared and installed.
                var removedConstraints = new List<ForeignKeyConstraint>();
                foreach (Constraint c in clasificationDataTable.Constraints)
                {
                    ForeignKeyConstraint cf = c as ForeignKeyConstraint;
                    if (cf != null && ReferenceEquals(cf.Table, clasificationDataTable))
                    {
                        removedConstraints.Add(cf);
                    }
                }
                foreach (var cf in removedConstraints)
                {
                    clasificationDataTable.Constraints.Remove(cf);
                }
                // The finally block puts the removed constraints back in their original order,
                // even on an early return or an exception from the preparation or the install
                // request.
                try
                {
                    if (!results.Check(_PrepareFKsForElementRelatedColumns(clasificationDataTable, targetTableName,
                        fkColNamesFromDims)).Success)
                    {
                        return results;
                    }
                    results.Check(Lorvomex.Common.DAL.DALFExec.ExecuteCmd(
                        DAL.DALMaker.MakeRequest("EVRIVIKReservedCommandInstallRelations", clasificationDataTable)));
                    if (!results.Success)
                    {
                        return results;
                    }
                }
                finally
                {
                    foreach (var cf in removedConstraints)
                    {
                        clasificationDataTable.Constraints.Add(cf);
                    }
                }
            }

            // The view is rebuilt last, after columns, indexes and relations are in place.
            results.Check(_CreateViewForClasification(clasificationId));

            return results;
        }
        #endregion

        #region IResult RemoveDimsFromClasificationTableSchema(...)
        private static Defs.IResult _RemoveDimsFromClasificationTableSchema(IClasification clasification,
            IEnumerable<Defs.IIdentifier> dimIds, out string clasificationTableSchema)
        {
            // The table's name is used to pick the same-named table from the session data set, so
            // the schema change applies to the cached session copy.
            DataTable clDt = _GetClasificationTable(clasification.Id);
            List<string> columnsToRemoveLst;
            // Always passes createView true; the discarded column list is only needed by callers
            // of the full overload.
            return _RemoveDimsFromClasificationTableSchema(
                clasification, SessionData.ClasificationTablesDataSet.Tables[clDt.TableName], dimIds, true,
                out clasificationTableSchema, out columnsToRemoveLst);
        }

        /// <summary>
        /// Prepares a classification table for dropping dimension columns. Returns in
        /// columnsToRemove the name of each dimension column and, for dimensions bound to an
        /// element kind, also its value column; onlyEKColumnsToRemove holds just the element-kind
        /// dimension columns. With DALExecute true it first sends the uninstall-relations request
        /// for the table.
        /// </summary>
        private static Defs.IResult _RemoveDimsConstraints(IClasification clasification,
            DataTable clDt, IEnumerable<Defs.IIdentifier> dimIds,
            bool DALExecute,
            out List<string> columnsToRemove, out List<string> onlyEKColumnsToRemove)
        {
            Defs.CResult results = new Defs.CResult("_RemoveDimsConstraints");
            columnsToRemove = new List<string>();
            onlyEKColumnsToRemove = new List<string>();
            
            // The Elements table is needed as the parent side of the foreign keys built below; a
            // table with no data set gets a new one, and an Elements table already in the data set
            // is reused.
            DataTable elementsDt = new DataSetClasifications.ElementsDataTable();
            var dataSet = clDt.DataSet;
            if (dataSet == null)
            {
                dataSet = new DataSet();
                dataSet.Tables.Add(clDt);
            }
            if (!dataSet.Tables.Contains(elementsDt.TableName))
            {
                dataSet.Tables.Add(elementsDt);
            }
            else
            {
                elementsDt = dataSet.Tables[elementsDt.TableName];
            }

            Dictionary<Defs.IIdentifier, DataSetClasifications.DimensionsRow> dimIdsAndDimRows = new Dictionary<Defs.IIdentifier, DataSetClasifications.DimensionsRow>();
            DataColumn pkColInElements = null;
            // The parent column is the Elements primary key's first column with integer keys,
            // otherwise the Elements Guid column, matching how the dimension column stores its
            // reference.
            if (clasification.UseIntFK)
            {
                pkColInElements = elementsDt.PrimaryKey[0];
            }
            else
            {
                pkColInElements = elementsDt.Columns[GuidColName(elementsDt)];
            }

            foreach (var dimId in dimIds)
            {
                DataSetClasifications.DimensionsRow dimRow = null;
                results.Check(FDimensions.GetDimension(dimId, out dimRow));
                // The column name comes from the dimension's Symbol here, while the second loop
                // builds it from the identifier.
                string colName = DimColumnName(dimRow.Symbol);

                // Only dimensions with an element kind get foreign keys; a constraint named, e.g.,
                // FK_Cls1_Elements_Col1 is added when missing, so the uninstall request sees every
                // relation it must drop.
                if (!dimRow.IsElementKindGuidNull())
                {
                    //relacji mogło nie być, ale co szkodzi
                    dimIdsAndDimRows.Add(dimId, dimRow);
                    String fkcName = Defs.EVRIVIKUtility.FormatString("FK_{0}_{1}_{2}", clDt.TableName, elementsDt.TableName, colName);
                    if (!clDt.Constraints.Contains(fkcName))
                    {
                        ForeignKeyConstraint cf =
                            new ForeignKeyConstraint(fkcName, pkColInElements, clDt.Columns[colName]);
                        clDt.Constraints.Add(cf);
                    }
                }
            }

            // The uninstall request runs after the constraints are completed in memory and before
            // any of them is removed from the DataTable.
            if (DALExecute)
                results.Check(Lorvomex.Common.DAL.DALFExec.ExecuteCmd(
                    DAL.DALMaker.MakeRequest("EVRIVIKReservedCommandUninstallRelations", clDt)));

            foreach (var dimId in dimIds)
            {
                // colDef is read but not used; a missing column leaves the constraint scan with
                // nothing to match.
                string colName = DimColumnName(dimId);
                DataColumn colDef = clDt.Columns[colName]; //może być nil
                try
                {
                    //zdejmuję ograniczenie związane z kolumną występującą w FKC, ale nie zawsze - bo są columnNames, reprezentujące pola nie-dimId, a jakieś
                    //uzależnione z ograniczeniami FK
                    var fkConstraintNames = new List<Constraint>();
                    // fkc.Columns are the child columns, so a constraint is taken when this
                    // table's dimension column is one of its child columns.
                    foreach (Constraint c in clDt.Constraints)
                    {
                        var fkc = c as ForeignKeyConstraint;
                        if (fkc != null)
                            foreach (DataColumn cc in fkc.Columns)
                                if (cc.ColumnName == colName)
                                    fkConstraintNames.Add(c);
                    }
                    // A relation built on the constraint is removed before it, and a relation with the
                    // same name as the constraint is removed as well.
                    // Otherwise the column would remain pinned by a relation and could not be
                    // removed.
                    foreach (var cn in fkConstraintNames)
                    {
                        foreach (var rel in clDt.ParentRelations.Cast<DataRelation>()
                            .Where(rel => ReferenceEquals(rel.ChildKeyConstraint, cn)).ToList())
                            clDt.ParentRelations.Remove(rel);
                        clDt.Constraints.Remove(cn);
                        if (clDt.ParentRelations.Contains(cn.ConstraintName))
                            clDt.ParentRelations.Remove(cn.ConstraintName);
                    }
                        
                    // Every requested dimension column is listed even when no constraint was
                    // found; the caller removes only names the table contains.
                    columnsToRemove.Add(colName);
                    // Membership in the dictionary marks an element-kind dimension, whose derived
                    // value column is listed for removal too.
                    if (dimIdsAndDimRows.ContainsKey(dimId))
                    {
                        onlyEKColumnsToRemove.Add(colName);
                        var cvName = GetDimColumnValueNameFromDimColumnName(colName);
                        columnsToRemove.Add(cvName);
                    }
                }
                catch (Exception e)
                {
                    results.Add(e);
                    return results;
                }
            }
            return results;
        }

        /// <summary>
        /// Builds four maps for renaming a classification table, all keyed by the old foreign-key
        /// name FK_{oldTable}_{Elements}_{column}. They give the new constraint name, the child
        /// column, the Elements table name as formatted by DALExec.TableNaming, and the parent
        /// column.
        /// </summary>
        private static Defs.IResult _PrepareConstraintNamesMapForRename(IClasification clasNew, string oldTableName, 
            out Dictionary<string, string> constraintNamesMap, 
            out Dictionary<string, string> columnsMap,
            out Dictionary<string, string> foreignColumnsMap,
            out Dictionary<string, string> foreignTablesMap)
        {
            Defs.CResult rl = new Defs.CResult("_PrepareConstraintNamesMapForRename");
            constraintNamesMap = new Dictionary<string, string>();
            columnsMap = new Dictionary<string, string>();
            foreignColumnsMap = new Dictionary<string, string>();
            foreignTablesMap = new Dictionary<string, string>();
            var elementsDt = new DataSetClasifications.ElementsDataTable();

            // Only dimensions with an element kind produce entries, matching the dimensions that
            // get foreign keys in _RemoveDimsConstraints.
            foreach (var dimId in clasNew.ClasificationDef.DimensionsIds)
            {
                DataSetClasifications.DimensionsRow dimRow = null;
                rl.Check(FDimensions.GetDimension(dimId, out dimRow));
                string colName = DimColumnName(dimRow.Symbol);
                if (!dimRow.IsElementKindGuidNull())
                {

                    // E.g. old table Cls1 renamed to Cls2 with column Col1 maps
                    // FK_Cls1_Elements_Col1 to FK_Cls2_Elements_Col1.
                    string oldFKCName = Defs.EVRIVIKUtility.FormatString("FK_{0}_{1}_{2}", oldTableName, elementsDt.TableName, colName);
                    string newFKCName = Defs.EVRIVIKUtility.FormatString("FK_{0}_{1}_{2}", clasNew.TableName, elementsDt.TableName, colName);
                    constraintNamesMap.Add(oldFKCName, newFKCName);
                    columnsMap.Add(oldFKCName, colName);
                    foreignTablesMap.Add(oldFKCName, DAL.DALExec.TableNaming(elementsDt));
                    // The parent column follows UseIntFK: ElementId for integer keys, Guid
                    // otherwise.
                    if (clasNew.UseIntFK)
                        foreignColumnsMap.Add(oldFKCName, elementsDt.ElementIdColumn.ColumnName);
                    else
                        foreignColumnsMap.Add(oldFKCName, elementsDt.GuidColumn.ColumnName);
                }
            }
            return rl;
        }

        //createView - optimalization on delete
        private static Defs.IResult _RemoveDimsFromClasificationTableSchema(IClasification clasification, DataTable clDt,
            IEnumerable<Defs.IIdentifier> dimIds, bool createView, out string clasificationTableSchema, out List<string> removedColumnNames)
        {
            // Drops dimension columns from clDt and the database and returns the table's XML
            // schema plus the names of columns requested for removal. createView false skips the
            // view rebuild.
            Defs.CResult results = new Defs.CResult("_RemoveDimsFromClasificationTableSchema");

            clasificationTableSchema = string.Empty;
            removedColumnNames = new List<string>();
            List<string> onlyEKColumnsToRemove = new List<string>();
            // The out list from _RemoveDimsConstraints replaces the list created above.
            if (results.Check(_RemoveDimsConstraints(clasification, clDt, dimIds, true,
                out removedColumnNames, out onlyEKColumnsToRemove)).Error)
            {
                return results;
            }

            // Names not present in the table are skipped, so a dimension with no column does not
            // throw here.
            foreach (var cnm in removedColumnNames)
            {
                if (clDt.Columns.Contains(cnm))
                    clDt.Columns.Remove(cnm);
            }

            // The upgrade runs after the columns are gone from the in-memory table, so the
            // database table follows the reduced schema.
            results.Check(Lorvomex.Common.DAL.DALFExec.ExecuteCmd(
                DAL.DALMaker.MakeRequest("EVRIVIKReservedCommandUpgradeTable", clDt)));
            if (results.Error)
                return results;
            results.Check(DAL.FDataHistory.RemoveLastModifiedColumn(clDt));
            results.Check(DAL.FDataShadow.RemoveShadowColumn(clDt));
            // The schema is captured after the history and shadow columns are removed; WriteSchema
            // mode puts the schema and the current rows in the string.
            var clasificationSchemaSb = new StringBuilder();
            var clasificationSchemaXW = XmlWriter.Create(clasificationSchemaSb);
            clDt.WriteXml(clasificationSchemaXW, XmlWriteMode.WriteSchema);
            clasificationSchemaXW.Flush();
            clasificationTableSchema = clasificationSchemaSb.ToString();

            if (createView)
            {
                results.Check(_CreateViewForClasification(clasification.Id));
            }
            return results;
        }

        #endregion

        #region _RemoveDimsFromClasificationDef(...)
        /// <summary>
        /// Validates that every given dimension belongs to the definition, then inside one
        /// TransScope deletes the definition-to-dimension rows, reshapes each classification table
        /// of the definition and saves the classifications. The scope is completed only when all
        /// steps succeed.
        /// </summary>
        private static Defs.IResult _RemoveDimsFromClasificationDef(Defs.IIdentifier clasificationDefId, IEnumerable<Defs.IIdentifier> dimensions)
        {
            Defs.CResult results = Defs.EVRIVIKParamsValidator.Validate("RemoveDimsFromClasificationDef",
                new Defs.CParamValidator("clasificationDefId", clasificationDefId, !Defs.CIdentifier.IsNullOrEmpty(clasificationDefId)),
                new Defs.CParamValidator("dimensions", dimensions, null));

            try
            {
                DataSetClasifications.ClasificationsDefRow clasDefRow = null;
                results.Check(_GetClasificationDef(clasificationDefId, out clasDefRow));

                // A not-found warning or a null row is turned into a
                // ClasificationDefNotFoundException error.
                if (results.HasWarnings(true, typeof(ClasificationDefNotFoundWarning), typeof(ClasificationNotFoundWarning)) || clasDefRow == null)
                {
                    results.Add(new ClasificationDefNotFoundException(clasificationDefId));
                    return results;
                }

                // The caller's identifier object is filled in with the stored integer and Guid
                // ids.
                clasificationDefId.IntId = clasDefRow.Id;
                clasificationDefId.GuidId = clasDefRow.Guid;

                List<IClasificationDimension>  classificationDims = null;
                results.Check(_GetAllDimensions(clasificationDefId, out classificationDims));
                if (results.Error)
                {
                    return results;
                }
                // Dimensions are matched by GuidId only.
                List<Guid> dimensionsGuid = new List<Guid>();
                foreach (IClasificationDimension classificationDim in classificationDims)
                {
                    dimensionsGuid.Add(classificationDim.Id.GuidId);
                }

                string message = "";
                foreach (var dimId in dimensions)
                {
                    // An empty identifier or empty Guid adds an error; once any error exists, the
                    // membership check below is skipped for the remaining dimensions.
                    if (Defs.CIdentifier.IsNullOrEmpty(dimId) || dimId.GuidId == Guid.Empty)
                    {
                        message = "Identyfikator globalny usuwanego wymiaru nie może być pusty";
                        results.AddInfo(message);
                        results.Add(new ClasificationException(message));
                    }
                    if (!results.Error && !dimensionsGuid.Contains(dimId.GuidId))
                    {
                        message = "Podana definicja klasyfikacji nie posiada wymiaru o podanym identyfikatorze ";
                        results.AddInfo(message);
                        results.Add(new ClasificationException(message));
                    }
                }

                if (results.Error)
                {
                    return results;
                }

                using (var scopet = new Defs.TransScope())
                {
                    var cdt = new DataSetClasifications.ClasificationDimsDataTable();
                    var vrs = new List<DAL.ICondition>();
                    // Rows are read by definition id and by the IntId of each given dimension
                    // identifier, so those IntIds must already be set.
                    vrs.Add(new DAL.CCondition(cdt.ClasificationsDefIdColumn, clasificationDefId.IntId));
                    List<int> dimIds = new List<int>();
                    foreach (var dimId in dimensions)
                    {
                        dimIds.Add(dimId.IntId);
                    }
                    vrs.Add(new DAL.CCondition(cdt.DimensionsIdColumn, Defs.SSOperationType.In, dimIds));
                    var req = DAL.DALMaker.MakeReadRequest(cdt, vrs.ToArray());

                    if (!(bool)results.Check(DAL.DALFExec.ExecuteCmd(req)))
                    {
                        return results;
                    }

                    DataSetClasifications.ClasificationDimsRow[] rowTabs = cdt.ToArray();
                    // Rows are marked deleted, so the following save removes them from the
                    // database.
                    foreach (var cdtr in rowTabs)
                        cdtr.Delete();
                    // During a database upgrade to a target version below 14.0, the two columns
                    // are removed so the save request is built without them.
                    if (DAL.DatabaseUpgradingScope.Upgrading &&
                        DAL.DatabaseUpgradingScope.ModulesUpgradeParams != null &&
                        DAL.DatabaseUpgradingScope.ModulesUpgradeParams.TargetSystemVersion < new Version(14, 0))
                    {
                        cdt.Columns.Remove(cdt.DimOrderBIColumn);
                        cdt.Columns.Remove(cdt.DimVisibleColumn);
                    }
                    if (!(bool)results.Check(DAL.DALFExec.ExecuteCmd("EVRIVIKReservedCommandSave", cdt)))
                    {
                        return results;
                    }

                    DataSetClasifications.ClasificationsDataTable clsTab = null;
                    if (!(bool)results.Check(_GetAllClasificationsByClasificationDefId(clasificationDefId, out clsTab)))
                    {
                        return results;
                    }

                    // Each classification table is rebuilt from its row before and after the
                    // schema change, so the cached table can be swapped for the new shape.
                    foreach (var crw in clsTab)
                    {
                        DataTable oldClTab;
                        // A failure on any classification returns without completing the scope.
                        if (results.Check(_CreateTableFromRow(crw, out oldClTab)).Error)
                            return results;
                        string trs = string.Empty;
                        if (!(bool)results.Check(_RemoveDimsFromClasificationTableSchema(new CClasification(crw), dimensions, out trs)))
                        {
                            return results;
                        }
                        DataTable newClTab;
                        if (results.Check(_CreateTableFromRow(crw, out newClTab)).Error)
                            return results;
                        // The cache is replaced only when both tables were created.
                        if (oldClTab != null && newClTab != null)
                            results.Check(_ReplaceTablesInCache(crw, oldClTab, newClTab));
                    }

                    // The classifications table read above is saved after every classification
                    // table has been reshaped.
                    results.Add(
                        DAL.DALFExec.ExecuteCmd(DAL.DALMaker.MakeRequest("EVRIVIKReservedCommandSave", clsTab))
                       );
                    if (results.Success)
                        scopet.Complete();
                }  //using TransScope  
            }
            catch (Exception e)
            {
                results.Add(e);
            }
            return results;
        }
        #endregion

        #region void SaveClasificationDef(...)
        /// <summary>
        /// Forwards to SaveClasificationDef; an argument that is not an IClasificationDef arrives
        /// there as null.
        /// </summary>
        private static Defs.IResult _SaveClasificationDef(Defs.IIdentifiable cld)
        {
            return SaveClasificationDef(cld as IClasificationDef);
        }

        /// <summary>
        /// Adds or modifies a classification definition depending on whether its Id exists, under
        /// the application state lock when a firm is logged on. Only a newly added definition is
        /// copied into the session cache here.
        /// </summary>
        public static Defs.IResult SaveClasificationDef(IClasificationDef clasifDef)
        {
            // Any IClasificationDef that is not a CClasificationDef becomes null and is passed to
            // the parameter validator.
            CClasificationDef clsDef = clasifDef as CClasificationDef;
            Defs.CResult rsr = Defs.EVRIVIKParamsValidator.Validate("FClasifications.SaveClasificationDef",
                    new Defs.CParamValidator("clasificationDef", clsDef, null));
            if (!rsr.Success)
                return rsr;
            rsr.Check(Initialize());

            if (!rsr.Success)
                return rsr;

            try
            {
                using (Lorvomex.Common.Application.FApplication.AcquireStateLockIf(Lorvomex.Common.Application.ApplicationState.FirmLoggedOn))
                {
                    bool exists = false;
                    rsr.Add(ClasificationDefExists(clsDef.Id, out exists));
                    if (!rsr.Success)
                        return rsr;
                    Guid id = clsDef.UserGuid;
                    // An empty UserGuid is filled from the current login's user, when a user is
                    // logged in.
                    if (clsDef.UserGuid == Guid.Empty && Defs.CurrentLoginData.UserId != null)
                        clsDef.UserGuid = Defs.CurrentLoginData.UserId.GuidId;
                    if (exists)
                        rsr.Add(_ModifyClasificationDef(clsDef));
                    else
                    {
                        // A new definition without a Guid gets a generated one before it is added.
                        if (Guid.Empty.Equals(clsDef.Id.GuidId))
                            clsDef.Id.GuidId = Guid.NewGuid();
                        rsr.Add(_AddClasificationDef(clsDef));
                        if (!rsr.Success)
                            return rsr;
                        // ScalarGroupNameNotFoundException warnings are dropped from the result
                        // after a successful add.
                        rsr.RemoveWarning(rsr.GetWarnings(true, typeof(ScalarGroupNameNotFoundException)));
                        // The cache receives a new CClasificationDef built from clsDef.
                        SessionData.AddClasDefToCache(new CClasificationDef(clsDef));
                    }
                }
            }
            catch (Exception e)
            {
                rsr.Add(e);
            }
            return rsr;
        }
        #endregion

        #region SaveClasification(...)
        /// <summary>
        /// Saves a classification by modifying it when ClasificationExists finds its Id, otherwise
        /// by adding it with AddClasification(..., false), under the same conditional state lock as
        /// definitions.
        /// </summary>
        public static Defs.IResult SaveClasification(IClasification clasification)
        {
            Defs.CResult rzo = Defs.EVRIVIKParamsValidator.Validate("FClasifications.SaveClasification",
               new Defs.CParamValidator("clasification", clasification, null));
            if (!rzo.Success)
                return rzo;
            rzo.Check(Initialize());

            if (!rzo.Success)
                return rzo;

            try
            {
                using (Lorvomex.Common.Application.FApplication.AcquireStateLockIf(Lorvomex.Common.Application.ApplicationState.FirmLoggedOn))
                {
                    bool exists = false;
                    rzo.Add(ClasificationExists(clasification.Id, out exists));
                    if (!rzo.Success)
                        return rzo;
                    if (exists)
                        rzo.Add(_ModifyClasification(clasification));
                    else
                        rzo.Add(AddClasification(clasification, false));
                }
            }
            catch (Exception e)
            {
                rzo.Add(e);
            }
            return rzo;
        }

        #endregion

        /// <summary>
        /// Runs only for the Lorvomex product line. Compares the primary and foreign key names the
        /// classification table should have with those the database reports, and when any expected
        /// name is missing drops every reported constraint and recreates the primary key and
        /// relations.
        /// </summary>
        private static Defs.IResult _ForceConstraintsGoodNames(IClasification clasification, DataTable classifiedTable)
        {
            Defs.CResult r = new Defs.CResult("Wymuszenie dobrych nazw relacji w talei klasyfikującej");
            if (Defs.FConfig.ConfigurationProductLine == Defs.EConfigurationProductLine.Lorvomex)
            {
                DataTable clsDataTable;
                // The expected table is built from a clone of classifiedTable, so the caller's
                // table is not changed.
                if(r.Check(_CreateClasificationDataTable(clasification, false, out clsDataTable, classifiedTable.Clone())).Error)
                {
                    return r;
                }

                // Only foreign keys and the primary-key unique constraint are collected; other
                // unique constraints are ignored.
                List<string> contraintOfNewClasDt = new List<string>();
                foreach (var c in clsDataTable.Constraints)
                {
                    var cf = c as ForeignKeyConstraint;
                    if (cf != null)
                        contraintOfNewClasDt.Add(cf.ConstraintName);
                    else
                    {
                        var cu = c as UniqueConstraint;
                        if (cu != null && cu.IsPrimaryKey)
                            contraintOfNewClasDt.Add(cu.ConstraintName);
                    }
                }

                List<string> contraintOfEtAnyEntityWithName = new List<string>();
                var req = new DAL.CDALRequest("GetPKFKconstraintsNames",
                    new DataTable("EVRIVIKReservedAnyEntity"));
                var exProp = clsDataTable.ExtendedProperties["ExtendedAttribute"] as Defs.DALExtendedPropAttribute;
                // The database is queried under the extended attribute's TabPrefix plus the table
                // name, or the bare name when no prefix is set.
                if (exProp == null || string.IsNullOrEmpty(exProp.TabPrefix))
                    req.Parameters.Add(new DAL.DALParameter("TableName", DbType.String, clsDataTable.TableName));
                else
                    req.Parameters.Add(new DAL.DALParameter("TableName", DbType.String, exProp.TabPrefix + clsDataTable.TableName));
                var dalr = DAL.DALFExec.ExecuteCmd(req);
                r.CheckAndVerify(dalr);
                // CheckAndVerify records the request's outcome; names are read only when a
                // DataReader came back.
                if (dalr.DataReader != null)
                {
                    using (var rd = dalr.DataReader)
                    {
                        while (rd.Read())
                        {
                            contraintOfEtAnyEntityWithName.Add(rd.GetString(0));
                        }
                    }
                }
                // E.g. expected {PK_Cls1, FK_Cls1_Elements_Col1} and database {PK_Cls1, FK_Old}:
                // removing PK_Cls1 leaves {FK_Cls1_Elements_Col1}, so the keys are rebuilt; if
                // both names were found the list empties and nothing changes.
                foreach (var cnm in contraintOfEtAnyEntityWithName)
                {
                    if(contraintOfNewClasDt.Contains(cnm))
                    {
                        contraintOfNewClasDt.Remove(cnm);
                    }
                }
                // An empty list also occurs when the new table has no such constraints at all.
                if(contraintOfNewClasDt.Count == 0)
                {
                    return r;
                }
                // All reported constraints are dropped, including ones whose names already match,
                // before the keys are recreated.
                foreach (var cnm in contraintOfEtAnyEntityWithName)
                {
                    r.CheckAndVerify(DAL.DALFExec.ExecuteCmd(new DAL.CDALRequest("EVRIVIKReservedCommandDropConstraint", clsDataTable,
                    new DAL.DALParameter("constraintName", DbType.String, cnm))));
                }
                // The primary key is created before installing relations; a failure here returns
                // without the relations.
                if (r.Check(DAL.DALFExec.ExecuteCmd(DAL.DALMaker.MakeRequest("EVRIVIKReservedCommandCreatePK", clsDataTable))).Error)
                    return r;
                r.Check(DAL.DALFExec.ExecuteCmd(DAL.DALMaker.MakeRequest("EVRIVIKReservedCommandInstallRelations", clsDataTable)));
            }
            return r;
        }
    }
}
