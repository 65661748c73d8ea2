/*
 * Root element of the CUK declaration under a fixed namespace. It ties together the header, the
 * filing entity, the computed declaration and the document analysis as child elements, which
 * XmlSerializer reads and writes as one tree; null children are omitted when writing.
 */
using System.Xml.Serialization;
using Lorvomex.PodatekCukrowy.XML._1_1_0E.CUKElements;

namespace Lorvomex.PodatekCukrowy.XML._1_1_0E;

[System.Serializable]
[System.Xml.Serialization.XmlRoot("CUK", Namespace = "http://crd.gov.pl/wzor/2021/01/05/10278/")]
public class CUK
{
  /// <summary>
  /// Nagłówek
  /// </summary>
  [XmlElement(ElementName = "Naglowek")]
  public TNaglowek Naglowek { get; set; }

  /// <summary>
  /// Podmiot
  /// </summary>
  [XmlElement(ElementName = "Podmiot1")]
  public Podmiot1 Podmiot1 { get; set; }

  /// <summary>
  /// Wyliczenia
  /// </summary>
  [XmlElement(ElementName = "Deklaracja")]
  public Deklaracja Deklaracja { get; set; }

  /// <summary>
  /// Szczegóły operacji
  /// </summary>
  [XmlElement(ElementName = "Analiza")]
  public Analiza Analiza { get; set; }
}
