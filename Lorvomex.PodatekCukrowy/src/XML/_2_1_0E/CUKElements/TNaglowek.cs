/*
 * Header of the version 2 document: form code, variant, creation timestamp, system name,
 * submission purpose, office code, year and month, written as elements 1 to 8. The parameterless
 * constructor leaves everything unset for XmlSerializer. The constructor that takes a source
 * builds a new header with a fixed form code and variant, and takes only the creation date from
 * the source.
 */
using Lorvomex.PodatekCukrowy.XML._2_1_0E.CUKElements.TNaglowekElements;
using Lorvomex.PodatekCukrowy.XML.Common;
using System;
using System.Xml.Serialization;

namespace Lorvomex.PodatekCukrowy.XML._2_1_0E.CUKElements
{
    public class TNaglowek : BaseSerialization
    {
        // Id 810
        // Dotyczy ugrupowania: TNaglowek

        // Id 813
        #region Constructors
        public TNaglowek()
        {
        }
        /// <summary>
        /// Only DataWytworzeniaCUK is copied. KodUrzedu stays null, Rok and Miesiac stay 0, and
        /// CelZlozenia is a new object with Poz null and Value 0, so the caller must set these
        /// afterwards. A null source throws NullReferenceException.
        /// </summary>
        public TNaglowek(TNaglowek source)
        {
            CelZlozenia = new TCelZlozenia();
            DataWytworzeniaCUK = source.DataWytworzeniaCUK;
            // The form code attributes are fixed here, so the source's own KodFormularza is
            // ignored.
            KodFormularza = new TKodFormularza() { KodSystemowy = "CUK (2)", WersjaSchemy = "1-0E", Value = "CUK", };
            WariantFormularza = 2;
            // This assignment goes through the property setter and SetString, the same as any
            // later assignment.
            NazwaSystemu = "Lorvomex";
        }
        #endregion Constructors

        #region Properties open

        // Id 817
        [XmlElement(ElementName = "KodFormularza", Order = 1)]
        // Dotyczy składnika kodformularza.
        public TKodFormularza KodFormularza { get; set; }

        // Id 819
        [XmlElement(ElementName = "WariantFormularza", Order = 2)]
        // Dotyczy składnika wariantformularza.
        public int WariantFormularza { get; set; }

        // Id 821
        [XmlElement(ElementName = "DataWytworzeniaCUK", Order = 3)]
        // Dotyczy składnika datawytworzeniacuk.
        public DateTime DataWytworzeniaCUK { get; set; }

        // Id 823
        [XmlElement(ElementName = "NazwaSystemu", Order = 4)]
        // Dotyczy składnika nazwasystemu.
        public string NazwaSystemu
        {
            get => nazwaSystemu;
            set => SetString(ref nazwaSystemu, value, 240);
        }
        /// <summary>
        /// A null or empty system name leaves out the NazwaSystemu element.
        /// </summary>
        public bool ShouldSerializeNazwaSystemu() => !String.IsNullOrEmpty(nazwaSystemu);

        // Id 825
        [XmlElement(ElementName = "CelZlozenia", Order = 5)]
        // Dotyczy składnika celzlozenia.
        public TCelZlozenia CelZlozenia { get; set; }

        // Id 833
        [XmlElement(ElementName = "KodUrzedu", Order = 6)]
        // Dotyczy składnika kodurzedu.
        public string KodUrzedu { get; set; }

        // Id 835
        [XmlElement(ElementName = "Rok", Order = 7)]
        // Dotyczy składnika rok.
        public int Rok { get; set; }

        // Id 837
        [XmlElement(ElementName = "Miesiac", Order = 8)]
        // Dotyczy składnika miesiac.
        public int Miesiac { get; set; }

        #endregion Properties open

        #region Fields
        /// <summary>
        /// Rok and Miesiac, being plain ints with no ShouldSerialize methods, are always written,
        /// as 0 if unset; only this field has custom set logic.
        /// </summary>
        string nazwaSystemu;
        #endregion Fields
    }
}
