/*
 * Reads and saves a tree that is stored as node rows plus relation rows, where each relation row
 * links a child node to its parent node within one tree. A node whose relation points at itself,
 * or whose parent id is 0, is treated as a root. Every public method first validates its arguments
 * and calls Initialize, and then runs its database requests through the DAL. Most methods catch
 * exceptions, trace them and return them inside the result instead of throwing. The list overloads
 * wrap the table overloads, GetSubtreeByElements builds on GetAllTreeNodes, and SaveTreeNodes
 * writes a table's row states back to the database and publishes the changed nodes to the context.
 */
namespace Lorvomex.Common.StructTree.Tree {
    public static partial class FTree {
        /// <summary>
        /// Odczytuje wszystkie węzły danego drzewa kategorii.
        /// </summary>
        /// <param name="treeid">Identyfikator drzewa.</param>
        /// <param name="dt">Zmienna do której zostaną zwrócone rekordy.</param>
        public static global::Lorvomex.Common.Defs.IResult GetAllTreeNodes(global::Lorvomex.Common.Defs.IIdentifier treeid, out global::Lorvomex.Common.StructTree.Tree.DSTree.NodesFullDataTable dt) {
            // dt is given a table only after the read succeeds. A rejected id, a failed Initialize
            // or a failed read therefore leaves it null.
            dt = null;
            // The value array lists what counts as an unspecified tree id: null and
            // CIdentifier.Empty. A failed check returns at once with an added explanation, before
            // any database work.
            global::Lorvomex.Common.Defs.CResult result = global::Lorvomex.Common.Defs.EVRIVIKParamsValidator.Validate(global::Lorvomex.Common.StructTree.Tree.Resource.ProcReadNodes, new global::Lorvomex.Common.Defs.IParamValidator[] {
                        new global::Lorvomex.Common.Defs.CParamValidator("treeid", treeid, new object[] {
                                    null,
                                    global::Lorvomex.Common.Defs.CIdentifier.Empty})});
            if (!result) {
                result.AddInfo("Nie można odczytać podkatalogów drzewa gdyż nie określono identyfikatora tego drzewa");
                return result;
            }
            // Initialize runs only after validation, so a bad argument returns without touching
            // it. Any failure it reports is merged into result and stops the method.
            result.Check(Initialize());
            if (!result)
                return result;
            try {
                global::Lorvomex.Common.StructTree.Tree.DSTree dsTreeWork = new DSTree();
                // A single join read returns every relation row of the tree together with its
                // child node's Id, Guid and Name. The relation's parent column is aliased
                // "Parent", and rows are ordered by parent id. The left outer join joins node rows
                // to relation rows where Nodes.Id equals the relation's child column.
                global::Lorvomex.Common.DAL.IDALResult dalresult = global::Lorvomex.Common.DAL.DALFExec.ExecuteCmd(
                    global::Lorvomex.Common.DAL.DALMaker.MakeJoinReadRequest(dsTreeWork.TreeRelation, new global::Lorvomex.Common.DAL.IResultColumn[] {
                            new global::Lorvomex.Common.DAL.CResultColumn(dsTreeWork.Nodes.IdColumn),
                            new global::Lorvomex.Common.DAL.CResultColumn(dsTreeWork.Nodes.GuidColumn),
                            new global::Lorvomex.Common.DAL.CResultColumn(dsTreeWork.TreeRelation.TreeColumn),
                            new global::Lorvomex.Common.DAL.CResultColumn(dsTreeWork.TreeRelation.GParentNodeColumn, "Parent"),
                            new global::Lorvomex.Common.DAL.CResultColumn(dsTreeWork.Nodes.NameColumn)}, new global::Lorvomex.Common.DAL.IJoinCriteria[] {
                            new global::Lorvomex.Common.DAL.CJoinCriteria(new global::System.Data.DataColumn[] {
                                            dsTreeWork.Nodes.IdColumn},
                                new global::System.Data.DataColumn[] {
                                            dsTreeWork.TreeRelation.GChildNodeColumn},
                                global::Lorvomex.Common.DAL.SSJoinType.LeftOuter, new global::Lorvomex.Common.DAL.ICondition[] {
                                })}, new global::Lorvomex.Common.DAL.ICondition[] {
                                new global::Lorvomex.Common.DAL.CCondition(dsTreeWork.TreeRelation.TreeColumn, treeid.IntId)}, new global::Lorvomex.Common.DAL.IOrderedCol[] {
                                new global::Lorvomex.Common.DAL.COrderedCol(dsTreeWork.TreeRelation, dsTreeWork.TreeRelation.GParentNodeColumn)}, null));
                if (dalresult.Success) {
                    // The DAL returns join reads in a table named "LastJoinRead". DataTable.Merge
                    // matches columns by name, which is why the "Parent" alias is needed for the
                    // parent id to fill the typed table's Parent column.
                    global::System.Data.DataTable dataTable = dalresult.ResultDataSet.Tables["LastJoinRead"];
                    dt = new DSTree.NodesFullDataTable();
                    dt.Merge(dataTable);
                }
                else
                    result.Add(dalresult);
            }
            catch (global::System.Exception e) {
                // The exception is traced under this method's tag and added to result rather than
                // rethrown, so callers must check the returned result.
                global::Lorvomex.Common.Defs.Tracing.FTrace.TraceError(e.Message, "Tree.GetAllTreeNodes");
                result.Add(e);
            }
            return result;
        }
        /// <summary>
        /// Odczytuje wszystkie węzły drzewa o danej nazwie z bazy danych.
        /// </summary>
        /// <param name="treeName"></param>
        /// <param name="dt">Zmienna do której zostaną zwrócone rekordy.</param>
        public static global::Lorvomex.Common.Defs.IResult GetAllTreeNodes(string treeName, out global::Lorvomex.Common.StructTree.Tree.DSTree.NodesFullDataTable dt) {
            // dt stays null unless the lookup by name and the read by id both succeed.
            dt = null;
            // The name is checked with no list of rejected values. A failed check returns with an
            // added explanation and no database access.
            global::Lorvomex.Common.Defs.CResult result = global::Lorvomex.Common.Defs.EVRIVIKParamsValidator.Validate(global::Lorvomex.Common.StructTree.Tree.Resource.ProcReadNodes, new global::Lorvomex.Common.Defs.IParamValidator[] {
                        new global::Lorvomex.Common.Defs.CParamValidator("treeName", treeName, null)});
            if (!result) {
                result.AddInfo("Nie można odczytać podkatalogów drzewa gdyż nie określono nazwy tego drzewa");
                return result;
            }
            // Initialize also runs again inside the id overload called below.
            result.Check(Initialize());
            if (!result)
                return result;
            try {
                global::Lorvomex.Common.Defs.IIdentifier treeId;
                // The name is resolved to an id first. If GetTreeByName fails, its result is
                // appended and dt stays null.
                global::Lorvomex.Common.Defs.IResult resGetTreeByName = GetTreeByName(treeName, out treeId);
                // On a successful lookup, result is replaced by the id overload's result rather
                // than merged into it, so the caller sees only that call's outcome.
                if (resGetTreeByName.Success)
                    result = GetAllTreeNodes(treeId, out dt) as global::Lorvomex.Common.Defs.CResult;
                else
                    result.Add(resGetTreeByName);
            }
            catch (global::System.Exception e) {
                global::Lorvomex.Common.Defs.Tracing.FTrace.TraceError(e.Message, "Tree.GetAllTreeNodes");
                result.Add(e);
            }
            return result;
        }
        /// <summary>
        /// Odczytuje poddrzewo danego drzewa.
        /// </summary>
        /// <param name="nodeid">Identyfikator węzła rozpoczynającego poddrzewo.</param>
        /// <param name="dt">Zmienna do której zostaną zwrócone rekordy.</param>
        public static global::Lorvomex.Common.Defs.IResult GetSubtree(global::Lorvomex.Common.Defs.IIdentifier nodeid, out global::Lorvomex.Common.StructTree.Tree.DSTree.NodesFullDataTable dt) {
            // Unlike GetAllTreeNodes, dt is created up front, so callers get an empty table, not
            // null, on every failure.
            dt = new DSTree.NodesFullDataTable();
            global::Lorvomex.Common.Defs.CResult result = global::Lorvomex.Common.Defs.EVRIVIKParamsValidator.Validate(global::Lorvomex.Common.StructTree.Tree.Resource.ProcReadSubtree, new global::Lorvomex.Common.Defs.IParamValidator[] {
                        new global::Lorvomex.Common.Defs.CParamValidator("nodeid", nodeid, new object[] {
                                    null,
                                    global::Lorvomex.Common.Defs.CIdentifier.Empty})});
            if (!result) {
                result.AddInfo("Nie można odczytać poddrzewa danego katalogu gdyż nie określono identyfikatora tego katalogu");
                return result;
            }
            result.Check(Initialize());
            if (!result)
                return result;
            try {
                global::Lorvomex.Common.StructTree.Tree.DSTree.NodesFullDataTable workdt = new DSTree.NodesFullDataTable();
                // The stack holds node ids whose children still have to be read, which makes the
                // walk depth-first.
                global::System.Collections.Generic.Stack<int> stackOfRoots = new global::System.Collections.Generic.Stack<int>();
                global::Lorvomex.Common.StructTree.Tree.DSTree dsTreeWork = new DSTree();
                // The first request reads only the start node's own row, matched on Nodes.Id. No
                // tree id is used, so the subtree is found from relation rows alone.
                global::Lorvomex.Common.DAL.IDALResult dalresult = global::Lorvomex.Common.DAL.DALFExec.ExecuteCmd(
                    global::Lorvomex.Common.DAL.DALMaker.MakeJoinReadRequest(dsTreeWork.TreeRelation, new global::Lorvomex.Common.DAL.IResultColumn[] {
                            new global::Lorvomex.Common.DAL.CResultColumn(dsTreeWork.Nodes.IdColumn),
                            new global::Lorvomex.Common.DAL.CResultColumn(dsTreeWork.Nodes.GuidColumn),
                            new global::Lorvomex.Common.DAL.CResultColumn(dsTreeWork.TreeRelation.TreeColumn),
                            new global::Lorvomex.Common.DAL.CResultColumn(dsTreeWork.TreeRelation.GParentNodeColumn, "Parent"),
                            new global::Lorvomex.Common.DAL.CResultColumn(dsTreeWork.Nodes.NameColumn)}, new global::Lorvomex.Common.DAL.IJoinCriteria[] {
                            new global::Lorvomex.Common.DAL.CJoinCriteria(new global::System.Data.DataColumn[] {
                                            dsTreeWork.Nodes.IdColumn},
                                new global::System.Data.DataColumn[] {
                                            dsTreeWork.TreeRelation.GChildNodeColumn},
                                global::Lorvomex.Common.DAL.SSJoinType.LeftOuter, new global::Lorvomex.Common.DAL.ICondition[] {
                                })}, new global::Lorvomex.Common.DAL.ICondition[] {
                                new global::Lorvomex.Common.DAL.CCondition(dsTreeWork.Nodes.IdColumn, nodeid.IntId)}, null, null));
                if (dalresult.Success) {
                    global::System.Data.DataTable dataTable = dalresult.ResultDataSet.Tables["LastJoinRead"];
                    workdt.Merge(dataTable);
                }
                else
                    result.Add(dalresult);
                // The start node is pushed only if its row exists. An unknown id leaves dt empty
                // while result keeps whatever it held, so callers cannot tell that case from a
                // node with no row by the result alone.
                if (dalresult.Success) {
                    if (workdt.Count > 0) {
                        dt.Merge(workdt);
                        stackOfRoots.Push(nodeid.IntId);
                    }
                }
                else
                    result.Add(dalresult);
                // Worked example: start at 5, whose children are 7 and 8, and 7 has child 9. dt
                // gets 5. Popping 5 adds and pushes 7 and 8. Popping 8 finds nothing. Popping 7
                // adds 9. Popping 9 finds nothing. dt ends as 5, 7, 8, 9. The loop ends only when
                // every pushed node runs out of further children, so it depends on the relations
                // having no cycles other than the self-link excluded below.
                while (stackOfRoots.Count > 0) {
                    int root = stackOfRoots.Pop();
                    // workdt is cleared before each read so that only the current node's children
                    // are merged and pushed. Without this, earlier rows would be pushed again on
                    // every pass.
                    workdt.Clear();
                    // The second condition drops a relation whose child is the same as its parent,
                    // which is how a root is linked. Without it, a root would be found as its own
                    // child and pushed again on every pass.
                    dalresult = global::Lorvomex.Common.DAL.DALFExec.ExecuteCmd(
                        global::Lorvomex.Common.DAL.DALMaker.MakeJoinReadRequest(dsTreeWork.TreeRelation, new global::Lorvomex.Common.DAL.IResultColumn[] {
                                new global::Lorvomex.Common.DAL.CResultColumn(dsTreeWork.Nodes.IdColumn),
                                new global::Lorvomex.Common.DAL.CResultColumn(dsTreeWork.Nodes.GuidColumn),
                                new global::Lorvomex.Common.DAL.CResultColumn(dsTreeWork.TreeRelation.TreeColumn),
                                new global::Lorvomex.Common.DAL.CResultColumn(dsTreeWork.TreeRelation.GParentNodeColumn, "Parent"),
                                new global::Lorvomex.Common.DAL.CResultColumn(dsTreeWork.Nodes.NameColumn)}, new global::Lorvomex.Common.DAL.IJoinCriteria[] {
                                new global::Lorvomex.Common.DAL.CJoinCriteria(new global::System.Data.DataColumn[] {
                                                dsTreeWork.Nodes.IdColumn},
                                    new global::System.Data.DataColumn[] {
                                                dsTreeWork.TreeRelation.GChildNodeColumn},
                                    global::Lorvomex.Common.DAL.SSJoinType.LeftOuter, new global::Lorvomex.Common.DAL.ICondition[] {
                                    })}, new global::Lorvomex.Common.DAL.ICondition[] {
                                    new global::Lorvomex.Common.DAL.CCondition(dsTreeWork.TreeRelation.GParentNodeColumn, root),
                                    new global::Lorvomex.Common.DAL.CCondition(dsTreeWork.TreeRelation.GChildNodeColumn, global::Lorvomex.Common.Defs.SSOperationType.NotEqual, root)}, null, null));
                    if (dalresult.Success) {
                        global::System.Data.DataTable dataTable = dalresult.ResultDataSet.Tables["LastJoinRead"];
                        workdt.Merge(dataTable);
                        if (workdt.Count > 0) {
                            foreach (DSTree.NodesFullRow fullrow in workdt.Rows) {
                                stackOfRoots.Push(fullrow.Id);
                            }
                            dt.Merge(workdt);
                        }
                    }
                    else {
                        // When a read fails, the rows gathered so far are discarded and the loop
                        // stops. The caller gets an empty table, not a partial subtree.
                        dt.Clear();
                        result.Add(dalresult);
                        break;
                    }
                }
            }
            catch (global::System.Exception e) {
                global::Lorvomex.Common.Defs.Tracing.FTrace.TraceError(e.Message, "Tree.GetSubtree");
                result.Add(e);
                // After an exception dt is also emptied, so callers never receive a partial
                // subtree.
                dt.Clear();
            }
            return result;
        }
        /// <summary>
        /// Odczytuje poddrzewo danego drzewa.
        /// </summary>
        /// <param name="nodeid">Identyfikator węzła rozpoczynającego poddrzewo.</param>
        /// <param name="nodes">Zmienna do której zostaną zwrócone identyfikatory znajdujących się w poddrzewie węzłów.</param>
        public static global::Lorvomex.Common.Defs.IResult GetSubtree(global::Lorvomex.Common.Defs.IIdentifier nodeid, out global::System.Collections.Generic.List<int> nodes) {
            // nodes is created up front, so it is empty, not null, whenever validation, Initialize
            // or the subtree read fails.
            nodes = new global::System.Collections.Generic.List<int>();
            global::Lorvomex.Common.Defs.CResult result = global::Lorvomex.Common.Defs.EVRIVIKParamsValidator.Validate(global::Lorvomex.Common.StructTree.Tree.Resource.ProcReadSubtree, new global::Lorvomex.Common.Defs.IParamValidator[] {
                        new global::Lorvomex.Common.Defs.CParamValidator("nodeid", nodeid, new object[] {
                                    null,
                                    global::Lorvomex.Common.Defs.CIdentifier.Empty})});
            if (!result) {
                result.AddInfo("Nie można odczytać poddrzewa danego katalogu gdyż nie określono identyfikatora tego katalogu");
                return result;
            }
            result.Check(Initialize());
            if (!result)
                return result;
            global::Lorvomex.Common.StructTree.Tree.DSTree.NodesFullDataTable dt = null;
            // The ids keep dt's row order: the start node first, then the nodes in the order the
            // depth-first walk merged them.
            result.Check(GetSubtree(nodeid, out dt));
            if (result.Success)
                foreach (DSTree.NodesFullRow row in dt) {
                    nodes.Add(row.Id);
                }
            return result;
        }
        /// <summary>
        /// Odczytuje ścieżę w drzewie od podanego węzła do korzenia.
        /// </summary>
        /// <param name="nodeid">Identyfikator węzła, od którego rozpoczyna się ścieżka.</param>
        /// <param name="dt">Zmienna, do której zostaną zwrócone węzły należące do ścieżki.</param>
        public static global::Lorvomex.Common.Defs.IResult GetRootPath(global::Lorvomex.Common.Defs.IIdentifier nodeid, out global::Lorvomex.Common.StructTree.Tree.DSTree.NodesFullDataTable dt) {
            // dt is created up front, so every failure path returns an empty table instead of
            // null.
            dt = new DSTree.NodesFullDataTable();
            global::Lorvomex.Common.Defs.CResult result = global::Lorvomex.Common.Defs.EVRIVIKParamsValidator.Validate(global::Lorvomex.Common.StructTree.Tree.Resource.ProcReadSubtree, new global::Lorvomex.Common.Defs.IParamValidator[] {
                        new global::Lorvomex.Common.Defs.CParamValidator("nodeid", nodeid, new object[] {
                                    null,
                                    global::Lorvomex.Common.Defs.CIdentifier.Empty})});
            if (!result) {
                result.AddInfo("Nie można odczytać ścieżki do korzenia od danego węzła gdyż nie określono identyfikatora tego węzła");
                return result;
            }
            result.Check(Initialize());
            if (!result)
                return result;
            try {
                global::Lorvomex.Common.StructTree.Tree.DSTree.NodesFullDataTable workdt = new DSTree.NodesFullDataTable();
                // An id of 0 ends the walk, so a node id whose IntId is 0 yields an empty dt
                // without any query.
                int currid = nodeid.IntId;
                for (; currid != 0;) {
                    global::Lorvomex.Common.StructTree.Tree.DSTree dsTreeWork = new DSTree();
                    // Each step reads only the current node's row together with its parent id from
                    // the relation row.
                    global::Lorvomex.Common.DAL.IDALResult dalresult = global::Lorvomex.Common.DAL.DALFExec.ExecuteCmd(
                        global::Lorvomex.Common.DAL.DALMaker.MakeJoinReadRequest(dsTreeWork.TreeRelation, new global::Lorvomex.Common.DAL.IResultColumn[] {
                                new global::Lorvomex.Common.DAL.CResultColumn(dsTreeWork.Nodes.IdColumn),
                                new global::Lorvomex.Common.DAL.CResultColumn(dsTreeWork.Nodes.GuidColumn),
                                new global::Lorvomex.Common.DAL.CResultColumn(dsTreeWork.TreeRelation.TreeColumn),
                                new global::Lorvomex.Common.DAL.CResultColumn(dsTreeWork.TreeRelation.GParentNodeColumn, "Parent"),
                                new global::Lorvomex.Common.DAL.CResultColumn(dsTreeWork.Nodes.NameColumn)}, new global::Lorvomex.Common.DAL.IJoinCriteria[] {
                                new global::Lorvomex.Common.DAL.CJoinCriteria(new global::System.Data.DataColumn[] {
                                                dsTreeWork.Nodes.IdColumn},
                                    new global::System.Data.DataColumn[] {
                                                dsTreeWork.TreeRelation.GChildNodeColumn},
                                    global::Lorvomex.Common.DAL.SSJoinType.LeftOuter, new global::Lorvomex.Common.DAL.ICondition[] {
                                    })}, new global::Lorvomex.Common.DAL.ICondition[] {
                                    new global::Lorvomex.Common.DAL.CCondition(dsTreeWork.Nodes.IdColumn, currid)}, null, null));
                    if (dalresult.Success) {
                        global::System.Data.DataTable dataTable = dalresult.ResultDataSet.Tables["LastJoinRead"];
                        workdt.Merge(dataTable);
                        if (workdt.Count > 0) {
                            dt.Merge(workdt);
                            // A node whose parent is itself is the self-linked root, and the walk
                            // stops after adding it. Otherwise the walk moves to the parent. Only
                            // the first returned row is followed if a node has several relation
                            // rows. Worked example: 9 has parent 7, 7 has parent 5, and 5 has
                            // parent 5, so dt holds 9, 7, 5 and then stops. A parent of 0 also
                            // ends the loop through the for condition.
                            if (workdt[0].Parent == currid)
                                currid = 0;
                            else
                                currid = workdt[0].Parent;
                            // Clearing workdt keeps workdt[0] pointing at the row read in the next
                            // step.
                            workdt.Clear();
                        }
                        else {
                            // If a node on the chain has no row, the whole path is dropped. The
                            // read's own result is added to result and dt is returned empty.
                            dt.Clear();
                            result.Add(dalresult);
                            break;
                        }
                    }
                    // After a failed read, dt is emptied and the failed result is added before the
                    // loop stops.
                    if (!dalresult.Success) {
                        dt.Clear();
                        result.Add(dalresult);
                        break;
                    }
                }
            }
            catch (global::System.Exception e) {
                global::Lorvomex.Common.Defs.Tracing.FTrace.TraceError(e.Message, "Tree.GetRootPath");
                result.Add(e);
                dt.Clear();
            }
            return result;
        }
        /// <summary>
        /// Odczytuje ścieżę w drzewie od podanego węzła do korzenia.
        /// </summary>
        /// <param name="nodeid">Identyfikator węzła, od którego rozpoczyna się ścieżka.</param>
        /// <param name="nodes">Zmienna, do której zostaną zwrócone identyfikatory węzłów należących do ścieżki.</param>
        public static global::Lorvomex.Common.Defs.IResult GetRootPath(global::Lorvomex.Common.Defs.IIdentifier nodeid, out global::System.Collections.Generic.List<int> nodes) {
            // nodes is empty, not null, on every failure path.
            nodes = new global::System.Collections.Generic.List<int>();
            global::Lorvomex.Common.Defs.CResult result = global::Lorvomex.Common.Defs.EVRIVIKParamsValidator.Validate(global::Lorvomex.Common.StructTree.Tree.Resource.ProcReadSubtree, new global::Lorvomex.Common.Defs.IParamValidator[] {
                        new global::Lorvomex.Common.Defs.CParamValidator("nodeid", nodeid, new object[] {
                                    null,
                                    global::Lorvomex.Common.Defs.CIdentifier.Empty})});
            if (!result) {
                result.AddInfo("Nie można odczytać ścieżki od korzenia do danego węzła gdyż nie określono identyfikatora tego węzła");
                return result;
            }
            result.Check(Initialize());
            if (!result)
                return result;
            global::Lorvomex.Common.StructTree.Tree.DSTree.NodesFullDataTable dt = null;
            // The ids follow dt's order: the start node first and the root last.
            result.Check(GetRootPath(nodeid, out dt));
            if (result.Success)
                foreach (DSTree.NodesFullRow row in dt) {
                    nodes.Add(row.Id);
                }
            return result;
        }
        /// <summary>
        /// Odczytuje poddrzewo z podanego drzewa zawierające wskazane elementy.
        /// </summary>
        /// <param name="treeid">Identyfikator drzewa.</param>
        /// <param name="elements">Lista elementów do odszukania.</param>
        /// <param name="dt">Zmienna do której zostanie zwrócone drzewo.</param>
        public static global::Lorvomex.Common.Defs.IResult GetSubtreeByElements(global::Lorvomex.Common.Defs.IIdentifier treeid, int[] elements, out global::Lorvomex.Common.StructTree.Tree.DSTree.NodesFullDataTable dt) {
            // dt stays null unless links to the elements are found and the tree's nodes are read.
            // A zero tree id or an empty element list also leaves it null.
            dt = null;
            global::Lorvomex.Common.Defs.CResult result = global::Lorvomex.Common.Defs.EVRIVIKParamsValidator.Validate(global::Lorvomex.Common.StructTree.Tree.Resource.ProcReadSubtree, new global::Lorvomex.Common.Defs.IParamValidator[] {
                        new global::Lorvomex.Common.Defs.CParamValidator("treeid", treeid, new object[] {
                                    null,
                                    global::Lorvomex.Common.Defs.CIdentifier.Empty})});
            if (!result) {
                result.AddInfo("Nie można odczytać poddrzewa z powodu niewłaściwych parametrów wejściowych");
                return result;
            }
            result.Check(Initialize());
            if (!result)
                return result;
            try {
                // A null treeid that gets past validation throws here. The throw is caught below,
                // traced and returned inside result.
                if (treeid == null) {
                    throw new global::System.ArgumentNullException(global::Lorvomex.Common.StructTree.Tree.Resource.TokenTreeId);
                }
                // A zero tree id or a null or empty element array skips all work and returns
                // result with dt still null.
                if ((treeid.IntId != 0) && (elements != null) && (elements.Length != 0)) {
                    global::Lorvomex.Common.StructTree.Tree.DSTree.ElementTreeRelationDataTable dstemp = new DSTree.ElementTreeRelationDataTable();
                    // This reads the element-to-node links for the listed elements, limited to the
                    // given tree.
                    global::Lorvomex.Common.DAL.IDALResult dalresult = global::Lorvomex.Common.DAL.DALFExec.ExecuteCmd(
                        global::Lorvomex.Common.DAL.DALMaker.MakeReadRequest(dstemp, new global::Lorvomex.Common.DAL.ICondition[] {
                                new global::Lorvomex.Common.DAL.CCondition(dstemp.ElementColumn, global::Lorvomex.Common.Defs.SSOperationType.In, elements),
                                new global::Lorvomex.Common.DAL.CCondition(dstemp.TreeColumn, treeid.IntId)}));
                    if (dalresult.Success) {
                        // If no links are found, the method returns without an error and dt stays
                        // null.
                        if (dstemp.Count > 0) {
                            // The keys are the nodes the given elements are linked to, matched
                            // below against node ids. A node linked to several of the elements is
                            // kept once.
                            global::System.Collections.Generic.Dictionary<int, int> dicEle = new global::System.Collections.Generic.Dictionary<int, int>();
                            global::Lorvomex.Common.StructTree.Tree.DSTree.NodesFullDataTable tempdt;
                            foreach (DSTree.ElementTreeRelationRow elerow in dstemp) {
                                dicEle[elerow.Node] = elerow.Node;
                            }
                            global::Lorvomex.Common.Defs.IResult resultGetNodes = null;
                            // The whole tree is loaded once, and the subtree is then cut out of it
                            // in memory.
                            resultGetNodes = GetAllTreeNodes(treeid, out tempdt);
                            if (resultGetNodes.Success) {
                                global::System.Collections.Generic.Queue<DSTree.NodesFullRow> queue = new global::System.Collections.Generic.Queue<DSTree.NodesFullRow>();
                                global::System.Collections.Generic.Dictionary<int, DSTree.NodesFullRow> dicNodes = new global::System.Collections.Generic.Dictionary<int, DSTree.NodesFullRow>();
                                global::System.Collections.Generic.Dictionary<int, DSTree.NodesFullRow> dicAll = new global::System.Collections.Generic.Dictionary<int, DSTree.NodesFullRow>();
                                // Linked nodes seed both the queue and the kept set. dicAll
                                // indexes every row by Id so parents can be looked up, and
                                // Dictionary.Add throws if the same Id appears twice.
                                foreach (DSTree.NodesFullRow noderow in tempdt) {
                                    if (dicEle.ContainsKey(noderow.Id)) {
                                        queue.Enqueue(noderow);
                                        dicNodes.Add(noderow.Id, noderow);
                                    }
                                    dicAll.Add(noderow.Id, noderow);
                                }
                                // The queue climbs from each linked node toward its root, adding
                                // each ancestor once. Worked example: the elements link to 9 and
                                // 8, with 9 under 7 under 5 and 8 under 5, where 5 is the
                                // self-linked root. The queue yields kept ids 9, 8, 7 and 5.
                                while (queue.Count > 0) {
                                    global::Lorvomex.Common.StructTree.Tree.DSTree.NodesFullRow curr = queue.Dequeue();
                                    // A parent of 0, or a parent already kept, stops the climb
                                    // from that node. Because a self-linked root is already in
                                    // dicNodes when it is dequeued, the loop ends there.
                                    if (curr != null && curr.Parent != 0 && !dicNodes.ContainsKey(curr.Parent)) {
                                        // A parent id that is missing from the tree's rows makes
                                        // the indexer throw KeyNotFoundException, which the catch
                                        // below turns into an error in result.
                                        global::Lorvomex.Common.StructTree.Tree.DSTree.NodesFullRow parent = dicAll[curr.Parent];
                                        if (parent != null) {
                                            queue.Enqueue(parent);
                                            dicNodes.Add(parent.Id, parent);
                                        }
                                    }
                                }
                                // Rows outside the kept set are marked deleted. This is safe
                                // during the foreach because rows fetched from the database are
                                // only marked, not removed, by Delete.
                                foreach (DSTree.NodesFullRow r in tempdt) {
                                    if (!dicNodes.ContainsKey(r.Id))
                                        r.Delete();
                                }
                                // AcceptChanges removes the deleted rows and marks the rest
                                // Unchanged. The returned table therefore carries no pending
                                // changes if it is later passed to SaveTreeNodes.
                                tempdt.AcceptChanges();
                                dt = tempdt;
                            }
                            else
                                result.Add(resultGetNodes);
                        }
                    }
                    else
                        result.Add(dalresult);
                }
            }
            catch (global::System.Exception e) {
                global::Lorvomex.Common.Defs.Tracing.FTrace.TraceError(e.Message, "Tree.GetSubtreeByElements");
                result.Add(e);
            }
            return result;
        }
        /// <summary>
        /// Zapisuje drzewo do BD.
        /// </summary>
        /// <param name="dt">Zmodyfikowana tabela drzewa do zapisania.</param>
        public static global::Lorvomex.Common.Defs.IResult SaveTreeNodes(global::Lorvomex.Common.StructTree.Tree.DSTree.NodesFullDataTable dt) {
            // Only a null table is rejected here. An empty table passes, does no work and
            // publishes nothing.
            global::Lorvomex.Common.Defs.CResult result = global::Lorvomex.Common.Defs.EVRIVIKParamsValidator.Validate(global::Lorvomex.Common.StructTree.Tree.Resource.ProcSaveNodes, new global::Lorvomex.Common.Defs.IParamValidator[] {
                        new global::Lorvomex.Common.Defs.CParamValidator("dt", dt, null)});
            if (!result) {
                result.AddInfo("Nie zapisać tabeli gdyż ma ona wartość NULL");
                return result;
            }
            result.Check(Initialize());
            if (!result)
                return result;
            try {
                // dstemp is created once and reused for every added row. relationdstemp, by
                // contrast, is created fresh for each row below.
                global::Lorvomex.Common.StructTree.Tree.DSTree.NodesDataTable dstemp = new DSTree.NodesDataTable();
                CStructureChange changedNodes = new CStructureChange();
                global::System.Collections.Generic.List<global::Lorvomex.Common.StructTree.Tree.FTree.NodeChangeInfo> dataChanges = new global::System.Collections.Generic.List<NodeChangeInfo>();
                // Each row is handled according to its RowState. Unchanged rows match no case and
                // are skipped.
                foreach (DSTree.NodesFullRow nodesrow in dt.Rows) {
                    DSTree.TreeRelationDataTable relationdstemp = new DSTree.TreeRelationDataTable();
                    global::System.Data.DataRowState state = nodesrow.RowState;
                    switch(state) {
                        case global::System.Data.DataRowState.Added:
                            // NodeChangeInfo keeps a reference to the caller's row, so the
                            // reporting loop below reads the Id that is only assigned to that row
                            // at the end of this case.
                            dataChanges.Add(new NodeChangeInfo(TreeChangeType.Created, nodesrow));
                            // nodesRow is the new row in dstemp and is separate from the caller's
                            // nodesrow. It receives the name and a fresh Guid.
                            DSTree.NodesRow nodesRow = dstemp.AddNodesRow(nodesrow.Name, global::System.Guid.NewGuid());
                            // The code that follows reads nodesRow.Id, so it depends on this save
                            // filling in the database-generated Id.
                            global::Lorvomex.Common.DAL.IDALResult dalresult = global::Lorvomex.Common.DAL.DALFExec.ExecuteCmd(
                                global::Lorvomex.Common.DAL.DALMaker.MakeRequest("EVRIVIKReservedCommandSave", dstemp));
                            if (!dalresult.Success)
                                result.Add(dalresult);
                            DSTree.NodesRow firstRow = null;
                            DSTree.NodesRow secondRow = null;
                            DSTree.NodesDataTable tempdt = new DSTree.NodesDataTable();
                            // A single OR read fetches both the parent's row and the just-saved
                            // node, which are then told apart by Id.
                            global::Lorvomex.Common.DAL.IDALResult dalResRead = global::Lorvomex.Common.DAL.DALFExec.ExecuteCmd(
                                global::Lorvomex.Common.DAL.DALMaker.MakeReadRequest(tempdt, new global::Lorvomex.Common.DAL.ICondition[] {
                                        new global::Lorvomex.Common.DAL.CCondition(global::Lorvomex.Common.Defs.SSLogic.Or, tempdt.IdColumn, global::Lorvomex.Common.Defs.SSOperationType.Equal, nodesrow.Parent),
                                        new global::Lorvomex.Common.DAL.CCondition(global::Lorvomex.Common.Defs.SSLogic.Or, tempdt.IdColumn, global::Lorvomex.Common.Defs.SSOperationType.Equal, nodesRow.Id)}));
                            if (!dalResRead.Success)
                                result.Add(dalResRead);
                            foreach (DSTree.NodesRow row in tempdt.Rows) {
                                if (row.Id == nodesrow.Parent)
                                    firstRow = row;
                                if (row.Id == nodesRow.Id)
                                    secondRow = row;
                            }
                            // If no parent row is found, for example when Parent is 0, the new
                            // node is linked to itself. That self-link is the root marker that
                            // GetRootPath and GetSubtree rely on.
                            if (firstRow == null)
                                firstRow = secondRow;
                            // The relation row stores the tree id from the caller's row, the
                            // parent node row and the new node row.
                            relationdstemp.AddTreeRelationRow(nodesrow.Tree, firstRow, secondRow, global::System.Guid.NewGuid());
                            global::Lorvomex.Common.DAL.IDALResult dalresult2 = global::Lorvomex.Common.DAL.DALFExec.ExecuteCmd(
                                global::Lorvomex.Common.DAL.DALMaker.MakeRequest("EVRIVIKReservedCommandSave", relationdstemp));
                            if (!dalresult2.Success)
                                result.Add(dalresult2);
                            // The generated Id is copied back so the caller's table and the change
                            // report use the database Id.
                            nodesrow.Id = nodesRow.Id;
                            break;
                        case global::System.Data.DataRowState.Deleted:
                            // A deleted row's current values cannot be read, so the row is first
                            // restored to get its Id and then deleted again further down.
                            nodesrow.RejectChanges();
                            // Only the relation rows where this node is the child are removed.
                            // Relation rows where it is the parent are not touched here.
                            global::Lorvomex.Common.DAL.IDALResult dalresult3 = global::Lorvomex.Common.DAL.DALFExec.ExecuteCmd(
                                global::Lorvomex.Common.DAL.DALMaker.MakeReadRequest(relationdstemp, new global::Lorvomex.Common.DAL.ICondition[] {
                                        new global::Lorvomex.Common.DAL.CCondition(relationdstemp.GChildNodeColumn, global::Lorvomex.Common.Defs.SSOperationType.Equal, nodesrow.Id)}));
                            result.Check(dalresult3);
                            if (result.Success && relationdstemp.Rows.Count > 0) {
                                foreach (DSTree.TreeRelationRow rrow in relationdstemp) {
                                    rrow.Delete();
                                }
                                result.Add(
                                    global::Lorvomex.Common.DAL.DALFExec.ExecuteCmd(
                                        global::Lorvomex.Common.DAL.DALMaker.MakeRequest("EVRIVIKReservedCommandSave", relationdstemp)));
                            }
                            // After its relations are removed, the node's own row is read by Id,
                            // deleted and saved.
                            DSTree.NodesDataTable tempdt2 = new DSTree.NodesDataTable();
                            dalresult3 = global::Lorvomex.Common.DAL.DALFExec.ExecuteCmd(
                                global::Lorvomex.Common.DAL.DALMaker.MakeReadRequest(tempdt2, new global::Lorvomex.Common.DAL.ICondition[] {
                                        new global::Lorvomex.Common.DAL.CCondition(tempdt2.IdColumn, global::Lorvomex.Common.Defs.SSOperationType.Equal, nodesrow.Id)}));
                            result.Check(dalresult3);
                            if (result.Success && tempdt2.Rows.Count > 0) {
                                foreach (DSTree.NodesRow nrow in tempdt2) {
                                    nrow.Delete();
                                }
                                result.Add(
                                    global::Lorvomex.Common.DAL.DALFExec.ExecuteCmd(
                                        global::Lorvomex.Common.DAL.DALMaker.MakeRequest("EVRIVIKReservedCommandSave", tempdt2)));
                            }
                            dataChanges.Add(new NodeChangeInfo(TreeChangeType.Deleted, nodesrow));
                            // The row is marked deleted again so that dt.AcceptChanges below drops
                            // it from the caller's table.
                            nodesrow.Delete();
                            break;
                        case global::System.Data.DataRowState.Modified:
                            // Moving a node is saved here: every relation row where the node is
                            // the child takes the row's Parent and Tree values.
                            dalresult3 = global::Lorvomex.Common.DAL.DALFExec.ExecuteCmd(
                                global::Lorvomex.Common.DAL.DALMaker.MakeReadRequest(relationdstemp, new global::Lorvomex.Common.DAL.ICondition[] {
                                        new global::Lorvomex.Common.DAL.CCondition(relationdstemp.GChildNodeColumn, global::Lorvomex.Common.Defs.SSOperationType.Equal, nodesrow.Id)}));
                            result.Check(dalresult3);
                            if (result.Success && relationdstemp.Rows.Count > 0) {
                                foreach (DSTree.TreeRelationRow rrow in relationdstemp) {
                                    rrow.GParentNode = nodesrow.Parent;
                                    rrow.Tree = nodesrow.Tree;
                                }
                                result.Add(
                                    global::Lorvomex.Common.DAL.DALFExec.ExecuteCmd(
                                        global::Lorvomex.Common.DAL.DALMaker.MakeRequest("EVRIVIKReservedCommandSave", relationdstemp)));
                            }
                            tempdt2 = new DSTree.NodesDataTable();
                            // Only the Name is copied onto the stored node row. Its Guid is left
                            // unchanged.
                            dalresult3 = global::Lorvomex.Common.DAL.DALFExec.ExecuteCmd(
                                global::Lorvomex.Common.DAL.DALMaker.MakeReadRequest(tempdt2, new global::Lorvomex.Common.DAL.ICondition[] {
                                        new global::Lorvomex.Common.DAL.CCondition(tempdt2.IdColumn, global::Lorvomex.Common.Defs.SSOperationType.Equal, nodesrow.Id)}));
                            result.Check(dalresult3);
                            if (result.Success && tempdt2.Rows.Count > 0) {
                                foreach (DSTree.NodesRow nrow in tempdt2) {
                                    nrow.Name = nodesrow.Name;
                                }
                                result.Add(
                                    global::Lorvomex.Common.DAL.DALFExec.ExecuteCmd(
                                        global::Lorvomex.Common.DAL.DALMaker.MakeRequest("EVRIVIKReservedCommandSave", tempdt2)));
                            }
                            dataChanges.Add(new NodeChangeInfo(TreeChangeType.Updated, nodesrow));
                            break;
                    }
                }
                // changeCount ends equal to the number of entries in dataChanges and is only
                // counted when every step succeeded.
                int changeCount = 0;
                if (result.Success) {
                    foreach (NodeChangeInfo info in dataChanges) {
                        bool isdeleted = false;
                        // Deleted rows are restored just long enough to read Id and Guid for the
                        // report, then deleted again so they keep their state.
                        if (info.Row.RowState == global::System.Data.DataRowState.Deleted) {
                            info.Row.RejectChanges();
                            isdeleted = true;
                        }
                        changedNodes.Add(new CChangedNode(info.Action, new global::Lorvomex.Common.Defs.CIdentifier(info.Row.Id, info.Row.Guid)));
                        if (isdeleted) {
                            info.Row.Delete();
                        }
                        changeCount += 1;
                    }
                    // AcceptChanges runs only on success: added and modified rows become Unchanged
                    // and deleted rows are removed. After a failure no AcceptChanges runs, so rows
                    // keep their states even where some writes already went through.
                    dt.AcceptChanges();
                }
                // The changed nodes are stored in the context under CTX_FTREE_NODE only when the
                // save succeeded and at least one row changed. A failure while storing them is
                // merged into result.
                if (result.Success && changeCount > 0) {
                    result.Check(global::Lorvomex.Common.Defs.FContext.SetValue(CTX_FTREE_NODE, changedNodes));
                }
            }
            catch (global::System.Exception e) {
                // The exception is traced and returned inside result. Writes made before it stay
                // in the database, and dt keeps its row states because AcceptChanges was not
                // reached.
                global::Lorvomex.Common.Defs.Tracing.FTrace.TraceError(e.Message, "Tree.SaveTreeNodes");
                result.Add(e);
            }
            return result;
        }
    }
}
