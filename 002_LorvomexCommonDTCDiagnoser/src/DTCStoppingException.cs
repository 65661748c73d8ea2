using System;
using System.Runtime.Serialization;
using Lorvomex.Common.Defs;

namespace Lorvomex.Common.DTCDiagnoser
{
  [Serializable]
  public class DTCStoppingException : DTCException
  {
    internal DTCStoppingException()
      : base(Resources.DTCStoppingError)
    {
    }

    protected DTCStoppingException(SerializationInfo info, StreamingContext context) :
      base(info, context)
    {
    }
  }
}
