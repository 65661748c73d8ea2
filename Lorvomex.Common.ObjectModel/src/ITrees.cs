/*
 * Declares the COM-visible interface for named trees of nodes. It creates, fetches and removes
 * trees, builds nodes starting from a root, and reads parent and child links. Each call returns an
 * HResult status, and results come back through out parameters.
 */
namespace Lorvomex.Common.ObjectModel
{
    using Lorvomex.Common.Defs;
    using Lorvomex.Common.StructTree.Tree;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    [ComVisible(true), InterfaceType(ComInterfaceType.InterfaceIsDual)]
    public interface ITrees : ISCOMPublicObject
    {
        HResult NewTree(out Lorvomex.Common.StructTree.Tree.ITree tree);
        HResult NewNode(out Lorvomex.Common.StructTree.Tree.INode node);

        HResult GetLastErrorMessage(out string errorMessage);
        HResult AddTreeById(string name, out IIdentifier TreeId);
        HResult AddTreeByInstance(string name, out Lorvomex.Common.StructTree.Tree.ITree Tree);
        HResult GetTree(IIdentifier TreeId, out Lorvomex.Common.StructTree.Tree.ITree Tree);
        HResult GetTreeByName(string name, out Lorvomex.Common.StructTree.Tree.ITree Tree);
        HResult GetAllTreesIds(out IIdentifier[] TreesIds);
        /// <summary>
        /// CreateRoot takes a tree identifier and returns the new node's identifier. CreateNode
        /// takes only a parent identifier and returns an INode, even though its out parameter is
        /// named nodeid.
        /// </summary>
        HResult CreateRoot(IIdentifier treeid, string name, out IIdentifier nodeid);
        HResult GetTreeRootNode(IIdentifier TreeId, out Lorvomex.Common.StructTree.Tree.INode rootNode);
        HResult CreateNode(IIdentifier parentid, string name, out Lorvomex.Common.StructTree.Tree.INode nodeid);
        HResult GetChildNodes(IIdentifier NodeId, out Lorvomex.Common.StructTree.Tree.INode[] childNodes);
        /// <summary>
        /// The InTree variants also take a tree identifier besides the node identifier.
        /// </summary>
        HResult GetChildNodesInTree(IIdentifier NodeId, IIdentifier TreeId, out Lorvomex.Common.StructTree.Tree.INode[] childNodes);
        HResult GetParentNodeInTree(IIdentifier NodeId, IIdentifier TreeId, out Lorvomex.Common.StructTree.Tree.INode parentNode);
        /// <summary>
        /// Trees can be removed by identifier or by name. RemoveNode takes a node identifier alone.
        /// </summary>
        HResult RemoveTree(IIdentifier TreeId);
        HResult RemoveTreeByName(string Name);
        HResult RemoveNode(IIdentifier nodeid);
    }
}
