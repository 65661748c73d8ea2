/*
 * Exposes tree and node operations to COM callers, each bound to the session id given at
 * construction. Every public method follows one pattern. It switches the server's current session
 * to the stored id with FCommonServer.SwitchSession, calls one FTree operation (two for
 * RemoveTreeByName), and turns the IResult into an HResult. In the finally block it stores any
 * failing result in LastError and switches back to the session that was current before. A null or
 * empty previous session ends the call early with S_SESSION_CHANGE and skips the restore. Out
 * parameters are set to defaults first, so every early return leaves them defined.
 */
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using Lorvomex.Common.Defs;
using Lorvomex.Common.StructTree.Tree;

namespace Lorvomex.Common.ObjectModel
{
    /// <summary>
    /// ClassInterfaceType.None means no class interface is generated, so COM clients reach this
    /// object only through the interfaces it implements, ITrees and ISCOMPublicObject.
    /// </summary>
    [ComVisible(true)]
    [ClassInterface(ClassInterfaceType.None)]
    [ProgId("LorvomexCOM.Trees.20.0")]
    public class Trees : SCOMPublicObject, ITrees, ISCOMPublicObject
    {
        /// <summary>
        /// Session every method switches to before touching FTree; it is set once by the
        /// constructor and never reassigned in this class.
        /// </summary>
        string sessionId;

        /// <summary>
        /// Internal, so only code in this assembly can construct an instance and choose its
        /// session.
        /// </summary>
        internal Trees(string sessionId)
        {
            this.sessionId = sessionId;
        }

        /// <summary>
        /// Hands back a tree object produced by FTree.NewTree; tree stays null on every path except
        /// success.
        /// </summary>
        public HResult NewTree(out ITree tree)
        {
            // Holds the last FTree result or a wrapped exception; the finally block reads it to
            // decide whether to record LastError, so it must be assigned before any S_ERROR
            // return.
            IResult r = null;
            // Starts empty so that if SwitchSession itself throws, the finally block sees an empty
            // id and does not attempt a restore.
            string oldSessionId = "";
            tree = null;
            try
            {
                // SwitchSession returns the id that was active before the switch; it is kept for
                // the restore in finally.
                oldSessionId = FCommonServer.SwitchSession(sessionId);
                // On a null or empty previous id the method returns S_SESSION_CHANGE at once; r is
                // still null, so LastError is untouched and the finally block skips the restore.
                if (oldSessionId == null || oldSessionId == String.Empty)
                    return HResult.S_SESSION_CHANGE;

                ITree newTree = null;
                // The new tree is received into a local and copied to the out parameter only after
                // the error check, so a failed call still returns tree as null.
                r = FTree.NewTree(out newTree);
                if (r.Error)
                    return HResult.S_ERROR;
                tree = newTree;
            }
            catch (Exception ex)
            {
                // The exception is wrapped in a CResult tagged with a method label so the finally
                // block can store it in LastError; the caller sees only S_ERROR_INTERNAL.
                r = new CResult("NewTree", ex);
                return HResult.S_ERROR_INTERNAL;
            }
            finally
            {
                // Runs on every exit path, including the early returns inside try and catch;
                // LastError is only overwritten on failure, so a successful call leaves the
                // previous error in place.
                if (r != null && r.Error)
                {
                    LastError = r;
                }
                // Restores the caller's previous session whenever the initial switch returned a
                // non-empty id, whether or not the operation itself failed.
                if (oldSessionId != null && oldSessionId != String.Empty)
                    oldSessionId = FCommonServer.SwitchSession(oldSessionId);
            }
            // Reached only when none of the earlier returns fired.
            return HResult.S_OK;
        }

        /// <summary>
        /// Creates a node through FTree.NewNode under the stored session, with the same error and
        /// restore handling as NewTree.
        /// </summary>
        public HResult NewNode(out INode node)
        {
            IResult r = null;
            string oldSessionId = "";
            node = null;
            try
            {
                oldSessionId = FCommonServer.SwitchSession(sessionId);
                if (oldSessionId == null || oldSessionId == String.Empty)
                    return HResult.S_SESSION_CHANGE;

                // Unlike NewTree, FTree writes straight into the out parameter, so node holds
                // whatever FTree assigned even when r.Error leads to S_ERROR.
                r = FTree.NewNode(out node);
                if (r.Error)
                    return HResult.S_ERROR;
            }
            catch (Exception ex)
            {
                r = new CResult("NewNode", ex);
                return HResult.S_ERROR_INTERNAL;
            }
            finally
            {
                if (r != null && r.Error)
                {
                    LastError = r;
                }
                if (oldSessionId != null && oldSessionId != String.Empty)
                    oldSessionId = FCommonServer.SwitchSession(oldSessionId);
            }
            return HResult.S_OK;
        }

        /// <summary>
        /// Creates a named tree through FTree.CreateTree and returns only its identifier.
        /// </summary>
        public HResult AddTreeById(string name, out IIdentifier TreeId)
        {
            // CIdentifier.Empty is what callers receive on any non-success path.
            TreeId = CIdentifier.Empty;
            IResult r = null;
            string oldSessionId = String.Empty;
            try
            {
                oldSessionId = FCommonServer.SwitchSession(sessionId);
                if (oldSessionId == null || oldSessionId == String.Empty)
                    return HResult.S_SESSION_CHANGE;

                IIdentifier openTreeId = null;
                r = FTree.CreateTree(name, out openTreeId);
                if (r.Error)
                    return HResult.S_ERROR;

                // The identifier from FTree is passed to the CIdentifier constructor before it
                // leaves through the out parameter.
                TreeId = new CIdentifier(openTreeId);
            }
            catch (Exception ex)
            {
                r = new CResult("AddTreeById", ex);
                return HResult.S_ERROR_INTERNAL;
            }
            finally
            {
                if (r != null && r.Error)
                {
                    LastError = r;
                }
                if (oldSessionId != null && oldSessionId != String.Empty)
                    oldSessionId = FCommonServer.SwitchSession(oldSessionId);
            }
            return HResult.S_OK;
        }

        /// <summary>
        /// Uses the same creation step as AddTreeById, but returns a tree object instead of an
        /// identifier.
        /// </summary>
        public HResult AddTreeByInstance(string name, out ITree Tree)
        {
            Tree = null;
            IResult r = null;
            string oldSessionId = String.Empty;
            try
            {
                oldSessionId = FCommonServer.SwitchSession(sessionId);
                if (oldSessionId == null || oldSessionId == String.Empty)
                    return HResult.S_SESSION_CHANGE;

                IIdentifier openTreeId = null;
                r = FTree.CreateTree(name, out openTreeId);
                if (r.Error)
                    return HResult.S_ERROR;

                // Built locally from the new identifier's IntId and GuidId plus the caller's name
                // argument, not fetched back from FTree.
                Tree = new CTree(openTreeId.IntId, openTreeId.GuidId, name);
            }
            catch (Exception ex)
            {
                r = new CResult("AddTreeByInstance", ex);
                return HResult.S_ERROR_INTERNAL;
            }
            finally
            {
                if (r != null && r.Error)
                {
                    LastError = r;
                }
                if (oldSessionId != null && oldSessionId != String.Empty)
                    oldSessionId = FCommonServer.SwitchSession(oldSessionId);
            }
            return HResult.S_OK;
        }

        /// <summary>
        /// Looks a tree up by identifier and passes FTree's instance through unchanged; Tree stays
        /// null on failure.
        /// </summary>
        public HResult GetTree(IIdentifier treeId, out ITree Tree)
        {
            Tree = null;
            IResult r = null;
            string oldSessionId = String.Empty;
            try
            {
                oldSessionId = FCommonServer.SwitchSession(sessionId);
                if (oldSessionId == null || oldSessionId == String.Empty)
                    return HResult.S_SESSION_CHANGE;

                ITree openTree = null;

                r = FTree.GetTree(treeId, out openTree);
                if (r.Error)
                    return HResult.S_ERROR;

                Tree = openTree;
            }
            catch (Exception ex)
            {
                r = new CResult("GetTree", ex);
                return HResult.S_ERROR_INTERNAL;
            }
            finally
            {
                if (r != null && r.Error)
                {
                    LastError = r;
                }
                if (oldSessionId != null && oldSessionId != String.Empty)
                    oldSessionId = FCommonServer.SwitchSession(oldSessionId);
            }
            return HResult.S_OK;
        }

        /// <summary>
        /// Resolves the name to an identifier, then builds a tree object locally instead of asking
        /// FTree for an instance.
        /// </summary>
        public HResult GetTreeByName(string name, out ITree Tree)
        {
            Tree = null;
            IResult r = null;
            string oldSessionId = String.Empty;
            try
            {
                oldSessionId = FCommonServer.SwitchSession(sessionId);
                if (oldSessionId == null || oldSessionId == String.Empty)
                    return HResult.S_SESSION_CHANGE;

                IIdentifier treeID = null;


                r = FTree.GetTreeByName(name, out treeID);
                if (r.Error)
                    return HResult.S_ERROR;

                // For example, a lookup of "Main" that yields IntId 7 gives CTree(7, its GuidId,
                // "Main"); the name comes from the argument, not from the stored tree.
                Tree = new CTree(treeID.IntId, treeID.GuidId, name);
            }
            catch (Exception ex)
            {
                r = new CResult("GetTreeByName", ex);
                return HResult.S_ERROR_INTERNAL;
            }
            finally
            {
                if (r != null && r.Error)
                {
                    LastError = r;
                }
                if (oldSessionId != null && oldSessionId != String.Empty)
                    oldSessionId = FCommonServer.SwitchSession(oldSessionId);
            }
            return HResult.S_OK;
        }

        /// <summary>
        /// Fetches every tree instance from FTree and returns only their identifiers.
        /// </summary>
        public HResult GetAllTreesIds(out IIdentifier[] TreesIds)
        {
            // A zero-length array, not null, is what callers get on every non-success path.
            TreesIds = new IIdentifier[0];
            IResult r = null;
            string oldSessionId = String.Empty;
            try
            {
                oldSessionId = FCommonServer.SwitchSession(sessionId);
                if (oldSessionId == null || oldSessionId == String.Empty)
                    return HResult.S_SESSION_CHANGE;

                IList<ITree> trees = null;
                r = FTree.GetAllTrees(out trees);
                if (r.Error)
                    return HResult.S_ERROR;

                List<IIdentifier> ids = new List<IIdentifier>();
                // Each tree's Id is copied into a new CIdentifier, so the array holds one entry
                // per tree in list order; an empty list gives an empty array.
                for (int i = 0; i < trees.Count; i++)
                    ids.Add(new CIdentifier(trees[i].Id));

                TreesIds = ids.ToArray();
            }
            catch (Exception ex)
            {
                r = new CResult("GetAllTreesIds", ex);
                return HResult.S_ERROR_INTERNAL;
            }
            finally
            {
                if (r != null && r.Error)
                {
                    LastError = r;
                }
                if (oldSessionId != null && oldSessionId != String.Empty)
                    oldSessionId = FCommonServer.SwitchSession(oldSessionId);
            }
            return HResult.S_OK;
        }

        /// <summary>
        /// Asks FTree to create a named root node in the given tree and returns its identifier;
        /// nodeid stays null on failure.
        /// </summary>
        public HResult CreateRoot(IIdentifier treeid, string name, out IIdentifier nodeid)
        {
            nodeid = null;
            IResult r = null;
            string oldSessionId = String.Empty;
            try
            {
                oldSessionId = FCommonServer.SwitchSession(sessionId);
                if (oldSessionId == null || oldSessionId == String.Empty)
                    return HResult.S_SESSION_CHANGE;

                IIdentifier rootID = null;
                r = FTree.CreateRoot(treeid, name, out rootID);
                if (r.Error)
                    return HResult.S_ERROR;

                // The root identifier from FTree is wrapped in a new CIdentifier before it is
                // returned.
                nodeid = new CIdentifier(rootID);
            }
            catch (Exception ex)
            {
                r = new CResult("CreateRoot", ex);
                return HResult.S_ERROR_INTERNAL;
            }
            finally
            {
                if (r != null && r.Error)
                {
                    LastError = r;
                }
                if (oldSessionId != null && oldSessionId != String.Empty)
                    oldSessionId = FCommonServer.SwitchSession(oldSessionId);
            }
            return HResult.S_OK;
        }

        /// <summary>
        /// Reads the root through FTree.GetRootID and returns a locally built node rather than the
        /// FTree instance.
        /// </summary>
        public HResult GetTreeRootNode(IIdentifier TreeId, out INode rootNode)
        {
            rootNode = null;
            IResult r = null;
            string oldSessionId = String.Empty;
            try
            {
                oldSessionId = FCommonServer.SwitchSession(sessionId);
                if (oldSessionId == null || oldSessionId == String.Empty)
                    return HResult.S_SESSION_CHANGE;

                INode root = null;
                r = FTree.GetRootID(TreeId, out root);
                if (r.Error)
                    return HResult.S_ERROR;

                // The returned CNode carries only the root's IntId, GuidId and Name taken from the
                // FTree node.
                rootNode = new CNode(root.Id.IntId, root.Id.GuidId, root.Name);
            }
            catch (Exception ex)
            {
                r = new CResult("GetAllTreesIds", ex);
                return HResult.S_ERROR_INTERNAL;
            }
            finally
            {
                if (r != null && r.Error)
                {
                    LastError = r;
                }
                if (oldSessionId != null && oldSessionId != String.Empty)
                    oldSessionId = FCommonServer.SwitchSession(oldSessionId);
            }
            return HResult.S_OK;
        }

        /// <summary>
        /// Creates a named node under parentid and returns the instance FTree produced; node stays
        /// null on failure.
        /// </summary>
        public HResult CreateNode(IIdentifier parentid, string name, out INode node)
        {
            node = null;
            IResult r = null;
            string oldSessionId = String.Empty;
            try
            {
                oldSessionId = FCommonServer.SwitchSession(sessionId);
                if (oldSessionId == null || oldSessionId == String.Empty)
                    return HResult.S_SESSION_CHANGE;

                INode newNode = null;
                r = FTree.CreateNode(parentid, name, out newNode);
                if (r.Error)
                    return HResult.S_ERROR;

                node = newNode;
            }
            catch (Exception ex)
            {
                r = new CResult("CreateNode", ex);
                return HResult.S_ERROR_INTERNAL;
            }
            finally
            {
                if (r != null && r.Error)
                {
                    LastError = r;
                }
                if (oldSessionId != null && oldSessionId != String.Empty)
                    oldSessionId = FCommonServer.SwitchSession(oldSessionId);
            }
            return HResult.S_OK;
        }

        /// <summary>
        /// Returns the children FTree lists for the node, as an array in list order.
        /// </summary>
        public HResult GetChildNodes(IIdentifier NodeId, out INode[] childNodes)
        {
            // Starts as an empty array so failures return zero children rather than null.
            childNodes = new INode[0];
            IResult r = null;
            string oldSessionId = String.Empty;
            try
            {
                oldSessionId = FCommonServer.SwitchSession(sessionId);
                if (oldSessionId == null || oldSessionId == String.Empty)
                    return HResult.S_SESSION_CHANGE;

                List<INode> results = null;
                r = FTree.GetChildNodesInstances(NodeId, out results);
                if (r.Error)
                    return HResult.S_ERROR;

                // List.ToArray copies the element references, so later changes to FTree's list do
                // not alter the returned array.
                childNodes = results.ToArray();
            }
            catch (Exception ex)
            {
                r = new CResult("GetChildNodes", ex);
                return HResult.S_ERROR_INTERNAL;
            }
            finally
            {
                if (r != null && r.Error)
                {
                    LastError = r;
                }
                if (oldSessionId != null && oldSessionId != String.Empty)
                    oldSessionId = FCommonServer.SwitchSession(oldSessionId);
            }
            return HResult.S_OK;
        }

        /// <summary>
        /// Returns child nodes of given node in given tree 
        /// </summary>
        /// <param name="NodeId">Identifier of the node to retrieve children of</param>
        /// <param name="TreeId">Identifier of the tree node belongs to</param>
        /// <param name="childNodes">Array of children nodes</param>
        /// <returns>S_OK in case of success, S_SESSION_CHANGE when session was changed, S_ERROR when the operation failed, S_ERROR_INTERNAL on exception</returns>
        public HResult GetChildNodesInTree(IIdentifier NodeId, IIdentifier TreeId, out INode[] childNodes)
        {
            childNodes = new INode[0];
            IResult r = null;
            string oldSessionId = String.Empty;
            try
            {
                oldSessionId = FCommonServer.SwitchSession(sessionId);
                if (oldSessionId == null || oldSessionId == String.Empty)
                    return HResult.S_SESSION_CHANGE;

                List<INode> results = null;
                // Unlike GetChildNodes, the lookup is scoped by TreeId as well as NodeId.
                r = FTree.GetChildNodesInstancesInTree(NodeId, TreeId, out results);
                if (r.Error)
                    return HResult.S_ERROR;

                // Converted only after the error check, so a failed lookup keeps the empty
                // default.
                childNodes = results.ToArray();
            }
            catch (Exception ex)
            {
                r = new CResult("GetChildNodes", ex);
                return HResult.S_ERROR_INTERNAL;
            }
            finally
            {
                if (r != null && r.Error)
                {
                    LastError = r;
                }
                if (oldSessionId != null && oldSessionId != String.Empty)
                    oldSessionId = FCommonServer.SwitchSession(oldSessionId);
            }
            return HResult.S_OK;
        }

        /// <summary>
        /// Returns parent node for given node in given tree
        /// </summary>
        /// <param name="NodeId">Identifier of the node to retrieve parent of</param>
        /// <param name="TreeId">Identifier of the tree node belongs to</param>
        /// <param name="parentNode">Parent node</param>
        /// <returns>S_OK in case of success, S_SESSION_CHANGE when session was changed, S_ERROR when the operation failed, S_ERROR_INTERNAL on exception</returns>
        public HResult GetParentNodeInTree(IIdentifier NodeId, IIdentifier TreeId, out INode parentNode)
        {
            // parentNode stays null unless FTree reports success.
            parentNode = null;
            IResult r = null;
            string oldSessionId = String.Empty;
            try
            {
                oldSessionId = FCommonServer.SwitchSession(sessionId);
                if (oldSessionId == null || oldSessionId == String.Empty)
                    return HResult.S_SESSION_CHANGE;

                INode parent = null;
                // FTree returns a node instance, which is passed through as is.
                r = FTree.GetParentNodeInstanceInTree(NodeId, TreeId, out parent);
                if (r.Error)
                    return HResult.S_ERROR;

                parentNode = parent;
            }
            catch (Exception ex)
            {
                r = new CResult("GetParentNodeInTree", ex);
                return HResult.S_ERROR_INTERNAL;
            }
            finally
            {
                if (r != null && r.Error)
                {
                    LastError = r;
                }
                if (oldSessionId != null && oldSessionId != String.Empty)
                    oldSessionId = FCommonServer.SwitchSession(oldSessionId);
            }
            return HResult.S_OK;
        }

        /// <summary>
        /// Removes a tree by identifier; the HResult is the only output.
        /// </summary>
        public HResult RemoveTree(IIdentifier TreeId)
        {
            IResult r = null;
            string oldSessionId = String.Empty;
            try
            {
                oldSessionId = FCommonServer.SwitchSession(sessionId);
                if (oldSessionId == null || oldSessionId == String.Empty)
                    return HResult.S_SESSION_CHANGE;

                r = FTree.RemoveTree(TreeId);
                if (r.Error)
                    return HResult.S_ERROR;
            }
            catch (Exception ex)
            {
                r = new CResult("RemoveTree", ex);
                return HResult.S_ERROR_INTERNAL;
            }
            finally
            {
                if (r != null && r.Error)
                {
                    LastError = r;
                }
                if (oldSessionId != null && oldSessionId != String.Empty)
                    oldSessionId = FCommonServer.SwitchSession(oldSessionId);
            }
            return HResult.S_OK;
        }

        /// <summary>
        /// Removes a tree found by name, in two FTree calls inside one session switch.
        /// </summary>
        public HResult RemoveTreeByName(string name)
        {
            IResult r = null;
            string oldSessionId = String.Empty;
            try
            {
                oldSessionId = FCommonServer.SwitchSession(sessionId);
                if (oldSessionId == null || oldSessionId == String.Empty)
                    return HResult.S_SESSION_CHANGE;

                IIdentifier treeId = null;
                // If the name lookup fails, the method returns S_ERROR before any removal is
                // attempted.
                r = FTree.GetTreeByName(name, out treeId);
                if (r.Error)
                    return HResult.S_ERROR;

                // r is reassigned here, so when removal fails LastError holds the removal result
                // rather than the lookup result.
                r = FTree.RemoveTree(treeId);
                if (r.Error)
                    return HResult.S_ERROR;
            }
            catch (Exception ex)
            {
                r = new CResult("RemoveTreeByName", ex);
                return HResult.S_ERROR_INTERNAL;
            }
            finally
            {
                if (r != null && r.Error)
                {
                    LastError = r;
                }
                if (oldSessionId != null && oldSessionId != String.Empty)
                    oldSessionId = FCommonServer.SwitchSession(oldSessionId);
            }
            return HResult.S_OK;
        }

        /// <summary>
        /// Removes a node by identifier, with the same session switch, error recording and restore
        /// as the other methods.
        /// </summary>
        public HResult RemoveNode(IIdentifier nodeid)
        {
            IResult r = null;
            string oldSessionId = String.Empty;
            try
            {
                oldSessionId = FCommonServer.SwitchSession(sessionId);
                if (oldSessionId == null || oldSessionId == String.Empty)
                    return HResult.S_SESSION_CHANGE;

                r = FTree.RemoveNode(nodeid);
                if (r.Error)
                    return HResult.S_ERROR;
            }
            catch (Exception ex)
            {
                r = new CResult("RemoveNode", ex);
                return HResult.S_ERROR_INTERNAL;
            }
            finally
            {
                if (r != null && r.Error)
                {
                    LastError = r;
                }
                if (oldSessionId != null && oldSessionId != String.Empty)
                    oldSessionId = FCommonServer.SwitchSession(oldSessionId);
            }
            return HResult.S_OK;
        }
    }
}
