using System;
using System.Runtime.Serialization;
using Lorvomex.Common.Defs;

namespace Lorvomex.Common.DTCDiagnoser
{
  [Serializable]
  public class DTCInitializingException : DTCException
  {
    internal DTCInitializingException()
      : base(Resources.DTCInitializingError)
    {
    }

    protected DTCInitializingException(SerializationInfo info, StreamingContext context) :
      base(info, context)
    {
    }
  }
}
