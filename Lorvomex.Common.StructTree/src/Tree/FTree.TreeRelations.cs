/*
 * Finds relations between tree nodes (a parent node and a child node) by turning criterion
 * conditions into data-access conditions and running one query. GetTreeRelSimilarObjects and
 * GetTreeRelSimilarObjectsId validate their input and call Initialize. They then pass each
 * condition through TranslateTreeRelCondition, which resolves field names against the session's
 * TreeRelationDataTables. Next they call _GetTreeRelations, which calls _GetTreeRelReader to join
 * the relation table to the tree, parent-node and child-node tables and run the request.
 * _GetTreeRel uses the same query to fetch one relation by its Guid. Errors are collected in the
 * returned result instead of being thrown.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Transactions;
using System.Data.Common;
using Lorvomex.Common.Criteria;
using Lorvomex.Common.DAL;
using Lorvomex.Common.Defs;
using Lorvomex.Common.Application;
using Lorvomex.Common.StructTree.Struct;
using Lorvomex.Common.Conflicts;

namespace Lorvomex.Common.StructTree.Tree
{
  public static partial class FTree
  {
    #region TablesData

    #region CSessionData
    /// <summary>
    /// Per-session state: a tag string, two BoolLock flags that both start false, and the table set
    /// that condition translation and the query both read.
    /// </summary>
    class CSessionData
    {
      public string StrCtxFTreeTag = null;

      public BoolLock Initialized = new BoolLock(false);
      public BoolLock Initializing = new BoolLock(false);

      public FTree.TreeRelationDataTables TreeRelationDataTables = new FTree.TreeRelationDataTables();
    }
    #endregion 

    #region NodeChangeInfo
    /// <summary>
    /// Pairs a full node row with the kind of change applied to it.
    /// </summary>
    private class NodeChangeInfo
    {
      private DSTree.NodesFullRow m_Row;
      private TreeChangeType m_Action;

      public DSTree.NodesFullRow Row
      {
        get { return m_Row; }
        set { m_Row = value; }
      }
      public TreeChangeType Action
      {
        get { return m_Action; }
        set { m_Action = value; }
      }

      public NodeChangeInfo(TreeChangeType action, DSTree.NodesFullRow row)
      {
        m_Row = row;
        m_Action = action;
      }
    }
    #endregion 

    #region Tables & Joins accessors

    #region TreesDataTable
    /// <summary>
    /// Groups a tree table with joins keyed by name, so that each name can hold at most one join.
    /// </summary>
    public class TreesDataTables
    {
      public DSTree.TreeDataTable Tree = new DSTree.TreeDataTable();
      public SortedList<string, IJoinCriteria> Joins = new SortedList<string, IJoinCriteria>();


      /// <summary>
      /// Returns a new list, so callers can change it without touching Joins; the joins come out in
      /// the sorted order of their keys.
      /// </summary>
      public List<IJoinCriteria> GetJoins()
      {
        List<IJoinCriteria> retVal = new List<IJoinCriteria>();
        retVal.AddRange(this.Joins.Values);
        return retVal;
      }
    }
    #endregion
    #region TreeRelationDataTable
    /// <summary>
    /// The relation table plus separate node tables for the parent and child sides, so each side
    /// has its own columns to put conditions on. Joins is keyed by "ParentNode", "ChildNode" or
    /// "Tree", so each join is recorded at most once.
    /// </summary>
    public class TreeRelationDataTables
    {
      public DSTree.TreeRelationDataTable TreeRelation = new DSTree.TreeRelationDataTable();

      public DSTree.NodesDataTable ParentNodes = new DSTree.NodesDataTable();
      public DSTree.NodesDataTable ChildNodes = new DSTree.NodesDataTable();
      public DSTree.TreeDataTable Tree = new DSTree.TreeDataTable();

      public SortedList<string, IJoinCriteria> Joins = new SortedList<string, IJoinCriteria>();

      public List<IJoinCriteria> GetJoins()
      {
        return new List<IJoinCriteria>(this.Joins.Values);
      }

    }
    #endregion

    #endregion

    #endregion

    #region GetTreeRelSimilarObjects

    /// <summary>
    /// Returns the full relation objects that match the translated conditions, which are all passed
    /// to a single query.
    /// </summary>
    public static IResult GetTreeRelSimilarObjects(IEnumerable<CriterionCondition> conditions, out IList<IIdentifiable> similarObjects)
    {
      // Stays null on every early return; it is only set once the query has succeeded.
      similarObjects = null;

      // A null conditions sequence fails validation, and the method returns before any other work.
      CResult result = EVRIVIKParamsValidator.Validate("GetTreeRelSimilarObjects",
        new CParamValidator("conditions", new CEnumerableParam(conditions, conditions != null)));

      if (!result.Success)
        return result;

      // Initialize must succeed before SessionData is used below.
      if (!result.Check(Initialize()))
      {
        return result;
      }   
      try
      {
        using (FApplication.AcquireStateLockIf(ApplicationState.FirmLoggedOn))
        {
          #region DALConditionsTranslation

          List<ICondition> dalConditions = new List<ICondition>();

          FTree.TreeRelationDataTables tables = SessionData.TreeRelationDataTables;

          // The first condition that cannot be translated ends the method, and similarObjects is
          // still null at that point.
          foreach (CriterionCondition cond in conditions)
          {
            CCondition dalCondition;
            if (!result.Check(FTree.TranslateTreeRelCondition(cond, out dalCondition, tables, true)))
            {
              return result;
            }
            dalConditions.Add(dalCondition);
          }

          // If the relation table is null, the method returns the current result without running
          // the query.
          if (null == tables.TreeRelation)
            return result;

          #endregion

          // realizacja w DAL zapytania wynajdującego na podstawie zadanej klauzuli where
          // listę powiązań węzeł nadrzędny-węzeł podrzędny spełniających zadany warunek
          DREnumerable<CTreeRelation> treeRels;
          // -1 means no row limit, because _GetTreeRelReader only sets RowsToRetrieve for values
          // above 0.
          result.Check(FTree._GetTreeRelations(out treeRels, -1, dalConditions.ToArray()));
          if (!result.Success)
            return result;
          similarObjects = new List<IIdentifiable>();
          // Disposing the enumerable releases the underlying data reader, even when the loop
          // throws.
          using (treeRels)
          {
            foreach (CTreeRelation treeRel in treeRels)
            {
              similarObjects.Add(treeRel);
            }
          }
        }
      }
      catch (Exception ex)
      {
        // An exception thrown while reading leaves similarObjects holding the rows read up to that
        // point.
        result.Add(ex);
      }
      return result;
    }
    #endregion 

    #region GetTreeRelSimilarObjectsId

    /// <summary>
    /// Runs the same query as GetTreeRelSimilarObjects but returns only an identifier for each
    /// relation.
    /// </summary>
    public static IResult GetTreeRelSimilarObjectsId(
      IEnumerable<CriterionCondition> conditions, 
      out IList<IIdentifier> similarObjects)
    {
      similarObjects = null;

      CResult result = EVRIVIKParamsValidator.Validate("GetTreeRelSimilarObjectsId",
        new CParamValidator("conditions", new CEnumerableParam(conditions, conditions != null)));

      if (!result.Success)
        return result;

      if (!result.Check(Initialize()))
      {
        return result;
      }

      try
      {
        using (FApplication.AcquireStateLockIf(ApplicationState.FirmLoggedOn))
        {
          #region DALConditionsTranslation

          List<ICondition> dalConditions = new List<ICondition>();

          foreach (CriterionCondition cond in conditions)
          {
            // This reads the same session table set on every pass, so every condition refers to
            // the same column objects.
            FTree.TreeRelationDataTables tables = SessionData.TreeRelationDataTables;
            CCondition dalCondition;
            if (!result.Check(FTree.TranslateTreeRelCondition(cond, out dalCondition, tables, true)))
            {
              return result;
            }
            dalConditions.Add(dalCondition);
          }

          #endregion

          #region Realizacja zapytania
          // The relations are read as in GetTreeRelSimilarObjects, joined with the tree, parent
          // node and child node tables the translated conditions may point at.
          DREnumerable<CTreeRelation> treeRels;
          // Check returns the result itself, so Success here reflects all errors collected so far,
          // not just the query's errors.
          if (result.Check(FTree._GetTreeRelations(out treeRels, -1, dalConditions.ToArray())).Success)
          {
            similarObjects = new List<IIdentifier>();
            using (treeRels)
            {
              foreach (CTreeRelation treeRel in treeRels)
              {
                // The identifier is built from the Guid alone; the relation's integer id is not
                // carried over.
                similarObjects.Add(new CIdentifier(treeRel.Id.GuidId));
              }
            }
          }
          #endregion
        }
      }
      catch (Exception ex)
      {
        result.Add(ex);
      }
      return result;
    }
    #endregion 

    #region TranslateTreeRelCondition

    /// <summary>
    /// Turns one criterion into a data-access condition. The field name is split at its first dot
    /// into at most two parts. For example, "" gives a nested group, "Name" gives a column of the
    /// relation table, "ParentNode.Name" gives column Name of the parent-node table, and "Tree.A.B"
    /// splits into "Tree" and "A.B". Any case that yields no condition is reported as an error.
    /// </summary>
    public static IResult TranslateTreeRelCondition(
      CriterionCondition critCondition, 
      out CCondition dalCondition, 
      TreeRelationDataTables tables,
      bool withNested)
    {      
      dalCondition = null;

      CResult result = EVRIVIKParamsValidator.Validate("TranslateTreeRelCondition",
        new CParamValidator("critCondition", critCondition),
        new CParamValidator("tables", tables));

      if (!result.Success)
        return result;

      try
      {
        using (FApplication.AcquireStateLockIf(ApplicationState.FirmLoggedOn))
        {


          #region AliasedColumnsAdjuster
          string strCondFieldName = string.Empty;
          // A null field name becomes empty, which splits into zero parts and so takes the
          // nested-group case.
          if (null != critCondition.FieldName)
          {
            strCondFieldName = critCondition.FieldName;
          }      
          
          // adjust because we've got also an IIdentifier field name available for querying :/
          if (strCondFieldName == "Id.GuidId")
          {
            // Without this rewrite the name would split into table "Id" and field "GuidId", which
            // matches no case and so produces no condition. Instead it becomes the single column
            // name Guid of the relation table.
            strCondFieldName = "Guid";
          }      
          #endregion

          #region Condition object translation

          string[] splitName = strCondFieldName.Split(new string[] {"."}, 2, System.StringSplitOptions.RemoveEmptyEntries);

          switch (splitName.Length)
          {
            case 0:
              #region TranslateNestedCritCond
              // A group is only built when nesting is allowed and has at least one child
              // condition. An empty group leaves dalCondition null, which is reported as an error
              // below.
              if (withNested && critCondition.Conditions != null && critCondition.Conditions.Count > 0)
              {
                // The group carries only the logic operator; its children are added by calling
                // this method for each one, with nesting allowed at every level.
                dalCondition = new CCondition( critCondition.Logic );
                foreach(CriterionCondition nestCritCond in critCondition.Conditions)
                {
                  CCondition nestedCond;
                  if (!result.Check(FTree.TranslateTreeRelCondition(nestCritCond, out nestedCond, tables, true)))
                  {
                    return result;
                  }
                  dalCondition.Conditions.Add(nestedCond);
                }
              }
              #endregion
              break;
            case 1:
              #region TranslateSimpleCritCond
              string strFieldName = splitName[0];
              // A name that is not a column of the relation table leaves dalCondition null, which
              // is reported as an error below.
              if (tables.TreeRelation.Columns.Contains(strFieldName))
              {
                DataColumn dalColumn = tables.TreeRelation.Columns[strFieldName];
                dalCondition = new CCondition(
                     critCondition.Logic,
                     dalColumn,
                     critCondition.DALOperator,
                     critCondition.DALValue
                     );
              }
              #endregion
              break;
            case 2:
              #region TranslateCompositeCritCond
              // The copy gets only the column part of the name, so the caller's criterion keeps
              // its full dotted name.
              CriterionCondition clonedCrit = new CriterionCondition(critCondition);
              clonedCrit.FieldName = splitName[1];
              string strTableName = splitName[0];
              // Any table name other than the three below leaves dalCondition null, which is
              // reported as an error.
              switch (strTableName)
              {
                case "ParentNode":
                  #region TranslateParentNode
                  if (null == tables.ParentNodes)
                  {
                    tables.ParentNodes = new DSTree.NodesDataTable();
                  }
                  // odwołanie do tabeli węzła nadrzędnego w warunku filtru
                  // można się zatrzymać na jednym poziomie zagłębienia - 
                  // rozwiązywanie warunków "na całej drodze" dojścia do
                  // wybranego węzła było by zbyt kosztowne i zbyt skomplikowane
                  if (!result.Check(FTree.TranslateNodeCondition(clonedCrit, out dalCondition, tables.ParentNodes, false)))
                  {
                    // The node condition is translated with nesting turned off.
                    return result;
                  }
                  // join relację ze strukturą i węzła nadrzędnego w zapytaniu do DAL
                  if (!tables.Joins.ContainsKey(strTableName))
                  {
                    // dodajemy JOINa tylko jeśli istotnie posiadamy na nim warunki (tj. mają one niezerowy operator)
                    if (clonedCrit.DALOperator != SSOperationType.None )
                    {
                      // Joins the relation's parent-node column to the node Id column; the key
                      // check above keeps this join to one per table set.
                      tables.Joins.Add(strTableName,
                        new CJoinCriteria(tables.TreeRelation.GParentNodeColumn,
                          tables.ParentNodes.IdColumn,
                          SSJoinType.LeftInner));
                    }
                  }
                  #endregion
                  break;
                case "ChildNode":
                  #region TranslateChildNode
                  if (null == tables.ChildNodes)
                  {
                    tables.ChildNodes = new DSTree.NodesDataTable();
                  }
                  // odwołanie do tabeli węzła podrzędnego w warunku filtru
                  // można się zatrzymać na jednym poziomie zagłębienia - 
                  // rozwiązywanie warunków "na całej drodze" dojścia do
                  // wybranego węzła było by zbyt kosztowne i zbyt skomplikowane
                  if (!result.Check(FTree.TranslateNodeCondition(clonedCrit, out dalCondition, tables.ChildNodes, false)))
                  {
                    // The node condition is translated with nesting turned off.
                    return result;
                  }
                  // join relację ze strukturą i węzła podrzędnego w zapytaniu do DAL
                  if (!tables.Joins.ContainsKey(strTableName))
                  {
                    // dodajemy JOINa tylko jeśli istotnie posiadamy na nim warunki (tj. mają one niezerowy operator)
                    if (clonedCrit.DALOperator != SSOperationType.None )
                    {
                      // Joins the relation's child-node column to the node Id column, once per
                      // table set.
                      tables.Joins.Add(strTableName,
                        new CJoinCriteria(tables.TreeRelation.GChildNodeColumn,
                          tables.ChildNodes.IdColumn,
                          SSJoinType.LeftInner));
                    }
                  }
                  #endregion
                  break;
                case "Tree":
                  #region TranslateTree
                  // odwołanie do tabeli drzewa w warunku filtru
                  // można się zatrzymać na jednym poziomie zagłębienia - 
                  // rozwiązywanie warunków "na całej drodze" dojścia do
                  // wybranego bytu było by zbyt kosztowne i zbyt skomplikowane
                  if (!result.Check(FTree.TranslateTreeCondition(clonedCrit, out dalCondition, tables.Tree, false)))
                  {
                    // The tree condition is translated with nesting turned off.
                    return result;
                  }
                  // join relację ze struktura i drzewa w zapytaniu do DAL
                  if (!tables.Joins.ContainsKey(strTableName))
                  {
                    // dodajemy JOINa tylko jeśli istotnie posiadamy na nim warunki (tj. mają one niezerowy operator)
                    if (clonedCrit.DALOperator != SSOperationType.None )
                    {
                      // Joins the relation's tree column to the tree Id column, once per table
                      // set.
                      tables.Joins.Add(strTableName,
                        new CJoinCriteria(tables.TreeRelation.TreeColumn,
                          tables.Tree.IdColumn,
                          SSJoinType.LeftInner));
                    }
                  }
                  #endregion
                  break; 
              }
              #endregion
              break;        
          }
    
          // One check covers every case that produced no condition; the message uses the field
          // name the caller gave, not the rewritten one.
          if ( null == dalCondition )
          {
            if (null != critCondition.FieldName)
              result.Add( new DALException("Nie udało się utworzyć warunku DAL dla pola {0}", critCondition.FieldName ) );
            else
              result.Add( new DALException("Nie udało się utworzyć warunku DAL") );
          }

          #endregion
        }
      }
      catch (Exception ex)
      {
        // Exceptions are added to the result, so callers must check Success rather than catch.
        result.Add(ex);
      }
      return result;
    }
    #endregion 

    #region _GetTreeRelations

    /// <summary>
    /// Wraps the reader in an enumerable of relations only on success; on failure dr is null. The
    /// caller owns the enumerable and must dispose it.
    /// </summary>
    private static IResult _GetTreeRelations(out DREnumerable<CTreeRelation> dr, int maxRowCounts,
      ICollection<ICondition> conditions)
    {
      dr = null;

      DALDataReader reader = null;

      // Passes only conditions; no extra columns, joins or ordering are added.
      IResult retVal = FTree._GetTreeRelReader(out reader, maxRowCounts,
        null, null, conditions, null);


      if (retVal.Success)
        dr = new DREnumerable<CTreeRelation>(reader);
      return retVal;
    }
    #endregion 

    #region _GetTreeRelReader

    /// <summary>
    /// Wykonuje zapytanie do DAL w celu odczytu powiązań Tree-Node&lt;-&gt;Tree-Node
    /// spełniających zadane klauzule where. Funkcja pozwala na zadanie maksymalnej ilości wierszy.
    /// </summary>
    private static IResult _GetTreeRelReader(out DALDataReader dr, int maxRowsCount,
      IEnumerable<IResultColumn> xtraResultColumns,
      IEnumerable<IJoinCriteria> xtraJoins,
      IEnumerable<ICondition> xtraConditions,
      IEnumerable<IOrderedCol> xtraOrderedCols)
    {
      IResult retVal;

      dr = null;

      CResult result = new CResult("_GetTreeRelReader");

      FTree.TreeRelationDataTables tables = SessionData.TreeRelationDataTables;

      // The selected columns are taken from the relation table only, even though other tables are
      // joined.
      List<IResultColumn> resultCols = CDALRequest.GetResCols(true,
        new object[] { tables.TreeRelation });

      List<IOrderedCol> orderedCols = new List<IOrderedCol>();

      List<ICondition> conditions = new List<ICondition>();
      
      List<IJoinCriteria> joins = new List<IJoinCriteria>();

      // These three joins are always added, so that conditions built against the session's tree
      // and node tables can be resolved in the query.
      joins.Add(new CJoinCriteria(
          tables.TreeRelation.TreeColumn, // join do tablicy drzew
          tables.Tree.IdColumn,     // klucz obcy na tablice drzew
          SSJoinType.LeftInner));      

      joins.Add(new CJoinCriteria(
          tables.TreeRelation.GParentNodeColumn, // join parent node do tablicy nodes
          tables.ParentNodes.IdColumn,     // klucz obcy na tablice nodes
          SSJoinType.LeftInner));

      joins.Add(new CJoinCriteria(
          tables.TreeRelation.GChildNodeColumn, // join child node do tablicy nodes
          tables.ChildNodes.IdColumn,     // klucz obcy na tablice nodes
          SSJoinType.LeftInner));

      #region Dodawanie xtra opcji

      // Unlike the other extras, xtraConditions has no null check, so callers must pass a
      // collection, even an empty one.
      foreach(ICondition condition in xtraConditions)
      {
        conditions.Add(condition);
      }

      if (null != xtraJoins)
        joins.AddRange(xtraJoins);

      if (null != xtraOrderedCols)
        orderedCols.AddRange(xtraOrderedCols);

      #endregion

      // Asks for distinct rows, returned as a data reader.
      CDALRequest dalCmd = new CDALRequest(
        tables.TreeRelation,
        null,
        resultCols,
        joins,
        conditions,
        orderedCols,
        null,
        null,
        ResultSetModifiers.Distinct | ResultSetModifiers.DataReader );

      // A limit of zero or less, such as the -1 used by the callers, leaves the row count
      // unlimited.
      if (maxRowsCount > 0)
        dalCmd.RowsToRetrieve = maxRowsCount;

      IDALResult rArr = DALFExec.ExecuteCmd(dalCmd);
      result.Check(rArr);

      // dr is set only when execution succeeded, and is null otherwise.
      if (result.Success)
        dr = rArr.DataReader;

      retVal = result;
      return retVal;
    }
    #endregion 

    #region _GetTreeRel

    /// <summary>
    /// Reads one relation by matching its Guid; iNode stays null when no row matches, while the
    /// result can still report success.
    /// </summary>
    private static IResult _GetTreeRel(
      IIdentifier id,
      out IIdentifiable iNode)
    {
      iNode = null;
      CResult result = EVRIVIKParamsValidator.Validate("_GetTreeRel",
        new CParamValidator("id", id));

      // An informational message is added to the result before returning.
      if (!result.Success)
      {
        result.AddInfo("Nie można odczytać relacji drzew gdyż nie określono jej identyfikatora");
        return result;
      }

      result.Check(Initialize());
      if (!result.Success)
      {
        result.AddInfo("Nie można odczytać relacji drzew gdyż serwis struktur nie jest zainicjowany");
        return result;
      }   

      try
      {
        using (FApplication.AcquireStateLockIf(ApplicationState.FirmLoggedOn))
        {
          #region Definicja tabel wynikowych
          DSTree.TreeRelationDataTable treeRelationTable = new DSTree.TreeRelationDataTable();
          #endregion

          #region Przygotowanie zapytania
          List<ICondition> dalConditions = new List<ICondition>();
          // Only the Guid is compared; the identifier's integer part is ignored.
          dalConditions.Add(new CCondition(treeRelationTable.GuidColumn,
            SSOperationType.Equal, id.GuidId));
          #endregion

          #region Realizacja zapytania
          DREnumerable<CTreeRelation> treeRels;
          // Add merges the query result's outcome, so a failed query makes result.Success false.
          result.Add(FTree._GetTreeRelations(out treeRels, -1, dalConditions));
          if (result.Success && null != treeRels)
          {
            using (treeRels)
            {
              foreach (CTreeRelation treeRelationRow in treeRels)
              {
                iNode = treeRelationRow;
                // Only the first row is taken; leaving the loop still disposes the reader through
                // the using block.
                break;
              }
            }
          }
          #endregion
        }
      }
      catch (Exception ex)
      {
        result.Add(ex);
        result.AddInfo("Nie można odczytać relacji drzew z powodu nieoczekiwanego wyjątku. Szczegóły problemu znajdują się w kolekcji wyjątków.");
      }
      return result;
    }
    #endregion 
  }
}
