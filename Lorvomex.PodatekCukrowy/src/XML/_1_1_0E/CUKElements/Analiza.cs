/*
 * Analysis section: a control number plus a list of documents, with each list entry written as a
 * repeated Dokument element.
 */
using System.Collections.Generic;
using System.Xml.Serialization;
using Lorvomex.PodatekCukrowy.XML._1_1_0E.CUKElements.AnalizaElements;

namespace Lorvomex.PodatekCukrowy.XML._1_1_0E.CUKElements;

public class Analiza
{
  [XmlElement(ElementName = "DokumentCtrl")]
  public uint DokumentCtrl { get; set; }

  [XmlElement(ElementName = "Dokument")]
  public List<Dokument> Dokument { get; set; }
}
