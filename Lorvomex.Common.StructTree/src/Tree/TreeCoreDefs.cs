/*
 * Declares COM-visible dual interfaces for a tree and its nodes, which refer to each other only by
 * identifiers: a tree names its root, and each node names its tree and its parent.
 */
using System.Runtime.InteropServices;
using Lorvomex.Common.DAL;
using Lorvomex.Common.Criteria;
using Lorvomex.Common.Conflicts;
using Lorvomex.Common.Application;
using Lorvomex.Common.Defs;

namespace Lorvomex.Common.StructTree.Tree
{
    /// <exclude />
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsDual)]
    public interface ITree : IDataTargetFasade
    {
        string Name { get; set; }
        
        IIdentifier Root { get; set; }
    }

    /// <exclude />
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsDual)]
    public interface INode : IDataTargetFasade, ICopyFrom
    {
        IIdentifier Id { get; }

        string Name { get; }

        IIdentifier TreeId { get; }

        /// <summary>
        /// Nodes link only upward, through ParentId; INode exposes no list of children, and all its
        /// members are read-only.
        /// </summary>
        IIdentifier ParentId { get; }
    }
}
