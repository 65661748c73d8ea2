/*
 * Provides read-only navigation over a node hierarchy and attaches elements to nodes. Most methods
 * validate their arguments with EVRIVIKParamsValidator and then call Initialize, returning early
 * if either fails. They then build a DAL request with DALMaker or CDALRequest, run it through
 * DALFExec.ExecuteCmd and copy the returned rows into typed DSTree tables. Parent/child links are
 * TreeRelation rows that pair a parent node with a child node inside one tree, and a root is found
 * through a row whose parent column equals its child column. Out parameters are set before the
 * first return, and caught exceptions are stored in the returned result instead of being rethrown.
 * AddElements relies on GetTreeByNode to learn which tree a node belongs to before it writes new
 * ElementTreeRelation rows.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Transactions;
using System.Xml.Schema;
using Lorvomex.Common.DAL;
using Lorvomex.Common.Defs;
using Lorvomex.Common.Defs.Tracing;

namespace Lorvomex.Common.StructTree.Tree
{
    public static partial class FTree
    {

        /// <summary>
        /// Metoda odczytuje identyfikator korzenia
        /// w danym drzewie.
        /// </summary>
        /// <param name="treeid">Identyfikator drzewa.</param>
        /// <param name="rootid">Identyfikator znajdowanego korzenia drzewa o identyfikatorze <paramref name="treeid"/>.
        /// W przypadku niepowodzenia jest puste (<see cref="CIdentifier.Empty"/>).</param>
        /// <returns>Rezultat operacji, pozytywny, jesli wszystko poszlo dobrze.</returns>
        public static IResult GetRootID(IIdentifier treeid, out INode rootid)
        {
            rootid = null;
            // Validation runs before any database work. On failure the method returns with rootid
            // already null and with one reason line added to the result.
            CResult res = EVRIVIKParamsValidator.Validate(Resource.ProcReadRoot,
                new CParamValidator("treeid", treeid, null, CIdentifier.Empty));

            if (!res)
            {
                res.AddInfo("Nie można odczytać korzenia drzewa gdyż nie określono identyfikatora tego drzewa");
                return res;
            }
            
            // Initialize runs on every call, after validation. Check merges its outcome into res,
            // so the following !res test also catches an initialization failure.
            res.Check(Initialize());
            if (!res)
            {
                res.AddInfo("Nie można odczytać korzenia drzewa gdyż serwis hierarchii nie jest zainicjowany");
                return res;
            }

            try
            {
                // A null treeid thrown here is caught below, where it is traced and added to res
                // as an exception rather than escaping to the caller.
                if (treeid == null) throw new ArgumentNullException(Resource.TokenTreeId);
                DSTree ds = new DSTree ();

                // Nodes are joined to TreeRelation on Nodes.Id = GChildNode. Only relation rows of
                // this tree whose parent column equals the child column are kept, which is the
                // self-referencing row marking the root. Example: in tree 3 the row (Tree 3,
                // Parent 10, Child 10) yields node 10, while a row like (3, 10, 11) is filtered
                // out.
                IDALResult result =
                    DALFExec.ExecuteCmd(DALMaker.MakeJoinReadRequest(ds.Nodes,
                        DALMaker.MakeSelectItems(new[] {ds.Nodes}, (DataTable[])null),
                                    new[]
                                    {
                                        new CJoinCriteria(ds.Nodes.IdColumn, ds.TreeRelation.GChildNodeColumn)
                                    },
                                    new ICondition[]
                                    {
                                     new CCondition(ds.TreeRelation.GParentNodeColumn,ds.TreeRelation.GChildNodeColumn),//=
                                     new CCondition(ds.TreeRelation.TreeColumn,treeid.IntId) //=
                                    }));
                
                if (result.Success)
                {
                    // The join output comes back in a table named LastJoinRead. Merging it into a
                    // typed NodesDataTable, which matches columns by name, gives typed access to
                    // Id, Guid and Name.
                    DataTable dataTable = result.ResultDataSet.Tables["LastJoinRead"];
                    using (DSTree.NodesDataTable root=new DSTree.NodesDataTable())
                    {
                        root.Merge(dataTable);
                        // With no matching row, rootid stays null. With several matching rows,
                        // only the first is used.
                        if (root.Count > 0)
                        {
                            rootid = new CNode(root[0].Id, root[0].Guid, root[0].Name);
                        }
                    }
                }
                else
                {
                    // A failed DAL result is appended so the caller sees the database error in
                    // res, and rootid stays null.
                    res.Add(result);
                }

            } catch (Exception exc)
            {
                // The exception is traced, stored in res and explained with an info line. The
                // method still returns normally, so callers must inspect the result instead of
                // expecting an exception.
                FTrace.TraceError(exc.Message, "Tree.GetRootID");
                res.Add(exc);
                res.AddInfo("Nie można odczytać korzenia drzewa z powodu nieoczekiwanego wyjątku. Szczegóły problemu znajdują się w kolekcji wyjątków.");
            }

            return res;
        }
        
        /// <summary>
        /// Metoda odczytuje identyfikator korzenia
        /// w danym drzewie.
        /// </summary>
        /// <param name="treeid">Identyfikator drzewa.</param>
        /// <param name="rootid">Identyfikator znajdowanego korzenia drzewa o identyfikatorze <paramref name="treeid"/>.
        /// W przypadku niepowodzenia jest puste (<see cref="CIdentifier.Empty"/>).</param>
        /// <returns>Rezultat operacji, pozytywny, jesli wszystko poszlo dobrze.</returns>
        public static IResult GetRootID(IIdentifier treeid, out IIdentifier rootid)
        {            
            // Validation runs before rootid is assigned, but the assignment comes before the first
            // return, so the out parameter is always set.
            CResult res = EVRIVIKParamsValidator.Validate(Resource.ProcReadRoot,
                new CParamValidator("treeid", treeid, null, CIdentifier.Empty));
            rootid = null;

            if (!res)
            {
                res.AddInfo("Nie można odczytać korzenia drzewa gdyż nie określono identyfikatora tego drzewa");
                return res;
            }

            res.Check(Initialize());
            if (!res)
            {
                res.AddInfo("gdyż serwis hierarchii nie jest zainicjowany");
                return res;
            }

            try
            {
                if (treeid == null) throw new ArgumentNullException(Resource.TokenTreeId);
                INode nd = null;
                // This delegates to the INode overload, which runs the actual join. Its outcome is
                // merged into res, so a failure there returns with rootid still null.
                res.Add(FTree.GetRootID(treeid, out nd));
                
                if (!res)
                {
                    return res;
                }

                // A successful lookup that found no root yields CIdentifier.Empty, which tells "no
                // root" apart from the null left by a failure or exception. Otherwise only the
                // node's identifier is kept and its name is dropped.
                if (nd == null) rootid = CIdentifier.Empty;
                else rootid = nd.Id;
            }
            catch (Exception exc)
            {
                FTrace.TraceError(exc.Message, "Tree.GetRootID");
                res.Add(exc);
                res.AddInfo("Nie można odczytać korzenia drzewa z powodu nieoczekiwanego wyjątku. Szczegóły problemu znajdują się w kolekcji wyjątków."); 
            }

            return res;
        }        

       
        /// <summary>
        /// Metoda odczytuje indentyfikator węzła nadrzędnego dla danego węzła (dziecka) 
        /// w określonym drzewie.
        /// </summary>
        /// <param name="nodeid">Identyfikator węzła.</param>
        /// <param name="parentNodeIdList">Zmienna przyjmująca wartość identyfikatora rodzica.
        /// Jeśli operacja nie powiedzie się, zmienna jest pusta (<see cref="Constants.NoID"/>)
        /// </param>
        /// <returns>Rezultat operacji,  pozytywny jeśli wszystko poszło ok.</returns>
        public static IResult GetParentNodesID(int nodeid, out List<int> parentNodeIdList)
        {
            // The list is created before anything else, so callers receive an empty list, not
            // null, on every failure path.
            parentNodeIdList = new List<int>();
            // No parameter validation happens here. nodeid is a plain int, and an id that matches
            // no relation row simply produces an empty list.
            CResult res = new CResult(Resource.ProcReadParent);
            
            res.Check(Initialize());
            if (!res) return res;

            try
            {
                DSTree.TreeRelationDataTable trt = new DSTree.TreeRelationDataTable ();
                // This reads every TreeRelation row whose child is nodeid, across all trees, so a
                // node placed in several trees yields one parent per relation row. The loop below
                // reads trt itself, so it relies on the request filling the table passed to it.
                res.Add (DALFExec.ExecuteCmd(DALMaker.MakeReadRequest(trt ,
                    new CCondition(trt.GChildNodeColumn, nodeid))));
                
                // A root stored as its own parent appears here too. For the relation row (Tree 3,
                // Parent 10, Child 10), GetParentNodesID(10) returns [10].
                foreach (DSTree.TreeRelationRow rw in trt)
                    parentNodeIdList.Add(rw.GParentNode);
            }
            catch (Exception excp)
            {
                FTrace.TraceError(excp.Message, "Tree.GetParentNodesID");
                // The exception is recorded without an info line. The list keeps any parent ids
                // added before the throw.
                res.Add(excp);
            }

            return res;
        }

        /// <summary>
        /// Metoda odczytuje węzeł nadrzędny dla podanego węzła (dziecka)
        /// w przekazanym drzewie.
        /// </summary>
        /// <param name="nodeId">Identyfikator węzła.</param>
        /// <param name="treeId">Identyfikator drzewa.</param>
        /// <param name="parentNode">Zmienna przyjmująca wartość instancji znalezionego
        /// węzła nadrzędnego.
        /// W przypadku niepowdoneia, zmienna pozostaje pusta (<c>null</c>).</param>
        /// <returns>Rezultat operacji, pozytywny, jeśli wszystko poszło dobrze.</returns>
        public static IResult GetParentNodeInstanceInTree(IIdentifier nodeId, IIdentifier treeId, out INode parentNode)
        {
            // Set first so that every early return leaves parentNode null.
            parentNode = null;

            // Both identifiers are validated with plain descriptors. Unlike the GetRootID checks,
            // no null and CIdentifier.Empty arguments are passed.
            CResult protocol = EVRIVIKParamsValidator.Validate("FTree.GetParentNodeInstanceInTree",
                new CParamValidator("nodeId", nodeId),
                new CParamValidator("treeId", treeId));

            if (!protocol)
            {
                protocol.AddInfo("Nie można odczytać katalogu nadrzędnego dla danego katalogu z powodu niewłaściwych parametrów wejściowych");
                return protocol;
            }

            protocol.Check(Initialize());
            if (!protocol)
            {
                protocol.AddInfo("Nie można odczytać katalogu nadrzędnego dla danego katalogu gdyż serwis hierarchii nie jest zainicjowany");
                return protocol;
            }

            try
            {
                // Both typed tables act only as schema sources for the request and are disposed
                // when the block ends. The rows themselves come back in LastJoinRead and are
                // copied into a separate table.
                using(DSTree.TreeRelationDataTable treeRelationTable = new DSTree.TreeRelationDataTable())
                using (DSTree.NodesDataTable nodesTable = new DSTree.NodesDataTable ())
                {

                    // Nodes are joined to TreeRelation on GParentNode = Nodes.Id. The tree filter
                    // is attached to the join criteria itself through SSJoinType.LeftInner, so
                    // relation rows of other trees do not take part in the join. The
                    // where-conditions then compare both relation columns with nodeId.
                    IDALResult result =
                        DALFExec.ExecuteCmd(DALMaker.MakeJoinReadRequest(nodesTable,
                                                                 DALMaker.MakeSelectItems(new[] {nodesTable}, (DataTable[])null),
                                                                 new[]
                                                                     {
                                                                         new CJoinCriteria(treeRelationTable.GParentNodeColumn, nodesTable.IdColumn, SSJoinType.LeftInner,new CCondition [] {
                                                                             new CCondition(treeRelationTable.TreeColumn, treeId.IntId)})
                                                                     },
                                                                 new ICondition[]
                                                                     {
                                                                         new CCondition(
                                                                             treeRelationTable.GParentNodeColumn,
                                                                             nodeId.IntId),
                                                                         new CCondition(
                                                                             treeRelationTable.GChildNodeColumn,
                                                                             nodeId.IntId)
                                                                     }));
                    
                    if (result.Success)
                    {
                        DataTable dataTable = result.ResultDataSet.Tables["LastJoinRead"];
                        DSTree.NodesDataTable nodes = null;
                        // The row count is checked first, so no typed table is created for an
                        // empty result. In that case parentNode stays null and the protocol still
                        // reports success.
                        if (dataTable.Rows.Count > 0)
                        {
                            nodes = new DSTree.NodesDataTable();
                            nodes.Merge(dataTable);
                        }
                        if (nodes != null && nodes.Count > 0)
                        {
                            // Only the first row is used. CNode is built directly from the typed
                            // row instead of from separate Id, Guid and Name values.
                            parentNode = new CNode(nodes[0]);
                        }
                    }

                    
                }
            }
            catch (Exception exc)
            {
                // After an exception, parentNode is still null. The error is traced, stored in the
                // protocol and explained with an info line.
                FTrace.TraceError(exc.Message, "Tree.GetParentNodeInstanceInTree");
                protocol.Add(exc);
                protocol.AddInfo("Nie można odczytać katalogu z powodu nieoczekiwanego wyjątku. Szczegóły problemu znajdują się w kolekcji wyjątków.");
            }

            return protocol;
        }


        /// <summary>
        /// Metoda odczytuje identyfikatory węzłów będących dziećmi określonego
        /// węzła.
        /// </summary>
        /// <param name="nodeid">Identyfikator węzła.</param>
        /// <param name="childNodeIdList">Lista węzłów podrzędnych dla węzła o identyfikatorze <paramref name="nodeid"/>.
        /// W przypadku niepowodzenia, lista jest pusta.</param>
        /// <returns>Rezultat operacji, pozytywny, jeśli wszystko poszło dobrze.</returns>
        public static IResult GetChildNodesID(int nodeid, out List<int> childNodeIdList)
        {
            // Works like GetParentNodesID with the columns swapped. It collects relation rows,
            // across all trees, in which nodeid is the parent, and each row contributes its child
            // id.
            childNodeIdList = new List<int>();
            CResult res = new CResult(Resource.ProcReadChild);
            
            // Only Initialize is checked. Any int is accepted as nodeid.
            res.Check(Initialize());
            if (!res) return res;

            try
            {
                DSTree.TreeRelationDataTable trt = new DSTree.TreeRelationDataTable ();
                res.Add (DALFExec.ExecuteCmd(DALMaker.MakeReadRequest(trt,
                    new CCondition(trt.GParentNodeColumn, nodeid))));

                // A root stored with itself as parent is listed among its own children. For
                // example, the relation row (Tree 3, Parent 10, Child 10) puts 10 into the result
                // of GetChildNodesID(10).
                foreach (DSTree.TreeRelationRow rw in trt)
                    childNodeIdList.Add(rw.GChildNode);
            }
            catch (Exception excp)
            {
                FTrace.TraceError(excp.Message, "Tree.GetChildNodesID");
                // As in GetParentNodesID, the exception is recorded without an info line and the
                // list keeps any ids added before the throw.
                res.Add(excp);
            }

            return res;
        }


        /// <summary>
        /// Metoda odczytuje węzły będące dziećmi określonego
        /// węzła.
        /// </summary>
        /// <param name="nodeid">Identyfikator węzła.</param>
        /// <param name="childNodeList">Lista węzłów podrzędnych dla węzła o identyfikatorze <paramref name="nodeid"/>.
        /// W przypadku niepowodzenia, lista jest pusta.</param>
        /// <returns>Rezultat operacji, pozytywny, jeśli wszystko poszło dobrze.</returns>
        public static IResult GetChildNodesInstances(
            IIdentifier nodeid, 
            out List<INode> childNodeList)
        {
            // Initialized up front so that every failure path returns an empty list rather than
            // null.
            childNodeList = new List<INode>();

            CResult prot = EVRIVIKParamsValidator.Validate("FTree.GetChildNodesInstances",
                new CParamValidator ("nodeid",nodeid));

            if (!prot)
            {
                prot.AddInfo("Nie można odczytać podkatalogów danego katalogu gdyż nie określono identyfikatora tego katalogu");
                return prot;
            }

            prot.Check(Initialize());
            if (!prot)
            {
                prot.AddInfo("Nie można odczytać podkatalogów danego katalogu gdyż serwis hierarchii nie jest zainicjowany");
                return prot;
            }

            try
            {
                using (DSTree.TreeRelationDataTable treeRelationDataTable = new DSTree.TreeRelationDataTable())
                using (DSTree.NodesDataTable nodesTable = new DSTree.NodesDataTable ())
                {
                    // Only Id, Name and Guid are selected. Children are matched by joining
                    // GChildNode to Nodes.Id and filtering on GParentNode, with no tree
                    // restriction, so children from every tree containing the node are returned.
                    IDALRequest request =
                        DALMaker.MakeJoinReadRequest(nodesTable,
                                                     new IResultColumn[]
                                                                                  {
                                                                                      new CResultColumn(
                                                                                          nodesTable.IdColumn),
                                                                                      new CResultColumn(
                                                                                          nodesTable.NameColumn),
                                                                                      new CResultColumn(
                                                                                          nodesTable.GuidColumn),
                                                                                  },
                                                     new[]
                                                         {
                                                             new CJoinCriteria(
                                                                 treeRelationDataTable.GChildNodeColumn,
                                                                 nodesTable.IdColumn)
                                                         },
                                                     new[]
                                                         {
                                                             new CCondition(
                                                                 treeRelationDataTable.GParentNodeColumn,
                                                                 nodeid.IntId)
                                                         });
                    IDALResult result = DALFExec.ExecuteCmd(request);
                    // Unlike the methods that read LastJoinRead, this loop reads nodesTable, the
                    // table the request was built on. It therefore depends on the DAL filling that
                    // table in place.
                    foreach (DSTree.NodesRow rw in nodesTable)
                        childNodeList.Add(new CNode(rw));
                }
            }
            catch(Exception ex)
            {
                FTrace.TraceError (ex.Message, "Tree.GetChildNodesInstances");
                prot.Add (ex);
                prot.AddInfo("Nie można odczytać podkatalogów danego katalogu z powodu nieoczekiwanego wyjątku. Szczegóły problemu znajdują się w kolekcji wyjątków.");
            }

            return prot;
        }

        /// <summary>
        /// Metoda odczytuje węzły będące dziećmi określonego
        /// węzła, należące do przekazanego drzewa.
        /// </summary>
        /// <param name="nodeid">Identyfikator węzła.</param>
        /// <param name="treeid">Identyfikator węzła.</param>
        /// <param name="childNodeList">Lista węzłów podrzędnych dla węzła o identyfikatorze <paramref name="nodeid"/>.
        /// W przypadku niepowodzenia, lista jest pusta.</param>
        /// <returns>Rezultat operacji, pozytywny, jeśli wszystko poszło dobrze.</returns>
        public static IResult GetChildNodesInstancesInTree(
            IIdentifier nodeid,
            IIdentifier treeid,
            out List<INode> childNodeList)
        {
            // Initialized up front so that every failure path returns an empty list rather than
            // null.
            childNodeList = new List<INode>();

            // Both nodeid and treeid must pass validation. A failure on either returns with a
            // single combined reason line.
            CResult prot = EVRIVIKParamsValidator.Validate("FTree.GetChildNodesInstancesInTree",
                new CParamValidator("nodeid", nodeid),
                new CParamValidator("treeid", treeid));

            if (!prot)
            {
                prot.AddInfo("Nie można odczytać podkatalogów danego katalogu z powodu niewłaściwych parametrów wejściowych");
                return prot;
            }

            prot.Check(Initialize());
            if (!prot)
            {
                prot.AddInfo("Nie można odczytać podkatalogów danego katalogu gdyż serwis hierarchii nie jest zainicjowany");
                return prot;
            }

            try
            {
                using (DSTree.TreeRelationDataTable treeRelationDataTable = new DSTree.TreeRelationDataTable())
                using (DSTree.NodesDataTable nodesTable = new DSTree.NodesDataTable ())
                {
                    // Same request as GetChildNodesInstances, except that the join carries a tree
                    // condition through SSJoinType.LeftInner. As a result, only relation rows
                    // belonging to treeid contribute children.
                    IDALRequest request =
                        DALMaker.MakeJoinReadRequest(nodesTable,
                                                     new IResultColumn[]
                                                                                  {
                                                                                      new CResultColumn(
                                                                                          nodesTable.IdColumn),
                                                                                      new CResultColumn(
                                                                                          nodesTable.NameColumn),
                                                                                      new CResultColumn(
                                                                                          nodesTable.GuidColumn),
                                                                                  },
                                                     new[]
                                                         {
                                                             new CJoinCriteria(
                                                                 treeRelationDataTable.GChildNodeColumn,
                                                                 nodesTable.IdColumn, SSJoinType.LeftInner,
                                                                 new[]
                                                                     {
                                                                         new CCondition(
                                                                             treeRelationDataTable.TreeColumn,
                                                                             treeid.IntId)
                                                                     })
                                                         },
                                                     new[]
                                                         {
                                                             new CCondition(
                                                                 treeRelationDataTable.GParentNodeColumn,
                                                                 nodeid.IntId)
                                                         });
                    IDALResult result = DALFExec.ExecuteCmd(request);
                    // Each row filled into nodesTable becomes a CNode, in the order the rows were
                    // loaded.
                    foreach (DSTree.NodesRow rw in nodesTable)
                        childNodeList.Add(new CNode(rw));
                }
            }
            catch(Exception ex)
            {
                FTrace.TraceError (ex.Message, "Tree.GetChildNodesInstancesInTree");
                prot.Add (ex);
                prot.AddInfo("Nie można odczytać podkatalogów danego katalogu z powodu nieoczekiwanego wyjątku. Szczegóły problemu znajdują się w kolekcji wyjątków.");
            }

            return prot;
        }        


        /// <summary>
        /// Metoda odczytuje indentyfikator węzła o nazwie name
        /// znajdującego się w węźle o identyfikatorze parent.
        /// </summary>
        /// <param name="parentid">Identyfikator wezła nadrzędnego.</param>
        /// <param name="name">Nazwa szukanego węzła.</param>
        /// <param name="nodeid">Identyfikator szukanego węzła.
        /// W szczególności, jeśli nie istnieje węzeł spełniający
        /// podane kryteria, metoda zwraca puste <see cref="CIdentifier"/> (<b>CIdentifier.Empty</b>).</param>
        /// <returns>Rezultat operacji, pozytywny jeśli wszystko poszło ok.</returns>
        public static IResult GetNodeID(IIdentifier parentid,
                                                 String name,
                                                  out IIdentifier nodeid)
        {
            // nodeid remains null until a match is found. It stays null both on failure and when
            // no child under parentid has this name.
            nodeid = null;
            // parentid is validated with the same extra arguments (null, CIdentifier.Empty) that
            // treeid gets in GetRootID, while name is validated without them.
            CResult prot = EVRIVIKParamsValidator.Validate(Resource.ProcReadNode,
                new CParamValidator("parentid", parentid, null, CIdentifier.Empty),
                new CParamValidator("name", name));
            
            // Validation and initialization failures return here without an added info line,
            // unlike the methods above.
            if(!prot) return prot;

            prot.Check(Initialize());
            if(!prot) return prot;

            try
            {
                if (parentid == null) throw new ArgumentNullException(Resource.TokenParentId);
                if (name == null) throw new ArgumentNullException(Resource.TokenName);
                using(DSTree.NodesFullDataTable tb =new DSTree.NodesFullDataTable ())
                using (DSTree treeDT = new DSTree())
                {

                    // The request is rooted on TreeRelation and brings in Nodes through Nodes.Id =
                    // GChildNode, so each output row is one relation in which a node named name
                    // sits under parentid. GParentNode is selected under the alias Parent. Because
                    // DataTable.Merge matches columns by name, that alias decides which
                    // NodesFullDataTable column receives the parent id.
                    IDALResult result = DALFExec.ExecuteCmd(
                        DALMaker.MakeJoinReadRequest(treeDT.TreeRelation,
                                                     new IResultColumn[]
                                                         {
                                                             new CResultColumn(treeDT.Nodes.IdColumn),
                                                             new CResultColumn(treeDT.Nodes.GuidColumn),
                                                             new CResultColumn(treeDT.TreeRelation.TreeColumn),
                                                             new CResultColumn(
                                                                 treeDT.TreeRelation.GParentNodeColumn, "Parent"),
                                                             new CResultColumn(treeDT.Nodes.NameColumn),

                                                         },
                                                     new[]
                                                         {
                                                             new CJoinCriteria(treeDT.Nodes.IdColumn,
                                                                                       treeDT.TreeRelation.GChildNodeColumn)
                                                         },
                                                     new[]
                                                         {
                                                             new CCondition(treeDT.Nodes.NameColumn, name),
                                                             new CCondition(
                                                                 treeDT.TreeRelation.GParentNodeColumn, parentid.IntId)
                                                         }));

                    if (result.Success)
                    {
                        DataTable dataTable = result.ResultDataSet.Tables["LastJoinRead"];
                        tb.Merge(dataTable);
                        // Relation rows are not limited to one tree. If parentid has a child
                        // called name in two trees, two rows come back and only the first becomes
                        // nodeid.
                        if (tb.Count > 0)
                            nodeid = new CIdentifier(tb[0].Id, tb[0].Guid);
                    }
                    else
                    {
                        // A failed DAL call is merged into prot, and nodeid stays null.
                        prot.Add(result);
                    }
                }
            }
            catch(Exception excp)
            {
                // The exception is traced and recorded without an info line. nodeid keeps whatever
                // value it had when the exception occurred.
                FTrace.TraceError (excp.Message, "Tree.GetNodeID");
                prot.Add(excp);
            }

            return prot;
        }

        /// <summary>
        /// Metoda odczytuje indentyfikator drzewa dla przekazanego węzła.
        /// </summary>
        /// <param name="nodeId">Identyfikator węzła, dla którego wyszukujemy drzewa.</param>
        /// <param name="rowTree">Zmienna przyjmująca, wartość odpowiedniego wiersza drzewa.
        /// W szczególności, jeśli nie istnieje drzewo spełniające
        /// podane kryteria, metoda zwraca pustą zmienną.</param>
        /// <returns>Rezultat operacji, pozytywny jeśli wszystko poszło ok.</returns>
        public static IResult GetTreeByNode(IIdentifier nodeId, out DSTree.TreeRow rowTree)
        {
            // Validation runs before rowTree is assigned, but the assignment on the next statement
            // still comes before every return.
            CResult prot = EVRIVIKParamsValidator.Validate(Resource.GetTreeByNode,
                new CParamValidator("nodeId", nodeId, null, CIdentifier.Empty));
            rowTree = null;
            if (!prot) return prot;

            // Check's return value is tested directly here, so a failed Initialize returns at once
            // with its outcome already merged into prot.
            if (!prot.Check(Initialize())) return prot;

            try
            {
                DSTree ds = new DSTree ();
                // The request targets the Tree table and selects its columns through GetResCols.
                // It joins Nodes.Id to TreeRelation.GChildNode and filters on Nodes.Id = nodeId,
                // so the returned tree rows are those reached through a relation in which nodeId
                // is the child.
                IDALResult result = DALFExec.ExecuteCmd(
                    new CDALRequest(ds.Tree, null, CDALRequest.GetResCols(ds.Tree),
                    new [] {
                        new CJoinCriteria(ds.Nodes.IdColumn, ds.TreeRelation.GChildNodeColumn)
                        },
                        new[] { new CCondition(ds.Nodes.IdColumn, nodeId.IntId) }));

                if (result.Success)
                {
                    DataTable dataTable = result.ResultDataSet.Tables["LastJoinRead"];
                    // With no rows, rowTree stays null. If the node is a child in several trees,
                    // only the first tree row is returned.
                    if (dataTable.Rows.Count > 0)
                    {
                        // rowTree is a row of this table and is handed back to the caller, so the
                        // table stays reachable through that row after the method returns.
                        DSTree.TreeDataTable tb=new DSTree.TreeDataTable ();
                        tb.Merge(dataTable);
                        rowTree = tb[0];
                    }
                }
            }
            catch(Exception excp)
            {
                // Unlike the other readers, this catch adds the exception to prot without tracing
                // it or adding an info line.
                prot.Add(excp);
            }

            return prot;
        }

        /// <summary>
        /// Metoda dodaje element zaczepiany do danego węzła.
        /// W przypadku, gdy dodawanie elementu się powiodło, tworzona jest
        /// automatycznie więź pomiędzy elementem a węzłem (<c>ElementTreeRelation</c>). 
        /// </summary>
        /// <param name="nodeId">Identyfikator węzła docelowego.</param>
        /// <param name="element">Element do dodania.</param>
        /// <returns>Rezultat operacji, pozytywny, jeśli wszystko poszło dobrze.</returns>
        public static IResult AddElement(IIdentifier nodeId, IIdentifier element)
        {
            // Validation is repeated here, so an invalid argument is reported under ProcAddElement
            // before AddElements runs its own checks under ProcAddElements.
            CResult prot = EVRIVIKParamsValidator.Validate(Resource.ProcAddElement,
                new CParamValidator("nodeId", nodeId, null, CIdentifier.Empty),
                new CParamValidator("element", element));
            if (!prot) return prot;

            // Wraps the element in a one-item array and merges the entire outcome of AddElements
            // into prot.
            return prot.Check(AddElements(nodeId, new[] {element}));
        }


        /// <summary>
        /// Metoda dodaje pekazaną listę elementów zaczepianych do danego węzła.
        /// W przypadku, gdy dodawanie elemntu się powiodło, tworzona jest
        /// automatycznie więź pomiędzy elementem a węzłem (<c>ElementTreeRelation</c>). 
        /// </summary>
        /// <param name="nodeId">Identyfikator węzła docelowego.</param>
        /// <param name="elements">Lista elementów do dodania.</param>
        /// <returns>Rezultat operacji, pozytywny, jeśli wszystko poszło dobrze.</returns>
        public static IResult AddElements(IIdentifier nodeId, ICollection<IIdentifier> elements)
        {
            // Both arguments are validated, then Initialize is checked. Either failure returns
            // prot without touching the database.
            CResult prot = EVRIVIKParamsValidator.Validate(Resource.ProcAddElements,
                new CParamValidator("nodeId", nodeId, null, CIdentifier.Empty),
                new CParamValidator("elements", elements));
            if (!prot) return prot;

            if (!prot.Check(Initialize())) return prot;

            try
            {
                DSTree.TreeRow rowTree;
                // The tree owning nodeId is looked up first because every new relation row needs
                // its Tree id. If that lookup fails, the method stops before any element is
                // handled.
                if (!prot.Check(GetTreeByNode(nodeId, out rowTree))) return prot;

                // An empty collection returns success after the tree lookup, without reading or
                // writing any relation rows.
                if (elements.Count == 0) return prot;

                // ids first holds every requested element id for the existence query. It is then
                // cleared and reused to hold only the ids that still lack a relation to this node.
                List<int> ids = new List<int>();
                foreach (IIdentifier id in elements)
                    ids.Add(id.IntId);

                DSTree.ElementTreeRelationDataTable tb=new DSTree.ElementTreeRelationDataTable ();
                // Loads into tb the ElementTreeRelation rows of this node whose Element satisfies
                // the BetweenInclusive condition built from ids. These rows are compared against
                // the request below, and the new rows are added to the same table before saving.
                prot.Check(
                    DALFExec.ExecuteCmd(
                        new CDALRequest(tb, 
                            new[]
                                {
                                    new CCondition(
                                        tb.NodeColumn, nodeId.IntId), 
                                    new CCondition(
                                        tb.ElementColumn, SSOperationType.BetweenInclusive, ids)
                                })));

                // The following steps run only if the read succeeded. Otherwise prot carries the
                // DAL error and nothing is saved.
                if (prot)
                {
                    ids.Clear();
                    // An element is kept only if no row in tb already links it to this node.
                    // Example: elements {5, 7, 7} with an existing row for Element 5 give ids =
                    // {7, 7}. Element 7 then gets two new rows, because duplicates in the input
                    // are not collapsed.
                    foreach (IIdentifier id in elements)
                    {
                        Boolean wszesniejSzukanoElement = false;
                        // sprawdz czy istnieje derego ElementTreeRelation
                        foreach (DSTree.ElementTreeRelationRow rw in tb.Rows)
                        {
                            if (rw.Element == id.IntId)
                            {
                                wszesniejSzukanoElement = true;
                                break; // jesli byl szukany to nie ma co dalej szukac
                            }
                        }
                        if (!wszesniejSzukanoElement)
                            ids.Add(id.IntId);
                    }

                    // Each new row gets a fresh Guid, the target node, the element and the tree
                    // found by GetTreeByNode. If that lookup found no tree, rowTree is null and
                    // reading rowTree.Id throws, which the catch below records.
                    foreach(int i in ids)
                    {
                        DSTree.ElementTreeRelationRow row = tb.NewElementTreeRelationRow();
                        row.Guid = Guid.NewGuid();
                        row.Node = nodeId.IntId;
                        row.Element = i;
                        row.Tree = rowTree.Id;
                        tb.AddElementTreeRelationRow(row);
                    }
                    // tb holds both the rows read above and the newly added ones.
                    // AddElementTreeRelationRow gives each new row the Added row state before the
                    // table is passed to the reserved save command.
                    prot.Check(
                        DALFExec.ExecuteCmd(
                            new CDALRequest("EVRIVIKReservedCommandSave", tb)));
                }
            }
            catch(Exception excp)
            {
                // Exceptions, including the one from a missing tree row, are traced and recorded
                // in prot. The method then returns normally instead of rethrowing.
                FTrace.TraceError(excp.Message, "Tree.AddElements");
                prot.Add(excp);
            }

            return prot;
        }

    }
}
