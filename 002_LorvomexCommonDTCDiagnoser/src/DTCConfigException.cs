using System;
using System.Runtime.Serialization;
using Lorvomex.Common.Defs;

namespace Lorvomex.Common.DTCDiagnoser
{
  [Serializable]
  public class DTCConfigException : DTCException
  {
    internal DTCConfigException()
      : base(Resources.DTCConfigInvalid)
    {
    }

    protected DTCConfigException(SerializationInfo info, StreamingContext context) :
      base(info, context)
    {
    }
  }
}
