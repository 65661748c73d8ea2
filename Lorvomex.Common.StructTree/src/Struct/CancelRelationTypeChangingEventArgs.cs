/*
 * Event data for a cancellable change to a relation type, carrying that type's identifier and the
 * change type given to the base.
 */
using Lorvomex.Common.Defs;

namespace Lorvomex.Common.StructTree.Struct
{
  public class CancelRelationTypeChangingEventArgs : EVRIVIKCancelDataChangingEventArgs
  {
    IIdentifier id;

    public CancelRelationTypeChangingEventArgs(IIdentifier id, DataChangeType changeType)
      : base(changeType)
    {
      this.id = id;
    }

    public IIdentifier Id
    {
      get { return id; }
    }
  }
}
