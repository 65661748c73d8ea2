/*
 * Header model for the declaration XML: the constructor fills KodFormularzaDekl with a new
 * TKodFormularzaDekl carrying its own preset values and sets WariantFormularzaDekl to 2, and the
 * Order values put KodFormularzaDekl before WariantFormularzaDekl in the output.
 */
using Lorvomex.PodatekCukrowy.XML._2_1_0E.CUKElements.DeklaracjaElements.NaglowekElements;
using System;
using System.Xml.Serialization;

namespace Lorvomex.PodatekCukrowy.XML._2_1_0E.CUKElements.DeklaracjaElements
{
    [Serializable]
    public class Naglowek
    {
        public Naglowek()
        {
            this.KodFormularzaDekl = new TKodFormularzaDekl();
            this.WariantFormularzaDekl = 2;
        }

        [XmlElement(ElementName = "KodFormularzaDekl", Order = 1)]
        public TKodFormularzaDekl KodFormularzaDekl { get; set; }

        [XmlElement(ElementName = "WariantFormularzaDekl", Order = 2)]
        public int WariantFormularzaDekl { get; set; }
    }
}
