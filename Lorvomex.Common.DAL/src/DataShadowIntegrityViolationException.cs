using System;
using System.Runtime.Serialization;

using Lorvomex.Common.DAL;

namespace Lorvomex.Common.DAL
{
  /// <summary>
  /// wyjątek przedstawiający naruszenie integralności danych obszaru sandbox (FreezeMode)
  /// </summary>
  [Serializable]
  public class DataShadowIntegrityViolationException
    : DataShadowException
  {
    private string reason;

    #region Constructors

    /// <summary>
    /// używany przy serializacji
    /// </summary>
    private DataShadowIntegrityViolationException() { }

    /// <summary>
    /// tworzy wyjątek z informacją o naruszeniu integralności danych obszaru sandbox poprzez wskazanie przyczyny  jego wystąpienia
    /// </summary>
    /// <param name="reason">przyczyna naruszenia spójności danych sandbox-u</param>
    internal DataShadowIntegrityViolationException(string reason)
      : base(DALResource.EX_SHADOW_INTEGRITY_VIOLATION, reason)
    {
      // The same reason text is passed to the base message format and kept separately so callers
      // can read it without parsing the message.
      this.reason = reason;
    }

    /// <summary>
    /// wymagany przez interfejs serializable
    /// </summary>
    /// <param name="information">dane serializacji</param>
    /// <param name="context">kontekst serializacji</param>
    public DataShadowIntegrityViolationException(SerializationInfo information, StreamingContext context)
      : base(information, context)
    {
      // Reads the value stored under "reason" by GetObjectData; the two key strings must stay
      // identical.
      this.reason = information.GetString("reason");
    }

    /// <summary>
    /// wymagany przez interfejs serializable
    /// </summary>
    /// <param name="information">dane serializacji</param>
    /// <param name="context">kontekst serializacji</param>
    public override void GetObjectData(SerializationInfo information, StreamingContext context)
    {
      // The base state must be added as well, or the message is lost when the exception crosses a
      // serialization boundary.
      base.GetObjectData(information, context);
      information.AddValue("reason", this.reason);
    }

    #endregion

    #region Public members

    /// <summary>
    /// przyczyna naruszenia spójności danych sandbox-u
    /// </summary>
    public string Reason
    {
      get { return this.reason; }
    }

    #endregion
  }
}
