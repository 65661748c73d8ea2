/*
 * Holds one change to a node as read-only values: the change type and the node identifier, taken
 * either from another change or from the two arguments.
 */
namespace Lorvomex.Common.StructTree.Tree
{
  public class CChangedNode : IChangedNode
  {
    TreeChangeType changeType;
    Lorvomex.Common.Defs.IIdentifier node;

    /// <summary>
    /// Copies both values from the source, which therefore must not be null.
    /// </summary>
    public CChangedNode(IChangedNode srcNode)
    {
      changeType = srcNode.ChangeType;
      node = srcNode.Node;
    }

    public CChangedNode(TreeChangeType changeType, Lorvomex.Common.Defs.IIdentifier node)
    {
      this.changeType = changeType;
      this.node = node;
    }

    #region IChangedNode Members

    public Lorvomex.Common.Defs.IIdentifier Node
    {
      get{ return this.node;}
    }

    public TreeChangeType ChangeType
    {
      get{ return this.changeType;}
    }

    #endregion
  }
}
