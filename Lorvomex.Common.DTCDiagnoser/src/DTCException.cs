/*
 * Common base of the MSDTC diagnostic exceptions. Its constructors are protected, so only
 * subclasses create it, passing the message and its parameters on to EVRIVIKException.
 */
using System;
using System.Runtime.Serialization;
using Lorvomex.Common.Defs;

namespace Lorvomex.Common.DTCDiagnoser
{
  /// <summary>
  /// Base type of the MSDTC diagnostics errors.
  /// </summary>
  [Serializable]
  public class DTCException : EVRIVIKException
  {
    protected DTCException()
      : base()
    {
    }

    protected DTCException(string message, params object[] p)
      : base(message, p)
    {
    }

    /// <summary>
    /// Lets serializable subclasses chain their own deserialization constructors to this one.
    /// </summary>
    protected DTCException(SerializationInfo info, StreamingContext context) :
      base(info, context)
    {
    }
  }
}
