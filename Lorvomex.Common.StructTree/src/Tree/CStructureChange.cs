/*
 * Builds a list of node changes that can be appended to and read back as an array, or be seeded
 * from another structure change.
 */
using System.Collections.Generic;

namespace Lorvomex.Common.StructTree.Tree
{
  public class CStructureChange : IStructureChange
  {
    List<IChangedNode> changedNodes;

    public CStructureChange()
    {
      changedNodes = new List<IChangedNode>();
    }

    public CStructureChange(IStructureChange src)
    {
      changedNodes = new List<IChangedNode>(src.ChangedNodes);
    }

    public void Add(IChangedNode change)
    {
      changedNodes.Add(change);
    }

    #region IStructureChange Members

    public IChangedNode[] ChangedNodes
    {
      get 
      { 
        // Each read returns a new array, so entries added later do not appear in it.
        return this.changedNodes.ToArray(); 
      }
    }

    #endregion
  }
}
