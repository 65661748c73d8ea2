/*
 * Event data for a cancellable change to a relation, holding the relation identifier and its
 * relation-type identifier exactly as passed. The change type is kept by the base class.
 */
using Lorvomex.Common.Defs;

namespace Lorvomex.Common.StructTree.Struct
{
  public class CancelRelationChangingEventArgs : EVRIVIKCancelDataChangingEventArgs
  {
    IIdentifier id;
    IIdentifier relationTypeId;

    public CancelRelationChangingEventArgs(IIdentifier id, IIdentifier relationTypeId, DataChangeType changeType)
      : base(changeType)
    {
      this.id = id;
      this.relationTypeId = relationTypeId;
    }

    public IIdentifier RelationTypeId
    {
      get { return relationTypeId; }
    }

    public IIdentifier Id
    {
      get { return id; }
    }
  }
}
