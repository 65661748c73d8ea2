/*
 * Root of the version 2 document: XmlSerializer writes a CUK element in the given namespace with
 * header, taxpayer, declaration and analysis children. Nothing is created here, so each part must
 * be assigned before serializing; a part left null is omitted.
 */
using Lorvomex.PodatekCukrowy.XML._2_1_0E.CUKElements;
using System;
using System.Xml.Serialization;

namespace Lorvomex.PodatekCukrowy.XML._2_1_0E
{
    [Serializable]
    [XmlRoot("CUK", Namespace = "http://crd.gov.pl/wzor/2021/04/21/10590/")]
    public class CUK
    {

        #region Properties open

        // Id 808
        [XmlElement(ElementName = "Naglowek")]
        // Dotyczy składnika naglowek.
        public TNaglowek Naglowek { get; set; }

        // Id 840
        [XmlElement(ElementName = "Podmiot1")]
        // Dotyczy składnika podmiot1.
        public Podmiot1 Podmiot1 { get; set; }

        // Id 944
        [XmlElement(ElementName = "Deklaracja")]
        // Dotyczy składnika deklaracja.
        public Deklaracja Deklaracja { get; set; }

        // Id 974
        [XmlElement(ElementName = "Analiza")]
        // Dotyczy składnika analiza.
        public Analiza Analiza { get; set; }

        #endregion Properties open

    }
}
