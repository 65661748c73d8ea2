/*
 * Header of the 1_1_0E CUK declaration: form code, variant, creation date, system name, filing
 * purpose, office code, and the year and month covered, written in that fixed order. The base
 * class cleans and trims the system name.
 */
using System;
using System.Xml.Serialization;
using Lorvomex.PodatekCukrowy.XML._1_1_0E.CUKElements.TNaglowekElements;
using Lorvomex.PodatekCukrowy.XML.Common;

namespace Lorvomex.PodatekCukrowy.XML._1_1_0E.CUKElements;

public class TNaglowek : BaseSerialization
{
  public TNaglowek()
  {
    
  }

  /// <summary>
  /// Copies only DataWytworzeniaCUK from source. The form code, variant and system name are fixed,
  /// and CelZlozenia is new with Value 0 and no poz attribute. KodUrzedu, Rok and Miesiac keep
  /// their defaults of null, 0 and 0.
  /// </summary>
  public TNaglowek(TNaglowek source)
  {

    this.CelZlozenia = new();
    this.DataWytworzeniaCUK = source.DataWytworzeniaCUK;
    this.KodFormularza = new TKodFormularza();
    this.KodFormularza.KodSystemowy = "CUK (1)";
    this.KodFormularza.WersjaSchemy = "1-0E";
    this.KodFormularza.Value = "CUK";
    this.WariantFormularza = 1;
    this.NazwaSystemu = "Lorvomex";
  }


  /// <summary>
  /// Kod formularza
  /// </summary>
  [XmlElement(ElementName = "KodFormularza", Order = 1)]
  public TKodFormularza KodFormularza { get; set; }

  /// <summary>
  /// Wariant formularza
  /// </summary>
  [XmlElement(ElementName = "WariantFormularza", Order = 2)]
  public int WariantFormularza { get; set; }

  /// <summary>
  /// Data wytworzenia deklaracji
  /// </summary>
  [XmlElement(ElementName = "DataWytworzeniaCUK", Order = 3)]
  public DateTime DataWytworzeniaCUK { get; set; }

  private string nazwaSystemu;
  /// <summary>
  /// Nazwa systemu
  /// </summary>
  [XmlElement(ElementName = "NazwaSystemu", Order = 4)]
  public string NazwaSystemu
  {
    get => this.nazwaSystemu;
    // Cleaned by SetString and cut to 240 characters, so whitespace-only names are stored as null.
    set => this.SetString(ref this.nazwaSystemu, value, 240);
  }

  /// <summary>
  /// XmlSerializer calls ShouldSerializeNazwaSystemu by name and omits the element when it returns
  /// false, which happens for a null or empty name.
  /// </summary>
  public bool ShouldSerializeNazwaSystemu()
  {
    return !string.IsNullOrEmpty(this.nazwaSystemu);
  }
  /// <summary>
  /// Cel Złożenia
  /// </summary>
  [XmlElement(ElementName = "CelZlozenia", Order = 5)]
  public TCelZlozenia CelZlozenia { get; set; }

  /// <summary>
  /// Kod urzędu skarbowego
  /// </summary>
  [XmlElement(ElementName = "KodUrzedu", Order = 6)]
  public string KodUrzedu { get; set; }

  /// <summary>
  /// Rok obowiązywania deklaracji
  /// </summary>
  [XmlElement(ElementName = "Rok", Order = 7)]
  public int Rok { get; set; }

  /// <summary>
  /// Miesiąc obowiązywania deklaracji
  /// </summary>
  [XmlElement(ElementName = "Miesiac", Order = 8)]
  public int Miesiac { get; set; }
}
