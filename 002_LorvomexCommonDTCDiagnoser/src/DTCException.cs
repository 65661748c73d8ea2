using System;
using System.Runtime.Serialization;
using Lorvomex.Common.Defs;

namespace Lorvomex.Common.DTCDiagnoser
{
  /// <summary>
  /// Wspólna klasa bazowa wyjątków diagnostyki i konfiguracji DTC. Komunikat jest formatowany
  /// parametrami tak jak w EVRIVIKException.
  /// </summary>
  [Serializable]
  public class DTCException : EVRIVIKException
  {
    protected DTCException()
      : base()
    {
    }

    protected DTCException(string message, params object[] args)
      : base(message, args)
    {
    }

    protected DTCException(SerializationInfo info, StreamingContext context) :
      base(info, context)
    {
    }
  }
}
