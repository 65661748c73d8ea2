/*
 * Analysis section: a control counter followed by one Dokument element per list item, placed
 * directly under Analiza with no wrapper; a null list writes none.
 */
using Lorvomex.PodatekCukrowy.XML._2_1_0E.CUKElements.AnalizaElements;
using System.Collections.Generic;
using System.Xml.Serialization;

namespace Lorvomex.PodatekCukrowy.XML._2_1_0E.CUKElements
{
    public class Analiza
    {
        // Id 975
        // Dotyczy ugrupowania: CUKA2

        #region Properties

        [XmlElement(ElementName = "DokumentCtrl")]
        public uint DokumentCtrl { get; set; }

        [XmlElement(ElementName = "Dokument")]
        public List<Dokument> Dokument { get; set; }

        #endregion Properties 
    }
}
