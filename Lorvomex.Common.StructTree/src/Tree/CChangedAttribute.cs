using System;

namespace Lorvomex.Common.StructTree.Tree
{
  /// <summary>
  /// Records an attribute change on a node together with the parent identifier.
  /// </summary>
  public class CChangedAttribute : IChangedAttribute
  {
    TreeChangeType changeType;
    Lorvomex.Common.Defs.IIdentifier node;
    Lorvomex.Common.Defs.IIdentifier attribute;
    Lorvomex.Common.Defs.IIdentifier parent;

    /// <summary>
    /// Parent is not copied here, so a copy made with this constructor always has a null Parent.
    /// </summary>
    public CChangedAttribute(IChangedAttribute srcNode)
    {
      changeType = srcNode.ChangeType;
      node = srcNode.Node;
      attribute = srcNode.Attribute;
    }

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
