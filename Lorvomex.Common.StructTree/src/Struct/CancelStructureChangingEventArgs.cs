/*
 * Event data for a cancellable change to a structure, built either from the structure itself or
 * from its identifier alone.
 */
using Lorvomex.Common.Defs;

namespace Lorvomex.Common.StructTree.Struct
{
  public class CancelStructureChangingEventArgs : EVRIVIKCancelDataChangingEventArgs
  {
    private IStructure structure;
    private IIdentifier id;

    /// <summary>
    /// Id is taken from the structure when one is given. For a null structure, both Structure and
    /// Id stay null.
    /// </summary>
    public CancelStructureChangingEventArgs(IStructure structure, DataChangeType changeType)
      : base(changeType)
    {
      this.structure = structure;
      if (structure != null) id = structure.Id;
    }

    public CancelStructureChangingEventArgs(IIdentifier id, DataChangeType changeType)
      : base(changeType)
    {
      structure = null;
      this.id = id;
    }

    public IStructure Structure
    {
      get { return structure; }
    }

    public IIdentifier Id
    {
      get { return id; }
    }

  }
}
