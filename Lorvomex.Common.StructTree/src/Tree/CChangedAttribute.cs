/*
 * Holds one change to an attribute as read-only values: the change type and the identifiers of the
 * node, the attribute and the parent. It is built either from the four values directly or by
 * copying another change. Every property returns its field exactly as it was stored, with nothing
 * computed or checked.
 */
using System;

namespace Lorvomex.Common.StructTree.Tree
{
  public class CChangedAttribute : IChangedAttribute
  {
    TreeChangeType changeType;
    Lorvomex.Common.Defs.IIdentifier node;
    Lorvomex.Common.Defs.IIdentifier attribute;
    Lorvomex.Common.Defs.IIdentifier parent;

    /// <summary>
    /// Copies every field of the given change, the parent identifier included.
    /// </summary>
    public CChangedAttribute(IChangedAttribute srcNode)
    {
      changeType = srcNode.ChangeType;
      node = srcNode.Node;
      attribute = srcNode.Attribute;
      parent = srcNode.Parent;
    }

    /// <summary>
    /// Stores the arguments unchecked, so null identifiers are kept and later returned by the
    /// properties unchanged.
    /// </summary>
    public CChangedAttribute(TreeChangeType changeType, 
      Lorvomex.Common.Defs.IIdentifier node,
      Lorvomex.Common.Defs.IIdentifier attribute,
      Lorvomex.Common.Defs.IIdentifier parent)
    {
      this.changeType = changeType;
      this.node = node;
      this.attribute = attribute;
      this.parent = parent;
    }

    #region IChangedAttribute Members

    public Lorvomex.Common.Defs.IIdentifier Node
    {
      get{ return this.node;}
    }

    public Lorvomex.Common.Defs.IIdentifier Attribute
    {
      get{ return this.attribute;}
    }

    public Lorvomex.Common.Defs.IIdentifier Parent
    {
      get{ return this.parent;}
    }

    public TreeChangeType ChangeType
    {
      get{ return this.changeType;}
    }

    #endregion
  }
}
