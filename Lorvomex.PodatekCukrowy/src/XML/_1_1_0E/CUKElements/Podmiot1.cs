/*
 * Filing entity element with a role attribute and either natural-person or other identification.
 */
using System.Xml.Serialization;
using Lorvomex.PodatekCukrowy.XML._1_1_0E.CUKElements.Podmiot1Elements;
using Lorvomex.PodatekCukrowy.XML.Common;

namespace Lorvomex.PodatekCukrowy.XML._1_1_0E.CUKElements;

public class Podmiot1 : BaseSerialization
{
  /// <summary>
  /// Rola defaults to "Podatnik"; deserialization overwrites it when the attribute is present.
  /// </summary>
  public Podmiot1()
  {
    // Zawsze podatnik
    this.Rola = "Podatnik";
  }

  [XmlAttribute(AttributeName = "rola")]
  public string Rola { get; set; }


  [XmlText]
  public string Value { get; set; }

  /// <summary>
  /// Dane osoby fizycznej
  /// </summary>
  [XmlElement(ElementName = "OsobaFizyczna", Order = 1)]
  public TIdentyfikatorOsobyFizycznej2 OsobaFizyczna { get; set; }

  /// <summary>
  /// Dane osoby nie fizycznej
  /// </summary>
  [XmlElement(ElementName = "OsobaNiefizyczna", Order = 2)]
  public TIdentyfikatorOsobyNiefizycznej OsobaNiefizyczna { get; set; }

  /// <summary>
  /// Prefers the non-natural-person full name. Otherwise it joins first name and surname with one
  /// space, so a null first name yields a string starting with a space. Returns null when neither
  /// identification is set.
  /// </summary>
  public string GetFullName()
  {
    if (this.OsobaNiefizyczna != null)
    {
      return this.OsobaNiefizyczna.PelnaNazwa;
    }


    if (this.OsobaFizyczna != null)
    {
      return $"{this.OsobaFizyczna.ImiePierwsze} {this.OsobaFizyczna.Nazwisko}";

    }

    return null;
  }
}
