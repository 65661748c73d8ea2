/*
 * Event data for a cancellable change to extended attributes of an element kind, carrying the
 * attributes, the kind id and a settable delegate. The constructor copies the array into a new
 * list, so later edits to the array do not reach Attributes, and a null array throws
 * ArgumentNullException.
 */
using System;
using System.Collections.Generic;

using Lorvomex.Common.Defs;

namespace Lorvomex.Common.StructTree.Struct
{
  public class CancelExAttributesChangingEventArgs : EVRIVIKCancelDataChangingEventArgs
  {
    List<IExAttribute> attributes;
    IIdentifier elementKindId;
    Delegate handler;

    public CancelExAttributesChangingEventArgs(IExAttribute[] attributes, IIdentifier elementKindId, DataChangeType changeType, bool testOnly)
      : base(changeType, testOnly)
    {
      this.attributes = new List<IExAttribute>(attributes);
      this.elementKindId = elementKindId;
    }

    public IIdentifier ElementKindId
    {
      get { return elementKindId; }
    }

    public List<IExAttribute> Attributes
    {
      get { return attributes; }
    }

    public Delegate Handler
    {
      get { return handler; }
      set { handler = value; }
    }

  }
}
