/*
 * Declaration part of the version 2 document, with the header, the detail positions and the
 * Pouczenia value as elements 1 to 3.
 */
using Lorvomex.PodatekCukrowy.XML._2_1_0E.CUKElements.DeklaracjaElements;
using System.Xml.Serialization;

namespace Lorvomex.PodatekCukrowy.XML._2_1_0E.CUKElements
{
    public class Deklaracja
    {
        // Id 945
        // Dotyczy ugrupowania: CUKDv1-0E

        #region Constructors
        public Deklaracja()
        {
            // Both child objects are created up front, so callers can set values on them at once
            // and both elements are present when serialized.
            Naglowek = new Naglowek();
            PozycjeSzczegolowe = new PozycjeSzczegolowe();
        }
        #endregion Constructors

        #region Properties

        // Id 947
        [XmlElement(ElementName = "Naglowek", Order = 1)]
        // Dotyczy składnika naglowek.
        public Naglowek Naglowek { get; set; }
        [XmlElement(ElementName = "PozycjeSzczegolowe", Order = 2)]
        public PozycjeSzczegolowe PozycjeSzczegolowe { get; set; }
        /// <summary>
        /// Pouczenia is a decimal that cannot be null and has no ShouldSerialize method, so it is
        /// always written, as 0 if unset.
        /// </summary>
        [XmlElement(ElementName = "Pouczenia", Order = 3)]
        public decimal Pouczenia { get => pouczenia; set => pouczenia = value; }

        #endregion Properties


        #region Fields

        decimal pouczenia;

        #endregion Fields
    }
}
