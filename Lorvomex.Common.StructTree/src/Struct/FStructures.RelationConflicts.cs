/*
 * Translates client search criteria on structure relation types and structure relations into DAL
 * conditions, then runs them to fetch matching objects or just their Id/Guid pairs. Each public
 * Get...SimilarObjects method passes every criterion through the matching Translate...Condition
 * method. That method renames field aliases, splits a dotted name into a table prefix and a
 * column, and recurses into nested groups. The resulting condition list goes into a DAL request
 * built either here or by a private reader builder that adds its own joins. Relation type
 * translation can also register joins in the table set it is given. Exceptions raised inside the
 * firm-logged-on state lock are caught and added to the returned result.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Linq;
using System.Transactions;
using Lorvomex.Common.Application;
using Lorvomex.Common.Conflicts;
using Lorvomex.Common.DAL;
using Lorvomex.Common.StructTree.Struct;
using Lorvomex.Common.Defs;
using Lorvomex.Common.Criteria;

namespace Lorvomex.Common.StructTree.Struct {
  public static partial class FStructures
  {
    #region F-cja TranslateConditions
    /// <summary>
    /// F-cja tlumaczy warunki kryteriow wyszukiwania na warunki DAL
    /// </summary>
    /// <param name="critCondition">Warunki kryteriow rozumiane przez klienta</param>
    /// <param name="dalCondition">Tablica warunkow, ktore sa rozumiane przez DAL</param>
    /// <param name="tables">Tablice ze strukturami (macieirzystymi i innymi jak zwracane przez GetAllStructures)</param>
    /// <param name="withNested">Okresla czy wykonujemy tylko glowny warunek czy rownie zagniezdzone juz tez (uzywane rekurencyjnie)</param>
    /// <returns></returns>
    public static IResult TranslateStructRTCondition(CriterionCondition critCondition, out CCondition dalCondition, StructureRTDataTable tables, bool withNested)
    {
      // Cleared first so a failed validation returns with no condition.
      dalCondition = null;
      // Both the criterion and the table set are required; on failure the method returns before
      // taking the lock.
      CResult res = EVRIVIKParamsValidator.Validate("TranslateStructRTConditions",
        new CParamValidator("critCondition", critCondition, null),
        new CParamValidator("tables", tables, null)
      );
      if (!res.Success)
        return res;
      try
      {
        using (FApplication.AcquireStateLockIf(ApplicationState.FirmLoggedOn))
        {
          // A null FieldName becomes an empty string, which splits into zero parts and is
          // therefore handled as a group of nested conditions.
          string fldName = string.Empty;
          if (critCondition.FieldName != null)
            fldName = critCondition.FieldName;
          // Aliases offered by GetStructRTCriterionConditionFields are turned into real column
          // names before splitting; without this, "Id.GuidId" would split into a prefix "Id" and
          // the column "GuidId".
          if (fldName == "Id.GuidId")
            fldName = "Guid";
          if(fldName == "StructureId")
            fldName = "StructureGuid";
          if (fldName == "RelationTypeId")
            fldName = "RelationTypeGuid";

          // The split keeps at most two parts and drops empty pieces: "Structure.Name" gives
          // ["Structure","Name"], "A.B.C" gives ["A","B.C"], and both "" and "." give zero parts.
          string[] fldNameParts = fldName.Split(new string[] { "." }, 2, StringSplitOptions.RemoveEmptyEntries);
          switch (fldNameParts.Length)
          {
            case 0: //czyste niestestowane
              {
                // A group is built only when withNested is true and at least one child exists;
                // otherwise dalCondition stays null and the error below is reported. Children are
                // translated with withNested true, so deeper groups work, and the first failing
                // child aborts the whole translation.
                if (withNested && critCondition.Conditions != null && critCondition.Conditions.Count > 0)
                {
                  dalCondition = new CCondition(critCondition.Logic);
                  //najpierw robimy tak jak dla kryterium glownego
                  foreach (CriterionCondition critNested in critCondition.Conditions)
                  {
                    CCondition dalCondNested;
                    if (!res.Check(TranslateStructRTCondition(critNested, out dalCondNested, tables, true)))
                      return res;
                    dalCondition.Conditions.Add(dalCondNested);
                  }
                }
              }
              break;

            case 1: //czyste warunki (tak jak dla Structure)
              {
                string colName = fldNameParts[0];
                // Only a column that exists in StructureRelationTypes is accepted, and the
                // criterion's DALOperator and DALValue are applied to it; an unknown name leaves
                // the condition null.
                if (tables.StructureRelationTypes.Columns.Contains(colName))
                {
                  DataColumn dataCol = tables.StructureRelationTypes.Columns[colName];
                  dalCondition = new CCondition(critCondition.Logic, dataCol, critCondition.DALOperator, critCondition.DALValue);
                }
              }
              break;

            case 2: //sprawdzenie warunkow zewnetrznych
              {
                // The new criterion carries only the part after the prefix, so "Structure.Name" is
                // translated as "Name" against the structure tables; the caller's criterion keeps
                // its full field name.
                CriterionCondition critExtern = new CriterionCondition(critCondition);
                critExtern.FieldName = fldNameParts[1];
                string subCol = fldNameParts[0];

                switch (subCol)
                {
                  case "Structure": //relacja do elementu struktury
                    {
                      // Nested groups are not expanded on the joined table (withNested false), and
                      // the translated condition is written straight into dalCondition.
                      if (!res.Check(TranslateStructCondition(critExtern, out dalCondition, tables.Structures, false)))
                        return res;


                      //czy trzeba dolaczenie tabeli do join list
                      if (!tables.Joins.ContainsKey(subCol) && critExtern.DALOperator != SSOperationType.None)
                        tables.Joins.Add(subCol, new CJoinCriteria(tables.StructureRelationTypes.StructureGuidColumn, tables.Structures.Structures.GuidColumn, SSJoinType.LeftOuter, null));

                    }
                    // The join is keyed by prefix, so several conditions on "Structure" add it
                    // once, and a condition whose operator is None adds no join; the left outer
                    // join keeps relation type rows that have no matching structure.
                    break;

                  // Same pattern as "Structure", but the remainder is translated by FRelations
                  // against the relation tables and joined through RelationTypeGuid.
                  case "RelationType": //relacja do elementu struktury
                    {
                      if (!res.Check(FRelations.TranslateRelationTypeCondition(critExtern, out dalCondition, tables.Relations, false)))
                        return res;

                      //czy trzeba dolaczenie tabeli do join list
                      if (!tables.Joins.ContainsKey(subCol) && critExtern.DALOperator != SSOperationType.None)
                        tables.Joins.Add(subCol, new CJoinCriteria(tables.StructureRelationTypes.RelationTypeGuidColumn, tables.Relations.RelationType.GuidColumn, SSJoinType.LeftOuter, null));

                    }
                    break;
                }
              }
              break;
          }
          //test
          if (dalCondition == null)
          {
            if (critCondition.FieldName != null)
              res.Add(new DALException("Nie udało się utworzyć warunku DAL dla pola {0}", critCondition.FieldName));
            else
              res.Add(new DALException("Nie udało się utworzyć warunku DAL"));
          }
        }
      }
      catch (Exception err)
      {
        res.Add(err);
      }
      return res;
    }
    #endregion

    #region GetStructures
    /// <summary>
    /// Returns whole relation type objects that match the translated criteria.
    /// </summary>
    public static IResult GetStructRTSimilarObjects(IEnumerable<CriterionCondition> conditions, out IList<IIdentifiable> similarObjects)
    {
      similarObjects = null;
      CResult res = CResult.New("GetStructRTSimilarObjects");
      if (!res.Check(Initialize()))
        return res;
      try
      {
        using (FApplication.AcquireStateLockIf(ApplicationState.FirmLoggedOn))
        {
          // The session's table set is used, so joins registered during translation are kept
          // there.
          StructureRTDataTable strTable = SessionData.StructureRTDataTable;
          List<ICondition> ourCond = new List<ICondition>();
          foreach (CriterionCondition critIter in conditions)
          {
            CCondition tempCond;
            // A single criterion that cannot be translated stops the search with similarObjects
            // still null.
            if (!res.Check(TranslateStructRTCondition(critIter, out tempCond, strTable, true)))
              return res;
            ourCond.Add(tempCond);
          }
          // With no relation type table, the method returns before querying and similarObjects
          // stays null.
          if (strTable.StructureRelationTypes == null)
            return res;

          DREnumerable<CStructureRelationType> dr;
          // -1 passes no row limit, because the reader builder applies a limit only when it is
          // positive.
          res.Check(_GetStructureRelationTypes(out dr, -1, ourCond));
          if (!res.Success)
            return res;

          similarObjects = new List<IIdentifiable>();
          // Disposing the enumerable after the loop releases the reader even if adding an item
          // throws.
          using (dr)
          {
            foreach (CStructureRelationType iter in dr)
              similarObjects.Add(iter);
          }
        }
      }
      catch (Exception err)
      {
        res.Add(err);
      }
      return res;

    }

    /// <summary>
    /// Same translation as GetStructRTSimilarObjects, but only the Id and Guid columns are queried
    /// and returned as identifiers.
    /// </summary>
    public static IResult GetStructRTSimilarObjectsId(IEnumerable<CriterionCondition> conditions, out IList<IIdentifier> similarObjects)
    {
      similarObjects = null;
      CResult res = CResult.New("GetStructRTSimilarObjectsId");
      if (!res.Check(Initialize()))
        return res;
      try
      {
        using (FApplication.AcquireStateLockIf(ApplicationState.FirmLoggedOn))
        {
          StructureRTDataTable strTable = SessionData.StructureRTDataTable;
          List<ICondition> ourCond = new List<ICondition>();
          foreach (CriterionCondition critIter in conditions)
          {
            CCondition tempCond;
            if (!res.Check(TranslateStructRTCondition(critIter, out tempCond, strTable, true)))
              return res;
            ourCond.Add(tempCond);
          }
          if (strTable.StructureRelationTypes == null)
            return res;

          // The registered joins decide the request form: with none, a plain request on the
          // relation type table; otherwise the table argument is null and the join list supplies
          // the tables.
          List<IJoinCriteria> joins = strTable.GetJoins();
          CDALRequest req;

          if (joins.Count == 0)
            req = new CDALRequest(strTable.StructureRelationTypes,
              CDALRequest.GetResCols(new object[] { strTable.StructureRelationTypes.IdColumn, strTable.StructureRelationTypes.GuidColumn }),
              ourCond, null, null, null, ResultSetModifiers.DataReader);
          else
            req = new CDALRequest(null, null,
              CDALRequest.GetResCols(new object[] { strTable.StructureRelationTypes.IdColumn, strTable.StructureRelationTypes.GuidColumn }),
              joins, ourCond, null, null, null, ResultSetModifiers.DataReader);


          IDALResult dalRes = DALFExec.ExecuteCmd(req);
          if (!res.Check(dalRes))
            return res;

          similarObjects = new List<IIdentifier>();
          DALDataReader drX = dalRes.DataReader;
          try
          {
            while (drX.Read())
            {
              // Columns are read by the names "Id" and "Guid", matching the two result columns
              // requested above.
              CIdentifier gid = new CIdentifier(drX.GetInt32(drX.GetOrdinal("Id")), drX.GetGuid(drX.GetOrdinal("Guid")));
              similarObjects.Add(gid);
            }
          }
          finally
          {
            // Closing in finally releases the reader even when a read or a type conversion throws.
            drX.Close();
          }
        }
      }
      catch (Exception err)
      {
        res.Add(err);
      }
      return res;

    }

    //private
    private static IResult _GetStructureRelationTypes(out DREnumerable<CStructureRelationType> dr, int maxRowCounts, ICollection<ICondition> conditions)
    {
      // dr stays null when building the reader fails, so callers must check the result before
      // using it.
      dr = null;
      DALDataReader dreader = null;

      // No extra result columns, joins or ordering are added for a plain relation type read.
      IResult res = _GetStructRTReader(out dreader, maxRowCounts, null, null, conditions, null);
      if (res.Success)
        dr = new DREnumerable<CStructureRelationType>(dreader);
      return res;
    }

    /// <summary>
    /// Builds the relation type query from all StructureRelationTypes columns plus two left outer
    /// joins, to relation types and to structures, so conditions on either joined table can be
    /// resolved. Caller-supplied joins, conditions and ordering are appended after these.
    /// </summary>
    private static IResult _GetStructRTReader(out DALDataReader dr, int maxRowsCount, IEnumerable<IResultColumn> xtraResultColumns, IEnumerable<IJoinCriteria> xtraJoins, IEnumerable<ICondition> xtraConditions, IEnumerable<IOrderedCol> xtraOrderedCols)
    {
      dr = null;
      CResult res = new CResult(Resources.FStructures_GetStructuresReader);

      DataSetStruct ds = new DataSetStruct();
      StructureRTDataTable strTable = SessionData.StructureRTDataTable;

      List<IResultColumn> resCol = CDALRequest.GetResCols(true, strTable.StructureRelationTypes);
      List<IOrderedCol> ordCol = new List<IOrderedCol>();
      List<ICondition> condList = new List<ICondition>();
      List<IJoinCriteria> joins = new List<IJoinCriteria>();
      {
        //joins
        joins.Add(new CJoinCriteria(strTable.StructureRelationTypes.RelationTypeGuidColumn, strTable.Relations.RelationType.GuidColumn, SSJoinType.LeftOuter, null));

        joins.Add(new CJoinCriteria(strTable.StructureRelationTypes.StructureGuidColumn, strTable.Structures.Structures.GuidColumn, SSJoinType.LeftOuter, null));
      }

      foreach (ICondition iter in xtraConditions)
        condList.Add(iter);
      if (xtraJoins != null)
        joins.AddRange(xtraJoins);
      if (xtraOrderedCols != null)
        ordCol.AddRange(xtraOrderedCols);

      CDALRequest req = new CDALRequest(null, null, resCol, joins, condList, ordCol, null, null, ResultSetModifiers.DataReader);
      // For example, 10 limits the reader to 10 rows, while 0 or -1 leaves the request unlimited.
      if (maxRowsCount > 0)
        req.RowsToRetrieve = maxRowsCount;

      IDALResult dalizx = DALFExec.ExecuteCmd(req);
      res.Check(dalizx);

      // The reader is handed out only on success, and the caller then owns it and must close or
      // dispose it.
      if (res.Success)
        dr = dalizx.DataReader;
      return res;
    }


    /// <summary>
    /// Reads a single relation type by identifier, returning null in iStructRT when nothing
    /// matches.
    /// </summary>
    private static IResult _GetStructRT(IIdentifier id, out IIdentifiable iStructRT)
    {
      iStructRT = null;
      // When validation fails, an info message explaining the missing identifier is added to the
      // result.
      CResult res = EVRIVIKParamsValidator.Validate(Resources.FStructures_GetStructure,
        new CParamValidator("id", id, null)
        );
      if (!res.Success)
      {
        res.AddInfo("Nie można odczytać typu relacji struktury gdyż nie określono jego identyfikatora");
        return res;
      }
      res.Check(Initialize());
      if (!res.Success)
      {
        res.AddInfo("Nie można odczytać typu relacji struktury gdyż serwis struktur nie jest zainicjowany");
        return res;
      }
      try
      {
        using (FApplication.AcquireStateLockIf(ApplicationState.FirmLoggedOn))
        {
          //tworzymy warunek
          StructureRTDataTable strTable = SessionData.StructureRTDataTable;
          List<ICondition> condition = new List<ICondition>();
          // The condition is built from the identifier against both the Id and Guid columns of the
          // relation type table.
          condition.Add(DALMaker.MakeIdentifierCondition(id, strTable.StructureRelationTypes.IdColumn, strTable.StructureRelationTypes.GuidColumn));
          //wykonujemy odczyt
          DREnumerable<CStructureRelationType> dr;
          res.Add(_GetStructureRelationTypes(out dr, -1, condition));
          if (res.Success && dr != null)
          {//konwertujemy do interfejsu
            using (dr)
            {
              // Only the first row is taken; leaving the loop early still disposes the enumerable.
              // With no rows, iStructRT stays null.
              foreach (CStructureRelationType iStrRelInstance in dr)
              {
                iStructRT = iStrRelInstance;
                break; //wiecej nie obslugujemy
              }
            }
          }

        }
      }
      catch (Exception err)
      {
        res.Add(err);
        // The exception itself stays in the result, and this message points readers to it.
        res.AddInfo("Nie można odczytać typu relacji struktury z powodu nieoczekiwanego wyjątku. Szczegóły problemu znajdują się w kolekcji wyjątków.");
      }
      return res;
    }
    #endregion
    #region Struct

    /// <summary>
    /// Structure relation counterpart of TranslateStructRTCondition: the same alias, split and
    /// group rules, but columns are looked up in StructureRelations, and only "Id.GuidId" and
    /// "RelationTypeId" are renamed.
    /// </summary>
    public static IResult TranslateStructRelCondition(CriterionCondition critCondition, out CCondition dalCondition, StructureRelDataTable tables, bool withNested)
    {
      dalCondition = null;
      CResult res = EVRIVIKParamsValidator.Validate("TranslateStructRelConditions",
        new CParamValidator("critCondition", critCondition, null),
        new CParamValidator("tables", tables, null)
      );
      if (!res.Success)
        return res;
      try
      {
        using (FApplication.AcquireStateLockIf(ApplicationState.FirmLoggedOn))
        {
          string fldName = string.Empty;
          if (critCondition.FieldName != null)
            fldName = critCondition.FieldName;
          if (fldName == "Id.GuidId")
            fldName = "Guid";

          if (fldName == "RelationTypeId")
            fldName = "RelationTypeGuid";

          // Splits the same way: "StructureGuid" gives one part, and null or empty names give zero
          // parts and are treated as groups.
          string[] fldNameParts = fldName.Split(new string[] { "." }, 2, StringSplitOptions.RemoveEmptyEntries);
          switch (fldNameParts.Length)
          {
            case 0: //czyste niestestowane
              {
                // A group needs withNested true and at least one child; each child is translated
                // recursively, and the first failure aborts.
                if (withNested && critCondition.Conditions != null && critCondition.Conditions.Count > 0)
                {
                  dalCondition = new CCondition(critCondition.Logic);
                  //najpierw robimy tak jak dla kryterium glownego
                  foreach (CriterionCondition critNested in critCondition.Conditions)
                  {
                    CCondition dalCondNested;
                    if (!res.Check(TranslateStructRelCondition(critNested, out dalCondNested, tables, true)))
                      return res;
                    dalCondition.Conditions.Add(dalCondNested);
                  }
                }
              }
              break;

            case 1: //czyste warunki (tak jak dla Structure)
              {
                string colName = fldNameParts[0];
                // Plain names from GetStructRelCriterionConditionFields, such as "StructureGuid",
                // are used directly here if the column exists.
                if (tables.StructureRelations.Columns.Contains(colName))
                {
                  DataColumn dataCol = tables.StructureRelations.Columns[colName];
                  dalCondition = new CCondition(critCondition.Logic, dataCol, critCondition.DALOperator, critCondition.DALValue);
                }
              }
              break;

            case 2: //sprawdzenie warunkow zewnetrznych
              break;
          }
          //test
          if (dalCondition == null)
          {
            if (critCondition.FieldName != null)
              res.Add(new DALException("Nie udało się utworzyć warunku DAL dla pola {0}", critCondition.FieldName));
            else
              res.Add(new DALException("Nie udało się utworzyć warunku DAL"));
          }
        }
      }
      catch (Exception err)
      {
        res.Add(err);
      }
      return res;
    }
    #endregion
    #region GetStructRel
    /// <summary>
    /// Returns whole structure relation objects matching the translated criteria.
    /// </summary>
    public static IResult GetStructRelSimilarObjects(IEnumerable<CriterionCondition> conditions, out IList<IIdentifiable> similarObjects)
    {
      similarObjects = null;
      CResult res = CResult.New("GetStructRelSimilarObjects");
      if (!res.Check(Initialize()))
        return res;
      try
      {
        using (FApplication.AcquireStateLockIf(ApplicationState.FirmLoggedOn))
        {
          // A table set is created for each call, so nothing registered in it during translation
          // outlives the call.
          StructureRelDataTable strTable = new StructureRelDataTable();
          List<ICondition> ourCond = new List<ICondition>();
          foreach (CriterionCondition critIter in conditions)
          {
            CCondition tempCond;
            // A criterion that fails to translate ends the call with similarObjects still null.
            if (!res.Check(TranslateStructRelCondition(critIter, out tempCond, strTable, true)))
              return res;
            ourCond.Add(tempCond);
          }
          if (strTable.StructureRelations == null)
            return res;

          DREnumerable<CStructureRelation> dr;
          // -1 requests no row limit.
          res.Check(_GetStructureRelations(out dr, -1, ourCond));
          if (!res.Success)
            return res;

          similarObjects = new List<IIdentifiable>();
          // The enumerable is disposed after the loop, releasing its reader.
          using (dr)
          {
            foreach (CStructureRelation iter in dr)
              similarObjects.Add(iter);
          }
        }
      }
      catch (Exception err)
      {
        res.Add(err);
      }
      return res;

    }

    /// <summary>
    /// Id/Guid-only counterpart of GetStructRelSimilarObjects, built on the fresh table set.
    /// </summary>
    public static IResult GetStructRelSimilarObjectsId(IEnumerable<CriterionCondition> conditions, out IList<IIdentifier> similarObjects)
    {
      similarObjects = null;
      CResult res = CResult.New("GetStructRelSimilarObjectsId");
      if (!res.Check(Initialize()))
        return res;
      try
      {
        using (FApplication.AcquireStateLockIf(ApplicationState.FirmLoggedOn))
        {
          StructureRelDataTable strTable = new StructureRelDataTable();
          List<ICondition> ourCond = new List<ICondition>();
          foreach (CriterionCondition critIter in conditions)
          {
            CCondition tempCond;
            if (!res.Check(TranslateStructRelCondition(critIter, out tempCond, strTable, true)))
              return res;
            ourCond.Add(tempCond);
          }
          if (strTable.StructureRelations == null)
            return res;

          List<IJoinCriteria> joins = strTable.GetJoins();
          CDALRequest req;

          // Without joins the request targets StructureRelations directly; otherwise the join list
          // supplies the tables.
          if (joins.Count == 0)
            req = new CDALRequest(strTable.StructureRelations,
              CDALRequest.GetResCols(new object[] { strTable.StructureRelations.IdColumn, strTable.StructureRelations.GuidColumn }),
              ourCond, null, null, null, ResultSetModifiers.DataReader);
          else
            req = new CDALRequest(null, null,
              CDALRequest.GetResCols(new object[] { strTable.StructureRelations.IdColumn, strTable.StructureRelations.GuidColumn }),
              joins, ourCond, null, null, null, ResultSetModifiers.DataReader);


          IDALResult dalRes = DALFExec.ExecuteCmd(req);
          if (!res.Check(dalRes))
            return res;

          similarObjects = new List<IIdentifier>();
          DALDataReader drX = dalRes.DataReader;
          try
          {
            while (drX.Read())
            {
              // Reads the "Id" and "Guid" columns requested above into an identifier.
              CIdentifier gid = new CIdentifier(drX.GetInt32(drX.GetOrdinal("Id")), drX.GetGuid(drX.GetOrdinal("Guid")));
              similarObjects.Add(gid);
            }
          }
          finally
          {
            // Closing in finally releases the reader even if a read throws.
            drX.Close();
          }
        }
      }
      catch (Exception err)
      {
        res.Add(err);
      }
      return res;

    }
    #endregion

    #region F-cja GetCriterionConditionFields
    /// <summary>
    /// F-cja zwraca pola ktore mozna uzyc w warunkach kryteriow skojarzonych z obiektami klasy CStructureData
    /// </summary>
    /// <param name="fields"></param>
    /// <returns></returns>
    public static IResult GetStructRTCriterionConditionFields(out ICollection<CriterionConditionField> fields)
    {
      // The field list is fixed. "Id.GuidId", "StructureId" and "RelationTypeId" are the aliases
      // TranslateStructRTCondition renames to Guid columns, while "RelationType.Name" and
      // "Structure.Name" take its joined-table path.
      CResult res = CResult.New("GetStructRTCriterionConditionFields");
      fields = null;
      try
      {
        using (FApplication.AcquireStateLockIf(ApplicationState.FirmLoggedOn))
        {
          // If taking the lock throws, fields stays null and the error is returned in the result.
          fields = new CriterionConditionField[]
          {         
            new CriterionConditionField("Id.GuidId", typeof(Guid), "Identyfikator globalny"),
            new CriterionConditionField("StructureId", typeof(Guid), "Identyfikator struktury"),
            new CriterionConditionField("RelationTypeId", typeof(Guid), "Identyfikator typu relacji"),

            new CriterionConditionField("RelationType.Name", typeof(string), "Nazwa typu relacji"),
            new CriterionConditionField("Structure.Name", typeof(string), "Nazwa struktury")
          };
        }
      }
      catch (Exception err)
      {
        res.Add(err);
      }
      return res;
    }
    #endregion

    #region F-cja GetAllStructures
    //public
    public static IResult GetStructRelCriterionConditionFields(out ICollection<CriterionConditionField> fields)
    {
      // "Id.GuidId" is renamed to Guid by TranslateStructRelCondition, and the other two names are
      // used as StructureRelations column names as they stand.
      CResult res = CResult.New("GetStructRelCriterionConditionFields");
      fields = null;
      try
      {
        using (FApplication.AcquireStateLockIf(ApplicationState.FirmLoggedOn))
        {
          fields = new CriterionConditionField[]
          {         
            new CriterionConditionField("Id.GuidId", typeof(Guid), "Identyfikator globalny"),
            new CriterionConditionField("StructureGuid", typeof(Guid), "Identyfikator struktury"),            
            new CriterionConditionField("ElementRelationsGuid", typeof(Guid), "Identyfikator relacji elementów")            
          };
        }
      }
      catch (Exception err)
      {
        res.Add(err);
      }
      return res;
    }
    #endregion

    #region F-cja GetAllStructures
    //private
    private static IResult _GetStructureRelations(out DREnumerable<CStructureRelation> dr, int maxRowCounts, ICollection<ICondition> conditions)
    {
      // dr stays null when the reader cannot be built.
      dr = null;
      DALDataReader dreader = null;

      IResult res = _GetStructRelReader(out dreader, maxRowCounts, null, null, conditions, null);
      // The reader is wrapped only on success, and the enumerable then owns it.
      if (res.Success)
        dr = new DREnumerable<CStructureRelation>(dreader, true, DREnumerable<CStructureRelation>.DefaultBufferSize);
      return res;
    }

    #endregion
  }
}
