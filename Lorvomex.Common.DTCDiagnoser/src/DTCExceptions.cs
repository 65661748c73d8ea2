using System;
using System.Runtime.Serialization;

namespace Lorvomex.Common.DTCDiagnoser
{
  /// <summary>
  /// The IP configuration of this computer or of the server could not be read.
  /// </summary>
  [Serializable]
  public class DTCIPConfigException : DTCException
  {
    internal DTCIPConfigException()
      : base("Nie można odczytać konfiguracji IP komputera lokalnego lub serwera")
    {
    }

    protected DTCIPConfigException(SerializationInfo info, StreamingContext context) :
      base(info, context)
    {
    }
  }

  /// <summary>
  /// An MSDTC registry setting does not hold the expected value.
  /// </summary>
  [Serializable]
  public class DTCConfigException : DTCException
  {
    internal DTCConfigException()
      : base("Usługa MSDTC nie jest poprawnie skonfigurowana")
    {
    }

    protected DTCConfigException(SerializationInfo info, StreamingContext context) :
      base(info, context)
    {
    }
  }

  /// <summary>
  /// The MSDTC service did not start.
  /// </summary>
  [Serializable]
  public class DTCInitializingException : DTCException
  {
    internal DTCInitializingException()
      : base("Nie udało się uruchomić usługi MSDTC")
    {
    }

    protected DTCInitializingException(SerializationInfo info, StreamingContext context) :
      base(info, context)
    {
    }
  }

  /// <summary>
  /// The MSDTC service did not stop.
  /// </summary>
  [Serializable]
  public class DTCStoppingException : DTCException
  {
    internal DTCStoppingException()
      : base("Nie udało się zatrzymać usługi MSDTC")
    {
    }

    protected DTCStoppingException(SerializationInfo info, StreamingContext context) :
      base(info, context)
    {
    }
  }
}
