/*
 * Declaration body with a header, detailed positions and the Pouczenia value, serialized in a
 * fixed element order.
 */
using System.Xml.Serialization;
using Lorvomex.PodatekCukrowy.XML._1_1_0E.CUKElements.DeklaracjaElements;

namespace Lorvomex.PodatekCukrowy.XML._1_1_0E.CUKElements;

public class Deklaracja
{
  /// <summary>
  /// Both children are created up front, so a new instance writes both elements and callers can set
  /// nested fields without null checks.
  /// </summary>
  public Deklaracja()
  {
    this.Naglowek = new Naglowek();
    this.PozycjeSzczegolowe = new PozycjeSzczegolowe();

  }
  /// <summary>
  /// Dane składającego
  /// </summary>
  [XmlElement(ElementName = "Naglowek", Order = 1)]
  public Naglowek Naglowek { get; set; }

  /// <summary>
  /// Pozycje szczegółowe
  /// </summary>
  [XmlElement(ElementName = "PozycjeSzczegolowe", Order = 2)]
  public PozycjeSzczegolowe PozycjeSzczegolowe { get; set; }

  private decimal pouczenia;
  /// <summary>
  /// Pouczenia
  /// </summary>
  [XmlElement(ElementName = "Pouczenia", Order = 3)]
  public decimal Pouczenia
  {
    get => this.pouczenia;
    set => this.pouczenia = value;
  }
}
