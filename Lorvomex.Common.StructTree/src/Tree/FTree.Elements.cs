/*
 * Static FTree operations that unlink elements from tree nodes, list the elements of a node,
 * subtree or tree, list trees, and create attribute types and node attributes. Each public method
 * checks its parameters through EVRIVIKParamsValidator, then checks Initialize(), then builds DAL
 * requests with DALMaker and runs them through DALFExec. DAL failures and exceptions caught in the
 * try blocks are added to the returned IResult rather than thrown. Join reads come back in a
 * result table named LastJoinRead, which is merged into a typed DataTable. The list-returning
 * overloads delegate to the DataTable overloads, CreateAttributeType calls GetAttributeTypeByName
 * to learn the new id, and both attribute inserts record a change object in FContext under
 * CTX_FTREE_ATTR.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Transactions;

using Lorvomex.Common.Defs;
using Lorvomex.Common.Defs.Tracing;
using Lorvomex.Common.DAL;
using Lorvomex.Common.StructTree.Struct;

using TreeDS = Lorvomex.Common.StructTree.Struct.DataSetStruct;

namespace Lorvomex.Common.StructTree.Tree
{
  public static partial class FTree
  {
    #region Public/gm_Members

    /// <summary>
    /// Unlinks one element from one node by deleting the matching ElementTreeRelation rows, which
    /// are filtered on both node id and element IntId. The read and the save are not wrapped in a
    /// TransScope, unlike RemoveAllElements.
    /// </summary>
    public static IResult RemoveElement(IIdentifier nodeid, IIdentifier elemid)
    {
      // Both identifiers are rejected here when null or equal to CIdentifier.Empty. A failed
      // validation returns before Initialize() is called.
      CResult res = EVRIVIKParamsValidator.Validate(Resource.ProcRemoveElements, new CParamValidator("nodeid", nodeid, new object[] { null, CIdentifier.Empty }), new CParamValidator("elemid", elemid, new object[] { null, CIdentifier.Empty }));
      if (!res)
        return res;

      res.Check(Initialize());
      if (!res)
        return res;

      try
      {
        // These checks throw inside the try, so the catch below turns them into an error in the
        // result. A nodeid whose IntId is 0 is refused, while the element IntId is not checked for
        // zero.
        if (nodeid == null)
          throw new ArgumentNullException(Resource.TokenNodeId);

        if (nodeid.IntId == 0)
          throw new ArgumentException(Resource.TokenNodeId);

        if (elemid == null)
          throw new ArgumentNullException(Resource.TokenElemId);

        // The typed table is filled by the read request and then reused as the input of the save,
        // so the rows marked deleted below are the ones sent back.
        DSTree.ElementTreeRelationDataTable _dt = new DSTree.ElementTreeRelationDataTable();

        //Pobierz wszystkie dowiązania do węzła
        IDALResult dres = DALFExec.ExecuteCmd(DALMaker.MakeReadRequest(_dt, new CCondition(_dt.NodeColumn, nodeid.IntId)
                                                                          , new CCondition(_dt.ElementColumn, elemid.IntId)));
        // The save runs even when the read returned no rows; in that case the table it receives
        // holds no changes.
        if (dres.Success)
        {
          //Usuń wszystkie dowiązania
          foreach (DSTree.ElementTreeRelationRow dr in _dt)
            dr.Delete();

          // DataRow.Delete only marks the rows; this save request is what carries the deletions to
          // the store. dres is reassigned, so the check below reports a failed save as well as a
          // failed read.
          dres = DALFExec.ExecuteCmd(DALMaker.MakeRequest("EVRIVIKReservedCommandSave", _dt));
        }

        if (!dres.Success)
          res.Add(dres);
      }
      catch (Exception e)
      {
        // The exception message is traced under the method name and the exception itself is kept
        // in the result for the caller.
        FTrace.TraceError(e.Message, "Tree.RemoveElement");
        res.Add(e);
      }
      return res;
    }

    #region [comm] RemoveAllElements

    /// <summary>
    /// Deletes every ElementTreeRelation row of the node, whatever element it points to, inside a
    /// TransScope opened with TransactionScopeOption.Required.
    /// </summary>
    public static IResult RemoveAllElements(IIdentifier nodeid)
    {
      CResult res = EVRIVIKParamsValidator.Validate(Resource.ProcRemoveElements, new CParamValidator("nodeid", nodeid, new object[] { null, CIdentifier.Empty }));
      if (!res)
        return res;

      res.Check(Initialize());
      if (!res)
        return res;

      try
      {
        // The read and the save share this scope, and it is completed only at the end of the
        // block. An exception thrown inside leaves the using block before Complete is reached.
        using (TransScope _trans = new TransScope(TransactionScopeOption.Required))
        {
          DSTree.ElementTreeRelationDataTable _dt = new DSTree.ElementTreeRelationDataTable();

          //Pobierz wszystkie dowiązania do węzła
          IDALResult dres = DALFExec.ExecuteCmd(DALMaker.MakeReadRequest(_dt, new CCondition(_dt.NodeColumn, nodeid.IntId)));
          // With zero rows the save is skipped, dres still holds the successful read, and the
          // scope is completed, so removing from a node with no links succeeds.
          if (dres.Success && _dt.Count > 0)
          {
            //Usuń wszystkie dowiązania
            foreach (DSTree.ElementTreeRelationRow dr in _dt)
              dr.Delete();

            dres = DALFExec.ExecuteCmd(DALMaker.MakeRequest("EVRIVIKReservedCommandSave", _dt));
          }

          // Complete is reached only when the read and any save both succeeded; otherwise the DAL
          // error is added and the scope is disposed without it.
          if (dres.Success)
          {
            _trans.Complete();
          }
          else
            res.Add(dres);
        }
      }
      catch (Exception e)
      {
        FTrace.TraceError(e.Message, "Tree.RemoveAllElements");
        res.Add(e);
      }
      return res;
    }

    #endregion

    #region [new] GetElements

    /// <summary>
    /// Lists the element rows linked to a node, or to the whole subtree under it when recursive is
    /// true. Both branches run the same join of ElementsDataTable with ElementTreeRelation on
    /// ElementId = Element and differ only in the node condition.
    /// </summary>
    public static IResult GetElements(IIdentifier nodeid, bool recursive, out TreeDS.ElementsDataTable dt)
    {
      // dt is assigned before validation so the out table is never null, even when the method
      // returns early with an error.
      dt = new TreeDS.ElementsDataTable();
      CResult res = EVRIVIKParamsValidator.Validate(Resource.ProcReadElements, new CParamValidator("nodeid", nodeid, new object[] { null, CIdentifier.Empty }));
      if (!res)
        return res;

      res.Check(Initialize());
      if (!res)
        return res;

      try
      {
        // GetSubtree gives the node ids of the subtree, and they are matched with an In condition
        // on the relation's Node column.
        if (recursive)
        {
          //Pobierz numery wszystkich dzieci
          List<int> nodes;
          IResult subres = GetSubtree(nodeid, out nodes);
          if (subres.Success)
          {
            // When GetSubtree succeeds but gives a null list, no query is run and dt stays empty
            // while the result still reports success.
            if (nodes != null)
            {
              //Jeżeli mamy jakieś dzieci
              TreeDS.ElementsDataTable elements = new TreeDS.ElementsDataTable();
              DSTree.ElementTreeRelationDataTable treerel = new DSTree.ElementTreeRelationDataTable();

              // An element linked to several nodes of the subtree matches once per link in this
              // join.
              IDALResult dbres = DALFExec.ExecuteCmd(DALMaker.MakeJoinReadRequest(null
                                                                                 , DALMaker.MakeSelectItems(new DataTable[] { elements }, new DataTable[] { treerel })
                                                                                 , new IJoinCriteria[] { new CJoinCriteria(elements, treerel
                                                                                                    , new DataColumn[] { elements.ElementIdColumn }
                                                                                                    , new DataColumn[] { treerel.ElementColumn }
                                                                                                    , SSJoinType.LeftInner) }
                                                                                 , new ICondition[] { new CCondition(treerel.NodeColumn, SSOperationType.In, nodes) }
                                                                                 , new IOrderedCol[0]
                                                                                 , new IAggregate[0]));

              // The joined rows are merged from LastJoinRead into the typed output table. A failed
              // join is added to res, and dt then keeps no rows.
              if (dbres.Success)
                dt.Merge(dbres.ResultDataSet.Tables["LastJoinRead"]);
              else
                res.Add(dbres);
            }
          }
          else
            res.Add(subres);
        }
        else
        {
          //Lista tylko dla pojedynczego węzła
          TreeDS.ElementsDataTable elements = new TreeDS.ElementsDataTable();
          DSTree.ElementTreeRelationDataTable treerel = new DSTree.ElementTreeRelationDataTable();

          // The non-recursive case filters the relation on the single node IntId.
          IDALResult dbres = DALFExec.ExecuteCmd(DALMaker.MakeJoinReadRequest(null
                                                                             , DALMaker.MakeSelectItems(new DataTable[] { elements }, new DataTable[] { treerel })
                                                                             , new IJoinCriteria[] { new CJoinCriteria(elements, treerel
                                                                                                , new DataColumn[] { elements.ElementIdColumn }
                                                                                                , new DataColumn[] { treerel.ElementColumn }
                                                                                                , SSJoinType.LeftInner) }
                                                                             , new ICondition[] { new CCondition(treerel.NodeColumn, nodeid.IntId) }
                                                                             , new IOrderedCol[0]
                                                                             , new IAggregate[0]));

          if (dbres.Success)
            dt.Merge(dbres.ResultDataSet.Tables["LastJoinRead"]);
          else
            res.Add(dbres);
        }
      }
      catch (Exception e)
      {
        FTrace.TraceError(e.Message, "Tree.GetElements");
        res.Add(e);
      }
      return res;
    }

    #endregion

    #region [old] GetElements

    /// <summary>
    /// Converts the rows from the DataTable overload into identifiers. The call below repeats the
    /// validation and Initialize checks inside that overload.
    /// </summary>
    public static IResult GetElements(IIdentifier nodeid, bool recursive, out IList<IIdentifier> list)
    {
      list = new List<IIdentifier>();

      CResult res = EVRIVIKParamsValidator.Validate(Resource.ProcReadElements, new CParamValidator("nodeid", nodeid, new object[] { null, CIdentifier.Empty }));
      if (!res)
        return res;

      res.Check(Initialize());
      if (!res)
        return res;

      TreeDS.ElementsDataTable dt = new TreeDS.ElementsDataTable();
      // The table created above is replaced by the one assigned through the out argument of this
      // call.
      res.Check(GetElements(nodeid, recursive, out dt));
      // Each row becomes a CIdentifier built from ElementId and Guid. When the inner call fails
      // the list is left empty.
      if (res.Success)
        foreach (TreeDS.ElementsRow dr in dt)
          list.Add(new CIdentifier(dr.ElementId, dr.Guid));

      return res;
    }

    #endregion

    #region GetEssetTrees

    /// <summary>
    /// Lists the trees reached by the Tree to SetsDefs (Id = TreeId) and SetsDefs to ElementKinds
    /// (DefId = SetDefId) joins. Unlike most methods here, a caught exception is not traced.
    /// </summary>
    public static IResult GetEssetTrees(out IList<ITree> treeList)
    {
      // Validation is run with an operation name only and no parameter checks; treeList is created
      // afterwards so it is set even when that fails.
      CResult res = EVRIVIKParamsValidator.Validate("GetAllTrees");
      treeList = new List<ITree>();

      res.Check(Initialize());
      if (!res.Success)
        return res;

      IDALResult dres;

      try
      {
        DSTree _ds = new DSTree();

        // Result columns come from the Tree table only and ResultSetModifiers.Distinct is set, so
        // a tree joined to several set definitions or element kinds is listed once.
        dres = DALFExec.ExecuteCmd(new CDALRequest(_ds.Tree
                                                      , null
                                                      , CDALRequest.GetResCols(_ds.Tree)
                                                      , new IJoinCriteria[]
                                                          {
                                                            new CJoinCriteria(new DataColumn[] { _ds.Tree.IdColumn }, new DataColumn[] { _ds.SetsDefs.TreeIdColumn }, SSJoinType.LeftInner)
                                                            , new CJoinCriteria(new DataColumn[] { _ds.SetsDefs.DefIdColumn }, new DataColumn[] { _ds.ElementKinds.SetDefIdColumn }, SSJoinType.LeftInner)
                                                          }
                                                      , null
                                                      , null
                                                      , null
                                                      , null, ResultSetModifiers.Distinct));

        // A failed read is added to the result here, so the caller sees the error.
        if (dres.Success)
        {
          // The joined rows arrive as an untyped table and need a row count check before they are
          // converted.
          DataTable _dt = dres.ResultDataSet.Tables["LastJoinRead"];
          if (_dt.Rows.Count > 0)
          {
            DSTree.TreeDataTable _tt = new DSTree.TreeDataTable();
            // Merging into a typed TreeDataTable lets each row be read as a TreeRow and wrapped in
            // a CTree.
            _tt.Merge(_dt);

            foreach (DSTree.TreeRow tr in _tt)
              treeList.Add(new CTree(tr));
          }
        }
        else
          res.Add(dres);
      }
      catch (Exception e)
      {
        res.Add(e);
      }
      return res;
    }

    #endregion

    #region GetAllTrees

    /// <summary>
    /// Reads every row of the Tree table into CTree objects through the EVRIVIKReservedCommandRead
    /// command, with no filter or join.
    /// </summary>
    public static IResult GetAllTrees(out IList<ITree> treeList)
    {
      CResult res = EVRIVIKParamsValidator.Validate("GetAllTrees");
      treeList = new List<ITree>();

      res.Check(Initialize());
      if (!res.Success)
      {
        // When Initialize() fails, an informational message is added next to the error and the
        // list is returned empty.
        res.AddInfo("Nie można odczytać listy drzew gdyż serwis hierarchii nie jest zainicjowany");
        return res;
      }

      try
      {
        DSTree.TreeDataTable dt = new DSTree.TreeDataTable();

        // This overload of ExecuteCmd takes the command name and the table directly, and fills dt
        // on success.
        IDALResult dbres = DALFExec.ExecuteCmd("EVRIVIKReservedCommandRead", dt);
        // A failed read is likewise added to the result, so the caller sees the error.
        if (dbres.Success)
          foreach (DSTree.TreeRow dr in dt)
            treeList.Add(new CTree(dr));
        else
          res.Add(dbres);
      }
      catch (Exception e)
      {
        res.Add(e);
        res.AddInfo("Nie można odczytać listy drzew z powodu nieoczekiwanego wyjątku. " +
                    "Szczegóły problemu znajdują się w kolekcji wyjątków.");
      }
      return res;
    }

    #endregion

    #region [new] GetAllElements

    /// <summary>
    /// Lists the element rows linked anywhere in one tree. It uses the same join as GetElements but
    /// filters on the relation's Tree column with the tree IntId.
    /// </summary>
    public static IResult GetAllElements(IIdentifier treeid, out TreeDS.ElementsDataTable dt)
    {
      dt = new TreeDS.ElementsDataTable();
      CResult res = EVRIVIKParamsValidator.Validate(Resource.ProcReadElements, new CParamValidator("treeid", treeid, new object[] { null, CIdentifier.Empty }));
      if (!res)
        return res;
      res.Check(Initialize());
      if (!res)
        return res;

      try
      {
        TreeDS.ElementsDataTable elements = new TreeDS.ElementsDataTable();
        DSTree.ElementTreeRelationDataTable treerel = new DSTree.ElementTreeRelationDataTable();

        // An element linked to several nodes of the tree matches once per link in this join.
        IDALResult dbres = DALFExec.ExecuteCmd(DALMaker.MakeJoinReadRequest(null
                                                                           , DALMaker.MakeSelectItems(new DataTable[] { elements }, new DataTable[] { treerel })
                                                                           , new IJoinCriteria[] { new CJoinCriteria(elements, treerel
                                                                                              , new DataColumn[] { elements.ElementIdColumn }
                                                                                              , new DataColumn[] { treerel.ElementColumn }
                                                                                              , SSJoinType.LeftInner) }
                                                                           , new ICondition[] { new CCondition(treerel.TreeColumn, treeid.IntId) }
                                                                           , new IOrderedCol[0]
                                                                           , new IAggregate[0]));

        if (dbres.Success)
          dt.Merge(dbres.ResultDataSet.Tables["LastJoinRead"]);
        else
          res.Add(dbres);
      }
      catch (Exception e)
      {
        FTrace.TraceError(e.Message, "Tree.GetAllElements");
        res.Add(e);
      }
      return res;
    }

    #endregion

    #region [old] GetAllElements

    /// <summary>
    /// Converts the rows from the DataTable overload into identifiers built from ElementId and
    /// Guid; the list stays empty when the inner call fails.
    /// </summary>
    public static IResult GetAllElements(IIdentifier treeid, out IList<IIdentifier> list)
    {
      list = new List<IIdentifier>();

      CResult res = EVRIVIKParamsValidator.Validate(Resource.ProcReadElements, new CParamValidator("treeid", treeid, new object[] { null, CIdentifier.Empty }));
      if (!res)
        return res;

      res.Check(Initialize());
      if (!res)
        return res;

      TreeDS.ElementsDataTable dt = new TreeDS.ElementsDataTable();
      res.Check(GetAllElements(treeid, out dt));
      if (res.Success)
        foreach (TreeDS.ElementsRow dr in dt)
          list.Add(new CIdentifier(dr.ElementId, dr.Guid));

      return res;
    }

    #endregion

    #region Tmp/ Temporary methods until implementing Node::Fake relation [comm]CreateAttributeType, [comm]GetAttributeTypeByName, Add

    #region CreateAttributeType

    /// <summary>
    /// Inserts an attribute type with a new Guid, then reads it back by name to get its identifier.
    /// typeid stays null on any failure.
    /// </summary>
    public static IResult CreateAttributeType(string typeName, string clrType, out IIdentifier typeid)
    {
      typeid = null;
      // No parameter validators are passed, so null arguments are caught by the explicit checks in
      // the try block instead.
      CResult res = EVRIVIKParamsValidator.Validate(Resource.ProcNewAttrType);
      if (!res)
        return res;

      res.Check(Initialize());
      if (!res)
        return res;

      try
      {
        if (typeName == null)
          throw new ArgumentNullException(Resource.TokenTypeName);
        if (clrType == null)
          throw new ArgumentNullException(Resource.TokenClrType);

        DSTree.FAttributeTypesDataTable dt = new DSTree.FAttributeTypesDataTable();
        // The row is built with the given name, the CLR type name and a fresh Guid, and the table
        // is saved as a new row.
        dt.AddFAttributeTypesRow(typeName, clrType, Guid.NewGuid());

        IDALResult dbres = DALFExec.ExecuteCmd(DALMaker.MakeRequest("EVRIVIKReservedCommandSave", dt));
        if (dbres.Success)
        {
          // The id comes from a second query by name. If several types share the name,
          // GetAttributeTypeByName returns the first row read, which need not be the one just
          // inserted.
          IResult subres = GetAttributeTypeByName(typeName, out typeid);
          if (!subres.Success)
            res.Add(subres);
        }
        else
          res.Add(dbres);
      }
      catch (Exception e)
      {
        FTrace.TraceError(e.Message, "Tree.CreateAttributeType");
        res.Add(e);
      }
      return res;
    }

    #endregion

    #region GetAttributeTypeByName

    /// <summary>
    /// Looks up an attribute type by exact name. When no row matches, typeid stays null and the
    /// result still reports success, so callers must check typeid as well.
    /// </summary>
    public static IResult GetAttributeTypeByName(string typeName, out IIdentifier typeid)
    {
      typeid = null;
      CResult res = EVRIVIKParamsValidator.Validate(Resource.ProcReadAttrType);
      if (!res)
        return res;

      res.Check(Initialize());
      if (!res)
        return res;

      try
      {
        if (typeName == null)
          throw new ArgumentNullException(Resource.TokenTypeName);

        DSTree.FAttributeTypesDataTable dt = new DSTree.FAttributeTypesDataTable();
        IDALResult dbres = DALFExec.ExecuteCmd(DALMaker.MakeReadRequest(dt, new CCondition(dt.NameColumn, typeName)));
        if (dbres.Success)
        {
          // Only the first matching row is used; any further rows with the same name are ignored.
          if (dt.Count > 0)
          {
            typeid = new CIdentifier(dt[0].Id, dt[0].Guid);
          }
        }
        else
          res.Add(dbres);
      }
      catch (Exception e)
      {
        FTrace.TraceError(e.Message, "Tree.GetAttributeTypeByName");
        res.Add(e);
      }
      return res;
    }

    #endregion

    #region AddAttribute

    /// <summary>
    /// Creates a top-level attribute on a node that points to a type and a value id, then records a
    /// Created change in FContext. The node read, type read and save run in a chain where each step
    /// runs only when the previous one succeeded.
    /// </summary>
    public static IResult AddAttribute(IIdentifier nodeid, IIdentifier typeid, IIdentifier valueid, out IIdentifier attrid)
    {
      attrid = null;
      CResult res = EVRIVIKParamsValidator.Validate(Resource.ProcNewAttributes, new CParamValidator("nodeid", nodeid, new object[] { null, CIdentifier.Empty }),
                                                                             new CParamValidator("typeid", typeid, new object[] { null, CIdentifier.Empty }),
                                                                             new CParamValidator("valueid", valueid, new object[] { null, CIdentifier.Empty }));
      if (!res)
        return res;

      res.Check(Initialize());
      if (!res)
        return res;

      try
      {
        if (nodeid == null)
          throw new ArgumentNullException(Resource.TokenNodeId);
        if (typeid == null)
          throw new ArgumentNullException(Resource.TokenTypeId);
        if (valueid == null)
          throw new ArgumentNullException(Resource.TokenValueId);

        DSTree.NodesDataTable nt = new DSTree.NodesDataTable();
        // If no node row is read, nt[0] below throws, and the catch turns that into an error in
        // the result.
        IDALResult dbres = DALFExec.ExecuteCmd(DALMaker.MakeReadRequest(nt, new CCondition(nt.IdColumn, nodeid.IntId)));

        if (dbres.Success)
        {
          DSTree.FAttributeTypesDataTable tt = new DSTree.FAttributeTypesDataTable();
          // The type is read by its IntId so the typed row can be passed as the parent of the new
          // attribute; a missing type throws at tt[0] in the same way.
          dbres = DALFExec.ExecuteCmd(DALMaker.MakeReadRequest(tt, new CCondition(tt.IdColumn, typeid.IntId)));
          if (dbres.Success)
          {
            DSTree.FAttributesDataTable at = new DSTree.FAttributesDataTable();
            // The 0 in the group position marks this as a top-level attribute; AddSubAttribute
            // passes the group id there instead.
            DSTree.FAttributesRow ar = at.AddFAttributesRow(nt[0], tt[0], 0, valueid.IntId, Guid.NewGuid());

            dbres = DALFExec.ExecuteCmd(DALMaker.MakeRequest("EVRIVIKReservedCommandSave", at));
            if (dbres.Success)
            {
              // attrid is built from the row after the save, so it carries the Id and Guid the row
              // holds once saved.
              attrid = new CIdentifier(ar.Id, ar.Guid);
              CAttributeChange cc = new CAttributeChange();
              // The change record holds the node with Guid.Empty, the new attribute id and no
              // group. Its result is checked into res, so a failed SetValue fails the call even
              // though the row was saved.
              cc.Add(new CChangedAttribute(TreeChangeType.Created, new CIdentifier(ar.Node, Guid.Empty), new CIdentifier(ar.Id, ar.Guid), null));
              res.Check(FContext.SetValue(CTX_FTREE_ATTR, cc));
            }
          }
        }
        // Because each step runs only after a successful one, dres holds the first failure from
        // the chain, and one check here reports it.
        if (!dbres.Success)
          res.Add(dbres);
      }
      catch (Exception e)
      {
        FTrace.TraceError(e.Message, "Tree.AddAttribute");
        res.Add(e);
      }
      return res;
    }

    #endregion

    #region AddSubAttribute

    /// <summary>
    /// Adds an attribute under an existing attribute group. The node is taken from the group row,
    /// so the new attribute always belongs to the group's node.
    /// </summary>
    public static IResult AddSubAttribute(IIdentifier groupid, IIdentifier typeid, IIdentifier valueid, out IIdentifier attrid)
    {
      attrid = null;
      CResult res = EVRIVIKParamsValidator.Validate(Resource.ProcNewAttributes, new CParamValidator("groupid", groupid, new object[] { null, CIdentifier.Empty }),
                                                                             new CParamValidator("typeid", typeid, new object[] { null, CIdentifier.Empty }),
                                                                             new CParamValidator("valueid", valueid, new object[] { null, CIdentifier.Empty }));
      if (!res)
        return res;

      res.Check(Initialize());
      if (!res)
        return res;

      try
      {
        if (groupid == null)
          throw new ArgumentNullException(Resource.TokenAttrId);
        if (typeid == null)
          throw new ArgumentNullException(Resource.TokenTypeId);
        if (valueid == null)
          throw new ArgumentNullException(Resource.TokenValueId);

        DSTree.FAttributesDataTable gt = new DSTree.FAttributesDataTable();
        // The group is read by its IntId; if it does not exist, gt[0] below throws and the catch
        // reports it.
        IDALResult dbres = DALFExec.ExecuteCmd(DALMaker.MakeReadRequest(gt, new CCondition(gt.IdColumn, groupid.IntId)));
        if (dbres.Success)
        {
          DSTree.NodesDataTable nt = new DSTree.NodesDataTable();
          // The node id comes from the group row, not from the caller.
          dbres = DALFExec.ExecuteCmd(DALMaker.MakeReadRequest(nt, new CCondition(nt.IdColumn, gt[0].Node)));
          if (dbres.Success)
          {
            DSTree.FAttributeTypesDataTable tt = new DSTree.FAttributeTypesDataTable();
            dbres = DALFExec.ExecuteCmd(DALMaker.MakeReadRequest(tt, new CCondition(tt.IdColumn, typeid.IntId)));
            if (dbres.Success)
            {
              // The new row is added to gt, the table that already holds the group row, so the
              // save below is given both rows. groupid.IntId is stored as the parent group.
              DSTree.FAttributesRow ar = gt.AddFAttributesRow(nt[0], tt[0], groupid.IntId, valueid.IntId, Guid.NewGuid());

              dbres = DALFExec.ExecuteCmd(DALMaker.MakeRequest("EVRIVIKReservedCommandSave", gt));
              if (dbres.Success)
              {
                attrid = new CIdentifier(ar.Id, ar.Guid);
                CAttributeChange cc = new CAttributeChange();
                // Unlike AddAttribute, the fourth argument carries the group id (AttrGroup with
                // Guid.Empty), so the change record tells which group the attribute was created
                // in.
                cc.Add(new CChangedAttribute(TreeChangeType.Created, new CIdentifier(ar.Node, Guid.Empty), new CIdentifier(ar.Id, ar.Guid), new CIdentifier(ar.AttrGroup, Guid.Empty)));
                res.Check(FContext.SetValue(CTX_FTREE_ATTR, cc));
              }
            }
          }
        }
        // As in AddAttribute, dres holds the first failure of the group read, node read, type read
        // or save.
        if (!dbres.Success)
          res.Add(dbres);
      }
      catch (Exception e)
      {
        FTrace.TraceError(e.Message, "Tree.AddSubAttribute");
        res.Add(e);
      }
      return res;
    }

    #endregion

    #endregion
    #endregion
  }
}
