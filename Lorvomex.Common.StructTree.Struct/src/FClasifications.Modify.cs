/*
 * Modifies a stored classification definition and, when its key type, table name, table prefix or
 * dictionary-value setting changes, restructures the classification's database table, its history
 * table, constraints, session cache and view to match. After validation, the stored definition is
 * loaded and checked for permission, and then all work runs inside a TransScope and a lock on
 * shared session data. `_RenameTableConstraints` renames the primary key and foreign keys in the
 * database and in the in-memory DataTable. `_AddMixedColumns` and `_UpdateMixedColumns` add
 * parallel key columns of the opposite key type to the classification and history tables and fill
 * them through update-with-join requests. The scope is completed, and listeners notified, only
 * when every step succeeded.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Data;
using System.Transactions;

using Lorvomex.Common.Defs;
using Lorvomex.Common.DAL;
using System.Collections.Concurrent;

namespace Lorvomex.Common.StructTree.Struct
{
  /// <summary>
  /// Clasa statica contine metode pentru lucrul cu clasificarile
  /// </summary>
  public static partial class FClasifications
  {
    #region Metode publice

    #region Clasificari
    //Splitting se face in doua metoda pentru ca golirea cache-ului trebuie facuta numai pentru metoda ModifyClasification
    private static IResult _ModifyClasification(IClasification clasification)
    {
      // The first validation only checks that the object itself was supplied, so the second
      // validation can read its members without a null object.
      CResult result = EVRIVIKParamsValidator.Validate("Modyfikacja klasyfikacji", new CParamValidator("clasification", clasification));
      if(!result.Success)
        return result;
      // Each required member gets its own validator, named so that a failure names the member; any
      // failure returns before a database request is made.
      result = EVRIVIKParamsValidator.Validate("Modyfikacja definicji klasyfikacji",
        new CParamValidator("clasification.Id.GuidId", clasification.Id.GuidId, null, Guid.Empty),
        new CParamValidator("clasification.ClasificationDef", clasification.ClasificationDef),
        new CParamValidator("clasification.Id.GuidId", clasification.Id.GuidId, null, Guid.Empty),
        new CParamValidator("clasification.Name", clasification.Name, null, String.Empty),
        new CParamValidator("clasification.Description", clasification.Description, null, String.Empty),
        new CParamValidator("clasification.TypeName", clasification.TypeName, null, String.Empty),
        new CParamValidator("clasification.TypeTable", clasification.TypeTable, null, String.Empty)
      );
      if(!result.Success)
        return result;

      try 
      {
        // clasOrigin is the same reference as clasification, so the defaults later written to its
        // TableName and TableNamePrefix are visible to the caller's object too.
        IClasification clasOrigin = clasification;
        IClasification clasOld = null;
        // The stored definition is the baseline for every comparison below; a null result means no
        // stored classification has this Id and is reported as not found.
        result.Check(_GetClasification(clasification.Id, out clasOld));
        if(clasOld==null)
        {
          result.Add(new ClasificationNotFoundException(clasification.Id));
          return result;
        }

        // Permission is checked against the stored Id before the transaction scope is opened, so a
        // refused change touches nothing.
        result.Add(CanChangeClasification(new CIdentifier(clasOld.Id), DataChangeType.Modify));
        if(!result.Success)
          return result;//fail fast

        // scope.Complete is called only at the end and only on success, so every early return
        // below leaves the scope incomplete when it is disposed.
        using(TransScope scope = new TransScope())
        {
          DataTable dtOld = null;
          DataTable dtNew = null;

          // Se obtine structura tabelului clasificat
          string classifiedTableName = _GetClasificationTableName(clasOld.Id);
          // dtOld is the session-cached schema of the classification's data table; when the cache
          // has no table under the standard name it stays null.
          if(SessionData.ClasificationTablesDataSet.Tables.Contains(classifiedTableName))
            dtOld = SessionData.ClasificationTablesDataSet.Tables[classifiedTableName];

          // The last-modified and shadow columns are added to the in-memory schema so the history
          // schema and upgrade commands below see the full table; they are removed again before
          // the definition row is saved.
          result.Check(FDataHistory.InjectLastModifiedColumn(dtOld));
          result.Check(FDataShadow.InjectShadowColumn(dtOld));

          DataTable dtHistoryOld = null;
          if (result.Check(FDataHistory.GetHistoryTableSchema(dtOld, out dtHistoryOld)).Error)
          {
            return result;
          }

          // The history table takes part only when its schema is registered with the DAL and the
          // table is installed; otherwise dtHistoryOld is nulled and every later history step is
          // skipped.
          bool historyTableInstalled = false;
          if (dtHistoryOld != null && DALRegistry.RegisteredEntities.ContainsKey(dtHistoryOld.TableName))
          {
            result.Check(FDALInstaller.IsTableInstalled(dtHistoryOld, null, out historyTableInstalled));
          }
          if (!historyTableInstalled)
            dtHistoryOld = null;

          // The stored definition row is read into a fresh typed table, by GuidId for global
          // identifiers and by IntId otherwise; the code below works on clasdt[0], so it needs the
          // read to return a row.
          DataSetClasifications.ClasificationsDataTable clasdt = new DataSetClasifications.ClasificationsDataTable();
          _AdjustClasificationsDataTable(clasdt);
          if((clasification.Id.Kind & IdentifierKind.Global) != 0)
            result.Add(DALFExec.ExecuteCmd(DALMaker.MakeReadRequest(clasdt, new CCondition(clasdt.GuidColumn, clasification.Id.GuidId))));
          else
            result.Add(DALFExec.ExecuteCmd(DALMaker.MakeReadRequest(clasdt, new CCondition(clasdt.IdColumn, clasification.Id.IntId))));
          if(!result.Success)
            return result;

          // An empty TableName from the caller is replaced by the standard name derived from the
          // stored row's Id, so an empty name counts as that name and not as a rename to an empty
          // name.
          if (String.IsNullOrEmpty(clasOrigin.TableName))
            clasOrigin.TableName = _GetClasificationTableName(clasdt[0].Id);

          // modified covers only the four structural properties; a change of Owner or Description
          // alone just saves the definition row, with no table, cache, trigger or view work.
          bool modified = clasOrigin.UseIntFK != clasOld.UseIntFK
            || clasOrigin.TableName != clasOld.TableName
            || clasOrigin.TableNamePrefix != clasOld.TableNamePrefix
            || clasOrigin.SaveDictValues != clasOld.SaveDictValues;
          // All schema, cache and view changes run while this shared session object is locked, so
          // two modifications can't restructure the cached tables at the same time.
          lock(SessionData.ClasificationsDSinitialized)
          {
            DataTable dtClassified = null;
            // The classified table is the table whose rows the classification elements point to; a
            // false result from the check stops the modification.
            if(!(bool)result.Check(_GetClasifiedTableWithCheck(clasOld, out dtClassified)))
              return result;

            // dtNew keeps a copy of the schema before any change, with the injected columns
            // included; it is later passed with the changed dtOld to replace the cached tables.
            if(modified)
            {
              dtNew = dtOld.Clone();
              // Constraint names are normalized before any rename or key change, because the
              // renames below address constraints by their expected names.
              if(result.Check(_ForceConstraintsGoodNames(clasOld, dtClassified)).Error)
                return result;

              // For one configured product line, history triggers are removed before the table
              // changes and installed again after the cache is refreshed.
              if(FConfig.ConfigurationProductLine == EConfigurationProductLine.Cyvetro
                && result.Check(FDataHistory.UninstallTriggersOnTable(dtOld)).Error)
              {
                return result;
              }
            }

            // Se modifica structura intregii tabele in functie de modificarile permise
            if(clasOrigin.UseIntFK != clasOld.UseIntFK)
            {

              // Switching between integer and guid keys runs inside an upgrading-table scope for
              // dtOld, first the mix step and then the remix step; an error in either returns at
              // once.
              using (FDataHistory.CreateUpgradingTableScope(dtOld, true))
              {
                if (result.Check(_MixClasificationDataTable(clasOld, clasOrigin, dtOld, dtHistoryOld, dtClassified)).Error)
                {
                  return result;
                }
                if (result.Check(_RemixClasificationDataTable(clasOld, clasOrigin, dtOld, dtHistoryOld, dtClassified)).Error)
                {
                  return result;
                }
              }

              // Save FKUseIntegers
              clasdt[0].UseIntFK = clasification.UseIntFK;
              // The stored row takes the new key type and FK column name only after both steps
              // succeeded.
              clasdt[0].FKColumnName = clasification.FKColumnName;
            }
            // Constraints are renamed here only when the table name changes and the key type stays
            // the same.
            if(clasOrigin.TableName != clasOld.TableName || clasOrigin.TableNamePrefix != clasOld.TableNamePrefix)
            {
              // Modificare denumirii si/sau a exposantei
              if(clasOrigin.UseIntFK == clasOld.UseIntFK && clasOrigin.TableName != clasOld.TableName
                && result.Check(_RenameTableConstraints(clasOld, clasOrigin, dtOld, dtClassified)).Error)
              {
                return result;
              }

              // Se redenumeste clasificarea fara exponenta
              DALExtendedPropAttribute ePropOldAttr = dtOld.ExtendedProperties["ExtendedAttribute"] as DALExtendedPropAttribute;
              DALExtendedPropAttribute ePropNewAttr = new DALExtendedPropAttribute();
              string newPrefix = String.Empty;
              // Prefix choice, for example: a new name equal to the standard name with an empty
              // caller prefix takes the default TabPrefix of a new attribute and writes it back to
              // the caller's object; a non-standard name "Items" with prefix "ab" renames the
              // database table to "abItems"; a non-standard name with no prefix renames it
              // unprefixed.
              if(clasOrigin.TableName == _GetClasificationTableName(clasdt[0].Id))
              {
                // S-a modificat numele in numele standard -> trebuie zis, asta ramane definitiv !
                newPrefix = ePropNewAttr.TabPrefix;
                if(String.IsNullOrEmpty(clasOrigin.TableNamePrefix))
                  clasOrigin.TableNamePrefix = newPrefix;
                else
                  newPrefix = clasOrigin.TableNamePrefix;
              }
              else if(!String.IsNullOrEmpty(clasOrigin.TableNamePrefix))
                newPrefix = clasOrigin.TableNamePrefix;

              CDALRequest request = DALMaker.MakeRequest("EVRIVIKReservedCommandRenameTable", dtOld);
              request.Parameters.Add(new DALParameter("newname", DbType.String, newPrefix + clasOrigin.TableName));
              if(result.Check(DALFExec.ExecuteCmd(request)).Error)
                return result;
              // In memory and in the stored row, the name is kept without its prefix, and the
              // prefix is stored separately or set to null when empty.
              dtOld.TableName = clasOrigin.TableName;
              clasdt[0].TableName = clasOrigin.TableName;
              if(String.IsNullOrEmpty(clasOrigin.TableNamePrefix))
                clasdt[0].SetTableNamePrefixNull();
              else
                clasdt[0].TableNamePrefix = clasOrigin.TableNamePrefix;
              // The history table gets the same new prefix; its attribute first copies the old
              // prefix information so the rename request built from it addresses the existing
              // history table.
              DALExtendedPropAttribute ePropNewHistoryAttr = null;
              if(dtHistoryOld != null)
              {
                ePropNewHistoryAttr = dtHistoryOld.ExtendedProperties["ExtendedAttribute"] as DALExtendedPropAttribute;
                if(ePropOldAttr != null && ePropNewHistoryAttr != null)
                {
                  ePropNewHistoryAttr.TablePrefixed = ePropOldAttr.TablePrefixed;
                  ePropNewHistoryAttr.TabPrefix = ePropOldAttr.TabPrefix;
                }

                request = DALMaker.MakeRequest("EVRIVIKReservedCommandRenameTable", dtHistoryOld);
                request.Parameters.Add(new DALParameter("newname", DbType.String, newPrefix + FDataHistory.GetHistoryTableName(dtOld)));
                if(result.Check(DALFExec.ExecuteCmd(request)).Error)
                  return result;
              }
              // After the renames, both attributes are set to the new prefix, or cleared when
              // there is none, so later requests built from these tables name the renamed tables.
              if(String.IsNullOrEmpty(newPrefix))
              {
                ePropOldAttr.TablePrefixed = false;
                ePropOldAttr.TabPrefix = String.Empty;
                if(ePropNewHistoryAttr != null)
                {
                  ePropNewHistoryAttr.TablePrefixed = false;
                  ePropNewHistoryAttr.TabPrefix = String.Empty;
                }
              }
              else
              {
                if(ePropOldAttr != null)
                {
                  ePropOldAttr.TablePrefixed = true;
                  ePropOldAttr.TabPrefix = newPrefix;
                }
                if(ePropNewHistoryAttr != null)
                {
                  ePropNewHistoryAttr.TablePrefixed = true;
                  ePropNewHistoryAttr.TabPrefix = newPrefix;
                }
              }
            }
            // A dimension whose column builder returns two columns has a dictionary-value column
            // as its second column; it is added when saving is switched on and removed when
            // switched off, each only if needed.
            if(clasOrigin.SaveDictValues != clasOld.SaveDictValues)
            {
              bool columnsModified = false;
              DataColumn columnCache = null;
              for(int i = 0; i < clasOrigin.ClasificationDef.DimensionsIds.Count; i++)
              {
                DataColumn[] columns = null;
                bool nullable = true;
                bool isForeignKey = false;
                // The columns are built from the caller's new settings, so their names match the
                // columns that the new setting needs.
                result.CheckAndVerify(_CreateClasificationColumns(clasification.ClasificationDef.DimensionsIds[i], clasification.UseIntFK, clasification.SaveDictValues,
                  out columns, out nullable, out isForeignKey));
                if(columns.Length == 2)
                {
                  if(clasOrigin.SaveDictValues)
                  {
                    if(!dtOld.Columns.Contains(columns[1].ColumnName))
                    {
                      dtOld.Columns.Add(columns[1]);
                      columnsModified = true;
                    }
                  }
                  else
                  {
                    DataColumn column = dtOld.Columns[columns[1].ColumnName];
                    if(column != null)
                    {
                      dtOld.Columns.Remove(column.ColumnName);
                      columnsModified = true;
                    }
                  }
                  // columnCache keeps the dictionary-value column of the first such dimension
                  // only.
                  if(columnCache == null)
                    columnCache = columns[1];
                }
              }
              // The database table is upgraded only when some column was really added or removed;
              // when saving is switched on, the update then sets columnCache to null in every row.
              if(columnsModified)
              {
                // Se salveaza structura in baza de date
                result.CheckAndVerify(DALFExec.ExecuteCmd(DALMaker.MakeRequest("EVRIVIKReservedCommandUpgradeTable", dtOld)));
                if(clasOrigin.SaveDictValues)
                {
                  // Se va pune DBNull ca si valoare in fiecare inregistrare
                  result.CheckAndVerify(DALFExec.ExecuteCmd(new CDALUpdateRequest(dtOld, new IUpdateItem[] { new CUpdateColumn(columnCache, null) })));
                }
              }
            }

            // The injected columns are removed before the definition is saved and the cache
            // replaced, so they don't stay in the cached schema.
            result.Check(FDataHistory.RemoveLastModifiedColumn(dtOld));
            result.Check(FDataShadow.RemoveShadowColumn(dtOld));

            // Save clasification data
            clasdt[0].Owner = clasification.Owner;
            // SaveDictValues is written only when the typed table has that column, because setting
            // a missing column would throw.
            clasdt[0].Description = clasification.Description;
            // apar exceptions in Windows.cs, if (DataSetClasifications.ClasificationsDataTable.SaveDictValuesColumnName not exist)
            if(clasdt.Columns.Contains(clasdt.SaveDictValuesColumn.ColumnName))
              clasdt[0].SaveDictValues = clasification.SaveDictValues;
            result.Check(DALFExec.ExecuteCmd(DALMaker.MakeRequest("EVRIVIKReservedCommandSave", clasdt)));

            // Se face refresh la cache-ul clasificarilor
            if(modified)
            {
              // The cache replacement may leave a different table instance under the standard
              // name, so dtOld is fetched again by that name before triggers and view are rebuilt.
              result.Check(_ReplaceTablesInCache(clasdt[0], dtNew, dtOld));

              // 1) AICI facem sa clasificarea aiba un acelasi nume in momentul in care recream View-ul
              // 2) Din cauza 1) nu mai putem folosi metodele de rename (ele vor functiona gresit).
              // 3) Din cauza 1) -> 2) trebuie sa facem Drop and Create nu numai la View ci si la tabel (pentru ca view-ul are referinte catre nume tabelului)
              classifiedTableName = _GetClasificationTableName(clasOld.Id);
              if(SessionData.ClasificationTablesDataSet.Tables.Contains(classifiedTableName))
                dtOld = SessionData.ClasificationTablesDataSet.Tables[classifiedTableName];

              if (FConfig.ConfigurationProductLine == EConfigurationProductLine.Cyvetro)
              {
                result.Check(FDataHistory.InstallTriggersOnTable(dtOld));
              }

              // Dropam view-ul
              CDALRequest request = DALMaker.MakeRequest("EVRIVIKReservedCommandDropView", dtOld);
              // The view to drop is named from the old definition; the new view is created from
              // the stored Id, which now reads the saved row.
              request.Parameters.Add(new DALParameter("viewName", DbType.String, _GetClasificationViewName(clasOld)));
              if (result.Check(DALFExec.ExecuteCmd(request)).Error)
                return result;

              // Si recream view-ul nou
              result.Check(_CreateViewForClasification(clasOld.Id));
            }
          }

          // Listeners are notified only after a successful modification, once the scope has been
          // marked complete.
          if(result.Success)
          {
            scope.Complete();
            OnClasificationChanged(clasification, DataChangeType.Modify);
          }
        }
      }
      catch(Exception e)
      {
        // An exception is recorded in the result and not rethrown; the scope is then disposed
        // without Complete.
        result.Add(e);
      }

      return result;
    }

    #region _RenameTableConstraints, _UpdateConstraintsForRelatedColumns
    /// <summary>
    /// Renames the constraints of the classification table after a table rename, in the database
    /// and in the in-memory DataTable. Dimension constraints are removed first; the prepared maps
    /// give, per old constraint name, the new name, key column, parent column and parent table. The
    /// primary key is added to the maps with empty columns, and every name-map entry is renamed
    /// with no delete rule. The foreign key to the classified table is renamed separately with a
    /// cascade delete rule, then rebuilt in memory under its new name. Example: table "Colors"
    /// renamed to "Shades" turns PK_Colors into PK_Shades.
    /// </summary>
    private static IResult _RenameTableConstraints(IClasification clasOLD, IClasification clasNew, DataTable clasificationDataTable, DataTable classifiedTable)
    {
      CResult result = new CResult("_RenameTableConstraints");
      List<string> dimsNameToUpdateReferences = null, dimsNameKept = null;
      if (result.Check(_RemoveDimsConstraints(clasNew, clasificationDataTable, clasNew.ClasificationDef.DimensionsIds, false, out dimsNameToUpdateReferences, out dimsNameKept)).Error)
      {
        return result;
      }

      Dictionary<string, string> constraintsNameMap = null;
      Dictionary<string, string> constraintsKeyColumnMap = null,
        constraintsParentColumnMap = null, constraintsParentTableMap = null;
      if (result.Check(_PrepareConstraintNamesMapForRename(clasNew,
        clasOLD.TableName, out constraintsNameMap, out constraintsKeyColumnMap,
        out constraintsParentColumnMap, out constraintsParentTableMap)).Error)
      {
        return result;
      }

      // Se includ cele doua constrangeri : cea primara si cea secundara
      if (constraintsNameMap == null)
        constraintsNameMap = new Dictionary<string, string>();
      if (constraintsKeyColumnMap == null)
        constraintsKeyColumnMap = new Dictionary<string, string>();
      if (constraintsParentColumnMap == null)
        constraintsParentColumnMap = new Dictionary<string, string>();
      if (constraintsParentTableMap == null)
        constraintsParentTableMap = new Dictionary<string, string>();
      // The foreign key to the classified table goes only into the column and table maps and not
      // into constraintsNameMap, so the loop below skips it and the separate request uses these
      // values.
      constraintsKeyColumnMap.Add(_FkName(clasOLD.TableName, classifiedTable), ClasificationElementIdColumnName_);
      constraintsParentTableMap.Add(_FkName(clasOLD.TableName, classifiedTable), DALExec.TableNaming(classifiedTable));
      // The parent column is the classified table's guid column when the new definition has no FK
      // column name, otherwise the named column.
      if (String.IsNullOrEmpty(clasNew.FKColumnName))
        constraintsParentColumnMap.Add(_FkName(clasOLD.TableName, classifiedTable), GuidColName(classifiedTable));
      else
        constraintsParentColumnMap.Add(_FkName(clasOLD.TableName, classifiedTable), classifiedTable.Columns[clasNew.FKColumnName].ColumnName);
      string pkConstraintOldName = String.Format("PK_{0}", clasOLD.TableName), pkConstraintNewName = String.Format("PK_{0}", clasNew.TableName);
      constraintsNameMap.Add(pkConstraintOldName, pkConstraintNewName);
      // The primary key has no key column, parent column or parent table, so empty strings are
      // passed for those parameters.
      constraintsKeyColumnMap.Add(pkConstraintOldName, String.Empty);
      constraintsParentColumnMap.Add(pkConstraintOldName, String.Empty);
      constraintsParentTableMap.Add(pkConstraintOldName, String.Empty);
      foreach (string oldConstraintName in constraintsNameMap.Keys)
      {
        CDALRequest cmdRenameConstraint = DALMaker.MakeRequest("EVRIVIKReservedCommandRenameConstraint", clasificationDataTable);
        cmdRenameConstraint.Parameters.Add(new DALParameter("oldname", DbType.String, oldConstraintName));
        cmdRenameConstraint.Parameters.Add(new DALParameter("newname", DbType.String, constraintsNameMap[oldConstraintName]));
        cmdRenameConstraint.Parameters.Add(new DALParameter("columnname", DbType.String, constraintsKeyColumnMap[oldConstraintName]));
        cmdRenameConstraint.Parameters.Add(new DALParameter("foreigncolumnname", DbType.String, constraintsParentColumnMap[oldConstraintName]));
        cmdRenameConstraint.Parameters.Add(new DALParameter("foreigntablename", DbType.String, constraintsParentTableMap[oldConstraintName]));
        cmdRenameConstraint.Parameters.Add(new DALParameter("deleterule", DbType.Int32, Rule.None));
        if (result.Check(DALFExec.ExecuteCmd(cmdRenameConstraint)).Error)
        {
          return result;
        }
      }

      // Try to rename existing FK connection, if it exists
      CDALRequest cmdRenameConstraint2 = DALMaker.MakeRequest("EVRIVIKReservedCommandRenameConstraint", clasificationDataTable);

      cmdRenameConstraint2.Parameters.Add(new DALParameter("oldname", DbType.String, _FkName(clasOLD.TableName, classifiedTable)));
      cmdRenameConstraint2.Parameters.Add(new DALParameter("newname", DbType.String, _FkName(clasNew.TableName, classifiedTable)));
      cmdRenameConstraint2.Parameters.Add(new DALParameter("columnname", DbType.String, constraintsKeyColumnMap[_FkName(clasOLD.TableName, classifiedTable)]));
      cmdRenameConstraint2.Parameters.Add(new DALParameter("foreigncolumnname", DbType.String, constraintsParentColumnMap[_FkName(clasOLD.TableName, classifiedTable)]));
      cmdRenameConstraint2.Parameters.Add(new DALParameter("foreigntablename", DbType.String, constraintsParentTableMap[_FkName(clasOLD.TableName, classifiedTable)]));
      cmdRenameConstraint2.Parameters.Add(new DALParameter("deleterule", DbType.Int32, Rule.Cascade));
      if (result.Check(DALFExec.ExecuteCmd(cmdRenameConstraint2)).Error)
      {
        return result;
      }

      // The old relation and constraint are removed from the in-memory table before _CreateFk adds
      // them again under the new name, so the DataTable matches the renamed database constraint.
      if (clasificationDataTable.ParentRelations.Contains(_FkName(clasOLD.TableName, classifiedTable)))
      {
        clasificationDataTable.ParentRelations.Remove(_FkName(clasOLD.TableName, classifiedTable));
      }
      if (clasificationDataTable.Constraints.Contains(_FkName(clasOLD.TableName, classifiedTable)))
      {
        clasificationDataTable.Constraints.Remove(_FkName(clasOLD.TableName, classifiedTable));
      }
      _CreateFk(clasNew, clasificationDataTable, clasNew.TableName, classifiedTable);

      // Foreign keys for the dimensions kept by _RemoveDimsConstraints are built again against the
      // new table name.
      if (result.Check(_PrepareFKsForElementRelatedColumns(clasificationDataTable,
        clasNew.TableName, dimsNameKept)).Error)
      {
        return result;
      }

      // The in-memory primary key constraint gets the same new name as the database constraint.
      if (clasificationDataTable.Constraints.Contains(pkConstraintOldName))
      {
        clasificationDataTable.Constraints[pkConstraintOldName].ConstraintName = pkConstraintNewName;
      }

      return result;
    }
    #endregion

    #region _AddMixedColumns, _UpdateMixedColumns, _UpdateMixedColumn
    /// <summary>
    /// Adds the parallel columns used while the key type switches. An old integer-key table gets an
    /// ElementIdGuid column of type Guid, an old guid-key table gets an ElementIdINT column of type
    /// Int32. For each dimension, only the foreign-key columns are kept; they are renamed with a
    /// suffix, and mixedColumnsDict maps each original name to its suffixed name. Example: under
    /// integer keys, dimension column "Color" maps to "Color" plus ClasGuidColumnName. The history
    /// table receives columns with the same names and types, and both tables are then upgraded in
    /// the database.
    /// </summary>
    private static IResult _AddMixedColumns(IClasification clasOLD, DataTable clasificationDataTable, DataTable dtHistory, out DataColumn ClasificationNewElementIdCol, out List<IIdentifier> dimsToUpdate, out Dictionary<string, string> mixedColumnsDict)
    {
      CResult result = new CResult("_AddMixedColumns");
      dimsToUpdate = new List<IIdentifier>();
      mixedColumnsDict = new Dictionary<string, string>();
      ClasificationNewElementIdCol = null;
      // Adaug coloana in care va retine valorile mixate
      if (clasOLD.UseIntFK) // ElementIdGuid (folosita atunci cand tabela nu mai foloseste chei intregi pentru elemente)
        ClasificationNewElementIdCol = new DataColumn("ElementIdGuid", System.Type.GetType("System.Guid"));
      else // ElementIdINT (folosita atunci cand tabela nu mai foloseste chei guids pentru elemente)
        ClasificationNewElementIdCol = new DataColumn("ElementIdINT", System.Type.GetType("System.Int32"));

      clasificationDataTable.Columns.Add(ClasificationNewElementIdCol);

      if (dtHistory != null)
      {
        dtHistory.Columns.Add(new DataColumn(ClasificationNewElementIdCol.ColumnName, ClasificationNewElementIdCol.DataType));
      }

      // Adaug coloanele diferentiate dupa valoarea FKUseIntegers=False
      List<string> cols = new List<string>();
      for (int i = 0; i < clasOLD.ClasificationDef.DimensionsIds.Count; i++)
      {
        DataColumn col = null;
        bool nullable = true;
        bool isForeignKey = false;
        // Passing !clasOLD.UseIntFK builds each dimension column in the target key type, so its
        // data type matches the values copied in later.
        result.Add(_CreateClasificationColumn(clasOLD.ClasificationDef.DimensionsIds[i], !clasOLD.UseIntFK, out col, out nullable, out isForeignKey));
        if (!result.Success)
          return result;
        if (isForeignKey)
        {
          if (clasOLD.UseIntFK)
          {
            mixedColumnsDict.Add(col.ColumnName, col.ColumnName + ClasGuidColumnName);
            col.ColumnName += ClasGuidColumnName;
          }
          else
          {
            mixedColumnsDict.Add(col.ColumnName, col.ColumnName + "INT");
            col.ColumnName += "INT";
          }
          clasificationDataTable.Columns.Add(col);
          if (dtHistory != null)
          {
            // Only the name and data type are copied to the history table, so both tables can be
            // filled by the same update helpers.
            dtHistory.Columns.Add(new DataColumn(col.ColumnName, col.DataType));
          }
          dimsToUpdate.Add(clasOLD.ClasificationDef.DimensionsIds[i]);
          cols.Add(col.ColumnName);
        }
      }

      // Salveaza modificarile - Persistenta
      if (result.Check(DALFExec.ExecuteCmd(DALMaker.MakeRequest("EVRIVIKReservedCommandUpgradeTable", clasificationDataTable))).Error)
      {
        return result;
      }
      if (dtHistory != null)
      {
        result.Check(DALFExec.ExecuteCmd(DALMaker.MakeRequest("EVRIVIKReservedCommandUpgradeTable", dtHistory)));
      }

      return result;
    }

    /// <summary>
    /// Fills the columns added by _AddMixedColumns, first the element-id column and then each
    /// dimension column, in the classification table and then in the history table. The history
    /// table is filled with the same column names, which _AddMixedColumns added to both tables. The
    /// first failed update stops the whole fill.
    /// </summary>
    private static IResult _UpdateMixedColumns(IClasification clasOLD, IClasification clasNew, DataTable clasificationDataTable, DataTable dtHistory, DataTable classifiedTable, DataTable elemsDt, DataColumn ClasificationNewElementIdCol, Dictionary<string, string> mixedColumnsDict)
    {
      CResult result = new CResult("_UpdateMixedColumns");

      if (result.Check(_UpdateMixedElementIdColumn(clasOLD, clasNew, clasificationDataTable, ClasificationNewElementIdCol.ColumnName, classifiedTable)).Error)
      {
        return result;
      }
      if (dtHistory != null)
      {
        if (result.Check(_UpdateMixedElementIdColumn(clasOLD, clasNew, dtHistory, ClasificationNewElementIdCol.ColumnName, classifiedTable)).Error)
        {
          return result;
        }
      }

      foreach (string oldColumnName in mixedColumnsDict.Keys)
      {
        string newColumnName = mixedColumnsDict[oldColumnName];
        if (result.Check(_UpdateMixedColumn(clasOLD, clasificationDataTable, oldColumnName, newColumnName, elemsDt)).Error)
        {
          return result;
        }
        if (dtHistory != null)
        {
          if (result.Check(_UpdateMixedColumn(clasOLD, dtHistory, oldColumnName, newColumnName, elemsDt)).Error)
          {
            return result;
          }
        }
      }

      return result;
    }

    /// <summary>
    /// Fills the new element-id column by an update joined to the classified table. Integer to
    /// guid: the column takes the classified table's guid column, or the new FK column when one is
    /// named, joined where ClasificationElementId equals the old FK column. Guid to integer: it
    /// takes the new FK column, joined on the guid column when the old definition names no FK
    /// column, otherwise on that old FK column.
    /// </summary>
    private static IDALResult _UpdateMixedElementIdColumn(IClasification clasOLD, IClasification clasNew, DataTable table, string columnName, DataTable classifiedTable)
    {
      IResultColumn[] selCols = DALMaker.MakeSelectItems(new DataTable[] { table, classifiedTable });
      IUpdateItem updItem = null;
      IJoinCriteria jCrit = null;

      if (clasOLD.UseIntFK)
      {
        if (String.IsNullOrEmpty(clasNew.FKColumnName))
          updItem = new CUpdateColumn(table.Columns[columnName], classifiedTable.Columns[GuidColName(classifiedTable)]);
        else
          updItem = new CUpdateColumn(table.Columns[columnName], classifiedTable.Columns[clasNew.FKColumnName]);
        // Update Database
        jCrit = new CJoinCriteria(table.Columns[ClasificationElementIdColumnName_], classifiedTable.Columns[clasOLD.FKColumnName]);
      }
      else
      {
        updItem = new CUpdateColumn(table.Columns[columnName], classifiedTable.Columns[clasNew.FKColumnName]);
        // Update Database
        if (String.IsNullOrEmpty(clasOLD.FKColumnName))
          jCrit = new CJoinCriteria(table.Columns[ClasificationElementIdColumnName_], classifiedTable.Columns[GuidColName(classifiedTable)]);
        else
          jCrit = new CJoinCriteria(table.Columns[ClasificationElementIdColumnName_], classifiedTable.Columns[clasOLD.FKColumnName]);
      }

      return DALFExec.ExecuteCmd(new CDALUpdateRequest(table, new IUpdateItem[] { updItem }, selCols, new IJoinCriteria[] { jCrit }));
    }
    /// <summary>
    /// Fills one new dimension column by an update joined to the elements table. Integer to guid:
    /// it takes the element's guid where the old column equals the element's primary key. Guid to
    /// integer: it takes the primary key where the old column equals the element's guid. Only the
    /// first primary key column is used, so elemsDt needs a single-column primary key.
    /// </summary>
    private static IDALResult _UpdateMixedColumn(IClasification clasOLD, DataTable table,
      string oldColumnName, string newColumnName, DataTable elemsDt)
    {
      IResultColumn[] selCols = DALMaker.MakeSelectItems(new DataTable[] { table, elemsDt });
      IUpdateItem updItem = null;
      IJoinCriteria jCrit = null;

      if (clasOLD.UseIntFK)
      {
        updItem = new CUpdateColumn(table.Columns[newColumnName], elemsDt.Columns[GuidColName(elemsDt)]);
        // Update Database
        jCrit = new CJoinCriteria(table.Columns[oldColumnName], elemsDt.PrimaryKey[0]);
      }
      else
      {
        updItem = new CUpdateColumn(table.Columns[newColumnName], elemsDt.PrimaryKey[0]);
        // Update Database
        jCrit = new CJoinCriteria(table.Columns[oldColumnName], elemsDt.Columns[GuidColName(elemsDt)]);
      }

      return DALFExec.ExecuteCmd(new CDALUpdateRequest(table, new IUpdateItem[] { updItem }, selCols, new IJoinCriteria[] { jCrit }));
    }
    #endregion
    #endregion
    #endregion
  }
}
