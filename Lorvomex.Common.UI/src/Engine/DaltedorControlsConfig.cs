using System;
using System.Runtime.Serialization;
using Lorvomex.Common.Defs;

namespace Lorvomex.Common.UI.Engine
{
  /// <summary>
  /// Ustawienia kontrolek Daltedor wspólne dla aplikacji.
  /// </summary>
  public static class DaltedorControlsConfig
  {
    /// <summary>
    /// Czy kontrolki z domyślnym trybem edycji wymagają jawnego przejścia do edycji (przycisk Edytuj).
    /// </summary>
    public static bool ExplicitEditMode { get; set; }

    /// <summary>
    /// Czy kontrolki są kolorowane wyłącznie skórką DevExpress (schematy kolorów Daltedor są przestarzałe),
    /// więc FSchemesManager nie zmienia ich właściwości.
    /// </summary>
    public static bool DevExpressSkinOnlyMode { get; set; } = true;
  }

  /// <summary>
  /// Błąd mechanizmów interfejsu użytkownika (np. schematów kolorów).
  /// </summary>
  [Serializable]
  public class UIException : EVRIVIKException
  {
    public UIException( string message )
      : base( message )
    {
    }

    public UIException( SerializationInfo information, StreamingContext context )
      : base( information, context )
    {
    }
  }
}
