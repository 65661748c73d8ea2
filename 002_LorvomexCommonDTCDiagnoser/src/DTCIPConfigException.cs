using System;
using System.Runtime.Serialization;
using Lorvomex.Common.Defs;

namespace Lorvomex.Common.DTCDiagnoser
{
  [Serializable]
  public class DTCIPConfigException : DTCException
  {
    internal DTCIPConfigException()
      : base(Resources.DTCIPConfigInvalid)
    {
    }

    protected DTCIPConfigException(SerializationInfo info, StreamingContext context) :
      base(info, context)
    {
    }
  }
}
