using System.Collections.Generic;
using Lorvomex.Common.Defs;

namespace PrilaDex.UI
{
  /// <summary>
  /// Rodzaj wartości podawanej przez użytkownika w oknie wartości (<see cref="Controls.InteligentValues"/>)
  /// </summary>
  public enum EInteligentTextValueType
  {
    /// <summary>Zwykłe pole tekstowe</summary>
    Value,
    /// <summary>Pole wyboru tak/nie (okno pokazuje je jako CheckBox)</summary>
    Valuemasked,
    /// <summary>Pole, którego wartość zapamiętuje konfiguracja</summary>
    Autosavedvalue,
    /// <summary>Grupa opcji</summary>
    RadioValues,
    /// <summary>Sam opis</summary>
    Label
  }

  /// <summary>
  /// Wartość podawana przez użytkownika w oknie wartości
  /// </summary>
  public interface IInteligentTextValue
  {
    string Id { get; }
    string Label { get; }
    string Value { get; }
    EInteligentTextValueType Type { get; }
    ConfigEntryScope Source { get; }
    Dictionary<string, string> RadioValues { get; }
    bool SetFocus { get; }
    int TextMaxLength { get; }
    bool UseMasking { get; }
  }
}
