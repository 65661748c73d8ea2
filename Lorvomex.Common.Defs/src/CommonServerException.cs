namespace Lorvomex.Common.Defs
{
  using System;


  /// <summary>
  /// Wyjątek dla serwera szkieletu
  /// </summary>
  [Serializable]
  public class CommonServerException : EVRIVIKCriticalException
  {
    /// <summary>
    /// Tworzy instancję wyjątku z wlasnym komunikatem
    /// </summary>
    /// <param name="msg">Komunikat wyjątku.</param>
    internal CommonServerException(string msg) : base(msg) { }
  }


}
