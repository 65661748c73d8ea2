/*
 * Removes relations, and optionally relation types, from a hierarchy structure, and reads the
 * elements that belong to a structure. Each public method follows the same sequence: validate the
 * parameters, call Initialize, and (for removals) ask CanChangeStruct whether a Delete change is
 * allowed. It then does its database work inside the application state lock, and any exception
 * becomes part of the returned result. The removal methods build a join read over the
 * structure-relation, structure, element-relation and relation-type tables. They merge the rows
 * found into a typed StructureRelations table, mark each row for deletion and send the table to
 * the EVRIVIKReservedCommandSave command. The relation-type methods run the relation removal and
 * the type removal inside one transaction scope.
 */
using System;
using System.Collections.Generic;
using Lorvomex.Common.Application;
using Lorvomex.Common.DAL;
using Lorvomex.Common.Defs;

namespace Lorvomex.Common.StructTree.Struct
{
  public static partial class FStructures
  {
    /// <summary>
    /// Funkcja usuwa wszystkie relacje dla określonego elementu w systemie zarządzania hierarchią
    /// </summary>
    /// <param name="structureId">Identyfikator struktury dla której mają zostać usunięte wszystkie relacje dla określonego elementu</param>
    /// <param name="elementIds">Identyfikatory elementów dla których mają zostać usunięte relacje</param>
    /// <param name="relationTypeId">Identyfikator typu relacji</param>
    /// <returns>Rezultat powodzenia/niepowodzenia wykonania procedury</returns>
    public static IResult RemoveAllRelationsByElements
    (
      IIdentifier structureId,
      IEnumerable<IIdentifier> elementIds,
      IIdentifier relationTypeId
    )
    {
      // Every parameter is validated, not only structureId, so a null element list or relation
      // type id also stops the method here with Success false.
      CResult result = EVRIVIKParamsValidator.Validate(Resources.StructuresRemoveAllRelations, new CParamValidator("structureId", structureId), new CParamValidator("elementIds", elementIds), new CParamValidator("relationTypeId", relationTypeId));
      if(!result.Success)
      {
        result.AddInfo("Nie można usunąć relacji ze struktury gdyż nie określono identyfikatora struktury");
        return result;
      }
      else
        result.Check(Initialize());
      // Initialize runs only after validation succeeds, and its outcome is folded into the same
      // result by Check, so a failure at this point comes from initialization rather than from the
      // parameters.
      if(!result.Success)
      {
        result.AddInfo("Nie można usunąć relacji ze struktury gdyż serwis struktur nie jest zainicjowany");
        return result;
      }
      // The Delete permission check runs before any data is read, and its messages are appended to
      // the result, so a refused change returns with the check's own explanation.
      result.Add(CanChangeStruct(structureId, DataChangeType.Delete));
      if(!result.Success)
        return result;
      List<System.Guid> _elemIds;
      try
      {
        // The object returned by AcquireStateLockIf is disposed when this block exits, including
        // the early returns inside it and when an exception propagates to the catch below.
        using(FApplication.AcquireStateLockIf(ApplicationState.FirmLoggedOn))
        {
          // Duplicate ids are collapsed before the query: for example, {A, B, A} becomes [A, B],
          // and {A, A} becomes [A], which then takes the single-element branch.
          _elemIds = new List<System.Guid>();
          foreach(IIdentifier elementId in elementIds)
      {
        if(!_elemIds.Contains(elementId.GuidId))
          _elemIds.Add(elementId.GuidId);
      }
      // An empty element list returns the successful result from the checks without any database
      // call.
      if(_elemIds.Count==0)
        return result;
      // Only structureRelations receives data; the other three typed tables are created so their
      // columns can name the join targets and conditions.
      DataSetStruct.ElementRelationsDataTable relations = new DataSetStruct.ElementRelationsDataTable();
      DataSetStruct.StructureRelationsDataTable structureRelations = new DataSetStruct.StructureRelationsDataTable();
      DataSetStruct.StructuresDataTable structures = new DataSetStruct.StructuresDataTable();
      DataSetStruct.RelationTypeDataTable relationTypes = new DataSetStruct.RelationTypeDataTable();
      // One result column per StructureRelations column makes the join return exactly that table's
      // schema, which is what lets the later Merge fill structureRelations directly.
      CResultColumn[] resultCols = new CResultColumn[structureRelations.Columns.Count];
      for (int i = 0; i < structureRelations.Columns.Count; ++i)
        resultCols[i] = new CResultColumn(structureRelations.Columns[i]);
      // The joins chain StructureRelations to Structures (matching structureId), then to
      // ElementRelations (matching the elements), then to RelationType (matching relationTypeId),
      // each join carrying its own condition on the joined table.
      List<CJoinCriteria> joinCrits = new List<CJoinCriteria>();
      //Join by structure
      joinCrits.Add(new CJoinCriteria(structureRelations.StructureGuidColumn, structures.GuidColumn,
                      SSJoinType.LeftInner, new ICondition[] { DALMaker.MakeIdentifierCondition(structureId, structures.StructureIdColumn, structures.GuidColumn) }));
      List<ICondition> structureRelCondition = new List<ICondition>();
      // With one element, the match goes into the join itself. ElementGuid1 equal to the id is
      // combined with ElementGuid2 equal to the id using SSLogic.Or, so a relation is found
      // whichever side the element is on.
      if (_elemIds.Count == 1)
      {
        CCondition elem1Condition = new CCondition(relations.ElementGuid1Column, _elemIds[0]);
        CCondition elem2Condition = new CCondition(SSLogic.Or, relations.ElementGuid2Column, SSOperationType.Equal, _elemIds[0]);
        joinCrits.Add(new CJoinCriteria(structureRelations.ElementRelationsGuidColumn, relations.GuidColumn,
                            SSJoinType.LeftInner, new ICondition[] { new CCondition(elem1Condition, elem2Condition) }));
      }
      else
      {
        // With several elements, the same either-side test uses In lists. For [A, B], the
        // conditions are ElementGuid1 In (A, B) or ElementGuid2 In (A, B). They are placed in the
        // top-level condition list, and the element-relation join gets no condition of its own.
        structureRelCondition.Add(new CCondition(relations.ElementGuid1Column, SSOperationType.In, _elemIds));
        structureRelCondition.Add(new CCondition(SSLogic.Or, relations.ElementGuid2Column, SSOperationType.In, _elemIds));
        joinCrits.Add(new CJoinCriteria(structureRelations.ElementRelationsGuidColumn, relations.GuidColumn,
                            SSJoinType.LeftInner, new ICondition[0]));
      }
      //Join by relation types
      joinCrits.Add(new CJoinCriteria(relations.RelationTypeIdColumn, relationTypes.RelationTypeIdColumn,
                      SSJoinType.LeftInner, new ICondition[] { DALMaker.MakeIdentifierCondition(relationTypeId, relationTypes.RelationTypeIdColumn, relationTypes.GuidColumn) }));
      // structureRelCondition is empty in the single-element case, so the request then relies only
      // on the join conditions.
      IDALResult dalResult = DALFExec.ExecuteCmd(DALMaker.MakeJoinReadRequest(structureRelations, resultCols, joinCrits.ToArray(), structureRelCondition.ToArray(), new IOrderedCol[0], new IAggregate[0]));
      if(dalResult.Success)
      {
        // The join read returns its rows in a table named "LastJoinRead"; merging it into the
        // typed table gives rows whose columns line up with StructureRelations for the save.
        structureRelations.Merge(dalResult.ResultDataSet.Tables["LastJoinRead"]);
        if(structureRelations.Count>0)
        {
          // Each merged row is marked for deletion, and the whole table is then handed to the save
          // command in one request.
          for(int i=0;i<structureRelations.Rows.Count;i++)
            structureRelations.Rows[i].Delete();
          // The save outcome is added to result, so a failed delete makes the method report
          // failure with the save's messages.
          result.Add(DALFExec.ExecuteCmd(DALMaker.MakeRequest("EVRIVIKReservedCommandSave", structureRelations)));
          if(!result.Success)
            return result;
        }
      }
        }
      }
      catch (Exception e)
        {
        // Any exception from the lock, the reads or the save is recorded in the result's exception
        // collection instead of propagating, and the method still returns normally.
        result.Add(e);
        result.AddInfo("Nie można usunąć relacji ze struktury z powodu nieoczekiwanego wyjątku. Szczegóły problemu znajdują się w kolekcji wyjątków.");
        }
      return result;
    }


    /// <summary>
    /// Funkcja usuwa wszystkie relacje między dwoma elementami w systemie zarządzania hierarchią
    /// </summary>
    /// <param name="structureId">Identyfikator struktury dla której mają zostać usunięte wszystkie relacje między dwoma określonymi elementami</param>
    /// <param name="elementId1">Identyfikator pierwszego elementu dla którego mają zostać usunięte relacje</param>
    /// <param name="elementId2s">Identyfikatory drugiego elementu dla którego mają zostać usunięte relacje</param>
    /// <param name="relationTypeId">identyfikator relacji</param>
    /// <returns>Rezultat powodzenia/niepowodzenia wykonania procedury</returns>
    public static IResult RemoveAllRelationsBeetweenElements
    (
      IIdentifier structureId,
      IIdentifier elementId1,
      IEnumerable<IIdentifier> elementId2s,
      IIdentifier relationTypeId
    )
    {
      // Validation covers elementId1 and the elementId2s collection as well as the structure and
      // relation type.
      CResult result = EVRIVIKParamsValidator.Validate(Resources.StructuresRemoveAllRelations, new CParamValidator("structureId", structureId), new CParamValidator("elementId1", elementId1), new CParamValidator("elementId2s", elementId2s), new CParamValidator("relationTypeId", relationTypeId));
      if(!result.Success)
      {
        result.AddInfo("Nie można usunąć relacji ze struktury gdyż nie określono identyfikatora struktury");
        return result;
      }
      else
        result.Check(Initialize());
      if(!result.Success)
      {
        result.AddInfo("Nie można usunąć relacji ze struktury gdyż serwis struktur nie jest zainicjowany");
        return result;
      }
      result.Add(CanChangeStruct(structureId, DataChangeType.Delete));
      if(!result.Success)
        return result;
      List<System.Guid> _elemIds;
      try
      {
        using(FApplication.AcquireStateLockIf(ApplicationState.FirmLoggedOn))
        {
          _elemIds = new List<System.Guid>();
          // Only the second-side ids are collected and deduplicated; elementId1 is used on its own
          // in the join condition below.
          foreach(IIdentifier elementId in elementId2s)
      {
        if(!_elemIds.Contains(elementId.GuidId))
          _elemIds.Add(elementId.GuidId);
      }
      // If elementId2s is empty, nothing is queried and the result from the checks is returned.
      if(_elemIds.Count==0)
        return result;
      DataSetStruct.ElementRelationsDataTable relations = new DataSetStruct.ElementRelationsDataTable();
      DataSetStruct.StructureRelationsDataTable structureRelations = new DataSetStruct.StructureRelationsDataTable();
      DataSetStruct.StructuresDataTable structures = new DataSetStruct.StructuresDataTable();
      DataSetStruct.RelationTypeDataTable relationTypes = new DataSetStruct.RelationTypeDataTable();
      CResultColumn[] resultCols = new CResultColumn[structureRelations.Columns.Count];
      for (int i = 0; i < structureRelations.Columns.Count; ++i)
        resultCols[i] = new CResultColumn(structureRelations.Columns[i]);
      //Join Criteria
      List<CJoinCriteria> joinCrits = new List<CJoinCriteria>();
      //Join by structure
      joinCrits.Add(new CJoinCriteria(structureRelations.StructureGuidColumn, structures.GuidColumn,
                      SSJoinType.LeftInner, new ICondition[] { DALMaker.MakeIdentifierCondition(structureId, structures.StructureIdColumn, structures.GuidColumn) }));
      //Set join condition
      CCondition elem1Condition = new CCondition(relations.ElementGuid1Column, elementId1.GuidId);
      // ElementGuid1 is tested against elementId1 and ElementGuid2 against the In list. Unlike the
      // single-element branch of RemoveAllRelationsByElements, no SSLogic.Or is passed, and each
      // id is tested only in its own column.
      CCondition elem2Condition = new CCondition(relations.ElementGuid2Column, SSOperationType.In, _elemIds);
      joinCrits.Add(new CJoinCriteria(structureRelations.ElementRelationsGuidColumn, relations.GuidColumn,
                      SSJoinType.LeftInner, new ICondition[] { new CCondition(elem1Condition, elem2Condition) }));
      //Join by relation types
      joinCrits.Add(new CJoinCriteria(relations.RelationTypeIdColumn, relationTypes.RelationTypeIdColumn, 
                      SSJoinType.LeftInner, new ICondition[] { DALMaker.MakeIdentifierCondition(relationTypeId, relationTypes.RelationTypeIdColumn, relationTypes.GuidColumn) }));
      // The top-level conditions are null here, so all filtering is carried by the three join
      // conditions.
      IDALResult dalResult = DALFExec.ExecuteCmd(DALMaker.MakeJoinReadRequest(structureRelations, resultCols, joinCrits.ToArray(), null, new IOrderedCol[0], new IAggregate[0])); 
      if(dalResult.Success)
      {
        structureRelations.Merge(dalResult.ResultDataSet.Tables["LastJoinRead"]);
        if(structureRelations.Count>0)
        {
          for(int i=0;i<structureRelations.Rows.Count;i++)
            structureRelations.Rows[i].Delete();
          // As in the by-elements variant, the marked rows go to the save command and its failure
          // is returned at once.
          result.Add(DALFExec.ExecuteCmd(DALMaker.MakeRequest("EVRIVIKReservedCommandSave", structureRelations)));
          if(!result.Success)
            return result;
        }
      }
        }
      }
      catch (Exception e)
        {
        result.Add(e);
        result.AddInfo("Nie można usunąć relacji ze struktury z powodu nieoczekiwanego wyjątku. Szczegóły problemu znajdują się w kolekcji wyjątków.");
        }
      return result;
    }

    /// <summary>
    /// Funkcja usuwa wszystkie relacje między dwoma elementami w systemie zarządzania hierarchią
    /// </summary>
    /// <param name="structureId">Identyfikator struktury dla której mają zostać usunięte wszystkie relacje między dwoma określonymi elementami</param>
    /// <param name="elementId1">Identyfikator pierwszego elementu dla którego mają zostać usunięte relacje</param>
    /// <param name="elementId2">Identyfikator drugiego elementu dla którego mają zostać usunięte relacje</param>
    /// <param name="relationTypeId">identyfikator relacji</param>
    /// <returns>Rezultat powodzenia/niepowodzenia wykonania procedury</returns>
    public static IResult RemoveAllRelationsBeetweenElements
    (
      IIdentifier structureId,
      IIdentifier elementId1,
      IIdentifier elementId2,
      IIdentifier relationTypeId
    )
    {
      // This overload takes a single second element, so there is no list to collect and no
      // empty-list shortcut.
      CResult result = EVRIVIKParamsValidator.Validate(Resources.StructuresRemoveAllRelations, new CParamValidator("structureId", structureId), new CParamValidator("elementId1", elementId1), new CParamValidator("elementId2", elementId2), new CParamValidator("relationTypeId", relationTypeId));
      if(!result.Success)
      {
        result.AddInfo("Nie można usunąć relacji ze struktury gdyż nie określono identyfikatora struktury");
        return result;
      }
      else
        result.Check(Initialize());
      if(!result.Success)
      {
        result.AddInfo("Nie można usunąć relacji ze struktury gdyż serwis struktur nie jest zainicjowany");
        return result;
      }
      result.Add(CanChangeStruct(structureId, DataChangeType.Delete));
      if(!result.Success)
        return result;
      try
      {
        // The lock covers the whole read-then-delete sequence, so both steps run while the lock
        // object is held.
        using(FApplication.AcquireStateLockIf(ApplicationState.FirmLoggedOn))
        {
      DataSetStruct.ElementRelationsDataTable relations = new DataSetStruct.ElementRelationsDataTable();
      DataSetStruct.StructureRelationsDataTable structureRelations = new DataSetStruct.StructureRelationsDataTable();
      DataSetStruct.StructuresDataTable structures = new DataSetStruct.StructuresDataTable();
      DataSetStruct.RelationTypeDataTable relationTypes = new DataSetStruct.RelationTypeDataTable();
      CResultColumn[] resultCols = new CResultColumn[structureRelations.Columns.Count];
      for (int i = 0; i < structureRelations.Columns.Count; ++i)
        resultCols[i] = new CResultColumn(structureRelations.Columns[i]);
      //Join Criteria
      List<CJoinCriteria> joinCrits = new List<CJoinCriteria>();
      //Join by structure
      joinCrits.Add(new CJoinCriteria(structureRelations.StructureGuidColumn, structures.GuidColumn,
                      SSJoinType.LeftInner, new ICondition[] { DALMaker.MakeIdentifierCondition(structureId, structures.StructureIdColumn, structures.GuidColumn) }));
      //Set join condition
      CCondition elem1Condition = new CCondition(relations.ElementGuid1Column, elementId1.GuidId);
      // Both sides are single equalities: ElementGuid1 against elementId1 and ElementGuid2 against
      // elementId2, combined in one join condition without an explicit SSLogic.Or.
      CCondition elem2Condition = new CCondition(relations.ElementGuid2Column, elementId2.GuidId);
      joinCrits.Add(new CJoinCriteria(structureRelations.ElementRelationsGuidColumn, relations.GuidColumn,
                      SSJoinType.LeftInner, new ICondition[]{new CCondition(elem1Condition, elem2Condition)}));
      //Join by relation types
      joinCrits.Add(new CJoinCriteria(relations.RelationTypeIdColumn, relationTypes.RelationTypeIdColumn, 
                      SSJoinType.LeftInner, new ICondition[] { DALMaker.MakeIdentifierCondition(relationTypeId, relationTypes.RelationTypeIdColumn, relationTypes.GuidColumn) }));
      // When the read fails, nothing is merged or deleted and the method falls through to return
      // the result from the checks.
      IDALResult dalResult = DALFExec.ExecuteCmd(DALMaker.MakeJoinReadRequest(structureRelations, resultCols, joinCrits.ToArray(), null, new IOrderedCol[0], new IAggregate[0])); 
      if(dalResult.Success)
      {
        structureRelations.Merge(dalResult.ResultDataSet.Tables["LastJoinRead"]);
        if(structureRelations.Count>0)
        {
          for(int i=0;i<structureRelations.Rows.Count;i++)
            structureRelations.Rows[i].Delete();
          // The save request carries only the rows that matched the structure, both elements and
          // the relation type.
          result.Add(DALFExec.ExecuteCmd(DALMaker.MakeRequest("EVRIVIKReservedCommandSave", structureRelations)));
          if(!result.Success)
            return result;
        }
      }
        }
      }
      catch (Exception e)
        {
        result.Add(e);
        result.AddInfo("Nie można usunąć relacji ze struktury z powodu nieoczekiwanego wyjątku. Szczegóły problemu znajdują się w kolekcji wyjątków.");
        }
      return result;
    }

    /// <summary>
    /// Funkcja usuwa wszystkie relacje oraz typy relacji ze struktury zarządzania hierarchią
    /// </summary>
    /// <param name="structureId">Identyfikator struktury dla której mają zostać usunięte wszystkie relacje i typy relacji</param>
    /// <returns>Rezultat powodzenia/niepowodzenia wykonania procedury</returns>
    public static IResult RemoveAllRelationTypes(IIdentifier structureId)
    {
      // This method validates against Resources.RemoveAllRelationTypes, and structureId is its
      // only input.
      CResult result = EVRIVIKParamsValidator.Validate(Resources.RemoveAllRelationTypes, new CParamValidator("structureId", structureId));
      if(!result.Success)
      {
        result.AddInfo("Nie można usunąć relacji i typów relacji ze struktury gdyż nie określono identyfikatora struktury");
        return result;
      }
      else
        result.Check(Initialize());
      if(!result.Success)
      {
        result.AddInfo("Nie można usunąć relacji i typów relacji ze struktury gdyż serwis struktur nie jest zainicjowany");
        return result;
      }
      result.Add(CanChangeStruct(structureId, DataChangeType.Delete));
      if(!result.Success)
        return result;
      try
      {
        using(FApplication.AcquireStateLockIf(ApplicationState.FirmLoggedOn))
        {
      // The transaction scope wraps both the relation removal and the relation-type removal.
      // Complete is called only after both succeed, and every early return below leaves the scope
      // without Complete.
      using(TransScope transScope = new TransScope(System.Transactions.TransactionScopeOption.Required))
      {
        // Relations are removed before the relation-type rows, so the type rows are deleted only
        // after RemoveAllRelations has reported success.
        result.Add(RemoveAllRelations(structureId));
        if(!result.Success)
          return result;
        DataSetStruct.StructureRelationTypesDataTable relations = new DataSetStruct.StructureRelationTypesDataTable();
        // All StructureRelationTypes rows whose StructureGuid equals the structure's Guid are read
        // into the typed table.
        result.Add(DALFExec.ExecuteCmd(DALMaker.MakeReadRequest(relations, new CCondition(relations.StructureGuidColumn, structureId.GuidId))));
        if(!result.Success)
          return result;
        // If no relation-type rows exist, the loop does nothing and the save is still sent with an
        // empty table.
        for(int i=0;i<relations.Rows.Count;i++)
          relations.Rows[i].Delete();
        result.Add(DALFExec.ExecuteCmd(DALMaker.MakeRequest("EVRIVIKReservedCommandSave", relations)));
        // Complete depends only on the accumulated result, which at this point includes the
        // relation removal, the read and the save.
        if(result.Success)
          transScope.Complete();
      }
        }
      }
      catch (Exception e)
        {
        result.Add(e);
        // An exception raised inside the transaction scope leaves it before Complete is reached,
        // and the exception is then recorded in the result.
        result.AddInfo("Nie można usunąć relacji i typów relacji ze struktury z powodu nieoczekiwanego wyjątku. Szczegóły problemu znajdują się w kolekcji wyjątków.");
        }
      return result;
    }

    /// <summary>
    /// Funkcja usuwa wszystkie relacje oraz typów relacji z identyfikatorem <c>relationTypeId</c> w strukturze zarządzania hierarchią
    /// </summary>
    /// <param name="structureId">Identyfikator struktury dla której mają zostać usunięte wszystkie relacje i typ relacji</param>
    /// <param name="relationTypeId">Identyfikator typu relacji dla której mają zostać usunięte relacje i typy relacji</param>
    /// <returns>Rezultat powodzenia/niepowodzenia wykonania procedury</returns>
    public static IResult RemoveRelationType(IIdentifier structureId, IIdentifier relationTypeId)
    {
      // Validation covers both structureId and relationTypeId.
      CResult result = EVRIVIKParamsValidator.Validate(Resources.RemoveAllRelationTypes, new CParamValidator("structureId", structureId), new CParamValidator("relationTypeId", relationTypeId));
      if(!result.Success)
      {
        result.AddInfo("Nie można usunąć relacji i typów relacji ze struktury gdyż nie określono identyfikatora struktury");
        return result;
      }
      else
        result.Check(Initialize());
      if(!result.Success)
      {
        result.AddInfo("Nie można usunąć relacji i typów relacji ze struktury gdyż serwis struktur nie jest zainicjowany");
        return result;
      }
      result.Add(CanChangeStruct(structureId, DataChangeType.Delete));
      if(!result.Success)
        return result;
      try
      {
        using(FApplication.AcquireStateLockIf(ApplicationState.FirmLoggedOn))
        {
      using(TransScope transScope = new TransScope(System.Transactions.TransactionScopeOption.Required))
      {
        // Only relations of this relation type in this structure are removed first, inside the
        // same transaction scope as the type deletion below.
        result.Add(RemoveAllRelationsByType(structureId, relationTypeId));
        if(!result.Success)
          return result;
        DataSetStruct.StructureRelationTypesDataTable relations = new DataSetStruct.StructureRelationTypesDataTable();
        // The two read conditions select the single structure/relation-type pairing: StructureGuid
        // equals structureId's Guid, and RelationTypeGuid equals relationTypeId's Guid.
        result.Add(DALFExec.ExecuteCmd(DALMaker.MakeReadRequest(relations,  new CCondition(relations.StructureGuidColumn, structureId.GuidId), new CCondition(relations.RelationTypeGuidColumn, relationTypeId.GuidId))));
        if(!result.Success)
          return result;
        // Every matching pairing row is marked for deletion and then saved in one request.
        for(int i=0;i<relations.Rows.Count;i++)
          relations.Rows[i].Delete();
        result.Add(DALFExec.ExecuteCmd(DALMaker.MakeRequest("EVRIVIKReservedCommandSave", relations)));
        // The scope is completed only when the relation removal, the read and the save have all
        // succeeded.
        if(result.Success)
          transScope.Complete();
      }
        }
      }
      catch (Exception e)
        {
        result.Add(e);
        result.AddInfo("Nie można usunąć relacji i typów relacji ze struktury z powodu nieoczekiwanego wyjątku. Szczegóły problemu znajdują się w kolekcji wyjątków.");
        }
      return result;
    }

    /// <summary>
    /// Funkcja zwraca elementy należące do struktury SZH
    /// </summary>
    /// <param name="structureId">Identyfikator struktury, której elementy są odczytywane</param>
    /// <param name="elements">Znalezione elementy; jeśli wyszukiwane obiekty nie istnieją to pole jest puste</param>
    /// <returns>Rezultat powodzenia/niepowodzenia wykonania procedury</returns>
    public static IResult GetElements(IIdentifier structureId, out DataSetStruct.ElementsDataTable elements)
    {
      // elements is set to null first, so every failure path, including validation, initialization
      // and exceptions, leaves it null.
      elements = null;
      CResult result = EVRIVIKParamsValidator.Validate(Resources.StructuresGetElements, new CParamValidator("structureId", structureId));
      if(!result.Success)
      {
        result.AddInfo("Nie można odczytać elementów należących do struktury gdyż nie określono identyfikatora struktury");
        return result;
      }
      else
        result.Check(Initialize());
      if(!result.Success)
      {
        result.AddInfo("Nie można odczytać elementów należących do struktury gdyż serwis struktur nie jest zainicjowany");
        return result;
      }
      // Reading elements makes no CanChangeStruct check, so only validation and initialization
      // gate it.
      try
      {
        using(FApplication.AcquireStateLockIf(ApplicationState.FirmLoggedOn))
        {
      // Two separate DataSetStruct instances supply columns: ds provides the Elements and
      // ElementRelations columns, and joinDs provides the StructureRelations and second
      // ElementRelations columns used in the conditions and joins.
      DataSetStruct ds = new DataSetStruct();
      DataSetStruct joinDs = new DataSetStruct();
      DataSetStruct.ElementsDataTable table = ds.Elements;
      List<IResultColumn> resultCols = new List<IResultColumn>();
      // The single top-level condition keeps only structure-relation rows whose StructureGuid
      // equals the requested structure's Guid.
      CCondition _cond = new CCondition(joinDs.StructureRelations.StructureGuidColumn, structureId.GuidId);
      List<ICondition> _conds = new List<ICondition>();
      _conds.Add(_cond);
      List<IJoinCriteria> _join = new List<IJoinCriteria>();
      // Elements are joined through ElementGuid2, so an element is found through relations where
      // it sits in the second column.
      _join.Add(new CJoinCriteria(new System.Data.DataColumn[]{ds.ElementRelations.ElementGuid2Column}, new System.Data.DataColumn[]{ds.Elements.GuidColumn}, SSJoinType.LeftInner, new ICondition[0]));
      // This join links each structure relation to its element relation by Guid, connecting the
      // structure filter to the element join above.
      _join.Add(new CJoinCriteria(new System.Data.DataColumn[] { joinDs.StructureRelations.ElementRelationsGuidColumn }, new System.Data.DataColumn[]{joinDs.ElementRelations.GuidColumn}, SSJoinType.LeftInner, new ICondition[0]));
      // The result columns are taken from the Elements table, so the read returns element rows
      // only.
      foreach (System.Data.DataColumn column in table.Columns)
        resultCols.Add(new CResultColumn(column));
      // The Distinct modifier returns an element once even when several relations in the structure
      // point to it.
      IDALResult dalResult = DALFExec.ExecuteCmd(new CDALRequest(table, ds, resultCols, _join, _conds, new IOrderedCol[0], new IAggregate[0], new DALParameter[0], ResultSetModifiers.Distinct));
      result.Add(dalResult);
      if(result.Success)
      {
        // A fresh ElementsDataTable receives the "LastJoinRead" rows. When no element matches, the
        // caller gets an empty table rather than null.
        elements = new DataSetStruct.ElementsDataTable();
        elements.Merge(dalResult.ResultDataSet.Tables["LastJoinRead"]);
      }
        }
      }
      catch (Exception e)
        {
        // An exception leaves elements null when it happens before the merge, and the message is
        // added alongside the exception.
        result.Add(e);
        result.AddInfo("Nie można odczytać elementów należących do struktury z powodu nieoczekiwanego wyjątku. Szczegóły problemu znajdują się w kolekcji wyjątków.");
        }
      return result;
    }
  }
}
