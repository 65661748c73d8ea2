/*
 * Declares the change records for a tree: a node change names the node and whether it was created,
 * deleted or updated, and an attribute change also names the attribute and its parent.
 */
using System;
using Lorvomex.Common.Defs;
using Lorvomex.Common.DAL;
using Lorvomex.Common.Criteria;
using Lorvomex.Common.Conflicts;
using Lorvomex.Common.Application;

namespace Lorvomex.Common.StructTree.Tree
{
    public enum TreeChangeType
    {
        Created = 0, Deleted = 1, Updated = 2
    }

    public interface IChangedNode
    {
        IIdentifier Node { get; }
        TreeChangeType ChangeType { get; }
    }

    public interface IChangedAttribute
    {
        IIdentifier Node { get; }
        IIdentifier Attribute { get; }
        IIdentifier Parent { get; }
        TreeChangeType ChangeType { get; }
    }

    public interface IStructureChange
    {
        IChangedNode[] ChangedNodes { get; }
    }

    public interface IAttributeChange
    {
        IChangedAttribute[] ChangedAttributes { get; }
    }
}
