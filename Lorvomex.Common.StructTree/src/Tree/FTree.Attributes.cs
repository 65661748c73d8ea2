/*
 * Reads and deletes tree attribute rows held in FAttributesDataTable, and adds helpers to compare
 * trees and nodes and to read trees through a data reader. Most public methods follow one path:
 * validate the identifier, call FTree.Initialize, then run DAL requests inside a try/catch that
 * traces each exception and adds it to the returned result instead of throwing. The delete methods
 * mark the rows deleted, send the whole table to the save command, and only after that succeeds
 * store a CAttributeChange under FTree.CTX_FTREE_ATTR in FContext. The subtree and root-path reads
 * first get a list of node ids and then read each node's direct attributes in turn, while the
 * group reads walk sub-attributes through their AttrGroup column.
 */
using System;
using System.Collections.Generic;
using System.Data;
using Lorvomex.Common.DAL;
using Lorvomex.Common.Defs;
using Lorvomex.Common.Defs.Tracing;
using static Lorvomex.Common.StructTree.Tree.DSTree;
using Lorvomex.Common.StructTree.Tree;

namespace Lorvomex.Common.StructTree.Tree
{
    public static partial class FTree
    {
        #pragma warning disable 0809
        
        /// <summary>
        /// Removes an attribute
        /// </summary>
        /// <param name="attrid">Attribute identifier</param>
        /// <returns>operation's result</returns>
        [Obsolete("Use FTree.RemoveRow for removing att, attGroup or ValidatioNode", false)]
        public static IResult RemoveAttribute(IIdentifier attrid)
        {
            // A rejected identifier returns here, before Initialize runs, so no data access
            // happens for bad input.
            CResult result = EVRIVIKParamsValidator.Validate(Resource.ProcRemoveAttributes,
                new CParamValidator(Resource.TokenAttrId, attrid, null, CIdentifier.Empty));
            if (!result.Success)
            {
                return result;
            }

            // Check merges the Initialize outcome into the same result, so an initialization error
            // becomes the method's error and stops it here.
            result.Check(FTree.Initialize());
            if (!result.Success)
            {
                return result;
            }

            try
            {
                FAttributesDataTable subTree;
                // This collects the sub-attributes at every depth below the attribute, but not the
                // attribute's own row, which is read next.
                IResult exportResult = FTree.GetAllSubAttributes(attrid, out subTree);
                if (exportResult.Success)
                {
                    // The attribute's own row is read as well, so it is deleted together with
                    // its sub-attributes.
                    FAttributesDataTable selfDt = new FAttributesDataTable();
                    exportResult = DALFExec.ExecuteCmd(DALMaker.MakeReadRequest(selfDt,
                        new CCondition(selfDt.IdColumn, attrid.IntId)));
                    if (exportResult.Success)
                    {
                        // If the self read fails, exportResult now carries that failure, so the
                        // block below is skipped and no row is deleted.
                        subTree.Merge(selfDt);
                    }
                }

                if (exportResult.Success)
                {
                    // Each deleted row adds one entry. Node and group are given as int ids with
                    // Guid.Empty, because the row stores only their int keys.
                    CAttributeChange change = new CAttributeChange();

                    foreach (FAttributesRow attributeRow in subTree)
                    {
                        change.Add(new CChangedAttribute(TreeChangeType.Deleted,
                            new CIdentifier(attributeRow.Node, Guid.Empty),
                            new CIdentifier(attributeRow.Id, attributeRow.Guid),
                            new CIdentifier(attributeRow.AttrGroup, Guid.Empty)));

                        // The row is only marked deleted in the table; the database changes when
                        // the table is passed to the save command below.
                        attributeRow.Delete();
                    }

                    // The change record is stored only after this save succeeds, so the context
                    // never reports deletions that were not saved.
                    exportResult = DALFExec.ExecuteCmd(DALMaker.MakeRequest("EVRIVIKReservedCommandSave", subTree));

                    if (exportResult.Success)
                    {
                        // A failure to store the change is merged into result by Check, even
                        // though the rows are already saved.
                        result.Check(FContext.SetValue(FTree.CTX_FTREE_ATTR, change));
                    }
                }

                // Whichever step failed (sub-attribute read, self read or save), its result is
                // appended here once.
                if (!exportResult.Success)
                {
                    result.Add(exportResult);
                }
            }
            catch (System.Exception exx)
            {
                // The exception is traced under the method's name and then folded into the result,
                // so callers always get a result object back.
                FTrace.TraceError(exx.Message, "Tree.RemoveAttribute");
                result.Add(exx);
            }

            return result;
        }
        #pragma warning restore 0809

        /// <summary>
        /// Removes all attributes for a given node.
        /// </summary>
        /// <param name="nodeid">The node ID.</param>
        /// <returns></returns>
        public static IResult RemoveAllAttributes(IIdentifier nodeid)
        {
            // The node id is validated with the same procedure resource as RemoveAttribute, but
            // under the node-id token.
            CResult result = EVRIVIKParamsValidator.Validate(Resource.ProcRemoveAttributes,
                new CParamValidator(Resource.TokenNodeId, nodeid, null, CIdentifier.Empty));
            if (!result.Success)
            {
                return result;
            }

            result.Check(FTree.Initialize());
            if (!result.Success)
            {
                return result;
            }

            try
            {
                // The read, the delete and the context update all run inside this scope. Complete
                // is called only when every step succeeded, so an early return or an exception
                // leaves the scope without completing it.
                using (TransScope scope = new TransScope(System.Transactions.TransactionScopeOption.Required))
                {
                    FAttributesDataTable attrTable = new FAttributesDataTable();
                    // GetAllNodeAttributes filters only on Node, so rows inside attribute groups
                    // are deleted too, unlike GetNodeAttributes, which keeps only AttrGroup 0. The
                    // table created above is replaced through the out parameter.
                    IResult methodResult = GetAllNodeAttributes(nodeid, out attrTable);

                    // A node with no attributes skips the save and stores no change record.
                    // methodResult is still successful, so the scope is completed and a successful
                    // result is returned.
                    if (methodResult.Success && attrTable.Count > 0)
                    {
                        CAttributeChange change = new CAttributeChange();

                        foreach (FAttributesRow attributeRow in attrTable)
                        {
                            change.Add(new CChangedAttribute(TreeChangeType.Deleted,
                                new CIdentifier(attributeRow.Node, Guid.Empty),
                                new CIdentifier(attributeRow.Id, attributeRow.Guid),
                                new CIdentifier(attributeRow.AttrGroup, Guid.Empty)));

                            attributeRow.Delete();
                        }

                        methodResult = DALFExec.ExecuteCmd(DALMaker.MakeRequest("EVRIVIKReservedCommandSave", attrTable));

                        if (methodResult.Success)
                        {
                            // If storing the change fails, this returns before Complete, so the
                            // scope is left uncompleted even though the save command succeeded.
                            result.Check(FContext.SetValue(FTree.CTX_FTREE_ATTR, change));
                            if (!result.Success)
                            {
                                return result;
                            }                            
                        }
                    }

                    // methodResult is false here only when the read or the save failed; that
                    // failure is copied into result.
                    if (methodResult.Success)
                    {
                        scope.Complete();
                    }
                    else
                    {
                        result.Add(methodResult);
                    }
                }
            }
            catch (System.Exception exx)
            {
                FTrace.TraceError(exx.Message, "Tree.RemoveAllAttributes");
                result.Add(exx);
            }

            return result;
        }

        /// <summary>
        /// Gets the node's direct attributes of a given type.
        /// </summary>
        /// <param name="nodeid">The node ID.</param>
        /// <param name="typeid">The type ID (can be null).</param>
        /// <param name="dt">The returned collection.</param>
        /// <returns></returns>
        public static IResult GetNodeAttributes(IIdentifier nodeid, IIdentifier typeid, out 
            FAttributesDataTable dt)
        {
            // dt stays null on every failure path and is set only after a successful read.
            dt = null;
            CResult result = EVRIVIKParamsValidator.Validate(Resource.ProcReadAttributes,
                new CParamValidator(Resource.TokenNodeId, nodeid, null, CIdentifier.Empty));
            if (!result.Success)
            {
                return result;
            }

            result.Check(FTree.Initialize());
            if (!result.Success)
            {
                return result;
            }

            try
            {
                // A null id that got past validation throws here, and the catch below turns that
                // into an error entry in result.
                if (null == nodeid)
                {
                    throw new ArgumentNullException(Resource.TokenNodeId);
                }

                FAttributesDataTable tmpdt = new FAttributesDataTable();

                IDALRequest dalReq = null;
                // A null typeid or one whose IntId is 0 means no type filter. For example, typeid
                // 7 adds Type = 7, while typeid 0 returns attributes of every type.
                if (null != typeid && 0 != typeid.IntId)
                {
                    // AttrGroup = 0 keeps only attributes attached directly to the node and leaves
                    // out rows nested inside an attribute group.
                    dalReq = DALMaker.MakeReadRequest(tmpdt,
                        new CCondition(tmpdt.NodeColumn, nodeid.IntId),
                        new CCondition(tmpdt.TypeColumn, typeid.IntId),
                        new CCondition(tmpdt.AttrGroupColumn, 0));
                }
                else
                {
                    dalReq = DALMaker.MakeReadRequest(tmpdt,
                        new CCondition(tmpdt.NodeColumn, nodeid.IntId),
                        new CCondition(tmpdt.AttrGroupColumn, 0));
                }

                // The filled temporary table is handed out only on success, so the caller never
                // receives a half-read table.
                IDALResult dalResult = DALFExec.ExecuteCmd(dalReq);
                if (dalResult.Success)
                {
                    dt = tmpdt;
                }
                else
                {
                    result.Add(dalResult);
                }
            }
            catch (System.Exception exx)
            {
                FTrace.TraceError(exx.Message, "Tree.GetNodeAttributes");
                result.Add(exx);
            }

            return result;
        }

        /// <summary>
        /// Gets the subtree attributes.
        /// </summary>
        /// <param name="nodeid">The ID.</param>
        /// <param name="typeid">The type id.</param>
        /// <param name="dt">The collection.</param>
        /// <returns></returns>
        public static IResult GetSubtreeAttributes(IIdentifier nodeid, IIdentifier typeid, out FAttributesDataTable dt)
        {
            dt = null;
            CResult result = EVRIVIKParamsValidator.Validate(Resource.ProcReadAttributes,
                new CParamValidator(Resource.TokenNodeId, nodeid, null, CIdentifier.Empty));
            if (!result.Success)
            {
                return result;
            }

            result.Check(FTree.Initialize());
            if (!result.Success)
            {
                return result;
            }

            try
            {
                if (null == nodeid)
                {
                    throw new ArgumentNullException(Resource.TokenNodeId);
                }

                List<int> sbIds = null;
                // GetSubtree supplies the int ids of the nodes to read. GetAttributes then reads
                // each node's direct attributes in that order.
                IResult methodResult = GetSubtree(nodeid, out sbIds);
                if (methodResult.Success)
                {
                    dt = new FAttributesDataTable();
                    // GetAttributes assigns its own new table to dt, so the table created on the
                    // line above is replaced.
                    methodResult = GetAttributes(sbIds, typeid, out dt);
                }

                if (!methodResult.Success)
                {
                    result.Add(methodResult);
                }
            }
            catch (System.Exception exx)
            {
                FTrace.TraceError(exx.Message, "Tree.GetSubtreeAttributes");
                result.Add(exx);
            }

            // Any failure, including an exception, clears dt so the caller never sees attributes
            // from part of the subtree.
            if (!result.Success)
            {
                dt = null;
            }

            return result;
        }

        /// <summary>
        /// Gets the node path attributes.
        /// </summary>
        /// <param name="nodeid">The node id.</param>
        /// <param name="typeid">The type id.</param>
        /// <param name="dt">The collection.</param>
        /// <returns></returns>
        public static IResult GetRootPathAttributes(IIdentifier nodeid, IIdentifier typeid, 
            out FAttributesDataTable dt)
        {
            dt = null;
            CResult result = EVRIVIKParamsValidator.Validate(Resource.ProcReadAttributes,
                new CParamValidator(Resource.TokenNodeId, nodeid, null, CIdentifier.Empty));
            if (!result.Success)
            {
                return result;
            }

            result.Check(FTree.Initialize());
            if (!result.Success)
            {
                return result;
            }

            try
            {
                if (null == nodeid)
                {
                    throw new ArgumentNullException(Resource.TokenNodeId);
                }

                List<int> rtIds = null;
                // GetRootPath supplies the node ids along the path to the root. The attributes are
                // gathered in the order of that list.
                IResult methodResult = GetRootPath(nodeid, out rtIds);
                if (methodResult.Success)
                {
                    dt = new FAttributesDataTable();
                    methodResult = GetAttributes(rtIds, typeid, out dt) as CResult;
                }

                if (!methodResult.Success)
                {
                    result.Add(methodResult);
                }
            }
            catch (System.Exception exx)
            {
                FTrace.TraceError(exx.Message, "Tree.GetRootPathAttributes");
                result.Add(exx);
            }

            // As in GetSubtreeAttributes, dt is reset on any failure so no partial path data is
            // returned.
            if (!result.Success)
            {
                dt = null;
            }
            
            return result;
        }

        /// <summary>
        /// Gets the sub attributes for a given attribute group
        /// </summary>
        /// <param name="attrid">attribute group's identifier</param>
        /// <param name="typeid">type identifier (can be null)</param>
        /// <param name="dt">final collection</param>
        /// <returns></returns>
        public static IResult GetSubAttributes(IIdentifier attrid, IIdentifier typeid, out FAttributesDataTable dt)
        {
            dt = null;
            // Group reads are validated against the attribute-group procedure resource and the
            // attribute-id token, not the node id.
            CResult result = EVRIVIKParamsValidator.Validate(Resource.ProcReadAttributesGroup,
                new CParamValidator(Resource.TokenAttrId, attrid, null, CIdentifier.Empty));
            if (!result.Success)
            {
                return result;
            }

            result.Check(FTree.Initialize());
            if (!result.Success)
            {
                return result;
            }

            try
            {
                if (null == attrid)
                {
                    throw new ArgumentNullException(Resource.TokenAttrId);
                }

                FAttributesDataTable attrDT = new FAttributesDataTable();

                IDALRequest dalReq = null;
                // As in GetNodeAttributes, a null typeid or a zero id means every type is
                // returned.
                if (null != typeid && 0 != typeid.IntId)
                {
                    // The filter is on AttrGroup alone, with no Node condition: this returns the
                    // direct children of the group, one level deep.
                    dalReq = DALMaker.MakeReadRequest(attrDT,
                        new CCondition(attrDT.AttrGroupColumn, attrid.IntId),
                        new CCondition(attrDT.TypeColumn, typeid.IntId));
                }
                else
                {
                    dalReq = DALMaker.MakeReadRequest(attrDT,
                        new CCondition(attrDT.AttrGroupColumn, attrid.IntId));
                }

                IDALResult dalResult = DALFExec.ExecuteCmd(dalReq);
                if (dalResult.Success)
                {
                    dt = attrDT;
                }
                else
                {
                    result.Add(dalResult);
                }
            }
            catch (Exception exx)
            {
                FTrace.TraceError(exx.Message, "Tree.GetSubAttributes");
                result.Add(exx);
            }

            return result;
        }

        /// <summary>
        /// Collects every attribute nested under a group, at any depth, by a breadth-first walk
        /// that calls GetSubAttributes for each id in turn. The starting attribute itself is not
        /// included. RemoveAttribute uses this to find all rows to delete.
        /// </summary>
        public static IResult GetAllSubAttributes(IIdentifier attrid, out FAttributesDataTable dt)
        {
            dt = null;
            CResult result = EVRIVIKParamsValidator.Validate(Resource.ProcReadAttributesGroup,
                new CParamValidator(Resource.TokenAttrId, attrid, null, CIdentifier.Empty));
            if (!result.Success)
            {
                return result;
            }

            result.Check(FTree.Initialize());
            if (!result.Success)
            {
                return result;
            }

            try
            {
                if (null == attrid)
                {
                    throw new ArgumentNullException(Resource.TokenAttrId);
                }

                // Example: group A has children B and C, and B has child D. The first pass reads B
                // and C and queues them. B then yields D, while C and D yield nothing, so dt ends
                // with B, C and D.
                dt = new FAttributesDataTable();
                Queue<IIdentifier> toCheck = new Queue<IIdentifier>();
                toCheck.Enqueue(attrid);

                while (toCheck.Count > 0)
                {
                    IIdentifier currId = toCheck.Dequeue();
                    FAttributesDataTable tmpDt;
                    // Each step goes through the public GetSubAttributes, so it validates and
                    // calls Initialize again for every queued id.
                    IResult methodResult = GetSubAttributes(currId, (IIdentifier)null, out tmpDt);
                    if (methodResult.Success)
                    {
                        if (null != tmpDt)
                        {
                            foreach (FAttributesRow row in tmpDt)
                            {
                                // Every child is queued as a possible group. A child with no
                                // children returns an empty table and adds nothing.
                                toCheck.Enqueue(new CIdentifier(row.Id, row.Guid));
                            }
                            // Merge appends this level's rows to the rows collected so far.
                            dt.Merge(tmpDt);
                        }
                    }
                    else
                    {
                        // The walk stops at the first failed read. dt keeps the rows merged before
                        // it and is not reset.
                        result.Add(methodResult);
                        break;
                    }
                }
            }
            catch (Exception exx)
            {
                FTrace.TraceError(exx.Message, "Tree.GetAllSubAttributes");
                result.Add(exx);
            }

            return result;
        }

        /// <summary>
        /// Gets the direct attributes of the given set of tree nodes.
        /// </summary>
        /// <param name="nodes">Ordered list of tree's identifiers.</param>
        /// <param name="typeid">Attribute's type identifier (optional, if null or 0 - all attributes will be retrieved).</param>
        /// <param name="dt">output data table.</param>
        /// <returns></returns>
        private static IResult GetAttributes(System.Collections.Generic.List<int> nodes, 
            IIdentifier typeid, out FAttributesDataTable dt)
        {
            // The result uses the read-attributes procedure name, so each error merged from
            // GetNodeAttributes is reported under it.
            CResult result = new CResult(Resource.ProcReadAttributes);
            // dt starts as an empty table, so on success with an empty node list the caller gets a
            // table with no rows rather than null.
            dt = new FAttributesDataTable();
            foreach (int nodeId in nodes)
            {
                FAttributesDataTable tmpdt = null;
                // Only the int id is known here, so each node is wrapped with Guid.Empty. Every
                // call also validates and initializes again.
                IResult methodResult = GetNodeAttributes(new CIdentifier(nodeId, Guid.Empty), typeid, out tmpdt);
                if (methodResult.Success)
                {
                    foreach (FAttributesRow row in tmpdt)
                    {
                        // ImportRow copies each row into dt, so rows appear grouped by node in the
                        // order the ids were listed.
                        dt.ImportRow(row);
                    }
                }
                else
                {
                    result.Add(methodResult);
                    // One failed node clears every row already collected and stops the loop, so
                    // the caller gets an empty table together with the error.
                    dt.Clear();
                    break;
                }
            }

            return result;
        }

        /// <summary>
        /// Gets all node attributes.
        /// </summary>
        /// <param name="nodeid">The node id.</param>
        /// <param name="dt">The collection.</param>
        /// <returns></returns>
        public static IResult GetAllNodeAttributes(IIdentifier nodeid, out FAttributesDataTable dt)
        {           
            dt = null;
            CResult result = EVRIVIKParamsValidator.Validate(Resource.ProcReadAttributes,
                new CParamValidator(Resource.TokenNodeId, nodeid, null, CIdentifier.Empty));
            if (!result.Success)
            {
                return result;
            }

            result.Check(FTree.Initialize());
            if (!result.Success)
            {
                return result;
            }

            try
            {
                if (null == nodeid)
                {
                    throw new ArgumentNullException(Resource.TokenNodeId);
                }

                FAttributesDataTable tmpdt = new FAttributesDataTable();
                // The only condition is Node, so attributes at every group level of the node are
                // returned, not only the direct ones.
                IDALResult dalResult = DALFExec.ExecuteCmd(DALMaker.MakeReadRequest(tmpdt,
                    new CCondition(tmpdt.NodeColumn, nodeid.IntId)));
                if (dalResult.Success)
                {
                    dt = tmpdt;
                }
                else
                {
                    result.Add(dalResult);
                }
            }
            catch (System.Exception exx)
            {
                FTrace.TraceError(exx.Message, "Tree.GetAllNodeAttributes");
                result.Add(exx);
            }

            return result;
        }

        #region Helper methods

        public static IResult GetNodeAttributes(IIdentifier nodeid, out FAttributesDataTable dt)
        {
            // The cast picks the IIdentifier overload. A plain null would also match the string
            // typeName overload and would not compile as a call to this one.
            return GetNodeAttributes(nodeid, (IIdentifier)null, out dt);
        }

        public static IResult GetSubtreeAttributes(IIdentifier nodeid, out FAttributesDataTable dt)
        {
            return GetSubtreeAttributes(nodeid, (IIdentifier)null, out dt);
        }

        public static IResult GetRootPathAttributes(IIdentifier nodeid, out FAttributesDataTable dt)
        {
            return GetRootPathAttributes(nodeid, (IIdentifier)null, out dt);
        }

        public static IResult GetSubAttributes(IIdentifier attrid, out FAttributesDataTable dt)
        {
            return GetSubAttributes(attrid, (IIdentifier)null, out dt);
        }

        public static IResult GetNodeAttributes(IIdentifier nodeid, string typeName, out FAttributesDataTable dt)
        {
            IIdentifier typeId;
            // The type name is turned into an identifier first. If that lookup fails, its result
            // is returned and dt is set to null without reading any attributes.
            IResult result = FTree.GetAttributeTypeByName(typeName, out typeId);
            if (result.Success)
            {
                result = GetNodeAttributes(nodeid, typeId, out dt);
            }
            else
            {
                dt = null;
            }

            return result;
        }

        public static IResult GetSubtreeAttributes(IIdentifier nodeid, string typeName, out FAttributesDataTable dt)
        {
            IIdentifier typeId;
            // Same lookup as the node variant. Only a successful lookup reaches the subtree read.
            IResult result = FTree.GetAttributeTypeByName(typeName, out typeId);
            if (result.Success)
            {
                result = GetSubtreeAttributes(nodeid, typeId, out dt);
            }
            else
            {
                dt = null;
            }

            return result;
        }

        public static IResult GetRootPathAttributes(IIdentifier nodeid, string typeName, out FAttributesDataTable dt)
        {
            IIdentifier typeId;
            // Same lookup as the node variant. Only a successful lookup reaches the root-path
            // read.
            IResult result = FTree.GetAttributeTypeByName(typeName, out typeId);
            if (result.Success)
            {
                result = GetRootPathAttributes(nodeid, typeId, out dt);
            }
            else
            {
                dt = null;
            }

            return result;
        }

        public static IResult GetSubAttributes(IIdentifier attrid, string typeName, out FAttributesDataTable dt)
        {
            IIdentifier typeId;
            // Same lookup as the node variant. The type filter then applies only to the group's
            // direct children.
            IResult result = FTree.GetAttributeTypeByName(typeName, out typeId);
            if (result.Success)
            {
                result = GetSubAttributes(attrid, typeId, out dt);
            }
            else
            {
                dt = null;
            }

            return result;
        }

        #endregion

        #region Helper methods

        /// <summary>
        /// Compares the trees.
        /// </summary>
        /// <param name="tree1">The tree1.</param>
        /// <param name="tree2">The tree2.</param>
        /// <param name="result">The result.</param>
        /// <returns></returns>
        public static IResult CompareTrees(ITree tree1, ITree tree2, out bool result)
        {
            result = false;
            // Both trees must pass validation. On failure result stays false and the validation
            // result is returned.
            CResult methodResult = EVRIVIKParamsValidator.Validate("FTree.CompareTrees",
                new CParamValidator("tree1", tree1),
                new CParamValidator("tree2", tree2));

            if (methodResult.Error)
            {
                return methodResult;
            }

            try
            {                
                // The same instance counts as equal. Otherwise all three of Id, Name and Root must
                // compare equal through SafeCompare, and any difference leaves result false.
                if (tree1 == tree2)
                {
                    result = true;                    
                }
                else if (EVRIVIKUtility.SafeCompare(tree1.Id, tree2.Id) == 0 &&
                    EVRIVIKUtility.SafeCompare(tree1.Name, tree2.Name) == 0 &&
                    EVRIVIKUtility.SafeCompare(tree1.Root, tree2.Root) == 0)
                {
                    result = true;        
                }
            }
            catch (System.Exception exx)
            {
                methodResult.Add(exx);
            }

            return methodResult;
        }

        /// <summary>
        /// Compares the nodes.
        /// </summary>
        /// <param name="node1">The node1.</param>
        /// <param name="node2">The node2.</param>
        /// <param name="result">The result.</param>
        /// <returns></returns>
        public static IResult CompareNodes(INode node1, INode node2, out bool result)
        {
            result = false;
            // Both nodes must pass validation before any comparison. result stays false when
            // validation fails.
            CResult methodResult = EVRIVIKParamsValidator.Validate("FTree.CompareNodes",
               new CParamValidator("node1", node1), new CParamValidator("node2", node2));

            if (methodResult.Error)
            {
                return methodResult;
            }

            try
            {                
                // The same instance counts as equal. Otherwise Id, Name, ParentId and TreeId must
                // all compare as 0; any one difference leaves result false.
                if (node1 == node2)
                {
                    result = true;
                }
                else if (EVRIVIKUtility.SafeCompare(node1.Id, node2.Id) == 0 &&
                    EVRIVIKUtility.SafeCompare(node1.Name, node2.Name) == 0 &&
                    EVRIVIKUtility.SafeCompare(node1.ParentId, node2.ParentId) == 0 &&
                    EVRIVIKUtility.SafeCompare(node1.TreeId, node2.TreeId) == 0)
                {
                    result = true;
                }
            }
            catch (System.Exception exx)
            {
                methodResult.Add(exx);
            }
            
            return methodResult;
        }

        #endregion

        public static IResult ReadTree(DALDataReader dr, Dictionary<string, string> columns, ITree tree)
        {
            // Fills the given tree from the reader's current record, using the Tree schema's
            // column names. A thrown exception is added to the result instead of escaping.
            CResult result = new CResult("ReadTree");

            try
            {                
                DSTree.TreeDataTable schema = new DSTree.TreeDataTable();

                // A record with no Id column returns at once and leaves every property of the tree
                // unset.
                if (!dr.Contains(schema.IdColumn.ColumnName))
                {
                    return result;
                }

                int id = dr.GetInt32(schema.IdColumn.ColumnName);
                Guid guid = dr.GetGuid(schema.GuidColumn.ColumnName);
                // The identifier combines the Id and Guid columns, so the reader must contain both
                // columns.
                tree.Id = new CIdentifier(id, guid);

                tree.Name = dr.GetString(schema.NameColumn.ColumnName);

                IIdentifier root;
                // The root is not read from the record. It is looked up by tree id with one extra
                // call per tree, and that call's outcome is merged by Check.
                result.Check(FTree.GetRootID(tree.Id, out root));
                tree.Root = root;
            }
            catch (Exception exx)
            {
                result.Add(exx);
            }

            return result;
        }
        
        /// <summary>
        /// Builds a data-reader request over the Tree table. Callers may add extra result columns,
        /// joins, conditions and ordering, and each extra is mapped onto this DSTree instance
        /// before use.
        /// </summary>
        private static IResult _GetTreesReader(out DALDataReader treesReader, int maxRowsCount,
           IEnumerable<IResultColumn> xtraResultColumns = null, IEnumerable<IJoinCriteria> xtraJoins = null,
           IEnumerable<ICondition> xtraConditions = null, IEnumerable<IOrderedCol> xtraOrderedCols = null)
        {
            treesReader = null;
            CResult result = new CResult("_GetTreesReader");

            DSTree ds = new DSTree();
            // The base select contains every column of the Tree table.
            List<IResultColumn> resultColumns = new List<IResultColumn>(DALMaker.MakeSelectItems(
                                 new DataTable[] { ds.Tree }));

            foreach (IResultColumn xCol in resultColumns)
            {
                // Tree columns are aliased by their bare column name, which is the name ReadTree
                // looks up through the Tree schema. Columns of any other table get Table_Column,
                // for example Node_Name.
                if (xCol.Table.TableName == ds.Tree.TableName)
                {
                    xCol.Alias = xCol.Column.ColumnName;
                }
                else
                {
                    xCol.Alias = xCol.Table.TableName + "_" + xCol.Column.ColumnName;
                }
            }

            // Result columns
            if (xtraResultColumns != null)
            {
                foreach (IResultColumn xCol in xtraResultColumns)
                {
                    // An extra column given with an empty alias gets the same Table_Column form,
                    // so it does not clash with the bare Tree column names.
                    if (xCol.Alias == string.Empty)
                        xCol.Alias = xCol.Table.TableName + "_" + xCol.Column.ColumnName;
                }

                IResultColumn[] xtraColumns;
                // The extra columns are first mapped onto ds through ReferResultColumns, and only
                // the mapped array is added to the select.
                DALMaker.ReferResultColumns(ds, xtraResultColumns, out xtraColumns);
                resultColumns.AddRange(xtraColumns);
            }

            // Conditions
            ICondition[] conditions = null;
            if (xtraConditions != null)
            {
                // conditions stays null when no extra conditions are given, and it is passed to
                // the request that way.
                DALMaker.ReferConditionsColumns(ds, xtraConditions, out conditions);
            }

            // Joins
            IJoinCriteria[] joins = null;
            if (xtraJoins != null)
            {
                // Extra joins are mapped onto ds the same way. Without them joins stays null here.
                DALMaker.ReferJoins(ds, xtraJoins, out joins);
            }

            // Ordering
            IOrderedCol[] orderedCols = null;
            if (xtraOrderedCols != null)
            {
                DALMaker.ReferOrderColumns(ds, xtraOrderedCols, out orderedCols);
            }

            // The request always gets a joins array, which is empty when no extra joins were
            // supplied.
            List<IJoinCriteria> finalJoins = new List<IJoinCriteria>();
            if (joins != null)
            {
                finalJoins.AddRange(joins);
            }

            CDALRequest request = new CDALRequest(ds.Tree, ds, 
                resultColumns, finalJoins.ToArray(),
                conditions, orderedCols, null, null, ResultSetModifiers.DataReader);

            // A zero or negative maxRowsCount leaves RowsToRetrieve unset, so no row limit is
            // given to the request.
            if (maxRowsCount > 0)
            {
                request.RowsToRetrieve = maxRowsCount;
            }

            IDALResult execResult = DALFExec.ExecuteCmd(request);
            // Check merges the execution outcome, so a failed command becomes this method's error.
            result.Check(execResult);

            if (result.Success) 
            {
                // treesReader is set only on success. Otherwise it stays null, and the caller owns
                // the reader it receives.
                treesReader = execResult.DataReader;
            }

            return result;
        }
    }
}
